// Stand-in for the DevExpress XtraGrid (not available here): grid control, views and columns on a WinForms DataGridView.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	// shows the rows of its MainView (virtual mode: the view hands out the values)
	public class GridControl : DataGridView
	{
		object dataSource;
		public readonly List<BaseView> Views = new List<BaseView>();
		public readonly ControlNavigator EmbeddedNavigator = new ControlNavigator();
		public readonly StyleCollection<ViewStyleEx> Styles = new StyleCollection<ViewStyleEx>();
		public BaseView MainView;

		public GridControl()
		{
			VirtualMode = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			EnableHeadersVisualStyles = false;
			ColumnHeadersDefaultCellStyle.Padding = new Padding(0, 0, 24, 0);
		}

		// a right-click on a column header opens the view's group menu, not the grid's own menu
		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			if (ContextMenuStrip != null)
				ContextMenuStrip.Opening += (s, a) => a.Cancel |= ((GridView)MainView).OptionsView.ShowGroupPanel && HitTest(PointToClient(MousePosition).X, PointToClient(MousePosition).Y).Type == DataGridViewHitTestType.ColumnHeader;
		}

		public new object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; ((GridView)MainView).SetSource(value); }
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumn
	{
		internal readonly DataGridViewColumn Col;
		internal GridView View;
		internal Predicate<object> Filter;
		internal bool Fit;
		int visibleIndex = -1;
		ColumnSortOrder sortOrder;
		ColumnOptions options;

		public GridColumn() : this(new DataGridViewTextBoxColumn())
		{
		}

		internal GridColumn(DataGridViewColumn col)
		{
			Col = col;
			col.Tag = this;
			col.SortMode = DataGridViewColumnSortMode.Programmatic;
		}

		public string Name { get { return Col.Name; } set { Col.Name = value; } }
		public string Caption { get { return Col.HeaderText; } set { Col.HeaderText = value; } }
		public string FieldName { get { return Col.DataPropertyName; } set { Col.DataPropertyName = value; } }
		public int Width { get { return Col.Width; } set { Col.Width = value; } }

		public ColumnOptions Options
		{
			get { return options; }
			set { options = value; Col.ReadOnly = (value & ColumnOptions.ReadOnly) != 0; }
		}

		// -1 hides the column
		public int VisibleIndex
		{
			get { return View == null ? visibleIndex : View.VisibleColumns.IndexOf(this); }
			set { visibleIndex = value; if (View != null) View.Place(View.VisibleColumns, this, value); }
		}

		// the rows are ordered by the grouped columns first
		public int GroupIndex
		{
			// In this stub, grouping only orders the rows: no group rows are drawn and the grouped
			// column stays visible. DevExpress adds group rows and, by default, hides the grouped
			// column.
			get { return View.GroupedColumns.IndexOf(this); }
			set { View.Place(View.GroupedColumns, this, value); }
		}

		public ColumnSortOrder SortOrder
		{
			get { return sortOrder; }
			set
			{
				sortOrder = value;
				int i = View.SortedColumns.IndexOf(this);
				View.Place(View.SortedColumns, this, value == ColumnSortOrder.None ? -1 : i < 0 ? int.MaxValue : i);
			}
		}

		public void BestFit()
		{
			Fit = true;
			if (View != null) View.Apply();
		}
	}

	public class GridColumnCollection : Collection<GridColumn>
	{
		readonly GridView view;

		internal GridColumnCollection(GridView view)
		{
			this.view = view;
		}

		public GridColumn this[string fieldName]
		{
			get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
		}

		public GridColumn ColumnByName(string name)
		{
			return this.FirstOrDefault(c => c.Name == name);
		}

		protected override void InsertItem(int index, GridColumn column)
		{
			int visibleIndex = column.VisibleIndex;
			base.InsertItem(index, column);
			column.View = view;
			view.Place(view.VisibleColumns, column, visibleIndex);
		}

		protected override void ClearItems()
		{
			view.VisibleColumns.Clear();
			view.SortedColumns.Clear();
			view.GroupedColumns.Clear();
			base.ClearItems();
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class BaseView : Component, ISupportInitialize
	{
		public string Name;

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	// row handle = position of the row in the shown (filtered, grouped, sorted) order
	public class GridView : BaseView
	{
		GridControl grid;
		DataView source;
		List<DataRowView> rows = new List<DataRowView>();
		int lockCount, focused = -1;
		Label groupPanel;
		public readonly GridColumnCollection Columns;
		public readonly List<GridColumn> VisibleColumns = new List<GridColumn>(), SortedColumns = new List<GridColumn>(), GroupedColumns = new List<GridColumn>();
		public readonly GridOptions OptionsView, OptionsBehavior, OptionsSelection, OptionsNavigation, OptionsDetail, OptionsCustomization;

		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event SelectionChangedEventHandler SelectionChanged;
		public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;
		public event EventHandler EndSorting, ColumnFilterChanged;
		public event CancelEventHandler ShowingEditor;
		public event KeyEventHandler KeyDown;

		public GridView()
		{
			Columns = new GridColumnCollection(this);
			// All six option groups are one shared object in this stub, so a flag set through any
			// of them (OptionsBehavior, say) is read back through OptionsView too; in DevExpress
			// each group is a separate object of its own class.
			OptionsView = OptionsBehavior = OptionsSelection = OptionsNavigation = OptionsDetail = OptionsCustomization = new GridOptions();
		}

		public GridControl GridControl
		{
			get { return grid; }
			set
			{
				grid = value;
				if (grid == null) return;
				grid.CellValueNeeded += (s, e) => e.Value = Value(e.RowIndex, Column(e.ColumnIndex));
				grid.CellValuePushed += (s, e) => { string f = Column(e.ColumnIndex).FieldName; if (f != "") rows[e.RowIndex].Row[f] = e.Value ?? DBNull.Value; };
				grid.CellPainting += PaintCell;
				grid.ColumnHeaderMouseClick += HeaderClick;
				grid.CellBeginEdit += (s, e) => { CancelEventArgs a = new CancelEventArgs(); ShowingEditor?.Invoke(this, a); e.Cancel = a.Cancel; };
				grid.CurrentCellChanged += (s, e) => { if (focused != FocusedRowHandle) { focused = FocusedRowHandle; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs()); } };
				grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
				grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
				grid.HandleCreated += (s, e) => ShowGroupPanel();
			}
		}

		internal void SetSource(object dataSource)
		{
			if (source != null) source.ListChanged -= SourceChanged;
			// This stub accepts only a DataView or a DataTable, and any other source makes the
			// cast throw. The library's grid also binds lists and other binding sources.
			source = dataSource as DataView ?? (dataSource == null ? null : new DataView((DataTable)dataSource));
			if (source != null)
			{
				source.ListChanged += SourceChanged;
				// columns are made from the source unless the view already has columns of it
				if (!Columns.Any(c => source.Table.Columns.Contains(c.FieldName)))
				{
					Columns.Clear();
					foreach (DataColumn dc in source.Table.Columns)
					{
						GridColumn c = new GridColumn(dc.DataType == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn());
						c.Name = "col" + dc.ColumnName;
						c.Caption = dc.Caption;
						c.FieldName = dc.ColumnName;
						c.Col.ValueType = dc.DataType;
						c.VisibleIndex = int.MaxValue;
						Columns.Add(c);
					}
				}
			}
			Apply();
		}

		// the data may change on another thread (the check tool's background check)
		void SourceChanged(object sender, ListChangedEventArgs e)
		{
			if (grid != null && grid.InvokeRequired) grid.BeginInvoke((Action)Apply);
			else Apply();
		}

		internal void Place(List<GridColumn> list, GridColumn column, int index)
		{
			list.Remove(column);
			if (index >= 0) list.Insert(Math.Min(index, list.Count), column);
			Apply();
		}

		// the group panel: a strip docked right above the grid that names the grouped columns
		void ShowGroupPanel()
		{
			if (!OptionsView.ShowGroupPanel || groupPanel != null || grid.Parent == null) return;
			groupPanel = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = SystemColors.ControlLightLight };
			grid.Parent.Controls.Add(groupPanel);
			grid.Parent.Controls.SetChildIndex(groupPanel, grid.Parent.Controls.GetChildIndex(grid) + 1);
			Apply();
		}

		// brings the DataGridView in line with columns, options, filter and sort order
		internal void Apply()
		{
			if (lockCount > 0 || grid == null) return;
			GridOptions o = OptionsView;
			grid.AutoSizeColumnsMode = o.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			grid.RowHeadersVisible = o.ShowIndicator;
			grid.MultiSelect = o.MultiSelect;
			grid.StandardTab = !o.UseTabKey;
			if (groupPanel != null)
				groupPanel.Text = GroupedColumns.Count == 0 ? "Right-click a column header to group by that column" : "Grouped by: " + string.Join(" > ", GroupedColumns.Select(c => c.Caption));
			// the grid holds the visible columns in their order, then the hidden ones
			DataGridViewColumn[] order = VisibleColumns.Concat(Columns.Except(VisibleColumns)).Select(c => c.Col).ToArray();
			if (!order.SequenceEqual(grid.Columns.Cast<DataGridViewColumn>()))
			{
				grid.Columns.Clear();
				grid.Columns.AddRange(order);
			}
			foreach (GridColumn c in Columns) c.Col.Visible = c.VisibleIndex >= 0;
			rows = ShownRows();
			if (grid.Columns.Count > 0) grid.RowCount = rows.Count;
			foreach (GridColumn c in Columns.Where(c => c.Fit))
			{
				c.Fit = false;
				grid.AutoResizeColumn(c.Col.Index, DataGridViewAutoSizeColumnMode.AllCells);
				c.Col.Width += 20;
			}
			grid.Invalidate();
		}

		// the rows of the source in the shown order: filtered, then ordered by the grouped and sorted columns
		List<DataRowView> ShownRows()
		{
			GridColumn[] keys = GroupedColumns.Concat(SortedColumns.Except(GroupedColumns)).ToArray();
			return source == null ? new List<DataRowView>() : source.Cast<DataRowView>()
				.Where(r => Columns.All(c => c.Filter == null || c.Filter(r[c.FieldName])))
				.OrderBy(r => r, Comparer<DataRowView>.Create((x, y) =>
				{
					foreach (GridColumn c in keys)
					{
						int d = Compare(x[c.FieldName], y[c.FieldName]);
						if (d != 0) return c.SortOrder == ColumnSortOrder.Descending ? -d : d;
					}
					return 0;
				})).ToList();
		}

		// blanks first, then by the values' own order (IComparable), else by text
		static int Compare(object a, object b)
		{
			bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
			if (na || nb) return (na ? 0 : 1) - (nb ? 0 : 1);
			if (a is IComparable && a.GetType() == b.GetType()) return ((IComparable)a).CompareTo(b);
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
		}

		GridColumn Column(int index)
		{
			return (GridColumn)grid.Columns[index].Tag;
		}

		object Value(int rowHandle, GridColumn column)
		{
			// while updating the shown rows may be stale: no values are handed out
			DataRowView r = lockCount == 0 && rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
			return r != null && r.Row.Table.Columns.Contains(column.FieldName) ? r[column.FieldName] : null;
		}

		void PaintCell(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.ColumnIndex < 0) return;
			GridColumn c = Column(e.ColumnIndex);
			ViewStyleEx st;
			if (e.RowIndex < 0 && grid.Styles.TryGetValue("HeaderPanel", out st))
			{
				e.CellStyle.Font = st.Font ?? e.CellStyle.Font;
				e.CellStyle.BackColor = st.BackColor;
				e.CellStyle.ForeColor = st.ForeColor;
			}
			// The cell is fully painted here before CustomDrawCell is raised, so handlers can only
			// draw over it. DevExpress raises the event before its own drawing and lets a handler
			// replace that drawing.
			e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
			if (e.RowIndex < 0 && c.FieldName != "")
			{
				// the sort arrow, and the filter button: an arrow at the right of the header
				if (c.SortOrder != ColumnSortOrder.None) Arrow(e, SystemColors.ControlText, 22, c.SortOrder == ColumnSortOrder.Ascending);
				Color color = c.Filter != null ? Color.Blue : SystemColors.ControlDark;
				if (grid.Styles.TryGetValue(c.Filter != null ? "ColumnFilterButtonActive" : "ColumnFilterButton", out st)) color = st.ForeColor;
				if (OptionsCustomization.AllowFilter) Arrow(e, color, 11, false);
			}
			else if (e.RowIndex >= 0)
				CustomDrawCell?.Invoke(this, new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, c, e.RowIndex));
			e.Handled = true;
		}

		static void Arrow(DataGridViewCellPaintingEventArgs e, Color color, int right, bool up)
		{
			int x = e.CellBounds.Right - right, y = e.CellBounds.Top + e.CellBounds.Height / 2 - 2;
			using (Brush b = new SolidBrush(color))
				e.Graphics.FillPolygon(b, up ? new Point[] { new Point(x, y + 4), new Point(x + 8, y + 4), new Point(x + 4, y) } : new Point[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) });
		}

		// a click on the header's filter button opens the filter drop-down, elsewhere it sorts;
		// a right-click groups or ungroups by the column where the group panel is shown
		void HeaderClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			GridColumn c = Column(e.ColumnIndex);
			if (source == null || c.FieldName == "") return;
			Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
			if (e.Button == MouseButtons.Right && OptionsView.ShowGroupPanel)
			{
				ContextMenuStrip menu = new ContextMenuStrip();
				menu.Items.Add(c.GroupIndex >= 0 ? "UnGroup" : "Group By This Column");
				menu.ItemClicked += (s, a) => grid.BeginInvoke((Action)(() =>
				{
					c.GroupIndex = c.GroupIndex >= 0 ? -1 : GroupedColumns.Count;
					Reordered();
				}));
				menu.Show(grid, r.Left + e.X, r.Top + e.Y);
			}
			else if (e.Button != MouseButtons.Left) return;
			else if (OptionsCustomization.AllowFilter && grid.PointToClient(Control.MousePosition).X >= r.Right - 14)
			{
				RepositoryItemComboBox cb = new RepositoryItemComboBox();
				cb.Items.AddRange(new string[] { "(All)", "(Custom)", "(Blanks)", "(Non blanks)" });
				cb.Items.AddRange(source.Cast<DataRowView>().Select(x => x[c.FieldName]).OrderBy(v => v, Comparer<object>.Create(Compare))
					.Select(v => Convert.ToString(v)).Where(t => t != "").Distinct().ToArray());
				ShowFilterPopupListBox?.Invoke(this, new FilterPopupListBoxEventArgs(cb));
				ContextMenuStrip menu = new ContextMenuStrip();
				foreach (object item in cb.Items) menu.Items.Add(item.ToString());
				menu.ItemClicked += (s, a) => grid.BeginInvoke((Action)(() => SetFilter(c, a.ClickedItem.Text)));
				menu.Show(grid, r.Left, r.Bottom);
			}
			else if (OptionsCustomization.AllowSort)
			{
				ColumnSortOrder order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
				BeginUpdate();
				if ((Control.ModifierKeys & Keys.Shift) == 0)
					foreach (GridColumn x in SortedColumns.Except(GroupedColumns).ToArray()) x.SortOrder = ColumnSortOrder.None;
				c.SortOrder = order;
				EndUpdate();
				Reordered();
			}
		}

		// after a sort or grouping by the user: the selected row handles now stand for other rows
		void Reordered()
		{
			EndSorting?.Invoke(this, EventArgs.Empty);
			SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
		}

		void SetFilter(GridColumn c, string text)
		{
			if (text == "(Custom)")
			{
				// rows whose text contains what the user types
				Form f = new Form { Text = c.Caption, ClientSize = new Size(240, 46), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent };
				TextBox tb = new TextBox { Dock = DockStyle.Top };
				Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				f.Controls.AddRange(new Control[] { tb, ok });
				f.AcceptButton = ok;
				if (f.ShowDialog(grid) != DialogResult.OK) return;
				string part = tb.Text;
				c.Filter = v => Convert.ToString(v).IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0;
			}
			else if (text == "(All)") c.Filter = null;
			else if (text == "(Blanks)") c.Filter = v => Convert.ToString(v) == "";
			else if (text == "(Non blanks)") c.Filter = v => Convert.ToString(v) != "";
			else c.Filter = v => Convert.ToString(v) == text;
			Apply();
			ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
		}

		public void BeginUpdate()
		{
			lockCount++;
		}

		public void EndUpdate()
		{
			if (--lockCount == 0) Apply();
		}

		public void BestFitColumns()
		{
			foreach (GridColumn c in Columns) c.BestFit();
		}

		// the grid is refreshed at EndUpdate; until then the row is taken from the source as it is now
		public object GetRow(int rowHandle)
		{
			List<DataRowView> shown = lockCount > 0 ? ShownRows() : rows;
			return rowHandle >= 0 && rowHandle < shown.Count ? shown[rowHandle] : null;
		}

		/// <summary>
		/// The raw value goes through Convert.ToString with no display format, and the result is
		/// empty between BeginUpdate and EndUpdate. The library returns the formatted display text.
		/// </summary>
		public string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			return Convert.ToString(Value(rowHandle, column));
		}

		/// <summary>
		/// RowCount and DataRowCount both give the number of shown data rows in this stub. In
		/// DevExpress, RowCount also counts group rows, which this stub never creates.
		/// </summary>
		public int RowCount { get { return rows.Count; } }
		public int DataRowCount { get { return rows.Count; } }
		public int FilteredColumnsCount { get { return Columns.Count(c => c.Filter != null); } }
		public int TopRowIndex { get { return grid.FirstDisplayedScrollingRowIndex; } }
		public int SelectedRowsCount { get { return grid.SelectedRows.Count; } }

		public int[] GetSelectedRows()
		{
			return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToArray();
		}

		public void SelectRow(int rowHandle)
		{
			if (rowHandle >= 0 && rowHandle < grid.RowCount) grid.Rows[rowHandle].Selected = true;
		}

		public int FocusedRowHandle
		{
			get { return grid.CurrentCellAddress.Y; }
			set { if (value >= 0 && value < grid.RowCount && VisibleColumns.Count > 0) grid.CurrentCell = grid[(FocusedColumn ?? VisibleColumns[0]).Col.Index, value]; }
		}

		public GridColumn FocusedColumn
		{
			get { return grid.CurrentCell == null ? null : Column(grid.CurrentCell.ColumnIndex); }
		}

		public int RowHeight
		{
			get { return grid.RowTemplate.Height; }
			set { if (value > 0) grid.RowTemplate.Height = value; }
		}
	}
}
