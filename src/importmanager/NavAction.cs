/*
 * Represents one action of an imported object, holding its number, indentation level and action
 * type, and reads the action's properties through the base element under a scope key built from
 * the action number.
 */
namespace Garrino.NavImportManager
{
    using System.Collections;

    /// <summary>
	/// Zusammenfassung für NavAction.
	/// </summary>
	public class NavAction : NavObjectElement
	{
		private int _id;
		private int _indentation;
		private ActionType _actionType;

		public int ID
		{
			get {return _id;}
		}

		public int Indentation
		{
			get {return _indentation;}
		}

		public ActionType ActionType
		{
			get {return _actionType;}
		}


		public NavAction(NavObject baseObject, int id, int indentation, ActionType actionType) : base(baseObject)
		{
			_id = id;
			_indentation = indentation;
			_actionType = actionType;
		}


		public bool GetPropertyValue(string Name, ref string Value)
		{
			// All three lookups build the same key from the number alone, so id 7 always resolves
			// to "ActionProperties::7" whatever the indentation or action type.
			string mask = NavObjScope.ActionProperties.ToString() + "::" + _id;
			return GetPropertyValue(mask, Name, ref Value);

		}

		public bool GetMLPropertyValue(string Name, string LangCode, ref string Value)
		{
			string mask = NavObjScope.ActionProperties.ToString() + "::" + _id;
			return GetMLPropertyValue(mask, Name, LangCode, ref Value);

		}

		public bool GetMLPropertyValueList(string Name,  ref ArrayList Values)
		{
			string mask = NavObjScope.ActionProperties.ToString() + "::" + _id;
			return GetMLPropertyValueList(mask, Name,  ref Values);
		}
	}
}
