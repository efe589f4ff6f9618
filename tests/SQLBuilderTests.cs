/*
 * Drives the visual SQL builder end to end against a MariaDB test database, mostly through the
 * private handlers and fields of its main window. The constructor rebuilds two small tables and a
 * view, opens a TSQLDialog and keeps its FormMain window. Each test then adds tables from the
 * object tree, ticks columns, fills grids and lists, and checks the SQL text, the design state or
 * the number of result rows. Reflection helpers (Get, SetField, Call) reach non-public members,
 * and WhenModal answers dialogs that would otherwise block. Dispose closes and disposes that
 * window after each test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garrevex.Data;
using Garrevex.DbAccess;
using Garrevex.Tool.SQLBuilder;
using Garrevex.Tool.SQLBuilder.Control;
using Garrevex.Tool.SQLBuilder.Form;
using Xunit;

namespace Garrevex.Tests
{
	/// <summary>
	/// The visual SQL builder against MariaDB, driven through TSQLDialog and the handlers its
	/// window calls. Needs a display (xvfb-run -a).
	/// </summary>
	[Collection("WinForms")]
	public class SQLBuilderTests : IDisposable
	{
		/// <summary>
		/// Instance, static, public and non-public together, so GetField and GetMethods find the
		/// window's private handlers and controls as well as public members.
		/// </summary>
		private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		private readonly TSQLDialog dialog;
		private readonly Form form;

		public SQLBuilderTests()
		{
			// Drops run in reverse order of creation before everything is recreated, so each test
			// starts from the same rows: salaries 50, 200 and 300, with the view holding employees
			// 2 and 3 (salary > 100).
			using (IDbAccess db = DbAccessFactory.CreateInstance(TestDb.MySql, DbCatalog.MySQL))
			{
				db.Open();
				db.ExecuteNonQuery("drop view if exists sb_rich");
				db.ExecuteNonQuery("drop table if exists sb_emp");
				db.ExecuteNonQuery("drop table if exists sb_dept");
				db.ExecuteNonQuery("create table sb_dept (id int primary key, name varchar(20))");
				db.ExecuteNonQuery("create table sb_emp (id int primary key, dept_id int, salary int)");
				db.ExecuteNonQuery("insert into sb_dept values (1, 'sales'), (2, 'it')");
				db.ExecuteNonQuery("insert into sb_emp values (1, 1, 50), (2, 1, 200), (3, 2, 300)");
				db.ExecuteNonQuery("create view sb_rich as select * from sb_emp where salary > 100");
			}
			dialog = new TSQLDialog();
			dialog.Connection = new DBConnection(DbCatalog.MySQL, TestDb.MySql);
			// The expected statements in these tests spell joins as "inner join ... on" and are
			// written with this option set.
			dialog.ScriptOption.IsInnerSyntax = true;
			dialog.Show();
			// Every test acts on this window, read through reflection after the dialog has been
			// shown.
			form = (Form)Get(dialog, "FormMain");
		}

		public void Dispose()
		{
			form.Close();
			form.Dispose();
		}

		[Fact]
		public void Builder_DesignsAJoinedSelectAndRunsIt()
		{
			// Folder 0 of the object tree holds tables and folder 1 views, as the view lookup
			// below relies on.
			TreeNode tables = OpenFolder(0);
			TreeNode views = OpenFolder(1);
			Assert.Contains("sb_rich", Texts(views.Nodes));
			TSQLTableA dept = PutOnArea(tables, "sb_dept");
			TSQLTableA emp = PutOnArea(tables, "sb_emp");

			Tick(dept, "name");
			DisplayListGrid display = (DisplayListGrid)Get(form, "DisplayList");
			// The Columns tab is selected and the grid focused before VisibleRowCount is read; one
			// ticked column gives one row.
			SelectTab("TabDisplayList");
			display.Focus();
			Assert.Equal(1, display.VisibleRowCount);
			Tick(emp, "salary");
			Assert.Equal(new[] { "sb_dept.name", "sb_emp.salary" }, new[] { display.GetExpr(0), display.GetExpr(1) });

			// Dropping dept.id on emp.dept_id creates the join that appears as the "on" clause
			// below.
			DragColumn(dept, "id", emp, "dept_id");
			EnterCondition("sb_emp.salary", ">", "100");
			MoveItem("GroupList", "sb_dept.name");
			MoveItem("GroupList", "sb_emp.salary");
			MoveItem("OrderList", "sb_emp.salary");

			Assert.Equal("select sb_dept.name,sb_emp.salary\nfrom sb_dept\n     inner join\n     sb_emp\n     on sb_dept.id=sb_emp.dept_id"
				+ "\nwhere sb_emp.salary > 100\ngroup by sb_dept.name,sb_emp.salary\norder by sb_emp.salary", dialog.SQL);

			// salary > 100 keeps employees 2 (sales, 200) and 3 (it, 300); grouping by name and
			// salary leaves 2 rows.
			SelectTab("TabResult");
			AssertResultRows(2);

			// File > New, a fresh design with its own condition, and a second run.
			WhenModal("MessageBoxForm", box => { }, DialogResult.Yes);
			Call(form, "mInitWin_Click", form, EventArgs.Empty);
			// In the new design, salary < 100 keeps only employee 1 (50), so one row is expected.
			Design(form, "sb_emp", "salary");
			EnterCondition("sb_emp.salary", "<", "100");
			// The SQL tab is passed through on the way to the result tab.
			SelectTab("TabSQL");
			SelectTab("TabResult");
			AssertResultRows(1);
		}

		[Fact]
		public void FileOpen_ParsesAStatementBackIntoTheDesign()
		{
			string file = Path.Combine(Path.GetTempPath(), "sqlbuilder_open.sql");
			File.WriteAllText(file, "select sb_dept.name, sb_emp.salary from sb_dept left join sb_emp on sb_dept.id = sb_emp.dept_id where sb_emp.salary > 100 order by sb_emp.salary desc");
			// ParseFile turns the statement into tables, a link, a condition row and an order
			// column, and records the file name.
			Call(form, "ParseFile", file);

			Control area = (Control)Get(form, "tPArea");
			Assert.Equal(2, Count(area, typeof(TSQLTableA)));
			TSQLLink link = (TSQLLink)Find(area, typeof(TSQLLink));
			Assert.Equal(EnumLinkType.LeftJoin, link.LinkType);
			Assert.Equal("sb_emp.salary", ((ConditionListGrid)Get(form, "ConditionList")).GetExpr1(0));
			CheckedListBox order = (CheckedListBox)Get(form, "OrderColumn");
			Assert.Equal(1, order.Items.Count);
			Assert.True(order.GetItemChecked(0));
			// The recorded name is the one that File > Save later writes to.
			Assert.Equal(file, Get(form, "FileName"));
		}

		[Fact]
		public void SqlPopup_GeneratesDeleteUpdateAndInsert()
		{
			TSQLTableA emp = PutOnArea(OpenFolder(0), "sb_emp");
			Tick(emp, "salary");
			// Rows of the WHERE grid are filled directly, without the cell clicks that
			// EnterCondition makes.
			ConditionListGrid where = (ConditionListGrid)Get(form, "ConditionList");
			where.SetExpr1(0, "sb_emp.id");
			where.SetRelation(0, "=");
			where.SetExpr2(0, "1");

			SelectTab("TabSQL");
			// An empty popup that the before-popup handler fills; commands 1 to 3 are the delete,
			// update and insert statements asserted below.
			Crownwood.Magic.Menus.PopupMenu popup = new Crownwood.Magic.Menus.PopupMenu();
			Call(form, "MSQL_BeforePopupMenu", Get(form, "MSQL"), popup);
			Control editor = (Control)Get(form, "MSQL");
			Assert.Equal("delete from sb_emp\nwhere sb_emp.id = 1", ClickAndRead(popup.MenuCommands[1], editor));
			Assert.Equal("update sb_emp set \nsalary = \nwhere sb_emp.id = 1", ClickAndRead(popup.MenuCommands[2], editor));
			Assert.Equal("insert into sb_emp(salary) values()", ClickAndRead(popup.MenuCommands[3], editor));

			// File > Save writes the statement shown.
			string file = Path.Combine(Path.GetTempPath(), "sqlbuilder_dml.sql");
			// With FileName set, Save writes the editor's current text, which is the insert from
			// the last click.
			form.GetType().GetField("FileName", Any).SetValue(form, file);
			Call(form, "mSave_Click", form, EventArgs.Empty);
			Assert.Equal("insert into sb_emp(salary) values()", File.ReadAllText(file));

			// A disabled condition row before a valid one: the valid row is kept.
			where.SetMask(0, true);
			where.SetExpr1(1, "sb_emp.id");
			where.SetRelation(1, ">");
			where.SetExpr2(1, "2");
			Assert.Equal("delete from sb_emp\nwhere sb_emp.id > 2", ClickAndRead(popup.MenuCommands[1], editor));
		}

		[Fact]
		public void Having_SkipsADisabledRowAndKeepsTheNext()
		{
			// With one table the generated SQL drops the table prefix, as the expected "salary"
			// and "sum(salary)" show.
			Design(form, "sb_emp", "salary");
			MoveItem("GroupList", "sb_emp.salary");
			ConditionListGrid having = (ConditionListGrid)Get(form, "ConditionGroupList");
			having.SetExpr1(0, "count(*)");
			having.SetRelation(0, ">");
			having.SetExpr2(0, "0");
			// The masked count(*) row is left out of the HAVING clause, and the sum row after it
			// is kept.
			having.SetMask(0, true);
			having.SetExpr1(1, "sum(sb_emp.salary)");
			having.SetRelation(1, ">");
			having.SetExpr2(1, "10");
			Assert.Equal("select salary\nfrom sb_emp\ngroup by salary\nhaving sum(salary) > 10", dialog.SQL);
		}

		[Fact]
		public void FrmConnection_BuildsTheMySqlStringAndRefusesAnEmptyServer()
		{
			using (FrmConnection frm = new FrmConnection())
			{
				frm.Show();
				// Index 4 is the MySQL entry, as the server/port form of the expected string
				// shows.
				SetField(frm, "rdgDBType", "SelectedIndex", 4);
				SetField(frm, "cmbSourceDataBase", "Text", "127.0.0.1");
				SetField(frm, "txtSourceUser", "Text", "dbexpert");
				SetField(frm, "txtSourcePassword", "Text", "dbexpert");
				SetField(frm, "txtSourceDataBase", "Text", "dbexpert_test");
				// TestConnection opens the given MariaDB server and returns true on success.
				Assert.True((bool)Call(frm, "TestConnection"));
				Call(frm, "btnOK_Click", frm, EventArgs.Empty);
				Assert.Equal("server=127.0.0.1;database=dbexpert_test;user id=dbexpert;password=dbexpert;port=3306", frm.ConnectionString);

				SetField(frm, "cmbSourceDataBase", "Text", "");
				// An empty server makes TestConnection show a message and return false; the helper
				// closes that message so the call returns.
				Assert.False(WithDialogsClosed(() => (bool)Call(frm, "TestConnection")));
			}
			// DB2 names its server and port, in the form the dialog reads back
			using (FrmConnection frm = new FrmConnection())
			{
				frm.Show();
				// Index 3 is the DB2 entry, whose string joins server and port as "db01:50001".
				SetField(frm, "rdgDBType", "SelectedIndex", 3);
				SetField(frm, "cmbSourceDataBase", "Text", "db01");
				SetField(frm, "txtPort", "Text", "50001");
				SetField(frm, "txtSourceDataBase", "Text", "sample");
				SetField(frm, "txtSourceUser", "Text", "u");
				SetField(frm, "txtSourcePassword", "Text", "p");
				Assert.True((bool)Call(frm, "GetSourceConnectionString"));
				Assert.Equal("Server=db01:50001;Database=sample;UID=u;PWD=p", frm.ConnectionString);
			}
		}

		[Fact]
		public void File_SaveWritesTheSqlThenInitWindowAndCloseEmptyAndCloseTheBuilder()
		{
			string file = Path.Combine(Path.GetTempPath(), "sqlbuilder_save.sql");
			File.WriteAllText(file, "select name from sb_dept");
			// Parsing sets the file name, so the Save below overwrites this file with the new
			// design.
			Call(form, "ParseFile", file);
			Design(form, "sb_emp", "salary");
			Call(form, "mSave_Click", form, EventArgs.Empty);
			Assert.Equal(dialog.SQL, File.ReadAllText(file));

			// Init Window removes every table box from the design area; Close then hides the
			// window.
			Call(form, "mInitWin_Click", form, EventArgs.Empty);
			Assert.Equal(0, Count((Control)Get(form, "tPArea"), typeof(TSQLTableA)));
			Call(form, "mClose_Click", form, EventArgs.Empty);
			Assert.False(form.Visible);
		}

		[Fact]
		public void Other_UnionAndSubQueryAreDesignedInANestedBuilder()
		{
			Design(form, "sb_dept", "name");
			// The union opens a nested builder window; designing sb_emp there and answering OK
			// appends its select after "union".
			WhenModal("TFormMain", nested => Design(nested, "sb_emp", "salary"), DialogResult.OK);
			Call(form, "mUnion_Click", form, EventArgs.Empty);
			Assert.Equal("select name\nfrom sb_dept\nunion\nselect salary\nfrom sb_emp", dialog.SQL);

			// The name prompt appears only after the nested builder closes, so its answer is armed
			// from inside the first fill.
			WhenModal("TFormMain", nested =>
			{
				Design(nested, "sb_emp", "dept_id");
				WhenModal("InputDialog", input => SetField(input, "txtValue", "Text", "q"), DialogResult.OK);
			}, DialogResult.OK);
			Call(form, "mNewSubQuery_Click", form, EventArgs.Empty);
			// The subquery becomes a table box named after the prompt's answer, here "q".
			TSQLTableA sub = Table(form, "q");
			Assert.Equal(EnumObjectType.SubQuery, sub.ObjectType);
			Assert.Equal("select dept_id\nfrom sb_emp", sub.SQL);

			// A dialog that was never shown runs modal through Execute
			TSQLDialog fresh = new TSQLDialog();
			fresh.Connection = new DBConnection(DbCatalog.MySQL, TestDb.MySql);
			WhenModal("TFormMain", nested => { }, DialogResult.Cancel);
			// Execute shows the builder modally and returns the result that closed it.
			Assert.Equal(DialogResult.Cancel, fresh.Execute());
		}

		[Fact]
		public void SqlTab_RebuildReadsTheEditedSqlAndRefreshWritesTheDesign()
		{
			Design(form, "sb_emp", "salary");
			Garrevex.Windows.UI.SQLEditor.TextEditorSQL editor = (Garrevex.Windows.UI.SQLEditor.TextEditorSQL)Get(form, "MSQL");
			editor.Text = "select id from sb_dept where id = 2";
			// Rebuild parses the edited text into the design and writes it back in the builder's
			// own layout.
			Call(form, "btnRebuildSQL_Click", form, EventArgs.Empty);
			DisplayListGrid display = (DisplayListGrid)Get(form, "DisplayList");
			Assert.Equal("sb_dept.id", display.GetExpr(0));
			Assert.Equal("select id\nfrom sb_dept\nwhere id = 2", editor.Text);
			SelectTab("TabDisplayList");
			Assert.Equal(1, display.VisibleRowCount);

			Tick(Table(form, "sb_dept"), "name");
			// Refresh writes the design back, now with the name column ticked on the rebuilt
			// table.
			Call(form, "btnSQLRefresh_Click", form, EventArgs.Empty);
			Assert.Equal("select id,name\nfrom sb_dept\nwhere id = 2", editor.Text);

			// A MariaDB statement keeps its row limit
			editor.Text = "select id from sb_dept order by id limit 1";
			// A LIMIT clause survives the parse and comes back on its own line.
			Call(form, "btnRebuildSQL_Click", form, EventArgs.Empty);
			Assert.Equal("select id\nfrom sb_dept\norder by id\nlimit 1", editor.Text);
		}

		[Fact]
		public void SqlEditorPopup_OptionsExecuteVisualCommentAndHistory()
		{
			Design(form, "sb_dept", "name");
			Garrevex.Windows.UI.SQLEditor.TextEditorSQL editor = (Garrevex.Windows.UI.SQLEditor.TextEditorSQL)Get(form, "MSQL");
			// Checking Distinct in the options dialog rewrites the editor's statement with "select
			// distinct".
			WhenModal("FrmOption", option => SetField(option, "chkDistinct", "Checked", true), DialogResult.OK);
			Call(form, "SynEditOption", form, EventArgs.Empty);
			Assert.Equal("select distinct name\nfrom sb_dept", editor.Text);

			editor.Text = "select * from sb_emp";
			// Execute runs the selection, here the whole text, and the three employees come back.
			Select(editor, 0, editor.Text.Length);
			Call(form, "SynEditExecute", form, EventArgs.Empty);
			AssertResultRows(3);
			// Visual turns the editor's statement into a design, adding an sb_emp box.
			Call(form, "SynEditVisual", form, EventArgs.Empty);
			Assert.NotNull(Table(form, "sb_emp"));

			WhenModal("FrmComment", comment => SetField(comment, "txtComment", "Text", "staff"), DialogResult.OK);
			Call(form, "CommentOnSQL", form, EventArgs.Empty);
			Assert.StartsWith("/* staff */\nselect ", editor.Text);
			WhenModal("FrmHistory", history => { }, DialogResult.OK);
			// Answering the history window with OK loads the parsed statement back, without the
			// comment.
			Call(form, "LoadParsedSQL", form, EventArgs.Empty);
			Assert.Equal("select * from sb_emp", editor.Text);
		}

		[Fact]
		public void ObjectTree_SearchSelectsAndDropPutsTheTableWhereDropped()
		{
			TreeView tree = (TreeView)Get(form, "ObjectList");
			TreeNode tables = OpenFolder(0);
			((TextBox)Get(form, "txtSearch")).Text = "SB_E";
			Assert.Equal("sb_emp", tree.SelectedNode.Text);

			Control area = (Control)Get(form, "tPArea");
			// Drag events carry screen coordinates; the drop maps them back to the area, putting
			// the box at (120, 40).
			Point p = area.PointToScreen(new Point(120, 40));
			DragEventArgs e = new DragEventArgs(new DataObject(tree.SelectedNode), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy);
			Call(form, "tPArea_DragOver", area, e);
			Assert.Equal(DragDropEffects.Copy, e.Effect);
			Call(form, "tPArea_DragDrop", area, e);
			Assert.Equal(new Point(120, 40), Table(form, "sb_emp").Location);

			// Dragging the title by (30, 20) moves the box from (120, 40) to (150, 60).
			MoveByTitle(Table(form, "sb_emp"), 30, 20);
			Assert.Equal(new Point(150, 60), Table(form, "sb_emp").Location);
		}

		[Fact]
		public void TableBox_TicksAliasAggregateAndCloseKeepTheListsInStep()
		{
			TSQLTableA emp = Design(form, "sb_emp", "salary");
			DisplayListGrid display = (DisplayListGrid)Get(form, "DisplayList");
			ListBox groupList = (ListBox)Get(form, "GroupList");
			WhenModal("InputDialog", input => SetField(input, "txtValue", "Text", "e"), DialogResult.OK);
			// Renaming the alias to "e" rewrites both the Columns grid and the group list.
			Call(emp, "ReNameAlias", emp, EventArgs.Empty);
			Assert.Equal("e.salary", display.GetExpr(0));
			Assert.Equal("e.salary", groupList.Items[0].ToString());

			// A left click on the column's name, then the right click that opens the popup, then Sum
			Tick(emp, "id", 60);
			Call(emp.ColList, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 60, Row(emp, "id"), 0));
			// The first AddComputeColumn command of the box's popup is Sum
			Call(Program.Find(((Crownwood.Magic.Menus.PopupMenu)Get(emp, "PopMenu")).MenuCommands, "AddComputeColumn"), "OnClick", EventArgs.Empty);
			Assert.Equal("Sum(e.id)", display.GetExpr(2));
			// The selected name is drawn white on the highlight
			Bitmap list = new Bitmap(emp.ColList.Width, emp.ColList.Height);
			emp.ColList.DrawToBitmap(list, new Rectangle(Point.Empty, list.Size));
			// A pixel near the right edge of the id row matches the highlight colour, so the row
			// is drawn selected.
			Assert.Equal(SystemColors.Highlight.ToArgb(), list.GetPixel(list.Width - 8, Row(emp, "id")).ToArgb());

			// The open Columns grid is repainted with the table's own name
			SelectTab("TabDisplayList");
			bool repainted = false;
			// Set before removing the alias, to catch the repaint of the open grid.
			display.Invalidated += delegate { repainted = true; };
			Call(emp, "RemoveAliasName", emp, EventArgs.Empty);
			Assert.Equal("Sum(sb_emp.id)", display.GetExpr(2));
			Assert.True(repainted);

			// Ticking salary again leaves two Columns rows and one group row; closing the box then
			// empties both lists.
			Tick(emp, "salary");
			Assert.Equal(2, display.RowCount);
			Assert.Equal(1, groupList.Items.Count);
			emp.Close();
			Assert.Equal(0, display.RowCount);
			Assert.Equal(0, groupList.Items.Count);
		}

		[Fact]
		public void JoinLine_PropertiesMakeALeftJoin()
		{
			TreeNode tables = OpenFolder(0);
			TSQLTableA dept = Design(form, "sb_dept", "name");
			TSQLTableA emp = PutOnArea(tables, "sb_emp");
			DragColumn(dept, "id", emp, "dept_id");
			TSQLLink link = (TSQLLink)Find((Control)Get(form, "tPArea"), typeof(TSQLLink));
			// Checking chkT1 in the link dialog makes the link a left join.
			WhenModal("FrmLink", frm => SetField(frm, "chkT1", "Checked", true), DialogResult.OK);
			Call(link, "ChangeLinkProperty", link, EventArgs.Empty);
			Assert.Equal(EnumLinkType.LeftJoin, link.LinkType);
			// The line follows a table moved by its title
			Rectangle before = link.Bounds;
			MoveByTitle(emp, 0, 40);
			// The line keeps its top or bottom level with the moved box, depending on which end it
			// runs to, so one of the two shifts by 40.
			Assert.Contains(40, new[] { link.Top - before.Top, link.Bottom - before.Bottom });
			Assert.Equal("select sb_dept.name\nfrom sb_dept\n     left join\n     sb_emp\n     on sb_dept.id=sb_emp.dept_id", dialog.SQL);

			// A link drawn the other way between the same tables mirrors each new join kind
			DragColumn(emp, "id", dept, "id");
			TSQLLink back = ((Control)Get(form, "tPArea")).Controls.OfType<TSQLLink>().Single(l => l != link);
			Assert.Equal(EnumLinkType.RightJoin, back.LinkType);
			// Only chkT2 on the first link makes the mirror a left join; both make it full;
			// neither makes it inner.
			WhenModal("FrmLink", frm => { SetField(frm, "chkT1", "Checked", false); SetField(frm, "chkT2", "Checked", true); }, DialogResult.OK);
			Call(link, "ChangeLinkProperty", link, EventArgs.Empty);
			Assert.Equal(EnumLinkType.LeftJoin, back.LinkType);
			WhenModal("FrmLink", frm => SetField(frm, "chkT1", "Checked", true), DialogResult.OK);
			Call(link, "ChangeLinkProperty", link, EventArgs.Empty);
			Assert.Equal(EnumLinkType.FullJoin, back.LinkType);
			WhenModal("FrmLink", frm => { SetField(frm, "chkT1", "Checked", false); SetField(frm, "chkT2", "Checked", false); }, DialogResult.OK);
			Call(link, "ChangeLinkProperty", link, EventArgs.Empty);
			Assert.Equal(EnumLinkType.InnerJoin, back.LinkType);

			// Linked rows level with each other give a hit region of finite points
			using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				// Every point placed in the path must have a finite X.
				Call(link, "ComputeRegionP", 0f, 10f, 60f, 70f, 7f, 7f, path);
				Assert.All(path.PathPoints, p => Assert.False(float.IsInfinity(p.X) || float.IsNaN(p.X)));
			}
		}

		[Fact]
		public void HelpAbout_ShowsTheBuildersName()
		{
			string text = null;
			WhenModal("FrmAbout", about => text = ((Control)Get(about, "lblName")).Text, DialogResult.OK);
			Call(form, "mAbout_Click", form, EventArgs.Empty);
			Assert.StartsWith("Garrevex.Tool.SQLBuilder ", text);
		}

		private static void Select(Garrevex.Windows.UI.SQLEditor.TextEditorSQL editor, int start, int end)
		{
			// Character offsets are turned into line and column positions before the selection is
			// set.
			editor.ActiveTextAreaControl.SelectionManager.SetSelection(new ICSharpCode.TextEditor.Document.DefaultSelection(
				editor.Document, editor.Document.OffsetToPosition(start), editor.Document.OffsetToPosition(end)));
		}

		private TreeNode OpenFolder(int index)
		{
			return OpenFolder(form, index);
		}

		/// <summary>
		/// Expands a folder of the object tree so its child nodes are listed; index 0 is tables, 1
		/// views.
		/// </summary>
		private static TreeNode OpenFolder(Form builder, int index)
		{
			TreeView tree = (TreeView)Get(builder, "ObjectList");
			TreeNode folder = tree.Nodes[index];
			folder.Expand();
			return folder;
		}

		private TSQLTableA PutOnArea(TreeNode folder, string name)
		{
			return PutOnArea(form, folder, name);
		}

		/// <summary>
		/// Selects the node with the exact name (the last one if names repeat) and double-clicks
		/// it, as the tree does to add a table. If nothing is added, the lookup returns null.
		/// </summary>
		private static TSQLTableA PutOnArea(Form builder, TreeNode folder, string name)
		{
			TreeView tree = (TreeView)Get(builder, "ObjectList");
			foreach (TreeNode node in folder.Nodes)
				if (node.Text == name)
					tree.SelectedNode = node;
			Call(builder, "ObjectList_DoubleClick", tree, EventArgs.Empty);
			return Table(builder, name);
		}

		/// <summary>
		/// Returns the first box on the design area whose TName matches, or null.
		/// </summary>
		private static TSQLTableA Table(Form builder, string name)
		{
			foreach (Control c in ((Control)Get(builder, "tPArea")).Controls)
				if (c is TSQLTableA && ((TSQLTableA)c).TName == name)
					return (TSQLTableA)c;
			return null;
		}

		/// <summary>A builder with one table whose column is ticked.</summary>
		private static TSQLTableA Design(Form builder, string table, string column)
		{
			TSQLTableA t = PutOnArea(builder, OpenFolder(builder, 0), table);
			Tick(t, column);
			return t;
		}

		/// <summary>Clicks the check box of a column of a table box, or its name further right.</summary>
		private static void Tick(TSQLTableA t, string column, int x = 5)
		{
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, Row(t, column), 0);
			Call(t.ColList, "OnMouseDown", e);
			Call(t.ColList, "OnMouseUp", e);
		}

		/// <summary>Drags a table box by its title by the given distance.</summary>
		private static void MoveByTitle(TSQLTableA t, int dx, int dy)
		{
			Control title = (Control)Get(t, "TitlePanel");
			Call(title, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Call(title, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 5 + dx, 5 + dy, 0));
			Call(title, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5 + dx, 5 + dy, 0));
		}

		/// <summary>The middle of a column's row in a table box's list.</summary>
		private static int Row(TSQLTableA t, string column)
		{
			return (t.ColList.Items.IndexOf(column) - t.ColList.TopIndex) * t.ColList.ItemHeight + t.ColList.ItemHeight / 2;
		}

		/// <summary>Enters the first WHERE row: each cell is clicked and its drop-down list given the value.</summary>
		private void EnterCondition(string expr1, string relation, string expr2)
		{
			DataGrid where = (DataGrid)Get(form, "ConditionList");
			string[] values = { expr1, relation, expr2 };
			// i runs 0 to 3: i / 3 is row 0 for the first three passes and row 1 for the last, and
			// i % 3 steps through Expr1, relation and Expr2.
			for (int i = 0; i <= 3; i++)
			{
				Rectangle cell = where.GetCellBounds(i / 3, ConditionListGrid.Expr1Index + i % 3);
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
				Call(where, "OnMouseDown", e);
				Call(where, "OnMouseUp", e);
				// The fourth click lands on row 1's first cell and sets nothing; it moves the
				// current cell off row 0 after its last value is set.
				if (i < 3)
					((Garrevex.Windows.UI.DataGridDropDownListColumn)where.TableStyles[0].GridColumnStyles[ConditionListGrid.Expr1Index + i]).Combo.Text = values[i];
			}
		}

		private void SelectTab(string tab)
		{
			object tabs = Get(form, "TabToolBox");
			// The tab control's type is not named here, so SelectedTab is set through reflection.
			tabs.GetType().GetProperty("SelectedTab").SetValue(tabs, Get(form, tab));
		}

		/// <summary>
		/// Answers the next modal window whose type is named typeName: fill sets its fields, then
		/// it is closed with result.
		/// </summary>
		private static void WhenModal(string typeName, Action<Form> fill, DialogResult result)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms)
					if (open.GetType().Name == typeName && open.Modal && open.Visible)
					{
						timer.Dispose();
						fill(open);
						open.DialogResult = result;
						return;
					}
			};
			timer.Start();
		}

		/// <summary>Drops a column of one table box on a column of another, as a mouse drag does.</summary>
		private void DragColumn(TSQLTableA from, string fromColumn, TSQLTableA to, string toColumn)
		{
			Call(from.ColList, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 60, Row(from, fromColumn), 0));
			// On Mono the list's selection is back at row 0 by the time the drop arrives.
			from.ColList.SelectedIndex = 0;
			Point p = to.PointToScreen(new Point(10, to.ColList.Parent.Top + Row(to, toColumn)));
			DragEventArgs e = new DragEventArgs(new DataObject(from), 0, p.X, p.Y, DragDropEffects.Link, DragDropEffects.Link);
			Call(to, "ColList_DragDrop", to.ColList, e);
		}

		/// <summary>
		/// Selects the last item ending with expr, then calls the double-click handler with this
		/// list as sender, since one handler serves several lists. If nothing matches, the old
		/// selection is moved.
		/// </summary>
		private void MoveItem(string listName, string expr)
		{
			ListBox list = (ListBox)Get(form, listName);
			for (int i = 0; i < list.Items.Count; i++)
				if (list.Items[i].ToString().EndsWith(expr))
					list.SelectedIndex = i;
			Call(form, "OrderList_DoubleClick", list, EventArgs.Empty);
		}

		/// <summary>
		/// Pumps messages for up to 20 seconds until the grid has a record set; the grid's message
		/// is shown if none arrives.
		/// </summary>
		private void AssertResultRows(int expected)
		{
			Garrevex.Windows.UI.DataGridThreading grid = (Garrevex.Windows.UI.DataGridThreading)Get(form, "DGResult");
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!grid.HasRecordSet && DateTime.Now < end)
				Application.DoEvents();
			Assert.True(grid.HasRecordSet, grid.Message);
			Assert.Equal(expected, ((System.Data.DataTable)grid.Grid.DataSource).Rows.Count);
		}

		/// <summary>
		/// Reads the Click event's delegate from its backing field and invokes it, then returns the
		/// editor text that the handler wrote.
		/// </summary>
		private static string ClickAndRead(Crownwood.Magic.Menus.MenuCommand command, Control editor)
		{
			EventHandler click = (EventHandler)typeof(Crownwood.Magic.Menus.MenuCommand).GetField("Click", Any).GetValue(command);
			click(command, EventArgs.Empty);
			return editor.Text;
		}

		/// <summary>Runs an action that shows a modal message, closing whatever dialog it opens.</summary>
		private static T WithDialogsClosed<T>(Func<T> action)
		{
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms)
					if (open.Modal)
					{
						open.Close();
						break;
					}
			};
			timer.Start();
			try { return action(); }
			finally { timer.Dispose(); }
		}

		/// <summary>
		/// Collects the text of each node in order.
		/// </summary>
		private static System.Collections.Generic.List<string> Texts(TreeNodeCollection nodes)
		{
			System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
			foreach (TreeNode n in nodes) texts.Add(n.Text);
			return texts;
		}

		/// <summary>
		/// Counts children of exactly this type; subclasses are not counted.
		/// </summary>
		private static int Count(Control parent, Type type)
		{
			int n = 0;
			foreach (Control c in parent.Controls) if (c.GetType() == type) n++;
			return n;
		}

		/// <summary>
		/// Returns the first child of exactly this type, or null.
		/// </summary>
		private static Control Find(Control parent, Type type)
		{
			foreach (Control c in parent.Controls) if (c.GetType() == type) return c;
			return null;
		}

		/// <summary>
		/// A field that is missing makes GetField return null, and the call then fails with
		/// NullReferenceException.
		/// </summary>
		private static object Get(object target, string name)
		{
			return target.GetType().GetField(name, Any).GetValue(target);
		}

		/// <summary>
		/// Reads a control held in a field, then sets one of its public properties.
		/// </summary>
		private static void SetField(object target, string field, string property, object value)
		{
			object control = Get(target, field);
			control.GetType().GetProperty(property).SetValue(control, value);
		}

		/// <summary>
		/// Picks the first method whose name and parameter count match, so overloads with the same
		/// count depend on reflection's order. An exception thrown inside arrives wrapped in
		/// TargetInvocationException.
		/// </summary>
		private static object Call(object target, string method, params object[] args)
		{
			foreach (MethodInfo m in target.GetType().GetMethods(Any))
				if (m.Name == method && m.GetParameters().Length == args.Length)
					return m.Invoke(target, args);
			throw new MissingMethodException(target.GetType().Name, method);
		}
	}
}
