/*
 * Drives a TextEditorSQL hosted in a shown Form through its protected handlers, reached by
 * reflection: a right-click captures the menu the editor builds, key-up events fire its shortcuts,
 * and the windows it opens are found among the host's owned forms or Application.OpenForms. A
 * modal dialog blocks the call that opens it, so WhenOpen arms a Windows Forms timer first, and
 * the timer answers the dialog from inside the dialog's message loop. Each test gets a new host
 * and editor, disposed afterwards with any forms the host owns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Crownwood.Magic.Collections;
using Crownwood.Magic.Menus;
using Garrevex.Common;
using Garrevex.Data;
using Garrevex.DbAccess;
using Garrevex.Windows.UI.SQLEditor;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using Xunit;

namespace Garrevex.Tests
{
	/// <summary>
	/// The SQL editor's jobs, each driven the way the editing screens drive TextEditorSQL: its
	/// right-click menu, its shortcut keys and the windows they open. Run under Xvfb.
	/// </summary>
	[Collection("WinForms")]
	public class SQLEditorTests : IDisposable
	{
		/// <summary>
		/// The host owns the windows the editor opens; OpenForm and CompletionList search its
		/// OwnedForms.
		/// </summary>
		private readonly System.Windows.Forms.Form host = new System.Windows.Forms.Form();
		private readonly TextEditorSQL editor = new TextEditorSQL();

		public SQLEditorTests()
		{
			editor.Dock = DockStyle.Fill;
			host.Controls.Add(editor);
			host.Show();
			editor.DSN_TYPE = "DSN_MYSQL";
		}

		public void Dispose()
		{
			// Owned forms are disposed before the host, so a window left open by a failed
			// assertion is closed too.
			foreach (System.Windows.Forms.Form f in host.OwnedForms) f.Dispose();
			host.Dispose();
		}

		private TextArea Area
		{
			get { return editor.ActiveTextAreaControl.TextArea; }
		}

		[Fact]
		public void CopyAsString_ConvertsForEachLanguage()
		{
			editor.Text = "select * from t\nwhere a = 'x'";
			MenuCommand copyAsString = Find(RightClick(), "Copy As String");
			// Seven languages are expected; each item's Tag holds the TProgLanguage used to
			// compute the expected text.
			Assert.Equal(7, copyAsString.MenuCommands.Count);
			for (int i = 0; i < copyAsString.MenuCommands.Count; i++)
			{
				MenuCommand language = copyAsString.MenuCommands[i];
				Click(language);
				System.Windows.Forms.Form frm = OpenForm("FrmSQLToString");
				string expected = SQLConvertToString.ShiftSQLToStr(editor.Text, (TProgLanguage) language.Tag, false, true);
				Assert.Equal(expected, Child(frm, "MString").Text);
				frm.Dispose();
			}
			// For T-SQL the first line becomes a quoted piece ending in a space, joined to the
			// rest with +.
			Assert.StartsWith("'select * from t ' + ", ConvertedBy(copyAsString, "T-SQL"));

			// Each language escapes a double quote its own way
			editor.Text = "select \"a\"";
			// Basic doubles the quote; PowerBuilder puts a tilde before it.
			Assert.Contains("\"\"a\"\"", ConvertedBy(copyAsString, "Basic"));
			Assert.Contains("~\"a~\"", ConvertedBy(copyAsString, "PowerBuilder"));
		}

		[Fact]
		public void CommentAndUncomment_SelectedLinesOrCaretLine()
		{
			editor.Text = "a\nb\nc";
			Area.SelectionManager.SetSelection(new DefaultSelection(editor.Document, new Point(0, 0), new Point(1, 1)));
			Click(Find(RightClick(), "Comment"));
			Assert.Equal("--a\n--b\nc", editor.Text);
			Click(Find(RightClick(), "Uncomment"));
			Assert.Equal("a\nb\nc", editor.Text);

			Area.SelectionManager.ClearSelection();
			// With no selection, only the caret's line, the third, is commented.
			Area.Caret.Line = 2;
			Click(Find(RightClick(), "Comment"));
			Assert.Equal("a\nb\n--c", editor.Text);
		}

		[Fact]
		public void FindAndReplace_FindsNextAndReplacesAll()
		{
			editor.Text = "select a from t where a = 1";
			// Shortcuts are fired through OnKeyUp; FrmFindReplace is not modal, because KeyUp
			// returns and OpenForm then finds it.
			KeyUp(Keys.Control | Keys.R);
			System.Windows.Forms.Form frm = OpenForm("FrmFindReplace");
			Child(frm, "txtFind").Text = "where";
			((Button) Child(frm, "btnFindNext")).PerformClick();
			Assert.Equal("where", Area.SelectionManager.SelectedText);

			// Replace All with "A" rewrites both lowercase a's, so matching ignores case here.
			Child(frm, "txtFind").Text = "A";
			Child(frm, "txtReplace").Text = "b";
			((Button) Child(frm, "btnReplaceAll")).PerformClick();
			((Button) Child(frm, "btnClose")).PerformClick();
			// The typed text lands right after "where": the caret stays where Find Next left it,
			// and the word is no longer selected.
			ProgramHarness.Type(host, " b > 0 and");
			Assert.Equal("select b from t where b > 0 and b = 1", editor.Text);
		}

		[Fact]
		public void GoToLine_MovesTheCaret()
		{
			editor.Text = "l1\nl2\nl3\nl4";
			// Armed before the key press because the dialog is modal and KeyUp returns only once
			// it closes.
			WhenOpen("InputDialog", delegate(System.Windows.Forms.Form dlg)
			{
				FirstOf<NumericUpDown>(dlg).Value = 3;
				dlg.AcceptButton.PerformClick();
			});
			KeyUp(Keys.Control | Keys.G);
			ProgramHarness.Type(host, "x");
			// Value 3 puts the caret at the start of the third line (index 2), where x is typed.
			Assert.Equal("l1\nl2\nxl3\nl4", editor.Text);
		}

		[Fact]
		public void MemberCompletion_ListsTheColumnsOfAMariaDbTable()
		{
			using (IDbAccess db = DbAccessFactory.CreateInstance(TestDb.MySql, DbCatalog.MySQL))
			{
				db.Open();
				db.ExecuteNonQuery("drop table if exists sqleditor_t");
				db.ExecuteNonQuery("create table sqleditor_t (id int, customer_name varchar(20))");
			}
			// The editor gets the table's columns through this open DBConnection; the table itself
			// was created over a separate IDbAccess connection.
			DBConnection connection = new DBConnection(DbCatalog.MySQL, TestDb.MySql);
			connection.Open();
			editor.Connection = connection;
			// The caret is moved to the end, right after "t.", so completion works on the alias t.
			editor.Text = "select * from sqleditor_t t where t.";
			Area.Caret.Position = editor.Document.OffsetToPosition(editor.Document.TextLength);

			KeyUp(Keys.OemPeriod);
			ListBox list = CompletionList();
			Assert.Contains("customer_name", Items(list));
			Assert.Contains("id", Items(list));

			// Enter in the list inserts the chosen column at the caret.
			list.SelectedIndex = Items(list).IndexOf("customer_name");
			KeyDown(list, Keys.Enter);
			ProgramHarness.Type(host, " = 1");
			Assert.Equal("select * from sqleditor_t t where t.customer_name = 1", editor.Text);
		}

		[Fact]
		public void PasteFunctionAndKeyword_CompleteTheTypedWord()
		{
			editor.Text = "select upp";
			Area.Caret.Position = new Point(10, 0);
			KeyUp(Keys.Control | Keys.Shift | Keys.F);
			ListBox list = CompletionList();
			// Only UPPER matches "upp", and choosing it replaces "upp" instead of adding to it, as
			// the final text shows.
			Assert.Equal(new List<string> { "UPPER" }, Items(list));
			KeyDown(list, Keys.Enter);
			ProgramHarness.Type(host, "(x)");
			Assert.Equal("select UPPER(x)", editor.Text);

			editor.Text = "sel";
			Area.Caret.Position = new Point(3, 0);
			// Ctrl+Shift+K does the same with keywords: "sel" becomes SELECT.
			KeyUp(Keys.Control | Keys.Shift | Keys.K);
			list = CompletionList();
			Assert.Equal(new List<string> { "SELECT" }, Items(list));
			KeyDown(list, Keys.Enter);
			ProgramHarness.Type(host, " 1");
			Assert.Equal("SELECT 1", editor.Text);
		}

		[Fact]
		public void PasteFunction_UnderAUiCultureWithNoCatalogOfItsOwn()
		{
			System.Globalization.CultureInfo old = System.Threading.Thread.CurrentThread.CurrentUICulture;
			// The UI culture is changed on this thread only and restored in finally, so later
			// tests on the thread keep the old one.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
			try
			{
				editor.Text = "select upp";
				Area.Caret.Position = new Point(10, 0);
				KeyUp(Keys.Control | Keys.Shift | Keys.F);
				Assert.Equal(new List<string> { "UPPER" }, Items(CompletionList()));
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = old;
			}
		}

		[Fact]
		public void EditorWithNoDatabaseTypeYet_OffersTemplatesAndCopyAsString()
		{
			// The editing screens start with DSN_TYPE "" until a connection is set.
			editor.DSN_TYPE = "";
			editor.Text = "select a";
			MenuCommand templates = Find(RightClick(), "Templates");
			// The item count is checked only after PopupStart has run.
			PopupStart(templates);
			Assert.True(templates.MenuCommands.Count > 0);
			Assert.StartsWith("'select a", ConvertedBy(Find(RightClick(), "Copy As String"), "T-SQL"));
		}

		[Fact]
		public void Template_InsertsTheStatementWithItsVariablesFilled()
		{
			editor.Text = "";
			MenuCommand templates = Find(RightClick(), "Templates");
			PopupStart(templates);
			MenuCommand catalog = Find(templates.MenuCommands, "DDL For Table");
			PopupStart(catalog);
			MenuCommand addColumn = Find(catalog.MenuCommands, "Add Column");

			WhenOpen("FrmTemplateWizard", delegate(System.Windows.Forms.Form wizard)
			{
				// The wizard's entries are reached by position in its second control: table name,
				// column name, type, and a check box that, per the expected text, adds NOT NULL.
				Control panel = wizard.Controls[1];
				panel.Controls[1].Text = "orders";
				panel.Controls[3].Text = "bad col!";
				panel.Controls[5].Text = "INT";
				((CheckBox) panel.Controls[7]).Checked = true;
				// OK checks the entries first: the bad name is refused and the wizard stays open.
				WhenOpen("MessageBoxForm", delegate(System.Windows.Forms.Form box)
				{
					box.Close();
					// Once the refusal is closed, the name is corrected and a new WhenOpen clicks
					// OK again when the timer next finds the wizard.
					panel.Controls[3].Text = "total";
					WhenOpen("FrmTemplateWizard", w => FirstOf<Button>(w).PerformClick());
				});
				// The first Button in the wizard is taken as OK; the message-box handler was armed
				// before this click because the refusal is shown modally.
				FirstOf<Button>(wizard).PerformClick();
			});
			Click(addColumn);
			Assert.Equal("ALTER TABLE orders ADD COLUMN total INT NOT NULL", editor.Text);
		}

		[Fact]
		public void Bookmarks_NextAndPreviousMoveBetweenMarkedLines()
		{
			editor.Text = "0\n1\n2\n3\n4\n5";
			Area.Caret.Line = 1;
			Click(Bookmarks("Toggle Bookmark"));
			Area.Caret.Line = 4;
			Click(Bookmarks("Toggle Bookmark"));

			Area.Caret.Line = 0;
			Click(Bookmarks("Next Bookmark"));
			Assert.Equal(1, Area.Caret.Line);
			Click(Bookmarks("Next Bookmark"));
			Assert.Equal(4, Area.Caret.Line);
			Click(Bookmarks("Previous Bookmark"));
			Assert.Equal(1, Area.Caret.Line);

			Click(Bookmarks("Toggle Bookmark"));
			Area.Caret.Line = 0;
			Click(Bookmarks("Next Bookmark"));
			Assert.Equal(4, Area.Caret.Line);
		}

		#region driving the editor

		/// <summary>
		/// Right-clicks the text area and returns the menu the editor built. The items are hidden
		/// once caught, so that the menu closes at once instead of waiting for a click.
		/// </summary>
		private MenuCommandCollection RightClick()
		{
			PopupMenu menu = null;
			BeforePopupMenuHandler catchMenu = delegate(object sender, PopupMenu popupMenu)
			{
				menu = popupMenu;
				for (int i = 0; i < popupMenu.MenuCommands.Count; i++) popupMenu.MenuCommands[i].Visible = false;
			};
			// Attached only for this one mouse-down and removed right after, so later right-clicks
			// show menus normally.
			editor.BeforePopupMenu += catchMenu;
			// OnMouseDown is looked up on Control; a right-button press at (5, 5) makes the editor
			// build its menu.
			Invoke(Area, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
			editor.BeforePopupMenu -= catchMenu;
			Assert.NotNull(menu);
			// Visibility is restored, so the commands are returned as the editor built them.
			for (int i = 0; i < menu.MenuCommands.Count; i++) menu.MenuCommands[i].Visible = true;
			return menu.MenuCommands;
		}

		private MenuCommand Bookmarks(string text)
		{
			return Find(Find(RightClick(), "Bookmarks").MenuCommands, text);
		}

		private string ConvertedBy(MenuCommand copyAsString, string language)
		{
			Click(Find(copyAsString.MenuCommands, language));
			System.Windows.Forms.Form frm = OpenForm("FrmSQLToString");
			string text = Child(frm, "MString").Text;
			// Disposed so that the next OpenForm call finds the next conversion's form, not this
			// one.
			frm.Dispose();
			return text;
		}

		private static MenuCommand Find(MenuCommandCollection commands, string text)
		{
			for (int i = 0; i < commands.Count; i++)
				if (commands[i].Text == text) return commands[i];
			// Throws instead of returning null, so a missing item names itself in the failure.
			throw new Exception("No menu item " + text);
		}

		private static void Click(MenuCommand command)
		{
			Invoke(command, typeof(MenuCommand), "OnClick", EventArgs.Empty);
		}

		private static void PopupStart(MenuCommand command)
		{
			Invoke(command, typeof(MenuCommand), "OnPopupStart");
		}

		private void KeyUp(Keys keyData)
		{
			Invoke(Area, typeof(Control), "OnKeyUp", new KeyEventArgs(keyData));
		}

		private static void KeyDown(Control control, Keys keyData)
		{
			Invoke(control, typeof(Control), "OnKeyDown", new KeyEventArgs(keyData));
		}

		private static object Invoke(object target, Type type, string method, params object[] args)
		{
			try
			{
				// The method is looked up on the given type rather than on the target's runtime
				// type, so handlers declared by Control or MenuCommand are reached.
				return type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				// Rethrows the handler's own exception with its stack trace, so the failure shows
				// the editor's error instead of a TargetInvocationException; the throw after it is
				// never reached.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>Runs an action on the named form once it is open (used for modal dialogs).</summary>
		private void WhenOpen(string formType, Action<System.Windows.Forms.Form> action)
		{
			// A Windows Forms timer ticks on this thread through whichever message loop is
			// running, a modal dialog's included, so it can answer a dialog that blocks the test.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (System.Windows.Forms.Form f in OpenForms())
				{
					// Only forms owned by nothing, by the host, or by a form the host owns are
					// taken.
					if (f.GetType().Name == formType && f.Visible && (f.Owner == null || f.Owner == host || f.Owner.Owner == host))
					{
						// The timer is disposed before the action runs, so each WhenOpen acts
						// once, even if the action opens another modal loop.
						timer.Dispose();
						action(f);
						return;
					}
				}
			};
			timer.Start();
		}

		private static IEnumerable<System.Windows.Forms.Form> OpenForms()
		{
			List<System.Windows.Forms.Form> forms = new List<System.Windows.Forms.Form>();
			foreach (System.Windows.Forms.Form f in Application.OpenForms) forms.Add(f);
			return forms;
		}

		private System.Windows.Forms.Form OpenForm(string formType)
		{
			foreach (System.Windows.Forms.Form f in host.OwnedForms)
				if (f.GetType().Name == formType) return f;
			throw new Exception(formType + " is not open");
		}

		private static Control Child(Control parent, string name)
		{
			// Searches all nested controls; with no match, indexing the empty result throws.
			return parent.Controls.Find(name, true)[0];
		}

		private static T FirstOf<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T) return (T) c;
				// Depth-first: a child's descendants are searched before its later siblings;
				// returns null if nothing matches.
				T found = FirstOf<T>(c);
				if (found != null) return found;
			}
			return null;
		}

		private ListBox CompletionList()
		{
			foreach (System.Windows.Forms.Form f in host.OwnedForms)
				if (f is CodeCompletionWindow && f.Visible) return FirstOf<ListBox>(f);
			throw new Exception("No completion list is open");
		}

		private static List<string> Items(ListBox list)
		{
			List<string> items = new List<string>();
			// Collects the first of each entry's Text values.
			foreach (ICompletionData d in list.Items) items.Add(d.Text[0]);
			return items;
		}

		#endregion
	}
}
