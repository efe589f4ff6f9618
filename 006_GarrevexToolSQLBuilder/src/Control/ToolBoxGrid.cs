/*
 * Fills a drop-down column of the grid's first table style with "table.column" names taken from a
 * table's column list.
 */
using System;
using System.Windows.Forms;
using Garrevex.Windows.UI;
using Garrevex.Tool.SQLBuilder;

namespace Garrevex.Tool.SQLBuilder.Control
{
	public class ToolBoxGrid:StringGrid
	{
		public ToolBoxGrid()
		{
		}

		public void AddTableAllColumnName(int ColumnIndex,TSQLTableA NewTable)
		{
			// An exact type match is needed, so subclasses of DataGridDropDownListColumn and other
			// column types leave the grid unchanged.
			if(this.TableStyles[0].GridColumnStyles[ColumnIndex].GetType() == typeof(DataGridDropDownListColumn)) 
			{
				DataGridDropDownListColumn Combo = (DataGridDropDownListColumn)(this.TableStyles[0].GridColumnStyles[ColumnIndex]);
				// Starts at index 1, so ColList's first item is never added. Items are appended
				// without clearing, so repeated calls add duplicates. Table Orders with column Id
				// gives "Orders.Id".
				for(int i=1;i<NewTable.ColList.Items.Count;i++)
				{
					String ItemName = String.Format("{0}.{1}",NewTable.TName,NewTable.ColList.Items[i].ToString());
					Combo.Combo.Items.Add(ItemName);                                     
				}
			}
		}
	}
}
