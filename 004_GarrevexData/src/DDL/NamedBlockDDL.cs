/*
 * Fetches the source text of stored procedures, functions and packages from the database catalog
 * and returns it as runnable DDL text. Oracle text is rebuilt line by line from ALL_SOURCE with
 * CREATE OR REPLACE headers. MySQL text comes from SHOW CREATE. SQL Server and Sybase text is
 * joined from syscomments chunks. The package methods fix the source type, while the private
 * method passes none, so all source types stored under the name are returned.
 */
using System;
using System.Data;
using Garrevex.Common;
using Garrevex.Common.Resource;

namespace Garrevex.Data.DDL
{
	/// <summary>
	/// Conduct named block ddl .
	/// </summary>
	public class NamedBlockDDL: ObjectDDL
	{
		public NamedBlockDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{
		}
		
		public NamedBlockDDL(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
		}

		/// <summary>
		/// Gets package definition (Oracle only).
		/// </summary>
		/// <returns></returns>
		public string GetPackageDDL()
		{
			return internalGetDDLInOracle("PACKAGE",true);
		}

	
		/// <summary>
		/// Gets package body definition(Oracle only).
		/// </summary>
		/// <returns></returns>
		public string GetPackageBodyDDL()
		{
			return internalGetDDLInOracle("PACKAGE BODY",true);
		}
		
		/// <summary>
		/// Gets function definition in Oracle.
		/// </summary>
		/// <returns></returns>
		private string GetDDLInOracle()
		{
			return internalGetDDLInOracle("" ,false);
		}
		
		/// <summary>
		/// Gets procedure,package and function.
		/// </summary>
		/// <param name="blockType"></param>
		/// <param name="isPackage"></param>
		/// <returns></returns>
		private string internalGetDDLInOracle(string blockType,bool isPackage)
		{
			// This check runs outside the try block, so the exception reaches the caller instead
			// of turning into an empty string.
			if(SchemaInfo.DB != "")
				throw new Exception("Can't get DDL of a remote object");

			string sql = "select Text,line from ALL_SOURCE where OWNER = '" 
						 + SchemaInfo.OwnerNotEmpty.Replace("'", "''") + "' and NAME = '" 
						 + SchemaInfo.RealObjectName.Replace("'", "''") + "' ";
			// Without the Type filter every source unit stored under the name comes back, sorted
			// by type and then line, so each unit's lines stay together.
			if (isPackage)
			{
				sql += " and Type = '" + blockType + "' ";
			}
			sql += " order by Type,line";

			try
			{
				DataTable dataTable = Connection.CEO.GetDataTable(sql);
				if (dataTable != null)
				{
					string result = "";

					foreach (DataRow dataRow in dataTable.Rows)
					{
						string context = dataRow[0].ToString();
						// Line "1" starts a new unit; every unit after the first is set off by the
						// Oracle statement separator on its own line before its CREATE OR REPLACE
						// header.
						if (dataRow[1].ToString() == "1")
						{
							if (result != "")
							{
								result = result + "\n" + StatementSeperator.GetSeperator(TDSN_TYPE.DSN_ORACLE) + "\n";
							}
							result += "CREATE OR REPLACE ";
						}

						// ALL_SOURCE lines normally carry their own newline, so one is added only
						// when it is missing; the single trailing newline is removed after the
						// loop.
						if (context.Length >0 && context[context.Length -1] == '\n')
						{
							result += context;
						}
						else
						{
							result = result + context +'\n';
						}
					}

					if (result.EndsWith("\n"))
						result = result.Substring(0,result.Length -1);

					return result;
				}
			}
			catch
			{
				return "";
			}

			return "";
		}
		
		/// <summary>
		/// Gets func or proc definition in Mysql.
		/// </summary>
		/// <returns></returns>
		private string GetDDLInMySQL()
		{
			string objectTypeName;
			if (SchemaInfo.ObjectType == EnumObjectType.SelfFunction)
				objectTypeName = "Function";
			else if (SchemaInfo.ObjectType == EnumObjectType.Procedure)
				objectTypeName = "Procedure";
			else
				return "";

			// The object name is inserted as given, unquoted; only functions and procedures reach
			// this point.
			string sql = "show create "+ objectTypeName +" " + SchemaInfo.ObjectName;
			DataRow row = SchemaInfo.Connection.CEO.GetDataRow(sql);
			int key = 2;
			// Column 2 of the SHOW CREATE result holds the definition; when the driver hands it
			// back as bytes it is decoded as UTF-8, otherwise it is read by its column name, such
			// as "Create Function".
			if (row[key].GetType() == typeof(byte[]))
			{
				byte[] ddl = (byte[])row[key];
				string str1 = System.Text.Encoding.UTF8.GetString(ddl,0,ddl.Length);
				return str1;
			}
			else
			{
				return row["Create " + objectTypeName].ToString();
			}
		}
		
		/// <summary>
		/// Gets func or proc definition in MsSql.
		/// </summary>
		/// <returns></returns>
		private string GetDDLInMSSQL()
		{
			// syscomments stores long definitions in several rows, and colid ordering lets simple
			// concatenation rebuild the text. A failure returns a fixed comment text instead of
			// throwing.
			string sql = "select def.text from " + SchemaInfo.DBNotEmply + ".dbo.sysobjects o ,"
						+ SchemaInfo.DBNotEmply 
						+".dbo.syscomments def where def.id=o.id and o.id=object_id('"
						+ SchemaInfo.ObjectName.Replace("'", "''")
						+"') order by def.colid";
			try 
			{
				DataTable dataTable = Connection.CEO.GetDataTable(sql);
				string result = "";
				foreach (DataRow dataRow in dataTable.Rows)
				{
					result += dataRow[0].ToString();
				}

				result = result.Trim();
				return result;
			}
			catch
			{
				return "-- Can't Extract DDL from DB\n-- Created By SQL Enterprise Anywhere";
			}
		}
		
		/// <summary>
		/// Gets func or proc definition in Sybase.
		/// </summary>
		/// <returns></returns>
		private string GetDDLInSybase()
		{
			string sql = "select def.text from " + SchemaInfo.DBNotEmply + ".dbo.sysobjects o,"
				 + SchemaInfo.DBNotEmply + ".dbo.syscomments def where def.id=o.id and o.id=object_id('"
				 + SchemaInfo.ObjectName.Replace("'", "''")
				 +"') order by def.colid";

			// Unlike the SQL Server path, this builds its own DB from the schema's connection and
			// has no try block, so query errors propagate.
			DB db = new DB(SchemaInfo.Connection);

			DataTable dataTable = db.GetDataTable(sql);
			string result="";
			// Chunks are concatenated in colid order, which keeps them in sequence.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				result += dataRow[0].ToString();
			}

			result = result.Trim();
			return result;
		}
	}
}
