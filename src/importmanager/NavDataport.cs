using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Garrino.NavImportManager
{
	//=================================================================
	public class NavDataport : NavControlContainer
	{
		//  object nodes defined on the request form
		private NavForm _RequestForm;
		//=============================================================
		public NavForm RequestForm
		{
			get
			{
				return getRequestForm();
			}
		}
		//=============================================================
		public NavDataport( int _id, string _name )
			: base( _id, _name )
		{
			_Type = NavObjectType.Dataport;
		}
		//=============================================================
		// overrides
		//=============================================================
		#region object request form handling

		// if there are fields defined on the object request form: 
		// - copy all information from the dataport to the request form object
		// - link the new request form to the dataport 
		private NavForm getRequestForm()
		{
			// Built once, on first access, from a copy of the dataport's dataset. Later changes to
			// the dataport do not reach the form.
			if( _RequestForm != null ) return _RequestForm;

			_RequestForm = new NavForm( _ID, _Name );
			_RequestForm._isRequestForm = true;

			_RequestForm.objBaseDS = (ObjBase)objBaseDS.Copy();
			return _RequestForm;
		}
		#endregion

		/// <summary>
		/// Retrieves the data items defined for the DATAPORT object
		/// </summary>
		/// <returns>Retrieves 0 or more NavDataItem objects in an array</returns>
		public ArrayList GetDataItems()
		{
			ArrayList arrDataItems = new ArrayList();
			foreach( DataRow r in objBaseDS.dataitem.Rows )
			{
				// Requires the dataitemno column to hold boxed ints. Items come back in table
				// order, and an empty table gives an empty list.
				int dataitemno = (int)r[ "dataitemno" ];
				NavDataItem dataitem = new NavDataItem( this, dataitemno );
				arrDataItems.Add( dataitem );
			}
			return arrDataItems;
		}

		/// <summary>
		/// Imports the data items section of a DATAPORT object syntax
		/// </summary>
		/// <param name="sr">A reference to a text reader</param>
		/// <param name="_CODE_Section_found">Return information, whether the section has been imported fully and a new object section has started</param>
		/// <param name="_REQUESTFORM_found">Return information, whether the section has been imported fully and a new form section has started</param>
		/// <param name="_REQUESTPAGE_found">Return information, whether the section has been imported fully and a new page section has started</param>
		/// <returns>true for success</returns>
		protected override bool ImportDataItems( StreamReader sr, ref bool _CODE_Section_found, ref bool _REQUESTFORM_found, ref bool _REQUESTPAGE_found )
		{
			// Reset first so the caller sees only what this pass found.
			_CODE_Section_found = false;
			_REQUESTFORM_found = false;
			_REQUESTPAGE_found = false;

			string strWord;
			string strLookAHead = "";

			int iLevel = 0;
			int dataitemno = 0;
			int iControlId = 1;

			// expects to be the nesting level of DATAITEM: same as _Level = 1 in import control containers
			while( sr.Peek() >= 0 )
			{
				strWord = GetNextWord( sr, " \r\n", ref strLookAHead );

				// Braces count only when they stand as words of their own, separated by spaces or
				// line breaks.
				if( strWord == "{" )
					iLevel++;
				else if( strWord == "}" )
					iLevel--;

				// may immediately jump to the code section if there are no controls on the object
				if( strWord == "CODE" )
				{
					_CODE_Section_found = true;
					break;
				}

				// normal control: must have been introduced by the START: {
				if( iLevel > 1 )	// dataitem / controls / control-properties / collection
				{
					if( strWord == "PROPERTIES" )
					{
						// Data item numbers start at 1, in the order of their PROPERTIES blocks. A
						// later FIELDS block attaches to the most recent number, or to 0 if none
						// came before it.
						dataitemno += 1;

						DataRow DSrow = objBaseDS.dataitem.NewRow();
						DSrow[ "dataitemno" ] = dataitemno;
						objBaseDS.dataitem.Rows.Add( DSrow );
						objBaseDS.dataitem.AcceptChanges();

						string strScope = "DATAITEM::" + dataitemno.ToString();
						ReadProperties( NavObjScope.DataItemProperties, sr, objBaseDS.properties, 0, strScope, 0, false );
					}
					else if( strWord == "FIELDS" )
					{
						// remember the col count to expect an ENDDEF
						int iFieldsLevel = iLevel;
						// Gives scopes such as "DATAITEM::2::FIELD::7" for the properties of
						// control 7 in data item 2.
						string strScopePrefix = "DATAITEM::" + dataitemno.ToString() + "::FIELD";

						/*new-in-NAV06 does not issue a CODE section if there are no globals at all */
						_CODE_Section_found = false;

						// header section
						while( sr.Peek() >= 0 )
						{
							strWord = GetNextWord( sr, " \r\n", ref strLookAHead );

							if( strWord == "{" )
								iLevel++;
							else if( strWord == "}" )
								iLevel--;

							// may have gotten to the REQUEST FORM section
							if( strWord == "REQUESTFORM" )
							{
								_REQUESTFORM_found = true;
								break;
							}
							// may have gotten to the REQUEST PAGE section
							if( strWord == "REQUESTPAGE" )
							{
								_REQUESTPAGE_found = true;
								break;
							}
							else
								// may immediately jump to the code section if there are no locals
								if( strWord == "CODE" )
								{
									_CODE_Section_found = true;
									break;
								}

							// nesting level: FIELDS // field declaration { 
							if( iLevel > ( iFieldsLevel + 1 ) )
							{
								char delimChar = '\0';

								DataRow MyRow = objBaseDS.controls.NewRow();

								MyRow[ objBaseDS.controls.isrequestformColumn ] = false;
								MyRow[ objBaseDS.controls.isrequestpageColumn ] = false;
								MyRow[ objBaseDS.controls.dataitemnoColumn ] = dataitemno;
								MyRow[ objBaseDS.controls.sectionnoColumn ] = 0;
								// Control ids start at 1 and run on across all data items, so they
								// are unique within the dataport.
								MyRow[ objBaseDS.controls.idColumn ] = iControlId++;

								// The first value fills both X and Y and the second fills both
								// Width and Height. An empty value becomes "0".
								strWord = ReadUntil( sr, ";", ref delimChar );
								strWord = strWord.Trim();

								if( strWord == "" )
									strWord = "0";

								// X and Y may not exist
								MyRow[ objBaseDS.controls.xColumn ] = strWord;
								MyRow[ objBaseDS.controls.yColumn ] = strWord;

								strWord = ReadUntil( sr, ";", ref delimChar );
								strWord = strWord.Trim();

								if( strWord == "" )
									strWord = "0";

								// W and H may not exist either
								MyRow[ objBaseDS.controls.widthColumn ] = strWord;
								MyRow[ objBaseDS.controls.heightColumn ] = strWord;

								strWord = ReadUntil( sr, ";}", ref delimChar );
								MyRow[ objBaseDS.controls.typeColumn ] = strWord.Trim();

								objBaseDS.controls.Rows.Add( MyRow );

								// prepare the record buffer, it means there are only properties
								// these statements are the keys for the other tables - PROPERTIES included
								if( delimChar == ';' )
								{
									string strFullControlScope = "";
									if( strScopePrefix != "" )
										strFullControlScope = strScopePrefix + "::";
									strFullControlScope += MyRow[ objBaseDS.controls.idColumn ].ToString();
									// ReadProperties starts at depth 1 because the field's opening
									// brace is already counted in iLevel. It consumes the field's
									// closing brace, and the decrement below mirrors that brace.
									strLookAHead = ReadProperties( NavObjScope.Fields, sr, objBaseDS.properties, 1, strFullControlScope, iControlId, false );
									iLevel--; // done with the PROPERTIES
								}
								else
									iLevel--; // done with the field line in the declaration
							}

							// leave this node after return from a REQUEST FORM or a code or whatever next section
							if( iLevel <= iFieldsLevel || _CODE_Section_found || _REQUESTFORM_found || _REQUESTPAGE_found )
								break;
						}
					}
				}

				// leave this node if a new section has been found
				if( iLevel <= 0 || _CODE_Section_found || _REQUESTFORM_found || _REQUESTPAGE_found )
					break;
			}
			// Data item rows are accepted one by one as they are added; control rows are accepted
			// here.
			objBaseDS.controls.AcceptChanges();
			return true;
		}
	}
}
