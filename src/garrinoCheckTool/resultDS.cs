/*
 * Builds the check-result schema in code: a Result table with one row per finding, numbered by an
 * auto-incremented ResultID, and a Property table whose rows point back to a finding by holding
 * the same ResultID value, with no DataRelation declared between them.
 */
using System.Data;

namespace Garrino.Testing
{
	// The check results: what the checker adds, the grids show and the .iCT result file holds.
	public class resultDS : DataSet
	{
		public resultDS()
		{
			DataSetName = "resultDS";
			DataTable result = Tables.Add("Result");
			DataColumn resultID = result.Columns.Add("ResultID", typeof(int));
			// AutoIncrement fills ResultID when a row is added without one, so a caller can read
			// the new ID off the added row and stamp it onto its Property rows.
			resultID.AutoIncrement = true;
			resultID.Unique = true;
			result.Columns.Add("Active", typeof(bool));
			result.Columns.Add("Type", typeof(string));
			result.Columns.Add("ID", typeof(string));
			result.Columns.Add("Area", typeof(string));
			result.Columns.Add("Text", typeof(string));
			result.Columns.Add("Details", typeof(string));
			result.Columns.Add("ObjectType", typeof(string));
			result.Columns.Add("ObjectID", typeof(int));
			result.Columns.Add("ObjectName", typeof(string));

			DataTable property = Tables.Add("Property");
			property.Columns.Add("ResultID", typeof(int));
			property.Columns.Add("Property", typeof(string));
			property.Columns.Add("Value", typeof(string));
		}
	}
}
