/*
 * Builds a data dictionary for a database's tables and writes it to a spreadsheet or HTML file.
 * Each table becomes a block of rows in a DataTable: a separator row, a row with the table name
 * and comment, a heading row, then one row per column giving type, default, nullability and
 * primary-key membership, with the kind of row held in the Flag column. GetDictionary asks the
 * base class for a method named GetDictionary and invokes it reflectively; the private builders
 * produce the row layout for different database kinds. The exports rebuild the dictionary and
 * branch on each row's Flag. Progress goes out through OnGetInfo while GetDictionaryInOtherDB
 * reads tables, and through OnWriteInfo while an export writes them; both report totals from
 * objectCount.
 */
namespace Garrevex.Data.DBInfo
{
	using System;
	using System.Data;
	using Garrevex.Common.Resource;
	using System.Reflection;
	using System.Collections;
	using Garrevex.Data.Parser;
	using Garrevex.Data.DDL;
	using System.IO;
	using System.Text;
	using Garrevex.Common;
	using System.Windows.Forms;
	using TTF160;

	/// <summary>
	/// 对象字典
	/// </summary>
	public class ObjectDictionary:MethodFactory
	{
		/// <summary>
		/// Resource lookup for this type; supplies the yes marker, the spreadsheet title and
		/// headings, and the HTML labels.
		/// </summary>
		MyResourceManager res;

		public ObjectDictionary(DBConnection connection, string dbOrSchema)
			:base(connection)
		{
			// Database or schema name used to qualify table names and, in the MySQL builder, to
			// switch the current database; empty means no qualification.
			_dbOrSchema = dbOrSchema;
			res = new MyResourceManager(typeof(ObjectDictionary));
		}

		private string _dbOrSchema = "";

		/// <summary>
		/// Number of tables found by the last GetDictionaryInOtherDB run, sent as the total in both
		/// progress events; it stays 0 if that builder has not run on this instance.
		/// </summary>
		private int objectCount;

		/// <summary>
		/// 获取对象字典
		/// </summary>
		/// <returns></returns>
		public DataTable GetDictionary()
		{
			MethodInfo method;
			DataTable dictionary;

			// The lookup passes the name "GetDictionary" and true to the base class's GetMethod;
			// the result is invoked on this instance with no arguments, so it must return a
			// DataTable.
			method = this.GetMethod("GetDictionary", true);
			if(method != null)
			{
				dictionary = (DataTable)method.Invoke(this, null);
				return dictionary;
			}

			// No matching method means no dictionary, and both exports then write nothing.
			return null;

		}

		/// <summary>
		/// 存在数据字典的方法吗?
		/// </summary>
		/// <returns></returns>
		public bool IsValid()
		{
			MethodInfo method;

			// Uses the same lookup as GetDictionary, so true here means GetDictionary has a method
			// to invoke.
			method = this.GetMethod("GetDictionary", true);
			return method != null ? true : false;
		}

		/// <summary>
		/// 获取字典信息
		/// </summary>
		public delegate void WorkInProcess(string objectName, int sequence, int objectCount);

		WorkInProcess p;

		public event WorkInProcess OnGetInfo
		{
			add
			{
				// The add and remove accessors keep subscribers in the private field p, which
				// GetDictionaryInOtherDB raises once per table.
				p = (WorkInProcess)Delegate.Combine(p, value);
			}

			remove
			{
				p = (WorkInProcess)Delegate.Remove(p, value);
			}
		}

		WorkInProcess q;

		public event WorkInProcess OnWriteInfo
		{
			add
			{
				// Subscribers are kept in q, which both exports raise once per table-name row
				// (Flag 1) as they write it.
				q = (WorkInProcess)Delegate.Combine(q, value);
			}

			remove
			{
				q = (WorkInProcess)Delegate.Remove(q, value);
			}
		}

