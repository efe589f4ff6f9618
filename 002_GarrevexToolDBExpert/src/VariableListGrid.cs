/*
 * Shows rows in three columns on top of StringGrid: an integer ID, an editable Name and a
 * read-only Value. Bind adds the columns to DT and matching styles to dgts. It then recreates the
 * same number of rows with fresh IDs, blocks new rows in the view and sorts by ID. Leaving a Name
 * cell commits all table edits.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Garrevex.Windows.UI;

namespace Garrevex.Tool.DBExpert.Form
{
	public class VariableListGrid : StringGrid
	{
        /// <summary>
        /// These are column positions in DT and match the order in which Bind adds the columns.
        /// </summary>
        public const int IDIndex=0;
        public const  int NameIndex=1;
        public const int ValueIndex = 2;
        private const string IDColumnName = "ID";
        //Resources资源托管
        private global::System.Resources.ResourceManager res;
      
		public VariableListGrid():base()
		{
            // Resources are looked up by the runtime type, so header text comes from entries such
            // as "ID.Text".
            res = new global::System.Resources.ResourceManager(this.GetType());
           
		}

        #region 重载的方法

        public override void Bind()
        {
            // DT must not already hold these columns, because adding a duplicate column name
            // throws DuplicateNameException.
            DataColumn IdColumn = new DataColumn(IDColumnName, typeof(int));
            IdColumn.AutoIncrement = true;
            IdColumn.AutoIncrementSeed = 1;
            IdColumn.AutoIncrementStep = 1;
            DT.Columns.Add(IdColumn);
            DataGridColumnStyle IDDataGridColumn = new DataGridTextBoxColumnExt();
            IDDataGridColumn.ReadOnly = false;
            IDDataGridColumn.MappingName = IDColumnName;
            IDDataGridColumn.HeaderText = res.GetString(IdColumn.ColumnName + ".Text");
            IDDataGridColumn.Width = 20;
            this.dgts.GridColumnStyles.Add(IDDataGridColumn);

            DataColumn NameColumn = new DataColumn("Name", typeof(string));
            NameColumn.DefaultValue = "";
            DT.Columns.Add(NameColumn);
            DataGridColumnStyle NameDataGridColumn = new DataGridTextBoxColumnExt();
            NameDataGridColumn.MappingName = NameColumn.ColumnName;
            NameDataGridColumn.HeaderText = res.GetString(NameColumn.ColumnName + ".Text");
            NameDataGridColumn.ReadOnly = false;
            NameDataGridColumn.Width = 100;
            ((DataGridTextBoxColumnExt)NameDataGridColumn).TextBox.Leave += new EventHandler(TextBox_Leave);
            this.dgts.GridColumnStyles.Add(NameDataGridColumn);

            DataColumn ValueColumn = new DataColumn("Value", typeof(string));
            ValueColumn.DefaultValue = "";
            DT.Columns.Add(ValueColumn);
            DataGridColumnStyle ValueDataGridColumn = new DataGridTextBoxColumnExt();
            ValueDataGridColumn.MappingName = ValueColumn.ColumnName;
            ValueDataGridColumn.HeaderText = res.GetString(ValueColumn.ColumnName + ".Text");
            ValueDataGridColumn.ReadOnly = true;
            ValueDataGridColumn.Width = 300;
            this.dgts.GridColumnStyles.Add(ValueDataGridColumn);

            // Existing rows are counted, cleared and rebuilt blank: with 3 rows before, the table
            // ends with IDs 1, 2 and 3 and empty Name and Value.
            int bRows = DT.Rows.Count;
            DT.Rows.Clear();
            this.RowHeaderWidth = 20 ;
            for (int i = 0; i < bRows; i++)
            {
                DataRow newRow = DT.NewRow();
                newRow[0] = i + 1;
                DT.Rows.Add(newRow);
            }
            // AllowNew false removes the append row, so rows come only from code.
            DT.DefaultView.AllowNew = false;
            TableStyles.Clear();
            TableStyles.Add(this.dgts);
            DT.DefaultView.Sort = "ID";
        }

        #endregion

        #region 自定义方法


        private void TextBox_Leave(object sender, EventArgs e)
        {
            // AcceptChanges marks every row Unchanged, so earlier edits no longer show as modified
            // and cannot be rejected.
            DT.AcceptChanges();
        }

        #endregion
	}
}
