/*
 * Drives the Weibull Analysis window the way a user would: open it from the main window, pick a
 * component, click buttons. Each test starts from a fresh database built by TestDatabase. The
 * helper calls handlers by name and records the captions of any message boxes. The tests cover an
 * estimate that includes a suspension and then saving it, painting the plot, and rejecting a
 * component with only one failure.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RALVAVO.Tests
{
	public class WeibullAnalysisTests
	{
		/// <summary>
		/// Weibull Analysis opened from the main window, moved to the component at position, and
		/// its Estimate clicked; returns that component's row.
		/// </summary>
		private static DataRowView Estimate(string connStr, int position, out WeibullAnalysis weibull, out RalvavoMain main, out System.Collections.Generic.List<string> captions)
		{
			main = new RalvavoMain(connStr);
			main.Show();
			TestDatabase.Click(main, "btnWeibullAnalysis_Click");
			// Assumes the Weibull window is the first form owned by the main window after the
			// click.
			weibull = (WeibullAnalysis)main.OwnedForms[0];
			weibull.BindingContext[TestDatabase.Member(weibull, "dvmRalvavoDS"), "Components"].Position = position;
			// The out parameter is copied to a local because C# does not allow an anonymous method
			// to capture an out parameter.
			WeibullAnalysis form = weibull;
			// Collects the captions of message boxes shown while Estimate runs.
			captions = TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(form, "btnEstimate_Click"); });
			// Reads the current row again after the click, so the result includes whatever
			// Estimate wrote into it.
			return (DataRowView)weibull.BindingContext[TestDatabase.Member(weibull, "dvmRalvavoDS"), "Components"].Current;
		}

		[Fact]
		public void EstimateAllowsForSuspensionsAndIsSavedForAgeReplacement()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Bearing", 5.0, "F");
			// Pump has three failures at 10, 20 and 30 and a suspension at 15, so the suspension
			// must be taken into account.
			TestDatabase.Store(connStr, "Pump", 10.0, "F", 15.0, "S", 20.0, "F", 30.0, "F");
			WeibullAnalysis weibull;
			RalvavoMain main;
			System.Collections.Generic.List<string> captions;
			DataRowView row = Estimate(connStr, 1, out weibull, out main, out captions);
			// Compares to 10 decimal places, and the scale below to 9.
			Assert.Equal(1.9229517278947155, (double)row["WeibullShape"], 10);
			Assert.Equal(25.084674092072163, (double)row["WeibullScale"], 9);
			WeibullAnalysis form = weibull;
			// Saving is expected to succeed without showing any message box.
			Assert.Empty(TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(form, "btnSaveResult_Click"); }));
			weibull.Close();
			main.Dispose();

			// A new main window loads from the database, so these checks read the values that were
			// saved, not the ones held in memory.
			RalvavoDataSet saved = (RalvavoDataSet)TestDatabase.Member(new RalvavoMain(connStr), "ralvavoDS");
			Assert.Equal(1.9229517278947155, (double)saved.Components.FindByComponentName("Pump")["WeibullShape"], 10);
			Assert.Equal(0.0, saved.Components.FindByComponentName("Pump")["WeibullLocation"]);
		}

		[Fact]
		public void PlotIsPaintedLeavingThePaintGraphicsToItsOwner()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F", 20.0, "F", 40.0, "F");
			WeibullAnalysis weibull;
			RalvavoMain main;
			System.Collections.Generic.List<string> captions;
			Estimate(connStr, 0, out weibull, out main, out captions);
			TestDatabase.Click(weibull, "btnPlot_Click");
			// Single also checks that exactly one plot window is open.
			WeibullPlot plot = Application.OpenForms.OfType<WeibullPlot>().Single();
			TestDatabase.Paint(plot, "WeibullPlot_Paint");
			plot.Close();
			weibull.Close();
			main.Dispose();
		}

		[Fact]
		public void OneFailureIsNotEnoughForAnEstimate()
		{
			string connStr = TestDatabase.Create();
			// Only one failure is recorded, with one suspension.
			TestDatabase.Store(connStr, "Pump", 10.0, "F", 15.0, "S");
			WeibullAnalysis weibull;
			RalvavoMain main;
			System.Collections.Generic.List<string> captions;
			DataRowView row = Estimate(connStr, 0, out weibull, out main, out captions);
			// Exactly one message box appears, and the row keeps a null shape.
			Assert.Equal(new string[] { "Data Input Error" }, captions);
			Assert.Equal(DBNull.Value, row["WeibullShape"]);
			weibull.Close();
			main.Dispose();
		}
	}
}
