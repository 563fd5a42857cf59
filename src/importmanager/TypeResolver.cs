/*
 * Declares two small enums and converts type names read from imported text into the program's enum
 * values. Each converter walks the enum's numeric values from 1 up to just below its ENDDEF member
 * and compares each member's name with the text, case-sensitively. The first match is returned; if
 * none matches, the member named ALL is returned. The table field and variable converters also
 * pull a length out of the text and hand it back through a ref parameter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;



namespace Garrino.NavImportManager
{
    public enum NavObjectSubType
    {
        ALL,
        Codeunit,
        Form,
        Dataport,
        Report,
        Page
    }

    public enum NavObjectActionType
    {
        ALL,
        [System.ComponentModel.Description("Separator")]
        Separator,
        Action,
        Container,
        Group
    };

    public class TypeResolver
    {
        /// <summary>
        /// Sorts characters by class: every digit goes to the length and everything else to the
        /// name. So Code20 becomes the name Code with length 20, when the enum has a member named
        /// Code. FieldLength is reset to 0 first and stays 0 when there is no digit or no match.
        /// </summary>
        public static TableFieldType ImportedStringToTableFieldType(string Expression, ref int FieldLength)
        {
            FieldLength = 0;
            string lengthStr = "";
            string typeStr = "";

            foreach (char ch in Expression)
            {
                if (ch >= '0' && ch <= '9')
                    lengthStr += ch;
                else
                    typeStr += ch;
            }

            // Starting at 1 means the member with value 0 is never matched by name.
            for (int i = 1; i < (int)TableFieldType.ENDDEF; i++)
            {
                TableFieldType fieldType = (TableFieldType)i;
                if (typeStr == fieldType.ToString())
                {
                    if (lengthStr.Length > 0)
                        FieldLength = Convert.ToInt32(lengthStr.Trim());
                    return fieldType;
                }
            }

            return TableFieldType.ALL;
        }

        public static FormControlType ImportedStringToControlType(string Expression)
        {
            for (int i = 1; i < (int)FormControlType.ENDDEF; i++)
            {
                FormControlType controlType = (FormControlType)i;
                if (Expression == controlType.ToString())
                    return controlType;
            }

            return FormControlType.ALL;
        }

        public static ElementTagType ImportedStringToElementTagType(string Expression)
        {
            for (int i = 1; i < (int)ElementTagType.ENDDEF; i++)
            {
                ElementTagType tagType = (ElementTagType)i;
                if (Expression == tagType.ToString())
                    return tagType;
            }

            return ElementTagType.ALL;
        }

        public static ElementSourceType ImportedStringToElementSourceType(string Expression)
        {
            for (int i = 1; i < (int)ElementSourceType.ENDDEF; i++)
            {
                ElementSourceType sourceType = (ElementSourceType)i;
                if (Expression == sourceType.ToString())
                    return sourceType;
            }

            return ElementSourceType.ALL;
        }

        public static MenuSuiteItemType ImportedStringToMenuSuiteItemType(string Expression)
        {
            // Blank or whitespace-only text maps to NONE before any name comparison.
            if (Expression.Trim() == "")
                return MenuSuiteItemType.NONE;

            for (int i = 1; i < (int)MenuSuiteItemType.ENDDEF; i++)
            {
                MenuSuiteItemType itemType = (MenuSuiteItemType)i;
                if (Expression == itemType.ToString())
                    return itemType;
            }

            return MenuSuiteItemType.ALL;
        }

        public static VariableDataType ImportedStringToVariableDataType(string Expression, ref int DataLength)
        {
            DataLength = 0;
            string lengthStr = "";
            string typeStr;

            //option values are written as a quoted list
            if (Expression.Length > 0 && Expression[0] == '\'')
                return VariableDataType.Option;

            // Text such as Text[30] is cut at the bracket: the name is Text, and the digits right
            // after the bracket, read up to the first non-digit, give length 30. Without a bracket
            // the whole text is the name.
            int bracketPos = Expression.IndexOf("[");
            if (bracketPos != -1)
            {
                typeStr = Expression.Substring(0, bracketPos);
                for (int i = bracketPos + 1; Expression[i] >= '0' && Expression[i] <= '9'; i++)
                    lengthStr += Expression[i];
            }
            else
                typeStr = Expression;

            for (int i = 1; i < (int)VariableDataType.ENDDEF; i++)
            {
                VariableDataType dataType = (VariableDataType)i;
                if (typeStr == dataType.ToString())
                {
                    if (lengthStr.Length > 0)
                        DataLength = Convert.ToInt32(lengthStr.Trim());
                    return dataType;
                }
            }

            return VariableDataType.ALL;
        }

        public static ActionType ImportedStringToActionType(string Expression)
        {
            for (int i = 1; i < (int)ActionType.ENDDEF; i++)
            {
                ActionType actionType = (ActionType)i;
                if (Expression == actionType.ToString())
                    return actionType;
            }

            return ActionType.ALL;
        }
    }
}
