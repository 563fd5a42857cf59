/*
 * Tests the Checker against the test export checker_objects.txt. Each test changes options in the
 * checker's Option table, then Check runs a fresh import with the checker subscribed to each
 * imported object and returns the result rows of one Type. Since xUnit builds a new instance per
 * test, result and checker are never shared between tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garrino.Checking;
using Garrino.Logging;
using Garrino.NavImportManager;
using Garrino.Testing;
using Xunit;

namespace Garrino.Tests
{
	public class CheckerTests
	{
		private Log log = new Log(new TextBox(), new TextBox());
		private resultDS result = new resultDS();
		private Checker checker;

		public CheckerTests()
		{
			checker = new Checker(result, log);
			// The source language starts as ENU; the keyword test switches it to DEU.
			checker.SetSourceLanguage("ENU");
		}

		// the checker reads the objects of the test export, of the types its options name, as the import manager hands them on
		private DataRow[] Check(string type)
		{
			ImportManager importManager = new ImportManager(log);
			// The subscription passes every imported object to the checker, which adds its
			// findings to result.
			importManager.OnObjectImported += new DOnObjectImportedHandler(checker.OnObjectImported);
			Assert.True(checker.ReadKnowIssueFiles());
			// Clearing first keeps rows from an earlier Check in the same test out of the returned
			// set.
			result.Clear();
			// The import filter comes from the checker, so the ObjectTypes option decides which
			// object types are read at all.
			importManager.SetObjectTypeFilter((int)checker.GetNavObjectTypes());
			// Asserts that the import shows no message box.
			Assert.Empty(Dialogs.Answer(() => importManager.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "checker_objects.txt"), null)));
			// Check("") matches no Type, so callers use it when only the side effects of a run are
			// needed.
			return result.Tables["Result"].Select("Type = '" + type + "'");
		}

		private void SetOption(string name, string value)
		{
			checker.OptionDataSet.Tables["Option"].Select("Name = '" + name + "'")[0]["Value"] = value;
		}

		private static string[] Details(DataRow[] rows)
		{
			return rows.Select(r => r["ObjectID"] + " " + r["Details"]).ToArray();
		}

		[Fact]
		public void CaptionCheckFindsMissingLanguages()
		{
			SetOption("CaptionLanguages", "ENU,DEU");
			DataRow[] errors = Check("Error");
			Assert.Equal(new[] { "1 Object: DEU", "1 Field 2 Name: DEU", "2 Control 4: DEU" }, Details(errors));
			Assert.Equal("Translation", errors[1]["Area"]);
			// The Property rows of the second error are found through its ResultID and sorted, so
			// the order in which they were added does not matter.
			DataRow[] props = result.Tables["Property"].Select("ResultID = " + errors[1]["ResultID"]);
			Assert.Equal("CaptionML=ENU=Name|Element=Field 2 Name|Missing Language=DEU",
				string.Join("|", props.Select(p => p["Property"] + "=" + p["Value"]).OrderBy(s => s)));
		}

		[Fact]
		public void OverlapCheckSkipsTouchingControlsAndContainers()
		{
			Assert.Equal(new[] { "2 Control 3 / Control 4" }, Details(Check("Warning")));
			Assert.False(checker.SkipOverlapCheck());
		}

		[Fact]
		public void OverlapCheckIsSkippedAboveMaxOverlapControls()
		{
			// With the limit set to 3 the overlap check is skipped as a whole: no warning rows
			// appear, and SkipOverlapCheck reports true.
			SetOption("MaxOverlapControls", "3");
			Assert.Empty(Check("Warning"));
			Assert.True(checker.SkipOverlapCheck());
		}

		[Fact]
		public void EmptyLinesCheckFindsProceduresAndTriggers()
		{
			Assert.Equal(new[] { "1 Procedure Empty", "50000 Trigger OnRun" }, Details(Check("Info")));
		}

		[Theory]
		[InlineData(Checker.KnownIssue.None, "Warning")]
		[InlineData(Checker.KnownIssue.Skip, null)]
		[InlineData(Checker.KnownIssue.Mark, "Known Issue")]
		public void KnownIssuesAreSkippedOrMarked(Checker.KnownIssue behaviour, string type)
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KnownIssues");
			Directory.CreateDirectory(folder);
			// Lists W001 on Form 2 as a known issue; per case, None keeps the Warning, Skip drops
			// the row (SingleOrDefault gives null), and Mark changes its Type to "Known Issue".
			File.WriteAllText(Path.Combine(folder, "CheckerTest.xml"),
				"<KnownIssues><KnownIssue><ObjectType>Form</ObjectType><ObjectID>2</ObjectID><ID>W001</ID></KnownIssue></KnownIssues>");
			checker.SetKnownIssuesBehaviour(behaviour);
			checker.SetKnownIssueList(new[] { "CheckerTest" });
			Check("");
			Assert.Equal(type, result.Tables["Result"].Select("ID = 'W001'").Select(r => (string)r["Type"]).SingleOrDefault());

			checker.SetKnownIssueList(new[] { "Missing" });
			// With a list name that has no file, ReadKnowIssueFiles is expected to return true
			// only under None.
			Assert.Equal(behaviour == Checker.KnownIssue.None, checker.ReadKnowIssueFiles());
			File.Delete(Path.Combine(folder, "CheckerTest.xml"));
		}

		[Fact]
		public void ResultLanguageChangesText()
		{
			string languages = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
			Directory.CreateDirectory(Path.Combine(languages, "TST"));
			// TST is a copy of the ENU error list with one text replaced; the unknown code XXX
			// then falls back to ENU.
			File.WriteAllText(Path.Combine(languages, "TST", "errorlist.xml"),
				File.ReadAllText(Path.Combine(languages, "ENU", "errorlist.xml")).Replace("Controls overlap.", "Ueberlappung"));
			checker.SetResultLanguage("TST");
			Assert.Equal("TST", checker.ResultLanguage);
			Assert.Equal("Ueberlappung", Check("Warning")[0]["Text"]);

			checker.SetResultLanguage("XXX");
			Assert.Equal("ENU", checker.ResultLanguage);
			Assert.Equal("Controls overlap.", Check("Warning")[0]["Text"]);
			Directory.Delete(Path.Combine(languages, "TST"), true);
		}

		[Fact]
		public void YesNoKeywordsOfTheSourceLanguageAreCounted()
		{
			Check("");
			Assert.True(checker.YesNoKeywordCount > 0);
			checker.SetSourceLanguage("DEU");
			Check("");
			Assert.Equal(0, checker.YesNoKeywordCount);
		}

		[Fact]
		public void ResultFileRoundTrips()
		{
			Check("");
			string file = Path.GetTempFileName();
			result.WriteXml(file);
			resultDS loaded = new resultDS();
			loaded.ReadXml(file);
			File.Delete(file);
			Assert.Equal(result.Tables["Result"].Rows.Count, loaded.Tables["Result"].Rows.Count);
			Assert.Equal(result.Tables["Property"].Rows.Count, loaded.Tables["Property"].Rows.Count);
			// ItemArray compares every column value of the second row, so both the values and
			// their types must survive the XML round trip.
			Assert.Equal(result.Tables["Result"].Rows[1].ItemArray, loaded.Tables["Result"].Rows[1].ItemArray);
		}

		[Fact]
		public void OnlyTheChosenTypesAreCheckedAndBreakByUserStopsTheRun()
		{
			SetOption("ObjectTypes", "Form, Codeunit");
			checker.BreakByUser = true;
			Check("");
			// With BreakByUser set before the run, the log shows one form and no table or codeunit
			// counted.
			Assert.Equal(new[] { 0, 1, 0 }, new[] { log.TableCount, log.FormCount, log.CodeunitCount });
		}
	}
}
