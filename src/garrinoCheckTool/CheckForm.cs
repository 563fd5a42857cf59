/*
 * Modal dialog that gathers the settings of one check run: a source (a text export file or a NAV
 * client), filter values for the Object table, a source language and known-issue handling. Its
 * controls are public fields, so the caller reads them after the dialog returns OK. GetFilter
 * turns the filter fields into a NAV filter string. Language codes come from the options' Language
 * table, and known-issue versions come from the XML files in the KnownIssues folder beside the
 * executable.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garrino.Checking;
using Garrino.NavImportManager;

namespace Garrino.Testing
{
	public class CheckForm : System.Windows.Forms.Form
	{
		public RadioButton radioButton1 = new RadioButton();
		public RadioButton radioButton2 = new RadioButton();
		public TextBox textBox1 = new TextBox();
		public ComboBox comboBox2 = new ComboBox();
		public ComboBox comboBox5 = new ComboBox();
		public TextBox textBox4 = new TextBox();
		public TextBox textBox6 = new TextBox();
		public TextBox textBox7 = new TextBox();
		public TextBox textBox5 = new TextBox();
		public ComboBox comboBox3 = new ComboBox();
		public ComboBox comboBox1 = new ComboBox();
		public RadioButton radioButtonKINone = new RadioButton();
		public RadioButton radioButtonKISkip = new RadioButton();
		public RadioButton radioButtonKIMark = new RadioButton();
		public CheckedListBox checkedListBoxKI = new CheckedListBox();

		public CheckForm(DataSet options, ImportManager im, Checker checker)
		{
			Text = "Check Objects";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(440, 420);

			GroupBox source = Add(this, new GroupBox(), "Source", 10, 10, 420, 80);
			Add(source, radioButton1, "File:", 10, 20, 100);
			Add(source, textBox1, "", 110, 20, 265);
			Button browse = Add(source, new Button(), "...", 380, 19, 30);
			browse.Click += new EventHandler(browse_Click);
			Add(source, radioButton2, "NAV Client:", 10, 48, 100);
			Add(source, comboBox2, "", 110, 48, 300);
			// Client names come from the import manager.
			comboBox2.Items.AddRange(im.GetNavisionClients());

			GroupBox filter = Add(this, new GroupBox(), "Filter (NAV Client)", 10, 100, 420, 110);
			Add(filter, new Label(), "Type:", 10, 22, 80);
			Add(filter, comboBox5, "", 95, 20, 110);
			// The empty first entry means no type filter.
			comboBox5.Items.AddRange(new string[] {"", "Table", "Form", "Report", "Dataport", "XMLport", "Codeunit", "MenuSuite", "Page"});
			Add(filter, new Label(), "ID:", 215, 22, 80);
			Add(filter, textBox4, "", 300, 20, 110);
			Add(filter, new Label(), "Date:", 10, 50, 80);
			Add(filter, textBox6, "", 95, 48, 110);
			Add(filter, new Label(), "Time:", 215, 50, 80);
			Add(filter, textBox7, "", 300, 48, 110);
			Add(filter, new Label(), "Version List:", 10, 78, 80);
			Add(filter, textBox5, "", 95, 76, 110);
			Add(filter, new Label(), "Modified:", 215, 78, 80);
			Add(filter, comboBox3, "", 300, 76, 110);
			comboBox3.Items.AddRange(new string[] {"", "Yes", "No"});

			Add(this, new Label(), "Source Language:", 20, 223, 100);
			Add(this, comboBox1, "", 125, 220, 100);
			// These are the same codes Checker.SetSourceLanguage looks up for the yes/no keywords.
			foreach (DataRow row in options.Tables["Language"].Rows)
			{
				comboBox1.Items.Add(row["Code"].ToString());
			}

			GroupBox knownIssues = Add(this, new GroupBox(), "Known Issues", 10, 250, 420, 125);
			Add(knownIssues, radioButtonKINone, "None", 10, 20, 80);
			Add(knownIssues, radioButtonKISkip, "Skip", 10, 45, 80);
			Add(knownIssues, radioButtonKIMark, "Mark", 10, 70, 80);
			Add(knownIssues, checkedListBoxKI, "", 95, 20, 315, 95);
			checkedListBoxKI.CheckOnClick = true;
			radioButtonKINone.Checked = true;
			// File names without .xml are the version names Checker.SetKnownIssueList expects,
			// since the Checker rebuilds KnownIssues/<version>.xml from them.
			string knownIssueDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KnownIssues");
			if (Directory.Exists(knownIssueDir))
			{
				foreach (string file in Directory.GetFiles(knownIssueDir, "*.xml"))
				{
					checkedListBoxKI.Items.Add(Path.GetFileNameWithoutExtension(file));
				}
			}

			Button ok = Add(this, new Button(), "OK", 270, 387, 75);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = Add(this, new Button(), "Cancel", 355, 387, 75);
			cancel.DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// A height of 0 keeps the control's default height. Returning T lets callers keep the
		/// typed control, such as a GroupBox used later as a parent.
		/// </summary>
		private T Add<T>(Control parent, T control, string text, int x, int y, int width, int height = 0) where T : Control
		{
			control.Text = text;
			control.Location = new Point(x, y);
			control.Width = width;
			if (height > 0)
				control.Height = height;
			parent.Controls.Add(control);
			return control;
		}

		/// <summary>
		/// NAV filter of the Object table built from the filled fields
		/// </summary>
		public string GetFilter()
		{
			// Example: Type "Table" and ID "1..100" give
			// WHERE(Type=FILTER(Table),ID=FILTER(1..100)); with no field filled, the result is
			// WHERE().
			string filter = FilterPart("Type", comboBox5.Text) + FilterPart("ID", textBox4.Text)
				+ FilterPart("Date", textBox6.Text) + FilterPart("Time", textBox7.Text)
				+ FilterPart("Version List", textBox5.Text) + FilterPart("Modified", comboBox3.Text);
			return "WHERE(" + filter.TrimEnd(',') + ")";
		}

		private string FilterPart(string field, string value)
		{
			// Blank or whitespace-only fields add nothing; GetFilter removes the trailing comma
			// once at the end.
			if (value.Trim().Length == 0)
				return "";
			return field + "=FILTER(" + value.Trim() + "),";
		}

		private void browse_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "NAV Text Export (*.txt)|*.txt|All Files (*.*)|*.*";
			openFileDialog.Title = "Check Objects";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				textBox1.Text = openFileDialog.FileName;
				// Choosing a file also selects the file source.
				radioButton1.Checked = true;
			}
		}

		private void ok_Click(object sender, EventArgs e)
		{
			// Only the selected source is validated; with neither option selected, the dialog
			// still closes with OK.
			if (radioButton1.Checked && !File.Exists(textBox1.Text))
			{
				MessageBox.Show("Please select an existing file.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (radioButton2.Checked && comboBox2.Text.Length == 0)
			{
				MessageBox.Show("Please select a Microsoft Dynamics NAV Client.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Setting DialogResult on a modal form closes it; returning early keeps it open.
			DialogResult = DialogResult.OK;
		}
	}
}
