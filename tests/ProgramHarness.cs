using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Crownwood.Magic.Menus;
using Garrevex.Data;
using Garrevex.DbAccess;
using Garrevex.Tool.DBExpert.Form;
using Xunit;
using static Garrevex.Tests.ProgramHarness;

namespace Garrevex.Tests
{
	/// <summary>Reaches into the program's windows and runs them as a Windows Forms program runs.</summary>
	internal static class ProgramHarness
	{
		public const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, Members).GetValue(o);
		}

		public static void Set(object o, string property, object value)
		{
			o.GetType().GetProperty(property, Members).SetValue(o, value);
		}

		public static object Invoke(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, Members).Invoke(o, args);
		}

		public static TreeNode Child(TreeNode parent, string text)
		{
			TreeNode node = parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
			Assert.True(node != null, "no node " + text + " under " + parent.Text + ": " + string.Join(", ", parent.Nodes.Cast<TreeNode>().Select(n => n.Text)));
			return node;
		}

		/// <summary>The folder node of the given ClsNodeType under parent.</summary>
		public static TreeNode Folder(TreeNode parent, string nodeType)
		{
			TreeNode node = parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag != null && n.Tag.GetType().GetField("NodeType").GetValue(n.Tag).ToString() == nodeType);
			Assert.True(node != null, "no " + nodeType + " under " + parent.Text);
			return node;
		}

		public static IEnumerable<Control> All(Control c)
		{
			foreach (Control child in c.Controls)
			{
				yield return child;
				foreach (Control d in All(child))
					yield return d;
			}
		}

		/// <summary>
		/// Types the text, then presses the keys, as the keyboard does: each goes to the form's
		/// focused control, through the message loop's pre-processing (mnemonics, dialog keys)
		/// and then the control's own handling.
		/// </summary>
		public static void Type(Form form, string text, params Keys[] keys)
		{
			foreach (char c in text) Send(form, 0x0102, c);
			foreach (Keys k in keys) Send(form, 0x0100, (int)k);
		}

		private static void Send(Form form, int msg, int wParam)
		{
			Control focused = All(form).FirstOrDefault(c => c.Focused);
			Assert.True(focused != null, "nothing has the focus");
			Message m = Message.Create(focused.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
			if (focused.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
				Invoke(focused, "WndProc", m);
		}

		public static bool ClickButton(Form f, string text)
		{
			Button b = All(f).OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == text);
			if (b == null) return false;
			b.PerformClick();
			return true;
		}

		public static DBConnection Open()
		{
			DBConnection conn = new DBConnection(DbCatalog.MySQL, TestDb.MySql);
			conn.Open();
			return conn;
		}

		public static void Execute(params string[] statements)
		{
			DBConnection conn = Open();
			try
			{
				foreach (string sql in statements)
					conn.CEO.Execute(sql);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Runs the body on its own STA thread, as a Windows Forms program runs, and rethrows what
		/// it throws. The thread is a background one, so that a hung body fails the test at the
		/// timeout instead of keeping the process alive.
		/// </summary>
		public static void OnUI(Action body)
		{
			Exception error = null;
			Thread t = new Thread(() =>
			{
				try { body(); }
				catch (Exception e) { error = e; }
			});
			t.SetApartmentState(ApartmentState.STA);
			t.IsBackground = true;
			t.Start();
			Assert.True(t.Join(TimeSpan.FromMinutes(2)), "the program hung");
			if (error != null)
				ExceptionDispatchInfo.Capture(error is TargetInvocationException ? error.InnerException : error).Throw();
		}
	}

	/// <summary>
	/// Answers the modal dialogs the program opens: each one is recorded by its type name and
	/// given to Answer; one that Answer leaves alone is closed.
	/// </summary>
	internal sealed class Dialogs : IDisposable
	{
		public readonly List<string> Seen = new List<string>();
		public Func<Form, bool> Answer;
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		private readonly HashSet<Form> answered = new HashSet<Form>();

		public Dialogs()
		{
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (!f.Modal || !f.Visible || answered.Contains(f)) continue;
					answered.Add(f);
					Seen.Add(f.GetType().Name);
					if (Answer == null || !Answer(f))
						f.Close();
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}

	/// <summary>The program: FrmMain with its connection explorer, driven as a user drives it.</summary>
	internal sealed class Program : IDisposable
	{
		public static string IniPath
		{
			get { return Path.Combine(Path.GetDirectoryName(typeof(FrmMain).Assembly.Location), "Garrevex.Ini"); }
		}

		public readonly FrmMain Main;
		public readonly ConnectionExplorer Explorer;
		public readonly TreeView Tree;
		public readonly Dialogs Dialogs = new Dialogs();

		/// <summary>Starts the program with a fresh connection list holding one MariaDB connection.</summary>
		public Program() : this(true)
		{
			NewMySqlConnection(TestDb.MySql);
			Dialogs.Seen.Clear();
		}

		/// <summary>Starts the program; fresh starts it without a saved connection list.</summary>
		public Program(bool fresh)
		{
			if (fresh && File.Exists(IniPath))
				File.Delete(IniPath);
			Main = new FrmMain();
			Main.Show();
			Pump();
			Explorer = Get<ConnectionExplorer>(Main, "connectionExplorer1");
			Tree = Get<TreeView>(Explorer, "tvConnection");
		}

		public TreeNode Root
		{
			get { return Tree.Nodes[0]; }
		}

		public TreeNode Connection(string text)
		{
			return Child(Root, text);
		}

		/// <summary>The last connection node, expanded (connected).</summary>
		public TreeNode Connected()
		{
			return Expanded(Root.Nodes[Root.Nodes.Count - 1]);
		}

		public TreeNode Table(string name)
		{
			return Expanded(Child(Expanded(Folder(Connected(), "FolderOfTable")), name));
		}

		public Control NewEditor()
		{
			Click(Connected(), "CreateSQLEditor");
			return Main.CurrentTabControl.SelectedTab.Controls[0];
		}

		public void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public void WaitFor(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "timed out; dialogs seen: " + string.Join(", ", Dialogs.Seen));
				Pump();
			}
		}

		/// <summary>
		/// Selects the node and clicks the command of its context menu (the main menu's copy of
		/// it) that is joined to the given handler, and gives that command back.
		/// </summary>
		public MenuCommand Click(TreeNode node, string handler)
		{
			Tree.SelectedNode = null;
			Tree.SelectedNode = node;
			MenuCommand command = Find(Get<MenuCommand>(Main, "mPopMenu").MenuCommands, handler);
			Assert.True(command != null, "no command for " + handler + " on " + node.Text);
			Invoke(command, "OnClick", EventArgs.Empty);
			Pump();
			return command;
		}

		internal static MenuCommand Find(Crownwood.Magic.Collections.MenuCommandCollection commands, string handler)
		{
			for (int i = 0; i < commands.Count; i++)
			{
				MenuCommand c = commands[i];
				Delegate click = (Delegate)typeof(MenuCommand).GetField("Click", Members).GetValue(c);
				if (click != null && click.GetInvocationList().Any(d => d.Method.Name == handler))
					return c;
				MenuCommand sub = Find(c.MenuCommands, handler);
				if (sub != null) return sub;
			}
			return null;
		}

		/// <summary>New connection from the root's menu: FrmConnection is given the type (MySQL unless told) and cs.</summary>
		public TreeNode NewMySqlConnection(string cs, DbCatalog type = DbCatalog.MySQL)
		{
			// MySQL in the form FrmConnection writes from its fields
			if (type == DbCatalog.MySQL)
			{
				MySql.Data.MySqlClient.MySqlConnectionStringBuilder my = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(cs);
				cs = string.Format("server={0};database={1};user id={2};password={3};port={4}", my.Server, my.Database, my.UserID, my.Password, my.Port);
			}
			Func<Form, bool> before = Dialogs.Answer;
			Dialogs.Answer = f =>
			{
				if (f.GetType().Name != "FrmConnection") return false;
				f.GetType().GetProperty("databaseSourceType").SetValue(f, type);
				f.GetType().GetProperty("ConnectionString").SetValue(f, cs);
				f.DialogResult = DialogResult.OK;
				return true;
			};
			Click(Root, "CreateConnection");
			Dialogs.Answer = before;
			Assert.Contains("FrmConnection", Dialogs.Seen);
			return Root.Nodes[Root.Nodes.Count - 1];
		}

		/// <summary>Designs the builder's query from a .sql file, as File &gt; Open does.</summary>
		public void Design(FrmSQLBuilder builder, string sql)
		{
			string file = Path.Combine(Path.GetTempPath(), "dbexpert_builder.sql");
			File.WriteAllText(file, sql);
			Form form = Get<Form>(builder.tsqlDialog1, "FormMain");
			Invoke(form, "ParseFile", file);
			File.Delete(file);
			Pump();
		}

		/// <summary>Presses the close button of the current tab group.</summary>
		public void CloseTab()
		{
			Invoke(Main, "newTabControl_ClosePressed", Main.CurrentTabControl, EventArgs.Empty);
			Pump();
		}

		public TreeNode Expanded(TreeNode node)
		{
			node.Expand();
			Pump();
			return node;
		}

		/// <summary>Closes the program; open SQL editors are closed without asking.</summary>
		public void Dispose()
		{
			Dialogs.Dispose();
			if (!Main.IsDisposed)
			{
				foreach (object page in Main.Closings.Keys.Cast<object>().ToArray())
					if (((Control)page).Controls.Count > 0 && ((Control)page).Controls[0].GetType().Name == "FrmSQLEditor")
						Invoke(((Control)page).Controls[0], "ForceClose");
				Main.Close();
				Main.Dispose();
			}
		}
	}
}
