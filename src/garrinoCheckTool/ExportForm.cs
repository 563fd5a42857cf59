using System.Data;
using System.Windows.Forms;
using Garrino.Checking;
using Garrino.Exporting;

namespace Garrino.Testing
{
	// Nothing shows the export dialog: MainForm1 only keeps these settings between runs.
	public class ExportForm : Form
	{
		public ExportForm(Export export, DataSet options, Checker checker)
		{
		}

		/// <summary>
		/// These values are loaded from and written back to Settings by MainForm1.
		/// </summary>
		public string File { get; set; }

		public string ReportingLanguage { get; set; }

		public int Format { get; set; }
	}
}
