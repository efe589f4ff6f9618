using System;
using System.Collections;
using System.Data;

using Garrevex.Common;
using Garrevex.DbAccess;

namespace Garrevex.Data.DDL
{
    /// <summary>
    /// Represents a collection of foreign key definitions
    /// </summary>
    public class ForeignKeyList : ObjectDDL
    {
        /// <summary>
        /// Creates an instance of ForeignKeyList with a specified database connection
        /// </summary>
        /// <param name="schemaInfo">The database connection for the collection operation</param>
        public ForeignKeyList(ObjectSchema schemaInfo):
        base (schemaInfo)
        {}

        /// <summary>
        /// Creates an instance of ForeignKeyList with specified database connection, object name and object type
        /// </summary>
        /// <param name="objectName">The database object name</param>
        /// <param name="connection">The database connection for the collection operation</param>
        /// <param name="objectType">The database object type</param>
        public ForeignKeyList(string objectName, DBConnection connection, EnumObjectType objectType): 
        base (objectName, connection, objectType)
        {}

        /// <summary>
        /// Determines if the object DDL is valid, override the parent one.
        /// </summary>
        /// <returns>True if the object DDL is valid, otherwize false</returns>
        public override bool IsValid()
        {
            // Valid only when a method named GetFKList can be found, either here or through
            // whatever lookup Exists performs in the base class.
            return Exists("GetFKList");
        }

        /// <summary>
        /// Get the collection of foreign key of the object
        /// </summary>
        /// <returns>The collection of foreign key</returns>
        public ArrayList GetFKList()
        {
            // The call is dispatched by name through the base class, so the engine-specific
            // private readers here are reached this way rather than called directly.
            object result = Invoke("GetFKList",null);
			if( result == null ) 
				return null;
			// A non-null result must be an ArrayList of ForeignKeyDefinition; any other type
			// throws InvalidCastException here.
			return (ArrayList)result;

		}
        
		/// <summary>
		/// Get the foreign key DDL script
		/// </summary>
		/// <param name="fkName">The name of the foreign key</param>
		/// <returns>DDL of the foreign key with specified name</returns>
		public string GetDDL(string fkName)
        {
            // GetFKList can return null. The foreach below then throws NullReferenceException
            // rather than returning an empty string.
            ArrayList list = GetFKList();
			
			foreach( ForeignKeyDefinition def in list )
			{
				// The name match is an exact, case-sensitive string comparison. The first match
				// wins if two keys share a name.
				if( def.Name == fkName )
				{
					return def.ToDDL();
				}
			}
			// An empty string means no foreign key with that name was found on the table.
			return "";
		}

