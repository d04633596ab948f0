using System;
using System.Windows.Forms;
using Xunit;

namespace RALVAVO.Tests
{
	public class AgeReplacementTests
	{
		private static AgeReplacement Open(string connStr, double shape, double prevReplCost, out RalvavoMain main)
		{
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
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F");
			RalvavoMain main;
			AgeReplacement age = Open(connStr, 2.0, RalvavoVersion.fixedPrevReplCost, out main);
			TestDatabase.Click(age, "btnOptimalPolicy_Click");
			Assert.Equal("51.07", ((Label)TestDatabase.Member(age, "lblOptimalPRAgeValue")).Text);
			Assert.Equal("4.09", ((Label)TestDatabase.Member(age, "lblAverageTotalCostValue")).Text);
			TestDatabase.Click(age, "btnSpareParts_Click");
			TestDatabase.Click(age, "btnSaveOptimalPolicy_Click");
			age.Close();
			main.Dispose();

			RalvavoDataSet saved = (RalvavoDataSet)TestDatabase.Member(new RalvavoMain(connStr), "ralvavoDS");
			Assert.Equal(51.0655, (double)saved.Components.FindByComponentName("Pump")["OptimalAgeRepl"], 3);
		}

		[Fact]
		public void ShapeOfAtMostOneNeverReplacesPreventively()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F");
			RalvavoMain main;
			AgeReplacement age = Open(connStr, 1.0, RalvavoVersion.fixedPrevReplCost, out main);
			TestDatabase.Click(age, "btnOptimalPolicy_Click");
			Assert.Equal(Double.PositiveInfinity.ToString(), ((Label)TestDatabase.Member(age, "lblOptimalPRAgeValue")).Text);
			Assert.Equal("5", ((Label)TestDatabase.Member(age, "lblAverageTotalCostValue")).Text);
			age.Close();
			main.Dispose();
		}

		[Fact]
		public void OtherCostsThanTheFixedOnesGetNoPolicyInTheEducationalEdition()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F");
			RalvavoMain main;
			AgeReplacement age = Open(connStr, 2.0, RalvavoVersion.fixedPrevReplCost + 1, out main);
			Assert.Equal(new string[] { "Full Version of RALVAVO May Be Required" },
				TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(age, "btnOptimalPolicy_Click"); }));
			Assert.Equal("", ((Label)TestDatabase.Member(age, "lblOptimalPRAgeValue")).Text);
			age.Close();
			main.Dispose();
		}
	}
}