		private DataTable GetDictionaryInSybase_OLD()
		{
			DataTable t;
			DataRow newRow;
			DataColumn col;
			ObjectList ol;
			TStringList tableList;
			string tableName;
			PrimaryKeyDDL ddl1;
			TStringList ps;
			TabColDDL tabCol;
			ArrayList cols;
			ColDefinition col1;
			
			t = new DataTable();
			col = t.Columns.Add();  col.ColumnName = "ObjName";
			col = t.Columns.Add();  col.ColumnName = "REMARK";
			col = t.Columns.Add();  col.ColumnName = "Type";
			col = t.Columns.Add();  col.ColumnName = "DefaultValue";
			col = t.Columns.Add();  col.ColumnName = "IsAllowNull";
			col = t.Columns.Add();  col.ColumnName = "IsPrimaryKey";
			col = t.Columns.Add();  col.ColumnName = "Flag";
			ol = new ObjectList(this.Connection);
			ol.DBOrSchema = _dbOrSchema;
			tableList = ol.GetTableList();
			// Each table yields rows with Flag 0 (blank separator), 1 (name, empty remark) and 2
			// (heading placeholder), then one Flag 3 row per column.
			foreach(string s in tableList)
			{
				newRow = t.NewRow();
				newRow["Flag"] = 0;
				t.Rows.Add(newRow);
				newRow = t.NewRow();
				newRow[0] = s;  
				newRow[1] = "";
				newRow["Flag"] = 1;
				t.Rows.Add(newRow);
				newRow = t.NewRow();
				newRow["Flag"] = 2;
				t.Rows.Add(newRow);
				tableName = s;
				// Qualifies the name with _dbOrSchema even when it is empty: if ReversePos finds a
				// dot past position 0 a single dot is used, otherwise two. For example, with
				// "sales", "orders" becomes "sales..orders" and "dbo.orders" becomes
				// "sales.dbo.orders".
				if(SQLParser.ReversePos(tableName, ".") > 0)
				{
					tableName = _dbOrSchema + "." + tableName;
				}
				else
				{
					tableName = _dbOrSchema + ".." + tableName;
				}
				ddl1 = new PrimaryKeyDDL(tableName, this.Connection);
				ps = ddl1.GetPrimaryKey();
				tabCol = new TabColDDL(tableName, this.Connection, EnumObjectType.Table);
				cols = tabCol.GetColumnDefinition();
				for(int i=0; i<cols.Count; i++)
				{
					col1 = (ColDefinition)cols[i];
					newRow = t.NewRow();
					newRow["ObjName"] = col1.Name;
					newRow["REMARK"] = "";
					newRow["Type"] = col1.FullNameOfType;
					newRow["DefaultValue"] = col1.DefaultValue;
					// A true value is marked with the resource text under
					// GetDictionaryInOracle.M2; false is left empty.
					newRow["IsAllowNull"] = col1.IsAllowNull ? res.GetString("GetDictionaryInOracle.M2"):"";
					// A null key list leaves every column unmarked; otherwise a column is marked
					// when its name is in the list.
					newRow["IsPrimaryKey"] = ps == null ? "" : ps.Contains(col1.Name) ? res.GetString("GetDictionaryInOracle.M2"):"";
					newRow["Flag"] = 3;
					t.Rows.Add(newRow);
				}
			}
			 

			return t;
		}

		/// <summary>
		/// Creates the seven text columns shared by most builders. Code elsewhere writes cells by
		/// index (0 ObjName through 6 Flag), so the order must stay as it is.
		/// </summary>
		private DataTable CreateEmptyStruct()
		{
			DataTable t;
			DataColumn col;

			t = new DataTable();
			col = t.Columns.Add();  col.ColumnName = "ObjName";
			col = t.Columns.Add();  col.ColumnName = "REMARK";
			col = t.Columns.Add();  col.ColumnName = "Type";
			col = t.Columns.Add();  col.ColumnName = "DefaultValue";
			col = t.Columns.Add();  col.ColumnName = "IsAllowNull";
			col = t.Columns.Add();  col.ColumnName = "IsPrimaryKey";
			col = t.Columns.Add();  col.ColumnName = "Flag";

			return t;
		}


