using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// A grid column edited through a drop-down list: the items are given to the constructor, and
	/// the combo box is laid over the cell being edited. A value may also be typed in.
	/// </summary>
	public class DataGridDropDownListColumn : DataGridTextBoxColumn
	{
		private DataGridComboBox _combo;
		private bool _editing = false;
		private CurrencyManager _source;
		private int _rowNum;

		public DataGridDropDownListColumn(ICollection items)
		{
			_combo = new DataGridComboBox();
			_combo.DropDownStyle = ComboBoxStyle.DropDown;
			_combo.Visible = false;
			foreach (object item in items)
				_combo.Items.Add(item);
			_combo.TextChanged += new EventHandler(Combo_TextChanged);
		}

		/// <summary>
		/// The combo box that edits the cells of this column.
		/// </summary>
		public DataGridComboBox Combo
		{
			get { return _combo; }
		}

		private void Combo_TextChanged(object sender, EventArgs e)
		{
			if (_editing)
				this.ColumnStartedEditing(_combo);
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			base.Edit(source, rowNum, bounds, readOnly, displayText, cellIsVisible);
			if (readOnly || this.ReadOnly || !cellIsVisible)
				return;
			// The combo box takes the place of the text box the base class has just shown.
			this.TextBox.Visible = false;
			DataGrid grid = this.DataGridTableStyle.DataGrid;
			if (_combo.Parent != grid)
				grid.Controls.Add(_combo);
			_editing = false;
			_source = source;
			_rowNum = rowNum;
			object value = GetColumnValueAtRow(source, rowNum);
			_combo.Text = !string.IsNullOrEmpty(displayText) ? displayText : (value == null || value is DBNull ? "" : value.ToString());
			_combo.Bounds = bounds;
			_combo.Visible = true;
			_combo.BringToFront();
			_combo.Focus();
			_editing = true;
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			CommitCombo(dataSource, rowNum);
			return base.Commit(dataSource, rowNum);
		}

		/// <summary>
		/// Leaving the cell keeps the chosen value, also where the grid leaves it without a commit.
		/// </summary>
		protected override void ConcedeFocus()
		{
			CommitCombo(_source, _rowNum);
			_combo.Visible = false;
			base.ConcedeFocus();
		}

		private void CommitCombo(CurrencyManager dataSource, int rowNum)
		{
			if (!_editing)
				return;
			_editing = false;
			_combo.Visible = false;
			object value = GetColumnValueAtRow(dataSource, rowNum);
			string oldText = value == null || value is DBNull ? "" : value.ToString();
			if (_combo.Text != oldText)
				SetColumnValueAtRow(dataSource, rowNum, _combo.Text);
			Invalidate();
		}

		protected override void Abort(int rowNum)
		{
			_editing = false;
			_combo.Visible = false;
			base.Abort(rowNum);
		}
	}
}
