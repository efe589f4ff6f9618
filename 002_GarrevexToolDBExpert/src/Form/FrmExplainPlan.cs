/*
 * Explains the typed statement into PLAN_TABLE under the fixed statement ID DBEXPERT, reads the
 * plan back as a tree and binds it to the read-only grid. Each click first clears earlier rows
 * with that ID, then runs EXPLAIN PLAN, then queries the rows with CONNECT BY. If any step throws,
 * the error is shown in an exception dialog and the previous plan stays in the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Common;
using Garrevex.Data;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// Explain plan window (Oracle): the statement typed in the upper box is explained into
	/// PLAN_TABLE and the plan is shown as an indented tree in the grid below.
	/// </summary>
	public class FrmExplainPlan : System.Windows.Forms.UserControl, IMDIChild
	{
		private System.Windows.Forms.TextBox txtSQL;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnExplain;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.DataGrid dgPlan;

		private int _ID;
		private DBConnection _connection;
		private TDSN_TYPE _DSN_TYPE;
		private string _mainTitle = "";

		public FrmExplainPlan(int id)
		{
			InitializeComponent();
			// An empty table, so the grid has a source before the first explain.
			this.dgPlan.DataSource = new DataTable();
			this._ID = id;
			SetFormTitle();
		}

		public int ID
		{
			get { return _ID; }
		}

		public DBConnection Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		public TDSN_TYPE DSN_TYPE
		{
			get { return _DSN_TYPE; }
			set { _DSN_TYPE = value; }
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
			this.Text = "Explain Plan--" + _mainTitle + "--" + _ID.ToString();
		}

		private void InitializeComponent()
		{
			this.txtSQL = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnExplain = new System.Windows.Forms.Button();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.dgPlan = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dgPlan)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnExplain);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Height = 32;
			this.panel1.Name = "panel1";
			// 
			// btnExplain
			// 
			this.btnExplain.Location = new System.Drawing.Point(4, 4);
			this.btnExplain.Name = "btnExplain";
			this.btnExplain.Size = new System.Drawing.Size(90, 24);
			this.btnExplain.Text = "Explain";
			this.btnExplain.Click += new System.EventHandler(this.btnExplain_Click);
			// 
			// txtSQL
			// 
			this.txtSQL.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSQL.Height = 140;
			this.txtSQL.Multiline = true;
			this.txtSQL.Name = "txtSQL";
			this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Height = 4;
			this.splitter1.Name = "splitter1";
			// 
			// dgPlan
			// 
			this.dgPlan.DataMember = "";
			this.dgPlan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgPlan.Name = "dgPlan";
			this.dgPlan.ReadOnly = true;
			// 
			// FrmExplainPlan
			// 
			this.Controls.Add(this.dgPlan);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.txtSQL);
			this.Controls.Add(this.panel1);
			this.Name = "FrmExplainPlan";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.dgPlan)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void btnExplain_Click(object sender, EventArgs e)
		{
			// Trailing semicolons are dropped because the statement is appended after FOR, so
			// "select 1 from dual;" becomes "select 1 from dual".
			string sql = this.txtSQL.Text.Trim().TrimEnd(';');
			// With no statement or no connection the click does nothing.
			if (sql == "" || _connection == null)
				return;
			try
			{
				// Clears earlier plans with this ID, so the query returns only this run's rows.
				_connection.CEO.Execute("DELETE FROM PLAN_TABLE WHERE STATEMENT_ID = 'DBEXPERT'");
				_connection.CEO.Execute("EXPLAIN PLAN SET STATEMENT_ID = 'DBEXPERT' FOR " + sql);
				// Walks down from the root step (ID 0) by PARENT_ID; LPAD indents two spaces per
				// level below the root, so a level-3 step gets four.
				DataTable plan = _connection.CEO.GetDataTable(
					"SELECT LPAD(' ', 2 * (LEVEL - 1)) || OPERATION || ' ' || OPTIONS AS OPERATION, OBJECT_NAME, COST, CARDINALITY, BYTES"
					+ " FROM PLAN_TABLE WHERE STATEMENT_ID = 'DBEXPERT'"
					+ " START WITH ID = 0 CONNECT BY PRIOR ID = PARENT_ID AND STATEMENT_ID = 'DBEXPERT' ORDER BY ID");
				this.dgPlan.DataSource = plan;
			}
			catch (Exception ee)
			{
				Garrevex.Windows.UI.ExceptionDialog.Show(ee.Message, Garrevex.Common.Resource.MessageboxTitle.Title.Error, ee);
			}
		}
	}
}
