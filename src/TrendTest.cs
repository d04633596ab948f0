namespace RALVAVO
{
	/// <summary>
	/// The report of one trend test, from the values btnTrendTest_Click of TrendAnalysis puts in
	/// param: component name, number of failures, total running time, age unit, test statistic,
	/// p-value, significance level (%) and the conclusion.
	/// </summary>
	public class TrendTest : ReportForm
	{
		public TrendTest(object[] param) : base("Trend Test Report", new string[] {
			"Component Name\t" + param[0],
			"Number of Failures\t" + param[1],
			"Total Running Time\t" + param[2] + " " + param[3],
			"Test Statistic\t" + param[4],
			"P-Value\t" + param[5],
			"Significance Level (%)\t" + param[6],
			"",
			"Conclusion",
			param[7].ToString() }, new float[] { 0, 220 })
		{
		}
	}
}
