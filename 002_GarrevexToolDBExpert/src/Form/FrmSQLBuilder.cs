using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.Tool.SQLBuilder;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// The visual SQL builder in a tab: a host for TSQLDialog, which shows its form embedded in
	/// this control. In view mode (tsqlDialog1.IsCreateView) the view named ViewName is created
	/// or replaced from the built SELECT when the tab is closed.
	/// </summary>
	public class FrmSQLBuilder : System.Windows.Forms.UserControl, IMDIChild
	{
		public TSQLDialog tsqlDialog1;
		private int _ID;
		private string _viewName = "";
		private bool forceFlag = false;

		public FrmSQLBuilder(int id)
		{
			this._ID = id;
			this.tsqlDialog1 = new TSQLDialog();
			this.tsqlDialog1.DialogTextChanged += new DialogTextChangeHandler(tsqlDialog1_DialogTextChanged);
			this.Name = "FrmSQLBuilder";
			this.Size = new System.Drawing.Size(600, 400);
			this.Text = "SQL Builder--" + id.ToString();
			this.Load += new EventHandler(FrmSQLBuilder_Load);
		}

		public int ID
		{
			get { return _ID; }
		}

		public DBConnection Connection
		{
			get { return tsqlDialog1.Connection; }
			set { tsqlDialog1.Connection = value; }
		}

		/// <summary>
		/// The view being rebuilt; empty for a new view, whose name is asked for on close.
		/// </summary>
		public string ViewName
		{
			get { return _viewName; }
			set { _viewName = value; }
		}

		public bool Modified
		{
			get { return tsqlDialog1.IsNotSaved; }
		}

		public void ForceClose()
		{
			this.forceFlag = true;
		}

		private void FrmSQLBuilder_Load(object sender, EventArgs e)
		{
			tsqlDialog1.ParentControlOfMainForm = this;
			tsqlDialog1.Show();
		}

		private void tsqlDialog1_DialogTextChanged(string newtext)
		{
			if (newtext != null && newtext != "")
				this.Text = newtext;
		}

		/// <summary>
		/// Registered in FrmMain.Closings for the tab. In view mode the view is saved first (Cancel
		/// keeps the tab open, a failed save too); otherwise a modified query asks before closing.
		/// </summary>
		public void FrmSQLBuilder_Closing(object sender, CancelEventArgs e)
		{
			if (forceFlag)
				return;
			if (tsqlDialog1.IsCreateView)
			{
				string sql = tsqlDialog1.SQL;
				if (sql == null || sql.Trim() == "")
					return;
				string name = _viewName;
				DialogResult dr;
				if (name == "")
				{
					Garrevex.Windows.UI.InputDialog dlg = new Garrevex.Windows.UI.InputDialog();
					if (!dlg.Prompt(MessageboxTitle.Title.Question, "Save the view as:", ref name) || name.Trim() == "")
						return;
					dr = DialogResult.Yes;
				}
				else
				{
					dr = MessageBox.Show("Save the view " + name + "?", MessageboxTitle.Title.Question, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}
				if (dr == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				if (dr == DialogResult.Yes)
				{
					try
					{
						// SQL Server and Sybase change a view with ALTER VIEW; the others replace it.
						TDSN_TYPE dsnType = Connection.GetOleCSNInfo().DSNType;
						string verb = _viewName == "" ? "CREATE VIEW " : (dsnType == TDSN_TYPE.DSN_MSSQL || dsnType == TDSN_TYPE.DSN_SYBASE ? "ALTER VIEW " : "CREATE OR REPLACE VIEW ");
						Connection.CEO.Execute(verb + name.Trim() + " AS " + sql);
					}
					catch (Exception ee)
					{
						Garrevex.Windows.UI.ExceptionDialog.Show(ee.Message, MessageboxTitle.Title.Error, ee);
						e.Cancel = true;
					}
				}
				return;
			}
			if (Modified)
			{
				if (MessageBox.Show("The query has not been saved. Close it anyway?", MessageboxTitle.Title.Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					e.Cancel = true;
			}
		}
	}
}
