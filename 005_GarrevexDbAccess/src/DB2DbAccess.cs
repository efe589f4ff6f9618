/*
 * Runs SQL against IBM DB2 with one connection and one reusable command held in fields. The string
 * overloads of ExecuteNonQuery and Fill load text, command type and parameters into that shared
 * command. The IDbCommand overloads then attach the connection, join the active transaction or
 * open the connection, rewrite ':' placeholders through BuildParamName, run, and clear the
 * parameters. Outside a transaction the connection is closed after each call, whether it succeeds
 * or fails, unless AlwaysOpen is set; BeginTrans keeps it open until Commit or Rollback. Because
 * command and transaction are shared fields, overlapping calls on one instance would share them.
 */
using System;
using System.ComponentModel;
using IBM.Data.DB2;
using System.Data;

namespace Garrevex.DbAccess
{
	/// <summary>
	/// Summary description for DB2DbAccess.
	/// </summary>
	class DB2DbAccess : IDbAccess
	{
		/// <summary>
		/// The one connection every command of this instance runs on; it is opened on demand and
		/// closed after each call unless a transaction is active or AlwaysOpen is true.
		/// </summary>
		private DB2Connection _connection;
		/// <summary>
		/// Set by BeginTrans and reset to null by Commit or Rollback; while non-null, commands are
		/// enlisted in it and the execute and fill methods leave the connection open.
		/// </summary>
		private DB2Transaction _transaction;
		/// <summary>
		/// Reused by every string-based ExecuteNonQuery and Fill and returned by GetCommand, so
		/// each call overwrites the text, type and parameters of the previous one.
		/// </summary>
		private DB2Command _command;
		private bool _alwaysOpen;
		public char PreParameter
		{
			get { return '@';}
			set{;}
		}
		/// <summary>
		/// DefaultValue is only metadata; the false comes from the field's initial value.
		/// </summary>
		[DefaultValue(false)]
		public bool AlwaysOpen
		{
			get
			{
				return this._alwaysOpen;
			}
			set
			{
				this._alwaysOpen = value;
			}
		}
		public IDbConnection Connection { get { return this._connection; } }
	
		#region 构造函数
		public DB2DbAccess(string connectionString)
		{
			this._connection = new DB2Connection(connectionString);
			this._command = new DB2Command();
			this._command.Connection = this._connection;
		}

		#endregion 构造函数
		#region 打开或关闭数据库连接
		/// <summary>
		/// Opens only from Closed or Broken, so calls while the connection is already open, as
		/// inside a transaction, do nothing.
		/// </summary>
		public void Open()
		{
			if (this._connection.State == ConnectionState.Closed || this._connection.State == ConnectionState.Broken)
			{
				this._connection.Open();
			}
		}

		#region 关于事务

		/// <summary>
		/// Opens first because the transaction is begun on the connection; it then stays open
		/// because the execute and fill methods skip their close while _transaction is set.
		/// </summary>
		public void BeginTrans()
		{
			this.Open();
			this._transaction = this._connection.BeginTransaction();
		}

		/// <summary>
		/// Without an active transaction this does nothing. The shared command's Transaction is
		/// cleared so it no longer points at the finished transaction.
		/// </summary>
		public void Commit()
		{
			if (this._transaction != null)
			{
				this._transaction.Commit();
				this._transaction = null;
				this._command.Transaction = null;
				if (!this._alwaysOpen)
				{
					this.Close();
				}
			}
		}

		public void Rollback()
		{
			if (this._transaction != null)
			{
				this._transaction.Rollback();
				this._transaction = null;
				this._command.Transaction = null;
				if(!this._alwaysOpen)
				{
					this.Close();
				}
			}
		}

		#endregion 关于事务

		public void Close()
		{
			if (this._connection.State != ConnectionState.Closed)
			{
				this._connection.Close();
			}
		}

