/*
 * Event handlers and helper types for the main SQL builder form. The handlers check column aliases
 * in the display grid and reorder items in the group-by and order-by lists. They also expand the
 * database object tree lazily, fill the editor's context menu and move SQL text between the
 * editor, the dialogs and the result grid. LinkClause turns the join links and tables placed on a
 * designer panel into a FROM clause. It keeps the text position of each table it has written so
 * that later links can nest in place. SQLList keeps a navigable list of SQL texts that always
 * holds at least one entry.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using Crownwood.Magic.Controls;
using Crownwood.Magic.Menus;
using Garrevex.Common;
using Garrevex.DbAccess;
using Garrevex.Data;
using Garrevex.Data.Parser;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;
using Garrevex.Tool.SQLBuilder.Control;
using Garrevex.Common.Resource;
using System.Text;


namespace Garrevex.Tool.SQLBuilder.Form {
	internal partial class TFormMain : System.Windows.Forms.Form {
		private void btnValid_Click(object sender, System.EventArgs e) {
			// Cols collects every output column name seen so far, so a repeated alias or column
			// name can be caught or renamed.
			TStringList Cols = new TStringList();
			for (int i = 0; i < DisplayList.RowCount; i++) {
				if (!DisplayList.GetMask(i)) {
					// Only rows with the mask off are checked. A computed row (no table) must have an
					// alias; a table column without one is named from its column below.
					if (!DisplayList.IsTableExpr(i) && DisplayList.GetAlias(i).Trim() == "") {
						MessageBox.Show(string.Format(res.GetString("MSGG0001"), i + 1),
									   Garrevex.Common.Resource.MessageboxTitle.Title.Information,
									   MessageBoxButtons.OK,
									   MessageBoxIcon.Information);
						DisplayList.CurrentCell = new DataGridCell(i, 4);
						DisplayList.Focus();
						return;
					}
					string AliasName = DisplayList.GetAlias(i).Trim();
					// IsValidateAlias takes the alias by ref, so later steps use whatever form it
					// leaves in AliasName.
					if (AliasName != "" && !IsValidateAlias(ref AliasName)) {
						System.Windows.Forms.MessageBox.Show(string.Format(res.GetString("MSGG0002"), i + 1) +
							"\r" +
							res.GetString("MSGG0003"),
							Garrevex.Common.Resource.MessageboxTitle.Title.Information,
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
						DisplayList.CurrentCell = new DataGridCell(i, 4);
						((System.Windows.Forms.Control)DisplayList).Focus();
						return;
					} else {
						if (AliasName != "") {
							if (Cols.IndexOf((object)AliasName) >= 0) {
								MessageBox.Show(string.Format(res.GetString("MSGG0004"), i + 1),
								Garrevex.Common.Resource.MessageboxTitle.Title.Information,
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
								DisplayList.CurrentCell = new DataGridCell(i, 4);
								((System.Windows.Forms.Control)DisplayList).Focus();
								return;
							}
							Cols.Add(AliasName);
						} else {
							// A grid row's expression is "Table.Column", so skipping the table
							// name plus its dot leaves the bare column name.
							string TableName = DisplayList.GetTableName(i);
							string Expr = DisplayList.GetExpr(i).Substring(TableName.Length
								+ 1);
							// A clashing column gets a table-prefixed alias written back to the
							// grid, e.g. a second ID from table B becomes alias B_ID.
							if (Cols.IndexOf(Expr) >= 0)//必须有列别名
							{
								Expr = TableName + "_" + Expr;
								DisplayList.SetAlias(i, Expr);
								Cols.Add(Expr);
							} else {
								Cols.Add(Expr);
							}
						}
					}
				}
			}
		}

		private void TextArea_TextModified(object sender, EventArgs e) {
			SQLChanged = true;
		}

		/// <summary>
		/// Swaps the selected item with the one above (IsUpOrDown true) or below it. It does
		/// nothing when nothing is selected or the item is already at that edge.
		/// </summary>
		private void AdjustOrder(ListBox source, bool IsUpOrDown) {
			if (source.SelectedIndex < 0
				|| source.SelectedIndex == 0 && IsUpOrDown == true
				|| source.SelectedIndex == source.Items.Count - 1 && !IsUpOrDown) {
				return;
			}
			int i;
			if (IsUpOrDown) i = source.SelectedIndex - 1;
			else i = source.SelectedIndex + 1;
			object Cur;
			// Check states are read before the swap and reapplied afterwards, so each check mark
			// moves with its item.
			bool[] bChecked = new bool[2];
			if (source is CheckedListBox) {
				bChecked[0] = ((CheckedListBox)source).GetItemChecked(source.SelectedIndex);
				bChecked[1] = ((CheckedListBox)source).GetItemChecked(i);
			}
			Cur = source.Items[i];
			source.Items[i] = source.Items[source.SelectedIndex];
			if (source is CheckedListBox) {
				((CheckedListBox)source).SetItemChecked(i, bChecked[0]);
			}
			source.Items[source.SelectedIndex] = Cur;
			if (source is CheckedListBox) {
				((CheckedListBox)source).SetItemChecked(source.SelectedIndex,
					bChecked[1]);
			}
			source.SelectedIndex = i;
		}

		private void btnOrderUp_Click(object sender, EventArgs e) {
			AdjustOrder(OrderColumn, true);
		}

		private void btnOrderDown_Click(object sender, EventArgs e) {
			AdjustOrder(OrderColumn, false);
		}

		private void btnGroupDown_Click(object sender, System.EventArgs e) {
			AdjustOrder(GroupColumn, false);
		}

		private void btnGroupUp_Click(object sender, EventArgs e) {
			AdjustOrder(GroupColumn, true);
		}

		private void OrderColumn_MouseDown(object sender, MouseEventArgs e) {
			Draging = true;
		}

		/// <summary>
		/// DoDragDrop blocks until the drop ends, so the DragDrop handler runs while Draging is
		/// still true. The flag is cleared only afterwards.
		/// </summary>
		private void OrderColumn_MouseMove(object sender, MouseEventArgs e) {
			if (Draging == true) {
				try {
					if (sender is ListBox) {
						ListBox lst = (ListBox)sender;
						if (lst.SelectedIndex >= 0) {
							// The list control itself is the drag data, and the drop target reads
							// the selection from it.
							DoDragDrop(lst, DragDropEffects.Copy);
						}
					}
				} finally {
					Draging = false;
				}
			}
		}

		private void OrderList_MouseUp(object sender, MouseEventArgs e) {
			Draging = false;
		}

		private void OrderList_DragDrop(object sender, DragEventArgs e) {
			// Draging being false means the drag did not start in one of this form's lists, so the
			// drop is ignored.
			if (Draging == false) return;
			try {
				if (e.Data.GetDataPresent(typeof(ListBox)) || e.Data.GetDataPresent(typeof(CheckedListBox))) {
					// GetData by ListBox type returns null when the data was stored as a
					// CheckedListBox, hence the second lookup.
					ListBox lst = (ListBox)e.Data.GetData(typeof(ListBox));
					if (lst == null) {
						lst = (ListBox)e.Data.GetData(typeof(CheckedListBox));
					}
					// A drop from a different list is handled like a double-click on the source
					// list. A drop back onto the same list does nothing.
					if (lst != sender) {
						OrderList_DoubleClick(lst, EventArgs.Empty);
					}
				}
			} finally {
				Draging = false;
			}
		}

		private void GroupList_DragOver(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(typeof(ListBox)) || e.Data.GetDataPresent(typeof(CheckedListBox))) {
				e.Effect = DragDropEffects.Copy;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		private void ObjectList_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			EnumNodeType ObjctType;
			ObjctType = GetNodeObjectType(e.Node);
			// Image indexes 0 and 1 are the closed and open icons, and they are switched to match
			// the expanded state.
			if (e.Node.ImageIndex == 0
				|| e.Node.ImageIndex == 1) {
				if (e.Node.IsExpanded) {
					e.Node.ImageIndex = 1;
					e.Node.SelectedImageIndex = 1;
				} else {
					e.Node.ImageIndex = 0;
					e.Node.SelectedImageIndex = 0;
				}
			}
			if (e.Node.IsExpanded
				&& e.Node != null) {
				// Children are loaded lazily. A node with at most one child may still hold only
				// the loading placeholder, which is removed before the real children are added.
				if (e.Node.Nodes.Count <= 1) {
					if (ObjectList.IsLoadingNode(e.Node)) {
						e.Node.Nodes.Clear();
					}
					ObjctType = GetNodeObjectType(e.Node);
					switch (ObjctType) {
						case EnumNodeType.FatherOfTable:
						case EnumNodeType.FatherOfSystemTable:
						case EnumNodeType.FatherOfView:
						case EnumNodeType.FatherOfFixedTable:
						case EnumNodeType.FatherOfSynonym:
						case EnumNodeType.FatherOfBuiltInFunction: {
								// Category nodes sit exactly Father (80) above their object type,
								// e.g. FatherOfView 82 - 80 = View 2.
								ExpandObjectList((EnumNodeType)(ObjctType - EnumNodeType.Father), e.Node); break;
							}
						case EnumNodeType.UserOrDB: {
								// On Oracle the PUBLIC user node gets the extra true argument when
								// its catalog is built.
								if (DSN_TYPE == TDSN_TYPE.DSN_ORACLE
									&& e.Node.Text == "PUBLIC") {
									AddAllObjectCatalog(e.Node.Nodes, true);
								} else {
									AddAllObjectCatalog(e.Node.Nodes);
								}
								break;
							}
					}
				}
			}
		}

		private void CommentOnSQL(object sender, EventArgs e) {
			FrmComment Fm = new FrmComment();
			Fm.DSN_TYPE = this.DSN_TYPE;
			Fm.Comment = this.Comment;
			if (Fm.ShowDialog(this) == DialogResult.OK) {
				this.Comment = Fm.Comment;
				ChangeMSQLText(true);
			}
		}

		private void LoadParsedSQL(object sender, EventArgs e) {
			FrmHistory Fm = new FrmHistory();
			Fm.DSN_TYPE = this.DSN_TYPE;
			Fm.Historys = HistorySQL;
			if (Fm.ShowDialog(this) == DialogResult.OK) {
				this.MSQL.Text = Fm.CurrentSQL;
				SQLChanged = true;
			}
		}

		/// <summary>
		/// Appends items to the editor's own popup menu. The three syntax items need more than one
		/// control in tPArea.
		/// </summary>
		private void MSQL_BeforePopupMenu(object sender, PopupMenu popupMenu) {
			MenuCommand Mc;
			Mc = new MenuCommand("-");
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand(res.GetString("MenuCommand.M1.Text"));
			Mc.Enabled = tPArea.Controls.Count > 1;
			Mc.Click += new EventHandler(MDelSQLSyntax_Click);
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand(res.GetString("MenuCommand.M2.Text"));
			Mc.Enabled = tPArea.Controls.Count > 1;
			Mc.Click += new EventHandler(MUpdSQLSyntax_Click);
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand(res.GetString("MenuCommand.M3.Text"));
			Mc.Enabled = tPArea.Controls.Count > 1;
			Mc.Click += new EventHandler(MInsSQLSyntax_Click);
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand("-");
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand(res.GetString("MenuCommand.M5.Text"));
			Mc.Click += new EventHandler(SynEditOption);
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand(res.GetString("MenuCommand.M6.Text"));
			Mc.Click += new EventHandler(CommentOnSQL);
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand("-");
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand(res.GetString("MenuCommand.M7.Text"));
			// Tag carries the text area, so the execute and visual handlers know which editor
			// selection to use.
			Mc.Tag = this.MSQL.ActiveTextAreaControl.TextArea;
			// Execute needs both a non-empty selection and the owner's permission to run SQL.
			Mc.Enabled = this.MSQL.ActiveTextAreaControl.SelectionManager.SelectedText.Length > 0
				&& OwnerDialog.OperateOption.IsAllowExcuteSQL;
			Mc.Click += new EventHandler(SynEditExecute);
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand(res.GetString("MenuCommand.M8.Text"));
			Mc.Enabled = this.MSQL.ActiveTextAreaControl.SelectionManager.SelectedText.Length > 0;
			Mc.Tag = this.MSQL.ActiveTextAreaControl.TextArea;
			Mc.Click += new EventHandler(SynEditVisual);
			popupMenu.MenuCommands.Add(Mc);
			Mc = new MenuCommand(res.GetString("MenuCommand.M9.Text"));
			Mc.Enabled = HistorySQL.Count > 0;
			Mc.Click += new EventHandler(LoadParsedSQL);
			popupMenu.MenuCommands.Add(Mc);
		}
		private void TFormMain_Load(object sender, System.EventArgs e) {
			if (!OwnerDialog.OperateOption.HaveFormTitle) {
				mClose.Visible = false;
			}
		}

		private void DGResult_BeforeRefreshResult(object sender, EventArgs e) {
			string SQL = GetSQL(true);
			// Only a non-blank generated statement replaces the editor text and the grid's query.
			// Otherwise both keep their current SQL.
			if (SQL.Trim() != "") {
				MSQL.Text = SQL;
				DGResult.SQL = SQL;
			}
		}

		private void mShowOtherDBObject_Click(object sender, EventArgs e) {
			// Toggles the option and rebuilds the connection tree so the change shows at once.
			mShowOtherDBObject.Checked = !mShowOtherDBObject.Checked;
			ExpandConnection();
		}

		private void mShowSystemObject_Click(object sender, EventArgs e) {
			mShowSystemObject.Checked = !mShowSystemObject.Checked;
			ExpandConnection();
		}

		private void mLiveUpdate_Click(object sender, EventArgs e) {
			// Asks the shell to open a fixed download address with the default handler.
			WinAPI.ShellExecuteA(this.Handle, "Open",
				"http://updates.example/Files/DB%20Expert%20V2.0.zip",
				"", "",
				Garrevex.Common.WinAPI.EnumShowStyle.SW_SHOW);
		}

		#region 排序应用编辑

		/// <summary>
		/// The target list box comes from the menu item's Tag. Blank input or a cancelled prompt
		/// adds nothing.
		/// </summary>
		private void CreateOrderExpression(object sender, EventArgs e) {
			InputDialog odlg = new InputDialog();
			string Str = "";
			if (odlg.Prompt(Garrevex.Common.Resource.MessageboxTitle.Title.Information,
				res.GetString("MenuCommand.M1.Text"), ref Str)) {
				if (Str.Trim() != "") {
					ListBox lt = (ListBox)((MenuCommand)sender).Tag;
					// Typed expressions are stored as ExprColumn order items.
					structColumn SC = new structColumn(enumColClass.ExprColumn, Str, true);
					lt.Items.Add(SC);
				}
			}
		}

		#region 表达式结构定义
		private enum enumColClass {
			TableColumn = 0,
			ComputeColumn = 1,
			ExprColumn = 2
		}

		private struct structColumn {
			/// <summary>
			/// 列类型，0-表列，1-计算列，2-表达式列
			/// </summary>
			public enumColClass ColClass;

			/// <summary>
			/// 是否为排序表达式
			/// </summary>
			public bool IsOrderColumn;
			/// <summary>
			/// 表达式，计算列则为表达式，表达式列则为列名/表别名.列名格式。表列为序列号
			/// </summary>
			public string Expr;

			public structColumn(enumColClass PColClass, string PExpr, bool isOrderColumn) {
				ColClass = PColClass;
				Expr = PExpr;
				IsOrderColumn = isOrderColumn;
			}

			public structColumn(enumColClass PColClass, string PExpr)
				: this(PColClass, PExpr, false) { }

			/// <summary>
			/// The class prefix goes first and the order marker in front of it. For example, an
			/// order expression X shows as M3 text + M2 text + X.
			/// </summary>
			public override string ToString() {
				string Res;
				MyResourceManager res = new MyResourceManager(typeof(TFormMain));
				if (ColClass == enumColClass.ComputeColumn) {
					Res = res.GetString("structColumn.M1") + Expr;
				} else if (ColClass == enumColClass.ExprColumn) {
					Res = res.GetString("structColumn.M2") + Expr;
				} else {
					Res = Expr;
				}
				if (IsOrderColumn) {
					Res = res.GetString("structColumn.M3") + Res;
				}
				return Res;
			}
		}
		#endregion

		private void DeleteOrderExpression(object sender, EventArgs e) {
			ListBox lt = (ListBox)((MenuCommand)sender).Tag;
			if (lt.SelectedIndex >= 0) {
				// Only typed expression items can be removed. Table and computed columns stay in
				// the list.
				if (((structColumn)lt.SelectedItem).ColClass == enumColClass.ExprColumn) {
					lt.Items.RemoveAt(lt.SelectedIndex);
				}
			}
		}
		#endregion

		private void TFormMain_Resize(object sender, EventArgs e) {
			// When the top panel is collapsed, the bottom panel is stretched to the form height
			// minus the menu and a 20 pixel margin.
			if (PTop.Height < 1 && flatBottom.Height > 20 && this.Height > MainMenu.Height + 20) {
				flatBottom.Height = this.Height - MainMenu.Height - 20;
			}
		}

		/// <summary>
		/// Builds join text from the TSQLLink and TSQLTableA controls on ParentControl. TableList
		/// records where each table's name sits in the text built so far, and links are removed
		/// from LinkList as they are written.
		/// </summary>
		private class LinkClause {
			#region LinkClause
			/// <summary>
			/// Pos and Len give the span of a table's text (any subquery plus its name) in the
			/// generated clause, and Level is its nesting depth.
			/// </summary>
			private struct TabRec {
				public TSQLTableA Tab;
				public int Level;
				public int Pos;
				public int Len;

				public TabRec(TSQLTableA _Tab, int _Pos, int _Len, int _Level) {
					Tab = _Tab;
					Level = _Level;
					Pos = _Pos;
					Len = _Len;
				}

				public bool Exist {
					// A null Tab marks the not-found result of FindTableByName.
					get { return !(Tab == null); }
				}
			}

			private struct LinkRec {
				public TSQLLink Link;
				/// <summary>
				/// Counts how many times GetSubClause passed over this link without being able to
				/// attach it.
				/// </summary>
				public int VisitedNum;

				public LinkRec(TSQLLink _Link) {
					Link = _Link;
					VisitedNum = 0;
				}
			}

			#region 属性
			private ArrayList TableList;
			private ArrayList LinkList;
			private System.Windows.Forms.Control ParentControl;
			private TDSN_TYPE DSNType;

			private bool IsDoWithInner;

			public TScriptOption ScriptOption;

			private int InnerJoinNum = 0;
			#endregion

			#region 方法

			public LinkClause(System.Windows.Forms.Control _ParentControl
				, bool _IsDoWithInner
				, TDSN_TYPE _DSNTYPE
				, TScriptOption _ScriptOption) {
				TableList = new ArrayList();
				LinkList = new ArrayList();
				ParentControl = _ParentControl;
				IsDoWithInner = _IsDoWithInner;
				DSNType = _DSNTYPE;
				ScriptOption = _ScriptOption;
				foreach (System.Windows.Forms.Control c in ParentControl.Controls) {
					if (c.GetType() == typeof(TSQLLink)) {
						TSQLLink Link = (TSQLLink)c;
						LinkList.Add(new LinkRec(Link));
						if (Link.LinkType == EnumLinkType.InnerJoin) {
							InnerJoinNum++;
						}
					}
				}
			}

			/// <summary>
			/// Lists every table control not yet written into a join. When GetSubClause has not
			/// run, TableList is empty and every table is listed.
			/// </summary>
			public string GetNonStandardFromClause() {
				string Res = "";
				TStringList From = new TStringList();
				foreach (System.Windows.Forms.Control c in ParentControl.Controls) {
					if (c.GetType() == typeof(TSQLTableA)) {
						TSQLTableA SQLTable = (TSQLTableA)c;
						TabRec TRec = FindTableByName(SQLTable);
						if (!TRec.Exist) {
							From.Add(SQLTable.FromClause);
						}
					}
				}
				Res = Common.BuildClause(From, 5, ScriptOption);
				// Trailing spaces, line breaks and commas left by BuildClause are stripped.
				Res = Res.TrimEnd(' ', '\r', '\n', ',');
				return Res;
			}

			public string GetLinkExpr() {
				string Res = "";
				// Link conditions are joined with "and". Each one, the last included, is followed
				// by a line break and six spaces.
				for (int i = 0; i < LinkList.Count; i++) {
					LinkRec lr = (LinkRec)LinkList[i];
					Res += lr.Link.GetLinkExpr(false
						, true
						, DSNType);
					Res += "\n" + "".PadLeft(6);
					if (i < LinkList.Count - 1) {
						Res += "and ";
					}

				}
				return Res;
			}

			public string GetJoinClause(out string _WhereClause) {
				_WhereClause = "";
				// When every link is an inner join and IsDoWithInner is off, the old style is
				// used: the tables are comma-separated and the join conditions go to the WHERE
				// clause through _WhereClause.
				if (LinkList.Count == InnerJoinNum && !IsDoWithInner) {
					_WhereClause = GetLinkExpr();
					return GetNonStandardFromClause();
				}
				string Res = GetSubClause();
				// Tables that no link touches are appended after the join text, separated by a
				// comma.
				string TmpStr = GetNonStandardFromClause();
				if (TmpStr != "") {
					if (Res != "") {
						Res += ",\n" + "".PadRight(5);
					}
					Res += TmpStr;
				}
				return Res;
			}

			/// <summary>
			/// 查找在子连接条件表达式中是否已经存在了这个表对象
			/// </summary>
			/// <param name="NewTable">不为 null</param>
			/// <returns>如果存在则返回对象，否则返回一个空的用null表现的子对象(struct)</returns>
			private TabRec FindTableByName(TSQLTableA NewTable) {

				foreach (Object o in TableList) {
					if (o.GetType() == typeof(TabRec)) {
						if (((TabRec)o).Tab.Equals(NewTable)) {
							return (TabRec)o;
						}
					}
				}
				return new TabRec(null, -1, 0, 0);
			}

			private void InsertLinkTable(TSQLTableA NewTable
				, int location
				, int Len
				, int Level) {
				TabRec tmp = FindTableByName(NewTable);
				// TabRec is a struct held boxed in the ArrayList, so changing a copy would not
				// change the stored one. The old value is removed by value equality and the
				// updated copy is appended.
				if (tmp.Tab == NewTable) {
					TableList.Remove(tmp);
					tmp.Pos = location;
					tmp.Level = Level;
					tmp.Len = Len;
					TableList.Add(tmp);
				} else {
					TableList.Add(new TabRec(NewTable, location, Len, Level));
				}
			}

			/// <summary>
			/// Writes "TB1 join-keyword TB2 on condition", wrapped in parentheses and indented one
			/// level deeper when IsQuota. Each table's position is recorded as StartPos + 1 + its
			/// offset, so a root call with StartPos -1 records plain offsets.
			/// </summary>
			private string BuildLinkExp(LinkRec Rec, int StartPos, int Level, bool IsQuota) {

				string Res = "";
				TSQLLink tmp = Rec.Link;
				string TmpStr = "";
				if (IsQuota) {
					Res += "(\n";
					TmpStr = "".PadRight(5 * (Level + 1));
					Res += TmpStr;
				}
				string TmpRes = Res;
				// A subquery table is written as its SQL in parentheses, with inner lines
				// re-indented, before its name.
				if (tmp.TB1.ObjectType == EnumObjectType.SubQuery) {
					Res = Res
						+ "(" + SQLParser.ReplaceAllInSQL(tmp.TB1.SQL
						, "\n"
						, "\n" + TmpStr + " ")
						+ ") ";
				}
				Res += tmp.TB1.FullName;
				if (IsQuota) {
					InsertLinkTable(tmp.TB1
						, StartPos + 1 + TmpRes.Length
						, Res.Length - TmpRes.Length
						, Level + 1);
				} else {
					InsertLinkTable(tmp.TB1
						, StartPos + 1 + TmpRes.Length
						, Res.Length - TmpRes.Length
						, Level);
				}
				if (!IsQuota) {
					Res = Res + "\n" + "".PadLeft(5 * Level);
				} else {
					Res = Res + "\n" + "".PadLeft(5 * (Level + 1));
				}

				Res = Res
					+ SQLParser.sOuterJoin[(int)tmp.LinkType] + "\n";
				if (!IsQuota) {
					TmpStr = "".PadLeft(5 * Level);
					Res += TmpStr;
				} else {
					TmpStr = "".PadLeft(5 * (Level + 1));
					Res += TmpStr;
				}
				int p2 = Res.Length;
				if (tmp.TB2.ObjectType == EnumObjectType.SubQuery) {
					Res = Res + "(" + SQLParser.ReplaceAllInSQL(tmp.TB2.SQL
						, "\n"
						, "\n" + TmpStr + " ")
						+ ") ";
				}
				Res += tmp.TB2.FullName;
				if (IsQuota) {
					InsertLinkTable(tmp.TB2
						, StartPos + 1 + p2
						, Res.Length - p2
						, Level + 1);
				} else {
					InsertLinkTable(tmp.TB2
						, StartPos + 1 + p2
						, Res.Length - p2
						, Level);
				}
				if (!IsQuota) {
					Res = Res + "\n" + "".PadLeft(5 * Level);
				} else {
					Res = Res + "\n" + "".PadLeft(5 * (Level + 1));
				}
				Res += "on ";
				Res += tmp.GetLinkExpr();
				// Other links between the same pair are folded into this ON clause with "and". A
				// same-direction link must have the same type, and a reversed one the mirrored
				// type (left with right). Any other pairing is dropped, and "-1" is returned.
				LinkList.Remove(Rec);
				int i = 0;
				while (i <= LinkList.Count - 1) {
					TSQLLink tmp1 = ((LinkRec)LinkList[i]).Link;
					if (tmp1.TB1.Equals(tmp.TB1) && tmp1.TB2.Equals(tmp.TB2)) {
						if (tmp.LinkType == tmp1.LinkType) {
							Res = Res + " and " + tmp1.GetLinkExpr();
							LinkList.RemoveAt(i);
							i--;
						} else {
							LinkList.RemoveAt(i);
							return "-1";
						}
					} else if (tmp1.TB1.Equals(tmp.TB2) && tmp1.TB2.Equals(tmp.TB1)) {
						if (tmp.LinkType == EnumLinkType.InnerJoin && tmp1.LinkType == EnumLinkType.InnerJoin
							|| tmp.LinkType == EnumLinkType.LeftJoin && tmp1.LinkType == EnumLinkType.RightJoin
							|| tmp.LinkType == EnumLinkType.RightJoin && tmp1.LinkType == EnumLinkType.LeftJoin
							|| tmp.LinkType == EnumLinkType.FullJoin && tmp1.LinkType == EnumLinkType.FullJoin) {
							Res = Res + " and " + tmp1.GetLinkExpr();
							LinkList.RemoveAt(i);
							i--;
						} else {
							LinkList.RemoveAt(i);
							return "-1";
						}
					}
					i++;
				}
				if (IsQuota) {
					Res = Res + "\n" + "".PadLeft(5 * Level) + ')';
				}
				return Res;
			}

			/// <summary>
			/// Shifts by Delta every recorded table after OldPos, except the two tables of the link
			/// just written, whose positions InsertLinkTable has already set. Each record is
			/// replaced at the same index so the list order stays the same.
			/// </summary>
			private void UpdateTableLocation(TSQLTableA TB1, int OldPos, int Delta, TSQLTableA TB2) {
				//in TableList
				TabRec rec = FindTableByName(TB1);
				if (!rec.Exist) {
					return;
				}
				for (int i = 0; i <= TableList.Count - 1; i++) {
					rec = (TabRec)TableList[i];
					if (rec.Pos > OldPos && !((TabRec)rec).Tab.Equals(TB1) && !((TabRec)rec).Tab.Equals(TB2)) {
						TableList.RemoveAt(i);
						rec.Pos += Delta;
						TableList.Insert(i, rec);//在I处重新生成节点
					}
				}
			}

			/// <summary>
			/// The first link forms the root at level 1. The remaining links are then visited in a
			/// loop with index p.
			/// </summary>
			private string GetSubClause() {
				int i = 0;
				int p = 0;
				string SqlStr = "";
				while (LinkList.Count > 0) {
					if (i == 0) {
						string LinkStr = BuildLinkExp((LinkRec)LinkList[0], -1, 1, false);
						if (LinkStr == "-1") {
							return "-1";
						}
						SqlStr = LinkStr;
						i++;
					}//主节点形成的根本SQLStr
					else {
						TSQLLink link = ((LinkRec)LinkList[p]).Link;
						TabRec Rec1 = FindTableByName(link.TB1);
						TabRec Rec2 = FindTableByName(link.TB2);
						// A link sharing exactly one table with the text is nested in place. That
						// table's span is cut out and replaced by a parenthesized join at the
						// table's level, and later positions move by the change in length.
						if (Rec1.Exist && !Rec2.Exist || Rec2.Exist && !Rec1.Exist) {
							//new link is a outer join
							TabRec tmp = Rec1.Exist ? Rec1 : Rec2;
							string SqlStr1 = SqlStr.Substring(tmp.Pos + tmp.Len);
							if (tmp.Pos < 1) {
								SqlStr = "";
							} else {
								SqlStr = SqlStr.Substring(0, tmp.Pos);
							}
							string LinkStr = BuildLinkExp((LinkRec)LinkList[p], tmp.Pos - 1, tmp.Level, true);
							if (LinkStr == "-1") {
								return "-1";
							}
							SqlStr = SqlStr + LinkStr + SqlStr1;
							if (Rec2.Exist) {
								UpdateTableLocation(link.TB2, Rec2.Pos, LinkStr.Length - Rec2.Len, link.TB1);
							} else {
								UpdateTableLocation(link.TB1, Rec1.Pos, LinkStr.Length - Rec1.Len, link.TB2);
							}
							// BuildLinkExp removes written links, which can leave p equal to the
							// count, so it wraps to zero.
							if (p == LinkList.Count) {
								p = 0;
							}
							i++;
						}//如果已经大于等于线性表相应的数值就将P重置0
						else if (!Rec1.Exist && !Rec2.Exist) {
							//new link is a dep-lk
							LinkRec r = (LinkRec)LinkList[p];
							// A link seen again with neither table written means no remaining link
							// can attach. Links passed over more than once are dropped, and the
							// rest start a new comma-separated group through a recursive call.
							if (r.VisitedNum > 0) {
								int p1 = 0;
								while (p1 <= LinkList.Count - 1) {
									i = ((LinkRec)LinkList[p1]).VisitedNum;
									if (i > 1) {
										LinkList.RemoveAt(p1);
									} else {
										p1++;
									}
								}
								SqlStr = SqlStr + ',' + "\n" + "".PadLeft(5) + GetSubClause();
								return SqlStr;
							}
							LinkList.RemoveAt(p);
							r.VisitedNum++;
							LinkList.Insert(p, r);
							p++;
							if (p == LinkList.Count) {
								p = 0;
							}
						} else {
							// Both tables already written means the link would close a cycle,
							// which is reported as "-1".
							return "-1";
						}
					}
				}
				return SqlStr;
			}
			#endregion

			#endregion
		}

		private class structSQL {
			public string SQL;
			public string FileName;

			public structSQL(string PSQL, string PFileName) {
				SQL = PSQL;
				FileName = PFileName;
			}
		}

		private class SQLList : ArrayList {
			private int _CurrentIndex = -1;//必须添加一行，这样可以有历史痕迹

			/// <summary>
			/// Starts with one blank entry at index 0, so CurrentItem has an item right after
			/// construction.
			/// </summary>
			public SQLList() {
				this.Add(new structSQL("", ""));
				_CurrentIndex = 0;
			}

			public int Add(structSQL Item) {
				return base.Add((Object)Item);
			}

			public new structSQL this[int index] {
				get { return (structSQL)base[index]; }
				set { base[index] = value; }
			}

			/// <summary>
			/// 当前索引
			/// </summary>
			private int CurrentIndex {
				get { return _CurrentIndex; }
			}

			/// <summary>
			/// At the last entry, a new blank entry is appended and made current only if the
			/// current text is non-blank. Otherwise Next just moves forward.
			/// </summary>
			public void Next() {
				if (_CurrentIndex == this.Count - 1) {
					if (CurrentItem.SQL.Trim() != "") {
						this.Add(new structSQL("", ""));
						_CurrentIndex++;
					}
				} else {
					_CurrentIndex++;
				}
			}

			/// <summary>
			/// At the first entry with non-blank text, a blank is inserted at index 0. The index
			/// stays 0, so the new blank becomes current.
			/// </summary>
			public void Prior() {
				if (_CurrentIndex == 0) {
					if (CurrentItem.SQL.Trim() != "") {
						this.Insert(0, new structSQL("", ""));
					}
				} else {
					_CurrentIndex--;
				}
			}
			/// <summary>
			/// 当前的节点
			/// </summary>
			public structSQL CurrentItem {
				get {
					if (_CurrentIndex == -1) {
						return null;
					} else {
						return this[_CurrentIndex];
					}
				}
			}
		}

		public enum EnumNodeType {
			None = 0,
			Table = 1,
			View = 2,
			Synonym = 3,
			SelfFunction = 6,
			Procedure = 5,
			Package = 7,
			FixedTable = 8,
			Built_In_Function = 9,
			SystemTable = 10,
			Column = 11,
			FunctionCatalog = 12,
			/// <summary>
			/// Each FatherOf value is Father plus its item type. ObjectList_AfterExpand relies on
			/// this by subtracting Father.
			/// </summary>
			Father = 80,
			FatherOfTable = 81,
			FatherOfView = 82,
			FatherOfSynonym = 83,
			FatherOfFixedTable = 88,
			FatherOfSelfFunction = 86,
			FatherOfProcedure = 85,
			FatherOfBuiltInFunction = 89,
			FatherOfSystemTable = 90,
			FatherOfPackage = 87,
			UserOrDB = 107
		}

		private struct RebuildSQLTag {
			public int SelectionStart;
			public int SelectionLength;
			public int SQLStart;
			public int SQLEnd;
			public DataGridComboBox Combo;
		}
	}
}
