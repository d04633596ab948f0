using System.Collections;
using System.Data;

namespace RALVAVO
{
	/// <summary>
	/// The printable report of the data of the components in ralvavoDSIn (Data Input leaves only
	/// the current one): the component's fields, its event data and its operating costs.
	/// </summary>
	public class PrintData : ReportForm
	{
		public PrintData(RalvavoDataSet ralvavoDSIn) : base("RALVAVO - Component Data", dataLines(ralvavoDSIn), new float[] { 0, 140, 280, 420 })
		{
		}

		private static string[] dataLines(RalvavoDataSet ralvavoDSIn)
		{
			ArrayList lines = new ArrayList();
			foreach (RalvavoDataSet.ComponentsRow compRow in ralvavoDSIn.Components.Rows)
			{
				for (int i = 0; i < ComponentDataInput.fieldNames.Length; i++)
					lines.Add(ComponentDataInput.fieldLabels[i] + "\t\t" + compRow[ComponentDataInput.fieldNames[i]]);
				lines.Add("");
				lines.Add("Event Data");
				lines.Add("Record No.\tAge\tFrequency\tEvent Type");
				foreach (DataRow dr in compRow.GetEventDataRows())
					lines.Add(dr["RecordNumber"] + "\t" + dr["Age"] + "\t" + dr["Frequency"] + "\t" + dr["EventType"]);
				lines.Add("");
				lines.Add("Operating Cost");
				lines.Add("Age Interval No.\tAge Interval\tOperating Cost");
				foreach (DataRow dr in compRow.GetOperatingCostRows())
					lines.Add(dr["AgeIntervalNumber"] + "\t" + dr["AgeInterval"] + "\t" + dr["OperatingCost"]);
			}
			return (string[])lines.ToArray(typeof(string));
		}
	}
}
