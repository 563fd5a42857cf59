/*
 * Parses one object from a text export stream into the tables of objBaseDS, then answers lookups
 * over them. Import reads the stream line by line until a lone "}" and, on each section header,
 * hands the same StreamReader to a section reader. The stream position and objBaseDS are the state
 * all readers share. ReadProperties, ReadActions, ReadVariables and ReadFunctionCode call one
 * another, and each returns the last separator it skipped so that its caller can count a closing
 * brace already consumed on its behalf. A section reader that runs into the CODE header sets a ref
 * flag, so Import calls ImportCODE next; the virtual section readers shown here only skip their
 * section by counting braces.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Garrino.NavImportManager
{
  public class NavObject
  {
    #region Attributes

    protected NavObjectType _Type;
    protected string _Name;
    protected int _ID;
    /// <summary>
    /// Set from Import's argument on each call. It is raised with false as a throttled progress
    /// pulse during long reads, and with true once Import finishes, even after an error.
    /// </summary>
    protected event DOnStillAwake OnStillAwake;
    /// <summary>
    /// Start time of the whole import run, supplied by the caller. Both Import and ReadFunctionCode
    /// measure from it before they send any pulse.
    /// </summary>
    protected DateTime importStartdt;
    /// <summary>
    /// Public dataset that every reader writes into; the Count properties below read its tables.
    /// </summary>
    public ObjBase objBaseDS;

    #endregion

    #region Properties

    public NavObjectType Type { get { return _Type;} }
    public string Name { get { return _Name; } }
    public int ID { get { return _ID; } }
    /// <summary>
    /// Counts rows of every scope in the shared properties table: object, global, menu and action
    /// properties alike, not only object properties.
    /// </summary>
    public int PropertiesCount { get { return objBaseDS.properties.Rows.Count; } }
    public int FunctionCount { get { return objBaseDS.functions.Rows.Count; } }
    public int VariablesCount { get { return objBaseDS.variables.Rows.Count; } }
    public int FieldsCount { get { return objBaseDS.fields.Rows.Count; } }
    public int ControlsCount { get { return objBaseDS.controls.Rows.Count; } }
    public int KeysCount { get { return objBaseDS.keys.Rows.Count; } }
    public int ActionsCount { get { return objBaseDS.actions.Rows.Count; } }

    #endregion

    #region Constructors

    public NavObject(int _ID, string _name)
    {
      _Name = _name;
      this._ID = _ID;
      // Each instance gets its own empty dataset, so every count is zero until Import runs.
      objBaseDS = new ObjBase();
      OnStillAwake = null;
    }

    #endregion

    /// <summary>
    /// Re-encodes the text with Encoding.Default and decodes those bytes as code page 437, so each
    /// character comes back as its code page 437 reading. The four word-reading helpers pass every
    /// result through here.
    /// </summary>
    private string ToAnsi(string str)
    {
      byte[] OEMBytes = Encoding.Default.GetBytes(str);
      Encoding OEM_CP437 = Encoding.GetEncoding(437);
      return OEM_CP437.GetString(OEMBytes);
    }

    /// <summary>
    /// Skips a run of characters found in whitespaces, then reads up to the next such character.
    /// Example with " =\r\n": from " = Yes;\r\n" it sets skippedstr to " = " and returns "Yes;",
    /// leaving the '\r' in the stream.
    /// </summary>
    protected string GetNextWord(System.IO.StreamReader sr, string whitespaces, ref string skippedstr)
    {
      string retval = "";
      skippedstr = "";

      // The leading delimiters go into skippedstr. Callers inspect it for '=', line breaks or '}'
      // to learn what separated two words.
      while (sr.Peek() >= 0 && whitespaces.IndexOf((char)sr.Peek()) != -1)
      {
        skippedstr += (char)sr.Read();
      }

      // The delimiter that ends the word is only peeked, so it starts the next call's skippedstr.
      // At end of stream the word is empty.
      while (sr.Peek() >= 0 && whitespaces.IndexOf((char)sr.Peek()) == -1)
      {
        retval += (char)sr.Read();
      }

      return ToAnsi(retval);
    }

    /// <summary>
    /// Reads the next word, but records the quotes, and does not stop, if the whitespace char is quoted
    /// </summary>
    protected string GetNextWordAndRecQuotes(System.IO.StreamReader sr, char whitespace, ref string skippedstr)
    {
      // Unlike GetNextWord, nothing is skipped first and skippedstr is always left empty. Example
      // with '@': from "\"Post@X\"@12(" it returns "\"Post@X\"", because the first '@' falls while
      // the quote count is odd; the stream is left at "@12(".
      string retval = "";
      skippedstr = "";
      int quotes = 0;

      while (sr.Peek() >= 0)
      {
        if ((ushort)sr.Peek() == 0x0022) quotes++;

        if (((char)sr.Peek() == whitespace) && (quotes % 2 == 0))
        {
          break;
        }
        else
        {
          retval += (char)sr.Read();
        }
      }

      return ToAnsi(retval);
    }

    /// <summary>
    /// Unlike GetNextWord, the break character is consumed and reported in foundchar. Example: from
    /// "12;rest" with ";" it returns "12" with foundchar ';', and the stream continues at "rest".
    /// </summary>
    protected string ReadUntil(System.IO.StreamReader sr, string breakchars, ref char foundchar)
    {
      string retval = "";

      while (sr.Peek() >= 0)
      {
        char c = (char)sr.Read();
        if (breakchars.IndexOf(c) != -1)
        {
          foundchar = c;
          return ToAnsi(retval);
        }
        else
        {
          retval += c;
        }
      }

      // The stream ran out without a break character, and '\0' tells the caller so.
      foundchar = '\0';
      return ToAnsi(retval);
    }

    /// <summary>
    /// Reads until the breakchar is found, but does not stop, if the breakchar is quoted (surrounded by a odd number of 0x0022 characters)
    /// </summary>
    protected string ReadUntilAndRecQuotes(System.IO.StreamReader sr, string breakchars, ref char foundchar)
    {
      // The quote characters themselves stay in the result. Example with "@:;": from
      // "\"A;B\"@1000" it returns "\"A;B\"" with foundchar '@', because the ';' sits inside an
      // open quote.
      string retval = "";
      int quotes = 0;

      while (sr.Peek() >= 0)
      {
        char c = (char)sr.Read();
        if ((ushort)c == 0x0022) quotes++;
        if ((quotes % 2 == 0) && (breakchars.IndexOf(c) != -1))
        {
          foundchar = c;
          return ToAnsi(retval);
        }
        else
        {
          retval += c;
        }
      }

      foundchar = '\0';
      return ToAnsi(retval);
    }

    /// <summary>
    /// Stops at the first character not in skipchars and leaves that character unread.
    /// </summary>
    protected void SkipChars(System.IO.StreamReader sr, string skipchars)
    {
      while ((sr.Peek() >= 0) && (skipchars.IndexOf((char)sr.Peek()) != -1))
      {
        sr.Read();
      }
    }

    protected int CountChars(string str, char c)
    {
      int count = 0;
      for (int i = 0; i < str.Length; i++)
      {
        if (str[i] == c) count++;
      }
      return count;
    }

    /// <summary>
    /// Returns true unless a reader throws. lineno is shared with the caller across objects, but it
    /// only counts the lines this loop reads with ReadLine; lines consumed inside section readers
    /// are not counted.
    /// </summary>
    public bool Import(System.IO.StreamReader sr, ref int lineno, ref DOnStillAwake _OnStillAwake, DateTime _importStartdt)
    {
      // Stored in fields so that ReadFunctionCode can raise the same pulses while reading long
      // code bodies.
      OnStillAwake = _OnStillAwake;
      importStartdt = _importStartdt;
      NavObjScope scope = NavObjScope.None;
      bool retval = true;
      DateTime lastStillAwake = DateTime.Now;

      try
      {
        string str;
        while (sr.Peek() >= 0 && ((str = sr.ReadLine()) != null))
        {
          lineno++;
          // Checked before trimming, so only an unindented "}" line ends the object. An indented
          // "}" is trimmed below and matches no header.
          if (str == "}") break; // End of Object
          if (OnStillAwake != null)
          {
            // Pulses start only once the Minutes component of the time since importStartdt is
            // above zero or its Seconds component is above 5. After that they come at most once
            // per 125 ms. Example: 8 s in, with the last pulse 200 ms ago, one pulse fires and the
            // timer resets.
            TimeSpan tspan = DateTime.Now - importStartdt;
            if ((tspan.Minutes > 0) || tspan.Seconds > 5)
            {
              tspan = DateTime.Now - lastStillAwake;
              if (tspan.TotalMilliseconds > 125)
              {
                OnStillAwake(this, false);
                lastStillAwake = DateTime.Now;
              }
            }
          }
          str = str.Trim();
          if (str == "OBJECT-PROPERTIES")
          {
            scope = NavObjScope.ObjectProperties;
            // Object and global property blocks go into the same table and differ only by their
            // scope value.
            this.ReadProperties(scope, sr, objBaseDS.properties, 0, "", 0, false);
            continue;
          }
          if (str == "PROPERTIES")
          {
            scope = NavObjScope.GlobProperties;
            this.ReadProperties(scope, sr, objBaseDS.properties, 0, "", 0, false);
            continue;
          }
          if (str == "CODE")
          {
            scope = NavObjScope.GlobalCode;
            this.ImportCODE(scope, sr);
            // The CODE section ends this loop. The object's closing line is not read here.
            break;
          }
          if (str == "FIELDS")
          {
            scope = NavObjScope.Fields;
            this.ImportTableFields(sr);
            continue;
          }
          if (str == "KEYS")
          {
            bool CODE_found = false;
            scope = NavObjScope.Keys;
            // The KEYS, CONTROLS, REQUESTFORM, REQUESTPAGE, ELEMENTS and EVENTS readers report
            // through a ref flag that they ran into the CODE header. The code section is then
            // imported right here, and the loop continues with the next line.
            this.ImportKeys(sr, ref CODE_found);
            if (CODE_found)
            {
              scope = NavObjScope.GlobalCode;
              this.ImportCODE(scope, sr);
            }
            continue;
          }
          if (str == "CONTROLS")
          {
            bool CODE_found = false;
            scope = NavObjScope.Controls;
            this.ImportControls(sr, "", false, 0, 0, ref CODE_found, false);
            if (CODE_found)
            {
              scope = NavObjScope.GlobalCode;
              this.ImportCODE(scope, sr);
            }
            continue;
          }
          if (str == "DATAITEMS")
          {
            bool CODE_found = false, REQUESTFORM_found = false, REQUESTPAGE_found = false;
            scope = NavObjScope.DataItems;
            // Followed in a fixed order: request form, then request page, then code. CODE_found is
            // passed through both request readers, so either of them can set it.
            this.ImportDataItems(sr, ref CODE_found, ref REQUESTFORM_found, ref REQUESTPAGE_found);
            if (REQUESTFORM_found)
            {
              scope = NavObjScope.RequestForm;
              this.ImportRequestForm(sr, ref CODE_found);
            }
            if (REQUESTPAGE_found)
            {
              scope = NavObjScope.RequestPage;
              this.ImportRequestPage(sr, ref CODE_found);
            }
            if (CODE_found)
            {
              scope = NavObjScope.GlobalCode;
              this.ImportCODE(scope, sr);
            }
            continue;
          }
          if (str == "REQUESTFORM")
          {
            bool CODE_found = false;
            scope = NavObjScope.RequestForm;
            this.ImportRequestForm(sr, ref CODE_found);
            if (CODE_found)
            {
              scope = NavObjScope.GlobalCode;
              this.ImportCODE(scope, sr);
            }
            continue;
          }
          if (str == "REQUESTPAGE")
          {
            bool CODE_found = false;
            scope = NavObjScope.RequestPage;
            this.ImportRequestPage(sr, ref CODE_found);
            if (CODE_found)
            {
              scope = NavObjScope.GlobalCode;
              this.ImportCODE(scope, sr);
            }
            continue;
          }
          if (str.Trim() == "ELEMENTS")
          {
            bool EVENTS_found = false, CODE_found = false;
            scope = NavObjScope.Elements;
            // ELEMENTS may lead into EVENTS, which may in turn lead into CODE.
            this.ImportElements(sr, ref EVENTS_found);
            if (EVENTS_found)
            {
              scope = NavObjScope.Events;
              this.ImportEvents(sr, ref CODE_found);
            }
            if (CODE_found)
            {
              scope = NavObjScope.GlobalCode;
              this.ImportCODE(scope, sr);
            }
            continue;
          }
          if (str.Trim() == "EVENTS")
          {
            bool CODE_found = false;
            scope = NavObjScope.Events;
            this.ImportEvents(sr, ref CODE_found);
            if (CODE_found)
            {
              scope = NavObjScope.GlobalCode;
              this.ImportCODE(scope, sr);
            }
            continue;
          }

          if (str.Trim() == "MENUNODES")
          {
            scope = NavObjScope.MenuNodes;
            this.ImportMenuNodes(sr);
            continue;
          }
        }
      }
      catch (Exception e)
      {
        // Any exception from a reader ends this object. A message box shows the error, the stack
        // trace, the object type, ID and name, and the line counter, and false is returned.
        System.Windows.Forms.MessageBox.Show("Error reading file: " + e.Message + "\r\n\r\n" + e.StackTrace + "\r\n\r\nObject: " + Type.ToString() + " " + ID + " " + Name + "\r\nLine: " + lineno, System.Windows.Forms.Application.ProductName);
        retval = false;
      }
      // The final pulse with true is raised whether or not the read failed.
      if (OnStillAwake != null)
      {
        OnStillAwake(this, true);
      }

      // Marks the rows added to these three tables as unchanged. The actions table is accepted
      // inside ReadActions.
      objBaseDS.properties.AcceptChanges();
      objBaseDS.functions.AcceptChanges();
      objBaseDS.variables.AcceptChanges();

      return retval;
    }

    /// <summary>
    /// Reads a brace-delimited property block word by word, tracking depth from initbracketcount,
    /// and writes one properties row per name=value pair under scope. Trigger variables and code,
    /// menu items and action lists are handed to the other readers. It returns the last separator,
    /// or "}" when the block or a value ended at a brace. With do_overread true, rows are built but
    /// not added.
    /// </summary>
    protected string ReadProperties(NavObjScope scope, System.IO.StreamReader sr, System.Data.DataTable proptab, int initbracketcount, string scopeexpr, int controlno, bool do_overread)
    {
      string str;
      string propname = "";
      string skippedstr = "";
      string propScopeExpr = "";
      bool procedureFound = false;
      int index = 0;
      int bracketcount = initbracketcount;

      while (sr.Peek() >= 0)
      {
        // A separator that contains '=' marks str as the first word of a value; otherwise str is
        // part of a name.
        str = GetNextWord(sr, " =\r\n", ref skippedstr);
        // A '}' right after '=' means the pending name had no value, so the name is dropped and
        // nothing is stored for it.
        if ((str == "}") && (skippedstr.Trim() == "=")) propname = "";

        if (str == "{")
        {
          bracketcount++;
        }
        else if (str == "}")
        {
          bracketcount--;
        }
        else if (skippedstr.IndexOf('=') != -1)
        {
          // For the ID property the value, minus its ';', becomes propScopeExpr, which keys this
          // item's later properties and triggers. For example, "ID=1000;" gives "1000" and raises
          // index. The ID pair itself is still stored further down.
          if (propname.Trim() == "ID")
          {
            propScopeExpr = str;
            int p = propScopeExpr.IndexOf(';');
            if (p != -1)
            {
              propScopeExpr = propScopeExpr.Remove(p, 1).Trim();
              index++;
            }
          }
          // A trigger whose value opens with VAR has its locals read under TriggerVars, named
          // after the trigger and keyed with scopeexpr::propScopeExpr. ReadVariables stops at
          // BEGIN and sets procedureFound, so the body is read in the next step.
          if (str == "VAR")
          {
            procedureFound = false;
            string psExpr = scopeexpr;
            int innerControlNo = 0;
            if (propScopeExpr != "")
            {
              // propScopeExpr must be numeric here. Otherwise Convert.ToInt32 throws, and Import's
              // catch ends the object.
              innerControlNo = Convert.ToInt32(propScopeExpr);
              if (psExpr != "") psExpr += "::";
              psExpr += propScopeExpr;
            }
            int controlnumber = controlno;
            // When the caller passes a scopeexpr, that expression goes into the key and the id
            // passed on is 0.
            if (scopeexpr != "") controlnumber = 0;
            ReadVariables(NavObjScope.TriggerVars, sr, ref skippedstr, controlnumber, propname, NavObjectFunctionType.Trigger, innerControlNo, psExpr, ref procedureFound);
          }
          if ((str == "BEGIN") || procedureFound)
          {
            string psExpr = scopeexpr;
            if (propScopeExpr != "")
            {
              if (psExpr != "") psExpr += "::";
              psExpr += propScopeExpr;
            }
            int controlnumber = controlno;
            if (scopeexpr != "") controlnumber = 0;
            int endCount = 0;
            // The returned separator may carry a "}" appended by ReadFunctionCode; the brace count
            // after this chain subtracts it.
            skippedstr = ReadFunctionCode(NavObjScope.TriggerCode, sr, skippedstr, controlnumber, propname, NavObjectFunctionType.Trigger, psExpr, endCount);
            procedureFound = false;
            propname = "";
          }
          else if((str == "MENUITEMS") && (propname == "Menu"))
          {
            // Menu=MENUITEMS opens a nested list, read recursively from the current depth as
            // MenuControls rows. skippedstr is then forced to "}" so that the count after this
            // chain drops by one level.
            this.ReadProperties(NavObjScope.MenuControls, sr, objBaseDS.properties, bracketcount, scopeexpr, controlno, false);
            skippedstr = "}";
            propname = "";
          }
          else if ((str == "ACTIONS") && (propname == "ActionList"))
          {
            // ReadActions consumes the whole list. Its returned separator may hold a '}' that the
            // count below subtracts.
            skippedstr = this.ReadActions(NavObjScope.Actions, sr, skippedstr);
            propname = "";
          }
          else
          {
            // Only a value with a pending name becomes a row. ScopeKey joins the scope name,
            // scopeexpr and propScopeExpr with "::" and is uppercased. For example, MenuControls
            // with "" and "1000" gives "MENUCONTROLS::1000".
            if (propname.Trim() != "")
            {
              // Insert Property to table
              DataRow row = this.objBaseDS.properties.NewRow();
              row[this.objBaseDS.properties.scopeColumn] = (int)scope;
              string ScopeKey = scope.ToString();
              if (scopeexpr != "") ScopeKey += "::" + scopeexpr;
              if (propScopeExpr != "") ScopeKey += "::" + propScopeExpr;
              row[this.objBaseDS.properties.scopekeyColumn] = ScopeKey.ToUpper();
              row[this.objBaseDS.properties.nameColumn] = propname.Trim();
              // The value goes on past this word when it has no ';', or when it opens '[' without
              // ']'. The following words, now read with ';' as a delimiter, are joined with their
              // separators until a separator holding ';' or '}' appears outside square brackets.
              // The word after that separator is the next property's name.
              if ((str.IndexOf(";") == -1) || ((str != "") && (str[0] == '[') && (str.IndexOf("]") == -1)))
              {
                string tmpstr = "";
                int squarebracketCount = 0;
                bool valueEnded = false;
                skippedstr = "";
                // Example: CaptionML=[ENU=Item; then a line break, then DEU=Artikel]; Next= gives
                // the words "[ENU", "Item", "DEU" and "Artikel]". The break after the inner ';' is
                // trimmed away, so the value is "[ENU=Item;DEU=Artikel]" and "Next" becomes
                // propname.
                do
                {
                  if (str.IndexOf('[') != -1) squarebracketCount++;
                  // A word holding "]]" lowers the count by one only while inside brackets. A word
                  // holding both '[' and ']' leaves the count unchanged.
                  if ((squarebracketCount > 0) && (str.Contains("]]")))
                  {
                    squarebracketCount--;
                  }
                  else if (str.IndexOf(']') != -1)
                    squarebracketCount--;
                  // Separators that span a line keep only their non-blank characters, so
                  // indentation inside a multi-line value is dropped.
                  if (skippedstr.IndexOf('\n') != -1) skippedstr = skippedstr.Trim();
                  if ((squarebracketCount > 0) || ((skippedstr.IndexOf(';') == -1) && (skippedstr.IndexOf('}') == -1)))
                  {
                    tmpstr += (skippedstr + str);
                  }
                  else
                  {
                    propname = str;
                    valueEnded = true;
                    break;
                  }
                  str = GetNextWord(sr, " =;\r\n", ref skippedstr);
                }
                while (str != "}");
                // The loop ended on a '}' word, meaning the block closed right after the value.
                // "}" is returned as the separator for the brace count, and no name is pending.
                if (!valueEnded)
                {
                  skippedstr = "}";
                  propname = "";
                }
                row[this.objBaseDS.properties.valueColumn] = tmpstr;
              }
              else
              {
                // A single-word value loses its trailing ';'; for example, "Yes;" is stored as
                // "Yes".
                if ((str != "") && (str[str.Length - 1] == ';'))
                {
                  str = str.Remove(str.Length - 1, 1).Trim();
                }
                row[this.objBaseDS.properties.valueColumn] = str;
                propname = "";
              }
              // In MenuControls every property of an item shares the index raised at its ID pair:
              // first item 1, second item 2. Other scopes number their rows in order, with an
              // extra step at each ID.
              if(scope == NavObjScope.MenuControls)
                row[this.objBaseDS.properties.indexColumn] = index;
              else
                row[this.objBaseDS.properties.indexColumn] = index++;
              if (!do_overread)
                this.objBaseDS.properties.Rows.Add(row);
            }
            else
            {
              // With no name pending, this word after '=' starts the next name instead of being
              // stored as a value.
              propname = str;
            }
          }
          // Braces consumed by nested readers come back in skippedstr, and each '}' there closes
          // one level here.
          bracketcount -= CountChars(skippedstr, '}');
        }
        else
        {
          // A word with no '=' before it extends the name and keeps the spaces that preceded it,
          // so "Sales" and "Type" become "Sales Type". A line break before the word adds no space.
          for (int i = 0; (i < skippedstr.Length) && (skippedstr[i] == ' '); i++)
          {
            propname = propname + " ";
          }
          propname = propname + str;
        }
        // Back at depth 1, the item's ID no longer applies to later properties.
        if (bracketcount == 1) propScopeExpr = "";
        // Tells the caller, through the return value, that reading stopped on a closing brace or
        // right after an '='.
        if ((skippedstr.Trim() == "=") || (str == "}"))
        {
          skippedstr = "}";
        }

        // With initbracketcount 0, the block's first "{" raises the depth to 1, and its matching
        // "}" ends the loop.
        if (bracketcount <= 0)
          break;
      }
      return skippedstr;
    }

    /// <summary>
    /// Reads an ACTIONS list. Each entry opens with "{ id ;indentation ;type" and, if a ';' follows
    /// the type, continues with properties read under ActionProperties and keyed by the id. It
    /// writes one actions row per entry and returns the last separator it saw.
    /// </summary>
    protected string ReadActions(NavObjScope scope, System.IO.StreamReader sr, string lastskippedstr)
    {
      string str;
      string skippedstr = "";
      char endchar = '\0';
      int bracketcount = 0;

      while (sr.Peek() >= 0)
      {
        str = GetNextWord(sr, " \r\n", ref skippedstr);

        if (str == "{")
        {
          bracketcount++;
        }
        else if (str == "}")
        {
          bracketcount--;
        }
        // Depth 2 means an entry's own brace was just read. ReadUntil consumes each ';'. For
        // example, "{ 7 ;1 ;Action }" gives id "7", indentation "1" and type "Action"; an empty
        // indentation is stored as 0.
        if (bracketcount > 1)
        {
          int actionID = 0;
          DataRow dr = this.objBaseDS.actions.NewRow();
          str = ReadUntil(sr, ";", ref endchar);
          dr[this.objBaseDS.actions.idColumn] = str.Trim();
          // Convert.ToInt32 accepts surrounding spaces. A non-numeric id throws, and Import's
          // catch reports it.
          actionID = Convert.ToInt32(str);
          str = this.ReadUntil(sr, ";", ref endchar);
          if (str.Trim().Length > 0) { dr[this.objBaseDS.actions.indentationColumn] = str.Trim(); } else { dr[this.objBaseDS.actions.indentationColumn] = 0; }
          str = this.ReadUntil(sr, ";}", ref endchar);
          dr[this.objBaseDS.actions.typeColumn] = str.Trim();
          this.objBaseDS.actions.Rows.Add(dr);
          // A ';' after the type means properties follow. They are read from depth 1, so
          // ReadProperties returns once the entry's closing brace is consumed. In both branches
          // the entry's level is closed here.
          if (endchar == ';')
          {
            string scopeexpr = dr[this.objBaseDS.actions.idColumn].ToString();
            skippedstr = this.ReadProperties(NavObjScope.ActionProperties, sr, objBaseDS.properties, 1, scopeexpr, actionID, false);
            bracketcount--;
          }
          else
          {
            bracketcount--;
          }
        }

        if (bracketcount <= 0)
          break;
      }

      this.objBaseDS.actions.AcceptChanges();
      return skippedstr;
    }

    /// <summary>
    /// Collects a code body word by word, keeping the original separators, and stores it as one
    /// functions row. It stops at the matching END; line, at a word starting with "END.", or at a
    /// '}' that closes the enclosing block. It returns the last separator, with "}" appended when
    /// it stopped on an enclosing brace.
    /// </summary>
    protected string ReadFunctionCode(NavObjScope scope, System.IO.StreamReader sr, string lastskippedstr, int funcID, string funcname, NavObjectFunctionType functype, string scopeexpr, int endCount)
    {
      string str;
      string complete_str = "";
      string skippedstr = "";
      int bracketcount = 0;
      bool first_write_line = true;
      bool emptyfirstlines = false;
      bool emptyendlines = false;
      DateTime lastStillAwake = DateTime.Now;
      int indentation = -2;
      int new_indentation = -2;
      string last_str = "";

      while (sr.Peek() >= 0)
      {
        str = GetNextWord(sr, " \r\n", ref skippedstr);

        // last_str joins the words of the current line without separators; a line break restarts
        // it. It is used to tell whether a '}' lies after a "//".
        last_str = last_str + str;

        if (OnStillAwake != null)
        {
          TimeSpan tspan = DateTime.Now - importStartdt;
          if ((tspan.Minutes > 0) || tspan.Seconds > 5)
          {
            tspan = DateTime.Now - lastStillAwake;
            if (tspan.TotalMilliseconds > 125)
            {
              OnStillAwake(this, false);
              lastStillAwake = DateTime.Now;
            }
          }
        }
        if (skippedstr.IndexOf("\r\n") != -1)
        {
          last_str = str;
        }

        // The first line break fixes the base indentation as its trailing spaces minus 2; for
        // example, 8 spaces give 6. Leading blank lines set emptyfirstlines, and the break itself
        // is not stored, only the indent.
        if (first_write_line && (skippedstr.IndexOf("\r\n") != -1))
        {
          emptyfirstlines = (CountLF(skippedstr) > 1);
          first_write_line = false;
          string indentSpaces = "";
          for (int i = skippedstr.Length - 1; (i >= 0) && (skippedstr[i] == ' '); i--)
          {
            indentation++;
            indentSpaces += " ";
          }
          skippedstr = indentSpaces;
        }
        // Any later code line with less indentation lowers the base. END; lines are left out of
        // this, so they are measured against the base instead.
        if (!first_write_line && (skippedstr.IndexOf("\r\n") != -1) && !str.StartsWith("END;"))
        {
          new_indentation = -2;
          for (int i = skippedstr.Length - 1; (i >= 0) && (skippedstr[i] == ' '); i--)
          {
            new_indentation++;
          }
          if (new_indentation < indentation)
          {
            indentation = new_indentation;
          }
        }

        if (str.IndexOf("{") != -1)
        {
          bracketcount += CountChars(str, '{');
        }
        // A '}' counts only when no "//" comes before it on the line. For example, in "x := 1; //
        // }" the brace is ignored.
        if (str.IndexOf("}") != -1)
        {
          int pos = last_str.IndexOf("//");
          if ((pos == -1) || (pos > last_str.Length - str.Length + str.IndexOf("}")))
          {
            bracketcount -= CountChars(str, '}');
          }
        }
        // The body ran into the enclosing block's closing brace. "}" goes into the returned
        // separator so that the caller's count drops.
        if (bracketcount < 0)
        {
          skippedstr += "}";
          break;
        }
        if (str.StartsWith("END."))
        {
          break;
        }
        // An END; ends the body when it starts a new line at 0 to 2 spaces less than the base. For
        // example, with base 6, "END;" at 6 spaces stops here, while one at 8 spaces (diff -2)
        // closes an inner block and is kept. An END; also ends the body when nothing has been
        // collected yet.
        if (str.StartsWith("END;") && (skippedstr != ""))
        {
          string laststr = "";
          // When END; is not at a line start, the text already collected on its line is checked
          // for "//", so an END; inside a line comment does not end the body.
          if (!skippedstr.StartsWith("\r\n"))
          {
            for (int i = complete_str.Length - 1; (i > 0) && (complete_str[i] != '\n'); i--)
            {
              laststr = laststr + complete_str[i];
            }
          }
          if (laststr.IndexOf("//") == -1)
          {
            int indent_check = 0;
            for (int i = skippedstr.Length - 1; (i >= 0) && (skippedstr[i] == ' '); i--)
            {
              indent_check++;
            }
            int diff_abs_indent_real_indent = 0;

            diff_abs_indent_real_indent = indentation - indent_check;
            if (((diff_abs_indent_real_indent >= 0) && (diff_abs_indent_real_indent <= 2) &&
                  (skippedstr.IndexOf("\r\n") != -1)) ||
                (complete_str.Trim() == ""))
            {
              break;
            }

          }
        }

        // The terminating END; or brace is never appended, because each stop breaks the loop
        // before this step.
        complete_str += (skippedstr + str);
      }
      // An empty documentation block, passed with id -1, adds no row.
      if ((complete_str.Trim() == "") && (funcID == -1)) return skippedstr;

      // emptylineflags adds 1 for blank lines before the body and 2 for blank lines after it; both
      // give 3.
      emptyendlines = (CountLF(skippedstr) > 1);
      DataRow row = this.objBaseDS.functions.NewRow();
      row[this.objBaseDS.functions.scopeColumn] = (int)scope;
      // Examples: GlobalCode, id 12, name "CalcAmount" gives "GLOBALCODE::12::CALCAMOUNT".
      // Documentation with id -1 gives "GLOBALCODE::DOCUMENTATION". TriggerCode, id 0, scopeexpr
      // "1000", name "OnValidate" gives "TRIGGERCODE::1000::ONVALIDATE".
      string ScopeKey = (scope).ToString();
      if (funcID > 0) ScopeKey += "::" + funcID;
      if (scopeexpr != "") ScopeKey += "::" + scopeexpr;
      ScopeKey = ScopeKey + "::" + funcname.Trim();
      row[this.objBaseDS.functions.scopekeyColumn] = ScopeKey.ToUpper();
      row[this.objBaseDS.functions.idColumn] = funcID;
      row[this.objBaseDS.functions.typeColumn] = (int)functype;
      row[this.objBaseDS.functions.nameColumn] = funcname.Trim();
      row[this.objBaseDS.functions.codeColumn] = complete_str;
      int emptylineflags = 0;
      if (emptyfirstlines) emptylineflags += 1;
      if (emptyendlines) emptylineflags += 2;
      row[this.objBaseDS.functions.emptylineflagsColumn] = emptylineflags;
      this.objBaseDS.functions.Rows.Add(row);
      return skippedstr;
    }

    protected int CountLF(string s)
    {
      int retval = 0;

      foreach (char c in s)
      {
        if (c == '\n') retval++;
      }

      return retval;
    }

    /// <summary>
    /// Reads declarations of the form "name@id : type;", one per line, into variables rows until it
    /// reaches a BEGIN, PROCEDURE, LOCAL or EVENT word, which it returns. PROCEDUREfound tells the
    /// caller that a body or a procedure header comes next. BEGIN in GlobalVars scope leaves it
    /// false.
    /// </summary>
    protected string ReadVariables(NavObjScope scope, System.IO.StreamReader sr, ref string skippedstr, int funcID, string funcname, NavObjectFunctionType functype, int controlno, string scopeexpr, ref bool PROCEDUREfound)
    {
      string str = "";
      char endchar = '\0';
      PROCEDUREfound = false;

      while (sr.Peek() >= 0)
      {
        str = GetNextWord(sr, " \r\n", ref skippedstr);

        if (str.Trim() == "BEGIN")
        {
          if (scope == NavObjScope.GlobalVars)
          {
            break; // is global var, just stop (no begin in global var section, its a OBJ_BEGIN
          }
          else
          {
            PROCEDUREfound = true; // is local var, calling proc for readfunctioncode
            break;
          }
        }
        else if (str.Trim() == "PROCEDURE" || str.Trim() == "LOCAL" || str.Trim() == "EVENT")
        {
          // The caller receives this word as the return value and parses the procedure header from
          // it.
          PROCEDUREfound = true;
          break;
        }
        DataRow row = this.objBaseDS.variables.NewRow();
        row[this.objBaseDS.variables.scopeColumn] = scope;
        // Example: LocalVars, funcID 12, controlno 0, no scopeexpr, funcname "CalcAmount" gives
        // "LOCALVARS::12::CALCAMOUNT".
        string ScopeKey = scope.ToString();
        if (funcID != 0) ScopeKey += "::" + funcID.ToString();
        if (controlno != 0) ScopeKey += "::" + controlno.ToString();
        if (scopeexpr != "") ScopeKey += "::" + scopeexpr;
        if (funcname != "") ScopeKey += "::" + funcname;
        row[this.objBaseDS.variables.scopekeyColumn] = ScopeKey.ToUpper();

        // A lone ';' still produces a row, with an empty name, id 0 and type "INVALID".
        if (str == ";") // empty var declaration
        {
          row[this.objBaseDS.variables.nameColumn] = "";
          row[this.objBaseDS.variables.idColumn] = 0;
          row[this.objBaseDS.variables.typeColumn] = "INVALID";
          this.objBaseDS.variables.Rows.Add(row);

        }
        else
        {
          // The name runs to ':', which is consumed, so names with spaces survive. For example,
          // "Sales Line@1001 : Record 37;" gives name "Sales Line", id "1001" and then type
          // "Record 37" once its ';' is removed.
          str += ReadUntil(sr, ":", ref endchar);
          string part = "";
          int p = str.IndexOf("@");
          if (p != -1)
          {
            part = str.Substring(0, p);
          }
          else
          {
            part = str;
          }
          row[this.objBaseDS.variables.nameColumn] = part.Trim();
          if (p != -1)
          {
            part = str.Substring(str.IndexOf("@") + 1);
            row[this.objBaseDS.variables.idColumn] = part.Trim();
          }
          else
          {
            row[this.objBaseDS.variables.idColumn] = 0;
          }
          str = GetNextWord(sr, " ;\r\n", ref skippedstr);
          // For a TextConst, the value is read character by character from its opening quote up to
          // a CR or LF that directly follows a ';', so ';' inside the text does not end it. A
          // doubled '' is stored as one quote, and the opening quote, consumed by ReadUntil, is
          // not stored.
          if (str == "TextConst")
          {
            string tcstr = skippedstr;
            char tc = '\0';
            char ltc = '\0';
            this.ReadUntil(sr, ";'", ref endchar); // read after , or = (and skip {x;')
            if (endchar == '\'')
            {
              bool duplchar = false;
              while (sr.Peek() >= 0)
              {
                tc = (char)sr.Read();
                if (((tc == '\r') || (tc == '\n')) && (ltc == ';')) break; // if cr/cl + ttc == ; --> append function stop!!!
                if ((!duplchar) && (ltc == '\'') && (tc == '\''))
                {
                  duplchar = true;
                }
                else
                {
                  ltc = tc;
                  tcstr += tc;
                  duplchar = false;
                }
              }
              str += tcstr;

            }
          }
          else
          {
            // Other types run to the end of the line. ReadUntil stops at the CR, and SkipChars
            // then drops the LF and the next line's indentation.
            str += this.ReadUntil(sr, "\r\n", ref endchar);
          }
          if (str.Length > 0 && str[str.Length - 1] == ';')
          {
            row[this.objBaseDS.variables.typeColumn] = str.Remove(str.Length - 1, 1);
          }
          else
          {
            row[this.objBaseDS.variables.typeColumn] = str;
          }
          this.objBaseDS.variables.Rows.Add(row);
          this.SkipChars(sr, " \r\n");
        }
      }
      // Returns the word that ended the list, which ImportCODE uses to recognise a following
      // procedure header.
      return str;
    }

    /// <summary>
    /// Reads the CODE section word by word from its opening brace: global variables, the
    /// documentation block, and each procedure header with its parameters, return value, local
    /// variables and body. It stops when the brace depth returns to zero. It returns only true;
    /// exceptions reach Import's catch.
    /// </summary>
    protected bool ImportCODE(NavObjScope scope, System.IO.StreamReader sr)
    {
      string str = "";
      string laststr = "";
      string skippedchars = "";
      bool procedureFound = false;
      char endchar = '\0';
      int bracketcount = 0;

      while (sr.Peek() >= 0)
      {
        laststr = str;
        str = GetNextWord(sr, " \r\n", ref skippedchars);

        if (str == "{")
        {
          bracketcount++;
        }
        else if (str == "}")
        {
          bracketcount--;
        }

        // The section's first word, "{", raises the depth to 1. Reaching 0 means the section's
        // closing brace was read.
        if (bracketcount <= 0)
          break;

        // Two BEGIN words in a row open the documentation block, stored with id -1 under the name
        // Documentation.
        if ((str.Trim() == "BEGIN") && (str.Trim() == laststr.Trim()))
        {
          int endCount = 0;
          skippedchars = this.ReadFunctionCode(NavObjScope.GlobalCode, sr, skippedchars, -1, "Documentation", NavObjectFunctionType.Documentation, "", endCount);
        }
        else if ((str.Trim() == "VAR") && (laststr == "{")) // global var
        {
          // VAR directly after "{" opens the global variables. The returned word, such as
          // PROCEDURE, is kept in str for the header check.
          str = this.ReadVariables(NavObjScope.GlobalVars, sr, ref skippedchars, 0, "", NavObjectFunctionType.Global, 0, "", ref procedureFound);
        }
        // A header starts when ReadVariables stopped at one, on a PROCEDURE word that does not
        // follow a word ending in a quote, or on LOCAL or EVENT.
        if (
              (procedureFound) ||            // called Procedure before
              ((str.Trim() == "PROCEDURE") && (!laststr.Trim().EndsWith("'"))) ||  // normal Procedure call
              ((str.Trim() == "LOCAL") || (str.Trim() == "EVENT"))
           ) // local PROCEDURE !!!
        {
          procedureFound = false;
          int num;
          string funcname = "";
          bool is_var = false;
          bool is_temporary = false;
          NavObjectFunctionType functype = NavObjectFunctionType.Global;

          // LOCAL is followed by PROCEDURE, which is read and discarded here.
          if (str.Trim() == "LOCAL")
          {
            functype = NavObjectFunctionType.Local;
            str = GetNextWord(sr, " \r\n", ref skippedchars); // PROCEDURE
          }
          else if (str.Trim() == "EVENT")
          {
            functype = NavObjectFunctionType.Event;
          }
          // Example: "CalcAmount@12(Qty@1000 : Decimal) : Decimal;" gives funcname "CalcAmount".
          // The next read skips the '@' and returns "12" as num; a non-numeric value makes
          // Convert.ToInt32 throw.
          funcname = GetNextWordAndRecQuotes(sr, '@', ref skippedchars).Trim(); // only read procedurename
          str = GetNextWord(sr, "@:()", ref skippedchars);
          num = Convert.ToInt32(str);


          // For EVENT, when no '(' has been reached yet, the skipped separator and the text up to
          // the next parenthesis are appended to funcname.
          if ((functype == NavObjectFunctionType.Event) && (skippedchars.IndexOf("(") == -1))
          { // event procedure 
            funcname += skippedchars + GetNextWord(sr, "()", ref skippedchars);
          }
          // Consumes everything up to and including the '('.
          str = this.ReadUntil(sr, "(", ref endchar).Trim();

          // 0x0029 is the closing parenthesis, so any other character means at least one parameter
          // follows.
          string returnfunc = "";
          // read params
          if ((ushort)sr.Peek() != 0x0029) // PARAM exists !!!
          {
            bool auto_select = false;
            while (sr.Peek() >= 0)
            {
              // Each parameter runs to '@', ':' or ';' outside quotes. For example, "Qty@1000 :
              // Decimal)" gives name "Qty", id "1000" and type "Decimal", and the ')' ends the
              // list. Parameter rows are keyed "PARAMETERVARS::" plus funcname, without the
              // procedure number.
              str = this.ReadUntilAndRecQuotes(sr, "@:;", ref endchar).Trim();

              DataRow row = this.objBaseDS.variables.NewRow();
              row[this.objBaseDS.variables.scopeColumn] = NavObjScope.ParameterVars;
              string ScopeKey = NavObjScope.ParameterVars.ToString() + "::" + funcname;
              row[this.objBaseDS.variables.scopekeyColumn] = ScopeKey.ToUpper();

              // A ';' before any '@' or ':' produces a row typed "INVALID" with id -1 and ends the
              // parameter list.
              if (endchar == ';') // empty var declaration
              {
                row[this.objBaseDS.variables.nameColumn] = str.Trim();
                row[this.objBaseDS.variables.typeColumn] = "INVALID";
                row[this.objBaseDS.variables.idColumn] = -1;
                this.objBaseDS.variables.Rows.Add(row);
                break;
              }
              // Without an '@', no id is read and no id is written to the row.
              auto_select = (endchar != '@');
              // Prefixes are stripped in order. For example, "VAR TEMPORARY Rec@1000 : Record 18"
              // gives name "Rec" with type "VAR Record 18"; when both prefixes are present, only
              // "VAR " is kept on the type.
              if (str.StartsWith("VAR"))
              {
                is_var = true;
                str = str.Remove(0, 4);
              }
              else
              {
                is_var = false;
              }
              if (str.StartsWith("TEMPORARY"))
              {
                is_temporary = true;
                str = str.Remove(0, 10);
              }
              else
              {
                is_temporary = false;
              }
              if ((str != "") && (str[0] == '('))
              {
                row[this.objBaseDS.variables.nameColumn] = str.Remove(0, 1).Trim();
              }
              else
              {
                row[this.objBaseDS.variables.nameColumn] = str.Trim();
              }
              if (!auto_select)
              {
                str = this.GetNextWord(sr, " @():;\r\n", ref skippedchars); // @
                row[this.objBaseDS.variables.idColumn] = str.Trim();
              }
              str = "";
              string tmpstr;
              do
              {
                // If a piece holds '(', the ')' that stopped it closes an inner group, so that ')'
                // is kept and reading continues to the next ';' or ')'. The first ':' is then
                // removed from the type.
                tmpstr = this.ReadUntil(sr, ";)", ref endchar); // :
                str += tmpstr;
                if (tmpstr.IndexOf('(') != -1) str += endchar;
              }
              while (tmpstr.IndexOf('(') != -1);
              int posstr = str.IndexOf(':');
              if (posstr != -1)
              {
                str = str.Remove(posstr, 1).Trim();
              }
              else
              {
                str = str.Trim();
              }
              if (is_var)
              {
                row[this.objBaseDS.variables.typeColumn] = "VAR " + str;
              }
              else
                if (is_temporary)
                {
                  row[this.objBaseDS.variables.typeColumn] = "TEMPORARY " + str;
                }
                else
                {
                  row[this.objBaseDS.variables.typeColumn] = str;
                }

              this.objBaseDS.variables.Rows.Add(row);

              // A ')' after the type marks the last parameter.
              if ((endchar == ')')) break;
            }
            // Drops the ';' and the line break that end the header's parameter part.
            this.SkipChars(sr, " ;\r\n"); // ';' + '@*@'

            str = this.GetNextWord(sr, " ;\r\n", ref skippedchars); // : OR

            // A word other than ':', VAR or BEGIN is a named return value such as "Result@1002",
            // and the next word is read in its place.
            if ((str != ":") && (str != "VAR") && (str != "BEGIN"))
            {
              returnfunc = str;
              str = this.GetNextWord(sr, " ;\r\n", ref skippedchars); // : ??
            }
          }
          else  // NO Param
          {
            // With no parameters, ')' is among the delimiters, so it is skipped like whitespace.
            str = this.GetNextWord(sr, " );\r\n", ref skippedchars); // : OR
            if ((str != ":") && (str != "VAR") && (str != "BEGIN"))
            {
              returnfunc = str;
              str = this.GetNextWord(sr, " ;\r\n", ref skippedchars); // : ??
            }
          }

          // A return row is written when ':' or a named return was seen. It is keyed
          // "RETURNVARS::" plus funcname; a named return is split at '@' into name and id,
          // otherwise the name is empty and the id is 0. The type runs to ';' or LF.
          if ((str == ":") || (returnfunc != ""))
          {
            DataRow row = this.objBaseDS.variables.NewRow();
            row[this.objBaseDS.variables.scopeColumn] = NavObjScope.ReturnVars;
            string ScopeKey = NavObjScope.ReturnVars.ToString() + "::" + funcname;
            row[this.objBaseDS.variables.scopekeyColumn] = ScopeKey.ToUpper();
            row[this.objBaseDS.variables.idColumn] = 0;
            if (returnfunc == "")
            {
              row[this.objBaseDS.variables.nameColumn] = "";
            }
            else
            {
              int at_pos = returnfunc.IndexOf("@");
              if (at_pos != -1)
              {
                string part = returnfunc.Substring(0, at_pos);
                row[this.objBaseDS.variables.nameColumn] = part.Trim();
                part = returnfunc.Substring(at_pos + 1);
                row[this.objBaseDS.variables.idColumn] = part.Trim();
              }
              else
              {
                row[this.objBaseDS.variables.nameColumn] = returnfunc;
              }

            }
            str = this.ReadUntil(sr, ";\n", ref endchar).Trim(); // type
            row[this.objBaseDS.variables.typeColumn] = str;
            this.objBaseDS.variables.Rows.Add(row);
            str = this.GetNextWord(sr, " ;\r\n", ref skippedchars); // VAR?
          }
          // Local variables are keyed with the procedure number and name. Their BEGIN sets
          // procedureFound, which leads into the body read.
          if (str == "VAR")
          {
            procedureFound = false;
            this.ReadVariables(NavObjScope.LocalVars, sr, ref skippedchars, num, funcname, functype, 0, "", ref procedureFound);
          }
          if ((str == "BEGIN") || procedureFound)
          {
            int endCount = 0;
            // Global, local and event procedures are all stored under the GlobalCode scope; only
            // functype tells them apart.
            skippedchars = this.ReadFunctionCode(NavObjScope.GlobalCode, sr, skippedchars, num, funcname, functype, "", endCount);
            procedureFound = false;
          }
        }
        // A '}' that ReadFunctionCode appended to its returned separator closes a level here.
        bracketcount -= CountChars(skippedchars, '}');
        if (bracketcount <= 0)
          break;
      }
      return true;
    }

    /// <summary>
    /// Skips a section up to its closing bracket
    /// </summary>
    private void ReadThroughPart(System.IO.StreamReader sr)
    {
      string str;
      int bracketcount = 0;

      // Counts braces per whole line and returns after the first line where the running count is
      // zero or below. For example, "{", two property lines and "}" are all consumed. A first line
      // without '{' is consumed on its own.
      while (sr.Peek() >= 0 && ((str = sr.ReadLine()) != null))
      {
        bracketcount += CountChars(str, '{');
        bracketcount -= CountChars(str, '}');
        if (bracketcount <= 0)
        {
          return;
        }
      }
    }

    protected virtual bool ImportTableFields(System.IO.StreamReader sr)
    {
      // The base section readers skip their section and return false. They never set their ref
      // flags, so Import does not follow them with ImportCODE.
      ReadThroughPart(sr);
      return false;
    }

    protected virtual bool ImportKeys(System.IO.StreamReader sr, ref bool CODESection_found)
    {
      ReadThroughPart(sr);
      return false;
    }

    protected virtual bool ImportControls(System.IO.StreamReader sr, string scopeexpr, bool IsRequestForm, int DataItemNo, int SectionNo, ref bool CODESection_found, bool isRequestPage)
    {
      ReadThroughPart(sr);
      return false;
    }

    protected virtual string ImportMenuControls(System.IO.StreamReader sr, string scopeexpr)
    {
      ReadThroughPart(sr);
      return "";
    }

    protected virtual bool ImportDataItems(System.IO.StreamReader sr, ref bool CODESection_found, ref bool REQUESTFORM_found, ref bool REQUESTPAGE_found)
    {
      ReadThroughPart(sr);
      return false;
    }

    protected virtual bool ImportRequestForm(System.IO.StreamReader sr, ref bool CODESection_found)
    {
      ReadThroughPart(sr);
      return false;
    }

    protected virtual bool ImportRequestPage(System.IO.StreamReader sr, ref bool CODESection_found)
    {
      ReadThroughPart(sr);
      return false;
    }
    protected virtual bool ImportElements(System.IO.StreamReader sr, ref bool _EVENT_Section_found)
    {
      ReadThroughPart(sr);
      return false;
    }

    protected virtual bool ImportEvents(System.IO.StreamReader sr, ref bool _CODE_Section_found)
    {
      ReadThroughPart(sr);
      return false;
    }
    protected virtual bool ImportMenuNodes(System.IO.StreamReader sr)
    {
      ReadThroughPart(sr);
      return false;
    }

    public virtual bool GetPropertyValue(string Name, ref string Value)
    {
      // Each lookup builds a fresh NavGlobalData over this object and delegates to it; nothing is
      // kept between calls.
      NavGlobalData navObj = new NavGlobalData(this);
      return navObj.GetPropertyValue(Name, ref Value);
    }

    public virtual bool GetMLPropertyValue(string Name, string LangCode, ref string Value)
    {
      NavGlobalData navObj = new NavGlobalData(this);
      return navObj.GetMLPropertyValue(Name, LangCode, ref Value);
    }

    public virtual bool GetMLPropertyValueList(string Name, ref System.Collections.ArrayList Values)
    {
      NavGlobalData navObj = new NavGlobalData(this);
      return navObj.GetMLPropertyValueList(Name, ref Values);
    }

    public virtual int TestYesNoPropertyValues(string yesValue, string noValue)
    {
      // Counts property rows of any scope whose value equals either string, using a
      // DataTable.Select filter. Passing "Yes" and "No" counts every property holding one of those
      // values.
      DataRow[] rows = this.objBaseDS.properties.Select(this.objBaseDS.properties.valueColumn.ToString() + " = '" + EscapeFilterValue(yesValue) + "' or " +
          this.objBaseDS.properties.valueColumn.ToString() + " = '" + EscapeFilterValue(noValue) + "'");

      return (rows.Length);

    }

    private static string EscapeFilterValue(string value)
    {
      // Doubles single quotes so that the value stays a single string literal inside the Select
      // filter; for example, "it's" becomes "it''s". A null value becomes an empty string.
      return (value == null) ? "" : value.Replace("'", "''");
    }

    public NavVariable GetGlobalVariable(string Name)
    {
      NavGlobalData navObj = new NavGlobalData(this);
      return navObj.GetVariableByName(Name);
    }

    public System.Collections.ArrayList GetGlobalVariables(VariableDataType DataType)
    {
      NavGlobalData navObj = new NavGlobalData(this);
      return navObj.GetVariables(DataType);
    }

    public System.Collections.ArrayList GetGlobalFunctions(NavObjectFunctionType type)
    {
      NavGlobalData navObj = new NavGlobalData(this);
      return navObj.GetFunctions(type);
    }

    public virtual System.Collections.ArrayList GetTrigger()
    {
      NavGlobalData navObj = new NavGlobalData(this);
      return navObj.GetTrigger();
    }
  }
}
