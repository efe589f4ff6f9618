/*
 * Defines the SQL variable grid. Bind adds an auto-numbered ID column and Name and Value text
 * columns to the inherited DT table, taking the headers from resources keyed by column name plus
 * ".Text". It then recreates as many empty rows as DT held, numbered from 1, and sorts the view by
 * ID. Name is editable in the grid; Value is read-only.
 */
#region Imports

using System;
using System.Windows.Forms;
using System.Data;

using Garrevex.Data.Parser;
using Garrevex.Windows.UI;

#endregion

namespace Garrevex.Tool.SQLBuilder.Control
{
	/// <summary>
	/// SQL变量列表控件
	/// </summary>
	public class VariableListGrid : StringGrid
	{
		/// <summary>
		/// These are the column positions in the order Bind adds the columns.
		/// </summary>
		public const int IDIndex	= 0;
		public const int NameIndex	= 1;
		public const int ValueIndex  = 2;

		private System.Resources.ResourceManager res;

        #region 构造函数
		public VariableListGrid()
			: base()
		{
			// The resources are looked up by the runtime type, so a subclass uses its own
			// resources.
			this.res = new System.Resources.ResourceManager(this.GetType());
		}
        #endregion

		/// <summary>
		/// 将数据绑定到界面
		/// </summary>
		public override void Bind()
		{
			#region 设置每一列

			{
				DataColumn dc = new DataColumn("ID", typeof(System.Int32));
				// Auto-increment starting at 1 numbers any row added without an explicit ID.
				dc.AutoIncrement = true;
				dc.AutoIncrementSeed = 1;
				dc.AutoIncrementStep = 1;
				DT.Columns.Add(dc);
				DataGridColumnStyle dgtc = new DataGridTextBoxColumnExt();
				dgtc.ReadOnly = false; dgtc.MappingName = "ID";
				dgtc.HeaderText = res.GetString(dc.ColumnName+".Text");
				dgtc.Width = 20;
				this.dgts.GridColumnStyles.Add(dgtc);
			}

			{
				DataColumn dc = new DataColumn("Name", typeof(System.String));
				dc.DefaultValue = "";
				DT.Columns.Add(dc);
				DataGridColumnStyle dgtc = new DataGridTextBoxColumnExt();
				dgtc.MappingName = "Name";
				dgtc.HeaderText = res.GetString(dc.ColumnName+".Text");
				dgtc.ReadOnly = false;
				dgtc.Width = 100;
				this.dgts.GridColumnStyles.Add(dgtc);
			}

			{
				DataColumn dc = new DataColumn("Value", typeof(System.String));
				dc.DefaultValue = "";
				DT.Columns.Add(dc);
				DataGridColumnStyle dgtc = new DataGridTextBoxColumnExt();
				dgtc.MappingName = "Value";
				dgtc.HeaderText = res.GetString(dc.ColumnName+".Text");
				dgtc.ReadOnly = true;
				dgtc.Width = 300;
				this.dgts.GridColumnStyles.Add(dgtc);
			}

			#endregion

			int tmpRowCount = DT.Rows.Count;

			DT.Rows.Clear();

			this.RowHeaderWidth = 20;

			for(int i=0; i<tmpRowCount; i++)
			{
				DataRow dr = DT.NewRow();
				// Rebuilt rows get the explicit IDs 1 to n, which keeps the numbering in step with
				// their position.
				dr[0] = i+1;
				DT.Rows.Add(dr);
			}
			this.DT.DefaultView.AllowNew = false;

			this.TableStyles.Clear();
			this.TableStyles.Add(this.dgts);
			
			DT.DefaultView.Sort = "ID";
		}
	}
}
