/*
 * Options dialog that edits the passed options' Option table in place through a grid, along with a
 * reporting language, an export language and a store-group-header flag exposed as properties. Each
 * time the form becomes visible it takes a snapshot of the current state. Closing with anything
 * but OK restores that snapshot, so the caller only sees changes confirmed with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Garrino.Checking;

namespace Garrino.Testing
{
	public class OptionsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The public field and the ReportingLanguage property reach the same combo box.
		/// </summary>
		public ComboBox ReportingLanguagecomboBox = new ComboBox();
		private ComboBox exportLanguageComboBox = new ComboBox();
		private CheckBox storeGroupHeaderCheckBox = new CheckBox();
		private DataGridView optionGrid = new DataGridView();
		private DataTable optionTable;
		/// <summary>
		/// Snapshot taken when the form is shown and restored on any close that is not OK.
		/// </summary>
		private string oldReportingLanguage;
		private string oldExportLanguage;
		private bool oldStoreGroupHeader;

		public string ReportingLanguage
		{
			get { return ReportingLanguagecomboBox.Text; }
			set { ReportingLanguagecomboBox.Text = value; }
		}

		public bool StoreGroupHeader
		{
			get { return storeGroupHeaderCheckBox.Checked; }
			set { storeGroupHeaderCheckBox.Checked = value; }
		}

		public string ExportLanguage
		{
			get { return exportLanguageComboBox.Text; }
			set { exportLanguageComboBox.Text = value; }
		}

		public OptionsForm(DataSet options, Checker checker)
		{
			Text = "Options";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(440, 400);

			Label label = new Label();
			label.Text = "Reporting Language:";
			label.SetBounds(10, 13, 120, 20);
			Controls.Add(label);
			ReportingLanguagecomboBox.SetBounds(135, 10, 100, 21);
			// Both lists use DropDownList, so the user can only choose codes from the options'
			// Language table.
			ReportingLanguagecomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			label = new Label();
			label.Text = "Export Language:";
			label.SetBounds(10, 41, 120, 20);
			Controls.Add(label);
			exportLanguageComboBox.SetBounds(135, 38, 100, 21);
			exportLanguageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (DataRow row in options.Tables["Language"].Rows)
			{
				ReportingLanguagecomboBox.Items.Add(row["Code"].ToString());
				exportLanguageComboBox.Items.Add(row["Code"].ToString());
			}
			storeGroupHeaderCheckBox.Text = "Store Group Header";
			storeGroupHeaderCheckBox.SetBounds(10, 66, 200, 20);

			optionTable = options.Tables["Option"];
			optionGrid.SetBounds(10, 95, 420, 260);
			optionGrid.AllowUserToAddRows = false;
			optionGrid.AllowUserToDeleteRows = false;
			optionGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			optionGrid.DataSource = optionTable;
			optionGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(optionGrid_DataBindingComplete);

			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(270, 367, 75, 23);
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.SetBounds(355, 367, 75, 23);
			cancel.DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			CancelButton = cancel;

			Controls.AddRange(new Control[] {ReportingLanguagecomboBox, exportLanguageComboBox, storeGroupHeaderCheckBox, optionGrid, ok, cancel});
			VisibleChanged += new EventHandler(OptionsForm_VisibleChanged);
			FormClosing += new FormClosingEventHandler(OptionsForm_FormClosing);
		}

		private void optionGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Names are fixed; only values can be edited.
			optionGrid.Columns["Name"].ReadOnly = true;
		}

		private void OptionsForm_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				// AcceptChanges makes the current rows the baseline that RejectChanges returns to;
				// it also commits any earlier pending change for good.
				optionTable.AcceptChanges();
				oldReportingLanguage = ReportingLanguage;
				oldExportLanguage = ExportLanguage;
				oldStoreGroupHeader = StoreGroupHeader;
			}
		}

		private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Commits a cell still being edited first, so it is kept or rolled back along with the
			// rest.
			optionGrid.EndEdit();
			BindingContext[optionTable].EndCurrentEdit();
			// Cancel, Esc and the window's close box all give a result other than OK and undo the
			// changes.
			if (DialogResult != DialogResult.OK)
			{
				optionTable.RejectChanges();
				ReportingLanguage = oldReportingLanguage;
				ExportLanguage = oldExportLanguage;
				StoreGroupHeader = oldStoreGroupHeader;
			}
		}
	}
}
