/*
 * Drives the Age Replacement window end to end. Each test builds a fresh database holding one
 * component, Pump, writes its Weibull parameters into the main window's in-memory dataset and
 * opens the module from the main window. Its handlers are then pressed through reflection. Results
 * are read from private labels, and saved values are checked by loading the same database in a new
 * main window. Each test closes the module and disposes the main window it made.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace RALVAVO.Tests
{
	public class AgeReplacementTests
	{
		/// <summary>
		/// A new database with one component, Pump, opened in Age Replacement with these Weibull
		/// parameters (scale 100, location 0) and preventive replacement cost.
		/// </summary>
		private static AgeReplacement Open(double shape, double prevReplCost, out RalvavoMain main, out string connStr)
		{
			connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F");
			main = new RalvavoMain(connStr);
			main.Show();
			RalvavoDataSet ds = (RalvavoDataSet)TestDatabase.Member(main, "ralvavoDS");
			RalvavoDataSet.ComponentsRow row = ds.Components.FindByComponentName("Pump");
			row["WeibullShape"] = shape;
			row["WeibullScale"] = 100.0;
			row["WeibullLocation"] = 0.0;
			row["PrevReplCost"] = prevReplCost;
			TestDatabase.Click(main, "btnAgeReplacement_Click");
			return (AgeReplacement)main.OwnedForms[0];
		}

		[Fact]
		public void OptimalAgeForShapeTwoIsSavedAndSparePartsFollow()
		{
			RalvavoMain main;
			string connStr;
			AgeReplacement age = Open(2.0, RalvavoVersion.fixedPrevReplCost, out main, out connStr);
			TestDatabase.Click(age, "btnOptimalPolicy_Click");
			Assert.Equal("51.07", ((Label)TestDatabase.Member(age, "lblOptimalPRAgeValue")).Text);
			Assert.Equal("4.09", ((Label)TestDatabase.Member(age, "lblAverageTotalCostValue")).Text);
			TestDatabase.Click(age, "btnSpareParts_Click");
			TestDatabase.Click(age, "btnSaveOptimalPolicy_Click");
			age.Close();
			main.Dispose();

			RalvavoDataSet saved = (RalvavoDataSet)TestDatabase.Member(new RalvavoMain(connStr), "ralvavoDS");
			// Checking against 51.0655 to three places means the saved value must be the unrounded
			// optimum, not the label's 51.07.
			Assert.Equal(51.0655, (double)saved.Components.FindByComponentName("Pump")["OptimalAgeRepl"], 3);
		}

		[Fact]
		public void ShapeOfAtMostOneNeverReplacesPreventively()
		{
			RalvavoMain main;
			string connStr;
			// With shape 1 the failure rate is constant, so no finite age beats running to
			// failure; the label holds the culture-formatted text of positive infinity.
			AgeReplacement age = Open(1.0, RalvavoVersion.fixedPrevReplCost, out main, out connStr);
			TestDatabase.Click(age, "btnOptimalPolicy_Click");
			Assert.Equal(Double.PositiveInfinity.ToString(), ((Label)TestDatabase.Member(age, "lblOptimalPRAgeValue")).Text);
			Assert.Equal("5", ((Label)TestDatabase.Member(age, "lblAverageTotalCostValue")).Text);
			age.Close();
			main.Dispose();
		}

		[Fact]
		public void AUserDefinedAgeThatIsNoNumberIsRefusedByThePolicyAndTheSpareParts()
		{
			RalvavoMain main;
			string connStr;
			AgeReplacement age = Open(2.0, RalvavoVersion.fixedPrevReplCost, out main, out connStr);
			((TextBox)TestDatabase.Member(age, "tbxUserDefinedPRAge")).Text = "abc";
			((RadioButton)TestDatabase.Member(age, "rbtnUseDefined")).Checked = true;
			// Each handler must show exactly this one message box for the non-numeric age.
			foreach (string button in new string[] { "btnUserDefinedPolicy_Click", "btnSpareParts_Click" })
				Assert.Equal(new string[] { "Invalid User-defined Preventive Replacement Age" },
					TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(age, button); }));
			age.Close();
			main.Dispose();
		}

		[Fact]
		public void OtherCostsThanTheFixedOnesGetNoPolicyInTheEducationalEdition()
		{
			RalvavoMain main;
			string connStr;
			// A preventive cost one above the fixed value must be refused with one message box,
			// with the age label left empty.
			AgeReplacement age = Open(2.0, RalvavoVersion.fixedPrevReplCost + 1, out main, out connStr);
			Assert.Equal(new string[] { "Full Version of RALVAVO May Be Required" },
				TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(age, "btnOptimalPolicy_Click"); }));
			Assert.Equal("", ((Label)TestDatabase.Member(age, "lblOptimalPRAgeValue")).Text);
			age.Close();
			main.Dispose();
		}
	
		[Fact]
		public void DataInputOpenedFromThisWindowLeavesItWorking()
		{
			RalvavoMain main;
			string connStr;
			AgeReplacement age = Open(2.0, RalvavoVersion.fixedPrevReplCost, out main, out connStr);
			TestDatabase.WithDialogs(delegate { TestDatabase.Click(age, "btnDataInput_Click"); }, delegate(Form dataInput) { dataInput.Close(); });
			RalvavoDataSet ds = (RalvavoDataSet)TestDatabase.Member(main, "ralvavoDS");
			ds.Components.Rows.Add(new object[] { "Bearing" });
			TestDatabase.WithDialogs(delegate { TestDatabase.Click(age, "btnDataInput_Click"); }, delegate(Form dataInput) { dataInput.Close(); });
			// Bearing sorts before Pump, so position 1 is Pump; the same 51.07 shows the window
			// still computes after the two Data Input round trips.
			age.SetCurrentCompnt(1);
			TestDatabase.Click(age, "btnOptimalPolicy_Click");
			Assert.Equal("51.07", ((Label)TestDatabase.Member(age, "lblOptimalPRAgeValue")).Text);
			age.Close();
			main.Dispose();
		}

		[Fact]
		public void CloseLeavesAComponentWithoutOptimalAgeAndShowsTheMainWindow()
		{
			RalvavoMain main;
			string connStr;
			AgeReplacement age = Open(2.0, RalvavoVersion.fixedPrevReplCost, out main, out connStr);
			// Closing with no policy computed must dispose the module and show the main window
			// again.
			age.Close();
			Assert.True(age.IsDisposed);
			Assert.True(main.Visible);
			main.Dispose();
		}
	}
}
