/*
 * Splits a possibly qualified object name into database, owner and bare name according to the
 * connection's dialect, fills in the current database and user when those parts are absent, and
 * works out what kind of object the name denotes. BuildSchemaInfo drives the whole sequence: it
 * records the name, connection and kind, reads the dialect from the connection, splits the name,
 * and resolves the non-empty database and owner by querying the server. Only when the kind passed
 * in is None does it look the object up in sysobjects or ALL_OBJECTS. Callers such as Parameter
 * then read the results through the read-only properties.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.Odbc;
using Garrevex.Common.Resource;
using Microsoft.Win32;
using Garrevex.Common;

namespace Garrevex.Data.DDL
{	
	/// <summary>
	/// 对象的Schema信息
	/// </summary>
	public class ObjectSchema
	{
		/// <summary>
		/// Created in BuildSchemaInfo; the lookup methods read their "object not found" message
		/// from it, so they must not run before BuildSchemaInfo.
		/// </summary>
		private MyResourceManager res;
		private string _db;
		public string DB { get{return _db;} }
		private string _dbNotEmpty;
		/// <summary>
		/// Returns _db as parsed when it is not blank. Otherwise it asks the server for the current
		/// database: DB_NAME() for MSSQL/Sybase, mapped through NameConvention.GetRealName, or
		/// database() for MySQL. Oracle and other dialects get an empty string. Connection and
		/// _dSN_Type must already be set.
		/// </summary>
		private string GetDBNotEmpty()
		{
			if(this._db.Trim() != "")
				return this._db;
			if(_dSN_Type == TDSN_TYPE.DSN_MSSQL || _dSN_Type == TDSN_TYPE.DSN_SYBASE)
			{
				string sql = "select DB_NAME()";
				NameConvention convention = new NameConvention(_dSN_Type);
				return convention.GetRealName(Connection.CEO.GetValue(sql).ToString());
			}
			else if(_dSN_Type == TDSN_TYPE.DSN_MYSQL)
			{
				string sql = "select database() ";
				return Connection.CEO.GetValue(sql).ToString();
			}
			return "";
		}
		/// <summary>
		/// Filled once by BuildSchemaInfo and not recomputed if Connection is changed later.
		/// </summary>
		public string DBNotEmply {get{return _dbNotEmpty;}}
		private string _ownerNotEmpty;
		/// <summary>
		/// Same pattern for the owner: the parsed owner if not blank, else user_name() on
		/// MSSQL/Sybase or user from dual on Oracle. MySQL and other dialects give an empty string.
		/// </summary>
		private string GetOwnerNotEmpty()
		{
			if(this._owner.Trim() != "")
				return _owner;
			if(_dSN_Type == TDSN_TYPE.DSN_MSSQL || _dSN_Type == TDSN_TYPE.DSN_SYBASE)
			{
				string sql = "select user_name()";
				return Connection.CEO.GetValue(sql).ToString();
			}				
			else if(_dSN_Type == TDSN_TYPE.DSN_ORACLE)
			{
				string sql = "select user from dual";
				return Connection.CEO.GetValue(sql).ToString();
			}	
			return "";
		}
		public string OwnerNotEmpty {get{return _ownerNotEmpty;}}
		private string _owner;
		public string Owner { get{ return _owner;}}
		private string _realObejctName;
		public string RealObjectName{get{return _realObejctName;}}
		private TDSN_TYPE _dSN_Type;
		public TDSN_TYPE DSN_TYPE{get{return _dSN_Type;}}
		
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public ObjectSchema()
		{
		}

		/// <summary>
		/// 根据名称创建
		/// </summary>
		/// <param name="objectName"></param>
		/// <param name="connection"></param>
		/// <param name="objectType"></param>
		public void BuildSchemaInfo(string objectName, DBConnection connection,EnumObjectType objectType)
		{
			res = new MyResourceManager(typeof(ObjectSchema));
			this._objectName = objectName;
			this._connection = connection;
			this._objectType = objectType;
			// Order matters here: the name and connection must be stored and the dialect read
			// before the split, and _db and _owner must be parsed before the NotEmpty values are
			// resolved, because those query the server only when the parsed part is blank.
			OleCSNInfo info = Connection.GetOleCSNInfo();
			_dSN_Type = info.DSNType;
			GetOwnerAndRealObjectName(out _db,out this._owner,out this._realObejctName,this._objectName,this._dSN_Type);
			_dbNotEmpty = GetDBNotEmpty();
			_ownerNotEmpty = GetOwnerNotEmpty();
			// A kind other than None is kept as given and no catalog lookup is made.
			if(_objectType == EnumObjectType.None)
				_objectType = GetObjectType();
			
		}
		private EnumObjectType _objectType;
		public EnumObjectType ObjectType
		{
			get{return _objectType;}
			set{_objectType=value;}
		}
		/// <summary>
		/// MySQL and any dialect not listed fall through to Table without querying.
		/// </summary>
		private EnumObjectType GetObjectType()
		{
			switch(_dSN_Type)
			{
				case TDSN_TYPE.DSN_MSSQL:
					return GetObjectTypeInMsSQL();
				case TDSN_TYPE.DSN_SYBASE:
					return GetObjectTypeInSybase();
				case TDSN_TYPE.DSN_ORACLE:
					return GetObjectTypeInOracle();
			}
			return EnumObjectType.Table;
		}
		/// <summary>
		/// 转义SQL字符串常量中的单引号
		/// </summary>
		internal static string EscapeLiteral(string value)
		{
			if(value == null)
				return null;
			// Doubles every single quote so the value can sit inside '...' in SQL text, e.g.
			// O'Neil becomes O''Neil; null is returned as null.
			return value.Replace("'","''");
		}
		/// <summary>
		/// 以方括号界定标识符
		/// </summary>
		private static string QuoteIdentifier(string name)
		{
			// Strips one pair of enclosing [ ] or double quotes and undoes their doubling, then
			// re-brackets with ] doubled. Names quoted either way therefore end up in one form:
			// "x" gives [x], [a]]b] gives [a]]b], and a plain a]b also gives [a]]b].
			string n = name.Trim();
			if(n.Length >= 2 && n.StartsWith("[") && n.EndsWith("]"))
				n = n.Substring(1,n.Length-2).Replace("]]","]");
			else if(n.Length >= 2 && n.StartsWith("\"") && n.EndsWith("\""))
				n = n.Substring(1,n.Length-2).Replace("\"\"","\"");
			return "["+n.Replace("]","]]")+"]";
		}
		private EnumObjectType GetObjectTypeInMsSQL()
		{
			string sql ;
			// ObjectName is passed whole to object_id, so any owner or database parts it carries
			// are resolved by the server. When a database part was parsed, that database's
			// sysobjects is read instead of the current one.
			if(_db !="")
				sql = "select o.xtype from "+QuoteIdentifier(DBNotEmply)+".dbo.sysobjects o where o.id=object_id('"+EscapeLiteral(ObjectName)+"') ";
			else
				sql = "select o.xtype from sysobjects o where o.id=object_id('"+EscapeLiteral(ObjectName)+"') ";
			DB dbobj = new DB(Connection);
			IDataReader reader = dbobj.GetReader(sql);
			try
			{
				if(reader.Read())
				{
					// xtype is a fixed-width code, so a value such as "U " is trimmed before
					// mapping.
					string _objectTypeName =reader.GetString(0).Trim() ;
					_objectTypeName = _objectTypeName.Trim();
					EnumObjectType type = ObjectSchema.GetObjectTypeByName(_objectTypeName,TDSN_TYPE.DSN_MSSQL);
					// A code with no mapping is rejected here rather than returned as None.
					if(type == EnumObjectType.None)
					{
						throw new Exception("Can't get ddl for a "+_objectTypeName);
					}
					return type;
				}
				else
				{
					// No row means object_id gave null, so the object is not visible from this
					// connection.
					throw new  Exception( res.GetString("GetObjctType.M1"));
				}										
			}
			finally
			{
				// Closes the reader on every path, including the throws above.
				reader.Close();
			}
		}
		private EnumObjectType GetObjectTypeInSybase()
		{
			string sql ;
			// Reads the type column and qualifies with _db directly; otherwise the flow matches
			// the MSSQL lookup.
			if(_db !="")
				sql = "select o.type from "+QuoteIdentifier(_db)+".dbo.sysobjects o where o.id=object_id('"+EscapeLiteral(ObjectName)+"') ";
			else
				sql = "select o.type from sysobjects o where o.id=object_id('"+EscapeLiteral(ObjectName)+"') ";
			DB dbobj = new DB(Connection);
			IDataReader reader = dbobj.GetReader(sql);
			try
			{
				if(reader.Read())
				{
					string _objectTypeName =reader.GetString(0) ;
					_objectTypeName = _objectTypeName.Trim();
					EnumObjectType type = ObjectSchema.GetObjectTypeByName(_objectTypeName,TDSN_TYPE.DSN_SYBASE);
					if(type == EnumObjectType.None)
					{
						throw new Exception("Can't get ddl for a "+_objectTypeName);
					}
					return type;
				}
				else
				{
					throw new  Exception( res.GetString("GetObjctType.M1"));
				}										
			}
			finally
			{
				reader.Close();
			}
		}
		/// <summary>
		/// Dispatches on dialect; MySQL and any other dialect throw instead of returning None.
		/// </summary>
		public static EnumObjectType GetObjectTypeByName(string objectTypeName,TDSN_TYPE dsntyppe)
		{			
			if(dsntyppe == TDSN_TYPE.DSN_ORACLE)
			{
				return GetObjectTypeInOracleByName(objectTypeName);
			}		
			if(dsntyppe == TDSN_TYPE.DSN_MSSQL)
			{
				return GetObjectTypeInMsSQLByName(objectTypeName);
			}	
			if(dsntyppe == TDSN_TYPE.DSN_SYBASE)
			{
				return GetObjectTypeInSybaseByName(objectTypeName);
			}	
			else
				throw new Exception("Do not implement");
		}
		/// <summary>
		/// Unlike the MSSQL mapping, TR maps to Trigger here, while X, PC and TF are not
		/// recognised.
		/// </summary>
		private static EnumObjectType GetObjectTypeInSybaseByName(string objectTypeName)
		{
			if(objectTypeName == "U" || objectTypeName =="S" )
				return EnumObjectType.Table ;
			if(objectTypeName == "V") 
				return EnumObjectType.View;
			if(objectTypeName == "P")
				return EnumObjectType.Procedure ;
			if(objectTypeName == "FN")
				return EnumObjectType.SelfFunction ;	
			if(objectTypeName == "TR")
				return EnumObjectType.Trigger;
			return EnumObjectType.None;
		}
		private static EnumObjectType GetObjectTypeInMsSQLByName(string objectTypeName)
		{
			if(objectTypeName == "U" || objectTypeName =="S" )
				return EnumObjectType.Table ;
			if(objectTypeName == "V") 
				return EnumObjectType.View;
			// X and PC count as procedures and TF as a function, alongside P and FN; triggers are
			// not mapped in this table.
			if(objectTypeName == "P" || objectTypeName == "X" || objectTypeName == "PC")
				return EnumObjectType.Procedure ;
			if(objectTypeName == "FN" || objectTypeName =="TF")
				return EnumObjectType.SelfFunction ;			
			return EnumObjectType.None;
		}		
		/// <summary>
		/// Package and package body both map to Package, and type and type body both map to Type.
		/// The comparison is exact, so names must be upper case as ALL_OBJECTS stores them.
		/// </summary>
		private static EnumObjectType GetObjectTypeInOracleByName(string objectTypeName)
		{				
			if(objectTypeName == "TABLE")
				return EnumObjectType.Table ;
			if(objectTypeName == "VIEW") 
				return EnumObjectType.View;
			if(objectTypeName == "PROCEDURE")
				return EnumObjectType.Procedure ;
			if(objectTypeName == "FUNCTION")
				return EnumObjectType.SelfFunction ;			
			if(objectTypeName == "PACKAGE") 
				return EnumObjectType.Package;
			if(objectTypeName == "PACKAGE BODY")
				return EnumObjectType.Package;
			if(objectTypeName == "SYNONYM")
				return EnumObjectType.Synonym ;							
			if(objectTypeName == "SEQUENCE")
				return EnumObjectType.Sequence ;
			if(objectTypeName == "TRIGGER")
				return EnumObjectType.Trigger;
			if(objectTypeName == "CLUSTER")
				return EnumObjectType.Cluster ;
			if(objectTypeName == "MATERIALIZED VIEW")
				return EnumObjectType.MaterializedView ;
			if(objectTypeName == "MATERIALIZED VIEW LOG")
				return EnumObjectType.MaterializedViewLog ;
			if(objectTypeName == "INDEX")
				return EnumObjectType.Index ;	
			if(objectTypeName == "TYPE")
				return EnumObjectType.Type ;
			if(objectTypeName == "TYPE BODY")
				return EnumObjectType.Type ;
			return EnumObjectType.None;
		}
	
		private EnumObjectType GetObjectTypeInOracle()
		{
			// A name with an @ part has _db set, and such objects are refused before any query.
			if(_db !="")
				throw new Exception("Can't get DDL of a remote object");
			string objectOwner;
			// An unqualified name may resolve through a public synonym, so PUBLIC is searched
			// together with the session user; rows of the session user are read first, and the
			// first row read decides the kind.
			if(Owner == "")
				objectOwner = "'"+ EscapeLiteral(OwnerNotEmpty) +"','PUBLIC'";
			else
				objectOwner = "'"+ EscapeLiteral(Owner) +"'";
			// SUBOBJECT_NAME is null keeps only whole-object rows and drops partition entries that
			// share the name.
			string sql = "select OBJECT_TYPE from ALL_OBJECTS where OWNER in ("+objectOwner+") "+
					   "      and OBJECT_NAME = '"+EscapeLiteral(RealObjectName)+"' "+
					   "\t   and SUBOBJECT_NAME is null "+
					   " order by decode(OWNER,'PUBLIC',1,0) ";
			
			DB dbobj = new DB(_connection);
			IDataReader reader = dbobj.GetReader(sql);
			try
			{
				if(reader.Read())
				{
					string _objectTypeName =reader.GetString(0) ;
					EnumObjectType type = ObjectSchema.GetObjectTypeByName(_objectTypeName,TDSN_TYPE.DSN_ORACLE);
					if(type == EnumObjectType.None)
					{
						throw new Exception("Can't get ddl for a "+_objectTypeName);
					}
					return type;

				}
				else
				{
					throw new  Exception( res.GetString("GetObjctType.M1"));
				}										
			}
			finally
			{
				reader.Close();
			}

		}

		/// <summary>
		/// 对象的Connection
		/// </summary>
		public DBConnection Connection{get{return _connection;}set{_connection=value;}}
		private DBConnection _connection;

		private string _objectName;
		/// <summary>
		/// 对象的名称
		/// </summary>
		public string ObjectName
		{
			get{return this._objectName;}
			set{this._objectName = value;}
		}
		/// <summary>
		/// Unquoted names are folded to upper case (emp becomes EMP). A quoted name keeps its case
		/// with the quotes removed ("Emp" becomes Emp). A lone "" or a name with only an opening
		/// quote is returned unchanged, and empty input stays empty.
		/// </summary>
		static string GetTrueNameInOracle(string name)
		{
			if(! name.StartsWith("\""))//definned in SQL ,10gR1 will add the quotation signs when created by db console
				name = name.ToUpper();
			else 
			{
				if(name.EndsWith("\"") && name.Length>2)
					name = name.Substring(1,name.Length-2);
			}
			return name;
		}
		static private void GetOwnerAndRealObjectName(out string DB,out string owner,out string realObjectName,string objectName,TDSN_TYPE dsn_type)
		{
			Garrevex.Data.Parser.SQLParser.ReversePos(objectName,".");
			// Defaults are no database, no owner and the whole input as the name; each branch
			// below either overwrites these or leaves them.
			DB = "";owner ="";
			realObjectName = objectName;
			TStringList list = Garrevex.Data.Parser.SQLParser.Split(objectName,'.',dsn_type);
			// Only owner.name[@link] is split for Oracle: scott.emp@remote gives owner SCOTT, name
			// EMP and DB REMOTE. Any other part count keeps the whole input as the name, so a bare
			// emp@remote is not split on @. All three parts then pass through the Oracle case
			// rule.
			if(dsn_type == TDSN_TYPE.DSN_ORACLE)
			{
				if(list.Count == 2)
				{
					owner = list[0];
					list = Garrevex.Data.Parser.SQLParser.Split(list[1],'@',dsn_type);
					if(list.Count == 2)
					{
						DB = list[1];
						realObjectName = list[0];						
					}
					else if (list.Count == 1)
					{
						realObjectName = list[0];
					}
				}
				else 
				{
					realObjectName = objectName;
				}	
				realObjectName = GetTrueNameInOracle(realObjectName);
				owner = GetTrueNameInOracle(owner);
				DB = GetTrueNameInOracle(DB);
				return ;
			}
			else if(dsn_type == TDSN_TYPE.DSN_MSSQL || dsn_type == TDSN_TYPE.DSN_SYBASE)
			{
				// One, two or three parts map to name, owner.name or db.owner.name, e.g.
				// sales.dbo.orders gives DB sales, owner dbo and name orders. Four or more parts
				// keep the whole input as the name, and case is left as given.
				if(list.Count == 1)
				{
					realObjectName = objectName;
					return;
				}
				else if(list.Count == 2)
				{
					owner = list[0];
					realObjectName = list[1];
					return;
				}
				else if(list.Count == 3)
				{
					DB = list[0];
					owner = list[1];
					realObjectName = list[2];
					return ;
				}
				realObjectName = objectName;
			}
			else if(dsn_type == TDSN_TYPE.DSN_MYSQL)
			{
				// MySQL has no owner part: db.name sets DB and name, and more parts leave the
				// whole input as the name.
				if(list.Count ==1)
				{
					realObjectName = objectName;
				}
				else if(list.Count ==2)
				{
					realObjectName = list[1];
					DB = list[0];
				}
			}
		}
	}
}
