/*
 * Lists the names of database objects (tables, views, procedures, functions, packages, synonyms,
 * sequences, clusters and system tables) for the connected database, picking a query for each
 * database kind that Connection.GetOleCSNInfo() reports. GetDBObjectList turns an object type into
 * a method name, looks that method up through the inherited GetMethod and invokes it. Each list
 * method then branches to a helper that reads catalog views, MySQL SHOW output, the ODBC driver or
 * OLE DB schema rowsets. The helpers share _DBOrSchema, which DBOrSchema normalizes; set it before
 * listing, because it scopes the owner, database prefix or MySQL database switch. IsValid states
 * which object types each database kind offers.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.Data.DDL;
using Garrevex.DbAccess;
using System.Security.Cryptography;


namespace Garrevex.Data.DBInfo
{
	public class ObjectList:MethodFactory
	{
		#region 成员变量
		/// <summary>
		/// Read directly by every helper below; only the DBOrSchema setter normalizes it, so assign
		/// through the property.
		/// </summary>
		private string _DBOrSchema;				// 数据库名字
		public string DBOrSchema
		{
			get { return _DBOrSchema; }
			set 
			{
				// Empty and MySQL values are normalized so the helpers can treat "" as "use the
				// connection's current database or owner".
				OleCSNInfo m;
				// On Oracle and DB2 the login user is the owner whose objects are listed, so an
				// empty value becomes UserID; on other kinds it stays empty.
				if (value == "")
				{
					m = Connection.GetOleCSNInfo();
					if (m.DSNType == TDSN_TYPE.DSN_ORACLE || m.DSNType == TDSN_TYPE.DSN_DB2)
						_DBOrSchema = m.UserID;
					else
						_DBOrSchema = "";
				}
				else
				{
					m = Connection.GetOleCSNInfo();
					if (m.DSNType == TDSN_TYPE.DSN_MYSQL)
					{
						// Naming the database MySQL is already on stores "", so the MySQL helpers
						// skip the "use" switch: with the connection on "sales", setting "sales"
						// stores "" and setting "hr" stores "hr".
						if (Connection.Connection.Database == value)
							_DBOrSchema= "";
						else
							_DBOrSchema = value;
					}
					else
						_DBOrSchema = value;
				}
			}
		}
		/// <summary>
		/// Built once from the DSN type at construction; GetRealName is applied to most returned
		/// names.
		/// </summary>
		private NameConvention nameConvention;	// 对象命名对象
		/// <summary>
		/// Used only in the constructor; the list methods call GetOleCSNInfo again each time, and
		/// GetTableListInODBC declares its own local of the same name.
		/// </summary>
		OleCSNInfo info;
		MyResourceManager	res = new MyResourceManager(typeof(ObjectList));
	
		#endregion

		#region 构造函数

		/// <summary>
		/// The naming convention is fixed to the database kind reported when the object is created.
		/// </summary>
		public ObjectList(DBConnection connection) : base(connection)
		{
			info = Connection.GetOleCSNInfo();
			nameConvention = new NameConvention(info.DSNType);
		}

		#endregion

		#region 公有函数

		/// <summary>
		/// 得到数据库对象列表
		/// </summary>
		/// <param name="ot">对象类型</param>
		/// <returns>对象列表</returns>
		public TStringList GetDBObjectList(EnumObjectType ot)
		{
			// The enum name selects the method, so EnumObjectType.View calls GetViewList and
			// EnumObjectType.Package calls GetPackageList; a type with no matching method returns
			// null.
			string methodName = "Get" + ot.ToString() + "List";
			MethodInfo meDBObjList = this.GetMethod(methodName, false);
			if (meDBObjList != null)
			{
				// The target methods take no arguments. An exception thrown inside them reaches
				// the caller wrapped in a TargetInvocationException, as MethodInfo.Invoke does.
				return (TStringList)meDBObjList.Invoke(this, null);
			}
			else
				return null;
		}

		/// <summary>
		/// 检查某种数据库对象是否在该数据库中存在
		/// </summary>
		/// <param name="ot">要检查的数据库对象</param>
		/// <returns>True：对象存在；False：对象不存在</returns>
		public bool IsValid(EnumObjectType ot)
		{
			OleCSNInfo m = Connection.GetOleCSNInfo();
			// Packages and synonyms are handled before the switch so that the catch-all true for
			// MSSQL and Sybase does not cover them; only Oracle has them.
			if (ot == EnumObjectType.Package || ot == EnumObjectType.Synonym)
			{
				if (m.DSNType == TDSN_TYPE.DSN_ORACLE)
					return true;
				return false;
			}

			switch (m.DSNType)
			{
				// MSSQL, Sybase and Oracle accept every remaining type, including SelfFunction.
				case TDSN_TYPE.DSN_MSSQL:
				case TDSN_TYPE.DSN_SYBASE:
				case TDSN_TYPE.DSN_ORACLE:
					return true;
				case TDSN_TYPE.DSN_MSACCESS:
				case TDSN_TYPE.DSN_DB2:
					if(ot == EnumObjectType.Table || ot == EnumObjectType.View || ot == EnumObjectType.Procedure)
						return true;
					return false;
				case TDSN_TYPE.DSN_MYSQL:
					if(ot == EnumObjectType.Table || ot == EnumObjectType.View 
						|| ot == EnumObjectType.Procedure || ot == EnumObjectType.SelfFunction)
						return true;
					return false;
				// Teradata is listed through ODBC with tables only.
				case TDSN_TYPE.DSN_TRANSADATA:
					if(ot == EnumObjectType.Table)
						return true;
					return false;
				default:
					// An unrecognized database kind still gets tables and views when reached over
					// a generic ODBC or OLE DB connection.
					if(m.DBType == DbCatalog.ODBC || m.DBType == DbCatalog.OLEDB)
					{
						if(ot == EnumObjectType.Table || ot == EnumObjectType.View)
							return true;
						return false;
					}
					return false;
			}
		}

		#endregion

		#region 私有函数

		/// <summary>
		/// 转义SQL字符串常量中的单引号
		/// </summary>
		/// <param name="value">字符串值</param>
		/// <returns>转义后的字符串</returns>
		private static string SqlLiteral(string value)
		{
			// Null passes through unchanged. Each single quote is doubled so the value can sit
			// inside a quoted SQL literal: ab'c becomes ab''c.
			if (value == null)
				return value;
			return value.Replace("'", "''");
		}

		/// <summary>
		/// 获得Package列表
		/// </summary>
		/// <returns>Package列表</returns>
		private TStringList GetPackageList()
		{
			return this.GetDBObjectListInOracle("PACKAGE");
		}

		/// <summary>
		/// 获得SelfFunction列表
		/// </summary>
		/// <returns>SelfFunction列表</returns>
		private TStringList GetSelfFunctionList()
		{
			OleCSNInfo m = Connection.GetOleCSNInfo();
			switch (m.DSNType)
			{
				case TDSN_TYPE.DSN_MSSQL:
					return this.GetDBObjectListInMSSQL("FN");
				case TDSN_TYPE.DSN_ORACLE:
					return this.GetDBObjectListInOracle("FUNCTION");
				case TDSN_TYPE.DSN_SYBASE:
					return this.GetDBObjectListInSybase("FN");
				case TDSN_TYPE.DSN_MYSQL:
					return this.GetProcedureListInMySQL("FUNCTION");
				default:
					return null;
			}
		}

		/// <summary>
		/// 依据DB对象的类型来获得DB对象的名字列表
		/// </summary>
		private TStringList GetDBObjectListInOracle(string objectType)
		{
			// Unquoted owners are uppercased to match Oracle's stored upper-case names: scott
			// becomes SCOTT, while a value starting with a double quote is kept as given.
			string userID = _DBOrSchema;
			if (!userID.StartsWith("\""))
				userID = userID.ToUpper();

			string sqlCommand = "";
			if (objectType == "TABLE")
			{
				// NVL turns the null IOT_TYPE of ordinary tables into a space, so those rows pass
				// the <> test instead of dropping out through a null comparison; only IOT overflow
				// segments are excluded.
				sqlCommand = "select p.TABLE_NAME from ALL_TABLES p " + 
					"where p.owner='" + SqlLiteral(userID) + "' " + 
					"and NVL(IOT_TYPE,' ')<>'IOT_OVERFLOW'";
			}
			else
			{
				// objectType is the ALL_OBJECTS type text passed by the callers, such as PACKAGE,
				// FUNCTION, PROCEDURE or VIEW.
				sqlCommand = "select P.Object_Name from ALL_OBJECTS P "
					+ "where P.OBJECT_TYPE = '" + objectType + "' ";
				sqlCommand += " and P.Owner='" + SqlLiteral(userID) + "' ";
			}
			sqlCommand += " order by 1 ";

			// Query errors are not caught here and propagate to the caller.
			DataTable dtDBObject = this.Connection.CEO.GetDataTable(sqlCommand);
			TStringList dbObject = new TStringList();
			foreach (DataRow row in dtDBObject.Rows)
			{
				dbObject.Add(nameConvention.GetRealName(row[0].ToString()));
			}
			return dbObject;
		}

		/// <summary>
		/// 获得Procedure列表
		/// </summary>
		/// <returns>Procedure列表</returns>
		private TStringList GetProcedureList()
		{
			OleCSNInfo m = Connection.GetOleCSNInfo();
			switch (m.DSNType)
			{
				case TDSN_TYPE.DSN_MSSQL:
					return this.GetDBObjectListInMSSQL("P");
				case TDSN_TYPE.DSN_ORACLE:
					return this.GetDBObjectListInOracle("PROCEDURE");
				case TDSN_TYPE.DSN_SYBASE:
					return this.GetDBObjectListInSybase("P");
				case TDSN_TYPE.DSN_DB2:
					return GetProcedureListInDB2();
				case TDSN_TYPE.DSN_MSACCESS:
					return this.GetProcedureListInAccess();
				case TDSN_TYPE.DSN_MYSQL:
					return this.GetProcedureListInMySQL("PROCEDURE");
				default:
					return null;
			}
		}

		/// <summary>
		/// 获得Procedure列表
		/// </summary>
		/// <returns>Procedure列表</returns>
		private TStringList GetProcedureListInDB2()
		{
			// DB2 procedure names come from SYSCAT.SYSPROCEDURES for the schema; unlike the Oracle
			// path, they are not passed through the naming convention.
			string sqlCommand = "select PROCEDURE_NAME "
				+ "FROM SYSCAT.SYSPROCEDURES where PROCEDURE_SCHEM = '"
				+SqlLiteral(this._DBOrSchema)+"' order by 1";
			DataTable dtSP = this.Connection.CEO.GetDataTable(sqlCommand);
			TStringList sps = new TStringList();
			foreach (DataRow row in dtSP.Rows)
			{
				sps.Add(row[0].ToString());
			}
			return sps;
		}

		/// <summary>
		/// 获得Table列表
		/// </summary>
		/// <returns>Table列表</returns>
		public TStringList GetTableList()
		{		
			// The MSSQL and Sybase codes select user tables. Access, Teradata and unknown kinds
			// fall to the default branch, which lists through the ODBC driver or OLE DB. Any other
			// connection type returns null.
			OleCSNInfo m = Connection.GetOleCSNInfo();
			switch (m.DSNType)
			{
				case TDSN_TYPE.DSN_MSSQL:
					return this.GetDBObjectListInMSSQL("U");
				case TDSN_TYPE.DSN_ORACLE:
					return this.GetDBObjectListInOracle("TABLE");
				case TDSN_TYPE.DSN_SYBASE:
					return this.GetDBObjectListInSybase("U");
				case TDSN_TYPE.DSN_DB2:
					return GetTableListInDB2();
				case TDSN_TYPE.DSN_MYSQL:
					return this.GetTableListInMySQL();
				default:
					{
						switch (this.Connection.DBType)
						{
							case DbCatalog.ODBC:
							return this.GetTableListInODBC();
							case DbCatalog.OLEDB:
							return this.GetTableListInOleDB();
						}
					}
					return null;
			}
		}

		/// <summary>
		/// 获得MySQL的Procedure或者Function
		/// </summary>
		/// <param name="objectType">参数</param>
		/// <returns>Procedure或者Function列表</returns>
		private TStringList GetProcedureListInMySQL(string objectType)
		{
			// Holds the database to return to; it stays "" unless a switch happened, and the
			// finally block relies on that.
			string realDB="";
			try
			{
				// information_schema.ROUTINES exists only from MySQL 5, so older servers return
				// null. This check runs before any switch, so the finally block restores nothing.
				int majorVer = this.Connection.Version.GetMajorVersion();
				if (majorVer < 5)
					return null;

				// With a schema set, the current database is remembered and then changed with
				// "use", so the session points at the target schema while the list is read.
				if (this._DBOrSchema != "")
				{
					realDB = this.Connection.Connection.Database;
					this.Connection.CEO.Execute("use " + this._DBOrSchema);
				}
				// The schema filter is the chosen schema or, when none is set, the connection's
				// current database; objectType is PROCEDURE or FUNCTION.
				string sqlCommand = "select ROUTINE_NAME from information_schema.ROUTINES " +
					"where ROUTINE_SCHEMA = '" + SqlLiteral(this._DBOrSchema==""?this.Connection.Connection.Database:this._DBOrSchema) + "'" +
					"\tand ROUTINE_TYPE = '" + objectType + "'";
				IDataReader idrProcedure = this.Connection.CEO.GetReader(sqlCommand);
				TStringList procedures = new TStringList();
				while (idrProcedure.Read())
				{
					procedures.Add(nameConvention.GetRealName(idrProcedure.GetString(0)));
				}
				idrProcedure.Close();
				return procedures;
			}
			finally
			{
				// Runs on success and on exceptions alike, switching back only when a switch was
				// made.
				if (this._DBOrSchema != "" && realDB!="")
					this.Connection.CEO.Execute("use " + realDB);
			}
		}

		/// <summary>
		/// Reads "show full tables", whose second column is the table type, and keeps VIEW and
		/// SYSTEM VIEW rows. Switching and restoring the database works as in
		/// GetProcedureListInMySQL.
		/// </summary>
		private TStringList GetViewListInMySQL()
		{
			string realDB="";
			try
			{
				if (this._DBOrSchema != "")
				{
					realDB = this.Connection.Connection.Database;
					this.Connection.CEO.Execute("use " + this._DBOrSchema);
				}
				DataSet dsTemp = new DataSet();
				try
				{
					this.Connection.CEO.GetAdapter("show full tables", ref dsTemp);
				}
				catch
				{
					// Unlike the table list, there is no fallback to plain "show tables", because
					// that form has no type column to pick views from; a failure returns null.
					return null;
				}
				DataTable dtTemp = dsTemp.Tables[0];
				TStringList tabs = new TStringList();
				foreach (DataRow row in dtTemp.Rows)
				{
					if (row[1].ToString() == "VIEW" || row[1].ToString() == "SYSTEM VIEW")
						tabs.Add(nameConvention.GetRealName(row[0].ToString()));
				}
				return tabs;
			}
			finally
			{
				if (this._DBOrSchema != "" && realDB!="")
					this.Connection.CEO.Execute("use " + realDB);
			}
		}

		private TStringList GetTableListInMySQL()
		{

			string realDB="";
			try
			{
				if (this._DBOrSchema != "")
				{
					realDB = this.Connection.Connection.Database;
					this.Connection.CEO.Execute("use " + this._DBOrSchema);
				}
				// A connection without a database has no tables, and both SHOW forms below fail.
				else if (this.Connection.Connection.Database == "")
					return new TStringList();

				DataSet dsTemp = new DataSet();
				try
				{
					this.Connection.CEO.GetAdapter("show full tables", ref dsTemp);
				}
				catch
				{
					// Older servers reject the FULL form; plain SHOW TABLES returns a single name
					// column.
					this.Connection.CEO.GetAdapter("show tables", ref dsTemp);
				}
				TStringList tabs = new TStringList();
				DataTable dtTemp = dsTemp.Tables[0];
				foreach (DataRow row in dtTemp.Rows)
				{
					// The column count shows which SHOW form filled the DataSet. With two columns,
					// ("orders","BASE TABLE") is kept and ("v_orders","VIEW") is dropped; with one
					// column every row is kept.
					if (dtTemp.Columns.Count == 2)
					{
						if (row[1].ToString() == "BASE TABLE")
							tabs.Add(nameConvention.GetRealName(row[0].ToString()));
					}
					else
						tabs.Add(nameConvention.GetRealName(row[0].ToString()));
				}
				return tabs;
			}
			finally
			{
				if (this._DBOrSchema != "" && realDB!="")
					this.Connection.CEO.Execute("use " + realDB);
			}
		}

		private TStringList GetTableListInDB2()
		{
			// DB2 base tables of the schema come from SYSIBM.TABLES, sorted by name, and are
			// returned without the naming convention.
			string sqlCommand = "select TABLE_NAME "
				+ "FROM SYSIBM.TABLES where TABLE_TYPE = 'BASE TABLE' and TABLE_SCHEMA = '"
				+SqlLiteral(this._DBOrSchema)+"' order by 1";
			DB db = new DB(this.Connection);
			DataTable dtTab = db.GetDataTable(sqlCommand);
			TStringList tabs= new TStringList();
			foreach(DataRow row in dtTab.Rows)
			{
				tabs.Add(row[0].ToString());
			}
			return tabs;
		}

		/// <summary>
		/// 获得Access的存储过程列表
		/// </summary>
		private TStringList GetProcedureListInAccess()
		{
			// Over ODBC the driver lists the procedures; any other connection is read through the
			// OLE DB Procedures schema rowset.
			if (this.Connection.Connection is OdbcConnection)
			{
				ODBCDriver ods = new ODBCDriver();
				TStringList procedures = ods.GetDBObject(this.Connection.CSN, "Procedure");
				for (int i = 0; i < procedures.Count; i++)
				{
					procedures[i] = nameConvention.GetRealName(procedures[i]);
				}
				return procedures;
			}
			else
				return GetDbObjectListInOleDB(EnumObjectType.Procedure, false);
		}

		/// <summary>
		/// 获得表的列表
		/// </summary>
		private TStringList GetTableListInODBC()
		{
			ODBCDriver ods = new ODBCDriver();
			// The DSN type comes from a fresh OleCSNInfo built from Connection.OleCSN rather than
			// from the field.
			OleCSNInfo info = new OleCSNInfo(this.Connection.OleCSN);

			TStringList tabs;

			switch (info.DSNType)
			{
				case TDSN_TYPE.DSN_TRANSADATA:
					// Teradata names are wrapped in double quotes instead of going through the
					// naming convention, so orders becomes "orders".
					tabs = ods.GetDBObject(this.Connection.CSN, "None");
					for (int i = 0; i < tabs.Count; i++)
					{
						tabs[i] = "\"" + tabs[i] + "\"";
					}
					break;
				default:
					tabs = ods.GetDBObject(this.Connection.CSN, "Table");
					// For Access the driver's synonym entries are appended to the table list
					// before names are converted.
					if (info.DSNType == TDSN_TYPE.DSN_MSACCESS)
					{
						TStringList temp = ods.GetDBObject(this.Connection.CSN, "Synonym");
						tabs.AddRange(temp);
					}
					for (int i = 0; i < tabs.Count; i++)
					{
						tabs[i] = nameConvention.GetRealName(tabs[i]);
					}
					break;
			}
			return tabs;
		}

		/// <summary>
		/// 通过数据源获得表列表
		/// </summary>
		/// <returns>表列表</returns>
		private TStringList GetTableListInOleDB()
		{
			TStringList result = this.GetDbObjectListInOleDB(EnumObjectType.Table,false);
			return result;
		}

		/// <summary>
		/// 通过数据源获得对象列表
		/// </summary>
		/// <param name="systemObject">是否为系统对象</param>
		/// <returns>表列表</returns>
		private TStringList GetDbObjectListInOleDB(EnumObjectType ot, bool systemObject)
		{
			string dbObjectType = null;
			// The Tables rowset is the default; the View and Procedure branches replace it.
			Guid dbSchemaType = OleDbSchemaGuid.Tables;
			
			if (ot == EnumObjectType.Table)
			{
				dbObjectType = "TABLE";
				// Requesting system objects changes the type filter to SYSTEM TABLE.
				if (systemObject)
					dbObjectType = "SYSTEM " + dbObjectType;
			}
			else if (ot == EnumObjectType.View)
			{
				OleDbConnection m = (OleDbConnection)Connection.Connection;
				// Jet providers report views as rows of the Tables rowset with type View; other
				// providers are asked for the Views rowset with no type filter.
				if (m.Provider.StartsWith("Microsoft.Jet.OLEDB."))
				{
					dbSchemaType = OleDbSchemaGuid.Tables; 
					dbObjectType = "View";
				}
				else
				{
					dbSchemaType = OleDbSchemaGuid.Views; 
					dbObjectType = null;
				}
			}
			else if (ot == EnumObjectType.Procedure)
			{
				dbSchemaType = OleDbSchemaGuid.Procedures; 
				dbObjectType = null;
			}
			else if (ot == EnumObjectType.Synonym)
			{
				dbObjectType = "SYNONYM";
			}
			else
				return null;

			DataTable rs = null;
			
			try
			{
				// The restrictions are catalog, schema, name and type; only the fourth is set, and
				// null leaves it unfiltered. Any provider error returns null.
				rs = ((OleDbConnection)Connection.Connection).GetOleDbSchemaTable(dbSchemaType, new object[] {null, null, null, dbObjectType});
			}
			catch
			{
				return null;
			}
			TStringList tables = new TStringList();
			foreach(DataRow rsRow in rs.Rows)
			{
				string tName = "";
				// Column 1 is the schema and column 2 the object name in the Tables, Views and
				// Procedures rowsets. A schema is prefixed when present: dbo with Orders gives
				// dbo.Orders, and only the name part is converted.
				if (rsRow[1] != System.DBNull.Value)
					tName = rsRow[1].ToString() + ".";

				tName += nameConvention.GetRealName(rsRow[2].ToString());
				tables.Add(tName);
			}

			return tables;
		}

		/// <summary>
		/// 获得视图列表
		/// </summary>
		/// <returns>视图列表</returns>
		public TStringList GetViewList()
		{
			// The MSSQL and Sybase code V selects views; other kinds follow the same fallback
			// chain as GetTableList.
			OleCSNInfo m = Connection.GetOleCSNInfo();
			switch (m.DSNType)
			{
				case TDSN_TYPE.DSN_MSSQL:
					return this.GetDBObjectListInMSSQL("V");
				case TDSN_TYPE.DSN_ORACLE:
					return this.GetDBObjectListInOracle("VIEW");
				case TDSN_TYPE.DSN_SYBASE:
					return this.GetDBObjectListInSybase("V");
				case TDSN_TYPE.DSN_DB2:
					return GetViewListInDB2();
				case TDSN_TYPE.DSN_MYSQL:
					return GetViewListInMySQL();
				default:
				{
					switch (this.Connection.DBType)
					{
						case DbCatalog.ODBC:
							return GetViewListInODBC();
						case DbCatalog.OLEDB:
							return GetViewListInOleDB();
					}
				}
					return null;
			}
		}

		private TStringList GetViewListInDB2()
		{
			// DB2 view names of the schema are read from SYSIBM.VIEWS without the naming
			// convention.
			string sqlCommand = "select TABLE_NAME "
				+ "FROM SYSIBM.VIEWS where TABLE_SCHEMA = '"+SqlLiteral(this._DBOrSchema)+"' order by 1";
			DB db = new DB(this.Connection);
			DataTable dtTab = db.GetDataTable(sqlCommand);
			TStringList tabs= new TStringList();
			foreach(DataRow row in dtTab.Rows)
			{
				tabs.Add(row[0].ToString());
			}
			return tabs;
		}

		/// <summary>
		/// 获得系统表列表
		/// </summary>
		/// <returns>系统表列表</returns>
		public TStringList GetSystemTable()
		{
			// The S code selects system tables on MSSQL and Sybase; other OLE DB connections use
			// schema rowsets, and everything else returns null.
			OleCSNInfo m = Connection.GetOleCSNInfo();
			switch (m.DSNType)
			{
				case TDSN_TYPE.DSN_MSSQL:
					return this.GetDBObjectListInMSSQL("S");
				case TDSN_TYPE.DSN_SYBASE:
					return this.GetDBObjectListInSybase("S");
				default:
				{
					if (this.Connection.Connection is OleDbConnection)
						return this.GetSystemTableInOleDB();
					else
						return null;
				}
			}
		}

		/// <summary>
		/// 通过数据源获得表列表
		/// </summary>
		/// <returns>表列表</returns>
		private TStringList GetSystemTableInOleDB()
		{
			// Fetches the TABLE list and the SYSTEM TABLE list and removes every name of the first
			// from the second.
			TStringList tables = this.GetDbObjectListInOleDB(EnumObjectType.Table, false);
			TStringList sysTables = this.GetDbObjectListInOleDB(EnumObjectType.Table, true);

			for (int i = 0; i < tables.Count; i++)
			{
				sysTables.Remove(tables[i]);
			}
			return sysTables;
		}

		/// <summary>
		/// 依据DB对象的类型来获得DB对象的名字列表
		/// </summary>
		private TStringList GetDBObjectListInSybase(string objectType)
		{
			string dbName;
			// A schema turns the catalog tables into another database's copies: pubs gives
			// pubs.dbo.sysobjects and pubs.dbo.sysusers.
			if (this._DBOrSchema == "")
				dbName = "";
			else
				dbName = this._DBOrSchema + ".dbo.";
			string sqlCommand = "select sysusers.name,user_name() username,sysobjects.name from " + dbName
				+ "sysobjects sysobjects," + dbName
				+ "sysusers sysusers where sysobjects.uid=sysusers.uid        and sysobjects.type = '" + objectType + "' /*and sysobjects.status>0*/ ";
			sqlCommand += " order by 1,3 ";

			DB db = new DB(this.Connection);
			DataTable dtDBObject = db.GetDataTable(sqlCommand);
			TStringList dbObject = new TStringList();
			foreach (DataRow row in dtDBObject.Rows)
			{
				// The owner name is trimmed and compared with the session user; matching owners
				// give a bare name, others a qualified one, such as owner guest with object t1
				// giving guest.t1.
				if (row[0].ToString().Trim() == row[1].ToString())
					dbObject.Add( nameConvention.GetRealName(row[2].ToString()));
				else
					dbObject.Add(row[0].ToString()+"."+nameConvention.GetRealName(row[2].ToString()));
			}
			return dbObject;
		}

		/// <summary>
		/// 依据DB对象的类型来获得DB对象的名字列表
		/// </summary>
		private TStringList GetDBObjectListInMSSQL(string objectType)
		{
			string dbName;
			if (this._DBOrSchema == "")
				dbName = "";
			else
				dbName = nameConvention.GetRealName(this._DBOrSchema) + ".dbo.";

			// The CASE makes the owner column '' for the session user's objects and "owner."
			// otherwise, so concatenating the two columns gives a bare or qualified name.
			string sqlCommand = "select (case sysusers.name when user_name()  then '' else sysusers.name +'.' end) [UName],sysobjects.name TName from " + dbName
				+ "sysobjects sysobjects," + dbName
				+ "sysusers sysusers where sysobjects.uid=sysusers.uid        and sysobjects.xtype = '" + objectType + "' /*and sysobjects.status>0*/ ";
			sqlCommand += " order by 1,2 ";

			DB db = new DB(this.Connection);
			try
			{
				DataTable dtDBObject = db.GetDataTable(sqlCommand);
				TStringList dbObject = new TStringList();
				foreach (DataRow row in dtDBObject.Rows)
				{
					dbObject.Add(row[0].ToString().Trim() + nameConvention.GetRealName(row[1].ToString()));
				}
				return dbObject;
			}
			catch (Exception)
			{
				// Any query failure returns null, whereas the Sybase helper lets exceptions
				// propagate.
				return null;
			}
		}

		/// <summary>
		/// 获得视图列表
		/// </summary>
		/// <returns>视图列表</returns>
		private TStringList GetViewListInOleDB()
		{
			return this.GetDbObjectListInOleDB(EnumObjectType.View, false);
		}

		/// <summary>
		/// 获得视图列表
		/// </summary>
		/// <returns>视图列表</returns>
		private TStringList GetViewListInODBC()
		{
			ODBCDriver ods = new ODBCDriver();
			// The ODBC driver supplies the view names, and each one is converted in place.
			TStringList views = ods.GetDBObject(this.Connection.CSN, "View");
			for (int i = 0; i < views.Count; i++)
			{
				views[i] = nameConvention.GetRealName(views[i]);
			}
			return views;
		}

		/// <summary>
		/// sinonym列表
		/// </summary>
		/// <returns>sinonym列表</returns>
		public TStringList GetSynonymList()
		{
			// Owner normalization matches GetDBObjectListInOracle: unquoted values are uppercased.
			string userID = _DBOrSchema;
			if (!userID.StartsWith("\""))
				userID = userID.ToUpper();

			// Only synonyms pointing at a table or view are kept, through the union of the two
			// joins. Names already in upper case are returned bare and mixed-case ones are quoted,
			// so EMP stays EMP and Emp becomes "Emp".
			string sqlCommand = "select decode(OWNER,'" + SqlLiteral(userID) + "',decode(upper(SYNONYM_NAME),SYNONYM_NAME,SYNONYM_NAME,'\"'||SYNONYM_NAME||'\"')," +
				"'PUBLIC',decode(upper(SYNONYM_NAME),SYNONYM_NAME,SYNONYM_NAME,'\"'||SYNONYM_NAME||'\"'),OWNER||'.'||decode(upper(SYNONYM_NAME),SYNONYM_NAME,SYNONYM_NAME,'\"'||SYNONYM_NAME||'\"')) TName " +
				"\t\t,decode(OWNER,'" + SqlLiteral(userID) + "',0,'PUBLIC',0,1) Flag " +
				"from (select all_synonyms.* " +
				"from all_synonyms,all_tables " +
				"where all_synonyms.TABLE_OWNER=all_tables.OWNER " +
				"       and all_synonyms.TABLE_NAME=all_tables.TABLE_NAME " +
				"union " +
				"select all_synonyms.* " +
				"from all_synonyms,all_views " +
				"where all_synonyms.TABLE_OWNER=all_views.OWNER " +
				"       and all_synonyms.TABLE_NAME=all_views.VIEW_NAME) ";
			// Only the selected owner's synonyms are returned, so every row takes the first decode
			// branch and Flag 0; the result is therefore sorted by name.
			sqlCommand += " where Owner in (/*'PUBLIC',*/" + "'" + SqlLiteral(userID) + "'" + ")";
			sqlCommand += " order by 2,1 ";

			DB db = new DB(this.Connection);
			DataTable dtSyno = db.GetDataTable(sqlCommand);
			TStringList synos = new TStringList();
			foreach (DataRow synoRow in dtSyno.Rows)
			{
				synos.Add(synoRow[0].ToString());
			}

			return synos;
		}

		/// <summary>
		/// 获得固定表列表
		/// </summary>
		/// <returns>视图列表</returns>
		public TStringList GetFixedTabList()
		{
			// Reads Oracle's fixed views from V$Fixed_Table, sorted by first character descending
			// and then by name; a failed query returns null.
			string sqlCommand = "select NAME from V$Fixed_Table where TYPE='VIEW' order by substr(NAME,1,1) desc,Name ";

			DB db = new DB(this.Connection);
			DataTable dt;
			try
			{
				dt = db.GetDataTable(sqlCommand);
			}
			catch 
			{
				return null;
			}
			TStringList tabs = new TStringList();
			foreach (DataRow row in dt.Rows)
			{
				tabs.Add(row[0].ToString());
			}
			return tabs;
		}

		/// <summary>
		/// 获得Cluster列表
		/// </summary>
		/// <returns>Cluster列表</returns>
		public TStringList GetClusterList()
		{
			// Unlike the table and synonym lists, _DBOrSchema is not uppercased here, so the owner
			// must be supplied as Oracle stores it.
			string sqlCommand = "select CLUSTER_NAME from ALL_CLUSTERS WHERE OWNER = '" + SqlLiteral(_DBOrSchema) + "' ";

			DB db = new DB(this.Connection);
			DataTable dt;
			try
			{
				dt = db.GetDataTable(sqlCommand);
			}
			catch
			{
				return null;
			}
			TStringList tabs = new TStringList();
			foreach (DataRow row in dt.Rows)
			{
				tabs.Add(row[0].ToString());
			}
			return tabs;
		}

		/// <summary>
		/// 获得Sequence列表
		/// </summary>
		/// <returns>Sequence列表</returns>
		public TStringList GetSequenceList()
		{
			// Sequences are matched on SEQUENCE_OWNER with the raw schema value; a failed query
			// returns null.
			string sqlCommand = "select SEQUENCE_NAME from ALL_SEQUENCES WHERE SEQUENCE_OWNER = '" + SqlLiteral(_DBOrSchema) + "'  ";

			DB db = new DB(this.Connection);
			DataTable dt;
			try
			{
				dt = db.GetDataTable(sqlCommand);
			}
			catch
			{
				return null;
			}
			TStringList tabs = new TStringList();
			foreach (DataRow row in dt.Rows)
			{
				tabs.Add(row[0].ToString());
			}
			return tabs;
		}

		#endregion
	}
}
