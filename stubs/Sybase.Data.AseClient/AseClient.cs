// Stand-in for the Sybase ASE ADO.NET provider (Sybase.Data.AseClient), which no package registry serves.
// It holds only the members this program calls. There is no ASE client library or server here, so opening
// a connection fails with a clear message; commands, parameters and adapters are plain ADO.NET objects.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;

namespace Sybase.Data.AseClient
{
	public enum AseDbType
	{
		BigInt = 1, Binary, Bit, Char, Date, DateTime, Decimal, Double, Image, Integer, Money, NChar, NText,
		Numeric, NVarChar, Real, SmallDateTime, SmallInt, SmallMoney, Text, Time, TimeStamp, TinyInt,
		UniChar, UniVarChar, VarBinary, VarChar
	}

	public class AseError
	{
		private readonly int messageNumber;
		private readonly string message;

		public AseError(int messageNumber, string message)
		{
			this.messageNumber = messageNumber;
			this.message = message;
		}

		public int MessageNumber { get { return messageNumber; } }
		public string Message { get { return message; } }
	}

	public class AseErrorCollection : ReadOnlyCollectionBase
	{
		public AseErrorCollection(params AseError[] errors) { InnerList.AddRange(errors); }
		public AseError this[int index] { get { return (AseError)InnerList[index]; } }
	}

	public class AseException : DbException
	{
		private readonly AseErrorCollection errors;

		public AseException(string message, int messageNumber) : base(message)
		{
			errors = new AseErrorCollection(new AseError(messageNumber, message));
		}

		public AseErrorCollection Errors { get { return errors; } }
	}

	public class AseConnection : DbConnection
	{
		private string connectionString;
		private ConnectionState state = ConnectionState.Closed;

		public AseConnection() { }
		public AseConnection(string connectionString) { this.connectionString = connectionString; }

		public override string ConnectionString { get { return connectionString; } set { connectionString = value; } }
		public override string Database { get { return Setting("Database"); } }
		public override string DataSource { get { return Setting("Data Source"); } }
		public override string ServerVersion { get { return ""; } }
		public override ConnectionState State { get { return state; } }

		private string Setting(string key)
		{
			return new DbConnectionStringBuilder { ConnectionString = connectionString ?? "" }.TryGetValue(key, out object value) ? (string)value : "";
		}

		/// <summary>
		/// Open always throws an AseException with message number 0 and never sets State to Open,
		/// where the Sybase provider connects to the server named in the connection string; so no
		/// command here ever gets past EnsureOpen.
		/// </summary>
		public override void Open()
		{
			throw new AseException("No Sybase ASE client library is installed on this machine: cannot connect to " + DataSource + ".", 0);
		}

		public override void Close()
		{
			if (state == ConnectionState.Closed) return;
			state = ConnectionState.Closed;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
		}

		public override void ChangeDatabase(string databaseName) { throw new InvalidOperationException("The connection is not open."); }
		public new AseTransaction BeginTransaction() { return (AseTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new InvalidOperationException("The connection is not open."); }
		protected override DbCommand CreateDbCommand() { return new AseCommand { Connection = this }; }
	}

	public class AseTransaction : DbTransaction
	{
		private readonly AseConnection connection;
		private readonly IsolationLevel level;

		public AseTransaction(AseConnection connection, IsolationLevel level) { this.connection = connection; this.level = level; }
		public override IsolationLevel IsolationLevel { get { return level; } }
		protected override DbConnection DbConnection { get { return connection; } }
		public override void Commit() { throw new InvalidOperationException("The connection is not open."); }
		public override void Rollback() { throw new InvalidOperationException("The connection is not open."); }
	}

	public class AseParameter : DbParameter
	{
		private AseDbType aseDbType;

		public AseParameter() { }
		public AseParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }

		public AseDbType AseDbType { get { return aseDbType; } set { aseDbType = value; } }
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }
		public override void ResetDbType() { DbType = DbType.String; }
	}

	public class AseParameterCollection : DbParameterCollection
	{
		private readonly ArrayList list = new ArrayList();

		public override int Count { get { return list.Count; } }
		public override object SyncRoot { get { return list.SyncRoot; } }
		public override int Add(object value) { return list.Add(value); }
		public override void AddRange(Array values) { list.AddRange(values); }
		public override void Clear() { list.Clear(); }
		public override bool Contains(object value) { return list.Contains(value); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { list.CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
		public override int IndexOf(object value) { return list.IndexOf(value); }
		public override int IndexOf(string parameterName)
		{
			for (int i = 0; i < list.Count; i++)
				if (((DbParameter)list[i]).ParameterName == parameterName) return i;
			return -1;
		}
		public override void Insert(int index, object value) { list.Insert(index, value); }
		public override void Remove(object value) { list.Remove(value); }
		public override void RemoveAt(int index) { list.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { list.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return (DbParameter)list[index]; }
		protected override DbParameter GetParameter(string parameterName) { return (DbParameter)list[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { list[index] = value; }
		protected override void SetParameter(string parameterName, DbParameter value) { list[IndexOf(parameterName)] = value; }
	}

	public class AseCommand : DbCommand
	{
		private readonly AseParameterCollection parameters = new AseParameterCollection();

		public AseCommand() { }
		public AseCommand(string commandText) { CommandText = commandText; }

		public override string CommandText { get; set; }
		public override int CommandTimeout { get; set; } = 30;
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public new AseConnection Connection { get { return (AseConnection)DbConnection; } set { DbConnection = value; } }
		protected override DbConnection DbConnection { get; set; }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbTransaction DbTransaction { get; set; }
		public override void Cancel() { }
		/// <summary>
		/// Past EnsureOpen these run nothing: ExecuteNonQuery gives 0 rows, ExecuteScalar null and
		/// the reader null, where the provider sends CommandText to the server and returns its
		/// results.
		/// </summary>
		public override int ExecuteNonQuery() { EnsureOpen(); return 0; }
		public override object ExecuteScalar() { EnsureOpen(); return null; }
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return new AseParameter(); }
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { EnsureOpen(); return null; }

		private void EnsureOpen()
		{
			if (Connection == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("The connection is not open.");
		}
	}

	public class AseDataAdapter : DbDataAdapter
	{
		public AseDataAdapter() { }
		public AseDataAdapter(AseCommand selectCommand) { SelectCommand = selectCommand; }

		public new AseCommand SelectCommand { get { return (AseCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
	}

	public class AseCommandBuilder : DbCommandBuilder
	{
		public AseCommandBuilder(AseDataAdapter adapter) { DataAdapter = adapter; }

		/// <summary>
		/// ApplyParameterInfo sets nothing on the parameter, and SetRowUpdatingHandler registers
		/// nothing on the adapter, where a provider's command builder subscribes to the adapter's
		/// RowUpdating event to supply the generated commands.
		/// </summary>
		protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
		protected override string GetParameterName(int parameterOrdinal) { return "@p" + parameterOrdinal; }
		protected override string GetParameterName(string parameterName) { return "@" + parameterName; }
		protected override string GetParameterPlaceholder(int parameterOrdinal) { return "@p" + parameterOrdinal; }
		protected override void SetRowUpdatingHandler(DbDataAdapter adapter) { }
	}
}
