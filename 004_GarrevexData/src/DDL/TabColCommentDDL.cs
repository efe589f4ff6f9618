/*
 * Builds statements that recreate one table's column comments, as COMMENT ON COLUMN on Oracle or
 * MS_Description extended properties on SQL Server. GetColumnComment chooses the catalog query by
 * DSN type and returns a table of column name and comment. The two private DDL builders turn each
 * row into one statement followed by that dialect's statement separator. On SQL Server the comment
 * query may switch the connection to another database and switch it back afterwards.
 */
using System;
using Garrevex.Common;
using System.Data;
namespace Garrevex.Data.DDL
{
	public class TabColCommentDDL:ObjectDDL
	{
		public TabColCommentDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{

		}

		public TabColCommentDDL(string objectName,DBConnection connection,
			EnumObjectType objectType)
			:base(objectName,connection,objectType)
		{

		}

		private static string QuoteString(string value)
		{
			return value==null?"":value.Replace("'","''");
		}
		
		private string GetDDLInOracle()
		{
			DataTable dt=GetColumnCommentInOracle();
			if (dt!=null)
			{
				string DDLString="";
				foreach(System.Data.DataRow dr in dt.Rows)
				{
                    // The comment text is quote-escaped so an apostrophe survives inside the
                    // literal, while the table and column names are inserted unchanged.
                    DDLString = DDLString+"comment on column "+SchemaInfo.ObjectName+"."+dr[0].ToString()+
                        " is '"+QuoteString(dr[1].ToString())+"'\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_ORACLE)+"\n";
				}
				return DDLString;
			}
			else
			{
				return "";
			}
		}
		
		private string GetDDLInMSSQL()
		{
			DataTable dt=GetColumnCommentInMSSQL();
			if (dt!=null)
			{
				string DDLString="";
				foreach(System.Data.DataRow dr in dt.Rows)
				{
					// Each column becomes one sp_addextendedproperty call at user, object and
					// column level, where the object-level type is the enum name of ObjectType.
					DDLString=DDLString+@"DECLARE @v sql_variant 
SET @v = N'"+QuoteString(dr[1].ToString())+@"'
EXECUTE sp_addextendedproperty N'MS_Description', @v, N'user', N'"+SchemaInfo.OwnerNotEmpty+"', N'"+
						SchemaInfo.ObjectType.ToString()+"', N'"+SchemaInfo.RealObjectName+"', N'column', N'"+dr[0].ToString()+"'";
					DDLString=DDLString+"\n"+StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL)+"\n";

				}
				return DDLString;
			}
			else
			{
				return "";
			}
		}

		public System.Data.DataTable GetColumnComment()
		{
			DataTable dt=null;
			// Only SQL Server and Oracle are handled; any other DSN type returns null.
			switch(SchemaInfo.DSN_TYPE)
			{
				case(Garrevex.Common.TDSN_TYPE.DSN_MSSQL):
					dt=GetColumnCommentInMSSQL();
					break;
				case	(Garrevex.Common.TDSN_TYPE.DSN_ORACLE):
					dt=GetColumnCommentInOracle();
					break;
			}
			return dt;

		}

		private System.Data.DataTable GetColumnCommentInOracle()
		{
			string SQLString;
			// Without an owner the USER_ views cover the current schema; otherwise the ALL_ views
			// are joined on owner as well as table name, so a same-named table in another schema
			// is not mixed in.
			if (SchemaInfo.Owner=="")
			{
				SQLString=@"select USER_COL_COMMENTS.COLUMN_NAME ColumnName, 
       USER_COL_COMMENTS.COMMENTS 
from USER_COL_COMMENTS,USER_TAB_COMMENTS 
where USER_TAB_COMMENTS.TABLE_NAME=USER_COL_COMMENTS.TABLE_NAME 
       and USER_TAB_COMMENTS.TABLE_NAME = '"+QuoteString(SchemaInfo.RealObjectName)+"'";
			}
			else
			{
				SQLString=@"select ALL_COL_COMMENTS.COLUMN_NAME ColumnName, 
       ALL_COL_COMMENTS.COMMENTS 
from ALL_TAB_COMMENTS,ALL_COL_COMMENTS 
where ALL_COL_COMMENTS.TABLE_NAME=ALL_TAB_COMMENTS.TABLE_NAME 
       and ALL_COL_COMMENTS.TABLE_NAME = '"+QuoteString(SchemaInfo.RealObjectName)+
					@"' 
		and ALL_COL_COMMENTS.OWNER =  ALL_TAB_COMMENTS.OWNER 
        and ALL_TAB_COMMENTS.OWNER = '"+QuoteString(SchemaInfo.Owner)+"'";
			}
			DataTable dt=Connection.CEO.GetDataTable(SQLString);
			return dt;
		}

		private System.Data.DataTable GetColumnCommentInMSSQL()
		{
			string SQLString;
			Garrevex.Data.DBInfo.DBOrSchemaList OList = new Garrevex.Data.DBInfo.DBOrSchemaList(SchemaInfo.Connection,SchemaInfo.DSN_TYPE);
			string RealDatabase = OList.GetCurrentDBOrSchema();
			// fn_listextendedproperty reads the current database, so the connection first switches
			// to DBNotEmply when that differs.
			if (RealDatabase!=SchemaInfo.DBNotEmply)
			{
				SQLString="Use "+SchemaInfo.DBNotEmply;
				Connection.CEO.Execute(SQLString);
			}
			// Passing NULL as the column argument lists the MS_Description of every column of the
			// object, and objname comes back as ColumnName.
			SQLString=@"declare @username nvarchar(128) 
 set @username = '"+QuoteString(SchemaInfo.OwnerNotEmpty)+@"' 
 SELECT objname ColumnName,value Comments FROM ::fn_listextendedproperty('MS_Description', N'USER',@username, N'"+
				SchemaInfo.ObjectType.ToString()+"', '"+QuoteString(SchemaInfo.RealObjectName)+
				@"', N'Column', NULL) R"; 
			try
			{
				DataTable dt=Connection.CEO.GetDataTable(SQLString);
				return dt;
			}
			catch
			{
				// A failing query yields null, which GetDDLInMSSQL turns into an empty string.
				return null;
			}
			finally
			{
				// The original database is restored whether the query succeeded or failed, after
				// the return value has been computed.
				if (RealDatabase!=SchemaInfo.DBNotEmply)
				{
					SQLString="Use "+RealDatabase;
					Connection.CEO.Execute(SQLString);
				}
			}


		}

	}
}
