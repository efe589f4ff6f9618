/*
 * Small modal box that reads the name and version of the assembly holding this class when it is
 * built and shows them on one label.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Garrevex.Tool.SQLBuilder.Form
{
	/// <summary>
	/// Shows the builder's assembly name and version.
	/// </summary>
	internal class FrmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Button btnOK;

		public FrmAbout()
		{
			InitializeComponent();
			AssemblyName name = typeof(FrmAbout).Assembly.GetName();
			lblName.Text = name.Name + " " + name.Version.ToString();
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblName.Location = new Point(12, 20);
			this.lblName.Size = new Size(300, 40);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(237, 70);
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.Text = "OK";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new Size(324, 107);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblName, this.btnOK });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
