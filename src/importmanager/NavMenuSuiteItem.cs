/*
 * Represents one node of a menu suite, identified by GUID and item type, and reads its plain and
 * multilanguage properties through the base element.
 */
namespace Garrino.NavImportManager
{
    using System;
    using System.Collections;

    /// <summary>
	/// Menüelement
	/// </summary>
	public class NavMenuSuiteItem : NavObjectElement
	{
		private string _guid;
		private MenuSuiteItemType _itemType;
		
		public string Guid
		{
			get { return _guid; }
		}

		public MenuSuiteItemType ItemType
		{
			get { return _itemType; }
		}

		public NavMenuSuiteItem(NavObject baseObject, string guid , MenuSuiteItemType itemType) : base(baseObject)
		{
			_guid = guid;
			_itemType = itemType;
		}


		public bool GetPropertyValue(string Name, ref string Value)
		{
			// Type NONE contributes an empty segment, so its key ends in "::", e.g.
			// MenuNodeProperties::<guid>::. Other types append their name. All three lookups build
			// the same key.
			string menuType = _itemType == MenuSuiteItemType.NONE?"":_itemType.ToString();
			string mask = NavObjScope.MenuNodeProperties.ToString() + "::" + _guid + "::" + menuType;
			return GetPropertyValue(mask, Name, ref Value);
		}


		public bool GetMLPropertyValue(string Name, string LangCode, ref string Value)
		{
			string menuType = _itemType == MenuSuiteItemType.NONE?"":_itemType.ToString();
			string mask = NavObjScope.MenuNodeProperties.ToString() + "::" + _guid + "::" + menuType;
			return GetMLPropertyValue(mask, Name, LangCode, ref Value);
		}

		public bool GetMLPropertyValueList(string Name,  ref ArrayList Values)
		{
			string menuType = _itemType == MenuSuiteItemType.NONE?"":_itemType.ToString();
			string mask = NavObjScope.MenuNodeProperties.ToString() + "::" + _guid + "::" + menuType;
			return GetMLPropertyValueList(mask, Name,  ref Values);
		}
	}
}
