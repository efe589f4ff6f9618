/*
 * Builds a CREATE TABLE statement from a table name and a grid of column rows, then runs it on the
 * connection. The grid is bound to an in-memory DataTable with Name, DataType and Nullable
 * columns. When Create is clicked, the pending cell edit is committed, GetDDL turns the rows into
 * the statement, and the connection's CEO executes it. Connection must be set before Create is
 * clicked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Garrevex.Data;
using Garrevex.Tool.DBExpert.Form;

namespace Garrevex.Tool.DBExpert.CreateTable
{
	/// <summary>
	/// Create table window: a table name and a grid of columns (name, data type, nullable). Create
	/// runs CREATE TABLE on the connection, the name qualified by Prefix.
	/// </summary>
	public class FrmCreateTable : System.Windows.Forms.UserControl, IMDIChild
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnCreate;
		private System.Windows.Forms.DataGrid dgColumns;
		/// <summary>
		/// Backs the grid; GetDDL reads only this table, so edits reach the statement only through
		/// it.
		/// </summary>
		private DataTable columns;

		private int _ID;
		private string _prefix = "";
		private string _mainTitle = "";
		private DBConnection _connection;

		public FrmCreateTable(int id)
		{
			InitializeComponent();
			this._ID = id;
			columns = new DataTable("Columns");
			columns.Columns.Add("Name", typeof(string));
			columns.Columns.Add("DataType", typeof(string));
			DataColumn nullable = columns.Columns.Add("Nullable", typeof(bool));
			// New rows start nullable, so a column gets NOT NULL only when its box is cleared.
			nullable.DefaultValue = true;
			// One empty row, so the grid opens with a line to type into.
			columns.Rows.Add(columns.NewRow());
			this.dgColumns.DataSource = columns;
			SetFormTitle();
		}

		public int ID
		{
			get { return _ID; }
		}

		/// <summary>
		/// Schema or database qualifier put before the table name ("" for none).
		/// </summary>
		public string Prefix
		{
			get { return _prefix; }
			set { _prefix = value; }
		}

		public DBConnection Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		public string MainTitle
		{
			get { return _mainTitle; }
			set
			{
				_mainTitle = value;
				SetFormTitle();
			}
		}

		public bool Modified
		{
			get { return false; }
		}

		public void ForceClose()
		{
		}

		private void SetFormTitle()
		{
			// For MainTitle "db1" and ID 3 the title reads "Create Table--db1--3".
			this.Text = "Create Table--" + _mainTitle + "--" + _ID.ToString();
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnCreate = new System.Windows.Forms.Button();
			this.dgColumns = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dgColumns)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblName);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(this.btnCreate);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Height = 34;
			this.panel1.Name = "panel1";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(4, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(76, 20);
			this.lblName.Text = "Table name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(84, 6);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			// 
			// btnCreate
			// 
			this.btnCreate.Location = new System.Drawing.Point(292, 4);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(75, 24);
			this.btnCreate.Text = "Create";
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// dgColumns
			// 
			this.dgColumns.DataMember = "";
			this.dgColumns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgColumns.Name = "dgColumns";
			// 
			// FrmCreateTable
			// 
			this.Controls.Add(this.dgColumns);
			this.Controls.Add(this.panel1);
			this.Name = "FrmCreateTable";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.dgColumns)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// CREATE TABLE prefix+name (column type [NOT NULL], ...) from the filled grid rows.
		/// </summary>
		private string GetDDL()
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataRow row in columns.Rows)
			{
				// RowState is tested first because reading a field of a deleted row throws; rows
				// with a blank name are left out of the statement.
				if (row.RowState == DataRowState.Deleted || row["Name"] == DBNull.Value || row["Name"].ToString().Trim() == "")
					continue;
				if (sb.Length > 0)
					sb.Append(",\r\n");
				sb.Append("  " + row["Name"].ToString().Trim() + " " + row["DataType"].ToString().Trim());
				// A DBNull in Nullable counts as nullable, so no NOT NULL is added.
				if (row["Nullable"] != DBNull.Value && !(bool)row["Nullable"])
					sb.Append(" NOT NULL");
			}
			return "CREATE TABLE " + _prefix + this.txtName.Text.Trim() + "\r\n(\r\n" + sb.ToString() + "\r\n)";
		}

		private void btnCreate_Click(object sender, EventArgs e)
		{
			// Commits the cell being edited, so a value still in the editor is in columns before
			// GetDDL reads it.
			this.BindingContext[columns].EndCurrentEdit();
			try
			{
				_connection.CEO.Execute(GetDDL());
				MessageBox.Show("Table " + _prefix + this.txtName.Text.Trim() + " created.", Garrevex.Common.Resource.MessageboxTitle.Title.Information);
			}
			catch (Exception ee)
			{
				Garrevex.Windows.UI.ExceptionDialog.Show(ee.Message, Garrevex.Common.Resource.MessageboxTitle.Title.Error, ee);
			}
		}
	}
}
