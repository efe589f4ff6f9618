/*
 * Fetches a trigger's stored source text, with one private method per database dialect. The Oracle
 * method joins all_source lines in line order behind a "Create or Replace " prefix. The Sybase and
 * SQL Server methods read syscomments in the database named by SchemaInfo. Each query is built
 * from the escaped owner and object names.
 */
using System;
using System.Data;
using Garrevex.Common;

namespace Garrevex.Data.DDL
{
	public class TriggerDDL : ObjectDDL
	{
		public TriggerDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{
		}

		public TriggerDDL(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
			
		}

		private static string EscapeLiteral(string value)
		{
			return value==null?"":value.Replace("'","''");
		}

		private string GetDDLInOracle()
		{
			string sql="Select Text from all_source where Owner = '"+EscapeLiteral(this.SchemaInfo.OwnerNotEmpty)+"' and Name = '"+EscapeLiteral(this.SchemaInfo.RealObjectName)+"' order by Line";
			DataTable dt =this.Connection.CEO.GetDataTable(sql);
			string ret="Create or Replace ";
			foreach(DataRow r in dt.Rows)
			{
				// Lines are appended as stored, with no separator, so any line breaks must already
				// be in the Text column.
				ret+=r["Text"].ToString();
			}
			return ret;
		}
		
		private string GetDDLInSybase()
		{
			// The compared name is owner and object joined by a dot. GetValue's result is cast
			// directly to string.
			string sql="select T.text from "+this.SchemaInfo.DBNotEmply+".dbo.sysobjects o,"+this.SchemaInfo.DBNotEmply+".dbo.syscomments T where o.id=T.id       and o.name = '"+EscapeLiteral(this.SchemaInfo.OwnerNotEmpty)+"."+EscapeLiteral(this.SchemaInfo.RealObjectName)+"'";
			return (string)this.Connection.CEO.GetValue(sql);
		}

		private string GetDDLInMsSQL()
		{
			DB db=this.Connection.CEO;
			// Only the single row GetDataRow returns is used, and a null row gives an empty
			// string.
			DataRow dr=db.GetDataRow("select Text from "+this.SchemaInfo.DBNotEmply+".dbo.syscomments where id = object_id('"+EscapeLiteral(this.SchemaInfo.OwnerNotEmpty)+"."+EscapeLiteral(this.SchemaInfo.RealObjectName)+"')");
			if(dr!=null)
			{
				return dr[0].ToString();
			}
			return "";
		}
	}
}
