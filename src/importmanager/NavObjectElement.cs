/*
 * Serves as the base class for the parts of an imported object and holds the owning NavObject,
 * whose data set stores controls, properties, variables and functions as tables. Subclasses build
 * a scope key and call the protected lookups here, which filter the matching table with
 * DataTable.Select expressions and turn the rows into strings, lists, NavVariable or NavFunction
 * instances. String helpers scan the raw definition text: TraceSemiColString and
 * TraceConstValueString cut out one entry up to a terminator, Double_Quotes and Check_Expression
 * prepare text for filter expressions, and RemoveApos strips surrounding double quotes. The
 * property, variable and function lookups return false or null when no base object is set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;


namespace Garrino.NavImportManager
{
    public class NavObjectElement
    {
        /// <summary>
        /// Owning object; its objBaseDS data set is the source of every table queried below.
        /// </summary>
        protected NavObject baseObj;

        public NavObjectElement(NavObject BaseObject)
        {
            baseObj = BaseObject;
        }

        /// <summary>
        /// Returns the text from startpos up to, but not including, the first character found in
        /// endchars, or up to the end of the string. An empty result means the character at
        /// startpos is itself a terminator; callers use this to step over separators one at a time.
        /// </summary>
        protected string TraceSemiColString(int startpos, string str, string endchars)
        {
            int i = startpos;

            //exceptional case - double closing bracket in code line (replacing it with different string for a moment)
            str = str.Replace("]]", "ﾬﾬ");
            
            // The pair and its placeholder are both two characters long, so positions found in the
            // altered string stay valid in the restored one. A ] inside ]] therefore never ends
            // the scan, and the returned text keeps the ]] intact.
            for (; i < str.Length; i++)
            {
                if (endchars.IndexOf(str[i]) != -1) break;
            }

            //restore double closing bracket in code line
            str = str.Replace("ﾬﾬ", "]]");

            return str.Substring(startpos, i - startpos);
        }

        /// <summary>
        /// Cuts one text-constant entry starting at startpos. A ; ends the entry unless a
        /// double-quoted value has been opened by a " directly after =; once that has happened, a ;
        /// ends it only when it directly follows a ". A , directly after an apostrophe also ends
        /// it. So ENU="A;B";DEU=C yields ENU="A;B", keeping the quoted semicolon.
        /// </summary>
        protected string TraceConstValueString(int startpos, string str)
        {
            int i = startpos;
            char prevChar = '\0';
            bool equalsfound = false;
            for (; i < str.Length; i++)
            {
                if (str[i] == '"' && prevChar == '=' && str[i+1] != '"')
                    equalsfound = true;

                if ((str[i] == ';' && (!equalsfound || prevChar == '"')) || (str[i] == ',' && prevChar == '\''))
                    break;

                prevChar = str[i];
            }

            // When the scan runs off the end, i is moved back one, so the returned text then stops
            // before the string's last character.
            if (i >= str.Length) i--;
            return str.Substring(startpos, i - startpos);
        }


        /// <summary>
        /// Doubles every apostrophe, then wraps the whole name in square brackets if it contains
        /// any character from the special set, which includes the apostrophe itself. For example,
        /// O'Brien becomes [O''Brien], Amount*2 becomes [Amount*2], and Name is returned unchanged.
        /// </summary>
        protected  string Check_Expression(string name)
        {
            string specialChars = @"[]~()#\/=><+-*%&|^'";
            if (name.IndexOf('\'') != -1)
            {
                String n = name;
                name = "";
                for (int i = 0; i < n.Length; i++)
                {
                    if (n[i] == '\'')
                        name += "''";
                    else
                        name += n[i];
                }
            }
            if (name.IndexOfAny(specialChars.ToCharArray()) != -1)
                return "[" + name + "]";

            return name;
        }


        /// <summary>
        /// Doubles every apostrophe so the text can sit inside a single-quoted filter literal: it's
        /// becomes it''s.
        /// </summary>
        protected string Double_Quotes(string name)
        {
            if (name.IndexOf('\'') != -1)
            {
                string n = name;
                name = "";
                for (int i = 0; i < n.Length; i++)
                {
                    if (n[i] == '\'')
                        name += "''";
                    else
                        name += n[i];
                }
            }
            return name;
        }

        
        /// <summary>
        /// Drops the first and last characters when the text starts with a double quote and has at
        /// least two characters; only the first character is checked, so "abc" becomes abc.
        /// </summary>
        private string RemoveApos(string s)
        {
            if (s != "" && s[0] == '"' && s.Length >= 2)
                return s.Substring(1, s.Length - 2);

            return s;
        }
        
        
        /// <summary>
        /// Collects the type column of every control row whose dataitemno equals the given number,
        /// in the order Select returns them; the list is empty when nothing matches.
        /// </summary>
        public ArrayList GetDataItemFields(int dataitemNo)
        {
            ArrayList FieldTypes = new ArrayList();
            DataRow[] tmpFormControls = baseObj.objBaseDS.controls.Select("dataitemno = '" + dataitemNo.ToString() + "'");
            foreach (DataRow r in tmpFormControls)
            {
                string type = (string)r[baseObj.objBaseDS.controls.typeColumn];
                FieldTypes.Add(type);
            }
            return FieldTypes;
        }

        /// <summary>
        /// Finds a property by scope key and name and returns the first matching row's value with
        /// surrounding double quotes removed. The scope is upper-cased and the name has its
        /// apostrophes doubled before they enter the filter. Value is cleared first, so it is empty
        /// whenever false is returned.
        /// </summary>
        protected internal bool GetPropertyValue(string ScopeExpr, string Name, ref string Value)
        {
            Value = "";

            if (baseObj == null) return false;

            string selStr = baseObj.objBaseDS.properties.scopekeyColumn + " = '" + ScopeExpr.ToUpper() + "' and " +
                            baseObj.objBaseDS.properties.nameColumn + " ='" + Double_Quotes(Name) + "'";
            DataRow[] tmpRows = baseObj.objBaseDS.properties.Select(selStr);
            if (tmpRows.Length >= 1)
            {
                Value = (string)tmpRows[0][baseObj.objBaseDS.properties.valueColumn];
                Value = RemoveApos(Value);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads one language's text from a multi-language property. The value is searched for the
        /// trimmed, upper-cased code followed by =, and the text from there up to the next ; or ]
        /// is returned unquoted. With [ENU=Customer;DEU=Kunde] and code deu, DEU= is found and
        /// Kunde is returned. False means no row or no such code.
        /// </summary>
        protected internal bool GetMLPropertyValue(string ScopeExpr, string Name, string LangCode, ref string Value)
        {
            Value = "";
            if (baseObj == null) return false;

            
            string selStr = baseObj.objBaseDS.properties.scopekeyColumn + " = '" + ScopeExpr.ToUpper() + "' and " +
                            baseObj.objBaseDS.properties.nameColumn + " ='" + Double_Quotes(Name) + "'";
            DataRow[] tmpRows = baseObj.objBaseDS.properties.Select(selStr);
            if (tmpRows.Length >= 1)
            {
                string val = (string)tmpRows[0][baseObj.objBaseDS.properties.valueColumn];
                string langS = LangCode.Trim().ToUpper() + "=";
                int p = val.IndexOf(langS);
                if (p != -1)
                {
                    p += langS.Length;
                    Value = TraceSemiColString(p, val, ";]");

                    Value = RemoveApos(Value);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Splits the first matching value at each ;, ] or }. An entry loses a leading [ and is
        /// trimmed, then surrounding double quotes are removed, so [ENU=A;DEU=B] gives ENU=A and
        /// DEU=B. Values is cleared first, so it must not be null. True is returned for any
        /// non-empty value, even one that yields no entries.
        /// </summary>
        protected internal bool GetMLPropertyValueList(string ScopeExpr, string Name, ref ArrayList Values)
        {
            Values.Clear();
            if (baseObj == null) return false;

            string selStr = baseObj.objBaseDS.properties.scopekeyColumn + " = '" + ScopeExpr.ToUpper() + "' and " +
                            baseObj.objBaseDS.properties.nameColumn + " ='" + Double_Quotes(Name) + "'";
            DataRow[] tmpRows = baseObj.objBaseDS.properties.Select(selStr);
            if (tmpRows.Length >= 1)
            {
                string val = (string)tmpRows[0][baseObj.objBaseDS.properties.valueColumn];
                if (val.Length > 0)
                {
                    int i = 0;
                    while (i < val.Length)
                    {
                        string Str1;
                        Str1 = TraceSemiColString(i, val, ";]}");
                        if (Str1.Length > 0)
                        {
                            i += Str1.Length;
                            if (Str1[0] == '[')
                                Str1 = Str1.Remove(0, 1).Trim();

                            Str1 = RemoveApos(Str1);
                            Values.Add(Str1);
                        }
                        else
                            i++;
                    }

                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Builds a NavVariable for each variables row in the scope. When a data type is given, it
        /// keeps only rows whose type text contains that type's name anywhere, through the LIKE
        /// pattern with * on both sides. ListTruncated turns true once a row resolves to INVALID;
        /// that row is still added.
        /// </summary>
        protected ArrayList GetVariables(string ScopeExpr, VariableDataType DataType, ref bool ListTruncated)
        {
            ListTruncated = false;
            if (baseObj == null) return null;

            ArrayList varList = new ArrayList();

            string selStr = baseObj.objBaseDS.variables.scopekeyColumn + " = '" + Double_Quotes(ScopeExpr.ToUpper()) + @"'";
            if (DataType != VariableDataType.ALL)
                selStr += " and " + baseObj.objBaseDS.variables.typeColumn + " like '*" + DataType + @"*'";

            DataRow[] tmpRows = baseObj.objBaseDS.variables.Select(selStr);
            foreach (DataRow r in tmpRows)
            {
                NavVariable var = VarTableRecToNavVariable(r);
                if (!ListTruncated && var.DataType == VariableDataType.INVALID) ListTruncated = true;

                varList.Add(var);
            }

            return varList;
        }


        /// <summary>
        /// Returns the first variable with that name in the scope, or null when there is none or no
        /// base object.
        /// </summary>
        protected NavVariable GetVariableByName(string ScopeExpr, string Name)
        {
            if (baseObj == null) return null;

            string selStr = baseObj.objBaseDS.variables.scopekeyColumn + " = '" + ScopeExpr.ToUpper() + "' and " +
                            baseObj.objBaseDS.variables.nameColumn + @" = '" + Double_Quotes(Name) + @"'";

            DataRow[] tmpRows = baseObj.objBaseDS.variables.Select(selStr);
            if (tmpRows.Length > 0)
                return VarTableRecToNavVariable(tmpRows[0]);

            return null;
        }

        /// <summary>
        /// Turns one variables row into a NavVariable by parsing its type text. Text that starts
        /// with an apostrophe is an option list and is kept whole as the subtype. Otherwise an
        /// optional VAR or TEMPORARY comes first, then an optional ARRAY with dimensions before OF,
        /// then the type name. Leftover text becomes the subtype or the constant text. For example,
        /// VAR Record 18 gives a VAR variable of type Record with subtype 18.
        /// </summary>
        protected NavVariable VarTableRecToNavVariable(DataRow varRow)
        {
            VariableDataType dataType = VariableDataType.ALL;
            bool var = false;
            bool temporary = false;
            string dimensions = "";
            string subType = "";
            int dataLength = 0;

            string name = (string)varRow[baseObj.objBaseDS.variables.nameColumn];
            int id = (int)varRow[baseObj.objBaseDS.variables.idColumn];
            string dataTypeStr = (string)varRow[baseObj.objBaseDS.variables.typeColumn];

            if (dataTypeStr.Length > 0 && dataTypeStr[0] == '\'')
            {
                subType = dataTypeStr;
                dataType = VariableDataType.Option;
            }
            else
            {
                /* VAR */
                /* OF */
                /* TEMPORARY */
                string typeDefPart = GetVarDefPart(ref dataTypeStr);

                //var ?
                if (typeDefPart != "")
                {
                    // VAR or TEMPORARY uses up the first word; the next word becomes the type
                    // candidate, or the whole rest when no space is left.
                    var = (typeDefPart == "VAR");
                    temporary = (typeDefPart == "TEMPORARY");

                    // [VAR] | [TEMPORARY]
                    if (var || temporary)
                    {
                        int spp = dataTypeStr.IndexOf(" ");
                        if (spp != -1)
                        {
                            typeDefPart = dataTypeStr.Substring(0, spp).Trim();
                            dataTypeStr = dataTypeStr.Remove(0, spp).Trim();
                        }
                        else
                        {
                            typeDefPart = dataTypeStr;
                        }
                    }

                    // For ARRAY [10] OF Decimal, dimensions becomes [10] and the rest is Decimal,
                    // which has no further space and so is itself the type name. A TEMPORARY after
                    // OF sets the flag, and the following word is taken instead.
                    if (typeDefPart == "ARRAY")
                    {
                        int offp = dataTypeStr.IndexOf("OF");
                        dimensions = dataTypeStr.Substring(0, offp).Trim();
                        dataTypeStr = dataTypeStr.Remove(0, offp + 2).Trim();

                        typeDefPart = GetVarDefPart(ref dataTypeStr);
                        if (typeDefPart == "")
                            typeDefPart = dataTypeStr;

                        temporary = (typeDefPart == "TEMPORARY");
                        if (temporary)
                            typeDefPart = GetVarDefPart(ref dataTypeStr);
                    }

                    dataType = TypeResolver.ImportedStringToVariableDataType(typeDefPart, ref dataLength);
                    if (dataType == VariableDataType.Option)        //if this is a option type we need to keep definition string
                        subType = typeDefPart;
                }
                //only type def string
                else
                {
                    // A single word with no space is the whole type, and nothing remains for a
                    // subtype or constant text.
                    typeDefPart = dataTypeStr;
                    dataTypeStr = "";
                    dataType = TypeResolver.ImportedStringToVariableDataType(typeDefPart, ref dataLength);
                }
            }

            // For these object-like types, the text left after the type name, such as the 18 in
            // Record 18, is kept as the subtype.
            switch (dataType)
            {
                case VariableDataType.OCX:
                case VariableDataType.Automation:
                case VariableDataType.Variant:
                case VariableDataType.Codeunit:
                case VariableDataType.Form:
                case VariableDataType.Record:
                case VariableDataType.Report:
                case VariableDataType.Dataport:
                case VariableDataType.XMLport:
                case VariableDataType.Page:
                    subType = dataTypeStr;
                    break;
                default:
                    break;
            }

            NavVariable tmpVar = new NavVariable(baseObj, name, id, dataLength, dataType, var, temporary, dimensions, subType);

            // Only TextConst variables have their leftover text parsed into language entries.
            if (dataType == VariableDataType.TextConst)
                tmpVar.SetConstValueString(dataTypeStr);


            return tmpVar;
        }

        /* VAR */
        /* OF */
        /* TEMPORARY */
        private string GetVarDefPart(ref string varExpr)
        {
            string typeDefPart = "";
            int spp = varExpr.IndexOf(" ");
            if (spp != -1)
            {
                typeDefPart = varExpr.Substring(0, spp).Trim();
                varExpr = varExpr.Remove(0, spp).Trim();
            }

            return typeDefPart;
        }


        /// <summary>
        /// Loads every functions row whose scope key starts with the given scope, optionally
        /// limited to one function type compared by its integer value, and wraps each row in a
        /// NavFunction. For triggers, the part of the key between its first and last :: is decoded
        /// by object type into sub-object, sub-type, ID, section and sub-ID numbers; other
        /// functions keep them at 0.
        /// </summary>
        protected ArrayList GetFunctions(string ScopeExpr, NavObjectFunctionType funcType)
        {
            if (baseObj == null) return null;

            ArrayList funcList = new ArrayList();

            string selStr = baseObj.objBaseDS.functions.scopekeyColumn + @" LIKE '" + ScopeExpr.ToUpper() + @"*'";
            if (funcType != NavObjectFunctionType.ALL)
                selStr += " and " + baseObj.objBaseDS.functions.typeColumn + @" = " + Convert.ToInt32(funcType);

            DataRow[] tmpRows = baseObj.objBaseDS.functions.Select(selStr);
            foreach (DataRow r in tmpRows)
            {
                string scopeKey = (string)r[baseObj.objBaseDS.functions.scopekeyColumn];
                string name = (string)r[baseObj.objBaseDS.functions.nameColumn];
                int iD = (int)r[baseObj.objBaseDS.functions.idColumn];
                NavObjectFunctionType type = (NavObjectFunctionType)r[baseObj.objBaseDS.functions.typeColumn];
                int emptylineflags = (int)r[baseObj.objBaseDS.functions.emptylineflagsColumn];

                int subObject = 0;
                int subSection = 0;
                int subType = 0;
                int subID = 0;
                int subSubID = 0;
                string subTypeStr = "";

                if (type == NavObjectFunctionType.Trigger)
                {
                    // For a key A::B::C the middle part B is taken; a key with fewer than two ::
                    // separators keeps every sub-value at 0.
                    int sspos = scopeKey.IndexOf(@"::");
                    if (sspos != -1)
                    {
                        sspos += 2;
                        int sepos = scopeKey.LastIndexOf(@"::");
                        if (sepos != -1 && sepos > sspos)
                        {
                            sepos -= sspos;
                            string subScope = scopeKey.Substring(sspos, sepos);

                            NavObjectType objtype = baseObj.Type;

                            // Forms that are request forms or request pages are decoded with the
                            // report rules, which understand the REQUESTFORM:: and REQUESTPAGE::
                            // prefixes.
                            if (objtype == NavObjectType.Form)
                            {
                                if (((NavForm)baseObj).IsRequestForm || ((NavForm)baseObj).IsRequestPage)
                                    objtype = NavObjectType.Report;
                            }

                            switch (objtype)
                            {
                                case NavObjectType.Codeunit:
                                case NavObjectType.MenuSuite:
                                    subType = 0;
                                    break;
                                case NavObjectType.Table:
                                    subType = Convert.ToInt32(subScope);
                                    break;
                                case NavObjectType.Form:
                                    {
                                        // 3::7 gives subObject 3 and subID 7; a single number
                                        // gives subObject only. Pages follow the same rule.
                                        int ssp = subScope.IndexOf(@"::");
                                        if (ssp != -1)
                                        {
                                            subObject = Convert.ToInt32(subScope.Substring(0, ssp));
                                            subID = Convert.ToInt32(subScope.Substring(ssp + 2));
                                        }
                                        else
                                            subObject = Convert.ToInt32(subScope);
                                    }
                                    break;
                                case NavObjectType.Page:
                                    {
                                        int ssp = subScope.IndexOf(@"::");
                                        if (ssp != -1)
                                        {
                                            subObject = Convert.ToInt32(subScope.Substring(0, ssp));
                                            subID = Convert.ToInt32(subScope.Substring(ssp + 2));
                                        }
                                        else
                                            subObject = Convert.ToInt32(subScope);
                                    }
                                    break;
                                case NavObjectType.Report:
                                    {
                                        int ssp = subScope.IndexOf(@"::");
                                        // REQUESTFORM::4 or REQUESTPAGE::4 gives subObject 4.
                                        // Otherwise the first segment is dropped and the next one
                                        // or two give section and sub-ID, so 1::2::3 gives section
                                        // 2 and subSubID 3.
                                        if (subScope.StartsWith("REQUESTFORM::"))
                                        {
                                            if (ssp != -1)
                                            {
                                                subObject = Convert.ToInt32(subScope.Substring(ssp + 2));
                                            }
                                        }
                                        else if (subScope.StartsWith("REQUESTPAGE::"))
                                        {
                                            if (ssp != -1)
                                            {
                                                subObject = Convert.ToInt32(subScope.Substring(ssp + 2));
                                            }
                                        }
                                        else if (ssp != -1)
                                        {
                                            subScope = subScope.Remove(0, ssp + 2);
                                            ssp = subScope.IndexOf(@"::");
                                            if (ssp != -1)
                                            {
                                                subSection = Convert.ToInt32(subScope.Substring(0, ssp));
                                                subSubID = Convert.ToInt32(subScope.Substring(ssp + 2));
                                            }
                                            else
                                                subSection = Convert.ToInt32(subScope);
                                        }
                                    }
                                    break;
                                case NavObjectType.Dataport:
                                    {
                                        int ssp = subScope.IndexOf(@"::");
                                        // Here the request prefixes set subType, not subObject.
                                        // Otherwise, after the first segment is dropped, the next
                                        // gives the section and the number after the following ::
                                        // gives subObject, so 1::2::3::4 gives section 2 and
                                        // subObject 4.
                                        if (subScope.StartsWith("REQUESTFORM::"))
                                        {
                                            if (ssp != -1)
                                            {
                                                subType = Convert.ToInt32(subScope.Substring(ssp + 2));
                                            }
                                        }
                                        else if (subScope.StartsWith("REQUESTPAGE::"))
                                        {
                                            if (ssp != -1)
                                            {
                                                subType = Convert.ToInt32(subScope.Substring(ssp + 2));
                                            }
                                        }
                                        else if (ssp != -1)
                                        {
                                            subScope = subScope.Remove(0, ssp + 2);
                                            ssp = subScope.IndexOf(@"::");
                                            if (ssp != -1)
                                            {
                                                subSection = Convert.ToInt32(subScope.Substring(0, ssp));

                                                subScope = subScope.Remove(0, ssp + 2);
                                                ssp = subScope.IndexOf(@"::");
                                                if (ssp != -1)
                                                    subObject = Convert.ToInt32(subScope.Substring(ssp + 2));
                                            }
                                            else
                                                subSection = Convert.ToInt32(subScope);
                                        }
                                    }
                                    break;
                                case NavObjectType.XMLport:
                                    {
                                        int ssp = subScope.IndexOf(@"::");
                                        // XMLports keep the text before the first :: of the middle
                                        // part as subTypeStr rather than a number.
                                        subTypeStr = subScope.Substring(0, ssp);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                funcList.Add(new NavFunction(baseObj, scopeKey, name, iD, type, subObject, subType, subID, subSection, subSubID, subTypeStr, emptylineflags != 0));
            }

            return funcList;
        }
    }
}
