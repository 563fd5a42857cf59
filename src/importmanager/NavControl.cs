/*
 * Describes one control of an imported object: its type, position, size, menu and data item
 * placement, and whether it sits on a request form or request page. Properties are not held here.
 * BuildScopeKey turns the placement fields into the scope key under which the control's rows sit
 * in the base object's properties table, and the three public getters hand that key to the lookups
 * inherited from NavObjectElement. Sorting compares vertical position only.
 */
using System;
using System.Windows.Forms;
using System.Collections;


namespace Garrino.NavImportManager
{
    public class NavControl : NavObjectElement, IComparable<NavControl>
    {
        private int _ID;
        private int _MenuControlID;
        private FormControlType _Type;
        private int _X;
        private int _Y;
        private int _Width;
        private int _Height;
        private int _Indentation;
        private bool _inRequestForm;
        private bool _inRequestPage;
        private int _DataItemNo;
        private int _SectionNo;

        public int ID
        {
            get { return _ID; }
        }

        public FormControlType Type
        {
            get { return _Type; }
        }

        public int X
        {
            get { return _X; }
        }

        public int Y
        {
            get { return _Y; }
        }

        public int Width
        {
            get { return _Width; }
        }

        public int Height
        {
            get { return _Height; }
        }

        public int MenuControlID
        {
            get { return _MenuControlID; }
        }

        public bool InRequestForm
        {
            get { return _inRequestForm; }
        }

        public bool InRequestPage
        {
            get { return _inRequestPage; }
        }

        public int DataItem
        {
            get { return _DataItemNo; }
        }
        
        public int Section
        {
            get { return _SectionNo; }
        }

        public int Indentation
        {
            get { return _Indentation; }
        }




        /// <summary>
        /// Stores every argument unchanged; inRequestPage comes last in the parameter list, away
        /// from inRequestForm, so positional callers must keep that order.
        /// </summary>
        public NavControl(NavObject baseObject, int iD, FormControlType type, int x, int y, int width, int height, int menuControlID, bool inRequestForm, int dataItemNo, int sectionNo, int indentation,bool inRequestPage)
            : base(baseObject)
        {
            _ID = iD;
            _Type = type;
            _X = x;
            _Y = y;
            _Width = width;
            _Height = height;
            _MenuControlID = menuControlID;
            _inRequestForm = inRequestForm;
            _DataItemNo = dataItemNo;
            _SectionNo = sectionNo;
            _Indentation = indentation;
            _inRequestPage = inRequestPage;
        }


        /// <summary>
        /// Only Y is compared, so two controls on the same row compare equal whatever their X, and
        /// a sort leaves their relative order undefined.
        /// </summary>
        public int CompareTo(NavControl obj)
        {
            return (_Y.CompareTo(obj.Y));
        }

        
        /// <summary>
        /// Menu items get the upper-cased MenuControls scope name, the menu control ID and the ID.
        /// Every other control gets the upper-cased ControlProperties scope name, an optional
        /// placement part, then the ID. For example, a control with ID 15 in data item 2, section 3
        /// ends in ::DATAITEM::2::3::15.
        /// </summary>
        private string BuildScopeKey()
        {
            string scopeStr;

            if (_Type == FormControlType.MenuItem)
            {
                scopeStr = NavObjScope.MenuControls.ToString().ToUpper() + "::" + _MenuControlID.ToString() + "::" + _ID.ToString();
            }
            else
            {
                scopeStr = NavObjScope.ControlProperties.ToString().ToUpper() + "::";

                // Request form takes precedence over request page, and either one suppresses the
                // data item part; a data item number of 0 adds no placement part at all.
                if (_inRequestForm)
                    scopeStr += "REQUESTFORM::";
                else if (_inRequestPage)
                          scopeStr += "REQUESTPAGE::";
                      else
                          if (_DataItemNo != 0)
                          {
                              scopeStr += "DATAITEM::" + _DataItemNo.ToString() + "::";
                              // The section is written only inside the data item part and only
                              // when it is non-zero, so section 0 gives ::DATAITEM::2::15.
                              if (_SectionNo != 0)
                                  scopeStr += _SectionNo.ToString() + "::";
                          }

                scopeStr += _ID.ToString();
            }

            return scopeStr;
        }


        public bool GetPropertyValue(string Name, ref string Value)
        {
            return GetPropertyValue(BuildScopeKey(), Name, ref Value);
        }

        public bool GetMLPropertyValue(string Name, string LangCode, ref string Value)
        {
            return GetMLPropertyValue(BuildScopeKey(), Name, LangCode, ref Value);
        }

        public bool GetMLPropertyValueList(string Name, ref ArrayList Values)
        {
            return GetMLPropertyValueList(BuildScopeKey(), Name, ref Values);
        }
    }
}
