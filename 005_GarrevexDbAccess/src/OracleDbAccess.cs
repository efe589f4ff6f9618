using System;
using System.Data;
using System.Data.OracleClient;
using System.Text.RegularExpressions;

namespace Garrevex.DbAccess
{
	/// <summary>
	/// Oracle 编译异常类
	/// </summary>
	public class OracleCompilerError: SyntaxErrorException
	{
		/// <summary>
		/// Holds the procedure or package name taken from the CREATE statement that failed to
		/// compile.
		/// </summary>
		private String _objectName;
		/// <summary>
		/// 初始化 Oracle 编译异常类 OracleCompilerError 的新实例
		/// </summary>
		/// <param name="error">异常信息</param>
		/// <param name="objectName">编译的对象名称</param>
		public OracleCompilerError(String error, String objectName) : base(error)
		{
			// The name is stored as given, with no check; it is only set from text matched by the
			// regex in the info handler.
			_objectName = objectName;
		}
		
		/// <summary>
		/// 获取发生异常的对象名称
		/// </summary>
		public String ObjectName
		{
			get
			{
				return _objectName;
			}
		}
	}

	/// <summary>
	/// Oracle 数据库访问类，实现 IDbAccess 接口
	/// </summary>
	internal class OracleDbAccess: IDbAccess
	{

		private bool _alwaysOpen = false;
		private OracleConnection _connection;
		private OracleTransaction _transaction;
		private OracleCommand _command;
		private IDbCommand _runningCommand;

