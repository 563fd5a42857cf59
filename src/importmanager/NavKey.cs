/*
 * Represents one key of an imported table: its number, its enabled flag and the list of field
 * names it covers. SetKeyFieldString fills that list by splitting the raw key definition. The
 * property getters look up the key's rows in the base object's properties table, under a scope
 * built from the KeyProperties scope name and the key number.
 */
using System;
using System.Windows.Forms;
using System.Collections;


namespace Garrino.NavImportManager
{
    public class NavKey : NavObjectElement
    {
        private int _No;
        private bool _Enabled = true;
        private ArrayList _KeyFields;

        public int No
        {
            get { return _No; }
        }

        public bool Enabled
        {
            get { return _Enabled; }
        }

        public System.Collections.ArrayList KeyFields
        {
            get { return _KeyFields; }
        }



        public NavKey(NavObject baseObject, int no, bool enabled)
            : base(baseObject)
        {
            _No = no;
            _Enabled = enabled;
            _KeyFields = new ArrayList();           
        }


        /// <summary>
        /// Replaces the field list by splitting at commas and closing braces. A piece that starts
        /// with a double quote loses its first and last characters, and any other piece is only
        /// trimmed, so No.,"Posting Date" gives No. and Posting Date. A separator yields an empty
        /// piece and is stepped over one character at a time.
        /// </summary>
        public void SetKeyFieldString(string keyFieldsstr)
        {
            _KeyFields.Clear();
            if (keyFieldsstr.Length > 0)
            {
                int i = 0;
                while (i < keyFieldsstr.Length)
                {

                    string Str1;
                    Str1 = TraceSemiColString(i, keyFieldsstr, ",}");
                    if (Str1.Length > 0)
                    {
                        i += Str1.Length;
                        if (Str1[0] == '"')
                        {
                            _KeyFields.Add(Str1.Substring(1, Str1.Length - 2));
                        }
                        else
                        {
                            _KeyFields.Add(Str1.Trim());
                        }
                    }
                    else
                        i++;
                }
            }
        }



        public bool GetPropertyValue(string Name, ref string Value)
        {
            // The scope is not upper-cased here; the inherited lookup upper-cases it before
            // filtering.
            string scopeStr = NavObjScope.KeyProperties + "::" + No.ToString();
            return GetPropertyValue(scopeStr, Name, ref Value);
        }

        public bool GetMLPropertyValue(string Name, string LangCode, ref string Value)
        {
            string scopeStr = NavObjScope.KeyProperties + "::" + No.ToString();
            return GetMLPropertyValue(scopeStr, Name, LangCode, ref Value);
        }

        public bool GetMLPropertyValueList(string Name, ref ArrayList Values)
        {
            string scopeStr = NavObjScope.KeyProperties + "::" + No.ToString();
            return GetMLPropertyValueList(scopeStr, Name, ref Values);
        }

    }
}
