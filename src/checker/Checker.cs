/*
 * Checks objects as they arrive from an import and writes each finding as a row in a result
 * DataSet that the caller supplies. The constructor loads Options.xml and the ENU error list.
 * ReadKnowIssueFiles reads only the behaviour and version list set before it is called, and
 * AddResult consults only what that call loaded. OnObjectImported is the handler for each object:
 * it counts the object in the Log, tallies yes/no keyword uses and runs whichever caption, overlap
 * and empty-line checks the Option table switches on. Every check reports through AddResult, which
 * takes type, area and text from the error list and adds Property rows linked by ResultID.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using Garrino.NavImportManager;
using Garrino.Logging;

namespace Garrino.Checking
{
	public class Checker
	{
		/// <summary>
		/// None ignores known-issue files, Skip drops a matching finding, and Mark keeps it with
		/// the type "Known Issue" (see AddResult).
		/// </summary>
		public enum KnownIssue { None, Skip, Mark }

		// the data files lie beside the executable
		private static string appPath = AppDomain.CurrentDomain.BaseDirectory;
		/// <summary>
		/// Must hold a Result table with the columns AddResult writes plus ResultID, and a Property
		/// table whose first three columns take ResultID, name and value.
		/// </summary>
		private DataSet resultDataSet;
		private Log log;
		private DataSet optionDataSet = new DataSet();
		private DataSet errorListDataSet;
		private DataSet knownIssueDataSet = new DataSet();
		private string resultLanguage;
		private string yesKeyword = "Yes";
		private string noKeyword = "No";
		/// <summary>
		/// Sum of TestYesNoPropertyValues over every object imported since the last
		/// SetSourceLanguage.
		/// </summary>
		private int yesNoKeywordCount;
		/// <summary>
		/// Set once any object has more controls than MaxOverlapControls; cleared only by
		/// SetSourceLanguage.
		/// </summary>
		private bool skipOverlapCheck;
		private KnownIssue knownIssueBehaviour = KnownIssue.None;
		/// <summary>
		/// Version names; each is read from KnownIssues/&lt;version&gt;.xml beside the executable.
		/// </summary>
		private Array knownIssueList;

		/// <summary>
		/// Copied into doBreak after each object is checked; volatile so a write from another
		/// thread is seen on the next read.
		/// </summary>
		public volatile bool BreakByUser;

		public Checker(DataSet result, Log log)
		{
			resultDataSet = result;
			this.log = log;
			// ReadXml throws if Options.xml is missing, so the checker cannot be built without it.
			optionDataSet.ReadXml(Path.Combine(appPath, "Options.xml"));
			// Loads an error list now, so AddResult has one even if no language is ever chosen.
			SetResultLanguage("ENU");
		}

		public DataSet OptionDataSet
		{
			get { return optionDataSet; }
		}

		public DataSet ErrorListDataSet
		{
			get { return errorListDataSet; }
		}

		public string ResultLanguage
		{
			get { return resultLanguage; }
		}

		public int YesNoKeywordCount
		{
			get { return yesNoKeywordCount; }
		}

		public void SaveOptions()
		{
			optionDataSet.WriteXml(Path.Combine(appPath, "Options.xml"));
		}

		public ArrayList GetOptionsAsString()
		{
			ArrayList lines = new ArrayList();
			foreach (DataRow row in optionDataSet.Tables["Option"].Rows)
				lines.Add(row["Name"] + ": " + row["Value"]);
			return lines;
		}

		private string GetOption(string name)
		{
			// Takes the first Option row with that Name; with no such row the [0] index throws
			// IndexOutOfRangeException.
			return (string)optionDataSet.Tables["Option"].Select("Name = '" + name + "'")[0]["Value"];
		}

		public NavObjectType GetNavObjectTypes()
		{
			// Enum.Parse throws ArgumentException if the stored text names no NavObjectType
			// member.
			return (NavObjectType)Enum.Parse(typeof(NavObjectType), GetOption("ObjectTypes"));
		}

		private static string LanguagePath(string code)
		{
			return Path.Combine(Path.Combine(appPath, "Languages"), code);
		}

		public void SetResultLanguage(string code)
		{
			// Only the folder is checked. Example: "DEU" with no Languages/DEU folder loads ENU,
			// and ResultLanguage becomes "ENU".
			if (!Directory.Exists(LanguagePath(code)))
				code = "ENU";
			resultLanguage = code;
			ReadErrorFileForExport(ref errorListDataSet, code);
		}

		public void ReadErrorFileForExport(ref DataSet errorList, string code)
		{
			if (!Directory.Exists(LanguagePath(code)))
				code = "ENU";
			// The caller's reference is replaced before reading, so if errorlist.xml is missing or
			// unreadable it already points at the new, empty DataSet when ReadXml throws.
			errorList = new DataSet();
			errorList.ReadXml(Path.Combine(LanguagePath(code), "errorlist.xml"));
		}

		// a new check run starts with the language of its source
		public void SetSourceLanguage(string code)
		{
			DataRow[] rows = optionDataSet.Tables["Language"].Select("Code = '" + code + "'");
			// An unknown code keeps the previous keywords, which start as "Yes" and "No".
			if (rows.Length > 0)
			{
				yesKeyword = (string)rows[0]["Yes"];
				noKeyword = (string)rows[0]["No"];
			}
			// Both tallies belong to one run, so they restart here.
			yesNoKeywordCount = 0;
			skipOverlapCheck = false;
		}

		public void SetKnownIssuesBehaviour(KnownIssue behaviour)
		{
			knownIssueBehaviour = behaviour;
		}

		public void SetKnownIssueList(Array versions)
		{
			knownIssueList = versions;
		}

		public void ClearKnownIssueList()
		{
			knownIssueList = null;
		}

		public bool ReadKnowIssueFiles()
		{
			// Reset first, so with None or no list AddResult finds no KnownIssue table and reports
			// every finding normally.
			knownIssueDataSet = new DataSet();
			if (knownIssueBehaviour == KnownIssue.None || knownIssueList == null)
				return true;
			try
			{
				// Each file is merged into the same DataSet; if one fails the result is false, and
				// the files read before it stay loaded.
				foreach (string version in knownIssueList)
					knownIssueDataSet.ReadXml(Path.Combine(Path.Combine(appPath, "KnownIssues"), version + ".xml"));
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		public bool SkipOverlapCheck()
		{
			return skipOverlapCheck;
		}

		public void OnStillAwake(object sender, bool doStop)
		{
			// Only writes a heartbeat line; doStop is not used.
			log.AddSingleLine("Importing... " + DateTime.Now.ToLongTimeString());
		}

		public void OnObjectImported(object sender, NavObject obj, int no, ref bool doBreak)
		{
			// Types without a case here are not counted.
			switch (obj.Type)
			{
				case NavObjectType.Table: log.TableCount++; break;
				case NavObjectType.Form: log.FormCount++; break;
				case NavObjectType.Report: log.ReportCount++; break;
				case NavObjectType.Dataport: log.DataportCount++; break;
				case NavObjectType.Codeunit: log.CodeunitCount++; break;
				case NavObjectType.XMLport: log.XmlportCount++; break;
				case NavObjectType.MenuSuite: log.MenusuiteCount++; break;
				case NavObjectType.Page: log.PageCount++; break;
			}
			// Runs for every object before the checks, whether or not any check is enabled.
			yesNoKeywordCount += obj.TestYesNoPropertyValues(yesKeyword, noKeyword);

			// Options are read again for each object and must be exactly "Yes"; any other value
			// turns the check off.
			if (GetOption("CheckCaptions") == "Yes")
				CheckCaptions(obj);
			if (GetOption("CheckOverlap") == "Yes")
				CheckOverlap(obj);
			if (GetOption("CheckEmptyLines") == "Yes")
				CheckEmptyLines(obj);

			// Set after the checks, so the current object is always fully checked before a stop.
			doBreak = BreakByUser;
		}

		/// <summary>
		/// The object's own caption is checked for every type except codeunits, and a table's
		/// fields are checked too. A control is checked only when it has a CaptionML property. The
		/// value variable carries the caption written into the result row.
		/// </summary>
		private void CheckCaptions(NavObject obj)
		{
			string value = "";
			if (obj.Type != NavObjectType.Codeunit)
			{
				obj.GetPropertyValue("CaptionML", ref value);
				foreach (string lang in MissingLanguages(obj.GetMLPropertyValue))
					AddCaptionResult(obj, "Object", value, lang);
			}
			if (obj is NavTable)
			{
				foreach (NavTableField field in ((NavTable)obj).GetFields(TableFieldType.ALL))
				{
					field.GetPropertyValue("CaptionML", ref value);
					foreach (string lang in MissingLanguages(field.GetMLPropertyValue))
						AddCaptionResult(obj, "Field " + field.ID + " " + field.Name, value, lang);
				}
			}
			foreach (NavControl control in GetFormControls(obj))
			{
				if (control.GetPropertyValue("CaptionML", ref value))
				{
					foreach (string lang in MissingLanguages(control.GetMLPropertyValue))
						AddCaptionResult(obj, "Control " + control.ID, value, lang);
				}
			}
		}

		/// <summary>
		/// Matches the GetMLPropertyValue methods of objects, fields and controls, so
		/// MissingLanguages can test any of them.
		/// </summary>
		private delegate bool MLPropertyValue(string name, string langCode, ref string value);

		private ArrayList MissingLanguages(MLPropertyValue getValue)
		{
			// Example: CaptionLanguages "ENU, DEU" with only an ENU caption gives ["DEU"]; entries
			// are trimmed before lookup and before being reported.
			ArrayList missing = new ArrayList();
			string value = "";
			foreach (string lang in GetOption("CaptionLanguages").Split(','))
			{
				if (!getValue("CaptionML", lang.Trim(), ref value))
					missing.Add(lang.Trim());
			}
			return missing;
		}

		private void AddCaptionResult(NavObject obj, string element, string caption, string lang)
		{
			// Adds three Property rows: Element, CaptionML and Missing Language.
			AddResult(obj, "E001", element + ": " + lang, "Element", element, "CaptionML", caption, "Missing Language", lang);
		}

		// the controls of a form or page, or of the request form of a report or dataport
		private ArrayList GetFormControls(NavObject obj)
		{
			// Reports and dataports give the controls of their request form, other control
			// containers give their own, and anything else gives an empty list.
			if (obj is NavReport)
				return ((NavReport)obj).RequestForm.GetControls(FormControlType.ALL);
			if (obj is NavDataport)
				return ((NavDataport)obj).RequestForm.GetControls(FormControlType.ALL);
			if (obj is NavControlContainer)
				return ((NavControlContainer)obj).GetControls(FormControlType.ALL);
			return new ArrayList();
		}

		/// <summary>
		/// Reports also add their body controls to the request form controls.
		/// </summary>
		private void CheckOverlap(NavObject obj)
		{
			ArrayList controls = GetFormControls(obj);
			if (obj is NavReport)
				controls.AddRange(((NavReport)obj).GetControls(FormControlType.ALL));
			// Above the limit the object is not checked at all and the run is flagged. The pair
			// loop costs n(n-1)/2 tests; for example, 100 controls give 4950 pairs.
			if (controls.Count > Convert.ToInt32(GetOption("MaxOverlapControls")))
			{
				skipOverlapCheck = true;
				return;
			}
			// Each pair is tested once, with a before b in list order.
			for (int i = 0; i < controls.Count; i++)
			{
				NavControl a = (NavControl)controls[i];
				for (int j = i + 1; j < controls.Count; j++)
				{
					NavControl b = (NavControl)controls[j];
					// Container controls are skipped, and only controls in the same request form,
					// data item and section are compared.
					if (IsContainer(a) || IsContainer(b) || a.InRequestForm != b.InRequestForm || a.DataItem != b.DataItem || a.Section != b.Section)
						continue;
					// Rectangles must overlap with positive area. Example: a at X 0 with width 100
					// and b at X 100 only touch, since 100 >= 0 + 100, so the pair is skipped.
					if (a.X >= b.X + b.Width || b.X >= a.X + a.Width || a.Y >= b.Y + b.Height || b.Y >= a.Y + a.Height)
						continue;
					// string != compares values, so both controls must have the same ParentControl
					// and InPage texts.
					if (PropertyValue(a, "ParentControl") != PropertyValue(b, "ParentControl") || PropertyValue(a, "InPage") != PropertyValue(b, "InPage"))
						continue;
					AddResult(obj, "W001", "Control " + a.ID + " / Control " + b.ID, "Control", a.ID.ToString(), "Overlapping Control", b.ID.ToString());
				}
			}
		}

		private static bool IsContainer(NavControl control)
		{
			return control.Type == FormControlType.TabControl || control.Type == FormControlType.Frame
				|| control.Type == FormControlType.TableBox || control.Type == FormControlType.MatrixBox;
		}

		private static string PropertyValue(NavControl control, string name)
		{
			// Returns whatever GetPropertyValue leaves in value, starting from an empty string;
			// its success flag is ignored.
			string value = "";
			control.GetPropertyValue(name, ref value);
			return value;
		}

		private void CheckEmptyLines(NavObject obj)
		{
			ArrayList functions = obj.GetGlobalFunctions(NavObjectFunctionType.ALL);
			// Triggers are checked along with the global functions; each flagged one is labelled
			// Trigger or Procedure in Details.
			functions.AddRange(obj.GetTrigger());
			foreach (NavFunction function in functions)
			{
				if (function.EmptyLinesAtBeginningAndOrEnd)
					AddResult(obj, "I001", (function.Type == NavObjectFunctionType.Trigger ? "Trigger " : "Procedure ") + function.Name, "Function", function.Name);
			}
		}

		// properties: pairs of name and value for the result's Property rows
		private void AddResult(NavObject obj, string id, string details, params string[] properties)
		{
			// The check ID must exist in the current error list, or [0] throws. The properties
			// must come in name/value pairs, since an odd count makes properties[i + 1] throw.
			DataRow error = errorListDataSet.Tables["Error"].Select("ID = '" + id + "'")[0];
			string type = (string)error["Type"];
			// Known issues match on object type name, object ID and check ID. Skip returns before
			// any row is written, while Mark only replaces the type.
			if (knownIssueBehaviour != KnownIssue.None && knownIssueDataSet.Tables.Contains("KnownIssue")
				&& knownIssueDataSet.Tables["KnownIssue"].Select("ObjectType = '" + obj.Type + "' AND ObjectID = '" + obj.ID + "' AND ID = '" + id + "'").Length > 0)
			{
				if (knownIssueBehaviour == KnownIssue.Skip)
					return;
				type = "Known Issue";
			}

			DataTable result = resultDataSet.Tables["Result"];
			DataRow row = result.NewRow();
			row["Type"] = type;
			row["ID"] = id;
			row["Area"] = error["Area"];
			row["Text"] = error["Text"];
			row["Details"] = details;
			row["ObjectType"] = obj.Type.ToString();
			row["ObjectID"] = obj.ID;
			row["ObjectName"] = obj.Name;
			// ResultID is read after the row is added, so each Property row links to the ID the
			// Result table gave that row.
			result.Rows.Add(row);
			for (int i = 0; i < properties.Length; i += 2)
				resultDataSet.Tables["Property"].Rows.Add(row["ResultID"], properties[i], properties[i + 1]);
		}
	}
}
