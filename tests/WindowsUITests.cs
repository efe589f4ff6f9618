/*
 * Exercises the program's WinForms controls on a real form against the MySQL test database named
 * in TestDb. Data tests first rebuild ui_city through Sql. Queries go through RunQuery, which
 * docks a DataGridThreading on the form and pumps the message loop in WaitFor until
 * AfterRefreshResult fires. Dialog tests arm a timer with OnDialog before making the blocking
 * call, so the timer's tick, running in the dialog's own message loop, can fill in the dialog and
 * close it. xUnit builds a new instance for each test, so every test gets a fresh form, which
 * Dispose frees.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Garrevex.Common;
using Garrevex.Data;
using Garrevex.DbAccess;
using Garrevex.Windows.UI;
using Xunit;

namespace Garrevex.Tests
{
	/// <summary>The controls of 007 as the program's screens use them (run under xvfb-run).</summary>
	[Collection("WinForms")]
	public class WindowsUITests : IDisposable
	{
		/// <summary>
		/// Each test adds its controls to this form and shows it, so the controls have window
		/// handles and run as they would on a real screen.
		/// </summary>
		private readonly System.Windows.Forms.Form form = new System.Windows.Forms.Form();

		public void Dispose()
		{
			form.Dispose();
		}

		/// <summary>
		/// Opens and disposes a new connection for each statement, so statements share no session
		/// state.
		/// </summary>
		private static void Sql(string sql)
		{
			using (IDbAccess db = DbAccessFactory.CreateInstance(TestDb.MySql, DbCatalog.MySQL))
			{
				db.Open();
				db.ExecuteNonQuery(sql);
			}
		}

		/// <summary>
		/// Dropping and recreating the table gives every test the same three rows. Row 2 checks
		/// quote escaping: the doubled quote is stored as one. Row 3 checks a null name.
		/// </summary>
		private static void ResetCities()
		{
			Sql("drop table if exists ui_city");
			Sql("create table ui_city (id int not null primary key, name varchar(30)) engine=InnoDB");
			Sql("insert into ui_city values (1, 'Oslo'), (2, 'O''Hare'), (3, null)");
		}

		/// <summary>
		/// Polls for up to 30 seconds and pumps the message loop between checks, because the test
		/// thread is the form's thread and nothing else handles its messages while it waits.
		/// </summary>
		private static void WaitFor(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			// Checks done once more, so a completion that lands right at the deadline still
			// passes.
			Assert.True(done(), "timed out");
		}

		/// <summary>Runs the statement as 002's SQL editor does and waits for the result.</summary>
		private DataGridThreading RunQuery(string sql, bool nonQuery)
		{
			// A new grid is made on every call, so a second call in one test adds a second grid to
			// the same form.
			DataGridThreading grid = new DataGridThreading();
			grid.Dock = DockStyle.Fill;
			form.Controls.Add(grid);
			form.Show();
			bool done = false;
			Exception error = null;
			// The callback is set before Query so the completion cannot be missed; it receives a
			// null exception on success.
			grid.AfterRefreshResult = delegate (object sender, Exception e) { done = true; error = e; };
			grid.Connection = new DBConnection(DbCatalog.MySQL, TestDb.MySql);
			grid.SQL = sql;
			grid.NonQuery = nonQuery;
			grid.Query();
			WaitFor(() => done);
			Assert.Null(error);
			return grid;
		}

		/// <summary>
		/// Searches nested children too and clicks the first match; an empty match array makes the
		/// index throw.
		/// </summary>
		private static void Click(System.Windows.Forms.Control parent, string name)
		{
			((Button)parent.Controls.Find(name, true)[0]).PerformClick();
		}

		[Fact]
		public void QueryShowsRows()
		{
			ResetCities();
			DataGridThreading grid = RunQuery("select id, name from ui_city order by id", false);
			Assert.True(grid.HasRecordSet);
			DataTable table = (DataTable)grid.Grid.DataSource;
			Assert.Equal(3, table.Rows.Count);
			// Index 1 is id 2 because of "order by id".
			Assert.Equal("O'Hare", table.Rows[1]["name"]);
			Assert.StartsWith("3 rows", grid.Message);
		}

		[Fact]
		public void AbortGivesTheToolButtonsBack()
		{
			DataGridThreading grid = new DataGridThreading();
			form.Controls.Add(grid);
			form.Show();
			grid.Connection = new DBConnection(DbCatalog.MySQL, TestDb.MySql);
			// sleep(3) keeps the query running, so Refresh is still disabled after a single
			// DoEvents.
			grid.SQL = "select sleep(3)";
			grid.Query();
			Application.DoEvents();
			Assert.False(grid.Controls.Find("btnRefresh", true)[0].Enabled);
			// After Abort the test expects Refresh, Save and Export to be enabled again.
			ProgramHarness.Get<Button>(grid, "btnAbort").PerformClick();
			foreach (string name in new[] { "btnRefresh", "btnSave", "btnExport" })
				Assert.True(grid.Controls.Find(name, true)[0].Enabled, name);
		}

		[Fact]
		public void NonQueryReportsRowsAffected()
		{
			ResetCities();
			// "id < 3" matches ids 1 and 2, hence "2 rows affected.".
			DataGridThreading grid = RunQuery("update ui_city set name = 'X' where id < 3", true);
			Assert.False(grid.HasRecordSet);
			Assert.Equal("2 rows affected.", grid.Message);
		}

		[Fact]
		public void SeveralResultSetsArePaged()
		{
			ResetCities();
			// Two statements in one batch give two result sets; btnNextResult and btnPrevResult
			// move between them, and the second holds the name of id 1, "Oslo".
			DataGridThreading grid = RunQuery("select id from ui_city; select name from ui_city where id = 1", false);
			Assert.Equal("id", ((DataTable)grid.Grid.DataSource).Columns[0].ColumnName);
			Click(grid, "btnNextResult");
			DataTable second = (DataTable)grid.Grid.DataSource;
			Assert.Equal("name", second.Columns[0].ColumnName);
			Assert.Equal("Oslo", second.Rows[0][0]);
			Click(grid, "btnPrevResult");
			Assert.Equal("id", ((DataTable)grid.Grid.DataSource).Columns[0].ColumnName);
		}

		[Fact]
		public void EditsAreSavedBack()
		{
			ResetCities();
			DataGridThreading grid = RunQuery("select id, name from ui_city order by id", false);
			((DataTable)grid.Grid.DataSource).Rows[0]["name"] = "Bergen";
			Click(grid, "btnSave");
			using (IDbAccess db = DbAccessFactory.CreateInstance(TestDb.MySql, DbCatalog.MySQL))
			{
				db.Open();
				Assert.Equal("Bergen", db.Fill("select name from ui_city where id = 1").Rows[0][0]);
			}
		}

		[Fact]
		public void ResultExportsToInsertScript()
		{
			ResetCities();
			DataGridThreading grid = RunQuery("select id, name from ui_city order by id", false);
			string file = Path.Combine(Path.GetTempPath(), "ui_city.sql");
			grid.Grid.SaveAsSQL(file, TDSN_TYPE.DSN_MYSQL);
			string[] lines = File.ReadAllLines(file);
			// lines[1] is the row with id 2; its quote is written doubled as a SQL literal.
			Assert.Equal("INSERT INTO ui_city (id, name) VALUES (2, 'O''Hare');", lines[1]);

			// The script loads the same rows back into the emptied table.
			Sql("delete from ui_city");
			// Each line runs as its own statement, so this passes only if the script puts one
			// complete statement on each line. Row 3 reloading as DBNull shows that the null was
			// exported as NULL.
			foreach (string line in lines)
				Sql(line);
			DataTable reloaded = (DataTable)RunQuery("select id, name from ui_city order by id", false).Grid.DataSource;
			Assert.Equal(3, reloaded.Rows.Count);
			Assert.Equal("O'Hare", reloaded.Rows[1]["name"]);
			Assert.Equal(DBNull.Value, reloaded.Rows[2]["name"]);
			File.Delete(file);
		}

		[Fact]
		public void TreeViewExLoadsChildrenOnFirstExpandOnly()
		{
			TreeViewEx tree = new TreeViewEx();
			form.Controls.Add(tree);
			form.Show();
			int loads = 0;
			// Counts AfterExpand calls and adds a child each time.
			tree.AfterExpand += delegate (object sender, TreeViewEventArgs e)
			{
				loads++;
				e.Node.Nodes.Add("child");
			};
			TreeNode node = tree.AddaLoadingNode(tree.Nodes, "tables");
			Assert.True(tree.IsLoadingNode(node));
			node.Expand();
			node.Collapse();
			node.Expand();
			// Expand, collapse, expand leaves loads at 1, so the handler is expected to run on the
			// first expand only. The placeholder is gone afterwards, leaving "child" at index 0.
			Assert.Equal(1, loads);
			Assert.Equal("child", node.Nodes[0].Text);
			Assert.False(tree.IsLoadingNode(node));
		}

		[Fact]
		public void RadioGroupSelectionAndEvents()
		{
			RadioGroup group = new RadioGroup();
			form.Controls.Add(group);
			form.Show();
			group.Items.AddRange(new string[] { "Tab", "Comma", "Space" });
			// Records each change as "old>new".
			ArrayList changes = new ArrayList();
			int clicked = -1;
			group.ItemCheckedChanged += delegate (RadioGroup sender, int oldIndex, int newIndex) { changes.Add(oldIndex + ">" + newIndex); };
			group.ItemClick += delegate (RadioGroup sender, int index) { clicked = index; };

			// Setting SelectedIndex in code raises ItemCheckedChanged with -1 as the old index,
			// since nothing was selected before.
			group.SelectedIndex = 1;
			Assert.Equal("Comma", group.SelectedItem);
			Assert.True(((RadioButton)group.Controls[1]).Checked);
			Assert.Equal(new object[] { "-1>1" }, changes.ToArray());

			changes.Clear();
			((RadioButton)group.Controls[2]).PerformClick();
			Assert.Equal(2, clicked);
			Assert.Equal(2, group.SelectedIndex);
			Assert.False(((RadioButton)group.Controls[1]).Checked);
			Assert.Equal(new object[] { "1>2" }, changes.ToArray());
		}

		/// <summary>A grid with its columns built in Bind, as the program's grids are.</summary>
		private class NameGrid : StringGrid
		{
			/// <summary>
			/// Adds two columns to DT and gives each a column style whose MappingName is the column
			/// name. The grid matches styles to columns by that name before dgts is added to
			/// TableStyles.
			/// </summary>
			public override void Bind()
			{
				DT.Columns.Add("ID", typeof(int));
				DT.Columns.Add("Name", typeof(string));
				foreach (DataColumn column in DT.Columns)
				{
					DataGridColumnStyle style = new DataGridTextBoxColumnExt();
					style.MappingName = column.ColumnName;
					dgts.GridColumnStyles.Add(style);
				}
				this.TableStyles.Add(dgts);
			}

			/// <summary>
			/// Joins one column's cell values with spaces and trims the trailing space, for example
			/// "a new b".
			/// </summary>
			public string Column(int col)
			{
				string values = "";
				for (int i = 0; i < RowCount; i++)
					values += GetGridValue(i, col) + " ";
				return values.Trim();
			}
		}

		[Fact]
		public void StringGridRowOperations()
		{
			NameGrid grid = new NameGrid();
			form.Controls.Add(grid);
			form.Show();
			// Bind must run before Add, since the columns exist only after Bind.
			grid.Bind();
			grid.Add(2);
			grid.SetGridValue(0, 1, "a");
			grid.SetGridValue(1, 1, "b");
			grid.InsertAt(1);
			grid.SetGridValue(1, 1, "new");
			Assert.Equal("a new b", grid.Column(1));
			// After InsertAt, IDs read 1 2 3 by position.
			Assert.Equal("1 2 3", grid.Column(0));

			grid.Select(0);
			// With row 0 ("a") selected, MoveRow(true) moves it down: a,new,b becomes new,a,b.
			grid.MoveRow(true);
			Assert.Equal("new", grid.GetGridValue(0, 1));
			Assert.Equal("a", grid.GetGridValue(1, 1));

			// RemoveAt(0) drops "new", and Remove drops one more row, leaving only "a".
			grid.RemoveAt(0);
			grid.Remove();
			Assert.Equal(1, grid.RowCount);
			Assert.Equal("a", grid.GetGridValue(0, 1));
		}

		[Fact]
		public void StringGridCopiesAndPastesRows()
		{
			NameGrid grid = new NameGrid();
			form.Controls.Add(grid);
			form.Show();
			grid.Bind();
			grid.Add(3);
			grid.SetGridValue(0, 1, "a");
			grid.SetGridValue(1, 1, "b");
			grid.SetGridValue(2, 1, "c");
			grid.Select(2);
			grid.Copy();
			grid.UnSelect(2);
			grid.CurrentRowIndex = 0;
			// Row 2 ("c") is copied with the current row at 0, and the paste puts it in front:
			// a,b,c becomes c,a,b,c.
			grid.Paste();
			Assert.Equal("c a b c", grid.Column(1));
		}

		/// <summary>Runs the action on the first open form of type T once it is shown.</summary>
		private static System.Windows.Forms.Timer OnDialog<T>(Action<T> action) where T : System.Windows.Forms.Form
		{
			// A WinForms timer ticks on this thread through the message loop, so it also fires
			// inside a dialog's modal loop. The first match stops the timer, so the action runs
			// once.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (System.Windows.Forms.Form open in Application.OpenForms)
				{
					// The Visible check waits until the dialog is actually on screen.
					if (open is T && open.Visible)
					{
						timer.Stop();
						action((T)open);
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		[Fact]
		public void InputDialogReturnsWhatIsEntered()
		{
			OnDialog<InputDialog>(dialog =>
			{
				Assert.Equal("Rename", dialog.Text);
				// Controls[1] is taken to be the text box.
				TextBox box = (TextBox)dialog.Controls[1];
				Assert.Equal("old", box.Text);
				box.Text = "new";
				((Button)dialog.AcceptButton).PerformClick();
			});
			string name = "old";
			// The ref argument carries "old" in and the entered text out; a true result means the
			// dialog was accepted.
			Assert.True(new InputDialog().Prompt("Rename", "New name:", ref name));
			Assert.Equal("new", name);

			OnDialog<InputDialog>(dialog => ((Button)dialog.CancelButton).PerformClick());
			uint rows = 100;
			// On Cancel the result is false and the uint keeps its value of 100.
			Assert.False(new InputDialog().Prompt("Rows", "How many rows?", ref rows));
			Assert.Equal(100u, rows);
		}

		[Fact]
		public void ExceptionDialogShowsMessageAndDetail()
		{
			string seen = null;
			// Joins the title and each control's text with "|"; StartsWith lets later controls add
			// more text.
			OnDialog<ExceptionDialog>(dialog =>
			{
				seen = dialog.Text;
				foreach (System.Windows.Forms.Control control in dialog.Controls)
					seen += "|" + control.Text;
				dialog.Close();
			});
			ExceptionDialog.Show("Saving failed.", "Error", new InvalidOperationException("disk full"));
			Assert.StartsWith("Error|Saving failed.|System.InvalidOperationException: disk full", seen);
		}
	}
}
