/*
 * Opens the main window on a database holding Pump with two events and Bearing with one, and
 * checks that both load. It then opens Trend Analysis, which must first show Bearing. The main
 * window must hide while the module is up and reappear once it closes.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace RALVAVO.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void MainWindowLoadsStoredComponentsAndOpensAModuleOverItself()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F", 20.0, "F");
			TestDatabase.Store(connStr, "Bearing", 5.0, "F");

			using (RalvavoMain main = new RalvavoMain(connStr))
			{
				main.Show();
				Application.DoEvents();
				Assert.Equal("RALVAVO", main.Text);
				RalvavoDataSet ds = (RalvavoDataSet)TestDatabase.Member(main, "ralvavoDS");
				Assert.Equal(2, ds.Components.Rows.Count);
				Assert.Equal(2, ds.Components.FindByComponentName("Pump").GetEventDataRows().Length);

				TestDatabase.Click(main, "btnTrendAnalysis_Click");
				TrendAnalysis trend = (TrendAnalysis)main.OwnedForms[0];
				Assert.False(main.Visible);
				Assert.Equal("Bearing", ((ComboBox)TestDatabase.Member(trend, "cbxComponentName")).Text);
				trend.Close();
				Application.DoEvents();
				Assert.True(main.Visible);
			}
		}
	}
}
