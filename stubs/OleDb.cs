// Stand-in for the Jet 4.0 OLE DB provider, which does not run here: Mono's System.Data.OleDb
// throws "OleDb is not implemented". These System.Data.OleDb classes are compiled into the program
// and take the place of Mono's. They hand the work on to SQLite (Mono.Data.Sqlite); the Data
// Source of the connection string names the database file. Only the members RALVAVO calls are here.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : DbConnection
	{
		private string connectionString;
		internal SqliteConnection Inner;

		public OleDbConnection() {}

		public OleDbConnection(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; }
		}

		/// <summary>
		/// The database file named by Data Source, with backslashes read as folder separators; a
		/// relative path is taken from the program's folder.
		/// </summary>
		public override string DataSource
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				builder.ConnectionString = connectionString;
				string path = Convert.ToString(builder["Data Source"]).Trim().Replace('\\', Path.DirectorySeparatorChar);
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
			}
		}

		public override string Database { get { return DataSource; } }
		public override string ServerVersion { get { return "04.00.0000"; } }

		public override ConnectionState State
		{
			get { return Inner == null ? ConnectionState.Closed : Inner.State; }
		}

		public override void Open()
		{
			// Like Jet, a missing database file is an error rather than a new empty database.
			Inner = new SqliteConnection("Data Source=" + DataSource + ";Version=3;FailIfMissing=True");
			Inner.Open();
		}

		public override void Close()
		{
			if (Inner != null)
				Inner.Dispose();
			Inner = null;
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return Inner.BeginTransaction(isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OleDbCommand(null, this);
		}
	}

	public class OleDbCommand : DbCommand
	{
		private OleDbConnection connection;
		private SqliteCommand inner = new SqliteCommand();

		public OleDbCommand() {}

		public OleDbCommand(string commandText)
		{
			CommandText = commandText;
		}

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			this.connection = connection;
		}

		public override string CommandText { get; set; }
		public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
		public override CommandType CommandType { get { return CommandType.Text; } set {} }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }

		protected override DbConnection DbConnection
		{
			get { return connection; }
			set { connection = (OleDbConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return inner.Parameters; }
		}

		protected override DbTransaction DbTransaction { get; set; }

		public override void Cancel() {}
		public override void Prepare() {}

		protected override DbParameter CreateDbParameter()
		{
			return inner.CreateParameter();
		}

		private SqliteCommand Ready()
		{
			if (connection == null || connection.State != ConnectionState.Open)
				throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection.");
			inner.Connection = connection.Inner;
			inner.CommandText = CommandText;
			return inner;
		}

		public override int ExecuteNonQuery()
		{
			if (JetExternalFiles.IsExternal(CommandText))
				return JetExternalFiles.Execute(CommandText, Ready());
			return Ready().ExecuteNonQuery();
		}

		public override object ExecuteScalar()
		{
			return Ready().ExecuteScalar();
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return Ready().ExecuteReader(behavior);
		}
	}

	public class OleDbDataAdapter : DbDataAdapter
	{
		public event EventHandler<RowUpdatingEventArgs> RowUpdating;
		public event OleDbRowUpdatedEventHandler RowUpdated;

		public OleDbDataAdapter() {}

		public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
		{
			SelectCommand = new OleDbCommand(selectCommandText, new OleDbConnection(selectConnectionString));
		}

		public new OleDbCommand SelectCommand
		{
			get { return (OleDbCommand)base.SelectCommand; }
			set { base.SelectCommand = value; }
		}

		protected override void OnRowUpdating(RowUpdatingEventArgs value)
		{
			if (RowUpdating != null)
				RowUpdating(this, value);
		}

		protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
		{
			return new OleDbRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
		}

		protected override void OnRowUpdated(RowUpdatedEventArgs value)
		{
			if (RowUpdated != null)
				RowUpdated(this, (OleDbRowUpdatedEventArgs)value);
		}
	}

	public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);

	public class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
	{
		public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
			: base(dataRow, command, statementType, tableMapping) {}
	}

	/// <summary>
	/// Builds the INSERT, UPDATE and DELETE commands of an adapter from its SELECT and the table's
	/// primary key, as the framework's command builder does; parameters are named @p1, @p2, ...
	/// </summary>
	public class OleDbCommandBuilder : DbCommandBuilder
	{
		private EventHandler<RowUpdatingEventArgs> rowUpdating;

		public OleDbCommandBuilder(OleDbDataAdapter adapter)
		{
			DataAdapter = adapter;
		}

		/// <summary>
		/// The builder reuses a command's parameters for the next row, where a parameter may stand
		/// for another column: its type follows each new value.
		/// </summary>
		protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
		{
			parameter.ResetDbType();
		}

		protected override string GetParameterName(int parameterOrdinal)
		{
			return "@p" + parameterOrdinal;
		}

		protected override string GetParameterName(string parameterName)
		{
			return "@" + parameterName;
		}

		protected override string GetParameterPlaceholder(int parameterOrdinal)
		{
			return GetParameterName(parameterOrdinal);
		}

		protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
		{
			// Called once when the adapter is attached and once when it is detached.
			if (rowUpdating == null)
				rowUpdating = delegate(object sender, RowUpdatingEventArgs e) { RowUpdatingHandler(e); };
			if (adapter == DataAdapter)
				((OleDbDataAdapter)adapter).RowUpdating -= rowUpdating;
			else
				((OleDbDataAdapter)adapter).RowUpdating += rowUpdating;
		}
	}
}
