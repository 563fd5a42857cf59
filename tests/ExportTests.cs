/*
 * Checks that Export.ExportFile writes one result row as CSV (format 1), HTML (format 2) or XML
 * (format 3), and that an unwritable path makes it return false and show a message. Each test gets
 * a fresh class instance from xUnit, so each one starts with a new dataset holding the single row
 * and a new temp file.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garrino.Exporting;
using Garrino.Logging;
using Garrino.Testing;
using Xunit;

namespace Garrino.Tests
{
	public class ExportTests
	{
		private Export export = new Export(new Log(new TextBox(), new TextBox()));
		private resultDS result = new resultDS();
		private string file = Path.GetTempFileName();

		public ExportTests()
		{
			// The Text value holds a comma, double quotes and angle brackets, so each format's
			// escaping shows up in the output; the leading null and false values do not appear
			// among the exported CSV columns.
			result.Tables["Result"].Rows.Add(null, false, "Warning", "W001", "Layout", "a, \"b\" <c>", "Control 3 / Control 4", "Form", 2, "Checker Form");
		}

		private string[] ExportLines(int format)
		{
			Assert.True(export.ExportFile(result, format, file, "DEU"));
			return File.ReadAllLines(file);
		}

		[Fact]
		public void CsvQuotesSeparatorsAndQuotes()
		{
			// Every field is quoted, and a quote inside a field is doubled, so the comma in the
			// text stays inside its field.
			Assert.Equal(new[] {
				"\"Type\",\"ID\",\"Area\",\"Text\",\"Details\",\"ObjectType\",\"ObjectID\",\"ObjectName\"",
				"\"Warning\",\"W001\",\"Layout\",\"a, \"\"b\"\" <c>\",\"Control 3 / Control 4\",\"Form\",\"2\",\"Checker Form\"" }, ExportLines(1));
		}

		[Fact]
		public void HtmlEscapesTextAndNamesTheLanguage()
		{
			string html = string.Join("\n", ExportLines(2));
			Assert.StartsWith("<html lang=\"DEU\">", html);
			Assert.Contains("<tr><td>Warning</td><td>W001</td><td>Layout</td><td>a, &quot;b&quot; &lt;c&gt;</td>", html);
		}

		[Fact]
		public void XmlHoldsTheResultRows()
		{
			ExportLines(3);
			DataSet read = new DataSet();
			read.ReadXml(file);
			Assert.Equal("a, \"b\" <c>", read.Tables["Result"].Rows[0]["Text"]);
			// The XML keeps the row's text unescaped when read back but does not write the
			// ResultID column.
			Assert.False(read.Tables["Result"].Columns.Contains("ResultID"));
		}

		[Fact]
		public void UnwritablePathReturnsFalse()
		{
			bool written = true;
			// Dialogs.Answer runs the action and returns the texts of the messages it shows, and
			// Single asserts there is exactly one; the path lies under the temp file, which is not
			// a directory, so it can never be created.
			string shown = Dialogs.Answer(() => written = export.ExportFile(result, 1, Path.Combine(file, "no", "such.csv"), "ENU")).Single();
			Assert.False(written);
			Assert.StartsWith("The file could not be exported.", shown);
		}
	}
}
