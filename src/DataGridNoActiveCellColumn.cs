namespace RALVAVO
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A text column whose cells never show an active edit box: a click selects the row only.
	/// </summary>
	public class DataGridNoActiveCellColumn : DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
		}
	}
}
