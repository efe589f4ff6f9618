/*
 * Drives the program's connection tree, tabs and menus end to end against live databases: each
 * test works inside OnUI, builds a Program, and acts through tree nodes, context-menu command
 * names and handlers invoked by reflection. Modal forms go to p.Dialogs.Answer, a callback that
 * gets each form and returns true once it has answered it, while p.Dialogs.Seen collects the form
 * type names, so a test can assert that a dialog came up. Persistence is checked by closing or
 * disposing one Program, then building one with false and finding the same connection node by its
 * text. Database objects are made beforehand with Execute or CreateTestObjects and checked
 * afterwards through Value, on a connection of its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crownwood.Magic.Menus;
using Garrevex.Data;
using Garrevex.Tool.DBExpert.Form;
using Xunit;
using static Garrevex.Tests.ProgramHarness;

namespace Garrevex.Tests
{
	/// <summary>
	/// The program's connection jobs, driven through FrmMain and its connection tree as a user
	/// would: select a node, click the context-menu command joined to a handler, answer the modal
	/// dialogs. Needs a display (xvfb-run) and MariaDB (DBEXPERT_MYSQL_CS).
	/// </summary>
	[Collection("WinForms")]
	public class DBExpertTests
	{
		[Fact]
		public void Start_ShowsTreeWelcomeTabAndRegistration()
		{
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					Assert.Contains("FrmReg", p.Dialogs.Seen);
					Assert.Equal(5, p.Root.Nodes.Count);
					// The first control of the selected page is the form shown in it; later tests
					// reach editors and builders the same way.
					Crownwood.Magic.Controls.TabPage help = p.Main.CurrentTabControl.SelectedTab;
					Assert.Equal("Help", help.Title);
					Assert.IsType<FrmIntroduction>(help.Controls[0]);
				}
			});
		}

		[Fact]
		public void NewConnection_IsSavedAndListedAfterRestart()
		{
			// PostgreSQL through an ODBC DSN, as odbc.ini holds it
			System.Data.Odbc.OdbcConnectionStringBuilder pg = new System.Data.Odbc.OdbcConnectionStringBuilder(TestDb.PostgreSqlOdbc);
			// The DSN goes to a file in the temp folder and ODBCINI points at it, the variable
			// unixODBC reads to find odbc.ini, so DSN=dbx_pg resolves without the system's own
			// file.
			string ini = Path.Combine(Path.GetTempPath(), "dbx_odbc.ini");
			// Trim removes the braces of a driver written as {Name}, since odbc.ini takes the bare
			// name.
			File.WriteAllText(ini, string.Format("[dbx_pg]\nDriver={0}\nServername={1}\nPort={2}\nDatabase={3}\n", ((string)pg["Driver"]).Trim('{', '}'), pg["Server"], pg["Port"], pg["Database"]));
			Environment.SetEnvironmentVariable("ODBCINI", ini);
			OnUI(() =>
			{
				string text, odbc;
				using (Program p = new Program(true))
				{
					// Only the node's Text is kept, because the node belongs to this Program; the
					// restarted Program is searched by that text.
					text = p.NewMySqlConnection(TestDb.MySql).Text;
					Assert.Equal(8, p.Connection(text).ImageIndex);
					// The same helper adds an ODBC connection when given DbCatalog.ODBC; user and
					// password come from the PostgreSQL string, because the DSN file holds only
					// driver, server, port and database.
					odbc = p.NewMySqlConnection(string.Format("DSN=dbx_pg;Uid={0};PWD={1}", pg["Uid"], pg["Pwd"]), Garrevex.DbAccess.DbCatalog.ODBC).Text;
					Assert.Equal(8, p.Connection(odbc).ImageIndex);
				}
				Assert.True(File.Exists(Program.IniPath));
				using (Program p = new Program(false))
				{
					TreeNode node = p.Connection(text);
					// After the restart the MySQL node is at 9 until it is expanded. Expanded
					// brings the ODBC node to 8, the value both nodes had right after they were
					// added.
					Assert.Equal(9, node.ImageIndex);
					// The connection string came back from the saved list with the test database's
					// name still in it.
					Assert.Contains("dbexpert_test", Info(node).ConnectionString);
					Assert.Equal(8, p.Expanded(p.Connection(odbc)).ImageIndex);
				}
			});
		}

		[Fact]
		public void WrongPassword_IsReportedAndTheLoginAskedAgain()
		{
			OnUI(() =>
			{
				// The string in the form FrmConnection writes for MySQL, with a wrong password
				MySql.Data.MySqlClient.MySqlConnectionStringBuilder db = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(TestDb.MySql);
				using (Program p = new Program(true))
				{
					TreeNode node = p.NewMySqlConnection(string.Format("server={0};database={1};user id={2};password=wrong;port={3}", db.Server, db.Database, db.UserID, db.Port));
					// The failed connect shows ExceptionDialog and leaves the node at 9, the same
					// value Disconnect gives a node in the disconnect test.
					Assert.Contains("ExceptionDialog", p.Dialogs.Seen);
					Assert.Equal(9, node.ImageIndex);

					// From here on, FormDbLogin is answered by typing a password and clicking OK.
					// The handler stays set, so the second connection below gets the same answer.
					// The typed password must match the one TestDb.MySql holds for the connected
					// checks after each click to pass.
					p.Dialogs.Answer = f =>
					{
						if (f.GetType().Name != "FormDbLogin") return false;
						Get<TextBox>(f, "txtPassword").Text = "dbexpert";
						Get<Button>(f, "btnOK").PerformClick();
						return true;
					};
					p.Click(node, "ConnectToDB");
					Assert.Contains("FormDbLogin", p.Dialogs.Seen);
					Assert.Equal(8, node.ImageIndex);
					Assert.NotNull(Conn(node));

					// Saved without a password: the login asks for it first
					TreeNode bare = p.NewMySqlConnection(string.Format("server={0};database={1};user id={2};port={3}", db.Server, db.Database, db.UserID, db.Port));
					p.Click(bare, "ConnectToDB");
					Assert.Equal(8, bare.ImageIndex);
				}
			});
		}

		[Fact]
		public void ConnectAndExpand_ConnectsAndListsTablesColumnsViewsProceduresFunctions()
		{
			// CreateTestObjects runs before OnUI, on the test thread, so the objects exist before
			// the tree lists them.
			CreateTestObjects();
			OnUI(() =>
			{
				string text;
				using (Program p = new Program(true))
				{
					text = p.NewMySqlConnection(TestDb.MySql).Text;
					// A connection without a database lists no tables
					TreeNode noDb = p.Expanded(p.NewMySqlConnection(new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(TestDb.MySql) { Database = "" }.ConnectionString));
					Assert.Empty(p.Expanded(Folder(noDb, "FolderOfTable")).Nodes);
				}
				using (Program p = new Program(false))
				{
					TreeNode conn = p.Connection(text);
					// A restarted Program opens no connection by itself: Conn is null here, and
					// the node reaches 8 only after Expand and Pump.
					Assert.Null(Conn(conn));
					conn.Expand();
					p.Pump();
					Assert.Equal(8, conn.ImageIndex);
					TreeNode tables = Folder(conn, "FolderOfTable");
					tables.Expand();
					TreeNode table = Child(tables, "dbx_t");
					table.Expand();
					TreeNode columns = Folder(table, "FolderOfColumn");
					columns.Expand();
					// id is the primary key of dbx_t, and its node is checked for ImageIndex 11;
					// name is a plain column, so only its presence is checked. The match uses
					// StartsWith, so anything that follows the column name in a node's text is
					// allowed.
					Assert.Equal(11, columns.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("id")).ImageIndex);
					Assert.Contains(columns.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("name"));
					TreeNode views = Folder(conn, "FolderOfView");
					views.Expand();
					Assert.NotNull(Child(views, "dbx_v"));
					TreeNode procedures = Folder(conn, "FolderOfProcedure");
					procedures.Expand();
					Assert.NotNull(Child(procedures, "dbx_p"));
					TreeNode functions = Folder(conn, "FolderOfSelfFunction");
					functions.Expand();
					Assert.NotNull(Child(functions, "dbx_f"));
				}
			});
		}

		[Fact]
		public void Disconnect_AsksAboutAModifiedEditorThenClosesTheConnectionAndItsTabs()
		{
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					TreeNode conn = p.NewMySqlConnection(TestDb.MySql);
					// The DBConnection is taken now so that its State can still be checked after
					// the node has let it go.
					DBConnection connection = Conn(conn);
					p.Click(conn, "CreateSQLEditor");
					Control editor = p.Main.CurrentTabControl.SelectedTab.Controls[0];
					// Text inserted into the editor's MSQL document gives Disconnect a modified
					// editor to ask about.
					Get<ICSharpCode.TextEditor.TextEditorControl>(editor, "MSQL").Document.Insert(0, "select 1");
					// A second editor in a group of its own
					p.Click(conn, "CreateSQLEditor");
					Control second = p.Main.CurrentTabControl.SelectedTab.Controls[0];
					// OnPopupStart runs first, as when the Window menu opens; the window-menu test
					// checks that mHorizontal is visible after it.
					Invoke(Get<MenuCommand>(p.Main, "mWin"), "OnPopupStart");
					Invoke(Get<MenuCommand>(p.Main, "mHorizontal"), "OnClick", EventArgs.Empty);

					DialogResult answer = DialogResult.No;
					// The handler reads answer when the dialog comes, so setting answer later
					// changes the reply to the next UDMessageBox without a new handler.
					p.Dialogs.Answer = f =>
					{
						if (f.GetType().Name != "UDMessageBox") return false;
						f.DialogResult = answer;
						return true;
					};
					p.Click(conn, "Disconnect");
					Assert.Contains("UDMessageBox", p.Dialogs.Seen);
					// Answering No keeps the connection: the node still holds the very same
					// DBConnection object.
					Assert.Same(connection, Conn(conn));

					answer = DialogResult.Yes;
					p.Click(conn, "Disconnect");
					Assert.Equal(9, conn.ImageIndex);
					Assert.Null(Conn(conn));
					Assert.NotEqual(System.Data.ConnectionState.Open, connection.State);
					// A null Parent.Parent means the tab page that held the editor is no longer in
					// any tab control, so both editors, each in its own group, were closed.
					Assert.Null(editor.Parent.Parent);
					Assert.Null(second.Parent.Parent);
				}
			});
		}

		[Fact]
		public void ConnectionProperty_ChangesWhichObjectsAreShownAndSavesIt()
		{
			OnUI(() =>
			{
				string text;
				using (Program p = new Program(true))
				{
					TreeNode conn = p.NewMySqlConnection(TestDb.MySql);
					text = conn.Text;
					// before is read ahead of the dialog; the asserts then show that flipping
					// chkDB turns AllDBObject from False to True.
					EnumObjectListStyle before = Info(conn).ShowWhichObjects.AllDBObject;
					p.Dialogs.Answer = f =>
					{
						if (f.GetType().Name != "FrmConnectionProperty") return false;
						CheckBox chkDB = Get<CheckBox>(f, "chkDB");
						chkDB.Checked = !chkDB.Checked;
						f.DialogResult = DialogResult.OK;
						return true;
					};
					p.Click(conn, "ModifyConnection");
					Assert.Contains("FrmConnectionProperty", p.Dialogs.Seen);
					Assert.Equal(EnumObjectListStyle.False, before);
					Assert.Equal(EnumObjectListStyle.True, Info(conn).ShowWhichObjects.AllDBObject);
					conn.Expand();
					p.Pump();
					// With all databases shown, the connection lists databases by name directly
					// under its node, both the test one and mysql.
					Assert.NotNull(Child(conn, "dbexpert_test"));
					Assert.NotNull(Child(conn, "mysql"));
					// before now holds the changed value, which the reopened Program must load
					// from what Main.Close saved.
					before = Info(conn).ShowWhichObjects.AllDBObject;
					p.Main.Close();
					using (Program q = new Program(false))
						Assert.Equal(before, Info(q.Connection(text)).ShowWhichObjects.AllDBObject);
				}
			});
		}

		[Fact]
		public void RemoveConnection_AsksThenRemovesItFromTheTreeAndTheList()
		{
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					TreeNode conn = p.NewMySqlConnection(TestDb.MySql);
					string text = conn.Text;
					// ClickButton answers the confirmation through its Yes button.
					p.Dialogs.Answer = f => ClickButton(f, "Yes");
					p.Click(conn, "RemoveConnection");
					Assert.Null(p.Root.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text));
					p.Main.Close();
					using (Program q = new Program(false))
						Assert.Null(q.Root.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text));
				}
			});
		}

		[Fact]
		public void Refresh_ListsATableCreatedMeanwhile()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					TreeNode tables = Folder(p.Expanded(p.NewMySqlConnection(TestDb.MySql)), "FolderOfTable");
					tables.Expand();
					p.Pump();
					// The table is made outside the program after the folder was listed, so it can
					// show only after RefreshObjectList. Dropping it at the start and at the end
					// lets the next run begin without it.
					Execute("DROP TABLE IF EXISTS dbx_refresh", "CREATE TABLE dbx_refresh (id INT)");
					Assert.Null(tables.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == "dbx_refresh"));
					p.Click(tables, "RefreshObjectList");
					Assert.NotNull(Child(tables, "dbx_refresh"));
					Execute("DROP TABLE dbx_refresh");
				}
			});
		}

		[Fact]
		public void CopyName_PutsTheObjectNameOnTheClipboard()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					TreeNode tables = Folder(p.Expanded(p.NewMySqlConnection(TestDb.MySql)), "FolderOfTable");
					tables.Expand();
					p.Click(Child(tables, "dbx_t"), "CopyNodeText");
					// Clipboard calls need an STA thread, so this read relies on OnUI running on
					// one.
					Assert.Equal("dbx_t", Clipboard.GetDataObject().GetData(DataFormats.Text));
				}
			});
		}

		[Fact]
		public void WindowMenu_SplitsAndMovesTabsAndListsEachTab()
		{
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					TreeNode conn = p.NewMySqlConnection(TestDb.MySql);
					p.Click(conn, "CreateSQLEditor");
					MenuCommand mWin = Get<MenuCommand>(p.Main, "mWin");
					// The last Window-menu command is the entry for the newest tab: its Tag is the
					// editor form, and the menu then holds 8 commands.
					MenuCommand entry = mWin.MenuCommands[mWin.MenuCommands.Count - 1];
					Assert.Equal("FrmSQLEditor", entry.Tag.GetType().Name);
					Assert.Equal(8, mWin.MenuCommands.Count);

					Invoke(mWin, "OnPopupStart");
					MenuCommand mHorizontal = Get<MenuCommand>(p.Main, "mHorizontal");
					Assert.True(mHorizontal.Visible);
					Invoke(mHorizontal, "OnClick", EventArgs.Empty);
					// pageControlList is read by reflection to count the tab groups; after the
					// split, the last group is the current one.
					System.Collections.ArrayList groups = Get<System.Collections.ArrayList>(p.Main, "pageControlList");
					Assert.Equal(3, groups.Count);
					Assert.Same(groups[2], p.Main.CurrentTabControl);

					Invoke(mWin, "OnPopupStart");
					MenuCommand mMoveToPrevious = Get<MenuCommand>(p.Main, "mMoveToPrevious");
					Assert.True(mMoveToPrevious.Visible);
					Invoke(mMoveToPrevious, "OnClick", EventArgs.Empty);
					p.Pump();
					// Moving the page back into the previous group leaves one group holding both
					// pages.
					Assert.Equal(1, groups.Count);
					Assert.Equal(2, p.Main.CurrentTabControl.TabPages.Count);

					// Moving on from a group of one page closes that group
					Invoke(mWin, "OnPopupStart");
					Invoke(mHorizontal, "OnClick", EventArgs.Empty);
					// The Enter handler is called with groups[0] as sender, standing in for the
					// user entering that group.
					Invoke(p.Main, "newTabControl_Enter", groups[0], EventArgs.Empty);
					Invoke(mWin, "OnPopupStart");
					Invoke(Get<MenuCommand>(p.Main, "mMoveToNext"), "OnClick", EventArgs.Empty);
					p.Pump();
					Assert.Equal(1, groups.Count);
					Assert.Equal(2, p.Main.CurrentTabControl.TabPages.Count);

					// With the first tab selected, clicking the menu entry brings the editor's tab
					// back to the front.
					p.Main.CurrentTabControl.SelectedIndex = 0;
					Invoke(entry, "OnClick", EventArgs.Empty);
					Assert.Same(entry.Tag, p.Main.CurrentTabControl.SelectedTab.Controls[0]);
				}
			});
		}

		[Fact]
		public void HelpAbout_ShowsTheAboutBox()
		{
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					Invoke(Get<MenuCommand>(p.Main, "mAbout"), "OnClick", EventArgs.Empty);
					Assert.Contains("FrmAbout", p.Dialogs.Seen);
				}
			});
		}

		[Fact]
		public void NewSqlBuilder_OpensOnTheConnectionAndGivesBackTheBuiltSelect()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					p.Click(p.NewMySqlConnection(TestDb.MySql), "CreateSQLBuilder");
					FrmSQLBuilder builder = Assert.IsType<FrmSQLBuilder>(p.Main.CurrentTabControl.SelectedTab.Controls[0]);
					MenuCommand mWin = Get<MenuCommand>(p.Main, "mWin");
					Assert.Same(builder, mWin.MenuCommands[mWin.MenuCommands.Count - 1].Tag);
					// Design feeds SELECT text through the builder, and the SQL it gives back is
					// reformatted: "select id, name from dbx_t" becomes "select id,name", a
					// newline, then "from dbx_t".
					p.Design(builder, "select id, name from dbx_t");
					Assert.Equal("select id,name\nfrom dbx_t", builder.tsqlDialog1.SQL);
				}
			});
		}

		[Fact]
		public void NewView_IsCreatedUnderTheGivenNameWhenTheBuilderCloses()
		{
			CreateTestObjects();
			// The view is dropped first, so the count checked after the test starts from 0 and can
			// be 1 only if the builder created the view.
			Execute("DROP VIEW IF EXISTS dbx_newview");
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					TreeNode views = Folder(p.Expanded(p.NewMySqlConnection(TestDb.MySql)), "FolderOfView");
					// The handler is called directly, with the Views folder selected in the tree
					// beforehand.
					p.Tree.SelectedNode = views;
					Invoke(p.Explorer, "mNewView_Click", null, EventArgs.Empty);
					FrmSQLBuilder builder = Assert.IsType<FrmSQLBuilder>(p.Main.CurrentTabControl.SelectedTab.Controls[0]);
					Assert.True(builder.tsqlDialog1.IsCreateView);
					p.Design(builder, "select id from dbx_t");
					p.Dialogs.Answer = f =>
					{
						if (f.GetType().Name != "InputDialog") return false;
						Get<TextBox>(f, "txtValue").Text = "dbx_newview";
						f.DialogResult = DialogResult.OK;
						return true;
					};
					// Closing the tab asks for the view's name through InputDialog; the name given
					// there is the one counted afterwards.
					p.CloseTab();
					Assert.Contains("InputDialog", p.Dialogs.Seen);
					Assert.Null(builder.Parent.Parent);
				}
			});
			// Runs after OnUI returns, on the separate connection that Value opens.
			Assert.Equal(1L, Convert.ToInt64(Value("SELECT COUNT(*) FROM information_schema.VIEWS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 'dbx_newview'")));
		}

		[Fact]
		public void RebuildView_OpensItsSelectAndAltersTheViewWhenTheBuilderCloses()
		{
			CreateTestObjects();
			// The view starts with one column, a.id, from a self-join. After the rebuild it has
			// the two columns id and name, hence the count of 2.
			Execute("CREATE OR REPLACE VIEW dbx_rv AS SELECT a.id FROM dbx_t a JOIN dbx_t b ON b.id = a.id");
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					TreeNode views = Folder(p.Expanded(p.NewMySqlConnection(TestDb.MySql)), "FolderOfView");
					p.Expanded(views);
					p.Click(Child(views, "dbx_rv"), "RebuildView");
					FrmSQLBuilder builder = Assert.IsType<FrmSQLBuilder>(p.Main.CurrentTabControl.SelectedTab.Controls[0]);
					Assert.Equal("dbx_rv", builder.ViewName);
					// The builder gets the view's select back with backtick-quoted names,
					// including alias b and the join condition.
					Assert.Contains("`dbx_t` `b`", builder.tsqlDialog1.SQL);
					Assert.Contains("`b`.id=`a`.id", builder.tsqlDialog1.SQL);
					p.Design(builder, "select id, name from dbx_t");
					p.Dialogs.Answer = f => ClickButton(f, "Yes");
					p.CloseTab();
					Assert.Null(builder.Parent.Parent);
				}
			});
			Assert.Equal(2L, Convert.ToInt64(Value("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 'dbx_rv'")));
		}

		[Fact]
		public void OpenTableInTheBuilder_ShowsItAndClosingItModifiedAsksFirst()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program(true))
				{
					TreeNode tables = Folder(p.Expanded(p.NewMySqlConnection(TestDb.MySql)), "FolderOfTable");
					p.Expanded(tables);
					p.Click(Child(tables, "dbx_t"), "OpenTable");
					FrmSQLBuilder builder = Assert.IsType<FrmSQLBuilder>(p.Main.CurrentTabControl.SelectedTab.Controls[0]);
					Assert.Contains("from dbx_t", builder.tsqlDialog1.SQL);
					// OpenTable loads a select over dbx_t, and the builder starts out unmodified.
					Assert.False(builder.Modified);
					Form form = Get<Form>(builder.tsqlDialog1, "FormMain");
					Get<Control>(form, "MSQL").Text = "select name from dbx_t";
					// Editing the SQL in the builder's inner form and then running
					// btnRebuildSQL_Click marks the builder modified.
					Invoke(form, "btnRebuildSQL_Click", form, EventArgs.Empty);
					Assert.True(builder.Modified);

					// Closing a modified builder asks first: answering No leaves the tab in place,
					// and Yes closes it.
					p.Dialogs.Answer = f => ClickButton(f, "No");
					p.CloseTab();
					Assert.NotNull(builder.Parent.Parent);
					p.Dialogs.Answer = f => ClickButton(f, "Yes");
					p.CloseTab();
					Assert.Null(builder.Parent.Parent);
				}
			});
		}

		#region The program, as the tests drive it

		/// <summary>The connection a node's NodeData (a private struct of ConnectionExplorer) holds.</summary>
		private static DBConnection Conn(TreeNode node)
		{
			// GetField(string) finds only public fields, by exact name; if the field is renamed it
			// returns null, and GetValue then throws NullReferenceException.
			return (DBConnection)node.Tag.GetType().GetField("Connection").GetValue(node.Tag);
		}

		private static Garrevex.Tool.DBExpert.ConnectionInfo Info(TreeNode node)
		{
			// Same reflection as Conn, reading the connection's ConnectionInfo from ExtendData.
			return (Garrevex.Tool.DBExpert.ConnectionInfo)node.Tag.GetType().GetField("ExtendData").GetValue(node.Tag);
		}

		private static object Value(string sql)
		{
			// Opens a connection of its own, so it can run outside OnUI; closing it in finally
			// frees it even when the query throws.
			DBConnection conn = Open();
			try
			{
				return conn.CEO.GetValue(sql);
			}
			finally
			{
				conn.Close();
			}
		}

		private static void CreateTestObjects()
		{
			// Each statement can run on a database that already has the objects: the table is kept
			// if present, the view is replaced, and the procedure and function are dropped before
			// being made again.
			Execute("CREATE TABLE IF NOT EXISTS dbx_t (id INT PRIMARY KEY, name VARCHAR(20))",
				"CREATE OR REPLACE VIEW dbx_v AS SELECT id FROM dbx_t",
				"DROP PROCEDURE IF EXISTS dbx_p",
				"CREATE PROCEDURE dbx_p(IN a INT) SELECT a",
				"DROP FUNCTION IF EXISTS dbx_f",
				"CREATE FUNCTION dbx_f(a INT) RETURNS INT DETERMINISTIC RETURN a + 1");
		}

		#endregion
	}
}
