/*
 * Drives ImportTestForm without showing it: reflection reads its private fields and invokes its
 * private click handlers. The form's own ImportManager counts the shared test export first, as
 * LoadObject needs; the combo box text then names the object and the handler loads it into the
 * grids and the text box dump.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Garrino.NavImportManager;
using Garrino.Testing;
using Xunit;

namespace Garrino.Tests
{
    public class ImportTestFormTests
    {
        static object Field(ImportTestForm form, string name)
        {
            // GetField returns null for a name the form lacks, so a renamed field turns into a
            // NullReferenceException here.
            return typeof(ImportTestForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Click(ImportTestForm form, string handler)
        {
            // Handlers are called with a null sender and empty EventArgs.
            typeof(ImportTestForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        static int Rows(ImportTestForm form, string grid)
        {
            // The row count comes from the grid's main view, cast to GridView.
            return ((GridView)((GridControl)Field(form, grid)).MainView).RowCount;
        }

        // the export read as "Set Importfile" does, then a Load for the object chosen
        static ImportTestForm Load(string obj, string handler)
        {
            ImportTestForm form = new ImportTestForm();
            ((ImportManager)Field(form, "globalim")).GetObjectCount(ImportManagerTests.Export);
            ((ComboBox)Field(form, "objnoCB")).Text = obj;
            Click(form, handler);
            return form;
        }

        [Fact]
        public void LoadTableShowsTheTableOfTheImportfile()
        {
            using (ImportTestForm form = Load("Table 18 Customer", "LoadTablebtn_Click"))
            {
                // Three fields and two keys, the same counts ImportManagerTests loads for Table
                // 18.
                Assert.Equal(3, Rows(form, "fieldGrid"));
                Assert.Equal(2, Rows(form, "keyGrid"));
                string dump = ((TextBox)Field(form, "txtBox")).Text;
                Assert.Contains("Version List=NAVW16.00", dump);
                Assert.Contains("GetfieldbyID(3)=Blocked", dump);
            }
        }

        [Fact]
        public void LoadOfAnObjectNotInTheFileSaysSo()
        {
            using (ImportTestForm form = Load("Form 99 Missing", "Loadformbtn_Click"))
                Assert.Contains("Nicht vorhanden", ((TextBox)Field(form, "txtBox")).Text);
        }
    }
}
