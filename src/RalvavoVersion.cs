namespace RALVAVO
{
	/// <summary>
	/// The edition of this build. The educational edition analyses at most iMaxNumObservations
	/// observations and gives replacement policies only for the two fixed replacement costs.
	/// </summary>
	public class RalvavoVersion
	{
		public static readonly bool ralvavoAcademic = true;
		public static readonly int iMaxNumObservations = 6;
		public static readonly double fixedPrevReplCost = 100;
		public static readonly double fixedFailReplCost = 500;
	}
}
