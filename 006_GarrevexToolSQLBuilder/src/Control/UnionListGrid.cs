/*
 * Defines the union list grid. Bind adds six columns to the inherited DT table and dgts style, one
 * for each index constant, then rebuilds as many rows as DT held before, numbering them. The typed
 * getters and setters read and write single cells through the inherited GetGridValue and
 * SetGridValue, using those constants. The row indexer combines them to move a whole Union object
 * into or out of one row. All accessors depend on the column order that Bind sets up.
 */
#region Imports

using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

using Garrevex.Common;
using Garrevex.Data.Parser;

using Garrevex.Data;
using Garrevex.Windows.UI;

#endregion

namespace Garrevex.Tool.SQLBuilder.Control
{
	/// <summary>
	/// 数据网格控件
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(StringGrid))] //为控件指定工具箱中的图标
	[System.ComponentModel.ToolboxItem(true)] //使控件显示于工具箱中
	public class UnionListGrid : StringGrid
	{
        #region 构造函数

		public UnionListGrid()
			: base()
		{
			// The resources are looked up by the UnionListGrid type, so the Union.Text and
			// KeyWord.Text strings come from this class's resources even when a subclass is used.
			this.res = new System.Resources.ResourceManager(typeof(UnionListGrid));
		}
        #endregion

		/// <summary>
		/// Each constant is a column's position in the order Bind adds the columns. If the column
		/// blocks in Bind are reordered, these values must change with them or the accessors will
		/// read the wrong cells.
		/// </summary>
		public const int IDIndex		 = 0;
		public const int LeftIndex		 = 1;
		public const int UnionIndex      = 2;
		public const int RightIndex		 = 3;
        public const int KeywordIndex    = 4;
		public const int SQLIndex        = 5;

		private System.Resources.ResourceManager res;

        /// <summary>
        /// 将数据绑定到界面
        /// </summary>
		public override void Bind()
		{
			#region 设置每一列

                DataColumn dc;
                DataGridColumnStyle dgtc;
                {
                    dc = new DataColumn("ID", typeof(System.Int32));
                    dc.DefaultValue = 1;
                    DT.Columns.Add(dc);
                    dgtc = new DataGridTextBoxColumnExt();
                    dgtc.ReadOnly = false; dgtc.MappingName = "ID";
                    dgtc.HeaderText = "";
                    // With a width of 0 the ID column is not shown, but it still holds the key the
                    // view sorts on.
                    dgtc.Width = 0;
                    this.dgts.GridColumnStyles.Add(dgtc);
                }

                {
                    dc = new DataColumn("LeftBracket", typeof(System.String));
                    dc.DefaultValue = "";
                    DT.Columns.Add(dc);
                    dgtc = new DataGridTextBoxColumnExt();
                    dgtc.MappingName = "LeftBracket";
                    dgtc.HeaderText = "(";
                    dgtc.Width = 30;
                    this.dgts.GridColumnStyles.Add(dgtc);
                }

				{
                    dc = new DataColumn("Union", typeof(System.String));
                    // New rows start with the plain resource label. Bind and the indexer setter
                    // replace it with a label that has a number appended.
                    dc.DefaultValue = res.GetString("Union.Text");
                    DT.Columns.Add(dc);
                    dgtc = new DataGridTextBoxColumnExt();
					dgtc.MappingName = "Union";
					dgtc.HeaderText = res.GetString(dgtc.MappingName + ".Text");
                    // The label is generated by code, so it is read-only in the grid.
                    dgtc.ReadOnly = true;
					dgtc.Width = 70;
                    dgtc.ReadOnly = true;
					this.dgts.GridColumnStyles.Add(dgtc);
				}

				{
                    dc = new DataColumn("RightBracket", typeof(System.String));
                    dc.DefaultValue = "";
                    DT.Columns.Add(dc);
                    dgtc = new DataGridTextBoxColumnExt();
					dgtc.MappingName = "RightBracket";
					dgtc.HeaderText = ")";
					dgtc.Width = 30;
					this.dgts.GridColumnStyles.Add(dgtc);
				}

				{
                    dc = new DataColumn("KeyWord", typeof(System.String));
                    dc.DefaultValue = "";
                    DT.Columns.Add(dc);
					TStringList l = new TStringList();
					// The keyword drop-down offers the entries of SQLParser.sUnion as its choices.
					l.AddRange(SQLParser.sUnion);
					
					dgtc = new DataGridDropDownListColumn(l);
					dgtc.MappingName = "KeyWord";
					dgtc.HeaderText = res.GetString(dgtc.MappingName + ".Text");
					dgtc.Width = 60;
					this.dgts.GridColumnStyles.Add(dgtc);
				}

				{
                    dc = new DataColumn("SQL", typeof(System.String));
                    dc.DefaultValue = "";
                    DT.Columns.Add(dc);
					dgtc = new DataGridTextBoxColumnExt();
					dgtc.MappingName = "SQL";
					dgtc.HeaderText = "";
					// The SQL column is hidden and read-only, so the query text changes only
					// through SetSQL or the indexer setter.
					dgtc.Width = 0;
					dgtc.ReadOnly = true;
					this.dgts.GridColumnStyles.Add(dgtc);
				}

			#endregion

			// The count is taken before Clear so that Bind keeps the same number of rows but
			// resets their contents. For example, 3 old rows become 3 new rows with IDs 1, 2, 3
			// and labels ending in 0, 1, 2. The bracket, keyword and SQL cells take the column
			// defaults of "".
			int tmpRowCount = DT.Rows.Count;

			DT.Rows.Clear();

			this.RowHeaderWidth = 20;

			for(int i=0; i<tmpRowCount; i++)
			{
				DataRow dr = DT.NewRow();
				dr[0] = i+1;
				dr[UnionListGrid.UnionIndex] = res.GetString("Union.Text") + i.ToString();
				DT.Rows.Add(dr);
			}
			// With AllowNew turned off, the grid offers no blank row for the user to fill in, so
			// rows are added only by code.
			this.DT.DefaultView.AllowNew = false;

			this.TableStyles.Clear();
			this.TableStyles.Add(this.dgts);
			
			// Sorting the view by ID keeps the displayed order the same as the numbering given
			// above.
			DT.DefaultView.Sort = "ID";
		}


		public void SetID(int Row, int ID)
		{
			this.SetGridValue(Row, UnionListGrid.IDIndex, ID);
		}

		public void SetLeftBracket(int Row, string value)
		{
			this.SetGridValue(Row, UnionListGrid.LeftIndex, value);
		}
		public string GetLeftBracket(int Row)
		{
			return (string)this.GetGridValue(Row, UnionListGrid.LeftIndex);
		}

		public void SetRightBracket(int Row, string value)
		{
			this.SetGridValue(Row, UnionListGrid.RightIndex, value);
		}
		public string GetRightBracket(int Row)
		{
			return (string)this.GetGridValue(Row, UnionListGrid.RightIndex);
		}

		public void SetUnionKeyWord(int Row, string value)
		{
			this.SetGridValue(Row, UnionListGrid.KeywordIndex, value);
		}
		public string GetUnionKeyWord(int Row)
		{
			return (string)this.GetGridValue(Row, UnionListGrid.KeywordIndex);
		}

		public void SetSQL(int Row, string value)
		{
			this.SetGridValue(Row, UnionListGrid.SQLIndex, value);
		}
		public string GetSQL(int Row)
		{
			return (string)this.GetGridValue(Row, UnionListGrid.SQLIndex);
		}


			/// <summary>
			/// This hides the base indexer. The getter copies the bracket, SQL and keyword cells
			/// into a new Union and skips the ID and the label.
			/// </summary>
			public new Union this[int Row]
			{
				get
				{
					Union u = new Union();

					u.LeftBracket = this.GetLeftBracket(Row);
					u.SQL		  = this.GetSQL(Row);
					u.RightBracket= this.GetRightBracket(Row);
                    u.UnionKeyWord= this.GetUnionKeyWord(Row);

					return u;
				}
				set
				{
					this.SetLeftBracket(Row, value.LeftBracket);
					this.SetRightBracket(Row, value.RightBracket);
					// The label is rebuilt from the row index, not taken from the value. Row 2
					// gets the resource text followed by "2", the same label Bind gives the third
					// row.
					this.SetGridValue(Row, UnionListGrid.UnionIndex, res.GetString("Union.Text")+Row);
					this.SetUnionKeyWord(Row, value.UnionKeyWord);
					this.SetSQL(Row, value.SQL);
				}
			}
	}
}
