namespace RALVAVO
{
	/// <summary>
	/// The report of the spare parts needed over the planning horizon, from the values
	/// btnSpareParts_Click of AgeReplacement puts in disp: component name, age unit, planning
	/// horizon, components in service, preventive replacement age (optimal or user-defined), the
	/// expected numbers of replacements and of preventive replacements under the policy, and the
	/// expected number of replacements when components are replaced only at failure.
	/// </summary>
	public class SparePartsRequirement : ReportForm
	{
		public SparePartsRequirement(object[] disp, bool isOptimal, bool isAgeReplacement) : base(
			"Spare Parts Requirement" + (isAgeReplacement ? " - Age Replacement" : ""), new string[] {
			"Component Name\t" + disp[0],
			"Planning Horizon\t" + disp[2] + " " + disp[1],
			"Number of Components in Service\t" + disp[3],
			(isOptimal ? "Optimal" : "User-defined") + " Preventive Replacement Age\t" + disp[4] + " " + disp[1],
			"Expected Number of Spare Parts\t" + disp[5],
			"Expected Number of Preventive Replacements\t" + disp[6],
			"Spare Parts, Replacement at Failure Only\t" + disp[7] }, new float[] { 0, 320 })
		{
		}
	}
}
