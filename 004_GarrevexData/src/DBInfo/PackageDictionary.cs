/*
 * Builds a flat DataTable that describes every package in one schema, with each package's members
 * and each member's parameters, and writes that table out as an HTML table or an Excel sheet.
 * GetDictionary lists the packages through ObjectList, asks MemberOfPackage for each package's
 * members and Parameter for each member's parameters, and tags every row with a Flag code that
 * both exporters switch on. ExportToFile picks the exporter from the file extension. Each exporter
 * calls GetDictionary itself, so the database is queried again on every export. OnGetInfo reports
 * progress while reading and OnWriteInfo while writing, and objectCount, set by GetDictionary, is
 * the total passed to both.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data.DDL;
namespace Garrevex.Data.DBInfo
{
	/// <summary>
	/// Package字典,用以创建一个某个Package的Member字典(含与Member对应的Parameter)
	/// 该类含有喜爱哦类型的导出方法:
	/// 导出为Html格式
	/// </summary>
	public class PackageDictionary:MethodFactory
	{
		/// <summary>
		/// Resource lookups are keyed to the NamedBlockDictionary type, so titles and column labels
		/// come from that class's resources.
		/// </summary>
		private MyResourceManager res = new MyResourceManager(typeof (Garrevex.Data.DBInfo.NamedBlockDictionary));
		/// <summary>
		/// Schema or database prefix: when empty, package names are used as listed; otherwise
		/// member and parameter lookups use "prefix.name".
		/// </summary>
		private string _dbOrSchema;

		#region OnGetInfo
		public event ObjectDictionary.WorkInProcess OnGetInfo;

		#endregion

		#region OnWriteInfo
		public event ObjectDictionary.WorkInProcess OnWriteInfo;

		#endregion

		/// <summary>
		/// Number of packages found by the last GetDictionary call; it is passed as the total to
		/// both progress events.
		/// </summary>
		private int objectCount;

		public PackageDictionary(DBConnection connection,string dbOrSchema):base(connection)
		{
			_dbOrSchema = dbOrSchema;
		}

		/// <summary>
		/// Returns one row per output line, and Flag gives its kind: 0 is a package lead row, 1 a
		/// member (ObjectName holds the member's ToString text), 2 a column-header row, 3 a
		/// parameter with Type, In_Out and DefaultValue, and 4 the end of a package. A 0, 1, 2
		/// triple is added for each member, and only the first flag-0 row of a package gets REMARK.
		/// </summary>
		public DataTable GetDictionary()
		{
			DataTable resTable;
			DataRow row;
			resTable = new DataTable();
			DataColumn col ;
			col = resTable.Columns.Add();
			col.ColumnName = "ObjectName";

			col = resTable.Columns.Add();
			col.ColumnName = "REMARK";

			col = resTable.Columns.Add();
			col.ColumnName = "Type";

			col = resTable.Columns.Add();
			col.ColumnName = "In_Out";
			col = resTable.Columns.Add();
			col.ColumnName = "DefaultValue";
			col = resTable.Columns.Add();
			col.ColumnName = "Flag";
			Garrevex.Data.DBInfo.ObjectList list = new Garrevex.Data.DBInfo.ObjectList(this.Connection);
			list.DBOrSchema = this._dbOrSchema;
			TStringList tsl =list.GetDBObjectList(EnumObjectType.Package);
			this.objectCount = tsl.Count;
			int item = 1;
			string objectName;
			Garrevex.Data.DDL.MemberOfPackage mop;
			System.Collections.ArrayList arl;
			int count;
			DataRow packageRow = null;
			foreach(string s in tsl)
			{
				// Rows keep the bare name s, while the member and parameter lookups below use the
				// schema-qualified objectName.
				if(this._dbOrSchema=="")
				{
					objectName = s;
				}
				else
				{
					objectName = this._dbOrSchema+"."+s;
				}
				if(this.OnGetInfo!=null)
				{
					// Progress is reported before the package is read, with a 1-based index and
					// the package total.
					OnGetInfo(objectName,item,this.objectCount);
				}
				item++;
				mop =new Garrevex.Data.DDL.MemberOfPackage(objectName,this.Connection,EnumObjectType.Package);
				arl  = mop.GetMemberList();
				// count and packageRow restart for each package; packageRow keeps the first flag-0
				// row so that REMARK can be filled in once all members have been counted.
				count = 0;
				packageRow = null;
				foreach(MemberOfPackageDefinition mopd in arl)
				{
					row = resTable.NewRow();
					row["ObjectName"] = s;
					row["Flag"] = "0";
					if(packageRow==null){packageRow = row;}
					resTable.Rows.Add(row);
					count++;

					row = resTable.NewRow();
					row["ObjectName"] = mopd.ToString();
					row["Flag"] = "1";
					resTable.Rows.Add(row);
					count++;

					row = resTable.NewRow();
					row["Flag"] = "2";
					resTable.Rows.Add(row);
					count++;

					Garrevex.Data.DDL.Parameter pm = new Parameter(objectName,this.Connection,EnumObjectType.Package);
					pm.SetMember(mopd.Name,mopd.OverLoad);
					pm.GetParameters();
					System.Collections.ArrayList al = pm.GetParameters();
					foreach(ParameterDefinition pd in  al)
					{
						row = resTable.NewRow();

						row["ObjectName"] = pd.Name;
						row["Type"] = pd.DataType;
						row["In_Out"] = pd.ParameterType.ToString();
						row["DefaultValue"] = pd.DefaultValue;

						row["Flag"] = "3";
						count++;
						resTable.Rows.Add(row);
					}
				}
				// Worked example: member A with one parameter and member B with none give rows
				// 0,1,2,3,0,1,2, so REMARK is 7. A package with no members leaves packageRow null
				// and gets only its flag-4 row.
				if(packageRow!=null)
				{
					packageRow["REMARK"] = count;
				}
				// The flag-4 row is not counted in REMARK. The HTML export ignores it, and the
				// Excel export uses it to close the package's merged name cell.
				row = resTable.NewRow();
				row["ObjectName"] = s;
				row["Flag"] = "4";
				resTable.Rows.Add(row);

			}
			return resTable;
		}

		/// <summary>
		/// Writes a page header with the title and the current time, then one HTML row for each
		/// flag 0 to 3 table row, then closes the table.
		/// </summary>
		private void ExportToHtml(string fileName)
		{
			DataTable dt = this.GetDictionary();
			if(dt==null){return;}
			StreamWriter sw = new StreamWriter(fileName,false,Encoding.Default);
			sw.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\"> "+
				"\r\n <html> "+
				"\r\n \t<head> "+
				"\r\n \t\t<title>"+ res.GetString("ExportToExcel.M2") +"--"+res.GetString("ExportToWord.M1")+"</title> "+
				"\r\n \t\t<META http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\"> "+
				"\r\n \t\t<style>  "+
				"\r\n \t\t\tTable {FONT-SIZE: 10pt; COLOR: black; FONT-FAMILY: 宋体, Arial;}\t\t\t "+
				"\r\n \t\t\t.Title " +
				"\r\n \t\t\t{ " +
				"\r\n \t\t\t\tfont-weight: bold; " +
				"\r\n \t\t\t\tfont-size: 14px; " +
				"\r\n \t\t\t\tcolor: #708fac; " +
				"\r\n \t\t\t\tfont-family: \"Arial\" , \"Helvetica\" , \"sans-serif\"; " +
				"\r\n \t\t\t\theight: 20px; " +
				"\r\n \t\t\t} "  +
				"\r\n  "+
				"\r\n \t\t</style> "+
				"\r\n \t</head> "+
				"\r\n \t<body> "+
				"\r\n \t\t<TABLE width=650 style=\"BORDER-COLLAPSE: collapse\" borderColor=\"#000000\" cellSpacing=\"1\" cellPadding=\"1\" "+
				"\r\n \t\t\talign=\"left\" border=\"1\"> "+
				"\r\n \t\t\t<tr height=\"50\"> "+
				"\r\n \t\t\t\t<td style=\"FONT-WEIGHT: bold; FONT-SIZE: 20pt; BORDER-BOTTOM-STYLE: none\" align=\"center\" "+
				"\r\n \t\t\t\t\tcolSpan=\"5\">"+ res.GetString("ExportToExcel.M2") +"</td> "+
				"\r\n \t\t\t</tr> "+
				"\r\n \t\t\t<tr height=\"10\"> "+
				"\r\n \t\t\t\t<td style=\"BORDER-TOP-STYLE: none\" colSpan=\"5\" align=\"right\">"+ res.GetString("ExportToWord.M3")+DateTime.Now.ToString("yyyy-MM-dd HH:mm") +"</td> "+
				"\r\n \t\t\t</tr>");
			if(dt.Rows.Count==0)
			{
				sw.WriteLine("			<tr height=\"10\"> "+
					"\r\n \t\t\t\t<td style=\"FONT-WEIGHT: bold; FONT-SIZE: 20pt;BORDER-TOP-STYLE: none;COLOR:red\" colSpan=\"5\" align=\"left\">Maybe there are not any user tables</td> "+
					"\r\n \t\t\t</tr>");
			}
			int item = 1;
			for(int i = 0;i<dt.Rows.Count;i++)
			{
				DataRow dr = dt.Rows[i];
				if(dr["Flag"].ToString()=="0")
				{
					// Only the first flag-0 row of a package carries REMARK, so it opens a name
					// cell spanning that many rows (7 in the GetDictionary example). The package's
					// later flag-0 rows only add a blank four-column row beside that cell.
					if(dr["REMARK"].ToString().Length!=0)
					{
						sw.WriteLine("<TR> "+
							"\r\n \t<TD rowspan=\""+ dr["REMARK"].ToString() +"\">"+ dr["ObjectName"].ToString() +"</TD> "+
							"\r\n \t<TD colSpan=\"4\">&nbsp;</TD> "+
							"\r\n </TR>");
					}
					else
					{
						sw.WriteLine("<TR> "+
							"\r\n \t<TD colSpan=\"4\">&nbsp;</TD> "+
							"\r\n </TR>");
					}
				}
				else if(dr["Flag"].ToString()=="1")
				{
					// The index counts member rows here, while the total passed is the package
					// count.
					if(this.OnWriteInfo!=null)
					{
						OnWriteInfo(dr["ObjectName"].ToString(),item,this.objectCount);
					}
					item++;
					sw.WriteLine("			<tr height=\"30\"> "+
						"\r\n \t\t\t\t<td class=\"Title\">"+ dr["ObjectName"].ToString() +"</td> "+
						"\r\n \t\t\t\t<td colSpan=\"3\">"+ dr["REMARK"].ToString() +"</td> "+
						"\r\n \t\t\t</tr>");
				}
				else if(dr["Flag"].ToString()=="2")
				{
					sw.WriteLine("			<TR class=\"Title\" vAlign=\"middle\" height=\"30\"> "+
						"\r\n \t\t\t\t<TD width=\"170\">"+ res.GetString("ExportToExcel.M3") +"</TD> "+
						"\r\n \t\t\t\t<TD width=\"200\">"+ res.GetString("ExportToExcel.M4")+"</TD> "+
						"\r\n \t\t\t\t<TD width=\"100\">"+ res.GetString("ExportToExcel.M5") +"</TD> "+
						"\r\n \t\t\t\t<TD width=\"80\">"+ res.GetString("ExportToExcel.M6") +"</TD> "+
						"\r\n \t\t\t</TR>");
				}
				else if(dr["Flag"].ToString()=="3")
				{
					sw.WriteLine("			<TR height=\"30\"> "+
						"\r\n \t\t\t\t<TD>"+ dr["ObjectName"].ToString() +"</TD> "+
						"\r\n \t\t\t\t<TD>"+ dr["Type"].ToString()+"</TD> "+
						"\r\n \t\t\t\t<TD>"+ dr["In_Out"].ToString() +"</TD> "+
						"\r\n \t\t\t\t<TD>"+ dr["DefaultValue"].ToString() +"</TD> "+
						"\r\n \t\t\t</TR>");
				}
			}
			sw.WriteLine("\t\t</TABLE> "+
				"\r\n \t</body> "+
				"\r\n </html>");
			sw.Close();
		}
		/// <summary>
		/// Builds the same layout in a TTF160 F1Book: row 1 holds the title, column 1 holds merged
		/// package names, and columns 2 to 5 hold member, header and parameter rows.
		/// </summary>
		private void ExportToExcel(string fileName)
		{
			DataTable dt = this.GetDictionary();
			if(dt==null){return;}

			try
			{
				TTF160.F1BookClass f1book1 = new TTF160.F1BookClass();
				f1book1.MinCol=1;
				f1book1.MaxCol=5;
				f1book1.MinRow=1;
				// Reserves one sheet row per table row plus the title row; the rows kept for
				// flag-4 entries are removed again after the loop.
				f1book1.MaxRow=dt.Rows.Count+1;
				f1book1.ColWidthUnits = TTF160.F1ColWidthUnitsConstants.F1ColWidthUnitsCharacters;
				//设置栏宽度
				f1book1.set_ColWidth(1,6400);
				f1book1.set_ColWidth(2,6400);
				f1book1.set_ColWidth(3,3840);
				f1book1.set_ColWidth(4,1792);

				//设置上下、左右对齐方式及其它格式
				//合并单元格
				//设置标题属性
				f1book1.SetSelection(1,1,1,f1book1.MaxCol);

				TTF160.F1CellFormat cf = f1book1.GetCellFormat();
				cf.MergeCells = true;
				cf.AlignHorizontal = TTF160.F1HAlignConstants.F1HAlignCenterAcrossCells;
				cf.FontBold = true;
				cf.FontSize=24;
				f1book1.SetCellFormat(cf);
				f1book1.set_TextRC(1,1, res.GetString(2));
				//没有数据时
				if(dt.Rows.Count==0)
				{
					f1book1.SetSelection(2,1,2,f1book1.MaxCol);
					cf = f1book1.GetCellFormat();
					cf.MergeCells = true;
					cf.AlignHorizontal = TTF160.F1HAlignConstants.F1HAlignCenterAcrossCells;
					cf.FontBold = true;
					cf.FontSize=24;
					cf.FontColor=0xFF;//red
					f1book1.SetCellFormat(cf);
					f1book1.set_TextRC(2,1, "Maybe there are not any user object!");
				}
				//根据dataTable插入内容
				int item = 1;
				int i;
				int packageBegin = -1;
				int deleteCount = 0;
				for(int m = 0;m<dt.Rows.Count;m++)
				{
					// Table row m goes to sheet row m+2, less one for each flag-4 row already
					// seen, because flag-4 rows take no sheet row. Example: a package at m=0..7,
					// with flag 4 at m=7, fills sheet rows 2..8; its flag-4 row computes i=9, and
					// the next package's first row, m=8, also lands on 9.
					i = m + 2 - deleteCount;
					DataRow dr = dt.Rows[m];
					if(dr["Flag"].ToString()=="0")
					{
						// Columns 2 to 5 of a flag-0 row are merged into a blank strip, leaving
						// column 1 free for the package name.
						f1book1.SetSelection(i,2,i,f1book1.MaxCol);
						TTF160.F1CellFormat cf1 = f1book1.GetCellFormat();
						cf1.MergeCells = true;
						f1book1.SetCellFormat(cf1);
						// Only the package's first flag-0 row is recorded, and it becomes the top
						// of the package's name cell.
						if(packageBegin==-1)
						{
							packageBegin = i;
						}
						
					}
					else if(dr["Flag"].ToString()=="1")
					{
						f1book1.set_TextRC(i,2,dr["ObjectName"].ToString());
						if(this.OnWriteInfo!=null)
						{
							OnWriteInfo(dr["ObjectName"].ToString(),item,this.objectCount);
						}
						item++;
						f1book1.SetSelection(i,3,i,f1book1.MaxCol);
						cf = f1book1.GetCellFormat();
						cf = f1book1.GetCellFormat();
						cf.MergeCells = true;
						f1book1.SetCellFormat(cf);
						f1book1.set_TextRC(i,3,dr["REMARK"].ToString());
						f1book1.set_RowHeight(i,512);//低度
					}
					else if(dr["Flag"].ToString()=="2")
					{
						f1book1.set_TextRC(i,2,res.GetString(3));
						f1book1.set_TextRC(i,3,res.GetString(4));
						f1book1.set_TextRC(i,4,res.GetString(5));
						f1book1.set_TextRC(i,5,res.GetString(6));
						f1book1.SetSelection(i,2,i,f1book1.MaxCol);
						cf = f1book1.GetCellFormat();
						cf.FontBold = true;
						f1book1.SetCellFormat(cf);
						f1book1.set_RowHeight(i,512);//低度
					}
					else if(dr["Flag"].ToString()=="3")
					{
						f1book1.set_TextRC(i,2,dr["ObjectName"].ToString());
						f1book1.set_TextRC(i,3,dr["Type"].ToString());
						f1book1.set_TextRC(i,4,dr["In_Out"].ToString());
						f1book1.set_TextRC(i,5,dr["DefaultValue"].ToString());
					}
					else if(dr["Flag"].ToString()=="4")
					{
						// packageBegin stays -1 for a package with no members, so no name cell is
						// written for it. Otherwise column 1 is merged from packageBegin down to
						// the row above and given the package name.
						if(packageBegin>=1)
						{
							f1book1.SetSelection(packageBegin,1,i-1,1);
							TTF160.F1CellFormat cf1 = f1book1.GetCellFormat();
							cf = f1book1.GetCellFormat();
							cf.MergeCells = true;
							f1book1.SetCellFormat(cf);
							f1book1.set_TextRC(packageBegin,1,dr["ObjectName"].ToString());
						}
						// Resetting packageBegin lets the next package record its own first row,
						// and deleteCount shifts all later rows up by one.
						packageBegin = -1;
						deleteCount++;
					}
				}
				// Drops the rows reserved for flag-4 entries so the font and border pass below
				// covers only written rows.
				f1book1.MaxRow = f1book1.MaxRow-deleteCount;
				//设置表Idstring指定的字体、大小、垂直对齐方式
				//设置边框
				f1book1.SetSelection(1,1,f1book1.MaxRow,f1book1.MaxCol);
				cf = f1book1.GetCellFormat();
				cf.FontName = res.GetString(1);
				cf.FontSize=10;
				cf.WordWrap = true;
				cf.AlignVertical=TTF160.F1VAlignConstants.F1VAlignBottom;
				cf.set_BorderStyle(TTF160.F1BorderConstants.F1TopBorder,
					TTF160.F1BorderStyleConstants.F1BorderThin);
				cf.set_BorderStyle(TTF160.F1BorderConstants.F1RightBorder,
					TTF160.F1BorderStyleConstants.F1BorderThin);
				cf.set_BorderStyle(TTF160.F1BorderConstants.F1BottomBorder,
					TTF160.F1BorderStyleConstants.F1BorderThin);
				cf.set_BorderStyle(TTF160.F1BorderConstants.F1LeftBorder,
					TTF160.F1BorderStyleConstants.F1BorderThin);
				cf.set_BorderStyle(TTF160.F1BorderConstants.F1HInsideBorder,
					TTF160.F1BorderStyleConstants.F1BorderThin);
				cf.set_BorderStyle(TTF160.F1BorderConstants.F1VInsideBorder,
					TTF160.F1BorderStyleConstants.F1BorderThin);
				f1book1.SetCellFormat(cf);
				//导出到指定的Excel文件
				f1book1.Write(fileName,11);
			}
			catch(Exception e)
			{
				throw e;
			}

		}
		/// <summary>
		/// The extension is matched case-insensitively: .xls goes to the Excel export, .htm and
		/// .html go to the HTML export, and any other extension throws.
		/// </summary>
		public void ExportToFile(string fileName)
		{
			string ext = Path.GetExtension(fileName);
			ext = ext.ToLower();
			if(ext==".xls")
			{
				this.ExportToExcel(fileName);
			}
			else if(ext==".htm" || ext==".html")
			{
				this.ExportToHtml(fileName);
			}
			else
			{
				throw new Exception("");
			}
		}
	}
}
