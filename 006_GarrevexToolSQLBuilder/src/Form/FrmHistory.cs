/*
 * Modal picker over earlier statements: setting Historys fills the list and selects its last
 * entry, and each selection copies its text into a read-only box that CurrentSQL returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Common;

namespace Garrevex.Tool.SQLBuilder.Form
{
	/// <summary>
	/// Lists the statements parsed so far; the one chosen on OK is CurrentSQL.
	/// </summary>
	internal class FrmHistory : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstHistory;
		private System.Windows.Forms.TextBox txtSQL;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		public TDSN_TYPE DSN_TYPE;

		public FrmHistory()
		{
			InitializeComponent();
		}

		public TStringList Historys
		{
			set
			{
				lstHistory.Items.Clear();
				foreach (string sql in value)
					lstHistory.Items.Add(sql);
				// Selecting the last item raises SelectedIndexChanged, so its statement is shown
				// at once; with an empty history CurrentSQL stays empty.
				if (lstHistory.Items.Count > 0)
					lstHistory.SelectedIndex = lstHistory.Items.Count - 1;
			}
		}

		public string CurrentSQL
		{
			get { return txtSQL.Text; }
		}

		private void lstHistory_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstHistory.SelectedIndex >= 0)
				txtSQL.Text = lstHistory.SelectedItem.ToString();
		}

		private void InitializeComponent()
		{
			this.lstHistory = new System.Windows.Forms.ListBox();
			this.txtSQL = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lstHistory.Location = new Point(12, 12);
			this.lstHistory.Size = new Size(420, 100);
			this.lstHistory.HorizontalScrollbar = true;
			this.lstHistory.SelectedIndexChanged += new EventHandler(this.lstHistory_SelectedIndexChanged);
			this.txtSQL.Location = new Point(12, 118);
			this.txtSQL.Multiline = true;
			this.txtSQL.ReadOnly = true;
			this.txtSQL.ScrollBars = ScrollBars.Both;
			this.txtSQL.Size = new Size(420, 120);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(276, 246);
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(357, 246);
			this.btnCancel.Size = new Size(75, 25);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(444, 283);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lstHistory, this.txtSQL, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "History";
			this.ResumeLayout(false);
		}
	}
}