		private DataTable GetDictionaryInMySQL_OLD()
		{
			DataTable source;
			DataTable destination;
			string sql;
			DataRow dr;
			DataTable dt1;
			OleCSNInfo csn;
			
			destination = CreateEmptyStruct();
			try
			{
				// When a database is named, the MySQL connection is switched to it before "show
				// tables" runs; the finally block switches it back.
				if(this._dbOrSchema != "")
				{
					if(this.Connection.Connection is MySql.Data.MySqlClient.MySqlConnection)
					{
						(this.Connection.Connection as MySql.Data.MySqlClient.MySqlConnection).ChangeDatabase(_dbOrSchema);
					}
				}
				sql = "show tables";
				source = this.Connection.CEO.GetDataTable(sql);
				foreach(DataRow r in source.Rows)
				{
					dr = destination.NewRow();
					dr["Flag"] = 0;
					destination.Rows.Add(dr);
					dr = destination.NewRow();
					dr[0] = r[0];
					dr[1] = "";
					dr["Flag"] = 1;
					destination.Rows.Add(dr);
					dr = destination.NewRow();
					dr["Flag"] = 2;
					destination.Rows.Add(dr);
					//根据表类型来选取不同的字段描述语句 
					sql = "describe `" + r[0].ToString().Replace("`", "``") + "`";
					dt1 = this.Connection.CEO.GetDataTable(sql);
					foreach(DataRow r1 in dt1.Rows)
					{
						dr = destination.NewRow();
						dr["Flag"] = 3;
						dr[0] = r1[0];
						dr[1] = "";
						// DESCRIBE returns Field, Type, Null, Key and Default in that order, so
						// index 1 is the type, 4 the default, 2 is "YES" for nullable, and 3 is
						// "PRI" for a primary-key column.
						dr[2] = r1[1];
						dr[3] = r1[4];
						dr[4] = r1[2].ToString()=="YES"?res.GetString("GetDictionaryInOracle.M2"):"";
						dr[5] = r1[3].ToString()=="PRI"?res.GetString("GetDictionaryInOracle.M2"):"";
						dr[6] = 3;
						destination.Rows.Add(dr);
					}
				}
			}
			finally
			{
				// Runs even if a query threw, restoring the database named by the "database"
				// property of the connection information.
				if(this._dbOrSchema != "")
				{
					if(this.Connection.Connection is MySql.Data.MySqlClient.MySqlConnection)
					{
						csn = this.Connection.GetOleCSNInfo();
						(this.Connection.Connection as MySql.Data.MySqlClient.MySqlConnection).ChangeDatabase(csn.GetProperty("database"));
					}
				}
			}

			return destination;
		}


		private DataTable GetDictionaryInOtherDB()
		{
			DataTable t;
			DataRow r;
			ObjectList ol;
			TStringList ts;
			string temp;
			OleCSNInfo ci;
			ArrayList ar;
			PrimaryKeyDDL ddl;
			TStringList prmyKeys;
			int i;

			t = CreateEmptyStruct();
			ol = new ObjectList(this.Connection);
			ol.DBOrSchema = _dbOrSchema;
			ts = ol.GetTableList();
			ci = new OleCSNInfo(this.Connection.OleCSN);
			TDSN_TYPE tType = ci.DSNType;
			i = 1;
			// Stored before the loop so every OnGetInfo call, and the later OnWriteInfo calls,
			// carry the same total.
			this.objectCount = ts.Count;
			foreach(string s in ts)
			{
				// Progress is raised before each table is read, with sequence numbers 1 to the
				// table count; for example, the third of five tables reports (name, 3, 5).
				if(this.p != null)
				{
					this.p(s, i, objectCount);
				}
				++i;
				temp = "";
				// The name used for metadata lookups depends on the provider: Oracle and MySQL
				// join schema and table with one dot, Sybase and SQL Server use the same
				// one-or-two-dot rule as the Sybase builder but leave the name bare when no
				// database is given, and every other provider uses the bare name.
				if(tType == TDSN_TYPE.DSN_ORACLE || tType == TDSN_TYPE.DSN_MYSQL)
				{
					temp = (_dbOrSchema == "" ? "":_dbOrSchema + ".") + s;
				}
				else if(tType == TDSN_TYPE.DSN_SYBASE || tType == TDSN_TYPE.DSN_MSSQL)
				{
					if(_dbOrSchema == "")
					{
						temp = s;
					}
					else
					{
						if(SQLParser.ReversePos(s, ".") > 0)
						{
							temp = _dbOrSchema + "." + s;
						}
						else
						{
							temp = _dbOrSchema + ".." + s;
						}
					}
				}
				else
				{//fox, sqlite
					temp = s;
				}
				
				//Add the table comment row message.
				r = t.NewRow();
				r["Flag"] = 0;
				t.Rows.Add(r);
				r = t.NewRow();
				// The displayed name is the unqualified table name; only the metadata lookups use
				// the qualified one.
				r[0] = s;
				ObjectCommentDDL ddl1 = new ObjectCommentDDL(temp, this.Connection, EnumObjectType.Table);
				r[1] = ddl1.GetObjectComment();
				r["Flag"] = 1;
				t.Rows.Add(r);
				r = t.NewRow();
				r["Flag"] = 2;
				t.Rows.Add(r);

				try
				{
					// Column and key readers reuse the SchemaInfo already resolved by the comment
					// reader, so the table is not resolved again.
					TabColDDL ddl3 = new TabColDDL(ddl1.SchemaInfo);
					ddl3.IsGetComment = true;
					ddl = new PrimaryKeyDDL(ddl1.SchemaInfo);
					prmyKeys = ddl.GetPrimaryKey();
					ar = ddl3.GetColumnDefinition();
					foreach(ColDefinition def in ar)
					{
						r = t.NewRow();
						r[0] = def.Name;
						r[1] = def.Comment;
						r[2] = def.FullNameOfType;
						r[3] = def.DefaultValue;
						r[4] = def.IsAllowNull ? res.GetString("GetDictionaryInOracle.M2"):"";
						r[5] = prmyKeys == null ? "" : prmyKeys.Contains(def.Name) ? res.GetString("GetDictionaryInOracle.M2"):"";
						r["Flag"] = 3;
						t.Rows.Add(r);
					}
				}
				catch
				{

				}
			}
			
			return t;
		}

