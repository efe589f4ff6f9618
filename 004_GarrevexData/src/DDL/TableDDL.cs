/*
 * Builds table creation scripts for several database kinds by reading the catalog for one table
 * and joining the pieces as text: columns, primary and foreign keys, checks, indexes, storage,
 * comments and triggers. GetDDLByOption looks up a method through the base class's GetMethod and
 * invokes it with a TableScriptOption. Each per-database routine gathers its parts either from
 * dictionary queries (Oracle ALL_/USER_ views, SQL Server system tables, MySQL describe) or from
 * helper classes such as TabColDDL, PrimaryKeyDDL, IndexDDL, ForeignKeyList and TriggerDDL.
 * Statements are separated with the text StatementSeperator returns for that database kind.
 * Queries go through the connection's shared CEO object, whose Parameters collection is cleared
 * between the parameterized queries.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OracleClient;
using System.Collections;

using System.Xml.Schema;
using System.Xml.Serialization;

using Garrevex.Common;
using Garrevex.Data;

using Garrevex.Data.Parser;
using Garrevex.DbAccess;

namespace Garrevex.Data.DDL
{
	/// <summary>
	/// 此类用于描述数据库中表,视图的定义(DDL)
	/// </summary>
	public class TableDDL:ObjectDDL
	{
		/// <summary>
		/// TableDDL 构造函数
		/// </summary>
		/// <param name="schemaInfo">所访问表的信息</param>
		public TableDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{
			
		}
		/// <summary>
		/// TabelDDL构造函数
		/// </summary>
		/// <param name="objectName">所访问的Table名</param>
		/// <param name="connection">数据库链接</param>
		/// <param name="objectType">对象的类型</param>
		public TableDDL(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
		}
		/// <summary>
		/// 根据表定义选项获取表定义
		/// </summary>
		/// <param name="scription">表定义选项</param>
		/// <returns>对应数据库定义选项的表定义，如果调用失败，则返回""</returns>
		public string GetDDLByOption(TableScriptOption scription)
		{
			// Starting from an empty string means a failed method lookup hands the caller ""
			// rather than null.
			string result="";
			// The lookup goes through the base class with the shared name GetDDLByOption, and the
			// result is invoked with a one-element argument array. That array matches the single
			// TableScriptOption parameter of the private GetDDLByOptionIn... methods below.
			System.Reflection.MethodInfo m=this.GetMethod("GetDDLByOption");
			
			if (m!=null)
			{
				// Invoke returns object, so the cast assumes the target returns a string. An
				// exception thrown inside the target reaches the caller wrapped by reflection in a
				// TargetInvocationException.
				result=(string)m.Invoke(this,new object[]{scription});
				result.TrimEnd( "\n".ToCharArray());
				return result;
			}
			else
				return "";
		}
		/// <summary>
		/// The option object is ignored on MySQL. The full script from GetDDLInMySQL is always
		/// returned, so every flag behaves as if set.
		/// </summary>
		private string GetDDLByOptionInMySQL(TableScriptOption scription)
		{
			
			return this.GetDDLInMySQL();
		}
		/// <summary>
		/// 以 MySQL方式获取表定义
		/// </summary>
		/// <returns>表定义</returns>
		private string GetDDLInMySQL()
		{
			// MySQL describe returns one row per column, with Field, Type, Null, Key, Default and
			// Extra in that order. The reader indexes below rely on this: 0 is the name, 1 the
			// type, 2 is YES or NO for nullability, 3 the key kind and 4 the default.
			string sql="describe "+this.SchemaInfo.ObjectName;
			// Collects the names of columns whose Key is PRI, each followed by a comma, in
			// describe order, so a composite key keeps its column order.
			string keyCol="";
			
			IDataReader reader=this.Connection.CEO.GetReader(sql);
			string ddl="Create Table "+this.SchemaInfo.ObjectName+"(\n";
			
			while(reader.Read())
			{
				// For example, the row (id, int(11), NO, PRI, 0) is written as "id int(11) Default
				// 0 not null," plus a newline, and "id," is added to keyCol.
				ddl=ddl+reader.GetString(0)+" "+reader.GetString(1)+" ";
				// The default is tested through the indexer and ToString because the column may
				// hold DBNull, which GetString cannot read. GetString is only called once the
				// value is known to be non-empty.
				if (reader[4].ToString()!="")
					ddl=ddl+"Default "+reader.GetString(4)+" ";
				ddl=ddl+((reader.GetString(2)=="YES")?"null":"not null");
				ddl=ddl+",";
				if (reader[3].ToString()=="PRI")
				{
					keyCol=keyCol+reader.GetString(0)+",";
				}
				ddl=ddl+"\n";
			}
			

			// When there are key columns, the last column's trailing ",\n" stays so the Primary
			// Key clause follows it. Otherwise 1 plus "\n".Length, that is 2 characters, are cut,
			// which removes exactly that ",\n".
			if (keyCol!="")
				ddl=ddl+"Primary Key("+keyCol.Trim(",".ToCharArray())+")";
			else
				ddl=ddl.Substring(0,ddl.Length-"\n".Length-1);
			
			// The closing parenthesis goes on its own line and is followed by the MySQL statement
			// separator.
			ddl=ddl+"\n)"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MYSQL);


			// The reader is closed before IndexDDL runs its own lookups on the same connection.
			reader.Close();

			// Each IndexDefinition from IndexDDL becomes a separate Alter Table ... add statement,
			// appended after the create statement.
			IndexDDL indx=new IndexDDL(this.SchemaInfo);
			ArrayList idxList=indx.GetIndexDDL();
			foreach (IndexDefinition def in idxList)
			{
				ddl=ddl+"\nAlter Table "+this.SchemaInfo.ObjectName+" add ";
				if (def.IsUnique)
				{
					ddl=ddl+"Unique ";
				}
				// For example, a unique index ux_name on (first,last) yields "Alter Table T add
				// Unique Index ux_name (first,last)" on a new line, followed by the separator.
				ddl=ddl+"Index "+def.IndexName+" "+"(";
				StringBuilder buf=new StringBuilder();
				// Columns is cast to ArrayList and its items are read as column-name strings, each
				// followed by a comma that is trimmed after the loop.
				foreach(string col in (ArrayList)def.Columns)
				{
					buf.Append(col+",");
				}
				ddl=ddl+buf.ToString().TrimEnd(",".ToCharArray())+")"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MYSQL);
			
			}
			return ddl;
		}
		/// <summary>
		/// 以Oracle方式获取表定义
		/// </summary>
		/// <returns>表定义</returns>
		private string GetDDLInOracle()
		{
			// The full Oracle script is the option-driven script, built with an option object on
			// which SetAllTrue has been called.
			TableScriptOption scription=new TableScriptOption();
			scription.SetAllTrue();
			return GetDDLByOptionInOracle(scription);
		}

		/// <summary>
		/// 转义SQL字符串常量中的单引号
		/// </summary>
		/// <param name="value">要放入字符串常量的值</param>
		/// <returns>转义后的值</returns>
		private static string EscapeSqlString(string value)
		{
			// Null becomes an empty string, and each single quote is doubled so the value can sit
			// inside a '...' SQL literal. For example, O'Brien becomes O''Brien.
			return value==null?"":value.Replace("'","''");
		}

		/// <summary>
		/// 获取表分区语句
		/// </summary>
		/// <returns>表分区语句</returns>
		private string GetPartitionDDL()
		{
			// Builds the Partition by clause for a partitioned Oracle table from three dictionary
			// queries run in order: the partitioning type, the key columns, and the partitions in
			// position order.
			string strsql;
			IDbDataParameter parameter;
			StringBuilder buf=new StringBuilder();
			// The :owner and :tname bind variables are added to the connection's shared
			// CEO.Parameters collection. This first query adds them without clearing first, so it
			// relies on that collection being empty on entry.
			strsql="select PARTITIONING_TYPE from ALL_PART_TABLES where OWNER=:owner and TABLE_NAME=:tname";
			parameter=SchemaInfo.Connection.DBAccess.CreateParameter("owner",SchemaInfo.OwnerNotEmpty);
			this.SchemaInfo.Connection.CEO.Parameters.Add(parameter);
			parameter=SchemaInfo.Connection.DBAccess.CreateParameter("tname",SchemaInfo.RealObjectName);
			this.SchemaInfo.Connection.CEO.Parameters.Add(parameter);

			// When no row comes back, buf stays empty and the method still goes on to the
			// key-column query.
			DataRow myRow=SchemaInfo.Connection.CEO.GetDataRow(strsql);
			string result="";
			string keyType="";
			if (myRow!=null)
			{
				keyType=myRow["PARTITIONING_TYPE"].ToString();
				buf.Append("Partition by ");
				// Only RANGE, HASH and LIST are scripted. Any other type returns "", and the
				// caller then adds no partition text.
				if (keyType=="RANGE")
					buf.Append("Range(");
				else if (keyType=="HASH")
					buf.Append("Hash(");
				else if (keyType=="LIST")
					buf.Append("List(");
				else
					return "";
			}
			// Key columns are ordered by COLUMN_POSITION so a multi-column key is rebuilt in its
			// declared order. The parameters are cleared and bound again because each query uses
			// the whole collection.
			strsql="Select COLUMN_NAME from ALL_PART_KEY_COLUMNS where OWNER=:owner and NAME=:tname order by COLUMN_POSITION";
			this.SchemaInfo.Connection.CEO.Parameters.Clear();
			parameter=SchemaInfo.Connection.DBAccess.CreateParameter("owner",SchemaInfo.OwnerNotEmpty);
			this.SchemaInfo.Connection.CEO.Parameters.Add(parameter);
			parameter=SchemaInfo.Connection.DBAccess.CreateParameter("tname",SchemaInfo.RealObjectName);
			this.SchemaInfo.Connection.CEO.Parameters.Add(parameter);

			DataTable myTable=SchemaInfo.Connection.CEO.GetDataTable(strsql);
			foreach (DataRow row in myTable.Rows)
			{
				buf.Append(row["COLUMN_NAME"].ToString()+",");
			}
			// The trailing comma is trimmed, the key list is closed and the partition list is
			// opened. For example: "Partition by Range(SALE_DATE) (" followed by a newline.
			result=buf.ToString();
			result=result.TrimEnd(",".ToCharArray());
			result=result+") ";
			result=result+"(\n";
			strsql="select * from ALL_TAB_PARTITIONS where TABLE_OWNER=:owner and TABLE_NAME=:tname order by PARTITION_POSITION";
			this.SchemaInfo.Connection.CEO.Parameters.Clear();
			parameter=SchemaInfo.Connection.DBAccess.CreateParameter("owner",SchemaInfo.OwnerNotEmpty);
			this.SchemaInfo.Connection.CEO.Parameters.Add(parameter);
			parameter=SchemaInfo.Connection.DBAccess.CreateParameter("tname",SchemaInfo.RealObjectName);
			this.SchemaInfo.Connection.CEO.Parameters.Add(parameter);

			DataTable tabTable=SchemaInfo.Connection.CEO.GetDataTable(strsql);
			// Clearing after the last query keeps these bind variables out of later CEO calls.
			this.SchemaInfo.Connection.CEO.Parameters.Clear();
			string pStorage="";
			foreach (DataRow row in tabTable.Rows)
			{
				result=result+"Partition "+row["PARTITION_NAME"].ToString();
				// For RANGE, HIGH_VALUE is the upper bound in Values Less Than. For LIST, it is
				// the value list. HASH partitions carry only their name and tablespace.
				if (keyType=="RANGE")
					result=result+" Values Less Than ("+row["HIGH_VALUE"].ToString()+")";
				else if (keyType=="LIST")
					result=result+" VALUES("+row["HIGH_VALUE"].ToString()+")";
				
				if (keyType=="HASH")
					pStorage="TableSpace "+row["TABLESPACE_NAME"].ToString();
				else
				{
					// Partition storage values are used as stored, with no division by 1024 and no
					// K suffix, unlike the table-level clauses. For example, an INITIAL_EXTENT of
					// 65536 is written as Initial 65536.
					pStorage="TableSpace "+row["TABLESPACE_NAME"].ToString()+"\nStorage(";
					if (row["INITIAL_EXTENT"].ToString()!="")
						pStorage=pStorage+"Initial "+row["INITIAL_EXTENT"].ToString()+" ";
					// The mixed-case "Next_EXTENT" still finds the column, because DataRow name
					// lookup falls back to a case-insensitive match.
					if (row["Next_EXTENT"].ToString()!="")
						pStorage=pStorage+"Next "+row["NEXT_EXTENT"].ToString()+" ";
					if (row["MIN_EXTENT"].ToString()!="")
						pStorage=pStorage+" MinExtents "+row["MIN_EXTENT"].ToString();
					if (row["MAX_EXTENT"].ToString()!="")
						pStorage=pStorage+" MaxExtents "+row["MAX_EXTENT"].ToString();
					if (row["PCT_INCREASE"].ToString()!="")
						pStorage=pStorage+" PctIncrease "+row["PCT_INCREASE"].ToString();
					if (row["FREELISTS"].ToString()!="")
						pStorage=pStorage+" FreeLists "+row["FREELISTS"].ToString();
					if (row["FREELIST_GROUPS"].ToString()!="")
						pStorage=pStorage+" FreeList Groups "+row["FREELIST_GROUPS"].ToString();
					pStorage=pStorage+")\n";
					if (row["PCT_FREE"].ToString()!="")
						pStorage=pStorage+" PctFree "+row["PCT_FREE"].ToString();
					if (row["INI_TRANS"].ToString()!="")
						pStorage=pStorage+" IniTrans "+row["INI_TRANS"].ToString();
					if (row["MAX_TRANS"].ToString()!="")
						pStorage=pStorage+" MaxTrans "+row["MAX_TRANS"].ToString();
					// NoLogging is written whenever LOGGING is anything other than YES, including
					// empty.
					if (row["LOGGING"].ToString()!="YES")
						pStorage=pStorage+" NoLogging ";
				}
				
				// Each partition ends with ",\n". The trim below strips the last one, together
				// with any carriage return, before the list is closed. For example, "... NoLogging
				// ,\n" becomes "... NoLogging " followed by ")".
				result=result+"\n"+pStorage+",\n";
			}
			result=result.TrimEnd(",\n\r".ToCharArray());
			result=result+")";
			return result;
		}
		/// <summary>
		/// 以Oracle方式获取表定义
		/// </summary>
		/// 
		/// <param name="scriptOption">Table Script 选项</param>
		/// <returns>表定义</returns>
		private string GetDDLByOptionInOracle(TableScriptOption scriptOption)
		{
			
			// The major version decides which dictionary columns are queried. From 9 up, the
			// queries use INDEX_OWNER, DESCEND and BASE_OBJECT_TYPE. Below 9, those terms are left
			// out or replaced by a null column.
			int iversion=this.SchemaInfo.Connection.Version.GetMajorVersion();
			// The check runs before any query, so a remote object never reaches the dictionary
			// lookups.
			if (this.SchemaInfo.DB!="")
			{
				// 如果是远端对象,则不能对其进行定义分析
				throw new Exception("Can't get DDL for a remote object");
			}

			bool isIOT=false;
			
			string strsql;
			

			DataTable myTab;
			string ddl="";
			// Inside the parenthesis, every column and every later clause ends with ",\n". The
			// final one is stripped when the table is closed.
			ddl="Create Table "+this.SchemaInfo.ObjectName+"(\n" ;
			
			# region 获取表定义
			
			TabColDDL colDDL;
			ArrayList colList;
			// A failure while reading columns makes the whole result "", not a partial script.
			try
			{
				colDDL =new TabColDDL(SchemaInfo);
				colList=colDDL.GetColumnDefinition();
			}
			catch(Exception)
			{
				return "";
			}


			for (int i=0;i<colList.Count;i++)
			{
				ColDefinition col=(ColDefinition)colList[i];
				// Each column line is indented with a tab and rendered by ToStringWithDef.
				ddl=ddl+"\t"+col.ToStringWithDef();
				ddl=ddl+",\n";
			}
			# endregion

			# region 主键,索引,以及表目录
			// This pattern repeats throughout. A non-empty Owner selects the ALL_ views filtered
			// by that owner, and an empty Owner selects the USER_ views of the connected user.
			// Names are put into literals through EscapeSqlString.
			if (this.SchemaInfo.Owner!="")
			{
				strsql="select IOT_NAME,IOT_TYPE "+
					"from ALL_TABLES where Owner='"+EscapeSqlString(this.SchemaInfo.Owner)+"'"+ 
					"       and TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
			}
			else
			{
				strsql="select IOT_NAME,IOT_TYPE "+
					"from USER_TABLES where TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
			}
			DataRow myrow=Connection.CEO.GetDataRow(strsql);
			isIOT=false;
			// Column 1 is IOT_TYPE, and only the exact value IOT marks an index-organized table. A
			// missing row, or any other value such as IOT_OVERFLOW, counts as an ordinary table.
			if (myrow!=null && myrow[1].ToString()=="IOT")
				isIOT=true;
			else
				isIOT=false;
				
			string ddl_key="";
			string iotInclude="";
			// The key is read for an index-organized table even when IsGetPK is false, because
			// Oracle requires such a table to declare its primary key in the create statement.
			if (scriptOption.IsGetPK || isIOT)
			{
			
				if (this.SchemaInfo.Owner!="")
				{
					// The (+) outer joins on ALL_INDEXES keep the key rows when no index has the
					// constraint's name; the storage columns are then empty. There is one row per
					// key column, ordered by position, with the index attributes repeated on each
					// row.
					strsql=
						"select C.CONSTRAINT_NAME,C.STATUS,C.DEFERRABLE,"+
						"        C.DEFERRED,C.VALIDATED,C.CONSTRAINT_NAME as INDEX_NAME,"+
						"        ALL_CONS_COLUMNS.COLUMN_NAME,I.TABLESPACE_NAME,"+
						"        I.INI_TRANS,I.MAX_TRANS,"+
						"        I.INITIAL_EXTENT/1024 INITIAL_EXTENT,"+
						"        I.NEXT_EXTENT/1024 Next_EXTENT,I.MIN_EXTENTS,"+
						"        I.MAX_EXTENTS,I.PCT_INCREASE,I.PCT_THRESHOLD,"+
						"        I.INCLUDE_COLUMN,I.FREELISTS,I.FREELIST_GROUPS,"+
						"        I.PCT_FREE,I.LOGGING from ALL_INDEXES I,ALL_CONSTRAINTS C,ALL_CONS_COLUMNS where  "+
						(iversion>=9?"NVL(C.INDEX_OWNER,C.OWNER)=I.OWNER(+) and ":"")+
						"       C.CONSTRAINT_NAME=I.INDEX_NAME(+)"+
						"        and I.TABLE_OWNER(+)=C.OWNER"+
						"        and I.TABLE_NAME(+)=C.TABLE_NAME"+
						"        and C.OWNER=ALL_CONS_COLUMNS.OWNER"+
						"        and C.CONSTRAINT_NAME=ALL_CONS_COLUMNS.CONSTRAINT_NAME"+
						"        and C.TABLE_NAME=ALL_CONS_COLUMNS.TABLE_NAME"+
						"        and C.CONSTRAINT_TYPE='P'"+
						"        and C.Owner='"+EscapeSqlString(this.SchemaInfo.Owner)+"'"+
						"       and C.TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'"+
						" order by ALL_CONS_COLUMNS.POSITION";
				}
				else
				{
					strsql="select C.OWNER,C.CONSTRAINT_NAME,C.CONSTRAINT_TYPE,"+
						"        C.TABLE_NAME,C.DELETE_RULE,C.STATUS,"+
						"        C.DEFERRABLE,C.DEFERRED,C.VALIDATED,"+
						"        C.CONSTRAINT_NAME as INDEX_NAME,COL.COLUMN_NAME,"+
						"        I.TABLESPACE_NAME,I.INI_TRANS,I.MAX_TRANS,"+
						"        I.INITIAL_EXTENT/1024 INITIAL_EXTENT,"+
						"        I.Next_EXTENT/1024 Next_EXTENT,I.MIN_EXTENTS,"+
						"        I.MAX_EXTENTS,I.PCT_INCREASE,I.PCT_THRESHOLD,I.INCLUDE_COLUMN,"+
						"        I.FREELISTS,I.FREELIST_GROUPS,I.PCT_FREE,"+
						"        I.LOGGING from USER_INDEXES I,USER_CONSTRAINTS C,"+
						"        USER_CONS_COLUMNS COL where C.OWNER=I.TABLE_OWNER(+)"+
						"        and C.TABLE_NAME=I.TABLE_NAME(+)"+
						"        and C.CONSTRAINT_NAME=I.INDEX_NAME(+)"+
						"        and C.CONSTRAINT_NAME=COL.CONSTRAINT_NAME"+
						"        and C.OWNER=COL.OWNER"+
						"        and C.TABLE_NAME=COL.TABLE_NAME"+
						"        and C.CONSTRAINT_TYPE='P'"+
						"        and C.TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'" +
						" order by COL.POSITION";
				}
				
 				// If the key query throws, that is treated as having no key, and the key clause is
 				// skipped.
 				try
				{
					myTab=Connection.CEO.GetDataTable(strsql);
				}
				catch
				{
					myTab=null;
				}
 				if (myTab!=null && myTab.Rows.Count>0)
				{
					// The constraint name is taken from the first row and the columns from every
					// row. For example, rows ID and LINE give "Constraint PK_T Primary
					// Key(ID,LINE)".
					ddl=ddl+ "Constraint "+myTab.Rows[0]["CONSTRAINT_NAME"].ToString()+" "+"Primary Key(";
					foreach (DataRow myr in myTab.Rows)
					{
						ddl=ddl+myr["COLUMN_NAME"].ToString()+",";
					}
					if (isIOT)
					{
						// INCLUDE_COLUMN is a 1-based column position that is turned into a name
						// by indexing colList, which assumes colList is in table column order. For
						// example, 4 picks colList[3]. Empty or 0 means no Including clause.
						iotInclude=myTab.Rows[0]["INCLUDE_COLUMN"].ToString();
						if (iotInclude!="" && iotInclude!="0")
						{
							ColDefinition colDef;
							colDef=(ColDefinition)colList[int.Parse(iotInclude)-1];
							iotInclude=colDef.Name;
						}
						else
							iotInclude="";
					}

					ddl=ddl.TrimEnd(",".ToCharArray())+")";
					DataRow myT=myTab.Rows[0];
					// Deferrable and Initially Deferred are written only for ordinary tables,
					// never for an index-organized one.
					if (!isIOT)
					{
						if (myT["DEFERRABLE"].ToString()=="DEFERRABLE")
							ddl=ddl+" Deferrable ";
						if (myT["DEFERRED"].ToString()=="DEFERRED")
							ddl=ddl+" Initially Deferred ";
						ddl=ddl+"\n";
					}
					
					// ddl_key holds the key index's storage text. For an ordinary table it is
					// appended inline after Using Index. For an index-organized table it is kept
					// and written after Organization Index further down. It is filled only when
					// IsGetStorage is set and the index has a tablespace.
					ddl_key="";
					if (scriptOption.IsGetStorage && myT["TABLESPACE_NAME"].ToString()!="")
					{
						ddl_key= "TableSpace "+myT["TABLESPACE_NAME"].ToString()+"\nStorage(";
						// The query divided the extent sizes by 1024, hence the K suffix. For
						// example, 65536 bytes is written as Initial 64K.
						if (myT["INITIAL_EXTENT"].ToString()!="")
							ddl_key=ddl_key+"Initial "+myT["INITIAL_EXTENT"].ToString()+"K ";
						if (myT["Next_EXTENT"].ToString()!="")
							ddl_key=ddl_key+"Next "+myT["NEXT_EXTENT"].ToString()+"K ";
						if (myT["MIN_EXTENTS"].ToString()!="")
							ddl_key=ddl_key+" MinExtents "+myT["MIN_EXTENTS"].ToString();
						if (myT["MAX_EXTENTS"].ToString()!="")
							ddl_key=ddl_key+" MaxExtents "+myT["MAX_EXTENTS"].ToString();
						if (myT["PCT_INCREASE"].ToString()!="")
							ddl_key=ddl_key+" PctIncrease "+myT["PCT_INCREASE"].ToString();
						if (myT["FREELISTS"].ToString()!="")
							ddl_key=ddl_key+" FreeLists "+myT["FREELISTS"].ToString();
						if (myT["FREELIST_GROUPS"].ToString()!="")
							ddl_key=ddl_key+" FreeList Groups "+myT["FREELIST_GROUPS"].ToString();
						ddl_key=ddl_key+")\n";
						if (myT["PCT_FREE"].ToString()!="")
							ddl_key=ddl_key+" PctFree "+myT["PCT_FREE"].ToString();
						if (myT["PCT_THRESHOLD"].ToString()!="")
							ddl_key=ddl_key+" PctThreshold "+myT["PCT_THRESHOLD"].ToString();
						if (myT["INI_TRANS"].ToString()!="")
							ddl_key=ddl_key+" IniTrans "+myT["INI_TRANS"].ToString();
						if (myT["MAX_TRANS"].ToString()!="")
							ddl_key=ddl_key+" MaxTrans "+myT["MAX_TRANS"].ToString();
						// A disabled constraint gets DISABLE, plus VALIDATE when it is validated.
						// An enabled constraint gets NOVALIDATE only when it is not validated,
						// since enabled and validated is Oracle's default.
						if (myT["STATUS"].ToString()=="DISABLED")
						{
							ddl_key=ddl_key+" DISABLE ";
							if (myT["VALIDATED"].ToString()=="VALIDATED")
								ddl_key=ddl_key+" VALIDATE ";
						}
						else
						{
							if (myT["VALIDATED"].ToString()=="NOT VALIDATED")
								ddl_key=ddl_key+" NOVALIDATE ";
						}
						if (myT["LOGGING"].ToString()!="YES")
							ddl_key=ddl_key+" NoLogging ";
						if (!isIOT)
							ddl=ddl+"Using Index "+ddl_key;
					}
					
					// The key clause ends with ",\n" like every other clause inside the
					// parentheses.
					ddl=ddl+",\n";
				}
			
			}
#region Check语句
			// Check constraints are those with CONSTRAINT_TYPE 'C'.
			if (scriptOption.IsGetCheck)
			{
				if (this.SchemaInfo.Owner!="")
				{
					strsql="select OWNER,CONSTRAINT_NAME,SEARCH_CONDITION,STATUS,"+
						"        VALIDATED,GENERATED from ALL_CONSTRAINTS C where CONSTRAINT_TYPE='C'"+
						"     and C.Owner='"+EscapeSqlString(this.SchemaInfo.Owner)+"'" +
						"       and C.TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
				}
				else
				{
					strsql="select OWNER,CONSTRAINT_NAME,SEARCH_CONDITION,STATUS,"+
						"        VALIDATED,GENERATED from USER_CONSTRAINTS C where C.CONSTRAINT_TYPE='C'"+
						"        and C.TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
				}

				try
				{
					myTab=Connection.CEO.GetDataTable(strsql);
				}
				catch
				{
					myTab=null;
				}
				if (myTab!=null)
				{
					foreach (DataRow myr in myTab.Rows)
					{
						string ss=myr["SEARCH_CONDITION"].ToString().Trim();
						// Oracle records column NOT NULL rules as check constraints ending in IS
						// NOT NULL, so those are left out here. A check whose name Oracle
						// generated is not scripted either.
						if (ss!="" 
							&& myr["GENERATED"].ToString()!="GENERATED NAME"
							&& !ss.EndsWith(" IS NOT NULL"))
						{
							ddl=ddl+"Constraint "+myr["CONSTRAINT_NAME"].ToString()+" Check("+ss+")";
							if (myr["STATUS"].ToString()=="DISABLED")
							{
								ddl=ddl+" Disable ";
								if (myr["VALIDATED"].ToString()=="VALIDATED")
									ddl=ddl+" Validate ";
							}
							else
							{
								if (myr["VALIDATED"].ToString()=="NOT VALIDATED")
									ddl=ddl+" Novalidate";
							}
							ddl=ddl+",\n";
						}
					}
				}
			}
			#endregion

#region 外键语句
			// closeTable becomes false only when the foreign-key query throws. In that case the
			// closing parenthesis and the Organization Index line are not written.
			bool closeTable=true;
			if (scriptOption.IsGetFK)
			{
				if (this.SchemaInfo.Owner!="")
				{
					strsql=
						"select CONSTRAINT_NAME,R_OWNER,R_CONSTRAINT_NAME,"+
						"        DELETE_RULE,STATUS,DEFERRABLE,DEFERRED,"+
						"        VALIDATED from ALL_CONSTRAINTS where CONSTRAINT_TYPE='R'"+
						"        and Owner='"+EscapeSqlString(this.SchemaInfo.Owner)+"'"+
						"       and TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
				}
				else
				{
					strsql="select OWNER,CONSTRAINT_NAME,R_OWNER,"+
						"        R_CONSTRAINT_NAME,DELETE_RULE,STATUS,DEFERRABLE,"+
						"        DEFERRED,VALIDATED,GENERATED from USER_CONSTRAINTS where CONSTRAINT_TYPE='R'"+
						"        and TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
				}
				try
				{
					myTab=Connection.CEO.GetDataTable(strsql);
				}
				catch
				{
					myTab=null;
					closeTable=false;
				}
				if (myTab!=null)
				{
					foreach (DataRow myr in myTab.Rows)
					{
						// Each type R constraint becomes "Constraint name Foreign  Key(cols)". Its
						// columns come from a separate query per constraint, ordered by POSITION.
						ddl=ddl+"Constraint "+
							myr["CONSTRAINT_NAME"].ToString()+" "+
							"Foreign  Key(";
						if (this.SchemaInfo.Owner!="")
						{
							strsql="select COLUMN_NAME from ALL_CONS_COLUMNS where OWNER='"+EscapeSqlString(this.SchemaInfo.Owner)+"'"+
								"        and TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'"+
								"        and CONSTRAINT_NAME='"+EscapeSqlString(myr["CONSTRAINT_NAME"].ToString())+"' order by POSITION";
						}
						else
						{
							strsql="select COLUMN_NAME from USER_CONS_COLUMNS where TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'"+
								"        and CONSTRAINT_NAME='"+EscapeSqlString(myr["CONSTRAINT_NAME"].ToString())+"' order by POSITION";
						}
						DataTable dt4=Connection.CEO.GetDataTable(strsql);
						foreach (DataRow myr3 in dt4.Rows)
						{
							ddl=ddl+myr3["COLUMN_NAME"].ToString()+",";
						}
						if (ddl.EndsWith(","))
							ddl=ddl.Remove(ddl.Length-1,1);
						ddl=ddl+")";
						ddl=ddl+"\n References ";
						
						// The referenced columns come from the constraint named by R_OWNER and
						// R_CONSTRAINT_NAME, restricted to type P and ordered by position.
						if (this.SchemaInfo.Owner!="")
						{
							strsql="select C_R.TABLE_NAME,COL.COLUMN_NAME from ALL_CONSTRAINTS C_R,ALL_CONS_COLUMNS COL where "+
								"C_R.CONSTRAINT_NAME=COL.CONSTRAINT_NAME"+
								"        and C_R.OWNER=COL.OWNER"+
								"        and C_R.TABLE_NAME=COL.TABLE_NAME"+
								"        and C_R.CONSTRAINT_TYPE='P'"+
								"        and C_R.OWNER='"+EscapeSqlString(myr["R_OWNER"].ToString())+"'"+
								"        and C_R.CONSTRAINT_NAME='"+EscapeSqlString(myr["R_CONSTRAINT_NAME"].ToString())+"'" +
								" order by COL.POSITION";
						}
						else
						{
							strsql="select C_R.TABLE_NAME,COL.COLUMN_NAME from USER_CONSTRAINTS C_R,USER_CONS_COLUMNS COL where "+
								"C_R.CONSTRAINT_NAME=COL.CONSTRAINT_NAME"+
								"        and C_R.OWNER=COL.OWNER"+
								"        and C_R.TABLE_NAME=COL.TABLE_NAME"+
								"        and C_R.CONSTRAINT_TYPE='P'"+
								"        and C_R.OWNER='"+EscapeSqlString(myr["R_OWNER"].ToString())+"'"+
								"        and C_R.CONSTRAINT_NAME='"+EscapeSqlString(myr["R_CONSTRAINT_NAME"].ToString())+"'" +
								" order by COL.POSITION";
						}
						DataTable refTab;
						try
						{
							refTab=Connection.CEO.GetDataTable(strsql);
						}
						catch
						{
							refTab=null;
						}
						if (refTab!=null)
						{
							// The retry runs only on the USER_ path. It switches to the ALL_
							// views, which can show constraints of other owners, and also accepts
							// unique ('U') constraints as the referenced key.
							if (refTab.Rows.Count==0 && this.SchemaInfo.Owner=="")		// 如果没有对应的唯一索引,则判断是否为同一用户建立的表
							{
								strsql="select C_R.TABLE_NAME,COL.COLUMN_NAME from ALL_CONSTRAINTS C_R,ALL_CONS_COLUMNS COL where "+
									"C_R.CONSTRAINT_NAME=COL.CONSTRAINT_NAME"+
									"        and C_R.OWNER=COL.OWNER"+
									"        and C_R.TABLE_NAME=COL.TABLE_NAME"+
									"        and C_R.CONSTRAINT_TYPE in ('P','U')"+
									"        and C_R.OWNER='"+EscapeSqlString(myr["R_OWNER"].ToString())+"'"+
									"        and C_R.CONSTRAINT_NAME='"+EscapeSqlString(myr["R_CONSTRAINT_NAME"].ToString())+"'" +
									" order by COL.POSITION";
								refTab=Connection.CEO.GetDataTable(strsql);
							}

							if (refTab.Rows.Count>0)
							{
								// The reference is written as R_OWNER.TABLE(col,...), using the
								// table name from the first referenced row.
								ddl=ddl+myr["R_OWNER"].ToString()+"."+refTab.Rows[0]["TABLE_NAME"].ToString()+"(";
								foreach (DataRow myRow in refTab.Rows)
								{
									ddl=ddl+myRow["COLUMN_NAME"].ToString()+",";
								}
								if (ddl.EndsWith(","))
									ddl=ddl.Substring(0,ddl.Length-1);
								ddl=ddl+")\n";
							}
						}
						// Any DELETE_RULE other than NO ACTION is written after On Delete, for
						// example On Delete CASCADE.
						if (myr["DELETE_RULE"].ToString()!="NO ACTION")
							ddl=ddl+"On Delete "+myr["DELETE_RULE"].ToString()+" ";
						if (myr["DEFERRABLE"].ToString()=="DEFERRABLE")
							ddl=ddl+" Deferrable ";
						if (myr["DEFERRED"].ToString()=="DEFERRED")
							ddl=ddl+" Initially Deferred ";

						if (myr["STATUS"].ToString()=="DISABLED")
						{
							ddl=ddl+" Disable ";
							if (myr["VALIDATED"].ToString()=="VALIDATED")
								ddl=ddl+" Validate ";
						}
						else
						{
							if (myr["VALIDATED"].ToString()=="NOT VALIDATED")
								ddl=ddl+" NoValidate ";
						}
						// TrimEnd with an empty character array strips trailing white space, so
						// the clause ends cleanly before ",\n".
						ddl=ddl.TrimEnd(new char[]{});
						ddl=ddl+",\n";
					}
				}
			}
#endregion

			if (closeTable)
			{
				// The last clause's ",\n" (and any carriage return) is stripped before the table
				// is closed. For example, "...Primary Key(ID),\n" becomes "...Primary
				// Key(ID)\n)\n".
				ddl=ddl.TrimEnd(",\n\r".ToCharArray())+"\n)\n";
				if (isIOT)
				{
					ddl=ddl+"Organization Index\n";
				}
			}

#endregion

			// storageRead becomes false only when the ordinary-table storage query throws. The
			// statement separator after the create statement is then left out.
			bool storageRead=true;
#region 存储语句
			// For an index-organized table this section runs even when IsGetStorage is false. In
			// that case ddl_key is empty, so only Including and the overflow clauses can appear.
			if (scriptOption.IsGetStorage || isIOT)
			{
				// 如果是IOT则表的存储为IOT 主键的存储
				if (isIOT)
				{
					// A blank ddl_key is skipped. Otherwise the key index's segment attributes
					// follow Organization Index directly.
					if (ddl_key.Trim()!="")
						ddl=ddl+ddl_key+"\n";
					if (iotInclude!="")
						ddl=ddl+"Including "+iotInclude+"\n";
					if (this.SchemaInfo.Owner!="")
					{
						// The overflow segment appears as an ALL_TABLES row with IOT_TYPE
						// IOT_OVERFLOW and IOT_NAME equal to this table. This query has no catch,
						// so a failure here propagates to the caller.
						strsql="select TABLESPACE_NAME,PCT_FREE,PCT_USED,INI_TRANS,MAX_TRANS,"+
							"        INITIAL_EXTENT/1024 INITIAL_EXTENT,NEXT_EXTENT/1024 NEXT_EXTENT,"+ 
							"  MIN_EXTENTS,MAX_EXTENTS,"+
							"        PCT_INCREASE,FREELISTS,FREELIST_GROUPS,LOGGING,CACHE from ALL_TABLES where IOT_TYPE = 'IOT_OVERFLOW'"+
							"       and OWNER = '"+EscapeSqlString(this.SchemaInfo.Owner)+"'"+
							"       and IOT_NAME = '"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
					}
					else
					{
						strsql="select TABLESPACE_NAME,PCT_FREE,PCT_USED,INI_TRANS,MAX_TRANS,"+
							"        INITIAL_EXTENT/1024 INITIAL_EXTENT,NEXT_EXTENT/1024 NEXT_EXTENT,"+ 
							"  MIN_EXTENTS,MAX_EXTENTS,"+
							"        PCT_INCREASE,FREELISTS,FREELIST_GROUPS,LOGGING,CACHE from USER_TABLES where IOT_TYPE = 'IOT_OVERFLOW'"+
							"       and IOT_NAME = '"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
					}
					myTab=Connection.CEO.GetDataTable(strsql);
					foreach (DataRow myr in myTab.Rows)
					{
						ddl=ddl+"Overflow Tablespace "+myr["TABLESPACE_NAME"].ToString()+"\nStorage(";
						if (myr["INITIAL_EXTENT"].ToString()!="")
							ddl=ddl+"Initial "+myr["INITIAL_EXTENT"].ToString()+"K ";
						if (myr["Next_EXTENT"].ToString()!="")
							ddl=ddl+"Next "+myr["NEXT_EXTENT"].ToString()+"K ";
						if (myr["MIN_EXTENTS"].ToString()!="")
							ddl=ddl+" MinExtents "+myr["MIN_EXTENTS"].ToString();
						if (myr["MAX_EXTENTS"].ToString()!="")
							ddl=ddl+" MaxExtents "+myr["MAX_EXTENTS"].ToString();
						if (myr["PCT_INCREASE"].ToString()!="")
							ddl=ddl+" PctIncrease "+myr["PCT_INCREASE"].ToString();
						if (myr["FREELISTS"].ToString()!="")
							ddl=ddl+" FreeLists "+myr["FREELISTS"].ToString();
						if (myr["FREELIST_GROUPS"].ToString()!="")
							ddl=ddl+" FreeList Groups "+myr["FREELIST_GROUPS"].ToString();
						ddl=ddl+")\n";
						if (myr["PCT_FREE"].ToString()!="")
							ddl=ddl+" PctFree "+myr["PCT_FREE"].ToString();
						if (myr["INI_TRANS"].ToString()!="")
							ddl=ddl+" IniTrans "+myr["INI_TRANS"].ToString();
						if (myr["MAX_TRANS"].ToString()!="")
							ddl=ddl+" MaxTrans "+myr["MAX_TRANS"].ToString();
						if (myr["LOGGING"].ToString()!="YES")
							ddl=ddl+" NoLogging ";
						ddl=ddl+"\n";
					}
				}
				else
				{
					if (this.SchemaInfo.Owner!="")
					{
						strsql="select TABLESPACE_NAME,PCT_FREE,PCT_USED,INI_TRANS,"+
							"        MAX_TRANS,MIN_EXTENTS,MAX_EXTENTS,PCT_INCREASE,"+
							"        FREELISTS,FREELIST_GROUPS,LOGGING,"+
							"        INITIAL_EXTENT/1024 INITIAL_EXTENT,"+
							"        NEXT_EXTENT/1024 NEXT_EXTENT,IOT_TYPE,PARTITIONED from ALL_TABLES where Owner='"+EscapeSqlString(this.SchemaInfo.Owner)+"'" +
							"       and TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
					}
					else
					{
						strsql="select TABLESPACE_NAME,PCT_FREE,PCT_USED,INI_TRANS,"+
							"        MAX_TRANS,MIN_EXTENTS,MAX_EXTENTS,PCT_INCREASE,"+
							"        FREELISTS,FREELIST_GROUPS,LOGGING,"+
							"        INITIAL_EXTENT/1024 INITIAL_EXTENT,"+
							"        NEXT_EXTENT/1024 NEXT_EXTENT,IOT_TYPE,PARTITIONED from USER_TABLES where TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
					}
					
					try
					{
						myrow=Connection.CEO.GetDataRow(strsql);
					}
					catch
					{
						myrow=null;
						storageRead=false;
					}
					if (storageRead)
					{
						// For a partitioned table, GetPartitionDDL's clause takes the place of the
						// table-level tablespace and storage text.
						if (myrow!=null && myrow["PARTITIONED"].ToString()=="YES")
						{
							ddl=ddl+GetPartitionDDL()+"\n";
						}
						else if (myrow!=null)
						{
							// A table row with no tablespace gets no storage clause at all.
							if (myrow["TABLESPACE_NAME"].ToString()!="")
							{
								ddl=ddl+"TableSpace "+myrow["TABLESPACE_NAME"].ToString()+"\nStorage(";
								if (myrow["INITIAL_EXTENT"].ToString()!="")
									ddl=ddl+"Initial "+myrow["INITIAL_EXTENT"].ToString()+"K ";
								if (myrow["NEXT_EXTENT"].ToString()!="")
									ddl=ddl+"Next "+myrow["NEXT_EXTENT"].ToString()+"K ";
								if (myrow["MIN_EXTENTS"].ToString()!="")
									ddl=ddl+" MinExtents "+myrow["MIN_EXTENTS"].ToString();
								if (myrow["MAX_EXTENTS"].ToString()!="")
									ddl=ddl+" MaxExtents "+myrow["MAX_EXTENTS"].ToString();
								if (myrow["PCT_INCREASE"].ToString()!="")
									ddl=ddl+" PctIncrease "+myrow["PCT_INCREASE"].ToString();
								if (myrow["FREELISTS"].ToString()!="")
									ddl=ddl+" FreeLists "+myrow["FREELISTS"].ToString();
								if (myrow["FREELIST_GROUPS"].ToString()!="")
									ddl=ddl+" FreeList Groups "+myrow["FREELIST_GROUPS"].ToString();
								ddl=ddl+") \n";
								if (myrow["PCT_FREE"].ToString()!="")
									ddl=ddl+" PctFree "+myrow["PCT_FREE"].ToString();
								if (myrow["PCT_USED"].ToString()!="")
									ddl=ddl+" PctUsed "+myrow["PCT_USED"].ToString();
								if (myrow["INI_TRANS"].ToString()!="")
									ddl=ddl+" IniTrans "+myrow["INI_TRANS"].ToString();
								if (myrow["MAX_TRANS"].ToString()!="")
									ddl=ddl+" MaxTrans "+myrow["MAX_TRANS"].ToString();
								if (myrow["LOGGING"].ToString()!="YES")
									ddl=ddl+" NoLogging ";
								ddl=ddl+"\n";
							}			
						}
					}
				}
			
			}
			#endregion

			// This separator ends the create statement and its storage. Everything after it is a
			// separate statement.
			if (storageRead)
				ddl=ddl+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_ORACLE)+"\n";
		

#region 表注解
			// Comment statements come after the create statement because they refer to the table.
			// GetCommentDDL already puts separators between its own statements.
			if (scriptOption.IsGetComment)
			{
				string strComment=this.GetCommentDDL(colList);
				if (  strComment!="")
					ddl=ddl+strComment+"\n"+
						StatementSeperator.GetSeperator(TDSN_TYPE.DSN_ORACLE)+"\n";
			}
#endregion
			
#region 得到索引定义
			if (scriptOption.IsGetIndex)
			{
				
			// The query returns the table's indexes except LOB indexes and the index backing the
			// primary key, which is scripted with the constraint. The key subquery is
			// outer-joined, and PK.INDEX_NAME is NULL keeps only the indexes with no match.
			strsql="select I.OWNER,I.INDEX_NAME,I.INDEX_TYPE,I.TABLE_OWNER,"+
"        I.TABLE_NAME,I.UNIQUENESS,I.TABLESPACE_NAME,"+
"        I.INITIAL_EXTENT/1024 INITIAL_EXTENT,"+
"        I.NEXT_EXTENT/1024 NEXT_EXTENT,"+
"        I.INI_TRANS,I.MAX_TRANS,I.MIN_EXTENTS,"+
"        I.MAX_EXTENTS,I.PCT_INCREASE,I.PCT_THRESHOLD,"+
"        I.INCLUDE_COLUMN,I.FREELISTS,I.FREELIST_GROUPS,"+
"        I.PCT_FREE,I.LOGGING,I.STATUS,I.PARTITIONED,"+
"        I.BUFFER_POOL from "+
"         (select OWNER,TABLE_NAME,"+(iversion>=9?"NVL(INDEX_OWNER,OWNER)":"OWNER")+" INDEX_OWNER,CONSTRAINT_NAME INDEX_NAME "+
"         from ALL_CONSTRAINTS "+
"         where CONSTRAINT_TYPE='P' and OWNER='"+EscapeSqlString(this.SchemaInfo.OwnerNotEmpty)+"' and TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"') PK,"+
"        ALL_INDEXES I where I.INDEX_NAME=PK.INDEX_NAME(+) and I.INDEX_TYPE <>'LOB'"+
"        and I.TABLE_NAME=PK.TABLE_NAME(+)"+
"        and I.TABLE_OWNER=PK.OWNER(+)"+
"        and I.OWNER=PK.INDEX_OWNER(+)"+
"        and PK.INDEX_NAME is NULL"+
"        and I.TABLE_OWNER='"+EscapeSqlString(this.SchemaInfo.OwnerNotEmpty)+"'"+
"       and I.TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'";
				
				try
				{
					myTab=Connection.CEO.GetDataTable(strsql);
				}
				catch
				{
					myTab=null;
				}

				if (myTab!=null)
				{
					foreach (DataRow myR in myTab.Rows)
					{
						ddl=ddl+"Create ";
						if (myR["INDEX_TYPE"].ToString()=="BITMAP")
							ddl=ddl+"BitMap ";
						if (myR["UNIQUENESS"].ToString()=="UNIQUE")
							ddl=ddl+"Unique ";
						string indexName;
						// An index owned by the table's owner is named plainly. Otherwise it is
						// written as OWNER.INDEX_NAME.
						if (myR["OWNER"].ToString().CompareTo(SchemaInfo.OwnerNotEmpty)==0)
							indexName=myR["INDEX_NAME"].ToString();
						else
							indexName=myR["OWNER"].ToString()+"."+myR["INDEX_NAME"].ToString();
						ddl=ddl+"Index "+indexName+" On "+SchemaInfo.ObjectName+"(";
						strsql="";
						if (this.SchemaInfo.Owner!="")
						{
							// From version 9 the DESCEND column is read. Older versions select
							// null instead, which arrives as DBNull and adds nothing. For example,
							// this can give "(COL1 ASC,COL2 DESC)".
							strsql="select COLUMN_NAME,"+(iversion>=9?"DESCEND ":"null DESCEND ")+"from ALL_IND_COLUMNS where TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"'"+
								"        and TABLE_OWNER='"+EscapeSqlString(this.SchemaInfo.Owner)+"'"+  
								"          and INDEX_NAME='"+EscapeSqlString(myR["INDEX_NAME"].ToString())+"' order by COLUMN_POSITION";
						}
						else
						{
							strsql=
								"select COLUMN_NAME,"+(iversion>=9?"DESCEND ":"null DESCEND ")+"from USER_IND_COLUMNS where TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"' "+
								"and INDEX_NAME='"+EscapeSqlString(myR["INDEX_NAME"].ToString())+"'"+
								"order by COLUMN_POSITION ";
						}
							
						DataTable myT1=Connection.CEO.GetDataTable(strsql);
						foreach (DataRow myR1 in myT1.Rows)
						{
							ddl=ddl+myR1["COLUMN_NAME"].ToString();
							if (!(myR1["DESCEND"] is DBNull))
								ddl=ddl+" "+myR1["DESCEND"].ToString();
							ddl=ddl+",";
						}
						if (ddl.EndsWith(","))
							ddl=ddl.Substring(0,ddl.Length-1);
						ddl=ddl+")\n";
						// Tablespace and Storage are written only with IsGetStorage. PctFree,
						// PctThreshold, IniTrans, MaxTrans and NoLogging below are written for
						// every index regardless.
						if (scriptOption.IsGetStorage)
						{
							if (myR["TABLESPACE_NAME"].ToString()!="")
								ddl=ddl+" TableSpace "+myR["TABLESPACE_NAME"].ToString()+"\n";
							ddl=ddl+"Storage(";
							if (myR["INITIAL_EXTENT"].ToString()!="")
								ddl=ddl+"Initial "+myR["INITIAL_EXTENT"].ToString()+"K ";
							if (myR["NEXT_EXTENT"].ToString()!="")
								ddl=ddl+"Next "+myR["NEXT_EXTENT"].ToString()+"K ";
							if (myR["MIN_EXTENTS"].ToString()!="")
								ddl=ddl+" MinExtents "+myR["MIN_EXTENTS"].ToString();
							if (myR["MAX_EXTENTS"].ToString()!="")
								ddl=ddl+" MaxExtents "+myR["MAX_EXTENTS"].ToString();
							if (myR["PCT_INCREASE"].ToString()!="")
								ddl=ddl+" PctIncrease "+myR["PCT_INCREASE"].ToString();
							if (myR["FREELISTS"].ToString()!="")
								ddl=ddl+" FreeLists "+myR["FREELISTS"].ToString();
							if (myR["FREELIST_GROUPS"].ToString()!="")
								ddl=ddl+" FreeList Groups "+myR["FREELIST_GROUPS"].ToString();
							ddl=ddl+") \n";
						}

						if (myR["PCT_FREE"].ToString()!="")
							ddl=ddl+" PctFree "+myR["PCT_FREE"].ToString();
						if (myR["PCT_THRESHOLD"].ToString()!="")
							ddl=ddl+" PctThreshold "+myR["PCT_THRESHOLD"].ToString();
						if (myR["INI_TRANS"].ToString()!="")
							ddl=ddl+" IniTrans "+myR["INI_TRANS"].ToString();
						if (myR["MAX_TRANS"].ToString()!="")
							ddl=ddl+" MaxTrans "+myR["MAX_TRANS"].ToString();
						if (myR["LOGGING"].ToString()!="YES")
							ddl=ddl+" NoLogging ";
						// INDEX_TYPE NORMAL/REV marks a reverse-key index, which is rebuilt with
						// the Reverse keyword.
						if (myR["INDEX_TYPE"].ToString()=="NORMAL/REV")
							ddl=ddl+" Reverse ";
					
						ddl=ddl+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_ORACLE)+"\n";
					}
				}
			}
#endregion

#region 触发器定义
			if (scriptOption.IsGetTrigger)
			{
				if (this.SchemaInfo.Owner!="")
				{
					strsql=
						"select STATUS,OWNER,TRIGGER_NAME from ALL_TRIGGERS where "+
						(iversion>=9?"BASE_OBJECT_TYPE='TABLE' and ":"")+
						"       TABLE_OWNER='"+EscapeSqlString(this.SchemaInfo.Owner)+"'"+
						"        and TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"' ";
				}
				else
				{
					// USER_TRIGGERS has no OWNER column, so OwnerNotEmpty is selected as a literal
					// aliased OWNER. Both branches then give the same columns for the qualified
					// name used below.
					strsql="select STATUS,'"+EscapeSqlString(this.SchemaInfo.OwnerNotEmpty) +"' OWNER,TRIGGER_NAME from USER_TRIGGERS where "+
						(iversion>=9?"BASE_OBJECT_TYPE='TABLE' and ":"")+
						"     TABLE_NAME='"+EscapeSqlString(this.SchemaInfo.RealObjectName)+"' ";
				}
				try
				{
					myTab=Connection.CEO.GetDataTable(strsql);
				}
				catch
				{
					myTab=null;
				}
				if (myTab!=null)
				{
					foreach (DataRow My in myTab.Rows)
					{
						// Each trigger's text comes from TriggerDDL, which is built from its
						// OWNER.TRIGGER_NAME name and this connection.
						TriggerDDL trigDDL=new TriggerDDL(My["OWNER"].ToString()+"."+My["TRIGGER_NAME"].ToString(),this.SchemaInfo.Connection,EnumObjectType.Trigger);
						ddl=ddl+trigDDL.GetDDL();
						ddl=ddl+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_ORACLE)+"\n";
					}
				}
			}
#endregion
			// Trailing carriage returns, newlines, spaces and tabs are trimmed, so the script ends
			// with the last statement's separator.
			return ddl.TrimEnd(new char[]{'\r','\n',' ','\t'});
		}
		
		/// <summary>
		/// 获取表、视图、过程等的相关注解
		/// </summary>
		/// <param name="colDefs">列定义列表</param>
		/// <returns>指定对象的注解</returns>
		private string GetCommentDDL(ArrayList colDefs)
		{
			// Statements here are joined with a separator between them but not after the last one;
			// the callers append the final separator.
			string ddl="";

			ObjectCommentDDL commentTable=new ObjectCommentDDL(this.SchemaInfo);
			// The table-level comment is included only when ObjectCommentDDL reports itself valid.
			if (commentTable.IsValid())
			{
				ddl=commentTable.GetDDL();
			}

			ColDefinition def;
			foreach (object colDef in colDefs)
			{
				def=(ColDefinition)colDef;
				// Only columns with a non-empty Comment produce a statement. Oracle gets Comment
				// On Column, SQL Server gets sp_addextendedproperty, and any other DSN_TYPE adds
				// no column comments.
				if (def.Comment!="")
					if (this.SchemaInfo.DSN_TYPE==TDSN_TYPE.DSN_ORACLE)
					{
						if (ddl!="")
							ddl=ddl+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_ORACLE)+"\n";
						// Quotes in the comment are doubled. For example, Order's id becomes
						// 'Order''s id'.
						ddl=ddl+"Comment On Column "+this.SchemaInfo.ObjectName+"."+def.Name+" Is '"+def.Comment.Replace("'","''")+"'";
					}
					else if (this.SchemaInfo.DSN_TYPE==TDSN_TYPE.DSN_MSSQL)
					{
						if (ddl!="")
							ddl=ddl+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL)+"\n";
						// For example, a comment on column ID of table ORDERS owned by dbo gives
						// N'MS_Description',N'...',N'user',N'dbo',N'table',N'ORDERS',N'column',N'ID'.
						ddl=ddl+"Execute sp_addextendedproperty N'MS_Description',N'"+EscapeSqlString(def.Comment)+"',"+
							"N'user',N'"+this.SchemaInfo.OwnerNotEmpty+"',"+
							"N'table',N'"+this.SchemaInfo.RealObjectName+"',"+
							"N'column',N'"+def.Name+"' ";
					}
			}
			return ddl;
		}

		/// <summary>
		/// 以MSSQLServer方式获取表定义
		/// </summary>
		/// 
		/// <returns>表定义</returns>
		private string GetDDLInMSSQL()
		{
			// The full SQL Server script is the option-driven script with SetAllTrue called on the
			// option object.
			TableScriptOption scriptOption=new TableScriptOption();
			scriptOption.SetAllTrue();
			return GetDDLByOptionInMSSQL(scriptOption);
		}
		/// <summary>
		/// The generic-database script, built from an option object on which SetAllTrue has been
		/// called.
		/// </summary>
		private string GetDDLInOtherDB()
		{
			TableScriptOption scriptOption=new TableScriptOption();
			scriptOption.SetAllTrue();
			return GetDDLByOptionInOtherDB(scriptOption);
		}
		/// <summary>
		/// The Access script, built from an option object on which SetAllTrue has been called.
		/// </summary>
		private string GetDDLInMsAccess()
		{
			TableScriptOption scriptOption=new TableScriptOption();
			scriptOption.SetAllTrue();
			return GetDDLByOptionInMsAccess(scriptOption);
		}
		/// <summary>
		/// Access columns are rendered with ToStringWithDef. The key is added afterwards with Alter
		/// Table, and every statement is followed by the MS Access separator.
		/// </summary>
		private string GetDDLByOptionInMsAccess(TableScriptOption scriptOption)
		{
			TabColDDL colDDL=new TabColDDL(SchemaInfo);
			ArrayList colDefList=colDDL.GetColumnDefinition();
			string ddl;
			ddl="Create Table "+SchemaInfo.ObjectName+"(\n";
			PrimaryKeyDDL pkList=new PrimaryKeyDDL(SchemaInfo);
			foreach (ColDefinition def in colDefList)
			{
				ddl=ddl+def.ToStringWithDef()+",\n";
			}
			// TrimEnd with the characters of ",\n" strips any mix of trailing commas and newlines
			// after the last column.
			ddl=ddl.TrimEnd(",\n".ToCharArray());
			ddl=ddl+")";
			if (scriptOption.IsGetPK)
			{
				// GetPrimaryKey returns the key column names. An empty list means no Alter Table
				// statement is written.
				TStringList pkeyList=pkList.GetPrimaryKey();
				if (pkeyList.Count>0)
				{
					ddl=ddl+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSACCESS);
					ddl=ddl+"\n";
					ddl=ddl+"Alter Table "+SchemaInfo.ObjectName+" Add Primary Key(";
					foreach (string name in pkeyList)
					{
						ddl=ddl+name+",";
					}
					ddl=ddl.TrimEnd(",".ToCharArray())+")";
				}
			}
			ddl=ddl+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSACCESS);
			ForeignKeyList keyList=new ForeignKeyList(SchemaInfo);
			
			// Foreign keys are written whenever ForeignKeyList reports itself valid, regardless of
			// IsGetFK. Each ToDDL text is followed by a separator.
			if (keyList.IsValid())
			{
				ArrayList refList=keyList.GetFKList();
				foreach (ForeignKeyDefinition def in refList)
				{
					ddl=ddl+def.ToDDL()+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSACCESS);
				}
			}
			return ddl;
		}
		/// <summary>
		/// Works like the Access version, but columns use ToString instead of ToStringWithDef, and
		/// statements are separated only by newlines.
		/// </summary>
		private string GetDDLByOptionInOtherDB(TableScriptOption scriptOption)
		{
			TabColDDL colDDL=new TabColDDL(SchemaInfo);
			ArrayList colDefList=colDDL.GetColumnDefinition();
			string ddl;
			ddl="Create Table "+SchemaInfo.ObjectName+"(\n";
			PrimaryKeyDDL pkList=new PrimaryKeyDDL(SchemaInfo);
			foreach (ColDefinition def in colDefList)
			{
				ddl=ddl+def.ToString()+",\n";
			}
			ddl=ddl.TrimEnd(",\n".ToCharArray());
			ddl=ddl+")";
			if (scriptOption.IsGetPK)
			{
				TStringList pkeyList=pkList.GetPrimaryKey();
				if (pkeyList.Count>0)
				{
					ddl=ddl+"\n";
					ddl=ddl+"Alter Table "+SchemaInfo.ObjectName+" Add Primary Key(";
					foreach (string name in pkeyList)
					{
						ddl=ddl+name+",";
					}
					ddl=ddl.TrimEnd(",".ToCharArray())+")";
				}
			}
			ddl=ddl+"\n";
			ForeignKeyList keyList=new ForeignKeyList(SchemaInfo);
			
			if (keyList.IsValid())
			{
				ArrayList refList=keyList.GetFKList();
				foreach (ForeignKeyDefinition def in refList)
				{
					ddl=ddl+def.ToDDL()+"\n";
				}
			}
			return ddl;
		}
		/// <summary>
		/// 以MSSQLServer方式获取表定义
		/// </summary>
		/// <returns>表定义</returns>
		private string GetDDLByOptionInMSSQL(TableScriptOption scriptOption)
		{
			
			DataTable myTable;
			
			string ddl,after,strsql;

			// The DB wrapper runs the foreign-key and trigger queries. The index query goes
			// through CEO.
			DB db=new DB(this.SchemaInfo.Connection);
			
#region 获取表定义
			TabColDDL colDDL=new TabColDDL(this.SchemaInfo);
			ArrayList colList=colDDL.GetColumnDefinition(); 
			ddl="Create Table "+this.SchemaInfo.ObjectName+" (\n";
			after="";
			for (int i=0;i<colList.Count;i++)
			{
				ColDefinition col=(ColDefinition)colList[i];
				// Each column line is its ToString text, a space, and the Other text.
				ddl=ddl+col.ToString()+
					" "+
					col.Other;
				
				if (col.DefaultValue!="")
				{
					int pos,pos1;
					// A default given as a Create Default statement is not written inline. That
					// statement goes into after, followed by an SP_BindDefault call that binds the
					// default to the column.
					pos=Garrevex.Data.Parser.SQLParser.IsBeginWith("Create Default",col.DefaultValue,out pos1);
					if (pos>=0)
					{
						// after is appended at the very end of the script, so the default and rule
						// objects are created and bound only once the table exists.
						after=after+col.DefaultValue+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL)+"\n";
						string sname=col.DefaultValue.Substring(pos1);
						pos=Garrevex.Data.Parser.SQLParser.FindKeyWord(sname ,"as",2);
						// The name is the text between the Create Default keyword and the "as"
						// keyword located by FindKeyWord. For example, "Create Default df_zero as
						// 0" gives "SP_BindDefault df_zero,'T.COL'".
						string objName=sname.Substring(0,pos);
						objName=Garrevex.Data.Parser.SQLParser.TrimSQLElement(objName);
						after=after+"SP_BindDefault "+objName+",'"+SchemaInfo.ObjectName+"."+col.Name+"'";
						after=after+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL)+"\n";
					}
					else
						ddl=ddl+" default "+col.DefaultValue;

				}
				ddl=ddl+",\n";
				// Rules are handled only in their Create Rule form. Any other RuleValue text is
				// not written.
				if (col.RuleValue!="")
				{
					int pos,pos1;
					pos=Garrevex.Data.Parser.SQLParser.IsBeginWith("create rule",col.RuleValue,out pos1);
					if (pos>=0)
					{
						after=after+col.RuleValue+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL)+"\n";
						string sname=col.RuleValue.Substring(pos1);
						pos=Garrevex.Data.Parser.SQLParser.FindKeyWord(sname ,"as",2);
						string objName=sname.Substring(0,pos);
						objName=Garrevex.Data.Parser.SQLParser.TrimSQLElement(objName);
						after=after+"SP_BindRule "+objName+",'"+SchemaInfo.ObjectName+"."+col.Name+"'";
						after=after+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL)+"\n";
					}
				}
			}
			
			// 除去最后一个多余的逗号
			if (ddl.EndsWith(",\n"))
				ddl=ddl.Substring(0,ddl.Length-",\n".Length)+"\n";
			#endregion

			// The closing parenthesis is followed by the SQL Server separator, ending the create
			// statement.
			ddl=ddl+")\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL)+"\n";

			if (scriptOption.IsGetComment)
			{
				string strComment=this.GetCommentDDL(colList);
				if (  strComment!="")
					ddl=ddl+strComment+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL)+"\n";
			
			}

#region 主键
			if (scriptOption.IsGetPK)
			{
				PrimaryKeyDDL pkDDL=new PrimaryKeyDDL(this.SchemaInfo);
				bool pkIscluster;
				string pkName;
				// GetPKInMSSQL returns the key columns and, through out parameters, the constraint
				// name and whether the key is clustered. An empty name means no key statement.
				TStringList pkList=pkDDL.GetPKInMSSQL(out pkName,out pkIscluster);
				if (pkName!="")
				{
					ddl=ddl+"Alter Table "+this.SchemaInfo.ObjectName+" Add Constraint \n"+pkName+" Primary Key ";
					if (pkIscluster)
						ddl=ddl+"Clustered ";
					ddl=ddl+"(";
					foreach (string str in pkList)
					{
						ddl=ddl+str+",";
					}
					if (ddl.EndsWith(","))
						ddl=ddl.Substring(0,ddl.Length-1);
					// The key statement ends with a literal go line rather than the
					// StatementSeperator text.
					ddl=ddl+") \ngo \n";
				}

			}
#endregion

#region 索引

			if (scriptOption.IsGetIndex)
			{
				// The query returns one row per index key column. The CASE expressions label
				// clustered indexes by status bit 16 and unique ones by bit 2. The other status
				// and indid filters apply as written, and the system tables are prefixed with the
				// DBNotEmply database name.
				strsql="select indx.name,"+
					"col.name,"+
					"        case when indx.status & 16 >0 then 'clustered' else 'nonclustered' end Flag,"+
					"        case when indx.status & 2 >0 then 'unique' else 'not unique' end UniqueFlag from "+
					this.SchemaInfo.DBNotEmply+".dbo.sysindexes indx "+
					"      inner join "+
					"      (   "+
					"        "+this.SchemaInfo.DBNotEmply+".dbo.sysindexkeys keys "+
					"        inner join "+this.SchemaInfo.DBNotEmply+".dbo.syscolumns col "+
					"        on keys.colid=col.colid and col.id=keys.id"+
					"      ) "+
					"      on indx.id=keys.id and indx.indid=keys.indid where (indx.status & 2048) <= 0 "+
					"	   and (indx.status & 64) =0 "+
					"      and indx.indid > 0 and indx.indid < 255 "+
					"      and indx.id = object_id('"+EscapeSqlString(this.SchemaInfo.ObjectName)+"') order by indx.indid,keys.colid ";

				myTable=this.SchemaInfo.Connection.CEO.GetDataTable(strsql);
				string curName="";
				// Rows are grouped by index name. A new name first closes the open statement,
				// which is detected by the trailing comma, then opens "Create [Unique ][Clustered
				// ]Index name On T (". For example, IX1 on (a,b) and IX2 on (c) give two
				// statements, each ending with ") " and a go line.
				foreach (DataRow myRow in myTable.Rows)
				{
					if (myRow[0].ToString()!=curName)
					{
						if (ddl.EndsWith(","))
						{
							ddl=ddl.Substring(0,ddl.Length-1);
							ddl=ddl+") \ngo \n";
						}
						curName=myRow[0].ToString();
						ddl=ddl+"Create ";
						if (myRow[3].ToString()=="unique")
							ddl=ddl+"Unique ";
						if (myRow[2].ToString()=="clustered")
							ddl=ddl+"Clustered ";
						ddl=ddl+"Index "+curName+" On "+this.SchemaInfo.ObjectName+" (";
						ddl=ddl+myRow[1].ToString()+",";
					}
					else
					{
						ddl=ddl+myRow[1].ToString()+",";
					}
				}
				// The last open index statement is closed after the loop.
				if (myTable.Rows.Count>0 && ddl.EndsWith(","))
				{
					ddl=ddl.Substring(0,ddl.Length-1);
					ddl=ddl+") \ngo \n";
				}
			}
			
#endregion


			#region 外键定义OK

			if (scriptOption.IsGetFK)
			{
				// The query returns one row per foreign key constraint: fk.keyno = 1 keeps only
				// the first column row of each. sysreferences supplies keycnt and the column ids
				// in fkey1..fkey16 and rkey1..rkey16.
				strsql="select o.name,o.id,"+
						"        fk.constid,ref.keycnt,"+
						"        ref.fkey1,ref.fkey2,"+
						"        ref.fkey3,ref.fkey4,"+
						"        ref.fkey5,ref.fkey6,"+
						"        ref.fkey7,ref.fkey8,"+
						"        ref.fkey9,ref.fkey10,"+
						"        ref.fkey11,ref.fkey12,"+
						"        ref.fkey13,ref.fkey14,"+
						"        ref.fkey15,ref.fkey16,"+
						"        ref.rkey1,ref.rkey2,"+
						"        ref.rkey3,ref.rkey4,"+
						"        ref.rkey5,ref.rkey6,"+
						"        ref.rkey7,ref.rkey8,"+
						"        ref.rkey9,ref.rkey10,"+
						"        ref.rkey11,ref.rkey12,"+
						"        ref.rkey13,ref.rkey14,"+
						"        ref.rkey15,ref.rkey16,"+
						"        fk.rkeyid,"+
						"       p.Name refTable from "+
						this.SchemaInfo.DBNotEmply+".dbo.sysobjects p,"+
						this.SchemaInfo.DBNotEmply+".dbo.sysobjects o,"+
						this.SchemaInfo.DBNotEmply+".dbo.sysforeignkeys fk,"+
						this.SchemaInfo.DBNotEmply+".dbo.sysreferences ref where o.id=fk.constid"+
						"        and ref.constid=fk.constid"+
						"        and o.xtype='F'"+
						"        and o.parent_obj=object_id('"+EscapeSqlString(this.SchemaInfo.ObjectName)+"')"+
						"		and p.id = fk.rkeyid and fk.keyno = 1 ";
				
				DataTable dt=db.GetDataTable(strsql);
				string sub="";
				foreach (DataRow om in dt.Rows)
				{
					sub="Alter Table "+this.SchemaInfo.ObjectName+" Add Constraint "+om["name"]+" Foreign Key\n"+
						"		(";
					// For i from 1 to keycnt, fkey{i} is a column id on this table, resolved to a
					// name through syscolumns.colorder. For example, keycnt 2 reads fkey1 and
					// fkey2.
					for (int i=1;i<=int.Parse(om["keycnt"].ToString());i++)
					{
						DataTable dt1=db.GetDataTable("select name,colorder from "+this.SchemaInfo.DBNotEmply+".dbo.syscolumns where id=object_id('"+EscapeSqlString(this.SchemaInfo.ObjectName)+"')"+
							"        and colorder= "+om["fkey"+i.ToString()].ToString());
						sub=sub+dt1.Rows[0]["name"].ToString()+",";
					}
					if (sub.EndsWith(","))
						sub=sub.Substring(0,sub.Length-1);
					sub=sub+")\n"+
						"		References  "+om["refTable"].ToString()+"\n"+
						"		(";
					for (int i=1;i<=int.Parse(om["keycnt"].ToString());i++)
					{
						// The referenced columns are resolved the same way, against the table
						// whose id is rkeyid.
						DataTable dt1=db.GetDataTable("select name,colorder from "+this.SchemaInfo.DBNotEmply+".dbo.syscolumns where id="+om["rkeyid"].ToString()+""+
							"       and colorder= "+om["rkey"+i.ToString()].ToString());
						sub=sub+dt1.Rows[0]["name"].ToString()+",";
					}
					if (sub.EndsWith(","))
						sub=sub.Substring(0,sub.Length-1);
					sub=sub+")\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL);
					// A newline is added before each foreign key statement when the script does
					// not already end with one.
					if (!ddl.EndsWith("\n")) ddl+="\n";
					ddl+=sub;
				}
				if (sub!="")
					ddl+="\n";
			}

			#endregion

#region 触发器定义OK
			
			if (scriptOption.IsGetTrigger)
			{
				// Trigger ids come from sysobjects rows of type TR whose parent is this table, and
				// each trigger's text is read from syscomments. Any exception ends the section
				// without an error.
				strsql="select  id from "+this.SchemaInfo.DBNotEmply+".dbo.sysobjects where parent_obj = object_id('"+EscapeSqlString(this.SchemaInfo.ObjectName)+"') "+
					"       and type = 'TR'";

				try
				{
					DataTable myTab=db.GetDataTable(strsql);
					foreach (DataRow My in myTab.Rows)
					{
						DataRow myRow=db.GetDataRow("select Text from "+this.SchemaInfo.DBNotEmply+".dbo.syscomments where id = "+My[0].ToString());
						if (myRow!=null)
						{
							ddl=ddl+myRow[0].ToString()+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL)+"\n";
						}
					}
				}
				catch{}
			}


#endregion

			// The deferred default and rule statements go last, once the table exists.
			if (after!="")
				ddl=ddl+"\n"+after;
			// An empty character array makes TrimEnd strip trailing white space.
			return ddl.TrimEnd(new char[]{});
		}
		
		/// <summary>
		/// 以Sybase方式获取表定义
		/// </summary>
		/// <returns>表定义</returns>
		private string GetDDLInSybase()
		{
			TableScriptOption scriptOption=new TableScriptOption();
			scriptOption.SetAllTrue();
			return GetDDLByOptionInSybase(scriptOption);
		}

		/// <summary>
		/// The Sybase script puts the primary key inside the create statement. Indexes, foreign
		/// keys and triggers follow as separate statements, each preceded by a newline and followed
		/// by the Sybase separator.
		/// </summary>
		private string GetDDLByOptionInSybase(TableScriptOption scription)
		{
		
		#region 获取表定义

			// 获取所有列定义
			string ddl="Create Table "+this.SchemaInfo.ObjectName+"(\n";
			DB db=new DB(this.SchemaInfo.Connection);
			TabColDDL colDDL=new TabColDDL(this.SchemaInfo);
			ArrayList defList=colDDL.GetColumnDefinition();
		

			for (int i=0;i<defList.Count;i++)
			{
				ColDefinition def=(ColDefinition)defList[i];
				ddl=ddl+def.ToStringWithDef();				
				// Other equal to "1" marks an identity column, which gets the Identity keyword.
				if (def.Other=="1")
				{
					ddl=ddl+" Identity";
				}
				ddl=ddl+",\n";
			}
			// The trailing ",\n" after the last column is stripped before any key constraint is
			// added.
			ddl=ddl.TrimEnd(",\n".ToCharArray());
			if (scription.IsGetPK)
			{
				PrimaryKeyDDL pkDDL=new PrimaryKeyDDL(this.SchemaInfo);
				TStringList pkList;
				string pkName;
				bool pkIsCluster;
				// A null list from GetPKInSybase means the table has no key. The newline below is
				// added either way.
				pkList=pkDDL.GetPKInSybase(out pkName,out pkIsCluster);
				if (pkList!=null)
				{
					// The key becomes an inline Constraint clause after the columns, marked
					// Clustered when the out flag says so.
					ddl=ddl+",\nConstraint "+pkName+" Primary Key ";
					if (pkIsCluster)
						ddl=ddl+"Clustered ";
					ddl=ddl+"(";
					foreach (string s in pkList)
					{
						ddl=ddl+s+",";
					}
					ddl=ddl.TrimEnd(",".ToCharArray());
					ddl=ddl+")";
				}
				ddl=ddl+"\n";
			}
			// The closing parenthesis and separator end the create statement.
			ddl=ddl+")\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_SYBASE);

			#endregion



			#region 得到索引定义

			if (scription.IsGetIndex)
			{

				// Each IndexDefinition from IndexDDL becomes its own Create ... Index statement.
				IndexDDL indx=new IndexDDL(SchemaInfo);
				ArrayList aIdxs;
				aIdxs=indx.GetIndexDDL();
				foreach (IndexDefinition def in aIdxs)
				{
					// Uniqueness is written only when it applies. Clustering is always written
					// explicitly, whether or not it applies.
					string idx="Create";
					if (def.IsUnique)
						idx=idx+" Unique";
					if (def.IsCluster)
						idx=idx+" Clustered";
					else
						idx=idx+" Nonclustered";
					idx=idx+" Index "+def.IndexName;
					idx=idx+"\nOn "+this.SchemaInfo.ObjectName+"(";
					foreach (string s in (ArrayList)def.Columns)
					{
						idx=idx+s+",";
					}
					idx=idx.TrimEnd(",".ToCharArray());
					idx=idx+")";
					
					ddl=ddl+"\n"+idx+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_SYBASE);
				}

			}
		
		#endregion

			

		#region 获取外键定义
			if (scription.IsGetFK)
			{
				// Foreign keys come from ForeignKeyList. Each ToDDL text is added as its own
				// statement, with no IsValid check as in the Access path.
				ForeignKeyList fKList=new ForeignKeyList(this.SchemaInfo);
				ArrayList aFK=fKList.GetFKList();
				for (int i=0;i<aFK.Count;i++)
				{
					ForeignKeyDefinition FKDef=(ForeignKeyDefinition)aFK[i];
					ddl=ddl+"\n"+FKDef.ToDDL()+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_SYBASE);					
				}
			}
		#endregion
		
		#region 得到触发器定义
			
			if (scription.IsGetTrigger)
			{
				// Trigger names come from TriggerList, and a null list means there are none. Each
				// name is scripted by TriggerDDL on this.Connection.
				TriggerList trigs=new TriggerList(this.SchemaInfo);
				TStringList triggerList=trigs.GetTriggerList();
				if (triggerList!=null)
				{
					foreach (string tig in (ArrayList)triggerList)
					{
						TriggerDDL trigDDL=new TriggerDDL(tig,this.Connection,EnumObjectType.Trigger);
						ddl=ddl+"\n"+trigDDL.GetDDL()+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_SYBASE);					
					}
				}
			}
		#endregion
			// The Sybase script is returned without trailing trimming, so it ends with the last
			// separator.
			return ddl;
		}
	}
}
