/*
 * A Windows Forms harness that reads an exported object file through ImportManager and shows what
 * was parsed, both in tabbed grids and as text dumps in the multiline box. "Set Importfile" hands
 * the chosen file to the shared manager globalim and lists its object headers in the combo box.
 * Each "Load" button then passes a type and an ID parsed from the combo text (no file name) to
 * globalim.LoadObject and keeps the result in actObject. It rebinds the grids through
 * ShowImportedObject, runs do_globals_test, and queries the concrete type. The "import" button
 * instead runs a fresh manager over the whole file and follows its progress and per-object events.
 * The "Anhalten" checkbox can halt that run.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using Garrino.NavImportManager;

namespace Garrino.Testing
{
	public class ImportTestForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.OpenFileDialog openDlg;
		private System.Windows.Forms.TextBox txtBox;
		private System.Windows.Forms.CheckBox docodeChkB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox stopcheckb;
		private System.Windows.Forms.Button setimportfilbtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button LoadTablebtn;
		private System.Windows.Forms.Button Loadformbtn;
		private DevExpress.XtraGrid.GridControl propGrid;
		private DevExpress.XtraGrid.GridControl funcGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraGrid.GridControl varGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
		private DevExpress.XtraGrid.GridControl fieldGrid;
		private DevExpress.XtraGrid.GridControl controlGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
		private DevExpress.XtraGrid.GridControl keyGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.TabPage tabPage7;
		private DevExpress.XtraGrid.GridControl elementGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView elemgrid;
		private System.Windows.Forms.Button loadreportbtn;
		private System.Windows.Forms.Button loaddataportbtn;
		private System.Windows.Forms.Button loadcodeunitbtn;
		private System.Windows.Forms.Button loadXMLprtbtn;
		private System.Windows.Forms.Button loadmensuiteBtn;
		private System.Windows.Forms.ComboBox objnoCB;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem varmenuItem1;


		/// <summary>
		/// Shared manager used by "Set Importfile" and every Load button; it is created in the
		/// constructor and has no event handlers attached, unlike the per-run manager in
		/// button1_Click.
		/// </summary>
		private ImportManager globalim;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
		private DevExpress.XtraGrid.Blending.XtraGridBlending xtraGridBlending1;
		private System.Windows.Forms.TabPage tabPage8;
		private DevExpress.XtraGrid.GridControl sgrid;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView2;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
		private System.Windows.Forms.Button systestbtn;
		private System.Windows.Forms.Button loadPageBtn;
		private System.Windows.Forms.TabPage tabPage9;
		private DevExpress.XtraGrid.GridControl actionGrid;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView actionGridView;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;

		/// <summary>
		/// The object most recently returned by LoadObject, or null after a failed lookup;
		/// do_globals_test and the variables export menu both read it, so it must be set before
		/// they run.
		/// </summary>
		private NavObject actObject;

		public ImportTestForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Created right after the designer setup so that globalim exists before any button
			// handler can run.
			globalim=new ImportManager(null);
			actObject=null;
			// ************ TEST
			DataTable dt = new DataTable("MyTable");

			// Create some columns.
			int columns = 4;
			for (int i=0;i<columns;i++)
			{
				// Every column is typed as StringIntObject, so the sort-test grid holds those
				// objects rather than plain strings.
				dt.Columns.Add(new DataColumn(String.Format("Col{0}",i),typeof(StringIntObject)));
			}

			// Create some data.
			int rows = 100;
			Random ran = new Random();
			for (int r=0;r<rows;r++)
			{
				DataRow row = dt.NewRow();
				for (int j=0;j<columns;j++)
				{
					// The product of 0..99 and 0..4 gives values from 0 to 396, and any cell whose
					// second draw is 0 becomes 0; for example 37*3 gives "111".
					int rr = ran.Next(100)*ran.Next(5);
					row[j]= new StringIntObject(rr.ToString()); 
				}
				dt.Rows.Add(row);
			}
			// Bound only after all 100 rows of 4 columns are filled, so the grid receives the
			// finished table in one step.
			this.sgrid.DataSource=dt;
		} // ImportTestForm()

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region "Fom Designer generated Code"
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.openDlg = new System.Windows.Forms.OpenFileDialog();
			this.txtBox = new System.Windows.Forms.TextBox();
			this.docodeChkB = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.stopcheckb = new System.Windows.Forms.CheckBox();
			this.setimportfilbtn = new System.Windows.Forms.Button();
			this.LoadTablebtn = new System.Windows.Forms.Button();
			this.Loadformbtn = new System.Windows.Forms.Button();
			this.propGrid = new DevExpress.XtraGrid.GridControl();
			this.bandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.funcGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.varGrid = new DevExpress.XtraGrid.GridControl();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.varmenuItem1 = new System.Windows.Forms.MenuItem();
			this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.fieldGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.controlGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.keyGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.elementGrid = new DevExpress.XtraGrid.GridControl();
			this.elemgrid = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.sgrid = new DevExpress.XtraGrid.GridControl();
			this.bandedGridView2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.tabPage9 = new System.Windows.Forms.TabPage();
			this.actionGrid = new DevExpress.XtraGrid.GridControl();
			this.actionGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.loadreportbtn = new System.Windows.Forms.Button();
			this.loaddataportbtn = new System.Windows.Forms.Button();
			this.loadcodeunitbtn = new System.Windows.Forms.Button();
			this.loadXMLprtbtn = new System.Windows.Forms.Button();
			this.loadmensuiteBtn = new System.Windows.Forms.Button();
			this.objnoCB = new System.Windows.Forms.ComboBox();
			this.xtraGridBlending1 = new DevExpress.XtraGrid.Blending.XtraGridBlending();
			this.systestbtn = new System.Windows.Forms.Button();
			this.loadPageBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.propGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.funcGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.varGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fieldGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.controlGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.keyGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.elementGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.elemgrid)).BeginInit();
			this.tabPage8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sgrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView2)).BeginInit();
			this.tabPage9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(16, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "import";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// txtBox
			// 
			this.txtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBox.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtBox.Location = new System.Drawing.Point(8, 408);
			this.txtBox.Multiline = true;
			this.txtBox.Name = "txtBox";
			this.txtBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtBox.Size = new System.Drawing.Size(968, 152);
			this.txtBox.TabIndex = 2;
			this.txtBox.WordWrap = false;
			// 
			// docodeChkB
			// 
			this.docodeChkB.Checked = true;
			this.docodeChkB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.docodeChkB.Location = new System.Drawing.Point(120, 8);
			this.docodeChkB.Name = "docodeChkB";
			this.docodeChkB.Size = new System.Drawing.Size(104, 24);
			this.docodeChkB.TabIndex = 6;
			this.docodeChkB.Text = "Code ausgeben";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.SystemColors.Window;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(8, 568);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(960, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "label1";
			// 
			// stopcheckb
			// 
			this.stopcheckb.Enabled = false;
			this.stopcheckb.Location = new System.Drawing.Point(248, 8);
			this.stopcheckb.Name = "stopcheckb";
			this.stopcheckb.Size = new System.Drawing.Size(104, 24);
			this.stopcheckb.TabIndex = 9;
			this.stopcheckb.Text = "Anhalten";
			// 
			// setimportfilbtn
			// 
			this.setimportfilbtn.Location = new System.Drawing.Point(368, 8);
			this.setimportfilbtn.Name = "setimportfilbtn";
			this.setimportfilbtn.Size = new System.Drawing.Size(96, 24);
			this.setimportfilbtn.TabIndex = 10;
			this.setimportfilbtn.Text = "Set Importfile";
			this.setimportfilbtn.Click += new System.EventHandler(this.setimportfilbtn_Click);
			// 
			// LoadTablebtn
			// 
			this.LoadTablebtn.Location = new System.Drawing.Point(276, 43);
			this.LoadTablebtn.Name = "LoadTablebtn";
			this.LoadTablebtn.Size = new System.Drawing.Size(75, 23);
			this.LoadTablebtn.TabIndex = 12;
			this.LoadTablebtn.Text = "Load Table";
			this.LoadTablebtn.Click += new System.EventHandler(this.LoadTablebtn_Click);
			// 
			// Loadformbtn
			// 
			this.Loadformbtn.Location = new System.Drawing.Point(356, 43);
			this.Loadformbtn.Name = "Loadformbtn";
			this.Loadformbtn.Size = new System.Drawing.Size(75, 23);
			this.Loadformbtn.TabIndex = 14;
			this.Loadformbtn.Text = "Load Form";
			this.Loadformbtn.Click += new System.EventHandler(this.Loadformbtn_Click);
			// 
			// propGrid
			// 
			this.propGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.propGrid.EmbeddedNavigator.Name = "";
			this.propGrid.Location = new System.Drawing.Point(0, 0);
			this.propGrid.MainView = this.bandedGridView1;
			this.propGrid.Name = "propGrid";
			this.propGrid.Size = new System.Drawing.Size(960, 302);
			this.propGrid.TabIndex = 21;
			this.propGrid.Text = "gridControl1";
			this.propGrid.Views.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																						   this.bandedGridView1});
			// 
			// bandedGridView1
			// 
			this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
																										this.gridBand1});
			this.bandedGridView1.GridControl = this.propGrid;
			this.bandedGridView1.Name = "bandedGridView1";
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "gridBand1";
			this.gridBand1.Name = "gridBand1";
			// 
			// funcGrid
			// 
			this.funcGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.funcGrid.EmbeddedNavigator.Name = "";
			this.funcGrid.Location = new System.Drawing.Point(0, 0);
			this.funcGrid.MainView = this.gridView2;
			this.funcGrid.Name = "funcGrid";
			this.funcGrid.Size = new System.Drawing.Size(960, 302);
			this.funcGrid.TabIndex = 22;
			this.funcGrid.Text = "gridControl1";
			this.funcGrid.Views.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																						   this.gridView2});
			// 
			// gridView2
			// 
			this.gridView2.GridControl = this.funcGrid;
			this.gridView2.Name = "gridView2";
			this.gridView2.OptionsView.ColumnAutoWidth = false;
			this.gridView2.OptionsView.ShowGroupPanel = false;
			// 
			// varGrid
			// 
			this.varGrid.ContextMenu = this.contextMenu1;
			this.varGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.varGrid.EmbeddedNavigator.Name = "";
			this.varGrid.Location = new System.Drawing.Point(0, 0);
			this.varGrid.MainView = this.gridView3;
			this.varGrid.Name = "varGrid";
			this.varGrid.Size = new System.Drawing.Size(960, 302);
			this.varGrid.TabIndex = 23;
			this.varGrid.Text = "gridControl1";
			this.varGrid.Views.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																						  this.gridView3});
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.varmenuItem1});
			// 
			// varmenuItem1
			// 
			this.varmenuItem1.Index = 0;
			this.varmenuItem1.Text = "Export";
			this.varmenuItem1.Click += new System.EventHandler(this.varmenuItem1_Click);
			// 
			// gridView3
			// 
			this.gridView3.GridControl = this.varGrid;
			this.gridView3.Name = "gridView3";
			this.gridView3.OptionsBehavior.AutoSelectAllInEditor = false;
			this.gridView3.OptionsSelection.MultiSelect = true;
			this.gridView3.OptionsView.ColumnAutoWidth = false;
			this.gridView3.OptionsView.ShowGroupPanel = false;
			// 
			// fieldGrid
			// 
			this.fieldGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.fieldGrid.EmbeddedNavigator.Name = "";
			this.fieldGrid.Location = new System.Drawing.Point(0, 0);
			this.fieldGrid.MainView = this.gridView4;
			this.fieldGrid.Name = "fieldGrid";
			this.fieldGrid.Size = new System.Drawing.Size(960, 302);
			this.fieldGrid.TabIndex = 24;
			this.fieldGrid.Text = "gridControl1";
			this.fieldGrid.Views.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																							this.gridView4});
			// 
			// gridView4
			// 
			this.gridView4.GridControl = this.fieldGrid;
			this.gridView4.Name = "gridView4";
			this.gridView4.OptionsView.ColumnAutoWidth = false;
			this.gridView4.OptionsView.ShowGroupedColumns = true;
			this.gridView4.OptionsView.ShowGroupPanel = false;
			// 
			// controlGrid
			// 
			this.controlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.controlGrid.EmbeddedNavigator.Name = "";
			this.controlGrid.Location = new System.Drawing.Point(0, 0);
			this.controlGrid.MainView = this.gridView5;
			this.controlGrid.Name = "controlGrid";
			this.controlGrid.Size = new System.Drawing.Size(960, 302);
			this.controlGrid.TabIndex = 25;
			this.controlGrid.Text = "gridControl1";
			this.controlGrid.Views.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																							  this.gridView5});
			// 
			// gridView5
			// 
			this.gridView5.GridControl = this.controlGrid;
			this.gridView5.Name = "gridView5";
			this.gridView5.OptionsView.ColumnAutoWidth = false;
			this.gridView5.OptionsView.ShowGroupedColumns = true;
			this.gridView5.OptionsView.ShowGroupPanel = false;
			// 
			// keyGrid
			// 
			this.keyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.keyGrid.EmbeddedNavigator.Name = "";
			this.keyGrid.Location = new System.Drawing.Point(0, 0);
			this.keyGrid.MainView = this.gridView7;
			this.keyGrid.Name = "keyGrid";
			this.keyGrid.Size = new System.Drawing.Size(960, 302);
			this.keyGrid.TabIndex = 26;
			this.keyGrid.Text = "gridControl1";
			this.keyGrid.Views.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																						  this.gridView7,
																						  this.gridView6});
			// 
			// gridView7
			// 
			this.gridView7.GridControl = this.keyGrid;
			this.gridView7.Name = "gridView7";
			this.gridView7.OptionsView.ColumnAutoWidth = false;
			this.gridView7.OptionsView.ShowGroupPanel = false;
			// 
			// gridView6
			// 
			this.gridView6.GridControl = null;
			this.gridView6.Name = "gridView6";
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage7);
			this.tabControl1.Controls.Add(this.tabPage8);
			this.tabControl1.Controls.Add(this.tabPage9);
			this.tabControl1.Location = new System.Drawing.Point(8, 72);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(968, 328);
			this.tabControl1.TabIndex = 27;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.propGrid);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(960, 302);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Properties";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.varGrid);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(960, 302);
			this.tabPage6.TabIndex = 5;
			this.tabPage6.Text = "Variables";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.keyGrid);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(960, 302);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Keys";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.fieldGrid);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(960, 302);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Fields";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.funcGrid);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(960, 302);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Functions";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.controlGrid);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(960, 302);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Controls";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.elementGrid);
			this.tabPage7.Location = new System.Drawing.Point(4, 22);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(960, 302);
			this.tabPage7.TabIndex = 6;
			this.tabPage7.Text = "Elements";
			// 
			// elementGrid
			// 
			this.elementGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.elementGrid.EmbeddedNavigator.Name = "";
			this.elementGrid.Location = new System.Drawing.Point(0, 0);
			this.elementGrid.MainView = this.elemgrid;
			this.elementGrid.Name = "elementGrid";
			this.elementGrid.Size = new System.Drawing.Size(960, 302);
			this.elementGrid.TabIndex = 24;
			this.elementGrid.Text = "gridControl1";
			this.elementGrid.Views.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																							   this.elemgrid});
			// 
			// elemgrid
			// 
			this.elemgrid.GridControl = this.elementGrid;
			this.elemgrid.Name = "elemgrid";
			this.elemgrid.OptionsView.ColumnAutoWidth = false;
			this.elemgrid.OptionsView.ShowGroupPanel = false;
			// 
			// tabPage8
			// 
			this.tabPage8.Controls.Add(this.sgrid);
			this.tabPage8.Location = new System.Drawing.Point(4, 22);
			this.tabPage8.Name = "tabPage8";
			this.tabPage8.Size = new System.Drawing.Size(960, 302);
			this.tabPage8.TabIndex = 7;
			this.tabPage8.Text = "Sort Grid Test";
			// 
			// sgrid
			// 
			this.sgrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.sgrid.EmbeddedNavigator.Name = "";
			this.sgrid.Location = new System.Drawing.Point(0, 0);
			this.sgrid.MainView = this.bandedGridView2;
			this.sgrid.Name = "sgrid";
			this.sgrid.Size = new System.Drawing.Size(960, 302);
			this.sgrid.TabIndex = 22;
			this.sgrid.Text = "gridControl1";
			this.sgrid.Views.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																						this.bandedGridView2});
			// 
			// bandedGridView2
			// 
			this.bandedGridView2.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
																										this.gridBand2});
			this.bandedGridView2.GridControl = this.sgrid;
			this.bandedGridView2.Name = "bandedGridView2";
			// 
			// gridBand2
			// 
			this.gridBand2.Caption = "gridBand1";
			this.gridBand2.Name = "gridBand2";
			// 
			// tabPage9
			// 
			this.tabPage9.Controls.Add(this.actionGrid);
			this.tabPage9.Location = new System.Drawing.Point(4, 22);
			this.tabPage9.Name = "tabPage9";
			this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage9.Size = new System.Drawing.Size(960, 302);
			this.tabPage9.TabIndex = 8;
			this.tabPage9.Text = "Actions";
			this.tabPage9.UseVisualStyleBackColor = true;
			// 
			// actionGrid
			// 
			this.actionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.actionGrid.EmbeddedNavigator.Name = "";
			this.actionGrid.Location = new System.Drawing.Point(3, 3);
			this.actionGrid.MainView = this.actionGridView;
			this.actionGrid.Name = "actionGrid";
			this.actionGrid.Size = new System.Drawing.Size(954, 296);
			this.actionGrid.TabIndex = 23;
			this.actionGrid.Text = "gridControl1";
			this.actionGrid.Views.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																							 this.actionGridView});
			// 
			// actionGridView
			// 
			this.actionGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
																									   this.gridBand3});
			this.actionGridView.GridControl = this.actionGrid;
			this.actionGridView.Name = "actionGridView";
			// 
			// gridBand3
			// 
			this.gridBand3.Caption = "gridBand1";
			this.gridBand3.Name = "gridBand3";
			// 
			// loadreportbtn
			// 
			this.loadreportbtn.Location = new System.Drawing.Point(436, 43);
			this.loadreportbtn.Name = "loadreportbtn";
			this.loadreportbtn.Size = new System.Drawing.Size(75, 23);
			this.loadreportbtn.TabIndex = 28;
			this.loadreportbtn.Text = "Load Report";
			this.loadreportbtn.Click += new System.EventHandler(this.loadreportbtn_Click);
			// 
			// loaddataportbtn
			// 
			this.loaddataportbtn.Location = new System.Drawing.Point(516, 43);
			this.loaddataportbtn.Name = "loaddataportbtn";
			this.loaddataportbtn.Size = new System.Drawing.Size(88, 23);
			this.loaddataportbtn.TabIndex = 29;
			this.loaddataportbtn.Text = "Load Dataport";
			this.loaddataportbtn.Click += new System.EventHandler(this.loaddataportbtn_Click);
			// 
			// loadcodeunitbtn
			// 
			this.loadcodeunitbtn.Location = new System.Drawing.Point(612, 43);
			this.loadcodeunitbtn.Name = "loadcodeunitbtn";
			this.loadcodeunitbtn.Size = new System.Drawing.Size(88, 23);
			this.loadcodeunitbtn.TabIndex = 29;
			this.loadcodeunitbtn.Text = "Load Codeunit";
			this.loadcodeunitbtn.Click += new System.EventHandler(this.loadcodeunitbtn_Click);
			// 
			// loadXMLprtbtn
			// 
			this.loadXMLprtbtn.Location = new System.Drawing.Point(708, 43);
			this.loadXMLprtbtn.Name = "loadXMLprtbtn";
			this.loadXMLprtbtn.Size = new System.Drawing.Size(88, 23);
			this.loadXMLprtbtn.TabIndex = 29;
			this.loadXMLprtbtn.Text = "Load XMLport";
			this.loadXMLprtbtn.Click += new System.EventHandler(this.loadXMLprtbtn_Click);
			// 
			// loadmensuiteBtn
			// 
			this.loadmensuiteBtn.Location = new System.Drawing.Point(804, 43);
			this.loadmensuiteBtn.Name = "loadmensuiteBtn";
			this.loadmensuiteBtn.Size = new System.Drawing.Size(88, 23);
			this.loadmensuiteBtn.TabIndex = 30;
			this.loadmensuiteBtn.Text = "Load MenSuite";
			this.loadmensuiteBtn.Click += new System.EventHandler(this.loadmensuiteBtn_Click);
			// 
			// objnoCB
			// 
			this.objnoCB.Location = new System.Drawing.Point(480, 8);
			this.objnoCB.Name = "objnoCB";
			this.objnoCB.Size = new System.Drawing.Size(296, 21);
			this.objnoCB.TabIndex = 31;
			this.objnoCB.Text = "1";
			// 
			// xtraGridBlending1
			// 
			this.xtraGridBlending1.AlphaStyles.AddReplace("FocusedRow", 159);
			this.xtraGridBlending1.AlphaStyles.AddReplace("OddRow", 202);
			this.xtraGridBlending1.AlphaStyles.AddReplace("EvenRow", 101);
			this.xtraGridBlending1.AlphaStyles.AddReplace("BandPanelBackground", 96);
			this.xtraGridBlending1.AlphaStyles.AddReplace("Empty", 81);
			this.xtraGridBlending1.AlphaStyles.AddReplace("Row", 179);
			this.xtraGridBlending1.AlphaStyles.AddReplace("FocusedCell", 184);
			this.xtraGridBlending1.AlphaStyles.AddReplace("GroupPanel", 50);
			this.xtraGridBlending1.AlphaStyles.AddReplace("BandPanel", 121);
			this.xtraGridBlending1.AlphaStyles.AddReplace("FilterPanel", 174);
			this.xtraGridBlending1.GridControl = this.propGrid;
			// 
			// systestbtn
			// 
			this.systestbtn.Location = new System.Drawing.Point(16, 40);
			this.systestbtn.Name = "systestbtn";
			this.systestbtn.Size = new System.Drawing.Size(75, 23);
			this.systestbtn.TabIndex = 32;
			this.systestbtn.Text = "systest";
			this.systestbtn.Click += new System.EventHandler(this.systestbtn_Click);
			// 
			// loadPageBtn
			// 
			this.loadPageBtn.Location = new System.Drawing.Point(898, 43);
			this.loadPageBtn.Name = "loadPageBtn";
			this.loadPageBtn.Size = new System.Drawing.Size(78, 23);
			this.loadPageBtn.TabIndex = 33;
			this.loadPageBtn.Text = "Load Page";
			this.loadPageBtn.Click += new System.EventHandler(this.loadPageBtn_Click);
			// 
			// ImportTestForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(984, 602);
			this.Controls.Add(this.loadPageBtn);
			this.Controls.Add(this.systestbtn);
			this.Controls.Add(this.objnoCB);
			this.Controls.Add(this.loadmensuiteBtn);
			this.Controls.Add(this.loaddataportbtn);
			this.Controls.Add(this.loadreportbtn);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.Loadformbtn);
			this.Controls.Add(this.LoadTablebtn);
			this.Controls.Add(this.txtBox);
			this.Controls.Add(this.setimportfilbtn);
			this.Controls.Add(this.stopcheckb);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.docodeChkB);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.loadcodeunitbtn);
			this.Controls.Add(this.loadXMLprtbtn);
			this.Name = "ImportTestForm";
			this.Text = "MainForm";
			((System.ComponentModel.ISupportInitialize)(this.propGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.funcGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.varGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fieldGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.controlGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.keyGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.elementGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.elemgrid)).EndInit();
			this.tabPage8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sgrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView2)).EndInit();
			this.tabPage9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.actionGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.actionGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Imports every object in the chosen file with a new ImportManager, subscribed to its
		/// events, instead of the shared globalim.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (openDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
			{ 
				txtBox.Clear(); 
                // The start time is taken before the manager is built, so the "Dauer" line covers
                // construction as well as the Start call.
                DateTime dtStart; dtStart=DateTime.Now;

				// Create Import Manager
				ImportManager imp=new ImportManager(null);
				// Each imported object is shown as it arrives; the handler also pumps messages, so
				// clicks on the stop checkbox are seen during the run.
				imp.OnObjectImported+=new DOnObjectImportedHandler(this.OnObjectImportedEvent);
				imp.OnObjectCount+=new DOnObjectCount(this.OnObjectCount);
				stopcheckb.Enabled=true;
				// Reset before the run, so that a tick left from an earlier run does not set
				// dobreak at the first object.
				stopcheckb.Checked=false;
				// Import all Objects
				imp.Start(openDlg.FileName,null);
				// The checkbox is usable only between these two statements, around the Start call.
				stopcheckb.Enabled=false;
				// TimeSpan converts to text such as "00:00:12.3456789".
				txtBox.Text+="----------------------\r\n"+"Dauer: "+Convert.ToString(DateTime.Now.Subtract(dtStart));
			}
		} // button1_Click()

		/// <summary>
		/// Builds a progress line such as "(5/120) [120].Table 18 Customer" for No=5,
		/// TotalObjectCount=120, ID=18.
		/// </summary>
		private void OnObjectCount(object sender,int No, ObjectCountInfo CountInfo,NavObjectType type,string name,int ID)
		{ string s= "("+No.ToString()+"/"+CountInfo.TotalObjectCount.ToString()+") ["+CountInfo.TotalObjectCount.ToString()+"]." +type.ToString() + " " + ID.ToString() + " " + name;
			label1.Text=s;
			// Refresh repaints the label at once, so the text updates even while the import keeps
			// the message loop busy.
			this.label1.Refresh();
		}
		private void OnObjectImportedEvent(object sender,NavObject currObject,int ImportObjectNo, ref bool dobreak)
		{ 
			ShowImportedObject(currObject,ImportObjectNo, ref dobreak);
			// Lets pending window messages run between objects, which keeps the grids repainting
			// and lets a stop request reach stopcheckb.
			Application.DoEvents();
		} //OnObjectImportedEvent()


		/// <summary>
		/// Rebinds all eight grids to the matching tables of the object's objBaseDS, then updates
		/// the caller's break flag.
		/// </summary>
		private void ShowImportedObject(NavObject nObj, int ImportObjectNo, ref bool dobreak)
		{ 
			propGrid.DataSource=nObj.objBaseDS.properties;
			funcGrid.DataSource=nObj.objBaseDS.functions;
			varGrid.DataSource=nObj.objBaseDS.variables;
			fieldGrid.DataSource=nObj.objBaseDS.fields;
			controlGrid.DataSource=nObj.objBaseDS.controls;
			keyGrid.DataSource=nObj.objBaseDS.keys;
			elementGrid.DataSource=nObj.objBaseDS.elements;
            actionGrid.DataSource=nObj.objBaseDS.actions;
			// Once dobreak is true it stays true; otherwise it takes the checkbox state, so
			// ticking "Anhalten" asks the importer to stop after this object.
			if (!dobreak)
			{
                dobreak=stopcheckb.Checked;  // Ergebnis übernehmen
			}
		} //ShowImportedObject()

		private void setimportfilbtn_Click(object sender, System.EventArgs e)
		{
			// The window title becomes the file name plus the object count, e.g. "C:\exp.txt -
			// 120".
			if (openDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
			{
				this.Text=openDlg.FileName+" - "+globalim.GetObjectCount(openDlg.FileName).ToString();
				objnoCB.Items.Clear();
				// get all ObjectNo and Add to Combox
				bool first=true;
				// Headers are listed in the order of ObjectInformation.Objects; the first one is
				// also put into the combo text, so a Load button uses it by default. With no
				// headers the previous text is kept.
				foreach(ObjectHeaderInfo oi in globalim.ObjectInformation.Objects)
				{ if (first) { objnoCB.Text=oi.AsText(); first=false;}
					objnoCB.Items.Add(oi.AsText());
				}
				// Clears the output so that later Load dumps start on an empty box.
				txtBox.Text="";							// Console clear...
			}
		} // setimportfilbtn_Click()

		// ************* Table *******************************
		private void LoadTablebtn_Click(object sender, System.EventArgs e)
		{ bool dobreak=false;
			// The ID is parsed from the combo text, whether picked from the list or typed in by
			// hand; with no such table the handler returns before printing anything.
			actObject=this.globalim.LoadObject(NavObjectType.Table,ObjectHeaderInfo.GetIDFromString(objnoCB.Text));
			if (actObject==null) { return;}
			// The break flag is a local that is read nowhere afterwards, so the stop checkbox has
			// no effect on single loads.
			ShowImportedObject(actObject,1, ref dobreak);
			// *** do Globals
			do_globals_test();
			// Teste ##############################################
			NavTable tbl=actObject as NavTable;

			// ######## Global Properties #######################
			txtBox.Text+="\r\nGlobal Properties test\r\n";
            // One pVal is reused across all lookups here; each failed lookup prints its own
            // not-found text instead of the value.
            string pVal="";
			if (tbl.GetPropertyValue("Version List",ref pVal))
                { txtBox.Text+="\r\nVersion List="+pVal; }
			else { txtBox.Text+="\r\nVersion List value not found"; }
			if (tbl.GetPropertyValue("DataCaptionFields",ref pVal))
                { txtBox.Text+="\r\nDataCaptionFields="+pVal;}
			else { txtBox.Text+="\r\nDataCaptionFields value not found"; }
			if (tbl.GetPropertyValue("Vroom",ref pVal))
                { txtBox.Text+="\r\nVroom="+pVal;}
			else { txtBox.Text+="\r\nVroom value not found"; }
			// Multilanguage lookups take a property name and a language code and return only that
			// language's text.
			if (tbl.GetMLPropertyValue("CaptionML","DEU",ref pVal))
                { txtBox.Text+="\r\nCaptionML(DEU)="+pVal; }
			else { txtBox.Text+="\r\nCaptionML(DEU) not found"; }
			if (tbl.GetMLPropertyValue("CaptionML","ENU",ref pVal))
                { txtBox.Text+="\r\nCaptionML(ENU)="+pVal; }
			else { txtBox.Text+="\r\nCaptionML(ENU) not found"; }
			txtBox.Text+="\r\nML List test";
			// The same list is filled again by the field-level lookup further down.
			ArrayList al; al=new ArrayList();
			if (tbl.GetMLPropertyValueList("CaptionML",ref al))
			{ for (int i=0;i<al.Count;i++) txtBox.Text+="\r\nCaptionML:\t"+al[i]; }


			// ########################################## Feldtest
			txtBox.Text+="\r\n*****************************************************\r\n"+"NavTableField test\r\n";
			// Each field is printed as name and type, one per line.
			ArrayList fl=tbl.GetFields(TableFieldType.ALL);
			foreach(NavTableField fld in fl)
			{ txtBox.Text+=fld.Name+" "+fld.Type.ToString()+"\r\n"; }
			txtBox.Text+="\r\n********fld.GetFieldByName: ****";
            // GetFieldByName yields null when no field has that name, and then nothing is printed.
            NavTableField ntfGN = tbl.GetFieldByName("Debit/Credit");
			if (ntfGN!=null) {  txtBox.Text+="GetfieldbyName(Debit/Credit)="+ntfGN.Name+ " ID="+ntfGN.ID.ToString()+"\r\n"; }
			txtBox.Text+="\r\n********fld.GetFieldByID: ****";
            // The lookup is by field number 3; the property tests below run only when such a field
            // exists.
            NavTableField ntfGI = tbl.GetFieldByID(3); 
			if (ntfGI!=null)
			{
				txtBox.Text+="GetfieldbyID(3)="+ntfGI.Name+"\r\n";
				// GetPropertyValue
				txtBox.Text+="\r\n********fld.GetPropertyValue: ****";
				if (ntfGI.GetPropertyValue("CaptionML",ref pVal))
				{ txtBox.Text+="\r\n"+pVal; }
				else
				{ txtBox.Text+="\r\n*** Not Found! ***";}
				// GetMLPropertyValue
				txtBox.Text+="\r\n********fld.GetMLPropertyValue: ****";
				// The language code is lowercase here, while the table-level lookups above use
				// "DEU".
				if (ntfGI.GetMLPropertyValue("CaptionML","deu",ref pVal))
				{ txtBox.Text+="\r\n"+pVal; }
				else
				{ txtBox.Text+="\r\n*** Not Found! ***";}
				// GetMLPropertyValueList
				txtBox.Text+="\r\n********fld.GetMLPropertyValueList: ****";
				if (ntfGI.GetMLPropertyValueList("CaptionML",ref al))
				{for (int i=0;i<al.Count;i++) txtBox.Text+="\r\nCaptionML:\t"+al[i];}
				else
				{ txtBox.Text+="\r\n*** Not Found! ***";}
			}

			// ########################################## Key-Test

			txtBox.Text+="\r\n*****************************************************\r\n"+"NavKey test\r\n";
			// The list variable now holds NavKey objects; each key prints as its number followed
			// by its field names, each ending in "|", e.g. "1 No.|Name|".
			fl=tbl.GetKeys();
			foreach(NavKey key in fl)
			{ txtBox.Text+="\r\n"+key.No.ToString()+" ";
				for(int i=0;i<key.KeyFields.Count;i++) {txtBox.Text+=((string)key.KeyFields[i])+"|";}
			}
			NavKey ntkey;
			// Key number 6 is looked up; its fields are listed one per line, followed by its
			// KeyGroups property.
			ntkey=tbl.GetKeyByID(6);
			if (ntkey!=null)
			{
				txtBox.Text+="\r\nGetKeyByID(6)=";
				for(int i=0;i<ntkey.KeyFields.Count;i++) {txtBox.Text+="\r\n\t"+ntkey.KeyFields[i];}
				// prüfe GetPropertyValue
				txtBox.Text+="\r\n********key.GetPropertyValue: ****";
				if (ntkey.GetPropertyValue("KeyGroups",ref pVal))
				{ txtBox.Text+="\r\nKeyGroups="+pVal; }
				else
				{ txtBox.Text+="\r\n*** Not Found! ***";}
			}

			// ******************** FieldTrigger **************************
			txtBox.Text+="\r\n**************** FieldTrigger ***********************\r\n";
			// Field triggers are NavFunction objects and use the same formatter as the global
			// functions.
			fl=tbl.GetFieldTrigger();
			foreach(NavFunction fc in fl) 
			{ txtBox.Text+=this.FormatFuncInfo(fc); }
			txtBox.Text+="\r\n***************************************************";


		} //LoadTablebtn_Click

		// ********** PAGE *************************************/
		private void loadPageBtn_Click(object sender, System.EventArgs e)
		{ bool dobreak=false;
        	actObject=globalim.LoadObject(NavObjectType.Page,ObjectHeaderInfo.GetIDFromString(objnoCB.Text));
			if (actObject!=null) {ShowImportedObject(actObject,1,ref dobreak);} else txtBox.Text+="\r\n############ Nicht vorhanden!!! #############\r\n";
			do_globals_test();
			NavPage page=actObject as NavPage ;
		} // loadPageBtn_Click()


		// ******************** FORM
		private void Loadformbtn_Click(object sender, System.EventArgs e)
		{ bool dobreak=false;
			string pVal="";
			actObject=globalim.LoadObject(NavObjectType.Form,ObjectHeaderInfo.GetIDFromString(objnoCB.Text));
			if (actObject!=null) {ShowImportedObject(actObject,1,ref dobreak);} else txtBox.Text+="\r\n############ Nicht vorhanden!!! #############\r\n";
			do_globals_test();
			NavForm form=actObject as NavForm;
			// Stops here when nothing was loaded or the object is not a NavForm.
			if (form==null) return;

			// ******************** Testbereich für NavControl
			txtBox.Text+="\r\n********************************************\r\n"+"NavControl test\r\n";
			ArrayList al; al=new ArrayList();
			// GetControls
			ArrayList fl=form.GetControls(FormControlType.ALL);
			foreach(NavControl ctrl in fl)
			{ txtBox.Text+="\r\n"+ctrl.ID.ToString()+"/"+ctrl.Type.ToString()+" Captions: ";
				// Captions are printed only when the CaptionML list lookup succeeds, joined with
				// "/".
				if (ctrl.GetMLPropertyValueList("CaptionML",ref al))
				{ foreach(string s in al) { txtBox.Text+=s+"/"; }}
			} // Alle Controls


			// GetControlByID()
			txtBox.Text+="\r\n---------GetControlbyID\r\n";
            // Control 4 is asked for its RunObject property; a null result prints "not found".
            NavControl ntc = form.GetControlByID(4);
			if (ntc!=null) {ntc.GetPropertyValue("RunObject",ref pVal); txtBox.Text+="\r\nRunobject="+pVal;}
			else {txtBox.Text+="\r\nnot found";}
			int id=31;
            ntc = form.GetControlByID(id);
			// The property name is passed verbatim, including the arrow text.
			if (ntc!=null) {ntc.GetPropertyValue("Item Found -> PushAction",ref pVal); txtBox.Text+="\r\nPushAction="+pVal;}
			else {txtBox.Text+="\r\nnot found";}

			// GetParentControl() von MenuItems
			txtBox.Text+="\r\n----------------GetParentControl (Menuitems)\r\n";
			fl=form.GetControls(FormControlType.MenuItem); int pid;
			foreach(NavControl ctrl in fl)
			{ pid=form.GetParentControlID(ctrl);
				txtBox.Text+="\r\nMenItem "+ctrl.ID.ToString()+":"+pid.ToString();
			}
		}// Loadformbtn_Click()


		// *********************** NavReport ******************************
		private void loadreportbtn_Click(object sender, System.EventArgs e)
		{ bool dobreak=false;
			ArrayList cl=null;
            actObject = globalim.LoadObject(NavObjectType.Report, ObjectHeaderInfo.GetIDFromString(objnoCB.Text));
			if (actObject!=null) {ShowImportedObject(actObject,1,ref dobreak);} else txtBox.Text+="\r\n############ Nicht vorhanden!!! #############\r\n";
			do_globals_test();
			NavReport rep=actObject as NavReport;
			if (rep==null) return;

			// ******************** Testbereich für NavControl
			txtBox.Text+="\r\n********************************************\r\n"+"NavControl (Report) test\r\n";
			ArrayList al; al=new ArrayList();
			// GetControls
			cl=rep.GetControls(FormControlType.ALL);
			foreach(NavControl ctrl in cl)
			{ txtBox.Text+="\r\n"+ctrl.ID.ToString()+"/"+ctrl.Type.ToString()+" DaIt:"+ctrl.DataItem.ToString()+" Sect:"+ctrl.Section.ToString();
				txtBox.Text+="\r\nCaptions: \r\n";
				if (ctrl.GetMLPropertyValueList("CaptionML",ref al))
				{ foreach(string s in al) { txtBox.Text+=s+"/"; }}
			} // Alle Controls

			// RequestForm
			NavForm f;
			txtBox.Text+="\r\n---------REQUESTFORM\r\n";
			// RequestForm can be null; then only "### KEINE ###" appears between the markers.
			f=rep.RequestForm;
			if (f!=null)
			{ string pVal="";
				// Width and Height are read as text through the generic property lookup.
				f.GetPropertyValue("Width",ref pVal); txtBox.Text+="GetProperty 'Width':"+pVal+"\r\n";
				f.GetPropertyValue("Height",ref pVal); txtBox.Text+="GetProperty 'Height':"+pVal+"\r\n";

				// GetControlByID()
				txtBox.Text+="\r\n---------GetControlbyID\r\n";
                NavControl ntcGB = f.GetControlByID(1);
				if (ntcGB!=null) {ntcGB.GetPropertyValue("SourceExpr",ref pVal); txtBox.Text+="\r\nSourceExpr="+pVal;}
				else {txtBox.Text+="\r\nnot found";}
				// The request form's controls reuse cl, which held the report's own controls.
				cl=f.GetControls(FormControlType.ALL);
				foreach(NavControl ctrl in cl)
				{ txtBox.Text+="\r\n"+ctrl.ID.ToString()+"/"+ctrl.Type.ToString()+" DaIt:"+ctrl.DataItem.ToString()+" Sect:"+ctrl.Section.ToString();}

			} else {txtBox.Text+="### KEINE ###";}
			txtBox.Text+="\r\n-------END-REQUESTFORM\r\n";
		}// loadreportbtn_Click()

		// *********************** NavDataport ******************************
		private void loaddataportbtn_Click(object sender, System.EventArgs e)
		{ bool dobreak=false;
			actObject=this.globalim.LoadObject(NavObjectType.Dataport,ObjectHeaderInfo.GetIDFromString(objnoCB.Text));
			if (actObject!=null) {ShowImportedObject(actObject,1,ref dobreak);} else txtBox.Text+="\r\n############ Nicht vorhanden!!! #############\r\n";
			NavDataport dp=actObject as NavDataport;
			if (dp==null) return;
			do_globals_test();

			// ******************** Testbereich für NavControl
			txtBox.Text+="\r\n********************************************\r\n"+"NavControl (Dataport) test\r\n";
			ArrayList al; al=new ArrayList();
			// GetControls
			ArrayList cl=dp.GetControls(FormControlType.ALL);
			foreach(NavControl ctrl in cl)
			{ txtBox.Text+="\r\n"+ctrl.ID.ToString()+"/"+ctrl.Type.ToString()+" DaIt:"+ctrl.DataItem.ToString()+" FieldId:"+ctrl.ID.ToString();
				// Controls that belong to the request form are flagged in the line.
				txtBox.Text+=(ctrl.InRequestForm?" In ReqForm":"");
				txtBox.Text+="\r\nCaptions: \r\n";
				if (ctrl.GetMLPropertyValueList("CaptionML",ref al))
				{ foreach(string s in al) { txtBox.Text+=s+"/"; }}
			} // Alle Controls

			// RequestForm
			NavForm f;
			txtBox.Text+="\r\n---------REQUESTFORM\r\n";
			f=dp.RequestForm;
			if (f!=null)
			{ string pVal="";
				f.GetPropertyValue("Width",ref pVal); txtBox.Text+="GetProperty 'Width':"+pVal+"\r\n";
				f.GetPropertyValue("Height",ref pVal); txtBox.Text+="GetProperty 'Height':"+pVal+"\r\n";

				// GetControlByID()
				txtBox.Text+="\r\n---------GetControlbyID\r\n";
                NavControl ntcGB = f.GetControlByID(1);
				if (ntcGB!=null) {ntcGB.GetPropertyValue("SourceExpr",ref pVal); txtBox.Text+="\r\nSourceExpr="+pVal;}
				else {txtBox.Text+="\r\nnot found";}
				cl=f.GetControls(FormControlType.ALL);
				foreach(NavControl ctrl in cl)
				{ txtBox.Text+="\r\n"+ctrl.ID.ToString()+"/"+ctrl.Type.ToString()+" DaIt:"+ctrl.DataItem.ToString()+" Sect:"+ctrl.Section.ToString();}

			} else {txtBox.Text+="### KEINE ###";}
			txtBox.Text+="\r\n-------END-REQUESTFORM\r\n";
		}// loaddataportbtn_Click()

		// ****** Codeunit **********************************
		private void loadcodeunitbtn_Click(object sender, System.EventArgs e)
		{ bool dobreak=false;
			// The codeunit gets only the grid display and the globals dump.
			actObject=this.globalim.LoadObject(NavObjectType.Codeunit,ObjectHeaderInfo.GetIDFromString(objnoCB.Text));
			if (actObject!=null) {ShowImportedObject(actObject,1,ref dobreak);} else txtBox.Text+="\r\n############ Nicht vorhanden!!! #############\r\n";
			do_globals_test();
			NavCodeunit cu=actObject as NavCodeunit;
		} // loadcodeunitbtn_Click()

		// ******** XMLport **********************************
		private void loadXMLprtbtn_Click(object sender, System.EventArgs e)
		{ bool dobreak=false;
			actObject=this.globalim.LoadObject(NavObjectType.XMLport,ObjectHeaderInfo.GetIDFromString(objnoCB.Text));
			if (actObject!=null) {ShowImportedObject(actObject,1,ref dobreak);} else txtBox.Text+="\r\n############ Nicht vorhanden!!! #############\r\n";
			do_globals_test();
			NavXMLport xmp=actObject as NavXMLport;
			if (xmp==null) return;

			// ******************** Testbereich für NavElement
			txtBox.Text+="\r\n********************************************\r\n"+"NavElement (XMLport) test\r\n";
			string pVal="";
			// Only elements of tag type Element are listed, each with name, Guid, tag and source
			// type, plus its DataType property.
			ArrayList cl=xmp.GetElements(ElementTagType.Element);
			foreach(NavElement ne in cl)
			{ txtBox.Text+="\r\n"+ne.Name+"/"+ne.Guid+" ["+ne.TagType+","+ne.SourceType+"]";
                txtBox.Text+="\r\nDataType: "; ne.GetPropertyValue("DataType",ref pVal); txtBox.Text+=pVal+"\r\n";
			} // Alle Elemente
		}// loadXMLprtbtn_Click()

		// *********** MenuSuite *********************************
		private void loadmensuiteBtn_Click(object sender, System.EventArgs e)
		{ bool dobreak=false;string pVal="";
			// MenuSuite test: each MenuItem entry prints its Guid, type, all captions and then the
			// ENU caption alone.
			actObject=this.globalim.LoadObject(NavObjectType.MenuSuite,ObjectHeaderInfo.GetIDFromString(objnoCB.Text));
			if (actObject!=null) {ShowImportedObject(actObject,1,ref dobreak);} else txtBox.Text+="\r\n############ Nicht vorhanden!!! #############\r\n";
			do_globals_test();
			NavMenuSuite mnu=actObject as NavMenuSuite;
			if (mnu==null) return;

			// ******************** Testbereich für NavMenuSuiteItem
			txtBox.Text+="\r\n********************************************\r\n"+"NavMenuSuiteItem (Menusuite) test\r\n";
			ArrayList al; al=new ArrayList();
			// GetItems
			ArrayList cl=mnu.GetItems(MenuSuiteItemType.MenuItem);
			foreach(NavMenuSuiteItem msitm in cl)
			{ txtBox.Text+="\r\n"+msitm.Guid+"/"+msitm.ItemType.ToString();
				txtBox.Text+="\r\nCaptions: \r\n";
				if (msitm.GetMLPropertyValueList("CaptionML",ref al))
				{ foreach(string s in al) { txtBox.Text+=s+"/"; }}
				// The result of the ENU lookup is not checked, so when it fails the line shows
				// whatever pVal held before.
				msitm.GetMLPropertyValue("CaptionML","ENU",ref pVal); txtBox.Text+="\r\nENU-Caption: "+pVal;
			} // Alle Items
		}// loadmensuiteBtn_Click()



		// ******************************** GLOBAL TESTS
		public void do_globals_test()
		{ string pVal="";
			txtBox.Text+="\r\n****************** Globals Test *******************";
			// The header line is written before this check, so a missing object still leaves one
			// marker in the output.
			if (actObject==null)  return;
			txtBox.Text+="\r\nGlobal CaptionML:";
			if (actObject.GetMLPropertyValue("CaptionML","DEU",ref pVal))
			{ txtBox.Text+=pVal+"\r\n"; }
			else { txtBox.Text+="???\r\n"; }
			// ***** GLOBALE VARIABLEN ***********************************/
			txtBox.Text+="\r\nSuchtest: testvar:";
			// Looks up a global variable by the fixed name "testvar"; null means none exists under
			// that name.
			NavVariable nvr=actObject.GetGlobalVariable("testvar");
			if (nvr!=null)
			{ txtBox.Text+="gefunden "+nvr.DataType.ToString()+"\r\n";}
			else
			{ txtBox.Text+="nicht gefunden\r\n"; }
			// Only globals of data type Integer are returned and dumped field by field.
			ArrayList alv=actObject.GetGlobalVariables(VariableDataType.Integer);
			foreach(NavVariable nv in alv)
			{ txtBox.Text+="\r\n--------------"+nv.Name+"----"+nv.ID.ToString()+
                "\r\nDataType="+nv.DataType.ToString()+"\r\nLength="+nv.DataLength.ToString()+
				"\r\nDim="+nv.Dimensions+"\r\nSubtype="+nv.SubType+"\r\nTemporarily="+nv.Temporarily.ToString()+
				"\r\nVAR="+nv.Var.ToString();
				// Constant values are listed only when there are any, followed by the ENU and DEU
				// texts from GetMLConstValue.
				if (nv.ConstValue.Count>0)
				{ txtBox.Text+="\r\nConstValues: \r\n";
					foreach(string v in nv.ConstValue)
					{ txtBox.Text+=v+"/";}
					nv.GetMLConstValue("ENU",ref pVal);
					txtBox.Text+="\r\nML ConstValue Test: ENU:"+pVal;
					nv.GetMLConstValue("DEU",ref pVal);
					txtBox.Text+="\r\nML ConstValue Test: DEU:"+pVal;
				}
			}

			// ******************** Global-Functions *********************************
			txtBox.Text+="\r\n**************** Global functions and Trigger ***********************\r\n";
			alv=actObject.GetGlobalFunctions(NavObjectFunctionType.Global);
			// Triggers are appended to the list of global functions, so one loop prints both,
			// globals first.
			alv.AddRange(actObject.GetTrigger());
			foreach(NavFunction fc in alv)
				{ txtBox.Text+=this.FormatFuncInfo(fc); }
			txtBox.Text+="\r\n***************************************************";
		} // do_globals_test()

		/// <summary>
		/// Builds one text block for a function: IDs, return type, parameters and locals, and
		/// optionally its C/AL code.
		/// </summary>
		private string FormatFuncInfo(NavFunction f)
		{
			string ret;

			ret="\r\n--------------"+f.Name+"--ID:"+f.ID.ToString();
			ret+="-FieldID:"+f.FieldID.ToString()+"-ControlID:"+f.ControlID.ToString();
			ret+="-MenuItemID:"+f.MenuItemID.ToString()+"-Dataitem:"+f.DataItem.ToString();
			ret+="-Section:"+f.Section.ToString()+"-Elementguid:"+f.ElementGuid;
			// Functions without a return value have a null ReturnParameter and get no ReturnPara
			// line.
			if (f.ReturnParameter!=null) { ret+="\r\nReturnPara="+f.ReturnParameter.DataType.ToString()+" ("+f.ReturnParameter.Name+")"; }
			if (f.Parameter!=null)
			{ ret+="\r\nParas=";
				foreach(NavVariable v in f.Parameter)
				{ret+=v.Name+"|"+v.DataType.ToString()+" /"; }
			}
			if (f.Locals!=null)
			{ ret+="\r\nLocals=";
				foreach(NavVariable v in f.Locals)
				{ret+=v.Name+"|"+v.DataType.ToString()+" /"; }
			}

			// Code is written only when the function has code and "Code ausgeben" is ticked, which
			// it is by default.
			if (f.CALCode!=null && docodeChkB.Checked)
			{ ret+="\r\n###C/AL Code###\r\n";
				ret+=f.CALCode.RawCode;
				ret+="\r\n#########Lines###\r\n";
				foreach(NavCALCodeLine nln in f.CALCode.CodeLines)
				{ ret+=nln.LineNo.ToString()+"/"+nln.Indentation.ToString()+":"+nln.SourceLine;
					if (nln.Comment!="") ret+="\r\nRemark:"+nln.Comment;
					ret+="\r\n";
				}
				ret+="\r\n#########Kommentare###\r\n";
				// A second pass lists only the lines with comments, as "LineNo:Comment", so all
				// comments of the function appear together.
				foreach(NavCALCodeLine nln in f.CALCode.CodeLines)
				{ if (nln.Comment!="") ret+=nln.LineNo.ToString()+":"+nln.Comment+"\r\n";}
				ret+="\r\n###############\r\n";
			}
			return ret;
		}


		/// <summary>
		/// The context menu of the variables grid saves actObject's data as XML, under the default
		/// name "variables.xml".
		/// </summary>
		private void varmenuItem1_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveDlg=new SaveFileDialog(); saveDlg.FileName="variables.xml";
			// The && means the dialog is not even shown when no object is loaded. WriteXml on the
			// table's DataSet writes every table in that DataSet, not only the variables.
			if (actObject!=null && saveDlg.ShowDialog()==System.Windows.Forms.DialogResult.OK)
			{actObject.objBaseDS.variables.DataSet.WriteXml(saveDlg.FileName); }
		}

		private void systestbtn_Click(object sender, System.EventArgs e)
		{
		}

	} // public class ImportTestForm()

} // namespace Garrino.Testing
