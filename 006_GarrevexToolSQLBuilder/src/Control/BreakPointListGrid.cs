/*
 * Builds the seven-column table behind a break point list. Bind adds each DataColumn to the
 * inherited DT together with a matching text column style in dgts, then rebuilds the existing rows
 * with sequential IDs and hands the style to the grid. Header texts come from resources keyed by
 * column name plus ".Text", and the index constants give each column's position in the order Bind
 * adds them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Garrevex.Windows.UI;

namespace Garrevex.Tool.SQLBuilder.Control
{
	public class BreakPointListGrid : StringGrid
	{
		public BreakPointListGrid():base()
		{
			// Resources are looked up by the runtime type, so a derived grid would read its own
			// resource set for the header texts.
			res = new System.Resources.ResourceManager(this.GetType());
		}

		/// <summary>
		/// 列的顺序
		/// </summary>
		public const int IDIndex = 0;
		public const int OwnerIndex = 1;
		public const int NameIndex = 2;
		public const int LineIndex = 3;
		public const int CodeIndex = 4;
		public const int PointNumberIndex = 5;
		/// <summary>
		/// Position of the seventh column, which Bind names "NamespaceIndex" and hides with zero
		/// width.
		/// </summary>
		public const int NamespaceIndex = 6;

		private System.Resources.ResourceManager res ;

		/// <summary>
		/// Call once after construction, since each call adds the columns again and DataTable
		/// rejects a second column named ID. Columns go into DT and dgts in the same order, so DT
		/// column n and style n describe the same field.
		/// </summary>
		public override void  Bind()
		{
			DataColumn xDC = new DataColumn("ID",typeof(int));
			xDC.AutoIncrement = true ;
			xDC.AutoIncrementSeed = 1 ;
			xDC.AutoIncrementStep = 1 ;
			this.DT.Columns.Add(xDC);

			System.Windows.Forms.DataGridColumnStyle xDGC2 = new DataGridTextBoxColumnExt();
			xDGC2.ReadOnly = false;
			xDGC2.MappingName = "ID";
			xDGC2.HeaderText = res.GetString(xDC.ColumnName + ".Text");
			xDGC2.Width = 20;
			this.dgts.GridColumnStyles.Add(xDGC2);



			xDC = new DataColumn("Owner",typeof(string));
			xDC.DefaultValue = "";
			this.DT.Columns.Add(xDC);

			DataGridTextBoxColumnExt xDGC = new DataGridTextBoxColumnExt();
			xDGC.MappingName = xDC.ColumnName;
			xDGC.HeaderText = res.GetString(xDC.ColumnName + ".Text");
			xDGC.ReadOnly = true;
			xDGC.Width = 100;
			this.dgts.GridColumnStyles.Add(xDGC);

			xDC = new DataColumn("Name",typeof(string));
			xDC.DefaultValue = "";
			this.DT.Columns.Add(xDC);

			xDGC = new DataGridTextBoxColumnExt();
			xDGC.MappingName = xDC.ColumnName;
			xDGC.HeaderText = res.GetString(xDC.ColumnName + ".Text");
			xDGC.ReadOnly = true;
			xDGC.Width = 100;
			this.dgts.GridColumnStyles.Add(xDGC);

			xDC = new DataColumn("Line",typeof(int));
			xDC.DefaultValue = 0 ;
			this.DT.Columns.Add(xDC);

			xDGC = new DataGridTextBoxColumnExt();
			xDGC.MappingName = xDC.ColumnName;
			xDGC.HeaderText = res.GetString(xDC.ColumnName + ".Text");
			xDGC.ReadOnly = true;
			xDGC.Width = 60;
			this.dgts.GridColumnStyles.Add(xDGC);

			xDC = new DataColumn("Code",typeof(string));
			xDC.DefaultValue = "";
			this.DT.Columns.Add(xDC);

			xDGC = new DataGridTextBoxColumnExt();
			xDGC.MappingName = xDC.ColumnName;
			xDGC.HeaderText = res.GetString(xDC.ColumnName + ".Text");
			xDGC.ReadOnly = true;
			xDGC.Width = 200;
			this.dgts.GridColumnStyles.Add(xDGC);

			xDC = new DataColumn("PointNumber",typeof(int));
			xDC.DefaultValue = 0 ;
			this.DT.Columns.Add(xDC);

			xDGC = new DataGridTextBoxColumnExt();
			xDGC.MappingName = xDC.ColumnName;
			xDGC.HeaderText = res.GetString(xDC.ColumnName + ".Text");
			xDGC.ReadOnly = true;
			xDGC.Width = 60;
			this.dgts.GridColumnStyles.Add(xDGC);


			xDC = new DataColumn("NamespaceIndex",typeof(int));
			xDC.DefaultValue = 0 ;
			this.DT.Columns.Add(xDC);

			xDGC = new DataGridTextBoxColumnExt();
			xDGC.MappingName = xDC.ColumnName;
			xDGC.HeaderText = "";
			xDGC.ReadOnly = true;
			// Zero width and an empty header keep this value in the row for code to read while
			// hiding it from the user.
			xDGC.Width = 0;
			this.dgts.GridColumnStyles.Add(xDGC);

			// Existing rows are replaced by blank ones numbered 1 to RowCount, so the count stays
			// but the contents are dropped; three rows become IDs 1, 2, 3 with default values
			// elsewhere.
			int RowCount = this.DT.Rows.Count ;
			this.DT.Rows.Clear();
			this.RowHeaderWidth = 20;
			for(int i=0;i<RowCount;i++)
			{
				DataRow dr = this.DT.NewRow();
				dr[0] = i+1;
				this.DT.Rows.Add(dr);
			}

			this.DT.DefaultView.AllowNew = false;
			this.TableStyles.Clear();
			this.TableStyles.Add(this.dgts);
			
			// Sorting the default view by ID keeps the display order matching the row numbers.
			DT.DefaultView.Sort = "ID";
		}
	}
}
