using System;
using System.Windows.Forms;
using Xunit;

namespace RALVAVO.Tests
{
	public class TrendAnalysisTests
	{
		[Fact]
		public void TrendTestGivesTheStatisticAndPValueAndSavesTheVerdict()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F", 20.0, "F", 30.0, "F");
			using (RalvavoMain main = new RalvavoMain(connStr))
			{
				main.Show();
				TestDatabase.Click(main, "btnTrendAnalysis_Click");
				TrendAnalysis trend = (TrendAnalysis)main.OwnedForms[0];
				((TextBox)TestDatabase.Member(trend, "tbxSignificanceLevel")).Text = "5";
				TestDatabase.Click(trend, "btnTrendTest_Click");
				Assert.Equal("-0.8165", ((Label)TestDatabase.Member(trend, "lblTestStatisticValue")).Text);
				Assert.Equal("0.4142", ((Label)TestDatabase.Member(trend, "lblPValueValue")).Text);
				TestDatabase.Click(trend, "btnSaveResult_Click");
				trend.Close();
			}
			using (RalvavoMain main = new RalvavoMain(connStr))
			{
				RalvavoDataSet ds = (RalvavoDataSet)TestDatabase.Member(main, "ralvavoDS");
				Assert.Equal("No reliability trend", ds.Components.FindByComponentName("Pump")["FailureTrend"]);
			}
		}
	
		[Theory]
		[InlineData(0.3, 0.6713732405408726)]
		[InlineData(1.3, 0.06599205505934304)]
		[InlineData(5.0, 1.5374597944280349e-12)]
		public void ErfcIsRightInEachOfItsThreeRanges(double x, double expected)
		{
			using (TrendAnalysis trend = new TrendAnalysis("", new RalvavoDataSet()))
			{
				double actual = (double)TestDatabase.Call(trend, "erfc", x);
				Assert.Equal(expected, actual, Math.Abs(expected) * 1e-12);
			}
		}
	}
}
