using System;
using System.Collections;
using System.Data;

namespace Garrino.NavImportManager
{
	//=================================================================
	// supports the same set of controls as a FORM object
	public class NavPage : NavControlContainer
	{
		//=============================================================
		public NavPage( int _id, string _name )
			: base( _id, _name )
		{
			_Type = NavObjectType.Page;
		}
		//=============================================================
		// overrides
		//=============================================================

		/// <summary>
		/// Retrieves all actions
		/// </summary>
		/// <param name="actionType">ActionType::ALL for all actions otherwise one of ActionType::ActionContainer / Action / ActionGroup / Separator</param>
		/// <returns>An array of all selected action nodes</returns>
		public ArrayList GetActions( ActionType actionType )
		{
			ArrayList arrActions = new ArrayList();
			DataRow[] rowArray;

			// The enum name is matched as text against the stored type column. ALL returns every
			// action row.
			if( actionType != ActionType.ALL )
				rowArray = objBaseDS.actions.Select( objBaseDS.actions.typeColumn + " = '" + actionType.ToString() + "'" );
			else
				rowArray = objBaseDS.actions.Select();

			foreach( DataRow r in rowArray )
			{
				// Id and indentation are cast straight to int, so null values in these columns
				// throw here.
				int actionID = (int)r[ objBaseDS.actions.idColumn ];
				int indentation = (int)r[ objBaseDS.actions.indentationColumn ];
				ActionType navActionType = TypeResolver.ImportedStringToActionType( (string)r[ objBaseDS.actions.typeColumn ] );
				arrActions.Add( new NavAction( this, actionID, indentation, navActionType ) );
			}
			return arrActions;
		}
	}
}
