/*
 * Represents one field of an imported table with its ID, enabled flag, name, type and length. Its
 * three getters read the field's properties from the base object's properties table under a scope
 * made of the FieldProperties scope name and the field ID. For field 5 that is FieldProperties::5,
 * which the inherited lookup upper-cases before filtering.
 */
using System;
using System.Windows.Forms;
using System.Collections;


namespace Garrino.NavImportManager
{
    public class NavTableField : NavObjectElement
    {
        private int _ID;
        private bool _Enabled;
        private string _Name;
        private TableFieldType _Type;
        private int _Length;

        public int ID
        {
            get { return _ID; }
        }

        public bool Enabled
        {
            get { return _Enabled; }
        }

        public string Name
        {
            get { return _Name; }
        }

        public TableFieldType Type
        {
            get { return _Type; }
        }

        public int Length
        {
            get { return _Length; }
        }



        /// <summary>
        /// Type and length are stored as given; TypeResolver.ImportedStringToTableFieldType
        /// produces such a pair from imported type text.
        /// </summary>
        public NavTableField(NavObject baseObject, int iD, bool enabled, string name, TableFieldType type, int length)
            : base(baseObject)
        {
            _ID = iD;
            _Enabled = enabled;
            _Name = name;
            _Type = type;
            _Length = length;
        }


        public bool GetPropertyValue(string Name, ref string Value)
        {
            string scopeStr = NavObjScope.FieldProperties + "::" + ID.ToString();
            return GetPropertyValue(scopeStr, Name, ref Value);
        }

        public bool GetMLPropertyValue(string Name, string LangCode, ref string Value)
        {
            string scopeStr = NavObjScope.FieldProperties + "::" + ID.ToString();
            return GetMLPropertyValue(scopeStr, Name, LangCode, ref Value);
        }

        public bool GetMLPropertyValueList(string Name, ref ArrayList Values)
        {
            string scopeStr = NavObjScope.FieldProperties + "::" + ID.ToString();
            return GetMLPropertyValueList(scopeStr, Name, ref Values);
        }
    }
}
