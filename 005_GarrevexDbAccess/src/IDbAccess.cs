using System;
using System.Data;
namespace Garrevex.DbAccess
{
    /// <summary>
    /// 数据库类型枚举。
    /// </summary>
    public enum DbCatalog
    {
        /// <summary>
        /// Values are explicit so they stay stable if entries are reordered or stored outside the
        /// program.
        /// </summary>
        None = 0,
        MSSQL = 1,
        ORACLE = 2,
        /// <summary>
        /// The product served by SybaseDbAccess.
        /// </summary>
        SYBASE = 3,
        MySQL = 4,
        IBMDB2 = 5,
        OLEDB = 6,
        ODBC = 7,
    }

    /// <summary>
    /// 数据库访问接口。
    /// </summary>
    public interface IDbAccess : IDisposable
    {
        /// <summary>
        /// 打开数据库连接。
        /// </summary>
        void Open();

        /// <summary>
        /// 开始事务。
        /// </summary>
        /// <remarks>在同一个连接中，一次只能开启一个事物。</remarks>
        void BeginTrans();

        /// <summary>
        /// 提交事务。
        /// </summary>
        void Commit();

        /// <summary>
        /// 回滚事务。
        /// </summary>
        void Rollback();

        /// <summary>
        /// 关闭数据库连接。
        /// </summary>
        void Close();

        /// <summary>
        /// 获取一个IDbConnection对象。
        /// </summary>
        IDbConnection Connection { get; }

        /// <summary>
        /// 执行无返回结果集的查询。
        /// </summary>
        /// <param name="sql">sql语句。</param>
        /// <returns>受影响的行数。</returns>
        int ExecuteNonQuery(string sql);

        /// <summary>
        /// 执行无返回结果集的查询。
        /// </summary>
        /// <param name="sql">sql语句。</param>
        /// <param name="paramsArray">参数数组。</param>
        /// <returns>受影响的行数。</returns>
        int ExecuteNonQuery(string sql, IDataParameter[] paramsArray);

        /// <summary>
        /// 执行无返回结果集的查询。
        /// </summary>
        /// <param name="sql">sql语句。</param>
        /// <param name="paramsArray">参数数组。</param>
        /// <param name="commandType">CommandType</param>
        /// <returns>受影响的行数。</returns>
        int ExecuteNonQuery(string sql, IDataParameter[] paramsArray, CommandType commandType);

        /// <summary>
        /// 执行查询并返回受影响的行数。
        /// </summary>
        /// <param name="dbCommand">IDbCommand对象。</param>
        /// <returns>受影响的行数。</returns>
        int ExecuteNonQuery(IDbCommand dbCommand);

        /// <summary>
        /// 填充DataTable。
        /// </summary>
        /// <param name="dbCommand">IDbCommand对象。</param>
        DataTable Fill(IDbCommand dbCommand);

        /// <summary>
        /// 填充DataTable的。
        /// </summary>
        DataTable Fill(string sql);

        /// <summary>
        /// 填充DataTable的。
        /// </summary>
        DataTable Fill(string sql, IDataParameter[] paramsArray);

        /// <summary>
        /// 填充DataTable的。
        /// </summary>
        DataTable Fill(string sql, IDataParameter[] paramsArray, CommandType commandType);

        /// <summary>
        /// 填充数据集。
        /// </summary>
        /// <param name="dataSet">数据集。</param>
        /// <param name="sql">sql。</param>
        int Fill(DataSet dataSet, string sql);

        /// <summary>
        /// 填充数据集。
        /// </summary>
        /// <param name="dataSet">数据集。</param>
        /// <param name="sql">sql。</param>
        /// <param name="paramsArray">参数。</param>
        int Fill(DataSet dataSet, string sql, IDataParameter[] paramsArray);

        /// <summary>
        /// Same as the three-argument overload, but lets the caller choose CommandType, for example
        /// StoredProcedure; the return value is the number of rows filled.
        /// </summary>
        int Fill(DataSet dataSet, string sql, IDataParameter[] paramsArray, CommandType commandType);

        /// <summary>
        /// 获取一个IDbDataAdapter对象。
        /// </summary>
        /// <returns>返回IDbDataAdapter的对象。</returns>
        IDbDataAdapter GetDataAdapter();

        /// <summary>
        /// 获取一个IDbCommand对象。
        /// </summary>
        /// <returns>返回IDbCommand对象。</returns> 
        /// <remarks>获取该对象，可用来执行存储过程等操作。</remarks>
        IDbCommand GetCommand();

        /// <summary>
        /// 创建一个参数。
        /// </summary>
        /// <returns>返回一个对象。</returns>
        IDbDataParameter CreateParameter();

        /// <summary>
        /// 建立一个参数。
        /// </summary>
        /// <param name="paramName">名称。</param>
        /// <param name="paramValue">值。</param>
        /// <returns>返回一个参数对象。</returns>
        IDbDataParameter CreateParameter(string paramName, object paramValue);

        /// <summary>
        /// 创建一个参数的数组。
        /// </summary>
        /// <param name="length">数组大小。</param>
        /// <returns>返回一个数组。</returns>
        IDbDataParameter[] CreateParameterArray(int length);

        /// <summary>
        /// 参数符。
        /// </summary>
        /// <remarks>
        /// 在Sql语句参数初始化标志。
        /// </remarks>
        char PreParameter { get; set; }

        ///<summary>
        /// 是否保持连接状态（默认false）。
        ///</summary>
        bool AlwaysOpen { get; set; }

    }

}
