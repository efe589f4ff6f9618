/*
 * Runs SQL through an ODBC driver with one connection and one reusable command held in fields. The
 * string overloads of ExecuteNonQuery and Fill load text, command type and parameters into the
 * shared command. The IDbCommand overloads close any other connection the command holds, attach
 * this one, join the active transaction or open the connection, rewrite '@' placeholders to
 * PreParameter, run and clear the parameters. Outside a transaction the connection is closed after
 * each call unless AlwaysOpen is set; BeginTrans keeps it open until Commit or Rollback.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Data;

namespace Garrevex.DbAccess
{
	/// <summary>
	/// Summary description for ODBCDBAccess.
	/// </summary>
	class ODBCDBAccess : IDbAccess
	{
		/// <summary>
		/// The only connection of this instance; Open, Close, the transaction methods and every
		/// command act on it.
		/// </summary>
		private OdbcConnection _connection;
		/// <summary>
		/// Non-null from BeginTrans until Commit or Rollback; while set, commands are enlisted in
		/// it and the connection stays open between calls.
		/// </summary>
		private OdbcTransaction _transaction;
		/// <summary>
		/// Reused by the string-based calls and returned by GetCommand; each call overwrites its
		/// text, type and parameters.
		/// </summary>
		private OdbcCommand _command;

		/// <summary>
		/// Unlike the other engines the prefix is settable; it defaults to '?', the ODBC parameter
		/// marker.
		/// </summary>
		private char _preParameter = '?';
		private bool _alwaysOpen;
		#region 构造函数
		/// <summary>
		/// No connection is opened here; the first Open, BeginTrans, ExecuteNonQuery or Fill opens
		/// it.
		/// </summary>
		public ODBCDBAccess(string connectionString)
		{
			this._connection = new OdbcConnection(connectionString);
			this._command = new OdbcCommand();
			this._command.Connection = this._connection;
			
		}
		#endregion 构造函数
		#region 属性
		public IDbConnection Connection { get { return this._connection; } }
		/// <summary>
		/// BuildParamName reads this at every run, so a new value applies to later calls only.
		/// </summary>
		public char PreParameter
		{
			get{return this._preParameter;}
			set{this._preParameter = value;}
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
		#endregion 属性
		#region 打开或关闭数据库连接
		/// <summary>
		/// Opens only from Closed or Broken, so calls while already open, as inside a transaction,
		/// do nothing.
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
		/// Opens first because the transaction is begun on the connection; the execute and fill
		/// methods then leave it open.
		/// </summary>
		public void BeginTrans()
		{
			this.Open();
			this._transaction = this._connection.BeginTransaction();
		}

		/// <summary>
		/// Does nothing without a transaction; otherwise commits, forgets the transaction and
		/// closes unless AlwaysOpen is set.
		/// </summary>
		public void Commit()
		{
			if (this._transaction != null)
			{
				this._transaction.Commit();
				this._transaction = null;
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
				// Any other open connection the command already holds is closed before it is switched to
				// this instance's connection, so a command taken from elsewhere does not leave its
				// old connection open.
				this.CloseCommandConnection(dbCommand);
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
				// Parameters are cleared before the close, on success and in the catch, so the
				// command is left without parameters.
				dbCommand.Parameters.Clear();
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
				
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
		/// Fill(IDbCommand) already closes the connection and clears parameters on failure, so this
		/// method's catch only rethrows.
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
				this.CloseCommandConnection(dbCommand);
				dbCommand.Connection = this._connection;
				if(this._transaction != null)
				{
					dbCommand.Transaction = this._transaction;
				}
				else
				{
					this.Open();
				}
				DataTable dataTable = new System.Data.DataTable();
				OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
				// A command that is not an OdbcCommand throws InvalidCastException here; the catch
				// clears parameters, closes outside a transaction and rethrows.
				dataAdapter.SelectCommand = (OdbcCommand)dbCommand;

				this.BuildParamName(dbCommand);
                dataAdapter.Fill(dataTable);
				if(this._transaction == null && !this._alwaysOpen)
				{
					this.Close();
				}
				dataAdapter.Dispose();
				dbCommand.Parameters.Clear();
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
		public int Fill(DataSet dataSet, string sql, IDataParameter[] paramsArray)
		
		{
			return this.Fill(dataSet, sql, paramsArray, CommandType.Text);
		}

		/// <summary>
		/// Fills the caller's DataSet and returns the adapter's row count. A null dataSet is
		/// replaced by a local one the caller never receives, so only the count comes back;
		/// parameters stay on the shared command afterwards.
		/// </summary>
		public int Fill(System.Data.DataSet dataSet, string sql, System.Data.IDataParameter[] paramsArray,CommandType commandType)
		{
			try
			{
				if(dataSet == null)
				{
					dataSet = new System.Data.DataSet();
				}
				OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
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
				// The shared command's parameters from earlier calls are cleared before this
				// call's parameters are added.
				this.BuildParamName(this._command );
				// The transaction is set on the shared command only while one is active; otherwise
				// the connection is opened on demand.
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
		/// 返回当前数据库对象的IDbAdapter
		/// </summary>
		/// <returns></returns>
		public IDbDataAdapter GetDataAdapter()
		{			
			// Returns a new adapter with no commands attached.
			return new OdbcDataAdapter();
		}
		/// <summary>
		/// 返回当前数据库访问对象的成员变量
		/// </summary>
		/// <returns></returns>
		public IDbCommand GetCommand()
		{
			return this._command;
		}

		#endregion DataAdapter和Command对象
		#region 创建数据库的参数对象
		/// <summary>
		/// 创建一个
		/// </summary>
		/// <returns></returns>
		public IDbDataParameter CreateParameter()
		{
			return new OdbcParameter();
		}

		public IDbDataParameter CreateParameter(string paramName, object paramValue)
		{
			return new OdbcParameter(paramName, paramValue);
		}
		/// <summary>
		/// Length 0 gives an empty array; a negative length throws OverflowException.
		/// </summary>
		public IDbDataParameter[] CreateParameterArray(int length)
		{
			OdbcParameter[] parameters = new OdbcParameter[length];
			for(int i = 0; i < length; i++)
			{
				parameters[i] = new OdbcParameter();
			}
			return parameters;
		}
		#endregion 创建数据库的参数对象
		/// <summary>
		/// Skips a command without a connection and never closes this instance's own connection;
		/// only a different connection that is still open is closed.
		/// </summary>
		private void CloseCommandConnection(System.Data.IDbCommand dbCommand)
		{
			//关闭command原有链接			
			if(dbCommand.Connection != null && dbCommand.Connection != this._connection && dbCommand.Connection.State != ConnectionState.Closed)
			{
				dbCommand.Connection.Close();
			}
		}		

        #region Tools
        /// <summary>
        /// Automatically replace the "@" with data base pre-parameter in string
        /// </summary>
        /// <param name="command"></param>
        private void BuildParamName(IDbCommand command)
        {
            // Converts '@' placeholders to the configured prefix, e.g. "@C1" becomes "?C1" when
            // PreParameter is '?'; text inside single quotes, and text of a command without
            // parameters, is left as is.
            if (command.Parameters.Count > 0)
                command.CommandText = SqlDbAccess.GetSQLString(command.CommandText, '@', this.PreParameter);
            // Every parameter must be an OdbcParameter, or the foreach cast throws
            // InvalidCastException.
            foreach (OdbcParameter parameter in command.Parameters)
            {
                // A leading ':' or '@' is stripped, so "@C1" and ":C1" both become "C1".
                if (parameter.ParameterName.Substring(0, 1) == ":" || parameter.ParameterName.Substring(0, 1) == "@")
                    parameter.ParameterName = parameter.ParameterName.Remove(0, 1);
            }
        }
        #endregion

		#region IDisposable 成员

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Dispose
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
		#endregion 添加 Dispose 方法
	}
}
