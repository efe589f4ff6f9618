/*
 * Modal prompt for login credentials: GetLoginParam parses a connection string, shows the form
 * with the stored user and password filled in, and on OK rebuilds the string with the typed
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Data;
using Garrevex.DbAccess;

namespace Garrevex.Tool.SQLBuilder.Form
{
	/// <summary>
	/// Asks for the user name and password of a connection whose login is not stored.
	/// </summary>
	public class FormDbLogin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public FormDbLogin()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the login dialog filled from oleCSN. On OK the user name and password are written
		/// back into oleCSN and true is returned; on Cancel oleCSN is left as it was.
		/// </summary>
		public static bool GetLoginParam(DbCatalog dbType, ref string oleCSN)
		{
			OleCSNInfo info = new OleCSNInfo(oleCSN);
			// The using block disposes the form on every path, including the early return on
			// Cancel.
			using (FormDbLogin frm = new FormDbLogin())
			{
				// The title names the database asked for, as the form's text, " - " and the name
				// of dbType.
				frm.Text = frm.Text + " - " + dbType.ToString();
				frm.txtUser.Text = info.UserID;
				frm.txtPassword.Text = info.Password;
				if (frm.ShowDialog() != DialogResult.OK)
					return false;
				info.UserID = frm.txtUser.Text;
				info.Password = frm.txtPassword.Text;
				// The ref parameter is overwritten only here, after OK; an empty user name is
				// accepted as typed.
				oleCSN = info.ConnecttionString;
				return true;
			}
		}

		private void InitializeComponent()
		{
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblUser.Location = new Point(12, 15);
			this.lblUser.Size = new Size(80, 20);
			this.lblUser.Text = "User ID";
			this.txtUser.Location = new Point(100, 12);
			this.txtUser.Size = new Size(180, 20);
			this.lblPassword.Location = new Point(12, 45);
			this.lblPassword.Size = new Size(80, 20);
			this.lblPassword.Text = "Password";
			this.txtPassword.Location = new Point(100, 42);
			this.txtPassword.Size = new Size(180, 20);
			this.txtPassword.PasswordChar = '*';
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(124, 78);
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(205, 78);
			this.btnCancel.Size = new Size(75, 25);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(294, 115);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblUser, this.txtUser, this.lblPassword, this.txtPassword, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Login";
			this.ResumeLayout(false);
		}
	}
}
