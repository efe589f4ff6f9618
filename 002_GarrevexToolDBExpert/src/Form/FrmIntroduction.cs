/*
 * Static welcome page: a bold title above a text label that explains the connection tree, its
 * right-click commands and the Window menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// The welcome page shown in the "Help" tab at start-up.
	/// </summary>
	public class FrmIntroduction : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblText;

		public FrmIntroduction()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font(this.Font.FontFamily, 16F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Height = 48;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new System.Windows.Forms.Padding(12, 12, 0, 0);
			this.lblTitle.Text = "Welcome to Garrevex DB Expert";
			// 
			// lblText
			// 
			this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblText.Name = "lblText";
			this.lblText.Padding = new System.Windows.Forms.Padding(12, 8, 12, 0);
			this.lblText.Text = "The tree on the left lists your connections.\r\n\r\n"
				+ "- Right-click \"Connections\" to add a new connection.\r\n"
				+ "- Expand a connection to connect and browse its databases, tables, views, procedures and functions.\r\n"
				+ "- Right-click any node for its commands: SQL editor, SQL builder, DDL, documents and more.\r\n"
				+ "- The Window menu moves and splits the open tabs.";
			// 
			// FrmIntroduction
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblTitle);
			this.Name = "FrmIntroduction";
			this.Size = new System.Drawing.Size(600, 400);
			this.ResumeLayout(false);
		}
	}
}
