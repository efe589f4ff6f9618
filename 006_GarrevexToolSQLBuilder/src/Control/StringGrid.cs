/*
 * Provides an editable grid over a private DataTable whose columns and single table style are
 * created by a derived class's Bind override. Row operations (add, insert, remove, move) edit DT
 * directly and, where an ID column exists, number it from 1. Clipboard operations move selected
 * rows as an ArrayList holding the grid's type name and a DataTable copy, and otherwise fall back
 * to the current cell's editing control. Other methods keep drop-down entries, stored as
 * "table.column" strings, in step with tables being added, removed or renamed. Most helpers read
 * TableStyles[0], so Bind must have registered dgts first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data.Parser;
using Garrevex.Windows.UI;

namespace Garrevex.Tool.SQLBuilder.Control
{
	/// <summary>
	/// 可输入的表格控件
	/// 支持Excel中的常用键
	/// </summary>
	[ToolboxItem(false)]
	public class StringGrid : DataGrid
	{
		private MyResourceManager res;

		protected DataTable DT;
		protected DataGridTableStyle dgts;

		//内建可输入表格,其Datagrid的TableStyle是不允许多个的.
		//为了防止在外部设置DataGird时不经意设定了DataGird.TableStyle,从而导致了出错.
		//故用此方法防止之.直接设定(如StringGrid.DataSource = DT时).
		[Browsable(false)]
		private new object DataSource
		{
			set
			{
				base.DataSource = value;
			}
			get
			{
				return base.DataSource;
			}
		}


		/// <summary>
		/// 内建用非模式对话框时失焦后结束编辑用
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			DataGridColumnStyle xDGCStyle;

			// Both indexes must be valid because the style is fetched from TableStyles[0] by
			// column number, which also needs a table style to be registered already.
			if (this.CurrentCell.ColumnNumber >= 0)
			{
				if (this.CurrentCell.RowNumber >= 0)
				{
					xDGCStyle = this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber];
					// The third argument is DataGrid's shouldAbort flag, passed as true.
					this.EndEdit(xDGCStyle, this.CurrentCell.RowNumber, true);
				}
			}

			base.OnLostFocus(e);
		}
		

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
	Browsable(false)]
		private new GridTableStylesCollection TableStyles
		{
			get
			{
				return base.TableStyles;
			}
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		protected bool MoveRowing = false;
		/// <summary>
		/// DT is bound as data source before it has any columns; a derived Bind later fills DT's
		/// columns and registers dgts, so until then the grid shows an empty table.
		/// </summary>
		public StringGrid() : base()
		{
			this.AllowSorting = false;
			this.CaptionVisible = false;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundColor = System.Drawing.Color.White;
			//默认设成不允许排序,如基类构造函数里设的是 this.TableStyles[0].AllowSorting = true; 则无效
			DT  = new DataTable();
			dgts = new DataGridTableStyle();

			DataSource = DT;
			dgts.AllowSorting = false;


			this.DT.DefaultView.AllowNew = false;
		    res = new MyResourceManager(typeof(StringGrid));
		}

		/// <summary>
		/// 创建列,绑定表格
		/// </summary>
		public virtual void Bind()
		{
		}

		/// <summary>
		/// 该表格的列数
		/// </summary>
		public int ColCount
		{
			get
			{
				return this.DT.Columns.Count;
			}
		}


		/// <summary>
		/// 克隆数据源(除数据)
		/// </summary>
		private DataTable CloneDataSourceStruct()
		{
			// Copies name, type, default, AutoIncrement flag and caption of each column, but no
			// rows, seed or step, so the copy can hold rows taken from DT by Copy, Cut and MoveRow
			// and be read back by column name.
			DataTable CloneDT = new DataTable();
			for (int i=0; i<this.DT.Columns.Count; i++) 
			{
				DataColumn xDC = new DataColumn(this.DT.Columns[i].ColumnName , this.DT.Columns[i].DataType);
				xDC.DefaultValue = this.DT.Columns[i].DefaultValue;
				xDC.AutoIncrement = this.DT.Columns[i].AutoIncrement;
				xDC.Caption = this.DT.Columns[i].Caption;
				xDC.ColumnName = this.DT.Columns[i].ColumnName;
				CloneDT.Columns.Add(xDC);
			}
			return CloneDT;
		}

		/// <summary>
		/// 粘贴
		/// </summary>
		public void Paste()
		{
			//类名在某些情况下会有不同,比如程序集重命名时,这样粘贴出来就是二个组件
			if(Clipboard.GetDataObject().GetDataPresent(typeof(ArrayList)))
			{
				ArrayList xAL = (ArrayList)Clipboard.GetDataObject().GetData(typeof(ArrayList));

				// Only the two-item payload written by Copy or Cut from a grid of exactly the same
				// runtime type is accepted; any other ArrayList is ignored and the cell-level
				// branch below is not tried.
				if(xAL.Count == 2
					&& (xAL[0].GetType() == typeof(string))
					&& (((string)xAL[0]) == this.GetType().FullName)
					&& (xAL[1].GetType() == typeof(System.Data.DataTable)))
				{
					int i = 0;
					bool IsSelected = false;
					for(;i<this.RowCount;i++)
					{
						if(this.IsSelected(i)) 
						{
							IsSelected = true;
							break;
						}
					}

					if(IsSelected == true)
					{
						// If the user confirms, all selected rows are removed first; declining
						// keeps them and the pasted rows are inserted anyway.
						if(MessageBox.Show(res.GetString("Paste.M1"),MessageboxTitle.Title.Question, MessageBoxButtons.YesNo)  == DialogResult.Yes)
						{
							//删除所有选择行
							i = 0;
							// i advances only when nothing is removed, because RemoveAt moves the
							// following row up into position i.
							while(i<this.RowCount) 
							{
								if(this.IsSelected(i)) 
								{
									this.RemoveAt(i);
								}
								else
								{
									i++;
								}
							}
						}
					}

					DataRowCollection xDRC =  ((System.Data.DataTable)xAL[1]).Rows ;
					// Rows go in at the current row, or at the top when none is current: current
					// row 2 with three copied rows puts blanks at 2 to 4, fills them in order and
					// pushes the old row 2 to index 5.
					int j = this.CurrentRowIndex;
					if(j < 0) j = 0;

					this.InsertAt(j, xDRC.Count);
					foreach (DataRow xDR in xDRC) 
					{
						foreach(DataColumn xDC in this.DT.Columns) 
						{
							// Auto-increment columns keep the numbers InsertAt assigned; other
							// values are copied by column name, so both tables must share column
							// names.
							if(xDC.AutoIncrement == false) 
							{
								this.DT.Rows[j][xDC] = xDR[xDC.ColumnName];
							}
						}
						j++;
					}
				}
			}
			else if(this.CurrentCell.ColumnNumber >= 0)
			{
				// Without a row payload, the paste goes to the editing control of the current
				// cell, chosen by the type of its column style.
				if(this.CurrentCell.RowNumber >= 0)
				{
					DataGridColumnStyle xDGCStyle = this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber];
					if(xDGCStyle is DataGridDropDownListColumn)
					{
						DataGridDropDownListColumn xDDLC = (DataGridDropDownListColumn)xDGCStyle;
						xDDLC.Combo.Paste();
					}
					else if(xDGCStyle is DataGridTextBoxColumnExt)
					{
						DataGridTextBoxColumnExt xDTBC = (DataGridTextBoxColumnExt)xDGCStyle;
						xDTBC.TextBox.Paste();
					}
					else if(xDGCStyle is System.Windows.Forms.DataGridTextBoxColumn)
					{
						System.Windows.Forms.DataGridTextBoxColumn xDTBC = (System.Windows.Forms.DataGridTextBoxColumn)xDGCStyle;
						xDTBC.TextBox.Paste();
					}
				}
			}
		}

		/// <summary>
		///  复制
		/// </summary>
		public void Copy()
		{
			// Flag records whether any row was selected; only then is the clipboard replaced with
			// the row payload, otherwise the current cell's editing control copies its own text.
			bool Flag = false;

			DataTable CloneDT = this.CloneDataSourceStruct();

			for (int i=0; i<this.RowCount; i++) 
			{
				if (IsSelected(i)) 
				{
					Flag = true;

					DataRow dr = CloneDT.NewRow();
					for (int j = 0;j<CloneDT.Columns.Count;j++)
					{
						dr[j] = DT.Rows[i][j];
					}
					CloneDT.Rows.Add(dr);
				}
			}
			if(Flag == false)
			{
				if(this.CurrentCell.ColumnNumber >= 0)
				{
					if(this.CurrentCell.RowNumber >= 0)
					{
						// Exact types are compared here, unlike Paste's "is" checks, so a style
						// derived from one of these three types is not handled.
						Type T = this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber].GetType();
						if (T == typeof(DataGridDropDownListColumn)) 
						{
							DataGridDropDownListColumn c;
							c = (DataGridDropDownListColumn)this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber];
							c.Combo.Copy();
						} 
						else if(T == typeof(DataGridTextBoxColumnExt)) 
						{
							DataGridTextBoxColumnExt c = 
								(DataGridTextBoxColumnExt)this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber];
							c.TextBox.Copy();
						}
						else if(T == typeof(System.Windows.Forms.DataGridTextBoxColumn))
						{
							System.Windows.Forms.DataGridTextBoxColumn c = 
								(System.Windows.Forms.DataGridTextBoxColumn)this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber];
							c.TextBox.Copy();
						}
					}
				}
			}
			else
			{
				// Payload format read back by Paste: the full type name, then the copied rows;
				// true keeps the data on the clipboard after the program exits.
				ArrayList aa = new ArrayList(2);
				aa.Add(this.GetType().FullName);
				aa.Add(CloneDT);
				Clipboard.SetDataObject(aa,true);
			}
		}

		/// <summary>
		/// 剪切
		/// </summary>
		public void Cut()
		{
			//先取得选择部分并删除选择部分后.再选择删除部分
			string DelString = "";

			bool Flag = false;

			DataTable CloneDT = this.CloneDataSourceStruct();

			for (int i=0; i<this.RowCount; i++) 
			{
				if (IsSelected(i)) 
				{
					Flag = true;

					DataRow dr = CloneDT.NewRow();
					for (int j = 0;j<CloneDT.Columns.Count;j++)
					{
						dr[j] = DT.Rows[i][j];
					}
					CloneDT.Rows.Add(dr);
					DelString +=  i.ToString() + ",";
				}
			}
			

			//删除显示的选择部分
			//RemoveAt(这个Grid里需要的值好象是表里的行属性值,且不是向前删除
			int j2 = 0;
			// Indexes were gathered in ascending order as text such as "2,5,"; each removal shifts
			// later rows up by one, so the j2-th index is reduced by j2 and rows 2 and 5 are
			// removed as RemoveAt(2), then RemoveAt(4).
			while(DelString != "")
			{
				int iPos = DelString.IndexOf(',');
				// A comma at position 0 means an empty number, which ends the loop.
				if(iPos<1) 
				{
					break;
				}
				int index = Int32.Parse(DelString.Substring(0,iPos));
				this.RemoveAt(index-j2);
				j2++;
				// A comma as the last character means the final index was just handled.
				if(iPos == DelString.Length -1) 
				{
					break;
				}
				DelString = DelString.Substring(iPos + 1);
			}

			// Selected rows are already gone here; when none was selected, the current cell's
			// editing control cuts its own text instead.
			if(Flag)
			{
				ArrayList aa = new ArrayList(2);
				aa.Add(this.GetType().FullName);
				aa.Add(CloneDT);
				Clipboard.SetDataObject(aa,true);
			}
			else
			{
				if(this.CurrentCell.ColumnNumber >= 0)
				{
					if(this.CurrentCell.RowNumber >= 0)
					{
						Type T = this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber].GetType();
						if (T == typeof(DataGridDropDownListColumn)) 
						{
							DataGridDropDownListColumn c;
							c = (DataGridDropDownListColumn)this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber];
							c.Combo.Cut();
						} 
						else if(T == typeof(DataGridTextBoxColumnExt)) 
						{
							DataGridTextBoxColumnExt c = 
								(DataGridTextBoxColumnExt)this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber];
							c.TextBox.Cut();
						}
						else if(T == typeof(System.Windows.Forms.DataGridTextBoxColumn))
						{
							System.Windows.Forms.DataGridTextBoxColumn c = 
								(System.Windows.Forms.DataGridTextBoxColumn)this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber];
							c.TextBox.Cut();
						}
					}
				}
			}
		}



		/// <summary>
		/// 添加一行
		/// </summary>
		public void Add(int RowNum)
		{
			// The ID is read from RowCount before the row is added, so rows appended to a table of
			// 4 get IDs 5, 6 and so on; unlike InsertAt, nothing is renumbered.
			for(int i=0;i<RowNum;i++) 
			{
				DataRow r = this.DT.NewRow();
				if(this.DT.Columns.Contains("ID"))//如在行首插入可能会引起混乱可禁止另外两个方法AddAt().DeleteAt()
				{
					r["ID"] = this.RowCount + 1;
				}
				this.DT.Rows.Add(r);
			}
			Invalidate();
		}
		/// <summary>
		/// 添加一行
		/// </summary>
		public void Add()
		{ 
			Add(1);
		}

		/// <summary>
		/// 在该行代表的索引处插入一行或几行
		/// </summary>
		public void InsertAt(int Index, int RowNum)
		{
			// Every new row is inserted at the same Index, so the RowNum blanks end up at Index to
			// Index+RowNum-1, ahead of the old row at Index.
			for(int i=0;i<RowNum;i++) 
			{
				DataRow r = this.DT.NewRow();
				this.DT.Rows.InsertAt(r,Index);				
			}

			// All IDs are rewritten as 1 to n in table order, which also renumbers the rows after
			// the insertion point.
			if(this.DT.Columns.Contains("ID"))
			{
				for(int i=0; i<this.DT.Rows.Count; i++)
				{
					this.DT.Rows[i]["ID"] = i+1;
				}
			}
			Invalidate();
		}

		/// <summary>
		/// 在该行代表的索引处插入一行
		/// </summary>
		public void InsertAt(int index)
		{ 
			InsertAt(index, 1);
		}

		/// <summary>
		/// 删除一行
		/// </summary>
		public void Remove()
		{
			Remove(1);
		}
		
		/// <summary>
		/// 删除最下面的几行
		/// </summary>
		/// <param name="rowNum">要删除的行数</param>
		public void Remove(int rowNum)
		{
			// Removes from the end: with 5 rows, Remove(2) calls RemoveAt(3, 2) and drops rows 3
			// and 4; asking for as many rows as exist, or more, clears the table.
			if (this.DT.Rows.Count > rowNum) 
			{
				this.RemoveAt(this.DT.Rows.Count - rowNum,rowNum);
			} 
			else 
			{
				this.DT.Rows.Clear();
			}
		}
		/// <summary>
		/// 删除一行
		/// </summary>
		public void RemoveAt(int index)
		{ 
			RemoveAt(index, 1);
		}
		
		/// <summary>
		/// 删除行
		/// </summary>
		/// <param name="Index">行</param>
		/// <param name="RowNum">行数</param>
		public void RemoveAt(int Index, int RowNum)
		{
			// Removing repeatedly at the same Index works because each removal moves the next row
			// into it; the loop stops at the end of the table, so an overlong RowNum raises no
			// error and IDs are not renumbered.
			while(Index<this.DT.Rows.Count&&RowNum>0)
			{
				this.DT.Rows.RemoveAt(Index);
				RowNum--;
			}

			Invalidate();
		}

		/// <summary>
		/// 增加下拉列的表项
		/// </summary>
		/// <param name="ColumnIndex">该列在Grid里的索引</param>
		/// <param name="NewTable">表对象</param>
		public void AddTableAllColumnName(int ColumnIndex,TSQLTableA NewTable)
		{
			if(this.TableStyles[0].GridColumnStyles[ColumnIndex].GetType() == typeof(DataGridDropDownListColumn)) 
			{
				DataGridDropDownListColumn xCombo = (DataGridDropDownListColumn)this.TableStyles[0].GridColumnStyles[ColumnIndex] ;
				//从2开始,1是*
				for(int i=1;i<NewTable.ColList.Items.Count;i++)
				{
					object xObj = NewTable.TName + "." + NewTable.ColList.Items[i].ToString();
					xCombo.Combo.Items.Add(xObj);
				}
			}
		}

		/// <summary>
		/// 增加下拉列的表项
		/// </summary>
		public void AddTableColumns(int ColumnIndex, string TName, TStringList Columns)
		{
			if(Columns.Count > 0 && this.TableStyles[0].GridColumnStyles[ColumnIndex].GetType() == typeof(DataGridDropDownListColumn)) 
			{
				DataGridDropDownListColumn xCombo = (DataGridDropDownListColumn)this.TableStyles[0].GridColumnStyles[ColumnIndex] ;

				// Scans from the end for the table's last entry and inserts the new columns at
				// that position, just before it, so a table's entries stay together: with [A.x,
				// B.y], adding A's p and q gives [A.p, A.q, A.x, B.y]. With no entry for the table
				// they are appended.
				int i = xCombo.Combo.Items.Count - 1;
				bool Inserted = false;
				for(;i>=0;i--)
				{
					if(xCombo.Combo.Items[i].ToString().StartsWith(TName + ".")) 
					{
						foreach (string col in Columns) 
						{
							xCombo.Combo.Items.Insert(i,TName + "." + col);
							i++;
						}
						Inserted = true;
						break;
					}
				}	
				
				if(Inserted == false)
				{
					foreach (string col in Columns) 
					{
						xCombo.Combo.Items.Add(TName + "." + col);
						i++;
					}
				}
			}
		}

		/// <summary>
		/// 移除下拉列的表项
		/// </summary>
		public void RemoveTableColumns(int columnIndex,string tName,TStringList columns)
		{
			if(columns.Count > 0 && this.TableStyles[0].GridColumnStyles[columnIndex].GetType() == typeof(DataGridDropDownListColumn)) 
			{
				DataGridDropDownListColumn xCombo = (DataGridDropDownListColumn)this.TableStyles[0].GridColumnStyles[columnIndex] ;
				foreach (string col in columns) 
				{
					// Entries are removed by their exact "table.column" text.
					xCombo.Combo.Items.Remove(tName + "." + col);
				}
			}
		}

		public void RenameTNameAtGridCell(int columnIndex,string oldName,string newName)
		{
			//改变表格里相关的表名
			for(int i = 0;i<this.RowCount;i++)
			{
				// Each cell's text is rewritten through SQLParser.ReplaceAllTableName and written
				// back only when it changed.
				string oldText = this.GetGridValue(i,columnIndex).ToString();
				string newText = SQLParser.ReplaceAllTableName(oldText,oldName,newName);
				if(oldText != newText) 
				{
					this.SetGridValue(i,columnIndex,newText);
				}
			}
		}

		public void RenameTNameAtGridDropDown(int columnIndex,string oldName,string newName)
		{
			if(this.TableStyles[0].GridColumnStyles[columnIndex].GetType() == typeof(DataGridDropDownListColumn)) 
			{
				DataGridDropDownListColumn xCombo = (DataGridDropDownListColumn)this.TableStyles[0].GridColumnStyles[columnIndex] ;
				int i=0;

				bool FlagIsRename = false;
				// Entries of one table are taken to be contiguous, so the first other entry after
				// a run of "oldName." entries ends the scan; only the prefix changes, so "A.x"
				// renamed from A to Bt becomes "Bt.x".
				for(;i<=xCombo.Combo.Items.Count-1;i++)
				{
					string s = xCombo.Combo.Items[i].ToString();
					if(s.StartsWith(oldName + "."))
					{
						xCombo.Combo.Items[i] = newName + s.Substring(oldName.Length);
						FlagIsRename = true;
					}
					else
					{
						if(FlagIsRename) 
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// 移除下拉列的表项
		/// </summary>
		public void RemoveTableAllColumnName(int columnIndex,string tName)
		{
			if( this.TableStyles[0].GridColumnStyles[columnIndex].GetType() == typeof(DataGridDropDownListColumn)) 
			{
				DataGridDropDownListColumn xCombo = (DataGridDropDownListColumn)this.TableStyles[0].GridColumnStyles[columnIndex] ;
				int i = 0;
				bool hasFind = false;
				// i is not advanced after a removal because the next entry moves into position i;
				// as in the rename, the first other entry after a match ends the scan.
				while(i<=xCombo.Combo.Items.Count-1)
				{
					string s = xCombo.Combo.Items[i].ToString();
					if(s.StartsWith(tName+".")) 
					{
						xCombo.Combo.Items.RemoveAt(i);
						hasFind = true;
					}
					else
					{
						if(hasFind)
						{
							break;//因为它是有序的,所以可以这么做
						}
						i++;
					}
				}
			}
		}

		/// <summary>
		/// 清除(将所有单元格设为空)
		/// </summary>
		public void Clear()
		{
			// The row count is unchanged; auto-increment columns keep their numbers and every
			// other cell gets its column default.
			for(int i = 0; i < this.DT.Rows.Count; i++)
			{
				for(int j = 0; j < this.DT.Columns.Count; j++)
				{
					if(!this.DT.Columns[j].AutoIncrement)
					{
						this.DT.Rows[i][j] = this.DT.Columns[j].DefaultValue;
					}
				}
			}
		}

		/// <summary>
		/// 清除指定行(将其设为空)
		/// </summary>
		public void Clear(int Row)
		{			
			for(int j = 0; j < this.DT.Columns.Count; j++)
			{
				if(!this.DT.Columns[j].AutoIncrement)
				{
					this.DT.Rows[Row][j] = this.DT.Columns[j].DefaultValue;
				}
			}
		}

		/// <summary>
		/// true moves down, false up. Only the first contiguous run of selected rows is used, as a
		/// gap ends the collection; those rows are copied out, removed, reinserted as blanks at the
		/// target, refilled and reselected.
		/// </summary>
		public void MoveRow(bool downOrUp)
		{
			//正在移动时,禁止Row的Enter事件
			try
			{
				// MoveRowing stays true while rows are removed and inserted, and finally resets
				// it, including on the early returns.
				MoveRowing = true;

				DataTable CloneDT = this.CloneDataSourceStruct();

				int insertIndex = -1;
				int removeIndex = -1;
				int lastSelIndex = -1;
				for (int i=0; i<this.RowCount; i++) 
				{
					if (IsSelected(i)) 
					{
						if(lastSelIndex != -1)
						{
							if(lastSelIndex != i - 1)
							{
								break;
							}
						}

						lastSelIndex = i;

						if(insertIndex == -1)
						{
							removeIndex = i;
							if(!downOrUp)
							{
								// Moving up from the top row does nothing.
								if(i == 0)return;
								insertIndex = i - 1;
							}
							else
							{
								insertIndex = i + 1;
							}
						}
						DataRow dr = CloneDT.NewRow();
						for (int j = 0;j<CloneDT.Columns.Count;j++)
						{
							dr[j] = DT.Rows[i][j];
						}
						CloneDT.Rows.Add(dr);
					}
				}

				if(CloneDT.Rows.Count == 0)return;

				if(downOrUp) 
				{
					// Moving down needs a row below the run: with 5 rows, moving rows 3 and 4
					// gives 4 + 2 > 5, so nothing moves; moving rows 1 and 2 gives insertIndex 2,
					// and the old row 3 ends up at 1 with the moved rows at 2 and 3.
					if(insertIndex + CloneDT.Rows.Count > this.RowCount)return;
					//Index 的值大于或等于该集合中的行数加 1。
				}

				for(int i=0;i<CloneDT.Rows.Count;i++)
				{
					this.RemoveAt(removeIndex);
				}

				this.InsertAt(insertIndex, CloneDT.Rows.Count);
				this.CurrentRowIndex = insertIndex;
				foreach (DataRow dr in CloneDT.Rows) 
				{
					foreach(DataColumn xDC in this.DT.Columns) 
					{
						if(xDC.AutoIncrement == false) 
						{
							// Values return by column name, and IDs come from InsertAt's
							// renumbering.
							this.DT.Rows[insertIndex][xDC] = dr[xDC.ColumnName];
						}
					}
					this.Select(insertIndex);
					insertIndex++;
				}
			}
			finally
			{
				MoveRowing = false;
			}
		}

		/// <summary>
		/// 为表格指定位置输入值
		/// </summary>
		public void SetGridValue(int row, int col, object value)
		{
			// Only upper bounds are checked here, and the thrown exception carries an empty
			// message.
			if(row >= this.DT.Rows.Count || col >= this.DT.Columns.Count)
			{
				throw new System.Exception("");
			}
			this.DT.Rows[row][col] = value;
		}

		/// <summary>
		/// 取指定位置的值
		/// </summary>
		public object GetGridValue(int row, int col)
		{
			if(row >= this.DT.Rows.Count || col >= this.DT.Columns.Count)
			{
				throw new System.Exception("");
			}
			return this.DT.Rows[row][col];
		}

		/// <summary>
		/// 得到指定点处的Grid单元格
		/// </summary>
		public void SetCurrentCell(Point p)
		{
			HitTestInfo hit = this.HitTest(p);
			this.CurrentCell = new DataGridCell(hit.Row, hit.Column);
		}

		/// <summary>
		/// 指定位置是否为选中(用于Bool值)
		/// </summary>
		public bool IsChecked(int row,int col)
		{
			if(row >= this.DT.Rows.Count || col >= this.DT.Columns.Count)
			{
				throw new System.Exception("");
			}
			// True only for a DataGridBoolColumn cell holding boolean true; DBNull or any other
			// value gives false. The style is read from dgts directly.
			return (this.dgts.GridColumnStyles[col].GetType() == typeof(DataGridBoolColumn) && this.DT.Rows[row][col] is bool && (bool)this.DT.Rows[row][col] == true);
		}

		/// <summary>
		/// 行数
		/// </summary>
		public int RowCount
		{
			get
			{
				return this.DT.Rows.Count;
			}
			set
			{
				// Grows by appending blank rows or shrinks from the end; unlike Add, new rows get
				// no explicit ID.
				if (value > this.DT.Rows.Count)
				{
					while (value > this.DT.Rows.Count)
					{
						this.DT.Rows.Add(this.DT.NewRow());
					}
				}
				else if (value < this.DT.Rows.Count)
				{
					while (value < this.DT.Rows.Count)
					{
						this.DT.Rows.RemoveAt(this.DT.Rows.Count-1);
					}
				}
				Invalidate();
			}
		}
	}
}
