/*
 * Data-layer tests that open no windows. DataMySqlTests gets DataMySqlFixture, which creates the
 * dx_ tables, view, procedures and function on MariaDB. xUnit builds a new test instance for each
 * test, so each test opens its own DBConnection through the fixture. Those tests check server
 * info, object lists, DDL generators, parameters and indexes, and the dictionaries exported to
 * HTML and XLS, which are read back with NPOI. DataParserTests covers the SQL parser, separators,
 * name quoting and connection-string readers with no server, and DataOdbcTests runs an object list
 * and DDL over ODBC to PostgreSQL.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using Garrevex.Common;
using Garrevex.Data;
using Garrevex.Data.DBInfo;
using Garrevex.Data.DDL;
using Garrevex.Data.Parser;
using Garrevex.DbAccess;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Garrevex.Tests
{
	/// <summary>Creates the MariaDB objects the data-layer tests read; every statement can run again.</summary>
	public class DataMySqlFixture
	{
		public DataMySqlFixture()
		{
			// The objects are created through IDbAccess, which the using block disposes once they
			// exist.
			using (IDbAccess db = DbAccessFactory.CreateInstance(TestDb.MySql, DbCatalog.MySQL))
			{
				db.Open();
				// Tables are created if missing and the view is replaced, while each routine is
				// dropped before it is created, so the constructor can run against a database that
				// already has them.
				db.ExecuteNonQuery("create table if not exists dx_dept (id int not null primary key, name varchar(30) not null default 'none' comment 'dept name') engine=InnoDB");
				db.ExecuteNonQuery("create table if not exists dx_emp (id int not null primary key, dept_id int, salary decimal(10,2), key ix_emp_dept (dept_id)) engine=InnoDB");
				db.ExecuteNonQuery("create or replace view dx_v_emp as select id, salary from dx_emp");
				db.ExecuteNonQuery("drop procedure if exists dx_p_raise");
				db.ExecuteNonQuery("create procedure dx_p_raise(in p_id int, out p_total decimal(10,2)) begin select sum(salary) into p_total from dx_emp where dept_id = p_id; end");
				db.ExecuteNonQuery("drop procedure if exists dx_p_none");
				db.ExecuteNonQuery("create procedure dx_p_none() select 1");
				db.ExecuteNonQuery("drop function if exists dx_f_double");
				db.ExecuteNonQuery("create function dx_f_double(x int) returns int deterministic return x * 2");
			}
		}

		public DBConnection Open()
		{
			// Each call opens a new connection for the caller.
			DBConnection conn = new DBConnection(DbCatalog.MySQL, TestDb.MySql);
			conn.Open();
			return conn;
		}
	}

	public class DataMySqlTests : IClassFixture<DataMySqlFixture>
	{
		private readonly DBConnection conn;

		public DataMySqlTests(DataMySqlFixture fixture)
		{
			conn = fixture.Open();
		}

		[Fact]
		public void ServerVersionAndDatabaseList()
		{
			// The server must report a 10.x version.
			Assert.StartsWith("10.", conn.Version.GetFullVersion());
			Assert.Equal(10, conn.Version.GetMajorVersion());

			DBOrSchemaList list = new DBOrSchemaList(conn, conn.GetOleCSNInfo().DSNType);
			Assert.Equal("dbexpert_test", list.GetCurrentDBOrSchema());
			Assert.Contains("dbexpert_test", list.GetDBOrSchemaList().ToArray());
		}

		[Fact]
		public void ObjectLists()
		{
			ObjectList list = new ObjectList(conn);
			list.DBOrSchema = new DBOrSchemaList(conn, TDSN_TYPE.DSN_MYSQL).GetCurrentDBOrSchema();
			Assert.Contains("dx_emp", list.GetDBObjectList(EnumObjectType.Table).ToArray());
			Assert.DoesNotContain("dx_v_emp", list.GetDBObjectList(EnumObjectType.Table).ToArray());
			Assert.Contains("dx_v_emp", list.GetDBObjectList(EnumObjectType.View).ToArray());
			Assert.Contains("dx_p_raise", list.GetDBObjectList(EnumObjectType.Procedure).ToArray());
			Assert.Contains("dx_f_double", list.GetDBObjectList(EnumObjectType.SelfFunction).ToArray());
		}

		[Fact]
		public void TableDDL()
		{
			TableDDL ddl = new TableDDL("dx_dept", conn, EnumObjectType.Table);
			string text = ddl.GetDDL();
			// The expected start shows the generator's format: int keeps the width 11 the server
			// reports, and the default is written unquoted before "not null".
			Assert.StartsWith("Create Table dx_dept(\nid int(11) not null,\nname varchar(30) Default none not null,", text);
			Assert.Contains("Primary Key(id)", text);

			TableScriptOption option = new TableScriptOption();
			// With every option switched on, the output must equal plain GetDDL.
			option.SetAllTrue();
			Assert.Equal(text, ddl.GetDDLByOption(option));
		}

		[Fact]
		public void ViewAndNamedBlockDDL()
		{
			// The view's DDL comes back with its source table qualified by the schema and
			// backquoted.
			Assert.Contains("from `dbexpert_test`.`dx_emp`", ObjectDDLManager.CreateAObjectDDL("dx_v_emp", conn, EnumObjectType.View).GetDDL());
			Assert.Contains("select sum(salary) into p_total", new NamedBlockDDL("dx_p_raise", conn, EnumObjectType.Procedure).GetDDL());
			Assert.Contains("return x * 2", new NamedBlockDDL("dx_f_double", conn, EnumObjectType.SelfFunction).GetDDL());
		}

		[Fact]
		public void ProcedureParameters()
		{
			// Parameters come in declaration order, with IN p_id as Input and OUT p_total as
			// Output.
			ArrayList parameters = new Parameter("dx_p_raise", conn, EnumObjectType.Procedure).GetParameters();
			Assert.Equal(2, parameters.Count);
			ParameterDefinition first = (ParameterDefinition)parameters[0];
			ParameterDefinition second = (ParameterDefinition)parameters[1];
			Assert.Equal("p_id", first.Name);
			Assert.Equal(ParameterDirection.Input, first.ParameterType);
			Assert.Equal("p_total", second.Name);
			Assert.Equal(ParameterDirection.Output, second.ParameterType);
		}

		[Fact]
		public void IndexesPrimaryKeyAndColumns()
		{
			ArrayList indexes = new IndexDDL("dx_emp", conn, EnumObjectType.Table).GetIndexDDL();
			Assert.Contains(indexes.ToArray(), i => i.ToString().Contains("ix_emp_dept") && i.ToString().Contains("dept_id"));
			Assert.Equal(new[] { "id" }, new PrimaryKeyDDL("dx_emp", conn).GetPrimaryKey().ToArray());

			ArrayList columns = new TabColDDL("dx_dept", conn, EnumObjectType.Table).GetColumnDefinition();
			// Index 1 is name, the second column of dx_dept.
			ColDefinition name = (ColDefinition)columns[1];
			Assert.Equal("name", name.Name);
			Assert.Equal("varchar(30)", name.FullNameOfType);
			Assert.False(name.IsAllowNull);
			Assert.Equal("none", name.DefaultValue);
		}

		[Fact]
		public void ObjectDDLManagerPicksTheGeneratorOfTheType()
		{
			Assert.IsType<TableDDL>(ObjectDDLManager.CreateAObjectDDL("dx_emp", conn, EnumObjectType.Table));
			Assert.IsType<NamedBlockDDL>(ObjectDDLManager.CreateAObjectDDL("dx_p_raise", conn, EnumObjectType.Procedure));
			// An index has no object DDL generator, so the factory throws a plain Exception whose
			// message names the type.
			Exception e = Assert.Throws<Exception>(() => ObjectDDLManager.CreateAObjectDDL("ix_emp_dept", conn, EnumObjectType.Index));
			Assert.Contains("Index", e.Message);
		}

		[Fact]
		public void TableDictionaryExportsToHtmlAndExcel()
		{
			ObjectDictionary dictionary = new ObjectDictionary(conn, "");
			Assert.True(dictionary.IsValid());
			DataTable table = dictionary.GetDictionary();
			// Among the rows with Flag 3, salary must appear with its full type.
			Assert.Contains(table.Select("Flag = 3"), r => r["ObjName"].ToString() == "salary" && r["Type"].ToString() == "decimal(10,2)");

			string html = Path.Combine(Path.GetTempPath(), "dx_dictionary.htm");
			string xls = Path.Combine(Path.GetTempPath(), "dx_dictionary.xls");
			// Deleting the old xls keeps a file from an earlier run from passing the checks.
			File.Delete(xls);
			dictionary.ExportToFile(html);
			dictionary.ExportToFile(xls);
			string text = File.ReadAllText(html);
			Assert.Contains("dx_dept", text);
			Assert.Contains("</html>", text.ToLower());
			Assert.Contains("salary", SheetText(xls));
			using (FileStream stream = File.OpenRead(xls))
			{
				HSSFWorkbook book = new HSSFWorkbook(stream);
				NPOI.SS.UserModel.ISheet sheet = book.GetSheetAt(0);
				// The title spans the six columns in bold; each table's column header row is bold.
				NPOI.SS.UserModel.ICell title = sheet.GetRow(0).GetCell(0);
				Assert.Equal("Data Dictionary", title.StringCellValue);
				Assert.True(title.CellStyle.GetFont(book).IsBold);
				Assert.Contains("A1:F1", System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, sheet.NumMergedRegions), i => sheet.GetMergedRegion(i).FormatAsString()));
				// The header row is the first row whose first cell reads "Column". The ?.
				// operators skip rows and cells that do not exist.
				int header = System.Linq.Enumerable.First(System.Linq.Enumerable.Range(0, sheet.LastRowNum + 1), r => sheet.GetRow(r)?.GetCell(0)?.StringCellValue == "Column");
				Assert.True(sheet.GetRow(header).GetCell(2).CellStyle.GetFont(book).IsBold);
				// The row under the header is data, so it must not be bold.
				Assert.False(sheet.GetRow(header + 1).GetCell(0).CellStyle.GetFont(book).IsBold);
				// Thin lines between the cells, none across them
				NPOI.SS.UserModel.ICellStyle cell = sheet.GetRow(header + 1).GetCell(1).CellStyle;
				Assert.Equal(NPOI.SS.UserModel.BorderStyle.Thin, cell.BorderRight);
				Assert.Equal(NPOI.SS.UserModel.BorderDiagonal.None, cell.BorderDiagonal);
			}
			// A file that can't be written is reported
			Assert.ThrowsAny<Exception>(() => dictionary.ExportToFile(Path.Combine(xls, "dx_dictionary.xls")));
		}

		[Fact]
		public void ProcedureDictionaryExportsToHtmlAndExcel()
		{
			NamedBlockDictionary dictionary = new NamedBlockDictionary(conn, "", EnumObjectType.Procedure);
			DataTable table = dictionary.GetDictionary();
			Assert.Contains(System.Linq.Enumerable.Cast<DataRow>(table.Rows), r => r["ObjectName"].ToString() == "p_total");

			string html = Path.Combine(Path.GetTempPath(), "dx_procedures.htm");
			string xls = Path.Combine(Path.GetTempPath(), "dx_procedures.xls");
			File.Delete(xls);
			dictionary.ExportToFile(html);
			dictionary.ExportToFile(xls);
			Assert.Contains("p_total", File.ReadAllText(html));
			Assert.Contains("p_total", SheetText(xls));
			using (FileStream stream = File.OpenRead(xls))
				Assert.Equal(NPOI.SS.UserModel.BorderDiagonal.None, new HSSFWorkbook(stream).GetSheetAt(0).GetRow(2).GetCell(1).CellStyle.BorderDiagonal);
			Assert.ThrowsAny<Exception>(() => dictionary.ExportToFile(Path.Combine(xls, "dx_procedures.xls")));
		}

		/// <summary>
		/// Joins every cell of the first sheet with "|", row by row, and skips rows that NPOI has
		/// not stored. A value can then be found wherever it sits.
		/// </summary>
		private static string SheetText(string file)
		{
			using (FileStream stream = File.OpenRead(file))
			{
				HSSFWorkbook book = new HSSFWorkbook(stream);
				NPOI.SS.UserModel.ISheet sheet = book.GetSheetAt(0);
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
				{
					NPOI.SS.UserModel.IRow row = sheet.GetRow(r);
					if (row == null) continue;
					foreach (NPOI.SS.UserModel.ICell cell in row.Cells) text.Append(cell.ToString()).Append('|');
				}
				return text.ToString();
			}
		}
	}

	public class DataParserTests
	{
		[Fact]
		public void SQLParserRemovesCommentsSplitsAndFindsNames()
		{
			string sql = "select 1 /* x */ from t -- y\nwhere a = '--z'";
			Assert.Equal("select 1 " + new string(' ', 7) + " from t " + new string(' ', 4) + "\nwhere a = '--z'", SQLParser.RemoveComment(sql, TDSN_TYPE.DSN_MYSQL, true));
			Assert.Equal("select 1  from t where a = '--z'", SQLParser.RemoveComment(sql, TDSN_TYPE.DSN_MYSQL, false));

			// A dot inside MySQL backquotes or SQL Server brackets does not split, and the quotes
			// stay on the part.
			Assert.Equal(new[] { "db", "`a.b`", "c" }, SQLParser.Split("db.`a.b`.c", '.', TDSN_TYPE.DSN_MYSQL).ToArray());
			Assert.Equal(new[] { "[a.b]", "c" }, SQLParser.Split("[a.b].c", '.', TDSN_TYPE.DSN_MSSQL).ToArray());

			string type;
			// The name is taken after the object type, which is returned upper-cased, including a
			// two-word type such as PACKAGE BODY.
			Assert.Equal("p_raise", SQLParser.GetObjectName("create or replace procedure p_raise(x int) as", out type));
			Assert.Equal("PROCEDURE", type);
			Assert.Equal("pk", SQLParser.GetObjectName("CREATE PACKAGE BODY pk IS", out type));
			Assert.Equal("PACKAGE BODY", type);

			// The routine header of an unquoted name with a digit and an underscore
			Assert.Equal("x", ((ParameterDefinition)SQLParser.GetParameters("create procedure p_2(x int) begin end")[0]).Name);
			// A quoted value inside the FROM clause is passed over whole
			string from;
			// Position 8 is the dot after "a". The FROM clause runs up to WHERE, with the quoted
			// 'x' kept whole.
			Assert.True(SQLParser.FindSQLNearlyPosNew("select a. from t a join u on a.k = 'x' where 1", 8, TDSN_TYPE.DSN_MYSQL, out from));
			Assert.Equal("from t a join u on a.k = 'x'", from.Trim());
		}

		[Fact]
		public void SQLParserEndsOnUnpairedBracketsAndUnclosedComments()
		{
			string trimmed = null;
			// The call runs on a background thread joined with a five-second limit, so if it never
			// returns the test fails instead of hanging. The text comes back unchanged.
			System.Threading.Thread trim = new System.Threading.Thread(() => trimmed = SQLParser.TrimSQLElement("((a = 1)")) { IsBackground = true };
			trim.Start();
			Assert.True(trim.Join(5000), "TrimSQLElement did not end");
			Assert.Equal("((a = 1)", trimmed);
			// A block comment that never closes is trimmed the same way as a closed one.
			Assert.Equal(SQLParser.TrimExp("select 1 /* open */", TDSN_TYPE.DSN_MYSQL), SQLParser.TrimExp("select 1 /* open", TDSN_TYPE.DSN_MYSQL));
			string remark;
			Assert.Equal("select 1", SQLParser.LTrimExp("/* open */ select 1", TDSN_TYPE.DSN_MYSQL, out remark));
			// An unclosed comment that starts the text leaves an empty string.
			Assert.Equal("", SQLParser.LTrimExp("/* open", TDSN_TYPE.DSN_MYSQL, out remark));
			// "and" stands after an unmatched ")" here, and FindKeyWord returns -1 for it.
			Assert.Equal(-1, SQLParser.FindKeyWord("a) and b", "and"));
		}

		[Fact]
		public void AnalysisSQLClauseListsTheItemsUpToTheNextKeyword()
		{
			TStringList items = new TStringList();
			TStringList next = new TStringList();
			next.Add("from");
			int pos;
			string keyWord;
			string sql = "select a, f(b, c) x from t";
			// An empty return means success. Items split only at top-level commas, so "f(b, c) x"
			// stays one item, and pos is the offset where "from" begins.
			Assert.Equal("", SQLParser.AnalysisSQLClause(sql, "select", next, out pos, out keyWord, items));
			Assert.Equal(new[] { "a", "f(b, c) x" }, items.ToArray());
			Assert.Equal("from", keyWord.ToLower());
			Assert.Equal(sql.IndexOf("from"), pos);

			// When the first keyword is missing, the error text is returned instead of an empty
			// string.
			Assert.Equal("Missing keyword: select", SQLParser.AnalysisSQLClause("update t", "select", next, out pos, out keyWord, new TStringList()));
		}

		[Fact]
		public void StatementSeperatorAndNameConvention()
		{
			Assert.Equal("/", StatementSeperator.GetSeperator(TDSN_TYPE.DSN_ORACLE));
			Assert.Equal("go", StatementSeperator.GetSeperator(TDSN_TYPE.DSN_MSSQL));
			Assert.Equal(";", StatementSeperator.GetPattern(TDSN_TYPE.DSN_MYSQL));

			NameConvention mysql = new NameConvention(TDSN_TYPE.DSN_MYSQL);
			// A name with a space is backquoted for MySQL, and GetOriginalName strips the quotes
			// again. A plain name stays as it is.
			Assert.Equal("`order lines`", mysql.GetRealName("order lines"));
			Assert.Equal("orders", mysql.GetRealName("orders"));
			Assert.Equal("order lines", mysql.GetOriginalName("`order lines`"));
			Assert.True(mysql.IsValidFullIdentification("db.`a b`"));
			Assert.False(new NameConvention(TDSN_TYPE.DSN_ORACLE).IsValid("1abc"));
			// SQL Server names compare equal regardless of brackets and case.
			Assert.True(new NameConvention(TDSN_TYPE.DSN_MSSQL).IsSame("[Name]", "Name"));
			Assert.True(new NameConvention(TDSN_TYPE.DSN_MSSQL).IsSame("NAME", "name"));
		}

		[Fact]
		public void OleCSNInfoReadsTheConnectionString()
		{
			OleCSNInfo info = new OleCSNInfo("Provider=MySqlProv.3.0;Server=h;Database=d;Uid=scott;Pwd=tiger");
			Assert.Equal(TDSN_TYPE.DSN_MYSQL, info.DSNType);
			Assert.Equal(DbCatalog.MySQL, info.DBType);
			Assert.Equal("scott", info.UserID);
			// CSNNoProvider is the connection string without its Provider item.
			Assert.Equal("Server=h;Database=d;Uid=scott;Pwd=tiger", info.CSNNoProvider);

			info = new OleCSNInfo("Provider=SQLOLEDB.1;Data Source=h;User ID=sa;Password=\"p;w\"");
			Assert.Equal(TDSN_TYPE.DSN_MSSQL, info.DSNType);
			Assert.Equal(DbCatalog.MSSQL, info.DBType);
			Assert.Equal("sa", info.UserID);
			// A double-quoted value keeps its semicolon and is returned without the quotes. The
			// rebuilt string after RemoveItem keeps the quotes.
			Assert.Equal("p;w", info.Password);
			info.RemoveItem("Provider");
			Assert.Equal("Data Source=h;User ID=sa;Password=\"p;w\"", info.ConnecttionString);

			// A Driver= string with no Provider is classed as ODBC.
			Assert.Equal(DbCatalog.ODBC, new OleCSNInfo("Driver={PostgreSQL Unicode};Server=h").DBType);
		}

		[Fact]
		public void ODBCCSNBuilderPicksTheDriverOfTheFile()
		{
			Assert.Equal(TDSN_TYPE.DSN_MSACCESS, ODBCCSNBuilder.GetDSNType("Microsoft Access Driver (*.mdb)"));
			Assert.Equal(TDSN_TYPE.DSN_ORACLE, ODBCCSNBuilder.GetDSNType("Oracle ODBC Driver"));
			// An unrecognized driver maps to DSN_OTHER. GetCSN gives an Excel driver string for
			// .xls and an empty string for an extension it does not know.
			Assert.Equal(TDSN_TYPE.DSN_OTHER, ODBCCSNBuilder.GetDSNType("PostgreSQL Unicode"));
			Assert.Contains("Microsoft Excel Driver (*.xls)", ODBCCSNBuilder.GetCSN("Sample.xls"));
			Assert.Equal("", ODBCCSNBuilder.GetCSN("Sample.doc"));
		}
	}

	public class DataOdbcTests
	{
		[Fact]
		public void PostgreSqlThroughOdbc()
		{
			DBConnection conn = new DBConnection(DbCatalog.ODBC, TestDb.PostgreSqlOdbc);
			conn.Open();
			conn.CEO.Execute("create table if not exists dx_pg_item (id integer primary key, label varchar(20) not null)");
			// Emptying and refilling the table makes the row count 2 on every run.
			conn.CEO.Execute("delete from dx_pg_item");
			conn.CEO.Execute("insert into dx_pg_item values (1, 'one'), (2, 'two')");
			Assert.Equal(2, conn.CEO.GetDataTable("select id from dx_pg_item").Rows.Count);
			// One session serves every statement of the connection
			conn.CEO.Execute("create temp table dx_pg_tmp (id integer)");
			// A temp table exists only in the session that created it, so reading it here shows
			// the statements share that session.
			Assert.Equal(0, conn.CEO.GetDataTable("select id from dx_pg_tmp").Rows.Count);
			// "@" is PostgreSQL's absolute-value operator, and the returned value is compared as
			// text.
			Assert.Equal("5", conn.CEO.GetValue("select @ -5").ToString());

			ObjectList list = new ObjectList(conn);
			Assert.Contains("dx_pg_item", list.GetDBObjectList(EnumObjectType.Table).ToArray());

			string ddl = ObjectDDLManager.CreateAObjectDDL("dx_pg_item", conn, EnumObjectType.Table).GetDDL();
			Assert.Contains("Create Table dx_pg_item", ddl);
			// Through ODBC the varchar column is written as NVarChar(20) in the DDL.
			Assert.Contains("label NVarChar(20)", ddl);
		}
	}
}
