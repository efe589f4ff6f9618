using System;
using System.Collections;
using System.Data;

using Garrevex.Common;
using Garrevex.DbAccess;
namespace Garrevex.Data.DDL
{
	/// <summary>
	/// Represents a collection of indexes
	/// </summary>
	public class IndexDDL:ObjectDDL
	{
		/// <summary>
		/// Creates an instance of IndexDDL with a specified database connection
		/// </summary>
		/// <param name="schemaInfo">The database connection for the collection operation</param>
		public IndexDDL(ObjectSchema schemaInfo):
		base (schemaInfo)
        {}

		/// <summary>
		/// Creates an instance of IndexDDL with specified database connection, object name and object type
		/// </summary>
		/// <param name="objectName">The database object name</param>
		/// <param name="connection">The database connection for the collection operation</param>
		/// <param name="objectType">The database object type</param>
		public IndexDDL(string objectName, DBConnection connection, EnumObjectType objectType) : 
		base (objectName, connection, objectType)
        {}

		/// <summary>
		/// Determines if the object DDL is valid, override the parent one. 
		/// </summary>
		/// <returns>True if the object DDL is valid, otherwise false</returns>
		public override bool IsValid()
        {
            // Valid only when a method named GetIndexDDL can be found, either here or through
            // whatever lookup Exists performs in the base class.
            return Exists("GetIndexDDL");
        }

		/// <summary>
		/// Gets the index list of the object
		/// </summary>
		/// <returns>An IndexDefinition array list</returns>
		public ArrayList GetIndexDDL()
		{
            object result = Invoke("GetIndexDDL",null);
			if( result == null ) 
				return null;
			// A non-null result must be an ArrayList of IndexDefinition.
			return (ArrayList)result;
		}

