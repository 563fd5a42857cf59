/*
 * Represents one declared variable of an imported object: its name, ID, data type and length, VAR
 * and temporary flags, array dimensions, subtype text and, for text constants, a list of language
 * entries. VarTableRecToNavVariable in NavObjectElement builds these objects and calls
 * SetConstValueString for TextConst variables. GetMLConstValue then picks one language's value out
 * of that list.
 */
using System;
using System.Windows.Forms;
using System.Collections;


namespace Garrino.NavImportManager
{
    public class NavVariable : NavObjectElement
    {
        private string _name;
        private int _id;
        private int _datalength;
        private VariableDataType _datatype;
        private bool _var;
        private bool _temporarily;
        private string _dimensions;
        private string _subtype;
        private ArrayList _constvalue;
        

        public string Name
        {
            get { return _name; }
        }

        public int ID
        {
            get { return _id; }
        }

        public int DataLength
        {
            get { return _datalength; }
        }
        
        public VariableDataType DataType
        {
            get { return _datatype; }
        }

        public bool Var
        {
            get { return _var; }
        }

        public bool Temporarily
        {
            get { return _temporarily; }
        }

        public string Dimensions
        {
            get { return _dimensions; }
        }

        public string SubType
        {
            get { return _subtype; }
        }

        public ArrayList ConstValue
        {
            get { return _constvalue; }
        }

        

        public NavVariable(NavObject baseObject, string name, int id, int dataLength, VariableDataType dataType, bool var, bool temporarily, string dimensions, string subType)
            : base(baseObject)
        {
            _name = name;
            _id = id;
            _datalength = dataLength;
            _datatype = dataType;
            _var = var;
            _temporarily = temporarily;
            _dimensions = dimensions;
            _subtype = subType;

            _constvalue = new ArrayList();
        }


        /// <summary>
        /// Replaces the entry list by cutting the text with TraceConstValueString, so ENU=Hello;...
        /// starts with the entry ENU=Hello. After each entry the index jumps past it. The empty
        /// piece that a terminator produces moves the index one character on. Entries are stored
        /// trimmed.
        /// </summary>
        public void SetConstValueString(string constValstr)
        {
            _constvalue.Clear();
            if (constValstr.Length > 0)
            {
                int i = 0;
                while (i < constValstr.Length)
                {

                    string Str1;
                    Str1 = TraceConstValueString(i, constValstr);
                    if (Str1.Length > 0)
                    {
                        i += Str1.Length;

                        _constvalue.Add(Str1.Trim());
                    }
                    else
                        i++;
                }
            }
        }


        public bool GetMLConstValue(string LangCode, ref string Value)
        {
            bool result = false;
            Value = "";

            foreach (string s in _constvalue)
            {
                // Looks for the upper-cased code followed by = anywhere in an entry and returns
                // the rest of that entry; the first matching entry wins. With DEU=Hallo and code
                // deu the value is Hallo.
                int p = s.IndexOf(LangCode.ToUpper() + "=");
                if (p != -1)
                {
                    Value = s.Substring(p + LangCode.Length + 1);
                    result = true;
                    break;
                }
            }

            return result;
        }
    }
}
