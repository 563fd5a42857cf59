/*
 * Subclasses the DevExpress grid control and grid view without adding any members.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Garrino.Testing
{
	public class CustomGridControl : GridControl
	{
		public class View : GridView
		{
		}
	}
}
