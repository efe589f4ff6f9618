using System;
using System.Data;
using System.Data.OleDb;

namespace Garrevex.DbAccess
{
	/// <summary>
	/// OleDb 数据库访问类，实现 IDbAccess 接口
	/// </summary>
	internal class OleDBAccess: IDbAccess
	{
		/// <summary>
		/// The connection, command and transaction are created or held once per instance and reused
		/// by every call, so one instance runs one statement at a time.
		/// </summary>
		private OleDbConnection _connection;
		private OleDbTransaction _transaction;
		private OleDbCommand _command;

		/// <summary>
		/// When false, each call outside a transaction closes the connection on return; Commit and
		/// Rollback also close it.
		/// </summary>
		private bool _alwaysOpen = false;
		/// <summary>
		/// This marker replaces '@' in the text of a command with parameters before it runs; it
		/// defaults to '?', the OLE DB parameter marker.
		/// </summary>
		private char _preParameter = '?';

		/// <summary>
		/// 初始化数据库访问实例
		/// </summary>
		/// <param name="connectionString">连接串</param>
		public OleDBAccess(String connectionString)
		{
			// The command is bound to this connection here, and the execute and fill paths bind it
			// again before each run.
			_connection = new OleDbConnection(connectionString);
			_command = new OleDbCommand();
			_command.Connection = _connection;
		}

		/// <summary>
		/// 获取连接对象的引用
		/// </summary>
		public IDbConnection Connection
		{
			get
			{
				return _connection;
			}
		}

		/// <summary>
		/// 获取或设置在命令执行完成后是否总是保持与数据库的连接
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool AlwaysOpen
		{
			get
			{
				return _alwaysOpen;
			}

			set
			{
				_alwaysOpen = value;
			}
		}

		/// <summary>
		/// 获取或设置 Sql 语句中的参数标识符
		/// </summary>
		public char PreParameter
		{
			get
			{
				return _preParameter;
			}
			set
			{
				_preParameter = value;
			}
		}

		/// <summary>
		/// 打开与数据库的连接（如果未连接）
		/// </summary>
		public void Open()
		{
			// A broken connection is reopened as well as a closed one; an already open connection
			// is left as it is.
			if (_connection.State == ConnectionState.Closed || _connection.State == ConnectionState.Broken)
			{
				_connection.Open();
			}
		}

		/// <summary>
		/// 开启事务
		/// </summary>
		public void BeginTrans()
		{
			Open();
			// The connection must be open before a transaction can begin, which is why Open runs
			// first.
			_transaction = _connection.BeginTransaction();
		}
	
		/// <summary>
		/// 提交事务
		/// </summary>
		public void Commit()
		{
			if (_transaction != null)
			{
				_transaction.Commit();
				// The transaction object is cleared after commit, so later calls run outside a
				// transaction.
				_transaction = null;
				if (!_alwaysOpen)
					Close();
			}
		}

		/// <summary>
		/// 回滚事务
		/// </summary>
		public void Rollback()
		{
			if (_transaction != null)
			{
				_transaction.Rollback();
				_transaction = null;
				if (!_alwaysOpen)
					Close();
			}
		}

		/// <summary>
		/// 关闭连接
		/// </summary>
		public void Close()
		{
			if (_connection.State != ConnectionState.Closed)
			{
				_connection.Close();
			}
		}

		/// <summary>
		/// 执行 Sql 语句，返回受影响的行数
		/// </summary>
		/// <param name="sql">Sql 语句</param>
		/// <returns>执行 Delete、Update 和 Insert 语句时，返回受影响的行数</returns>
		public int ExecuteNonQuery(string sql)
		{
			return ExecuteNonQuery(sql, null);
		}

		/// <summary>
		/// 执行 Sql 语句，返回受影响的行数
		/// </summary>
		/// <param name="sql">Sql 语句</param>
		/// <param name="paramsArray">Sql 语句参数</param>
		/// <returns>执行 Delete、Update 和 Insert 语句时，返回受影响的行数</returns>
		public int ExecuteNonQuery(string sql, IDataParameter[] paramsArray)
		{
			return ExecuteNonQuery(sql, paramsArray, CommandType.Text);
		}

		/// <summary>
		/// 执行 Sql 语句，返回受影响的行数
		/// </summary>
		/// <param name="sql">Sql 语句</param>
		/// <param name="paramsArray">Sql 语句参数</param>
		/// <param name="commandType">Sql 语句类型</param>
		/// <returns>执行 Delete、Update 和 Insert 语句时，返回受影响的行数</returns>
		public int ExecuteNonQuery(string sql, IDataParameter[] paramsArray, CommandType commandType)
		{
			// The shared command is reset on every call: old parameters are cleared before the new
			// ones are added.
			_command.CommandType = commandType;
			_command.CommandText = sql;
			_command.Parameters.Clear();
			if (paramsArray != null)
			{
				foreach (IDataParameter dataParameter in paramsArray)
				{
					_command.Parameters.Add(dataParameter);
				}
			}
			return ExecuteNonQuery(_command);
		}

