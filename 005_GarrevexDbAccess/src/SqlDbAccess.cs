using System;
using System.Data;
using System.Data.SqlClient;

namespace Garrevex.DbAccess
{
	/// <summary>
	/// SQL Server 数据库访问类，实现 IDbAccess 接口
	/// </summary>
	internal class SqlDbAccess: IDbAccess
	{
		private bool _alwaysOpen = false;
		private SqlConnection _connection;
		private SqlTransaction _transaction;
		private SqlCommand _command;

		/// <summary>
		/// 令各行参数标识符一致，方便统一处理
		/// </summary>
		public char PreParameter
		{
			get
			{
				// The marker is fixed at '@' and assignments are ignored; GetSQLString and
				// parameter names are built around this value.
				return '@';
			}
			set
			{
			}
		}

		/// <summary>
		/// 获取或设置在每条语句执行完成后是否总是保持与数据库的连接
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
		/// 初始化数据库访问实例
		/// </summary>
		/// <param name="connectionString">连接串</param>
		public SqlDbAccess(String connectionString)
		{
			_connection = new SqlConnection(connectionString);
			_command = new SqlCommand();
			_command.Connection = _connection;
		}


		/// <summary>
		/// 打开与数据库的连接（如果未连接）
		/// </summary>
		public void Open()
		{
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
				_transaction = null;
				if (!_alwaysOpen)
					this.Close();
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
					this.Close();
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
				// Any command passed in is rebound to the shared connection and, inside a
				// transaction, enlisted in it.
				dbCommand.Connection = _connection;
				if(_transaction!=null)
				{
					dbCommand.Transaction = _transaction;
				}
				else
					Open();
				BuildParamName(dbCommand);
				int rowsNumber = dbCommand.ExecuteNonQuery();
				if(_transaction==null && !_alwaysOpen)
					Close();
				// Clearing parameters on both paths frees the parameter objects so a caller can
				// add them to another command.
				dbCommand.Parameters.Clear();
				return rowsNumber;
			}
			catch
			{
				dbCommand.Parameters.Clear();
				if(_transaction==null && !_alwaysOpen)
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
				if(paramsArray != null)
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
		/// 填充数据并返回数据表
		/// </summary> 
		/// <param name="dbCommand">Sql 命令</param>
		/// <returns>填充好数据的数据表</returns>
		public DataTable Fill(IDbCommand dbCommand)
		{
			try
			{
				dbCommand.Connection = _connection;
				if(_transaction!=null)
				{
					dbCommand.Transaction = _transaction;
				}
				else
					Open();
				DataTable dt=new DataTable();
				SqlDataAdapter adapter=new SqlDataAdapter();
				// The cast requires a SqlCommand; any other type throws and goes to the catch,
				// which clears and closes.
				adapter.SelectCommand = (SqlCommand)dbCommand;
				BuildParamName(dbCommand);
				adapter.Fill(dt);
				if(_transaction==null && !_alwaysOpen)
					Close();
				dbCommand.Parameters.Clear();
				adapter.Dispose();
				return dt;
			}
			catch
			{
				dbCommand.Parameters.Clear();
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
				SqlDataAdapter adapter=new SqlDataAdapter();
				// The shared command is reused; its parameters are cleared before the new ones
				// are added.
				adapter.SelectCommand = _command;
				adapter.SelectCommand.Transaction = _transaction;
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
				BuildParamName(_command);
				// Open is a no-op when the connection is already open, as it is inside a
				// transaction.
				Open();
				int rowsNumber=adapter.Fill(dataSet);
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
		/// <returns>SqlDataAdapter 实例</returns>
		public IDbDataAdapter GetDataAdapter()
		{
			return new SqlDataAdapter();
		}

		/// <summary>
		/// 获取 SqlCommand 实例
		/// </summary>
		/// <returns>SqlCommand 实例</returns>
		public IDbCommand GetCommand()
		{
			// The shared instance is returned, so a caller's changes carry over into the next
			// call.
			return _command;
		}

		private void CloseCommandConnection(IDbCommand dbCommand)
		{
			if(dbCommand.Connection!=null && dbCommand.Connection.State != ConnectionState.Closed)
				dbCommand.Connection.Close();
		}

		/// <summary>
		/// 创建数据库参数
		/// </summary>
		/// <returns>SqlParameter 实例</returns>
		public IDbDataParameter CreateParameter()
		{
			return new SqlParameter();
		}

		/// <summary>
		/// 创建数据库参数
		/// </summary>
		/// <param name="paramName">参数名称</param>
		/// <param name="paramValue">参数值</param>
		/// <returns>SqlParameter 实例</returns>
		public IDbDataParameter CreateParameter(string paramName, object paramValue)
		{
			return new SqlParameter(paramName, paramValue);
		}

		/// <summary>
		/// 创建数据库参数数组
		/// </summary>
		/// <param name="length">数组长度</param>
		/// <returns>SqlParameter 实例数组</returns>
		public IDbDataParameter[] CreateParameterArray(int length)
		{
			SqlParameter[] result = new SqlParameter[length];
			for(int i=0; i<length; i++)
			{
				result[i] = new SqlParameter();
			}
			return result;
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		/// <remarks>实现 IDisposable 接口，使用语句 using(...){}</remarks>
		public void Dispose()
		{
			// 必须为true
			Dispose(true);
			// 通知垃圾回收机制不再调用终结器（析构器）
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		/// <param name="disposing">true: 释放托管资源</param>
		/// <remarks>当'disposing'==true时才释放托管资源</remarks>
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The connection is closed before the command and connection are released.
				Close();
				_command.Dispose();
				_connection.Dispose();
			}
		}

		#region Private Methods

		internal static string GetSQLString(string commandText, char fromPreParameter, char toPreParameter)
		{
			char[] chars = commandText.ToCharArray();
			bool outOfString=true;

			commandText = "";
			for( int i=0; i<chars.Length; i++)
			{
				// Each quote flips the in-literal state; an escaped '' flips it twice, so the
				// state after the pair stays the same.
				if( chars[i] == '\'' )
					outOfString = !outOfString;

				if( outOfString )
				{
					if(chars[i] == fromPreParameter)
					{
						// The bounds check keeps a marker at the very end from reading past the
						// array; such a marker is converted.
						if( i<chars.Length -1 &&  chars[i+1] == fromPreParameter )
						{
							commandText += chars[i];
							i++;
							commandText += chars[i];
						}
						else
							commandText += toPreParameter;
					}
					else
						commandText +=  chars[i];
				}
				else
					commandText +=  chars[i];
			}
			return commandText;
		}
		private void BuildParamName(IDbCommand command)
		{
			// Text is rewritten only when parameters exist, so a statement with none keeps its ':'
			// characters.
			if( command.Parameters.Count>0)
				command.CommandText = GetSQLString(command.CommandText, ':', this.PreParameter);

			foreach(SqlParameter param in command.Parameters)
			{
				if(param.ParameterName[0] == this.PreParameter )
					break;
				if(param.ParameterName[0]==':') 
				{
					param.ParameterName = '@' + param.ParameterName.Remove(0, 1);
				}
				else
					param.ParameterName = '@' + param.ParameterName;
			}
		
		}
		#endregion
	}
}
