/*
 * Event handlers and helpers for the SQL builder's main form. Keys typed in the search box move
 * the object tree selection, and the system-object checkbox reloads table, view and synonym
 * groups. Tables, tree nodes, strings and files can be dragged onto the order-column list and the
 * SQL editors; text reaches the editor by copying it to the clipboard and sending Ctrl+V. Three
 * menu commands read the tables, links and condition rows in the design area (tPArea and
 * ConditionList) and write a delete, update or insert statement into MSQL, then reset SQLChanged.
 * The remaining handlers drag a panel with the mouse using the shared Moving, OldLeft and OldTop
 * fields, reorder grid rows, pick toolbox tabs and check alias names.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using ADODB;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.Data.DDL;
using Garrevex.Tool.SQLBuilder.Control;
using Garrevex.DbAccess;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;
using ICSharpCode.TextEditor;

namespace Garrevex.Tool.SQLBuilder.Form
{
	internal partial class TFormMain : System.Windows.Forms.Form
	{
		private void txtSearch_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keys are handled only while a tree node is selected. Up and Down move to the
			// previous or next visible node, so collapsed children are skipped. At either end of
			// the tree nothing changes. Enter opens the node just as a double-click does.
			if (ObjectList.SelectedNode != null) {
				if (e.KeyCode == System.Windows.Forms.Keys.Up) {
					TreeNode node = ObjectList.SelectedNode.PrevVisibleNode;
					if (node != null) {
						ObjectList.SelectedNode = node;
						return;
					}
				} else if (e.KeyCode == System.Windows.Forms.Keys.Down) {
					TreeNode node = ObjectList.SelectedNode.NextVisibleNode;
					if (node != null) {
						ObjectList.SelectedNode = node;
						return;
					}
				} else if (e.KeyCode == System.Windows.Forms.Keys.Enter) {
					ObjectList_DoubleClick(ObjectList, EventArgs.Empty);
				}
			}
		}

		private void chkSystemObject_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// For Access data sources the whole connection is expanded again instead of reloading
			// single groups.
			if (DSN_TYPE == TDSN_TYPE.DSN_MSACCESS || DSN_TYPE == TDSN_TYPE.DSN_MSACCESS || DSN_TYPE == TDSN_TYPE.DSN_MSACCESS || DSN_TYPE == TDSN_TYPE.DSN_MSACCESS) {
				ExpandConnection();
				return;
			}

			TreeNode refreshOne = null;
			if (ObjectList.SelectedNode != null) {
				// Walks up from the selected node until it reaches a node in the tree's top-level
				// collection. That top-level group is the only one reloaded right away.
				for (TreeNode node = ObjectList.SelectedNode; node != null; node = node.Parent) {
					if (ObjectList.Nodes.IndexOf(node) >= 0) {
						refreshOne = node;
						break;
					}
				}
			}

			if (refreshOne != null) {
				EnumNodeType nodetype = GetNodeObjectType(refreshOne);
				if ((nodetype == EnumNodeType.FatherOfTable || nodetype == EnumNodeType.FatherOfView || nodetype == EnumNodeType.FatherOfSynonym)) {
					refreshOne.Nodes.Clear();
					// The child kind passed to ExpandObjectList is found by subtracting 80 from
					// the group's numeric enum value, so the enum must keep that fixed gap between
					// each group kind and its child kind.
					ExpandObjectList((EnumNodeType)((int)nodetype - 80), refreshOne);
				}
			}
			// Every other top-level table, view or synonym group is only marked through
			// SetNodeAsLoading rather than reloaded now. The checked group is skipped because it
			// was just filled.
			foreach (TreeNode parentnode in ObjectList.Nodes) {
				if (parentnode != refreshOne) {
					EnumNodeType nodetype = GetNodeObjectType(parentnode);
					if (nodetype == EnumNodeType.FatherOfTable || nodetype == EnumNodeType.FatherOfView || nodetype == EnumNodeType.FatherOfSynonym) {
						ObjectList.SetNodeAsLoading(parentnode);
					}
				}
			}
		}

		private void ObjectList_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		}

        /// <summary>
        /// Accepts a dragged table box, or a ListBox or CheckedListBox, as a copy. Any other data
        /// is refused.
        /// </summary>
        private void OrderColumn_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(typeof(TSQLTableA)) != null) {
                e.Effect = DragDropEffects.Copy;
            }else if (e.Data.GetDataPresent(typeof(ListBox)) || e.Data.GetDataPresent(typeof(CheckedListBox))) {
                e.Effect = DragDropEffects.Copy;
            }else {
                e.Effect = DragDropEffects.None;
            }
        }

        private void OrderColumn_DragDrop(object sender, DragEventArgs e)
        {
            string str = null;

            if (e.Data.GetData(typeof(TSQLTableA)) != null) {
                TSQLTableA tmp = (TSQLTableA)e.Data.GetData(typeof(TSQLTableA));
                // Index 0 of the column list is excluded, so dragging while the first entry is
                // selected produces no text and nothing is added.
                if (tmp.ColList.SelectedIndex > 0) {
                    str = tmp.TName + "." + tmp.ColList.SelectedItem.ToString();
                }
            }else if (e.Data.GetDataPresent(typeof(ListBox)) || e.Data.GetDataPresent(typeof(CheckedListBox))) {
                // A CheckedListBox may be stored under its own type, so the lookup falls back to
                // that type when no plain ListBox is found.
                ListBox tmp = (ListBox)e.Data.GetData(typeof(ListBox));
                if (tmp == null) {
                    tmp = (ListBox)e.Data.GetData(typeof(CheckedListBox));
                }
                // Dropping a list onto itself does nothing. A list from elsewhere is handed to
                // OrderList_DoubleClick, which takes the source list as its sender.
                if (tmp != sender) {
                    OrderList_DoubleClick(tmp, EventArgs.Empty);
                    return;
                }
            }

            // The handler serves more than one list box. Only entries dropped on OrderColumn get
            // the order flag. The column text is also placed on the clipboard.
            if (str != null && sender is ListBox) {
                ListBox pForm = (ListBox)sender;
                Clipboard.SetDataObject(str);
                structColumn insert = new structColumn(enumColClass.TableColumn, str);
                if (pForm == OrderColumn) {
                    // The lookup object carries the same flag as the entries added to OrderColumn,
                    // so the IndexOf duplicate check compares like with like.
                    insert.IsOrderColumn = true;
                }
                if (pForm.Items.IndexOf(insert) >= 0) {
                    // A duplicate is only reported: if the user answers Yes, the same column is
                    // added a second time.
                    if (MessageBox.Show(res.GetString(1), MessageboxTitle.Title.Information, MessageBoxButtons.YesNo) == DialogResult.Yes) {
                        if (pForm != OrderColumn) {
                            pForm.Items.Add(new structColumn(enumColClass.TableColumn, str));
                        } else {
                            pForm.Items.Add(new structColumn(enumColClass.TableColumn, str, true));
                        }
                    }
                } else {
                    if (pForm != OrderColumn) {
                        pForm.Items.Add(new structColumn(enumColClass.TableColumn, str));
                    } else {
                        pForm.Items.Add(new structColumn(enumColClass.TableColumn, str, true));
                    }
                }
            }
        }

        private void MSQL_DragOver(object sender, DragEventArgs e)
        {
            // Table boxes, tree nodes and plain strings are accepted. Dropped files are accepted
            // only when the owner dialog's options allow parsing files. Otherwise the effect is
            // left unchanged.
            if (e.Data.GetData(typeof(TSQLTableA)) != null || e.Data.GetData(typeof(System.Windows.Forms.TreeNode)) != null || e.Data.GetData(typeof(string)) != null ){
                e.Effect = DragDropEffects.Copy;
            }else if (e.Data.GetDataPresent(DataFormats.FileDrop) && OwnerDialog.OperateOption.IsAllowParseFile) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// CreateODBC's return code picks the action. "-1" parses the file as SQL, but only while
        /// connected and when IsCanShiftAnotherCSN agrees. "-2" shows a message. Any other result
        /// does nothing further here.
        /// </summary>
        private void ObsoluteFile(string fileName)
        {
            ODBCDriver tmp = new ODBCDriver();
            string ret = tmp.CreateODBC(fileName);
            if (ret == "-1") {
                if (Connected && IsCanShiftAnotherCSN()) {
                    ParseFile(fileName);
                }
            } else if (ret == "-2") {
                ExceptionDialog.Show(res.GetString("ObsoluteFile.M1"), Garrevex.Common.Resource.MessageboxTitle.Title.Information, "");
                return;
            }
        }

        private void MSQL_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                Array draggedFile = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (draggedFile != null) {
                    // Only the first dropped file is handled. If that file does not exist, the
                    // loop stops, and the remaining files are ignored either way.
                    foreach (object name in draggedFile) {
                        if (File.Exists(name.ToString()) == false)
                            break;
                        ObsoluteFile(name.ToString());
                        break;
                    }
                }
            } else {
                string str = null;
                if (e.Data.GetData(typeof(TSQLTableA)) != null) {
                    TSQLTableA tmp = (TSQLTableA)e.Data.GetData(typeof(TSQLTableA));
                    // Same rule as the order list: selected index 0 gives no text.
                    if (tmp.ColList.SelectedIndex > 0) {
                        str = tmp.TName + "." + tmp.ColList.SelectedItem.ToString();
                    }
                } else if (e.Data.GetData(typeof(TreeNode)) != null) {
                    TreeNode tmp = (TreeNode)e.Data.GetData(typeof(TreeNode));
                    // A dropped tree node inserts its display text, for example an object name
                    // from the object list.
                    str = tmp.Text;
                } else if (e.Data.GetData(typeof(string)) != null) {
                    str = (string)e.Data.GetData(typeof(string));
                }

                if (str != null && sender is TextArea) {
                    TextArea pForm = (TextArea)sender;
                    Clipboard.SetDataObject(str);
                    // Text is inserted by sending Ctrl+V to the editor, so a drop replaces the
                    // user's clipboard content. The paste is sent only when the document is
                    // writable and the editor is enabled.
                    if (pForm.Document.ReadOnly == false && pForm.Enabled) {
                        pForm.ExecuteDialogKey(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a display row whose table name is "*" and whose expression wraps the selected
        /// column in the given function. For example, "count" on table Orders with column Id gives
        /// "count(Orders.Id)". Nothing happens when index 0 or no entry is selected.
        /// </summary>
        private void NewTable_GroupMenuClick(TSQLTableA sender, string groupFunction)
        {
            if (sender.ColList.SelectedIndex > 0) {
                DisplayList.Add();
                DisplayList.SetTableName((DisplayList.RowCount - 1), "*");
                DisplayList.SetExpr((DisplayList.RowCount - 1), groupFunction + "(" + sender.TName + "." + sender.ColList.SelectedItem.ToString() + ")");
            }
        }


        /// <summary>
        /// Same acceptance rules as MSQL_DragOver, applied to the execute-SQL editor.
        /// </summary>
        private void MExecuteSQL_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(typeof(TSQLTableA)) != null || e.Data.GetData(typeof(TreeNode)) != null || e.Data.GetData(typeof(string)) != null) {
                e.Effect = DragDropEffects.Copy;
            } else if (e.Data.GetDataPresent(DataFormats.FileDrop) && OwnerDialog.OperateOption.IsAllowParseFile) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void MDelSQLSyntax_Click(System.Object sender, System.EventArgs e)
        {
            int i, Tcount;
            TSQLTableA tFirst = null;

            // Generating a statement overwrites MSQL, so the user is first asked whether unsaved
            // SQL edits may be lost.
            if (WhenSQLChangedCanGoOn(res.GetString(1)) == false) {
                return;
            }
            Tcount = 0;
            int checkedCount = 0;
            // Counts all table boxes in the design area and those with checked columns. tFirst
            // ends as the last checked table, and because exactly one checked table is required
            // below, it is the only one.
            for (i = 0; i <= tPArea.Controls.Count - 1; i++) {
                if (tPArea.Controls[i] is TSQLTableA) {
                    Tcount = Tcount + 1;
                    if (((TSQLTableA)tPArea.Controls[i]).CheckedColList.Count > 0) {
                        checkedCount = checkedCount + 1;
                        tFirst = (TSQLTableA)tPArea.Controls[i];
                    }
                }
            }
            if (Tcount == 0) {
                MessageBox.Show(res.GetString(2), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (checkedCount == 0) {
                MessageBox.Show(res.GetString(3), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (checkedCount > 1) {
                MessageBox.Show(res.GetString(4), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string sqlSyntax;
            // With a single table the form is "delete from T". With more tables the target comes
            // first ("delete T") and the other tables follow in a separate from list.
            if (Tcount == 1) {
                sqlSyntax = "delete from " + tFirst.TName;
            } else {
                sqlSyntax = "delete " + tFirst.TName;
            }
            string tableOfFrom = "";
            // Builds the from list from every table box except the target. Subquery boxes with SQL
            // text appear as "(sql) name", and an alias is appended when present.
            for (i = 0; i <= tPArea.Controls.Count - 1; i++) {
                if (tPArea.Controls[i] is TSQLTableA && tPArea.Controls[i] != tFirst) {
                    if (tableOfFrom == "") {
                        tableOfFrom = "from ";
                    } else {
                        tableOfFrom += ",";
                    }
                    if (((TSQLTableA)tPArea.Controls[i]).SQL != "" && ((TSQLTableA)tPArea.Controls[i]).ObjectType == EnumObjectType.SubQuery) {
                        tableOfFrom += " (" + ((TSQLTableA)tPArea.Controls[i]).SQL + ") " + ((TSQLTableA)tPArea.Controls[i]).TName + " ";
                    } else {
                        tableOfFrom += " " + ((TSQLTableA)tPArea.Controls[i]).TName + " ";
                    }
                    if (((TSQLTableA)tPArea.Controls[i]).AliasName != "") {
                        tableOfFrom += " " + ((TSQLTableA)tPArea.Controls[i]).AliasName;
                    }
                }
            }
            if (tableOfFrom != "") {
                sqlSyntax += "\n" + tableOfFrom;
            }

            // Each link becomes a where term joined by "and". Any link that is not an inner join
            // aborts generation with a message, so outer joins can't be expressed in a delete.
            string whereSyntax = "where ";
            for (i = 0; i <= tPArea.Controls.Count - 1; i++) {
                if (tPArea.Controls[i] is TSQLLink) {
                    TSQLLink link = (TSQLLink)tPArea.Controls[i];
                    if (link.LinkType != EnumLinkType.InnerJoin) {
                        MessageBox.Show(res.GetString(5), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (whereSyntax != "where ") {
                        whereSyntax += " and ";
                    }
                    whereSyntax += link.GetLinkExpr();
                }
            }

            bool needQuoto = false;
            bool first = true;
            // Valid condition rows are added as "expr1 relation expr2". The joining word before a
            // row is read from the row at i - 1, even when that row was skipped as invalid.
            for (i = 0; i < ConditionList.RowCount; i++) {
                // Invalid condition rows are skipped, so valid rows after a gap are kept.
                if (ConditionList.IsValidRow(i) == false)
                    continue;
                if (!first) {
                    whereSyntax += ConditionList.GetLogical(i - 1) + " ";
                } else if (whereSyntax != "where ") {
                    needQuoto = true;
                    whereSyntax += " and (";
                }
                first = false;

                string groupinfo = ConditionList.GetExpr1(i);
                whereSyntax += groupinfo + " " + ConditionList.GetRelation(i) + " ";

                groupinfo = ConditionList.GetExpr2(i);
                whereSyntax += groupinfo;
            }
            if (needQuoto) {
                whereSyntax += ")";
            }

            // The where clause is added only if a link or a valid condition contributed to it.
            if (whereSyntax != "where ") {
                sqlSyntax += "\n" + whereSyntax;
            }
            MSQL.Text = sqlSyntax;
            // Clearing SQLChanged marks the generated text as unmodified, so the next generation
            // does not prompt.
            SQLChanged = false;
        }

        private void MUpdSQLSyntax_Click(System.Object sender, System.EventArgs e)
        {
            int i, Tcount;
            TSQLTableA tFirst = null;

            // Uses the same checks as the delete command: unsaved-edit prompt, at least one table,
            // and exactly one table with checked columns.
            if (WhenSQLChangedCanGoOn(res.GetString(1)) == false) {
                return;
            }
            Tcount = 0;
            int checkedCount = 0;
            for (i = 0; i <= tPArea.Controls.Count - 1; i++) {
                if (tPArea.Controls[i] is TSQLTableA) {
                    Tcount = Tcount + 1;
                    if (((TSQLTableA)tPArea.Controls[i]).CheckedColList.Count > 0) {
                        checkedCount = checkedCount + 1;
                        tFirst = (TSQLTableA)tPArea.Controls[i];
                    }
                }
            }
            if (Tcount == 0) {
                MessageBox.Show(res.GetString(2), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (checkedCount == 0) {
                MessageBox.Show(res.GetString(3), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (checkedCount > 1) {
                MessageBox.Show(res.GetString(4), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The update target uses ObjectName, whereas the delete and from lists use TName.
            string sqlSyntax = "update " + tFirst.ObjectName + " set ";
            // Each checked column except "*" becomes "col = " with an empty right side. For
            // checked columns a and b on table T, the result is "update T set \na = ,\nb = ". A
            // comma follows every item except the last checked one.
            for (i = 0; i < tFirst.ColList.CheckedItems.Count; i++) {
                if (tFirst.ColList.CheckedItems[i].ToString() == "*")
                    continue;
                sqlSyntax += "\n" + tFirst.ColList.CheckedItems[i].ToString() + " = ";
                if (i < tFirst.ColList.CheckedItems.Count - 1) {
                    sqlSyntax += ",";
                }
            }

            // The from list and where clause are built exactly as in the delete command. Other
            // tables are listed after the set part, and links must be inner joins.
            string tableOfFrom = "";
            for (i = 0; i <= tPArea.Controls.Count - 1; i++) {
                if (tPArea.Controls[i] is TSQLTableA && tPArea.Controls[i] != tFirst) {
                    if (tableOfFrom == "") {
                        tableOfFrom = "from ";
                    } else {
                        tableOfFrom += ",";
                    }
                    if (((TSQLTableA)tPArea.Controls[i]).SQL != "" && ((TSQLTableA)tPArea.Controls[i]).ObjectType == EnumObjectType.SubQuery) {
                        tableOfFrom += " (" + ((TSQLTableA)tPArea.Controls[i]).SQL + ") " + ((TSQLTableA)tPArea.Controls[i]).TName + " ";
                    } else {
                        tableOfFrom += " " + ((TSQLTableA)tPArea.Controls[i]).TName + " ";
                    }
                    if (((TSQLTableA)tPArea.Controls[i]).AliasName != "") {
                        tableOfFrom += " " + ((TSQLTableA)tPArea.Controls[i]).AliasName;
                    }
                }
            }
            if (tableOfFrom != "") {
                sqlSyntax += "\n" + tableOfFrom;
            }

            string whereSyntax = "where ";
            for (i = 0; i <= tPArea.Controls.Count - 1; i++) {
                if (tPArea.Controls[i] is TSQLLink) {
                    TSQLLink link = (TSQLLink)tPArea.Controls[i];
                    if (link.LinkType != EnumLinkType.InnerJoin) {
                        MessageBox.Show(res.GetString(5), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (whereSyntax != "where ") {
                        whereSyntax += " and ";
                    }
                    whereSyntax += link.GetLinkExpr();
                }
            }

            bool needQuoto = false;
            bool first = true;
            for (i = 0; i < ConditionList.RowCount; i++) {
                // Invalid rows are skipped, and the joining word comes from row i - 1, as in the
                // delete command.
                if (ConditionList.IsValidRow(i) == false)
                    continue;
                if (!first) {
                    whereSyntax += ConditionList.GetLogical(i - 1) + " ";
                } else if (whereSyntax != "where ") {
                    needQuoto = true;
                    whereSyntax += " and (";
                }
                first = false;

                string groupinfo = ConditionList.GetExpr1(i);
                whereSyntax += groupinfo + " " + ConditionList.GetRelation(i) + " ";

                groupinfo = ConditionList.GetExpr2(i);
                whereSyntax += groupinfo;
            }
            if (needQuoto) {
                whereSyntax += ")";
            }

            if (whereSyntax != "where ") {
                sqlSyntax += "\n" + whereSyntax;
            }
            MSQL.Text = sqlSyntax;
            SQLChanged = false;
        }

        private void MInsSQLSyntax_Click(System.Object sender, System.EventArgs e)
        {
            int i, Tcount;
            TSQLTableA tFirst = null;

            if (WhenSQLChangedCanGoOn(res.GetString(1)) == false) {
                return;
            }
            Tcount = 0;
            int checkedCount = 0;
            for (i = 0; i <= tPArea.Controls.Count - 1; i++) {
                if (tPArea.Controls[i] is TSQLTableA) {
                    Tcount = Tcount + 1;
                    if (((TSQLTableA)tPArea.Controls[i]).CheckedColList.Count > 0) {
                        checkedCount = checkedCount + 1;
                        tFirst = (TSQLTableA)tPArea.Controls[i];
                    }
                }
            }
            if (Tcount == 0) {
                MessageBox.Show(res.GetString(2), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (checkedCount == 0) {
                MessageBox.Show(res.GetString(3), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (checkedCount > 1) {
                MessageBox.Show(res.GetString(4), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Only the single checked table is used. Links, other tables and conditions are
            // ignored.
            string sqlSyntax = "insert into " + tFirst.ObjectName + "(";
            // Checked columns a and b on table T give "insert into T(a,b) values()". The closing
            // part is appended only when the last checked item is reached, so that item must not
            // be "*".
            for (i = 0; i < tFirst.ColList.CheckedItems.Count; i++) {
                if (tFirst.ColList.CheckedItems[i].ToString() == "*")
                    continue;
                sqlSyntax += tFirst.ColList.CheckedItems[i].ToString();
                if (i < tFirst.ColList.CheckedItems.Count - 1) {
                    sqlSyntax += ",";
                } else {
                    sqlSyntax += ") values()";
                }
            }
            MSQL.Text = sqlSyntax;
            SQLChanged = false;
        }

        private void ConditionList_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void ConditionList_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+F2 writes the literal text "xx" into the current condition cell.
            if (e.Control && e.KeyValue == (int)System.Windows.Forms.Keys.F2) {
                ConditionList.SetGridValue(ConditionList.CurrentCell.RowNumber, ConditionList.CurrentCell.ColumnNumber, "xx");
            }
        }

        private void PObjectBottom_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A left-button press starts a drag. The cursor is confined to tPArea, and the press
            // point is stored in the panel's own coordinates.
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                Common.ClipCursorIn(tPArea);
                Moving = true;
                OldLeft = e.X;
                OldTop = e.Y;
            }
        }

        private void PObjectBottom_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The panel moves by the cursor's offset from the stored press point. Because e.X and
            // e.Y are relative to the panel, which itself moves, the press point stays under the
            // cursor.
            if (Moving) {
                PObjectBottom.Left = PObjectBottom.Left + e.X - OldLeft;
                PObjectBottom.Top = PObjectBottom.Top + e.Y - OldTop;
            }
        }

        private void PObjectBottom_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Ends the drag with a final move and releases the cursor clip set on mouse down.
            // Nothing happens if no drag was started.
            if (Moving) {
                Moving = false;
                PObjectBottom.Left = PObjectBottom.Left + e.X - OldLeft;
                PObjectBottom.Top = PObjectBottom.Top + e.Y - OldTop;
                Common.RestoreCursor();
            }
        }

		public void SetToolboxIndex(int index)
		{
			// Out-of-range indexes are ignored. Before the requested tab is selected, the control
			// passes through tab index 1, TabConditionGroup and TabDisplayList.
			if (index >= 0 && index < TabToolBox.TabPages.Count) {
				TabToolBox.SelectedIndex = 1;
				TabToolBox.SelectedTab = TabConditionGroup;
				TabToolBox.SelectedTab = TabDisplayList;
				TabToolBox.SelectedIndex = index;
				TabToolBox.SelectedTab = TabToolBox.TabPages[TabToolBox.SelectedIndex];
				// For tab 6 on a hidden form, the selection handler is also called directly.
				if ((index == 6) && (this.Visible == false)) {
					TabToolBox_SelectionChanged(TabToolBox, EventArgs.Empty);
				}
			}
		}

		private void ObjectList_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the object tree acts like a double-click on the selected node.
			if (e.KeyChar == '\r') {
				ObjectList_DoubleClick(ObjectList, EventArgs.Empty);
			}
		}

		private void mFile_PopupStart(Crownwood.Magic.Menus.MenuCommand item)
		{
			// Save As is offered only once the document has a file name.
			if (FileName == "") {
				mSaveAs.Enabled = false;
			} else {
				mSaveAs.Enabled = true;
			}
		}

		private void mAbout_Click(System.Object sender, System.EventArgs e)
		{
			FrmAbout frm = new FrmAbout();
			frm.ShowDialog(this);
		}

		private void btnConditionUp_Click(System.Object sender, System.EventArgs e)
		{
			ConditionList.MoveRow(false);
		}

		private void btnConditionDown_Click(System.Object sender, System.EventArgs e)
		{
			ConditionList.MoveRow(true);
		}

		private void btnConditionGroupUp_Click(System.Object sender, System.EventArgs e)
		{
			ConditionGroupList.MoveRow(false);
		}

		private void btnConditionGroupDown_Click(System.Object sender, System.EventArgs e)
		{
			ConditionGroupList.MoveRow(true);
		}

		private void btnDisplayUp_Click(System.Object sender, System.EventArgs e)
		{
			// DisplayList is made writable just for the move and then set read-only again,
			// whatever its earlier state was.
			DisplayList.ReadOnly = false;
			DisplayList.MoveRow(false);
			DisplayList.ReadOnly = true;
		}

		private void btnDisplayDown_Click(System.Object sender, System.EventArgs e)
		{
			DisplayList.ReadOnly = false;
			DisplayList.MoveRow(true);
			DisplayList.ReadOnly = true;
		}

		/// <summary>
		/// An empty alias counts as valid. A non-empty alias is checked against the naming rules of
		/// the current DSN_TYPE.
		/// </summary>
		private bool IsValidateAlias(ref string alias)
		{
			if (alias.Length > 0) {
				NameConventionReader.GetInstance().GetNameRule(DSN_TYPE);
				NameConvention nc = new NameConvention(DSN_TYPE);
				if (nc.IsValid(alias)) {
					return true;
				}
				return false;
			}
			return true;
		}
	}
}
