/*
 * Manages the database connections shown in the connection tree and the tool panels opened from
 * it. Each connection node keeps a NodeData in its Tag, holding the open DBConnection and a
 * ConnectionInfo with the stored connection string and list styles. ChangeCSN opens a connection
 * and attaches it to the node, Disconnect and RemoveConnection close it, and SaveCSNToRegistor
 * rewrites Garrevex.Ini from the root node's children after each change. Panels for DDL extraction
 * and procedure execution open in new tab pages and are wired through BindEventHandler, whose
 * Load, TextChanged and Closed handlers keep the mWin window menu and the per-kind panel counters
 * in step. SetStatusText and RestoreStatus share oldText and needRestore to swap the status bar
 * text while connecting.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.IO;
using System.Resources;
using Microsoft.Win32;
using Crownwood.Magic.Menus;
using Crownwood.Magic.Controls;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Windows.UI;
using Garrevex.Data;
using Garrevex.Data.DDL;
using Garrevex.DbAccess;
using Garrevex.Tool.DBExpert;
using Garrevex.Tool.DBExpert.CreateTable;
using Garrevex.Tool.SQLBuilder.Form;
using TabPage = Crownwood.Magic.Controls.TabPage;

namespace Garrevex.Tool.DBExpert.Form
{
	public partial class ConnectionExplorer : System.Windows.Forms.UserControl
	{
		#region 使用者激發事件
		/// <summary>
		/// Opens a DDL extraction panel covering every child of the selected node. If the node is
		/// still marked as loading, its children are cleared and tvConnection_AfterExpand is called
		/// directly so the real children exist before they are read. Only the first child is tried
		/// with IsValid. If that check fails, a message shows the DSN type without its first four
		/// characters, e.g. "DSN_ORACLE" becomes "ORACLE", and no panel opens.
		/// </summary>
		private void GenerateDDLList(object sender, System.EventArgs e)
		{
			if ( tvConnection.SelectedNode != null && tvConnection.SelectedNode.Nodes.Count >0 )
			{
				if (tvConnection.IsLoadingNode(tvConnection.SelectedNode))
				{
					TreeViewEventArgs tvE = new TreeViewEventArgs(tvConnection.SelectedNode,TreeViewAction.Expand);
					tvConnection.SelectedNode.Nodes.Clear();
					tvConnection_AfterExpand(tvConnection,tvE);
				}

				ClsNodeType.EnumNodeType childType=GetChildNodeType(tvConnection.SelectedNode);
				ConnectionExplorer.NodeData nodeData=GetNodeData(tvConnection.SelectedNode);
				// Checked again because refilling the children may leave the node with none.
				if ( tvConnection.SelectedNode.Nodes.Count > 0 )
				{
					// The prefix is taken from the first child and added to every child name, so
					// all children must share it.
					string prefix=GetPrefixOfObject(tvConnection.SelectedNode.Nodes[0]);
					Garrevex.Data.DDL.ObjectDDL testDDL=Garrevex.Data.DDL.ObjectDDLManager.CreateAObjectDDL(prefix+tvConnection.SelectedNode.Nodes[0].Text,nodeData.Connection,ClsNodeType.ToEnumObjectType(childType));
					if ( testDDL.IsValid()	)
					{
						// Pre-incrementing keeps the panel ID equal to the number in the title;
						// editor_Closed lowers the counter when the newest extractor closes.
						FrmObjectsDDL ddl=new FrmObjectsDDL(++currentExtractorIndex);
						ddl.Connection = nodeData.Connection;
						foreach(System.Windows.Forms.TreeNode node in tvConnection.SelectedNode.Nodes)
							ddl.Objects.Add(prefix+node.Text);


						Garrevex.Data.OleCSNInfo csnInfo=new Garrevex.Data.OleCSNInfo(nodeData.Connection.OleCSN);
						// Gives a title like "<panel text>--MyDSN--3", which becomes the tab title
						// and, through editor_Load, the window menu label.
						ddl.Text=ddl.Text + @"--" + csnInfo.DataSourceName + @"--" + currentExtractorIndex.ToString();
						ddl.ObjectType=ClsNodeType.ToEnumObjectType(childType);

						TabPage tab=GetNewTabPage();

						// Handlers are attached before the panel is added to the tab so
						// editor_Load receives its Load event and lists it in the window menu.
						BindEventHandler((UserControl)ddl,tab);
						tab.Controls.Add(ddl);

						tab.Title=ddl.Text;
						ResizeForm(ddl,tab);
					}
					else
						System.Windows.Forms.MessageBox.Show(string.Format(res.GetString("WorkingOn"),nodeData.DSN_TYPE.ToString().Substring(4)),MessageboxTitle.Title.Information);
				}
			}
		}
		private string GetExtractText()
		{
			return this.Text;
		}

		/// <summary>
		/// May be left null; SetStatusText and RestoreStatus then do nothing.
		/// </summary>
		public StatusBar statusBar
		{
			get
			{
				return _statusBar;
			}
			set
			{
				_statusBar=value;
			}
		}
		/// <summary>
		/// Keeps the current bar text in oldText so RestoreStatus can put it back after the
		/// connection attempt.
		/// </summary>
		private void SetStatusText(string statusText)
		{
			if (_statusBar != null)
			{
				oldText=_statusBar.Text;
				_statusBar.Text=statusText;
				needRestore=true;
			}
		}
		/// <summary>
		/// Writes back the text saved by SetStatusText. ChangeCSN calls it on several paths, and
		/// each call writes the same saved text.
		/// </summary>
		private void RestoreStatus()
		{
			if (_statusBar != null && needRestore)
			{
				_statusBar.Text=oldText;
			}
		}
		/// <summary>
		/// Both open attempts go through one DBConnection. If the password is not saved and a
		/// prompt is needed, the login dialog is shown before the first open, and a later failure
		/// is final. Otherwise an invalid-login failure on the first open shows the dialog once and
		/// retries, returning 2 on success. On success the connection is stored on the node, the
		/// node is renamed and marked for loading, and the connection list is saved.
		/// </summary>
		private int ChangeCSN(DbCatalog PDBType,string New_CSN,TreeNode node)
		{
			//Try Correct CSN and open
			//PDBType 為Provider類型
			//New_CSN 為OLEDB、ODBC、.NET用ConnectionString
			//return -1=Cancel/Failed 1=OK 2=OK But Changed UID, PWD 

			int openResult=0;
			// True when the login dialog was already shown before the first open, so the catch
			// block reports the error instead of prompting again.
			bool neverShowLoginUI = false;
			DBConnection connection=new DBConnection(PDBType,New_CSN);

			OleCSNInfo csnInfo=new OleCSNInfo(connection.OleCSN);
			if ( ! csnInfo.IsSavePassword )
			{
				// The dialog edits the connection string as DBConnection produced it, not the
				// string passed in.
				New_CSN=connection.OleCSN;
				if ( !csnInfo.NeedNotLoginPrompt )
				{
					neverShowLoginUI = true;
					if ( ! FormDbLogin.GetLoginParam(PDBType,ref New_CSN) )
						return -1;
				}
			}
			// ODBC connections take their string from csnInfo.ODBCCSN. The retry after login does
			// the same.
			if ( csnInfo.DBType == DbCatalog.ODBC )
			{
				connection.DBType=DbCatalog.ODBC;
				connection.ConnectionString=csnInfo.ODBCCSN;
			}
			else
			{
				connection.ConnectionString=New_CSN;
			}
			//Display Connecting StatusBar and Open DB			
			SetStatusText(res.GetString(1));
			// Open can throw or return without reaching Open state; the second case gives -1 with
			// no message.
			try
			{
				connection.Open();
				RestoreStatus();
				if (connection.State == ConnectionState.Open)
				{
					RestoreStatus();
					openResult=1;
				}
				else
				{
					RestoreStatus();
					openResult=-1;
				}
			}
			catch (Exception odbce)
			{
				// Any other failure shows the exception through ExceptionDialog, restores the
				// status text and returns -1.
				if ( ! neverShowLoginUI  )
				{
					//if Login Failed,Call Login UI
					if ( DBConnection.IsInvalidLogin(odbce) )
					{
						// Cancelling the login dialog returns -1 with no error shown.
						if ( ! FormDbLogin.GetLoginParam(PDBType,ref New_CSN) )
						{
							RestoreStatus();
							return -1;
						}
						if (csnInfo.DBType==DbCatalog.ODBC)
						{
							connection.DBType=DbCatalog.ODBC;
							connection.ConnectionString=csnInfo.ODBCCSN;
						}
						else
							connection.ConnectionString=New_CSN;
						try
						{
							connection.Open();
							if (connection.State == ConnectionState.Open)
							{
								// 2 tells the caller the user typed new login details in the
								// dialog.
								openResult=2;
							}
							else
							{
								RestoreStatus();
								openResult=-1;
							}
						}
						catch (Exception ee)
						{
							ExceptionDialog.Show(res.GetString(2),MessageboxTitle.Title.Information,ee);
							RestoreStatus();
							return -1;
						}
					}
					else
					{
						ExceptionDialog.Show(res.GetString(2),MessageboxTitle.Title.Information,odbce);
						RestoreStatus();
						return -1;
					}
				}
				else
				{
					ExceptionDialog.Show(res.GetString(2),MessageboxTitle.Title.Information,odbce);
					RestoreStatus();
					return -1;
				}

			}


			// put csn to node
			if ( openResult == 1 || openResult == 2 )
			{
				// Reached only with 1 or 2, because every failure path has either returned or set
				// -1.
				RestoreStatus();
				NodeData nData=GetNodeData(node);
				nData.Connection=connection;
				WillShowObject willShowObject;
				// When both list styles are Disable, as in the entries WriteSampleCSN writes, they
				// are replaced by a WillShowObject built from the node's DSN type.
				if (nData.ExtendData.ShowWhichObjects.AllDBObject == Garrevex.Data.EnumObjectListStyle.Disable&&nData.ExtendData.ShowWhichObjects.SystemObject == Garrevex.Data.EnumObjectListStyle.Disable)
				{
					willShowObject=new WillShowObject(nData.DSN_TYPE);
					nData.ExtendData.ShowWhichObjects=willShowObject;
				}
				// ExtendData is refreshed from the opened connection's string, so details entered
				// at login are what SaveCSNToRegistor writes.
				OleCSNInfo ocInfo=new OleCSNInfo(connection.OleCSN);
				nData.ExtendData.ConnectionString=ocInfo.CSNNoProvider;
				nData.ExtendData.DBType=ocInfo.DBType;
				node.Text=ocInfo.DataSourceName;
				node.Tag=nData;
				node.ImageIndex=8;
				node.SelectedImageIndex=8;
				// Marking the node as loading and collapsing it makes its children load on the
				// next expand.
				tvConnection.SetNodeAsLoading(node);
				node.Collapse();				
				SaveCSNToRegistor();
			}
			return openResult;
		}

		/// <summary>
		/// Does nothing when the node already has a connection. ChangeAddIns runs after the attempt
		/// whatever ChangeCSN returned.
		/// </summary>
		private void ConnectToDB(TreeNode node)
		{
			NodeData nodeData=GetNodeData(node);
			if ( nodeData.Connection == null)
			{
				ConnectionInfo connInfo=nodeData.ExtendData;
				ChangeCSN(connInfo.DBType,connInfo.ConnectionString,node);
				ChangeAddIns(node);
			}
			else
				return;
			
		}

		private void ConnectToDB(object sender, System.EventArgs e)
		{
			
			ConnectToDB(tvConnection.SelectedNode);

		}
			
		/// <summary>
		/// MainForm.CanDisconnect can refuse, and then nothing changes. Child windows for this
		/// connection are closed before the connection itself. The node loses its children and
		/// connection, and the popup menu and add-ins are rebuilt for the node's new state.
		/// </summary>
		private void Disconnect(object sender, System.EventArgs e)
		{
			NodeData nodeData=GetNodeData(tvConnection.SelectedNode);
			if ( ! MainForm.CanDisconnect(nodeData.Connection) )
			{
				return;
			}
			tvConnection.SelectedNode.Nodes.Clear();
			//關閉屬於此DSN之子視窗
			MainForm.RemoveAllChildWin(nodeData.Connection);
			nodeData.Connection.Close();
			nodeData.Connection=null;
			tvConnection.SelectedNode.Tag=nodeData;
			tvConnection.SelectedNode.ImageIndex=9;
			tvConnection.SelectedNode.SelectedImageIndex=9;
			if ( _mPopMenu != null)
			{
				_mPopMenu.MenuCommands.Clear();
				CreatePopupMenu(_mPopMenu.MenuCommands,tvConnection.SelectedNode);
			}
			//v2.7 改為各DBPackageProivder各自顯示					
			ChangeAddIns(tvConnection.SelectedNode);
			Garrevex.Common.RevokeMemory.ReduceMemoryFootPrint();

		}
		/// <summary>
		/// While this is null, selecting a node rebuilds neither the popup menu nor the add-ins.
		/// </summary>
		public MenuCommand mPopMenu
		{
			get
			{
				return _mPopMenu;
			}
			set
			{
				_mPopMenu = value;
			}
		}
		#endregion
		/// <summary>
		/// Writes five ODBC entries to Garrevex.Ini, one per file in the Sample folder beside the
		/// assembly. Each entry has both list styles set to Disable, so ChangeCSN gives them
		/// default list styles on first connect.
		/// </summary>
		private void WriteSampleCSN()
		{
			IAccessConnection fileConn;
			string currentPath=System.IO.Path.GetDirectoryName((Assembly.GetExecutingAssembly()).Location);
			string fileFullPath=System.IO.Path.Combine(currentPath,"Garrevex.Ini");
			fileConn=new FileAccessConnection(fileFullPath);
			fileConn.Init();
			currentPath=System.IO.Path.Combine(currentPath,"Sample");
			fileFullPath=System.IO.Path.Combine(currentPath,"Sample.txt");
			string plainCSN=ODBCCSNBuilder.GetCSN(fileFullPath);
			ConnectionInfo conn=new ConnectionInfo();
			conn.ConnectionString=plainCSN;
			conn.DBType=DbCatalog.ODBC;
			conn.ShowWhichObjects.AllDBObject=Garrevex.Data.EnumObjectListStyle.Disable;
			conn.ShowWhichObjects.SystemObject=Garrevex.Data.EnumObjectListStyle.Disable;
			fileConn.Write(conn);
			fileFullPath=System.IO.Path.Combine(currentPath,"Sample.xls");
			plainCSN=ODBCCSNBuilder.GetCSN(fileFullPath);
			conn=new ConnectionInfo();
			conn.ConnectionString=plainCSN;
			conn.DBType=DbCatalog.ODBC;
			conn.ShowWhichObjects.AllDBObject=Garrevex.Data.EnumObjectListStyle.Disable;
			conn.ShowWhichObjects.SystemObject=Garrevex.Data.EnumObjectListStyle.Disable;
			fileConn.Write(conn);
			fileFullPath=System.IO.Path.Combine(currentPath,"Sample.mdb");
			plainCSN=ODBCCSNBuilder.GetCSN(fileFullPath);
			conn=new ConnectionInfo();
			conn.ConnectionString=plainCSN;
			conn.DBType=DbCatalog.ODBC;
			conn.ShowWhichObjects.AllDBObject=Garrevex.Data.EnumObjectListStyle.Disable;
			conn.ShowWhichObjects.SystemObject=Garrevex.Data.EnumObjectListStyle.Disable;
			fileConn.Write(conn);
			fileFullPath=System.IO.Path.Combine(currentPath,"Sample.dbf");
			plainCSN=ODBCCSNBuilder.GetCSN(fileFullPath);
			conn=new ConnectionInfo();
			conn.ConnectionString=plainCSN;
			conn.DBType=DbCatalog.ODBC;
			conn.ShowWhichObjects.AllDBObject=Garrevex.Data.EnumObjectListStyle.Disable;
			conn.ShowWhichObjects.SystemObject=Garrevex.Data.EnumObjectListStyle.Disable;
			fileConn.Write(conn);
			fileFullPath=System.IO.Path.Combine(currentPath,"employee.db");
			plainCSN=ODBCCSNBuilder.GetCSN(fileFullPath);
			conn=new ConnectionInfo();
			conn.ConnectionString=plainCSN;
			conn.DBType=DbCatalog.ODBC;
			conn.ShowWhichObjects.AllDBObject=Garrevex.Data.EnumObjectListStyle.Disable;
			conn.ShowWhichObjects.SystemObject=Garrevex.Data.EnumObjectListStyle.Disable;
			fileConn.Write(conn);
		}
		/// <summary>
		/// Writes to Garrevex.Ini in the assembly's folder, not the registry. It writes one entry
		/// per direct child of the root node, in tree order, with the password passed through
		/// SimpleCrypt first. Any exception is shown in a dialog and not rethrown.
		/// </summary>
		private void SaveCSNToRegistor()
		{
			IAccessConnection fileConn;
			string currentPath=System.IO.Path.GetDirectoryName((Assembly.GetExecutingAssembly()).Location);
			string fileFullPath=System.IO.Path.Combine(currentPath,"Garrevex.Ini");
			fileConn=new FileAccessConnection(fileFullPath);
			try
			{					
				fileConn.Init();
				for (int i=0;i<tvConnection.Nodes[0].Nodes.Count;i++)
				{
					TreeNode node=tvConnection.Nodes[0].Nodes[i];
					NodeData nodeData=GetNodeData(node);
					// Built from the stored ExtendData, not the live connection, so nodes that are
					// not connected are saved too.
					OleCSNInfo ocInfo=new OleCSNInfo(nodeData.ExtendData.DBType,nodeData.ExtendData.ConnectionString);
					SimpleCrypt SimpleCrypt = new SimpleCrypt("SIMPLE_CRYPT_KEY_PLACEHOLDER");
					ocInfo.Password=SimpleCrypt.GetEncryptPassword(ocInfo.Password);
					ConnectionInfo conn=new ConnectionInfo();
					conn.ConnectionString=ocInfo.CSNNoProvider;
					conn.DBType=ocInfo.DBType;
					conn.ShowWhichObjects.AllDBObject=nodeData.ExtendData.ShowWhichObjects.AllDBObject;
					conn.ShowWhichObjects.SystemObject=nodeData.ExtendData.ShowWhichObjects.SystemObject;
					fileConn.Write(conn);
				}					
			}
			catch(Exception ee)
			{
				ExceptionDialog.Show(res.GetString("SaveCSNToRegistor.M1"),MessageboxTitle.Title.Error,ee);
			}
			
		}
		/// <summary>
		/// Replaces the whole tree with the single root node kept in this control's resources, then
		/// expands it.
		/// </summary>
		private void InitTree()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(this.GetType());
			tvConnection.Nodes.Clear();
			tvConnection.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {(System.Windows.Forms.TreeNode)(resources.GetObject("tvConnection.Nodes"))});
			tvConnection.Nodes[0].SelectedImageIndex = 24;
			tvConnection.Nodes[0].ImageIndex = 24;
			tvConnection.Nodes[0].Expand();
		}
		/// <summary>
		/// Asks for confirmation first. For a connected node, CanDisconnect can still cancel the
		/// removal. The connection is closed, the node removed and the list saved. If no
		/// connections are left, the tree is rebuilt so the root keeps its resource contents.
		/// </summary>
		private void RemoveConnection(object sender,EventArgs e)
		{
			if (MessageBox.Show(string.Format(res.GetString(1),tvConnection.SelectedNode.Text),	MessageboxTitle.Title.Question, MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
				return;
			//// 關閉相關的視窗
			NodeData nodeData=GetNodeData(tvConnection.SelectedNode);
			if ( nodeData.Connection != null )
			{
				//判斷有無正在執行的程式
				if ( ! MainForm.CanDisconnect(nodeData.Connection) )
					return;

				tvConnection.SelectedNode.Nodes.Clear();
				//關閉屬於此DSN之子視窗
				MainForm.RemoveAllChildWin(nodeData.Connection);
			}
			//關閉連線
			if ( nodeData.Connection != null)
				nodeData.Connection.Close();
			nodeData.Connection=null;
			Garrevex.Common.RevokeMemory.ReduceMemoryFootPrint();

			//移除
			tvConnection.SelectedNode.Remove();
			SaveCSNToRegistor();
			if ( tvConnection.Nodes[0].Nodes.Count == 0 )
				InitTree();
		}

		/// <summary>
		/// Offers a copy effect only for file drops; other data leaves the effect unchanged.
		/// </summary>
		private void tvConnection_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect= DragDropEffects.Copy;
			}
		
		}
		/// <summary>
		/// Adds an unconnected ODBC entry for a file. An empty connection string from
		/// ODBCCSNBuilder leaves the tree unchanged.
		/// </summary>
		private void ObsoluteFile(string fileName)
		{
			string newCSN = ODBCCSNBuilder.GetCSN(fileName);
			if ( newCSN != "" )
			{
				// A lone child with no Tag holds no NodeData, so it is cleared before the first
				// real connection is added beside it.
				if (tvConnection.Nodes[0].Nodes.Count==1 && tvConnection.Nodes[0].Nodes[0].Tag==null)
				{
					tvConnection.Nodes[0].Nodes.Clear();
				}
				OleCSNInfo ocInfoNew = new OleCSNInfo(DbCatalog.ODBC,newCSN);
				// Added as a loading node, so its children are filled on first expand once
				// connected.
				TreeNode node=tvConnection.AddaLoadingNode(tvConnection.Nodes[0].Nodes,ocInfoNew.DataSourceName);
				NodeData data=new NodeData();
				data.DSN_TYPE=ocInfoNew.DSNType;
				data.ExtendData=new ConnectionInfo();
				data.ExtendData.ConnectionString=ocInfoNew.CSNNoProvider;
				data.ExtendData.DBType=ocInfoNew.DBType;
				data.NodeType=ClsNodeType.EnumNodeType.Connection;
				node.Tag=data;
				node.ImageIndex=9;
				node.SelectedImageIndex=9;	
				SaveCSNToRegistor();
			}
		}

		/// <summary>
		/// Only the first dropped item is handled; the loop breaks after it in both branches. A
		/// path that is not an existing file, such as a folder, is ignored.
		/// </summary>
		private void tvConnection_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{                    
				Array droppedFiles = (Array)e.Data.GetData(DataFormats.FileDrop);
				if (droppedFiles!=null) 
				{
					foreach(object droppedFile  in droppedFiles) 
					{
						if ( ! System.IO.File.Exists(droppedFile.ToString()) )
							break;
						ObsoluteFile(droppedFile.ToString());
						break;
					}
				}
			}		
		}

		/// <summary>
		/// Only nodes showing image 0 or 1 are changed: a node that is still expanded gets 1,
		/// otherwise 0.
		/// </summary>
		private void tvConnection_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
				if (e.Node.ImageIndex==0  || e.Node.ImageIndex==1)
				{
					if ( e.Node.IsExpanded )
					{
						e.Node.ImageIndex=1;
						e.Node.SelectedImageIndex=1;
					}
					else
					{
						e.Node.ImageIndex=0;
						e.Node.SelectedImageIndex=0;
					}
				}
		}

		/// <summary>
		/// The popup menu and add-ins are rebuilt for each selection, but only once mPopMenu has
		/// been set.
		/// </summary>
		private void tvConnection_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (_mPopMenu != null)
			{
				mPopMenu.MenuCommands.Clear();
				CreatePopupMenu(mPopMenu.MenuCommands,(System.Windows.Forms.TreeNode) e.Node);
				ChangeAddIns(e.Node);
			}
		}

		/// <summary>
		/// For a Member node, the object is the grandparent node with its prefix, and the member
		/// name may end in an overload suffix. For "GET_ITEM(2)" the regex finds "(2)" at the end,
		/// so Overload becomes 2 and MemberName becomes "GET_ITEM". "A(1)B" has its match away from
		/// the end and stays unchanged with Overload -100. Other nodes map Procedure and
		/// SelfFunction to their object types and anything else to None.
		/// </summary>
		private void ExecutePackage(object sender, System.EventArgs e)
		{
			if (tvConnection.SelectedNode != null)
			{
				NodeData nodeData = GetNodeData(tvConnection.SelectedNode);
				FrmExecuteProcedure frmExecutor=new FrmExecuteProcedure(++currentExecutorIndex);
				if ( nodeData.NodeType == ClsNodeType.EnumNodeType.Member )
				{
					frmExecutor.ObjectType=EnumObjectType.Package;
					frmExecutor.ObjectName=GetPrefixOfObject(tvConnection.SelectedNode.Parent.Parent)+tvConnection.SelectedNode.Parent.Parent.Text;
					frmExecutor.MemberName=tvConnection.SelectedNode.Text;
					frmExecutor.Overload = -100;
					Regex regex=new Regex(@"\([0-9]{1,}\)",RegexOptions.RightToLeft);
					Match match= regex.Match(frmExecutor.MemberName);
					if ( match.Success && frmExecutor.MemberName.EndsWith(match.Value) )
					{
						frmExecutor.Overload=int.Parse(match.Value.Substring(1,match.Length-2));
						frmExecutor.MemberName = frmExecutor.MemberName.Substring(0,frmExecutor.MemberName.Length-match.Length);
					}
				}
				else
				{
					if ( nodeData.NodeType == ClsNodeType.EnumNodeType.Procedure)
						frmExecutor.ObjectType=EnumObjectType.Procedure;
					else if ( nodeData.NodeType == ClsNodeType.EnumNodeType.SelfFunction)
						frmExecutor.ObjectType=EnumObjectType.SelfFunction;
					else
						frmExecutor.ObjectType=EnumObjectType.None;
					frmExecutor.ObjectName=GetPrefixOfObject(tvConnection.SelectedNode)+tvConnection.SelectedNode.Text;
				}
				// The connection comes from the selected node's own NodeData, even for Member
				// nodes whose object name comes from the grandparent.
				frmExecutor.Connection=nodeData.Connection;
				OleCSNInfo connInfo=new OleCSNInfo(frmExecutor.Connection.OleCSN);
				frmExecutor.MainTitle=connInfo.DataSourceName;
				TabPage tab=GetNewTabPage();
				BindEventHandler((UserControl)frmExecutor,tab);
				tab.Controls.Add(frmExecutor);
				tab.Title=frmExecutor.Text;
				ResizeForm(frmExecutor,tab);
			}
		}
		public Crownwood.Magic.Menus.MenuCommand mWin
		{
			get
			{
				return _mWin;
			}
			set
			{
				_mWin = value;
			}
		}
		/// <summary>
		/// Adds a loaded panel to the window menu as "&lt;kind&gt;--&lt;text&gt;", with the panel
		/// kept in Tag for later lookup. The first six commands are fixed, so a count of exactly
		/// six means this is the first panel, and a separator is added before it. Panels of other
		/// types return without a menu item.
		/// </summary>
		private void editor_Load(object sender, System.EventArgs e)
		{
			if ( sender is UserControl)
			{
				UserControl child=(UserControl) sender;
				if ( mWin.MenuCommands.Count==6)
					mWin.MenuCommands.Add(new MenuCommand("-"));
				//check object type
				string childType;
				if ( child is FrmSQLBuilder)
					childType="Builder";
				else if (child is FrmSQLEditor || child is FrmSQLEditorForPackage)
					childType="Editor";
				else if (child is FrmObjectsDDL)
					childType="Extract DDL";
				else if (child is FrmExecuteProcedure)
					childType="Executor";
				else if(child is FrmDebug)
					childType = "Debug";
				else if(child is FrmCreateTable)
					childType = "Create";
				else if (child is FrmExplainPlan)
					childType = "Explainer";
				//v1.7 增加Plan Explainer
				else
					return;									

				MenuCommand mItem=new MenuCommand(childType + @"--" + child.Text);
				mItem.Tag=child;
				mItem.Click+=new EventHandler(menu_Click);
                mWin.MenuCommands.Add(mItem);
				statusBar.Text = child.Text;
			}
		}
		/// <summary>
		/// Finds the menu item tagged with the changed panel, starting after the six fixed
		/// commands, and relabels it with its kind prefix. Then it copies the new text to the tab
		/// title and the status bar. The panel's Parent is cast to TabPage, so it must be hosted in
		/// one.
		/// </summary>
		private void editor_TextChanged(object sender, System.EventArgs e)
		{
			for (int i=6;i<mWin.MenuCommands.Count;i++)
			{
				if (mWin.MenuCommands[i].Tag==sender)
				{
					mWin.MenuCommands[i].Text=((UserControl)sender).Text;
					if ( mWin.MenuCommands[i].Tag is FrmSQLEditor || mWin.MenuCommands[i].Tag is FrmSQLEditorForPackage)
						mWin.MenuCommands[i].Text="Editor--"+mWin.MenuCommands[i].Text;
					else if (mWin.MenuCommands[i].Tag is FrmSQLBuilder)
						mWin.MenuCommands[i].Text="Builder--"+mWin.MenuCommands[i].Text;
					else if (mWin.MenuCommands[i].Tag is FrmObjectsDDL)
						mWin.MenuCommands[i].Text="Extract DDL--"+mWin.MenuCommands[i].Text;
					else if (mWin.MenuCommands[i].Tag is FrmCreateTable)
						mWin.MenuCommands[i].Text="Create Table--"+mWin.MenuCommands[i].Text;
					else if (mWin.MenuCommands[i].Tag is FrmExplainPlan)
						mWin.MenuCommands[i].Text="Explainer--"+mWin.MenuCommands[i].Text;
				}
			}
			TabPage page=(TabPage)((UserControl)sender).Parent;
			if ( page != null)
			{
				page.Title=((UserControl)sender).Text;
				statusBar.Text=page.Title;
			}
		}
		/// <summary>
		/// Calls the two-argument overload with no tab page.
		/// </summary>
		private void BindEventHandler(System.Windows.Forms.Form form)
		{
			BindEventHandler(form,null);
		}
		/// <summary>
		/// editor_Closed is registered in MainForm.Closeds under the given page, not on the control
		/// itself.
		/// </summary>
		private void BindEventHandler(UserControl form,TabPage page)
		{
			form.Load+=new EventHandler(editor_Load);
			form.TextChanged+=new EventHandler(editor_TextChanged);
			MainForm.Closeds.Add(page,new EventHandler(editor_Closed));
		}
		private void BindEventHandler(System.Windows.Forms.Form form,TabPage page)
		{
			form.Load+=new EventHandler(editor_Load);
			form.TextChanged+=new EventHandler(editor_TextChanged);
			MainForm.Closeds.Add(page,new EventHandler(editor_Closed));
		}
		/// <summary>
		/// Removes the closed panel's item from the window menu. If the panel's ID equals its
		/// kind's counter, the counter drops by one so the next panel reuses the number. With
		/// extractors 1, 2 and 3 open, closing 3 makes the next one 3 again, while closing 2 leaves
		/// the counter at 3. When the last remaining command is then the separator, it is removed
		/// as well.
		/// </summary>
		private void editor_Closed(object sender, System.EventArgs e)
		{
			//Do Some thing related {remove Window list}
			//where index 6 is default On MDI parent
			int startIndex=6;
			Garrevex.Common.RevokeMemory.ReduceMemoryFootPrint();
			for (int i=startIndex;i<mWin.MenuCommands.Count;i++)
			{
				if (mWin.MenuCommands[i].Tag==sender)
				{
					if ( mWin.MenuCommands[i].Tag is FrmSQLEditor)
					{
						FrmSQLEditor session=(FrmSQLEditor)mWin.MenuCommands[i].Tag;
						if ( session.ID == currentEditorIndex)
							currentEditorIndex--;
					}
					else if (mWin.MenuCommands[i].Tag is FrmSQLBuilder)
					{
						FrmSQLBuilder builder=(FrmSQLBuilder)mWin.MenuCommands[i].Tag;
						if (builder.ID == this.currentBuilderIndex)
							currentBuilderIndex--;
					}
					else if (mWin.MenuCommands[i].Tag is FrmSQLEditorForPackage)
					{
						FrmSQLEditorForPackage editor=(FrmSQLEditorForPackage)mWin.MenuCommands[i].Tag;
						if (editor.ID == currentEditorIndex)
							currentEditorIndex--;
					}
					else if (mWin.MenuCommands[i].Tag is FrmObjectsDDL)
					{
						FrmObjectsDDL ddl=(FrmObjectsDDL)mWin.MenuCommands[i].Tag;
						if (ddl.ID == currentExtractorIndex)
							currentExtractorIndex--;
					}
					else if (mWin.MenuCommands[i].Tag is FrmExecuteProcedure)
					{
						FrmExecuteProcedure executor=(FrmExecuteProcedure)mWin.MenuCommands[i].Tag;
						if (executor.ID == currentExecutorIndex)
							currentExecutorIndex--;
					}else if(mWin.MenuCommands[i].Tag is FrmDebug)
					{
						FrmDebug debug = (FrmDebug)mWin.MenuCommands[i].Tag;
						if(debug.ID == this.currentDebugIndex)
							this.currentDebugIndex--;
					}
					else if(mWin.MenuCommands[i].Tag is FrmExplainPlan)
					{
						FrmExplainPlan explainer = (FrmExplainPlan)mWin.MenuCommands[i].Tag;
						if(explainer.ID == this.currentExplainerIndex)
							this.currentExplainerIndex--;
					}
					mWin.MenuCommands.RemoveAt(i);
					//Remove '-' MeunItem
					if ( mWin.MenuCommands.Count>0 && mWin.MenuCommands[mWin.MenuCommands.Count-1].Text == "-")
						mWin.MenuCommands.RemoveAt(mWin.MenuCommands.Count-1);
					// Only the first matching item is removed; continuing would run against
					// indexes shifted by RemoveAt.
					break;
				}
			}
		}

		public MenuCommand mAddIn
		{
			get
			{
				return _mAddIn;
			}
			set
			{
				_mAddIn = value;
			}
		}
		//取得Oracle Bin Path
		private string GetDBBinPath(TDSN_TYPE dsn_type)
		{
			// Only Oracle is handled. It reads Last_home under ALL_HOMES, opens HOME plus that
			// value to read ORACLE_HOME, and returns its Bin subfolder if that folder exists. For
			// example, Last_home "0" opens SOFTWARE\ORACLE\HOME0. Every other path returns an
			// empty string.
			if ( dsn_type == TDSN_TYPE.DSN_ORACLE)
			{
				RegistryKey Key;
				Key=Registry.LocalMachine.OpenSubKey("SOFTWARE\\ORACLE\\ALL_HOMES",false);
				if ( Key != null)
				{
					string curItem;
					curItem=Key.GetValue("Last_home").ToString();
					Key.Close();								
					Key=Registry.LocalMachine.OpenSubKey("SOFTWARE\\ORACLE\\HOME"+curItem,false);
					if ( Key != null)
					{
						curItem=Key.GetValue("ORACLE_HOME").ToString();
						Key.Close();		
					}
					curItem = System.IO.Path.Combine(curItem,"Bin");
					if (System.IO.Directory.Exists(curItem))
						return curItem;
					else
						return "";
				}

			}
			return "";
		}
	}


}