		#endregion 打开或关闭数据库连接
		#region 执行SQL语句
		/// <summary>
		/// 执行一个无返回值的SQL
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public int ExecuteNonQuery(string sql)
		{
			return this.ExecuteNonQuery(sql, null);
		}
		/// <summary>
		/// 执行一个参数化无返回值的SQL
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="paramsArray"></param>
		/// <returns></returns>
		public int ExecuteNonQuery(string sql, System.Data.IDataParameter[] paramsArray)
		{
			return this.ExecuteNonQuery(sql, paramsArray, System.Data.CommandType.Text);
		}
		/// <summary>
		/// 执行一个参数化无返回值的SQL
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="paramsArray"></param>
		/// <returns></returns>
		public int ExecuteNonQuery(string sql, System.Data.IDataParameter[] paramsArray, CommandType commandType)
		{
			// Earlier parameters on the shared command are cleared before this call's are added; a
			// null array runs the text with no parameters.
			this._command.CommandType = commandType;
			this._command.CommandText = sql;
			this._command.Parameters.Clear();
			if(paramsArray != null)
			{
				foreach (System.Data.IDataParameter parm in paramsArray)
				{
					this._command.Parameters.Add(parm);
				}
			}
			return this.ExecuteNonQuery(this._command);			
		}
		/// <summary>
		/// 执行指定的IDbCommand
		/// </summary>
		/// <param name="dbCommand"></param>
		/// <returns></returns>
		public int ExecuteNonQuery(System.Data.IDbCommand dbCommand)
		{
			try
			{
				// Inside a transaction the command is enlisted and the already open connection
				// reused; otherwise the connection is opened on demand.
				dbCommand.Connection = this._connection;
				//传递事务
				if(this._transaction != null)
				{
					dbCommand.Transaction = this._transaction;
				}
				else
				{
					this.Open();
				}
				// Rewrites the caller's command text and parameter names in place, just before
				// execution.
				this.BuildParamName(dbCommand);
				int result = dbCommand.ExecuteNonQuery();				
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
                // Parameters are removed after every run, on success and in the catch, so the
                // command starts empty next time; the parameter objects themselves keep their
                // values.
                dbCommand.Parameters.Clear();
				return result;
			}
			catch
			{
                dbCommand.Parameters.Clear();
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
				throw;
			}			
		}
		#endregion 执行SQL语句
		#region Fill
		/// <summary>
		/// 执行一个无参数的SQL，并填充DataSet
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public System.Data.DataTable Fill(string sql)
		{
			return this.Fill(sql, null);
		}
		/// <summary>
		/// 填充带参数的DataSet
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="paramsArray"></param>
		/// <returns></returns>
		public System.Data.DataTable Fill(string sql, System.Data.IDataParameter[] paramsArray)
		{
			return this.Fill(sql, paramsArray,System.Data.CommandType.Text);			
		}

		public System.Data.DataTable Fill(string sql, System.Data.IDataParameter[] paramsArray, CommandType commandType)
		{
			System.Data.DataTable dataTable;
			// The inner Fill already closes on failure; this close, like the inner one, is skipped
			// when a transaction is active.
			try
			{
                this._command.CommandText = sql;
                this._command.CommandType = commandType;
                this._command.Parameters.Clear();

				if(paramsArray != null)
				{					
					foreach(System.Data.IDataParameter dataParameter in paramsArray)
					{
						this._command.Parameters.Add(dataParameter);
					}					
				}
				dataTable = this.Fill(this._command);
			}
			catch
			{
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
				throw;
			}
			return dataTable;
		}
		/// <summary>
		///  执行指定的IDbCommand，并填充DataSet
		/// </summary>
		/// <param name="dbCommand"></param>
		/// <returns></returns>
		public System.Data.DataTable Fill(System.Data.IDbCommand dbCommand)
		{
			
			
			try
			{
				dbCommand.Connection = this._connection;
				if(this._transaction != null)
				{
					dbCommand.Transaction = this._transaction;
				}
				else
				{
					this.Open();
				}
				System.Data.DataTable dataTable = new System.Data.DataTable();
				DB2DataAdapter dataAdapter = new DB2DataAdapter();
				// Requires a DB2Command; any other command type throws InvalidCastException, which
				// the catch answers with a close outside a transaction and a rethrow.
				dataAdapter.SelectCommand = (DB2Command)dbCommand;

				this.BuildParamName(dbCommand);
				dataAdapter.Fill(dataTable);
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
				dbCommand.Parameters.Clear();

				dataAdapter.Dispose();
                return dataTable;
			}
			catch
			{
                dbCommand.Parameters.Clear();
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
				throw;
			}			
		}
		/// <summary>
		/// 执行一个无参数的SQL
		/// </summary>
		/// <param name="dataSet"></param>
		/// <param name="sql"></param>
		/// <returns>成功返回1</returns>
		public int Fill(DataSet dataSet, string sql)
		{
			return this.Fill(dataSet, sql, null);
		}
		/// <summary>
		/// 执行一个参数化的SQL
		/// </summary>
		/// <param name="dataSet"></param>
		/// <param name="sql"></param>
		/// <param name="paramsArray"></param>
		/// <returns></returns>
		public int Fill(DataSet dataSet, string sql, System.Data.IDataParameter[] paramsArray)
		{
			return this.Fill(dataSet, sql, paramsArray, System.Data.CommandType.Text);
		}

