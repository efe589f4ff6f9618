/*
 * Finds, for one connection and database type, the database or schema the session is in now and
 * the list of all databases or schemas the server offers. The type given to the constructor picks
 * the query in each method. Types this class has no branch for give an empty string for the
 * current name and null for the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Garrevex.Common;
using Garrevex.Data.DDL;
namespace Garrevex.Data.DBInfo
{
	public class DBOrSchemaList
	{
		private DBConnection _connection =null;
		/// <summary>
		/// Picks the branch each public method takes. It is set once and is separate from the
		/// connection's own info, which only the DB2 branch reads.
		/// </summary>
		private TDSN_TYPE _dSN_TYPE;
		public DBOrSchemaList(DBConnection connection,TDSN_TYPE dSN_TYPE)
		{
			_connection = connection;
			_dSN_TYPE = dSN_TYPE;
		}

		#region  获取当前的DBOrSchema
		/// <summary>
		/// 获取当前的DBOrSchema
		/// </summary>
		public string GetCurrentDBOrSchema()
		{
			// Each reader branch closes its reader in a finally block, so the reader is closed
			// even when the value is returned from inside the try.
			IDataReader reader = null;
			string sql;
			OleCSNInfo info;
			switch (_dSN_TYPE)
			{
				case TDSN_TYPE.DSN_ORACLE:
				{
					// The Oracle session user is its default schema, so that user name is
					// returned.
					sql = "select user from dual ";
					reader = _connection.CEO.GetReader(sql);
					try
					{
						if (reader.Read())
						{
							return reader.GetString(0);
						}
					}
					finally
					{
						reader.Close();
					}
					return "";
				}
				case TDSN_TYPE.DSN_DB2:
				{
					// For DB2 the current schema is the connection's user ID, upper-cased and read
					// without a query; a user "abc" gives "ABC".
					info = _connection.GetOleCSNInfo();
					return info.UserID.ToUpper();
				}
				case TDSN_TYPE.DSN_MYSQL:
				{
					sql = "SELECT DATABASE()";
					reader = _connection.CEO.GetReader(sql);
					try
					{
						// No current database gives NULL, which reads as none.
						if (reader.Read() && !reader.IsDBNull(0))
						{
							return reader.GetString(0);
						}
					}
					finally
					{
						reader.Close();
					}
					return "";
				}
				case TDSN_TYPE.DSN_MSSQL:
				{
					sql = "select DB_NAME()";
					reader = _connection.CEO.GetReader(sql);
					try
					{
						if (reader.Read())
						{
							// The name from DB_NAME() goes through the MSSQL naming convention
							// before it is returned, as the names in GetDBList do.
							NameConvention nameConvention = new NameConvention(_dSN_TYPE);
							return nameConvention.GetRealName(reader.GetString(0));
						}
					}
					finally
					{
						reader.Close();
					}
					return "";
				}
			}
			 
			// Reached only by types with no case above.
			return "";
		}
		#endregion
		#region 获取指定数据库连接的DBorSchema List
		/// <summary>
		/// 获取指定数据库连接的DBorSchema List
		/// </summary>
		public TStringList GetDBOrSchemaList()
		{
			// Each lister gives null when its query throws, so callers get null both for an
			// unlisted type and for a failed query; an empty list means the query ran and found no
			// rows.
			if (_dSN_TYPE == TDSN_TYPE.DSN_ORACLE)
			{
				return GetSchemaListInOracle();
			}
			else if (_dSN_TYPE == TDSN_TYPE.DSN_DB2)
			{
				return GetSchemaListInDB2();
			}
			else if ((_dSN_TYPE == TDSN_TYPE.DSN_MSSQL) || (_dSN_TYPE == TDSN_TYPE.DSN_MSSQL))
			{
				return GetDBList();
			}
			else if (_dSN_TYPE == TDSN_TYPE.DSN_MYSQL)
			{
				return GetDBListInMySQL();
			}
			return null;
		}
		#region 获取Mysql所有的DBOrSchema
		/// <summary>
		/// 获取Mysql所有的DBOrSchema
		/// </summary>
		private TStringList GetDBListInMySQL()
		{
			string sql = "show databases";
			try
			{
				DB db = new DB(_connection);
				DataTable table = db.GetDataTable(sql);
				TStringList list = new TStringList();
				foreach (DataRow row in table.Rows)
				{
					list.Add(row[0].ToString());
				}
				return list;
			}
			catch
			{
				return null;
			}
		}
		#endregion
		#region 获取当前数据服务器的数据库列表
		private TStringList GetDBList()
		{
			// Reads the system table in master, so the list covers every database on the server,
			// not only the connected one.
			string sql = "select name from master.dbo.sysdatabases";
			try
			{
				DB db = new DB(_connection);
				DataTable table = db.GetDataTable(sql);
				TStringList list = new TStringList();
				foreach (DataRow row in table.Rows)
				{
					// Always uses the DSN_MSSQL naming convention.
					NameConvention nameConvention = new NameConvention(TDSN_TYPE.DSN_MSSQL);
					list.Add(nameConvention.GetRealName(row[0].ToString()));
				}
				return list;
			}
			catch
			{
				return null;
			}
		}
		#endregion
		#region 获取DB2所有的SCHEMA
		private TStringList GetSchemaListInDB2()
		{
			string sql = "select NAME from SYSIBM.SYSSCHEMATA";
			try
			{
				DB db = new DB(_connection);
				DataTable table = db.GetDataTable(sql);
				TStringList list = new TStringList();
				foreach (DataRow row in table.Rows)
				{
					// Names are trimmed of surrounding spaces before they are stored.
					list.Add(row[0].ToString().Trim());
				}
				return list;
			}
			catch
			{
				return null;
			}
		}
		#endregion
		#region 获取Oracle所有的SCHEMA
		/// <summary>
		/// 获取Oracle所有的SCHEMA
		/// </summary>
		private TStringList GetSchemaListInOracle()
		{
			// The union adds PUBLIC to the user names; since UNION drops duplicates, PUBLIC
			// appears once even if all_users already holds it.
			string sql = "select USERNAME from all_users union select 'PUBLIC' from dual";
			try
			{
				DB  db = new DB(_connection);
				DataTable table = db.GetDataTable(sql);
				TStringList list = new TStringList();
				foreach (DataRow row in table.Rows)
				{
					list.Add(row[0].ToString());
				}
				return list;
			}
			catch
			{
				return null;
			}
		}
		#endregion
		#endregion
	}
}