		/// <summary>
		/// Gets the index DDL script of specified index name
		/// </summary>
		/// <param name="indexName">The name of the index</param>
		/// <returns>The DDL script of the index of specified name</returns>
		public string GetDDL(string indexName)
		{
			// A null list makes the foreach below throw. The first index with an exactly matching
			// name is the one scripted.
			ArrayList list = GetIndexDDL();
			foreach(IndexDefinition index in list)
			{
				if(index.IndexName == indexName )
				{
					// The script depends on the connection's DSN type and the unqualified object
					// name.
					return index.ToDDL(SchemaInfo.DSN_TYPE,SchemaInfo.ObjectName);
				}
			}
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
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Gets all indexes of a MySQL object
		/// </summary>
		/// <returns>An IndexDefinition array list</returns>
        private ArrayList GetIndexDDLInMySQL()
        {
            // SHOW INDEXES returns one row per index column, with Non_unique at ordinal 1,
            // Key_name at 2 and Column_name at 4.
            string strSQL = "show indexes from " + SchemaInfo.ObjectName;
            DataTable indexTable = Connection.CEO.GetDataTable(strSQL);
            ArrayList list = new ArrayList();
            IndexDefinition index = new IndexDefinition();
            string currentIndexName = "";
            foreach (DataRow row in indexTable.Rows)
            {
                // The grouping relies on rows for each index arriving contiguously. A name seen
                // again later would start a second definition.
                if (row[2].ToString() != currentIndexName)
                {
                    index = new IndexDefinition();
                    index.Initialize();
                    index.IndexName = row[2].ToString();
                    index.IsCluster = false;
                    // A Non_unique value of "0" means the index is unique.
                    index.IsUnique = row[1].ToString() == "0" ? true : false;
                    index.Columns.Add(row[4].ToString());
                    currentIndexName = row[2].ToString();
                    // The PRIMARY key index is dropped from the list. Its later column rows still
                    // extend the dropped object, which is harmless.
                    if (!index.IsUnique || index.IndexName != "PRIMARY")
                        list.Add(index);
                }
                else
                {
                    index.Columns.Add(row[4].ToString());
                }
            }
            return list;
        }

		/// <summary>
		/// Gets all the indexes of a MsSSQL Server database table
		/// </summary>
		/// <returns>An IndexDefinition array list</returns>
		private ArrayList GetIndexDDLInMSSQL()
		{
			// Status bit 16 marks clustered, bit 2 marks unique. Bits 2048 and 64 exclude those
			// rows, and indid 0 and 255 (the heap and text entries) are skipped.
			string sql = "select indx.name,col.name," +
        "        case when indx.status & 16 >0 then 'clustered' else 'nonclustered' end Flag," +
        "        case when indx.status & 2 >0 then 'unique' else 'not unique' end UniqueFlag from "+SchemaInfo.DBNotEmply+".dbo.sysindexes indx" +
      "      inner join" +
      "      (" +
           "           "+SchemaInfo.DBNotEmply+".dbo.sysindexkeys keys" +
           "           inner join" +
           "           "+SchemaInfo.DBNotEmply+".dbo.syscolumns col" +
           "           on keys.colid=col.colid and col.id=keys.id" +
      "      )" +
      "      on indx.id=keys.id and indx.indid=keys.indid where (indx.status & 2048) <= 0 " +
	   "\t   and (indx.status & 64) =0 " +
       "      and indx.indid > 0 and indx.indid < 255 " +
       "      and indx.id = object_id('"+EscapeLiteral(SchemaInfo.ObjectName)+"') order by indx.indid,keys.colid ";
						 			
			DataTable indexTable = Connection.CEO.GetDataTable(sql);

			ArrayList list = new ArrayList();
			IndexDefinition index = new IndexDefinition();
			string currentIndexName = "";
			foreach(DataRow row in indexTable.Rows)
			{
				// The query is ordered by indid and colid, so each index's column rows are
				// adjacent and grouping by name works.
				if( row[0].ToString() != currentIndexName)
				{
					//New Index
					index = new IndexDefinition();
					index.Initialize();
					index.IndexName = row[0].ToString();
					index.IsCluster = row[2].ToString() == "clustered";
					index.IsUnique = row[3].ToString() == "unique";
					index.Columns.Add(row[1].ToString());
					currentIndexName = row[0].ToString();
					list.Add(index);
				}
				else
				{
					index.Columns.Add(row[1].ToString());
				}
			}
			return list;
		}

		/// <summary>
		/// Gets IndexDDL of OracleDB server
		/// </summary>
		/// <returns>An IndexDefinition array list</returns>
		private ArrayList GetIndexDDLInOracle()
		{
			string sql;
			DB m_DB = new DB(SchemaInfo.Connection);
            // From major version 9 onward, the primary key subquery reads INDEX_OWNER. Earlier
            // versions reuse OWNER in its place.
            int oracleVersion = SchemaInfo.Connection.Version.GetMajorVersion();
			if(SchemaInfo.ObjectType != EnumObjectType.Cluster)
			{
				// The outer join with the PK subquery followed by "PK.INDEX_NAME is NULL" removes
				// the primary key's own index. LOB indexes are excluded.
				sql = "select I.OWNER,I.INDEX_NAME,I.INDEX_TYPE,I.TABLE_OWNER," +
        "        I.TABLE_NAME,I.UNIQUENESS,I.TABLESPACE_NAME," +
        "        I.INITIAL_EXTENT/1024 INITIAL_EXTENT," +
        "        I.NEXT_EXTENT/1024 NEXT_EXTENT," +
        "        I.INI_TRANS,I.MAX_TRANS,I.MIN_EXTENTS," +
        "        I.MAX_EXTENTS,I.PCT_INCREASE,I.PCT_THRESHOLD," +
        "        I.INCLUDE_COLUMN,I.FREELISTS,I.FREELIST_GROUPS," +
        "        I.PCT_FREE,I.LOGGING,I.STATUS,I.PARTITIONED," +
        "        I.BUFFER_POOL from " +
        "        (select OWNER,TABLE_NAME,"+((oracleVersion>=9)? "INDEX_OWNER":"OWNER")+" INDEX_OWNER,CONSTRAINT_NAME INDEX_NAME " +
        "        from ALL_CONSTRAINTS " +
        "        where CONSTRAINT_TYPE='P' and OWNER='" + EscapeLiteral(SchemaInfo.OwnerNotEmpty) + "' and " +
        "TABLE_NAME='" + EscapeLiteral(SchemaInfo.RealObjectName) + "') PK," +
        "        ALL_INDEXES I where I.INDEX_NAME=PK.INDEX_NAME(+) and I.INDEX_TYPE<>'LOB'" +
        "        and I.TABLE_NAME=PK.TABLE_NAME(+)" +
        "        and I.TABLE_OWNER=PK.OWNER(+)" +
        "        and I.OWNER=PK.INDEX_OWNER(+)" +
        "        and PK.INDEX_NAME is NULL" +
        "        and I.TABLE_OWNER='" + EscapeLiteral(SchemaInfo.OwnerNotEmpty) + "'" +
       "       and I.TABLE_NAME='" + EscapeLiteral(SchemaInfo.RealObjectName) + "'";
			}
			else
			{
				// For cluster objects, only CLUSTER-type indexes are read, from DBA_INDEXES.
				sql = "select I.OWNER,I.INDEX_NAME,I.INDEX_TYPE,I.TABLE_OWNER," +
        "        I.TABLE_NAME,I.UNIQUENESS,I.TABLESPACE_NAME," +
        "        I.INITIAL_EXTENT/1024 INITIAL_EXTENT," +
        "        I.NEXT_EXTENT/1024 NEXT_EXTENT," +
        "        I.INI_TRANS,I.MAX_TRANS,I.MIN_EXTENTS," +
        "        I.MAX_EXTENTS,I.PCT_INCREASE,I.PCT_THRESHOLD," +
        "        I.INCLUDE_COLUMN,I.FREELISTS,I.FREELIST_GROUPS," +
        "        I.PCT_FREE,I.LOGGING,I.STATUS,I.PARTITIONED," +
        "        I.BUFFER_POOL from  DBA_INDEXES I where I.INDEX_TYPE = 'CLUSTER'" +
        "        and I.Owner='" + EscapeLiteral(SchemaInfo.OwnerNotEmpty) + "'" +
       "       and I.TABLE_NAME='" + EscapeLiteral(SchemaInfo.RealObjectName) + "'"; 
			}
			
			DataTable indexTable = m_DB.GetDataTable(sql);

			ArrayList list = new ArrayList();
			
			foreach( DataRow row in indexTable.Rows )
			{
				IndexDefinition index = new IndexDefinition();
				index.Initialize();

				// The index types are mutually exclusive here, so only one of the bitmap, reverse
				// or cluster flags gets set.
				if( row["INDEX_TYPE"].ToString() == "BITMAP")
					index.IsBitmap = true;
				else if( row["INDEX_TYPE"].ToString() == "NORMAL/REV")
					index.IsReverse = true;
				else if( row["INDEX_TYPE"].ToString() == "CLUSTER")
					index.IsCluster = true;

				if(row["UNIQUENESS"].ToString() == "UNIQUE")
					index.IsUnique = true;

				// An index owned by a different user than the table owner is qualified, for
				// example HR.IX1.
				if(row["OWNER"].ToString().CompareTo(SchemaInfo.OwnerNotEmpty) != 0)
					index.IndexName = row["OWNER"].ToString()+"."+row["INDEX_NAME"].ToString();
				else
					index.IndexName = row["INDEX_NAME"].ToString();
					
				// In the ALL_ branch the column lookup does not filter by index owner, only by
				// table owner and name.
				if(SchemaInfo.Owner != "")
				{
					sql = "select COLUMN_NAME from ALL_IND_COLUMNS where TABLE_NAME='"+EscapeLiteral(SchemaInfo.RealObjectName)+"'" +
        "        and TABLE_OWNER='"+EscapeLiteral(SchemaInfo.Owner)+"'" +
          "          and INDEX_NAME='"+EscapeLiteral(row["INDEX_NAME"].ToString())+"' order by COLUMN_POSITION";
				}
				else
				{
					sql = "select COLUMN_NAME from USER_IND_COLUMNS where TABLE_NAME='"+EscapeLiteral(SchemaInfo.RealObjectName)+"'" +
" and INDEX_NAME='"+EscapeLiteral(row["INDEX_NAME"].ToString())+"'order by COLUMN_POSITION ";
				}
				DataTable cTbl = m_DB.GetDataTable(sql);
				foreach( DataRow cRow in cTbl.Rows )
				{
					index.Columns.Add(cRow["COLUMN_NAME"].ToString());
				}
				list.Add(index);
			}
				
			return list;
				
		}

		/// <summary>
		/// Gets all the indexes of a Sybase database table
		/// </summary>
		/// <returns>An IndexDefinition array list</returns>
		private ArrayList GetIndexDDLInSybase()
		{
			// uk is status & 2 and ck is status2 & 512. Tables with keycnt 0 and rows carrying
			// status bit 2048 are excluded.
			string sql = "select name,indid,status2,status,keycnt,keys1,status & 2 uk,status2 & 512 ck from "+SchemaInfo.DBNotEmply+".dbo.sysindexes where id = object_id('"+EscapeLiteral(SchemaInfo.ObjectName)+"') and keycnt >= 1 and (status & 2048) <> 2048 ";

			DB m_DB = new DB(SchemaInfo.Connection);

			DataTable indexTable = m_DB.GetDataTable(sql);

			ArrayList list = new ArrayList();

			foreach( DataRow llIndex in indexTable.Rows )
			{
				IndexDefinition index = new IndexDefinition();
				index.Initialize();
				if(llIndex["uk"].ToString() == "2")
					index.IsUnique = true;
				// indid 1 is the clustered index on Sybase, and status2 bit 512 also flags
				// clustering.
				if( llIndex["indid"].ToString() == "1" || llIndex["ck"].ToString() == "512")
					index.IsCluster = true;
				index.IndexName = llIndex["name"].ToString();
				for(int i=1 ;i<=int.Parse(llIndex["keycnt"].ToString());i++)
				{
					// index_col is evaluated once per key position. A null result adds no column,
					// so Columns can end up shorter than keycnt.
					sql = "select index_col('"+EscapeLiteral(SchemaInfo.ObjectName)+"', indid, "+i.ToString()+") col from sysindexes where indid = "+llIndex["indid"]+" and id = object_id('"+EscapeLiteral(SchemaInfo.ObjectName)+"')";
					object o = m_DB.GetValue(sql);
					if(o != null && !(o is DBNull))
						index.Columns.Add(o.ToString());
				}
				list.Add(index);
			}
			return list;
		}

	}

}