		/// <summary>
		/// Doubles the single quotes of a value placed inside a SQL string literal
		/// </summary>
		/// <param name="value">The value to escape</param>
		/// <returns>The escaped value</returns>
		private static string EscapeLiteral(string value)
		{
			if( value == null )
				return null;
			// Doubling quotes keeps a name such as O'Brien inside the literal: O'Brien becomes
			// 'O''Brien' in the SQL.
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Get the FK list in MS Access 	
		/// </summary>
		/// <returns>The foreign key list for Access</returns>
		private ArrayList GetFKListInMsAccess()
		{
			ODBCDriver odbcDriver = new ODBCDriver();
			OleCSNInfo info = SchemaInfo.Connection.GetOleCSNInfo();
			// The user id and password are appended after the file-based connection string, so an
			// empty password still yields ";PWD=".
			string csn = ODBCCSNBuilder.GetCSN(info.GetDBFullFileName()) + ";UID=" +info.UserID+";PWD="+info.Password;
			// The table name passed to the driver is mapped back through NameConvention with no
			// DSN type.
			ArrayList fkList = odbcDriver.GetFKList(csn,new NameConvention(TDSN_TYPE.DSN_NOTVALID).GetOriginalName(SchemaInfo.ObjectName));
			return fkList;
		}

		/// <summary>
		/// Get the FK list in Oracle
		/// </summary>
		/// <returns>The foreign key list for Oracle</returns>
		private ArrayList GetFKListInOracle()
		{
			string sql;
			// A non-empty owner selects the ALL_ dictionary views filtered by that owner. An empty
			// owner falls back to the USER_ views of the connected user.
			if(SchemaInfo.Owner != "")
			{
				sql = "select CONSTRAINT_NAME,R_OWNER,R_CONSTRAINT_NAME," +
        "        DELETE_RULE,STATUS,DEFERRABLE,DEFERRED," +
        "        VALIDATED from ALL_CONSTRAINTS where CONSTRAINT_TYPE='R'" +
        "        and Owner='"+EscapeLiteral(SchemaInfo.Owner)+"'" +
       "       and TABLE_NAME='"+EscapeLiteral(SchemaInfo.RealObjectName)+"'";
			}
			else
				sql = "select OWNER,CONSTRAINT_NAME,R_OWNER," +
        "        R_CONSTRAINT_NAME,DELETE_RULE,STATUS,DEFERRABLE," +
        "        DEFERRED,VALIDATED,GENERATED from USER_CONSTRAINTS where CONSTRAINT_TYPE='R'" +
        "        and TABLE_NAME='"+EscapeLiteral(SchemaInfo.RealObjectName)+"'";

			DataTable tbl;
			try
			{
				tbl = Connection.CEO.GetDataTable(sql);
			}
			catch
			{
				// A failed main query yields null, not an empty list, so callers must treat null
				// as "could not read".
				return null;
			}
			
			ArrayList list = new ArrayList(); 
			foreach(DataRow row in tbl.Rows)
			{
				// The definition is built from the local constraint name. Its columns and
				// referenced columns are filled in by two follow-up queries per row.
				ForeignKeyDefinition def = new ForeignKeyDefinition(row["CONSTRAINT_NAME"].ToString());
				def.TName = SchemaInfo.ObjectName;
				if(SchemaInfo.Owner != "")
				{
					// Ordering by POSITION keeps the key columns aligned with the referenced
					// columns.
					sql = "select COLUMN_NAME from ALL_CONS_COLUMNS where OWNER='"+EscapeLiteral(SchemaInfo.Owner)+"'" +
        "        and TABLE_NAME='"+EscapeLiteral(SchemaInfo.RealObjectName)+"'" +
        "        and CONSTRAINT_NAME='"+EscapeLiteral(row["CONSTRAINT_NAME"].ToString())+"' order by POSITION";
				}
				else
				{
					sql = "select COLUMN_NAME from USER_CONS_COLUMNS where TABLE_NAME='"+EscapeLiteral(SchemaInfo.RealObjectName)+"'" +
        "        and CONSTRAINT_NAME='"+EscapeLiteral(row["CONSTRAINT_NAME"].ToString())+"' order by POSITION";
				}
				// Unlike the other queries, this one is not wrapped in try, so a failure here
				// propagates to the caller.
				DataTable cTbl = Connection.CEO.GetDataTable(sql);
				foreach( DataRow cRow in cTbl.Rows)
				{
					def.Columns.Add(cRow["COLUMN_NAME"].ToString());
				}
				if(SchemaInfo.Owner != "")
				{
					// This looks up the primary key that the foreign key references, together with
					// its columns in key order.
					sql = "select C_R.TABLE_NAME,COL.COLUMN_NAME from ALL_CONSTRAINTS C_R,ALL_CONS_COLUMNS COL" +
        " where C_R.CONSTRAINT_NAME=COL.CONSTRAINT_NAME" +
        "        and C_R.OWNER=COL.OWNER" +
        "        and C_R.TABLE_NAME=COL.TABLE_NAME" +
        "        and C_R.CONSTRAINT_TYPE='P'" +
        "        and C_R.OWNER='"+EscapeLiteral(row["R_OWNER"].ToString())+"'" +
        "        and C_R.CONSTRAINT_NAME='"+EscapeLiteral(row["R_CONSTRAINT_NAME"].ToString())+"' order by COL.POSITION";
				}
				else
				{
					sql = "select C_R.TABLE_NAME,COL.COLUMN_NAME from USER_CONSTRAINTS C_R,USER_CONS_COLUMNS COL" +
        " where C_R.CONSTRAINT_NAME=COL.CONSTRAINT_NAME" +
        "        and C_R.OWNER=COL.OWNER" +
        "        and C_R.TABLE_NAME=COL.TABLE_NAME" +
        "        and C_R.CONSTRAINT_TYPE='P'" +
        "        and C_R.OWNER='"+EscapeLiteral(row["R_OWNER"].ToString())+"'" +
        "        and C_R.CONSTRAINT_NAME='"+EscapeLiteral(row["R_CONSTRAINT_NAME"].ToString())+"' order by COL.POSITION";
				}
				try
				{
					cTbl = Connection.CEO.GetDataTable(sql);
				}catch
				{
					return null;
				}
				// In USER_ mode the referenced key may belong to another schema or be a unique
				// key. The query is then retried against ALL_ views, accepting both 'P' and 'U'
				// constraint types.
				if(cTbl.Rows.Count == 0 && SchemaInfo.Owner =="")
				{
					sql = "select C_R.TABLE_NAME,COL.COLUMN_NAME from ALL_CONSTRAINTS C_R,ALL_CONS_COLUMNS COL" +
        " where C_R.CONSTRAINT_NAME=COL.CONSTRAINT_NAME" +
        "        and C_R.OWNER=COL.OWNER" +
        "        and C_R.TABLE_NAME=COL.TABLE_NAME" +
        "        and C_R.CONSTRAINT_TYPE in ('P','U')" +
        "        and C_R.OWNER='"+EscapeLiteral(row["R_OWNER"].ToString())+"'" +
        "        and C_R.CONSTRAINT_NAME='"+EscapeLiteral(row["R_CONSTRAINT_NAME"].ToString())+"' order by COL.POSITION";
					cTbl = Connection.CEO.GetDataTable(sql);
				}
				// With no referenced columns found, ReferenceTable stays empty but the key is
				// still added to the list.
				if( cTbl.Rows.Count > 0 )
				{
					// The referenced table is qualified as R_OWNER.TABLE, for example SCOTT.DEPT.
					def.ReferenceTable = row["R_OWNER"].ToString()+"."+cTbl.Rows[0]["TABLE_NAME"].ToString();
					foreach( DataRow cRow in cTbl.Rows)
					{
						def.ReferenceColumns.Add(cRow["COLUMN_NAME"].ToString());
					}
					
				}
				list.Add(def);
			}
			return list;
		}

		/// <summary>
		/// Get the FK list in MS SQL Server
		/// </summary>
		/// <returns>The foreign key list for MS SQL Server</returns>
		private ArrayList GetFKListInMSSQL()
		{
			// The sysreferences table exposes up to 16 column ids per side as fkey1..16 and
			// rkey1..16. Only the first keycnt of them are read.
			string sql = "select o.name,o.id," +
        "        fk.constid,ref.keycnt," +
        "        ref.fkey1,ref.fkey2," +
        "        ref.fkey3,ref.fkey4," +
        "        ref.fkey5,ref.fkey6," +
        "        ref.fkey7,ref.fkey8," +
        "        ref.fkey9,ref.fkey10," +
        "        ref.fkey11,ref.fkey12," +
        "        ref.fkey13,ref.fkey14," +
        "        ref.fkey15,ref.fkey16," +
        "        ref.rkey1,ref.rkey2," +
        "        ref.rkey3,ref.rkey4," +
        "        ref.rkey5,ref.rkey6," +
        "        ref.rkey7,ref.rkey8," +
        "        ref.rkey9,ref.rkey10," +
        "        ref.rkey11,ref.rkey12," +
        "        ref.rkey13,ref.rkey14," +
        "        ref.rkey15,ref.rkey16," +
        "        fk.rkeyid," +
       "       p.Name refTable from  "+SchemaInfo.DBNotEmply+".dbo.sysobjects p, "+SchemaInfo.DBNotEmply+".dbo.sysobjects o,"+SchemaInfo.DBNotEmply+".dbo.sysforeignkeys fk,"+
		SchemaInfo.DBNotEmply+".dbo.sysreferences ref where  o.id=fk.constid" +
        "        and ref.constid=fk.constid" +
        "        and o.xtype='F'" +
        "        and o.parent_obj=object_id('"+EscapeLiteral(SchemaInfo.ObjectName)+"') " +
		"\t\tand p.id = fk.rkeyid and fk.keyno = 1 ";

			// No try here, so any query error reaches the caller.
			DataTable tbl = Connection.CEO.GetDataTable(sql);

			ArrayList list = new ArrayList();
			foreach(DataRow row in tbl.Rows)
			{
				ForeignKeyDefinition def = new ForeignKeyDefinition(row["name"].ToString());
				def.TName = SchemaInfo.ObjectName;
				def.ReferenceTable = row["refTable"].ToString();
				// Each fkeyN value is a colorder in the owning table. An id with no matching
				// column row makes Rows[0] throw.
				for(int i=1;i<=int.Parse(row["keycnt"].ToString());i++)
				{
					DataTable colTbl = Connection.CEO.GetDataTable("select name,colorder from "+SchemaInfo.DBNotEmply+".dbo.syscolumns where id=object_id('"+EscapeLiteral(SchemaInfo.ObjectName)+"')" +
        "        and colorder= "+row["fkey"+i.ToString()]);
					def.Columns.Add(colTbl.Rows[0]["name"].ToString());
				}
				for(int i=1;i<=int.Parse(row["keycnt"].ToString());i++)
				{
					// Referenced columns are looked up by the referenced table id rkeyid, paired
					// by position with fkeyN.
					DataTable rTbl = Connection.CEO.GetDataTable("select name,colorder from "+SchemaInfo.DBNotEmply+".dbo.syscolumns where id="+row["rkeyid"].ToString()+
       "       and colorder= "+row["rkey"+i.ToString()]);
					def.ReferenceColumns.Add(rTbl.Rows[0]["name"].ToString());
				}
				list.Add(def);
			}
			return list;
		}

		/// <summary>
		/// Get the FK list in Sybase
		/// </summary>
		/// <returns>The foreign key list for Sybase</returns>		
		private ArrayList GetFKListInSybase()
		{

			// The DB helper built on the schema connection runs these queries, not Connection.CEO.
			DB m_DB = new DB(SchemaInfo.Connection);
			string sql = "select r.tableid,r.reftabid,r.keycnt,r.status,r.frgndbid," +
        "        db_name(r.pmrydbid) DBName,r.fokey1,r.fokey2,r.fokey3,r.fokey4,r.fokey5," +
        "        r.fokey6,r.fokey7,r.fokey8,r.fokey9,r.fokey10,r.fokey11," +
        "        r.fokey12,r.fokey13,r.fokey14,r.fokey15,r.fokey16,r.refkey1," +
        "        r.refkey2,r.refkey3,r.refkey4,r.refkey5,r.refkey6,r.refkey7," +
        "        r.refkey8,r.refkey9,r.refkey10,r.refkey11,r.refkey12," +
        "        r.refkey13,r.refkey14,r.refkey15,r.refkey16,o.name from "+SchemaInfo.DBNotEmply+".dbo.sysobjects o,"+SchemaInfo.DBNotEmply+".dbo.sysreferences r where o.id=r.constrid " +
		"\t\tand r.tableid = object_id('"+EscapeLiteral(SchemaInfo.ObjectName)+"')";

			DataTable tbl = m_DB.GetDataTable(sql);

			ArrayList list = new ArrayList();
			foreach(DataRow row in tbl.Rows)
			{
				ForeignKeyDefinition def = new ForeignKeyDefinition(row["name"].ToString());
				def.TName = SchemaInfo.ObjectName;
				def.Name = row["name"].ToString();
				int keyCnt = int.Parse(row["keycnt"].ToString());
				for(int i=1 ;i<=keyCnt;i++)
				{
					sql = "select name from "+SchemaInfo.DBNotEmply+".dbo.syscolumns c where id = object_id('"+EscapeLiteral(SchemaInfo.ObjectName)+"') and colid = "+row["fokey"+i.ToString()];
					((ArrayList)def.Columns).Add(m_DB.GetValue(sql));
				}
				// The referenced table can live in another database, so its name is read from that
				// database, given by db_name(pmrydbid).
				sql = "select o.name from "+row["DBName"]+".dbo.sysobjects o where id = "+row["reftabid"];
				// The cast throws InvalidCastException if GetValue returns a non-string, such as
				// DBNull.
				def.ReferenceTable = (string)m_DB.GetValue(sql);

				for(int i=1;i<=keyCnt;i++)
				{
					sql = "select c.name from "+row["DBName"]+".dbo.syscolumns c where id = "+row["reftabid"]+" and colid = "+row["refkey"+i.ToString()];
					((ArrayList)def.ReferenceColumns).Add(m_DB.GetValue(sql));
				}

				list.Add(def);

			}

			return list;
		}


    }

