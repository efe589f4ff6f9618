/*
 * Reads one table's primary key from the connected database and returns its column names, plus the
 * key's constraint or index name and, on SQL Server and Sybase, whether that index is clustered.
 * Oracle, SQL Server and Sybase each have their own catalog query, and GetPKName chooses among
 * them by the connection's DSN type. Any other database is read through the data provider's key
 * metadata. The private parameterless GetPrimaryKeyIn... wrappers drop the name and clustered flag
 * and return only the column list. GetPrimaryKey and IsValid do not call these methods directly;
 * they look up the name GetPrimaryKey through the base class.
 */
using System;
using System.Data;
using Garrevex.Common; 

namespace Garrevex.Data.DDL
{
	public class PrimaryKeyDDL:ObjectDDL
	{
		public PrimaryKeyDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{
			
		}
		public PrimaryKeyDDL(string objectName,DBConnection connection):base(objectName,connection,EnumObjectType.Table)
		{
			
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. it's
		/// becomes it''s; null becomes an empty string.
		/// </summary>
		private static string QuoteString(string value)
		{
			return value==null?"":value.Replace("'","''");
		}

		public override bool IsValid()
		{   
			// Validity depends only on the base class's Exists check for the name GetPrimaryKey,
			// which is the same name that GetPrimaryKey resolves through GetMethod.
			return  this.Exists("GetPrimaryKey"); 
		}
		public Garrevex.Common.TStringList GetPrimaryKey()
		{
			Garrevex.Common.TStringList SL=null; 
			System.Reflection.MethodInfo info;
			// Invoke passes no arguments, so the resolved method must take none, and its result
			// must cast to TStringList; when GetMethod finds nothing, null is returned.
			info=this.GetMethod("GetPrimaryKey");
			if (info!=null)
			{
				SL=(TStringList)(info.Invoke(this,null));
			}
			return SL; 
		}

		public string GetPKName()
		{
			string pkName="";
			object obj;
			bool isClustered;
			// pkName stays empty for any DSN type other than these three, and the column list and
			// clustered flag from each branch are discarded.
			switch(this.Connection.GetOleCSNInfo().DSNType)
			{ 
				case(Garrevex.Common.TDSN_TYPE.DSN_MSSQL):
					obj=GetPKInMSSQL(out pkName,out isClustered);
					break;
				case(Garrevex.Common.TDSN_TYPE.DSN_SYBASE):
					obj=GetPKInSybase(out pkName,out isClustered);
					break;
				case(Garrevex.Common.TDSN_TYPE.DSN_ORACLE):
					obj=GetPKInOracle(out pkName);
					break;
			
			}
			return pkName;

		}

		#region Oracle

		private Garrevex.Common.TStringList GetPrimaryKeyInOracle()
		{
			string pkName;
			return GetPKInOracle(out pkName);
		}

		public Garrevex.Common.TStringList GetPKInOracle(out string pkName)
		{
			// The major version chooses the index join: from 9 upward the constraint's INDEX_OWNER
			// and INDEX_NAME are matched to the index, while below 9 the constraint's owner and
			// name are matched instead.
			int versionmajor=this.SchemaInfo.Connection.Version.GetMajorVersion();
			string SQLString="";
			if (SchemaInfo.Owner!="")
			{	
				// With an owner given, the ALL_ views are filtered by that owner; the (+) outer
				// joins keep each key column row even without a matching index row, leaving the
				// storage columns null, and ordering by POSITION keeps the columns in key order.
				SQLString="select C.CONSTRAINT_NAME,C.STATUS,C.DEFERRABLE,"+
					"        C.DEFERRED,C.VALIDATED,"+ 
					(versionmajor>=9?"C.INDEX_NAME":"C.CONSTRAINT_NAME")+" INDEX_NAME,"+
					"        ALL_CONS_COLUMNS.COLUMN_NAME,I.TABLESPACE_NAME,"+
					"        I.INI_TRANS,I.MAX_TRANS,"+
					"        I.INITIAL_EXTENT/1024 INITIAL_EXTENT,"+
					"        I.NEXT_EXTENT/1024 Next_EXTENT,I.MIN_EXTENTS,"+
					"        I.MAX_EXTENTS,I.PCT_INCREASE,I.PCT_THRESHOLD,"+
					"        I.INCLUDE_COLUMN,I.FREELISTS,I.FREELIST_GROUPS,"+
					"        I.PCT_FREE,I.LOGGING "+
					"from ALL_INDEXES I,ALL_CONSTRAINTS C,ALL_CONS_COLUMNS "+
					"where "+(versionmajor>=9?"C.INDEX_OWNER":"C.OWNER")+" =I.OWNER(+)"+
					"        and "+(versionmajor>=9?"C.INDEX_NAME":"C.CONSTRAINT_NAME")+
					"=I.INDEX_NAME(+)"+
					"        and I.TABLE_OWNER(+)=C.OWNER"+
					"        and I.TABLE_NAME(+)=C.TABLE_NAME"+
					"        and C.OWNER=ALL_CONS_COLUMNS.OWNER"+
					"        and C.CONSTRAINT_NAME=ALL_CONS_COLUMNS.CONSTRAINT_NAME"+
					"        and C.TABLE_NAME=ALL_CONS_COLUMNS.TABLE_NAME"+
					"        and C.CONSTRAINT_TYPE='P'"+
					"        and C.Owner='"+QuoteString(SchemaInfo.Owner)+"'"+
					"       and C.TABLE_NAME='"+QuoteString(SchemaInfo.RealObjectName)+"' order by ALL_CONS_COLUMNS.POSITION ";
			}
			else
			{
				// Without an owner the USER_ views limit the lookup to the current user's schema,
				// still joined the same way and ordered by column position.
				SQLString="select C.OWNER,C.CONSTRAINT_NAME,C.CONSTRAINT_TYPE,"+
					"        C.TABLE_NAME,C.DELETE_RULE,C.STATUS,"+
					"        C.DEFERRABLE,C.DEFERRED,C.VALIDATED,"+
					"        "+(versionmajor>=9?"C.INDEX_NAME":"C.CONSTRAINT_NAME")+
					" INDEX_NAME,COL.COLUMN_NAME,"+
					"        I.TABLESPACE_NAME,I.INI_TRANS,I.MAX_TRANS,"+
					"        I.INITIAL_EXTENT/1024 INITIAL_EXTENT,"+
					"        I.Next_EXTENT/1024 Next_EXTENT,I.MIN_EXTENTS,"+
					"        I.MAX_EXTENTS,I.PCT_INCREASE,I.PCT_THRESHOLD,I.INCLUDE_COLUMN,"+
					"        I.FREELISTS,I.FREELIST_GROUPS,I.PCT_FREE,"+
					"        I.LOGGING from USER_INDEXES I,USER_CONSTRAINTS C,"+
					"        USER_CONS_COLUMNS COL where C.OWNER=I.TABLE_OWNER(+)"+
					"        and C.TABLE_NAME=I.TABLE_NAME(+)"+
					"        and "+(versionmajor>=9?"C.INDEX_NAME":"C.CONSTRAINT_NAME")+
					"=I.INDEX_NAME(+)"+
					"        and C.CONSTRAINT_NAME=COL.CONSTRAINT_NAME"+
					"        and C.OWNER=COL.OWNER"+
					"        and C.TABLE_NAME=COL.TABLE_NAME"+
					"        and C.CONSTRAINT_TYPE='P'"+
					"        and C.TABLE_NAME='"+QuoteString(SchemaInfo.RealObjectName)+"' order by COL.POSITION";
	
			}
			DataTable dt=	this.Connection.CEO.GetDataTable(SQLString);
			Garrevex.Common.TStringList SL=new TStringList();
			// When the table has no primary key, pkName stays empty and an empty list is returned,
			// not null, which differs from the SQL Server and Sybase paths.
			pkName="";
			if (dt.Rows.Count>0)
			{
				pkName=dt.Rows[0]["CONSTRAINT_NAME"].ToString();
				// INCLUDE_COLUMN is read from the first row only, and a null there converts to an
				// empty string; if it is empty or 0, every key column is listed (rows ID and CODE
				// give [ID, CODE]), otherwise that single value replaces the list.
				if (dt.Rows[0]["INCLUDE_COLUMN"].ToString()==""||
					dt.Rows[0]["INCLUDE_COLUMN"].ToString()=="0")
				{
					foreach(System.Data.DataRow r in dt.Rows)
					{
						SL.Add(r["COLUMN_NAME"].ToString());
					}
				}
				else
				{
					SL.Add(dt.Rows[0]["INCLUDE_COLUMN"].ToString());
				}

			}
			return SL;

		}

		#endregion

		#region MS SQL 

		public Garrevex.Common.TStringList GetPKInMSSQL(out string pkName,out bool IsClustered)
		{
			// Reads the system tables of the database named by DBNotEmply; status bit 2048 selects
			// the primary key index, rows with bit 64 are excluded, indid 1 to 254 skips the heap
			// (0) and text/image (255) entries, and bit 16 sets the clustered flag.
			string SQLString="select indx.name,col.name,"+
				"        case when indx.status & 16 >0 then 'clustered' else 'nonclustered' end Flag from ("+
				"           "+SchemaInfo.DBNotEmply+".dbo.syscolumns col"+
				"           inner join"+
				"           "+SchemaInfo.DBNotEmply+".dbo.sysindexkeys inkey"+
				"           on col.id=inkey.id and col.colid=inkey.colid"+
				"      )"+
				"      inner join"+
				"      "+SchemaInfo.DBNotEmply+".dbo.sysindexes indx"+
				"      on inkey.indid=indx.indid and indx.id=inkey.id where indx.id = object_id('"+
				QuoteString(SchemaInfo.ObjectName)+"') "+
				"\t   and (indx.status & 64) =0"+
				"       and indx.indid > 0 and indx.indid < 255"+
				"       and indx.status & 2048 > 0";


			DataTable dt=this.Connection.CEO.GetDataTable(SQLString);
			// With no matching rows the method returns null, an empty name and false.
			if (dt.Rows.Count>0)
			{
				Garrevex.Common.TStringList SL=new TStringList();
				foreach (System.Data.DataRow r in dt.Rows)
				{
					SL.Add(r[1].ToString());
				}
				// The name and clustered flag are taken from the first row, while every row adds
				// one column name.
				pkName=dt.Rows[0][0].ToString();
				IsClustered=(dt.Rows[0][2].ToString()=="clustered"?true:false);
				return SL;
			}
			else
			{
				pkName="";
				IsClustered=false;
				return null;
			}

		}
		private Garrevex.Common.TStringList GetPrimaryKeyInMSSQL()
		{
			string pkName;
			bool isClustered;
			return GetPKInMSSQL(out pkName,out isClustered);

		}
		#endregion

		#region Sybase 

		private Garrevex.Common.TStringList GetPrimaryKeyInSybase()
		{
			string pkName;
			bool isClustered;
			return GetPKInSybase(out pkName,out isClustered);
		}

		public Garrevex.Common.TStringList GetPKInSybase(out string pkName,out bool IsClustered)
		{
			DB db=new DB(SchemaInfo.Connection);

			// Reads the sysindexes row of the primary key index (status bit 2048) and names its
			// first three key columns with index_col, which returns the column at a given position
			// of an index.
			string SQLString="select name,indid,keycnt,index_col('"+QuoteString(SchemaInfo.ObjectName)+"', indid, 1) col1,"+
				"        index_col('"+QuoteString(SchemaInfo.ObjectName)+"', indid, 2) col2,index_col('"+QuoteString(SchemaInfo.ObjectName)+"', indid, 3) col3 "+
				"from sysindexes where status & 2048 = 2048 and id = object_id('"+QuoteString(SchemaInfo.ObjectName)+"')";
			System.Data.DataRow r=db.GetDataRow(SQLString);
			if (r!=null)
			{
				Garrevex.Common.TStringList SL=new TStringList();
				pkName=r[0].ToString();
				// indid 1 is the clustered index in Sybase, so only that value sets IsClustered.
				if (r[1].ToString()=="1")
				{
					IsClustered=true;
				}
				else
				{
					IsClustered=false;
				}
				int  keyCount=int.Parse(r[2].ToString());
				// For a nonclustered index keycnt is one more than the number of key columns, so
				// it is reduced; keycnt 3 on a nonclustered key gives 2 and the list col1, col2.
				if (!IsClustered) keyCount--;
				// col1 is always added, while col2 and col3 are added only as far as the count
				// reaches.
				SL.Add(r["col1"].ToString());

				if (keyCount>1)
				{
					SL.Add(r["col2"].ToString());
				}
				if (keyCount>2)
				{
					SL.Add(r["col3"].ToString());
				}
				if (keyCount>3)
				{
					// Each position from 4 upward needs its own index_col query, and a position
					// whose query returns no row is skipped.
					for (int i=4;i<=keyCount;i++)
					{
						SQLString="select index_col('"+QuoteString(SchemaInfo.ObjectName)+"', indid, "+i.ToString()+
							") col from sysindexes where status & 2048 = 2048 and id = object_id('"+QuoteString(SchemaInfo.ObjectName)+"')";
						r=db.GetDataRow(SQLString);
						if (r!=null)
						{
							SL.Add(r[0].ToString());
						}

					}
				}
				return SL;

			}
			else
			{
				pkName="";
				IsClustered=false;
				return null;
			}
		}

		#endregion

		#region 其他数据库
		public Garrevex.Common.TStringList  GetPrimaryKeyInOtherDB()
		{
			//如果不是上述数据库类型，那么调用数据库的OLE接口
			//来取得主键字段
			DB db=new DB(SchemaInfo.Connection);

			// dt stays null when both reader attempts fail, and the method then returns an empty
			// list.
			DataTable dt=null;
			System.Data.IDataReader dr=null;
			try
			{
				// KeyInfo makes the schema table carry IsKey; if opening the table directly by
				// name throws, a plain select over the same object is tried with the same
				// behavior.
				dr=db.GetReader(SchemaInfo.ObjectName,System.Data.CommandType.TableDirect,System.Data.CommandBehavior.KeyInfo);
				dt=dr.GetSchemaTable();
			}
			catch
			{
				try
				{
					dr=db.GetReader("select * from "+this.SchemaInfo.ObjectName,System.Data.CommandType.Text,
						System.Data.CommandBehavior.KeyInfo);
					dt=dr.GetSchemaTable();
				}
				catch
				{
				}
			}	
			Garrevex.Common.TStringList SL=new TStringList();
			if (dt!=null)
			{
				bool isKey;
				foreach (System.Data.DataRow r in dt.Rows)
				{
					// Only columns the provider marks IsKey are collected, in schema-table order.
					isKey=bool.Parse(r["IsKey"].ToString());
					if (isKey)
					{
						SL.Add(r["ColumnName"].ToString());
					}		
				}
			}
			if (dr!=null) dr.Close();
			return SL;	
		}
		#endregion
		 
	}
}
