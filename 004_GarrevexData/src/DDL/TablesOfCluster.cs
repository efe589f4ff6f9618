/*
 * Lists the tables stored in an Oracle cluster by querying ALL_TABLES for the cluster owner and
 * name taken from SchemaInfo, returning each match as OWNER.TABLE_NAME.
 */
using System;
using System.Data;

using Garrevex.Common;

namespace Garrevex.Data.DDL
{
	public class TablesOfCluster:ObjectDDL
	{
		public TablesOfCluster(ObjectSchema schemaInfo):base(schemaInfo)
		{
		}
		public TablesOfCluster(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
			
		}

		/// <summary>
		/// Doubles each single quote so a name can sit inside a quoted SQL literal; null becomes an
		/// empty string.
		/// </summary>
		private static string EscapeLiteral(string value)
		{
			return value==null?"":value.Replace("'","''");
		}

		public TStringList GetTables()
		{
			string sql="select OWNER,TABLE_NAME from ALL_TABLES where CLUSTER_OWNER = '"+EscapeLiteral(this.SchemaInfo.OwnerNotEmpty)+"' \tand CLUSTER_NAME = '"+EscapeLiteral(this.SchemaInfo.RealObjectName)+"' ";
			IDataReader  reader=this.Connection.CEO.GetReader(sql);
			TStringList result=new TStringList();
			while(reader.Read())
			{
				// Owner and table name are joined with a dot exactly as the dictionary returns
				// them, with no name conversion.
				result.Add(reader.GetString(0)+"."+reader.GetString(1));
			}
			reader.Close();
			return result;
		}
	}
}
