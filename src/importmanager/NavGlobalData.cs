/*
 * Gives access to object-wide data of an imported object: properties, global variables, functions
 * and triggers. Property lookups try the GlobProperties scope first and fall back to
 * ObjectProperties only when nothing is found there, returning true if either scope has the value.
 * Variable and function lookups each use one fixed scope.
 */
namespace Garrino.NavImportManager
{
	using System.Collections;


	/// <summary>
	/// globale Objektdaten
	/// </summary>
	public class NavGlobalData : NavObjectElement
	{
		
		public NavGlobalData(NavObject baseObject) : base(baseObject)
		{
		}

		public bool GetPropertyValue(string Name, ref string Value)
		{
			// erst global suchen
			string mask = NavObjScope.GlobProperties.ToString();

			// A property found in the global scope wins over an object property of the same name,
			// since the second lookup is skipped.
			if ( !GetPropertyValue(mask, Name, ref Value) )
			{
				// dann Objektweit
				mask = NavObjScope.ObjectProperties.ToString();
				return GetPropertyValue(mask, Name, ref Value);
			}
			return true;
		}

		public bool GetMLPropertyValue(string Name, string LangCode, ref string Value)
		{
			
			// erst global suchen
			string mask = NavObjScope.GlobProperties.ToString();

			if ( !GetMLPropertyValue(mask, Name, LangCode, ref Value) )
			{
				// dann Objektweit
				mask = NavObjScope.ObjectProperties.ToString();
				return GetMLPropertyValue(mask, Name, LangCode, ref Value);
			}
			return true;
		}


		public bool GetMLPropertyValueList(string Name,  ref ArrayList Values)
		{
			// erst global suchen
			string mask = NavObjScope.GlobProperties.ToString();

			if ( !GetMLPropertyValueList(mask, Name,  ref Values) )
			{
				// dann Objektweit
				mask = NavObjScope.ObjectProperties.ToString();
				return GetMLPropertyValueList(mask, Name,  ref Values);
			}
			return true;
		}

		public ArrayList GetVariables(VariableDataType DataType)
		{
			string mask = NavObjScope.GlobalVars.ToString();
			bool truncated = false;

			// The truncation flag from the query is not passed back to the caller.
			return GetVariables(mask, DataType, ref truncated);

		}

		public NavVariable GetVariableByName(string Name)
		{
			string mask = NavObjScope.GlobalVars.ToString();
			
			return GetVariableByName(mask, Name);

		}

		public ArrayList GetFunctions(NavObjectFunctionType funcType)
		{
			string mask = NavObjScope.GlobalCode.ToString();

			return GetFunctions(mask, funcType);
		}

		/// <summary>
		/// Triggers are read from the TriggerCode scope with no filter on function type.
		/// </summary>
		public ArrayList GetTrigger()
		{
			string mask = NavObjScope.TriggerCode.ToString();

			return GetFunctions(mask, NavObjectFunctionType.ALL);
		}

	
	}
}