		/// <summary>
		/// 执行 Sql 语句，返回受影响的行数
		/// </summary>
		/// <param name="dbCommand">要执行的 Sql 语句的 DB Command</param>
		/// <returns>执行 Delete、Update 和 Insert 语句时，返回受影响的行数</returns>
		public int ExecuteNonQuery(IDbCommand dbCommand)
		{
			try
			{
				// Any other connection the command was last bound to is closed before it is rebound, so
				// a caller's own command does not keep another connection open.
				CloseCommandConnection(dbCommand);
				dbCommand.Connection = _connection;
				if(_transaction!=null)
				{
					// Inside a transaction the connection is already open from BeginTrans, so Open
					// is only needed outside one.
					dbCommand.Transaction = _transaction;
				}
				else
					Open();
				// Markers and parameter names are rewritten just before execution, so they match
				// the current PreParameter.
				BuildParamName(dbCommand);
				int rowsNumber = dbCommand.ExecuteNonQuery();
				// Parameters are cleared on success and on failure, so the same parameter objects
				// can be added to another command afterwards.
				dbCommand.Parameters.Clear();
				if(_transaction==null && !AlwaysOpen)
					Close();
				return rowsNumber;
			}
			catch
			{
				dbCommand.Parameters.Clear();
				if(_transaction==null && !AlwaysOpen)
					Close();
				throw;
			}
		}

		/// <summary>
		/// 填充数据并返回数据表
		/// </summary>
		/// <param name="dbCommand">Sql 命令</param>
		/// <returns>填充好数据的数据表</returns>
		public DataTable Fill(IDbCommand dbCommand)
		{
			try
			{
				CloseCommandConnection(dbCommand);
				dbCommand.Connection = _connection;
				if(_transaction!=null)
				{
					dbCommand.Transaction = _transaction;
				}
				else
					Open();
				DataTable dt=new DataTable();
				OleDbDataAdapter adapter=new OleDbDataAdapter();
				// The cast requires an OleDbCommand; a command from another provider throws
				// InvalidCastException and goes to the catch below.
				adapter.SelectCommand = (OleDbCommand)dbCommand;
				BuildParamName(dbCommand);
				adapter.Fill(dt);
				if(_transaction==null && !AlwaysOpen)
					Close();
				adapter.Dispose();
				dbCommand.Parameters.Clear();
				return dt;
			}
			catch
			{
				dbCommand.Parameters.Clear();
				if(_transaction==null && !AlwaysOpen)
					Close();
				throw;
			}
		}


		/// <summary>
		/// 填充数据并返回数据表
		/// </summary> 
		/// <param name="sql">Sql 语句</param>
		/// <returns>填充好数据的数据表</returns>
		public DataTable Fill(string sql)
		{
			return Fill(sql,null);
		}

		/// <summary>
		/// 填充数据并返回数据表
		/// </summary>
		/// <param name="sql">Sql 语句</param>
		/// <param name="paramsArray">Sql 参数列表</param>
		/// <returns>填充好数据的数据表</returns>
		public DataTable Fill(string sql, IDataParameter[] paramsArray)
		{
			return Fill(sql, paramsArray, CommandType.Text);
		}

		/// <summary>
		/// 填充数据并返回数据表
		/// </summary>
		/// <param name="sql">Sql 语句</param>
		/// <param name="paramsArray">Sql 参数列表</param>
		/// <param name="commandType">Sql 语句类型</param>
		/// <returns>填充好数据的数据表</returns>
		public DataTable Fill(string sql, IDataParameter[] paramsArray, CommandType commandType)
		{
			try
			{
				_command.CommandText = sql;
				_command.CommandType = commandType;
				_command.Parameters.Clear();
				if(paramsArray!=null)
				{
					foreach(IDataParameter dataParameter in paramsArray)
					{
						_command.Parameters.Add(dataParameter);
					}
				}
				return Fill(_command);
			}
			catch
			{
				// This closes when AlwaysOpen is off and no transaction is active.
				if(_transaction==null && !_alwaysOpen)
					Close();
				throw;
			}
		}

		/// <summary>
		/// 填充数据集并返回受影响的行数
		/// </summary>
		/// <param name="dataSet">数据集</param>
		/// <param name="sql">Sql 语句</param>
		/// <returns>执行 Delete、Insert 和 Update 语句时，返回受影响的行数</returns>
		public int Fill(DataSet dataSet, string sql)
		{
			return Fill(dataSet, sql, null);
		}

