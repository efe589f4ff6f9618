using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.DbAccess;
using Garrevex.Windows.UI;
using Garrevex.Tool.SQLBuilder.Control;

namespace Garrevex.Tool.SQLBuilder.Form
{
	internal partial class TFormMain : System.Windows.Forms.Form
	{
		public TFormMain()
		{
			InitializeComponent();
			DisplayList.Bind();
			ConditionList.Bind();
			ConditionGroupList.Bind();
			HistorySQL = new TStringList();
			FileName = "";
			Caption = "";
			_dockManager = new Crownwood.Magic.Docking.DockingManager(this, Crownwood.Magic.Common.VisualStyle.IDE);
			tPArea.ControlAdded += new ControlEventHandler(tPArea_ControlAdded);
			MSQL.ActiveTextAreaControl.TextArea.AllowDrop = true;
			MSQL.ActiveTextAreaControl.TextArea.DragOver += new DragEventHandler(MSQL_DragOver);
			MSQL.ActiveTextAreaControl.TextArea.DragDrop += new DragEventHandler(MSQL_DragDrop);
			MSQL.ActiveTextAreaControl.TextArea.KeyPress += new KeyPressEventHandler(TextArea_TextModified);
			InitInterface();
		}

		#region -- Connection ---------------------------------
		public bool Connected
		{
			get { return Connection != null && Connection.State == ConnectionState.Open; }
		}

		/// <summary>
		/// Takes the database type from the connection and hands the connection to the SQL editor
		/// and the result grid.
		/// </summary>
		public void GetDSN()
		{
			OleCSNInfo info = Connection.GetOleCSNInfo();
			DSN_TYPE = info.DSNType;
			DSN_FullName = info.DataSourceName;
			MSQL.DSN_TYPE = DSN_TYPE.ToString();
			MSQL.Connection = Connection;
			DGResult.Connection = new DBConnection(Connection.DBType, Connection.CSN);
			Text = GetFullCaption();
		}

