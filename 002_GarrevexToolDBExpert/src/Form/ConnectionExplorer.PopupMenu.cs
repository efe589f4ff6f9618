/*
 * Builds the right-click menu for the connection tree and handles the connection-level actions
 * behind it. A right mouse press selects the node under the cursor, and CreatePopupMenu fills a
 * fresh PopupMenu with commands chosen from that node's type, its children's type and the
 * connection's DSN type. Other clicks either start CreateConnection from the placeholder node or
 * open a table on double-click. CreateConnection and ModifyConnection edit the tree node whose Tag
 * holds a NodeData, then call SaveCSNToRegistor to store the connection list. GetDbOrSchema and
 * GetPrefixOfObject work out the qualifier to put before an object name when it belongs to another
 * user or database.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

using Crownwood.Magic.Docking;
using Crownwood.Magic.Menus;
using Crownwood.Magic.Common;
using Crownwood.Magic.Collections;

using ICSharpCode.TextEditor.Document;


using Garrevex.Common.Resource;
using Garrevex.Windows.UI;
using Garrevex.Common;
using Garrevex.DbAccess;
using Garrevex.Data;
using Garrevex.Tool.SQLBuilder;
using Garrevex.Tool.SQLBuilder.Form;
using Garrevex.Data.DDL;
using Garrevex.Windows.UI.SQLEditor;

namespace Garrevex.Tool.DBExpert.Form
{
	public partial class ConnectionExplorer : UserControl
	{
		/// <summary>
		/// Returns the schema or database name that must qualify the node's object, or an empty
		/// string when none is needed. Only nodes at level 3 or 4 are checked, and the
		/// user/database node must be their parent or grandparent; for any other level, or when
		/// that ancestor is not of type UserOrDB, the result is "".
		/// </summary>
		private string GetDbOrSchema(TreeNode node)
		{
			int nodeLevel = GetNodeLevel(node);
			if(nodeLevel == 4 || nodeLevel == 3)
			{
				TreeNode userOrDBNode;
				// At level 3 the user/database node is the direct parent; at level 4 there is one
				// folder node between them, so the grandparent is used.
				if(nodeLevel == 3)
				{
					userOrDBNode = node.Parent;
				}
				else
				{
					userOrDBNode = node.Parent.Parent;
				}

				ClsNodeType.EnumNodeType userOrDBNodeType = GetNodeType(userOrDBNode);

				if(userOrDBNodeType == ClsNodeType.EnumNodeType.UserOrDB)
				{
					// The NodeData returned for the object node gives the DSN type and the open
					// connection that are compared against below.
					NodeData connectionNodeData = GetNodeData(node);

					// Oracle: the name is returned only when it differs from the upper-cased login
					// user and is not PUBLIC. For example, with login scott, a node "HR" yields
					// "HR", while "SCOTT" or "PUBLIC" yields "".
					if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE)
					{
						OleCSNInfo csn = new OleCSNInfo(connectionNodeData.Connection.OleCSN);
						if(userOrDBNode.Text != csn.UserID.ToUpper() && userOrDBNode.Text != "PUBLIC")
						{
							return userOrDBNode.Text;
						}
					}
					else if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_DB2)
					{
						// DB2 compares the node text with the login user exactly, with no case
						// folding, so "db2admin" and "DB2ADMIN" count as different.
						OleCSNInfo csn = new OleCSNInfo(connectionNodeData.Connection.OleCSN);
						if(userOrDBNode.Text != csn.UserID)
						{
							return userOrDBNode.Text;
						}
					}
							
					else if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MSSQL 
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_SYBASE
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MYSQL)
					{
						// SQL Server, Sybase and MySQL compare the node text with the Database
						// property of the connection string, ignoring case. A node naming the
						// database already connected to gets no prefix.
						OleCSNInfo csn = new OleCSNInfo(connectionNodeData.Connection.OleCSN);
						if(userOrDBNode.Text.ToUpper() != csn.GetProperty("Database").ToUpper())
						{
							return userOrDBNode.Text;
						}
					}
				}
			}					
			// Reached for every case that returns no qualifier, including DSN types that none of
			// the branches above handle.
			return "";
		}

		/// <summary>
		/// Turns GetDbOrSchema's result into a dotted prefix to put before the object name. An
		/// empty qualifier stays empty, so objects of the current user or database stay
		/// unqualified.
		/// </summary>
		private string GetPrefixOfObject(TreeNode node)
		{
			string tmpPrefix = GetDbOrSchema(node);
			NodeData connectionNodeData = GetNodeData(node);
			if(tmpPrefix != "")
			{
				// For SQL Server and Sybase the object's owner is looked up by treating node.Text
				// as a table. When the owner is blank a second dot is added, giving
				// database..name. For example, "Sales" with no owner becomes "Sales..", and with
				// an owner it becomes "Sales.".
				if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MSSQL
					|| connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_SYBASE)
				{
					tmpPrefix += ".";
					ObjectSchema schema = new ObjectSchema();
					schema.BuildSchemaInfo(node.Text,connectionNodeData.Connection,EnumObjectType.Table);

					if(schema.Owner.Trim() =="")
					{
						tmpPrefix += ".";
					}
				}
				else if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE
					 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MYSQL
					 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_DB2)
				{
					// Oracle, MySQL and DB2 use a single-dot form such as "HR.".
					tmpPrefix += ".";
				}
			}
			return tmpPrefix;
		}


		/// <summary>
		/// Node overload: reads the node's type and uses the type-based check below.
		/// </summary>
		private bool IsDBObject(TreeNode Node)
		{
			ClsNodeType.EnumNodeType nodeType = GetNodeType(Node);
			return IsDBObject(nodeType);
		}

		/// <summary>
		/// Node overload of IsOtherDBObject: resolves the node's type and defers to the type-based
		/// switch.
		/// </summary>
		private bool IsOtherDBObject(TreeNode Node)
		{
			ClsNodeType.EnumNodeType nodeType = GetNodeType(Node);
			return IsOtherDBObject(nodeType);
		}

		/// <summary>
		/// True for the five programmable or non-table object kinds listed; every other type, None
		/// included, falls through to false.
		/// </summary>
		private bool IsOtherDBObject(ClsNodeType.EnumNodeType OT)
		{
			switch(OT)
			{
				case ClsNodeType.EnumNodeType.SelfFunction:
				case ClsNodeType.EnumNodeType.Procedure:
				case ClsNodeType.EnumNodeType.Package:
				case ClsNodeType.EnumNodeType.Sequence:
				case ClsNodeType.EnumNodeType.Cluster:
					return true;
			}
			return false;
		}

		/// <summary>
		/// True only for table-like objects (system table, table, view, synonym). These are the
		/// types that get open, DDL-copy and drop commands in CreatePopupMenu.
		/// </summary>
		private bool IsDBObject(ClsNodeType.EnumNodeType OT)
		{
			switch(OT)
			{
				case ClsNodeType.EnumNodeType.SystemTable:
				case ClsNodeType.EnumNodeType.Table:
				case ClsNodeType.EnumNodeType.View:
				case ClsNodeType.EnumNodeType.Synonym:
					return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the commands for currentNode to popupMenus, in display order. Sections are
		/// evaluated in sequence: root node, connection node, folder nodes, child-type commands,
		/// object commands, and finally the SQL tools. A null node leaves the collection untouched.
		/// </summary>
		private void CreatePopupMenu(MenuCommandCollection popupMenus,TreeNode currentNode)
		{
			if(currentNode != null)
			{
				// One bitmap strip of 18x18 images is loaded per call. The integer passed with it
				// in the MenuCommand constructors below picks an image from this strip.
				System.Windows.Forms.ImageList imgList = Crownwood.Magic.Common.ResourceHelper.LoadBitmapStrip(
					typeof(TSQLDialog),
					"Garrevex.Tool.SQLBuilder.Resource.Menu.bmp", 
					new System.Drawing.Size(18, 18),
					new System.Drawing.Point(0, 0));
					
				MenuCommand menuItem;

				// Only a root node, one without a parent, offers creating a new connection.
				if(currentNode.Parent == null)
				{
					menuItem = new MenuCommand();
					menuItem.Text = res.GetString(ResourceString.CreateNewConnection);
					menuItem.Click += new System.EventHandler(CreateConnection);
					popupMenus.Add(menuItem);

				}

				ClsNodeType.EnumNodeType nodeType = this.GetNodeType(currentNode);
				// The default NodeData stands in when the node type is None, so the DSN and
				// Connection checks further down read its default fields and do not fail on a
				// missing Tag.
				NodeData  connectionNodeData = new NodeData();
				if(nodeType != ClsNodeType.EnumNodeType.None)
				{
					connectionNodeData = GetNodeData(currentNode);
				}

				if(nodeType == ClsNodeType.EnumNodeType.Connection)
				{
					// A missing or not-open connection offers only Connect, plus the Remove
					// command added after this block. The show-objects, refresh and backup
					// commands need an open connection.
					if(connectionNodeData.Connection == null || connectionNodeData.Connection.State != ConnectionState.Open)
					{
						menuItem = new MenuCommand();
						menuItem.Text = res.GetString(ResourceString.ConnectToDatabase);
						menuItem.Click += new System.EventHandler(ConnectToDB);
						popupMenus.Add(menuItem);
					}
					else
					{
						menuItem = new MenuCommand();
						menuItem.Text = res.GetString(ResourceString.DisconnectDatabase);
						menuItem.Click += new System.EventHandler(Disconnect);
						popupMenus.Add(menuItem);


						// The object-filter dialog is offered unless both the all-objects and
						// system-object options are Disable.
						if(connectionNodeData.ExtendData.ShowWhichObjects.AllDBObject != EnumObjectListStyle.Disable 
							|| connectionNodeData.ExtendData.ShowWhichObjects.SystemObject != EnumObjectListStyle.Disable)
						{
							menuItem = new MenuCommand();
							menuItem.Text = res.GetString(ResourceString.ShowWhichObjectsForPackage);
							menuItem.Click += new System.EventHandler(ModifyConnection);
							popupMenus.Add(menuItem);
						}

						if(connectionNodeData.ExtendData.ShowWhichObjects.AllDBObject == EnumObjectListStyle.Disable)
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.RefreshObjectList),imgList,28);
							menuItem.Click += new System.EventHandler(RefreshObjectList);
							popupMenus.Add(menuItem);
						}
						// Backup and restore appear only when AllDBObject is Disable or False. For
						// Oracle they also need GetDBBinPath to return a non-empty path for
						// Oracle; SQL Server has no such check.
						if(connectionNodeData.ExtendData.ShowWhichObjects.AllDBObject == EnumObjectListStyle.Disable 
							|| connectionNodeData.ExtendData.ShowWhichObjects.AllDBObject == EnumObjectListStyle.False)
						{
							if((connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE && this.GetDBBinPath(TDSN_TYPE.DSN_ORACLE) != "")
								|| connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MSSQL)
							{
								menuItem = new MenuCommand();
								menuItem.Text = res.GetString(ResourceString.BackupDatabase);
								menuItem.Click += new System.EventHandler(BackupDB);
								popupMenus.Add(menuItem);

								menuItem = new MenuCommand();
								menuItem.Text = res.GetString(ResourceString.RestoreDatabase);
								menuItem.Click += new System.EventHandler(RestoreDB);
								popupMenus.Add(menuItem);
							}
						}
					}

					// Remove is added whether the connection is open or closed.
					menuItem = new MenuCommand();
					menuItem.Text = res.GetString(ResourceString.RemoveConnection);
					menuItem.Click += new System.EventHandler(RemoveConnection);
					popupMenus.Add(menuItem);

				}

				// A user/database node gets the same backup and restore pair under the same Oracle
				// bin-path condition, but no object-list check.
				if(nodeType == ClsNodeType.EnumNodeType.UserOrDB)
				{
					if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MSSQL 
						||  (connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE && this.GetDBBinPath(TDSN_TYPE.DSN_ORACLE) != ""))
					{
						menuItem = new MenuCommand();
						menuItem.Text = res.GetString(ResourceString.BackupDatabase);
						menuItem.Click += new System.EventHandler(BackupDB);
						popupMenus.Add(menuItem);

						menuItem = new MenuCommand();
						menuItem.Text = res.GetString(ResourceString.RestoreDatabase);
						menuItem.Click += new System.EventHandler(RestoreDB);
						popupMenus.Add(menuItem);
					}
				}
				else if(nodeType == ClsNodeType.EnumNodeType.FolderOfTable)
				{
					menuItem = new MenuCommand();
					menuItem.Text = res.GetString(ResourceString.CreateTable);
					menuItem.Click += new System.EventHandler(CreateTable);
					popupMenus.Add(menuItem);
				}
				else if(nodeType == ClsNodeType.EnumNodeType.FolderOfProcedure 
					|| nodeType == ClsNodeType.EnumNodeType.FolderOfSelfFunction 
					|| nodeType == ClsNodeType.EnumNodeType.FolderOfPackage 
					|| nodeType == ClsNodeType.EnumNodeType.FolderOfSequence
					|| nodeType == ClsNodeType.EnumNodeType.FolderOfSynonym
					|| nodeType == ClsNodeType.EnumNodeType.FolderOfCluster
					)
				{
					// All these non-table folders are wired to CreateObjectByTemplate, unlike the
					// table folder, which opens CreateTable.
					menuItem = new MenuCommand();
					menuItem.Text = res.GetString(ResourceString.CreateTable);
					menuItem.Click += new System.EventHandler(CreateObjectByTemplate);
					popupMenus.Add(menuItem);
				}
				else if(nodeType == ClsNodeType.EnumNodeType.FolderOfColumn)
				{
					// The column folder's parent is the owning object. Add Column and the
					// primary-key commands appear only when that parent is a Table and the DSN is
					// SQL Server, Oracle, MySQL or Sybase.
					NodeData tableNodeData = GetNodeData(currentNode.Parent);

					if(tableNodeData.NodeType == ClsNodeType.EnumNodeType.Table &&
						(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MSSQL
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MYSQL
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_SYBASE
						)
					  )
					{
						menuItem = new MenuCommand();
						menuItem.Text = res.GetString(ResourceString.AddColumn );
						menuItem.Click += new System.EventHandler(AddColumn);
						popupMenus.Add(menuItem);

						// The primary-key state is inferred from the loaded child nodes. While the
						// folder is still loading, or has no children, it stays false, so Add
						// Primary Key is offered.
						bool hasPrimaryKey = false;

						if(!this.tvConnection.IsLoadingNode(currentNode))
						{
							if(currentNode.Nodes.Count > 0)
							{
								foreach(TreeNode columnNode in currentNode.Nodes)
								{									
									// The first child column whose ImageIndex is 11 sets the flag
									// and ends the scan. Add and drop are mutually exclusive based
									// on it.
									if(columnNode.ImageIndex == 11)
									{
										hasPrimaryKey = true;
										break;
									}
								}
							}
						}

						if(!hasPrimaryKey)
						{
							menuItem = new MenuCommand();
							menuItem.Text = res.GetString(ResourceString.AddPrimaryKey  );
							menuItem.Click += new System.EventHandler(AddPrimaryKey);
							popupMenus.Add(menuItem);
						}
						else
						{
							menuItem = new MenuCommand();
							menuItem.Text = res.GetString(ResourceString.DropPrimaryKey );
							menuItem.Click += new System.EventHandler(DropPrimaryKey);
							popupMenus.Add(menuItem);
						}
					}
				}
				else if(nodeType == ClsNodeType.EnumNodeType.FolderOfForeignKey)
				{
					if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MSSQL 
						|| connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MYSQL
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_SYBASE
						)
					{
						menuItem = new MenuCommand();
						menuItem.Text = res.GetString(ResourceString.CreateForeignKey);
						menuItem.Click += new System.EventHandler(CreateForeignKey);
						popupMenus.Add(menuItem);
					}
				}
				else if(nodeType == ClsNodeType.EnumNodeType.FolderOfIndex)//创建索引
				{
					if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MSSQL 
						|| connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MYSQL
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_SYBASE
						)
					{
						menuItem = new MenuCommand();
						menuItem.Text = res.GetString(ResourceString.CreateIndex  );
						menuItem.Click += new System.EventHandler(CreateIndex);
						popupMenus.Add(menuItem);
					}
				}
				else if(nodeType == ClsNodeType.EnumNodeType.FolderOfTrigger)
				{
					if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MSSQL 
						|| connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MYSQL
						 || connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_SYBASE
						)
					{
						menuItem = new MenuCommand();
						menuItem.Text = res.GetString(ResourceString.CreateTrigger  );
						menuItem.Click += new System.EventHandler(CreateTrigger);
						popupMenus.Add(menuItem);
					}
				}
			
				{
					MenuCommand menuItem2;

					// The type of the node's children decides the folder-level document and
					// DDL-list commands. For example, a folder whose children are tables gets
					// Create Document wired to CreateDictionaryDoc, then the DDL list generator.
					ClsNodeType.EnumNodeType ct = this.GetChildNodeType(currentNode);
					if(IsDBObject(ct) || IsOtherDBObject(ct))
					{					
						if(ct == ClsNodeType.EnumNodeType.Table)
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.CreateDocument));
							menuItem.Click += new System.EventHandler(CreateDictionaryDoc);
							popupMenus.Add(menuItem);
						}
						else if(ct == ClsNodeType.EnumNodeType.Procedure || ct == ClsNodeType.EnumNodeType.SelfFunction)
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.CreateDocument));
							menuItem.Click += new System.EventHandler(CreateDictionaryDocForNamedBlock);
							popupMenus.Add(menuItem);
						}
						else if(ct == ClsNodeType.EnumNodeType.Package)
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.CreateDocument));
							menuItem.Click += new System.EventHandler(CreateDictionaryDocForPackage);
							popupMenus.Add(menuItem);
						}
						else if(ct == ClsNodeType.EnumNodeType.View && IsCurrentUserOrDBTables(currentNode))
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.NewView));
							menuItem.Click += new System.EventHandler(mNewView_Click);
							popupMenus.Add(menuItem);
						}

						menuItem = new MenuCommand(res.GetString(ResourceString.DDLListGenerator));
						menuItem.Click += new EventHandler(GenerateDDLList);
						popupMenus.Add(menuItem);
					}


					// Copying DDL applies to the node itself, whether it is a table-like or a
					// programmable object.
					if(IsDBObject(currentNode) || IsOtherDBObject(currentNode))
					{
						menuItem = new MenuCommand(res.GetString(ResourceString.CopyDDLtoClipboard));
						menuItem.Click += new System.EventHandler(CopyDDLToClip);
						popupMenus.Add(menuItem);
					}

					// This test relies on the enum member names: any type whose name starts with
					// FolderOf gets Refresh instead of Copy Name. Renaming an enum member changes
					// which command appears.
					if(nodeType.ToString().StartsWith("FolderOf") == false)
					{
						menuItem = new MenuCommand(res.GetString(ResourceString.CopyObjectNameToClipboard),
							imgList,20);						
						menuItem.Click += new System.EventHandler(CopyNodeText);
						popupMenus.Add(menuItem);
					}
					else 
					{
						menuItem = new MenuCommand(res.GetString(ResourceString.RefreshObjectList),imgList,28); 						
						menuItem.Click += new System.EventHandler(RefreshObjectList);
						popupMenus.Add(menuItem);
					}

					
					// Fixed tables can be opened even though IsDBObject does not include them.
					// Each Open entry is a parent command with grid and editor sub-commands, one
					// for the object and one for its rows.
					if(IsDBObject(currentNode) || nodeType == ClsNodeType.EnumNodeType.FixedTable)
					{
						menuItem = new MenuCommand(res.GetString(ResourceString.OpenObject));

						menuItem2 = new MenuCommand(res.GetString(ResourceString.OpenObjectViaGrid));
						menuItem2.Click += new System.EventHandler(OpenTable);
						menuItem.MenuCommands.Add(menuItem2);

						menuItem2 = new MenuCommand(res.GetString(ResourceString.OpenRowsViaGrid));
						menuItem2.Click += new System.EventHandler(OpenTableRows);
						menuItem.MenuCommands.Add(menuItem2);
									  
						popupMenus.Add(menuItem);

						menuItem = new MenuCommand(res.GetString(ResourceString.OpenObjectViaEditor));

						menuItem2 = new MenuCommand(res.GetString(ResourceString.OpenObjectInEditor));
						menuItem2.Click += new System.EventHandler(OpenTableWithEditor);
						menuItem.MenuCommands.Add(menuItem2);

						menuItem2 = new MenuCommand(res.GetString(ResourceString.OpenRowsInEditor));
						menuItem2.Click += new System.EventHandler(OpenTableRowsWithEditor);
						menuItem.MenuCommands.Add(menuItem2);
									  
						popupMenus.Add(menuItem);
					}
					
					if(IsDBObject(currentNode) || IsOtherDBObject(currentNode))
					{
						// System and fixed tables are never offered Drop. All other table-like and
						// programmable objects get Drop with its icon from the strip.
						switch(nodeType) 
						{
							case ClsNodeType.EnumNodeType.SystemTable:
							case ClsNodeType.EnumNodeType.FixedTable:
								break;
							default:
								menuItem = new MenuCommand(res.GetString(ResourceString.DropObject),imgList,22);
								menuItem.Click += new System.EventHandler(DropObject); 
								popupMenus.Add(menuItem);
								break;
						}
					}

					
					{
						// Per-object commands. Views can be rebuilt or modified, and tables,
						// sequences, clusters and synonyms get Modify only. Procedures and
						// functions also get Execute, plus Debug and Add Debug Information on
						// Oracle.
						if(nodeType == ClsNodeType.EnumNodeType.View)
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.Rebuild));
							menuItem.Click += new System.EventHandler(RebuildView);
							popupMenus.Add(menuItem);

							menuItem = new MenuCommand(res.GetString(ResourceString.ModifyObject));
							menuItem.Click += new System.EventHandler(RebuildDBObject_Click);
							popupMenus.Add(menuItem);
						}
						else if(nodeType == ClsNodeType.EnumNodeType.Table)
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.ModifyObject));
							menuItem.Click += new System.EventHandler(RebuildDBObject_Click);
							popupMenus.Add(menuItem);
						}
						else if(nodeType == ClsNodeType.EnumNodeType.Procedure)
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.ModifyObject));
							menuItem.Click += new System.EventHandler(RebuildDBObject_Click);
							popupMenus.Add(menuItem);

							menuItem = new MenuCommand(res.GetString(ResourceString.ExecuteNamedBlock));
							menuItem.Click += new System.EventHandler(ExecutePackage);
							popupMenus.Add(menuItem);

							if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE)
							{
								menuItem = new MenuCommand(res.GetString(ResourceString.DebugNamedBlock));
								menuItem.Click += new System.EventHandler(DebugNamedBlock);
								popupMenus.Add(menuItem);
							}
							
							if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE)
							{
								menuItem = new MenuCommand(res.GetString(ResourceString.AddDebugInformation));
								menuItem.Click += new System.EventHandler(AddDebugInformation);
								popupMenus.Add(menuItem);
							}					
							
						}
						else if(nodeType == ClsNodeType.EnumNodeType.SelfFunction)
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.ModifyObject));
							menuItem.Click += new System.EventHandler(RebuildDBObject_Click);
							popupMenus.Add(menuItem);

							menuItem = new MenuCommand(res.GetString(ResourceString.ExecuteNamedBlock));
							menuItem.Click += new System.EventHandler(ExecutePackage);
							popupMenus.Add(menuItem);

							if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE)
							{
								menuItem = new MenuCommand(res.GetString(ResourceString.DebugNamedBlock));
								menuItem.Click += new System.EventHandler(DebugNamedBlock);
								popupMenus.Add(menuItem);
							}
							
							if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE)
							{
								menuItem = new MenuCommand(res.GetString(ResourceString.AddDebugInformation));
								menuItem.Click += new System.EventHandler(AddDebugInformation);
								popupMenus.Add(menuItem);
							}					
							
						}
						else if(nodeType == ClsNodeType.EnumNodeType.Package)
						{
							// Package commands are added without a DSN check, unlike the procedure
							// and function branches above.
							menuItem = new MenuCommand(res.GetString(ResourceString.ModifyObject));
							menuItem.Click += new System.EventHandler(RebuildDBObject_Click);
							popupMenus.Add(menuItem);

							menuItem = new MenuCommand(res.GetString(ResourceString.ModifyPackageBody));
							menuItem.Click += new System.EventHandler(RebuildPackage);
							popupMenus.Add(menuItem);

							menuItem = new MenuCommand(res.GetString(ResourceString.AddDebugInformation));
							menuItem.Click += new System.EventHandler(AddDebugInformation);
							popupMenus.Add(menuItem);					
							
						}
				
						else if(nodeType == ClsNodeType.EnumNodeType.Sequence
							|| nodeType == ClsNodeType.EnumNodeType.Cluster
							|| nodeType == ClsNodeType.EnumNodeType.Synonym)
						{
							menuItem = new MenuCommand(res.GetString(ResourceString.ModifyObject));
							menuItem.Click += new System.EventHandler(RebuildDBObject_Click);
							popupMenus.Add(menuItem);
						}
						else if(nodeType == ClsNodeType.EnumNodeType.Member)
						{						
							// Package members get Execute and Debug with no Oracle check.
							menuItem = new MenuCommand(res.GetString(ResourceString.ExecuteNamedBlock));
							menuItem.Click += new System.EventHandler(ExecutePackage);
							popupMenus.Add(menuItem);

							menuItem = new MenuCommand(res.GetString(ResourceString.DebugNamedBlock));
							menuItem.Click += new System.EventHandler(DebugNamedBlock);
							popupMenus.Add(menuItem);					
							
						}
						else if(nodeType == ClsNodeType.EnumNodeType.Index
							|| nodeType == ClsNodeType.EnumNodeType.ForeignKey
							|| nodeType == ClsNodeType.EnumNodeType.Trigger)
						{
							// Indexes, foreign keys and triggers are modified through
							// RebuildSpecialDBObject. They use a separate drop handler,
							// DropIdx_FK_TR, offered only for the four DSN types listed.
							menuItem = new MenuCommand(res.GetString(ResourceString.ModifyObject));
							menuItem.Click += new System.EventHandler(RebuildSpecialDBObject);
							popupMenus.Add(menuItem);

							if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MSSQL 
								|| connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE
								|| connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_MYSQL
								|| connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_SYBASE		)
							{
								menuItem = new MenuCommand(res.GetString(ResourceString.DropObject));
								menuItem.Click += new System.EventHandler(DropIdx_FK_TR);
								popupMenus.Add(menuItem);
							}

						}
						else if(nodeType == ClsNodeType.EnumNodeType.Column)
						{							
							// Columns always get a drop command, wired to DropColumn.
							menuItem = new MenuCommand(res.GetString(ResourceString.DropObject));
							menuItem.Click += new System.EventHandler(DropColumn);
							popupMenus.Add(menuItem);
						}
					}

					// The SQL tools are added only when the node has real NodeData with a
					// Connection. A separator goes first, but only if earlier sections added
					// something, so the menu never starts with a divider.
					if(nodeType != ClsNodeType.EnumNodeType.None && connectionNodeData.Connection != null)
					{
						if(popupMenus.Count > 0)
						{
							menuItem = new Crownwood.Magic.Menus.MenuCommand("-");
							popupMenus.Add(menuItem);
						}

						menuItem = new Crownwood.Magic.Menus.MenuCommand();
						menuItem.Text = res.GetString(ResourceString.CreateSqlBuilder);
						menuItem.Click += new System.EventHandler(CreateSQLBuilder);
						popupMenus.Add(menuItem);

						menuItem = new Crownwood.Magic.Menus.MenuCommand();
						menuItem.Text = res.GetString(ResourceString.CreateSqlEditor );
						menuItem.Click += new System.EventHandler(CreateSQLEditor);
						popupMenus.Add(menuItem);

						// On Oracle, procedures, functions and members already received Debug
						// above. This general Debug entry is skipped for them so it is not listed
						// twice.
						if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE 
							&& nodeType != ClsNodeType.EnumNodeType.Procedure 
							&& nodeType != ClsNodeType.EnumNodeType.SelfFunction 
							&& nodeType != ClsNodeType.EnumNodeType.Member )
						{
							menuItem = new Crownwood.Magic.Menus.MenuCommand();
							menuItem.Text = res.GetString(ResourceString.DebugNamedBlock);
							menuItem.Click += new System.EventHandler(DebugNamedBlock);
							popupMenus.Add(menuItem);
						}

						if(connectionNodeData.DSN_TYPE == TDSN_TYPE.DSN_ORACLE )
						{
							menuItem = new Crownwood.Magic.Menus.MenuCommand();
							menuItem.Text = res.GetString(ResourceString.CreateExplainer );
							menuItem.Click += new System.EventHandler(CreateExplainer);
							popupMenus.Add(menuItem);
						}
					}

					
					
				}
			}//currentNode != null
		}
		
		/// <summary>
		/// Right button: selects the node under the cursor before building the menu, so handlers
		/// that read SelectedNode act on the clicked node. Clicking empty space shows no menu.
		/// </summary>
		private void tvConnection_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				this.tvConnection.SelectedNode = tvConnection.GetNodeAt(e.X,e.Y);
				if(tvConnection.SelectedNode != null)
				{
					// A new PopupMenu is built on every right-click, so its contents always match
					// the node's current state, for example whether the connection is open.
					PopupMenu popup = new PopupMenu();
					CreatePopupMenu(popup.MenuCommands,tvConnection.SelectedNode);
					try
					{	
						// Mouse coordinates are relative to the tree and are converted to screen
						// coordinates for the popup. Any exception from showing the menu or
						// running a command is shown in a dialog instead of escaping the event
						// handler.
						popup.TrackPopup(tvConnection.PointToScreen(new Point(e.X, e.Y)));
					}
					catch(System.Exception exp)
					{
						ExceptionDialog.Show("Error", "unhadled error", exp );
					}
				}
				
			}
			else 
			{
				// Clicking the placeholder starts the new-connection dialog. The placeholder is
				// the single child under the first root, and its Tag is null.
				TreeNode tempNode = tvConnection.GetNodeAt(e.X,e.Y);
				if(tempNode != null 
					&& tempNode.Tag == null
					&& tvConnection.Nodes[0].Nodes.Count == 1
					&& tempNode == tvConnection.Nodes[0].Nodes[0])
				{
					CreateConnection(tvConnection,EventArgs.Empty);
				}
				
				// A double-click on a table-like node opens it. Exceptions from OpenTable are
				// swallowed, so a failed open leaves no message.
				if(e.Clicks >= 2 && tvConnection.SelectedNode != null)
				{
					try
					{
						if(IsDBObject(tvConnection.SelectedNode))
						{
							OpenTable(true);	
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Shows the connection dialog and, on OK, tries to open the connection and adds a node for
		/// it. When the open fails the node is still added in a closed state, except for the Oracle
		/// error code 162, which shows its message and returns without adding anything.
		/// </summary>
		private void CreateConnection(object sender, EventArgs e)
		{///// Add Connection
			// Create new connection dialog window to create new connection
			FrmConnection frm = new FrmConnection();

			if(frm.ShowDialog()== System.Windows.Forms.DialogResult.OK)
			{
				// Create new Connection object based on form result
				DBConnection cn = new DBConnection(frm.databaseSourceType,frm.ConnectionString);
				try
				{
					cn.Open();
				}
				catch(System.Data.OracleClient.OracleException oe)
				{
					if(oe.Code == 162)
					{
						ExceptionDialog.Show(res.GetString(ConnectMessage.OracleConnectFailure), 
							MessageboxTitle.Title.Information,oe);
						return;
					}
					else
					{
						ExceptionDialog.Show(res.GetString(ConnectMessage.ConnectFailure), 
							MessageboxTitle.Title.Information,oe);
					}
				}
				catch(Exception exp)
				{
					ExceptionDialog.Show(res.GetString(ConnectMessage.ConnectFailure), 
						MessageboxTitle.Title.Information,exp.Message);

				}

				// Connection-string details are read after the open attempt either way, so the
				// node can be named and typed even when the open failed.
				OleCSNInfo info = new OleCSNInfo(cn.OleCSN);
				// The tagless placeholder child is removed before the first real connection is
				// added; otherwise it would stay beside it.
				if(tvConnection.Nodes[0].Nodes.Count == 1 
					&& tvConnection.Nodes[0].Nodes[0].Tag == null)
				{
					tvConnection.Nodes[0].Nodes.Clear();
				}
				TreeNode tvNode = tvConnection.AddaLoadingNode(tvConnection.Nodes[0].Nodes,info.DataSourceName);
	
				// If connection was successfull add to list
				NodeData tNode = new NodeData();
				// An open connection keeps the live DBConnection, the object-visibility defaults
				// for its DSN type and image index 8. A failed one stores no Connection and no
				// ShowWhichObjects, and uses image index 9. The menu then offers it only Connect
				// and Remove.
				if(cn.State == ConnectionState.Open)
				{
					tNode.Connection = cn;
					tNode.NodeType = ClsNodeType.EnumNodeType.Connection;
					tNode.DSN_TYPE = info.DSNType;

					// Set extended data containing informations about the connection
					tNode.ExtendData = new ConnectionInfo();
					WillShowObject willShowInfo = new WillShowObject(tNode.DSN_TYPE);
					tNode.ExtendData.ShowWhichObjects = willShowInfo;
					tNode.ExtendData.ConnectionString = info.CSNNoProvider;
					tNode.ExtendData.DBType = info.DBType;


					tvNode.Tag = tNode;
					tvNode.ImageIndex = 8;
					tvNode.SelectedImageIndex = 8;
				}
				else
				{
					tNode.NodeType = ClsNodeType.EnumNodeType.Connection;
					tNode.DSN_TYPE = info.DSNType;

					// Set extended data containing informations about the connection
					tNode.ExtendData = new ConnectionInfo();
					tNode.ExtendData.ConnectionString = info.CSNNoProvider;
					tNode.ExtendData.DBType = info.DBType;
					tvNode.Tag = tNode;

					tvNode.SelectedImageIndex = 9;
					tvNode.ImageIndex = 9;
				}

				// Called after both the open and the failed case, so the new entry is stored
				// either way.
				this.SaveCSNToRegistor();
			}
		}

		/// <summary>
		/// Edits which object groups the selected connection shows. Changes take effect only when
		/// AllDBObject or SystemObject differs from the stored value; otherwise the node is left as
		/// it was.
		/// </summary>
		private void ModifyConnection(object sender, EventArgs e)
		{//修改需要处理的对象
			FrmConnectionProperty frmConnectionProperty = new FrmConnectionProperty();
			NodeData tNode = GetNodeData(tvConnection.SelectedNode);
			WillShowObject willShowInfo = tNode.ExtendData.ShowWhichObjects;
			frmConnectionProperty.ShowWhichObjects = willShowInfo;
			if(frmConnectionProperty.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				willShowInfo = frmConnectionProperty.ShowWhichObjects;
				if(willShowInfo.AllDBObject != tNode.ExtendData.ShowWhichObjects.AllDBObject 
					|| willShowInfo.SystemObject != tNode.ExtendData.ShowWhichObjects.SystemObject)
				{
					tNode.ExtendData.ShowWhichObjects = willShowInfo;
					this.tvConnection.SelectedNode.Tag = tNode;
					// The node is reset to loading and collapsed, so its children are fetched
					// again with the new filter the next time it is expanded. The Tag is
					// reassigned and the list saved so the choice persists.
					tvConnection.SetNodeAsLoading(tvConnection.SelectedNode);
					this.tvConnection.SelectedNode.Collapse();

					SaveCSNToRegistor();
				}
			}
		}

		/// <summary>
		/// Removes the border, clears TopLevel and hides the taskbar button, so the form can be
		/// placed as a child control inside another container. WinForms refuses to add a top-level
		/// form as a child.
		/// </summary>
		private void SetFormLikeUserControl(System.Windows.Forms.Form form)
		{
			form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			form.TopLevel = false;
			form.ShowInTaskbar = false;
		}

		/// <summary>
		/// Uses the selected node's NodeData to open a SQL builder on its connection with its
		/// object filter. A node whose Tag is not NodeData does nothing. ShowWhichObjects is read
		/// without a null check, so for a closed connection created by CreateConnection it is null
		/// at this point.
		/// </summary>
		private void CreateSQLBuilder(object sender, EventArgs e)
		{
			if(this.tvConnection.SelectedNode.Tag is NodeData)
			{
				NodeData connectionNodeData = (NodeData)this.tvConnection.SelectedNode.Tag;
				CreateSQLBuilder(connectionNodeData.Connection,connectionNodeData.ExtendData.ShowWhichObjects);
			}
		}

		/// <summary>
		/// Opens a SQL editor on the selected node's connection. Nodes without NodeData are
		/// ignored.
		/// </summary>
		private void CreateSQLEditor(object sender, EventArgs e)
		{
			if(this.tvConnection.SelectedNode.Tag is NodeData)
			{
				CreateSQLEditor(((NodeData)this.tvConnection.SelectedNode.Tag).Connection);
			}
		}
	}
}
