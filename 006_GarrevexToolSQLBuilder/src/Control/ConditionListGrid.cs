/*
 * Edits a list of conditions in a grid whose rows hold two expressions, a relation between them, a
 * logical connector and a mask flag. Bind defines the DataTable columns and their matching column
 * styles. It must run before any getter or setter, because those read cells by the fixed column
 * positions declared below. A ColumnChanged handler fills in defaults as the user edits: it
 * suggests a relation for a new second expression and keeps the connector of the row above in
 * step. The remaining methods clear or mask rows whose expressions mention a given table or
 * column.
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
	public class ConditionListGrid : Garrevex.Windows.UI.StringGrid
	{

		/// <summary>
		/// Cell positions follow the order in which Bind adds columns to DT, so changing that order
		/// means changing these constants.
		/// </summary>
		public const int IDIndex = 0;

		public const int Expr1Index = 1;

		public const int RelationIndex = 2;

		public const int Expr2Index = 3;

		public const int LogicalIndex = 4;

		public const int MaskIndex = 5;
		/// <summary>
		/// Supplies each visible column header under the key "&lt;MappingName&gt;.Text".
		/// </summary>
		System.Resources.ResourceManager res;

		public ConditionListGrid() : base()
		{
			res = new System.Resources.ResourceManager(typeof(ConditionListGrid));
		}

		public override void Bind()
		{
			// Row key that auto-numbers from 1; its style has width 0, so it is hidden but still
			// drives the ID sort set at the end of Bind.
			DataColumn dc = new DataColumn("id", typeof(Int16));

			dc.AutoIncrement = true;
			dc.AutoIncrementSeed = 1;
			dc.AutoIncrementStep = 1;
			this.DT.Columns.Add(dc);
			DataGridColumnStyle dgcs = new DataGridTextBoxColumn();

			dgcs.ReadOnly = true;
			dgcs.MappingName = "ID";
			dgcs.HeaderText = "";
			dgcs.Width = 0;
			this.dgts.GridColumnStyles.Add(dgcs);

			dc = new DataColumn("Expr1", typeof(string));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);
			// Registered here so that edits to Expr1 and Expr2 reach DT_ColumnChanged.
			this.DT.ColumnChanged += new DataColumnChangeEventHandler(DT_ColumnChanged);
			TStringList sl = new TStringList();
			// Each drop-down starts with an empty entry so a cell can be left blank, matching the
			// column default.
			sl.Add("");
			dgcs = new DataGridDropDownListColumn(sl);
			dgcs.MappingName = "Expr1";
			dgcs.HeaderText = res.GetString(dgcs.MappingName + ".Text");
			dgcs.Width = 200;
			((DataGridDropDownListColumn)dgcs).Combo.KeyUp += new KeyEventHandler(Combo_KeyUp);
			this.dgts.GridColumnStyles.Add(dgcs);

			dc = new DataColumn("Relation", typeof(string));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);
			sl = new TStringList();
			sl.Add("");
			// Relation choices are the blank followed by the parser's two operator tables, in that
			// order.
			for (int i = 0; i < SQLParser.sRelaCh1.Length; i++) sl.Add(SQLParser.sRelaCh1[i]);
			for (int i = 0; i < SQLParser.sRelaCh2.Length; i++) sl.Add(SQLParser.sRelaCh2[i]);
			dgcs = new DataGridDropDownListColumn(sl);
			dgcs.MappingName = "Relation";
			dgcs.HeaderText = res.GetString(dgcs.MappingName + ".Text");
			dgcs.Width = 80;
			this.dgts.GridColumnStyles.Add(dgcs);

			dc = new DataColumn("Expr2", typeof(string));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);
			sl = new TStringList();
			sl.Add("");
			dgcs = new DataGridDropDownListColumn(sl);
			dgcs.MappingName = "Expr2";
			dgcs.HeaderText = res.GetString(dgcs.MappingName + ".Text");
			dgcs.Width = 200;
			((DataGridDropDownListColumn)dgcs).Combo.KeyUp += new KeyEventHandler(Combo_KeyUp);
			this.dgts.GridColumnStyles.Add(dgcs);


			dc = new DataColumn("Logical", typeof(string));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);
			sl = new TStringList();
			sl.Add("");
			for (int i = 0; i < SQLParser.sLogical.Length; i++) sl.Add(SQLParser.sLogical[i]);
			dgcs = new DataGridDropDownListColumn(sl);
			dgcs.MappingName = "Logical";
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

			// Rows that existed before Bind are replaced by the same number of fresh rows with
			// default cells, e.g. 3 old rows become IDs 1, 2, 3.
			int rc = this.DT.Rows.Count;
			this.DT.Rows.Clear();
			this.RowHeaderWidth = 20;
			for (int i = 0; i < rc; i++)
			{
				DataRow dr = this.DT.NewRow();
				dr[0] = i + 1;
				this.DT.Rows.Add(dr);
			}

			// Stops the grid from offering a trailing blank row for typing new rows.
			this.DT.DefaultView.AllowNew = false;
			this.DT.DefaultView.Sort = "ID";

			this.TableStyles.Clear();
			this.TableStyles.Add(this.dgts);
		}

		public void ClearByTName(string _TName)
		{
			// Matching rows are cleared rather than removed, so the row count and positions stay
			// the same.
			for (int i = 0; i < this.RowCount; i++)
				if (SQLParser.FindTableName(this.GetExpr1(i), _TName) >= 0
					|| SQLParser.FindTableName(this.GetExpr2(i), _TName) >= 0)
					this.Clear(i);
		}

		public void SetExpr1(int Row, string Value)
		{
			this.SetGridValue(Row, Expr1Index, Value);
		}

		public string GetExpr1(int Row)
		{
			return this.GetGridValue(Row, Expr1Index).ToString();
		}

		public void SetExpr2(int Row, string Value)
		{
			this.SetGridValue(Row, Expr2Index, Value);
		}

		public string GetExpr2(int Row)
		{
			return this.GetGridValue(Row, Expr2Index).ToString();
		}

		public void SetLogical(int Row, string Value)
		{
			this.SetGridValue(Row, LogicalIndex, Value);
		}

		/// <summary>
		/// An empty connector reads as "and", so callers never receive a blank logical operator.
		/// </summary>
		public string GetLogical(int Row)
		{
			string v;

			v = this.GetGridValue(Row, LogicalIndex).ToString();
			if (v != "")
				return v;
			return "and";
		}

		public void SetRelation(int Row, string Value)
		{
			this.SetGridValue(Row, RelationIndex, Value);
		}

		public string GetRelation(int Row)
		{
			return this.GetGridValue(Row, RelationIndex).ToString();
		}

		public Boolean GetMask(int Row)
		{
			// Mask defaults to false and its style disallows null, so the cell holds a Boolean for
			// the cast.
			return (Boolean)this.GetGridValue(Row, MaskIndex);
		}

		public void SetMask(int Row, bool Value)
		{
			this.SetGridValue(Row, MaskIndex, Value);
		}

		public void SetMaskByColumns(string TName, TStringList Columns)
		{
			// Only ever sets the mask, never clears it; a row is hit if either expression names
			// any listed column of TName.
			for (int i = 0; i < this.RowCount; i++)
				for (int j = 0; j < Columns.Count; j++)
					if (SQLParser.FindTableColumn(this.GetExpr1(i), TName, Columns[j]) ||
						SQLParser.FindTableColumn(this.GetExpr2(i), TName, Columns[j]))
						this.SetMask(i, true);

		}

		public bool IsValidRow(int Row)
		{
			// A row counts as usable when it has a first expression and is not masked; its
			// relation and second expression may be empty.
			return this.GetExpr1(Row) != "" && !this.GetMask(Row);
		}

		void Combo_KeyUp(object sender, KeyEventArgs e)
		{
			// Ctrl+Q wraps the combo text in single quotes, e.g. abc becomes 'abc'; this handler
			// is wired only to the Expr1 and Expr2 combos.
			if (e.Control && e.KeyCode == Keys.Q)
			{
				((ComboBox)sender).Text = "'" + ((ComboBox)sender).Text + "'";
			}
		}

		int GetRowIndex(DataRow row)
		{
			// Linear search by Equals over DT.Rows; it returns -1 when the row is not in the
			// collection.
			for (int i = 0; i < this.DT.Rows.Count; i++)
				if (this.DT.Rows[i].Equals(row))
					return i;
			return -1;
		}

		void DT_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			int Row = GetRowIndex(e.Row);

			// From the second row on, clearing Expr1 blanks the connector of the row above.
			if (this.DT.Columns.IndexOf(e.Column) == Expr1Index
					&& Row > 0)
			{
				if (this.GetExpr1(Row) == "")
				{
					this.SetLogical(Row - 1, "");
				}
				else
				{
					if (this.GetLogical(Row - 1) == "")
						this.SetLogical(Row, "and");
				}
			}
			// Rows not found in DT are skipped for the Expr2 rules.
			if (Row < 0)	return;
			if (this.DT.Columns.IndexOf(e.Column) == Expr2Index)
			{
				// A relation is suggested only while the row has none, so a relation already
				// chosen is kept.
				if (this.GetRelation(Row) == "")
				{
					string s = this.GetExpr2(Row);
					if(s!="")
					{
						// Quoted text with a % after the opening quote gets "like": e.g. 'ab%' has
						// length 5, its closing quote at 4 = Length-1 and % at 3.
						if (s.Length > 2 && s.StartsWith("'")&&s.IndexOf('\'', 2) == s.Length - 1 && s.IndexOf('%', 1) > 0)
						{
							this.SetRelation(Row, "like");
							return;
						}
						// isNumber stays true only when every character is a tab, newline,
						// carriage return, space or parenthesis; any other character, e.g. in 5 or
						// name, leads to "=".
						bool isNumber = true;
						for (int i = 0; i < s.Length; i++)
							switch (s[i]) {
							case '\t':
							case '\n':
							case '\r':
							case ' ':
							case '(':
							case ')':

								break;
							default:
								isNumber = false;
								break;
							}
						if (!isNumber)
						{
							this.SetRelation(Row, "=");
							return;
						}
					}
				}
				else if (this.GetExpr1(Row) == "" && this.GetExpr2(Row) == "")
				{
					// Once both expressions are emptied, the existing relation is cleared so the
					// row is fully blank.
					this.SetRelation(Row, "");
				}
			}
		}
	}

	#endregion
}
