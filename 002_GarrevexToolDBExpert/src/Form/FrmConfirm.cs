/*
 * Modal confirmation dialog that shows the caller's message in a read-only multiline box and takes
 * its title from the STR_CONFIRM resource string. The No button is a designer DialogResult.Cancel
 * button, so callers get Yes or Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Garrevex.Common.Resource;
namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// FrmConfirm 的摘要说明。
	/// </summary>
	public partial class FrmConfirm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdNo;
		private System.Windows.Forms.Button cmdYes;
		private System.Windows.Forms.TextBox txtMessage;
		private MyResourceManager res;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmConfirm(string message)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			res = new MyResourceManager(this.GetType(),true);
			this.Text = res.GetString("STR_CONFIRM");
			txtMessage.Text = message;
            cmdNo.Focus();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdNo = new System.Windows.Forms.Button();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.cmdYes = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdNo
            // 

            this.cmdNo.BackColor = System.Drawing.SystemColors.Control;
            this.cmdNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdNo.Location = new System.Drawing.Point(277, 88);
            this.cmdNo.Name = "cmdNo";
            this.cmdNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdNo.Size = new System.Drawing.Size(65, 23);
            this.cmdNo.TabIndex = 4;
            this.cmdNo.Text = "No";
            this.cmdNo.UseVisualStyleBackColor = false;
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(8, 8);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(344, 72);
            this.txtMessage.TabIndex = 2;
            // 
            // cmdYes
            // 
            this.cmdYes.Location = new System.Drawing.Point(213, 88);
            this.cmdYes.Name = "cmdYes";
            this.cmdYes.Size = new System.Drawing.Size(65, 23);
            this.cmdYes.TabIndex = 3;
            this.cmdYes.Text = "Yes";
            this.cmdYes.Click += new System.EventHandler(this.cmdYes_Click);
            // 
            // FrmConfirm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(356, 120);
            this.Controls.Add(this.cmdNo);
            this.Controls.Add(this.cmdYes);
            this.Controls.Add(this.txtMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConfirm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirm";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion	

		private void cmdYes_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a form shown with ShowDialog closes it, so Yes needs no
			// other code; callers should test for Yes, because No returns Cancel, not No.
			this.DialogResult = DialogResult.Yes;
		}
	}
}
