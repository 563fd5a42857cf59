/*
 * Represents one element of an imported object identified by a GUID string, keeping its name, tag
 * type and source type, and reads plain and multilanguage properties through the base element.
 */
namespace Garrino.NavImportManager
{
    using System;
    using System.Collections;

    /// <summary>
	/// Zusammenfassung für Element.
	/// </summary>
	public class NavElement : NavObjectElement
	{
		private string _guid;
		private string _name;
		private ElementTagType _tagType;
		private ElementSourceType _sourceType;
			
		public string Guid
		{
			get {return _guid;}
		}

		public string Name
		{
			get {return _name;}
		}

		public ElementTagType TagType
		{
			get {return _tagType;}
		}

		public ElementSourceType SourceType
		{
			get {return _sourceType;}
		}

		public NavElement(NavObject baseObject, string name, string guid ,ElementTagType tagType, ElementSourceType sourceType) : base(baseObject)
		{
			_name = name;
			_guid = guid;
			_tagType = tagType;
			_sourceType = sourceType;
		}


		public bool GetPropertyValue(string Name, ref string Value)
		{
			// The key is built from the GUID alone, e.g. "ElementProperties::<guid>", so name, tag
			// type and source type play no part in property lookups; all three lookups share this
			// key.
			string mask = NavObjScope.ElementProperties.ToString() + "::" + _guid;
			return GetPropertyValue(mask, Name, ref Value);

		}

		public bool GetMLPropertyValue(string Name, string LangCode, ref string Value)
		{
			string mask = NavObjScope.ElementProperties.ToString() + "::" + _guid;
			return GetMLPropertyValue(mask, Name, LangCode, ref Value);

		}

		public bool GetMLPropertyValueList(string Name,  ref ArrayList Values)
		{
			string mask = NavObjScope.ElementProperties.ToString() + "::" + _guid;
			return GetMLPropertyValueList(mask, Name,  ref Values);
		}

	}
}
