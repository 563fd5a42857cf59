/*
 * Describes one function or trigger of an imported object and loads its parameters, locals, return
 * value and C/AL code on first access. Each lazy getter builds a scope key from the function's
 * type and name, and for triggers its owning data item, field, menu item or control. It then
 * queries the base element and caches a non-null result. The C/AL code is read from the functions
 * table of the base object's data set by scope key and name.
 */
namespace Garrino.NavImportManager
{
    using System;
    using System.Data;
    using System.Collections;

    /// <summary>
	/// Zusammenfassung für NavFunction.
	/// </summary>
	public class NavFunction : NavObjectElement
	{
		private string _name;
		private int _id;
		private NavObjectFunctionType _type;
		private string _scopeKey;
		/// <summary>
		/// Set through a ref argument by the variable query only when Parameter is first read, so
		/// it stays false until then.
		/// </summary>
		internal bool _ParamListTruncated;
		private bool _emptyLinesAtBeginEnd;

		// lazy
		private ArrayList _parameter;
		private ArrayList _locals;
		private NavVariable _returnParameter;
		private NavCALCode _code;


		private int _controlID;
		private int _fieldID;
		private int _menuItemID;
		private int _dataItem;
		private int _section;
		private string _elementGuid;

		public string Name
		{
			get { return _name; }
		}
		
		public int ID
		{
			get { return _id; }
		}

		public NavObjectFunctionType Type
		{
			get	{ return _type; }
		}

		public ArrayList Parameter
		{
			get	{ return getParameter(); }
		}

		public ArrayList Locals
		{
			get	{ return getLocals(); }
		}

		public NavVariable ReturnParameter
		{
			get	{ return getReturnParameter();}
		}

		public NavCALCode CALCode
		{
			get	{ return getCALCode(); }
		}

		public bool ParamListTruncated
		{
			get {return _ParamListTruncated;}
		}

		public bool EmptyLinesAtBeginningAndOrEnd
		{
			get {return _emptyLinesAtBeginEnd;}
		}
		public int ControlID
		{
			get {return _controlID;}
		}


		public int FieldID
		{
			get {return _fieldID;}
		}


		public int MenuItemID
		{
			get {return _menuItemID;}
		}
		
		
		public int DataItem
		{
			get {return _dataItem;}
		}


		public int Section
		{
			get {return _section;}
		}
		public string ElementGuid
		{
			get {return _elementGuid;}
		}


		public NavFunction(NavObject baseObject, string scopeKey, string name, int iD, NavObjectFunctionType type, 
			int controlID, int fieldID, int menuItemID, int dataItem, int section, string elementguid, bool emptyLinesAtBeginEnd) : base(baseObject)
		{
			_emptyLinesAtBeginEnd = emptyLinesAtBeginEnd;
			// Single quotes are doubled because the key is later embedded in a quoted
			// DataTable.Select filter; e.g. "A'B" becomes "A''B".
			if (scopeKey.IndexOf('\'') != -1)
			{
				for (int i=0; i<scopeKey.Length; i++)
				{
					if (scopeKey[i] == '\'') _scopeKey += "''";
					else _scopeKey += scopeKey[i];
				}
			}
			else
			{
				_scopeKey = scopeKey;
			}
			_name = name;
			_id = iD;
			_type = type;
			_controlID = controlID;
			_fieldID = fieldID;
			_menuItemID = menuItemID;
			_dataItem = dataItem;
			_section = section;
			_elementGuid = elementguid;
		}


		private ArrayList getParameter()
		{
			if (_parameter != null) return _parameter;

			string mask = NavObjScope.ParameterVars + "::" + _name;

			_parameter = GetVariables(mask, VariableDataType.ALL, ref _ParamListTruncated);
			
			return _parameter;

		}

		private ArrayList getLocals()
		{
			if (_locals != null) return _locals;

			string mask = "";
			bool truncated = false;

			// Triggers are keyed by their owner: a data item, then a field, a menu item or a
			// control, and finally the name. E.g. field 5 and trigger OnValidate give the
			// TriggerVars scope followed by ::5::OnValidate.
			if (_type == NavObjectFunctionType.Trigger)
			{
				if (DataItem > 0)
				{
					mask = NavObjScope.TriggerVars + "::DATAITEM::" + DataItem + "::" + _name;
				}
				else
				{
					mask = NavObjScope.TriggerVars + "::";
					if (_fieldID != 0)
					{
						mask += _fieldID + "::";
					}
					else if (_menuItemID != 0)
					{
						mask += _menuItemID + "::" + _controlID + "::" + _menuItemID + "::";
					}
					else if (_controlID != 0)
					{
                        // REQUESTPAGE:: is added when the scope key contains it after its first
                        // character, so request-page controls get their own key.
                        if( _scopeKey.IndexOf( "REQUESTPAGE::" ) > 0 )
                            mask += "REQUESTPAGE::" + _controlID + "::";
                        else
		                    mask += _controlID + "::";
					}
                    if ( ( _scopeKey.IndexOf( "REQUESTPAGE::" ) > 0 ) && (mask.IndexOf("REQUESTPAGE::") < 0) )
                        mask += "REQUESTPAGE::" + _name;
                    else
					    mask += _name;
				}
			}
			else
			{
				// Other functions are keyed by number and, when the name is not empty, by name:
				// LocalVars::<id>::<name>.
				mask = NavObjScope.LocalVars + "::" + _id;
				if (_name != "" ) mask += "::" + _name;
			}

			_locals = GetVariables(mask, VariableDataType.ALL, ref truncated);

			return _locals;
		}

		private NavVariable getReturnParameter()
		{
			if (_returnParameter != null) return _returnParameter;

			string mask = "";
			bool truncated = false;

			mask = NavObjScope.ReturnVars + "::" + _name;
			
			ArrayList retparam = GetVariables(mask, VariableDataType.ALL, ref truncated);
			
			// Only the first returned variable is used; with none, the field stays null and the
			// query repeats on the next access.
			if (retparam.Count > 0) _returnParameter = retparam[0] as NavVariable;
			
			return _returnParameter;
		}

		private NavCALCode getCALCode()
		{
			if (_code != null) return _code;
			if (baseObj == null) return null;
			
			string name = Double_Quotes(_name);

			// The scope key is compared upper-cased, and only the first matching row's code is
			// parsed. With no match, null is returned and the lookup runs again next time.
			string select = baseObj.objBaseDS.functions.scopekeyColumn + " = '" + _scopeKey.ToUpper()
				+ "' and " + baseObj.objBaseDS.functions.nameColumn + " = '" + name + "'";
			DataRow [] rows = baseObj.objBaseDS.functions.Select(select);
			if( rows.Length >= 1)
			{
				_code = new NavCALCode(baseObj, (string) rows[0][baseObj.objBaseDS.functions.codeColumn]);
			}
			
			return _code;
		}
	}
}
