using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Garrevex.Common;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// A DataGrid bound to a DataTable that can write its rows out as an INSERT script or as a
	/// comma-separated file.
	/// </summary>
	public class MyDataGrid : DataGrid
	{
		/// <summary>
		/// Writes the rows as INSERT statements into the table named after the file (without its
		/// extension).
		/// </summary>
		public void SaveAsSQL(string fileName, TDSN_TYPE dsnType)
		{
			SaveAsSQL(Path.GetFileNameWithoutExtension(fileName), fileName, dsnType);
		}

		/// <summary>
		/// Writes one INSERT statement per row of the bound table, with the values written as
		/// literals of the given database type.
		/// </summary>
		public void SaveAsSQL(string tableName, string fileName, TDSN_TYPE dsnType)
		{
			DataTable table = (DataTable)this.DataSource;
			StringBuilder columns = new StringBuilder();
			foreach (DataColumn column in table.Columns)
			{
				if (columns.Length > 0) columns.Append(", ");
				columns.Append(column.ColumnName);
			}
			using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
			{
				foreach (DataRow row in table.Rows)
				{
					if (row.RowState == DataRowState.Deleted)
						continue;
					StringBuilder values = new StringBuilder();
					foreach (DataColumn column in table.Columns)
					{
						if (values.Length > 0) values.Append(", ");
						values.Append(ToSQLValue(row[column], dsnType));
					}
					writer.WriteLine("INSERT INTO " + tableName + " (" + columns + ") VALUES (" + values + ");");
				}
			}
		}

		private static string ToSQLValue(object value, TDSN_TYPE dsnType)
		{
			if (value == null || value is DBNull)
				return "NULL";
			if (value is bool)
				return (bool)value ? "1" : "0";
			if (value is DateTime)
			{
				string date = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				if (dsnType == TDSN_TYPE.DSN_ORACLE)
					return "TO_DATE('" + date + "','YYYY-MM-DD HH24:MI:SS')";
				return "'" + date + "'";
			}
			if (value is byte[])
			{
				string hex = BitConverter.ToString((byte[])value).Replace("-", "");
				if (dsnType == TDSN_TYPE.DSN_MSSQL || dsnType == TDSN_TYPE.DSN_SYBASE)
					return "0x" + hex;
				return "X'" + hex + "'";
			}
			if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
				|| value is long || value is ulong || value is float || value is double || value is decimal)
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			return "'" + value.ToString().Replace("'", "''") + "'";
		}

		/// <summary>
		/// Writes the bound table as comma-separated values, with the column names on the first line.
		/// </summary>
		public void ExportToFile(string fileName)
		{
			DataTable table = (DataTable)this.DataSource;
			using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
			{
				StringBuilder line = new StringBuilder();
				foreach (DataColumn column in table.Columns)
				{
					if (line.Length > 0) line.Append(",");
					line.Append(ToCsvField(column.ColumnName));
				}
				writer.WriteLine(line);
				foreach (DataRow row in table.Rows)
				{
					if (row.RowState == DataRowState.Deleted)
						continue;
					line = new StringBuilder();
					for (int i = 0; i < table.Columns.Count; i++)
					{
						if (i > 0) line.Append(",");
						line.Append(ToCsvField(row[i] is DBNull ? "" : Convert.ToString(row[i], CultureInfo.InvariantCulture)));
					}
					writer.WriteLine(line);
				}
			}
		}

		private static string ToCsvField(string text)
		{
			if (text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
				return text;
			return "\"" + text.Replace("\"", "\"\"") + "\"";
		}
	}
}
