/*
 * UI tests that drive the check tool's dialogs and main window. Dialogs run modally while a
 * WinForms Timer, ticking inside their message loop, sets controls and clicks buttons;
 * Dialogs.Answer closes any message box and collects its text. Private members of MainForm1 are
 * reached by reflection by name. xUnit builds a new class instance for each test, so every test
 * starts with its own Checker over an empty resultDS.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Garrino.Checking;
using Garrino.Logging;
using Garrino.NavImportManager;
using Garrino.Testing;
using Xunit;

namespace Garrino.Tests
{
	public class CheckToolTests
	{
		private Log log = new Log(new TextBox(), new TextBox());
		private Checker checker;

		public CheckToolTests()
		{
			checker = new Checker(new resultDS(), log);
		}

		// shows the dialog modally and runs the action inside its message loop
		private static DialogResult WhileShown(Form form, Action action)
		{
			// The Timer ticks on the UI thread inside the loop ShowDialog opens, so the action
			// runs once the dialog is up; the handler stops the timer first so the action runs
			// only once. The action has to close the dialog, or ShowDialog never returns.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate { timer.Stop(); action(); };
			timer.Start();
			return form.ShowDialog();
		}

		private CheckForm NewCheckForm()
		{
			return new CheckForm(checker.OptionDataSet, new ImportManager(log), checker);
		}

		[Fact]
		public void CheckFormFilterHoldsTheFilledFieldsOnly()
		{
			CheckForm form = NewCheckForm();
			form.comboBox5.Text = "Table";
			form.textBox4.Text = "18..27|36";
			form.textBox5.Text = "NAVW16.00";
			// Only the three filled fields appear, in the order Type, ID, Version List, joined by
			// commas inside one WHERE(...).
			Assert.Equal("WHERE(Type=FILTER(Table),ID=FILTER(18..27|36),Version List=FILTER(NAVW16.00))", form.GetFilter());
		}

		[Fact]
		public void CheckFormOkRefusesMissingFileAndEmptyClient()
		{
			CheckForm form = NewCheckForm();
			List<string> shown = new List<string>();
			DialogResult result = WhileShown(form, delegate
			{
				form.radioButton1.Checked = true;
				form.textBox1.Text = "missing.txt";
				// Wrapping the click in Dialogs.Answer closes the message box the OK handler
				// raises and records its text; the order of the two clicks fixes the order the
				// asserted texts must have.
				shown.AddRange(Dialogs.Answer(form.AcceptButton.PerformClick));
				form.radioButton2.Checked = true;
				form.comboBox2.Text = "";
				shown.AddRange(Dialogs.Answer(form.AcceptButton.PerformClick));
				form.comboBox2.Text = "CRONUS";
				form.AcceptButton.PerformClick();
			});
			Assert.Equal(new[] { "Please select an existing file.", "Please select a Microsoft Dynamics NAV Client." }, shown);
			Assert.Equal(DialogResult.OK, result);
		}

		[Fact]
		public void OptionsFormKeepsEditsOnOkOnly()
		{
			OptionsForm form = new OptionsForm(checker.OptionDataSet, checker);
			form.ReportingLanguage = "ENU";
			DataRow option = checker.OptionDataSet.Tables["Option"].Select("Name = 'CheckOverlap'")[0];
			// The same form instance is shown twice: Cancel must restore both the option row and
			// the language, then OK must keep them.
			WhileShown(form, delegate { option["Value"] = "No"; form.ReportingLanguage = "DEU"; form.CancelButton.PerformClick(); });
			Assert.Equal("Yes", option["Value"]);
			Assert.Equal("ENU", form.ReportingLanguage);
			WhileShown(form, delegate { option["Value"] = "No"; form.ReportingLanguage = "DEU"; form.AcceptButton.PerformClick(); });
			Assert.Equal("No", option["Value"]);
			Assert.Equal("DEU", form.ReportingLanguagecomboBox.Text);
		}

		[Fact]
		public void TranslationIsUsedAsReportingLanguage()
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", "DEU");
			try
			{
				ErrorLanguage form = new ErrorLanguage(checker.OptionDataSet, checker.ErrorListDataSet);
				WhileShown(form, delegate
				{
					// Controls are found by type and position (first ComboBox, first DataGridView)
					// and the button by its text, so reordering or renaming them on the form
					// breaks this test.
					form.Controls.OfType<ComboBox>().First().SelectedItem = "DEU";
					DataTable errors = (DataTable)form.Controls.OfType<DataGridView>().First().DataSource;
					errors.Select("ID = 'W001'")[0]["Text"] = "Steuerelemente ueberlappen.";
					form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
				});
				checker.SetResultLanguage("DEU");
				Assert.Equal("Steuerelemente ueberlappen.", checker.ErrorListDataSet.Tables["Error"].Select("ID = 'W001'")[0]["Text"]);
				// E001 was not edited, so it keeps its English text after switching to DEU.
				Assert.Equal("Caption is missing a language.", checker.ErrorListDataSet.Tables["Error"].Select("ID = 'E001'")[0]["Text"]);
			}
			finally
			{
				// The DEU folder is deleted whether or not the asserts pass.
				Directory.Delete(folder, true);
			}
		}

		private static T Field<T>(MainForm1 form, string name)
		{
			// GetField returns null if the private field is renamed, which turns into a
			// NullReferenceException here.
			return (T)typeof(MainForm1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		// Check Objects from the menu of the main window, the check dialog answered with the given source
		private static ToolStripStatusLabel CheckObjects(MainForm1 mainForm, Action<CheckForm> source)
		{
			ToolStripStatusLabel status = Field<ToolStripStatusLabel>(mainForm, "MessagePanel");
			mainForm.Show();
			// checkForm is read before the menu click, so this only works when the handler shows
			// that same instance.
			CheckForm checkForm = Field<CheckForm>(mainForm, "checkForm");
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Polling on Visible waits for the menu handler to show the dialog before filling
				// it in.
				if (!checkForm.Visible) return;
				timer.Stop();
				source(checkForm);
				checkForm.AcceptButton.PerformClick();
			};
			timer.Start();
			typeof(MainForm1).GetMethod("checkObjectsToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm, new object[] { null, EventArgs.Empty });
			// Pumps messages for up to 600 x 50 ms, about 30 seconds, until the status text starts
			// with "Results:"; on timeout the label is still returned and the caller's asserts
			// fail.
			for (int i = 0; i < 600 && !status.Text.StartsWith("Results:"); i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			return status;
		}

		private static string[] Rows(MainForm1 mainForm)
		{
			GridView view = Field<GridView>(mainForm, "gridView1");
			// Each row becomes its ObjectID display text, a space, then its Details text, in the
			// grid's current row order.
			return Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellDisplayText(r, view.Columns["ObjectID"]) + " " + view.GetRowCellDisplayText(r, view.Columns["Details"])).ToArray();
		}

		[Fact]
		public void CheckObjectsFromAFileShowsTheResults()
		{
			MainForm1 mainForm = new MainForm1();
			ToolStripStatusLabel status = null;
			Dialogs.Answer(() => status = CheckObjects(mainForm, delegate(CheckForm checkForm)
			{
				checkForm.radioButton1.Checked = true;
				checkForm.textBox1.Text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "checker_objects.txt");
			}));
			Assert.Equal(new[] { "2 Control 3 / Control 4", "1 Procedure Empty" }, Rows(mainForm));
			Assert.Equal("Results: 0 Errors, 1 Warnings, 1 Infos, 0 Known Issues, 2 Total", status.Text);
			mainForm.Close();
		}

		// Recheck Object from the grid's context menu after a check from a NAV client
		[Fact]
		public void RecheckShowsTheResultsOfTheSelectedObjectWhenDone()
		{
			// Points the client directory at the test data folder, so the client name entered in
			// the dialog resolves to checker_objects there.
			Environment.SetEnvironmentVariable("NAVCLIENT_DIR", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
			MainForm1 mainForm = new MainForm1();
			ToolStripStatusLabel status = null;
			Dialogs.Answer(delegate
			{
				status = CheckObjects(mainForm, delegate(CheckForm checkForm)
				{
					checkForm.radioButton2.Checked = true;
					checkForm.comboBox2.Text = "checker_objects";
				});
				typeof(MainForm1).GetMethod("toolStripMenuItemRecheck_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm, new object[] { null, EventArgs.Empty });
			}, DialogResult.Yes);
			Assert.Equal(new[] { "2 Control 3 / Control 4", "1 Procedure Empty" }, Rows(mainForm));
			Assert.Equal("Results: 0 Errors, 1 Warnings, 1 Infos, 0 Known Issues, 2 Total", status.Text);
			mainForm.Close();
		}
	}
}