		/// <summary>
		/// Fills the caller's DataSet through a new adapter over the shared command and returns the
		/// adapter's row count. A null dataSet is swapped for a local DataSet the caller never
		/// receives, so only the count comes back.
		/// </summary>
		public int Fill(System.Data.DataSet dataSet, string sql, System.Data.IDataParameter[] paramsArray,CommandType commandType)
		{
			try
			{
				if(dataSet == null)
				{
					dataSet = new System.Data.DataSet();
				}
				// This overload reuses the shared command, clearing its parameters first and
				// attaching the current transaction.
				DB2DataAdapter dataAdapter = new DB2DataAdapter();
				dataAdapter.SelectCommand = this._command;
				dataAdapter.SelectCommand.CommandText = sql;
				dataAdapter.SelectCommand.CommandType = commandType;
				dataAdapter.SelectCommand.Parameters.Clear();
				dataAdapter.SelectCommand.Transaction = this._transaction;

				if(paramsArray != null)
				{					
					foreach(System.Data.IDataParameter dataParameter in paramsArray)
					{						
						dataAdapter.SelectCommand.Parameters.Add(dataParameter);
					}					
				}
				this.BuildParamName(this._command );
				this.Open();
				int result = dataAdapter.Fill(dataSet);				
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
				dataAdapter.Dispose();
				return result;
			}
			catch
			{
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
				throw;
			}
		}
		#endregion Fill

		#region DataAdapter和Command对象
		public IDbDataAdapter GetDataAdapter()
		{			
			return new DB2DataAdapter();
		}

		/// <summary>
		/// Returns the shared command itself, so settings made on it are overwritten by the next
		/// string-based ExecuteNonQuery or Fill.
		/// </summary>
		public IDbCommand GetCommand()
		{
			return this._command;
		}

		#endregion DataAdapter和Command对象

		private void CloseCommandConnection(System.Data.IDbCommand dbCommand)
		{
			//关闭command原有链接			
			if(dbCommand.Connection != null && dbCommand.Connection.State != ConnectionState.Closed)
			{
				dbCommand.Connection.Close();
			}
		}

		#region 创建数据库的参数对象
		public IDbDataParameter CreateParameter()
		{
			return new DB2Parameter();
		}
		public IDbDataParameter CreateParameter(string paramName, object paramValue)
		{
			return new DB2Parameter(paramName, paramValue);
		}
		/// <summary>
		/// Length 0 gives an empty array; a negative length throws OverflowException when the array
		/// is created.
		/// </summary>
		public IDbDataParameter[] CreateParameterArray(int length)
		{
			DB2Parameter[] parameters = new DB2Parameter[length];
			for(int i = 0; i < length; i++)
			{
				parameters[i] = new DB2Parameter();
			}
			return parameters;
		}
		#endregion 创建数据库的参数对象

		#region 释放资源
		#region IDisposable 成员

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
		
		/// <summary>
		/// Closes the connection before disposing the command and then the connection; with
		/// disposing false nothing is released.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			if(disposing)
			{		
				this.Close();
				this._command.Dispose();
				this._connection.Dispose();
			}
		}
		#endregion 释放资源

        #region Tools
        // check if value is in string and then replace it
        internal static string GetSQLString(string commandText, char fromPreParameter, char toPreParameter)
        {
            // Example : "select * frOm dual where a = :a)"
            char[] origin = commandText.ToCharArray();
            // Copies the text one character at a time. checkStart is true outside single quotes
            // and flips at each quote, so quoted text is copied unchanged; outside quotes a lone
            // fromPreParameter becomes toPreParameter. With ':' to '@', "where a = :a and b =
            // 'x:y'" becomes "where a = @a and b = 'x:y'"; an empty string returns empty.
            bool checkStart = true;
            commandText = "";
            for (int i = 0; i < origin.Length; i++)
            {
                if (origin[i] == '\'')
                    checkStart = !checkStart; // invert it, start->end or end->start
                if (checkStart == true)
                {
                    if (origin[i] == fromPreParameter)
                    {
                        // A doubled prefix is copied as is and both characters are consumed:
                        // "a::b" stays "a::b", and "a:::b" gives "a::@b".
                        if ((i < origin.Length - 1) && (origin[i + 1] == fromPreParameter))
                        {
                            commandText += origin[i];
                            i++;
                            commandText += origin[i];
                        }
                        else
                            commandText += toPreParameter;
                    }
                    else
                            commandText += origin[i];
                }
                else
                    commandText += origin[i];
            }
            return commandText;
        }

        /// <summary>
        /// Automatically replace the ":" with data base pre-parameter in string
        /// </summary>
        /// <param name="command"></param>
        /// <remarks>
        /// For example:Delete A Where C1 = :C1,the ":C1" will replace by "@C1" for SQLServer
        /// </remarks>
        private void BuildParamName(IDbCommand command)
        {
            // The text goes from ':' placeholders to PreParameter; then each parameter name is
            // given the '@' prefix.
            command.CommandText = SqlDbAccess.GetSQLString(command.CommandText,':', this.PreParameter);
            foreach (IDbDataParameter parameter in command.Parameters)
            {
                if (parameter.ParameterName[0] == this.PreParameter)
                    break;
                // A leading ':' is swapped for '@' and any other name gets '@' prepended, so ":C1"
                // and "C1" both become "@C1".
                if (parameter.ParameterName[0] == ':')
                    parameter.ParameterName = "@" + parameter.ParameterName.Remove(0, 1);
                else
                    parameter.ParameterName = "@" + parameter.ParameterName;
            }
        }
        #endregion
	}
}
