/*
 * Editor for translating the error texts of one reporting language. Choosing a language builds a
 * table from the ENU error list, copies each English text into an extra read-only ENU Text column
 * and overlays the chosen language's texts by ID; only Text can be edited. Save removes the helper
 * column and writes the table to Languages/<code>/errorlist.xml, creating the folder if needed.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Garrino.Testing
{
	public class ErrorLanguage : System.Windows.Forms.Form
	{
		private ComboBox languageComboBox = new ComboBox();
		private DataGridView errorGrid = new DataGridView();
		/// <summary>
		/// Used only as a schema: each load clones it and fills the clone from files.
		/// </summary>
		private DataSet errorList;
		private DataSet translation;

		public ErrorLanguage(DataSet options, DataSet errorList)
		{
			this.errorList = errorList;
			Text = "Reporting Language Translations";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(640, 440);

			Label label = new Label();
			label.Text = "Language:";
			label.SetBounds(10, 13, 70, 20);
			languageComboBox.SetBounds(85, 10, 100, 21);
			languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (DataRow row in options.Tables["Language"].Rows)
			{
				languageComboBox.Items.Add(row["Code"].ToString());
			}
			languageComboBox.SelectedIndexChanged += new EventHandler(languageComboBox_SelectedIndexChanged);

			errorGrid.SetBounds(10, 40, 620, 355);
			errorGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			errorGrid.AllowUserToAddRows = false;
			errorGrid.AllowUserToDeleteRows = false;
			errorGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			errorGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(errorGrid_DataBindingComplete);

			Button save = new Button();
			save.Text = "Save";
			save.SetBounds(470, 407, 75, 23);
			save.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			save.Click += new EventHandler(save_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.SetBounds(555, 407, 75, 23);
			cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancel.DialogResult = DialogResult.Cancel;
			CancelButton = cancel;

			Controls.AddRange(new Control[] {label, languageComboBox, errorGrid, save, cancel});
		}

		private string ErrorFile(string language)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", language, "errorlist.xml");
		}

		/// <summary>
		/// the ENU error list with the texts of the chosen language beside the ENU texts
		/// </summary>
		private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clone copies tables and columns but no rows, so the ENU file fills an empty table of
			// the same shape.
			translation = errorList.Clone();
			translation.ReadXml(ErrorFile("ENU"));
			DataTable error = translation.Tables["Error"];
			// Inserting at the Text column's ordinal places ENU Text just before Text.
			error.Columns.Add("ENU Text").SetOrdinal(error.Columns["Text"].Ordinal);
			foreach (DataRow row in error.Rows)
			{
				row["ENU Text"] = row["Text"];
			}

			// Without a file for the language, both columns show ENU, so a first save creates the
			// file from the English texts.
			if (File.Exists(ErrorFile(languageComboBox.Text)))
			{
				DataSet language = errorList.Clone();
				language.ReadXml(ErrorFile(languageComboBox.Text));
				foreach (DataRow row in language.Tables["Error"].Rows)
				{
					// Rows are matched by ID: IDs missing from ENU are dropped, and a row whose ID
					// is not found exactly once keeps its English text.
					DataRow[] rows = error.Select("ID = '" + row["ID"] + "'");
					if (rows.Length == 1)
					{
						rows[0]["Text"] = row["Text"];
					}
				}
			}
			errorGrid.DataSource = error;
		}

		private void errorGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			foreach (DataGridViewColumn column in errorGrid.Columns)
			{
				column.ReadOnly = column.Name != "Text";
			}
		}

		private void save_Click(object sender, EventArgs e)
		{
			// Nothing is loaded before a language is picked, so there is nothing to save.
			if (translation == null)
				return;
			errorGrid.EndEdit();
			// Commits a cell that is still being edited into the DataTable before it is copied.
			BindingContext[translation.Tables["Error"]].EndCurrentEdit();
			// A copy, so removing the helper column leaves the grid's table intact.
			DataSet language = translation.Copy();
			language.Tables["Error"].Columns.Remove("ENU Text");
			Directory.CreateDirectory(Path.GetDirectoryName(ErrorFile(languageComboBox.Text)));
			language.WriteXml(ErrorFile(languageComboBox.Text));
			DialogResult = DialogResult.OK;
		}
	}
}
