/*
 * A grid control for editing a table's column definitions, with one row per column and fields such
 * as name, data type, length, scale, nullability, default, primary-key flag and order, and
 * comment. Bind builds the DataTable schema and a matching set of column styles in the order fixed
 * by the index constants. AddDataType then fills the data-type drop-down from a ColDataTypeReader,
 * so it must run after Bind, because it reads TableStyles[0]. Each type's Length and Dec
 * constraints lock those cells when they are entered and clear them when the type changes. A
 * ColumnChanged handler keeps PrimaryKeyOrder a gap-free 1-based sequence over the rows marked as
 * primary key.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Garrevex.Common;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// ColumnListGrid 的摘要描述。
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmapAttribute(typeof(StringGrid))]
	public class ColumnListGrid : StringGrid
	{
		#region public const int
		/// <summary>
		/// These are positions in GridColumnStyles and GetGridValue/SetGridValue, and they match
		/// the order in which Bind adds the styles, starting with the hidden ID column at 0;
		/// reordering Bind without updating these breaks every handler below.
		/// </summary>
		public const int IDIndex = 0; 
		public const int ColumnNameIndex = 1; 
		public const int DataTypeIndex = 2; 
		public const int LengthIndex = 3; 
		public const int DecIndex = 4; 
		public const int IsNullIndex = 5; 
		public const int DefaultIndex = 6; 
		public const int IsPrimaryKeyIndex = 7; 
		public const int PrimaryKeyOrderIndex = 8;
		public const int CommentIndex = 9; 
		#endregion int
		
		/// <summary>
        /// Resource
        /// </summary>
        private ResourceManager res = null; 

		/// <summary>
		/// Header captions are looked up in this type's resources under the key
		/// "&lt;MappingName&gt;.Text", for example "Length.Text".
		/// </summary>
		public ColumnListGrid()
		{
			res = new ResourceManager(typeof(ColumnListGrid));
		}

		#region Public Methods
		/// <summary>
		/// 設定欄位的屬性
		/// </summary>
		public override void Bind()
		{
			//------------------------------------------------
			// Generate Invisible Column
			//------------------------------------------------
			// [ID]
			DataColumn dc = new DataColumn("ID", typeof(int));
			// The ID column numbers rows 1, 2, 3 and so on, and the default view is sorted on it.
			dc.AutoIncrement = true;
			dc.AutoIncrementSeed = 1;
			dc.AutoIncrementStep =1;
			this.DT.Columns.Add(dc);
			// The zero-width ID style hides the column but keeps it in the table style.
			DataGridColumnStyle dgcs0 = new DataGridTextBoxColumnExt();
			dgcs0.ReadOnly = false; /*remain false in order to make primarykey sorting*/;//僅用來排序而已
			dgcs0.MappingName = "ID";
			dgcs0.HeaderText = "";
			dgcs0.Width = 0;
			dgts.GridColumnStyles.Add(dgcs0);

			//------------------------------------------------
			// 設定Table欄位名稱
			dc = new DataColumn("ColumnName", typeof(string)); 
			dc.DefaultValue = ""; 
			this.DT.Columns.Add(dc); 
			DataGridColumnStyle dgcs1 = new DataGridTextBoxColumnExt();
			dgcs1.MappingName = dc.ColumnName;
			// An absent resource key gives a null header text rather than an exception from
			// ResourceManager.GetString.
			dgcs1.HeaderText = res.GetString(dgcs1.MappingName+".Text");
			dgcs1.Width = 100;
			dgts.GridColumnStyles.Add(dgcs1);

			//------------------------------------------------
			// DataType
			dc = new DataColumn("DataType", typeof(string)); 
			dc.DefaultValue = ""; 
			this.DT.Columns.Add(dc); 
			// The list starts with only the blank entry; the real types are added by AddDataType
			// once the DSN type is known.
			TStringList sc=new TStringList();
			sc.Add("");
			DataGridColumnStyle dgcs2 = new DataGridDropDownListColumn(sc);
			dgcs2.MappingName = dc.ColumnName;
			dgcs2.HeaderText = res.GetString(dgcs2.MappingName+".Text");
			dgcs2.Width = 80;
			dgts.GridColumnStyles.Add(dgcs2);

			//------------------------------------------------
			// Length
			dc = new DataColumn("Length", typeof(int)); 
			this.DT.Columns.Add(dc); 
			DataGridColumnStyle dgcs3 = new DataGridTextBoxColumnExt();
			// Length is an int column with no default, so new rows hold DBNull, which this shows
			// as an empty cell instead of the default null text.
			dgcs3.NullText = ""; 
			dgcs3.MappingName = dc.ColumnName;
			dgcs3.HeaderText = res.GetString(dgcs3.MappingName+".Text");
			dgcs3.Width = 50;
			dgts.GridColumnStyles.Add(dgcs3);

			//------------------------------------------------
			// Dec
			dc = new DataColumn("Dec", typeof(int)); 
			this.DT.Columns.Add(dc); 
			DataGridColumnStyle dgcs4 = new DataGridTextBoxColumnExt();
			dgcs4.NullText = ""; 
			dgcs4.MappingName = dc.ColumnName;
			dgcs4.HeaderText = res.GetString(dgcs4.MappingName+".Text");
			dgcs4.Width = 50;
			dgts.GridColumnStyles.Add(dgcs4);

			//------------------------------------------------
			// IsNull
			dc = new DataColumn("IsNull", typeof(bool)); 
			dc.DefaultValue = false; 
			this.DT.Columns.Add(dc); 
			DataGridColumnStyle dgcs5 = new DataGridBoolColumn();
			// This handler fires for a change to any column of DT, so DT_ColumnChanged filters on
			// the IsPrimaryKey column name.
			DT.ColumnChanged += new DataColumnChangeEventHandler(DT_ColumnChanged);
			((DataGridBoolColumn) dgcs5).AllowNull = false;
			dgcs5.MappingName = dc.ColumnName;
			dgcs5.HeaderText = res.GetString(dgcs5.MappingName+".Text");
			dgcs5.Width = 50;
			dgts.GridColumnStyles.Add(dgcs5);

			//------------------------------------------------
			// Default
			dc = new DataColumn("DefaultValue", typeof(string)); 
			dc.DefaultValue = ""; 
			this.DT.Columns.Add(dc); 
			DataGridColumnStyle dgcs6 = new DataGridTextBoxColumnExt();
			dgcs6.MappingName = dc.ColumnName;
			dgcs6.HeaderText = res.GetString(dgcs6.MappingName+".Text");
			dgcs6.Width = 80;
			dgts.GridColumnStyles.Add(dgcs6);
			
			//------------------------------------------------
			// PrimaryKey
			dc = new DataColumn("IsPrimaryKey", typeof(bool)); 
			dc.DefaultValue = false; 
			this.DT.Columns.Add(dc); 
			DataGridColumnStyle dgcs7 = new DataGridBoolColumn();
			((DataGridBoolColumn) dgcs7).AllowNull = false;
			dgcs7.MappingName = dc.ColumnName;
			dgcs7.HeaderText = res.GetString(dgcs7.MappingName+".Text");
			dgcs7.Width = 50;
			dgts.GridColumnStyles.Add(dgcs7);

			//------------------------------------------------
			// PrimaryKeySequencial No.
			dc = new DataColumn("PrimaryKeyOrder", typeof(int)); 
			this.DT.Columns.Add(dc); 
			TStringList nosc = new TStringList(); 
			DataGridColumnStyle dgcs8 = new DataGridTextBoxColumnExt();
			// PrimaryKeyOrder is read-only to the user and is only written by DT_ColumnChanged
			// when IsPrimaryKey is toggled.
			dgcs8.ReadOnly = true; 
			dgcs8.NullText = ""; 
			dgcs8.MappingName = dc.ColumnName;
			dgcs8.HeaderText = res.GetString(dgcs8.MappingName+".Text");
			dgcs8.Width = 30;
			dgts.GridColumnStyles.Add(dgcs8);
			
			//------------------------------------------------
			// Comment
			dc = new DataColumn("Comment", typeof(string)); 
			dc.DefaultValue = ""; 
			this.DT.Columns.Add(dc);
			DataGridColumnStyle dgcs9 = new DataGridTextBoxColumnExt();
			dgcs9.MappingName = dc.ColumnName;
			dgcs9.HeaderText = res.GetString(dgcs9.MappingName+".Text");
			dgcs9.Width = 100;
			dgts.GridColumnStyles.Add(dgcs9);
			
			//Auto generate ID
			int r = DT.Rows.Count;
			// Existing rows are replaced by the same number of fresh rows carrying only IDs 1..r;
			// for example, three old rows become IDs 1, 2, 3 with every other field at its column
			// default or DBNull.
			DT.Rows.Clear();
			this.RowHeaderWidth = 20;
			for(int i = 0; i < r; i++)
			{
				DataRow row = DT.NewRow();
				row[0] = i+1; 	// 開始的 ID
				DT.Rows.Add(row); 
			}

			// Disable Insert
			DT.DefaultView.AllowNew = false;

			// now, add dgts to tablestyle 
			this.TableStyles.Clear();
			this.TableStyles.Add(dgts);

			// Sorting on ID keeps the display in creation order.
			DT.DefaultView.Sort = "ID";

			//Keep Checking Current Cell Change
			this.CurrentCellChanged+=new EventHandler(ColumnListGrid_CurrentCellChanged);
		}
	
		/// <summary>
		/// 設定資料型別
		/// </summary>
		/// <param name="dsnType"></param>
		public void AddDataType(TDSN_TYPE dsnType) 
		{
			//------------------------------------------------
			// DataType
			if(this.TableStyles[0].GridColumnStyles[2].GetType() == typeof(DataGridDropDownListColumn))
			{
				// The combo is cleared and the blank entry re-added, so repeated calls with
				// another DSN type replace the list instead of appending to it.
				DataGridDropDownListColumn dru = (DataGridDropDownListColumn) this.TableStyles[0].GridColumnStyles[2];
				dru.Combo.Items.Clear();
				dru.Combo.Items.Add("");
				ColDataTypeReader cdtr = new ColDataTypeReader(dsnType);
				ArrayList datatypes = cdtr.GetColDataTypes();
				if (datatypes != null)
				{
					// The items are ColDataType objects, so the handlers below compare their
					// ToString text with the cell value and read their Length and Dec constraints.
					foreach(ColDataType c in datatypes)
						dru.Combo.Items.Add(c);
				}

				// Combo_TextChanged clears Length and Dec as soon as a type forbidding them is
				// chosen.
				dru.Combo.TextChanged+=new System.EventHandler(Combo_TextChanged);
			}
		}

		#endregion

		#region Private Methods
		//Check whether this grid's hint setting should be ReadOnly or not
		/// <summary>
		/// ColumnListGrid_CurrentCellChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ColumnListGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			// This runs on every cell move but acts only when the new cell is Length or Dec. Both
			// columns are first made writable, then re-locked if the row's data type forbids them,
			// so moving from a locked row to an unrestricted one unlocks them again.
			if (this.CurrentCell.RowNumber >= 0)
			{
				//Only Check Length Column and Scale Column
				if (this.CurrentCell.ColumnNumber == LengthIndex || this.CurrentCell.ColumnNumber == DecIndex)
				{
					if (this.CurrentCell.RowNumber >= 0)
					{
						//Remain Writable
						this.TableStyles[0].GridColumnStyles[3].ReadOnly = false;
						this.TableStyles[0].GridColumnStyles[4].ReadOnly = false;
					
						object o = this.GetGridValue(this.CurrentCell.RowNumber, DataTypeIndex);
						if (o != null)
						{
							DataGridDropDownListColumn t = (DataGridDropDownListColumn) this.TableStyles[0].GridColumnStyles[DataTypeIndex];

							//Check Current Data Type Constraint
							foreach(object oj in t.Combo.Items)
							{
								// The match is case-insensitive and trims the cell text, so a cell
								// holding " INT " matches an item shown as "int". Only the first
								// matching item is used.
								if (oj.ToString().ToLower() == o.ToString().Trim().ToLower())
								{
									if(oj is ColDataType)
									{
										ColDataType c = (ColDataType) oj;
							
										if(c.LengthConstraint == InputOption.Forbidden)
										{
											this.TableStyles[0].GridColumnStyles[LengthIndex].ReadOnly = true;
										}

										if(c.DecConstraint == InputOption.Forbidden)
										{
											this.TableStyles[0].GridColumnStyles[DecIndex].ReadOnly = true;
										}
									}

									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Combo_TextChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Combo_TextChanged(object sender, EventArgs e)
		{
			// This reads the current row's DataType value, which may still be the old text while
			// the combo is being edited.
			object o = this.GetGridValue(this.CurrentCell.RowNumber, DataTypeIndex);
			if(o != null)
			{
				DataGridDropDownListColumn t = (DataGridDropDownListColumn) this.TableStyles[0].GridColumnStyles[DataTypeIndex];
				
				//Real Selected by user
				if(t.Combo.SelectedItem != null && t.Combo.SelectedItem.ToString().ToLower() == o.ToString().ToLower())
				{
					if(t.Combo.SelectedItem is ColDataType)
					{
						ColDataType selectColDataType = (ColDataType) t.Combo.SelectedItem;
						
						if(selectColDataType.LengthConstraint == InputOption.Forbidden)
						{
							//Clear Length Column
							this.SetGridValue(this.CurrentCell.RowNumber, LengthIndex, System.DBNull.Value); 
						}

						if(selectColDataType.DecConstraint == InputOption.Forbidden)
						{
							//Clear Scale Column
							this.SetGridValue(this.CurrentCell.RowNumber, DecIndex, System.DBNull.Value);
						}
					}

					return;
				}

				foreach(object oj in t.Combo.Items)
				{
					if (oj.ToString().ToLower() == o.ToString().Trim().ToLower())
					{
						if(oj is ColDataType)
						{
							ColDataType c = (ColDataType) oj;
							
							if(c.LengthConstraint == InputOption.Forbidden)
							{
								//Clear Length Column
								this.SetGridValue(this.CurrentCell.RowNumber, LengthIndex, System.DBNull.Value); 
							}

							if(c.DecConstraint == InputOption.Forbidden)
							{
								//Clear Scale Column
								this.SetGridValue(this.CurrentCell.RowNumber, DecIndex, System.DBNull.Value);
							}
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// DT_ColumnChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DT_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Checking a row gives it the next order number, and unchecking removes its number and
			// closes the gap.
			if (e.Column.ColumnName == "IsPrimaryKey")
			{
				// The new order is the largest existing order plus one; with orders 1 and 2
				// present, the newly checked row gets 3. The scan covers all grid rows, including
				// the changing row itself.
				if ((bool) e.ProposedValue)
				{
					//依存在grid順序新增
					int max = 0;

					for(int i = 0; i < this.RowCount; i ++)
					{
						object o = this.GetGridValue(i, PrimaryKeyOrderIndex);
						if (o != System.DBNull.Value)
						{
							int j = (int) o;
							if (j > max)
								max = j; 
						}
					}
					// Writing PrimaryKeyOrder raises ColumnChanged again, but for a different
					// column name, so it does not recurse into this branch.
					e.Row["PrimaryKeyOrder"] = max + 1;
				}
				else
				{
					if (e.Row["PrimaryKeyOrder"] !=  System.DBNull.Value)
					{
						// If the unchecked row had order 2 among orders 1, 2 and 3, it is set to
						// DBNull and the row holding 3 is renumbered to 2, which keeps the
						// sequence contiguous.
						int orderid = int.Parse(e.Row["PrimaryKeyOrder"].ToString());
						e.Row["PrimaryKeyOrder"] = System.DBNull.Value;

						//重新計算OrderId
						for(int i = 0; i < this.RowCount; i ++)
						{
							object o = this.GetGridValue(i, PrimaryKeyOrderIndex);
							if (o != System.DBNull.Value)
							{
								int j = (int) o;
								if (j > orderid)
									this.SetGridValue(i, PrimaryKeyOrderIndex, j-1); 
							}
						}
					}
				}
			}
		}
		#endregion
		
	}

}
