using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.SqlClient;
using Garrino.Logging;

namespace Garrino.NavImportManager
{
    public class ImportManager
    {
        private BackgroundWorker backgroundWorker = null;

        #region EVENT-Delegates and events
        public event DOnObjectImportedHandler OnObjectImported = null;

        ObjectCountInfo objcount;
        public event DOnObjectCount OnObjectCount = null;

        public event DOnStillAwake OnStillAwake = null;

        #endregion

        #region DllImports C++-Methods

        [DllImport("DAWrapper.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern string GetClients();
        [DllImport("DAWrapper.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetClient(string p);
        [DllImport("DAWrapper.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ReadFObject(string szFilter, string szFile);

        [DllImport("msvcr70.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _controlfp(int n, int mask);
        #endregion

        #region Fields

        private string actImportfilename = "";
        private int objectcount;

        private int objtypfilter = 65535;
        private int maxDemoObjCount;

        private Log log;

        private int lineNo = 0;

        private bool isDemoMode = false;

        #endregion

        #region Fields-Access-methods

        public ObjectCountInfo ObjectInformation
        {
            get { return objcount; }
        }

        public bool DemoMode
        {
            get { return isDemoMode; }
            set { isDemoMode = value; }
        }

        #endregion

        #region Constructor

        public ImportManager(Log logPara)
        {
            log = logPara; 

            OnObjectImported = null;
            OnObjectCount = null;
            OnStillAwake = null;

            objcount = new ObjectCountInfo();
        }


        #endregion

        #region DllImport-access-methods

        public string[] GetNavisionClients()
        {
            string res = "";
            try
            {
                res = GetClients();
            }
            catch(Exception ue)
            {
                MessageBox.Show("Error executing GetNavisionClients(). (" + ue.Message + ")", Application.ProductName);
            }
            // Runs after the native call whether it succeeded or threw, so the floating-point
            // control word is set to the same value on every path.
            int allowExc = 0x9001F;
            _controlfp(allowExc, 0xFFFFF);


            // A null result and a failed call both end as one empty entry. A failed call leaves
            // res as "", and splitting "" also gives a single empty string.
            string[] ClientResults = {""};
            if (res == null) return ClientResults;
            ClientResults = res.Split(';');
            return ClientResults;
        }

        public bool SetNavisionClient(string p)
        {
            bool erg = SetClient(p);
            int allowExc = 0x9001F;
            _controlfp(allowExc, 0xFFFFF);
            return erg;
        }

        public bool ReadNavisionFObject(string szFilter, string szFile)
        {
            bool erg = false;
            try
            {
                erg = ReadFObject(szFilter, szFile);
            }
            catch(Exception ue)
            {
                MessageBox.Show("Error executing ReadNavisionFObject(). (" + ue.Message + ")", Application.ProductName);
            }
            int allowExc = 0x9001F;
            _controlfp(allowExc, 0xFFFFF);

            return erg;
        } 
        #endregion

        #region Public

        /// <summary>
        /// Takes the name's bytes in the default ANSI code page and reads them back as code page
        /// 437, so the returned text is reinterpreted rather than converted.
        /// </summary>
        private string ToAnsi(string str)
        {
            byte[] ansiBytes = Encoding.Default.GetBytes(str);
            Encoding ansi = Encoding.GetEncoding(437);
            return ansi.GetString(ansiBytes);
        }




        // Filter index type int must be compatible to the NavObjectType flags
        public void SetObjectTypeFilter(int types)
        {
            objtypfilter = types;
        }

        public int GetObjectCount(string filename)
        {
            // The counts are cached per file. A new filename clears them, and counting only runs
            // while TotalObjectCount is still -1.
            if (actImportfilename != filename)
            {
                actImportfilename = filename;
                objcount.init();
            }

            if (objcount.TotalObjectCount != -1) return objcount.TotalObjectCount;

            objcount.TotalObjectCount = 0;

            try
            {
                string line;
                StreamReader sr;

                // Only lines starting with "OBJECT " are counted. Lines whose type is unknown
                // still raise the total but none of the per-type counters.
                sr = new StreamReader(actImportfilename, Encoding.Default, false, 129536);
                while (sr.Peek() >= 0)
                {
                    line = sr.ReadLine();
                    if (line == null) break;
                    if (line != "")
                    {
                        // Object starts
                        if (line.StartsWith("OBJECT "))
                        {
                            objcount.TotalObjectCount++;

                            NavObjectType actobjtyp = NavObjectType.None;
                            string actobjname = "";
                            int actobjid = 0;
                            // Read the current obj information
                            if (ReadObjectDefStartLine(line, ref actobjtyp, ref actobjname, ref actobjid))
                            {
                                switch (actobjtyp)
                                {
                                    case NavObjectType.Table:
                                        objcount.Tablecount++;
                                        break;
                                    case NavObjectType.Form:
                                        objcount.Formcount++;
                                        break;
                                    case NavObjectType.Report:
                                        objcount.Reportcount++;
                                        break;
                                    case NavObjectType.Dataport:
                                        objcount.Dataportcount++;
                                        break;
                                    case NavObjectType.Codeunit:
                                        objcount.Codeunitcount++;
                                        break;
                                    case NavObjectType.XMLport:
                                        objcount.Xmlportcount++;
                                        break;
                                    case NavObjectType.MenuSuite:
                                        objcount.Menusuitecount++;
                                        break;
                                    case NavObjectType.Page:
                                        objcount.Pagecount++;
                                        break;
                                }
                                objcount.AddObjectInfo(actobjtyp, actobjname, actobjid);
                            }
                        }
                    }
                }
                sr.Close();

            }
            catch (Exception ae)
            {
                MessageBox.Show("Error getting Object count. (" + ae.Message + ")", Application.ProductName);
                // On a read error the counts are cleared and not left half-filled, so the next
                // call for this file counts again.
                objcount.init();
            }
            return objcount.TotalObjectCount;
        }



        /// <summary>
        /// Scans from the top of the last file set by GetObjectCount or Start and returns the first
        /// object matching both type and ID. Returns null if no file is set, if nothing matches, or
        /// if any earlier start line fails to parse.
        /// </summary>
        public NavObject LoadObject(NavObjectType typ, int ID)
        {
            if (actImportfilename == "") return null;
            DateTime importstartdt = DateTime.Now;
            StreamReader sr = null;
            try
            {
                lineNo = 0;
                String line;
                sr = new StreamReader(actImportfilename, Encoding.Default, false, 16192);
                while (sr.Peek() >= 0)
                {
                    line = sr.ReadLine();
                    if (line == null) break;
                    lineNo++;
                    if (line != "")
                    {
                        // Object starts
                        if (line.StartsWith("OBJECT "))
                        {
                            NavObjectType actobjtyp = NavObjectType.None;
                            string actobjname = "";
                            int actobjid = 0;
                            if (!ReadObjectDefStartLine(line, ref actobjtyp, ref actobjname, ref actobjid))
                            {
                                return null;
                            }
                            // Check if its the requested object
                            if (actobjtyp == typ && actobjid == ID)
                            {
                                bool dobreak = false;
                                // Passing false as fireevent keeps OnObjectImported from firing
                                // for a single lookup.
                                NavObject tmpobj = ImportObject(actobjtyp, actobjname, actobjid, sr, false, ref dobreak, 0, importstartdt);
                                sr.Close();
                                return tmpobj;

                            }

                        }
                    }
                }
                sr.Close();

            }
            catch (Exception ae)
            {
                MessageBox.Show("Error reading Objectdata. (" + ae.Message + ")" + "\r\nLine: " + lineNo.ToString(), Application.ProductName);
            }
            finally
            {
                if (sr != null) sr.Close();
            }
            return null;
        }

        public bool Start(string filename, BackgroundWorker bw)
        {
            backgroundWorker = bw;
            maxDemoObjCount = 0;

            // The filename is stored, and stale counts are cleared, before the empty check.
            // GetObjectCount then reuses the cached total for an unchanged file.
            if (actImportfilename != filename)
            {
                actImportfilename = filename;
                objcount.init();
            }

            if (filename == "") return false;

            int totalobjCount = GetObjectCount(filename);

            objectcount = 0;
            lineNo = 0;

            DateTime importstartdt = DateTime.Now;

            StreamReader sr = null;
            try
            {
                string line;
                bool dobreak = false;
                sr = new StreamReader(filename, Encoding.Default, false, 16192);
                // The loop stops early when dobreak is set, either by a failed ImportObject or by
                // an OnObjectImported handler.
                while (!dobreak && sr.Peek() >= 0)
                {
                    line = sr.ReadLine();
                    if (line == null) break;
                    lineNo++;
                    if (line != "")
                    {
                        // Object starts
                        if (line.StartsWith("OBJECT "))
                        {
                            NavObjectType actobjtyp = NavObjectType.None;
                            string actobjname = "";
                            int actobjid = 0;
                            if (!ReadObjectDefStartLine(line, ref actobjtyp, ref actobjname, ref actobjid))
                            {
                                // One unparsable start line aborts the whole import. Objects
                                // already imported stay imported.
                                return false;
                            }

                            const int DEMOMAXOBJCOUNT = 2;
                            const int TABLECOUNT = 10087;
                            const int OBJOFFSET = 39912;
                            // 10087 + 39912 + 2 - 1 = 50000, so in demo mode only IDs below 50000
                            // are imported.
                            const int DEMOOBJMAXID = TABLECOUNT + OBJOFFSET + DEMOMAXOBJCOUNT - 1;

                            // A type passes only if its flag bit is set in objtypfilter. Unknown
                            // types (None) are logged and skipped.
                            if (actobjtyp != NavObjectType.None && (objtypfilter & (Int32)actobjtyp) != 0)
                            {
                                bool retval = true;
                                if (isDemoMode)
                                {
                                    // In demo mode at most two objects are imported per Start. The
                                    // counter only rises on a successful import.
                                    if (maxDemoObjCount >= DEMOMAXOBJCOUNT)
                                        retval = false;

                                    else if (actobjid >= DEMOOBJMAXID)
                                        retval = false;
                                }

                                if (retval)
                                {
                                    #region fill obj-data for statusbar update
                                    objcount.ID = actobjid;
                                    objcount.type = actobjtyp.ToString();
                                    objcount.name = actobjname;                                    
                                    objcount.objectsToImport = totalobjCount;
                                    #endregion
                                    // Handle Backgroundworker-status

                                    #region Background worker progress-report
                                    if (backgroundWorker != null)
                                    {
                                        // objectcount + 1 is the 1-based number of the object
                                        // about to be imported, and it is reported before the
                                        // import.
                                        backgroundWorker.ReportProgress(objectcount + 1, objcount.Clone());
                                    }
                                    #endregion

                                    // Statusbar-update event
                                    #region event-handling
                                    if (OnObjectCount != null)
                                    {
                                        OnObjectCount(this, objectcount + 1, objcount, actobjtyp, actobjname, actobjid);
                                    }
                                    #endregion

                                    // Import object
                                    #region Import-the-object
                                    NavObject newnavobject = ImportObject(actobjtyp, actobjname, actobjid, sr, true, ref dobreak, objectcount + 1, importstartdt);
                                    if (newnavobject != null)
                                    {
                                        objectcount++;
                                        maxDemoObjCount++;
                                    }
                                    else
                                    {
                                        // ImportObject has already set dobreak on failure, so the
                                        // loop ends after this message.
                                        MessageBox.Show("Error reading Object " + actobjtyp.ToString() + " " +
                                            actobjid.ToString() + " " + actobjname + "\r\n" + "Line: " + lineNo.ToString()
                                            , Application.ProductName);
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                if (log != null)
                                {
                                    log.Add("Skipping unknown Object Type: " + line);
                                }
                            }


                        }
                    }
                }
                sr.Close();

            }
            catch (Exception ae)
            {
                // Serious read error .
                MessageBox.Show("Error reading Data. (" + ae.Message + ")" + "\r\nLine: " + lineNo.ToString(), Application.ProductName);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }

            return true;
        }


        #endregion

        #region Private
        /// <summary>
        /// Example: "OBJECT Table 18 Customer" gives Table, 18, "Customer". "OBJECT [Table 18
        /// Customer]" gives the same values. An unknown type word still returns true with type
        /// None. It returns false if a space is missing after the type or the ID, or if the ID is
        /// not an integer.
        /// </summary>
        private bool ReadObjectDefStartLine(string line, ref NavObjectType type, ref string name, ref Int32 id)
        {
            // Initialize
            type = NavObjectType.None;
            name = "";
            id = 0;

            try
            {
                string seg;
                seg = "OBJECT ";
                bool IsObjectOwned = false;
                
                // Read Typ
                string type_txt = line.Substring(seg.Length, line.IndexOf(" ", seg.Length) - seg.Length);
                if (type_txt[0] == '[')
                {
                    type_txt = type_txt.Remove(0, 1);
                    IsObjectOwned = true;
                }
                if (type_txt == "Table") type = NavObjectType.Table;
                if (type_txt == "Form") type = NavObjectType.Form;
                if (type_txt == "Report") type = NavObjectType.Report;
                if (type_txt == "Dataport") type = NavObjectType.Dataport;
                if (type_txt == "Codeunit") type = NavObjectType.Codeunit;
                if (type_txt == "XMLport") type = NavObjectType.XMLport;
                if (type_txt == "MenuSuite") type = NavObjectType.MenuSuite;
                if (type_txt == "Page") type = NavObjectType.Page;

                seg += type_txt + " ";
                if (IsObjectOwned)
                    seg += " ";

                // Read ID
                string id_txt = line.Substring(seg.Length, line.IndexOf(" ", seg.Length) - seg.Length);
                id = Convert.ToInt32(id_txt);
                seg += id_txt + " ";

                string name_txt;

                // Read Name
                if (IsObjectOwned)
                {
                    // Drops the final character, the closing ']'.
                    name_txt = line.Substring(seg.Length, line.Length - seg.Length - 1);
                }
                else
                {
                    name_txt = line.Substring(seg.Length);
                }

                name = ToAnsi(name_txt);
            }
            catch (Exception e)
            {
                // Serious read error .
                MessageBox.Show("Error reading Objectdefinition. (" + e.Message + ")", Application.ProductName);
                return false;
            }

            return true;
        }

        private NavObject ImportObject(NavObjectType type, string name, int id, StreamReader sr, 
                                       bool fireevent, ref bool dobreak, int no, DateTime importstartdt)
        {
            // With no log given, a Log backed by new, unshown TextBoxes is created, so the lines
            // below always have a target.
            if (log == null)
                log = new Log(new TextBox(),new TextBox());
            log.AddSingleLine("Importing " + name);
            switch (type)
            {
                case NavObjectType.Table:
                    NavTable ntable = new NavTable(id, name);
                    // lineNo is passed by ref so the line numbers in later error messages include
                    // the lines read inside Import. The reader is shared, so the caller's scan
                    // goes on from wherever Import stopped reading.
                    if (ntable.Import(sr, ref lineNo, ref OnStillAwake, importstartdt))
                    {
                        // A handler can set dobreak to stop Start after this object.
                        if (fireevent && OnObjectImported != null) OnObjectImported(this, ntable, no, ref dobreak);
                        return ntable;
                    }
                    break;
                case NavObjectType.Form:
                    NavForm nform = new NavForm(id, name);
                    if (nform.Import(sr, ref lineNo, ref OnStillAwake, importstartdt))
                    {
                        if (fireevent && OnObjectImported != null) OnObjectImported(this, nform, no, ref dobreak);
                        return nform;
                    }
                    break;
                case NavObjectType.Report:
                    NavReport nreport = new NavReport(id, name);
                    if (nreport.Import(sr, ref lineNo, ref OnStillAwake, importstartdt))
                    {
                        if (fireevent && OnObjectImported != null) OnObjectImported(this, nreport, no, ref dobreak);
                        return nreport;
                    }
                    break;
                case NavObjectType.Dataport:
                    NavDataport ndataport = new NavDataport(id, name);
                    if (ndataport.Import(sr, ref lineNo, ref OnStillAwake, importstartdt))
                    {
                        if (fireevent && OnObjectImported != null) OnObjectImported(this, ndataport, no, ref dobreak);
                        return ndataport;
                    }
                    break;
                case NavObjectType.Codeunit:
                    NavCodeunit ncodeunit = new NavCodeunit(id, name);
                    if (ncodeunit.Import(sr, ref lineNo, ref OnStillAwake, importstartdt))
                    {
                        if (fireevent && OnObjectImported != null) OnObjectImported(this, ncodeunit, no, ref dobreak);
                        return ncodeunit;
                    }
                    break;
                case NavObjectType.XMLport:
                    NavXMLport nxmlport = new NavXMLport(id, name);
                    if (nxmlport.Import(sr, ref lineNo, ref OnStillAwake, importstartdt))
                    {
                        if (fireevent && OnObjectImported != null) OnObjectImported(this, nxmlport, no, ref dobreak);
                        return nxmlport;
                    }
                    break;
                case NavObjectType.MenuSuite:
                    NavMenuSuite nmenusuite = new NavMenuSuite(id, name);
                    if (nmenusuite.Import(sr, ref lineNo, ref OnStillAwake, importstartdt))
                    {
                        if (fireevent && OnObjectImported != null) OnObjectImported(this, nmenusuite, no, ref dobreak);
                        return nmenusuite;
                    }
                    break;
                case NavObjectType.Page:
                    NavPage npage = new NavPage(id, name);
                    if (npage.Import(sr, ref lineNo, ref OnStillAwake, importstartdt))
                    {
                        if (fireevent && OnObjectImported != null) OnObjectImported(this, npage, no, ref dobreak);
                        return npage;
                    }
                    break;
            }
            // A failed import or an unknown type stops the import loop in Start.
            dobreak = true;
            return null;
        }



        #endregion
    }
}
