/*
 * Reads Oracle role and tablespace names into TStringList objects through the connection's CEO
 * query helper.
 */
using System.Data;

using Garrevex.Common;

namespace Garrevex.Data.DBInfo
{
	/// <summary>
	/// Summary description for OraRole.
	/// </summary>
	public class OraRole
	{
		private DBConnection _conn;

		public OraRole( DBConnection conn )
		{
			_conn = conn;
		}

		/// <summary>
		/// Lists every role from DBA_ROLES; if the query or the reading fails, a fixed set of
		/// fifteen role names is added instead, so the caller still gets a non-empty list.
		/// </summary>
		public TStringList GetAllRoles()
		{
			TStringList list = new TStringList();

			string sql = "Select Role from DBA_ROLES";

			try
			{
				DataTable reader =_conn.CEO.GetDataTable(sql); 

				foreach (DataRow row in reader.Rows)
				{
					list.Add(row[0].ToString());
				}
			}
			catch
			{
                list.Add("CONNECT");
                list.Add("DBA");
                list.Add("DELETE_CATALOG_ROLE");
                list.Add("EXECUTE_CATALOG_ROLE");
                list.Add("EXP_FULL_DATABASE");
                list.Add("GATHER_SYSTEM_STATISTICS");
                list.Add("IMP_FULL_DATABASE");
                list.Add("JAVA_ADMIN");
                list.Add("JAVA_DEPLOY");
                list.Add("OEM_MONITOR");
                list.Add("OLAP_DBA");
                list.Add("OLAP_USER");
                list.Add("RECOVERY_CATALOG_OWNER");
                list.Add("RESOURCE");
                list.Add("SELECT_CATALOG_ROLE");
			}


			return list;
		}
	}

	public class OraTablespace
	{
		private DBConnection _conn;

		public OraTablespace( DBConnection conn )
		{
			_conn = conn;
		}

		/// <summary>
		/// Lists tablespace names from User_Tablespaces, filtered by CONTENTS only when the
		/// argument is exactly PERMANENT, UNDO or TEMPORARY; any other value, null included, lists
		/// them all. Query errors are swallowed, which leaves whatever rows were read so far,
		/// possibly none.
		/// </summary>
		public TStringList GetAllTablespaces(string _TSCatalog)
		{
			TStringList list = new TStringList();

			string sql = "Select TABLESPACE_NAME from User_Tablespaces";
			if ( _TSCatalog == "PERMANENT" || _TSCatalog == "UNDO" || _TSCatalog == "TEMPORARY")
			{
				sql = sql + " where CONTENTS = '" + _TSCatalog +"'" ;
			}

			try
			{
				DataTable reader =_conn.CEO.GetDataTable(sql); 

				foreach (DataRow row in reader.Rows)
				{
					list.Add(row[0].ToString());
				}
			}
			catch
			{
			}


			return list;
		}
	}



}
