/*
 * Runs SQL against MySQL with one connection and one reusable command held in fields. The string
 * overloads of ExecuteNonQuery and Fill load text, command type and parameters into the shared
 * command. The IDbCommand overloads attach the connection, join the active transaction or open the
 * connection, rewrite placeholders through BuildParamName and run. Outside a transaction the
 * connection is closed after each call, whether it succeeds or fails, unless AlwaysOpen is set.
 * Parameters stay on a command after it runs; the next string-based call clears them before adding
 * its own.
 */
using System;
using System.ComponentModel;
using MySql.Data.MySqlClient;
using System.Data.Odbc;
using System.Data;



namespace Garrevex.DbAccess
{
	/// <summary>
	/// Summary description for MySQLDbAccess.
	/// </summary>
	class MySQLDbAccess : IDbAccess
	{
		/// <summary>
		/// The only connection of this instance; Open, Close and the transaction methods all act on
		/// it.
		/// </summary>
		private MySqlConnection _connection;
		/// <summary>
		/// Non-null from BeginTrans until Commit or Rollback; while set, commands are enlisted in
		/// it and the execute and fill methods leave the connection open.
		/// </summary>
		private MySqlTransaction _transaction;
		/// <summary>
		/// Reused by the string-based calls and returned by GetCommand; each call overwrites its
		/// text, type and parameters.
		/// </summary>
		private MySqlCommand _command;
		private bool _alwaysOpen;
		/// <summary>
		/// Always ':'; assigned values are discarded.
		/// </summary>
		public char PreParameter
		{
			get { return ':';}
			set{;}
		}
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
		public MySQLDbAccess(string connectionString)
		{
			// User variables (call p(1,@out); select @out) pass through as SQL, not as parameters.
			this._connection = new MySqlConnection(new MySqlConnectionStringBuilder(connectionString) { AllowUserVariables = true }.ConnectionString);
			// No connection is opened here; the first Open, BeginTrans, ExecuteNonQuery or Fill
			// opens it.
			this._command = new MySqlCommand();
			this._command.Connection = this._connection;
		}
		#endregion 构造函数
		#region 打开或关闭数据库连接
		/// <summary>
		/// Opens only from Closed or Broken, so repeated calls while already open do nothing.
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
		/// Opens first because the transaction is begun on the connection, which then stays open
		/// until Commit or Rollback unless closed directly.
		/// </summary>
		public void BeginTrans()
		{
			this.Open();
			this._transaction = this._connection.BeginTransaction();
		}

		/// <summary>
		/// Does nothing without a transaction. Clearing the shared command's Transaction keeps it
		/// from referring to the finished one.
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

