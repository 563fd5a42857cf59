/*
 * Reads the test export data/objects.txt with ImportManager and checks the per-type object counts
 * and what loading each object type yields: fields, keys, controls with geometry, data items,
 * request forms, XMLport elements, menu nodes, triggers, procedures and their code lines.
 * LoadObject finds objects only after GetObjectCount has read the file, so the Load helper always
 * counts first on a fresh manager. Run instead imports the whole file through Start and records
 * each object reported by the manager's events. The last tests cover demo mode, a malformed object
 * header and an ID missing from the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garrino.NavImportManager;
using Xunit;

namespace Garrino.Tests
{
    public class ImportManagerTests
    {
        /// <summary>
        /// ImportTestFormTests uses the same export path, resolved against the test host's base
        /// directory.
        /// </summary>
        public static readonly string Export = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "objects.txt");

        /// <summary>
        /// Returns the loaded object, or null when the file holds no object of that type and ID, as
        /// the last test shows.
        /// </summary>
        static NavObject Load(NavObjectType type, int id)
        {
            ImportManager im = new ImportManager(null);
            im.GetObjectCount(Export);
            return im.LoadObject(type, id);
        }

        [Fact]
        public void GetObjectCountCountsAndListsObjectsByType()
        {
            ImportManager im = new ImportManager(null);
            // The file holds eight objects, one of each type; the array order matches the counters
            // Table, Form, Report, Dataport, Codeunit, XMLport, MenuSuite and Page.
            Assert.Equal(8, im.GetObjectCount(Export));
            ObjectCountInfo info = im.ObjectInformation;
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1 }, new[] { info.Tablecount, info.Formcount, info.Reportcount, info.Dataportcount, info.Codeunitcount, info.Xmlportcount, info.Menusuitecount, info.Pagecount });
            string text = ((ObjectHeaderInfo)info.Objects[1]).AsText();
            Assert.Equal("Table 18 Customer", text);
            // GetIDFromString takes the number back out of the "Type ID Name" text, here 18.
            Assert.Equal(18, ObjectHeaderInfo.GetIDFromString(text));
            // a copy keeps its list when the next file is counted
            ObjectCountInfo copy = (ObjectCountInfo)info.Clone();
            // Counting a second file with the same manager leaves the cloned list at its eight
            // entries.
            im.GetObjectCount(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "checker_objects.txt"));
            Assert.Equal(8, copy.Objects.Count);
        }

        [Fact]
        public void TableImportsFieldsKeysVariablesProceduresAndTriggers()
        {
            NavTable table = (NavTable)Load(NavObjectType.Table, 18);
            string caption = "";
            // GetMLPropertyValue fills the ref string and returns true when the property has a
            // value for the given language code.
            Assert.True(table.GetMLPropertyValue("CaptionML", "DEU", ref caption));
            Assert.Equal("Debitor", caption);
            ArrayList fields = table.GetFields(TableFieldType.ALL);
            Assert.Equal(new[] { "No.", "Name", "Blocked" }, fields.Cast<NavTableField>().Select(f => f.Name));
            Assert.True(table.GetFieldByName("No.").GetMLPropertyValue("CaptionML", "ENU", ref caption));
            Assert.Equal("No.", caption);
            Assert.Equal(2, table.GetKeys().Count);
            Assert.NotNull(table.GetGlobalVariable("Text000"));
            Assert.Single(table.GetGlobalVariables(VariableDataType.TextConst));
            // Index 0 of the global procedures is CheckName, whose parameter, return value, local
            // variable and two code lines are checked below.
            NavFunction proc = (NavFunction)table.GetGlobalFunctions(NavObjectFunctionType.Global)[0];
            Assert.Equal("CheckName", proc.Name);
            Assert.Equal("NewName", ((NavVariable)proc.Parameter[0]).Name);
            Assert.Equal("Result", proc.ReturnParameter.Name);
            Assert.Equal("Len", ((NavVariable)proc.Locals[0]).Name);
            Assert.Equal(2, proc.CALCode.CodeLines.Count);
            NavFunction validate = (NavFunction)table.GetFieldTrigger()[0];
            Assert.Equal(2, validate.FieldID);
            // The trigger's code has blank lines at its start or end, which the importer records
            // in this flag.
            Assert.True(validate.EmptyLinesAtBeginningAndOrEnd);
        }

        [Fact]
        public void FormImportsControlsWithGeometryPropertiesAndMenuItems()
        {
            NavForm form = (NavForm)Load(NavObjectType.Form, 21);
            Assert.Equal(5, form.GetControls(FormControlType.ALL).Count);
            NavControl label = form.GetControlByID(3);
            Assert.Equal(FormControlType.Label, label.Type);
            // X, Y, Width and Height come from the control's definition as plain integers.
            Assert.Equal(new[] { 440, 990, 3300, 440 }, new[] { label.X, label.Y, label.Width, label.Height });
            string parent = "";
            Assert.True(label.GetPropertyValue("ParentControl", ref parent));
            Assert.Equal("2", parent);
            NavControl menuItem = (NavControl)form.GetControls(FormControlType.MenuItem)[0];
            // The menu item's parent is found as control 5 while the label's ParentControl is read
            // as the string "2".
            Assert.Equal(5, form.GetParentControlID(menuItem));
        }

        [Fact]
        public void ReportImportsDataItemsSectionControlsAndRequestForm()
        {
            NavReport report = (NavReport)Load(NavObjectType.Report, 101);
            Assert.Single(report.GetDataItems());
            List<NavControl> controls = report.GetControls(FormControlType.ALL).Cast<NavControl>().ToList();
            Assert.Equal(3, controls.Count(c => c.DataItem == 1));
            // Three controls belong to data item 1, and two of these lie in section 1, so section
            // numbers are kept per data item.
            Assert.Equal(2, controls.Count(c => c.DataItem == 1 && c.Section == 1));
            Assert.Equal(2, report.RequestForm.GetControls(FormControlType.ALL).Count);
            Assert.Equal(FormControlType.CheckBox, report.RequestForm.GetControlByID(1).Type);
            NavFunction onValidate = (NavFunction)report.GetTrigger()[0];
            // The first trigger belongs to request form control 1 and has DataItem 0, i.e. it is
            // not tied to a data item.
            Assert.Equal(new[] { 1, 0 }, new[] { onValidate.ControlID, onValidate.DataItem });
        }

        [Fact]
        public void DataportImportsDataItemFieldsAndRequestForm()
        {
            NavDataport dataport = (NavDataport)Load(NavObjectType.Dataport, 50002);
            NavDataItem item = (NavDataItem)dataport.GetDataItems()[0];
            Assert.Equal(2, item.GetDataItemFields().Count);
            Assert.Single(dataport.RequestForm.GetControls(FormControlType.ALL));
            Assert.Equal(0, ((NavFunction)dataport.GetTrigger()[0]).DataItem);
        }

        [Fact]
        public void CodeunitImportsOnRunTriggerAndProcedures()
        {
            NavObject codeunit = Load(NavObjectType.Codeunit, 50000);
            NavFunction onRun = (NavFunction)codeunit.GetTrigger()[0];
            Assert.Equal("OnRun", onRun.Name);
            NavFunction add = (NavFunction)codeunit.GetGlobalFunctions(NavObjectFunctionType.Global)[0];
            Assert.Equal(new[] { "a", "b" }, add.Parameter.Cast<NavVariable>().Select(v => v.Name));
            // a brace in a line comment does not end the procedure
            Assert.Equal(2, add.CALCode.CodeLines.Count);
        }

        [Fact]
        public void XMLportImportsElementsAndEvents()
        {
            NavXMLport xmlport = (NavXMLport)Load(NavObjectType.XMLport, 50003);
            Assert.Equal(3, xmlport.GetElements(ElementTagType.ALL).Count);
            Assert.Single(xmlport.GetElements(ElementTagType.Attribute));
            // XMLport triggers are named after their element followed by "::" and the event.
            Assert.Equal("Export::OnAfterGetRecord", ((NavFunction)xmlport.GetTrigger()[0]).Name);
        }

        [Fact]
        public void MenuSuiteImportsNodesAndSkipsDuplicateGuid()
        {
            NavMenuSuite menu = (NavMenuSuite)Load(NavObjectType.MenuSuite, 1010);
            ArrayList items = menu.GetItems(MenuSuiteItemType.MenuItem);
            // The suite yields a single MenuItem node, named Customers.
            Assert.Single(items);
            string name = "";
            Assert.True(((NavMenuSuiteItem)items[0]).GetPropertyValue("Name", ref name));
            Assert.Equal("Customers", name);
        }

        [Fact]
        public void PageImportsControlsAndActions()
        {
            NavPage page = (NavPage)Load(NavObjectType.Page, 22);
            Assert.Equal(2, page.GetControls(FormControlType.Field).Count);
            Assert.Single(page.GetActions(ActionType.Action));
        }

        /// <summary>
        /// Counts OnObjectCount events and collects "Type ID" for each OnObjectImported event, then
        /// asserts both totals match, so each counted object was also imported; Start must return
        /// true for the run to pass.
        /// </summary>
        static List<string> Run(ImportManager im)
        {
            List<string> imported = new List<string>();
            int counted = 0;
            im.OnObjectCount += delegate { counted++; };
            // The handler leaves doBreak unchanged.
            im.OnObjectImported += delegate(object s, NavObject o, int no, ref bool doBreak) { imported.Add(o.Type + " " + o.ID); };
            Assert.True(im.Start(Export, null));
            Assert.Equal(imported.Count, counted);
            return imported;
        }

        [Fact]
        public void DemoModeImportsTwoObjectsBelowID50000()
        {
            ImportManager im = new ImportManager(null);
            im.DemoMode = true;
            // With DemoMode set, only Table 18 and Form 21 come through, in file order.
            Assert.Equal(new[] { "Table 18", "Form 21" }, Run(im));
        }

        [Fact]
        public void MalformedObjectLineAndMissingObjectFail()
        {
            string file = Path.GetTempFileName();
            // An X stands where the object number belongs, so Start returns false and shows the
            // "Error reading Objectdefinition." message.
            File.WriteAllText(file, "OBJECT Table X Customer\r\n{\r\n}\r\n");
            ImportManager im = new ImportManager(null);
            bool started = true;
            List<string> shown = Dialogs.Answer(() => started = im.Start(file, null));
            Assert.False(started);
            Assert.Contains(shown, s => s.StartsWith("Error reading Objectdefinition."));
            Assert.Null(Load(NavObjectType.Table, 99));
            File.Delete(file);
        }
    }
}
