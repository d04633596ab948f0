/*
 * Builds the data set's schema in code: three tables whose keys are the leading columns given to
 * AddColumns, and two relations from Components to the child tables on ComponentName. Components
 * gets a typed table and row class, so callers can find a component by name and reach its child
 * rows through the relation names. RalvavoMain fills these tables by name from the database.
 */
using System;
using System.Data;

namespace RALVAVO
{
	/// <summary>
	/// The typed DataSet every form binds: Components, with EventData and OperatingCost as its
	/// children through ComponentName (ComponentsEventData, ComponentsOperatingCost), whose rows
	/// go when their component is deleted.
	/// </summary>
	public class RalvavoDataSet : DataSet
	{
		public RalvavoDataSet()
		{
			DataSetName = "RalvavoDataSet";
			ComponentsDataTable components = new ComponentsDataTable();
			Tables.Add(components);
			// ComponentName alone is the key, so a duplicate or null name is rejected when a row
			// is added or committed.
			components.PrimaryKey = AddColumns(components, 1, "ComponentName", typeof(string), "Description", typeof(string),
				"AgeUnit", typeof(string), "CostUnit", typeof(string), "PrevReplCost", typeof(double),
				"FailReplCost", typeof(double), "PlanningHorizon", typeof(double), "NumCompntService", typeof(int),
				"IsEventDataGrouped", typeof(bool), "FailureTrendSignLevel", typeof(string), "FailureTrend", typeof(string),
				"WeibullShape", typeof(double), "WeibullScale", typeof(double), "WeibullLocation", typeof(double),
				"OptimalAgeRepl", typeof(double), "CostOptimalAgeRepl", typeof(double), "PRCostOptimalAgeRepl", typeof(double));
			// Without this default a new row would hold DBNull here, and Convert.ToBoolean in
			// ComponentDataInput cannot turn DBNull into a bool.
			components.Columns["IsEventDataGrouped"].DefaultValue = false;

			// The column order is the one AgeReplacement.AgePool adds its rows in.
			DataTable eventData = Tables.Add("EventData");
			// The key is ComponentName plus RecordNumber, so a record number may repeat across
			// components but not within one.
			eventData.PrimaryKey = AddColumns(eventData, 2, "ComponentName", typeof(string), "RecordNumber", typeof(int),
				"Age", typeof(double), "Frequency", typeof(int), "EventType", typeof(string));
			eventData.Columns["Frequency"].DefaultValue = 1;

			DataTable operatingCost = Tables.Add("OperatingCost");
			operatingCost.PrimaryKey = AddColumns(operatingCost, 2, "ComponentName", typeof(string), "AgeIntervalNumber", typeof(int),
				"AgeInterval", typeof(double), "OperatingCost", typeof(double));

			// With default settings Relations.Add also adds a foreign key constraint, which
			// renames the children's ComponentName when a component's name changes and rejects a
			// child whose ComponentName has no parent row.
			Relations.Add("ComponentsEventData", components.Columns["ComponentName"], eventData.Columns["ComponentName"]);
			Relations.Add("ComponentsOperatingCost", components.Columns["ComponentName"], operatingCost.Columns["ComponentName"]);
		}

		/// <summary>
		/// Adds the columns given as name, type pairs and returns the first keyLength of them.
		/// </summary>
		private static DataColumn[] AddColumns(DataTable table, int keyLength, params object[] namesAndTypes)
		{
			DataColumn[] key = new DataColumn[keyLength];
			// i steps over pairs, so i / 2 is the column's index; with the pairs (A, string), (B,
			// int) and keyLength 1, A alone becomes the key.
			for (int i = 0; i < namesAndTypes.Length; i += 2)
			{
				DataColumn column = table.Columns.Add((string)namesAndTypes[i], (Type)namesAndTypes[i + 1]);
				if (i / 2 < keyLength)
					key[i / 2] = column;
			}
			return key;
		}

		public ComponentsDataTable Components
		{
			get { return (ComponentsDataTable)Tables["Components"]; }
		}

		public DataTable EventData
		{
			get { return Tables["EventData"]; }
		}

		public DataTable OperatingCost
		{
			get { return Tables["OperatingCost"]; }
		}

		public class ComponentsDataTable : DataTable
		{
			public ComponentsDataTable() : base("Components") {}

			public ComponentsRow FindByComponentName(string componentName)
			{
				return (ComponentsRow)Rows.Find(componentName);
			}

			// Clone and Copy of the DataSet make their tables through these.
			protected override DataTable CreateInstance()
			{
				return new ComponentsDataTable();
			}

			protected override Type GetRowType()
			{
				return typeof(ComponentsRow);
			}

			/// <summary>
			/// NewRow and filled rows are built here, which is why Rows.Find results can be cast to
			/// ComponentsRow.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ComponentsRow(builder);
			}
		}

		public class ComponentsRow : DataRow
		{
			internal ComponentsRow(DataRowBuilder builder) : base(builder) {}

			public DataRow[] GetEventDataRows()
			{
				// The name must match a relation added in the constructor; an unknown name throws.
				return GetChildRows("ComponentsEventData");
			}

			public DataRow[] GetOperatingCostRows()
			{
				return GetChildRows("ComponentsOperatingCost");
			}
		}
	}
}
