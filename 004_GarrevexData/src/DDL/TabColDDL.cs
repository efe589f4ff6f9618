/*
 * Builds an ArrayList of ColDefinition records describing a table's columns, each record holding
 * the name, type, a 0/1/2 type catalog, nullability, default, length, precision, scale, rule and
 * comment. GetColumnDefinition resolves a parameterless method by reflection and invokes it. Each
 * private GetColumnDefinitionIn… routine has that shape and runs its own engine's catalog query
 * (MySQL, SQL Server, Oracle, Sybase, Access or a generic ADO.NET schema read), then maps result
 * columns by position. The IsGetComment flag, on by default, must be set before
 * GetColumnDefinition runs. It decides whether the SQL Server, Oracle and Access paths load column
 * comments.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Common = Garrevex.Common;
using Access = Garrevex.DbAccess;
using System.Data.OracleClient;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Garrevex.Data.DDL
{
	/// <summary>
	/// Summary description for TabColDDL.
	/// </summary>
	public class TabColDDL : ObjectDDL
	{
		/// <summary>
		/// Read at query time by the SQL Server, Oracle and Access routines. For Oracle it also
		/// changes the SELECT list, so result column 7 exists only while this is true.
		/// </summary>
		private bool _isGetComment =true;

		public TabColDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{

		}
		#region property
		public bool IsGetComment
		{
			get
			{
				return _isGetComment;
			}
			set
			{
				_isGetComment = value;
			}
		}


		#endregion

		#region constructor
		public TabColDDL(string objectName, DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
		}
		#endregion
		#region override method
		/// <summary>
		/// Checks the same method name that GetColumnDefinition resolves through reflection.
		/// </summary>
		public override bool IsValid()
		{
			return this.Exists("GetColumnDefinition");
		}
		#endregion

		#region public method
		public ArrayList GetColumnDefinition()
		{
			ArrayList arrayList = null;
			// The resolved method is invoked with no arguments and its result is cast to
			// ArrayList. An exception thrown inside it reaches the caller wrapped in a
			// TargetInvocationException.
			System.Reflection.MethodInfo methodInfo=this.GetMethod("GetColumnDefinition");
			if(methodInfo != null)
			{
				arrayList = (ArrayList)methodInfo.Invoke(this,null);
			}
			return arrayList;
		}
		/// <summary>
		/// Projects the column definitions down to their names only. A null definition list gives
		/// null, and a table with no columns gives an empty list.
		/// </summary>
		public ArrayList GetColDefListForTemplate()
		{
			ArrayList defList = this.GetColumnDefinition();

			if (defList != null)
			{
				ArrayList list = new ArrayList();
				
				foreach (ColDefinition def in defList)
				{
					list.Add(def.Name);
				}
				return list;
			}
			return null;
	
		}
		#endregion

		#region private method
		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, so a'b
		/// becomes a''b. Null stays null, and string concatenation treats it as empty.
		/// </summary>
		private static string QuoteLiteral(string value)
		{
			if(value == null)
				return null;
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Uses MySQL DESCRIBE, whose result columns are Field, Type, Null, Key, Default and Extra.
		/// Key (index 3) is skipped. The table name is appended without quoting.
		/// </summary>
		private ArrayList GetColumnDefinitionInMySQL()
		{
			string sql = "describe "+this.SchemaInfo.ObjectName;
			IDataReader reader = null ;
			try
			{
				reader = this.Connection.CEO.GetReader(sql);
			}
			catch
			{
				// Only a failure to open the reader yields null. Errors raised while reading rows
				// propagate.
				return null;
			}
			
			ArrayList list = new ArrayList();
			
			ColDefinition colDef;

			while(reader.Read())
			{
				colDef = new ColDefinition();
				colDef.Initialize();
				colDef.Name = reader.GetString(0);
				colDef.DataType = reader.GetString(1);
				colDef.DataTypeCatalog = 0; // mysql dont return the dataTypeCatalog, use this instead

				colDef.IsAllowNull = (reader.GetString(2) == "YES");
				
				// Indexer plus ToString turns a DBNull default into an empty string, and the same
				// holds for Extra below.
				colDef.DefaultValue =reader[4].ToString();

				// don't exist length !!!!!!!

				colDef.Other = reader[5].ToString();

				list.Add(colDef);

			}
			reader.Close();
			return list;
		}
		private ArrayList GetColumnDefinitionInMsSQL()
		{
			int version = this.SchemaInfo.Connection.Version.GetMajorVersion();
			// Result columns by position: 0 name, 1 type name, 2 computed catalog, 3 isnullable, 4
			// default text, 5 length, 6 xprec, 7 xscale, 8 identity text, 9 rule text. The catalog
			// CASE gives 0 for xtype 34–58 or 61, 98, 99, 104, 127 and 189, gives 2 for 59, 60,
			// 106, 108 and 122, and gives 1 otherwise. For status 0x80 the identity column reads
			// IDENTITY(seed,incr), and for any other status it is ''.
			string sql = "select C.name CName, T.Name,       (case when (C.xtype>=34 and C.xtype<=58) or C.xtype in (61,98,99,104,127,189) then 0 " + 
				"when c.xtype in (59,60,106,108,122) then 2  else 1 end)," +
				"\t\tisnullable,        Def.text DefValue," + 
				"\t\tC.length,C.xprec,C.xscale," + 
				"       case c.status when 0x80 then 'IDENTITY('+convert(varchar,IDENT_SEED('" + QuoteLiteral(SchemaInfo.ObjectName) + "'))+','+convert(varchar,IDENT_INCR('" + 
				QuoteLiteral(SchemaInfo.ObjectName) + "'))+')' else '' end, " +
				"       SysRule.text RuleValue ";
			// Every system table is prefixed with SchemaInfo.DBNotEmply, so the catalog of that
			// database is read rather than the current one. The default join keeps only the first
			// syscomments row (colid 1).
			sql += "from (" + SchemaInfo.DBNotEmply + ".dbo.systypes T" + 
				"      inner join" +
				"      (" +
				"           (" + 
				"                " + SchemaInfo.DBNotEmply + ".dbo.syscolumns C" + 
				"                left join" +
				"                " + SchemaInfo.DBNotEmply + ".dbo.syscomments SysRule" +            
				"                on C.domain=SysRule.id" +           
				"           )" +
				"           left join" +           
				"           " + SchemaInfo.DBNotEmply + ".dbo.SysComments Def" +
				"           on C.cdefault=Def.id and 1=Def.colid" +
				"      )" +
				"      on T.xtype=C.xtype and T.xusertype=C.xusertype" +
				" ) ";
			sql +="where C.id=object_id('"+QuoteLiteral(SchemaInfo.ObjectName)+"')";
			DataTable comments = null;
			// Comments are fully loaded into a DataTable before the main reader opens, so no
			// second query runs while that reader is open.
			if(_isGetComment)
			{
				TabColCommentDDL commentDDL = new TabColCommentDDL(this.SchemaInfo);
				comments = commentDDL.GetColumnComment();
			}
			
			IDataReader reader = this.Connection.CEO.GetReader(sql);
			// TStringList is assignable to ArrayList and serves as the result container here.
			ArrayList list = new Common.TStringList();
			
			ColDefinition colDef;
			while(reader.Read())
			{
				colDef = new ColDefinition();
				colDef.Initialize();
				colDef.Name = reader.GetString(0);
				colDef.DataType = reader.GetString(1);
				colDef.DataTypeCatalog = reader.GetInt32(2);
				colDef.IsAllowNull = (reader.GetInt32(3)==1);
				if(!reader.IsDBNull(4))
					colDef.DefaultValue =reader.GetString(4);
				else
					colDef.DefaultValue = "";
				if(!reader.IsDBNull(5))
				{
					// syscolumns.length is a byte count, so for nchar/nvarchar it is halved into
					// characters: nvarchar(50) stores 100 and yields Length 50.
					colDef.Length = reader.GetInt16(5);
					string type = colDef.DataType.ToLower();
					if(type=="nchar" || type=="nvarchar")
					{
						colDef.Length = colDef.Length/2;
					}
				}
				else
					colDef.Length = 0;
				if(!reader.IsDBNull(6))
					colDef.Prec = reader.GetByte(6);
				else
					colDef.Prec =0;
				if(!reader.IsDBNull(7))
					colDef.Scale = reader.GetByte(7);
				else
					colDef.Scale =0;

				colDef.Other = reader.GetString(8);
				
				if(!reader.IsDBNull(9))
					colDef.RuleValue = reader.GetString(9);
				else
					colDef.RuleValue = "";
				// Scans every comment row for each column, matching the column name with
				// case-sensitive string.CompareTo. If several rows match, the last one wins.
				if(	_isGetComment&&comments!=null)
				{
					foreach(DataRow commentRow in comments.Rows)
					{
						if(commentRow[0].ToString().CompareTo(colDef.Name)==0)
						{
							colDef.Comment = commentRow[1].ToString();
						}
					}
				}

				list.Add(colDef);
			}
			reader.Close();
			return list;
		}

		/// <summary>
		/// Fetches Oracle's LONG DATA_DEFAULT text through an anonymous PL/SQL block. The output
		/// bind's buffer size comes from the caller, which passes DEFAULT_LENGTH.
		/// </summary>
		private string GetColDefaultValue(string colName,int size)
		{
			string sql = "begin \n" +
				"select DATA_DEFAULT into :pOutDefValue \n" + 
				"from ALL_TAB_COLUMNS \n" +
				"where OWNER=:pOwner and TABLE_NAME=:pTname and Column_Name =:pColName;\n"+
				"end;";
			OracleParameter outParameter;
			OracleParameter parameter;
			outParameter = (OracleParameter)this.Connection.DBAccess.CreateParameter();
			outParameter.Direction = ParameterDirection.Output;
			outParameter.ParameterName = "pOutDefValue";
			outParameter.OracleType = OracleType.VarChar;
			outParameter.Size = size;
			
			// The parameters go into the connection's shared CEO.Parameters collection, which
			// Execute then uses.
			this.Connection.CEO.Parameters.Add(outParameter);


			parameter = (OracleParameter)this.Connection.DBAccess.CreateParameter();
			parameter.ParameterName = "pOwner";
			parameter.OracleType = OracleType.VarChar;
			parameter.Value = SchemaInfo.OwnerNotEmpty;
			this.Connection.CEO.Parameters.Add(parameter);
			
			parameter = (OracleParameter)this.Connection.DBAccess.CreateParameter();
			parameter.ParameterName = "pTname";
			parameter.OracleType = OracleType.VarChar;
			parameter.Value = SchemaInfo.RealObjectName;
			this.Connection.CEO.Parameters.Add(parameter);

			parameter = (OracleParameter)this.Connection.DBAccess.CreateParameter();
			parameter.ParameterName = "pColName";
			parameter.OracleType = OracleType.VarChar;
			parameter.Value = colName;
			this.Connection.CEO.Parameters.Add(parameter);


			this.Connection.CEO.Execute(sql);

			// Clearing after Execute keeps these binds out of later commands on the same
			// connection. outParameter still keeps its Value.
			this.Connection.CEO.Parameters.Clear();
			// Trim strips surrounding whitespace, such as a trailing newline, stored with the
			// default text.
			return outParameter.Value.ToString().Trim();
		}

		private ArrayList GetColumnDefinitionInOracle()
		{
			// Result columns: 0 name, 1 type, prefixed with "OWNER." when DATA_TYPE_OWNER is set,
			// 2 length, 3 precision, 4 scale, 5 'NULL'/'NOT NULL', 6 DEFAULT_LENGTH, and 7 comment
			// only when comments are requested. NVL makes columns 3 and 4 come back as 0 rather
			// than null.
			string sql = "select col.COLUMN_NAME, " + 
				"      DECODE(col.DATA_TYPE_OWNER,NULL,NULL,col.DATA_TYPE_OWNER || '.') || col.DATA_TYPE DATA_TYPE," +
				"\t\tcol.DATA_LENGTH," +
				"\t\tNVl(col.DATA_PRECISION,0)," + 
				"       NVL(col.DATA_SCALE,0)," + 
				"       decode(col.NULLABLE,'Y','NULL','NOT NULL') NULLABLE," +
				"\t\tcol.DEFAULT_LENGTH ";
			if(_isGetComment)
			{
				sql += "\t\t,comm.COMMENTS ";
			}
			sql += "from ALL_TAB_COLUMNS col ";

			if(_isGetComment)
			{
				sql += ",ALL_COL_COMMENTS comm ";
			}
			// Owner and table names are matched exactly as given, in whatever case Oracle stores
			// them.
			sql += "where col.OWNER='"+QuoteLiteral(SchemaInfo.OwnerNotEmpty)+"'"+
				" and col.TABLE_NAME='"+QuoteLiteral(SchemaInfo.RealObjectName)+"' ";
			if(_isGetComment)
			{
				sql += 
					" and col.OWNER(+)=comm.OWNER"+
					" and col.TABLE_NAME(+)=comm.TABLE_NAME"+
					" and col.COLUMN_NAME(+)=comm.COLUMN_NAME ";
			}
			// COLUMN_ID ordering keeps the list in the table's declared column order.
			sql += "order by col.COLUMN_ID ";
			IDataReader reader = this.Connection.CEO.GetReader(sql);
			ArrayList list = new ArrayList();
			ColDefinition colDef;
			int defaultLength;
			while(reader.Read())
			{
				colDef = new ColDefinition();
				colDef.Initialize();
				colDef.Name = reader.GetString(0);
				colDef.DataType = reader.GetString(1);
				// deal with DataTypeCatalog
				if(colDef.DataType == "FLOAT")
				{
					// in ddl extract , 749 give that :
					//	DBA_TAB_COLUMNS.DATA_PRECISION column data type is NUMBER.
					//	When column.FLOAT isn't NULL  is same as DBA_TAB_COLUMNS.DATA_PRECISION
					//	When column.FLOAT is NULL is same as DBA_TAB_COLUMNS.DATA_SCALE
					// so ,FLOAT equ PRECISION , SCALE is null
					colDef.DataTypeCatalog = 1;
					// For FLOAT, precision goes into Length and Prec mirrors it, so FLOAT(126)
					// gives Length 126 and Prec 126, with catalog 1.
					if(!reader.IsDBNull(3))
					{
						colDef.Length = ReaderConverter.GetInt32FromReader(reader,3);
					}
					colDef.Prec = colDef.Length ;
					if(!reader.IsDBNull(4))
					{
						colDef.Scale = ReaderConverter.GetInt32FromReader(reader,4);
					}
				}
				else if(colDef.DataType == "NUMBER")
				{
					if(!reader.IsDBNull(2))
					{
						colDef.Length = ReaderConverter.GetInt32FromReader(reader,2);
					}
					if(!reader.IsDBNull(3))
					{
						colDef.Prec= ReaderConverter.GetInt32FromReader(reader,3);
					}
					if(!reader.IsDBNull(4))
					{
						colDef.Scale = ReaderConverter.GetInt32FromReader(reader,4);
					}
					// NVL turns a missing precision into 0, which makes plain NUMBER catalog 0.
					// NUMBER(10) has scale 0 and gets catalog 1, while NUMBER(10,2) gets catalog
					// 2.
					if(colDef.Prec == 0)
					{
						colDef.DataTypeCatalog = 0;
					}
					else if(colDef.Scale == 0)
					{
						colDef.DataTypeCatalog = 1;
					}
					else
					{
						colDef.DataTypeCatalog = 2;
					}
				}
				else 
				{
					if(!reader.IsDBNull(2))
					{
						colDef.Length = ReaderConverter.GetInt32FromReader(reader,2);
					}
					if(!reader.IsDBNull(3))
					{
						colDef.Prec = ReaderConverter.GetInt32FromReader(reader,3);
					}
					if(!reader.IsDBNull(4))
					{
						colDef.Scale = ReaderConverter.GetInt32FromReader(reader,4);
					}
					
					// Exact, case-sensitive type names decide the catalog: VARCHAR2(30) gets
					// catalog 1 and DATE gets 0. An owner-prefixed type never matches, so it gets
					// 0.
					if(colDef.DataType=="VARCHAR2" ||
						colDef.DataType=="VARCHAR" ||
						colDef.DataType=="CHAR" ||
						colDef.DataType=="NVARCHAR2" ||
						colDef.DataType=="NVARCHAR" ||
						colDef.DataType=="NCHAR"||
						colDef.DataType=="RAW")
						colDef.DataTypeCatalog = 1;
					else
						colDef.DataTypeCatalog = 0;
				}
				colDef.IsAllowNull = (reader.GetString(5)=="NULL");
				colDef.RuleValue = "";
				colDef.Other = "";
				if(!reader.IsDBNull(6))
				{
					// DEFAULT_LENGTH is read as a decimal because Oracle returns NUMBER. A
					// positive value triggers one extra GetColDefaultValue round trip per column
					// while this reader is still open.
					defaultLength = (int)reader.GetDecimal(6);
					if(defaultLength>0)
						colDef.DefaultValue = 
						   this.GetColDefaultValue(colDef.Name,defaultLength);
				}
				// The flag check guards index 7, which only exists when the comment column was
				// selected.
				if(	_isGetComment&&!reader.IsDBNull(7))
					colDef.Comment = reader.GetString(7);
				
				list.Add(colDef);
			}
			reader.Close();
			return list;
		}

		private ArrayList GetColumnDefinitionInSybase11()
		{
			// sp_columns returns ODBC-style columns: 3 COLUMN_NAME, 4 DATA_TYPE, 5 TYPE_NAME, 6
			// PRECISION, 7 LENGTH, 8 SCALE, 10 NULLABLE, 11 REMARKS. Table, owner and database are
			// each quoted.
			string sql = "sp_columns '"+ QuoteLiteral(this.SchemaInfo.RealObjectName)+"','"+
				QuoteLiteral(this.SchemaInfo.OwnerNotEmpty)+"','"+QuoteLiteral(this.SchemaInfo.DBNotEmply)+"'";

			IDataReader reader = this.Connection.CEO.GetReader(sql);
			ArrayList list = new ArrayList();
			ColDefinition colDef;
			string dataTypeInt;
			while(reader.Read())
			{
				colDef = new ColDefinition();
				colDef.Initialize();
				colDef.Name = reader.GetString(3);
				// dataType 
				colDef.IsAllowNull = (reader.GetString(10) == "1");
				if(!reader.IsDBNull(11))
				{
					// The remark is read whether or not IsGetComment is set.
					colDef.Comment = reader.GetString(11);
				}
				colDef.DataType = reader.GetString(5);
				// The type code is compared as text. Codes 1–4, 24, 25, 34 and 35 give catalog 1,
				// and codes 10 and 26–28 give catalog 2.
				dataTypeInt =reader.GetString(4);
				if(dataTypeInt=="1" || dataTypeInt=="2" || dataTypeInt=="3" || dataTypeInt=="4" 
					|| dataTypeInt=="24" || dataTypeInt=="25" 
					|| dataTypeInt=="34" || dataTypeInt=="35")
					colDef.DataTypeCatalog = 1;
				else if(dataTypeInt=="10" || dataTypeInt=="26" || dataTypeInt == "27" || dataTypeInt=="28")
					colDef.DataTypeCatalog = 2;
				else
					colDef.DataTypeCatalog = 0;
				colDef.Length = reader.GetInt32(7);
				// Precision and scale are taken only for catalog 2 and are otherwise left as
				// Initialize set them.
				if(
					colDef.DataTypeCatalog == 2 
					&& !reader.IsDBNull(6))
					colDef.Prec = reader.GetInt32(6);
				// When column 8 is not null, it gives the Scale.
				if(
					colDef.DataTypeCatalog == 2 && 
					!reader.IsDBNull(8))
					colDef.Scale = reader.GetInt32(8);
				
				list.Add(colDef);
			}
			reader.Close();
			return list;
		}


		private ArrayList GetColumnDefinitionInSybase()
		{
			// A major version of 11 is routed to the sp_columns variant, and every other version
			// uses the direct catalog query below.
			if(	this.Connection.Version.GetMajorVersion() == 11)
				return GetColumnDefinitionInSybase11();
			
			// Result columns: 0 name, 1 type name (extended type, then xtype name, then systypes
			// name), 2 UDT flag, 3 catalog by usertype, 4 length, 5 prec, 6 scale, 7 nullable bit
			// from status & 8, 8 default text, 9 rule name. The later columns are selected but not
			// read. The *= outer joins keep columns that have no matching type row.
			string sql = "select isnull(c.name, 'NULL') Column_name," + 
				"       isnull(convert(char(30), x.xtname), isnull(convert(char(30), get_xtypename(c.xtype, c.xdbid)), t.name)) Type, " + 
				"\t\t(case when (x.xtname is null) then " + 
				"(case when (get_xtypename(c.xtype, c.xdbid) is null) then 0 else 1 end) else 1 end) IsUDT, " + 
				"\t\t(case when (t.usertype in (1,2,3,4,24,25,34,35)) then 1 " + 
				"when (t.usertype in (10,26,27,28)) then 2 else 0 end) TypeCatalog," + 
				"       c.length Length," +
				"c.prec Prec," +
				"c.scale Scale, " + 
				"       convert(bit, (c.status & 8)) Nulls, " + 
				"       case when c.cdefault >0 then (select text from syscomments where id=c.cdefault) else null end DefaultValue, " +
				"       object_name(c.domain) Rule_name, " + 
				"       object_name(c.accessrule) Access_Rule_name,"+
				"t.type rtype, " +
				"       t.usertype utype," + 
				"c.xtype xtype, " + 
				"       convert(bit, (c.status & 0x80)) Ident, "+
				"       case when (c.xstatus is null) then NULL when (c.xstatus & 1) = 1 then \"off row\" else \"in row \" end Object_storage from " + 
				this.SchemaInfo.DBNotEmply + ".dbo.systypes t,"+this.SchemaInfo.DBNotEmply + ".dbo.sysxtypes x,"+
				this.SchemaInfo.DBNotEmply + ".dbo.syscolumns c where (c.usertype*=t.usertype" + 
				"       and c.xtype*=x.xtid" + 
				"       )" + 
				"       and c.id = object_id('"+QuoteLiteral(this.SchemaInfo.ObjectName)+"') order by colid ";
			IDataReader reader = this.Connection.CEO.GetReader(sql);
			ArrayList list = new ArrayList();
			ColDefinition colDef;
			while(reader.Read())
			{
				colDef = new ColDefinition();
				colDef.Initialize();
				colDef.Name = reader.GetString(0);
				colDef.DataType = reader.GetString(1);
				// When the UDT flag is 1, the catalog is forced to 0. Otherwise column 3 supplies
				// it.
				if(reader.GetInt16(2) == 1)
					colDef.DataTypeCatalog = 0;
				else
					colDef.DataTypeCatalog = reader.GetInt32(3);
				if(!reader.IsDBNull(4))
					colDef.Length = reader.GetInt32(4);
				if(!reader.IsDBNull(5))
					colDef.Prec = reader.GetInt32(5);
				if(!reader.IsDBNull(6))
					colDef.Scale = reader.GetInt32(6);
				if(!reader.IsDBNull(7))
					colDef.IsAllowNull = reader.GetBoolean(7);
				// Drops the first nine characters of the stored default text before trimming. Text
				// shorter than nine characters throws ArgumentOutOfRangeException.
				if(!reader.IsDBNull(8))
					colDef.DefaultValue = reader.GetString(8).Substring(9).Trim();
				// Here RuleValue is the rule's object name, whereas the SQL Server path stores the
				// rule's text.
				if(!reader.IsDBNull(9))
					colDef.RuleValue =reader.GetString(9);
			
				list.Add(colDef);
			}
			reader.Close();
			return list;
		}

		

		/// <summary>
		/// Hands the work to the ODBC driver, using a connection string built from the OLE
		/// connection's database file, user and password. The object name is first converted back
		/// via the Access NameConvention.
		/// </summary>
		private ArrayList GetColumnDefinitionInMsAccess()
		{
			ODBCDriver driver = new ODBCDriver();
			OleCSNInfo csn = SchemaInfo.Connection.GetOleCSNInfo();
			string connString = ODBCCSNBuilder.GetCSN(csn.GetDBFullFileName())+
				";UID="+csn.UserID+
				";PWD="+csn.Password;
			
			NameConvention nameConvention = new NameConvention(Common.TDSN_TYPE.DSN_MSACCESS);
			return driver.GetColumns(connString,
				nameConvention.GetOriginalName(SchemaInfo.ObjectName),
				_isGetComment);
		}
		/// <summary>
		/// Reads a schema-only result and maps its schema table. ODBC first tries a SELECT * text
		/// command and other providers try TableDirect, and each then falls back to the other form.
		/// Only the ODBC fallback swallows a second failure and returns null.
		/// </summary>
		private ArrayList GetColumnDefinitionInOtherDB()
		{
			IDataReader reader;
			try
			{
				if(this.SchemaInfo.Connection.Connection is OdbcConnection)
					reader = this.Connection.CEO.GetReader("select * from "+ 
						this.SchemaInfo.ObjectName,CommandType.Text,CommandBehavior.SchemaOnly);
				else
					reader = this.Connection.CEO.GetReader(SchemaInfo.ObjectName,
						CommandType.TableDirect,CommandBehavior.SchemaOnly);
			}
			catch
			{
				if(!(this.SchemaInfo.Connection.Connection is OdbcConnection))
					reader = this.Connection.CEO.GetReader("select * from "+ 
						this.SchemaInfo.ObjectName,CommandType.Text,CommandBehavior.SchemaOnly);
				else
				{
					try
					{
						reader = this.Connection.CEO.GetReader(this.SchemaInfo.ObjectName,
							CommandType.TableDirect,CommandBehavior.SchemaOnly);
					}
					catch
					{
						return null;
					}
				}
			}
			// The schema table has one row per column, with ADO.NET fields such as ColumnName,
			// ProviderType, ColumnSize, NumericPrecision, NumericScale, IsLong and DataType.
			DataTable tb = reader.GetSchemaTable();
			ArrayList list = new ArrayList();
			ColDefinition colDef;
			string dataTypeString;
			foreach(DataRow row in tb.Rows)
			{
				colDef = new ColDefinition();
				colDef.Initialize();
				colDef.Name = row["ColumnName"].ToString();
				if(row["ProviderType"].ToString() != "")
				{
					if(this.SchemaInfo.Connection.Connection is OdbcConnection)
					{
						// The provider's integer type is turned into the enum name, so OleDb 202
						// becomes "VarWChar". Other providers keep the raw number as text.
						dataTypeString = ((OdbcType)int.Parse(row["ProviderType"].ToString())).ToString();;
					}
					else if(this.SchemaInfo.Connection.Connection is OleDbConnection)
					{
						dataTypeString = dataTypeString = ((OleDbType)int.Parse(row["ProviderType"].ToString())).ToString();;
					}
					else
					{
						dataTypeString = row["ProviderType"].ToString();
					}
				}
				else
				{
					dataTypeString = "";
				}
				colDef.DataType =dataTypeString;
				colDef.DefaultValue = "";
				// A DBNull ColumnSize gives "" here, and int.Parse then throws FormatException.
				colDef.Length = int.Parse(row["ColumnSize"].ToString());
				colDef.DataTypeCatalog = 0;
				if(row["NumericPrecision"].ToString()=="")
					colDef.Prec = 0;
				else
					colDef.Prec = int.Parse(row["NumericPrecision"].ToString());
				if(row["NumericScale"].ToString()=="")
					colDef.Scale = 0;
				else
					colDef.Scale =int.Parse(row["NumericScale"].ToString());
				// for integer
				if(colDef.Prec == 0 && colDef.Scale == 0)
					colDef.DataTypeCatalog = 0;
				if(row["IsLong"].ToString()!="" && bool.Parse(row["IsLong"].ToString()))
					colDef.DataTypeCatalog = 0;
				if(row["DataType"].ToString()=="System.String")
					colDef.DataTypeCatalog = 1;
				colDef.RuleValue = "";
				colDef.Other = "";
				list.Add(colDef);
			}
			reader.Close();
			return list;
		}
		#endregion
	}
}
