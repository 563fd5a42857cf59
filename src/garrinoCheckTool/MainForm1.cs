/*
 * Main window of an object-checking tool. It keeps window, check and export choices in application
 * settings, runs an import-and-check over a source file or over objects fetched from a client, and
 * shows the results in a grid with a property detail grid below it. A check passes from the check
 * dialog into a BackgroundWorker that runs the import manager, which hands each imported object to
 * the checker; the checker fills the shared result data set, and ShowResults then binds it,
 * restores grouping and reports counts. The volatile fillInProgress flag covers the time from
 * opening the check dialog to the end of ShowResults, and while it is set the window cannot close
 * and the details are not refreshed. InitializeObjects creates the checker, log, import manager
 * and child dialogs, so it must run before anything uses them; results can also be saved to and
 * reloaded from XML.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using Garrino.NavImportManager;
using Garrino.Checking;
using Garrino.Logging;
using Garrino.Exporting;
using Garrino.Registration;
using Garrino.Testing.Properties;

namespace Garrino.Testing
{
	/// <summary>
	/// Holds one checker, log, exporter and import manager for its lifetime and hands the checker's
	/// option data set to the options, check and export dialogs.
	/// </summary>
	public class MainForm1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Win32 LoadLibrary, used once in InitializeObjects to load the wrapper DLL by full path;
		/// a zero handle means the load failed.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr LoadLibrary ( string lpFileName );
		/// <summary>
		/// Only a file name; the help path is built by joining it to the executable's directory, in
		/// InitializeObjects and in both help menu handlers.
		/// </summary>
		public static string HELPFILENAME = "garrino Check Tool.chm";
		public static string CAPTION = "garrino Check Tool for Microsoft Dynamics NAV";
		private DateTime BetaDateTime = new DateTime(2006, 02, 28, 23, 59, 59);
		/// <summary>
		/// Opened with the default handler through Process.Start, both by the order menu item and
		/// by Buy.
		/// </summary>
		public const string ORDERPRODUCT = "http://www.vendor.example/softwareSolutions/order.aspx";
		private const string PRODUCTHOMEPAGE ="http://www.vendor.example/SoftwareSolutions/CheckToolDE.aspx";
		/// <summary>
		/// Flag values cast from raw integers. The first is OR'd onto the detail grid's Property
		/// column and the second onto the other detail and result columns; the third is assigned
		/// outright to the added Image column.
		/// </summary>
		private const ColumnOptions propertyColumnOptions = (ColumnOptions)512;
		private const ColumnOptions resultColumnOptions = (ColumnOptions)32;
		private const ColumnOptions imageColumnOptions = (ColumnOptions)64;
		/// <summary>
		/// Created only when the import manager is in demo mode at load. Move and Resize keep it
		/// positioned, and Register closes it once registration succeeds.
		/// </summary>
		private DemoModeForm demoModeForm;
		/// <summary>
		/// Shared with the checker, which fills its Result and Property tables. The result grid
		/// binds to Result, and the detail grid looks up Property rows by ResultID.
		/// </summary>
		private resultDS resultDataSet;
		/// <summary>
		/// Rebuilt on every UpdateDetailsGrid call as a single Props table of Property/Value rows.
		/// </summary>
		private System.Data.DataSet propertyDataSet;
		private Checker checker;
		private Log log;
		private Export export;
		private ImportManager importManager;
		private OptionsForm optionsForm;
		private ExportForm exportForm;
		private CheckForm checkForm;
		private Register register;
		/// <summary>
		/// Set before the check dialog opens and cleared at the end of ShowResults or on any early
		/// return from StartImportAndCheck. While it is set, FormClosing cancels and
		/// UpdateDetailsGrid does nothing.
		/// </summary>
		private volatile bool fillInProgress = false;
		/// <summary>
		/// Last row and column that asked for an editor: prevRow and prevColumn for the result
		/// grid, prevRow2 and prevColumn2 for the detail grid. The values -1 and null mean no
		/// request yet.
		/// </summary>
		private int prevRow = -1;
		private int prevRow2 = -1;
		/// <summary>
		/// Loaded from embedded resources in MainForm1_Load and drawn in the Image column according
		/// to each result's Type.
		/// </summary>
		private Bitmap errorBitmap;
		private Bitmap warningBitmap;
		private Bitmap infoBitmap;
		private Bitmap knownissueBitmap;
		/// <summary>
		/// Replaced by a new worker on every check or recheck, so the Stop button cancels the
		/// instance that was started last.
		/// </summary>
		private BackgroundWorker backgroundWorker1;
		/// <summary>
		/// The single filter used by both the save and load dialogs for XML result files.
		/// </summary>
		private string[] loadsaveFormatStrings = {"iCT Result File(*.iCT)|*.iCT"};
		/// <summary>
		/// Temporary file that receives objects exported from the client in direct-access mode.
		/// ShowResults deletes it, and so do the failure paths that return before the worker
		/// starts.
		/// </summary>
		private String strTempFile;
		/// <summary>
		/// Set when a full check starts; ShowResults measures the reported duration from it.
		/// </summary>
		private DateTime startTime;
		/// <summary>
		/// True after a result file is loaded from disk and false after a check. While true, the
		/// timer disables export and the context menu disables recheck.
		/// </summary>
		private bool resultFileLoaded;
		private GridColumn prevColumn = null;
		private GridColumn prevColumn2 = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolBar1;
		private System.Windows.Forms.MenuStrip menuBar1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ToolStripMenuItem checkObjectsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reportingLanguageTranslationsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchHelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpIndexToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem requestRegistrationKeyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importRegistrationKeyToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem productHomepageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem orderProductToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private CustomGridControl gridControl1;
		private CustomGridControl.View gridView1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lblDetails;
		private CustomGridControl gridControl2;
		private CustomGridControl.View gridView2;
		private System.Windows.Forms.StatusStrip statusBar1;
		private System.Windows.Forms.ToolStripStatusLabel MessagePanel;
		private System.Windows.Forms.ToolStripStatusLabel OptionPanel;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.ContextMenuStrip contextMenu1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRecheck;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripButton toolStripButtonImportTest;
		private ToolStripProgressBar ProgressPanel;
		private ToolStripDropDownButton toolStripDropDownButton1;
		private ToolStripProgressBar ProgressPanelMarquee;
		private ToolStripMenuItem loadResultsToolStripMenuItem;
		private ToolStripMenuItem saveResultsToolStripMenuItem;
		private TextBox textBox2;

		public MainForm1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Methods

		/// <summary>
		/// Order matters here. InitializeObjects creates the checker, dialogs and import manager
		/// used below, and it sets an 800x600 size that the saved bounds or the maximized state
		/// then override.
		/// </summary>
		private void MainForm1_Load(object sender, System.EventArgs e)
		{
			InitializeObjects();
			resultFileLoaded = false;

			// All four stored bounds at -1 is the marker FormClosing writes for a maximized
			// window; any other values restore the exact position and size.
			if ((Settings.Default.X == -1) && (Settings.Default.Y == -1) && (Settings.Default.W == -1) && (Settings.Default.H == -1))
			{
				this.WindowState = FormWindowState.Maximized;
			}
			else
			{
				this.Left = Settings.Default.X;
				this.Top = Settings.Default.Y;
				this.Width = Settings.Default.W;
				this.Height = Settings.Default.H;
			}

			optionsForm.ReportingLanguage = Settings.Default.ReportingLanguage;
			optionsForm.StoreGroupHeader = Settings.Default.StoreGroupHeader;
			optionsForm.ExportLanguage = Settings.Default.ExportLanguage;

			// panel3 is the bottom-docked details panel, so its height fixes the splitter
			// position.
			panel3.Height = Settings.Default.SplitterSize;

			exportForm.File = Settings.Default.ExportFile;
			exportForm.ReportingLanguage = Settings.Default.ExportReportingLanguage;
			exportForm.Format = Settings.Default.ExportFormat;

			// CheckSource true selects the file source (radioButton1); false selects direct access
			// (radioButton2).
			if (Settings.Default.CheckSource)
			{
				checkForm.radioButton1.Checked = true;
			}
			else
			{
				checkForm.radioButton2.Checked = true;
			}
			checkForm.textBox1.Text = Settings.Default.CheckSourceFile;
			checkForm.comboBox5.Text = Settings.Default.CheckObjectType;
			checkForm.textBox4.Text = Settings.Default.CheckObjectID;
			checkForm.textBox6.Text = Settings.Default.CheckDate;
			checkForm.textBox7.Text = Settings.Default.CheckTime;
			checkForm.textBox5.Text = Settings.Default.CheckVersionList;
			checkForm.comboBox3.Text = Settings.Default.CheckModified;
			checkForm.comboBox1.Text = Settings.Default.CheckSourceLanguage;
			// CheckKnownIssues maps 0, 1 and 2 to the None, Skip and Mark radio buttons. Any other
			// stored value leaves all three as they were.
			if (Settings.Default.CheckKnownIssues == 0) 
				checkForm.radioButtonKINone.Checked = true;
			if (Settings.Default.CheckKnownIssues == 1)
				checkForm.radioButtonKISkip.Checked = true;
			if (Settings.Default.CheckKnownIssues == 2)
				checkForm.radioButtonKIMark.Checked = true;

			// The stored list is comma-joined with a trailing comma, as in "A,B,". The empty piece
			// after the last comma is skipped, and names that are no longer in the list box
			// (FindStringExact returns -1) are ignored.
			if (Settings.Default.CheckAvailableVersions != null)
			{
				string strcheckedlist = Settings.Default.CheckAvailableVersions;
				String[] item = strcheckedlist.Split(',');
				foreach (string s in item)
				{
					if (s.Length > 0)
					{
						int itemindex = -1;
						itemindex = checkForm.checkedListBoxKI.FindStringExact(s);
						if (itemindex != -1)
							checkForm.checkedListBoxKI.SetItemCheckState(itemindex, CheckState.Checked);
					}
				}
			}

			// The checker's result language is set from the stored reporting language before any
			// check runs.
			checker.SetResultLanguage(optionsForm.ReportingLanguage);

			// These names must match bitmaps embedded in this assembly. A missing resource gives a
			// null stream, and building a Bitmap from a null stream throws.
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			Stream myStream = myAssembly.GetManifestResourceStream("Garrino.Testing.Error.bmp");
			errorBitmap = new Bitmap(myStream);

			myStream = myAssembly.GetManifestResourceStream("Garrino.Testing.Warning.bmp");
			warningBitmap = new Bitmap(myStream);

			myStream = myAssembly.GetManifestResourceStream("Garrino.Testing.Info.bmp");
			infoBitmap = new Bitmap(myStream);

			myStream = myAssembly.GetManifestResourceStream("Garrino.Testing.KnownIssue.bmp");
			knownissueBitmap = new Bitmap(myStream);

			// Demo mode was decided in InitializeObjects from the registration check.
			if (importManager.DemoMode)
			{
				demoModeForm = new Garrino.Testing.DemoModeForm(this);
				demoModeForm.Show();
			}

			// Once the button is removed from the toolbar, its click handler can no longer be
			// reached from the toolbar.
			toolBar1.Items.Remove(toolStripButtonImportTest);
		}

		/// <summary>
		/// Closing is refused while a check is filling results, so the window cannot close under a
		/// running worker.
		/// </summary>
		private void MainForm1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (fillInProgress)
			{
				e.Cancel = true;
				return;
			}
			else
			{
				// A maximized window is stored as -1 in all four fields, which MainForm1_Load
				// reads back as "maximize"; otherwise the restored bounds are stored.
				if (WindowState == FormWindowState.Maximized)
				{
					Settings.Default.X = -1;
					Settings.Default.Y = -1;
					Settings.Default.W = -1;
					Settings.Default.H = -1;
				}
				else
				{
					Settings.Default.X = this.Left;
					Settings.Default.Y = this.Top;
					Settings.Default.W = this.Width;
					Settings.Default.H = this.Height;
				}

				Settings.Default.SplitterSize = panel3.Height;

				Settings.Default.ReportingLanguage = optionsForm.ReportingLanguage;
				Settings.Default.StoreGroupHeader = optionsForm.StoreGroupHeader;
				Settings.Default.ExportLanguage = optionsForm.ExportLanguage;

				// Grouping is stored as column-index, group-index pairs with a trailing comma. For
				// example, columns 2 and 5 grouped first and second give "2,0,5,1,", which
				// ShowResults splits back into pairs.
				if (Settings.Default.StoreGroupHeader && gridView1 != null)
				{
					String strHeader = "";
					for (int z = 0; z < gridView1.Columns.Count; z++)
					{
						if (gridView1.Columns[z].GroupIndex != -1)
						{
							strHeader = strHeader + z + "," + gridView1.Columns[z].GroupIndex + ",";
						}
					}
					Settings.Default.GroupHeader = strHeader;
				}

				Settings.Default.ExportFile = exportForm.File;
				Settings.Default.ExportReportingLanguage = exportForm.ReportingLanguage;
				Settings.Default.ExportFormat = exportForm.Format;

				Settings.Default.CheckSource = checkForm.radioButton1.Checked;
				Settings.Default.CheckSourceFile = checkForm.textBox1.Text;
				Settings.Default.CheckObjectType = checkForm.comboBox5.Text;
				Settings.Default.CheckObjectID = checkForm.textBox4.Text;
				Settings.Default.CheckDate = checkForm.textBox6.Text;
				Settings.Default.CheckTime = checkForm.textBox7.Text;
				Settings.Default.CheckVersionList = checkForm.textBox5.Text;
				Settings.Default.CheckModified = checkForm.comboBox3.Text;
				Settings.Default.CheckSourceLanguage = checkForm.comboBox1.Text;
				
				// Normally only one of these radio buttons is checked, so one assignment takes
				// effect; if none is checked, the previous value stays.
				if (checkForm.radioButtonKINone.Checked)
					Settings.Default.CheckKnownIssues = 0;
				if (checkForm.radioButtonKISkip.Checked)
					Settings.Default.CheckKnownIssues = 1;
				if (checkForm.radioButtonKIMark.Checked)
					Settings.Default.CheckKnownIssues = 2;

				// Rebuilt from scratch so that unchecked entries drop out. Each checked item is
				// followed by a comma, matching the format parsed on load.
				Settings.Default.CheckAvailableVersions = "";
				if (checkForm != null && checkForm.checkedListBoxKI != null)
				{
					foreach (int i in checkForm.checkedListBoxKI.CheckedIndices)
					{
						Settings.Default.CheckAvailableVersions += checkForm.checkedListBoxKI.Items[i].ToString() + ",";
					}
				}

				// Writes to disk every value assigned above, plus any assigned earlier by
				// ShowOptionsForm or gridView1_EndSorting, which do not save on their own.
				Settings.Default.Save();
			}
		}

		private void MainForm1_Activated(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Keeps the demo notice placed relative to the main window; MainForm1_Move does the same
		/// when the window moves.
		/// </summary>
		private void MainForm1_Resize(object sender, System.EventArgs e)
		{
			if (demoModeForm != null && demoModeForm.Visible)
			{
				demoModeForm.SetPosition();
			}
		}
		
		/// <summary>
		/// Marks every key press as handled, so typed characters never reach the log box.
		/// </summary>
		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Builds the form's collaborators and prepares the process environment for the native
		/// wrapper. It is called once, from MainForm1_Load, before any settings are applied.
		/// </summary>
		private void InitializeObjects()
		{
			bool isBetaVersion = false;

			this.Text = CAPTION;

			// try to find the key file in alternative locations
			try
			{
				// Looks for a key file next to the executable; if there are several *.ikey files,
				// the last one enumerated wins.
				string path = Application.ExecutablePath;
				int slash = path.LastIndexOf(Path.DirectorySeparatorChar);
				string keyPath = Application.ExecutablePath.Substring(0, slash);
				string keyFile = "";

				DirectoryInfo di = new DirectoryInfo(keyPath);
				FileInfo[] fileinfo = di.GetFiles();
				foreach (FileInfo fi in fileinfo)
				{
					if (Path.GetExtension(fi.Name) == ".ikey")
					{
						keyFile = keyPath + Path.DirectorySeparatorChar + fi.Name;
					}
				}

				// With no key next to the executable, the first *.ikey found anywhere under the
				// vendor folder in local application data is copied there before the registration
				// check runs. Any failure in this block, such as a missing folder or a directory
				// that cannot be written, is swallowed.
				if (!File.Exists(keyFile))
				{
					//try to copy it from the local application data folder
					string userPersonalStore = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					string[] IKeys;
					IKeys = Directory.GetFiles(Path.Combine(userPersonalStore,"garrino_GmbH"), "*.ikey", SearchOption.AllDirectories);
					if (IKeys.Length > 0)
					{
						String IKey = Path.GetFileName(IKeys[0]);
						File.Copy(IKeys[0], Path.Combine(keyPath, IKey));
					}
				}

			}
			catch (Exception)
			{

			}

			// A failed registration check switches the title to demo mode and, further down, sets
			// the import manager's DemoMode, which MainForm1_Load uses to show the demo notice.
			register = new Register("garrino Check Tool");
			if (!register.CheckForRegistration(0.234876936e06, false) || isBetaVersion)	//demo flag
			{
				isBetaVersion = true;
				this.Text = CAPTION + " - " + "Demo Mode";
			}

			// The log writes to both log text boxes. The checker and the exporter share this log,
			// and the checker writes its results into resultDataSet.
			log  = new Log(textBox1, textBox2);
			resultDataSet = new resultDS();			
			propertyDataSet = new DataSet("Props");
			checker = new Checker(resultDataSet, log);
			export = new Export(log);
			
			importManager = new ImportManager(log);
			importManager.DemoMode = isBetaVersion;
			// Each imported object goes straight to the checker. OnObjectCount goes to an empty
			// handler on this form; the progress shown in the status bar comes through the
			// worker's ProgressChanged instead.
			importManager.OnObjectImported += new DOnObjectImportedHandler(checker.OnObjectImported);
			importManager.OnObjectCount += new DOnObjectCount(OnObjectCount);
			importManager.OnStillAwake += new DOnStillAwake(checker.OnStillAwake);

			// All three dialogs receive the same OptionDataSet instance from the checker.
			optionsForm = new OptionsForm(checker.OptionDataSet, checker);
			checkForm = new CheckForm(checker.OptionDataSet, importManager, checker);
			exportForm = new ExportForm(export, checker.OptionDataSet, checker);

			tabControl1.SelectedIndex = 0;

			// Default size only; MainForm1_Load replaces it with the saved bounds, or maximizes,
			// right after this method returns.
			this.Width = 800;
			this.Height = 600;

			textBox1.BackColor = SystemColors.Window;

			int slashPos = Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
			string helpPath = Application.ExecutablePath.Substring(0, slashPos) + Path.DirectorySeparatorChar + HELPFILENAME;
			helpProvider1.HelpNamespace = helpPath;

			// Sets the working directory to the executable's folder and appends that folder to
			// this process's PATH, so the relative DLL name below resolves there and the loader
			// can find the wrapper's own dependencies.
			const string pathVar = "Path";
			string pathValue = Environment.GetEnvironmentVariable(pathVar);
			Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
			pathValue += (";" + Path.GetDirectoryName(Application.ExecutablePath));
			Environment.SetEnvironmentVariable(pathVar, pathValue);

			// GetFullPath resolves against the working directory set just above, so these steps
			// must stay in this order.
			string fullWrapperPath = Path.GetFullPath("DAWrapper.dll");
			IntPtr handle = LoadLibrary(fullWrapperPath);
			// On failure the user is told, and the client list below is not requested.
			if (handle.ToInt32() == 0)
			{
				MessageBox.Show("Error loading DAWrapper.dll. Application cannot proceed!", Application.ProductName);
				return;
			}

			importManager.GetNavisionClients();			
		}

		/// <summary>
		/// On OK, the chosen languages and the group-header flag go into Settings, which are
		/// written to disk only at close. The current grouping is captured if that was requested,
		/// and the checker stores its own options.
		/// </summary>
		private void ShowOptionsForm()
		{
			if (optionsForm.ShowDialog() == DialogResult.OK)
			{
				Settings.Default.ReportingLanguage = optionsForm.ReportingLanguage;
				Settings.Default.StoreGroupHeader = optionsForm.StoreGroupHeader;
				Settings.Default.ExportLanguage = optionsForm.ExportLanguage;

				if (Settings.Default.StoreGroupHeader)
				{
					String strHeader = "";
					for (int z = 0; z < gridView1.Columns.Count; z++)
					{
						if (gridView1.Columns[z].GroupIndex != -1)
						{
							strHeader = strHeader + z + "," + gridView1.Columns[z].GroupIndex + ",";
						}
					}
					Settings.Default.GroupHeader = strHeader;
				}

				checker.SaveOptions();
			}
		}

		/// <summary>
		/// Starts with the unregistered text and replaces it with the customer ID only when not in
		/// demo mode and a Register instance exists.
		/// </summary>
		private void ShowAboutForm()
		{
			About aForm = new About();
			aForm.labelRegistered.Text = "Unregistered (Demo Mode)";
			if (importManager.DemoMode == false && register != null)
			{
				aForm.labelRegistered.Text = "Registered to CustomerID: " + register.CustomerID;
			}
			aForm.ShowDialog();
		}

		/// <summary>
		/// Four steps, each with an early exit: the user confirms, the scan runs (false means
		/// error), the count is checked (below 1 means up to date), and then an update dialog whose
		/// OK starts the download. The wait cursor is reset before each message box.
		/// </summary>
		private void InternetUpdate()
		{
			DialogResult r1 = MessageBox.Show("Check for available updates?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (r1 != DialogResult.Yes)
			{
				return;
			}

			Cursor.Current = Cursors.WaitCursor;

			WebUpdateForm iUpdate = new WebUpdateForm();

			if (!iUpdate.ScanForUpdates())
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show("An error occurred during online update.", Application.ProductName, MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}

			if (iUpdate.UpdatesAvailable() < 1)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show("Your Application is up to date.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			Cursor.Current = Cursors.Default;
			if (iUpdate.ShowDialog() == DialogResult.OK)
			{
				bool res = iUpdate.DownloadUpdates();
				if (res)
				{
					MessageBox.Show("Download successful.\r\n\r\nPlease restart the application for the update to take effect.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show("An error occurred during online update.", Application.ProductName, MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				}
			}
		}

		private void saveFileDialog_HelpRequest(object sender, EventArgs hlpevent)
		{
		}

		/// <summary>
		/// Exports a copy of the results, so translating the texts below never changes the grid's
		/// data. ExportFile receives the dialog's 1-based FilterIndex to pick the format.
		/// OverwritePrompt is off, so the dialog does not ask before reusing an existing name.
		/// </summary>
		private void ShowExportForm()
		{
			SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			saveFileDialog.Filter = export.GetExportFilterString();
			saveFileDialog.ShowHelp = false;
			saveFileDialog.HelpRequest += new EventHandler(saveFileDialog_HelpRequest);
			saveFileDialog.Title = @"Export";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.OverwritePrompt = false;

			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// Processes pending messages left by the closed dialog before the work below.
			Application.DoEvents();

			Cursor.Current = Cursors.WaitCursor;

			DataSet dataSet = resultDataSet.Copy();
			// Clone copies only the schema, so errorList starts empty and is filled only when the
			// languages differ.
			DataSet errorList = checker.ErrorListDataSet.Clone();

			// When the export language differs from the result language, each result's Text is
			// replaced by the Text of the Error row with the same ID in the export language. A
			// result whose ID matches zero rows, or more than one, keeps its current text.
			if (checker.ResultLanguage != Settings.Default.ExportLanguage)
			{
				string strmsg = MessagePanel.Text;
				MessagePanel.Text = "Reading Export language...";

				checker.ReadErrorFileForExport(ref errorList, Settings.Default.ExportLanguage);

				foreach (DataRow row in dataSet.Tables["Result"].Rows)
				{
					DataRow[] rows = errorList.Tables["Error"].Select("ID = '" + row["ID"] + "'");
					if (rows.Length == 1)
					{
						row["Text"] = rows[0]["Text"];
					}
				}

				MessagePanel.Text = strmsg;
			}

			Cursor.Current = Cursors.Default;

			// Only a successful export is reported here; on failure this method shows no message.
			bool bRes = export.ExportFile(dataSet, saveFileDialog.FilterIndex, saveFileDialog.FileName, Settings.Default.ExportLanguage);

			if (bRes)
			{
				MessageBox.Show(@"File " + saveFileDialog.FileName + " successfully exported.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			
		}

		/// <summary>
		/// Rebuilds the detail grid for one result-grid row. It adds seven fixed rows (Type, ID,
		/// Area, Text, Object Type, Object ID, Object Name), then every Property row whose ResultID
		/// matches. It returns at once while a check is filling results, and clears the detail grid
		/// for negative handles such as group rows.
		/// </summary>
		private void UpdateDetailsGrid(int FocusedRowHandle)
		{
			if (fillInProgress)
				return;

			if (FocusedRowHandle < 0)
			{
				gridControl2.DataSource = null;
				return;
			}

			// Dropping and recreating the table gives a fresh Props table with exactly the
			// Property and Value columns on every call.
			this.propertyDataSet.Clear();
			this.propertyDataSet.Tables.Clear();
			DataTable Props = this.propertyDataSet.Tables.Add("Props");
			Props.Columns.Add("Property",typeof(System.String));
			Props.Columns.Add("Value",typeof(System.String));
			
			// If no DataRowView lies behind the handle, the method returns before rebinding and
			// leaves the detail grid on its previous source.
			DataRowView rView = gridView1.GetRow(FocusedRowHandle) as DataRowView;
			if (rView == null)
				return;

			string strValue = (string)rView.Row["Type"];
			Props.Rows.Add("Type", strValue.Trim());

			// ID and ObjectID may be DBNull and then become empty strings. Type, Area, Text,
			// ObjectType and ObjectName are cast to string directly.
			if (rView.Row["ID"] == System.DBNull.Value)
				strValue = "";
			else
				strValue = rView.Row["ID"].ToString();
			Props.Rows.Add("ID", strValue.Trim());

			strValue = (string)rView.Row["Area"];
			Props.Rows.Add("Area", strValue.Trim());

			strValue = (string)rView.Row["Text"];
			Props.Rows.Add("Text", strValue.Trim());

			strValue = (string)rView.Row["ObjectType"];
			Props.Rows.Add("Object Type", strValue.Trim());

			if (rView.Row["ObjectID"] == System.DBNull.Value)
				strValue = "";
			else
				strValue = rView.Row["ObjectID"].ToString();
			Props.Rows.Add("Object ID", strValue.Trim());

			strValue = (string)rView.Row["ObjectName"];
			Props.Rows.Add("Object Name", strValue.Trim());

			int resultid = (int)rView.Row["ResultID"];

			//get properties
			DataRow[] foundRows;
			// Matches by ResultID: a focused result with ResultID 7 pulls in every Property row
			// whose ResultID is 7, in table order.
			foundRows = resultDataSet.Tables["Property"].Select("[ResultID] = '" + resultid + "'");

			if (foundRows.Length > 0)
			{
				foreach (DataRow thisRow in foundRows)
				{
					Props.Rows.Add(thisRow["Property"], thisRow["Value"]);
				}
			}

			gridControl2.DataSource = this.propertyDataSet.Tables[0];
			gridView2.OptionsCustomization.AllowFilter = false;
			gridView2.OptionsCustomization.AllowSort = false;
			// Fixes the Property column at 150 pixels. The row height set on the next line belongs
			// to the result grid, not the detail grid.
			gridView2.Columns["Property"].Width = 150;
			gridView1.RowHeight = 20;

			// The options are OR'd in, so repeated calls keep adding the same flags rather than
			// replacing the existing ones.
			for(int i=0;i<gridView2.Columns.Count;i++)
			{
				if (gridView2.Columns[i] == gridView2.Columns["Property"])
					gridView2.Columns[i].Options |= propertyColumnOptions;
				else	
					gridView2.Columns[i].Options |= resultColumnOptions;
			}
		}

		/// <summary>
		/// Starts a check. It sets fillInProgress before showing the check dialog, configures the
		/// checker and the log from the dialog, and then either checks the chosen file or first
		/// exports objects from the client into a temporary file. Both paths hand a file path to a
		/// new BackgroundWorker, and ShowResults handles completion and clears the flag. Each early
		/// return re-enables the toolbars it disabled and clears the flag.
		/// </summary>
		private void StartImportAndCheck()
		{
			fillInProgress = true;

			if (checkForm.ShowDialog() != DialogResult.OK)
			{
				fillInProgress = false;
				return;
			}

			Application.DoEvents();

			startTime = System.DateTime.Now;
			
			log.Clear();
			propertyDataSet.Clear();
			
			// Takes the source and result languages from the dialogs at start, replacing whatever
			// the checker had before.
			checker.SetSourceLanguage(checkForm.comboBox1.Text);
			checker.SetResultLanguage(optionsForm.ReportingLanguagecomboBox.Text);

			// Mark wins over Skip if both are checked; None is the default when neither is.
			Garrino.Checking.Checker.KnownIssue knownissueBehaviour = Checker.KnownIssue.None;
			log.KnownissueBehaviour = "None";
			if (checkForm.radioButtonKISkip.Checked)
			{
				knownissueBehaviour = Checker.KnownIssue.Skip;
				log.KnownissueBehaviour = "Skip";
			}
			if (checkForm.radioButtonKIMark.Checked)
			{
				knownissueBehaviour = Checker.KnownIssue.Mark;
				log.KnownissueBehaviour = "Mark";
			}
			checker.SetKnownIssuesBehaviour(knownissueBehaviour);

			// Built only when a known-issue behaviour other than None is chosen; with None, the
			// checker's known-issue list is left untouched.
			string issuestring = "";

			if (!checkForm.radioButtonKINone.Checked)
			{
				Array knownissuearray = Array.CreateInstance(typeof(string), checkForm.checkedListBoxKI.CheckedItems.Count);

				int i = 0;
				foreach(string item in checkForm.checkedListBoxKI.CheckedItems)
				{
					knownissuearray.SetValue(item, i++);

					issuestring += item;
					issuestring += ", ";
				}

				if (knownissuearray.Length > 0)
					checker.SetKnownIssueList(knownissuearray);
				else
					checker.ClearKnownIssueList();
			}

			// Drops the trailing separator, so "A, B, " becomes "A, B"; with no items the string
			// stays empty.
			if (issuestring.Length > 2)
				issuestring = issuestring.Substring(0, issuestring.Length - 2);
			log.KnownissueFiles = issuestring;
			log.SourceLanguage = checkForm.comboBox1.Text;

			log.OptionsStrings = checker.GetOptionsAsString();

			// The menus and toolbar stay disabled, and the grid unbound, until ShowResults or an
			// error path restores them.
			toolBar1.Enabled = false;
			menuBar1.Enabled = false;
			this.gridControl1.DataSource = null;

			// radioButton1 is the file source, and the dialog's path goes straight to the worker.
			if (checkForm.radioButton1.Checked == true)
			{
				//file
				log.SourceFile = checkForm.textBox1.Text;
				MessagePanel.Text = "Reading Known Issue files...";
				// Known-issue files are read before the result set is cleared, so a failed read
				// keeps the previous results in the data set, although the grid is already
				// unbound.
				bool bres = checker.ReadKnowIssueFiles(); 
				if (bres == false)
				{
					toolBar1.Enabled = true;
					menuBar1.Enabled = true;
					log.AddError("An error occured reading a Known Issue file. Check stopped.");
					fillInProgress = false;
					return;
				}
				resultDataSet.Clear();
				MessagePanel.Text = "Importing and Checking...";
				log.Add("\r\nImporting and Checking...");
				// Restricts the import to the object types the checker reports, passed to the
				// import manager as an int; the direct-access branch does not set this filter.
				importManager.SetObjectTypeFilter((int)checker.GetNavObjectTypes());
				try
				{
					checker.BreakByUser = false;
					backgroundWorker1 = new BackgroundWorker();
					backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);                                            
					backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted ); 
					backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged );
					backgroundWorker1.WorkerSupportsCancellation = true;
					backgroundWorker1.WorkerReportsProgress = true;
					// The argument reaches backgroundWorker1_DoWork as e.Argument, which passes it
					// on to the import manager.
					backgroundWorker1.RunWorkerAsync(checkForm.textBox1.Text); 
					Enabled = false;

					ProgressPanel.Visible = true;
					ProgressPanelMarquee.Visible = true;
					toolStripDropDownButton1.Visible = true;
					tabControl1.SelectedIndex = 1;
				}
				finally
				{
					Enabled = true;
				}

				// This runs right after the worker starts, not when it ends.
				resultFileLoaded = false;
				log.AddSingleLine("");
			}
			else
			{
				//direct access
				DirectAccessForm daForm = new DirectAccessForm(this);
				daForm.Show();
				MessagePanel.Text = "Transfering Data from Microsoft Dynamics NAV Client...";
				log.Add("Transfering Data from Microsoft Dynamics NAV Client...");

				string serverName = checkForm.comboBox2.Text;
				bool bres = importManager.SetNavisionClient(serverName);
				if (!bres)
				{
					MessageBox.Show("Cannot connect to Microsoft Dynamics NAV Client", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					daForm.Close();
					MessagePanel.Text = "";
					toolBar1.Enabled = true;
					menuBar1.Enabled = true;
					fillInProgress = false;
					return;
				}

				string filter = checkForm.GetFilter();
				log.SourceFile = serverName + " " + filter;
	
				// GetTempFileName creates an empty file and returns its path. Each return below
				// deletes it, and on success ShowResults does.
				strTempFile = Path.GetTempFileName();

				bres = importManager.ReadNavisionFObject(filter, strTempFile);
				daForm.Close();

				if (!bres)
				{
					MessageBox.Show("Cannot transfer data from Microsoft Dynamics NAV Client.\r\nPlease try again.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					MessagePanel.Text = "";
					toolBar1.Enabled = true;
					menuBar1.Enabled = true;
					fillInProgress = false;
					if(strTempFile != null && strTempFile.Length > 0 && File.Exists(strTempFile))
					{
						File.Delete(strTempFile);
					}
					return;
				}

				MessagePanel.Text = "Reading Known Issue files...";
				bres = checker.ReadKnowIssueFiles(); 
				if (bres == false)
				{	
					log.AddError("An error occured reading a Known Issue file. Check stopped.");
					fillInProgress = false;
					toolBar1.Enabled = true;
					menuBar1.Enabled = true;
					if(strTempFile != null && strTempFile.Length > 0 && File.Exists(strTempFile))
					{
						File.Delete(strTempFile);
					}
					return;
				}

				this.resultDataSet.Clear();
				MessagePanel.Text = "Importing and Checking...";
				log.Add("\r\nImporting and Checking...");
					
				try
				{
					checker.BreakByUser = false;
					Enabled = false;
					backgroundWorker1 = new BackgroundWorker();
					backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);                                            
					backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted ); 
					backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged );
					backgroundWorker1.WorkerSupportsCancellation = true;
					backgroundWorker1.WorkerReportsProgress = true;
					backgroundWorker1.RunWorkerAsync(strTempFile); 
			
					ProgressPanel.Visible = true;
					ProgressPanelMarquee.Visible = true;
					toolStripDropDownButton1.Visible = true;
					tabControl1.SelectedIndex = 1;
					Enabled = false;
				}
				finally
				{
					Enabled = true;
				}

				resultFileLoaded = false;
				log.AddSingleLine("");
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread and passes the worker instance on to the import manager
		/// together with the file path.
		/// </summary>
		public void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) 
		{
			importManager.Start(e.Argument.ToString(), backgroundWorker1);
		}

		/// <summary>
		/// Raised on the UI thread, because the worker was started from it, so ShowResults can
		/// touch controls directly.
		/// </summary>
		public void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) 
		{
			log.AddSingleLine(@"Generating Results...");
			ShowResults(startTime);
			log.AddSingleLine(@"");
		}

		/// <summary>
		/// UserState must be an ObjectCountInfo. ProgressPercentage is shown against
		/// objectsToImport as the maximum, so a report of 50 with 200 objects fills a quarter of
		/// the bar. A value above that maximum makes the progress bar throw.
		/// </summary>
		public void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			ObjectCountInfo coi = e.UserState as ObjectCountInfo;

			this.ProgressPanel.Maximum = coi.objectsToImport;
			this.ProgressPanel.Value = e.ProgressPercentage;
			this.MessagePanel.Text = "Importing and Checking: " + coi.type.ToString() + " " + coi.ID + " " + coi.name;
			log.Add("Importing and Checking: " + coi.type.ToString() + " " + coi.ID + " " + coi.name);
		}

		/// <summary>
		/// Subscribed to OnObjectCount in InitializeObjects; it does nothing.
		/// </summary>
		public void OnObjectCount(object sender, int actNo, ObjectCountInfo countInfo, NavObjectType type, string name, int ID)
		{
		}

		/// <summary>
		/// Binds and formats the filled result table, restores grouping, reports counts and
		/// duration, then resets the progress controls and deletes any temp file. It also runs
		/// after a recheck, from the worker's completion, during RecheckSelectedObject's wait loop.
		/// </summary>
		public void ShowResults(System.DateTime startTimePara)
		{
			// Turns off WinForms cross-thread call checks for the whole process.
			Control.CheckForIllegalCrossThreadCalls = false;

			Cursor.Current = Cursors.WaitCursor;
			gridView1.BeginUpdate();
			// Every result's Active flag starts out false, including rows from earlier checks that
			// a recheck kept.
			for (int r = 0; r < resultDataSet.Tables["Result"].Rows.Count; r++)
			{
				resultDataSet.Tables["Result"].Rows[r]["Active"] = false;
			}

			gridControl1.DataSource = resultDataSet.Tables["Result"];
			
			// ResultID stays in the table for the Property lookup but is hidden from view.
			gridView1.Columns["ResultID"].VisibleIndex = -1;
			gridView1.Columns["Details"].BestFit();
			
			for(int i=0;i<gridView1.Columns.Count;i++)
			{
				if (gridView1.Columns[i].Name != "colActive")
					gridView1.Columns[i].Options |= resultColumnOptions;
			}

			// The unbound Image column is added once and survives later rebinds;
			// gridView1_CustomDrawCell paints its cells.
			if (gridView1.Columns.ColumnByName("Image") == null)
			{
				GridColumn iCol = new DevExpress.XtraGrid.Columns.GridColumn();
				iCol.Name = "Image";
				iCol.Caption = " ";
				iCol.VisibleIndex = 0;
				iCol.Width = 20;
				iCol.Options = imageColumnOptions;
				gridView1.Columns.Add(iCol);
			}
			gridView1.BestFitColumns();

			// Applies the default sort only when the user has none, so a chosen sort survives a
			// new check.
			if (gridView1.SortedColumns.Count < 1)
			{
				gridView1.Columns["ObjectType"].SortOrder = ColumnSortOrder.Ascending;
				gridView1.Columns["ObjectID"].SortOrder = ColumnSortOrder.Ascending;
			}

			gridView1.RowHeight = -1;
			gridView1.EndUpdate();

			// Must be cleared before UpdateDetailsGrid, which returns early while it is set.
			fillInProgress = false;
		
			//select first row
			UpdateDetailsGrid(0);

			//restore group header
			if (Settings.Default.StoreGroupHeader && gridView1.GroupedColumns.Count == 0)
			{
				// Parses the pairs written at close or after sorting. "2,0,5,1," splits into 2, 0,
				// 5, 1 and an empty last piece, and i steps through 0, 2 and 4. That groups column
				// 2 at level 0 and column 5 at level 1, and skips the empty piece at 4. Restoring
				// happens only when nothing is grouped yet.
				string groupHeader = Settings.Default.GroupHeader;
				string[] gHeader = groupHeader.Split(',');
				for (int i = 0; i < gHeader.Length; i = i + 2)
				{
					if (gHeader[i].Length > 0 && gHeader.Length >= 2)
					{
						gridView1.Columns[Convert.ToInt32(gHeader[i])].GroupIndex = Convert.ToInt32(gHeader[i + 1]);
					}
				}
			}

			//
			//enable toolbars
			//
			toolBar1.Enabled = true;
			menuBar1.Enabled = true;
			Application.DoEvents();

			//
			//display stats
			//
			DateTime actTime = System.DateTime.Now;
			// Seconds is only the seconds part (0-59). A run with zero minutes and zero seconds is
			// shown as 1, so a 0.4 s run reports 0 Hours : 0 Minutes : 1 Seconds.
			TimeSpan timeSpan = actTime.Subtract(startTimePara);
			int seconds = timeSpan.Seconds;
			if (seconds == 0 && timeSpan.Minutes == 0)
			{
				seconds = 1;
			}
			// Counts by Type across the whole table, ignoring grid filters; only these four types
			// make up the total.
			int numofErrors = resultDataSet.Tables["Result"].Select("Type = 'Error'").Length;
			int numofWarnings = resultDataSet.Tables["Result"].Select("Type = 'Warning'").Length;
			int numofInfos = resultDataSet.Tables["Result"].Select("Type = 'Info'").Length;
			int numofIssues = resultDataSet.Tables["Result"].Select("Type = 'Known Issue'").Length;
			int numResults = numofErrors + numofWarnings + numofInfos + numofIssues;
			string results = "Results: " + numofErrors + " Errors, "
				+ numofWarnings + " Warnings, " 
				+ numofInfos + " Infos, " 
				+ numofIssues + " Known Issues, " 
				+ numResults + " Total";

			MessagePanel.Text = results;

			log.AddStats(timeSpan.Hours + " Hours : " + timeSpan.Minutes + " Minutes : " + seconds + " Seconds", numofErrors, numofWarnings, numofInfos, numofIssues);

			// Called directly to refresh the filter text in the status bar and to show the details
			// of row 0.
			gridView1_ColumnFilterChanged(null, null);
			Cursor.Current = Cursors.Default;

			// Used only for the keyword hint below; the sum comes from per-type counters kept by
			// the log.
			int numOfCheckedObjects = log.TableCount + log.FormCount + log.ReportCount + log.DataportCount + log.XmlportCount + log.CodeunitCount + log.MenusuiteCount;

			ProgressPanelMarquee.Visible = false;
			ProgressPanel.Visible = false;
			toolStripDropDownButton1.Visible = false;

			tabControl1.SelectedIndex = 0;

			// BreakByUser is set by the Stop button, so an interrupted run still shows its partial
			// results, with a notice.
			if (checker.BreakByUser == true)
			{
				MessageBox.Show("Import and Check interrupted by user.\r\nResults are not complete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				log.Add("Import and Check interrupted by user. Results are not complete.");
			}

			// Warns when objects were checked but the checker counted no keywords, which points to
			// a chosen source language that may not match the file.
			if (checker.YesNoKeywordCount < 1 && numOfCheckedObjects > 0) 
			{
				MessageBox.Show("Please check your Source Language settings.\r\nNone of the selected Keywords appear in your source file. This can be correct if your Object doesn't contain Keywords at all.\r\n\r\nWrong Source Language settings leads to wrong results.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				log.Add("\r\nPlease check your Source Language settings. None of the selected Keywords appear in your source file.  This can be correct if your Object doesn't contain Keywords at all. Wrong Source Language settings leads to wrong results.");
			}

			// A failed delete is ignored, and the file stays in the temp folder.
			try
			{
				if(strTempFile != null && strTempFile.Length > 0 && File.Exists(strTempFile))
				{
					File.Delete(strTempFile);
				}
			}
			catch (Exception)
			{
			}

			if (checker.SkipOverlapCheck() == true)
			{
				MessageBox.Show("Overlapping of controls not checked for all objects, because of too many controls.\r\n", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return;
		}

		/// <summary>
		/// Runs the registration check, with or without its dialog, and switches demo mode on or
		/// off to match. On failure without a dialog, the user gets an invalid-key message; on
		/// success, the demo notice closes and the customer ID is shown. Returns true only when
		/// registered; with no Register instance it returns false and changes nothing.
		/// </summary>
		public bool Register(bool showDialog)
		{
			if (register != null)
			{
				bool isBetaVersion = false;
				if (register.CheckForRegistration(0.234876936e06, showDialog) == false || isBetaVersion)	// demo flag
				{
					this.Text = CAPTION + " - " + "Demo Mode";
					importManager.DemoMode = true;

					if (!showDialog)
					{
						MessageBox.Show("Invalid registration Key.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

					return false;
				}

				this.Text = CAPTION;
				importManager.DemoMode = false;
				if (demoModeForm != null)
				{
					demoModeForm.Close();
					demoModeForm.Hide();
				}
				this.BringToFront();
				MessageBox.Show("This product is registered to CustomerID: " + register.CustomerID, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Creates a Register instance if none exists, imports a key, and re-runs the check without
		/// a dialog. It then asks the user to restart and closes the window; the close is cancelled
		/// if a check is still in progress.
		/// </summary>
		public void ImportKeyFile()
		{
			if (register == null)
			{
				register = new Register("garrino Check Tool");
			}

			bool result = register.Import();
			if (result)
			{
				Register(false);
				MessageBox.Show(Application.ProductName + " must be restarted for changes to take effect.\r\nPress OK to close the application.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				Close();
			}
		}

		/// <summary>
		/// Copies the selected rows as tab-separated text of their visible cells, with columns in
		/// on-screen order. Rows run from the last selected to the first and are joined by CRLF,
		/// with no trailing line break. For example, rows r1 then r2 with visible columns A and B
		/// give r2A, tab, r2B, CRLF, r1A, tab, r1B.
		/// </summary>
		private string GetSelectedValues(GridView view) 
		{                
			if(view.SelectedRowsCount == 0) return "";

			StringBuilder copySB  = new StringBuilder(10000);
			// Indexing by VisibleIndex puts each visible column at its screen position; hidden
			// columns (VisibleIndex -1) are left out.
			GridColumn[] cols = new GridColumn[view.VisibleColumns.Count];
			foreach(GridColumn gridColumn in view.Columns) 
			{
				if(gridColumn.VisibleIndex != -1)
				{
					cols[gridColumn.VisibleIndex] = gridColumn;
				}
			}

			for(int i = view.SelectedRowsCount - 1; i >= 0 ; i--) 
			{
				// GetSelectedRows is called again for each row rather than once before the loop.
				int rowHandle = view.GetSelectedRows()[i];
				for (int j = 0; j < cols.Length; j++) 
				{
					copySB.Append(view.GetRowCellDisplayText(rowHandle, cols[j]));
					if (j != cols.Length - 1) copySB.Append("\t");
				}
				if (i != 0)  copySB.Append("\r\n");
			}

			return copySB.ToString();
		}

		/// <summary>
		/// recheck selected Object
		/// </summary>
		private void RecheckSelectedObject()
		{
			string msg = @"Recheck the Object ";
			// Uses the focused row; contextMenu1_Opening only offers recheck when exactly one row
			// is selected.
			DataRowView rView = gridView1.GetRow(gridView1.FocusedRowHandle) as DataRowView;
			if (rView == null)
				return;
			string strType = rView.Row["ObjectType"].ToString();
			string strID = rView.Row["ObjectID"].ToString();
			msg = msg + "'" + strType + " " + strID + @"'?";

			if (MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				DirectAccessForm daForm = new DirectAccessForm(this);
				daForm.Show();
				MessagePanel.Text = "Transfering Data from Microsoft Dynamics NAV Client...";
				log.Add("\r\n\r\n" + "Recheck " + strType + " " + strID + "...");
				log.Add("Transfering Data from Microsoft Dynamics NAV Client...");

				Application.DoEvents();

				toolBar1.Enabled = false;
				menuBar1.Enabled = false;

				string serverName = checkForm.comboBox2.Text;
				bool bres = importManager.SetNavisionClient(serverName);
				if (!bres)
				{
					MessageBox.Show("Cannot connect to Microsoft Dynamics NAV Client", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					daForm.Close();
					MessagePanel.Text = "";
					toolBar1.Enabled = true;
					menuBar1.Enabled = true;
					fillInProgress = false;
					return;
				}

				// Builds a client filter for one object; for example, type Table and ID 18 give
				// WHERE(Type=FILTER(Table),ID=FILTER(18)).
				string filter = "WHERE(";

				filter = filter + "Type=FILTER(" + strType + "),";
				filter = filter + "ID=FILTER(" + strID + "))";

				log.SourceFile = serverName + " " + filter;
	
				Application.DoEvents();

				string tempFile = Path.GetTempFileName();

				bres = importManager.ReadNavisionFObject(filter, tempFile);
				daForm.Close();

				if (!bres)
				{
					MessageBox.Show("Cannot transfer data from Microsoft Dynamics NAV Client.\r\nPlease try again.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					MessagePanel.Text = "";
					toolBar1.Enabled = true;
					menuBar1.Enabled = true;
					fillInProgress = false;
					if(tempFile != null && tempFile.Length > 0 && File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}
					return;
				}
				// Grid updates are suspended until the new results are in. This object's old rows
				// are deleted first, so the recheck replaces them instead of adding duplicates.
				gridView1.BeginUpdate();

				DataRow[] foundRows;
				// Selects by the same type and ID that the confirmation message showed.
				foundRows =  resultDataSet.Tables["Result"].Select("[ObjectType] = '" + strType + "' AND ObjectID = '" + strID + "'");
				foreach (DataRow thisRow in foundRows)
				{
					thisRow.Delete();	// actually remove row
				}

				MessagePanel.Text = "Importing and Checking...";
				log.Add("Importing and Checking...");
					
				try
				{
					checker.BreakByUser = false;
					backgroundWorker1 = new BackgroundWorker();
					backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);                                            
					backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted ); 
					backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged );
					backgroundWorker1.WorkerSupportsCancellation = true;
					backgroundWorker1.WorkerReportsProgress = true;
					backgroundWorker1.RunWorkerAsync(tempFile); 
			
					ProgressPanel.Visible = true;
					ProgressPanelMarquee.Visible = true;
					toolStripDropDownButton1.Visible = true;

					tabControl1.SelectedIndex = 1;
					Enabled = false;
				}
				finally
				{
					Enabled = true;
				}

				// wait for the recheck: its results are counted below and its file is deleted
				while (backgroundWorker1.IsBusy)
				{
					// DoEvents lets the worker's progress and completion callbacks, ShowResults
					// included, run on this thread while it waits.
					Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}

				MessagePanel.Text = "";
				try
				{
					if(tempFile != null && tempFile.Length > 0 && File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}
				}
				catch (Exception)
				{
				}

				//count results
				int numofErrors = resultDataSet.Tables["Result"].Select("Type = 'Error'").Length;
				int numofWarnings = resultDataSet.Tables["Result"].Select("Type = 'Warning'").Length;
				int numofInfos = resultDataSet.Tables["Result"].Select("Type = 'Info'").Length;
				int numofIssues = resultDataSet.Tables["Result"].Select("Type = 'Known Issue'").Length;
				int numResults = numofErrors + numofWarnings + numofInfos + numofIssues;
				string results = "Results: " + numofErrors + " Errors, "
					+ numofWarnings + " Warnings, " 
					+ numofInfos + " Infos, " 
					+ numofIssues + " Known Issues, " 
					+ numResults + " Total";

				MessagePanel.Text = results;

				log.Add("Done");

				gridView1.EndUpdate();

				toolBar1.Enabled = true;
				menuBar1.Enabled = true;

				// After the recheck, the grid focuses its top visible row and the details follow
				// it.
				gridView1.SelectRow(gridView1.TopRowIndex);
				gridView1.FocusedRowHandle = gridView1.TopRowIndex;

				int dataRows = gridView1.DataRowCount;
				if (gridView1.FilteredColumnsCount > 0)
					OptionPanel.Text = "Filter Active (" + dataRows + " Results)";
				else
					OptionPanel.Text = "No Filter";

				UpdateDetailsGrid(gridView1.FocusedRowHandle);
			}
		}

		/// <summary>
		/// Menu and toolbar entry point for a full check.
		/// </summary>
		private void checkObjectsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			StartImportAndCheck();
		}

		private void exportToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ShowExportForm();
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void toolsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Resets the dialog's export language to the saved setting before opening it; the
			// Options handler below does the same.
			optionsForm.ExportLanguage = Settings.Default.ExportLanguage;
			ShowOptionsForm();
		}

		private void reportingLanguageTranslationsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The translation dialog works on the checker's option and error-list data sets.
			ErrorLanguage eForm = new ErrorLanguage(checker.OptionDataSet, checker.ErrorListDataSet);
			eForm.ShowDialog();
		}

		private void optionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			optionsForm.ExportLanguage = Settings.Default.ExportLanguage;
			ShowOptionsForm();
		}

		private void searchHelpToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Opens the help file's search page; the keyword is empty, so no search term is filled
			// in.
			Cursor.Current = Cursors.WaitCursor;

			string strKeyWord = "";

			int slashPos = Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
			string helpPath = Application.ExecutablePath.Substring(0, slashPos) + Path.DirectorySeparatorChar + HELPFILENAME;

			Help.ShowHelp(this, helpPath, HelpNavigator.Find, strKeyWord); 

			Cursor.Current = Cursors.Default;
		}

		private void helpIndexToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Same help path, opened on the keyword index with no keyword.
			Cursor.Current = Cursors.WaitCursor;

			string strKeyWord = "";

			int slashPos = Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
			string helpPath = Application.ExecutablePath.Substring(0, slashPos) + Path.DirectorySeparatorChar + HELPFILENAME;

			Help.ShowHelp(this, helpPath, HelpNavigator.KeywordIndex, strKeyWord);
			
			Cursor.Current = Cursors.Default;
		}

		private void checkForUpdatesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			InternetUpdate();
		}

		private void requestRegistrationKeyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Shows the registration dialog through Register(true).
			Register(true);
		}

		private void importRegistrationKeyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// A successful import ends by closing the window.
			ImportKeyFile();
		}

		private void productHomepageToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(PRODUCTHOMEPAGE);
		}

		private void orderProductToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(ORDERPRODUCT);
		}

		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ShowAboutForm();
		}

		public void Buy()
		{
			System.Diagnostics.Process.Start(ORDERPRODUCT);
		}

		private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
		{
			// Puts the same tab-separated text on the clipboard as Ctrl+C; nothing is copied when
			// no row is selected.
			string copiedValues = GetSelectedValues(gridView1);
			if(copiedValues.Length > 0) Clipboard.SetDataObject(copiedValues);
		}

		private void toolStripMenuItemRecheck_Click(object sender, EventArgs e)
		{
			// Recheck runs only in direct-access mode, because it fetches the object from the
			// client.
			if (!checkForm.radioButton1.Checked)
				RecheckSelectedObject();
		}

		private void contextMenu1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Recheck needs direct-access mode, at least one row, exactly one selected row, and
			// results from a check rather than from a loaded file.
			if (checkForm.radioButton1.Checked == true || gridView1.RowCount < 1 || gridView1.SelectedRowsCount != 1 || this.resultFileLoaded == true)
				toolStripMenuItemRecheck.Enabled = false;
			else
				toolStripMenuItemRecheck.Enabled = true;
		}

		private void gridView1_ColumnFilterChanged(object sender, EventArgs e)
		{
			// Also called from ShowResults with null arguments. It shows the filtered row count
			// when any column filter is active and shows the details of row 0.
			int dataRows = gridView1.DataRowCount;
				
			if (gridView1.FilteredColumnsCount > 0)
				OptionPanel.Text = "Filter Active (" + dataRows + " Results)";
			else
				OptionPanel.Text = "No Filter";

			UpdateDetailsGrid(0);
		}

		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Paints the status icon in the unbound Image column, centred vertically; a 20-pixel
			// row with a 16-pixel bitmap gets a 2-pixel top offset. Any Type other than Error,
			// Warning or Info, Known Issue included, gets the known-issue icon.
			if (e.Column.Name == "Image")
			{
				DataRowView rView = gridView1.GetRow(e.RowHandle) as DataRowView;
				if (rView == null)
					return;
				string strType = (string)rView.Row["Type"];

				if (strType == "Error")
				{
					e.Graphics.DrawImage(errorBitmap, e.Bounds.X, e.Bounds.Y + ((e.Bounds.Height - errorBitmap.Height) / 2), errorBitmap.Width, errorBitmap.Height);
				}
				else if (strType == "Warning")
				{
					e.Graphics.DrawImage(warningBitmap, e.Bounds.X, e.Bounds.Y + ((e.Bounds.Height - warningBitmap.Height) / 2), warningBitmap.Width, warningBitmap.Height);
				}
				else if (strType == "Info")
				{
					e.Graphics.DrawImage(infoBitmap, e.Bounds.X, e.Bounds.Y + ((e.Bounds.Height - infoBitmap.Height) / 2), infoBitmap.Width, infoBitmap.Height);
				}
				else
				{
					e.Graphics.DrawImage(knownissueBitmap, e.Bounds.X, e.Bounds.Y + ((e.Bounds.Height - knownissueBitmap.Height) / 2), knownissueBitmap.Width, knownissueBitmap.Height);
				}
			}
		}

		private void gridView1_EndSorting(object sender, System.EventArgs e)
		{
			// Captures the current grouping after every sort, in the same pair format FormClosing
			// uses; it reaches disk only when Settings are saved at close.
			if (gridView1.Columns.Count < 1)
				return;
			
			String strHeader = "";
			for(int z = 0; z < gridView1.Columns.Count; z++)
			{
				if (gridView1.Columns[z].GroupIndex != -1)
				{
					strHeader = strHeader + z + "," + gridView1.Columns[z].GroupIndex + ",";
				}
			}
			Settings.Default.GroupHeader = strHeader;
		}

		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
		}

		private void gridView1_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+C copies the selection in the same format as the context menu's Copy.
			if (e.KeyCode == Keys.C && e.Control)
			{
				string copiedValues = GetSelectedValues(gridView1);
				if(copiedValues.Length > 0) Clipboard.SetDataObject(copiedValues);
			}
		}

		private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The details follow the focused row, not the whole selection.
			UpdateDetailsGrid(gridView1.FocusedRowHandle);

			int dataRows = gridView1.DataRowCount;
				
			if (gridView1.FilteredColumnsCount > 0)
				OptionPanel.Text = "Filter Active (" + dataRows + " Results)";
			else
				OptionPanel.Text = "No Filter";
		}

		private void gridView1_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
		{
			//need to restrict filter combobox, 2 rows are enough
			if (e.ComboBox.Items.Count > 3)
			{
				// Removing index 2 twice drops the third and fourth entries: four entries leave
				// the first two, and five leave the first two and the last.
				e.ComboBox.Items.RemoveAt(2);
				e.ComboBox.Items.RemoveAt(2);
			}
		}

		private void gridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// An editor opens only on a second request for the same cell, except in the Active
			// column, where it opens at once; a first request anywhere else just records the cell.
			GridView view = sender as GridView;
			if (prevColumn != view.FocusedColumn || prevRow != view.FocusedRowHandle)
			{
				if (view.FocusedColumn.FieldName != "Active")
					e.Cancel = true;
			}
			prevColumn = view.FocusedColumn;
			prevRow = view.FocusedRowHandle;
		}

		private void gridView2_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{

		}

		private void gridView2_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The first request for a new cell is cancelled, and a repeated request on the same
			// cell is allowed.
			GridView view = sender as GridView;
			if (prevColumn2 != view.FocusedColumn || prevRow2 != view.FocusedRowHandle)
			{
				//do not enter editmode in property grid
				e.Cancel = true;
			}
			prevColumn2 = view.FocusedColumn;
			prevRow2 = view.FocusedRowHandle;
		}

		
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			//export button
			if (gridView1.RowCount > 0)
			{
				this.toolStripButton2.Enabled = true;
				this.exportToolStripMenuItem.Enabled = true;
				this.saveResultsToolStripMenuItem.Enabled = true;
			}
			else
			{
				this.toolStripButton2.Enabled = false;
				this.exportToolStripMenuItem.Enabled = false;
				this.saveResultsToolStripMenuItem.Enabled = false;
			}

			if (this.resultFileLoaded == true)
			{
				this.toolStripButton2.Enabled = false;
				this.exportToolStripMenuItem.Enabled = false;
			}
		}

		
		private void toolStripButtonImportTest_Click(object sender, System.EventArgs e)
		{
			// Reachable only through the test button, which MainForm1_Load removes from the
			// toolbar.
			ImportTestForm testForm = new ImportTestForm();
			testForm.Show();
		}

		public void AddMessage(String s)
		{
			// Safe to call from any thread: off the UI thread it re-invokes itself through the
			// toolbar's Invoke, which blocks until the status text is set.
			if(toolBar1.InvokeRequired)
			{
				toolBar1.Invoke(new AddMessageDelegate(AddMessage), new Object[] {s});
			}
			else
			{
				MessagePanel.Text = s;
			}
		}

		private void toolStripDropDownButton1_Click(object sender, EventArgs e)
		{
			// Requests cancellation on the current worker and sets BreakByUser, which ShowResults
			// checks in order to report incomplete results.
			if (this.backgroundWorker1 != null)
			{
				this.backgroundWorker1.CancelAsync();
				checker.BreakByUser = true;
			}
			this.MessagePanel.Text = "Stopping...";
			log.Add("Stop requested...");
		}

		private void MainForm1_Move(object sender, System.EventArgs e)
		{
			if (demoModeForm != null && demoModeForm.Visible)
			{
				demoModeForm.SetPosition();
			}
		}

		private void saveResultsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Saves the whole result data set, Result and Property tables included, as XML; it is
			// offered only when there is at least one result row. The dialog confirms before
			// overwriting a file.
			if (resultDataSet != null && resultDataSet.Tables["Result"] != null && resultDataSet.Tables["Result"].Rows.Count > 0 )
			{
				string filename = "";
				SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
				saveFileDialog.Filter = loadsaveFormatStrings[0];
				saveFileDialog.ShowHelp = false;
				saveFileDialog.Title = @"Save Result File";
				saveFileDialog.OverwritePrompt = true;

				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					filename = saveFileDialog.FileName;
					try
					{
						MessagePanel.Text = "Saving...";
						statusBar1.Refresh();
						Cursor.Current = Cursors.WaitCursor;

						resultDataSet.WriteXml(filename);

						log.Add("\r\n Saved Result File: " + filename);
						MessagePanel.Text = @"Saved Result File: " + filename;
					}
					catch (Exception ex)
					{
						MessageBox.Show(@"The file could not be saved." + "\r\n\r\n Description: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					finally
					{
						Cursor.Current = Cursors.Default;
					}
				}
			}		
		}

		private void loadResultsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Replaces the current results with those in an XML file and rebinds the grid the same
			// way ShowResults does, without sorting, group restore or statistics.
			if (resultDataSet != null && resultDataSet.Tables["Result"] != null)
			{
				string filename = "";
				OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
				openFileDialog.Filter = loadsaveFormatStrings[0];
				openFileDialog.ShowHelp = false;
				openFileDialog.Title = @"Load Result File";

				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					filename = openFileDialog.FileName;
					try
					{
						MessagePanel.Text = "Loading...";
						statusBar1.Refresh();

						Cursor.Current = Cursors.WaitCursor;
						gridView1.BeginUpdate();

						this.resultDataSet.Clear();
						XmlReaderSettings readerSettings = new XmlReaderSettings();
						// With DTD processing prohibited and no resolver set, the reader fetches
						// no external resources while parsing.
						readerSettings.DtdProcessing = DtdProcessing.Prohibit;
						readerSettings.XmlResolver = null;
						using (XmlReader reader = XmlReader.Create(filename, readerSettings))
						{
							this.resultDataSet.ReadXml(reader);
						}
						gridControl1.DataSource = resultDataSet.Tables["Result"];
			
						gridView1.Columns["ResultID"].VisibleIndex = -1;
						gridView1.Columns["Details"].BestFit();
			
						if (gridView1.Columns.ColumnByName("Image") == null)
						{
							GridColumn iCol = new DevExpress.XtraGrid.Columns.GridColumn();
							iCol.Name = "Image";
							iCol.Caption = " ";
							iCol.VisibleIndex = 0;
							iCol.Width = 20;
							iCol.Options = imageColumnOptions;
							gridView1.Columns.Add(iCol);
						}
						gridView1.BestFitColumns();

						//select first row
						UpdateDetailsGrid(0);

						log.Clear();
						log.Add("\r\n Loaded result file: " + filename);

						// Marks the results as loaded, which disables export in timer1_Tick and
						// recheck in contextMenu1_Opening.
						resultFileLoaded = true;
						MessagePanel.Text = @"Loaded Result File: " + filename;
					}
					catch (Exception ex)
					{
						MessageBox.Show(@"The file could not be loaded." + "\r\n\r\n Description: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					finally
					{
						// Runs even when reading fails, matching the BeginUpdate above; after a
						// failed read the data set can be left cleared or partly filled.
						gridView1.EndUpdate();
						Cursor.Current = Cursors.Default;
					}
				}
			}	
		}

		#endregion Methods

		#region windows generated

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The components container holds the timer and the context menu, which the
				// designer created with it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm1));
			this.toolBar1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonImportTest = new System.Windows.Forms.ToolStripButton();
			this.menuBar1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkObjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reportingLanguageTranslationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.requestRegistrationKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importRegistrationKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.productHomepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.orderProductToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.gridControl1 = new Garrino.Testing.CustomGridControl();
			this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemRecheck = new System.Windows.Forms.ToolStripMenuItem();
			this.gridView1 = new Garrino.Testing.CustomGridControl.View();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.gridControl2 = new Garrino.Testing.CustomGridControl();
			this.gridView2 = new Garrino.Testing.CustomGridControl.View();
			this.statusBar1 = new System.Windows.Forms.StatusStrip();
			this.MessagePanel = new System.Windows.Forms.ToolStripStatusLabel();
			this.ProgressPanelMarquee = new System.Windows.Forms.ToolStripProgressBar();
			this.ProgressPanel = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.OptionPanel = new System.Windows.Forms.ToolStripStatusLabel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lblDetails = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolBar1.SuspendLayout();
			this.menuBar1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			this.contextMenu1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			this.statusBar1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.toolStripButton3,
            this.toolStripButtonImportTest});
			this.toolBar1.Location = new System.Drawing.Point(0, 24);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Size = new System.Drawing.Size(1032, 25);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.Text = "toolStrip1";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(103, 22);
			this.toolStripButton1.Text = "Check Objects";
			this.toolStripButton1.Click += new System.EventHandler(this.checkObjectsToolStripMenuItem_Click);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(60, 22);
			this.toolStripButton2.Text = "Export";
			this.toolStripButton2.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size(69, 22);
			this.toolStripButton3.Text = "Options";
			this.toolStripButton3.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// toolStripButtonImportTest
			// 
			this.toolStripButtonImportTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonImportTest.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonImportTest.Image")));
			this.toolStripButtonImportTest.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonImportTest.Name = "toolStripButtonImportTest";
			this.toolStripButtonImportTest.Size = new System.Drawing.Size(33, 22);
			this.toolStripButtonImportTest.Text = "Test";
			this.toolStripButtonImportTest.Visible = false;
			this.toolStripButtonImportTest.Click += new System.EventHandler(this.toolStripButtonImportTest_Click);
			// 
			// menuBar1
			// 
			this.menuBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuBar1.Location = new System.Drawing.Point(0, 0);
			this.menuBar1.Name = "menuBar1";
			this.menuBar1.Size = new System.Drawing.Size(1032, 24);
			this.menuBar1.TabIndex = 1;
			this.menuBar1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkObjectsToolStripMenuItem,
            this.loadResultsToolStripMenuItem,
            this.saveResultsToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// checkObjectsToolStripMenuItem
			// 
			this.checkObjectsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("checkObjectsToolStripMenuItem.Image")));
			this.checkObjectsToolStripMenuItem.Name = "checkObjectsToolStripMenuItem";
			this.checkObjectsToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.checkObjectsToolStripMenuItem.Text = "Check &Objects...";
			this.checkObjectsToolStripMenuItem.Click += new System.EventHandler(this.checkObjectsToolStripMenuItem_Click);
			// 
			// loadResultsToolStripMenuItem
			// 
			this.loadResultsToolStripMenuItem.Name = "loadResultsToolStripMenuItem";
			this.loadResultsToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.loadResultsToolStripMenuItem.Text = "&Load Results...";
			this.loadResultsToolStripMenuItem.Click += new System.EventHandler(this.loadResultsToolStripMenuItem_Click);
			// 
			// saveResultsToolStripMenuItem
			// 
			this.saveResultsToolStripMenuItem.Name = "saveResultsToolStripMenuItem";
			this.saveResultsToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.saveResultsToolStripMenuItem.Text = "&Save Results...";
			this.saveResultsToolStripMenuItem.Click += new System.EventHandler(this.saveResultsToolStripMenuItem_Click);
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportToolStripMenuItem.Image")));
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.exportToolStripMenuItem.Text = "&Export...";
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(156, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportingLanguageTranslationsToolStripMenuItem,
            this.optionsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.toolsToolStripMenuItem.Text = "&Tools";
			// 
			// reportingLanguageTranslationsToolStripMenuItem
			// 
			this.reportingLanguageTranslationsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportingLanguageTranslationsToolStripMenuItem.Image")));
			this.reportingLanguageTranslationsToolStripMenuItem.Name = "reportingLanguageTranslationsToolStripMenuItem";
			this.reportingLanguageTranslationsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
			this.reportingLanguageTranslationsToolStripMenuItem.Text = "&Reporting Language Translations...";
			this.reportingLanguageTranslationsToolStripMenuItem.Click += new System.EventHandler(this.reportingLanguageTranslationsToolStripMenuItem_Click);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripMenuItem.Image")));
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
			this.optionsToolStripMenuItem.Text = "&Options...";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchHelpToolStripMenuItem,
            this.helpIndexToolStripMenuItem,
            this.toolStripMenuItem2,
            this.checkForUpdatesToolStripMenuItem,
            this.requestRegistrationKeyToolStripMenuItem,
            this.importRegistrationKeyToolStripMenuItem,
            this.toolStripMenuItem3,
            this.productHomepageToolStripMenuItem,
            this.orderProductToolStripMenuItem,
            this.toolStripMenuItem4,
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// searchHelpToolStripMenuItem
			// 
			this.searchHelpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("searchHelpToolStripMenuItem.Image")));
			this.searchHelpToolStripMenuItem.Name = "searchHelpToolStripMenuItem";
			this.searchHelpToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.searchHelpToolStripMenuItem.Text = "&Search Help";
			this.searchHelpToolStripMenuItem.Click += new System.EventHandler(this.searchHelpToolStripMenuItem_Click);
			// 
			// helpIndexToolStripMenuItem
			// 
			this.helpIndexToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpIndexToolStripMenuItem.Image")));
			this.helpIndexToolStripMenuItem.Name = "helpIndexToolStripMenuItem";
			this.helpIndexToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.helpIndexToolStripMenuItem.Text = "&Help Index";
			this.helpIndexToolStripMenuItem.Click += new System.EventHandler(this.helpIndexToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(210, 6);
			// 
			// checkForUpdatesToolStripMenuItem
			// 
			this.checkForUpdatesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("checkForUpdatesToolStripMenuItem.Image")));
			this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.checkForUpdatesToolStripMenuItem.Text = "Check for &Updates...";
			this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
			// 
			// requestRegistrationKeyToolStripMenuItem
			// 
			this.requestRegistrationKeyToolStripMenuItem.Name = "requestRegistrationKeyToolStripMenuItem";
			this.requestRegistrationKeyToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.requestRegistrationKeyToolStripMenuItem.Text = "&Request Registration Key...";
			this.requestRegistrationKeyToolStripMenuItem.Click += new System.EventHandler(this.requestRegistrationKeyToolStripMenuItem_Click);
			// 
			// importRegistrationKeyToolStripMenuItem
			// 
			this.importRegistrationKeyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("importRegistrationKeyToolStripMenuItem.Image")));
			this.importRegistrationKeyToolStripMenuItem.Name = "importRegistrationKeyToolStripMenuItem";
			this.importRegistrationKeyToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.importRegistrationKeyToolStripMenuItem.Text = "&Import Registration Key...";
			this.importRegistrationKeyToolStripMenuItem.Click += new System.EventHandler(this.importRegistrationKeyToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(210, 6);
			// 
			// productHomepageToolStripMenuItem
			// 
			this.productHomepageToolStripMenuItem.Name = "productHomepageToolStripMenuItem";
			this.productHomepageToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.productHomepageToolStripMenuItem.Text = "Product H&omepage...";
			this.productHomepageToolStripMenuItem.Click += new System.EventHandler(this.productHomepageToolStripMenuItem_Click);
			// 
			// orderProductToolStripMenuItem
			// 
			this.orderProductToolStripMenuItem.Name = "orderProductToolStripMenuItem";
			this.orderProductToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.orderProductToolStripMenuItem.Text = "Or&der Product...";
			this.orderProductToolStripMenuItem.Click += new System.EventHandler(this.orderProductToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(210, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 49);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1032, 564);
			this.panel1.TabIndex = 2;
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.Control;
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 406);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(1032, 8);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.tabControl1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(4);
			this.panel2.Size = new System.Drawing.Size(1032, 414);
			this.panel2.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(4, 4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(1024, 406);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.gridControl1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(1016, 380);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Check Results";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// gridControl1
			// 
			this.gridControl1.ContextMenuStrip = this.contextMenu1;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.EmbeddedNavigator.Name = "";
			this.helpProvider1.SetHelpKeyword(this.gridControl1, "Check Results (window)");
			this.helpProvider1.SetHelpNavigator(this.gridControl1, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.gridControl1.Location = new System.Drawing.Point(3, 3);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.helpProvider1.SetShowHelp(this.gridControl1, true);
			this.gridControl1.Size = new System.Drawing.Size(1010, 374);
			this.gridControl1.Styles.AddReplace("ColumnFilterButton", new DevExpress.Utils.ViewStyleEx("ColumnFilterButton", "Grid", System.Drawing.Color.Red, System.Drawing.SystemColors.ControlDark, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl1.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0))))), System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl1.Styles.AddReplace("GroupPanel", new DevExpress.Utils.ViewStyleEx("GroupPanel", "Grid", "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.ControlLight, System.Drawing.SystemColors.ControlText, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl1.Styles.AddReplace("FilterPanel", new DevExpress.Utils.ViewStyleEx("FilterPanel", "Grid", "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192))))), System.Drawing.SystemColors.ControlText, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))), System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal));
			this.gridControl1.Styles.AddReplace("HeaderPanel", new DevExpress.Utils.ViewStyleEx("HeaderPanel", "Grid", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl1.TabIndex = 1;
			this.gridControl1.Text = "gridControl1";
			// 
			// contextMenu1
			// 
			this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopy,
            this.toolStripSeparator2,
            this.toolStripMenuItemRecheck});
			this.contextMenu1.Name = "contextMenu1";
			this.contextMenu1.Size = new System.Drawing.Size(166, 54);
			this.contextMenu1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu1_Opening);
			// 
			// toolStripMenuItemCopy
			// 
			this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			this.toolStripMenuItemCopy.Size = new System.Drawing.Size(165, 22);
			this.toolStripMenuItemCopy.Text = "&Copy";
			this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(162, 6);
			// 
			// toolStripMenuItemRecheck
			// 
			this.toolStripMenuItemRecheck.Name = "toolStripMenuItemRecheck";
			this.toolStripMenuItemRecheck.Size = new System.Drawing.Size(165, 22);
			this.toolStripMenuItemRecheck.Text = "&Recheck Object...";
			this.toolStripMenuItemRecheck.Click += new System.EventHandler(this.toolStripMenuItemRecheck_Click);
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AutoSelectAllInEditor = false;
			this.gridView1.OptionsBehavior.ShowAllTableValuesInFilterPopup = true;
			this.gridView1.OptionsBehavior.ShowEditorOnMouseUp = true;
			this.gridView1.OptionsDetail.EnableMasterViewMode = false;
			this.gridView1.OptionsNavigation.UseTabKey = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowDetailButtons = false;
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.SelectionChanged += new DevExpress.XtraGrid.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
			this.gridView1.ShowFilterPopupListBox += new DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventHandler(this.gridView1_ShowFilterPopupListBox);
			this.gridView1.EndSorting += new System.EventHandler(this.gridView1_EndSorting);
			this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
			this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
			this.gridView1.ColumnFilterChanged += new System.EventHandler(this.gridView1_ColumnFilterChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.textBox2);
			this.tabPage2.Controls.Add(this.textBox1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(1016, 380);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Log";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// textBox2
			// 
			this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.textBox2.BackColor = System.Drawing.SystemColors.Control;
			this.helpProvider1.SetHelpKeyword(this.textBox2, "Log (window)");
			this.helpProvider1.SetHelpNavigator(this.textBox2, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.textBox2.Location = new System.Drawing.Point(3, 348);
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.textBox2, true);
			this.textBox2.Size = new System.Drawing.Size(1010, 23);
			this.textBox2.TabIndex = 1;
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider1.SetHelpKeyword(this.textBox1, "Log (window)");
			this.helpProvider1.SetHelpNavigator(this.textBox1, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.textBox1.Location = new System.Drawing.Point(3, 3);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.helpProvider1.SetShowHelp(this.textBox1, true);
			this.textBox1.Size = new System.Drawing.Size(1010, 339);
			this.textBox1.TabIndex = 0;
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.gridControl2);
			this.panel3.Controls.Add(this.statusBar1);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 414);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(6);
			this.panel3.Size = new System.Drawing.Size(1032, 150);
			this.panel3.TabIndex = 1;
			// 
			// gridControl2
			// 
			this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl2.EmbeddedNavigator.Name = "";
			this.helpProvider1.SetHelpKeyword(this.gridControl2, "Check Results (window)");
			this.helpProvider1.SetHelpNavigator(this.gridControl2, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.gridControl2.Location = new System.Drawing.Point(6, 24);
			this.gridControl2.MainView = this.gridView2;
			this.gridControl2.Name = "gridControl2";
			this.helpProvider1.SetShowHelp(this.gridControl2, true);
			this.gridControl2.Size = new System.Drawing.Size(1020, 98);
			this.gridControl2.Styles.AddReplace("HeaderPanel", new DevExpress.Utils.ViewStyleEx("HeaderPanel", "Grid", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl2.TabIndex = 0;
			this.gridControl2.Text = "gridControl2";
			// 
			// gridView2
			// 
			this.gridView2.GridControl = this.gridControl2;
			this.gridView2.Name = "gridView2";
			this.gridView2.OptionsNavigation.UseTabKey = false;
			this.gridView2.OptionsView.ShowGroupPanel = false;
			this.gridView2.OptionsView.ShowIndicator = false;
			this.gridView2.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView2_CustomDrawCell);
			this.gridView2.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView2_ShowingEditor);
			// 
			// statusBar1
			// 
			this.statusBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MessagePanel,
            this.ProgressPanelMarquee,
            this.ProgressPanel,
            this.toolStripDropDownButton1,
            this.OptionPanel});
			this.statusBar1.Location = new System.Drawing.Point(6, 122);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(1020, 22);
			this.statusBar1.TabIndex = 2;
			this.statusBar1.Text = "statusStrip1";
			// 
			// MessagePanel
			// 
			this.MessagePanel.AutoSize = false;
			this.MessagePanel.Name = "MessagePanel";
			this.MessagePanel.Size = new System.Drawing.Size(500, 17);
			this.MessagePanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ProgressPanelMarquee
			// 
			this.ProgressPanelMarquee.Name = "ProgressPanelMarquee";
			this.ProgressPanelMarquee.Size = new System.Drawing.Size(45, 16);
			this.ProgressPanelMarquee.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.ProgressPanelMarquee.Visible = false;
			// 
			// ProgressPanel
			// 
			this.ProgressPanel.Name = "ProgressPanel";
			this.ProgressPanel.Size = new System.Drawing.Size(200, 16);
			this.ProgressPanel.Visible = false;
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.ShowDropDownArrow = false;
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(51, 20);
			this.toolStripDropDownButton1.Text = "Stop";
			this.toolStripDropDownButton1.Visible = false;
			this.toolStripDropDownButton1.Click += new System.EventHandler(this.toolStripDropDownButton1_Click);
			// 
			// OptionPanel
			// 
			this.OptionPanel.AutoSize = false;
			this.OptionPanel.Name = "OptionPanel";
			this.OptionPanel.Size = new System.Drawing.Size(505, 17);
			this.OptionPanel.Spring = true;
			this.OptionPanel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.lblDetails);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(6, 6);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(1020, 18);
			this.panel4.TabIndex = 1;
			// 
			// lblDetails
			// 
			this.lblDetails.AutoSize = true;
			this.lblDetails.Location = new System.Drawing.Point(4, 2);
			this.lblDetails.Name = "lblDetails";
			this.lblDetails.Size = new System.Drawing.Size(39, 13);
			this.lblDetails.TabIndex = 0;
			this.lblDetails.Text = "Details";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// MainForm1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1032, 613);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.menuBar1);
			this.helpProvider1.SetHelpKeyword(this, "Check Results (window)");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuBar1;
			this.Name = "MainForm1";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "garrino Check Tool for Microsoft Dynamics NAV";
			this.Load += new System.EventHandler(this.MainForm1_Load);
			this.Activated += new System.EventHandler(this.MainForm1_Activated);
			this.Move += new System.EventHandler(this.MainForm1_Move);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm1_FormClosing);
			this.Resize += new System.EventHandler(this.MainForm1_Resize);
			this.toolBar1.ResumeLayout(false);
			this.toolBar1.PerformLayout();
			this.menuBar1.ResumeLayout(false);
			this.menuBar1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			this.contextMenu1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			this.statusBar1.ResumeLayout(false);
			this.statusBar1.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion		

		#endregion
	}
}
