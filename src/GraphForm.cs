/*
 * Shows a window that plots paired x and y values as a red polyline with optional blue markers,
 * over a white framed area with gray grid lines, tick labels and three titles, and prints or
 * previews the same drawing from its context menu. Painting and printing share one path: each
 * handler first rewrites the rtGraph and rtPlot fields for its own surface and then calls
 * drawGraph, which derives both axis ranges through graphAxisTicks. The print handler is attached
 * when the form loads. The three print dialogs are all bound to one PrintDocument, so page setup
 * changes carry into preview and print.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;


namespace RALVAVO
{
	/// <summary>
	/// Summary description for GraphForm.
	/// </summary>
	public class GraphForm : System.Windows.Forms.Form
	{
		private PrintDocument pd;
		private PrintDialog pr;
		private PageSetupDialog ps;
		private PrintPreviewDialog pv;

		/// <summary>
		/// Whole drawing area; the titles and the y-axis title band are placed relative to it.
		/// </summary>
		private RectangleF rtGraph;
		/// <summary>
		/// Framed area the data maps into: 80 in from the left and 40 down from the top, leaving 50
		/// on the right and 110 below for labels and titles.
		/// </summary>
		private RectangleF rtPlot;

		// Fields
		private string graphTitle, xTitle, yTitle;
		/// <summary>
		/// Paired by index; drawGraph reads yValues at every index of xValues.
		/// </summary>
		private double[] xValues, yValues;
		/// <summary>
		/// When true, each data point also gets a filled marker.
		/// </summary>
		private bool bPlotPoints;
		private System.Windows.Forms.ContextMenu cmGraph;
		private System.Windows.Forms.MenuItem miPrint;
		private System.Windows.Forms.MenuItem miPageSetup;
		private System.Windows.Forms.MenuItem miPrintPreview;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GraphForm(string graphTitleIn, string xTitleIn, string yTitleIn, 
			double[] xValuesIn, double[] yValuesIn, bool bPlotPointsIn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			pd = new PrintDocument();
			pr = new PrintDialog();
			ps = new PageSetupDialog();
			pv = new PrintPreviewDialog();
			pr.Document = pd;
			ps.Document = pd;
			pv.Document = pd;

			// First layout from the form's outer size; GraphForm_Paint replaces it from the client
			// size before anything is drawn.
			rtGraph = new RectangleF(0,0,Width,Height);
			rtPlot = new RectangleF(80,40,this.Width-130,this.Height-150);
            graphTitle = graphTitleIn;
			xTitle = xTitleIn;
            yTitle = yTitleIn;
			xValues = xValuesIn;
			yValues = yValuesIn;
			bPlotPoints = bPlotPointsIn;
		}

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
				// The print objects are created in the constructor and not added to components, so
				// they are disposed here.
				pd.Dispose(); pr.Dispose(); ps.Dispose(); pv.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GraphForm));
            this.cmGraph = new System.Windows.Forms.ContextMenu();
            this.miPageSetup = new System.Windows.Forms.MenuItem();
            this.miPrint = new System.Windows.Forms.MenuItem();
            this.miPrintPreview = new System.Windows.Forms.MenuItem();
            // 
            // cmGraph
            // 
            this.cmGraph.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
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
            // miPrint
            // 
            this.miPrint.Index = 2;
            this.miPrint.Text = "Print";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // miPrintPreview
            // 
            this.miPrintPreview.Index = 1;
            this.miPrintPreview.Text = "Print Preview";
            this.miPrintPreview.Click += new System.EventHandler(this.miPrintPreview_Click);
            // 
            // GraphForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(502, 376);
            this.ContextMenu = this.cmGraph;
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GraphForm";
            this.ShowInTaskbar = false;
            this.Text = "Function Graph";
            this.Resize += new System.EventHandler(this.GraphForm_Resize);
            this.Load += new System.EventHandler(this.GraphForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphForm_Paint);

		}

		private void GraphForm_Load(object sender, System.EventArgs e)
		{
			// Both Print and the preview dialog raise PrintPage, so both draw through
			// pd_PrintPage.
			pd.PrintPage+= new PrintPageEventHandler(this.pd_PrintPage);
		}

		private void GraphForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Recomputed on every paint because printing replaces these rectangles and the form
			// may have been resized. The form paints its client area only.
			rtGraph = new RectangleF(0,0,ClientSize.Width,ClientSize.Height);
			// On the 502 by 376 client set in InitializeComponent, the plot is 372 by 226 at (80,
			// 40).
			rtPlot = new RectangleF(80,40,ClientSize.Width-130,ClientSize.Height-150);
			drawGraph(e.Graphics); 
		}

		private void miPageSetup_Click(object sender, System.EventArgs e)
		{
			ps.ShowDialog();
			// Copies the chosen page and printer settings into the document, so the next preview
			// and print use them.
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
			// Prints only when the user confirms the dialog; pr shares pd, so the printer chosen
			// there is used.
			if(pr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				pd.Print();
		}

		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			// The graph takes the top half of the page's margin bounds; the plot keeps the
			// on-screen offsets of 80, 40, 130 and 150, now measured from the margin corner.
			rtGraph = new RectangleF(e.MarginBounds.Left, 
				e.MarginBounds.Top,e.MarginBounds.Width, e.MarginBounds.Height/2f);
			rtPlot = new RectangleF(rtGraph.Left + 80, rtGraph.Top + 40, 
				rtGraph.Width-130, rtGraph.Height-150);
			drawGraph(e.Graphics);
		}

		private void GraphForm_Resize(object sender, System.EventArgs e)
		{
			// Repaints the whole client area, since the layout is rebuilt from ClientSize on each
			// paint.
			this.Invalidate();
		}

		// Calculates the axis ticks based on the max and min values 
		private double [] graphAxisTicks(double min, double max)
		{
			// Result layout: [0] lower axis bound, [1] upper axis bound, [2] tick step.
			double [] range = new double[3];
			int exp;
			double mant;
			double ticks;
			// exp is the power of ten of the span. Example: min 3, max 47 gives span 44, exp 1 and
			// mant 10. A span of zero, as of a single point, is widened by half the value (by one
			// about zero), so the axis keeps a range.
			if(max == min)
			{
				// Example: min = max = 4 gives pad 2, so 2 to 6; that span of 4 gives exp 0, mant
				// 1, bounds 2 and 6, four units and a step of 0.5.
				double pad = (min == 0) ? 1 : 0.5*Math.Abs(min);
				min -= pad;
				max += pad;
			}
			exp = (Int32)(Math.Floor(Math.Log10(max-min)));
			mant = Math.Pow(10.0, exp);
			// Bounds are rounded outward to whole multiples of mant. Continuing 3 to 47: 0.3
			// floors to 0 and 4.7 ceils to 5, so the bounds are 0 and 50, ticks is 5 and the step
			// is 5.
			range[0] = Math.Floor(min/mant)*mant;
			range[1] = Math.Ceiling(max/mant)*mant;
			ticks = (range[1]-range[0])/mant;
			// Fewer whole units get a finer step so the axis still shows several ticks: 1 or 2
			// units split into ten steps, 3 to 5 into halves, more into whole units. Example: 0 to
			// 20 gives ticks 2 and step 2.
			if(ticks == 1)
				range[2] = 0.1*mant;
			else if(ticks == 2)
				range[2] = 0.2*mant;
			else if(ticks <= 5)
				range[2] = 0.5*mant;
			else
				range[2] = 1.0*mant;

			return (range);
		}

		private void drawGraph(Graphics gPlot)
		{
			// Pens used in program
			Pen penRed = new Pen(Color.Red, 1);
			Pen penBlack = new Pen(Color.Black, 1);
			Pen grayPen = new Pen(Color.Gainsboro, 1);

			// Brushes used in program
			SolidBrush blueBrush = new SolidBrush(Color.Blue); 
			SolidBrush blackBrush = new SolidBrush(Color.Black); 
			SolidBrush whiteBrush = new SolidBrush(Color.White); 

			// Fonts used in program
			Font arial10 = new System.Drawing.Font("Arial", 10);
			Font arialBold11 = new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Bold);
			Font arialBold12 = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
			Font arial8 = new System.Drawing.Font("Arial", 8);
			// Quality of graph rendering
			gPlot.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

			// Measurement increments for markers
			float gapFrame = 4;		// Gap between plotting frame and units
			float marker = 6;		// Marker size

			// Fill square plot 
			gPlot.FillRectangle(whiteBrush, Rectangle.Truncate(rtPlot));

			// Calulate maximum and minimum values for x and y axis
			double xmax, xmin, ymax, ymin;
			// Element 0 seeds all four extremes, so both arrays need at least one element here.
			xmin = xValues[0]; xmax = xValues[0];
			ymin = yValues[0]; ymax = yValues[0]; 

			for(int i = 1; i <= xValues.Length-1; i++) 
			{
				if(xValues[i] < xmin) xmin = xValues[i]; 
				if(xValues[i] > xmax) xmax = xValues[i];
				if(yValues[i] < ymin) ymin = yValues[i]; 
				if(yValues[i] > ymax) ymax = yValues[i];
			}

			// Data for calculating location in image area. Uni-dimensional.

			double[] xTicks = graphAxisTicks(xmin, xmax);
			double[] yTicks = graphAxisTicks(ymin, ymax);
			  
			// Linear map from data to surface: x at xTicks[0] lands on rtPlot.Left and x at
			// xTicks[1] on rtPlot.Right.
			double xScale = rtPlot.Width/(xTicks[1]-xTicks[0]);
			double xReference = rtPlot.Left - (xTicks[0] * xScale);

			// Negative scale because surface y grows downward, so yTicks[1] lands on rtPlot.Top
			// and yTicks[0] on the bottom edge. Example: axis 0 to 50 in a height of 200 gives
			// scale -4 and reference Top+200, so 50 maps to Top and 0 to Top+200.
			double yScale = -1*rtPlot.Height/(yTicks[1]-yTicks[0]);
			double yReference = rtPlot.Top - (yTicks[1] * yScale);

			System.Drawing.SizeF xMeasure = new SizeF();
			System.Drawing.SizeF yMeasure = new SizeF();

			// Calculate the x-axis marker location
			if(xTicks[1].ToString().Length <= 4)
			{
				// Rounding the interval count to the nearest whole keeps a quotient such as 9.9999
				// from dropping the last tick; i runs to that count inclusive, so bounds 0 to 50
				// with step 5 draw 11 ticks.
				for(int i = 0; i <= Convert.ToInt16((xTicks[1] - 	xTicks[0])/xTicks[2]); i++)
				{
					double xValue = xTicks[0] + (i * xTicks[2]);
					float xCoord = System.Convert.ToSingle(xValue*xScale+xReference);

					xMeasure= gPlot.MeasureString(xValue.ToString(), arial10);
                    
					// Each tick gets a gray grid line across the plot, a short black stub below
					// the frame and its label centered under the stub.
					gPlot.DrawLine(grayPen, xCoord, rtPlot.Top, xCoord, rtPlot.Bottom);
					gPlot.DrawLine(penBlack, xCoord, rtPlot.Bottom, xCoord, rtPlot.Bottom+gapFrame);
					gPlot.DrawString(xValue.ToString(), arial10, blackBrush, 
						(xCoord-0.5f*xMeasure.Width), rtPlot.Bottom+gapFrame+0.2f*xMeasure.Height);
				}
			}
			else
			{
				// The "e2" text of the upper bound, such as 1.20e+004 for 12000, has the exponent
				// sign at index 5 and its digits from index 6, so this yields 4 and a value of
				// 12000 is labelled 1.2.
				string xExpPow = (xTicks[1].ToString("e2").Substring(5, 1)=="-" ? "-" : "") +
					System.Convert.ToInt16(xTicks[1].ToString("e2").Substring(6)).ToString();

				for(int i = 0; i <= Convert.ToInt16((xTicks[1] - xTicks[0])/xTicks[2]); i++)
				{
					double xValue = xTicks[0] + (i * xTicks[2]);
					float xCoord = System.Convert.ToSingle(xValue*xScale+xReference);
					double xValuePow = xValue / Math.Pow(10, Convert.ToDouble(xExpPow));
					string xValueStr = xValuePow.ToString();
					xMeasure = gPlot.MeasureString(xValueStr, arial10);
                    
					gPlot.DrawLine(grayPen, xCoord, rtPlot.Top, xCoord, rtPlot.Bottom);
					gPlot.DrawLine(penBlack, xCoord, rtPlot.Bottom, xCoord, rtPlot.Bottom+gapFrame);
					gPlot.DrawString(xValueStr, arial10, blackBrush, 
						(xCoord-0.5f*xMeasure.Width), rtPlot.Bottom+gapFrame+0.2f*xMeasure.Height);
				}

				SizeF sExpPow = gPlot.MeasureString(xExpPow, arial8);
				SizeF s10 = gPlot.MeasureString("10", arial10);

				// These two crossing strokes draw a small × to the left of "10", under the labels
				// at the right end of the axis; xMeasure still holds the last label's size, which
				// sets that row.
				gPlot.DrawLine(penBlack, rtPlot.Right-sExpPow.Width-1.4f*s10.Width, rtPlot.Bottom+gapFrame+xMeasure.Height+1.1f*s10.Height, 
					rtPlot.Right-sExpPow.Width-1.0f*s10.Width, rtPlot.Bottom+gapFrame+xMeasure.Height+0.7f*s10.Height);

				gPlot.DrawLine(penBlack, rtPlot.Right-sExpPow.Width-1.4f*s10.Width, rtPlot.Bottom+gapFrame+xMeasure.Height+0.7f*s10.Height, 
					rtPlot.Right-sExpPow.Width-1f*s10.Width, rtPlot.Bottom+gapFrame+xMeasure.Height+1.1f*s10.Height);

				gPlot.DrawString("10", arial10, blackBrush, 
					rtPlot.Right-sExpPow.Width-0.9f*s10.Width, rtPlot.Bottom+gapFrame+xMeasure.Height+0.4f*s10.Height);
				gPlot.DrawString(xExpPow, arial8, blackBrush, 
					rtPlot.Right-sExpPow.Width, rtPlot.Bottom+gapFrame+xMeasure.Height+0.2f*sExpPow.Height);
			}

			// Calculate the y-axis marker location
			if(yTicks[1].ToString().Length <= 4)
			{
				for(int i = 0; i <= Convert.ToInt16((yTicks[1] - yTicks[0])/yTicks[2]); i++)
				{
					double yValue = yTicks[0] + (i * yTicks[2]);
					float yCoord = System.Convert.ToSingle(yValue*yScale+yReference);

					// After the loop yMeasure keeps the last label's size; the y-axis title uses
					// its width to stay clear of the labels.
					yMeasure = gPlot.MeasureString(yValue.ToString(), arial10);
					gPlot.DrawLine(grayPen, rtPlot.Left, yCoord, rtPlot.Right, yCoord);
					gPlot.DrawLine(penBlack, rtPlot.Left, yCoord, rtPlot.Left-gapFrame, yCoord);
					gPlot.DrawString(yValue.ToString(), arial10, blackBrush, 
						new PointF(rtPlot.Left-gapFrame-yMeasure.Width, (yCoord-0.5f*yMeasure.Height)));
				}
			}
			else
			{
				string yExpPow = (yTicks[1].ToString("e2").Substring(5, 1)=="-" ? "-" : "") +
					System.Convert.ToInt16(yTicks[1].ToString("e2").Substring(6)).ToString();

				for(int i = 0; i <= Convert.ToInt16((yTicks[1] - yTicks[0])/yTicks[2]); i++)
				{
					double yValue = yTicks[0] + (i * yTicks[2]);
    
					float yCoord = System.Convert.ToSingle(yValue*yScale+yReference);
					string yValuePow = (yValue / Math.Pow(10, Convert.ToDouble(yExpPow))).ToString();
					yMeasure = gPlot.MeasureString(yValuePow, arial10);

					gPlot.DrawLine(grayPen, rtPlot.Left, yCoord, rtPlot.Right, yCoord);
					gPlot.DrawLine(penBlack, rtPlot.Left, yCoord, rtPlot.Left-gapFrame, yCoord);
					gPlot.DrawString(yValuePow, arial10, blackBrush, 
						new PointF(rtPlot.Left-gapFrame-yMeasure.Width, (yCoord-0.5f*yMeasure.Height)));
				}

				SizeF sExpPow = gPlot.MeasureString(yExpPow, arial8);
				SizeF s10 = gPlot.MeasureString("10", arial10);

				// Here the ×10^n note sits above the top-left corner of the frame.
				gPlot.DrawLine(penBlack, rtPlot.Left, rtPlot.Top-0.3f*s10.Height, 
					rtPlot.Left+0.4f*s10.Width, rtPlot.Top-0.7f*s10.Height);
				gPlot.DrawLine(penBlack, rtPlot.Left, rtPlot.Top-0.7f*s10.Height, 
					rtPlot.Left+0.4f*s10.Width, rtPlot.Top-0.3f*s10.Height);
				gPlot.DrawString("10", arial10, blackBrush, 
					rtPlot.Left+0.5f*s10.Width, rtPlot.Top-1.0f*s10.Height);
				gPlot.DrawString(yExpPow, arial8, blackBrush, 
					rtPlot.Left+1.4f*s10.Width, rtPlot.Top-1.5f*sExpPow.Height);
			}
			
			// Draw square plot
			gPlot.DrawRectangle(penBlack, Rectangle.Truncate(rtPlot));

			// Draw curves
			System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
			// Data are drawn after the grid and frame so they lie on top; points map through the
			// same scale and reference as the ticks, and each marker is a 6-unit circle centered
			// on its point.
			PointF[] graphPoints = new PointF[xValues.Length];
			for(int i = 0; i <= xValues.Length-1; i++)
			{
				graphPoints[i] = new System.Drawing.PointF(System.Convert.ToSingle(xValues[i]*xScale+xReference), System.Convert.ToSingle(yValues[i]*yScale+yReference));
				if(bPlotPoints)p.AddEllipse(graphPoints[i].X-(marker*0.5f), graphPoints[i].Y-(marker*0.5f), marker, marker);
			}
			// A line needs two points at least; a single point shows as its marker.
			if(graphPoints.Length > 1)
				gPlot.DrawLines(penRed, graphPoints);
			// Markers are filled after the line so they cover it.
			gPlot.FillPath(blueBrush, p);

			// Title of the plot
			System.Drawing.SizeF titleMeasure = gPlot.MeasureString(graphTitle, arialBold12);
			// Centered over the plot and vertically within the band between the graph top and the
			// plot top.
			gPlot.DrawString(graphTitle, arialBold12, blackBrush,
				rtPlot.Left+0.5f*(rtPlot.Width-titleMeasure.Width), rtGraph.Top+0.5f*(rtPlot.Top-rtGraph.Top-titleMeasure.Height));
			// Title of the X-Axis
			System.Drawing.SizeF xTitleMeasure = gPlot.MeasureString(xTitle, arialBold11);
			// Centered under the plot, with its lower edge half the bottom band above the graph
			// bottom, which on screen is 55 units.
			gPlot.DrawString(xTitle, arialBold11, blackBrush,
				rtPlot.Left+0.5f*(rtPlot.Width-xTitleMeasure.Width), 
				rtGraph.Bottom-xTitleMeasure.Height-0.5f*(rtGraph.Bottom-rtPlot.Bottom));

            StringFormat drawFormat = new StringFormat();
            drawFormat.FormatFlags = StringFormatFlags.DirectionVertical;
            // Measured with the vertical format so the width and height describe the turned text.
            SizeF yTitleMeasure = gPlot.MeasureString(yTitle, arialBold11, 2000, drawFormat);

            // Title of the Y-Axis
            // Using a Matrix, vertically rotate Y title so the title is read up from the bottom instead of down from the top
            // In other words, instead of start writing "Vegetables Ingestion" on top and write down letter-by-letter,
            // start writing "Ingestion" bottom-up
            System.Drawing.Drawing2D.Matrix drawMatrix = new System.Drawing.Drawing2D.Matrix();
            // The pivot is the center of the band left of the y labels, halfway down the plot; the
            // string's box is centered on that same point, so turning it by 180 degrees keeps it
            // in place while making it read from the bottom up.
            drawMatrix.RotateAt(180.0F, new PointF(rtGraph.Left + 0.5f * (rtPlot.Left - rtGraph.Left - gapFrame - yMeasure.Width),
                rtPlot.Top + 0.5f * (rtPlot.Height)));
            gPlot.Transform = drawMatrix;
            gPlot.DrawString(yTitle, arialBold11, blackBrush,
                rtGraph.Left + 0.5f * (rtPlot.Left - rtGraph.Left - gapFrame - yMeasure.Width - yTitleMeasure.Width),
                rtPlot.Top + 0.5f * (rtPlot.Height - yTitleMeasure.Height),
                drawFormat);
			
            // Destroy pens used
            penRed.Dispose(); penBlack.Dispose(); grayPen.Dispose();
			
            // Destroy brushes used
            blueBrush.Dispose(); blackBrush.Dispose(); whiteBrush.Dispose();

			// Destroy fonts used
			arial10.Dispose(); arialBold11.Dispose(); arialBold12.Dispose(); arial8.Dispose(); 

			// Destroy the path, matrix and format used; the plotting surface belongs to the
			// paint or print event.
			p.Dispose(); drawMatrix.Dispose(); drawFormat.Dispose();
        }
	}
}
