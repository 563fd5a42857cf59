/*
 * Parses the control, data item, request form and request page blocks of an object definition into
 * the shared objBaseDS tables, and answers queries over those rows. Each import loop pulls words
 * with GetNextWord and counts braces in lvl to know when its block has closed. It stops early on a
 * CODE, REQUESTFORM or REQUESTPAGE keyword and reports which one through ref flags.
 * ImportDataItems hands each CONTROLS block inside SECTIONS to ImportControls with a DATAITEM
 * scope, and every control row carries request form and request page flags, so one table holds
 * report, request form and request page controls together. The query methods filter on the
 * container's own _isRequestForm and _isRequestPage flags, and build menu items from MENUCONTROLS
 * property rows rather than from the controls table.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;

namespace Garrino.NavImportManager {
  public class NavControlContainer : NavObject {
    /// <summary>
    /// Set by NavReport on the view it builds; when true, control queries and property lookups see
    /// only rows marked as request form.
    /// </summary>
    protected internal bool _isRequestForm;
    /// <summary>
    /// Set by NavReport on the request page view; when true, queries see only request page rows,
    /// and property lookups use the request page scope even if _isRequestForm is also set.
    /// </summary>
    protected internal bool _isRequestPage;
    
    public bool IsRequestForm { get {
      return (_isRequestForm);
    }}
    public bool IsRequestPage { get {
      return (_isRequestPage);
    }}
    
    public NavControlContainer(int _id, string _name) : base(_id, _name) {
      _Type = NavObjectType.Form;
    }

    /// <summary>
    /// Reads one CONTROLS block and adds one controls row per entry, tagged with the request flags,
    /// data item and section passed in. Page entries (this.Type is Page or isRequestPage) are
    /// id;indentation;type, other entries are id;type;x;y;width;height, and an entry that goes on
    /// with ';' instead of '}' has a property block read by ReadProperties. Returns true in every
    /// path; CODESection_found tells whether the loop stopped on a CODE keyword.
    /// </summary>
    protected override bool ImportControls(StreamReader sr, string scopeexpr, bool IsRequestForm, int DataItemNo, int SectionNo, ref bool CODESection_found,
      bool isRequestPage) {

      string str;
      string nextword = "";
      char delim = '\0';
      CODESection_found = false;
      
      // lvl starts at 0, so the block's own opening brace takes it to 1 and each entry's brace to
      // 2; fields are read only at level 2 or deeper.
      int lvl = 0;

      while (sr.Peek() >= 0) {
        str = GetNextWord(sr," \r\n",ref nextword);
        
        if (str == "{") lvl++;
        else if (str == "}") lvl--;
        
        if (str == "CODE") {
          CODESection_found = true;
          break;
        }

        if (lvl > 1) {
          int ctrlno = 0;
          DataRow datarow = objBaseDS.controls.NewRow();

          datarow[objBaseDS.controls.isrequestformColumn] = IsRequestForm;
          datarow[objBaseDS.controls.isrequestpageColumn] = isRequestPage;
          datarow[objBaseDS.controls.dataitemnoColumn] = DataItemNo;
          datarow[objBaseDS.controls.sectionnoColumn] = SectionNo;

          // control number
          str = ReadUntil(sr,";",ref delim);
          datarow[objBaseDS.controls.idColumn] = str.Trim();
          // ctrlno is the numeric id that ReadProperties receives as its index; a non-numeric id
          // throws here, before the row is added.
          ctrlno = Convert.ToInt32(str);
          
          if (this.Type == NavObjectType.Page || isRequestPage) {
            // group level 
            str = ReadUntil(sr, ";", ref delim);
            // An empty indentation field becomes 0, and a non-numeric one also ends as 0 because
            // TryParse leaves idx at 0 when it fails.
            if (str.Length < 1)
              datarow[objBaseDS.controls.indentationColumn] = 0;
            else {
              int idx = 0;
              int.TryParse(str.Trim(), out idx);
              datarow[objBaseDS.controls.indentationColumn] = idx;
            }
            // The type can be the last field of a page entry, so reading stops at either '}' or
            // ';', and delim records which one.
            str = ReadUntil(sr,"};",ref delim);
            datarow[objBaseDS.controls.typeColumn] = str.Trim();
            // Page controls carry no geometry, so positions and sizes are stored as 0.
            datarow[objBaseDS.controls.xColumn] = 0;
            datarow[objBaseDS.controls.yColumn] = 0;
            datarow[objBaseDS.controls.widthColumn] = 0;
            datarow[objBaseDS.controls.heightColumn] = 0;
          } else {
            // var.control/page type
            str = ReadUntil(sr, ";", ref delim);
            datarow[objBaseDS.controls.typeColumn] = str.Trim();
            // control x position

            str = ReadUntil(sr,";",ref delim);
            // The words default and infinite, and an empty field, are stored as 0; any other text
            // is stored as its trimmed form.
            if (str.Trim() == "default" || str.Trim() == "infinite" || str.Trim() == "") 
              datarow[objBaseDS.controls.xColumn] = 0;  			
            else
              datarow[objBaseDS.controls.xColumn] = str.Trim();

            // control y posistion
            str = ReadUntil(sr,";",ref delim);
            if (str.Trim() == "default" || str.Trim() == "infinite"  || str.Trim() == "") 
              datarow[objBaseDS.controls.yColumn] = 0;
            else
              datarow[objBaseDS.controls.yColumn] = str.Trim();

            // control width
            str = ReadUntil(sr,";",ref delim);
            if (str.Trim() == "default" || str.Trim() == "infinite"  || str.Trim() == "")  
              datarow[objBaseDS.controls.widthColumn] = 0;  
            else
              datarow[objBaseDS.controls.widthColumn] = str.Trim();

            // control height
            str = ReadUntil(sr,"};",ref delim);
            if (str.Trim() == "default" || str.Trim() == "infinite"  || str.Trim() == "") 
              datarow[objBaseDS.controls.heightColumn] = 0;
            else
              datarow[objBaseDS.controls.heightColumn] = str.Trim();
            // Form controls have no indentation, so the column is 0 for all of them.
            datarow[objBaseDS.controls.indentationColumn] = 0;
          }
          // add data row
          objBaseDS.controls.Rows.Add(datarow);

          // properties section
          if (delim == ';') {
            // Property scope nests under the caller's scope: scopeexpr "DATAITEM::2::1" with
            // control id 5 gives "DATAITEM::2::1::5", and an empty scopeexpr gives just "5".
            string ctrlscope = "";
            if (scopeexpr != "")
              ctrlscope = scopeexpr + "::";
            ctrlscope += datarow[objBaseDS.controls.idColumn].ToString();
            nextword = ReadProperties(NavObjScope.ControlProperties,sr,objBaseDS.properties,1,ctrlscope,ctrlno,false);
            // Either branch lowers lvl once to close the entry, so the next '{' seen at the top of
            // the loop starts a new entry at level 2.
            lvl--;
            // there should be no sub-controls in NAV !!!
          }
          else {
            lvl--;
          }                    
        }

        // section end reached
        if (lvl <= 0) break;
      }
      // Marks all rows added by this block as unchanged.
      objBaseDS.controls.AcceptChanges();
      return true;
    }

    /// <summary>
    /// Reads a menu button's property block under the MenuControls scope and returns "}" whatever
    /// ReadProperties read.
    /// </summary>
    protected override string ImportMenuControls(StreamReader sr, string scopeexpr) {
      // there should be no sub-controls in MenuItems/Menuvuttons !!!

      ReadProperties(NavObjScope.MenuControls,sr,objBaseDS.properties,1,scopeexpr,0,false);
      return "}";
    }

    /// <summary>
    /// Walks the data item part of a report: each PROPERTIES keyword at level 2 or deeper starts a
    /// new data item, and each SECTIONS block is scanned by an inner loop for section PROPERTIES
    /// and CONTROLS. Both loops stop on REQUESTFORM, REQUESTPAGE or CODE, and the matching ref flag
    /// tells the caller which section was reached.
    /// </summary>
    protected override bool ImportDataItems(StreamReader sr, ref bool _CODE_Section_found, ref bool _REQUESTFORM_found, ref bool _REQUESTPAGE_found) {      
      string str;
      string nextword = "";
      int lvl = 0;
      int dataitemno = 0;
      int sectionnno = 0;

      _CODE_Section_found = false;
      _REQUESTFORM_found = false;
      _REQUESTPAGE_found = false;

      while (sr.Peek() >= 0) {
        str = GetNextWord(sr," \r\n",ref nextword);

        if (str == "{") lvl++;
        else if (str == "}") lvl--;

        if (str == "CODE") {
          _CODE_Section_found = true;
          break;
        }

        if (lvl > 1) {
          if (str == "PROPERTIES") {
            // Numbering follows order of appearance: the first PROPERTIES gives data item 1, and
            // the section counter restarts at 0 for it.
            dataitemno++;
            sectionnno = 0;
            
            DataRow dr = objBaseDS.dataitem.NewRow();
            dr["dataitemno"] = dataitemno;
            objBaseDS.dataitem.Rows.Add(dr);
            objBaseDS.dataitem.AcceptChanges();

            // Data item properties go under "DATAITEM::<n>", e.g. "DATAITEM::2" for the second
            // data item.
            string dataitemscope = "DATAITEM::" + dataitemno.ToString();
            ReadProperties(NavObjScope.DataItemProperties,sr,objBaseDS.properties,0,dataitemscope,0,false);
          }
          else if (str == "SECTIONS") {
            // The inner loop counts braces into the same lvl and leaves once it falls back to the
            // level at which SECTIONS was seen, meaning the sections block has closed.
            int startlvl = lvl;
            
            _CODE_Section_found = false;
            while (sr.Peek() >= 0) {

              str = GetNextWord(sr," \r\n",ref nextword);
              if (str == "{") lvl++;
              else if (str == "}") lvl--;

              if (str == "REQUESTFORM") {
                _REQUESTFORM_found = true;
                break;
              }

              if (str == "REQUESTPAGE") {
                _REQUESTPAGE_found = true;
                break;
              }

              if (str == "CODE") {
                _CODE_Section_found = true;
                break;
              }              
              
              if (str == "PROPERTIES") {
                // Each PROPERTIES inside SECTIONS opens a new section, so the second section of
                // data item 2 gets scope "DATAITEM::2::2", and CONTROLS that follow reuse that
                // number.
                sectionnno++;

                string sectionscope = "DATAITEM::" + dataitemno.ToString() + "::" + sectionnno.ToString();
                ReadProperties(NavObjScope.SectionProperties,sr,objBaseDS.properties,0,sectionscope,0,false);
              }
              else if (str == "CONTROLS") {
                string conScope = "DATAITEM::" + dataitemno.ToString() + "::" + sectionnno.ToString();
                // ImportControls counts its own braces from 0 and can set _CODE_Section_found,
                // which the break check below picks up.
                ImportControls(sr,conScope,false,dataitemno,sectionnno,ref _CODE_Section_found,false);
              }

              if ((lvl <= startlvl) || _CODE_Section_found || _REQUESTFORM_found || _REQUESTPAGE_found) break;
            }
          }
        }
      
        // section end reached
        if ((lvl <= 0) || _CODE_Section_found || _REQUESTFORM_found || _REQUESTPAGE_found) break;
      }
      return true;
    }

    /// <summary>
    /// Reads a request form block: its PROPERTIES go into the RequestFormProperties group under an
    /// empty scope, and its controls under "REQUESTFORM", flagged as request form rows with data
    /// item and section 0.
    /// </summary>
    protected override bool ImportRequestForm(StreamReader sr, ref bool _CODE_Section_found) {
      string str;
      string nextword = "";
      int lvl = 0;

      _CODE_Section_found = false;

      while (sr.Peek() >= 0) {
        str = GetNextWord(sr, " \r\n", ref nextword);
        
        if (str == "{") lvl++;
        else if (str == "}") lvl--;        

        if (str == "CODE") {
          _CODE_Section_found = true;
          break;
        }

        if (str == "PROPERTIES") {
          string oscope = "";
          ReadProperties(NavObjScope.RequestFormProperties, sr, objBaseDS.properties, 0, oscope, 0, false);
        }
        else if (str == "CONTROLS") {
          string conScope = "REQUESTFORM";
          ImportControls(sr, conScope, true, 0, 0, ref _CODE_Section_found, false);
        }

        // section end reached
        if (lvl <= 0) break;
      }

      return true;
    }

    /// <summary>
    /// Mirrors ImportRequestForm, but properties use the scope "REQUESTPAGE" and controls are
    /// flagged as request page rows, which makes ImportControls read them with the page entry
    /// layout.
    /// </summary>
    protected override bool ImportRequestPage(StreamReader sr, ref bool _CODE_Section_found) {
      string str;
      string nextword = "";
      int lvl = 0;

      _CODE_Section_found = false;

      while (sr.Peek() >= 0) {

        str = GetNextWord(sr, " \r\n", ref nextword);

        if (str == "{") lvl++;
        else if (str == "}") lvl--;
        

        if (str == "CODE") {
          _CODE_Section_found = true;
          break;
        }

        if (str == "PROPERTIES") {
          string oscope = "REQUESTPAGE";
          ReadProperties(NavObjScope.RequestPageProperties, sr, objBaseDS.properties, 0, oscope, 0, false);
        }
        else if (str == "CONTROLS") {
          string conScope = "REQUESTPAGE";
          ImportControls(sr, conScope, false, 0, 0, ref _CODE_Section_found, true);
        }

        // section end reached
        if (lvl <= 0) break;
      }

      return true;
    }

    /// <summary>
    /// An ordinary container asks the base class; a request page or request form view reads from
    /// that scope's properties instead, and the page scope wins if both flags are set.
    /// </summary>
    public override bool GetPropertyValue(string Name, ref string Value) {

      if (!_isRequestForm && !_isRequestPage)
        return base.GetPropertyValue(Name, ref Value);

      if (_isRequestPage) {
        NavObjectElement element = new NavObjectElement(this);
        return (element.GetPropertyValue(NavObjScope.RequestPageProperties.ToString(), Name, ref Value));
      } 
      
      {
        NavObjectElement element = new NavObjectElement(this);
        return (element.GetPropertyValue(NavObjScope.RequestFormProperties.ToString(), Name, ref Value));
      }
    }

    /// <summary>
    /// Same choice of scope as GetPropertyValue, for the value in language LangCode.
    /// </summary>
    public override bool GetMLPropertyValue(string Name, string LangCode, ref string Value) {
      if (!_isRequestForm && !_isRequestPage)
        return base.GetMLPropertyValue(Name, LangCode, ref Value);
      
      if (_isRequestPage) {
        NavObjectElement element = new NavObjectElement(this);
        return (element.GetMLPropertyValue(NavObjScope.RequestPageProperties.ToString(), Name, LangCode, ref Value));
      }
      
      {
        NavObjectElement element = new NavObjectElement(this);
        return (element.GetMLPropertyValue(NavObjScope.RequestFormProperties.ToString(), Name, LangCode, ref Value));
      }

    }

    /// <summary>
    /// Same choice of scope as GetPropertyValue, filling Values with a list instead of a single
    /// value.
    /// </summary>
    public override bool GetMLPropertyValueList(string Name, ref ArrayList Values) {
      if (!_isRequestForm && !_isRequestPage)
        return base.GetMLPropertyValueList(Name, ref Values);

      if (_isRequestPage) {
        NavObjectElement element = new NavObjectElement(this);
        return (element.GetMLPropertyValueList(NavObjScope.RequestPageProperties.ToString(), Name, ref Values));
      }
      
      {
        NavObjectElement element = new NavObjectElement(this);
        return (element.GetMLPropertyValueList(NavObjScope.RequestFormProperties.ToString(), Name, ref Values));
      }

    }

    /// <summary>
    /// Builds NavControl objects from rows whose request flags match this container's, so a report
    /// sees only its section controls and its request form view only request form controls.
    /// FormControlType.ALL applies no type filter; any other type must equal the type column as its
    /// enum name. MenuItem selects MenuButton rows and returns their items instead of the buttons.
    /// </summary>
    public ArrayList GetControls(FormControlType typ) {
      ArrayList controls = new ArrayList();
      DataRow[] dbrows;
      if (typ != FormControlType.ALL) {
        if (typ == FormControlType.MenuItem) {
          dbrows = objBaseDS.controls.Select(objBaseDS.controls.typeColumn.ToString() + " = '" + FormControlType.MenuButton.ToString() + "' and " + objBaseDS.controls.isrequestformColumn.ToString() + " = " + _isRequestForm.ToString() + " and " + objBaseDS.controls.isrequestpageColumn.ToString() + " = " + _isRequestPage.ToString());
        } else {
          dbrows = objBaseDS.controls.Select(objBaseDS.controls.typeColumn.ToString() + " = '" + typ.ToString() + "' and " + objBaseDS.controls.isrequestformColumn.ToString() + " = " + _isRequestForm.ToString() + " and " + objBaseDS.controls.isrequestpageColumn.ToString() + " = " + _isRequestPage.ToString());
        }
      } else {
        dbrows = objBaseDS.controls.Select(objBaseDS.controls.isrequestformColumn.ToString() + " = " + _isRequestForm.ToString() + " and " + objBaseDS.controls.isrequestpageColumn.ToString() + " = " + _isRequestPage.ToString());
      }

      foreach (DataRow dr in dbrows) {
        int id = (int)dr[objBaseDS.controls.idColumn];
        FormControlType ftype = TypeResolver.ImportedStringToControlType((string) dr[objBaseDS.controls.typeColumn]);
        int xpos = (int)dr[objBaseDS.controls.xColumn];
        int ypos = (int)dr[objBaseDS.controls.yColumn];
        int width = (int)dr[objBaseDS.controls.widthColumn];
        int height = (int)dr[objBaseDS.controls.heightColumn];
        bool isReqForm = (bool)dr[objBaseDS.controls.isrequestformColumn];
        bool isReqPage = (bool)dr[objBaseDS.controls.isrequestpageColumn];
        int dataItemNo = (int)dr[objBaseDS.controls.dataitemnoColumn];
        int sectionNo = (int)dr[objBaseDS.controls.sectionnoColumn];
        int indentation = 0;
        // A DBNull indentation turns into an empty string that fails to parse, so it also becomes
        // 0.
        if (dr[objBaseDS.controls.indentationColumn] != null) {
          if (!Int32.TryParse(dr[objBaseDS.controls.indentationColumn].ToString(), out indentation))
            indentation = 0;
        }

        // When menu items are requested the buttons themselves are left out of the result.
        if (typ != FormControlType.MenuItem) {
          controls.Add(new NavControl(this,id,ftype,xpos,ypos,width,height,0,isReqForm,dataItemNo,sectionNo,indentation,isReqPage));
        }
        
        if ((ftype == FormControlType.MenuButton) && (typ == FormControlType.MenuItem)) {
          // For button 12 the pattern is "MENUCONTROLS::12::*", and each 'ID' property under it
          // yields one MenuItem with parent 12 and no geometry.
          string scopeexpr = NavObjScope.MenuControls.ToString().ToUpper() + "::" + id.ToString() + "::*";
          DataRow[] dbrows2 = objBaseDS.properties.Select("scopekey LIKE '" + scopeexpr + "' and name='ID'");

          foreach (DataRow dr2 in dbrows2) {
            string menuitemid = (string)dr2[objBaseDS.properties.valueColumn];
            controls.Add(new NavControl(this,Convert.ToInt32(menuitemid),FormControlType.MenuItem,0,0,0,0,id,false,0,0,0,false));
          }
        }
      }
      return (controls);
    }

    /// <summary>
    /// Looks first in the controls table, limited to this container's request flags, and returns
    /// the first match. Failing that, it treats idx as a menu item id and searches 'ID' properties
    /// under any MENUCONTROLS scope, without the request flags; returns null when neither search
    /// finds it.
    /// </summary>
    public NavControl GetControlByID(int idx) {
      DataRow[] dbrows = objBaseDS.controls.Select(objBaseDS.controls.idColumn.ToString() + " = " + idx.ToString() + " and " + objBaseDS.controls.isrequestformColumn.ToString() + " = " + _isRequestForm.ToString() + " and " + objBaseDS.controls.isrequestpageColumn.ToString() + " = " + _isRequestPage.ToString());

      if (dbrows.Length >= 1) {
        int id = (int)dbrows[0][objBaseDS.controls.idColumn];
        FormControlType ftype = TypeResolver.ImportedStringToControlType((string) dbrows[0][objBaseDS.controls.typeColumn]);
        int xpos = (int)dbrows[0][objBaseDS.controls.xColumn];
        int ypos = (int)dbrows[0][objBaseDS.controls.yColumn];
        int width = (int)dbrows[0][objBaseDS.controls.widthColumn];
        int height = (int)dbrows[0][objBaseDS.controls.heightColumn];
        bool isReqForm = (bool)dbrows[0][objBaseDS.controls.isrequestformColumn];
        bool isReqPage = (bool)dbrows[0][objBaseDS.controls.isrequestpageColumn];
        int dataItemNo = (int)dbrows[0][objBaseDS.controls.dataitemnoColumn];
        int sectionNo = (int)dbrows[0][objBaseDS.controls.sectionnoColumn];
        int indentation = 0;
        if (dbrows[0][objBaseDS.controls.indentationColumn] != null) {
          if (!Int32.TryParse(dbrows[0][objBaseDS.controls.indentationColumn].ToString(), out indentation))
            indentation = 0;
        }
        return new NavControl(this, id, ftype, xpos, ypos, width, height, 0, isReqForm, dataItemNo, sectionNo, indentation, isReqPage);
      } else {
        // maybe menu item
        string scopeexpr = NavObjScope.MenuControls.ToString().ToUpper() + "::*";
        DataRow[] dbrows2 = objBaseDS.properties.Select("scopekey LIKE '" + scopeexpr + "' and name='ID'");

        foreach (DataRow dr2 in dbrows2) {
          string menuitemid = (string)dr2[objBaseDS.properties.valueColumn];
          int i = Convert.ToInt32(menuitemid);
          if (i == idx) {
            int parentControlID = 0;
            scopeexpr = (string)dr2[objBaseDS.properties.scopekeyColumn];
            // The parent is the middle part of the scope key: "MENUCONTROLS::12::3" becomes
            // "12::3" and then "12".
            int pos = scopeexpr.IndexOf("::");
            if (pos != -1)
              scopeexpr = scopeexpr.Remove(0, pos + 2);
            pos = scopeexpr.IndexOf("::");
            if (pos != -1)
              scopeexpr = scopeexpr.Substring(0, pos);
            parentControlID = Convert.ToInt32(scopeexpr);
            return new NavControl(this, idx, FormControlType.MenuItem, 0, 0, 0, 0, parentControlID, false, 0, 0, 0, false);
          }
        }
      }
      return (null);
    }

    /// <summary>
    /// Returns -1 for null or for controls that are not menu items. For a menu item it reads its
    /// MenuLevel property and that row's index, then walks earlier index values down to 1 looking
    /// for a control with a lower MenuLevel, whose id is the parent; an item without MenuLevel
    /// returns its owning button's id.
    /// </summary>
    public int GetParentControlID(NavControl control) {
      if (control == null)
        return -1;

      if (control.Type != FormControlType.MenuItem)
        return -1;

      int ctr_level = 0;
      int ctr_index = -1;

      String scopeexpr = NavObjScope.MenuControls.ToString().ToUpper() + 
        "::" + control.MenuControlID.ToString() +
        "::" + control.ID.ToString();
      
      // Exact scope key, e.g. "MENUCONTROLS::12::7" for item 7 of button 12.
      DataRow[] dbrows = objBaseDS.properties.Select("scopekey = '" + scopeexpr + "' and name='MenuLevel'");

      // Get Parent by MenuLevel
      if (dbrows.Length > 0) {
        ctr_level = Convert.ToInt32((string)dbrows[0][objBaseDS.properties.valueColumn]);
        ctr_index = (int)dbrows[0][objBaseDS.properties.indexColumn];
      }
      else
        return control.MenuControlID;
        
      // now find the closest control that has a lower MenuLevel
      ctr_index--;

      // we begin with the ctr_index from parent control; 
      // search until MenuLevel is lower
      while (ctr_index > 0) {
        scopeexpr = NavObjScope.MenuControls.ToString().ToUpper() + "::*";        
        // The pattern fixes only the MENUCONTROLS prefix, so rows at one index may belong to any
        // menu button.
        dbrows = objBaseDS.properties.Select("scopekey like '" + scopeexpr + "' and index = " + ctr_index.ToString());

        bool menuLevelFound = false;
        int earlierControlID = -1;

        foreach (DataRow dr in dbrows) {
          // The control id is taken once per index from the last part of the first row's scope
          // key, e.g. 9 from "MENUCONTROLS::12::9".
          if (earlierControlID == -1) {
            String sc = (string)dr[objBaseDS.properties.scopekeyColumn];
            int valpos = sc.LastIndexOf("::");
            if (valpos != -1) {
              earlierControlID = Convert.ToInt32(sc.Substring(valpos+2));
            }
          }

          String nameobj = (string)dr[objBaseDS.properties.nameColumn];

          if (nameobj == "MenuLevel") {
            String value = (string)dr[objBaseDS.properties.valueColumn];
            // An empty MenuLevel counts as level 0.
            if (value == "")
              value = "0";
            menuLevelFound = true;

            // if the objects MenuLevel is lower than the originals 
            // MenuLevel we found our parent control
            if (Convert.ToInt32(value) < ctr_level) {
              // Example: an item with MenuLevel 2 at index 5; index 4 also has level 2 and is
              // passed over, index 3 has level 1, so that control's id is returned.
              return earlierControlID;
            }
          }
        }

        // if this is the top level control we stop
        if (!menuLevelFound)
          return (earlierControlID);

        // Reaching here means a MenuLevel row existed at this index but was not lower, so the
        // search moves one index back; an index without a MenuLevel row ends the search with that
        // index's control id, or -1 if it had no rows.
        ctr_index--;
      }

      // return the control itself if no parent control can be found
      return control.MenuControlID;
    }
  }
}
