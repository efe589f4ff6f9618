/*
 * Builds a data dictionary of one kind of database object in one database or schema, with each
 * object's parameters, and writes it as an HTML page or an .xls workbook. GetDictionary gets the
 * object names from ObjectList and each object's parameters from Parameter, flattening both into
 * one DataTable whose Flag column marks each row's role. Both exporters call it first, then walk
 * that table in order and give each Flag its own layout. Progress goes out through two events:
 * OnGetInfo once per object while reading, OnWriteInfo once per name row while writing.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Data.Odbc;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data.DDL;
using System.Data;
namespace Garrevex.Data.DBInfo
{
	/// <summary>
	/// 数据字典
	/// 根据对象类型获取对象及其参数的详细信息
	/// 将Document导出到Html Excel文件
	/// </summary>
	public class NamedBlockDictionary : MethodFactory
	{
		/// <summary>
		/// Localized texts for titles and column headers in both exports.
		/// </summary>
		private MyResourceManager res;

		/// <summary>
		/// Passed to both ObjectList and Parameter; it chooses which objects are listed.
		/// </summary>
		private EnumObjectType _ot;
		private string _dbOrSchema;//数据库/SCHEMA
		public NamedBlockDictionary(DBConnection connection, string dbOrSchema, EnumObjectType ot)
			: base(connection)
		{
			_dbOrSchema = dbOrSchema;
			res = new MyResourceManager(typeof(NamedBlockDictionary));
			_ot = ot;
		}
		#region 事件定义
		/// <summary>
		/// The add and remove accessors lock on this object, so two threads changing handlers at
		/// once don't overwrite each other's change to the delegate.
		/// </summary>
		private ObjectDictionary.WorkInProcess wipGetInfo;
		public event ObjectDictionary.WorkInProcess OnGetInfo
		{
			add
			{
				lock (this)
				{
					wipGetInfo+=value;
				}
			}
			remove
			{
				lock (this)
				{
					wipGetInfo -= value;
				}
			}
		}
		private ObjectDictionary.WorkInProcess wipWriteInfo;
		public event ObjectDictionary.WorkInProcess OnWriteInfo
		{
			add
			{
				lock (this)
				{
					wipWriteInfo+=value;
				}
			}
			remove
			{
				lock (this)
				{
					wipWriteInfo -= value;
				}
			}
		}
		#endregion
		 
		/// <summary>
		/// Set by GetDictionary and read by both exporters as the total in OnWriteInfo; each
		/// exporter calls GetDictionary first, so it holds the count for the current export.
		/// </summary>
		private int objectCount;//对象的个数
		#region 获取数据字典
		/// <summary>
		/// 获取数据字典
		/// </summary>
		public DataTable GetDictionary()
		{
			// The columns are added without a type, so DataTable makes them strings and Flag reads
			// back as text whether it was set as a number or a string.
			DataTable tableSource = new DataTable();
			DataColumn column = tableSource.Columns.Add();
			column.ColumnName = "ObjectName";

			column = tableSource.Columns.Add();
			column.ColumnName = "REMARK";

			column = tableSource.Columns.Add();
			column.ColumnName = "Type";

			column = tableSource.Columns.Add();
			column.ColumnName = "In_Out";

			column = tableSource.Columns.Add();
			column.ColumnName = "DefaultValue";

			column = tableSource.Columns.Add();
			column.ColumnName = "Flag";
			ObjectList objList = new ObjectList(Connection);
			objList.DBOrSchema = _dbOrSchema;
			TStringList SPList = objList.GetDBObjectList(this._ot);

			// Starts at 1 so the first OnGetInfo call reports object 1 of objectCount.
			int sequence = 1;//the progress bar
			objectCount = SPList.Count;
			foreach (string spName in SPList)
			{
				if (wipGetInfo != null)
				{
					wipGetInfo(spName, sequence, objectCount);
				}
				sequence++;
				// Each object adds three rows, a separator (Flag 0), its name (Flag 1) and a
				// column header (Flag 2), then one row per parameter (Flag 3).
				DataRow row = tableSource.NewRow();
				row["Flag"] = 0;//通过Flag=0判断是标题行
				tableSource.Rows.Add(row);

				row = tableSource.NewRow();
				row["ObjectName"] = spName;
				row["Flag"] = "1";//通过Flag=1判断是名字行 
				tableSource.Rows.Add(row);

				row = tableSource.NewRow();
				row["Flag"] = 2;//通过Flag=2判断是字段名称行
				tableSource.Rows.Add(row);

				//获取参数
				string spName1;
				// MSSQL names get the database in front: with database Sales, "dbo.p1" becomes
				// "Sales.dbo.p1" and a bare "p1" becomes "Sales..p1" with the owner left empty.
				// Other types get schema + "." + name, and an empty database or schema leaves the
				// name as listed.
				if (_dbOrSchema != "")
				{
					TDSN_TYPE type = Connection.GetOleCSNInfo().DSNType;
					if (type == TDSN_TYPE.DSN_MSSQL || type == TDSN_TYPE.DSN_MSSQL)
					{
						if (spName.IndexOf(".") > 0)
						{
							spName1 = _dbOrSchema + "." + spName;
						}
						else
						{
							spName1 = _dbOrSchema + ".." + spName;
						}					 
					}
					else
					{
						spName1 = _dbOrSchema + "." + spName;
					}
				}
				else
				{
					spName1 = spName;
				}
				// Parameters are read with the qualified name, but the name row keeps the name as
				// listed.
				Parameter parameterList = new Parameter(spName1, this.Connection, this._ot);
				ArrayList list = parameterList.GetParameters();
				// GetParameters may give a null list, as the other callers allow.
				if (list != null)
				foreach (ParameterDefinition definition in list)
				{
					row = tableSource.NewRow();
					row["ObjectName"] = definition.Name;
					row["Type"] = definition.DataType;
					row["In_Out"] = definition.ParameterType.ToString();
					row["DefaultValue"] = definition.DefaultValue;
					row["Flag"] = "3";
					tableSource.Rows.Add(row);
				}
			}
			return tableSource;
		}
		#endregion
		#region 导出功能
		 
		#region 导出到Html
		/// <summary>
		/// 导出到Html
		/// </summary>
		/// <param name="fileName"></param>
		private void ExportToHtml(string fileName)
		{
			// GetDictionary runs again on every export, so the objects are queried fresh and every
			// OnGetInfo call comes before any OnWriteInfo call.
			DataTable sourceTable = GetDictionary();
			if (sourceTable != null)
			{
				// Overwrites any existing file and writes in the system's default code page.
				StreamWriter writer = new StreamWriter(fileName, false, Encoding.Default );
				writer.WriteLine(@"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN""> 
 <html> 
 	<head> 
 		<title>" + res.GetString("ExportToExcel.M2") + "--" + res.GetString("ExportToWord.M1") + @"</title> 
 		<META http-equiv=""Content-Type"" content=""text/html; charset=gb2312""> 
 		<style>  
 			Table {FONT-SIZE: 10pt; COLOR: black; FONT-FAMILY: 宋体, Arial;}			 
 			.Title 
 			{ 
 				font-weight: bold; 
 				font-size: 14px; 
 				color: #708fac; 
 				font-family: ""Arial"" , ""Helvetica"" , ""sans-serif""; 
 				height: 20px; 
 			} 
  
 		</style> 
 	</head> 
 	<body> 
 		<TABLE width=650 style=""BORDER-COLLAPSE: collapse"" borderColor=""#000000"" cellSpacing=""1"" cellPadding=""1"" 
 			align=""left"" border=""1""> 
 			<tr height=""50""> 
 				<td style=""FONT-WEIGHT: bold; FONT-SIZE: 20pt; BORDER-BOTTOM-STYLE: none"" align=""center"" 
 					colSpan=""4"">" + res.GetString("ExportToExcel.M2") + @"</td> 
 			</tr> 
 			<tr height=""10""> 
 				<td style=""BORDER-TOP-STYLE: none"" colSpan=""4"" align=""right"">"+res.GetString("ExportToWord.M3") + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + @"</td> 
 			</tr>");

				// With no rows at all, a red notice row is written in place of the object tables.
				if (sourceTable.Rows.Count == 0)
				{
					writer.WriteLine(@"			<tr height=""10""> 
 				<td style=""FONT-WEIGHT: bold; FONT-SIZE: 20pt;BORDER-TOP-STYLE: none;COLOR:red"" colSpan=""4"" align=""left"">Maybe there are not any user tables</td> 
 			</tr>");
				}
				int i = 1;
				for (int m = 0; m < sourceTable.Rows.Count; m++)
				{
					DataRow sourceRow = sourceTable.Rows[m];
					// A Flag 0 row becomes a blank spacer row, except the very first, so no gap
					// appears between the heading and the first object.
					if (sourceRow["Flag"].ToString() == "0" && m > 0)
					{
						writer.WriteLine(@"			<tr height=""10""> 
 				<td style=""BORDER-TOP-STYLE: none"" colSpan=""4"" align=""right"">&nbsp;</td> 
 			</tr>");
					}
					else if (sourceRow["Flag"].ToString() == "1")
					{
						// i counts name rows only, so its values match the sequence numbers
						// OnGetInfo reported.
						if (wipWriteInfo != null)
						{
							wipWriteInfo(sourceRow["ObjectName"].ToString(), i, objectCount);
						}
						i++;
						writer.WriteLine(@"			<tr height=""30""> 
 				<td class=""Title"">" + sourceRow["ObjectName"].ToString() + @"</td> 
 				<td colSpan=""3"">" + sourceRow["REMARK"].ToString() + @"</td> 
 			</tr>");
					}
					else if (sourceRow["Flag"].ToString() == "2")
					{
						writer.WriteLine(@"			<TR class=""Title"" vAlign=""middle"" height=""30""> 
 				<TD width=""170"">"+res.GetString("ExportToExcel.M3")+@"</TD> 
 				<TD width=""200"">" + res.GetString("ExportToExcel.M4") + @"</TD> 
 				<TD width=""100"">" + res.GetString("ExportToExcel.M5") + @"</TD> 
 				<TD width=""80"">" + res.GetString("ExportToExcel.M6") + @"</TD> 
 			</TR>");
					}
					else if (sourceRow["Flag"].ToString() == "3")
					{
						writer.WriteLine(@"			<TR height=""30""> 
 				<TD>" + sourceRow["ObjectName"].ToString() + @"</TD> 
 				<TD nowrap=false>" + sourceRow["Type"].ToString() + @"</TD> 
 				<TD>" + sourceRow["In_Out"].ToString() + @"</TD> 
 				<TD>"+sourceRow["DefaultValue"].ToString()+@"</TD> 
 			</TR>");
					}
				}
				writer.WriteLine(@"		</TABLE> 
 	</body> 
 </html>");
				writer.Close();
			}
		}
		#endregion
		#region 导出到Excel
		/// <summary>
		/// 导出到Excel
		/// </summary>
		/// <param name="fileName"></param>
		private void ExportToExcel(string fileName)
		{
			DataTable sourceTable = GetDictionary();
			if (sourceTable != null)
			{
				try
				{

					// The whole sheet gets one base format first: four columns, one row per table
					// row plus the title row, thin borders, word wrap and top alignment. Later
					// selections only add to it.
					TTF160.F1BookClass worksheet = new TTF160.F1BookClass();
					worksheet.MinCol = 1;
					worksheet.MaxCol = 4;
					worksheet.MinRow = 1;
					worksheet.MaxRow = sourceTable.Rows.Count + 1;

					worksheet.ColWidthUnits = TTF160.F1ColWidthUnitsConstants.F1ColWidthUnitsTwips;
					worksheet.set_ColWidth(1, 6400);
					worksheet.set_ColWidth(2, 6400);
					worksheet.set_ColWidth(3, 3840);
					worksheet.set_ColWidth(4, 160 * 14);

					worksheet.SetSelection(1, 1, worksheet.MaxRow, worksheet.MaxCol);
					TTF160.F1CellFormat currentFormat;
					currentFormat = worksheet.GetCellFormat();
					currentFormat.FontName = res.GetString(1);
					currentFormat.FontSize = 10;
					currentFormat.WordWrap = true;
					currentFormat.AlignVertical = TTF160.F1VAlignConstants.F1VAlignTop;

					currentFormat.set_BorderStyle(TTF160.F1BorderConstants.F1HInsideBorder, TTF160.F1BorderStyleConstants.F1BorderThin);
					currentFormat.set_BorderStyle(TTF160.F1BorderConstants.F1VInsideBorder, TTF160.F1BorderStyleConstants.F1BorderThin);
					currentFormat.set_BorderStyle(TTF160.F1BorderConstants.F1TopBorder, TTF160.F1BorderStyleConstants.F1BorderThin);
					currentFormat.set_BorderStyle(TTF160.F1BorderConstants.F1BottomBorder, TTF160.F1BorderStyleConstants.F1BorderThin);
					currentFormat.set_BorderStyle(TTF160.F1BorderConstants.F1LeftBorder, TTF160.F1BorderStyleConstants.F1BorderThin);
					currentFormat.set_BorderStyle(TTF160.F1BorderConstants.F1RightBorder, TTF160.F1BorderStyleConstants.F1BorderThin);
					worksheet.SetCellFormat(currentFormat);

					// Row 1 is the merged, centred title across the four columns.
					worksheet.SetSelection(1, 1, 1, 4);
					currentFormat = worksheet.GetCellFormat();
					currentFormat.MergeCells = true;
					currentFormat.AlignHorizontal = TTF160.F1HAlignConstants.F1HAlignCenter;
					currentFormat.FontBold = true;
					currentFormat.FontSize = 24;
					worksheet.SetCellFormat(currentFormat);
                    worksheet.set_TextRC(1, 1, res.GetString(2));
					// With no rows, row 2 holds a merged notice instead.
					if (sourceTable.Rows.Count == 0)
					{
						worksheet.SetSelection(2, 1, 2, 4);
						currentFormat = worksheet.GetCellFormat();
						currentFormat.MergeCells = true;
						currentFormat.AlignHorizontal = TTF160.F1HAlignConstants.F1HAlignCenter;
						currentFormat.FontBold = true;
						currentFormat.FontSize = 24;
						currentFormat.FontColor = Convert.ToUInt32(255);
						worksheet.SetCellFormat(currentFormat);
						worksheet.set_TextRC(2, 1, "Maybe there are not any user object!");
					}
					int rowIndex = 0;
					int i = 1;
					for (int m = 0; m < sourceTable.Rows.Count; m++)
					{
						// Table row m lands on sheet row m + 2 because row 1 holds the title, so
						// the first separator (m = 0) is sheet row 2 and the last table row falls
						// on MaxRow.
						rowIndex = m + 2;
						DataRow sourceRow = sourceTable.Rows[m];
						if (sourceRow["Flag"].ToString() == "0")
						{
							// Separator rows are merged across all four columns and left empty.
							worksheet.SetSelection(rowIndex, 1, rowIndex, 4);
							TTF160.F1CellFormat format = worksheet.GetCellFormat();
							format.MergeCells = true;
							worksheet.SetCellFormat(format);
						}
						else if (sourceRow["Flag"].ToString() == "1")
						{
							worksheet.set_TextRC(rowIndex, 1, sourceRow["ObjectName"].ToString());                            
                            if (wipWriteInfo != null)
                            {
                                wipWriteInfo(sourceRow["ObjectName"].ToString(),i, objectCount);
                            }
							i++;
							// The remark goes into the merge of columns 2 to 4, beside the name in
							// column 1.
							worksheet.SetSelection(rowIndex, 2, rowIndex, 4);
							TTF160.F1CellFormat format = worksheet.GetCellFormat();
							format = worksheet.GetCellFormat();
							format.MergeCells = true;
							worksheet.SetCellFormat(format);
							worksheet.set_TextRC(rowIndex, 2, sourceRow["REMARK"].ToString());
							worksheet.set_RowHeight(rowIndex, 16 * 16 * 2);
						}
						else if (sourceRow["Flag"].ToString() == "2")
						{
                            worksheet.set_TextRC(rowIndex, 1, res.GetString(3));
                            worksheet.set_TextRC(rowIndex, 2, res.GetString(4));
                            worksheet.set_TextRC(rowIndex, 3, res.GetString(5));
                            worksheet.set_TextRC(rowIndex, 4, res.GetString(6));
							worksheet.SetSelection(rowIndex, 1, rowIndex, 4);
							currentFormat = worksheet.GetCellFormat();
							currentFormat.FontBold = true;
							worksheet.SetCellFormat(currentFormat);
							worksheet.set_RowHeight(rowIndex, 16 * 16 * 2);
						}
						else if (sourceRow["Flag"].ToString() == "3")
						{
							worksheet.set_TextRC(rowIndex, 1, sourceRow["ObjectName"].ToString());
							worksheet.set_TextRC(rowIndex, 2, sourceRow["Type"].ToString());
							worksheet.set_TextRC(rowIndex, 3, sourceRow["In_Out"].ToString());
							worksheet.set_TextRC(rowIndex, 4, sourceRow["DefaultValue"].ToString());
						}
					}
					// A failure, such as a file that can't be written, goes on to the caller.
					worksheet.Write(fileName, 11);
				}
				catch
				{
					throw;
				}
			}
		}
		#endregion
		/// <summary>
		/// 导出文档
		/// </summary>
		/// <param name="fileName"></param>
		public void ExportToFile(string fileName)
		{
			// The extension is lower-cased first, so "Dict.XLS" goes to Excel and "a.HTM" to HTML;
			// any other extension, or none, throws before anything is read.
			string ext = Path.GetExtension(fileName);
			ext=ext.ToLower();
			if (ext == ".xls")
			{
				ExportToExcel(fileName);
			}
			else if (ext == ".htm" || ext == ".html")
			{
				ExportToHtml(fileName);
			}
			else
			{
				throw new Exception("");
			}
		}

		#endregion
		 
	}
}