		/// <summary>
		/// 填充数据集并返回受影响的行数
		/// </summary>
		/// <param name="dataSet">数据集</param>
		/// <param name="sql">Sql 语句</param>
		/// <param name="paramsArray">Sql 语句参数</param>
		/// <returns>执行 Delete、Insert 和 Update 语句时，返回受影响的行数</returns>
		public int Fill(DataSet dataSet, string sql, IDataParameter[] paramsArray)
		{
			return Fill(dataSet, sql, paramsArray, CommandType.Text);
		}

		/// <summary>
		/// 填充数据集并返回受影响的行数
		/// </summary>
		/// <param name="dataSet">数据集</param>
		/// <param name="sql">Sql 语句</param>
		/// <param name="paramsArray">Sql 语句参数</param>
		/// <param name="commandType">Sql语句类型</param>
		/// <returns>执行 Delete、Insert 和 Update 语句时，返回受影响的行数</returns>
		public int Fill(DataSet dataSet, string sql, IDataParameter[] paramsArray, CommandType commandType)
		{
			try
			{
				if(dataSet==null)
					dataSet=new DataSet();
				OleDbDataAdapter adapter=new OleDbDataAdapter();
				// This uses the shared command and clears any parameters left on it before the
				// new ones are added.
				adapter.SelectCommand = _command;
				adapter.SelectCommand.CommandText = sql;
				adapter.SelectCommand.CommandType = commandType;
				adapter.SelectCommand.Parameters.Clear();
				if(paramsArray!=null)
				{
					foreach(IDataParameter dataParameter in paramsArray)
					{
						adapter.SelectCommand.Parameters.Add(dataParameter);
					}
				}
				// The text is rewritten before Open, so a failed rewrite never opens a connection.
				BuildParamName(_command);
				if(_transaction!=null)
				{
					_command.Transaction = _transaction;
				}
				else
					Open();
				int rowsNumber = adapter.Fill(dataSet);
				if(_transaction==null && !_alwaysOpen)
					Close();
				adapter.Dispose();
				return rowsNumber;
			}
			catch
			{
				if(_transaction==null && !_alwaysOpen)
					Close();
				throw;
			}
		}

		/// <summary>
		/// 获取数据库适配器
		/// </summary>
		/// <returns>OleDbDataAdapter 实例</returns>
		public IDbDataAdapter GetDataAdapter()
		{
			return new OleDbDataAdapter();
		}

		/// <summary>
		/// 获取 OleDbCommand 实例
		/// </summary>
		/// <returns>OleDbCommand 实例</returns>
		public IDbCommand GetCommand()
		{
			// The shared instance is returned, not a new one, so changes the caller makes affect
			// the next call on this object.
			return _command;
		}

		/// <summary>
		/// 创建数据库参数
		/// </summary>
		/// <returns>OleDbParameter 实例</returns>
		public IDbDataParameter CreateParameter()
		{
			return new OleDbParameter();
		}

		/// <summary>
		/// 创建数据库参数
		/// </summary>
		/// <param name="paramName">参数名称</param>
		/// <param name="paramValue">参数值</param>
		/// <returns>OleDbParameter 实例</returns>
		public IDbDataParameter CreateParameter(string paramName, object paramValue)
		{
			return new OleDbParameter(paramName, paramValue);
		}

		/// <summary>
		/// 创建数据库参数数组
		/// </summary>
		/// <param name="length">数组长度</param>
		/// <returns>OleDbParameter 实例数组</returns>
		public IDbDataParameter[] CreateParameterArray(int length)
		{
			OleDbParameter[] result = new OleDbParameter[length];
			for(int i=0; i<length; i++)
			{
				result[i] = new OleDbParameter();
			}
			return result;
		}

		private void CloseCommandConnection(IDbCommand dbCommand)
		{
			// A null connection and this instance's own connection are skipped; only other non-closed connections are closed.
			if(dbCommand.Connection!=null && dbCommand.Connection != _connection && dbCommand.Connection.State != ConnectionState.Closed)
				dbCommand.Connection.Close();
		}

		private void BuildParamName(IDbCommand command)
		{
			// '@' outside quoted literals becomes PreParameter. Example with PreParameter '?':
			// "where a=@x" becomes "where a=?x".
			if (command.Parameters.Count > 0)
				command.CommandText = SqlDbAccess.GetSQLString(command.CommandText, '@', PreParameter);
			foreach (OleDbParameter param in command.Parameters)
			{
					// A leading ':' or '@' is removed from each parameter name, so "@id" and ":id"
					// both become "id".
					if (param.ParameterName.Substring(0, 1) == ":" || param.ParameterName.Substring(0, 1) == "@")
				{
					param.ParameterName = param.ParameterName.Remove(0, 1);
				}
			}
		}
		public void Dispose()
		{
			// 必须为true
			Dispose(true);
			// 通知垃圾回收机制不再调用终结器（析构器）
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Close runs before Dispose so an open connection is shut before the objects are released.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Close();
				_command.Dispose();
				_connection.Dispose();
			}
		}
	}
}
