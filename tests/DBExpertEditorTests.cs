/*
 * Integration tests that build the whole program inside OnUI and drive its editor and tree
 * commands against MariaDB. Some tests first prepare database objects with Execute or
 * CreateTestObjects. Before any action that opens a modal dialog, a test sets p.Dialogs.Answer to
 * a callback that gets each form and returns whether it answered it; p.Dialogs.Seen then names the
 * forms that appeared. A background run counts as finished when the editor's Execute toolbar
 * button is enabled again, and private handlers and fields are reached by reflection. Checks on
 * the server side run after the UI block, through Scalar on a fresh connection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garrevex.Data;
using Garrevex.Tool.DBExpert.Form;
using Xunit;
using static Garrevex.Tests.ProgramHarness;
using TabPage = Crownwood.Magic.Controls.TabPage;

namespace Garrevex.Tests
{
	/// <summary>
	/// The program's SQL editor and object commands, driven through FrmMain's connection tree
	/// (the node's menu command, joined to ConnectionExplorer's handler) and the child windows
	/// it opens; modal dialogs are answered by a timer. Needs xvfb-run and MariaDB.
	/// </summary>
	[Collection("WinForms")]
	public class DBExpertEditorTests
	{
		[Fact]
		public void Editor_RunsEachStatementInItsTabWithRowsAffectedAndTheError()
		{
			// The table is recreated with exactly three rows, so the UPDATE below must report 3
			// affected rows.
			Execute("DROP TABLE IF EXISTS ed_run", "CREATE TABLE ed_run (id INT)", "INSERT INTO ed_run VALUES (1),(2),(3)");
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					Control editor = p.NewEditor();
					ToolBarButton nonQuery = Get<ToolBarButton>(editor, "btnExecuteNonQuery");
					Crownwood.Magic.Controls.TabControl results = Get<Crownwood.Magic.Controls.TabControl>(editor, "tabControl1");
					// With the non-query button pushed, the result checked is the first row of the
					// Messages tab, whose column 1 holds the affected-row text.
					nonQuery.Pushed = true;
					// Focusing the text area first makes it the target of the keys that Type sends
					// through the main form.
					Get<ICSharpCode.TextEditor.TextEditorControl>(editor, "MSQL").ActiveTextAreaControl.TextArea.Focus();
					Type(p.Main, "update ed_run set id = id + 1", Keys.F5);
					// The Execute button being enabled again is taken as the end of the run.
					p.WaitFor(() => Get<ToolBarButton>(editor, "btnExecute").Enabled);
					Assert.Equal("3 rows affected.", Invoke(results.TabPages[0].Controls[0], "GetGridValue", 0, 1));

					nonQuery.Pushed = false;
					// Clearing the text keeps the earlier UPDATE from running again with the next
					// script.
					Set(editor, "SQL", "");
					// The multi-statement run opens FrmSQLDialog. The answer ticks
					// continue-on-error so the failing second statement does not stop the third,
					// and it returns false for every other form.
					p.Dialogs.Answer = f =>
					{
						if (!(f is FrmSQLDialog)) return false;
						Get<CheckBox>(f, "chkOnErrorGoOn").Checked = true;
						Get<Button>(f, "btnOK").PerformClick();
						return true;
					};
					// The second statement names a missing table, so the result tabs are SQL-0 and
					// SQL-2, numbered by the statement's position, with no SQL-1.
					Type(p.Main, "select id from ed_run; select * from ed_nosuch where 1; select 1 as one;", Keys.F5);
					p.WaitFor(() => Get<ToolBarButton>(editor, "btnExecute").Enabled);
					Assert.Contains("FrmSQLDialog", p.Dialogs.Seen);
					// Typing again after the dialog checks that keyboard input reaches the editor
					// once the dialog has closed.
					Type(p.Main, "-- typed after the dialog");
					Assert.Contains("-- typed after the dialog", Get<ICSharpCode.TextEditor.TextEditorControl>(editor, "MSQL").Text);

					Assert.Equal(new[] { "Messages", "SQL-0", "SQL-2" }, results.TabPages.Cast<TabPage>().Select(t => t.Title));
					Garrevex.Windows.UI.DataGridThreading grid = (Garrevex.Windows.UI.DataGridThreading)results.TabPages[1].Controls[0];
					Assert.Equal(3, ((System.Data.DataTable)grid.Grid.DataSource).Rows.Count);
					object messages = results.TabPages[0].Controls[0];
					// Row 1 of the Messages grid belongs to the failed second statement, and its
					// column 1 carries the server error that names the table.
					Assert.Contains("ed_nosuch", (string)Invoke(messages, "GetGridValue", 1, 1));

					Control parallel = p.NewEditor();
					Get<ICSharpCode.TextEditor.TextEditorControl>(parallel, "MSQL").ActiveTextAreaControl.TextArea.Focus();
					// The assignment inside the && chain yields true, so ClickButton runs only
					// after the parallel option is set on FrmSQLDialog.
					p.Dialogs.Answer = f => f is FrmSQLDialog && (Get<RadioButton>(f, "rdoParallel").Checked = true) && ClickButton(f, "OK");
					// sleep(0.2) is evaluated once for each of the three rows, which holds the
					// first statement back for about 0.6 seconds.
					Type(p.Main, "select id + sleep(0.2) from ed_run; select id from ed_run;", Keys.F5);
					p.WaitFor(() => Get<ToolBarButton>(parallel, "btnExecute").Enabled);
					Assert.Equal(new[] { "Messages", "SQL-0", "SQL-1" }, Get<Crownwood.Magic.Controls.TabControl>(parallel, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Title));
					// The fast second statement ends first; its RecordSet cell still leads to its own tab
					object parallelMessages = Get<Crownwood.Magic.Controls.TabControl>(parallel, "tabControl1").TabPages[0].Controls[0];
					// The Messages rows stay in statement order, and column 4 reads 1 and 2 even
					// though the statements finished the other way round.
					Assert.Equal(new[] { "1", "2" }, new[] { Invoke(parallelMessages, "GetGridValue", 0, 4), Invoke(parallelMessages, "GetGridValue", 1, 4) });
				}
			});
		}

		[Fact]
		public void Editor_SavesSavesAsAndOpensASqlFile()
		{
			// Two separate paths let the Save and Save As results be told apart by their content.
			string first = TempFile(".sql"), second = TempFile(".sql");
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					Control editor = p.NewEditor();
					Get<ICSharpCode.TextEditor.TextEditorControl>(editor, "MSQL").Document.Insert(0, "select 1");
					// Changing the text gives the title an asterisk before "--" and the editor's
					// _ID, for example "*--3" when _ID is 3.
					Assert.EndsWith("*--" + Get<int>(editor, "_ID"), editor.Text);

					// The save dialog is answered with the first path, and the click handler is
					// invoked by reflection with a null sender.
					p.Dialogs.Answer = f => FileDialog(f, first);
					Invoke(editor, "btnSave_Click", null, EventArgs.Empty);
					Assert.Equal("select 1", File.ReadAllText(first));
					Assert.False((bool)Prop(editor, "Modified"));

					Set(editor, "SQL", "select 2");
					p.Dialogs.Answer = f => FileDialog(f, second);
					// Save As writes the new text to the second file and leaves the first file
					// holding "select 1".
					Invoke(editor, "btnSaveAs_Click", null, EventArgs.Empty);
					Assert.Equal("select 2", File.ReadAllText(second));

					p.Dialogs.Answer = f => FileDialog(f, first);
					// Opening the first file replaces the editor text with the file's contents and
					// puts its path in the title.
					Invoke(editor, "btnOpen_Click", null, EventArgs.Empty);
					Assert.Equal("select 1", (string)Prop(editor, "SQL"));
					Assert.Contains(first, editor.Text);

					// A file that can't be read leaves the text and the file name as they were
					using (new FileStream(second, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
					{
						// The stream opened with FileShare.None keeps the second file locked, so
						// this open fails with an ExceptionDialog.
						p.Dialogs.Answer = f => FileDialog(f, second);
						Invoke(editor, "btnOpen_Click", null, EventArgs.Empty);
					}
					Assert.Contains("ExceptionDialog", p.Dialogs.Seen);
					// Save still writes to the first file, the last one opened successfully, and
					// the second file keeps "select 2".
					Set(editor, "SQL", "select 3");
					Invoke(editor, "btnSave_Click", null, EventArgs.Empty);
					Assert.Equal("select 3", File.ReadAllText(first));
					Assert.Equal("select 2", File.ReadAllText(second));
				}
			});
		}

		[Fact]
		public void Editor_MySqlDelimiterSplitsTheScriptAtTheChosenDelimiter()
		{
			// Dropping the procedure first lets the script's CREATE succeed on every run. The
			// count after the UI block proves the script reached the server.
			Execute("DROP PROCEDURE IF EXISTS ed_delim");
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					// Chooses the delimiter in a new editor, runs the script and returns its Messages grid
					object Run(string delimiter, string sql)
					{
						Control editor = p.NewEditor();
						// The delimiter is typed into the InputDialog's text box and accepted by
						// setting DialogResult directly.
						p.Dialogs.Answer = f =>
						{
							if (!(f is Garrevex.Windows.UI.InputDialog)) return false;
							Get<TextBox>(f, "txtValue").Text = delimiter;
							f.DialogResult = DialogResult.OK;
							return true;
						};
						Invoke(editor, "btnDelimiter_Click", null, EventArgs.Empty);
						Assert.Equal(delimiter, (string)Prop(editor, "DelimiterForMySQL"));

						Set(editor, "SQL", sql);
						// Any confirmation that the run opens is answered with OK.
						p.Dialogs.Answer = f => ClickButton(f, "OK");
						Invoke(editor, "btnExecute_Click", null, EventArgs.Empty);
						p.WaitFor(() => Get<ToolBarButton>(editor, "btnExecute").Enabled);
						return Get<Crownwood.Magic.Controls.TabControl>(editor, "tabControl1").TabPages[0].Controls[0];
					}

					// With "//" the semicolons inside BEGIN...END stay in the procedure body. The
					// script splits into the CREATE and "select 3", and the empty text after the
					// last delimiter adds no row, so Messages has 2 rows.
					object messages = Run("//", "create procedure ed_delim(a int) begin select 1; select 2; end\n//\nselect 3\n//");
					Assert.Equal(2, Get<System.Data.DataTable>(messages, "DT").Rows.Count);

					// A delimiter made of regex characters splits where it is written
					messages = Run("$$", "select 1$$\nselect 2$$\nselect 3");
					// Each of the three parts, including the last one with no trailing delimiter,
					// runs on its own and reports "1 rows" in column 1 of its row.
					Assert.All(Enumerable.Range(0, 3), i => Assert.StartsWith("1 rows", (string)Invoke(messages, "GetGridValue", i, 1)));
				}
			});
			Assert.Equal(1, Scalar("SELECT COUNT(*) FROM information_schema.routines WHERE routine_schema = DATABASE() AND routine_name = 'ed_delim'"));
			Execute("DROP PROCEDURE ed_delim");
		}

		[Fact]
		public void Editor_ClosingTheModifiedTabAsksAndKeepsItOnNo()
		{
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					Control editor = p.NewEditor();
					Get<ICSharpCode.TextEditor.TextEditorControl>(editor, "MSQL").Document.Insert(0, "select 1");
					Crownwood.Magic.Controls.TabControl tabs = p.Main.CurrentTabControl;
					p.Dialogs.Answer = f => ClickButton(f, "No");
					// The close handler gets the tab control as sender. Answering No keeps the
					// editor in its page, and answering Yes removes the page.
					Invoke(p.Main, "newTabControl_ClosePressed", tabs, EventArgs.Empty);
					Assert.NotEmpty(p.Dialogs.Seen);
					Assert.NotNull(editor.Parent);
					p.Dialogs.Answer = f => ClickButton(f, "Yes");
					Invoke(p.Main, "newTabControl_ClosePressed", tabs, EventArgs.Empty);
					// editor.Parent is the tab page that hosts the editor, so that page must be
					// gone from the tab control.
					Assert.DoesNotContain(editor.Parent, tabs.TabPages.Cast<TabPage>());
				}
			});
		}

		[Fact]
		public void OpenTable_InTheEditorRunsSelectAndInTheBuilderShowsIt()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					TreeNode table = p.Table("ed_t");
					// The editor command runs "select * from ed_t". CreateTestObjects left two
					// rows in ed_t, and they appear in tab page 1, after Messages.
					p.Click(table, "OpenTableWithEditor");
					Control editor = p.Main.CurrentTabControl.SelectedTab.Controls[0];
					Assert.Equal("select * from ed_t", (string)Prop(editor, "SQL"));
					p.WaitFor(() => Get<ToolBarButton>(editor, "btnExecute").Enabled);
					Crownwood.Magic.Controls.TabControl results = Get<Crownwood.Magic.Controls.TabControl>(editor, "tabControl1");
					Garrevex.Windows.UI.DataGridThreading grid = (Garrevex.Windows.UI.DataGridThreading)results.TabPages[1].Controls[0];
					Assert.Equal(2, ((System.Data.DataTable)grid.Grid.DataSource).Rows.Count);

					// The plain OpenTable command opens the query builder instead, with the table
					// name in its SQL.
					p.Click(table, "OpenTable");
					Control builder = p.Main.CurrentTabControl.SelectedTab.Controls[0];
					Assert.IsType<FrmSQLBuilder>(builder);
					Assert.Contains("ed_t", ((FrmSQLBuilder)builder).tsqlDialog1.SQL);
				}
			});
		}

		[Fact]
		public void OpenFirstRows_IsRefusedForMySql()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					TreeNode table = p.Table("ed_t");
					int pages = p.Main.CurrentTabControl.TabPages.Count;
					// On this MySQL connection the command shows only a message box and opens no
					// tab, so the page count is unchanged.
					p.Click(table, "OpenTableRowsWithEditor");
					Assert.Equal(new[] { "MessageBoxForm" }, p.Dialogs.Seen);
					Assert.Equal(pages, p.Main.CurrentTabControl.TabPages.Count);
				}
			});
		}

		[Fact]
		public void CopyDDL_PutsTheCreateTableOnTheClipboard()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					p.Click(p.Table("ed_t"), "CopyDDLToClip");
					string ddl = (string)Clipboard.GetDataObject().GetData(DataFormats.Text);
					Assert.Contains("CREATE TABLE", ddl.ToUpper());
					Assert.Contains("ed_t", ddl);
				}
			});
		}

		[Fact]
		public void ModifyObject_OpensTheProcedureDdlInANewEditor()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					TreeNode procedures = Folder(p.Connected(), "FolderOfProcedure");
					procedures.Expand();
					// The DDL opens with "//" as its MySQL delimiter, so a routine body that holds
					// semicolons would run as one statement.
					p.Click(Child(procedures, "ed_p"), "RebuildDBObject_Click");
					Control editor = p.Main.CurrentTabControl.SelectedTab.Controls[0];
						Assert.Equal("FrmSQLEditor", editor.GetType().Name);
					Assert.Contains("ed_p", (string)Prop(editor, "SQL"));
					Assert.Contains("PROCEDURE", ((string)Prop(editor, "SQL")).ToUpper());
					Assert.Equal("//", (string)Prop(editor, "DelimiterForMySQL"));
				}
			});
		}

		[Fact]
		public void DropObject_AsksThenDropsTheTableAndItsNode()
		{
			CreateTestObjects();
			Execute("CREATE TABLE IF NOT EXISTS ed_drop (id INT)");
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					TreeNode table = p.Table("ed_drop");
					// Answering No leaves the node in the tree, where TreeView is non-null.
					// Answering Yes drops the table and detaches the node, so its TreeView becomes
					// null.
					p.Dialogs.Answer = f => ClickButton(f, "No");
					p.Click(table, "DropObject");
					Assert.NotNull(table.TreeView);
					p.Dialogs.Answer = f => ClickButton(f, "Yes");
					p.Click(table, "DropObject");
					Assert.Null(table.TreeView);
				}
			});
			// The information_schema count confirms that the drop reached the server.
			Assert.Equal(0, Scalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name = 'ed_drop'"));
		}

		[Fact]
		public void DropColumn_AsksThenDropsTheColumnAndItsNode()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					TreeNode columns = Folder(p.Table("ed_child"), "FolderOfColumn");
					columns.Expand();
					p.Pump();
					// Column nodes are matched by the start of their text. Among id, pid and note
					// only one node starts with "note", so Single succeeds.
					TreeNode note = columns.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("note"));
					p.Dialogs.Answer = f => ClickButton(f, "Yes");
					p.Click(note, "DropColumn");
					// The confirmation is the only dialog, so the drop raised no error box.
					Assert.Equal(new[] { "MessageBoxForm" }, p.Dialogs.Seen);
					Assert.Null(note.TreeView);
				}
			});
			Assert.Equal(0, Scalar("SELECT COUNT(*) FROM information_schema.columns WHERE table_schema = DATABASE() AND table_name = 'ed_child' AND column_name = 'note'"));
		}

		[Fact]
		public void DDLList_PreviewsAndSavesOneFileOrAFilePerObject()
		{
			CreateTestObjects();
			string one = TempFile(".sql");
			string folder = Path.Combine(Path.GetTempPath(), "ed_ddl_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					TreeNode tables = Folder(p.Connected(), "FolderOfTable");
					tables.Expand();
					p.Click(tables, "GenerateDDLList");
					Control ddl = p.Main.CurrentTabControl.SelectedTab.Controls[0];
					Assert.Equal("FrmObjectsDDL", ddl.GetType().Name);
					CheckedListBox list = Get<CheckedListBox>(ddl, "chkObjectList");
					// Item 0 is unchecked, the two test tables are checked, and the foreign-key
					// option is cleared before the scripts are made.
					list.SetItemChecked(0, false);
					list.SetItemChecked(list.Items.IndexOf("ed_t"), true);
					list.SetItemChecked(list.Items.IndexOf("ed_child"), true);
					Get<CheckBox>(ddl, "chkFK").Checked = false;

					string preview = null;
					// The preview's SQL is captured and the form closed. preview starts as null so
					// that WaitFor can tell when the answer has run.
					p.Dialogs.Answer = f =>
					{
						if (!(f is FrmPreviewDDL)) return false;
						preview = ((FrmPreviewDDL)f).SQL;
						f.Close();
						return true;
					};
					Invoke(ddl, "btnPreview_Click", null, EventArgs.Empty);
					p.WaitFor(() => preview != null);
					Assert.Contains("Begin DDL:ed_t", preview);
					Assert.Contains("Begin DDL:ed_child", preview);

					// Encoding option 1 with a single output file. Its first three bytes must
					// match the fixed preamble below.
					SetSelectedIndex(ddl, "rgpFileEncoding", 1);
					p.Dialogs.Answer = f => FileDialog(f, one);
					Invoke(ddl, "btnOK_Click", null, EventArgs.Empty);
					// The test takes btnOK becoming visible again as the end of the generation.
					p.WaitFor(() => File.Exists(one) && Get<Button>(ddl, "btnOK").Visible);
					byte[] bytes = File.ReadAllBytes(one);
					Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
					Assert.Contains("Begin DDL:ed_child", File.ReadAllText(one));

					// Option 1 of rdgFile writes one file per object, named after the object, into
					// the chosen folder. Encoding 0 makes each file start with the system default
					// encoding's preamble.
					SetSelectedIndex(ddl, "rdgFile", 1);
					SetSelectedIndex(ddl, "rgpFileEncoding", 0);
					p.Dialogs.Answer = f => FolderDialog(f, folder);
					Invoke(ddl, "btnOK_Click", null, EventArgs.Empty);
					p.WaitFor(() => File.Exists(Path.Combine(folder, "ed_child.sql")));
					Assert.Contains("Begin DDL:ed_t", File.ReadAllText(Path.Combine(folder, "ed_t.sql")));
					// ed_t.sql holds only its own object's script.
					Assert.DoesNotContain("ed_child", File.ReadAllText(Path.Combine(folder, "ed_t.sql")));
					byte[] local = System.Text.Encoding.Default.GetPreamble();
					Assert.Equal(local, File.ReadAllBytes(Path.Combine(folder, "ed_t.sql")).Take(local.Length));
				}
			});
		}

		[Fact]
		public void DictionaryDoc_WritesTablesAndProceduresToXlsAndHtm()
		{
			CreateTestObjects();
			// One spreadsheet path and three HTML paths, all in the temp folder.
			string xls = TempFile(".xls"), htm = TempFile(".htm"), procHtm = TempFile(".htm"), funcHtm = TempFile(".htm");
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					TreeNode conn = p.Connected();
					TreeNode tables = Folder(conn, "FolderOfTable");
					tables.Expand();
					p.Dialogs.Answer = f => FileDialog(f, xls);
					p.Click(tables, "CreateDictionaryDoc");
					// The second file type the dialog offers, and a name typed without an extension
					p.Dialogs.Answer = f => { All(f).OfType<ComboBox>().Single(c => c.Text.StartsWith("Excel files")).SelectedIndex = 1; return FileDialog(f, Path.ChangeExtension(htm, null)); };
					p.Click(tables, "CreateDictionaryDoc");
					TreeNode procedures = Folder(conn, "FolderOfProcedure");
					procedures.Expand();
					p.Dialogs.Answer = f => FileDialog(f, procHtm);
					p.Click(procedures, "CreateDictionaryDocForNamedBlock");
					p.Dialogs.Answer = f => FileDialog(f, funcHtm);
					p.Click(Folder(conn, "FolderOfSelfFunction"), "CreateDictionaryDocForNamedBlock");
				}
			});
			// The spreadsheet's first four bytes are compared with a fixed signature, and its raw
			// bytes are searched as text for the child table's name.
			Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(xls).Take(4));
			Assert.Contains("ed_child", System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(xls)));
			// The name typed without an extension still produced the htm file, with the table and
			// its column in it.
			Assert.Contains("ed_child", File.ReadAllText(htm));
			Assert.Contains("note", File.ReadAllText(htm));
			Assert.Contains("ed_p", File.ReadAllText(procHtm));
			// The function report is split at each title cell. The piece for ed_f_none, which
			// takes no parameters, must still list ReturnValue.
			string none = File.ReadAllText(funcHtm).Split(new[] { "<td class=\"Title\">" }, StringSplitOptions.None).Single(s => s.StartsWith("ed_f_none<"));
			Assert.Contains("ReturnValue", none);
		}

		[Fact]
		public void Templates_CreateProcedureAndTableParts_OpenTheirSqlInAnEditor()
		{
			CreateTestObjects();
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					TreeNode conn = p.Connected();
					TreeNode child = p.Table("ed_child");
					// Every template wizard is accepted as it stands by setting its DialogResult
					// to OK.
					p.Dialogs.Answer = f =>
					{
						if (f.GetType().Name != "FrmTemplateWizard") return false;
						f.DialogResult = DialogResult.OK;
						return true;
					};
					TreeNode columns = Folder(child, "FolderOfColumn");
					columns.Expand();
					p.Pump();
					// Each job names a tree node, the menu command to click, and the text that the
					// upper-cased SQL must contain. The two column jobs expect the table name.
					foreach (Tuple<TreeNode, string, string> job in new[] {
						Tuple.Create(Folder(conn, "FolderOfProcedure"), "CreateObjectByTemplate", "PROCEDURE"),
						Tuple.Create(Folder(conn, "FolderOfSelfFunction"), "CreateObjectByTemplate", "FUNCTION"),
						Tuple.Create(columns, "AddColumn", "ED_CHILD"),
						Tuple.Create(columns, "DropPrimaryKey", "ED_CHILD") })
					{
						// Counting the dialogs before the click lets Skip(seen).Single() prove
						// that the command opened exactly one dialog.
						int seen = p.Dialogs.Seen.Count;
						string label = p.Click(job.Item1, job.Item2).Text;
						// The label of the clicked command must not contain "Table".
						Assert.False(label.Contains("Table"), job.Item2 + " is labelled " + label);
						Assert.Equal("FrmTemplateWizard", p.Dialogs.Seen.Skip(seen).Single());
						Control editor = p.Main.CurrentTabControl.SelectedTab.Controls[0];
						Assert.Equal("FrmSQLEditor", editor.GetType().Name);
						string sql = (string)Prop(editor, "SQL");
						Assert.True(sql.ToUpper().Contains(job.Item3), job.Item2 + " gave: " + sql);
					}
				}
			});
		}

		[Fact]
		public void DroppedCsvFile_IsAddedAsAnOdbcConnectionAndSaved()
		{
			string csv = TempFile(".csv");
			// A two-line CSV file to drop on the connection tree.
			File.WriteAllText(csv, "id,name\n1,a\n");
			OnUI(() =>
			{
				using (Program p = new Program())
				{
					int count = p.Root.Nodes.Count;
					DataObject data = new DataObject(DataFormats.FileDrop, new[] { csv });
					// The drop handler is invoked with a file-drop DataObject, as a real drop
					// would deliver it, and must add one root node.
					Invoke(p.Explorer, "tvConnection_DragDrop", p.Tree, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
					Assert.Equal(count + 1, p.Root.Nodes.Count);
					Assert.Equal(9, p.Root.Nodes[count].ImageIndex);
				}
				using (Program q = new Program(false))
				{
					// The last root node of a second Program instance is the dropped file's
					// connection. Its Tag's ExtendData field holds the ConnectionInfo.
					TreeNode node = q.Root.Nodes[q.Root.Nodes.Count - 1];
					string cs = ((Garrevex.Tool.DBExpert.ConnectionInfo)node.Tag.GetType().GetField("ExtendData").GetValue(node.Tag)).ConnectionString;
					Assert.Contains("Driver={Microsoft Text Driver (*.txt; *.csv)}", cs);
					// The connection string names the text driver and the CSV file's folder.
					Assert.Contains(Path.GetDirectoryName(csv), cs);
				}
			});
		}

		#region The program, as the tests drive it

		/// <summary>
		/// Reads a property by reflection with the Members binding flags.
		/// </summary>
		private static object Prop(object o, string property)
		{
			return o.GetType().GetProperty(property, Members).GetValue(o);
		}

		/// <summary>
		/// Sets SelectedIndex on the control held in the named field. The property is looked up on
		/// that control's runtime type.
		/// </summary>
		private static void SetSelectedIndex(object o, string field, int index)
		{
			object group = o.GetType().GetField(field, Members).GetValue(o);
			group.GetType().GetProperty("SelectedIndex").SetValue(group, index);
		}

		/// <summary>
		/// Builds a path in the temp folder with an "ed_" prefix and a new GUID, so no two calls
		/// share a name. The file itself is not created.
		/// </summary>
		private static string TempFile(string extension)
		{
			return Path.Combine(Path.GetTempPath(), "ed_" + Guid.NewGuid().ToString("N") + extension);
		}

		/// <summary>Answers an open or save file dialog with the given path.</summary>
		private static bool FileDialog(Form f, string path)
		{
			// The file-name box is the first ComboBox with the DropDown style. A form without one
			// is not answered, and the method returns false.
			ComboBox name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
			if (name == null) return false;
			name.Text = path;
			((Button)f.AcceptButton).PerformClick();
			return true;
		}

		/// <summary>Answers a folder browser with the given folder.</summary>
		private static bool FolderDialog(Form f, string folder)
		{
			// The FolderBrowserDialog is reached through the form's private "owner" field. A form
			// that lacks the field, or holds something else in it, gets false.
			FieldInfo owner = f.GetType().GetField("owner", Members);
			FolderBrowserDialog dialog = owner == null ? null : owner.GetValue(f) as FolderBrowserDialog;
			if (dialog == null) return false;
			dialog.SelectedPath = folder;
			Invoke(dialog, "OnClickOKButton", null, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Runs the query on a fresh connection and returns the first column of the first row as a
		/// long. The finally block closes the connection even when the query throws.
		/// </summary>
		private static long Scalar(string sql)
		{
			DBConnection conn = Open();
			try
			{
				System.Data.DataSet ds = new System.Data.DataSet();
				int rows;
				conn.CEO.GetAdapter(sql, ref ds, out rows);
				return Convert.ToInt64(ds.Tables[0].Rows[0][0]);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Rebuilds the shared objects so each test starts from the same state. ed_t holds rows 1
		/// and 2, ed_child refers to it with an index and a trigger, and the procedure ed_p and the
		/// function ed_f_none are recreated. The trigger and ed_child are dropped before ed_t is
		/// emptied, because ed_child's foreign key refers to ed_t.
		/// </summary>
		private static void CreateTestObjects()
		{
			Execute("DROP TRIGGER IF EXISTS ed_trg",
				"DROP TABLE IF EXISTS ed_child",
				"CREATE TABLE IF NOT EXISTS ed_t (id INT PRIMARY KEY, name VARCHAR(20))",
				"DELETE FROM ed_t",
				"INSERT INTO ed_t VALUES (1, 'a'), (2, 'b')",
				"CREATE TABLE ed_child (id INT PRIMARY KEY, pid INT, note VARCHAR(10), CONSTRAINT fk_ed_child FOREIGN KEY (pid) REFERENCES ed_t (id))",
				"CREATE INDEX ix_ed_child ON ed_child (note)",
				"CREATE TRIGGER ed_trg BEFORE INSERT ON ed_child FOR EACH ROW SET NEW.note = 'x'",
				"DROP PROCEDURE IF EXISTS ed_p",
				"CREATE PROCEDURE ed_p(IN a INT) SELECT a",
				"DROP FUNCTION IF EXISTS ed_f_none",
				"CREATE FUNCTION ed_f_none() RETURNS INT DETERMINISTIC RETURN 1");
		}

		#endregion
	}
}