		/// <summary>
		/// Same cleanup as Commit after rolling back.
		/// </summary>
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
		public int ExecuteNonQuery(string sql, IDataParameter[] paramsArray)
		{
			return this.ExecuteNonQuery(sql, paramsArray, CommandType.Text);
		}
		/// <summary>
		/// 执行一个参数化无返回值的SQL
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="paramsArray"></param>
		/// <returns></returns>
		public int ExecuteNonQuery(string sql, IDataParameter[] paramsArray, CommandType commandType)
		{
			// Earlier parameters on the shared command are cleared first; a null array runs the
			// text with no parameters.
			this._command.CommandType = commandType;
			this._command.CommandText = sql;
			this._command.Parameters.Clear();
			if(paramsArray != null)
			{
				foreach (IDataParameter parm in paramsArray)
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
		public int ExecuteNonQuery(IDbCommand dbCommand)
		{
			try
			{
				// Inside a transaction the command is enlisted; otherwise the connection is opened
				// if it is not already.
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
				// Rewrites the caller's command in place just before execution.
				this.BuildParamName(dbCommand);
				int result = dbCommand.ExecuteNonQuery();				
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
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
		#endregion 执行SQL语句
		#region Fill
		/// <summary>
		/// 执行一个无参数的SQL，并填充DataSet
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public DataTable Fill(string sql)
		{
			return this.Fill(sql, null);
		}
		/// <summary>
		/// 填充带参数的DataSet
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="paramsArray"></param>
		/// <returns></returns>
		public DataTable Fill(string sql, IDataParameter[] paramsArray)
		{
			return this.Fill(sql, paramsArray,CommandType.Text);			
		}

		/// <summary>
		/// Its catch closes again after Fill(IDbCommand) already did; Close checks the state first,
		/// so the second call does nothing.
		/// </summary>
		public DataTable Fill(string sql, IDataParameter[] paramsArray, CommandType commandType)
		{
			DataTable dataTable;
			try
			{
				this._command.CommandText = sql;
				this._command.CommandType = commandType;
				this._command.Parameters.Clear();

				if(paramsArray != null)
				{					
					foreach(IDataParameter dataParameter in paramsArray)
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
		public DataTable Fill(IDbCommand dbCommand)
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
                MySql.Data.MySqlClient.MySqlDataAdapter dataAdapter = new MySql.Data.MySqlClient.MySqlDataAdapter();
				// A command that is not a MySqlCommand throws InvalidCastException here; the catch
				// closes the connection outside a transaction and rethrows.
				dataAdapter.SelectCommand = (MySqlCommand)dbCommand;

				this.BuildParamName(dbCommand);
				dataAdapter.Fill(dataTable);
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
				dataAdapter.Dispose();
                return dataTable;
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
		public int Fill(DataSet dataSet, string sql, IDataParameter[] paramsArray)
		{
			return this.Fill(dataSet, sql, paramsArray, CommandType.Text);
		}

		/// <summary>
		/// Fills the caller's DataSet and returns the adapter's row count. A null dataSet is
		/// replaced by a local one the caller never receives, so only the count comes back.
		/// </summary>
		public int Fill(System.Data.DataSet dataSet, string sql, System.Data.IDataParameter[] paramsArray,CommandType commandType)
		{
			try
			{
				if(dataSet == null)
				{
					dataSet = new System.Data.DataSet();
				}
				MySqlDataAdapter dataAdapter = new MySqlDataAdapter();
				dataAdapter.SelectCommand = this._command;
				dataAdapter.SelectCommand.CommandText = sql;
				dataAdapter.SelectCommand.CommandType = commandType;
				dataAdapter.SelectCommand.Parameters.Clear();

				if(paramsArray != null)
				{					
					foreach(System.Data.IDataParameter dataParameter in paramsArray)
					{						
						dataAdapter.SelectCommand.Parameters.Add(dataParameter);
					}					
				}
				// Placeholders are rewritten before the transaction is attached or the connection
				// opened.
				this.BuildParamName(dataAdapter.SelectCommand);
				// Like the other versions, this overload joins an active transaction instead of
				// running outside it.
				if(this._transaction != null)
				{
					this._command.Transaction = this._transaction;
					
				}
				else
				{
					this.Open();
				}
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
		/// <summary>
		/// Returns a new adapter with no commands attached.
		/// </summary>
		public IDbDataAdapter GetDataAdapter()
		{			
			return new MySqlDataAdapter();
		}

		/// <summary>
		/// Returns the shared command itself, not a copy.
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
			return new MySqlParameter();
		}
		public IDbDataParameter CreateParameter(string paramName, object paramValue)
		{
			return new MySqlParameter(paramName, paramValue);
		}
		/// <summary>
		/// Length 0 gives an empty array; a negative length throws OverflowException.
		/// </summary>
		public IDbDataParameter[] CreateParameterArray(int length)
		{
			MySqlParameter[] parameters = new MySqlParameter[length];
			for(int i = 0; i < length; i++)
			{
				parameters[i] = new MySqlParameter();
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
		/// Closes the connection, then disposes the command and the connection; nothing happens
		/// when disposing is false.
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
        /// <summary>
        /// Automatically replace the ":" with data base pre-parameter in string
        /// </summary>
        /// <param name="command"></param>
        /// <remarks>
        /// For example:Delete A Where C1 = :C1,the ":C1" will replace by "@C1" for SQLServer
        /// </remarks>
        private void BuildParamName(IDbCommand command)
        {
            // Placeholders go from ':' to '@' in the text, e.g. "set a = :a" becomes "set a = @a".
            command.CommandText = SqlDbAccess.GetSQLString(command.CommandText,':', '@');
            // Every parameter must be a MySqlParameter, or the foreach cast throws
            // InvalidCastException.
            foreach (MySqlParameter parameter in command.Parameters)
            {
                // A leading ':' or '@' is stripped, so ":C1" and "@C1" both become "C1", and "C1"
                // is left as is.
                if (parameter.ParameterName.Substring(0, 1) == ":" || parameter.ParameterName.Substring(0, 1) == "@")
                    parameter.ParameterName = parameter.ParameterName.Remove(0, 1);
            }
        }
        #endregion
	}
}