	/// <summary>
	/// Represents a foreign key definition
	/// </summary>
    public struct ForeignKeyDefinition
    {
		/// <summary>
		/// The name of the base table
		/// </summary>
        public string TName;

		/// <summary>
		/// The name of the foreign key
		/// </summary>
        public string Name;

		/// <summary>
		/// The column names of the foreign key
		/// </summary>
        public TStringList Columns;

		/// <summary>
		/// The name of the reference table
		/// </summary>
        public string ReferenceTable;

		/// <summary>
		/// The column names of the reference table
		/// </summary>
        public TStringList ReferenceColumns;

		/// <summary>
		/// Initialize an instance of ForeignKeyDefinition
		/// </summary>
		/// <param name="name">The name of the foreign key</param>
        public ForeignKeyDefinition(string name)
        {
            TName = "";
            Name = name;
            Columns = new TStringList();
            ReferenceColumns = new TStringList();
            ReferenceTable = "";
        }

		/// <summary>
		/// Convert the foreign key to its DDL
		/// </summary>
		/// <returns>The DDL of the foreign key</returns>
        public string ToDDL()
        {
            string FKDDL = "";
            
            // The output is a single statement with no terminator. For example: alter table T add
            // constraint FK1\nforeign key (A,B) references P(X,Y).
            FKDDL = "alter table " + TName + " add constraint " + Name + "\n";
            FKDDL = FKDDL + "foreign key (";
            foreach (string column in Columns)
            {
                FKDDL = FKDDL + column + ",";
            }
            // TrimEnd removes the trailing separator. With no columns this yields "()".
            FKDDL = FKDDL.TrimEnd(',') + ")";
            
            FKDDL = FKDDL + " references " + ReferenceTable + "(";
            foreach (string column in ReferenceColumns)
            {
                FKDDL = FKDDL + column + ",";
            }
            FKDDL = FKDDL.TrimEnd(',') + ")";
            return FKDDL;
        }

		/// <summary>
		/// Returns the string of the foreign key
		/// </summary>
		/// <returns>The string of the foreign key</returns>
        public override string ToString()
        {
            // Display form, for example: FK1 on (A,B) References P (X,Y).
            string str = Name + " on (";
            foreach (string column in Columns)
            {
                str = str + column + ",";
            }
            str = str.TrimEnd(',');
            str = str + ") References " + ReferenceTable + " (";
            foreach (string column in ReferenceColumns)
            {
                str = str + column + ",";
            }
            str = str.TrimEnd(',');
            str += ")";
            return str;
        }
    }

}
