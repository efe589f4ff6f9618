/*
 * Context-menu handlers for the connection tree work on tvConnection.SelectedNode and read its
 * NodeData for the connection, node type and DSN_TYPE. Most handlers build DDL or a SELECT for the
 * chosen object and host an FrmSQLEditor or FrmSQLBuilder in a new tab page from MainForm. Each
 * tab is set up in the same steps: bind events, register the form's closing handler in
 * MainForm.Closings under that page, add the form, copy its Text into the title, then resize.
 * Editor and builder numbers come from currentEditorIndex and currentBuilderIndex, which are
 * incremented before each new form is built. Other handlers drop objects, copy names or DDL to the
 * clipboard, refresh child nodes, or export dictionary documents to a file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.Data.DBInfo;
using Garrevex.Data.DDL;
using Garrevex.Tool.SQLBuilder;
using Garrevex.Windows.UI;
using TabPage = Crownwood.Magic.Controls.TabPage;
using TabControl = Crownwood.Magic.Controls.TabControl;

namespace Garrevex.Tool.DBExpert.Form
{
	public partial class ConnectionExplorer : UserControl
	{
		private void RebuildDBObject_Click(object sender, EventArgs e)
		{
			if(tvConnection.SelectedNode == null) return;

			// Only object nodes carry DDL. Folders, connections and other node kinds leave the
			// handler before the status text is changed.
			if (!IsDBObject(tvConnection.SelectedNode) && !IsOtherDBObject(tvConnection.SelectedNode))
				return;

			SetStatusText(res.GetString("CreateSQLBuilder.M1"));
			try
			{
				NodeData nd = GetNodeData(tvConnection.SelectedNode);
				// The object name is the node's prefix from GetPrefixOfObject joined to its text.
				// The tree node type is mapped to an EnumObjectType so the manager can pick the
				// matching DDL generator.
				ObjectDDL ddl = ObjectDDLManager.CreateAObjectDDL(GetPrefixOfObject(tvConnection.SelectedNode) + tvConnection.SelectedNode.Text, nd.Connection, ClsNodeType.ToEnumObjectType(GetNodeType(tvConnection.SelectedNode)));
				if (ddl.IsValid()) 
				{	 
					string sql = ddl.GetDDL();
					// An empty script means the object has no DDL to show, so no editor tab is
					// opened. A null result is not tested here, unlike in RebuildView.
					if (sql == "")
					{
						MessageBox.Show(string.Format(res.GetString(1), ddl.SchemaInfo.ObjectName), MessageboxTitle.Title.Information);
						return;
					}
					FrmSQLEditor editor = new FrmSQLEditor(++currentEditorIndex);
					editor.Connection = nd.Connection;
					OleCSNInfo ci = new OleCSNInfo(nd.Connection.OleCSN);
					editor.MainTitle = res.GetString("CreatePopupMenu.M12") + "--" + ddl.SchemaInfo.ObjectName + "--" + ci.DataSourceName;
					editor.SQL = sql;
					editor.DSN_TYPE = nd.DSN_TYPE;
					if (editor.DSN_TYPE == TDSN_TYPE.DSN_MYSQL)
					{
						// Only MySQL connections get "//" as the editor's delimiter. Every other
						// DSN type keeps the editor's own setting.
						editor.DelimiterForMySQL = "//";
					}

					TabPage newPage = GetNewTabPage();
					BindEventHandler(editor, newPage);
					// The closing handler is keyed by the page, so MainForm can run the editor's
					// FrmSQLEditor_Closing when that tab is closed.
					MainForm.Closings.Add(newPage, new CancelEventHandler(editor.FrmSQLEditor_Closing));
					newPage.Controls.Add(editor);
					// The title is read from editor.Text only after the editor has been built and
					// its MainTitle set.
					newPage.Title= editor.Text;
					ResizeForm(editor, newPage);
				}
				else
				{
					// Substring(4) drops the first four characters of the enum name, so DSN_ORACLE
					// is shown as "ORACLE" in the message.
					MessageBox.Show(string.Format(res.GetString("WorkingOn"), nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information);
				}
			}
			finally
			{
				// The finally block restores the status bar even when DDL generation or tab
				// creation throws.
				RestoreStatus();
			}
		}

		private void DeleteObject(object sender, EventArgs e)
		{
			MessageBox.Show("this function have not been finished!");
		}

		/// <summary>
		/// Copies only the two list styles into a new object with an Unknown source type, so the
		/// builder never shares or changes the node's own settings. False becomes Disable, and
		/// every other value is kept as is.
		/// </summary>
		private WillShowObject CloneWillShowObject(WillShowObject showWhichObject)
		{
			WillShowObject result = new WillShowObject(TDSN_TYPE.DSN_OTHER);
			result.AllDBObject = showWhichObject.AllDBObject == EnumObjectListStyle.False ? EnumObjectListStyle.Disable : showWhichObject.AllDBObject;
			result.SystemObject = showWhichObject.SystemObject == EnumObjectListStyle.False ? EnumObjectListStyle.Disable : showWhichObject.SystemObject;
			
			return result;
		}

		/// <summary>
		/// Opens an empty builder with IsCreateView set, so the user can design a new view on the
		/// selected node's connection.
		/// </summary>
		private void mNewView_Click(object sender, EventArgs e)
		{
			FrmSQLBuilder frmSQLBuilder = new FrmSQLBuilder(++currentBuilderIndex);

			NodeData nd = GetNodeData(tvConnection.SelectedNode);
			frmSQLBuilder.Connection = nd.Connection;
			frmSQLBuilder.tsqlDialog1.ShowWhichObjects = CloneWillShowObject(nd.ExtendData.ShowWhichObjects);
			frmSQLBuilder.tsqlDialog1.IsCreateView = true;
			// ORDER BY is turned off in the script options for a view definition.
			frmSQLBuilder.tsqlDialog1.ScriptOption.IsAllowOrderBy = false;

			OleCSNInfo ci = new OleCSNInfo(nd.Connection.OleCSN);
			frmSQLBuilder.tsqlDialog1.Caption = "Create a new view";
			try
			{
				SetStatusText(res.GetString("CreateSQLBuilder.M1"));
				TabPage newPage = GetNewTabPage();
				BindEventHandler(frmSQLBuilder, newPage);
				MainForm.Closings.Add(newPage, new CancelEventHandler(frmSQLBuilder.FrmSQLBuilder_Closing));
				newPage.Controls.Add(frmSQLBuilder);
				newPage.Title= frmSQLBuilder.Text;
				ResizeForm(frmSQLBuilder, newPage);
			}
			finally
			{
				RestoreStatus();
			}
		}

		/// <summary>
		/// Loads an existing view's DDL into a builder with view creation enabled, so the view can
		/// be edited and created again.
		/// </summary>
		private void RebuildView(object sender, EventArgs e)
		{
			if(tvConnection.SelectedNode == null) return;
			
			NodeData nd = GetNodeData(tvConnection.SelectedNode);
			string strObjectName = GetPrefixOfObject(tvConnection.SelectedNode) + tvConnection.SelectedNode.Text;
			ObjectDDL ddl = ObjectDDLManager.CreateAObjectDDL(strObjectName, nd.Connection, EnumObjectType.View);
			// The cast requires that CreateAObjectDDL returns a ViewDDL when asked for
			// EnumObjectType.View.
			ViewDDL viewDDL = (ViewDDL)ddl;
			// OnlySelect is set before IsValid and GetDDL run, so it affects the text that GetDDL
			// returns below.
			viewDDL.OnlySelect = true;
			if (ddl.IsValid()) 
			{	 
				string sql = ddl.GetDDL();
				if (sql == null || sql == "")
				{
					MessageBox.Show(string.Format(res.GetString(1), ddl.SchemaInfo.ObjectName), MessageboxTitle.Title.Information);
					return;
				}

				FrmSQLBuilder frmSQLBuilder = new FrmSQLBuilder(++currentBuilderIndex);

				frmSQLBuilder.Connection = nd.Connection;
				
				TSQLDialog frmDialog = frmSQLBuilder.tsqlDialog1;
				frmDialog.SQL = sql;
				frmDialog.ShowWhichObjects = CloneWillShowObject(nd.ExtendData.ShowWhichObjects);
				frmDialog.Caption = "Recreate view " + strObjectName;
				frmDialog.IsCreateView = true;
				// Executing SQL and editing the result set are turned off, while DDL retrieval,
				// file parsing and saving to a file stay allowed.
				frmDialog.OperateOption.IsAllowExcuteSQL = false;
				frmDialog.OperateOption.IsAllowGetDDL = true;
				frmDialog.OperateOption.IsAllowParseFile = true;
				frmDialog.OperateOption.IsAllowSaveSQLToFile = true;
				frmDialog.OperateOption.IsSQLReadOnly = false;
				frmDialog.OperateOption.RsReadOnly = true;
				frmDialog.ScriptOption.IsAllowOrderBy = false;
				frmDialog.ScriptOption.IsAllowUnion = true;

				// ViewName holds the original name on the builder, apart from the caption text.
				frmSQLBuilder.ViewName = strObjectName;
				try
				{
					SetStatusText(res.GetString("CreateSQLBuilder.M1"));
					TabPage newPage = GetNewTabPage();
					BindEventHandler(frmSQLBuilder, newPage);
                    MainForm.Closings.Add(newPage, new CancelEventHandler(frmSQLBuilder.FrmSQLBuilder_Closing));
					newPage.Controls.Add(frmSQLBuilder);
					newPage.Title = frmSQLBuilder.Text;
					ResizeForm(frmSQLBuilder, newPage);
				}
				finally
				{
					RestoreStatus();
				}
			}
			else
			{
				MessageBox.Show(string.Format(res.GetString("WorkingOn"), nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information);
			}
		}

		private void DropObject(object sender, EventArgs e)
		{
			if(tvConnection.SelectedNode == null) return;
			
			if (!IsDBObject(tvConnection.SelectedNode) && !IsOtherDBObject(tvConnection.SelectedNode))
				return;

			// Button2 makes No the default, so pressing Enter does not drop the object.
			DialogResult x = MessageBox.Show(string.Format(res.GetString(1), tvConnection.SelectedNode.Text), MessageboxTitle.Title.Information, System.Windows.Forms.MessageBoxButtons.YesNo, 
				System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (x == DialogResult.Yes)
			{
				string strType = GetNodeType(tvConnection.SelectedNode).ToString();
				// The enum name of a tree node type becomes the SQL keyword. SelfFunction is not a
				// keyword, so it is replaced with "Function". A Table node named T1 gives "Drop
				// Table " followed by the prefix and T1.
				if (strType == ClsNodeType.EnumNodeType.SelfFunction.ToString())
				{
					strType = "Function";
				}
				string strSql = "Drop " + strType + " " + GetPrefixOfObject(tvConnection.SelectedNode) + tvConnection.SelectedNode.Text;
				NodeData nd = GetNodeData(tvConnection.SelectedNode);
				try
				{
					nd.Connection.CEO.Execute(strSql);
					// The node is removed only after Execute returns. If the drop fails, the error
					// dialog is shown and the tree is left unchanged.
					tvConnection.SelectedNode.Remove();
				}
				catch(Exception ex)
				{
					ExceptionDialog.Show(ex.Message, MessageboxTitle.Title.Error, ex);
				}
			}
		}

		private void CopyNodeText(object sender, EventArgs e)
		{
			// The Tag must hold a NodeData because GetNodeData is called next.
			if (tvConnection.SelectedNode == null || tvConnection.SelectedNode.Tag==null || !(tvConnection.SelectedNode.Tag is ConnectionExplorer.NodeData))
				return;

			// Folder nodes, whose type names start with "FolderOf", copy their bare text. Object
			// nodes copy the same prefixed name that the DDL and drop handlers use.
			if(!GetNodeData(tvConnection.SelectedNode).NodeType.ToString().StartsWith("FolderOf"))
				Clipboard.SetDataObject(GetPrefixOfObject(tvConnection.SelectedNode) + tvConnection.SelectedNode.Text, false);
			else
				Clipboard.SetDataObject(tvConnection.SelectedNode.Text, false);
		}

		private void RefreshObjectList(object sender, EventArgs e)
		{
			if(tvConnection.SelectedNode == null) return;
			// The first dispatch uses the type of the selected node's children, so refreshing a
			// folder reloads what it contains. Each branch clears the children before expanding
			// again, so nothing is duplicated.
			ClsNodeType.EnumNodeType nt = GetChildNodeType(tvConnection.SelectedNode);
			if (IsDBObject(nt) || IsOtherDBObject(nt))
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandObjectList(nt , tvConnection.SelectedNode);
			}
			else if(nt == ClsNodeType.EnumNodeType.UserOrDB)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandConnectionNode(tvConnection.SelectedNode);
			}
			else if(nt == ClsNodeType.EnumNodeType.Column)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandColumn(tvConnection.SelectedNode);
			}
			else if(nt == ClsNodeType.EnumNodeType.Index)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandIndex(tvConnection.SelectedNode);
			}
			else if(nt == ClsNodeType.EnumNodeType.ForeignKey)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandForeignKey(tvConnection.SelectedNode);
			}
			else if(nt == ClsNodeType.EnumNodeType.Trigger)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandTrigger(tvConnection.SelectedNode);
			}
			else if(nt == ClsNodeType.EnumNodeType.Relativity)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandDependency(tvConnection.SelectedNode);
			}
			else if(nt == ClsNodeType.EnumNodeType.Member)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandMember(tvConnection.SelectedNode);
			}
			else if(nt == ClsNodeType.EnumNodeType.Parameter)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandParameter(tvConnection.SelectedNode);
			}
			
			// This second check uses the node's own type and runs even when a branch above has
			// already run. It covers folders whose child type alone does not choose the expander,
			// such as the index folder of a cluster.
			nt = GetNodeType(tvConnection.SelectedNode);
			if(nt == ClsNodeType.EnumNodeType.FolderOfParaOfPack)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandParameterOfPack(tvConnection.SelectedNode);
			}
			else if(nt == ClsNodeType.EnumNodeType.FolderOfIndexOfCluster)
			{				
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandIndex(tvConnection.SelectedNode, EnumObjectType.Cluster);
			}
			else if(nt == ClsNodeType.EnumNodeType.FolderOfTableOfCluster)
			{
				tvConnection.SelectedNode.Nodes.Clear();
				ExpandTableOfCluster(tvConnection.SelectedNode);
			}
		}

		private void CreateDictionaryDocForNamedBlock(object sender, EventArgs e)
		{
			if(tvConnection.SelectedNode == null) return;
			ClsNodeType.EnumNodeType nt = GetChildNodeType(tvConnection.SelectedNode);
			// Only folders whose children are procedures or self functions are documented here.
			if(nt == ClsNodeType.EnumNodeType.Procedure || nt == ClsNodeType.EnumNodeType.SelfFunction)
			{
				string strOwner;
				// At tree level 2 the owner is passed as "". Deeper nodes pass the parent node's
				// text as the owner.
				if( GetNodeLevel(tvConnection.SelectedNode) == 2 )
					strOwner = "";
				else
					strOwner = tvConnection.SelectedNode.Parent.Text;
				NodeData nd = GetNodeData(tvConnection.SelectedNode);
				NamedBlockDictionary nbd= new NamedBlockDictionary(nd.Connection, strOwner, ClsNodeType.ToEnumObjectType(nt));
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = res.GetString("CreateDictionaryDoc.M1");
				sfd.FilterIndex = 0;
				sfd.OverwritePrompt = true;
				if( sfd.ShowDialog(this.ParentForm) == DialogResult.OK )
				{
					try
					{
						SetStatusText(res.GetString("CreateDictionaryDoc.M2"));
						// Progress events are hooked just before the export, so dic_OnGetInfo and
						// dic_OnWriteInfo report while ExportToFile runs.
						nbd.OnGetInfo += new ObjectDictionary.WorkInProcess(dic_OnGetInfo);
						nbd.OnWriteInfo += new ObjectDictionary.WorkInProcess(dic_OnWriteInfo);
						nbd.ExportToFile(sfd.FileName);
					}
					finally
					{
						RestoreStatus();
					}
					// This runs only after a file was chosen and the export returned. If
					// ExportToFile throws, the status is still restored but this step is skipped.
					RevokeMemory.ReduceMemoryFootPrint();
				}
			}
		}

		private void CreateDictionaryDocForPackage(object sender, EventArgs e)
		{
			if(tvConnection.SelectedNode == null) return;
			ClsNodeType.EnumNodeType nt = GetChildNodeType(tvConnection.SelectedNode);
			if(nt == ClsNodeType.EnumNodeType.Package)
			{
				string strOwner;
				if( GetNodeLevel(tvConnection.SelectedNode) == 2 )
					strOwner = "";
				else
					strOwner = tvConnection.SelectedNode.Parent.Text;
				NodeData nd = GetNodeData(tvConnection.SelectedNode);
				// The owner rule is the same as for named blocks. The package dictionary takes no
				// object type.
				PackageDictionary pkgd = new PackageDictionary(nd.Connection, strOwner);
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = res.GetString("CreateDictionaryDoc.M1");
				sfd.FilterIndex = 0;
				sfd.OverwritePrompt = true;
				if( sfd.ShowDialog(this.ParentForm) == DialogResult.OK )
				{
					try
					{
						SetStatusText(res.GetString("CreateDictionaryDoc.M2"));
						pkgd.OnGetInfo += new ObjectDictionary.WorkInProcess(dic_OnGetInfo);
						pkgd.OnWriteInfo += new ObjectDictionary.WorkInProcess(dic_OnWriteInfo);
						pkgd.ExportToFile(sfd.FileName);
					}
					finally
					{
						RestoreStatus();
					}
					RevokeMemory.ReduceMemoryFootPrint();
				}
			}
		}

		private void CreateDictionaryDoc(object sender, EventArgs e)
		{
			if(tvConnection.SelectedNode == null) return;
			ClsNodeType.EnumNodeType nt = GetChildNodeType(tvConnection.SelectedNode);
			if(nt == ClsNodeType.EnumNodeType.Table)
			{
				string strOwner;
				if( GetNodeLevel(tvConnection.SelectedNode) == 2 )
					strOwner = "";
				else
					strOwner = tvConnection.SelectedNode.Parent.Text;
				NodeData nd = GetNodeData(tvConnection.SelectedNode);
				ObjectDictionary od = new ObjectDictionary(nd.Connection, strOwner);
				// Unlike the procedure and package exports, validity is checked before the save
				// dialog opens. An unsupported DSN type gets the "WorkingOn" message instead.
				if( od.IsValid())
				{
					SaveFileDialog sfd = new SaveFileDialog();
					sfd.Filter = res.GetString(1);
					sfd.FilterIndex = 0;
					sfd.OverwritePrompt = true;
					if( sfd.ShowDialog(this.ParentForm) == DialogResult.OK )
					{
						try
						{
							SetStatusText(res.GetString(2));
							od.OnGetInfo += new ObjectDictionary.WorkInProcess(dic_OnGetInfo);
							od.OnWriteInfo += new ObjectDictionary.WorkInProcess(dic_OnWriteInfo);
							od.ExportToFile(sfd.FileName);
						}
						finally
						{
							RestoreStatus();
						}
						RevokeMemory.ReduceMemoryFootPrint();
					}
				}
				else
				{
					MessageBox.Show(string.Format(res.GetString("WorkingOn"), nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information);
				}
			}
		}

		private void CopyDDLToClip(object sender, System.EventArgs e)
		{
			if (tvConnection.SelectedNode == null)	return;

			if (IsDBObject(tvConnection.SelectedNode) || IsOtherDBObject(tvConnection.SelectedNode)) 
			{
				SetStatusText(res.GetString(1));
				try
				{
					NodeData nd = GetNodeData(tvConnection.SelectedNode);
					// Unlike RebuildDBObject, the object type comes from nd.NodeType rather than
					// GetNodeType. The generated script goes to the clipboard unchecked, even when
					// it is empty.
					ObjectDDL ddl = ObjectDDLManager.CreateAObjectDDL(GetPrefixOfObject(tvConnection.SelectedNode) + tvConnection.SelectedNode.Text, nd.Connection, ClsNodeType.ToEnumObjectType(nd.NodeType));
					if (ddl.IsValid()) 
					{	 
						string sql = ddl.GetDDL();
						Clipboard.SetDataObject(sql, false);
					}
					else
					{
						MessageBox.Show(string.Format(res.GetString("WorkingOn"), nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information);
					}
				}
				finally
				{
					RestoreStatus();
				}
			}
		}

		private void OpenTable(object sender, EventArgs e)
		{
			OpenTable(false);
		}
		private TabPage GetNewTabPage()
		{
			return MainForm.CreateNewTabPage();
		}
		/// <summary>
		/// The cast throws if the parent form is not an FrmMain. It gives null when the control has
		/// no parent form yet, so the tab helpers need the control to be hosted.
		/// </summary>
		public FrmMain MainForm
		{
			get
			{
				return (FrmMain)this.ParentForm;
			}
		}
		/// <summary>
		/// Opens "select * from" the selected table, either in a builder or, with withEditor, in an
		/// editor that runs the query on load.
		/// </summary>
		private void OpenTable(bool withEditor)
		{
			if(tvConnection.SelectedNode == null) return;

			NodeData nd = GetNodeData(tvConnection.SelectedNode);

			if (IsDBObject(tvConnection.SelectedNode) || nd.NodeType == ClsNodeType.EnumNodeType.FixedTable)
			{
				// Reuse path: an editor saved in nd.Tag that still sits in a tab page inside a tab
				// control is brought to the front instead of creating a new one. This happens only
				// while it is not Modified.
				if (withEditor && nd.Tag!=null && nd.Tag is UserControl)
				{
					UserControl cont = nd.Tag as UserControl;
					if (cont.Parent!=null && cont.Parent.Parent!=null)
					{
						TabPage page = (TabPage)cont.Parent;
						TabControl control = (TabControl)page.Parent;

						// The cast requires that any UserControl stored in nd.Tag is an
						// FrmSQLEditor, which holds because only the editor branch below stores
						// one.
						if (!((FrmSQLEditor)cont).Modified)
						{
							control.Focus();
							if (control.SelectedTab != page)
							{
								control.SelectedTab = page;
							} 
							return;
						}
					}
				}

				string tableName = GetPrefixOfObject(tvConnection.SelectedNode) + tvConnection.SelectedNode.Text;
				string subTitle =  string.Format(res.GetString("OpenTable.M1"), tableName);
				string sql = "select * from " + tableName;
				IMDIChild child;
				CancelEventHandler closing;
				
				if (!withEditor)
				{
					FrmSQLBuilder frmSQLBuilder = new FrmSQLBuilder(++currentBuilderIndex);
					child = (IMDIChild)frmSQLBuilder;

					frmSQLBuilder.Connection = nd.Connection;
					frmSQLBuilder.tsqlDialog1.ShowWhichObjects = CloneWillShowObject(nd.ExtendData.ShowWhichObjects);
					frmSQLBuilder.tsqlDialog1.ToolBoxIndex = 6;
					frmSQLBuilder.tsqlDialog1.Caption = subTitle;
					frmSQLBuilder.tsqlDialog1.SQL = sql;

					closing = new CancelEventHandler(frmSQLBuilder.FrmSQLBuilder_Closing);
				}
				else
				{
					FrmSQLEditor frmSQLEditor = new FrmSQLEditor(++currentEditorIndex);
					// The new editor is stored in the node data, and the data is written back to
					// the node's Tag, so the next withEditor call can find and reuse it.
					nd.Tag = frmSQLEditor;
					tvConnection.SelectedNode.Tag = nd;

					child = (IMDIChild)frmSQLEditor;
					frmSQLEditor.Connection = nd.Connection;
					frmSQLEditor.ExecuteOnLoad = true;
					frmSQLEditor.SQL = sql;
					frmSQLEditor.SetOnlyOneLine(); // 强行指定该sql是简单sql
					frmSQLEditor.DSN_TYPE = nd.DSN_TYPE;

					OleCSNInfo ci = nd.Connection.GetOleCSNInfo();
					frmSQLEditor.MainTitle = ci.DataSourceName + "-" + subTitle;

					closing = new CancelEventHandler(frmSQLEditor.FrmSQLEditor_Closing);
				}

				try
				{
					SetStatusText(res.GetString("CreateSQLBuilder.M1"));
					UserControl newUc = (UserControl) child;
					TabPage newPage = GetNewTabPage();
					BindEventHandler(newUc, newPage);
					MainForm.Closings.Add(newPage, closing);
					newPage.Controls.Add(newUc);
					newPage.Title= newUc.Text;
					ResizeForm(newUc, newPage);
				}
				finally
				{
					RestoreStatus();
				}
			}
		}

		private void OpenTableRows(object sender, EventArgs e)
		{
			OpenTableRows(false);
		}
		private void OpenTableRows(bool withEditor)
		{
			if(tvConnection.SelectedNode == null) return;

			// Only object nodes and fixed tables can be sampled.
			if (!IsDBObject(tvConnection.SelectedNode) && !(GetNodeType(tvConnection.SelectedNode) == ClsNodeType.EnumNodeType.FixedTable))
				return;
			
			NodeData nd = GetNodeData(tvConnection.SelectedNode);
			MyResourceManager smyRes = new MyResourceManager(typeof(Garrevex.Tool.SQLBuilder.Control.TSQLTableA));

			// Only MSSQL, Oracle and Sybase are accepted. Any other DSN type gets a message, and
			// no dialog or tab is shown.
			if (nd.DSN_TYPE!=TDSN_TYPE.DSN_MSSQL && nd.DSN_TYPE!=TDSN_TYPE.DSN_ORACLE && nd.DSN_TYPE!=TDSN_TYPE.DSN_SYBASE) 
			{
				MessageBox.Show(string.Format(smyRes.GetString(3), nd.DSN_TYPE.ToString()), MessageboxTitle.Title.Information);
				return;
			}

			uint count = 100;
			InputDialog id = new InputDialog();
			// count starts at 100 and is passed by ref, so the dialog can show it and return the
			// user's value. A cancelled prompt ends the handler.
			if (!id.Prompt(res.GetString(2), res.GetString(3), ref count))
				return;
			
			string tableName = GetPrefixOfObject(tvConnection.SelectedNode) + tvConnection.SelectedNode.Text;
			string theSubTitle = string.Format(res.GetString(1), count, tableName);
			string sql;
			// The row limit goes into the SQL for each dialect. With count 100 and table T, MSSQL
			// gets "select top 100 * from T" and Oracle gets "select * from T where RowNum<=100".
			// Sybase gets an unlimited select, and count appears only in the subtitle.
			if (nd.DSN_TYPE == TDSN_TYPE.DSN_MSSQL)
				sql = "select top " + count.ToString() + " * from " + tableName;
			else if(nd.DSN_TYPE == TDSN_TYPE.DSN_ORACLE)
				sql = "select * from " + tableName + " where RowNum<=" + count;
			else
				sql = "select * from " + tableName;

			IMDIChild child;
			CancelEventHandler closing;
				
			if (!withEditor)
			{
				FrmSQLBuilder frmSQLBuilder = new FrmSQLBuilder(++currentBuilderIndex);
				child = (IMDIChild)frmSQLBuilder;

				frmSQLBuilder.Connection = nd.Connection;
				frmSQLBuilder.tsqlDialog1.ShowWhichObjects = CloneWillShowObject(nd.ExtendData.ShowWhichObjects);
				frmSQLBuilder.tsqlDialog1.ToolBoxIndex = 6;
				frmSQLBuilder.tsqlDialog1.Caption = theSubTitle;
				frmSQLBuilder.tsqlDialog1.SQL = sql;

				closing = new CancelEventHandler(frmSQLBuilder.FrmSQLBuilder_Closing);
			}
			else
			{
				// Unlike OpenTable, this editor is not stored in nd.Tag, so a later OpenTable call
				// with withEditor never reuses it.
				FrmSQLEditor frmSQLEditor = new FrmSQLEditor(++currentEditorIndex);
				child = (IMDIChild)frmSQLEditor;
				frmSQLEditor.Connection = nd.Connection;
				frmSQLEditor.ExecuteOnLoad = true;
				frmSQLEditor.SQL = sql;
				frmSQLEditor.SetOnlyOneLine(); // 强行指定该sql是简单sql
				frmSQLEditor.DSN_TYPE = nd.DSN_TYPE;

				OleCSNInfo ci = nd.Connection.GetOleCSNInfo();
				frmSQLEditor.MainTitle = ci.DataSourceName + "-" + theSubTitle;

				closing = new CancelEventHandler(frmSQLEditor.FrmSQLEditor_Closing);
			}

			try
			{
				SetStatusText(res.GetString("CreateSQLBuilder.M1"));
				UserControl newUc = (UserControl)child;
				TabPage newPage = GetNewTabPage();
				BindEventHandler(newUc, newPage);
				MainForm.Closings.Add(newPage, closing);
				newPage.Controls.Add(newUc);
				newPage.Title= newUc.Text;
				ResizeForm(newUc, newPage);
			}
			finally
			{
				RestoreStatus();
			}
		}
	}
}
