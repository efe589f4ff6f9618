/*
 * Reads the error and warning messages recorded for one Oracle object in ALL_ERRORS and returns
 * them as WarningInfo entries in SEQUENCE order.
 */
using System;
using System.Data;
using System.Collections;

using Garrevex.Common;
using Garrevex.Data.DDL;

namespace Garrevex.Data.DBInfo
{
	public class OracleObjectWarning
	{
		private string _objectName;
		private string _objectType;
		private DB _mydb;

		///<summary>
		///Constructor
		///</summary>
		public OracleObjectWarning(string objectName, string objectType, DB mydb)
		{
			_objectName = objectName;
			_objectType = objectType;
			_mydb = mydb;
		}
		
		/// <summary>
		/// One message row: Row and Col come from the Line and Position columns, and BodyOrSpec is
		/// true only when the requested type is PACKAGE BODY.
		/// </summary>
		public struct WarningInfo
		{
			public int Row;
			public int Col;
			public string Description;
			public bool BodyOrSpec;
		}

		private static string QuoteLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Owner and real object name come from ObjectSchema, and an empty type leaves out the Type
		/// filter; any failure, including a non-numeric Line or Position, returns null instead of a
		/// partial list.
		/// </summary>
		public ArrayList GetWarnings()
		{
			ObjectSchema schema = new ObjectSchema();

			try
			{
				schema.BuildSchemaInfo(_objectName, _mydb.Connection, EnumObjectType.None);

				string sql = "select Line,Position,Text "
					+ " from all_Errors where Owner = '" + QuoteLiteral(schema.OwnerNotEmpty) + "' and Name = '" + QuoteLiteral(schema.RealObjectName) + "' "
					+ (_objectType == "" ? "" : " and Type='" + QuoteLiteral(_objectType) + "' ")
					+ "order by SEQUENCE";

				DataTable reader = _mydb.GetDataTable(sql);

				ArrayList list = new ArrayList();

				foreach (DataRow row in reader.Rows)
				{
					WarningInfo info = new WarningInfo();

					info.Row = int.Parse(row["Line"].ToString());
					info.Col = int.Parse(row["Position"].ToString());
					info.Description = row["Text"].ToString();
					info.BodyOrSpec = (_objectType == "PACKAGE BODY");

					list.Add(info);
				}

				return list;
			}
			catch
			{
				return null;
			}
		}
	}
}
