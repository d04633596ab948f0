namespace RALVAVO
{
	/// <summary>
	/// The report of an optimal (isOptimal) or user-defined age replacement policy, from the
	/// values AgeReplacement puts in disp: component name, age unit, cost unit, replacement age,
	/// preventive replacement cost and total cost per unit age, the cost per unit age of
	/// replacing only at failure, and the percentage of units that reach the replacement age.
	/// </summary>
	public class OptimalAgeReplacement : ReportForm
	{
		public OptimalAgeReplacement(object[] disp, bool isOptimal) : base(
			(isOptimal ? "Optimal" : "User-defined") + " Age Replacement Policy", new string[] {
			"Component Name\t" + disp[0],
			(isOptimal ? "Optimal " : "") + "Preventive Replacement Age\t" + disp[3] + " " + disp[1],
			"Average Preventive Replacement Cost\t" + disp[4] + " " + disp[2] + " per " + disp[1],
			"Average Total Cost\t" + disp[5] + " " + disp[2] + " per " + disp[1],
			"Average Cost, Replacement at Failure Only\t" + disp[6] + " " + disp[2] + " per " + disp[1],
			"Units Reaching the Replacement Age (%)\t" + disp[7] }, new float[] { 0, 300 })
		{
		}
	}
}
