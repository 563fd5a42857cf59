using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Garrino.NavImportManager
{
	//=================================================================
	public class NavXMLport : NavObject
	{
		//=============================================================
		public NavXMLport( int _id, string _name )
			: base( _id, _name )
		{
			// Only sets the object type. Id and name are handed to the base constructor.
			_Type = NavObjectType.XMLport;
		}

		// overrides
		protected override bool ImportElements(StreamReader sr, ref bool _EVENT_Section_found)
		{
			string strWord;
			string strLookAhead = "";
			char DelimChar = '\0';

			// Reset first, so the caller sees false unless EVENTS was actually reached.
			_EVENT_Section_found = false;
			int iLevel = 0;
			while( sr.Peek() >= 0 )
			{
				strWord = GetNextWord( sr, " \r\n", ref strLookAhead );

				if( strWord == "{" )
					iLevel++;
				else if( strWord == "}" )
					iLevel--;

				// may immediately jump to the EVENTS section if there are no globals
				if( strWord == "EVENTS" )
				{
					_EVENT_Section_found = true;
					break;
				}

				// normal line: must have been introduced by ELEMENTS: {
				if( iLevel > 1 )
				{
					// One element entry: GUID; indentation; tag name; tag type; source type. The
					// last value ends at '}' or ';'.
					DataRow MyRow = objBaseDS.elements.NewRow();

					// GUID
					strWord = ReadUntil( sr, ";", ref DelimChar );
					MyRow[ objBaseDS.elements.guidColumn ] = strWord.Trim();

					// starting the margin in level 0
					strWord = ReadUntil( sr, ";", ref DelimChar );
					strWord = strWord.Trim();
					// An empty indentation becomes "0", because the indentation column is typed
					// int and "" would not convert.
					if( strWord == "" )
						strWord = "0";
					MyRow[ objBaseDS.elements.indentationColumn ] = strWord;

					// TagName
					strWord = ReadUntil( sr, ";", ref DelimChar );
					MyRow[ objBaseDS.elements.tagnameColumn ] = strWord.Trim();

					// TagType
					strWord = ReadUntil( sr, ";", ref DelimChar );
					MyRow[ objBaseDS.elements.tagtypeColumn ] = strWord.Trim();

					// SourceType
					strWord = ReadUntil( sr, "};", ref DelimChar );
					MyRow[ objBaseDS.elements.sourcetypeColumn ] = strWord.Trim();

					// GUID is the primary key of the elements table, so a repeated GUID makes
					// Rows.Add throw.
					objBaseDS.elements.Rows.Add( MyRow );

					// property list follows
					if( DelimChar == ';' )
					{
						string strScope = "";
						// The element's GUID is the scope key for its properties. The number
						// passed is always 0 here.
						strScope += MyRow[ objBaseDS.elements.guidColumn ];
						//element properties
						strLookAhead = ReadProperties( NavObjScope.ElementProperties, sr, objBaseDS.properties, 1, strScope, 0, false );
						// Lowers the depth by exactly one, whatever the returned look-ahead
						// contains.
						iLevel--; // done with the ELEMENT properties including NEXTGUID
					}
					else
						iLevel--; // done with the ELEMENT
				}

				// leave this node if a new section has been found
				if( iLevel <= 0 )
					break;
			}
			objBaseDS.elements.AcceptChanges();
			return true;
		}
		protected override bool ImportEvents(StreamReader sr, ref bool _CODE_Section_found)
		{
			string strWord;
			string strLookAhead = "";
			char DelimChar = '\0';

			// Reset first, so the caller sees false unless CODE was actually reached.
			_CODE_Section_found = false;
			int iLevel = 0;
			while( sr.Peek() >= 0 )
			{
				strWord = GetNextWord( sr, " \r\n", ref strLookAhead );

				if( strWord == "{" )
					iLevel++;
				else if( strWord == "}" )
					iLevel--;

				// may immediately jump to the CODE section if there are no globals
				if( strWord == "CODE" )
				{
					_CODE_Section_found = true;
					break;
				}

				// normal line: must have been introduced by EVENTS: {
				if( iLevel > 1 ) // Event
				{
					// TagName
					strWord = GetNextWord( sr, "@}", ref strLookAhead );
					string strName = strWord.Trim();

					// TagNo
					strWord = GetNextWord( sr, "@}", ref strLookAhead );
					string strNo = strWord.Trim();
					// An empty number becomes "0" because it is also written into the int id
					// column.
					if( strNo == "" )
						strNo = "0";

					// consume the property list
					ReadUntil( sr, "}", ref DelimChar );

					// store the event information in the functions table
					DataRow MyRow = objBaseDS.functions.NewRow();
					MyRow[ objBaseDS.functions.scopeColumn ] = (int)NavObjScope.XMLEventCode;

					// The scope key is built as XMLEventCode::<no>::<name> and upper-cased. Number
					// 3 and name X give "XMLEVENTCODE::3::X".
					string strScopeKey = NavObjScope.XMLEventCode.ToString();
					strScopeKey += "::";
					strScopeKey += strNo; // element NodeNo from element table
					strScopeKey += "::";
					strScopeKey += strName; // event name
					MyRow[ objBaseDS.functions.scopekeyColumn ] = strScopeKey.ToUpper();
					MyRow[ objBaseDS.functions.idColumn ] = strNo; // element ID
					MyRow[ objBaseDS.functions.typeColumn ] = (int)NavObjectFunctionType.XMLEvent;
					MyRow[ objBaseDS.functions.nameColumn ] = strName;
					MyRow[ objBaseDS.functions.codeColumn ] = "";
					objBaseDS.functions.Rows.Add( MyRow );

					iLevel--; // done with the event
				}

				// leave this node if a new section has been found
				if( iLevel <= 0 )
					break;
			}
			objBaseDS.functions.AcceptChanges();
			return true;
		}

		/// <summary>
		/// Retrieves the XMLport element nodes and eventually only the elements depending on a given tagtype (Element/Attribute)
		/// </summary>
		/// <param name="tagType">May be ElementTagType::ALL</param>
		/// <returns>An array of all selected NavElement objects</returns>
		public ArrayList GetElements( ElementTagType tagType )
		{
			ArrayList arrElements = new ArrayList();
			DataRow[] rowArray;

			if( tagType != ElementTagType.ALL )
				rowArray = objBaseDS.elements.Select( objBaseDS.elements.tagtypeColumn + " = '" + tagType.ToString() + "'" );
			else
				rowArray = objBaseDS.elements.Select();

			foreach( DataRow r in rowArray )
			{
				string strGuid = (string)r[ objBaseDS.elements.guidColumn ];
				string strTagName = (string)r[ objBaseDS.elements.tagnameColumn ];
				// Tag or source text that matches no enum member comes back as ALL.
				ElementTagType enumTagType = TypeResolver.ImportedStringToElementTagType( (string)r[ objBaseDS.elements.tagtypeColumn ] );
				ElementSourceType enumSourceType = TypeResolver.ImportedStringToElementSourceType( (string)r[ objBaseDS.elements.sourcetypeColumn ] );
				arrElements.Add( new NavElement( this, strTagName, strGuid, enumTagType, enumSourceType ) );
			}

			return arrElements;
		}
	}
}
