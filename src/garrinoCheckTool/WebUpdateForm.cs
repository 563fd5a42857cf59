/*
 * Checks a web server for newer versions of three loaded assemblies, a help file and an error
 * list. It offers each newer item as a pre-checked entry in the list box and downloads the checked
 * ones into files beside the executable. ScanForUpdates fills the list and records the server's
 * dates for the help and error list files. DownloadUpdates maps each checked entry's text to a
 * component name and hands it to TransferBinary, which reads those saved dates, so a scan must
 * come before a download. A timer keeps the OK button enabled only while at least one entry is
 * checked.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

#endregion

namespace Garrino.Testing
{
    /// <summary>
    /// Dialog that looks for program updates and downloads them.
    /// </summary>
    public class WebUpdateForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Request URLs are built as DOMAIN + DIRECTORY + a file name with no separator added, so
        /// DOMAIN and DIRECTORY must each end in "/".
        /// </summary>
        const string DOMAIN = "http://updates.example/";
        const string DIRECTORY = "impulschecktool13/";
        /// <summary>
        /// XML index read by ScanForUpdates; the children checker, export, import, help and
        /// errorlist of its root element hold the server's versions.
        /// </summary>
        const string INFOFILE = "info.xml";

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raw help date text from the server, stored by ScanForUpdates and split on dots by
        /// TransferBinary to stamp the downloaded help file's creation time; empty means no stamp
        /// is applied.
        /// </summary>
        string savedHelpCreationDate = "";
        /// <summary>
        /// Counterpart of savedHelpCreationDate for the error list, taken from the errorlist
        /// element.
        /// </summary>
        string savedLanguagePackCreationDate = "";

        public WebUpdateForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebUpdateForm));
            this.panel3 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 224);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(474, 40);
            this.panel3.TabIndex = 3;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(312, 8);
            this.button2.Name = "button2";
            this.button2.TabIndex = 0;
            this.button2.Text = "OK";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(392, 8);
            this.button1.Name = "button1";
            this.button1.TabIndex = 1;
            this.button1.Text = "Cancel";
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.BackColor = System.Drawing.SystemColors.Window;
            this.checkedListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkedListBox1.CheckOnClick = true;
            this.helpProvider1.SetHelpKeyword(this.checkedListBox1, "Available Updates (field)");
            this.helpProvider1.SetHelpNavigator(this.checkedListBox1, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.checkedListBox1.Location = new System.Drawing.Point(64, 88);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.ScrollAlwaysVisible = true;
            this.helpProvider1.SetShowHelp(this.checkedListBox1, true);
            this.checkedListBox1.Size = new System.Drawing.Size(384, 92);
            this.checkedListBox1.TabIndex = 1;
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(466, 216);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Window;
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.panel5);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Controls.Add(this.checkedListBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(458, 190);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(64, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "&Available Updates";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(64, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(376, 24);
            this.label1.TabIndex = 46;
            this.label1.Text = "garrino Check Tool for Microsoft Dynamics NAV is looking for updates using an inter" +
                "net connection.";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Location = new System.Drawing.Point(64, 24);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(392, 4);
            this.panel5.TabIndex = 44;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 40);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 43;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.DockPadding.All = 4;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(474, 224);
            this.panel1.TabIndex = 5;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // WebUpdateForm
            // 
            this.AcceptButton = this.button2;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(474, 264);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.helpProvider1.SetHelpKeyword(this, "Check for Updates (window)");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebUpdateForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Check for Updates";
            this.Load += new System.EventHandler(this.WebUpdateForm_Load);
            this.panel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Downloads each checked entry in list order, picking the component by substring match on
        /// the entry text. The first failed transfer returns false at once, and an empty selection
        /// returns true with nothing fetched.
        /// </summary>
        public bool DownloadUpdates()
        {

            bool bRet = true;
            for(int iCount = 0; iCount < checkedListBox1.CheckedItems.Count; iCount++) {
                // The keyword may appear anywhere in the entry text, so these tests must stay in
                // step with the "Checker:", "Export:", "Import:", "Help:" and "Errorlist:"
                // prefixes written in ScanForUpdates.
                if(((string)checkedListBox1.CheckedItems[iCount]).IndexOf("Checker")!=-1) {
                    bRet = TransferBinary("Checker");
                    if(!bRet) {
                        return false;
                    }
                }
                if(((string)checkedListBox1.CheckedItems[iCount]).IndexOf("Export")!=-1) {
                    bRet = TransferBinary("Export");
                    if(!bRet) {
                        return false;
                    }
                }
                if(((string)checkedListBox1.CheckedItems[iCount]).IndexOf("Import")!=-1) {
                    bRet = TransferBinary("Import");
                    if(!bRet) {
                        return false;
                    }
                }
                if(((string)checkedListBox1.CheckedItems[iCount]).IndexOf("Help")!=-1) {
                    bRet = TransferBinary("Help");
                    if(!bRet) {
                        return false;
                    }
                }
                if(((string)checkedListBox1.CheckedItems[iCount]).IndexOf("Errorlist")!=-1) {
                    bRet = TransferBinary("Errorlist");
                    if(!bRet) {
                        return false;
                    }
                }
            }
            
            return bRet;
        }
        private bool TransferBinary(string type) {
            WebResponse webResponse = null;
            FileStream fStream = null;
            try {
                string filename = "";

                if(type=="Checker") {
                    filename = "checker.dll";
                }
                if(type=="Export") {
                    filename = "export.dll";
                }
                if(type=="Help") {
                    filename = "garrino Check Tool.chm";
                }
                if(type=="Errorlist") {
                    filename = "errorlist.xml";
                }
                if(type=="Import") {
                    filename = "importmanager.dll";
                }

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(DOMAIN + DIRECTORY + filename);
                httpWebRequest.Method = "GET";
                httpWebRequest.KeepAlive=false;
                webResponse = httpWebRequest.GetResponse();
                Stream httpResponseStream = webResponse.GetResponseStream();
                // The folder is the executable path cut at its last separator, so the new file
                // lands beside the program.
                int i = Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
                string programPath = Application.ExecutablePath.Substring(0, i) + Path.DirectorySeparatorChar + filename + ".new";
                
                // FileMode.Create overwrites a ".new" file left by an earlier attempt.
                fStream = new FileStream(programPath, FileMode.Create);
                byte[] bufferRead = new byte[1024];
                int bytesRead = 0;
                // Copies in 1024-byte chunks until Read returns 0 at end of stream; only bytesRead
                // bytes of each chunk are written, because a chunk may be short.
                bytesRead = httpResponseStream.Read(bufferRead, 0, 1024);
                while(bytesRead > 0) {
                    fStream.Write(bufferRead, 0, bytesRead);
                    bytesRead = httpResponseStream.Read(bufferRead, 0, 1024);
                }
                fStream.Flush();
                fStream.Close();
                // For the help file, the saved server date becomes the new file's creation time:
                // the text before the first dot is the day, the text between the first and last
                // dot is the month, and the text after the last dot is the year. A malformed value
                // throws into the catch, so the method returns false even though the file is
                // already written.
                if(type!="Help") {
                } else {
                    if(savedHelpCreationDate.Length > 0) {
                        string day = "";
                        string month = "";
                        string year = "";
                        day = savedHelpCreationDate.Substring(0, savedHelpCreationDate.IndexOf("."));
                        month = savedHelpCreationDate.Substring(savedHelpCreationDate.IndexOf(".") + 1, savedHelpCreationDate.LastIndexOf(".") - savedHelpCreationDate.IndexOf(".") - 1);
                        year = savedHelpCreationDate.Substring(savedHelpCreationDate.LastIndexOf(".") + 1);
                        DateTime originalCreationDate = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
                        System.IO.File.SetCreationTime(programPath, originalCreationDate);
                    }
                }
                // Same creation-time stamping for the error list, using the date saved from the
                // errorlist element.
                if(type!="Errorlist") {
                } else {
                    if(savedLanguagePackCreationDate.Length > 0) {
                        string day = "";
                        string month = "";
                        string year = "";
                        day = savedLanguagePackCreationDate.Substring(0, savedLanguagePackCreationDate.IndexOf("."));
                        month = savedLanguagePackCreationDate.Substring(savedLanguagePackCreationDate.IndexOf(".") + 1, savedLanguagePackCreationDate.LastIndexOf(".") - savedLanguagePackCreationDate.IndexOf(".") - 1);
                        year = savedLanguagePackCreationDate.Substring(savedLanguagePackCreationDate.LastIndexOf(".") + 1);
                        DateTime originalCreationDate = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
                        System.IO.File.SetCreationTime(programPath, originalCreationDate);
                    }
                }
                httpResponseStream.Close();
                webResponse.Close(); 
            } catch(Exception ex) {
                MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName);
                return false;
            } finally {
                if(fStream != null) fStream.Close();
                if(webResponse != null) webResponse.Close();
            }
            return true;
        }
        // a version a.b.c.d as one number that orders as the versions do
        private static long VersionNumber(string version) {
            // Each of the first four dot-separated parts takes a 16-bit slot, so "2.0" gives
            // 2×65536³ while "1.9" gives 1×65536³ + 9×65536², which is smaller. Missing parts
            // count as 0 and parts past the fourth are ignored. A part of 65536 or more spills
            // into the slot above it, and a non-numeric part throws FormatException to the caller.
            string[] parts = version.Split('.');
            long number = 0;
            for(int iPart = 0; iPart < 4; iPart++) {
                number = number * 65536 + (iPart < parts.Length ? Convert.ToInt64(parts[iPart]) : 0);
            }
            return number;
        }
        /// <summary>
        /// Counts all listed entries, checked or not, so it reflects the last ScanForUpdates call
        /// and is 0 before any scan.
        /// </summary>
        public int UpdatesAvailable() {
            return checkedListBox1.Items.Count;
        }
        /// <summary>
        /// Builds the list of offered updates: local versions come from loaded assembly names and
        /// file write times, and server versions come from the index file. It returns false after a
        /// warning if the request, XML parsing or a version conversion fails, and any entries added
        /// before the failure stay in the list.
        /// </summary>
        public bool ScanForUpdates() {
            Cursor.Current = Cursors.WaitCursor;
            // DoEvents lets the wait cursor and the form repaint before the blocking request
            // starts.
            System.Windows.Forms.Application.DoEvents();
            // Clearing first keeps a repeated scan from listing entries twice.
            checkedListBox1.Items.Clear();
            AppDomain thisDomain = AppDomain.CurrentDomain;

            // "0" and 0 stand for a component with no loaded assembly, so any server version above
            // 0 is offered for it.
            string checkerVersion = "0";
            string exportVersion = "0";
            string importVersion = "0";
            string helpVersion = "0";
            string errorlistVersion = "0";
            long checkerVersionLong = 0;
            long exportVersionLong = 0;
            long importVersionLong = 0;
            // MinValue marks a missing local file, and the help and errorlist comparisons below
            // then offer nothing.
            DateTime helpVersionFile = DateTime.MinValue;
            DateTime errorlistVersionFile = DateTime.MinValue;

            Assembly[] assems = thisDomain.GetAssemblies();
            foreach (Assembly assem in assems) {
                // An assembly's string form is its full name, "Name, Version=a.b.c.d, Culture=...,
                // PublicKeyToken=...", so splitting on commas isolates the Version part. The match
                // is a case-insensitive substring test over the whole full name, and when several
                // assemblies match, the last one enumerated sets the version.
                string s = assem.ToString();
                if(s.IndexOf("Checker", StringComparison.OrdinalIgnoreCase)!=-1) {
                    string[] parts = s.Split(',');
                    foreach(string part in parts) {
                        string s1 = "Version=";
                        int i1 = part.IndexOf(s1);
                        if(i1!=-1) {
                            checkerVersion = part.Substring(i1+s1.Length);
                            try {
                                checkerVersionLong = VersionNumber(checkerVersion);
                            } catch(Exception) {
                                checkerVersionLong = 0;
                            }
                        }
                    }
                }
                if(s.IndexOf("Export", StringComparison.OrdinalIgnoreCase)!=-1) {
                    string[] parts = s.Split(',');
                    foreach(string part in parts) {
                        string s1 = "Version=";
                        int i1 = part.IndexOf(s1);
                        if(i1!=-1) {
                            exportVersion = part.Substring(i1+s1.Length);
                            try {
                                exportVersionLong = VersionNumber(exportVersion);
                            } catch(Exception) {
                                exportVersionLong = 0;
                            }
                        }
                    }
                }
                if(s.IndexOf("Import", StringComparison.OrdinalIgnoreCase)!=-1) {
                    string[] parts = s.Split(',');
                    foreach(string part in parts) {
                        string s1 = "Version=";
                        int i1 = part.IndexOf(s1);
                        if(i1!=-1) {
                            importVersion = part.Substring(i1+s1.Length);
                            try {
                                importVersionLong = VersionNumber(importVersion);
                            } catch(Exception) {
                                importVersionLong = 0;
                            }
                        }
                    }
                }
            }
  
            
            
            int i = System.Windows.Forms.Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
            string programPath = System.Windows.Forms.Application.ExecutablePath.Substring(0, i) + Path.DirectorySeparatorChar + Garrino.Testing.MainForm1.HELPFILENAME;
            if(System.IO.File.Exists(programPath)) {
                // The help file's local version is its last write time; the date string is only
                // for display and follows the current culture's short date format.
                DateTime lastwrite = System.IO.File.GetLastWriteTime(programPath);
                helpVersion = lastwrite.Date.ToShortDateString();
                try {
                    helpVersionFile = lastwrite;
                } catch(Exception) {
                    helpVersionFile = DateTime.MinValue;
                }
            }
            i = System.Windows.Forms.Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
            // The error list is looked up in the Languages/ENU subfolder beside the executable.
            programPath = System.Windows.Forms.Application.ExecutablePath.Substring(0, i) + Path.DirectorySeparatorChar + Path.Combine("Languages", "ENU", "errorlist.xml");
            if(System.IO.File.Exists(programPath)) {
                DateTime lastwrite = System.IO.File.GetLastWriteTime(programPath);
                errorlistVersion = lastwrite.Date.ToShortDateString();
                try {
                    errorlistVersionFile = lastwrite;
                } catch(Exception) {
                    errorlistVersionFile = DateTime.MinValue;
                }
            }
            


            WebResponse webResponse = null;
            try {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(DOMAIN + DIRECTORY + INFOFILE);
                httpWebRequest.Method = "GET";
                httpWebRequest.KeepAlive=false;
                webResponse = httpWebRequest.GetResponse();
                Stream httpResponseStream = webResponse.GetResponseStream();

                // Reads the response as UTF-8 text in 1024-character chunks, concatenating them
                // and echoing each chunk to the console before parsing.
                Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                StreamReader streamReader = new StreamReader(httpResponseStream, encode);

                char[] buffer = new char[1024];
                int count = streamReader.Read(buffer, 0, 1024);
                string text="";
                while(count > 0) {
                    String tempString = new String(buffer, 0, count);
                    text += tempString;
                    Console.Write(tempString);
                    count = streamReader.Read(buffer, 0, 1024); 
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser does not fetch DTDs or external entities that the
                // index might reference.
                doc.XmlResolver = null;
                doc.LoadXml(text);
                XmlElement root = doc.DocumentElement;
                XmlNode node;

                // An absent or empty element skips that component, while a non-numeric server
                // version throws in VersionNumber and ends the whole scan through the catch.
                node = root.SelectSingleNode("checker");
                if(node!=null) {
                    string versionWeb = node.InnerText;
                    if(versionWeb.Length > 0) {
                        if(checkerVersionLong < VersionNumber(versionWeb)) {
                            // The entry text starts with the component name and a colon, which
                            // DownloadUpdates and Checked match on. Entries start checked, so OK
                            // downloads them unless the user clears them.
                            int i1 = checkedListBox1.Items.Add("Checker: Local Version=" + checkerVersion + " - Web Version=" + versionWeb);
                            checkedListBox1.SetItemChecked(i1, true);
                        }
                    }
                }
                node = root.SelectSingleNode("export");
                if(node!=null) {
                    string versionWeb = node.InnerText;
                    if(versionWeb.Length > 0) {
                        if(exportVersionLong < VersionNumber(versionWeb)) {
                            int i1 = checkedListBox1.Items.Add("Export: Local Version=" + exportVersion + " - Web Version=" + versionWeb);
                            checkedListBox1.SetItemChecked(i1, true);
                        }
                    }
                }
                node = root.SelectSingleNode("import");
                if(node!=null) {
                    string versionWeb = node.InnerText;
                    if(versionWeb.Length > 0) {
                        if(importVersionLong < VersionNumber(versionWeb)) {
                            int i1 = checkedListBox1.Items.Add("Import: Local Version=" + importVersion + " - Web Version=" + versionWeb);
                            checkedListBox1.SetItemChecked(i1, true);
                        }
                    }
                }
                node = root.SelectSingleNode("help");
                if(node!=null) {
                    string versionWeb = node.InnerText;
                    if(versionWeb.Length > 0) {
                        // Saved before the comparison so TransferBinary can stamp the server's
                        // date on the downloaded file, even though the comparison itself uses the
                        // local last write time.
                        savedHelpCreationDate = versionWeb;
                        DateTime helpVersionWeb = DateTime.MinValue;

                        // The server date is parsed with the date format of culture 1031 rather
                        // than the current culture, so the same text parses alike on every
                        // machine. Text it cannot parse throws and ends the scan.
                        DateTimeFormatInfo DTFInfo = new CultureInfo(1031, false).DateTimeFormat;
                        helpVersionWeb = Convert.ToDateTime(versionWeb, DTFInfo);

                        // Offered only when a local file exists and is older than the server date.
                        // The parsed server date has no time part, so a local file written at any
                        // time on that day counts as current.
                        if((helpVersionFile < helpVersionWeb)&(helpVersionFile != DateTime.MinValue)&&(helpVersionWeb != DateTime.MinValue)) {
                            int i1 = checkedListBox1.Items.Add("Help: Local Version=" + helpVersion + " - Web Version=" + helpVersionWeb.ToShortDateString());
                            checkedListBox1.SetItemChecked(i1, true);
                        }
                    }
                }
                node = root.SelectSingleNode("errorlist");
                if(node!=null) {
                    string versionWeb = node.InnerText;
                    if(versionWeb.Length > 0) {
                        // Stored for TransferBinary in the same way as the help date.
                        savedLanguagePackCreationDate = versionWeb;
                        DateTime errorlistVersionWeb = DateTime.MinValue;

                        DateTimeFormatInfo DTFInfo = new CultureInfo(1031, false).DateTimeFormat;
                        errorlistVersionWeb = Convert.ToDateTime(versionWeb, DTFInfo);

                        if((errorlistVersionFile < errorlistVersionWeb)&(errorlistVersionFile != DateTime.MinValue)&&(errorlistVersionWeb != DateTime.MinValue)) {
                            int i1 = checkedListBox1.Items.Add("Errorlist: Local Version=" + errorlistVersion + " - Web Version=" + errorlistVersionWeb.ToShortDateString());
                            checkedListBox1.SetItemChecked(i1, true);
                        }
                    }
                }

                // These closes run only on success; the finally block closes the response on every
                // path.
                streamReader.Close();
                httpResponseStream.Close();
                webResponse.Close(); 
                httpWebRequest.Abort();
            } catch(Exception ex) {
                // The cursor is reset before the message box so the warning is not shown under a
                // wait cursor.
                Cursor.Current = Cursors.Default;
                MessageBox.Show("There was a problem connecting to the update server.\r\n\r\nDetails:\r\n" + ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            } finally {
                if(webResponse != null) webResponse.Close();
            }
            Cursor.Current = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Points the help provider at the help file beside the executable, so F1 and the Help
        /// button open the keyword index entries set in InitializeComponent.
        /// </summary>
        private void WebUpdateForm_Load(object sender, System.EventArgs e)
        {
            int i = System.Windows.Forms.Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
            string chmPath = System.Windows.Forms.Application.ExecutablePath.Substring(0, i) + Path.DirectorySeparatorChar + Garrino.Testing.MainForm1.HELPFILENAME;
            helpProvider1.HelpNamespace = chmPath;
        }

        private void checkedListBox1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
        }
        /// <summary>
        /// Returns the checked state of the first entry whose text begins with start, so "Help"
        /// matches "Help: Local Version=..."; returns false when no entry begins that way.
        /// </summary>
        private bool Checked(string start) {
            foreach(object obj in checkedListBox1.Items) {
                if(obj.ToString().IndexOf(start) == 0) {
                    return checkedListBox1.GetItemChecked(checkedListBox1.Items.IndexOf(obj));
                }
            }
            return false;
        }

        /// <summary>
        /// Polls every 300 ms because ItemCheck is raised before the new state is applied, so
        /// CheckedItems read in that handler would still show the old state.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if(checkedListBox1.CheckedItems.Count > 0) {
                button2.Enabled = true;
            } else {
                button2.Enabled = false;
            }
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
        }
    }
}
