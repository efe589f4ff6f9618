/*
 * Builds the external-tool menu for the selected connection and handles the tree's context-menu
 * actions. ChangeAddIns rebuilds mAddIn for the selected node: it reads install folders from the
 * registry according to DSN_TYPE, checks which tool executables exist, and tags each menu item
 * with a ProgrameData that ExecueAddIns later passes to ShellExecuteA. Most other handlers start
 * from tvConnection.SelectedNode and its NodeData. They build SQL, export/import arguments or
 * wizard parameters, then either run the result or host a new editor, debugger or create-table
 * control in a tab. Each such tab comes from GetNewTabPage, is wired with BindEventHandler and is
 * sized by ResizeForm.
 */
#define NOJACASQL
#define NOASEASE
#define NOODBC
#define NODB2
#define NOASE

using System;
using System.IO;
using System.IO.Ports;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using Microsoft.Win32;

using ICSharpCode.TextEditor;
using Crownwood.Magic.Controls;
using Crownwood.Magic.Docking;
using Crownwood.Magic.Menus;

using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;

using Garrevex.Tool.DBExpert.Form;
using Garrevex.Tool.DBExpert.CreateTable;

using Garrevex.Data;
using Garrevex.Data.DDL;


namespace Garrevex.Tool.DBExpert.Form
{
	public partial class ConnectionExplorer:UserControl
	{
		/// <summary>
		/// Rebuilds the add-in menu from scratch on each call, so items from a previously selected
		/// connection never linger; the menu ends up hidden unless at least one tool was found.
		/// </summary>
		private void ChangeAddIns(System.Windows.Forms.TreeNode node)
		{
			if (mAddIn == null)	return;

			// Clearing and hiding happen before the node checks, so nodes without NodeData or
			// without a connection leave an empty, hidden menu.
			mAddIn.MenuCommands.Clear();
			mAddIn.Visible = false;

			if (!(node.Tag is NodeData)) return;
			NodeData data = (NodeData)node.Tag;
			if (data.Connection == null) return;

			RegistryKey key_System;						
			Crownwood.Magic.Menus.MenuCommand menu;

			switch(data.DSN_TYPE)
			{
				case TDSN_TYPE.DSN_ORACLE:
					// Resolves the client folder in two steps: ALL_HOMES\Last_home gives a home
					// suffix, HOME<suffix>\ORACLE_HOME gives the folder, and Bin is appended.
					key_System = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ORACLE\ALL_HOMES", false);
					if (key_System != null)
					{
						string ora_path = key_System.GetValue("Last_home").ToString();
						key_System.Close();
						key_System = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ORACLE\HOME" + ora_path, false);
						if (key_System != null)
						{
							ora_path = key_System.GetValue("ORACLE_HOME").ToString();
							key_System.Close();
						}
						ora_path = System.IO.Path.Combine(ora_path, "Bin");

						// Builds the logon string as user/password@source, e.g. user HR, password
						// x and source ORCL give "HR/x@ORCL"; an all-blank password gives
						// "HR/@ORCL".
						OleCSNInfo info = new OleCSNInfo(data.Connection.OleCSN);
						string userid = info.UserID; 
						string password = info.Password;
						string dataSource = info.GetProperty("Data Source");

						string uid;
						if (password.Trim() != "")
						{
							uid = userid + "/" + password + "@" + dataSource;
						}
						else
						{
							uid = userid + "/@" + dataSource;
						}
						
						if (System.IO.File.Exists(System.IO.Path.Combine(ora_path, "SQLPlus.exe")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "SQLPlus";
							menu.Tag = new ProgrameData(System.IO.Path.Combine(ora_path, "SQLPlus.exe"), ora_path, uid );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}
						if (System.IO.File.Exists(System.IO.Path.Combine(ora_path, "SQLPlusW.exe")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "SQLPlusW";
							menu.Tag = new ProgrameData(System.IO.Path.Combine(ora_path, "SQLPlusW.exe"), ora_path, uid );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}
						
						// One batch file backs two menu items; only the argument passed to it,
						// worksheet or dbastudio, differs.
						if (System.IO.File.Exists(System.IO.Path.Combine(ora_path, "oemapp.bat")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "SQLPlus WorkSheet";
							menu.Tag = new ProgrameData(System.IO.Path.Combine(ora_path, "oemapp.bat"), ora_path, "worksheet" );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);

							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "DBA Studio";
							menu.Tag = new ProgrameData(System.IO.Path.Combine(ora_path, "oemapp.bat"), ora_path, "dbastudio" );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}
						if (System.IO.File.Exists(System.IO.Path.Combine(ora_path, "svrmgrl.exe")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "Svrmgrl";
							menu.Tag = new ProgrameData(System.IO.Path.Combine(ora_path, "svrmgrl.exe"), ora_path, "" );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}						
					}
					break;
				case TDSN_TYPE.DSN_MSSQL:

					// Tools are looked up only under the 80 client-setup key; if that key is
					// absent no MSSQL items are added.
					key_System = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\80\Tools\ClientSetup", false);
					if (key_System != null)
					{
						OleCSNInfo info = new OleCSNInfo(data.Connection.OleCSN);
						string uid;
						// SSPI selects the -E switch instead of -U/-P. For example, user sa and
						// password p give "-Usa -Pp", and the final arguments read like "-Usa -Pp
						// -Ssrv -ddb".
						if (info.GetProperty("Integrated Security") == "SSPI")
						{
							uid = "-E";
						}
						else
						{
							uid = "-U" + info.UserID + " -P" + info.Password;
						}
						string database = info.GetProperty("Initial Catalog");
						// An empty Initial Catalog falls back to the "database" property, so
						// either connection-string form fills the -d switch.
						if(database == "")
						{
							database = info.GetProperty("database");
						}
						string dataSource = info.GetProperty("Data Source");

						string mssql_path = key_System.GetValue("SQLPath").ToString() + @"\binn";
						key_System.Close();

						if (System.IO.File.Exists(System.IO.Path.Combine(mssql_path, "ISQL.EXE")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "ISQL";
							menu.Tag = new ProgrameData(System.IO.Path.Combine(mssql_path, "ISQL.EXE"), mssql_path, uid + " -S" + dataSource + " -d" + database );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}
						if (System.IO.File.Exists(System.IO.Path.Combine(mssql_path, "ISQLW.EXE")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = res.GetString("ChangeAddIns.M2");
							menu.Tag = new ProgrameData(System.IO.Path.Combine(mssql_path, "ISQLW.EXE"), mssql_path, uid + " -S" + dataSource + " -d" + database );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}

						
						// Pre-filling 80 characters reserves at least that much buffer for
						// GetSystemDirectoryA to write the system folder into; sb is then
						// concatenated as that folder path.
						StringBuilder sb = new StringBuilder();
						sb.Append('a', 80);
						WinAPI.GetSystemDirectoryA(sb,80);
						// The console item needs both mmc.exe in the system folder and the .MSC
						// file in the tools folder; the .MSC path is quoted in the arguments
						// because it contains spaces.
						if (((System.IO.File.Exists(sb + @"\mmc.exe")))&&(System.IO.File.Exists(mssql_path + @"\SQL Server Enterprise Manager.MSC")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = res.GetString("ChangeAddIns.M1");
							menu.Tag = new ProgrameData(sb + @"\mmc.exe", mssql_path, "/s \"" + mssql_path + @"\SQL Server Enterprise Manager.MSC""");
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}
					}
					break;

				case TDSN_TYPE.DSN_SYBASE:
					key_System = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SYBASE\Setup", false);
					if (key_System != null)
					{
						OleCSNInfo info = new OleCSNInfo(data.Connection.OleCSN);
						string sybase_path = "";
						string index_sys = "";
						string database = "";
						string uid = info.UserID;
						string pwd = info.Password;
						sybase_path = (string)key_System.GetValue("Sybase");

						sybase_path = System.IO.Path.Combine(sybase_path, "bin");
						key_System.Close();
						// The ODBC lookup runs only when at least one of the two tools exists.
						// Otherwise index_sys keeps the Data Source value and database stays
						// empty.
						if ((System.IO.File.Exists(System.IO.Path.Combine(sybase_path, "isql.exe")))
							|| (System.IO.File.Exists(System.IO.Path.Combine(sybase_path, "sqladv.exe"))))
						{
							index_sys = info.GetProperty("Data Source");
							// Data Source is treated as an ODBC DSN name: machine-wide entries are
							// tried first, then the current user's, and ServerName and Database
							// replace the values used for -S and -D.
							key_System = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\" + index_sys, false);
							if (key_System != null)
							{
								index_sys = (string)key_System.GetValue("ServerName");
								database = (string)key_System.GetValue("Database");
								key_System.Close();
							}
							else
							{
								key_System = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\" + index_sys, false);
								if (key_System != null)
								{
									index_sys = (string)key_System.GetValue("ServerName");
									database = (string)key_System.GetValue("Database");
									key_System.Close();
								}
							}
						}
						if (System.IO.File.Exists(System.IO.Path.Combine(sybase_path, "isql.exe")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "isql.exe";
							menu.Tag = new ProgrameData(System.IO.Path.Combine(sybase_path, "isql.exe"), sybase_path, "*-U" + uid + " -P" + pwd + " -S" + index_sys + " -D" + database );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}
						if (System.IO.File.Exists(System.IO.Path.Combine(sybase_path, "sqladv.exe")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "sqladv.exe";
							menu.Tag = new ProgrameData(System.IO.Path.Combine(sybase_path, "sqladv.exe"), sybase_path, "*-U" + uid + " -P" + pwd + " -S" + index_sys + " -D" + database );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}
					}

					// This key is read separately from the Setup key, so the control item can
					// appear even when the Setup key is missing.
					key_System = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SYBASE\Sybase Tools", false);
					if (key_System != null)
					{
						string sybase_tools_path = (string)key_System.GetValue("Location");
						key_System.Close();
						
						if (System.IO.File.Exists(System.IO.Path.Combine(sybase_tools_path, @"win32\scview.exe")))
						{
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "Sybase Control";
							menu.Tag = new ProgrameData(System.IO.Path.Combine(sybase_tools_path, @"win32\scview.exe"), "", "" );
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}
					}
					break;
				case TDSN_TYPE.DSN_EXECL:
					// CurVer's default value names the versioned ProgID, whose shell\Open\command
					// default value holds the launch command line.
					key_System = Registry.ClassesRoot.OpenSubKey(@"Excel.Application\CurVer", false);
					if (key_System != null)
					{
						string excel_path = (string)key_System.GetValue("");
						key_System.Close();
						key_System = Registry.ClassesRoot.OpenSubKey(excel_path + @"\shell\Open\command");
						if (key_System != null)
						{
							excel_path = (string)key_System.GetValue("");
							excel_path = excel_path.Trim();
							if (excel_path.Length >0)
							{
								// Keeps only the executable part of the command line. A quoted
								// command such as "C:\Office\EXCEL.EXE" /e keeps the quoted part
								// including both quotes; an unquoted one is cut at the first
								// space.
								if (excel_path[0] == '"')
								{
									int index = excel_path.IndexOf('"', 1);
									if (index >0)
									{
										excel_path = excel_path.Substring(0, index+1);
									}
								}
								else
								{
									int index1 = excel_path.IndexOf(' ');
									if (index1 >0)
									{
										excel_path = excel_path.Substring(0, index1);
									}
								}
							}
							key_System.Close();
						}
						else if (excel_path != "")
						{
							// Without a command key but with a ProgID name, the bare executable
							// name is used.
							excel_path = "Excel.exe";
						}

						if (excel_path != "")
						{
							OleCSNInfo info = new OleCSNInfo(data.Connection.OleCSN);
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "Microsoft Excel";
							// The workbook's full file name from the connection string is passed
							// quoted as the only argument, so paths with spaces stay one argument.
							menu.Tag = new ProgrameData(excel_path, "", "\"" + info.GetDBFullFileName() + "\"");
							menu.Click += new EventHandler(ExecueAddIns);
							mAddIn.MenuCommands.Add(menu);
						}
					}
					break;
				case TDSN_TYPE.DSN_MSACCESS:
					// Follows the same CurVer to shell\Open\command lookup and executable trimming
					// as the DSN_EXECL branch, but opens the database file.
					key_System = Registry.ClassesRoot.OpenSubKey(@"Access.Application\CurVer", false);
					if (key_System != null)
					{
						string msaccess_path = (string)key_System.GetValue("");
						key_System.Close();
						key_System = Registry.ClassesRoot.OpenSubKey(msaccess_path + @"\shell\Open\command");
						if (key_System != null)
						{
							msaccess_path = (string)key_System.GetValue("");
							msaccess_path = msaccess_path.Trim();

							if (msaccess_path.Length >0)
							{
								if (msaccess_path[0] == '"')
								{
									int index = msaccess_path.IndexOf('"', 1);
									if (index >0)
									{
										msaccess_path = msaccess_path.Substring(0, index+1);
									}
								}
								else
								{
									int index1 = msaccess_path.IndexOf(' ');
									if (index1 >0)
									{
										msaccess_path = msaccess_path.Substring(0, index1);
									}
								}
							}
						}
						else if (msaccess_path != "")
						{
							msaccess_path = "MSAccess.exe";
						}
						
						if (msaccess_path != "")
						{
							// The command key is closed here rather than inside the parsing block,
							// because the same variable may still hold it after the trim.
							if (key_System != null) key_System.Close();
							OleCSNInfo info = new OleCSNInfo(data.Connection.OleCSN);
							menu = new Crownwood.Magic.Menus.MenuCommand();
							menu.Text = "Microsoft Access";
							menu.Tag = new ProgrameData(msaccess_path, "", "\"" + info.GetDBFullFileName() + "\"");
							menu.Click += new EventHandler( ExecueAddIns );
							mAddIn.MenuCommands.Add(menu);
						}
					}
					break;
			}
			// Shows the menu only when some branch added at least one item; unmatched DSN types
			// leave it hidden.
			mAddIn.Visible = mAddIn.MenuCommands.Count > 0;
		}

		/// <summary>
		/// Runs the tool stored in the clicked item's ProgrameData, with the control's window as
		/// owner. The exact type comparison means only MenuCommand itself, not a subclass, triggers
		/// a launch.
		/// </summary>
		private void ExecueAddIns(object Sender, System.EventArgs e)
		{
			if (Sender.GetType() == typeof(Crownwood.Magic.Menus.MenuCommand))
			{
				Crownwood.Magic.Menus.MenuCommand op = (Crownwood.Magic.Menus.MenuCommand)Sender;
				ProgrameData op_data = (ProgrameData)op.Tag;
				WinAPI.ShellExecuteA(base.Handle, "Open", op_data.ProgrameName, op_data.Parameters, op_data.Path, WinAPI.EnumShowStyle.SW_SHOW);
			}
		}
		#region Implement Menu
		/// <summary>
		/// Brings forward the tab that hosts the UserControl stored in the menu item's Tag, by
		/// focusing its TabControl and selecting the page. A control that has no parent yet is
		/// ignored.
		/// </summary>
		private void menu_Click(object sender, EventArgs e)
		{
			if (sender is Crownwood.Magic.Menus.MenuCommand)
			{
				Crownwood.Magic.Menus.MenuCommand menu = (Crownwood.Magic.Menus.MenuCommand)sender;
				if (menu.Tag is UserControl)
				{
					Crownwood.Magic.Controls.TabPage tabPage = (Crownwood.Magic.Controls.TabPage)(((UserControl)menu.Tag).Parent);
					if (tabPage != null)
					{
						Crownwood.Magic.Controls.TabControl tabControl = (Crownwood.Magic.Controls.TabControl)tabPage.Parent;
						tabControl.Focus();
						tabControl.SelectedTab = tabPage;
					}
				}
			}
		}

		private void OpenTableRowsWithEditor(object sender, EventArgs e)
		{
			OpenTableRows(true);
		}

		private void OpenTableWithEditor(object sender, EventArgs e)
		{
			OpenTable(true);
		}


		/// <summary>
		/// Only DSN_ORACLE connections are handled; other types return without showing the dialog.
		/// </summary>
		private void BackupDB(object sender, EventArgs e)
		{
			TreeNode parentNode = tvConnection.SelectedNode;
			NodeData parentData = GetNodeData(parentNode);
			SaveFileDialog dlgSaveFile = new SaveFileDialog();
			
			if (parentData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE)
			{
				string oracle_path = GetDBBinPath(TDSN_TYPE.DSN_ORACLE);
				string exe =System.IO.Path.Combine(oracle_path, "exp.exe");
				if (!System.IO.File.Exists(exe))
				{
					MessageBox.Show("the file " + exe + " does not exists", "OK");
					return;
				}

				dlgSaveFile.Filter = "Oracle DMP File(*.dmp)|*.dmp|All file(*.*)|*>*";
				if (dlgSaveFile.ShowDialog() == DialogResult.OK)
				{
					OleCSNInfo info = parentData.Connection.GetOleCSNInfo();						
					// The export owner is the selected node's text. Only the file name goes into
					// File=, and the chosen folder becomes the working directory; for example,
					// D:\dump\hr.dmp gives File="hr.dmp" run in D:\dump.
					string param = "UserID=" + info.UserID + "/" + info.Password + "@" + info.GetProperty("Data Source")
						+ " Owner=" + parentNode.Text
						+ " File=\"" + System.IO.Path.GetFileName(dlgSaveFile.FileName) + "\"";

					// The export tool is started and not waited on, so completion and errors are
					// not reported here.
					WinAPI.ShellExecuteA(System.IntPtr.Zero, "open", exe, param, System.IO.Path.GetDirectoryName(dlgSaveFile.FileName), WinAPI.EnumShowStyle.SW_SHOW);
				}
			}
		}

		private void RestoreDB(object sender, EventArgs e)
		{
			TreeNode parentNode = tvConnection.SelectedNode;
			NodeData parentData = GetNodeData(parentNode);
			OpenFileDialog dlgOpenFile = new OpenFileDialog();
			
			if (parentData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE)
			{
				string oracle_path = GetDBBinPath(TDSN_TYPE.DSN_ORACLE);
				string exe =System.IO.Path.Combine(oracle_path, "imp.exe");
				if (!System.IO.File.Exists(exe))
				{
					MessageBox.Show("the file " + exe + " does not exists", "OK");
					return;
				}

				dlgOpenFile.Filter = "Oracle DMP File(*.dmp)|*.dmp|All file(*.*)|*>*";
				if (dlgOpenFile.ShowDialog() == DialogResult.OK)
				{
					OleCSNInfo info = parentData.Connection.GetOleCSNInfo();						
					// The source schema is asked for, with the selected node's name as the
					// default; the target schema is always the selected node. The file name and
					// working folder are split as in BackupDB.
					InputDialog dlg = new InputDialog();
					string result = parentNode.Text;
					dlg.Prompt("Please confirm fromuser:","Please confirm fromuser:",ref result);

					string param = "UserID=" + info.UserID + "/" + info.Password + "@" + info.GetProperty("Data Source")
						+ " fromuser=" + result
						+ " touser=" + parentNode.Text
						+ " File=\"" + System.IO.Path.GetFileName(dlgOpenFile.FileName) + "\"";

					WinAPI.ShellExecuteA(System.IntPtr.Zero, "open", exe, param, System.IO.Path.GetDirectoryName(dlgOpenFile.FileName), WinAPI.EnumShowStyle.SW_SHOW);
				}
			}
		}

		private void DebugNamedBlock(object sender, EventArgs e)
		{		
			//Debug
			if (tvConnection.SelectedNode != null)
			{
				NodeData data = GetNodeData(tvConnection.SelectedNode);
				// currentDebugIndex is incremented before use, so each debugger window gets a new
				// number.
				Garrevex.Tool.DBExpert.Form.FrmDebug dg1 = new FrmDebug(++currentDebugIndex);
				// For a package member the package is the grandparent node, and the member name
				// can end in an overload number in parentheses.
				if (data.NodeType == ClsNodeType.EnumNodeType.Member)
				{
					dg1.ObjectType = EnumObjectType.Package;
					dg1.ObjectName = GetPrefixOfObject(tvConnection.SelectedNode.Parent.Parent) 
						+ tvConnection.SelectedNode.Parent.Parent.Text;
					dg1.MemberName = tvConnection.SelectedNode.Text;
					dg1.Overload = -100;
					// Right-to-left matching finds the last "(digits)" group, e.g. "CALC(2)" gives
					// Overload 2 and MemberName "CALC". Without such a suffix at the very end,
					// Overload stays -100 and the name is unchanged.
					System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\([0-9]{1,}\)",System.Text.RegularExpressions.RegexOptions.RightToLeft);
					System.Text.RegularExpressions.Match mat = reg.Match(dg1.MemberName);
					if (mat.Success && dg1.MemberName.EndsWith(mat.Value))                 
					{
						dg1.Overload = int.Parse(mat.Value.Substring(1, mat.Length - 2));
						dg1.MemberName = dg1.MemberName.Substring(0, dg1.MemberName.Length - mat.Length);
					}
				}
				else if (data.NodeType == ClsNodeType.EnumNodeType.Procedure)
				{
					dg1.ObjectType = EnumObjectType.Procedure;
					dg1.ObjectName = GetPrefixOfObject(tvConnection.SelectedNode)
						 + tvConnection.SelectedNode.Text;
				}
				else if(data.NodeType == ClsNodeType.EnumNodeType.SelfFunction)
				{
					dg1.ObjectType = EnumObjectType.SelfFunction;
					dg1.ObjectName = GetPrefixOfObject(tvConnection.SelectedNode)
						+ tvConnection.SelectedNode.Text;
				}
				else
				{
					dg1.ObjectType = EnumObjectType.None;
				}
				dg1.Connection = data.Connection;
				OleCSNInfo info = new OleCSNInfo(dg1.Connection.OleCSN);
				dg1.MainTitle = info.DataSourceName;
				
				Crownwood.Magic.Controls.TabPage tp = GetNewTabPage();
				BindEventHandler(dg1, tp);

				// Registers the debugger's closing handler against its tab, so closing the tab can
				// go through FrmDebug_Closing.
				MainForm.Closings.Add(tp, new CancelEventHandler(dg1.FrmDebug_Closing));
				(tp).Controls.Add(dg1);
				tp.Title = dg1.Text;

				ResizeForm(dg1, tp);
			}
		}

		private void AddDebugInformation(object sender, EventArgs e)
		{
			if (tvConnection.SelectedNode != null)
			{
				NodeData data = GetNodeData(tvConnection.SelectedNode);
				// Only procedures, functions and packages get an ALTER ... COMPILE DEBUG
				// statement; any other node type returns before anything is executed.
				string sql = "alter ";
				string objName = GetPrefixOfObject(tvConnection.SelectedNode) + tvConnection.SelectedNode.Text;
				if (data.NodeType == ClsNodeType.EnumNodeType.Procedure)
				{
					sql = "alter procedure " + objName + " compile debug";
				}
				else if (data.NodeType == ClsNodeType.EnumNodeType.SelfFunction)
				{
					sql = "alter function " + objName + " compile debug";
				}
				else if (data.NodeType == ClsNodeType.EnumNodeType.Package)
				{
					sql = "alter package " + objName + " compile debug";
				}
				else
				{
					return;
				}
				try
				{
					data.Connection.CEO.Execute(sql);
					// A package needs a second statement for its body after the specification; if
					// the first statement throws, the body is not compiled.
					if (data.NodeType == ClsNodeType.EnumNodeType.Package)
					{
						sql = "alter package " + objName + " compile debug body" ;
						data.Connection.CEO.Execute(sql);
					}
					MessageBox.Show(this,res.GetString(1),MessageboxTitle.Title.Information);
				}
				catch(Exception ex)
				{
					ExceptionDialog.Show(ex.Message,Garrevex.Common.Resource.MessageboxTitle.Title.Information,ex);
				}
			}
		}

		/// <summary>
		/// Loads the DDL of an index, foreign key or trigger under a table into a new SQL editor;
		/// the table is the grandparent of the selected node.
		/// </summary>
		private void RebuildSpecialDBObject(object sender, EventArgs e)
		{
			NodeData data = GetNodeData(tvConnection.SelectedNode);
			string objName = GetPrefixOfObject(tvConnection.SelectedNode.Parent.Parent) 
				+ tvConnection.SelectedNode.Parent.Parent.Text;

			string sql;
			if (data.NodeType == ClsNodeType.EnumNodeType.Index)
			{
				IndexDDL index = new IndexDDL(objName, data.Connection, EnumObjectType.Table);
				// The index name is the node text before "=>", e.g. "IX_A=>COL1" gives "IX_A"; the
				// foreign-key name is likewise the text before " on ".
				int index_position = tvConnection.SelectedNode.Text.IndexOf("=>");
				string index_name = tvConnection.SelectedNode.Text.Substring(0,index_position);
				sql = index.GetDDL(index_name);
			}
			else if (data.NodeType == ClsNodeType.EnumNodeType.ForeignKey)
			{
				ForeignKeyList fkeys = new ForeignKeyList(objName, data.Connection, EnumObjectType.Table);
				int fk_position = tvConnection.SelectedNode.Text.IndexOf(" on ");
				string fk_name = tvConnection.SelectedNode.Text.Substring(0,fk_position);
				sql = fkeys.GetDDL(fk_name); 
			}
			else if (data.NodeType == ClsNodeType.EnumNodeType.Trigger)
			{
				string t_name;
				// A trailing "*" marks a trigger name that is used as written, without the star
				// and without the table's prefix; other names get the grandparent's prefix.
				if(tvConnection.SelectedNode.Text.EndsWith("*"))
				{
					t_name = tvConnection.SelectedNode.Text.TrimEnd(new char[]{'*'}); 
				}
				else
				{
					t_name = GetPrefixOfObject(tvConnection.SelectedNode.Parent.Parent) 
						+ tvConnection.SelectedNode.Text;
				}

				TriggerDDL trigger = new TriggerDDL(t_name, data.Connection, EnumObjectType.Trigger);
				sql = trigger.GetDDL();
			}
			else
			{
				return;
			}					
			Garrevex.Tool.DBExpert.Form.FrmSQLEditor edt1 = new FrmSQLEditor(++currentEditorIndex);
			edt1.Connection = data.Connection;
			OleCSNInfo info = new OleCSNInfo(data.Connection.OleCSN);
			edt1.MainTitle = res.GetString("CreatePopupMenu.M12") 
				+ "--" + tvConnection.SelectedNode.Text 
				+ "--" + info.DataSourceName;
			edt1.SQL = sql;
			edt1.DSN_TYPE = data.DSN_TYPE;
			// MySQL DDL is shown with "//" as the editor's statement delimiter, presumably so that
			// bodies containing semicolons stay one statement.
			if (edt1.DSN_TYPE == TDSN_TYPE.DSN_MYSQL)
			{
				edt1.DelimiterForMySQL = "//";
			}
			
			Crownwood.Magic.Controls.TabPage tp = GetNewTabPage();
			BindEventHandler(edt1, tp);

			MainForm.Closings.Add(tp, new CancelEventHandler(edt1.FrmSQLEditor_Closing));
			(tp).Controls.Add(edt1);
			tp.Title = edt1.Text;

			ResizeForm(edt1, tp);
		}
		#endregion

		#region Other Function for Menu

		/// <summary>
		/// Opens the create-table designer in a new tab, using the selected node's prefix for the
		/// new table's owner.
		/// </summary>
		private void CreateTable(object sender, EventArgs e)
		{
			string prefix = GetPrefixOfObject(tvConnection.SelectedNode);
			Garrevex.Tool.DBExpert.CreateTable.FrmCreateTable createTable1 = new FrmCreateTable(++currentCreateIndex);
			createTable1.Prefix = prefix;
			NodeData data = GetNodeData(tvConnection.SelectedNode);
			createTable1.Connection = data.Connection;
			OleCSNInfo info = createTable1.Connection.GetOleCSNInfo();
			createTable1.MainTitle = info.DataSourceName;
            
			Crownwood.Magic.Controls.TabPage tp = GetNewTabPage();
			BindEventHandler(createTable1, tp);

			(tp).Controls.Add(createTable1);
			tp.Title = createTable1.Text;

			ResizeForm(createTable1, tp);
		}

		/// <summary>
		/// Shows progress as object name, position and total through the same resource format.
		/// Refresh repaints the control at once, so the status text updates while the caller's loop
		/// keeps the UI thread busy.
		/// </summary>
		private void dic_OnGetInfo(string objectName, int sequence, int objectCount)
		{
			_statusBar.Text = string.Format(res.GetString(1), objectName, sequence, objectCount);
			this.Refresh();
		}
		private void dic_OnWriteInfo(string objectName, int sequence, int objectCount)
		{
			_statusBar.Text = string.Format(res.GetString(1), objectName, sequence, objectCount);
			this.Refresh();
		}

		/// <summary>
		/// The selected node's parent is the table, so its name and database/schema feed the "Add
		/// Column" template wizard. A generated statement opens in a new editor only when the
		/// wizard returns OK.
		/// </summary>
		private void AddColumn(object sender, EventArgs e)
		{
			string schema_owner = GetPrefixOfObject(tvConnection.SelectedNode);
			NodeData data = GetNodeData(tvConnection.SelectedNode);
			Garrevex.Windows.UI.SQLEditor.Template.TplReader tpl = new Garrevex.Windows.UI.SQLEditor.Template.TplReader(data.DSN_TYPE);
						
			Garrevex.Windows.UI.SQLEditor.Template.TplReader.TemplateSQL tplSQL = tpl.GetStatement("DDL For Table", "Add Column");
			Garrevex.Windows.UI.SQLEditor.Template.FrmTemplateWizard wizard = new Garrevex.Windows.UI.SQLEditor.Template.FrmTemplateWizard();
			wizard.DSN_TYPE = data.DSN_TYPE;
			wizard.TplSQL = tplSQL;
			
			string obj_name = GetPrefixOfObject(tvConnection.SelectedNode.Parent) + tvConnection.SelectedNode.Parent.Text;
			wizard.Parameters.Add("ObjectName",obj_name);
			wizard.Parameters.Add("DBOrSchema",GetDbOrSchema(tvConnection.SelectedNode.Parent));
			wizard.Parameters.Add("Connection",data.Connection);

			if (wizard.ShowDialog() == DialogResult.OK)
			{
				Garrevex.Tool.DBExpert.Form.FrmSQLEditor edt1 = new FrmSQLEditor(++currentEditorIndex);
				edt1.Connection = data.Connection;
				OleCSNInfo info = data.Connection.GetOleCSNInfo();
				// The editor's DSN type comes from the parsed connection string, not from the
				// node's NodeData.
				edt1.DSN_TYPE = info.DSNType;
				edt1.MainTitle = info.DataSourceName;
				int selectionStartOffset;
				int cursorOffset;
				edt1.SQL = wizard.GetSQL(out selectionStartOffset, out cursorOffset);
				
				Crownwood.Magic.Controls.TabPage tp = GetNewTabPage();
				BindEventHandler(edt1, tp);
                
				MainForm.Closings.Add(tp, new CancelEventHandler(edt1.FrmSQLEditor_Closing));
				(tp).Controls.Add(edt1);
				tp.Title = edt1.Text;

				ResizeForm(edt1, tp);
			}
		}
		#endregion
	}
}
