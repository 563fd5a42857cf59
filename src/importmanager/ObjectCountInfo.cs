/*
 * Collects header data for objects found during an import: a list of type, number and name entries
 * plus per-type counters. ObjectHeaderInfo formats an entry as "<type> <id> <name>", and
 * GetIDFromString reads the number back from such text.
 */
namespace Garrino.NavImportManager
{
	using System;
    using System.Collections;

	/// <summary>
	/// Zusammenfassung für ObjectCountInfo.
	/// </summary>
	public class ObjectHeaderInfo
	{
		private NavObjectType _type;
		private string _name;
		private int _ID;
		
		public ObjectHeaderInfo(NavObjectType type, string name, int ID)
		{
			
			_type = type;
			_name = name;
			_ID = ID;
		}
		
		
		
		public string AsText()
		{
			return _type.ToString() + " " +_ID.ToString() + " " + _name;
		}
		
		public static int GetIDFromString(string s)
		{
			// Example: "Table 18 Customer" gives start 5 and stop 8, so Substring(6, 3) is "18 ",
			// which Convert.ToInt32 accepts despite the trailing space. Text without a space
			// yields 0.
			int start = s.IndexOf(" ");
			if( start!=-1)
			{
				int stop = s.IndexOf(" " , start+1);
				string res = s.Substring(start+1, stop-start);
				return System.Convert.ToInt32(res);
    		}
			return 0;
		}
	}

	public class ObjectCountInfo : ICloneable
	{
		ArrayList objectinfoList;

		public int Tablecount,
			Formcount,
			Reportcount,
			Dataportcount,
			Codeunitcount,
			Xmlportcount,
			Menusuitecount,
			Pagecount,
			objectsToImport,
			ID;
		public string type, name;
		/// <summary>
		/// -1 marks the total as not yet known; init restores it.
		/// </summary>
		public int TotalObjectCount = -1;

		internal ObjectCountInfo()
		{
			objectinfoList = new ArrayList();
		}

		public ArrayList Objects
		{
			get{ return objectinfoList;}
		}

		/// <summary>
		/// Resets the per-type counters, the total and the list, but leaves objectsToImport, ID,
		/// type and name as they are.
		/// </summary>
		internal void init()
		{
			TotalObjectCount = -1;
			Tablecount = 
				Formcount =
				Reportcount =
				Dataportcount =
				Codeunitcount =
				Xmlportcount =
				Menusuitecount = 
				Pagecount = 0;
			objectinfoList.Clear();
		}

		internal void AddObjectInfo(NavObjectType type, string name, int ID)
		{
			objectinfoList.Add(new ObjectHeaderInfo(type,name,ID) );
		}

		public object Clone()
		{
			ObjectCountInfo tempInfo = new ObjectCountInfo();
			// ArrayList.Clone is shallow, so the copy shares the ObjectHeaderInfo entries, which
			// have no setters.
			tempInfo.objectinfoList = (ArrayList)objectinfoList.Clone();
			tempInfo.TotalObjectCount = TotalObjectCount;
			tempInfo.Tablecount = Tablecount;
			tempInfo.Formcount = Formcount;
			tempInfo.Reportcount = Reportcount;
			tempInfo.Dataportcount = Dataportcount;
			tempInfo.Codeunitcount = Codeunitcount;
			tempInfo.Xmlportcount = Xmlportcount;
			tempInfo.Menusuitecount = Menusuitecount;
			tempInfo.Pagecount = Pagecount;
			tempInfo.objectsToImport = objectsToImport;
			tempInfo.ID = ID;
			tempInfo.type = type;
			tempInfo.name = name;
			return tempInfo;
		}
	}
	
}
