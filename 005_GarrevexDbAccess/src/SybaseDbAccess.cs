/*
 * Sybase ASE implementation of IDbAccess built around one connection, one reusable command and at
 * most one open transaction. The string overloads load SQL, command type and parameters into the
 * shared command and hand it to ExecuteNonQuery(IDbCommand) or Fill(IDbCommand). Those methods
 * attach the connection and any transaction, open the connection when no transaction is active,
 * and rewrite parameter names through BuildParamName before running. Afterwards they close the
 * connection unless a transaction is active or AlwaysOpen is true. BeginTrans opens the connection
 * and stores the transaction; Commit and Rollback clear it and close the connection unless
 * AlwaysOpen is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sybase.Data.AseClient;

namespace Garrevex.DbAccess
{
    /// <summary>
    /// Sybase数据库访问类。
    /// </summary>
    internal class SybaseDbAccess : IDbAccess
    {
        /// <summary>
        /// 参数符。
        /// </summary>
        /// <remarks>
        /// 在Sql语句参数初始化标志。
        /// </remarks>
        public char PreParameter
        {
            // Always '@' for this class; the setter discards any assigned value, so BuildParamName
            // always rewrites names to the '@' form.
            get
            {
                return '@';
            }
            set
            {
                // 不作任何操作。
            }
        }

        //  必须确保的字段。
        private bool _alwaysOpen;
        /// <summary>
        /// Created once in the constructor and used by every call; it is closed after each call
        /// unless a transaction is pending or AlwaysOpen is true.
        /// </summary>
        private AseConnection _connection;
        /// <summary>
        /// Non-null only between BeginTrans and Commit or Rollback; while set, commands are
        /// enlisted in it and the connection is left open.
        /// </summary>
        private AseTransaction _transaction;
        /// <summary>
        /// One command object reused by every string overload and returned by GetCommand, so each
        /// call overwrites the previous text, type and parameters.
        /// </summary>
        private AseCommand _command;

        ///<summary>
        /// 是否保持连接状态（默认false）。
        ///</summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool AlwaysOpen
        {
            get { return _alwaysOpen; }
            set { _alwaysOpen = value; }
        }

        /// <summary>
        /// 获取一个IDbConnection对象。
        /// </summary>
        public IDbConnection Connection
        {
            get { return _connection; }
        }


        // 使用连接字符串初始化。
        public SybaseDbAccess(string connectionString)
        {
            // The command is bound to the connection here, but the execute and fill paths assign
            // the connection again for commands passed in from outside.
            _connection = new AseConnection(connectionString);
            _command = new AseCommand();
            _command.Connection = _connection;

        }

        /// <summary>
        /// 打开数据库连接。
        /// </summary>
        public void Open()
        {
            // Only Closed or Broken states trigger Open, so calling it while the connection is
            // already open does nothing and nested calls are harmless.
            if (_connection.State == System.Data.ConnectionState.Closed ||
                _connection.State == System.Data.ConnectionState.Broken)
            {
                _connection.Open();
            }
        }

        /// <summary>
        /// 开始事务。
        /// </summary>
        /// <remarks>在同一个连接中，一次只能开启一个事物。</remarks>
        public void BeginTrans()
        {
            Open();
            // A second call before Commit or Rollback replaces the stored reference, so only the
            // latest transaction can be committed or rolled back through this object.
            _transaction = _connection.BeginTransaction();
        }

        /// <summary>
        /// 提交事务。
        /// </summary>
        public void Commit()
        {
            if (_transaction != null)
            {
                _transaction.Commit();
                // Clearing the field first makes the following close check, and later calls, treat
                // the object as having no transaction.
                _transaction = null;
                if (!_alwaysOpen)
                    Close();
            }
        }
        /// <summary>
        /// 回滚事务。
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
        /// 关闭数据库连接。
        /// </summary>
        public void Close()
        {
            if (_connection.State != ConnectionState.Closed)
                _connection.Close();
        }

        /// <summary>
        /// 执行无返回结果集的查询。
        /// </summary>
        /// <param name="sql">sql语句。</param>
        /// <returns>受影响的行数。</returns>
        public int ExecuteNonQuery(string sql)
        {
            // The overloads chain from no parameters to CommandType.Text and end in the
            // shared-command overload, so all of them share its reset-and-close behaviour.
            return ExecuteNonQuery(sql, null);
        }

        /// <summary>
        /// 执行无返回结果集的查询。
        /// </summary>
        /// <param name="sql">sql语句。</param>
        /// <param name="paramsArray">参数数组。</param>
        /// <returns>受影响的行数。</returns>
        public int ExecuteNonQuery(string sql, IDataParameter[] paramsArray)
        {
            return ExecuteNonQuery(sql, paramsArray, CommandType.Text);
        }

        /// <summary>
        /// 执行无返回结果集的查询。
        /// </summary>
        /// <param name="sql">sql语句。</param>
        /// <param name="paramsArray">参数数组。</param>
        /// <param name="commandType">CommandType</param>
        /// <returns>受影响的行数。</returns>
        public int ExecuteNonQuery(string sql, IDataParameter[] paramsArray, CommandType commandType)
        {
            _command.CommandType = commandType;
            _command.CommandText = sql;
            // 要先清空.
            _command.Parameters.Clear();
            // A null array means the command runs with no parameters, after the clear above has
            // removed any left from the previous call.
            if (paramsArray != null)
            {
                foreach (IDataParameter param in paramsArray)
                {
                    // 添加其参数。
                    _command.Parameters.Add(param);
                }
            }
            return ExecuteNonQuery(_command);
        }

        /// <summary>
        /// 执行查询并返回受影响的行数。
        /// </summary>
        /// <param name="dbCommand">IDbCommand对象。</param>
        /// <returns>受影响的行数。</returns>
        public int ExecuteNonQuery(IDbCommand dbCommand)
        {
            try
            {

                // Assigning the connection lets commands from GetCommand or from outside run on
                // this object's connection and transaction.
                dbCommand.Connection = _connection;

                // Inside a transaction the connection is already open from BeginTrans, so only the
                // transaction is attached; otherwise the connection is opened on demand.
                if (_transaction != null)
                {
                    dbCommand.Transaction = _transaction;
                }
                else
                {
                    this.Open();
                }
                // 转转参数。
                BuildParamName(dbCommand);
                // 执行。
                int result = dbCommand.ExecuteNonQuery();
                // The close happens before the parameters are cleared; with AlwaysOpen false and
                // no transaction, each call opens and closes the connection once.
                if (_transaction == null && _alwaysOpen == false)
                    this.Close();
                dbCommand.Parameters.Clear();
                return result;
            }
            catch
            {

                // On failure the parameters are cleared and the connection closed under the same
                // rule as on success, then the original exception is rethrown unchanged.
                dbCommand.Parameters.Clear();
                if (_transaction == null && _alwaysOpen == false)
                    this.Close();
                throw;
            }
        }

        /// <summary>
        /// 填充DataTable的。
        /// </summary>
        public DataTable Fill(string sql)
        {
            return Fill(sql, null);
        }

        /// <summary>
        /// 填充DataTable的。
        /// </summary>
        public DataTable Fill(string sql, IDataParameter[] paramsArray)
        {
            return Fill(sql, paramsArray, CommandType.Text);
        }

        /// <summary>
        /// 填充DataTable的。
        /// </summary>
        public DataTable Fill(string sql, IDataParameter[] paramsArray, CommandType commandType)
        {
            try
            {
                _command.CommandText = sql;
                _command.CommandType = commandType;
                _command.Parameters.Clear();
                if (paramsArray != null)
                {
                    foreach (IDataParameter param in paramsArray)
                    {
                        // 添加其参数。
                        _command.Parameters.Add(param);
                    }
                }
                // The inner Fill already clears parameters and closes on failure; this catch only
                // repeats the close under the same condition.
                return Fill(_command);
            }
            catch
            {

                // Closes only when no transaction is active and AlwaysOpen is false, like the
                // other failure paths, so an active transaction keeps its connection.
                if (_transaction == null && _alwaysOpen == false)
                    this.Close();
                throw;
            }
        }

        /// <summary>
        /// 填充DataTable。
        /// </summary>
        public DataTable Fill(IDbCommand dbCommand)
        {
            try
            {
                dbCommand.Connection = _connection;

                if (_transaction != null)
                {
                    dbCommand.Transaction = _transaction;
                }
                else
                {
                    this.Open();
                }
                DataTable dataTable = new DataTable();

                AseDataAdapter dataAdapter = new AseDataAdapter();
                // The adapter needs an AseCommand, so a command from another provider fails this
                // cast, which is then handled by the catch below.
                dataAdapter.SelectCommand = (AseCommand)dbCommand;
                // 参数添加。
                BuildParamName(dbCommand);
                // 执行操作。
                dataAdapter.Fill(dataTable);
                // The rows are already loaded into dataTable, so closing here does not affect the
                // returned data.
                if (_transaction == null && _alwaysOpen == false)
                    this.Close();
                dbCommand.Parameters.Clear();
                return dataTable;
            }
            catch
            {

                dbCommand.Parameters.Clear();
                if (_transaction == null && _alwaysOpen == false)
                    this.Close();
                throw;
            }
        }

        /// <summary>
        /// 填充数据集。
        /// </summary>
        /// <param name="dataSet">数据集。</param>
        /// <param name="sql">sql。</param>
        public int Fill(DataSet dataSet, string sql)
        {
            return Fill(dataSet, sql, null);
        }

        /// <summary>
        /// 填充数据集。
        /// </summary>
        /// <param name="dataSet">数据集。</param>
        /// <param name="sql">sql。</param>
        /// <param name="paramsArray">参数。</param>
        public int Fill(DataSet dataSet, string sql, IDataParameter[] paramsArray)
        {
            return Fill(dataSet, sql, paramsArray, CommandType.Text);
        }


        /// <summary>
        /// Unlike the other fill paths, this one configures the shared command through the adapter
        /// directly, and it does not clear the parameters after running.
        /// </summary>
        public int Fill(DataSet dataSet, string sql, IDataParameter[] paramsArray,
                                       CommandType commandType)
        {
            try
            {
                // 对象创建。
                if (dataSet == null)
                {
                    // A null dataSet is replaced by a new one so the adapter has a target, and the
                    // row count is still returned.
                    dataSet = new DataSet();
                }

                AseDataAdapter dataAdapter = new AseDataAdapter();
                dataAdapter.SelectCommand = _command;
                // Assigned even when null, so a transaction left on the shared command by an
                // earlier call is dropped when no transaction is active.
                dataAdapter.SelectCommand.Transaction = _transaction;
                dataAdapter.SelectCommand.CommandText = sql;
                dataAdapter.SelectCommand.CommandType = commandType;
                dataAdapter.SelectCommand.Parameters.Clear();
                if (paramsArray != null)
                {
                    foreach (IDataParameter param in paramsArray)
                    {
                        // 添加其参数。
                        dataAdapter.SelectCommand.Parameters.Add(param);
                    }
                }
                // 使用差数处理。
                BuildParamName(_command);

                // 执行。
                Open();
                // DbDataAdapter.Fill returns the number of rows added or refreshed in the DataSet,
                // which becomes the method's result.
                int result = dataAdapter.Fill(dataSet);
                if (_transaction == null && _alwaysOpen == false)
                    this.Close();
                return result;
            }
            catch
            {
                if (_transaction == null && _alwaysOpen == false)
                    this.Close();
                throw;
            }
        }

        /// <summary>
        /// 获取一个IDbDataAdapter对象。
        /// </summary>
        /// <returns>返回IDbDataAdapter的对象。</returns>
        public IDbDataAdapter GetDataAdapter()
        {
            return new AseDataAdapter();
        }

        /// <summary>
        /// 获取一个IDbCommand对象。
        /// </summary>
        /// <returns>返回IDbCommand对象。</returns> 
        /// <remarks>获取该对象，可用来执行存储过程等操作。</remarks>
        public IDbCommand GetCommand()
        {
            // Callers get the same instance the string overloads reuse, so setting it up and then
            // calling one of those overloads replaces their settings.
            return this._command;
        }
        /// <summary>
        /// 关闭dbCommand的连接。
        /// </summary>
        /// <param name="dbCommand">IDbCommand对象。</param>
        private void CloseCommandConnection(IDbCommand dbCommand)
        {
            if (dbCommand.Connection != null && dbCommand.Connection.State != ConnectionState.Closed)
            {
                dbCommand.Connection.Close();
            }
        }

        /// <summary>
        /// 创建一个参数。
        /// </summary>
        /// <returns>返回一个对象。</returns>
        public IDbDataParameter CreateParameter()
        {
            return new AseParameter();
        }

        /// <summary>
        /// 建立一个参数。
        /// </summary>
        /// <param name="paramName">名称。</param>
        /// <param name="paramValue">值。</param>
        /// <returns>返回一个参数对象。</returns>
        public IDbDataParameter CreateParameter(string paramName, object paramValue)
        {
            return new AseParameter(paramName, paramValue);
        }

        /// <summary>
        /// 创建一个参数的数组。
        /// </summary>
        /// <param name="length">数组大小。</param>
        /// <returns>返回一个数组。</returns>
        public IDbDataParameter[] CreateParameterArray(int length)
        {
            // A length of zero returns an empty array, and a negative length makes the array
            // allocation throw OverflowException.
            AseParameter[] param = new AseParameter[length];
            for (int i = 0; i < length; i++)
            {
                param[i] = new AseParameter();
            }
            return param;
        }


        /// <summary> 
        /// 释放对象使用的所有资源。 
        /// </summary> 
        public void Dispose()
        {
            // Dispose closes the connection and then disposes the command and the connection.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary> 
        /// 释放此对象使用的按参考计数的资源池或单个资源。 
        /// </summary> 
        /// <param name="disposing"> 
        /// 如果为true, 则释放此对象使用的所有资源。 
        /// 如果为false, 则释放在池中或从中获得此对象使用的资源 
        /// </param> 
        protected void Dispose(bool disposing)
        {
            if (disposing)
            { // Free up clb connections
                Close();
                _command.Dispose();
                _connection.Dispose();
            }
        }

        /// <summary>
        /// parameter variable bound subsitution.
        /// </summary>
        /// <param name="command">IDbCommand</param>
        private void BuildParamName(IDbCommand command)
        {
            // The SQL text is passed through SqlDbAccess.GetSQLString with ':' and PreParameter
            // before the parameter names are rewritten.
            command.CommandText = SqlDbAccess.GetSQLString(command.CommandText, ':', this.PreParameter);
            foreach (AseParameter param in command.Parameters)
            {
                // 如果是以PreParameter变量绑定模式开始.
                if (param.ParameterName[0] == PreParameter)
                {
                    // Once a parameter name already starts with '@', the loop stops, leaving that
                    // parameter and all later ones unchanged.
                    break;
                }
                // 如果是以":"变量绑定模式开始.
                if (param.ParameterName[0] == ':')
                {
                    // 替换掉":"
                    param.ParameterName = "@" + param.ParameterName.Remove(0, 1);
                }
                else
                {
                    // Names are prefixed with '@': ":id" has its colon replaced and becomes "@id",
                    // and a bare "id" also becomes "@id".
                    param.ParameterName = "@" + param.ParameterName;
                }
            }
        }
    }
}