		private DataTable GetDictionaryInOtherDB_Old()
		{
			DataTable t;
			DataRow r;
			ObjectList ol;
			TStringList ts;
			TabColDDL ddl;
			ArrayList ar;
			PrimaryKeyDDL ddl1;
			TStringList prmyKeys;

			t = CreateEmptyStruct();
			ol = new ObjectList(this.Connection);
			// Unlike GetDictionaryInOtherDB, this builder sets no DBOrSchema and passes the bare
			// table name, raises no progress events and has no exception handler.
			ts = ol.GetTableList();
			foreach(string s in ts)
			{
				//Add the table comment
				r = t.NewRow();
				r["Flag"] = 0;
				t.Rows.Add(r);
				r = t.NewRow();
				r[0] = s;
				r[1] = "";
				r["Flag"] = 1;
				t.Rows.Add(r);
				r = t.NewRow();
				r["Flag"] = 2;
				t.Rows.Add(r);
				//Add the table fields message.
				ddl = new TabColDDL(s, this.Connection, EnumObjectType.Table);
				ddl1 = new PrimaryKeyDDL(ddl.SchemaInfo);
				prmyKeys = ddl1.GetPrimaryKey();
				ar = ddl.GetColumnDefinition();
				foreach(ColDefinition def in ar)
				{
					r = t.NewRow();
					r["Flag"] = 3;
					r[0] = def.Name;
					r[1] = def.Comment;
					r[2] = def.FullNameOfType;
					r[3] = def.DefaultValue;
					r[4] = def.IsAllowNull ? res.GetString("GetDictionaryInOracle.M2"):"";
					r[5] = prmyKeys != null && prmyKeys.Contains(def.Name) ? res.GetString("GetDictionaryInOracle.M2"):"";
					t.Rows.Add(r);
				}
			}

			return t;
		}

		private DataTable GetDictionaryInMSSQL_OLD()
		{
			DataTable t;
			string str;
			//取出资源流
			System.Reflection.Assembly ca = typeof(ObjectDictionary).Assembly;
			// The SQL script is read from a resource embedded in this assembly, named from the
			// assembly name plus ".DBInfo.GetDictionaryInMSSQL.SQL".
			System.IO.Stream stream = ca.GetManifestResourceStream(ca.GetName().Name + ".DBInfo.GetDictionaryInMSSQL.SQL");
			System.IO.StreamReader reader = new System.IO.StreamReader(stream, System.Text.Encoding.Default);
			//读取资源类型中的字符串内
            str = reader.ReadToEnd();
			// Every "@db." in the script becomes the database name and a dot, or is removed when
			// no database is given; for example, with "sales", "@db.x" becomes "sales.x".
			str = str.Replace("@db.", _dbOrSchema == ""? "":_dbOrSchema + ".");
			// Declares @Yes, @No and @TableName ahead of the script and fills them from resources,
			// so the script can put localized markers in its rows.
			str = "DECLARE @Yes Varchar(3),@No varchar(2),@TableName varchar(8) \r\nset @Yes = '" + res.GetString("GetDictionaryInOracle.M2") + "' \r\nset @No = '" + res.GetString("GetDictionaryInOracle.M3") + "' \r\nset @TableName = '" + res.GetString("GetDictionaryInOracle.M1") + "' \r\n" + str;
			t = Connection.CEO.GetDataTable(str);
			return t;
		}
		
