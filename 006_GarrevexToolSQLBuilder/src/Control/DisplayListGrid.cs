/*
 * Holds the output column list of a query in a grid. Each row carries a table name (or "*" for a
 * computed column), that column's position in its table, an expression, an alias and a mask flag.
 * Bind builds the DataTable columns and styles and hooks CurrentCellChanged, and all accessors
 * read cells by the fixed positions declared below. Rows tied to a table are protected: the Delete
 * key is refused for them and their expression cell is locked, while computed rows stay editable.
 * Insert uses Find to keep each table's columns grouped and ordered by column index, reusing a
 * blank row when one sits at the target position.
 */
#region
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Windows.UI;
using Garrevex.Common.Resource;
using Garrevex.Common;
using System.Resources;
using DataGridTextBoxColumn = Garrevex.Windows.UI.DataGridTextBoxColumnExt;
using Garrevex.Data.Parser;
#endregion

namespace Garrevex.Tool.SQLBuilder.Control
{
	#region

	[ToolboxItem(true), ToolboxBitmap(typeof(StringGrid))]
	public class DisplayListGrid : Garrevex.Windows.UI.StringGrid
	{

		/// <summary>
		/// Cell positions follow the order in which Bind adds columns to DT.
		/// </summary>
		public const int IDIndex = 0;

		public const int FlagIndex = 1;

		public const int ColIndex = 2;

		public const int ExprIndex = 3;

		public const int AliasIndex = 4;

		public const int MaskIndex = 5;
		System.Resources.ResourceManager res;
		public DisplayListGrid()
			: base()
		{
			res = new System.Resources.ResourceManager(typeof(DisplayListGrid));
		}

		public override void Bind()
		{
			// Auto-numbering key from 1; it is hidden by width 0 and used for the ID sort of the
			// default view.
			DataColumn dc = new DataColumn("ID", typeof(int));

			dc.AutoIncrement = true;
			dc.AutoIncrementSeed = 1;
			dc.AutoIncrementStep = 1;
			this.DT.Columns.Add(dc);
			DataGridColumnStyle dgcs = new DataGridTextBoxColumn();

			dgcs.ReadOnly = false;
			dgcs.MappingName = "ID";
			dgcs.HeaderText = "";
			dgcs.Width = 0;
			this.dgts.GridColumnStyles.Add(dgcs);


			// Flag holds the row's table name; it is read-only in the grid and is written through
			// SetTableName and InsertComputeColumn.
			dc = new DataColumn("Flag", typeof(string));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);
			dgcs = new DataGridTextBoxColumn();
			dgcs.MappingName = "Flag";
			dgcs.HeaderText = res.GetString(dgcs.MappingName + ".Text"); ;
			dgcs.ReadOnly = true;
			dgcs.Width = 100;
			this.dgts.GridColumnStyles.Add(dgcs);

			dc = new DataColumn("ColIndex", typeof(int));
			// -1 marks a row with no table column position; Find compares this value to order a
			// table's columns.
			dc.DefaultValue = -1;
			this.DT.Columns.Add(dc);
			dgcs = new DataGridTextBoxColumn();
			dgcs.MappingName = "ColIndex";
			dgcs.HeaderText ="";
			dgcs.Width = 0;
			this.dgts.GridColumnStyles.Add(dgcs);
			
			dc = new DataColumn("Expr", typeof(string));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);
			dgcs = new DataGridTextBoxColumn();
			dgcs.MappingName = "Expr";
			dgcs.HeaderText = res.GetString(dgcs.MappingName + ".Text");
			dgcs.Width = 200;
			dgcs.ReadOnly = false;
			this.dgts.GridColumnStyles.Add(dgcs);

