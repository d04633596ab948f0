namespace RALVAVO
{
	using System.Windows.Forms;

	/// <summary>
	/// A DataGrid on whose row headers the forms paint the row numbers in their Paint handlers. A
	/// scroll repaints the whole grid, so the numbers move with their rows.
	/// </summary>
	public class RowHeaderTextDataGrid : DataGrid
	{
		protected override void GridVScrolled(object sender, ScrollEventArgs se)
		{
			base.GridVScrolled(sender, se);
			Invalidate();
		}
	}
}
