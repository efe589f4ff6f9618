/*
 * Modal choice of how a script with several statements runs: the caller shows the form, checks for
 * OK, then reads IsParallel and OnErrorGoOn, which read the radio button and the check box
 * directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// Asks how several statements are run: all at once (parallel) or one after another (serial).
	/// </summary>
	public class FrmSQLDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblQuestion;
		private System.Windows.Forms.RadioButton rdoParallel;
		private System.Windows.Forms.RadioButton rdoSerial;
		private System.Windows.Forms.CheckBox chkOnErrorGoOn;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public FrmSQLDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True when the statements are to be started all at once.
		/// </summary>
		public bool IsParallel
		{
			get { return this.rdoParallel.Checked; }
		}

		/// <summary>
		/// In series: true when the next statement still runs after one has failed.
		/// </summary>
		public bool OnErrorGoOn
		{
			get { return this.chkOnErrorGoOn.Checked; }
		}

		/// <summary>
		/// Series starts checked and the go-on box unchecked; OK and Cancel close the form only
		/// through their DialogResult values, with no click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblQuestion = new System.Windows.Forms.Label();
			this.rdoParallel = new System.Windows.Forms.RadioButton();
			this.rdoSerial = new System.Windows.Forms.RadioButton();
			this.chkOnErrorGoOn = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblQuestion
			// 
			this.lblQuestion.Location = new System.Drawing.Point(12, 12);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Size = new System.Drawing.Size(280, 20);
			this.lblQuestion.Text = "The script holds several statements. Run them:";
			// 
			// rdoParallel
			// 
			this.rdoParallel.Location = new System.Drawing.Point(24, 38);
			this.rdoParallel.Name = "rdoParallel";
			this.rdoParallel.Size = new System.Drawing.Size(260, 20);
			this.rdoParallel.Text = "In parallel (all at once)";
			// 
			// rdoSerial
			// 
			this.rdoSerial.Checked = true;
			this.rdoSerial.Location = new System.Drawing.Point(24, 62);
			this.rdoSerial.Name = "rdoSerial";
			this.rdoSerial.Size = new System.Drawing.Size(260, 20);
			this.rdoSerial.Text = "In series (one after another)";
			// 
			// chkOnErrorGoOn
			// 
			this.chkOnErrorGoOn.Location = new System.Drawing.Point(42, 86);
			this.chkOnErrorGoOn.Name = "chkOnErrorGoOn";
			this.chkOnErrorGoOn.Size = new System.Drawing.Size(242, 20);
			this.chkOnErrorGoOn.Text = "Go on after a statement fails";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(136, 116);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(217, 116);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "Cancel";
			// 
			// FrmSQLDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(304, 152);
			this.Controls.Add(this.lblQuestion);
			this.Controls.Add(this.rdoParallel);
			this.Controls.Add(this.rdoSerial);
			this.Controls.Add(this.chkOnErrorGoOn);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSQLDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Execute";
			this.ResumeLayout(false);
		}
	}
}