			dc = new DataColumn("AliasName", typeof(string));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);
			dgcs = new DataGridTextBoxColumn();
			dgcs.MappingName = "AliasName";
			dgcs.HeaderText = res.GetString(dgcs.MappingName + ".Text");
			dgcs.Width = 80;
			this.dgts.GridColumnStyles.Add(dgcs);

			dc = new DataColumn("Mask", typeof(Boolean));
			dc.DefaultValue = false;
			this.DT.Columns.Add(dc);
			dgcs = new DataGridBoolColumn();
			((DataGridBoolColumn)dgcs).AllowNull = false;
			dgcs.MappingName = "Mask";
			dgcs.HeaderText = res.GetString(dgcs.MappingName + ".Text");
			dgcs.Width = 60;
			this.dgts.GridColumnStyles.Add(dgcs);

			// Existing rows are replaced by the same number of fresh rows, numbered 1..rc, with
			// default cells.
			int rc = this.DT.Rows.Count;
			this.DT.Rows.Clear();
			this.RowHeaderWidth = 20;
			for (int i = 0; i < rc; i++)
			{
				DataRow dr = this.DT.NewRow();
				dr[0] = i + 1;
				this.DT.Rows.Add(dr);
			}

			this.DT.DefaultView.AllowNew = false;

			this.TableStyles.Clear();
			this.TableStyles.Add(this.dgts);
			this.DT.DefaultView.Sort = "ID";
			// CurrentChangedHandler applies the per-row read-only rules as the current cell moves.
			this.CurrentCellChanged += new EventHandler(CurrentChangedHandler);


		}
		public override bool PreProcessMessage(ref Message msg)
		{
			// 256 is WM_KEYDOWN and 46 is the Delete key; if any selected row belongs to a table,
			// the key is swallowed and a warning says only computed columns may be deleted.
			if (msg.Msg == 256)
			{
				int key = (int)msg.WParam;
				if (key == 46) // Del
				{
					for (int i = 0; i < this.RowCount; i++)
					{
						if (this.IsSelected(i) && this.IsTableExpr(i))
						{
							msg.Result = IntPtr.Zero;
							MessageBox.Show( "只允许删除计算列", MessageboxTitle.Title.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return true;

						}
					}

				}
			}
			return base.PreProcessMessage(ref msg);
		}

		void CurrentChangedHandler(object sender, EventArgs e)
		{
			// For a table row the Expr cell is locked, and the whole grid turns read-only while
			// that row is selected; any other row unlocks both.
			if (this.CurrentRowIndex >= 0)
				if (IsTableExpr(this.CurrentRowIndex))
				{
					dgts.GridColumnStyles[ExprIndex].ReadOnly = true;
					if (this.IsSelected(this.CurrentRowIndex))
					{
						this.ReadOnly = true;

					}
					else
					{
						this.ReadOnly = false;
					}

				}
				else
				{
					dgts.GridColumnStyles[ExprIndex].ReadOnly = false;
					this.ReadOnly = false;
				}

		}

		public void ClearByTName(string _TName)
		{
			// The index advances only when nothing is removed, because RemoveAt shifts the next
			// row into position i.
			for (int i = 0; i < this.RowCount;)
			{
				if (SQLParser.FindTableName(GetExpr(i), _TName) >= 0)
					this. 	RemoveAt(i);
				else i++;
			}
		}

		public void ChangeTName(string OldTName,string NewName)
		{
			for (int i = 0; i < this.RowCount; i++)
				if (this.GetTableName(i) == OldTName)
					this.SetTableName(i, NewName);
		}

		public string GetTableName(int Row)
		{
			string s = this.GetGridValue(Row, 1).ToString();
			// Both "*" (computed column) and "" read as no table, so IsTableExpr is false for such
			// rows.
			return (s =="*"|| s == "") ? "" : s;
		}

		public void SetID(int Row, int ID)
		{
			this.SetGridValue(Row, IDIndex, ID);
		}

		public void SetTableName(int Row, string Value)
		{
			this.SetGridValue(Row, FlagIndex, Value);
		}

		public bool IsTableExpr(int Row)
		{
			return this.GetTableName(Row) != "" ;
		}


		public void SetColIndex(int Row, int _ColIndex)
		{
			 this.SetGridValue(Row,ColIndex , _ColIndex);
		}

		public int GetColIndex(int Row)
		{
			return (int)this.GetGridValue(Row, ColIndex);
		}


		public void SetExpr(int Row, string Value)
		{
			this.SetGridValue(Row, ExprIndex, Value);

		}

		public string GetExpr(int Row)
		{
			return this.GetGridValue(Row, ExprIndex).ToString();
		}

		public void SetAlias(int Row, string Value)
		{
			this.SetGridValue(Row, AliasIndex, Value);
		}

		public string GetAlias(int Row)
		{
			return this.GetGridValue(Row, AliasIndex).ToString();
		}

		public Boolean GetMask(int Row)
		{
			return (Boolean)this.GetGridValue(Row, MaskIndex);
		}

		public void SetMask(int Row, bool Value)
		{
			this.SetGridValue(Row, MaskIndex, Value);
		}

		public void SetMaskByColumns(string TName, TStringList Columns)
		{
			// Only sets masks, never clears them.
			for (int i = 0; i < this.RowCount; i++)
				for (int j = 0; j < Columns.Count; j++)
					if (SQLParser.FindTableColumn(this.GetExpr(i), TName, Columns[j]))
						this.SetMask(i, true);
		}

		public void RemoveColumns(string TName,TStringList Columns)
		{
			// For each column name, at most one row is removed: the first whose table is TName and
			// whose expression is exactly TName.name. An empty TName removes nothing.
			if (TName != "")
			{
				foreach (string s in Columns)
				{
					for (int i = 0; i < this.RowCount; i++)
						if (GetTableName(i) == TName && GetExpr(i) == TName + "." + s)
						{
							this.RemoveAt(i);
							break;

						}
				}

			}
		}


		public int Find(string TName, string ColumnName, int _ColIndex)
		{
			// Returns the position of the first TName row whose ColIndex is at least _ColIndex,
			// else the position right after the last TName row. With no TName row, it returns the
			// position after the last row of any other table, or -1. E.g. rows A:0, A:2, B:1 give
			// 1 for table A with index 1, and 3 for table C.
			int _i = -1;
			int _i2 = -1;			

			if (TName != "")
			{
				for (int i = 0; i < this.RowCount; i++)
					if (GetTableName(i) == TName)
					{
						if (GetColIndex(i) >= _ColIndex)
						{
							_i = i;
							break;
						}
						_i = i + 1;
					}
					else if (IsTableExpr(i))
					{
						_i2= i + 1;
					}
			}
			else
			{
				_i = -1;
			}

			return _i==-1?_i2:_i;
			
		}

		public void Insert(string TName, string ColumnName, int _ColIndex)
		{
			
			int _i=0;
			if (TName != "")
			{
				_i= this.Find(TName, ColumnName, _ColIndex);
				// When Find gives -1, the top row is used; a new row is inserted only if the
				// position is past the end or already holds an expression, otherwise that blank
				// row is reused.
				_i= _i == -1?0:_i;
				if (_i >= this.RowCount || GetExpr(_i) != "")
					InsertAt(_i);
				SetTableName(_i, TName);
				SetColIndex(_i, _ColIndex);
				SetExpr(_i, ColumnName);


			}
			else
			{
				// Expressions without a table go right after the last non-empty row, and Flag and
				// ColIndex are not written.
				int index = RowCountValid;
				if (index >= this.RowCount || GetExpr(index) != "")
					InsertAt(index);
				SetExpr(index, ColumnName);
			}
			
		}

		public int RowCountValid
		{
			get{
				// Scans upward for the last row with a non-empty Expr and returns one past it,
				// e.g. Expr values a, "", b, "" give 3; with no such row the result is 0.
				for (int i = this.RowCount - 1; i >= 0; i--)
				{
					if (this.GetExpr(i) != "")
						return i + 1;
				}
				return 0;		
			}
		}

		public void InsertComputeColumn(int Index,int RowNum)
		{
			// Each new row is then flagged "*", so it counts as a computed column that the Delete
			// key may remove.
			if (Index >= this.RowCount)
			{
				this.Add(RowNum);
			}
			else
			{
				this.InsertAt(Index, RowNum);
			}

			for (int i = 0; i < RowNum; i++)
			{
				SetTableName(Index+i, "*");

			}

		}
	}

	#endregion
}
