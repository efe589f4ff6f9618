/*
 * Builds the children of a connection tree node when the user expands it, and opens a package
 * editor from the context menu. tvConnection_AfterExpand swaps the folder icon, reads the NodeType
 * from the NodeData in the node's Tag, and sends the node to one expander per type. Object nodes
 * receive folder nodes whose cloned NodeData carries the folder's own type, so expanding a folder
 * later routes to the method that queries the database for columns, indexes, parameters, triggers
 * and so on. The queried object name is GetPrefixOfObject of the owning object node plus that
 * node's text. Most listed children get a clone of the folder's NodeData with only NodeType
 * changed, and most expanders show a message naming the database type when the metadata reader
 * reports IsValid false.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Data.OracleClient;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using Crownwood.Magic.Docking;
using Crownwood.Magic.Controls;

using Garrevex.Data;
using Garrevex.Data.DBInfo;
using Garrevex.Data.DDL;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;
using Garrevex.Common;
using Garrevex.Common.Resource;



namespace Garrevex.Tool.DBExpert.Form
{
	public partial class ConnectionExplorer : System.Windows.Forms.UserControl
	{
		#region 木を展開

		/// <summary>
		/// Entry point for every expansion in tvConnection; all tree growth in this file starts
		/// here, keyed only on the NodeType stored in the node's Tag.
		/// </summary>
		private void tvConnection_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Only nodes already showing image 0 or 1 take part in the icon swap: 1 while
			// expanded, 0 otherwise, so other icons are left alone.
			if (e.Node.ImageIndex == 0 || e.Node.ImageIndex == 1 )
			{
				if (e.Node.IsExpanded)
				{
					e.Node.ImageIndex = 1;
					e.Node.SelectedImageIndex = 1;
				}
				else
				{
					e.Node.ImageIndex = 0;
					e.Node.SelectedImageIndex = 0;
				}
			}
			// A node whose Tag is missing or not exactly NodeData yields None and falls through to
			// the default branch, where nothing is added.
			ClsNodeType.EnumNodeType nodetype = GetNodeType(e.Node);
			switch( nodetype )
			{
				case ClsNodeType.EnumNodeType.Connection:
					ExpandConnectionNode(e.Node);
					break;
				case ClsNodeType.EnumNodeType.UserOrDB:
					// An Oracle user node whose text is exactly "PUBLIC" uses the second overload
					// of AddAllObjectCatalog with true; every other user or database node uses the
					// default.
					if ( GetNodeData(e.Node).DSN_TYPE == TDSN_TYPE.DSN_ORACLE && e.Node.Text == "PUBLIC") 
					{
						AddAllObjectCatalog(e.Node,true);
					}
					else
					{
						AddAllObjectCatalog(e.Node);
					}
					break;
				case ClsNodeType.EnumNodeType.Table:
				case ClsNodeType.EnumNodeType.SystemTable:
					AddFolderToTableNode(e.Node);
					break;
				case ClsNodeType.EnumNodeType.View:
					AddFolderToViewNode(e.Node);
					break;
				case ClsNodeType.EnumNodeType.SelfFunction:
				case ClsNodeType.EnumNodeType.Procedure:
					AddFolderToFunction(e.Node);
					break;
				case ClsNodeType.EnumNodeType.Package:
					AddFolderToPackage(e.Node);
					break;
				case ClsNodeType.EnumNodeType.Cluster:
					AddFolderToCluster(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfColumn:
					ExpandColumn(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfIndex:
					ExpandIndex(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfIndexOfCluster:
					ExpandIndex(e.Node,EnumObjectType.Cluster);
					break;
				case ClsNodeType.EnumNodeType.FolderOfRelativity:
					ExpandDependency(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfParameter:
					ExpandParameter(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfTrigger:
					ExpandTrigger(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfForeignKey:
					ExpandForeignKey(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfMember:
					ExpandMember(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfTable:
				case ClsNodeType.EnumNodeType.FolderOfView:
				case ClsNodeType.EnumNodeType.FolderOfSystemTable:
				case ClsNodeType.EnumNodeType.FolderOfSynonym:
				case ClsNodeType.EnumNodeType.FolderOfSelfFunction:
				case ClsNodeType.EnumNodeType.FolderOfProcedure:
				case ClsNodeType.EnumNodeType.FolderOfPackage:
				case ClsNodeType.EnumNodeType.FolderOfSequence:
				case ClsNodeType.EnumNodeType.FolderOfCluster:
				case ClsNodeType.EnumNodeType.FolderOfFixedTable:
					// These folder types list objects whose child type is taken from
					// ClsNodeType.GetFirstChild of the folder's type, while built-in functions
					// name their child type directly below.
					ExpandObjectList(ClsNodeType.GetFirstChild(nodetype),e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfBuiltInFunction:
					ExpandObjectList(ClsNodeType.EnumNodeType.BuiltInFunction,e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfParaOfPack:
					ExpandParameterOfPack(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfTableOfCluster:
					ExpandTableOfCluster(e.Node);
					break;
				default:
					// Typed nodes with no dedicated expander receive a fallback child; None is
					// skipped so untagged nodes stay empty.
					if (nodetype != ClsNodeType.EnumNodeType.None)
					{
						ExpandOtherNode(e.Node);
					}
					break;
			}
			// Runs after every branch, including the ones that add nothing.
			RevokeMemory.ReduceMemoryFootPrint();
			
		}
		/// <summary>
		/// Lists the members of the package that owns this folder; node.Parent is the package node,
		/// so its prefixed text is the object name.
		/// </summary>
		private void ExpandMember(TreeNode node)
		{
			string strObjectName = GetPrefixOfObject(node.Parent) + node.Parent.Text;
			NodeData nd = GetNodeData(node);
			NodeData pnd = GetNodeData(node.Parent);
			MemberOfPackage dp = new MemberOfPackage(strObjectName,nd.Connection,EnumObjectType.Package);
			ArrayList lsMember = dp.GetMemberList();
			if ( lsMember != null)
			{
				for ( int i= 0; i < lsMember.Count; i++)
				{
					MemberOfPackageDefinition mpd = (MemberOfPackageDefinition)lsMember[i];
					TreeNode ejectNode = new TreeNode(mpd.ToString());
					// Procedures get image 6 and all other members image 7; ImageIndex is then
					// copied from SelectedImageIndex so both states match.
					if (mpd.ObjectType == EnumObjectType.Procedure)
					{
						ejectNode.SelectedImageIndex = 6;
					}
					else
					{
						ejectNode.SelectedImageIndex = 7;
					}
					ejectNode.ImageIndex = ejectNode.SelectedImageIndex;
					NodeData cnd = nd.Clone();
					cnd.NodeType = ClsNodeType.EnumNodeType.Member;
					ejectNode.Tag = cnd;
					node.Nodes.Add(ejectNode);
					// Each member node gets a parameter folder typed FolderOfParaOfPack; the
					// NodeData is cloned again so the member node and its folder don't share one
					// instance, which would let the second NodeType assignment overwrite the
					// first.
					TreeNode tn = tvConnection.AddaLoadingNode(ejectNode.Nodes,res.GetString("AddFolderToFunction.M1"));
					cnd = cnd.Clone();
					cnd.NodeType = ClsNodeType.EnumNodeType.FolderOfParaOfPack;
					tn.Tag = cnd;
				}				
			}
		}

		/// <summary>
		///外部キー
		/// </summary>
		/// <param name="node"></param>
		private void ExpandForeignKey(TreeNode node)
		{
			// Clearing first means a repeated expansion rebuilds the list instead of appending to
			// it.
			node.Nodes.Clear();
			string strObjectName = GetPrefixOfObject(node.Parent) + node.Parent.Text;
			NodeData nd = GetNodeData(node);
			NodeData pnd = GetNodeData(node.Parent);
			// The object type passed to the reader comes from the parent node's NodeType, so the
			// same folder works under tables and other owners.
			ForeignKeyList ap = new ForeignKeyList(strObjectName,nd.Connection,ClsNodeType.ToEnumObjectType(pnd.NodeType));
			if (ap.IsValid())
			{
				ArrayList lsAttribute = ap.GetFKList();
				if (lsAttribute != null )
				{
					for ( int i= 0; i < lsAttribute.Count; i++)
					{
						ForeignKeyDefinition attribute = (ForeignKeyDefinition)lsAttribute[i];
						TreeNode cNode = new TreeNode(attribute.ToString());
						cNode.SelectedImageIndex = 18;
						cNode.ImageIndex = cNode.SelectedImageIndex;
						NodeData cnd = nd.Clone();
						cnd.NodeType = ClsNodeType.EnumNodeType.ForeignKey;
						cNode.Tag = cnd;
						node.Nodes.Add(cNode);
					}
					// Leaves as soon as the list is filled.
					return;
				}
			}
			else
			{
				// The enum name minus its first four characters fills the message; for example
				// DSN_ORACLE becomes "ORACLE".
				MessageBox.Show(String.Format(res.GetString("WorkingOn"),nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information );
			}

		}
		/// <summary>
		/// Lists trigger names as plain strings under image 16; when IsValid is false nothing is
		/// added and no message is shown.
		/// </summary>
		private void ExpandTrigger(TreeNode node)
		{
			node.Nodes.Clear();
			string strObjectName = GetPrefixOfObject(node.Parent) + node.Parent.Text;
			NodeData nd = GetNodeData(node);
			NodeData pnd = GetNodeData(node.Parent);
			TriggerList ap = new TriggerList(strObjectName,nd.Connection,ClsNodeType.ToEnumObjectType(pnd.NodeType));
			if (ap.IsValid())
			{
				TStringList lsAttribute = ap.GetTriggerList();
				if (lsAttribute != null )
				{
					for ( int i= 0; i < lsAttribute.Count; i++)
					{
						TreeNode cNode = new TreeNode(lsAttribute[i]);
						cNode.SelectedImageIndex = 16;
						cNode.ImageIndex = cNode.SelectedImageIndex;
						NodeData cnd = nd.Clone();
						cnd.NodeType = ClsNodeType.EnumNodeType.Trigger;
						cNode.Tag = cnd;
						node.Nodes.Add(cNode);
					}
				}
			}
		}
		/// <summary>
		/// Lists the tables of a cluster under image 2; these children get no Tag, so GetNodeType
		/// returns None for them and expanding them adds nothing.
		/// </summary>
		private void ExpandTableOfCluster(TreeNode node)
		{
			string strObjectName = GetPrefixOfObject(node.Parent) + node.Parent.Text;
			NodeData nd = GetNodeData(node);
			TablesOfCluster dp = new TablesOfCluster(strObjectName,nd.Connection,EnumObjectType.Cluster);
			TStringList lsAttribute = (TStringList)(dp.GetTables());
			foreach(string  p in lsAttribute )
			{
				TreeNode cNode = node.Nodes.Add(p);
				cNode.SelectedImageIndex = 2;
				cNode.ImageIndex = cNode.SelectedImageIndex;
						
			}
		}

		private void ExpandParameterOfPack(TreeNode node)
		{
			node.Nodes.Clear();
			// The path is parameter folder, member node, member folder, package node, so three
			// Parent steps reach the package whose name is queried.
			string strObjectName = GetPrefixOfObject(node.Parent.Parent.Parent)+ node.Parent.Parent.Parent.Text;
			string strOverLoadName = node.Parent.Text;
			// RightToLeft finds the last parenthesised run of digits, and the EndsWith check
			// accepts it only as a suffix; "GET_X(2)" yields overload 2 and name "GET_X".
			Regex regex = new Regex(@"\([0-9]{1,}\)",RegexOptions.RightToLeft);
			Match p = regex.Match(strOverLoadName);
			// -100 marks "no overload suffix"; any negative value selects the single-argument
			// SetMember.
			int intOverload = -100;
			if (p.Success && strOverLoadName.EndsWith(p.Value))
			{
				// Strips the parentheses before parsing, "(2)" becomes "2", then removes the whole
				// suffix from the member name.
				intOverload = int.Parse(p.Value.Substring(1,p.Length-2));
				strOverLoadName = strOverLoadName.Substring(0,strOverLoadName.Length-p.Length);
			}
			NodeData nd = GetNodeData(node);
			Parameter ap = new Parameter(strObjectName,nd.Connection,EnumObjectType.Package);
			if ( intOverload <0)
			{
				ap.SetMember(strOverLoadName);
			}
			else
			{
				ap.SetMember(strOverLoadName,intOverload);
			}

			if (ap.IsValid())
			{
				ArrayList lsAttribute = (ArrayList)ap.GetParameters();
				if (lsAttribute != null )
				{
					for ( int i= 0; i < lsAttribute.Count; i++)
					{
						ParameterDefinition attribute = (ParameterDefinition)lsAttribute[i];
						TreeNode cNode = new TreeNode(attribute.ToString());
						cNode.SelectedImageIndex = 15;
						cNode.ImageIndex = cNode.SelectedImageIndex;
						NodeData cnd = nd.Clone();
						cnd.NodeType = ClsNodeType.EnumNodeType.Parameter;
						cNode.Tag = cnd;
						node.Nodes.Add(cNode);
					}
				}
			}
			else
			{
				MessageBox.Show(String.Format(res.GetString("WorkingOn"),nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information );
			}
		}
		/// <summary>
		/// Lists parameters of a function or procedure; the parent node's NodeType chooses the
		/// object type for the reader.
		/// </summary>
		private void ExpandParameter(TreeNode node)
		{
			node.Nodes.Clear();
			string strObjectName = GetPrefixOfObject(node.Parent) + node.Parent.Text;
			NodeData nd = GetNodeData(node);
			NodeData pnd = GetNodeData(node.Parent);
			Parameter ap = new Parameter(strObjectName,nd.Connection,ClsNodeType.ToEnumObjectType(pnd.NodeType));
			if (ap.IsValid())
			{
				ArrayList lsAttribute = ap.GetParameters();
				if (lsAttribute != null )
				{
					for ( int i= 0; i < lsAttribute.Count; i++)
					{
						ParameterDefinition attribute = (ParameterDefinition)lsAttribute[i];
						TreeNode cNode = new TreeNode(attribute.ToString());
						cNode.SelectedImageIndex = 15;
						cNode.ImageIndex = cNode.SelectedImageIndex;
						NodeData cnd = nd.Clone();
						cnd.NodeType = ClsNodeType.EnumNodeType.Parameter;
						cNode.Tag = cnd;
						node.Nodes.Add(cNode);
					}
				}
			}
			else
			{
				MessageBox.Show(String.Format(res.GetString("WorkingOn"),nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information );
			}
		}
		/// <summary>
		/// Adds two folders under a cluster, its indexes and its tables, each with folder image 0.
		/// </summary>
		private void AddFolderToCluster(TreeNode node)
		{
			//索引文件夹
			TreeNode n1 = tvConnection.AddaLoadingNode(node.Nodes,res.GetString("AddFolderToTableNode.M2"));
			n1.ImageIndex = 0;
			n1.SelectedImageIndex = 0;
			NodeData cnd = GetNodeData(node).Clone();
			cnd.NodeType = ClsNodeType.EnumNodeType.FolderOfIndexOfCluster;
			n1.Tag =cnd;
			n1 = tvConnection.AddaLoadingNode(node.Nodes,res.GetString("AddObjectCatalogNode.M1"));
			n1.ImageIndex = 0;
			n1.SelectedImageIndex = 0;
			// Cloned from the first folder's data so changing NodeType leaves the index folder's
			// Tag intact.
			cnd = cnd.Clone();
			cnd.NodeType = ClsNodeType.EnumNodeType.FolderOfTableOfCluster;
			n1.Tag =cnd;
		}
		/// <summary>
		/// Adds the member folder, then the shared extra folders through AddFolderToAllObjectNode.
		/// </summary>
		private void AddFolderToPackage(TreeNode node)
		{
			TreeNode n = tvConnection.AddaLoadingNode(node.Nodes,res.GetString(1));
			n.ImageIndex = 0;
			n.SelectedImageIndex = 0;
			NodeData cnd = GetNodeData(node).Clone();
			cnd.NodeType = ClsNodeType.EnumNodeType.FolderOfMember;
			n.Tag =cnd;
			AddFolderToAllObjectNode(node);
		}
		/// <summary>
		/// Without an object type the owner is treated as a table; clusters use the two-argument
		/// form.
		/// </summary>
		private void ExpandIndex(TreeNode node)
		{
			ExpandIndex(node,EnumObjectType.Table);
		}
		private void ExpandIndex(TreeNode node,EnumObjectType objectType)
		{
			//スキーマ名.オブジェクト名
			string strObjectName = GetPrefixOfObject(node.Parent) + node.Parent.Text;
			NodeData nd = GetNodeData(node);
			IndexDDL ap = new IndexDDL(strObjectName,nd.Connection,objectType);
			if (ap.IsValid())
			{
				ArrayList lsAttribute = ap.GetIndexDDL();
				if (lsAttribute != null )
				{
					for ( int i= 0; i < lsAttribute.Count; i++)
					{
						IndexDefinition attribute = (IndexDefinition)lsAttribute[i];
						TreeNode cNode = new TreeNode(attribute.ToString());
						// Unique indexes show image 19, others image 12.
						if (attribute.IsUnique)
						{
							cNode.SelectedImageIndex = 19;
						}
						else
						{
							cNode.SelectedImageIndex = 12;
						}

						cNode.ImageIndex = cNode.SelectedImageIndex;
						NodeData cnd = nd.Clone();
						cnd.NodeType = ClsNodeType.EnumNodeType.Index;
						cNode.Tag = cnd;
						node.Nodes.Add(cNode);
					}
				}
			}
			else
			{
				MessageBox.Show(String.Format(res.GetString("WorkingOn"),nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information );
			}
		}
		/// <summary>
		/// Fallback for typed nodes without their own expander; the text child has no Tag, so it
		/// has NodeType None.
		/// </summary>
		private void ExpandOtherNode(TreeNode node)
		{
			node.Nodes.Add("Sorry.Author is doing this function.");
		}
		private void AddFolderToFunction(TreeNode node)
		{
			// Clears existing children so a repeated expansion doesn't duplicate the folders.
			node.Nodes.Clear();
			TreeNode n = tvConnection.AddaLoadingNode(node.Nodes,res.GetString(1));
			n.ImageIndex = 0;
			n.SelectedImageIndex = 0;
			NodeData cnd = GetNodeData(node).Clone();
			cnd.NodeType = ClsNodeType.EnumNodeType.FolderOfParameter;
			n.Tag =cnd;
			AddFolderToAllObjectNode(node);
		}
		private void AddFolderToAllObjectNode(TreeNode node)
		{
			// The loop runs once with i equal to 0, giving the resource key
			// "AddFolderToTableNode.M5" and node type 0x11011500.
			for (int i = 0; i<1; i++)
			{
				NodeData cnd = GetNodeData(node);
				// Only Oracle and SQL Server connections receive this folder; other connection
				// types get nothing here.
				if (cnd.DSN_TYPE == TDSN_TYPE.DSN_ORACLE 
					|| cnd.DSN_TYPE == TDSN_TYPE.DSN_MSSQL
					|| cnd.DSN_TYPE == TDSN_TYPE.DSN_MSSQL
					)
				{
					TreeNode n = tvConnection.AddaLoadingNode(node.Nodes,res.GetString("AddFolderToTableNode.M" + ( 5+i ).ToString()));
					n.ImageIndex = 0;
					n.SelectedImageIndex = 0;
					cnd = cnd.Clone();
					// Node types are derived from a base value plus i times 0x100, the same step
					// AddFolderToTableNode uses, where i equal to 5 also gives 0x11011500.
					cnd.NodeType = (ClsNodeType.EnumNodeType)((0x11011500) + (i*0x100));
					n.Tag =cnd;
				}
			}
		}
		/// <summary>
		/// A view gets a column folder plus the shared extra folders.
		/// </summary>
		private void AddFolderToViewNode(TreeNode node)
		{
			node.Nodes.Clear();
			TreeNode n = tvConnection.AddaLoadingNode(node.Nodes,res.GetString("AddFolderToTableNode.M1"));
			n.ImageIndex = 0;
			n.SelectedImageIndex = 0;
			NodeData cnd = GetNodeData(node).Clone();
			cnd.NodeType = ClsNodeType.EnumNodeType.FolderOfColumn;
			n.Tag =cnd;
			AddFolderToAllObjectNode(node);			
		}
		/// <summary>
		/// Lists primary key column names as Column nodes with image 3.
		/// </summary>
		private void ExpandPK(TreeNode node)
		{
			//スキーマ名.オブジェクト名
			string strObjectName = GetPrefixOfObject(node.Parent) + node.Parent.Text;
			NodeData nd = GetNodeData(node);
			PrimaryKeyDDL ap = new PrimaryKeyDDL(strObjectName,nd.Connection);
			if (ap.IsValid())
			{
				TStringList lsAttribute = ap.GetPrimaryKey();
				if (lsAttribute  != null )
				{
					for ( int i= 0; i < lsAttribute.Count; i++)
					{
						TreeNode cNode = new TreeNode();
						cNode.Text = lsAttribute[i];
						cNode.SelectedImageIndex = 3;
						cNode.ImageIndex = 3;
						NodeData cnd = GetNodeData(node).Clone();
						cnd.NodeType = ClsNodeType.EnumNodeType.Column;
						cNode.Tag = cnd;
						node.Nodes.Add(cNode);
					}
				}
			}
			else
			{
				MessageBox.Show(String.Format(res.GetString("WorkingOn"),nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information );
			}
		}
		/// <summary>
		/// Fills one folder with both directions of dependency: first the objects this one depends
		/// on (image 14), then with DependsOn reset to false the second list (image 13).
		/// </summary>
		private void ExpandDependency(TreeNode node)
		{
			NodeData nd = GetNodeData(node);
			//スキーマ名.オブジェクト名
			string strObjectName = GetPrefixOfObject(node.Parent) + node.Parent.Text;

			// EnumObjectType.None is passed, so the reader is not told what kind of object the
			// parent is.
			Dependency ap = new Dependency(strObjectName,nd.Connection,EnumObjectType.None);
			if (ap.IsValid())
			{
				ap.DependsOn = true;
				TStringList lsAttribute = ap.GetDependency();
				if (lsAttribute != null )
				{
					foreach(string nameApp in lsAttribute)
					{
						TreeNode cNode = new TreeNode(nameApp);
						NodeData cnd = nd.Clone();
						cnd.NodeType = ClsNodeType.EnumNodeType.Relativity;
						cNode.SelectedImageIndex = 14;
						cNode.ImageIndex = cNode.SelectedImageIndex;
						node.Nodes.Add(cNode);
					}
				}
				ap.DependsOn = false;
				lsAttribute = ap.GetDependency();
				if (lsAttribute != null )
				{
					foreach(string nameApp in lsAttribute)
					{
						TreeNode cNode = new TreeNode(nameApp);
						NodeData cnd = nd.Clone();
						cnd.NodeType = ClsNodeType.EnumNodeType.Relativity;
						cNode.SelectedImageIndex = 13;
						cNode.ImageIndex = cNode.SelectedImageIndex;
						node.Nodes.Add(cNode);
					}
				}
			}
			else
			{
				MessageBox.Show(String.Format(res.GetString("WorkingOn"),nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information );
			}
		}

		/// <summary>
		/// Lists column definitions with image 3, then marks primary key columns with image 11.
		/// </summary>
		private void ExpandColumn(TreeNode node)
		{
			//スキーマ名.オブジェクト名
			string strObjectName = GetPrefixOfObject(node.Parent) + node.Parent.Text;
			NodeData nd = GetNodeData(node);
			TabColDDL ap = new TabColDDL(strObjectName,nd.Connection,EnumObjectType.Table);
			ap.IsGetComment = false;
			if (ap.IsValid())
			{
				ArrayList lsAttribute = ap.GetColumnDefinition(); 
				// The primary key is read once per expansion and reused for every column, matched
				// by column name.
				PrimaryKeyDDL apk = new PrimaryKeyDDL(strObjectName,nd.Connection);
				TStringList lsPKCol = apk.GetPrimaryKey();
				for ( int i= 0; i < lsAttribute.Count; i++)
				{
					ColDefinition attribute = (ColDefinition)lsAttribute[i];
					TreeNode cNode = new TreeNode();
					cNode.Text = attribute.ToString();
					cNode.SelectedImageIndex = 3;
					cNode.ImageIndex = 3;
					NodeData cnd = GetNodeData(node).Clone();
					cnd.NodeType = ClsNodeType.EnumNodeType.Column;
					cNode.Tag = cnd;
					node.Nodes.Add(cNode);
					// A null key list leaves every column with the plain image.
					if (lsPKCol != null && lsPKCol.IndexOf(attribute.Name) >= 0)
					{
						cNode.SelectedImageIndex = 11;
						cNode.ImageIndex = 11;
					}
				}
			}
			else
			{
				MessageBox.Show(String.Format(res.GetString("WorkingOn"),nd.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information );
			}
		}

		/// <summary>
		/// The number of folders depends on the connection type: 5 for Oracle or SQL Server, 2 for
		/// DSN_OTHER, 1 for any other type.
		/// </summary>
		private void AddFolderToTableNode(TreeNode node)
		{
			NodeData nd = GetNodeData(node);
			int n;
			if (nd.DSN_TYPE == TDSN_TYPE.DSN_ORACLE
				|| nd.DSN_TYPE == TDSN_TYPE.DSN_MSSQL
				|| nd.DSN_TYPE == TDSN_TYPE.DSN_MSSQL
				)
			{
				n = 5;
			}
			else if (nd.DSN_TYPE == TDSN_TYPE.DSN_OTHER)
			{
				n = 2;
			}
			else 
			{
				n = 1;
			}
			for (int i=1;i <= n ;i++)
			{
				// Folder labels come from numbered resource entries 1 to n in order.
				TreeNode tn = tvConnection.AddaLoadingNode(node.Nodes,res.GetString(i));
				tn.ImageIndex = 0;
				tn.SelectedImageIndex = 0;
				NodeData cnd = GetNodeData(node).Clone();
				// Each folder's type is 0x11011000 plus i times 0x100, so i equal to 1 gives
				// 0x11011100 and i equal to 5 gives 0x11011500.
				cnd.NodeType = (ClsNodeType.EnumNodeType)((0x11011000) + (i*0x100));
				tn.Tag =cnd;
			}
		}

		/// <summary>
		/// Returns the first child type of the node's own type; an untagged node passes None to
		/// GetFirstChild.
		/// </summary>
		private ClsNodeType.EnumNodeType GetChildNodeType(TreeNode RootNode)
		{
			ClsNodeType.EnumNodeType nodetype = GetNodeType(RootNode);
			return  ClsNodeType.GetFirstChild(nodetype);
		}

		/// <summary>
		/// オブジェクトNodeを返す（非再起的）
		/// </summary>
		/// <param name="Node">現在のNode</param>
		/// <returns></returns>
		private ClsNodeType.EnumNodeType GetNodeType(TreeNode Node)
		{
			// Uses exact type equality, so a Tag of a NodeData subclass or any other type counts
			// as None rather than throwing.
			if ( Node.Tag == null)
			{
				return  ClsNodeType.EnumNodeType .None;
			}
			else if (Node.Tag.GetType() == typeof(NodeData))
			{
				return ((NodeData)Node.Tag).NodeType;
			}
			else
			{
				return  ClsNodeType.EnumNodeType .None;
			}
		}

		/// <summary>
		/// Unlike GetNodeType, accepts subclasses through "is" and throws when the Tag is null or
		/// not NodeData, so callers must only use it on tagged nodes.
		/// </summary>
		private NodeData GetNodeData(TreeNode node)
		{
			if (node.Tag is NodeData)
			{
				return (NodeData)node.Tag;
			}
			else
			{
				throw new Exception("Can't get node data");
			}
		}
		/// <summary>
		/// True for a level 2 node at the root, or for one at tree depth 3 whose parent's text
		/// matches the connection's user (Oracle) or its Database property (other types).
		/// </summary>
		private bool IsCurrentUserOrDBTables(TreeNode node)
		{
			ClsNodeType.EnumNodeType nodeType = GetNodeType(node);
			if (ClsNodeType.GetLevel(nodeType) == 2)
			{
				if (node.Parent == null)
				{
					return true;
				}
				else if (GetNodeLevel(node) == 3)
				{
					NodeData nd = GetNodeData(node);
					OleCSNInfo oleCSNInfo = new OleCSNInfo(nd.Connection.OleCSN);
					if (nd.DSN_TYPE == TDSN_TYPE.DSN_ORACLE )
					{
						// Both sides are upper-cased, so "Scott" and "SCOTT" match.
						if (oleCSNInfo.UserID.ToUpper() == node.Parent.Text.ToUpper())
						{
							return true;
						}
					}
					else if ( nd.DSN_TYPE == TDSN_TYPE.DSN_MSSQL
						|| nd.DSN_TYPE == TDSN_TYPE.DSN_OTHER 
						|| nd.DSN_TYPE == TDSN_TYPE.DSN_MSSQL  )
					{
						if (oleCSNInfo.GetProperty("Database").ToUpper() == node.Parent.Text.ToUpper())
						{
							return true;
						}
					}
				}
			}
			return false;
		}


		#endregion

		
		#region 右メニュー（パッケージ再作成）
		/// <summary>
		/// Opens a package editor tab holding the spec and body of the selected package, if the
		/// selected node is a database object.
		/// </summary>
		private void RebuildPackage(object sender, System.EventArgs e)
		{
			if (tvConnection.SelectedNode != null )
			{
				if (IsDBObject(tvConnection.SelectedNode)
				    || IsOtherDBObject(tvConnection.SelectedNode))
				{
					SetStatusText(res.GetString("CreateSQLBuilder.M1"));
					try
					{
						NodeData n = GetNodeData(tvConnection.SelectedNode);
						NamedBlockDDL packDDL = new NamedBlockDDL(GetPrefixOfObject(tvConnection.SelectedNode) + tvConnection.SelectedNode.Text,n.Connection,EnumObjectType.Package);
						if (packDDL.IsValid())
						{
							// Pre-increment gives each new editor the next index, starting one
							// above the current value.
							FrmSQLEditorForPackage frmSE = new FrmSQLEditorForPackage(++currentEditorIndex);
							frmSE.Connection = n.Connection;
							OleCSNInfo oleCSNInfo = new Garrevex.Data.OleCSNInfo(n.Connection.OleCSN);
							frmSE.MainTitle = res.GetString("CreatePopupMenu.M25") + "--" + packDDL.SchemaInfo.ObjectName+ "--"  + oleCSNInfo.DataSourceName  ;
							frmSE.Package = packDDL.GetPackageDDL();
							frmSE.PackageBody = packDDL.GetPackageBodyDDL();
							Crownwood.Magic.Controls.TabPage newkm = GetNewTabPage();
							this.BindEventHandler(frmSE,newkm);
							CancelEventArgs ce = new CancelEventArgs(false);
							// Registers the editor's closing handler under its tab page so the
							// main form can consult it when the tab closes.
							MainForm.Closings.Add(newkm,new CancelEventHandler(frmSE.FrmSQLEditor_Closing));
							newkm.Controls.Add(frmSE);
							newkm.Title = frmSE.Text;
							ResizeForm(frmSE,newkm);
						}
						else
						{
							MessageBox.Show(String.Format(res.GetString("WorkingOn"),n.DSN_TYPE.ToString().Substring(4)), MessageboxTitle.Title.Information );
						}
					}
					finally
					{
						// Runs even when reading the DDL throws, so the status text set above
						// never stays shown.
						RestoreStatus();
					}

				}
			}
		}
		#endregion 右メニュー（パッケージ再作成）ここまで

	}
}
