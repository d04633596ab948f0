/*
 * Shows a Weibull probability plot in a form and prints it. The x axis is logarithmic and the y
 * axis is ln(-ln(1-F)) with percent tick labels. Data pairs appear as blue dots, and a red line is
 * drawn from two parameters. The constructor stores titles, data and parameters and connects one
 * PrintDocument to the page setup, print and preview dialogs, which the context menu opens.
 * Painting and printing each set the shared rtGraph and rtPlot rectangles for their surface and
 * then call drawGraph, which gets its x ticks from graphAxisTicks; PrintPage is hooked only in the
 * Load handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Resources;
 
namespace RALVAVO
{
	public class WeibullPlot : System.Windows.Forms.Form
	{
		private PrintDocument pd;
		private PrintDialog pr;
		private PageSetupDialog ps;
		private PrintPreviewDialog pv;
		/// <summary>
		/// The whole drawing area, with rtPlot as the inner data rectangle. Whichever of paint or
		/// print ran last overwrites both, and drawGraph reads them.
		/// </summary>
		private RectangleF rtGraph;
		/// <summary>
		/// This is rtGraph inset by 80 left, 40 top, 50 right and 110 bottom, which leaves room for
		/// tick labels, the title and the axis titles.
		/// </summary>
		private RectangleF rtPlot;
		private string graphTitle;
		private string xTitle;
		private string yTitle;
		/// <summary>
		/// Sample x values, which must be positive for the log axis. The fitted line treats the
		/// first and last entries as the data span.
		/// </summary>
		private double[] xValues;
		/// <summary>
		/// Cumulative fractions matched to xValues by index and plotted through ln(-ln(1-y)). They
		/// must lie strictly between 0 and 1 to get a finite position, and unlike the y ticks they
		/// are fractions, not percents.
		/// </summary>
		private double[] yValues;
		/// <summary>
		/// Index 0 is used as the x where the red line crosses the 63.2% level, and index 1 as its
		/// slope in the plot's log units.
		/// </summary>
		private double[] weibParam;
 
		private System.Windows.Forms.ContextMenu cmWeibullPlot;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.MenuItem miPageSetup;
		private System.Windows.Forms.MenuItem miPrintPreview;
		private System.Windows.Forms.MenuItem miPrint;


                //*** Constructor ***
                public WeibullPlot(string graphTitleIn, string xTitleIn, string yTitleIn, double[] xValuesIn, double[] yValuesIn, double[] weibParamIn) {

                        InitializeComponent(); 

                        pd = new PrintDocument();
                        pr = new PrintDialog();
                        ps = new PageSetupDialog();
                        pv = new PrintPreviewDialog();

                        // One PrintDocument is shared by all three dialogs, so settings chosen in
                        // page setup carry into preview and print.
                        pr.Document = pd;
                        ps.Document = pd;
                        pv.Document = pd;
                        // Placeholders from the outer window size; every paint replaces them with
                        // client-size values.
                        rtGraph = new RectangleF(0, 0, this.Width, this.Height);
                        rtPlot = new RectangleF(80, 40, this.Width - 130, this.Height - 150);
                        graphTitle = graphTitleIn;
                        xTitle = xTitleIn;
                        yTitle = yTitleIn;
                        // The arrays are kept by reference, so later changes the caller makes to
                        // them show at the next paint.
                        xValues = xValuesIn;
                        yValues = yValuesIn;
                        weibParam = weibParamIn;

                }



                
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
				// The print objects are created in the constructor rather than added to
				// components, so they are disposed here.
				pd.Dispose(); pr.Dispose(); ps.Dispose(); pv.Dispose();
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
			ResourceManager resources = new ResourceManager(typeof(WeibullPlot));
			this.cmWeibullPlot = new System.Windows.Forms.ContextMenu();
			this.miPageSetup = new System.Windows.Forms.MenuItem();
			this.miPrintPreview = new System.Windows.Forms.MenuItem();
			this.miPrint = new System.Windows.Forms.MenuItem();
			// 
			// cmWeibullPlot
			// 
                        this.cmWeibullPlot.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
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
			// WeibullPlot
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(502, 476);
			this.ContextMenu = this.cmWeibullPlot;
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "WeibullPlot";
			this.ShowInTaskbar = false;
			this.Text = "Weibull Plot";
			this.Resize += new System.EventHandler(this.WeibullPlot_Resize);
			this.Load += new System.EventHandler(this.WeibullPlot_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.WeibullPlot_Paint);

                }
		#endregion


		//*** Events ***
		private void WeibullPlot_Load(object sender, System.EventArgs e)
		{
			// Printing or previewing reaches pd_PrintPage only once this handler is attached,
			// which happens when the form loads.
			pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage); 
		}
		private void WeibullPlot_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Rebuilt from the form size on every paint, because pd_PrintPage overwrites both
			// rectangles with the page's margin bounds. The form paints its client area only.
			rtGraph = new RectangleF(0, 0, this.ClientSize.Width, this.ClientSize.Height);
			rtPlot = new RectangleF(80, 40, this.ClientSize.Width - 130, this.ClientSize.Height - 150);
			drawGraph(e.Graphics);
		}
		private void WeibullPlot_Resize(object sender, System.EventArgs e)
		{
			// Every position depends on the client size, so the whole form is repainted, not just
			// the newly exposed strip.
			Invalidate();
		}
		private void miPageSetup_Click(object sender, System.EventArgs e)
		{
			// The dialog result is not checked, so settings are copied back whether the user
			// confirms or cancels.
			ps.ShowDialog();
			pd.DefaultPageSettings = ps.PageSettings;
			pd.PrinterSettings = ps.PrinterSettings;
		}
		private void miPrintPreview_Click(object sender, System.EventArgs e)
		{
			pv.WindowState = FormWindowState.Maximized;
			// Preview runs pd_PrintPage, which overwrites rtGraph and rtPlot with page bounds; the
			// form's next paint rebuilds them.
			pv.ShowDialog();
		}
		private void miPrint_Click(object sender, System.EventArgs e)
		{
			// Because pr.Document is pd, the dialog edits pd's printer settings directly, and
			// printing starts only after OK.
			if(pr.ShowDialog() == DialogResult.OK)
				pd.Print();
		}		
		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Page margin bounds replace the screen rectangles, and the plot keeps the same fixed
			// offsets inside them.
			rtGraph = new RectangleF(e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height);
			rtPlot = new RectangleF(rtGraph.Left + 80, rtGraph.Top + 40, rtGraph.Width - 130, rtGraph.Height - 150);
			drawGraph(e.Graphics);
		}


		//*** Private Methods ***
                private double[] graphAxisTicks(double min, double max) {
                        // Builds log-axis tick values covering whole decades, from the power of
                        // ten at or below min to the one at or above max. exp is the decade count
                        // and s the starting power. Ticks per decade drop as exp grows so labels
                        // don't crowd. min and max must be positive.
                        int ticks; double s, exp, FirstPos, LastPos;
                        FirstPos = Math.Floor(Math.Log10(min));
                        LastPos = Math.Ceiling(Math.Log10(max));
                        exp = LastPos - FirstPos;
                        s = Math.Pow(10, FirstPos);
                        if (exp <= 2) {
                                // Up to two decades, every integer mantissa is a tick. For min 3
                                // and max 70: FirstPos 0, LastPos 2, exp 2, s 1, giving 19 ticks
                                // 1..10, 20..100. With exp 1, the first loop fills all 10 slots
                                // and the second loop does nothing.
                                ticks = (int)(exp * 9 + 1);
                                double[] v1 = new double[ticks];
                                for (int i1 = 0; i1 < 10; i1++) {
                                        v1[i1] = (i1 + 1) * s;
                                } s *= 10;
                                // Index 10 starts at 2 because the second decade's 1 is already
                                // stored at index 9 as 10s.
                                for (int i1 = 10; i1 < ticks; i1++) {
                                        v1[i1] = (i1 - 8) * s;
                                } //for
                                return v1;
                        } //if
                        else if (exp <= 4 && exp > 2) {
                                // Three or four decades use 1, 2.5, 5 and 7.5 per decade. For exp
                                // 3 and s 1 that gives 13 ticks: 1, 2.5, 5, 7.5, 10, 25, 50, 75,
                                // 100, 250, 500, 750, 1000.
                                ticks = (int)(exp * 4 + 1);
                                double[] v1 = new double[ticks];
                                v1[0] = s; s *= 2.5;
                                for (int i1 = 1; i1 <= 4; i1++) {
                                        v1[i1] = s * i1;
                                } //for
                                for (int i1 = 1; i1 < exp; i1++) {
                                        s *= 10;
                                        // Each later decade fills four slots with 1 to 4 times the
                                        // scaled s, e.g. 25, 50, 75, 100 when the previous decade
                                        // started at 1.
                                        for (int j1 = 1 + i1 * 4; j1 <= 4 + i1 * 4; j1++) {
                                                v1[j1] = (j1 - i1 * 4) * s;
                                        } //for
                                } //for
                                return v1;
                        } //if
                        else if (exp <= 8 && exp > 4) {
                                // Five to eight decades use 1 and 5 per decade; exp 5 gives 11
                                // ticks 1, 5, 10, 50, ..., 100000 times s.
                                ticks = (int)(exp * 2 + 1);
                                double[] v1 = new double[ticks];
                                v1[0] = s; s *= 5; v1[1] = s; v1[2] = s * 2;
                                for (int i1 = 1; i1 < exp; i1++) {
                                        s *= 10;
                                        for (int j1 = 1 + i1 * 2; j1 <= 2 + i1 * 2; j1++) {
                                                v1[j1] = (j1 - i1 * 2) * s;
                                        } //for
                                } //for
                                return v1;
                        } //elseif
                        else {
                                // More than eight decades: powers of ten only.
                                ticks = (int)(exp + 1);
                                double[] v1 = new double[ticks];
                                for (int i1 = 0; i1 < ticks; i1++) {
                                        v1[i1] = s;
                                        s *= 10;
                                } //for
                                return v1;
                        } //else
                } //graphAxisTicks

		
                /// <summary>
                /// Draws the whole plot inside rtGraph and rtPlot in a fixed order: white area, x
                /// and y grid with labels, outline, dots, fitted line, titles. Later items
                /// therefore lie over the grid. Every pen, brush, font, path and matrix is created
                /// per call and disposed at the end.
                /// </summary>
                private void drawGraph(Graphics gPlot) {
                        Pen penRed = new Pen(Color.Red, 1);
                        Pen penBlack = new Pen(Color.Black, 1);
                        Pen penGainsboroLines = new Pen(Color.Gainsboro, 1);
                        Pen penGainsboroDash = new Pen(Color.Gainsboro, 1);
                        penGainsboroDash.DashStyle = DashStyle.Dash;
                        SolidBrush brushBlue = new SolidBrush(Color.Blue);
                        SolidBrush brushBlack = new SolidBrush(Color.Black);
                        SolidBrush brushWhite = new SolidBrush(Color.White);
                        Font fontArial10n = new Font("Arial", 10);
                        Font fontArial11b = new Font("Arial", 11, FontStyle.Bold);
                        Font fontArial12b = new Font("Arial", 12, FontStyle.Bold);
                        Font fontArial8 = new Font("Arial", 8);
                        gPlot.SmoothingMode = SmoothingMode.HighQuality;
                        // dx is the tick mark length and the gap before labels; r is the dot
                        // diameter.
                        float dx = 4, r = 6;
                        // draw plot
                        gPlot.FillRectangle(brushWhite, Rectangle.Truncate(rtPlot));
                        // axis definitions
                        double xlo = xValues[0], xhi = xValues[0];
                        // The minimum and maximum are searched over every value, so the axis range
                        // does not need xValues to be sorted.
                        for (int i = 1; i < xValues.Length; i++) {
                                if (xValues[i] < xlo) xlo = xValues[i];
                                if (xValues[i] > xhi) xhi = xValues[i];
                        } //for
                        double[] xticks = graphAxisTicks(xlo, xhi);
                        // Percent levels; index 12 (63.2) is drawn differently below.
                        double[] yticks = new double[] { 0.1, 0.2, 0.3, 0.5, 1,
                                                         2, 3, 5, 10, 20,
                                                         30, 50, 63.2, 70, 90,
                                                         99, 99.9 };                    
                        double xloLog = Math.Log(xticks[0]);
                        double xhiLog = Math.Log(xticks[xticks.Length-1]);
                        // Y is mapped as ln(-ln(1-p/100)), so the 0.1% and 99.9% ticks bound the
                        // axis.
                        double yloLog = Math.Log(-Math.Log(1-yticks[0]*.01));
                        double yhiLog = Math.Log(-Math.Log(1-yticks[yticks.Length-1]*.01));
                        // coordinate calculations
                        double xm = rtPlot.Width/(xhiLog - xloLog);
                        // Linear map from ln(x) to pixels: the first tick lands on rtPlot.Left and
                        // the last on rtPlot.Right.
                        double xb = rtPlot.Left - xloLog*xm;
                        // The scale is negative because screen y grows downward; yb puts 99.9% on
                        // rtPlot.Top, which places 0.1% on rtPlot.Bottom.
                        double ym = -rtPlot.Height/(yhiLog - yloLog);
                        double yb = rtPlot.Top - yhiLog*ym;
                        // other variables
		        SizeF lsx = new SizeF();
		        SizeF lsy = new SizeF();
		        // Decade count of the axis, equal to exp in graphAxisTicks. It picks the label
		        // style and the number of ×10 labels.
		        int xex = (int)Math.Log10(xticks[xticks.Length-1]/xticks[0]);
		        // draw x values
		        double f1; double tempn = xticks[0];
		        float x1, y1;
		        string mrk; string temps;
		        for (int i = 0; i < xticks.Length; i++) {
		                f1 = Math.Log(xticks[i]);
		                x1 = Convert.ToSingle(f1*xm+xb);
		                // Labels show mantissas only. With 2.5 steps (xex 3 or 4) they take three
		                // characters of scientific form, e.g. "2.5"; otherwise they take the first
		                // digit. The top tick has no decade label after it, so it reads 10 of the
		                // last labeled decade.
		                if (i == xticks.Length-1) mrk = "10";
		                else if (xex == 3 || xex == 4) mrk = Convert.ToDouble(xticks[i].ToString("e1").Substring(0, 3)).ToString();
		                else mrk = xticks[i].ToString("e1").Substring(0, 1);
		                lsx = gPlot.MeasureString(mrk, fontArial10n);
		                
		                gPlot.DrawLine(penGainsboroLines, x1, rtPlot.Top, x1, rtPlot.Bottom);
		                gPlot.DrawLine(penBlack, x1, rtPlot.Bottom, x1, rtPlot.Bottom+dx);
		                gPlot.DrawString(mrk, fontArial10n, brushBlack, x1-0.5f*lsx.Width, rtPlot.Bottom+dx+0.2f*lsx.Height);
		        } //for
		        SizeF size10 = gPlot.MeasureString("10", fontArial10n);
		        for (int i = 0; i < xex; i++) {
		                // Each pass labels one decade with ×10^e (a small cross, "10" and a
		                // smaller exponent) ending just left of the decade's upper boundary. The
		                // exponent is the sign and digits after "e" in tempn's scientific form.
		                // For ticks 1 to 100, this gives ×10^0 left of 10 and ×10^1 left of 100.
		                temps = ((tempn.ToString("e1").Substring(4, 1) == "-")?"-":"") + Convert.ToInt16(tempn.ToString("e1").Substring(5)).ToString();
		                tempn *= 10;
		                float x3 = Convert.ToSingle(Math.Log(tempn)*xm+xb);
		                SizeF size = gPlot.MeasureString(temps, fontArial8);
		                // These two lines form the cross, placed below the mantissa row using lsx,
		                // the size of the last measured x label.
		                gPlot.DrawLine(penBlack, x3-size.Width-1.4f*size10.Width, rtPlot.Bottom+dx+lsx.Height+1.1f*size10.Height, x3-size.Width-1f*size10.Width, rtPlot.Bottom+dx+lsx.Height+0.7f*size10.Height);
                                gPlot.DrawLine(penBlack, x3-size.Width-1.4f*size10.Width, rtPlot.Bottom+dx+lsx.Height+0.7f*size10.Height, x3-size.Width-1f*size10.Width, rtPlot.Bottom+dx+lsx.Height+1.1f*size10.Height);
                                gPlot.DrawString("10", fontArial10n, brushBlack, x3-size.Width-0.9f*size10.Width, rtPlot.Bottom+dx+lsx.Height+0.4f*size10.Height);
                                gPlot.DrawString(temps, fontArial8, brushBlack, x3-size.Width, rtPlot.Bottom+dx+lsx.Height+0.2f*size.Height);
		        } //for
		        // draw y values
		        for (int i = 0; i < yticks.Length; i++) {
		                f1 = Math.Log(-Math.Log(1-yticks[i]*.01));
		                y1 = Convert.ToSingle(f1*ym+yb);
		                lsy = gPlot.MeasureString(yticks[i].ToString(), fontArial10n);
		                // 63.2% is where ln(-ln(1-F)) is 0. It gets a dashed line and a right-side
		                // label with no tick, and the red line crosses it at weibParam[0].
		                if (i != 12) {
		                        gPlot.DrawLine(penGainsboroLines, rtPlot.Left, y1, rtPlot.Right, y1);
		                        gPlot.DrawLine(penBlack, rtPlot.Left, y1, rtPlot.Left-dx, y1);
		                        gPlot.DrawString(yticks[i].ToString(), fontArial10n, brushBlack, new PointF(rtPlot.Left-dx-lsy.Width, y1-0.5f*lsy.Height));
		                } else {
		                        gPlot.DrawLine(penGainsboroDash, rtPlot.Left, y1, rtPlot.Right, y1);
		                        gPlot.DrawString(yticks[i].ToString(), fontArial10n, brushBlack, new PointF(rtPlot.Right+dx, y1-0.5f*lsy.Height));
		                } //else
		        } //for
		        // outline plot
		        gPlot.DrawRectangle(penBlack, Rectangle.Truncate(rtPlot));
		        // draw data
		        GraphicsPath gp = new GraphicsPath();
		        PointF[] graphPoints = new PointF[xValues.Length];
		        for (int i = 0; i < xValues.Length; i++) {
		                // yValues are fractions, so unlike the ticks there is no 0.01 factor.
		                graphPoints[i] = new PointF(
		                        Convert.ToSingle(Math.Log(xValues[i])*xm+xb), 
		                        Convert.ToSingle(Math.Log(-Math.Log(1-yValues[i]))*ym+yb));
		                // Dots are gathered into one path and filled in a single call.
		                gp.AddEllipse(graphPoints[i].X-r*.5f, graphPoints[i].Y-r*.5f, r, r);
		        } //for
		        gPlot.FillPath(brushBlue, gp);
		        // draw weibull parameters
		        double xx, x2, y2, y3;
		        float p1, p2, p3, p4;
		        double fa;
		        
		        // The line extends a tenth of the data span past each end and is clamped to the
		        // first and last x ticks. The span is taken from the first and last entries, which
		        // matches the data range only when xValues is ascending.
		        double xinc = (xValues[xValues.Length-1]-xValues[0])/10;
		        fa = Math.Log(weibParam[0]);
                        xx = Math.Max(xValues[0]-xinc, xticks[0]);
		        xx = Math.Log(xx);
		        x2 = Math.Min(xValues[xValues.Length-1]+xinc, xticks[xticks.Length-1]);
		        x2 = Math.Log(x2);
		        // In plot units the line is y = weibParam[1]·(ln x − ln weibParam[0]), which is
		        // zero at x = weibParam[0].
		        y2 = weibParam[1]*(xx-fa);
		        y3 = weibParam[1]*(x2-fa);
		        p1 = Convert.ToSingle(xx*xm+xb);
		        p3 = Convert.ToSingle(x2*xm+xb);
		        p2 = Convert.ToSingle(y2*ym+yb);
		        p4 = Convert.ToSingle(y3*ym+yb);
		        // The line is straight on these axes, so two end points suffice.
		        gPlot.DrawLine(penRed, p1, p2, p3, p4);
		        // draw titles
		        SizeF sGraphLabel = gPlot.MeasureString(graphTitle, fontArial12b);
                        // Centered over the plot horizontally and within the top margin
                        // vertically.
                        gPlot.DrawString(graphTitle, fontArial12b, brushBlack,
                                rtPlot.Left + .5f*(rtPlot.Width-sGraphLabel.Width),
                                rtGraph.Top + .5f*((rtPlot.Top-rtGraph.Top-sGraphLabel.Height)));			
                        SizeF sxLabel = gPlot.MeasureString(xTitle, fontArial11b);
                        // Centered in the gap between the tick marks and the bottom of rtGraph.
                        gPlot.DrawString(xTitle, fontArial11b, brushBlack,
                                rtPlot.Left + .5f*(rtPlot.Width-sxLabel.Width), 
                                rtGraph.Bottom - sxLabel.Height - .5f*(rtGraph.Bottom-rtPlot.Bottom-dx-sxLabel.Height));
                        StringFormat sfVert = new StringFormat();
                        sfVert.FormatFlags = StringFormatFlags.DirectionVertical;
                        SizeF syLabel = gPlot.MeasureString(yTitle, fontArial11b, 1000, sfVert);
                        Matrix m2 = new Matrix();
                        // The vertical text is rotated 180 degrees about a point in the left
                        // margin so it reads bottom to top. lsy still holds the size of the last y
                        // label, "99.9", which keeps the title clear of the labels.
                        m2.RotateAt(180F, new PointF(rtGraph.Left+.5f*(rtPlot.Left-rtGraph.Left-dx-lsy.Width), rtPlot.Top+.5f*rtPlot.Height));
                        gPlot.Transform = m2;
                        gPlot.DrawString(yTitle, fontArial11b, brushBlack,
                                rtGraph.Left+.5f*(rtPlot.Left-rtGraph.Left-dx-lsy.Width-syLabel.Width), 
                                rtPlot.Top+.5f*(rtPlot.Height-syLabel.Height),sfVert);

                        // clean up
                        penRed.Dispose();
                        penBlack.Dispose();
                        penGainsboroDash.Dispose();
                        penGainsboroLines.Dispose();
                        brushBlue.Dispose();
                        brushBlack.Dispose();
                        brushWhite.Dispose();
                        fontArial10n.Dispose();
                        fontArial11b.Dispose();
                        fontArial8.Dispose();
                        fontArial12b.Dispose();
                        gp.Dispose();
                        m2.Dispose();
                        sfVert.Dispose();
                
		} //drawGraph

	} //class

} //namespace
