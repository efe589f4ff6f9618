/*
 * Modal, read-only view of a DDL script: SQL sets the text in a monospaced, unwrapped box and
 * DSN_TYPE sets the title; Close returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Common;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// Shows the generated DDL script read-only before it is saved.
	/// </summary>
	public class FrmPreviewDDL : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtSQL;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnClose;
		private TDSN_TYPE _DSN_TYPE;

		public FrmPreviewDDL()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The kind of database the script was generated for; it is shown in the title.
		/// </summary>
		public TDSN_TYPE DSN_TYPE
		{
			get { return _DSN_TYPE; }
			set
			{
				_DSN_TYPE = value;
				// The title takes the enum member's name minus its first four characters; a name
				// shorter than that throws.
				this.Text = "Preview DDL--" + value.ToString().Substring(4);
			}
		}

		public string SQL
		{
			get { return this.txtSQL.Text; }
			set { this.txtSQL.Text = value; }
		}

		private void InitializeComponent()
		{
			this.txtSQL = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtSQL
			// 
			this.txtSQL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSQL.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
			this.txtSQL.Multiline = true;
			this.txtSQL.Name = "txtSQL";
			this.txtSQL.ReadOnly = true;
			this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSQL.WordWrap = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Height = 36;
			this.panel1.Name = "panel1";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(505, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 24);
			this.btnClose.Text = "Close";
			// 
			// FrmPreviewDDL
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(592, 420);
			this.Controls.Add(this.txtSQL);
			this.Controls.Add(this.panel1);
			this.Name = "FrmPreviewDDL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Preview DDL";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
