/*
 * Wraps one data item number of an imported object and reads its properties and fields through the
 * base element, using a scope key of the form DataItemProperties::DATAITEM::<n>.
 */
namespace Garrino.NavImportManager
{
	using System.Collections;

	/// <summary>
	/// Zusammenfassung für NavDataItem.
	/// </summary>
	public class NavDataItem : NavObjectElement
	{
		int dataitemNo = -1;
		
		public NavDataItem(NavObject baseObject, int dataItemNo) : base(baseObject)
		{
			this.dataitemNo = dataItemNo;
		}

		public bool GetPropertyValue(string Name, ref string Value)
		{
			string mask = NavObjScope.DataItemProperties.ToString() + "::DATAITEM::" + dataitemNo;
			return GetPropertyValue(mask, Name, ref Value);

		}

		public ArrayList GetDataItemFields()
		{
			return GetDataItemFields(dataitemNo);
		}

		public int DataitemNo
		{
			get {return dataitemNo;}
		}	
	}
}