		/// <summary>
		/// 令各行参数标识符一致，方便统一处理
		/// </summary>
		public char PreParameter
		{
			get
			{
				// The marker is fixed at ':' and the setter ignores assignments, so '@' in command
				// text is always rewritten to ':'.
				return ':';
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
		public OracleDbAccess(String connectionString)
		{
			_connection = new OracleConnection(connectionString);
			// The handler is attached once, here, for the life of the connection.
			_connection.InfoMessage += new OracleInfoMessageEventHandler(_connection_InfoMessage);
			_command = new OracleCommand();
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
				// The command is bound to the shared connection on every call, including commands
				// the caller built.
				dbCommand.Connection = _connection;
				// Outside a transaction the connection is opened per call and closed again on
				// return unless AlwaysOpen is set.
				if(_transaction==null)
					Open();
				// The rewrite runs after Open and before execution, so the text sent always uses
				// ':' markers.
				BuildParamName(dbCommand);
				_runningCommand = dbCommand;
				int RowsNumber = dbCommand.ExecuteNonQuery();
				if(_transaction==null && !_alwaysOpen)
					this.Close();
				return RowsNumber;
			}
			catch
			{
				if(_transaction==null && !_alwaysOpen)
					this.Close();
				throw;
			}
			finally
			{
				_runningCommand = null;
			}
		}

		/// <summary>
		/// 填充数据并返回数据表
		/// </summary>
		/// <param name="sql">Sql 语句</param>
		/// <returns>填充好数据的数据表</returns>
		public DataTable Fill(string sql)
		{
			return Fill(sql, null);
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
				if(_transaction==null)
					Open();
				DataTable dt = new DataTable();
				OracleDataAdapter adapter = new OracleDataAdapter();
				// The cast requires an OracleCommand; a command from another provider throws and
				// goes to the catch.
				adapter.SelectCommand = (OracleCommand)dbCommand;
				BuildParamName(dbCommand);
				_runningCommand = dbCommand;
				adapter.Fill(dt);
				if(_transaction==null && !_alwaysOpen)
					Close();
				adapter.Dispose();
				return dt;
			}
			catch
			{
				if(_transaction==null && !_alwaysOpen)
					Close();
				throw;
			}
			finally
			{
				_runningCommand = null;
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
				OracleDataAdapter adapter = new OracleDataAdapter();
				// The shared command is reused: its parameters are cleared first, so none are left from
				// earlier, and it joins the current transaction.
				adapter.SelectCommand = _command;
				adapter.SelectCommand.Parameters.Clear();
				adapter.SelectCommand.Transaction = _transaction;
				adapter.SelectCommand.CommandText = sql;
				adapter.SelectCommand.CommandType = commandType;
				if(paramsArray!=null)
				{
					foreach(IDataParameter dataParameter in paramsArray)
					{
						adapter.SelectCommand.Parameters.Add(dataParameter);
					}
				}
				BuildParamName(adapter.SelectCommand);
				if(_transaction==null)
					Open();
				_runningCommand = adapter.SelectCommand;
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
			finally
			{
				_runningCommand = null;
			}
		}

		/// <summary>
		/// 获取数据库适配器
		/// </summary>
		/// <returns>OracleDataAdapter 实例</returns>
		public IDbDataAdapter GetDataAdapter()
		{
			return new OracleDataAdapter();
		}

		/// <summary>
		/// 获取 OracleCommand 实例
		/// </summary>
		/// <returns>OracleCommand 实例</returns>
		public IDbCommand GetCommand()
		{
			return _command;
		}

		/// <summary>
		/// Marked private here, and neither execute nor fill path in this class calls it.
		/// </summary>
		private void CloseCommandConnection(IDbCommand dbCommand)
		{
			if(dbCommand.Connection!=null && dbCommand.Connection.State != ConnectionState.Closed)
				dbCommand.Connection.Close();
		}

		/// <summary>
		/// 创建数据库参数
		/// </summary>
		/// <returns>OracleParameter 实例</returns>
		public IDbDataParameter CreateParameter()
		{
			return new OracleParameter();
		}

		/// <summary>
		/// 创建数据库参数
		/// </summary>
		/// <param name="paramName">参数名称</param>
		/// <param name="paramValue">参数值</param>
		/// <returns>OracleParameter 实例</returns>
		public IDbDataParameter CreateParameter(string paramName, object paramValue)
		{
			return new OracleParameter(paramName, paramValue);
		}

		/// <summary>
		/// 创建数据库参数数组
		/// </summary>
		/// <param name="length">数组长度</param>
		/// <returns>OracleParameter 实例数组</returns>
		public IDbDataParameter[] CreateParameterArray(int length)
		{
			OracleParameter[] result = new OracleParameter[length];
			for(int i=0; i<length; i++)
			{
				result[i] = new OracleParameter();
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


		private void BuildParamName(IDbCommand command)
		{
			command.CommandText = SqlDbAccess.GetSQLString(command.CommandText, '@', this.PreParameter);

			foreach(OracleParameter param in command.Parameters)
			{
				if(param.ParameterName.Substring(0, 1)==":" || param.ParameterName.Substring(0, 1)=="@")
				{
					param.ParameterName = param.ParameterName.Remove(0, 1);
				}
			}
		}
		#endregion


		private void _connection_InfoMessage(object sender, OracleInfoMessageEventArgs eventArgs)
		{
			string message = "";
			int code = 0;
			code = eventArgs.Code;
			message = eventArgs.Message;
			
			// Only code 24344, raised while a text command runs through this instance, is checked
			// for a CREATE PROCEDURE or PACKAGE statement, so the error can name the object.
			if(code == 24344 && _runningCommand != null)
			{
				IDbCommand cmd = _runningCommand;
				if(cmd.CommandType == CommandType.Text)
				{
					// Leading whitespace is required before Create, so a match also needs the
					// space prepended on the next line.
					Regex r = new Regex(@"[ \t\r\n]+Create[ \t\r\n]+(or[ \t\r\n]+replace[ \t\r\n]+){0,1}(procedure|package)[ \t\r\n]+", RegexOptions.IgnoreCase | RegexOptions.Multiline);
					Match m = r.Match(" " + cmd.CommandText);
					if(m.Success)
					{
						r = new Regex("[a-zA-Z_][a-zA-Z_0-9$]*[ \t\r\n]", RegexOptions.Multiline);
						// The first match is on text with one extra leading space, so
						// Index+Length-1 is the offset just past the keyword's trailing whitespace
						// in the original text. Example: for "create procedure p1 is", the match "
						// create procedure " has Index 0 and Length 18, so the search starts at
						// 17, the 'p' of p1.
						m = r.Match(cmd.CommandText, m.Index+m.Length-1);
						if(m.Success)
						{
							// The name is the match minus its final whitespace character; "p1 "
							// gives "p1".
							string objectName = cmd.CommandText.Substring(m.Index, m.Length-1);
							throw new OracleCompilerError(message.TrimEnd(new char[0]), objectName);
						}
					}
				}
			}
			
			// Every other info message, whatever its code, is raised as a SyntaxErrorException;
			// since this throws from the event handler, any info message ends the running call.
			throw new SyntaxErrorException(message.TrimEnd(new char[0]));
		}
	}
}
