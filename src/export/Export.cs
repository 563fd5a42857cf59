/*
 * Writes the check results to a CSV, HTML or XML file, always with the same eight columns in the
 * same order. ExportFile projects the Result table through its DefaultView, so the view's sort and
 * filter decide which rows are written and in what order; it then picks a writer by format. A
 * failure is logged, shown in a message box and reported as false.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Garrino.Logging;

namespace Garrino.Exporting
{
	public class Export
	{
		/// <summary>
		/// The one column list used both for the projection and for the CSV and HTML header rows.
		/// </summary>
		private static string[] columns = {"Type", "ID", "Area", "Text", "Details", "ObjectType", "ObjectID", "ObjectName"};
		private Log log;

		public Export(Log log)
		{
			this.log = log;
		}

		public string GetExportFilterString()
		{
			return "CSV File (*.csv)|*.csv|HTML File (*.htm)|*.htm|XML File (*.xml)|*.xml";
		}

		// format: the 1-based index into GetExportFilterString()
		public bool ExportFile(DataSet data, int format, string fileName, string language)
		{
			DataTable result = data.Tables["Result"].DefaultView.ToTable("Result", false, columns);
			try
			{
				// Format 3 is XML, 1 is CSV, and any other value writes HTML.
				if (format == 3)
				{
					// ToTable gives a table that belongs to no DataSet, so it can be put into a
					// fresh one named like the source.
					DataSet dataSet = new DataSet(data.DataSetName);
					dataSet.Tables.Add(result);
					dataSet.WriteXml(fileName);
				}
				else
				{
					using (StreamWriter writer = new StreamWriter(fileName))
					{
						if (format == 1)
							WriteCsv(writer, result);
						else
							WriteHtml(writer, result, language);
					}
				}
			}
			catch (Exception e)
			{
				log.AddError("Export to " + fileName + " failed: " + e.Message);
				MessageBox.Show("The file could not be exported.\r\n\r\n Description: " + e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			log.Add("Exported " + result.Rows.Count + " Results to " + fileName);
			return true;
		}

		private void WriteCsv(StreamWriter writer, DataTable result)
		{
			writer.WriteLine("\"" + String.Join("\",\"", columns) + "\"");
			foreach (DataRow row in result.Rows)
			{
				string line = "";
				foreach (object value in row.ItemArray)
					line += (line == "" ? "\"" : ",\"") + value.ToString().Replace("\"", "\"\"") + "\"";
				writer.WriteLine(line);
			}
		}

		private void WriteHtml(StreamWriter writer, DataTable result, string language)
		{
			writer.WriteLine("<html lang=\"" + WebUtility.HtmlEncode(language) + "\">");
			writer.WriteLine("<head><meta charset=\"utf-8\"><title>garrino Check Tool Results</title></head>");
			writer.WriteLine("<body><table border=\"1\">");
			writer.WriteLine("<tr><th>" + String.Join("</th><th>", columns) + "</th></tr>");
			foreach (DataRow row in result.Rows)
			{
				writer.Write("<tr>");
				foreach (object value in row.ItemArray)
					writer.Write("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
				writer.WriteLine("</tr>");
			}
			writer.WriteLine("</table></body></html>");
		}
	}
}
