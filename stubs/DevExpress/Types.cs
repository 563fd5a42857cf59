// Stand-in for the DevExpress XtraGrid (not available here): the small types the forms use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.Utils
{
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }

	// appearance of a grid part; the grid uses Font, BackColor and ForeColor
	public class ViewStyleEx
	{
		public readonly Font Font;
		public readonly Color BackColor, ForeColor;

		/// <summary>
		/// Only the two colors, plus the font of the longest constructor, are kept. Name, parent,
		/// second color, gradient, alignment and image are dropped, though the library's style
		/// stores them.
		/// </summary>
		public ViewStyleEx(string name, string parentName, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
		{
			BackColor = backColor;
			ForeColor = foreColor;
		}

		public ViewStyleEx(string name, string parentName, string s, bool b1, bool b2, bool b3, HorzAlignment hAlignment, VertAlignment vAlignment, Image image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(name, parentName, null, s, b1, b2, b3, hAlignment, vAlignment, image, backColor, foreColor, backColor2, gradientMode)
		{
		}

		public ViewStyleEx(string name, string parentName, Font font, string s, bool b1, bool b2, bool b3, HorzAlignment hAlignment, VertAlignment vAlignment, Image image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(name, parentName, backColor, foreColor, backColor2, gradientMode)
		{
			Font = font;
		}
	}

	public class StyleCollection<T> : Dictionary<string, T>
	{
		public void AddReplace(string name, T style)
		{
			this[name] = style;
		}
	}
}

namespace DevExpress.Data
{
	public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.XtraEditors
{
	// the item list of the column filter drop-down
	public class RepositoryItemComboBox
	{
		public readonly ArrayList Items = new ArrayList();
	}

	public class ControlNavigator
	{
		public string Name;
	}
}

namespace DevExpress.XtraGrid
{
	public class SelectionChangedEventArgs : EventArgs
	{
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Columns
{
	[Flags]
	public enum ColumnOptions { ReadOnly = 32 }
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public readonly Graphics Graphics;
		public readonly Rectangle Bounds;
		public readonly GridColumn Column;
		public readonly int RowHandle;

		public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridColumn column, int rowHandle)
		{
			Graphics = graphics;
			Bounds = bounds;
			Column = column;
			RowHandle = rowHandle;
		}
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	/// <summary>
	/// Carries no row handles, unlike the library's arguments, which give the previous and the new
	/// focused row handle.
	/// </summary>
	public class FocusedRowChangedEventArgs : EventArgs
	{
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class FilterPopupListBoxEventArgs : EventArgs
	{
		public readonly DevExpress.XtraEditors.RepositoryItemComboBox ComboBox;

		public FilterPopupListBoxEventArgs(DevExpress.XtraEditors.RepositoryItemComboBox comboBox)
		{
			ComboBox = comboBox;
		}
	}

	public delegate void FilterPopupListBoxEventHandler(object sender, FilterPopupListBoxEventArgs e);

	// one object stands for DevExpress' option groups (OptionsView, OptionsBehavior, ...)
	public class GridOptions
	{
		public bool ColumnAutoWidth = true, ShowIndicator = true, UseTabKey = true, AllowFilter = true, AllowSort = true, ShowGroupPanel = true, MultiSelect;
		public bool ShowGroupedColumns, ShowDetailButtons, AutoSelectAllInEditor, ShowAllTableValuesInFilterPopup, ShowEditorOnMouseUp, EnableMasterViewMode;
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	public class BandedGridView : DevExpress.XtraGrid.Views.Grid.GridView
	{
		public readonly List<GridBand> Bands = new List<GridBand>();
	}

	public class GridBand
	{
		public string Caption, Name;
	}
}

namespace DevExpress.XtraGrid.Blending
{
	// keeps what is set; blending changes nothing visible
	public class XtraGridBlending
	{
		public readonly DevExpress.Utils.StyleCollection<int> AlphaStyles = new DevExpress.Utils.StyleCollection<int>();
		public GridControl GridControl;
	}
}