		private DataTable GetDictionaryInOracle_OLD()
		{
			string sql;
			DB db;
			DataTable t;
			DataTable dt;
			DataRow r1;
			// Single quotes are doubled because the owner name is placed inside quoted literals in
			// the queries below.
			string owner = (_dbOrSchema ?? "").Replace("'", "''");

			//当存在数据库的所有者时
			if(this._dbOrSchema != "")
			{
				// With an owner, one query uses the ALL_ catalog views to build every row kind at
				// once: column rows (Flag 3), a "Tab:" name row (1), a "%%%%" separator (0) and a
				// heading row (2) for each table. Ordering by columns 1 and 8 (table name, then
				// flag) puts each table's block in the order 0, 1, 2, 3.
				sql = @"select COL.TABLE_NAME TName,
       COL.COLUMN_NAME ObjName,
		COMM.COMMENTS Remark,
       COL.DATA_TYPE || '(' || decode(nvl(COL.DATA_PRECISION,0),0,to_char(COL.DATA_LENGTH),to_char(nvl(COL.DATA_PRECISION,0))) || decode(nvl(COL.DATA_SCALE,0),0,'', ',' ||to_char(nvl(COL.DATA_SCALE,0))) || ')' Type,
       '' DefaultValue,
       decode(COL.NULLABLE,'Y','Yes','No') IsAllowNull,
       DECODE(P.COLUMN_NAME,NULL,NULL,'Yes') IsPrimaryKey,3 FLAG 
from (SELECT * FROM ALL_COL_COMMENTS WHERE OWNER='" + owner + @"') COMM,
     (SELECT * FROM ALL_TABLES WHERE OWNER='" + owner + @"') tab,
     (select COL.OWNER,COL.TABLE_NAME,COL.COLUMN_NAME from ALL_CONS_COLUMNS COL,ALL_CONSTRAINTS C where ( COL.OWNER = C.OWNER and COL.CONSTRAINT_NAME = C.CONSTRAINT_NAME) and C.OWNER = '" + owner + @"' and C.CONSTRAINT_TYPE = 'P') P,
     (SELECT * FROM ALL_TAB_COLUMNS WHERE OWNER='" + owner + @"') COL
where COL.TABLE_NAME=P.TABLE_NAME(+)
      and COL.COLUMN_NAME=P.COLUMN_NAME(+)
      and COL.TABLE_NAME=COMM.TABLE_NAME(+)
      and COL.COLUMN_NAME=COMM.COLUMN_NAME(+)
      and COL.TABLE_NAME=tab.TABLE_NAME 
       union select TAB.TABLE_NAME,'Tab:' || TAB.TABLE_NAME,COMM.COMMENTS,
       '',null,'','',1 from (SELECT * FROM ALL_TABLES WHERE OWNER='" + owner + @"') TAB,
     (SELECT * FROM ALL_TAB_COMMENTS WHERE OWNER='" + owner + @"') COMM where TAB.TABLE_NAME=COMM.TABLE_NAME(+) union select TABLE_NAME,'%%%%','','',null,'','',0  from ALL_TABLES Where OWNER = '" + owner + @"'
union select TABLE_NAME,'列名','注释','数据类型',null,'是否允许空','主键?',2  from ALL_TABLES WHERE OWNER='" + owner + @"' order by 1,8";
			}
			else
			{
				// Without an owner, the same row layout is built from the current user's catalog
				// views. The yes and no markers and the table-name prefix come from resources
				// here, while the owner branch uses literal 'Yes' and 'No'.
				sql = @"select COL.TNAME,COL.CNAME ObjName, 
        USER_COL_COMMENTS.COMMENTS Remark, 
        COL.COLTYPE || '(' || decode(nvl(PRECISION,0),0,to_char(Width),to_char(nvl(PRECISION,0))) || decode(nvl(SCALE,0),0,'', ',' ||to_char(nvl(SCALE,0))) || ')' Type, 
        '' DefaultValue,decode(COL.NULLS,'NULL','" + res.GetString("GetDictionaryInOracle.M2") + @"','" + res.GetString("GetDictionaryInOracle.M3") + @"') IsAllowNull, 
        DECODE(P.COLUMN_NAME,NULL,NULL,'" + res.GetString("GetDictionaryInOracle.M2") + @"') IsPrimaryKey,3 FLAG 
 from COL, 
      (select COL.TABLE_NAME,COL.COLUMN_NAME from USER_CONS_COLUMNS COL,USER_CONSTRAINTS C where COL.CONSTRAINT_NAME=C.CONSTRAINT_NAME and C.CONSTRAINT_TYPE='P') P, 
      USER_COL_COMMENTS,USER_TABLES tab 
 where COL.TNAME = P.TABLE_NAME(+) 
       and COL.CNAME = P.COLUMN_NAME(+) 
       and COL.TNAME = USER_COL_COMMENTS.TABLE_NAME(+) 
       and COL.CNAME = USER_COL_COMMENTS.COLUMN_NAME(+) 
       and COL.TNAME = tab.TABLE_NAME union 
 select USER_TABLES.TABLE_NAME,'" + res.GetString("GetDictionaryInOracle.M1") + @"'||USER_TABLES.TABLE_NAME, 
        USER_TAB_COMMENTS.COMMENTS,'',null,'','',1  from USER_TABLES,USER_TAB_COMMENTS where USER_TABLES.TABLE_NAME=USER_TAB_COMMENTS.TABLE_NAME(+) 
 union 
 select TABLE_NAME,'%%%%','','',null,'','',0  from USER_TABLES 
 union 
 select TABLE_NAME,'列名','注释','数据类型',null,'是否允许空','主键?',2  from USER_TABLES 
 order by 1,8 ";
			}
			db = new DB(this.Connection);
			t = db.GetDataTable(sql);
			// Key of table name, flag and object name, so the default-value pass below can find a
			// column row with Rows.Find. The result has a leading table-name column, so it has
			// eight columns rather than seven.
			t.PrimaryKey = new DataColumn[]{t.Columns[0], t.Columns[7], t.Columns[1]};
			//查找所有的Column的默认值描述
			if(this._dbOrSchema != "")
			{
				// Defaults are fetched in a separate query and merged in afterwards, keeping only
				// columns whose default is not null.
				sql = @"select TABLE_NAME TName,COLUMN_NAME ObjName,DATA_DEFAULT DEFAULTVAL 
 from ALL_TAB_COLUMNS COL 
 where OWNER = '" + owner + @"' and not DATA_DEFAULT is null  ";
			}
			else
			{
				sql = @"select TNAME,CNAME ObjName,DEFAULTVAL 
 from COL 
 where not DefaultVal is null  ";
			}
			dt = db.GetDataTable(sql);
			foreach(DataRow r2 in dt.Rows)
			{
				// Looks up the column row by table, flag 3 and column name; a default whose row is
				// not found is skipped.
				r1 = t.Rows.Find(new object[]{r2[0].ToString(), 3, r2[1].ToString()});
				if(r1 != null)
				{
					r1["DefaultValue"] = r2[2].ToString();
				}
			}//foreach
			return t;
		}
		
