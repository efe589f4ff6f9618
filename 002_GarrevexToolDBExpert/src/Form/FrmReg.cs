/*
 * Registration dialog. When it opens, it shows the user ID returned by TCryptClass.GetUserIDInfo
 * in a read-only box. Register writes the trimmed licence text to the License value under a key in
 * HKCU and closes with OK; Later closes with Cancel and stores nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// Shown at start-up while no valid licence is stored. It shows this machine's user ID and
	/// stores the licence the user enters under HKCU; FrmMain checks it on the next start.
	/// </summary>
	public class FrmReg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.TextBox txtUserID;
		private System.Windows.Forms.Label lblLicense;
		private System.Windows.Forms.TextBox txtLicense;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Button btnLater;

		public FrmReg()
		{
			InitializeComponent();
			Crypt.TCryptClass myCrypt = new Crypt.TCryptClass();
			this.txtUserID.Text = myCrypt.GetUserIDInfo("USER_ID_KEY_PLACEHOLDER").ToString();
		}

		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblUserID = new System.Windows.Forms.Label();
			this.txtUserID = new System.Windows.Forms.TextBox();
			this.lblLicense = new System.Windows.Forms.Label();
			this.txtLicense = new System.Windows.Forms.TextBox();
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnLater = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(12, 12);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(380, 32);
			this.lblInfo.Text = "This copy is not registered. Send the user ID below to get a licence, then enter the licence here.";
			// 
			// lblUserID
			// 
			this.lblUserID.Location = new System.Drawing.Point(12, 54);
			this.lblUserID.Name = "lblUserID";
			this.lblUserID.Size = new System.Drawing.Size(70, 20);
			this.lblUserID.Text = "User ID:";
			// 
			// txtUserID
			// 
			this.txtUserID.Location = new System.Drawing.Point(88, 52);
			this.txtUserID.Name = "txtUserID";
			this.txtUserID.ReadOnly = true;
			this.txtUserID.Size = new System.Drawing.Size(304, 20);
			// 
			// lblLicense
			// 
			this.lblLicense.Location = new System.Drawing.Point(12, 84);
			this.lblLicense.Name = "lblLicense";
			this.lblLicense.Size = new System.Drawing.Size(70, 20);
			this.lblLicense.Text = "Licence:";
			// 
			// txtLicense
			// 
			this.txtLicense.Location = new System.Drawing.Point(88, 82);
			this.txtLicense.Name = "txtLicense";
			this.txtLicense.Size = new System.Drawing.Size(304, 20);
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(236, 116);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(75, 24);
			this.btnRegister.Text = "Register";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// btnLater
			// 
			this.btnLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnLater.Location = new System.Drawing.Point(317, 116);
			this.btnLater.Name = "btnLater";
			this.btnLater.Size = new System.Drawing.Size(75, 24);
			this.btnLater.Text = "Later";
			// 
			// FrmReg
			// 
			this.AcceptButton = this.btnRegister;
			this.CancelButton = this.btnLater;
			this.ClientSize = new System.Drawing.Size(404, 152);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblUserID);
			this.Controls.Add(this.txtUserID);
			this.Controls.Add(this.lblLicense);
			this.Controls.Add(this.txtLicense);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnLater);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmReg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register Garrevex DB Expert";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stores the licence where FrmMain.IsRegistered reads it; it is checked on the next start.
		/// </summary>
		private void btnRegister_Click(object sender, EventArgs e)
		{
			// CreateSubKey opens the key, or creates it when it is absent, so the first
			// registration needs no existing key; the licence is not checked here.
			RegistryKey myKey = Registry.CurrentUser.CreateSubKey("Software\\Garrevex\\Garrevex DB Expert");
			myKey.SetValue("License", this.txtLicense.Text.Trim());
			myKey.Close();
			this.DialogResult = DialogResult.OK;
		}
	}
}
