/*
 * Tests the Trend Analysis window opened from the main window. It covers the cumulative failure
 * plot and its printing, the refusal of grouped data and of non-numeric significance levels, and
 * painting a one-failure plot. It also covers the limit of six failures, the trend test's numbers
 * and saved verdict, and erfc. Each test builds a database holding only Pump, with events given as
 * age and type pairs.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Xunit;

namespace RALVAVO.Tests
{
	public class TrendAnalysisTests
	{
		/// <summary>
		/// Trend Analysis opened from the main window on a new database with one component, Pump,
		/// whose events are given as age, type pairs.
		/// </summary>
		private static TrendAnalysis Open(bool grouped, out RalvavoMain main, params object[] events)
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", events);
			main = new RalvavoMain(connStr);
			main.Show();
			((RalvavoDataSet)TestDatabase.Member(main, "ralvavoDS")).Components.FindByComponentName("Pump")["IsEventDataGrouped"] = grouped;
			TestDatabase.Click(main, "btnTrendAnalysis_Click");
			return (TrendAnalysis)main.OwnedForms[0];
		}

		[Fact]
		public void PlotShowsTheFailureCountAgainstTheRunningTimeWithoutATrailingSuspension()
		{
			RalvavoMain main;
			TrendAnalysis trend = Open(false, out main, 10.0, "F", 20.0, "F", 30.0, "F", 40.0, "F", 50.0, "S");
			TestDatabase.Click(trend, "btnPlotFailureData_Click");
			GraphForm plot = (GraphForm)TestDatabase.Member(trend, "gfTotalNumberFailure");
			// Ages sum to running times 10, 30, 60, 100 at failures one to four; the closing
			// suspension at 50 adds no point.
			Assert.Equal(new double[] { 10, 30, 60, 100 }, (double[])TestDatabase.Member(plot, "xValues"));
			Assert.Equal(new double[] { 1, 2, 3, 4 }, (double[])TestDatabase.Member(plot, "yValues"));
			plot.Close();
			trend.Close();
			main.Dispose();
		}

		/// <summary>
		/// Keeps the pages that a document hands it instead of printing them.
		/// </summary>
		private class PageCatcher : PrintController
		{
			public int Pages;

			/// <summary>
			/// Counts each page and draws it on a throwaway bitmap, so nothing reaches a printer.
			/// </summary>
			public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
			{
				Pages++;
				return Graphics.FromImage(new Bitmap(e.PageBounds.Width, e.PageBounds.Height));
			}
		}

		[Fact]
		public void PlotIsPrintedAfterItsPrintPreview()
		{
			RalvavoMain main;
			TrendAnalysis trend = Open(false, out main, 10.0, "F", 20.0, "F", 30.0, "F");
			TestDatabase.Click(trend, "btnPlotFailureData_Click");
			GraphForm plot = (GraphForm)TestDatabase.Member(trend, "gfTotalNumberFailure");
			PageCatcher printer = new PageCatcher();
			((PrintDocument)TestDatabase.Member(plot, "pd")).PrintController = printer;
			TestDatabase.WithDialogs(delegate { TestDatabase.Click(plot, "miPrintPreview_Click"); }, delegate(Form preview) { preview.Close(); });
			TestDatabase.WithDialogs(delegate { TestDatabase.Click(plot, "miPrint_Click"); }, delegate(Form dialog) { ((Button)TestDatabase.Find(dialog, "OK")).PerformClick(); });
			// Exactly one page: the preview must not count here, and the later print must still
			// run through this controller.
			Assert.Equal(1, printer.Pages);
			plot.Close();
			trend.Close();
			main.Dispose();
		}

		[Fact]
		public void GroupedDataAndASignificanceLevelThatIsNoNumberAreRefused()
		{
			RalvavoMain main;
			TrendAnalysis trend = Open(true, out main, 10.0, "F", 20.0, "F");
			((TextBox)TestDatabase.Member(trend, "tbxSignificanceLevel")).Text = "5";
			Assert.Equal(new string[] { "Trend Test Error" },
				TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(trend, "btnTrendTest_Click"); }));
			trend.Close();
			main.Dispose();

			trend = Open(false, out main, 10.0, "F", 20.0, "F");
			// Both texts must give a warning and leave the result box empty.
			foreach (string level in new string[] { "5%", "1.2.3" })
			{
				((TextBox)TestDatabase.Member(trend, "tbxSignificanceLevel")).Text = level;
				Assert.Equal(new string[] { "Trend Test Warning" },
					TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(trend, "btnTrendTest_Click"); }));
				Assert.Equal("", ((TextBox)TestDatabase.Member(trend, "tbxTestResult")).Text);
			}
			trend.Close();
			main.Dispose();
		}

		[Fact]
		public void PlotOfASingleFailureIsPaintedLeavingThePaintGraphicsToItsOwner()
		{
			RalvavoMain main;
			TrendAnalysis trend = Open(false, out main, 30.0, "F", 50.0, "S");
			TestDatabase.Click(trend, "btnPlotFailureData_Click");
			GraphForm plot = (GraphForm)TestDatabase.Member(trend, "gfTotalNumberFailure");
			// Paint clears the Graphics after the handler returns, which fails if the handler
			// disposed it.
			TestDatabase.Paint(plot, "GraphForm_Paint");
			plot.Close();
			trend.Close();
			main.Dispose();
		}

		[Fact]
		public void TheEducationalEditionTestsTheFirstSixFailuresOnly()
		{
			RalvavoMain main;
			TrendAnalysis trend = Open(false, out main, 5.0, "F", 8.0, "F", 12.0, "F", 20.0, "F", 25.0, "F", 40.0, "F", 50.0, "F");
			((TextBox)TestDatabase.Member(trend, "tbxSignificanceLevel")).Text = "5";
			Assert.Equal(new string[] { "Full Version of RALVAVO May Be Required" },
				TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(trend, "btnTrendTest_Click"); }));
			// Cumulative times 5, 13, 25, 45, 70, 110 of the first six failures.
			Assert.Equal("-1.6478", ((Label)TestDatabase.Member(trend, "lblTestStatisticValue")).Text);
			trend.Close();
			main.Dispose();
		}

		[Fact]
		public void TrendTestGivesTheStatisticAndPValueAndSavesTheVerdictKeepingThemShown()
		{
			RalvavoMain main;
			TrendAnalysis trend = Open(false, out main, 10.0, "F", 20.0, "F", 30.0, "F");
			string connStr = (string)TestDatabase.Member(main, "ConnStr");
			((TextBox)TestDatabase.Member(trend, "tbxSignificanceLevel")).Text = "5";
			TestDatabase.Click(trend, "btnTrendTest_Click");
			// (20, the mean of 10 and 30, minus 60/2) / (60·√(1/24)) = −10 / 12.247 = −0.8165;
			// 0.4142 is erfc(0.8165/√2), the two-sided normal tail.
			Assert.Equal("-0.8165", ((Label)TestDatabase.Member(trend, "lblTestStatisticValue")).Text);
			Assert.Equal("0.4142", ((Label)TestDatabase.Member(trend, "lblPValueValue")).Text);
			TestDatabase.Click(trend, "btnPlotFailureData_Click");
			// Saving must leave the labels and plot shown; p = 0.4142 above the 5% level gives the
			// saved verdict.
			TestDatabase.Click(trend, "btnSaveResult_Click");
			Assert.Equal("-0.8165", ((Label)TestDatabase.Member(trend, "lblTestStatisticValue")).Text);
			Assert.True(((GraphForm)TestDatabase.Member(trend, "gfTotalNumberFailure")).Visible);
			trend.Close();
			main.Dispose();

			RalvavoDataSet saved = (RalvavoDataSet)TestDatabase.Member(new RalvavoMain(connStr), "ralvavoDS");
			Assert.Equal("No reliability trend", saved.Components.FindByComponentName("Pump")["FailureTrend"]);
		}
	
		[Theory]
		[InlineData(0.3, 0.6713732405408726)]
		[InlineData(1.3, 0.06599205505934304)]
		[InlineData(5.0, 1.5374597944280349e-12)]
		public void ErfcIsRightInEachOfItsThreeRanges(double x, double expected)
		{
			// The private erfc is called without a database; the tolerance is relative, so even
			// 1.54e-12 is checked to about 12 digits.
			using (TrendAnalysis trend = new TrendAnalysis("", new RalvavoDataSet()))
			{
				double actual = (double)TestDatabase.Call(trend, "erfc", x);
				Assert.Equal(expected, actual, Math.Abs(expected) * 1e-12);
			}
		}
	}
}
