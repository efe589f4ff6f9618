/*
 * Tests single tool windows built apart from the main program. Most windows are created by New,
 * which looks a form up by type name, and are given by name with Set the values that the tree
 * handlers would set. Host places each window in a tab page of a plain Form and pumps messages
 * until an awaited state is reached. Its Dialogs answers the modal dialogs. Parameter values are
 * typed into ParameterListGrid cells as a user would, and database routines and tables are made
 * with Execute beforehand.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Garrevex.Data;
using Garrevex.Tool.DBExpert.Form;
using Xunit;
using static Garrevex.Tests.ProgramHarness;

namespace Garrevex.Tests
{
	/// <summary>
	/// The procedure runner, package editor, debugger and create-table windows, each created and
	/// filled the way the connection tree's handlers do and hosted in a tab page. Needs a display
	/// (xvfb-run) and MariaDB (DBEXPERT_MYSQL_CS); the debugger's Oracle session is not reached.
	/// </summary>
	[Collection("WinForms")]
	public class DBExpertToolsTests
	{
		[Fact]
		public void ExecuteProcedure_RunsAProcedureWithOutParametersAndAFunction()
		{
			Execute("DROP PROCEDURE IF EXISTS tl_proc", "CREATE PROCEDURE tl_proc(IN a INT, OUT b INT, INOUT c INT) SET b = a * 2, c = c + a",
				"DROP FUNCTION IF EXISTS tl_func", "CREATE FUNCTION tl_func(x INT) RETURNS INT DETERMINISTIC RETURN x + 100");
			OnUI(() =>
			{
				// With input 5 and in-out 1, b = 5 * 2 = 10 and c = 1 + 5 = 6. The generated
				// script sets @c, calls with session variables, then selects them.
				Assert.Equal("10,6", RunExecutor("tl_proc", EnumObjectType.Procedure, "set @c=1;\ncall tl_proc(5,@b,@c);\nselect @b,@c"));
				// The function gives 5 + 100 = 105 through a plain select.
				Assert.Equal("105", RunExecutor("tl_func", EnumObjectType.SelfFunction, "select tl_func(5);"));
			});
		}

		[Fact]
		public void PackageEditor_MemberListFollowsTheCaretAndMovesIt()
		{
			// Oracle package text that is only parsed in this test, never sent to a server.
			const string spec = "create or replace package tl_pkg as\n  procedure a(x number);\n  function b return number;\nend tl_pkg;";
			const string body = "create or replace package body tl_pkg as\n  procedure a(x number) is\n  begin\n    null;\n  end;\n  function b return number is\n  begin\n    return 1;\n  end;\nend tl_pkg;";
			OnUI(() =>
			{
				using (Host host = new Host())
				{
					Control editor = New("FrmSQLEditorForPackage");
					Set(editor, "MainTitle", "Modify package body--TL_PKG--test");
					Set(editor, "Package", spec);
					Set(editor, "PackageBody", body);
					host.Show(editor);
					ComboBox members = Get<ComboBox>(editor, "cmbMember");
					Func<string> names = () => string.Join(",", members.Items.Cast<object>());
					// The member list is filled from the spec shown first, with the names a and b.
					host.PumpUntil(() => names() == "a,b");

					// Catalogue 1 shows the body, and the member list is rebuilt from the body's
					// blocks, whose Start is a character offset in that text.
					Get<ComboBox>(editor, "cmbCatalog").SelectedIndex = 1;
					ICSharpCode.TextEditor.TextEditorControl text = Get<ICSharpCode.TextEditor.TextEditorControl>(editor, "MSQL");
					Assert.Equal(body, text.Text);
					host.PumpUntil(() => members.Items.Count == 2 && ((Garrevex.Data.Parser.SQLParser.OracleBlock)members.Items[1]).Start == body.IndexOf("function"));

					members.SelectedIndex = 1;
					Assert.Equal(5, text.ActiveTextAreaControl.TextArea.Caret.Line);
					text.ActiveTextAreaControl.TextArea.Caret.Line = 3;
					Assert.Equal(0, members.SelectedIndex);
				}
			});
		}

		[Fact]
		public void Debugger_AsksForParameterValuesAndOffersToDeleteOnlyAListedBreakpoint()
		{
			Execute("DROP PROCEDURE IF EXISTS tl_proc", "CREATE PROCEDURE tl_proc(IN a INT, OUT b INT) SET b = a * 2");
			OnUI(() =>
			{
				using (Host host = new Host())
				{
					Control debug = New("FrmDebug");
					Set(debug, "ObjectType", EnumObjectType.Procedure);
					Set(debug, "ObjectName", "tl_proc");
					Set(debug, "Connection", Open());
					Set(debug, "MainTitle", "test");
					// The parameter dialog opened by Show gets 5 in row 0 for input a, then Run is
					// clicked.
					host.Dialogs.Answer = f =>
					{
						if (!(f is FrmDebugParameter)) return false;
						EnterValue(Get<ParameterListGrid>(f, "parameterList"), 0, "5");
						Get<Button>(f, "mRun").PerformClick();
						return true;
					};
					host.Show(debug);
					Garrevex.Windows.UI.SQLEditor.TextEditorSQL source = Get<Garrevex.Windows.UI.SQLEditor.TextEditorSQL>(debug, "MSQL");
					host.PumpUntil(() => host.Dialogs.Seen.Contains("FrmDebugParameter"));
					// The generated block assigns the entered value to vara and calls tl_proc with
					// named notation.
					Assert.Contains("\tvara := 5;", source.Text);
					Assert.Contains("\ttl_proc(a=>vara,", source.Text);

					// A breakpoint on line 2 of the anonymous block, listed as SetBreakPoint_Click lists it.
					debug.GetType().GetField("IsDebuging", Members).SetValue(debug, true);
					BreakPointListGrid breakpoints = Get<BreakPointListGrid>(debug, "breakpointGrid");
					breakpoints.RowCount = 1;
					// These values fill grid columns 1 to 6 of the single row. The 2 in column 3
					// is the breakpoint's line.
					object[] row = { "", "", 2, "", 7, Garrevex.Tool.DBExpert.DBMS_DEBUG.NameSpace.None };
					for (int i = 0; i < row.Length; i++)
						breakpoints.SetGridValue(0, i + 1, row[i]);
					Garrevex.Common.Resource.MyResourceManager res = Get<Garrevex.Common.Resource.MyResourceManager>(debug, "res");
					source.ActiveTextAreaControl.TextArea.Caret.Line = 1;
					Assert.Equal(res.GetString("sqlEditor_BeforePopupMenu.M2"), LastPopupItem(source));
					source.ActiveTextAreaControl.TextArea.Caret.Line = 2;
					Assert.Equal(res.GetString("sqlEditor_BeforePopupMenu.M1"), LastPopupItem(source));
				}
			});
		}

		[Fact]
		public void CreateTable_CreatesTheTableFromTheColumnGrid()
		{
			Execute("DROP TABLE IF EXISTS tl_created");
			OnUI(() =>
			{
				using (Host host = new Host())
				{
					// Prefix is the test schema's name with its dot, put before the table name.
					Garrevex.Tool.DBExpert.CreateTable.FrmCreateTable create = new Garrevex.Tool.DBExpert.CreateTable.FrmCreateTable(1);
					create.Prefix = "dbexpert_test.";
					create.Connection = Open();
					create.MainTitle = "test";
					host.Show(create);
					Get<TextBox>(create, "txtName").Text = "tl_created";
					DataGrid grid = Get<DataGrid>(create, "dgColumns");
					grid.Focus();
					// Each entry is typed into the visible cell editor, and Tab moves to the next
					// cell. null only presses Tab and leaves the third cell empty, so the rows
					// become "id INT PRIMARY KEY" and "name VARCHAR(20)".
					foreach (string text in new[] { "id", "INT PRIMARY KEY", null, "name", "VARCHAR(20)", null })
					{
						if (text != null)
							grid.Controls.OfType<TextBox>().Single(t => t.Visible).Text = text;
						Invoke(grid, "ProcessDialogKey", Keys.Tab);
					}
					Get<Button>(create, "btnCreate").PerformClick();
					// The only dialog is the single message box shown after the create.
					Assert.Equal(new[] { "MessageBoxForm" }, host.Dialogs.Seen);
				}
			});
			DBConnection conn = Open();
			try
			{
				DataTable table = conn.CEO.GetDataTable("SHOW COLUMNS FROM tl_created");
				// id is reported not null, and name is nullable because nothing was typed in its
				// third cell.
				Assert.Equal("id:NO,name:YES", string.Join(",", table.Rows.Cast<DataRow>().Select(r => r["Field"] + ":" + r["Null"])));
				conn.CEO.Execute("DROP TABLE tl_created");
			}
			finally
			{
				conn.Close();
			}
		}

		[Fact]
		public void ExplainPlan_TakesTheClickThatLeavesItsEmptyPlanGrid()
		{
			OnUI(() =>
			{
				using (Host host = new Host())
				{
					Control explain = New("FrmExplainPlan");
					host.Show(explain);
					// The empty plan grid takes focus first, and then the SQL box must be able to
					// take focus from it.
					Get<DataGrid>(explain, "dgPlan").Focus();
					TextBox sql = Get<TextBox>(explain, "txtSQL");
					sql.Focus();
					Assert.True(sql.Focused);
				}
			});
		}

		#region The windows, as the tests drive them

		/// <summary>Runs the routine in a new executor window (inputs 5, in-outs 1); returns its result row.</summary>
		private static string RunExecutor(string name, EnumObjectType type, string sql)
		{
			using (Host host = new Host())
			{
				Control executor = New("FrmExecuteProcedure");
				Set(executor, "ObjectType", type);
				Set(executor, "ObjectName", name);
				Set(executor, "Connection", Open());
				Set(executor, "MainTitle", "test");
				host.Show(executor);
				// A colour change runs nothing
				executor.BackColor = System.Drawing.SystemColors.Window;
				Assert.Equal("", Get<Control>(executor, "txtSQL").Text);
				ParameterListGrid parameters = Get<ParameterListGrid>(executor, "parameterList");
				// Inputs get 5 and in-out parameters get 1. Other rows are left untouched.
				for (int i = 0; i < parameters.RowCount; i++)
				{
					string direction = parameters.GetGridValue(i, ParameterListGrid.DirectionIndex).ToString();
					if (direction == "Input" || direction == "InputOutput")
						EnterValue(parameters, i, direction == "Input" ? "5" : "1");
				}
				Get<Button>(executor, "btnExecute").PerformClick();
				// After the run one message box appears, and the SQL box shows the script that was
				// executed.
				Assert.Equal(new[] { "MessageBoxForm" }, host.Dialogs.Seen);
				Assert.Equal(sql, Get<Control>(executor, "txtSQL").Text);
				DataTable result = (DataTable)Get<DataGrid>(executor, "OutDataGrid").DataSource;
				// The first result row's values joined by commas, for example "10,6".
				return string.Join(",", result.Rows[0].ItemArray);
			}
		}

		/// <summary>Clicks the row's Value cell, types the text and presses Tab, as a user enters a value.</summary>
		private static void EnterValue(ParameterListGrid grid, int row, string text)
		{
			// Making the Value cell current gives its column TextBox the edit, and Tab then
			// commits the text.
			grid.CurrentCell = new DataGridCell(row, ParameterListGrid.ValueIndex);
			((DataGridTextBoxColumn)grid.TableStyles[0].GridColumnStyles[ParameterListGrid.ValueIndex]).TextBox.Text = text;
			Invoke(grid, "ProcessDialogKey", Keys.Tab);
		}

		private static Control New(string form)
		{
			// Finds the form by its full name in ConnectionExplorer's assembly and calls the
			// constructor that takes one int, passing 1.
			return (Control)Activator.CreateInstance(typeof(ConnectionExplorer).Assembly.GetType("Garrevex.Tool.DBExpert.Form." + form), 1);
		}

		/// <summary>Raises the editor's BeforePopupMenu as a right click does; returns the last item's text.</summary>
		private static string LastPopupItem(Garrevex.Windows.UI.SQLEditor.TextEditorSQL editor)
		{
			Crownwood.Magic.Menus.PopupMenu menu = new Crownwood.Magic.Menus.PopupMenu();
			Get<Delegate>(editor, "BeforePopupMenu").DynamicInvoke(editor, menu);
			return menu.MenuCommands[menu.MenuCommands.Count - 1].Text;
		}

		/// <summary>
		/// A main form holding one tab page, as the program hosts its child windows, and the Dialogs
		/// answering the modal dialogs they open.
		/// </summary>
		private sealed class Host : IDisposable
		{
			public readonly Form Main = new Form();
			public readonly Dialogs Dialogs = new Dialogs();

			/// <summary>
			/// The form is shown before the child is added, so the child is created inside a
			/// visible window. PumpUntil then waits until it is Created.
			/// </summary>
			public void Show(Control child)
			{
				Crownwood.Magic.Controls.TabControl tabs = new Crownwood.Magic.Controls.TabControl();
				tabs.Dock = DockStyle.Fill;
				Crownwood.Magic.Controls.TabPage page = new Crownwood.Magic.Controls.TabPage();
				tabs.TabPages.Add(page);
				Main.Controls.Add(tabs);
				Main.Size = new System.Drawing.Size(900, 650);
				Main.Show();
				page.Controls.Add(child);
				child.Dock = DockStyle.Fill;
				page.Title = child.Text;
				PumpUntil(() => child.Created);
			}

			/// <summary>
			/// Pumps messages in 20 ms steps until done is true or 20 seconds pass, then runs five
			/// more steps so events raised by the last change are handled. It fails with "timed
			/// out" if done is still false.
			/// </summary>
			public void PumpUntil(Func<bool> done)
			{
				DateTime end = DateTime.Now.AddSeconds(20);
				while (!done() && DateTime.Now < end)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				for (int i = 0; i < 5; i++)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				Assert.True(done(), "timed out");
			}

			public void Dispose()
			{
				Dialogs.Dispose();
				Main.Dispose();
			}
		}

		#endregion
	}
}
