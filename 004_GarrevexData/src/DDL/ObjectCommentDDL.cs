/*
 * Builds statements that recreate an object's own comment, not field comments. Each engine method
 * reads the stored comment through GetObjectComment and wraps it in that engine's syntax:
 * sp_addextendedproperty for SQL Server and COMMENT ON TABLE for Oracle. An empty comment yields
 * an empty string. GetObjectComment picks its engine-specific reader through the inherited
 * GetMethod and reflection.
 */
using System;
using System.Reflection;
using System.Data;
using Garrevex.Common;

namespace Garrevex.Data.DDL
{
	/// <summary>
	/// Contains methods to get object comments,not field comments.
	/// </summary> 
	public class ObjectCommentDDL:ObjectDDL
	{
		public ObjectCommentDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{
		}
		
		public ObjectCommentDDL(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
		}

		/// <summary>
		/// Gets comment sql in MsSql.
		/// </summary>
		/// <returns></returns>
		private string GetDDLInMSSQL()
		{
			string str = GetObjectComment();
			if (str != "")
			{
				// Only the comment text has its single quotes doubled; owner and object name are
				// inserted as they are. The level-1 type is the lowercased enum name, so Table
				// gives "table".
				return "Execute sp_addextendedproperty N'MS_Description', N'" + str.Replace("'","''") + "', N'user',N'" 
								+ SchemaInfo.OwnerNotEmpty +"', N'" + SchemaInfo.ObjectType.ToString().ToLower()
								+"', N'" + SchemaInfo.RealObjectName + "', NULL, NULL";
			}
			else{
				return "";
			}
		}

		/// <summary>
		/// Gets comment sql in Oracle
		/// </summary>
		/// <returns></returns>
		private string GetDDLInOracle()
		{
			#region Oracle

			string str = GetObjectComment();
			if (str != "")
			{
				return "Comment on Table " + SchemaInfo.ObjectName + " Is '" 
								 + str.Replace("'","''") + "'";
			}
			else
			{
				return "";
			}
			#endregion Oracle
		}
		/// <summary>
		/// Gets object's comment .Devdapter and Database dependent.Ctrl called.
		/// </summary>
		/// <returns></returns>
		public string GetObjectComment()
		{
			// When no method is found, the comment is treated as empty, and both DDL builders then
			// emit nothing.
			MethodInfo method = GetMethod("GetObjectComment");

			if (method != null)
			{
				return (string)method.Invoke(this,null);
			}
			else
				return "";
		}

		/// <summary>
		/// Gets object's comment in Oracle.
		/// </summary>
		/// <returns></returns>
		private string GetObjectCommentInOracle()
		{
			#region Oracle
			string sqltxt;
			// An empty owner reads USER_TAB_COMMENTS, the current user's own objects; otherwise
			// ALL_TAB_COMMENTS is filtered by owner. Only the first row is used.
			if (SchemaInfo.Owner == "")
			{
				sqltxt = "select  COMMENTS \r\n"+
					"from USER_TAB_COMMENTS \r\n"+
					"where TABLE_NAME = '" + SchemaInfo.RealObjectName.Replace("'", "''") +"'";

			}
			else{
				sqltxt = "select COMMENTS \r\n"+
					"from ALL_TAB_COMMENTS \r\n"+
					"where  TABLE_NAME = '" + SchemaInfo.RealObjectName.Replace("'", "''") +"' \r\n"+
					"       and OWNER = '" + SchemaInfo.Owner.Replace("'", "''") + "'";
			}

			DataTable data = Connection.CEO.GetDataTable(sqltxt);
			
			if (data.Rows.Count > 0)
			{
				return (data.Rows[0][0].ToString());
			}
			
			else
			{
				return "";
			}

			#endregion Oracle
		}


		/// <summary>
		/// Gets object's comment in MsSql.
		/// </summary>
		/// <returns></returns>
		private string GetObjectCommentInMSSQL()
		{

			// The row matched is the MS_Description property with type 3 for this object id.
			// Having no rows and a query failure both give an empty string.
			string sql = "SELECT value Comments FROM "+ SchemaInfo.DBNotEmply +"."+ SchemaInfo.OwnerNotEmpty +".sysproperties R "
				 + "Where R.ID=object_id('" + SchemaInfo.ObjectName.Replace("'", "''") + "') and Name='MS_Description' and type=3 ";
			try 
			{
				DataTable dataTable = Connection.CEO.GetDataTable(sql);
				if (dataTable.Rows.Count >0)
				{
					return dataTable.Rows[0][0].ToString();
				}
				else{
					return "";
				}
			}
			catch
			{
				return "";
			}
		}
	}
}