		public void ExportToFile(string fileName)
		{		
			// The extension is lower-cased before comparing, so ".XLS" and ".Html" are accepted;
			// any other extension, including none, throws.
			string extension = Path.GetExtension(fileName);
			extension = extension.ToLower();
			if(extension == ".xls")
			{
				ExportToExcel(fileName);
			}
			else if(extension == ".htm" || extension == ".html")
			{
				ExportToHtml(fileName);
			}
			else
			{
				throw new Exception("");
			}
		}
		/// <summary>
		/// 到处TTF格式
		/// </summary>
		/// <param name="fileName"></param>
		private void ExportToExcel(string fileName)
		{
			DataTable t;
			DataRow r;
			string tableName = "";
			int i;
			int row;
			int k = 1;

			// The dictionary is rebuilt through GetDictionary on each export; if it is null, no
			// spreadsheet is written.
			t = this.GetDictionary();
			if(t != null)
			{
				try
				{
					F1BookClass b = new F1BookClass();
					b.MinCol = 1;
					b.MaxCol = 6;
					b.MinRow = 1;
					// Row 1 holds the title, so data row i goes to sheet row i + 2 and the sheet
					// needs one row more than the table.
					b.MaxRow = t.Rows.Count + 1;
					b.ColWidthUnits = F1ColWidthUnitsConstants.F1ColWidthUnitsCharacters;
					// Widths are given in 1/256 of a character, so 25*256 = 6400 is 25 characters
					// wide.
					b.set_ColWidth(1, (short)(25*256));//6400
					b.set_ColWidth(2, (short)(25*256));//6400
					b.set_ColWidth(3, (short)(15*256));//3840
					b.set_ColWidth(4, (short)(7*256));//1792
					b.set_ColWidth(5, (short)(8*256));//2048
					b.set_ColWidth(6, (short)(4*256));//1024
					// Font, word wrap, vertical centring and thin borders are set once over the
					// whole sheet range; the selections after it override only their own cells.
					b.SetSelection(1, 1, b.MaxRow, b.MaxCol);
					F1CellFormat cf = b.GetCellFormat();
					cf.FontName = res.GetString(1);
					cf.FontSize = 10;
					cf.WordWrap = true;
					cf.AlignVertical = F1VAlignConstants.F1VAlignCenter;
					//下边框
					cf.set_BorderStyle(F1BorderConstants.F1BottomBorder, F1BorderStyleConstants.F1BorderThin);
					//左边框
					cf.set_BorderStyle(F1BorderConstants.F1LeftBorder, F1BorderStyleConstants.F1BorderThin);
					//右边框
					cf.set_BorderStyle(F1BorderConstants.F1RightBorder, F1BorderStyleConstants.F1BorderThin);
					//上边框
					cf.set_BorderStyle(F1BorderConstants.F1TopBorder, F1BorderStyleConstants.F1BorderThin);
					//内部横线
					cf.set_BorderStyle(F1BorderConstants.F1HInsideBorder, F1BorderStyleConstants.F1BorderThin);
					//内部竖线
					cf.set_BorderStyle(F1BorderConstants.F1VInsideBorder, F1BorderStyleConstants.F1BorderThin);
					b.SetCellFormat(cf);
					// Row 1, columns 1 to 6, is merged into a single centred bold 24-point title
					// cell.
					b.SetSelection(1, 1, 1, 6);
					cf = b.GetCellFormat();
					cf.MergeCells = true;
					cf.AlignHorizontal = F1HAlignConstants.F1HAlignCenter;
					cf.FontBold = true;
					cf.FontSize = 24;
					b.SetCellFormat(cf);
					b.set_TextRC(1, 1, res.GetString(2));
					if(t.Rows.Count == 0)
					{
						b.SetSelection(2, 1, 2, 6);
						cf = b.GetCellFormat();
						cf.MergeCells = true;
						cf.AlignHorizontal = F1HAlignConstants.F1HAlignCenter;
						cf.FontBold = true;
						cf.FontSize = 24;
						cf.FontColor = 0xFF;
						b.SetCellFormat(cf);
						b.set_TextRC(2, 1, "Maybe there are not any user tables!");
					}
	
					for(i=0; i<t.Rows.Count; i++)
					{
						row = i + 2;
						r = t.Rows[i];
						if(r["Flag"].ToString() == "0")
						{//空行
							// A separator row is merged across all six columns and left blank.
							b.SetSelection(row, 1, row, 6);
							F1CellFormat cff = b.GetCellFormat();
							cff.MergeCells = true;
							b.SetCellFormat(cff);
						}
						else if(r["Flag"].ToString() == "1")
						{//表名
							b.set_TextRC(row, 1, r["ObjName"].ToString());
							tableName = r["ObjName"].ToString();
							if(this.q != null)
							{
								// OnWriteInfo reports the running table number k against
								// objectCount.
								this.q(tableName, k, objectCount);
							}
							++k;
							// The table comment is placed in columns 2 to 6, merged into one cell,
							// beside the name in column 1.
							b.SetSelection(row, 2, row, 6);
							F1CellFormat cf1 = b.GetCellFormat();
							cf1 = b.GetCellFormat();
							cf1.MergeCells = true;
							b.SetCellFormat(cf1);
							b.set_TextRC(row, 2, r["REMARK"].ToString());
							b.set_RowHeight(row, 512);
						}
						else if(r["Flag"].ToString() == "2")
						{//字段头描述
							// Heading texts come from numbered resource strings 3 to 8, one for
							// each of the six columns.
							b.set_TextRC(row, 1, res.GetString(3));
							b.set_TextRC(row, 2, res.GetString(4));
							b.set_TextRC(row, 3, res.GetString(5));
							b.set_TextRC(row, 4, res.GetString(6));
							b.set_TextRC(row, 5, res.GetString(7));
							b.set_TextRC(row, 6, res.GetString(8));
							b.SetSelection(row, 1, row, 6);
							cf = b.GetCellFormat();
							cf.FontBold = true;
							b.SetCellFormat(cf);
							b.set_RowHeight(row, 512);
						}
						else if(r["Flag"].ToString() == "3")
						{//列描述
							// Writes the six values in sheet columns 1 to 6 in dictionary order;
							// the Flag column is not written.
							b.set_TextRC(row, 1, r["ObjName"].ToString());
							b.set_TextRC(row, 2, r["REMARK"].ToString());
							b.set_TextRC(row, 3, r["Type"].ToString());
							b.set_TextRC(row, 4, r["DefaultValue"].ToString());
							b.set_TextRC(row, 5, r["IsAllowNull"].ToString());
							b.SetSelection(row, 5, row, 6);
							cf = b.GetCellFormat();
							cf.AlignHorizontal = F1HAlignConstants.F1HAlignCenter;
							b.set_TextRC(row, 6, r["IsPrimaryKey"].ToString());
							b.set_RowHeight(row, 384);
						}
					}//for i
					b.Write(fileName, 11);
				}
				catch
				{
					//不能输出到Excel，告知调用者
					throw;
				}
			}
		}