		/// <summary>
		/// Everything designed so far may be replaced only when it is saved or the user agrees.
		/// </summary>
		private bool IsCanShiftAnotherCSN()
		{
			if (!IsNotSaved)
				return true;
			return MessageBox.Show(res.GetString(1), MessageboxTitle.Title.Question,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		/// <summary>
		/// SQL edited by hand is overwritten only when the user agrees.
		/// </summary>
		private bool WhenSQLChangedCanGoOn(string message)
		{
			if (!SQLChanged)
				return true;
			return MessageBox.Show(message, MessageboxTitle.Title.Question,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		private string GetFullCaption()
		{
			if (FileName == "")
				return Caption;
			return Caption + " - " + FileName;
		}
		#endregion

		#region -- Object list style --------------------------
		public void SetShowProperty(WillShowObject showObject)
		{
			if (showObject == null)
				return;
			SetMenuByStyle(mShowOtherDBObject, showObject.AllDBObject);
			SetMenuByStyle(mShowSystemObject, showObject.SystemObject);
		}

		private void SetMenuByStyle(Crownwood.Magic.Menus.MenuCommand menu, EnumObjectListStyle style)
		{
			menu.Enabled = style != EnumObjectListStyle.Disable;
			menu.Checked = style == EnumObjectListStyle.True;
		}

		private EnumObjectListStyle GetStyleByMenu(Crownwood.Magic.Menus.MenuCommand menu)
		{
			if (!menu.Enabled)
				return EnumObjectListStyle.Disable;
			return menu.Checked ? EnumObjectListStyle.True : EnumObjectListStyle.False;
		}

		public EnumObjectListStyle IsShowAllDBObject()
		{
			return GetStyleByMenu(mShowOtherDBObject);
		}

		public EnumObjectListStyle IsShowSystemObject()
		{
			return GetStyleByMenu(mShowSystemObject);
		}
		#endregion

		#region -- Design area --------------------------------
		/// <summary>
		/// Empties the design: tables, links, lists, conditions, union members and the SQL text.
		/// </summary>
		private void InitInterface()
		{
			for (int i = tPArea.Controls.Count - 1; i >= 0; i--)
			{
				System.Windows.Forms.Control c = tPArea.Controls[i];
				if (c is TSQLTableA || c is TSQLLink)
				{
					tPArea.Controls.RemoveAt(i);
					c.Dispose();
				}
			}
			DisplayList.RowCount = 0;
			// The condition grids keep their rows and are cleared in place: on Mono a grid that
			// is emptied and filled again takes no more input.
			ConditionList.RowCount = 10;
			ConditionGroupList.RowCount = 10;
			for (int i = 0; i < 10; i++)
			{
				ConditionList.Clear(i);
				ConditionGroupList.Clear(i);
			}
			OrderList.Items.Clear();
			OrderColumn.Items.Clear();
			GroupList.Items.Clear();
			GroupColumn.Items.Clear();
			if (cmbGroup.Items.Count > 0)
				cmbGroup.SelectedIndex = 0;
			UnionList.Clear();
			UnionList.Add(new Union());
			Comment = "";
			Remark = "";
			MSQL.Text = "";
			SQLChanged = false;
		}

		/// <summary>
		/// Every table put on the design area reports its column ticks and column menu to the form,
		/// and offers its columns to the condition grids.
		/// </summary>
		private void tPArea_ControlAdded(object sender, ControlEventArgs e)
		{
			TSQLTableA table = e.Control as TSQLTableA;
			if (table == null)
				return;
			table.ColumnCheckChanged += new ColumnCheckChangedHandler(Table_OnColItemCheckChanged);
			table.GroupMenuClick += new GroupMenuClickHandler(NewTable_GroupMenuClick);
			table.TNameChanged += new TNameChangedHandler(Table_TNameChanged);
			table.MultiColumnChanged += new MultiColumnChangedHandler(Table_MultiColumnChanged);
			table.Destroyed += new EventHandler(Table_Destroyed);
			TStringList columns = new TStringList();
			for (int i = 1; i < table.AllColumns.Count; i++)
				columns.Add(table.AllColumns[i]);
			ConditionList.AddTableColumns(ConditionListGrid.Expr1Index, table.TName, columns);
			ConditionList.AddTableColumns(ConditionListGrid.Expr2Index, table.TName, columns);
			ConditionGroupList.AddTableColumns(ConditionListGrid.Expr1Index, table.TName, columns);
			ConditionGroupList.AddTableColumns(ConditionListGrid.Expr2Index, table.TName, columns);
		}

		/// <summary>
		/// A ticked column gets a display row and is offered to the order and group lists; an
		/// unticked one leaves them all.
		/// </summary>
		private void Table_OnColItemCheckChanged(TSQLTableA sender, ItemCheckEventArgs e)
		{
			string column = sender.ColList.Items[e.Index].ToString();
			string expr = sender.TName + "." + column;
			if (e.NewValue == CheckState.Checked)
			{
				DisplayList.Insert(sender.TName, expr, e.Index);
				// Index 0 is "*", which is never offered for ordering or grouping.
				if (e.Index > 0)
				{
					OrderList.Items.Add(new structColumn(enumColClass.TableColumn, expr));
					GroupList.Items.Add(new structColumn(enumColClass.TableColumn, expr));
				}
			}
			else
			{
				TStringList columns = new TStringList();
				columns.Add(column);
				DisplayList.RemoveColumns(sender.TName, columns);
				RemoveColumnItems(expr);
			}
		}

		/// <summary>
		/// A renamed table (alias set or removed) is renamed in the display, condition, order and
		/// group lists.
		/// </summary>
		private void Table_TNameChanged(TSQLTableA sender, string OldValue, string NewValue)
		{
			DisplayList.ChangeTName(OldValue, NewValue);
			DisplayList.RenameTNameAtGridCell(DisplayListGrid.ExprIndex, OldValue, NewValue);
			foreach (ConditionListGrid grid in new ConditionListGrid[] { ConditionList, ConditionGroupList })
			{
				grid.RenameTNameAtGridCell(ConditionListGrid.Expr1Index, OldValue, NewValue);
				grid.RenameTNameAtGridCell(ConditionListGrid.Expr2Index, OldValue, NewValue);
				grid.RenameTNameAtGridDropDown(ConditionListGrid.Expr1Index, OldValue, NewValue);
				grid.RenameTNameAtGridDropDown(ConditionListGrid.Expr2Index, OldValue, NewValue);
			}
			foreach (ListBox list in new ListBox[] { OrderList, OrderColumn, GroupList, GroupColumn })
			{
				for (int i = 0; i < list.Items.Count; i++)
				{
					structColumn sc = (structColumn)list.Items[i];
					if (sc.ColClass == enumColClass.TableColumn && sc.Expr.StartsWith(OldValue + "."))
					{
						sc.Expr = NewValue + sc.Expr.Substring(OldValue.Length);
						list.Items[i] = sc;
					}
				}
			}
		}

		/// <summary>
		/// A rebuilt view or sub-query: columns that are gone leave the lists, columns that could
		/// not be ticked again are masked, new columns are offered to the condition grids.
		/// </summary>
		private void Table_MultiColumnChanged(TSQLTableA sender, TStringList NewColumns, TStringList RemoveColumns, TStringList UnSelectedColumns)
		{
			DisplayList.RemoveColumns(sender.TName, RemoveColumns);
			DisplayList.SetMaskByColumns(sender.TName, UnSelectedColumns);
			foreach (ConditionListGrid grid in new ConditionListGrid[] { ConditionList, ConditionGroupList })
			{
				grid.SetMaskByColumns(sender.TName, RemoveColumns);
				grid.RemoveTableColumns(ConditionListGrid.Expr1Index, sender.TName, RemoveColumns);
				grid.RemoveTableColumns(ConditionListGrid.Expr2Index, sender.TName, RemoveColumns);
				grid.AddTableColumns(ConditionListGrid.Expr1Index, sender.TName, NewColumns);
				grid.AddTableColumns(ConditionListGrid.Expr2Index, sender.TName, NewColumns);
			}
			foreach (string column in RemoveColumns)
				RemoveColumnItems(sender.TName + "." + column);
		}

		/// <summary>
		/// A closed table leaves the display, condition, order and group lists.
		/// </summary>
		private void Table_Destroyed(object sender, EventArgs e)
		{
			TSQLTableA table = (TSQLTableA)sender;
			DisplayList.ClearByTName(table.TName);
			foreach (ConditionListGrid grid in new ConditionListGrid[] { ConditionList, ConditionGroupList })
			{
				grid.ClearByTName(table.TName);
				grid.RemoveTableAllColumnName(ConditionListGrid.Expr1Index, table.TName);
				grid.RemoveTableAllColumnName(ConditionListGrid.Expr2Index, table.TName);
			}
			for (int i = 1; i < table.AllColumns.Count; i++)
				RemoveColumnItems(table.TName + "." + table.AllColumns[i]);
		}

		private void RemoveColumnItems(string expr)
		{
			OrderList.Items.Remove(new structColumn(enumColClass.TableColumn, expr));
			OrderColumn.Items.Remove(new structColumn(enumColClass.TableColumn, expr, true));
			GroupList.Items.Remove(new structColumn(enumColClass.TableColumn, expr));
			GroupColumn.Items.Remove(new structColumn(enumColClass.TableColumn, expr));
		}

		/// <summary>
		/// Maps a tree node kind to the object kind a table box is made from.
		/// </summary>
		private EnumObjectType GetObjectType(EnumNodeType nodeType)
		{
			switch (nodeType)
			{
				case EnumNodeType.Table:
					return EnumObjectType.Table;
				case EnumNodeType.View:
					return EnumObjectType.View;
				case EnumNodeType.Synonym:
					return EnumObjectType.Synonym;
				default:
					return EnumObjectType.None;
			}
		}
		#endregion

		#region -- SQL and result tabs ------------------------
		/// <summary>
		/// Writes the generated statement into the editor, unless the user edited it and force is
		/// not given.
		/// </summary>
		private void ChangeMSQLText(bool force)
		{
			if (force || !SQLChanged)
			{
				MSQL.Text = GetSQL(true);
				SQLChanged = false;
			}
		}

		/// <summary>
		/// The SQL tab shows the statement of the design; the Result tab runs it.
		/// </summary>
		private void TabToolBox_SelectionChanged(object sender, EventArgs e)
		{
			if (!Connected)
				return;
			if (TabToolBox.SelectedTab == TabSQL)
			{
				ChangeMSQLText(false);
			}
			else if (TabToolBox.SelectedTab == TabResult)
			{
				DGResult_BeforeRefreshResult(DGResult, EventArgs.Empty);
				DGResult.Query();
			}
		}

		private void SynEditOption(object sender, EventArgs e)
		{
			FrmOption frm = new FrmOption();
			frm.ScriptOption = OwnerDialog.ScriptOption.Clone();
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				OwnerDialog.ScriptOption.CopyFrom(frm.ScriptOption);
				SetScriptOption(OwnerDialog.ScriptOption);
				ChangeMSQLText(false);
			}
		}

		/// <summary>
		/// Runs the selected text on the Result tab.
		/// </summary>
		private void SynEditExecute(object sender, EventArgs e)
		{
			string sql = MSQL.ActiveTextAreaControl.SelectionManager.SelectedText;
			TabToolBox.SelectionChanged -= new EventHandler(TabToolBox_SelectionChanged);
			TabToolBox.SelectedTab = TabResult;
			TabToolBox.SelectionChanged += new EventHandler(TabToolBox_SelectionChanged);
			DGResult.SQL = sql;
			DGResult.Query();
		}

		/// <summary>
		/// Builds the design from the selected text.
		/// </summary>
		private void SynEditVisual(object sender, EventArgs e)
		{
			ReBuildSQL(MSQL.ActiveTextAreaControl.SelectionManager.SelectedText);
		}

		private void btnRebuildSQL_Click(object sender, EventArgs e)
		{
			ReBuildSQL(MSQL.Text);
		}

		private void btnSQLRefresh_Click(object sender, EventArgs e)
		{
			if (WhenSQLChangedCanGoOn(res.GetString(1)))
				ChangeMSQLText(true);
		}
		#endregion

		#region -- File ---------------------------------------
		private void SaveToFile(string fileName)
		{
			if (TabToolBox.SelectedTab != TabSQL)
				ChangeMSQLText(false);
			File.WriteAllText(fileName, MSQL.Text, Encoding.Default);
			FileName = fileName;
			OldSQL = MSQL.Text;
			Text = GetFullCaption();
		}

		private void mSave_Click(object sender, EventArgs e)
		{
			if (FileName == "")
				mSaveAs_Click(sender, e);
			else
				SaveToFile(FileName);
		}

		private void mSaveAs_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = res.GetString("mOpen_Click.M1");
			dlg.FileName = FileName;
			if (dlg.ShowDialog() == DialogResult.OK)
				SaveToFile(dlg.FileName);
		}

		private void mClose_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region -- Other --------------------------------------
		/// <summary>
		/// Designs a SELECT in a nested builder and puts it on the design area as a sub-query
		/// under the alias the user gives.
		/// </summary>
		private void mNewSubQuery_Click(object sender, EventArgs e)
		{
			TSQLDialog dlg = new TSQLDialog();
			dlg.Connection = Connection;
			dlg.Caption = Caption;
			dlg.ShowWhichObjects = new WillShowObject(DSN_TYPE);
			dlg.ScriptOption.IsAllowOrderBy = false;
			if (dlg.ShowDialog() != DialogResult.OK || dlg.SQL.Trim() == "")
				return;
			string alias = "";
			InputDialog id = new InputDialog();
			if (id.Prompt(res.GetString(1), res.GetString(2), ref alias))
				TSQLTableA.Create(dlg.SQL, alias, 0, 0, Connection, EnumObjectType.SubQuery, tPArea);
		}

		/// <summary>
		/// Designs the next SELECT of a UNION in a nested builder; GetSQL joins the members.
		/// </summary>
		private void mUnion_Click(object sender, EventArgs e)
		{
			TSQLDialog dlg = new TSQLDialog();
			dlg.Connection = Connection;
			dlg.Caption = Caption;
			dlg.ShowWhichObjects = new WillShowObject(DSN_TYPE);
			dlg.ScriptOption.IsAllowOrderBy = false;
			dlg.ScriptOption.IsAllowUnion = false;
			if (dlg.ShowDialog() != DialogResult.OK || dlg.SQL.Trim() == "")
				return;
			UnionList[UnionList.Count - 1].UnionKeyWord = "union";
			Union union = new Union();
			union.SQL = dlg.SQL;
			UnionList.Add(union);
			ChangeMSQLText(false);
		}
		#endregion

		#region -- Object tree --------------------------------
		private TreeNode _dragNode = null;

		/// <summary>
		/// Selects the first listed object whose name starts with the search text.
		/// </summary>
		private void txtSearch_TextChanged(object sender, EventArgs e)
		{
			if (txtSearch.Text == "")
				return;
			TreeNode node = FindNodeByPrefix(ObjectList.Nodes, txtSearch.Text);
			if (node != null)
				ObjectList.SelectedNode = node;
		}

		private TreeNode FindNodeByPrefix(TreeNodeCollection nodes, string prefix)
		{
			foreach (TreeNode node in nodes)
			{
				if (IsDBObject(node) && node.Text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
					return node;
				TreeNode found = FindNodeByPrefix(node.Nodes, prefix);
				if (found != null)
					return found;
			}
			return null;
		}

		private void ObjectList_MouseDown(object sender, MouseEventArgs e)
		{
			_dragNode = null;
			if (e.Button == MouseButtons.Left)
			{
				TreeNode node = ObjectList.GetNodeAt(e.X, e.Y);
				if (node != null && IsDBObject(node))
					_dragNode = node;
			}
		}

		private void ObjectList_MouseMove(object sender, MouseEventArgs e)
		{
			if (_dragNode != null && e.Button == MouseButtons.Left)
			{
				TreeNode node = _dragNode;
				_dragNode = null;
				ObjectList.SelectedNode = node;
				ObjectList.DoDragDrop(node, DragDropEffects.Copy);
			}
		}

		private void ObjectList_MouseUp(object sender, MouseEventArgs e)
		{
			_dragNode = null;
		}

		private void ObjectList_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
		}

		private void tPArea_DragOver(object sender, DragEventArgs e)
		{
			TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
			e.Effect = (node != null && IsDBObject(node)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		/// <summary>
		/// A table dragged from the object tree is put on the design area where it is dropped.
		/// </summary>
		private void tPArea_DragDrop(object sender, DragEventArgs e)
		{
			TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
			if (node == null || !IsDBObject(node))
				return;
			EnumNodeType OT = GetNodeObjectType(node);
			if (OT == EnumNodeType.SystemTable)
				OT = EnumNodeType.Table;
			Point p = tPArea.PointToClient(new Point(e.X, e.Y));
			TSQLTableA.Create(GetPrefixOfObject(node) + node.Text, "", p.X, p.Y, Connection, GetObjectType(OT), tPArea);
		}
		#endregion
	}
}
