using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Garrino.NavImportManager
{
	//=================================================================
	public class NavMenuSuite : NavObject
	{
		//=============================================================
		public NavMenuSuite( int _id, string _name )
			: base( _id, _name )
		{
			_Type = NavObjectType.MenuSuite;
		}
		//=============================================================
		// overrides
		//=============================================================
		#region overridable section handler

		//=============================================================
		protected override bool ImportMenuNodes(StreamReader sr)
		{
			string strWord;
			string strLookAhead = "";
			char delimChar = '\0';

			// Brace depth: above 1 means a node was opened, and the loop ends once a closing brace
			// brings it to zero or below.
			int iLevel = 0;
			while( sr.Peek() >= 0 )
			{
				// strLookAhead carries text already read ahead by an earlier ReadProperties call.
				strWord = GetNextWord( sr, " \r\n", ref strLookAhead );

				if( strWord == "{" )
					iLevel++;
				else if( strWord == "}" )
					iLevel--;

				// normal line: must have been introduced by a control line
				if( iLevel > 1 ) // control line
				{
					// A node line holds node type and GUID, each ended by ';'; properties follow
					// only if the GUID ends with ';'.
					DataRow MyRow = objBaseDS.elements.NewRow();

					// Menu nodes do not use these columns; they get 0 or empty text.
					MyRow[ objBaseDS.elements.indentationColumn ] = 0;
					MyRow[ objBaseDS.elements.tagtypeColumn ] = "";
					MyRow[ objBaseDS.elements.sourcetypeColumn ] = "";

					// node type
					strWord = ReadUntil( sr, ";", ref delimChar );
					MyRow[ objBaseDS.elements.tagnameColumn ] = strWord.Trim();

					// GUID
					strWord = ReadUntil( sr, ";", ref delimChar );
					MyRow[ objBaseDS.elements.guidColumn ] = strWord.Trim();

					bool bSkipProperties = false;
					try
					{
						objBaseDS.elements.Rows.Add( MyRow );
					}
					catch( Exception )
					{
						// the same GUID may be written for different children of the same parent:
						// the node is not stored and its properties are skipped
						bSkipProperties = true;
					}

					// property list follows
					if( delimChar == ';' )
					{
						// Properties are keyed as GUID plus "::" plus node type. Skipped nodes
						// still go through ReadProperties so their text is consumed.
						strLookAhead = ReadProperties( NavObjScope.MenuNodeProperties, sr, objBaseDS.properties, 1, MyRow[ objBaseDS.elements.guidColumn ].ToString() + "::" + MyRow[ objBaseDS.elements.tagnameColumn ].ToString(), 0, bSkipProperties );
						// doesn't ReadUntil consume the closing delimeter char
						iLevel -= CountChars( strLookAhead, '}' ); // may be: MenuNodeProperties may have been missing
					}
					else
						iLevel--; // done with the CONTROL
				}

				// leave this node if a new section has been found
				if( iLevel <= 0 )
					break;
			}
			// Added nodes are marked unchanged, leaving no pending row state.
			objBaseDS.elements.AcceptChanges();
			return true;
		}
		#endregion

		//=============================================================
		// public interface
		//=============================================================

		/// <summary>
		/// Retrieves all menu suite items, i.e. menu suite, menu, menu group and menu item, depending on a given type
		/// </summary>
		/// <param name="itemType">MenuSuiteItemType::ALL for all items otherwise one of MenuSuiteItemType::Root / Menu / MenuGroup / MenuItem</param>
		/// <returns>An array of all selected nodes of this menu suite object</returns>
		public ArrayList GetItems( MenuSuiteItemType itemType )
		{
			ArrayList arrMenuSuiteItems = new ArrayList();
			DataRow[] rowArray;

			// The enum name goes straight into the filter expression and must equal the stored tag
			// name.
			if( itemType != MenuSuiteItemType.ALL )
				rowArray = objBaseDS.elements.Select( objBaseDS.elements.tagnameColumn + " = '" + itemType.ToString() + "'" );
			else
				rowArray = objBaseDS.elements.Select();

			foreach( DataRow r in rowArray )
			{
				// Each item is rebuilt from its GUID, and its type is parsed back from the stored
				// tag name.
				string strGuid = (string)r[ objBaseDS.elements.guidColumn ];
				MenuSuiteItemType enumSuiteItemType = TypeResolver.ImportedStringToMenuSuiteItemType( (string)r[ objBaseDS.elements.tagnameColumn ] );
				arrMenuSuiteItems.Add( new NavMenuSuiteItem( this, strGuid, enumSuiteItemType ) );
			}
			return arrMenuSuiteItems;
		}
	}
}
