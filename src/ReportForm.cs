using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace RALVAVO
{
	/// <summary>
	/// A report window: a title and lines of text whose tab-separated cells stand at the report's
	/// tab positions. Its context menu offers Page Setup, Print Preview and Print, as GraphForm's
	/// does; a printed report that is longer than a page goes on to the next.
	/// </summary>
	public class ReportForm : System.Windows.Forms.Form
	{
		private PrintDocument pd;
		private PrintDialog pr;
		private PageSetupDialog ps;
		private PrintPreviewDialog pv;
		private int printLine;

		private string reportTitle;
		private string[] reportLines;
		private float[] tabs;

		private System.Windows.Forms.ContextMenu cmReport;
		private System.Windows.Forms.MenuItem miPageSetup;
		private System.Windows.Forms.MenuItem miPrintPreview;
		private System.Windows.Forms.MenuItem miPrint;

		public ReportForm(string reportTitleIn, string[] reportLinesIn, float[] tabsIn)
		{
			InitializeComponent();

			pd = new PrintDocument();
			pr = new PrintDialog();
			ps = new PageSetupDialog();
			pv = new PrintPreviewDialog();
			pr.Document = pd;
			ps.Document = pd;
			pv.Document = pd;
			pd.BeginPrint += new PrintEventHandler(this.pd_BeginPrint);
			pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);

			reportTitle = reportTitleIn;
			reportLines = reportLinesIn;
			tabs = tabsIn;
			Text = reportTitle;
			// This scroll height is only an estimate: 60 pixels for the title plus 22 per line, so
			// 10 lines give 280. drawReport takes its spacing from the font instead.
			AutoScrollMinSize = new Size(0, 60 + 22 * reportLines.Length);
		}

		private void InitializeComponent()
		{
			this.cmReport = new System.Windows.Forms.ContextMenu();
			this.miPageSetup = new System.Windows.Forms.MenuItem();
			this.miPrintPreview = new System.Windows.Forms.MenuItem();
			this.miPrint = new System.Windows.Forms.MenuItem();
			// 
			// cmReport
			// 
			this.cmReport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miPageSetup,
			this.miPrintPreview,
			this.miPrint});
			// 
			// miPageSetup
			// 
			this.miPageSetup.Index = 0;
			this.miPageSetup.Text = "Page Setup";
			this.miPageSetup.Click += new System.EventHandler(this.miPageSetup_Click);
			// 
			// miPrintPreview
			// 
			this.miPrintPreview.Index = 1;
			this.miPrintPreview.Text = "Print Preview";
			this.miPrintPreview.Click += new System.EventHandler(this.miPrintPreview_Click);
			// 
			// miPrint
			// 
			this.miPrint.Index = 2;
			this.miPrint.Text = "Print";
			this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
			// 
			// ReportForm
			// 
			this.AutoScroll = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.ContextMenu = this.cmReport;
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ReportForm";
			this.ShowInTaskbar = false;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ReportForm_Paint);
		}

		private void ReportForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// A height of Single.MaxValue lets every line fit, so the screen always shows the
			// whole report and the returned line number is not needed.
			drawReport(e.Graphics, new RectangleF(20 + AutoScrollPosition.X, 20 + AutoScrollPosition.Y, ClientSize.Width - 40, Single.MaxValue), 0);
		}

		private void miPageSetup_Click(object sender, System.EventArgs e)
		{
			ps.ShowDialog();
			pd.DefaultPageSettings = ps.PageSettings;
			pd.PrinterSettings = ps.PrinterSettings;
		}

		private void miPrintPreview_Click(object sender, System.EventArgs e)
		{
			pv.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			pv.ShowDialog();
		}

		private void miPrint_Click(object sender, System.EventArgs e)
		{
			if(pr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				pd.Print();
		}

		private void pd_BeginPrint(object sender, PrintEventArgs e)
		{
			printLine = 0;
		}

		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			printLine = drawReport(e.Graphics, e.MarginBounds, printLine);
			// With 50 lines and 40 fitting on a page, the first page leaves printLine at 40 and
			// asks for a second page, which has no title.
			e.HasMorePages = printLine < reportLines.Length;
		}

		/// <summary>
		/// Draws the lines from firstLine on, the title above the first, while they fit in bounds,
		/// and returns the number of the first line left out.
		/// </summary>
		private int drawReport(Graphics g, RectangleF bounds, int firstLine)
		{
			Font fontTitle = new Font("Arial", 12, FontStyle.Bold);
			Font fontText = new Font("Arial", 10);
			float y = bounds.Top;
			float lineHeight = fontText.GetHeight(g) * 1.4f;
			if (firstLine == 0)
			{
				g.DrawString(reportTitle, fontTitle, Brushes.Black, bounds.Left, y);
				y += fontTitle.GetHeight(g) * 2;
			}
			int line = firstLine;
			for (; line < reportLines.Length && y + lineHeight <= bounds.Bottom; line++, y += lineHeight)
			{
				string[] cells = reportLines[line].Split('\t');
				// Cells beyond the number of tab positions are not drawn.
				for (int i = 0; i < cells.Length && i < tabs.Length; i++)
					g.DrawString(cells[i], fontText, Brushes.Black, bounds.Left + tabs[i], y);
			}
			fontTitle.Dispose();
			fontText.Dispose();
			return line;
		}
	}
}