		/// <summary>
		/// 导出到Word,实际输出是Html格式
		/// </summary>
		/// <param name="fileName"></param>
		private void ExportToHtml(string fileName)
		{
			DataTable t;
			DataRow r;
			int i;

			t = this.GetDictionary();
			if(t != null)
			{
				StreamWriter sw;

				//Create the file stream
				sw = new StreamWriter(fileName, false, Encoding.Default);
				//Begin of Html
				sw.WriteLine(@"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN""> 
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
 					colSpan=""6"">" + res.GetString("ExportToExcel.M2") + @"</td> 
 			</tr> 
 			<tr height=""10""> 
 				<td style=""BORDER-TOP-STYLE: none"" colSpan=""6"" align=""right"">" + res.GetString("ExportToWord.M3") + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + @"</td> 
 			</tr>");
				//End of Html
				if(t.Rows.Count == 0)
				{
					sw.WriteLine(@"			<tr height=""10""> 
 				<td style=""FONT-WEIGHT: bold; FONT-SIZE: 20pt;BORDER-TOP-STYLE: none;COLOR:red"" colSpan=""6"" align=""left"">Maybe there are not any user tables</td> 
 			</tr>");
				}
				//Output the content.
				int ik;
				string tname = "";
				ik = 1;
				for(i=0; i<t.Rows.Count; i++)
				{
					r = t.Rows[i];
					// The check on i > 0 skips a spacer for a separator at the first row, so no
					// blank row comes before the first table.
					if(r["Flag"].ToString() == "0" && i > 0)
					{//空行
						sw.WriteLine(@"			<tr height=""10""> 
 				<td style=""BORDER-TOP-STYLE: none"" colSpan=""6"" align=""right"">&nbsp;</td> 
 			</tr>");
					}
					else if(r["Flag"].ToString() == "1")
					{//表名
						tname = r["ObjName"].ToString();
						if(this.q != null)
						{
							// OnWriteInfo reports the running table number ik against objectCount,
							// in the same way as the spreadsheet export.
							this.q(tname, ik, objectCount);
						}
						++ik;
						// The name goes in the first cell and the comment fills the other five
						// columns.
						sw.WriteLine(@"			<tr height=""30""> 
 				<td class=""Title"">" + r["ObjName"].ToString() + @"</td> 
 				<td colSpan=""5"">" + r["REMARK"].ToString() + @"</td> 
 			</tr>");
					}
					else if(r["Flag"].ToString() == "2")
					{//字段头描述
						// Heading texts come from the ExportToExcel.M3 to M8 resources, with fixed
						// cell widths that add up to 650, the width of the table.
						sw.WriteLine(@"			<TR class=""Title"" vAlign=""middle"" height=""30""> 
 				<TD width=""170"">" + res.GetString("ExportToExcel.M3") + @"</TD> 
 				<TD width=""200"">" + res.GetString("ExportToExcel.M4") + @"</TD> 
 				<TD width=""100"">" + res.GetString("ExportToExcel.M5") + @"</TD> 
 				<TD width=""80"">" + res.GetString("ExportToExcel.M6") + @"</TD> 
 				<TD width=""60"">" + res.GetString("ExportToExcel.M7") + @"</TD> 
 				<TD width=""40"">" + res.GetString("ExportToExcel.M8") + @"</TD> 
 			</TR>");
					}
					else if(r["Flag"].ToString() == "3")
					{//列描述
						// Cell values are written into the HTML exactly as they appear in the
						// dictionary.
						sw.WriteLine(@"			<TR height=""30""> 
 				<TD>" + r["ObjName"].ToString() + @"</TD> 
 				<TD Width=200>" + r["REMARK"].ToString() +@"</TD> 
 				<TD nowrap=false>" + r["Type"].ToString()+@"</TD> 
 				<TD>" + r["DefaultValue"].ToString()+@"</TD> 
 				<TD align=center>" + r["IsAllowNull"].ToString()+@"</TD> 
 				<TD align=center>" + r["IsPrimaryKey"].ToString()+@"</TD> 
 			</TR>");
					}
				}//表格总输出
				// Closes the table and the document; closing the writer flushes its buffered text
				// to the file.
				sw.WriteLine(@"		</TABLE> 
 	</body> 
 </html>");
				sw.Close();
			}//if(t != null)
		}
	}
}
