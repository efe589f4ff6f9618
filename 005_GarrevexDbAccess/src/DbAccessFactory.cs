/*
 * Maps a DbCatalog value to the matching IDbAccess implementation, built over the given connection
 * string; no connection is opened here.
 */
namespace Garrevex.DbAccess
{
	/// <summary>
	/// Summary description for DbAccessFactory.
	/// </summary>
	public class DbAccessFactory
	{
		/// <summary>
		/// 创建数据库访问对象实例
		/// </summary>
		/// <param name="connectionString">数据库连接字符串</param>
		/// <param name="dbType">数据库类型枚举值</param>
		/// <returns>数据库访问对象实例</returns>
		public static IDbAccess CreateInstance(string connectionString,DbCatalog dbType)
		{
			switch(dbType)
			{
				case DbCatalog.MSSQL:
					return new SqlDbAccess(connectionString);
				case DbCatalog.ORACLE:
					return new OracleDbAccess(connectionString);
				case DbCatalog.OLEDB:
					return new OleDBAccess(connectionString);
				case DbCatalog.ODBC:
					return new ODBCDBAccess(connectionString);
				case DbCatalog.IBMDB2:
					return new DB2DbAccess(connectionString);
				case DbCatalog.SYBASE:
					return new SybaseDbAccess(connectionString);
				case DbCatalog.MySQL:
					return new MySQLDbAccess(connectionString);
				// Any value without a case yields null rather than an exception, so callers must
				// check the result.
				default:
					return null;
			}
		}
	}
}
