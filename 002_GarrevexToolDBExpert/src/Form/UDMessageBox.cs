/*
 * A question dialog without minimize or maximize boxes whose three flat buttons close it with Yes,
 * No or Cancel. Its label text, layout and fonts come from the form's resources, and on load the
 * caption is replaced by a shared question title.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Garrevex.Windows.UI;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// DIYMessageBox 的摘要说明。
	/// </summary>
	public class UDMessageBox : System.Windows.Forms.Form
	{
		private Garrevex.Windows.UI.FlatButton flatButton1;
		private Garrevex.Windows.UI.FlatButton flatButton2;
		private Garrevex.Windows.UI.FlatButton flatButton3;
		private System.Windows.Forms.Label lblInfo;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UDMessageBox()
		{
			//
			// Windows 窗体设计支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UDMessageBox));
			this.lblInfo = new System.Windows.Forms.Label();
			this.flatButton1 = new Garrevex.Windows.UI.FlatButton();
			this.flatButton2 = new Garrevex.Windows.UI.FlatButton();
			this.flatButton3 = new Garrevex.Windows.UI.FlatButton();
			this.SuspendLayout();
			//
			// lblInfo
			//
			this.lblInfo.AccessibleDescription = ((string)(resources.GetObject("lblInfo.AccessibleDescription")));
			this.lblInfo.AccessibleName = ((string)(resources.GetObject("lblInfo.AccessibleName")));
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInfo.Anchor")));
			this.lblInfo.AutoSize = ((bool)(resources.GetObject("lblInfo.AutoSize")));
			this.lblInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInfo.Dock")));
			this.lblInfo.Enabled = ((bool)(resources.GetObject("lblInfo.Enabled")));
			this.lblInfo.Font = ((System.Drawing.Font)(resources.GetObject("lblInfo.Font")));
			this.lblInfo.Image = ((System.Drawing.Image)(resources.GetObject("lblInfo.Image")));
			this.lblInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo.ImageAlign")));
			this.lblInfo.ImageIndex = ((int)(resources.GetObject("lblInfo.ImageIndex")));
			this.lblInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInfo.ImeMode")));
			this.lblInfo.Location = ((System.Drawing.Point)(resources.GetObject("lblInfo.Location")));
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInfo.RightToLeft")));
			this.lblInfo.Size = ((System.Drawing.Size)(resources.GetObject("lblInfo.Size")));
			this.lblInfo.TabIndex = ((int)(resources.GetObject("lblInfo.TabIndex")));
			this.lblInfo.Text = resources.GetString("lblInfo.Text");
			this.lblInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo.TextAlign")));
			this.lblInfo.Visible = ((bool)(resources.GetObject("lblInfo.Visible")));
			//
			// flatButton1
			//
			this.flatButton1.AccessibleDescription = ((string)(resources.GetObject("flatButton1.AccessibleDescription")));
			this.flatButton1.AccessibleName = ((string)(resources.GetObject("flatButton1.AccessibleName")));
			this.flatButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatButton1.Anchor")));
			this.flatButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatButton1.BackgroundImage")));
			this.flatButton1.BorderColor = System.Drawing.Color.Gray;
			this.flatButton1.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.flatButton1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatButton1.Dock")));
			this.flatButton1.Enabled = ((bool)(resources.GetObject("flatButton1.Enabled")));
			this.flatButton1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("flatButton1.FlatStyle")));
			this.flatButton1.Font = ((System.Drawing.Font)(resources.GetObject("flatButton1.Font")));
			this.flatButton1.Image = ((System.Drawing.Image)(resources.GetObject("flatButton1.Image")));
			this.flatButton1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton1.ImageAlign")));
			this.flatButton1.ImageIndex = ((int)(resources.GetObject("flatButton1.ImageIndex")));
			this.flatButton1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatButton1.ImeMode")));
			this.flatButton1.Location = ((System.Drawing.Point)(resources.GetObject("flatButton1.Location")));
			this.flatButton1.Name = "flatButton1";
			this.flatButton1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatButton1.RightToLeft")));
			this.flatButton1.Size = ((System.Drawing.Size)(resources.GetObject("flatButton1.Size")));
			this.flatButton1.TabIndex = ((int)(resources.GetObject("flatButton1.TabIndex")));
			this.flatButton1.Text = resources.GetString("flatButton1.Text");
			this.flatButton1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton1.TextAlign")));
			this.flatButton1.Visible = ((bool)(resources.GetObject("flatButton1.Visible")));
			//
			// flatButton2
			//
			this.flatButton2.AccessibleDescription = ((string)(resources.GetObject("flatButton2.AccessibleDescription")));
			this.flatButton2.AccessibleName = ((string)(resources.GetObject("flatButton2.AccessibleName")));
			this.flatButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatButton2.Anchor")));
			this.flatButton2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatButton2.BackgroundImage")));
			this.flatButton2.BorderColor = System.Drawing.Color.Gray;
			this.flatButton2.DialogResult = System.Windows.Forms.DialogResult.No;
			this.flatButton2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatButton2.Dock")));
			this.flatButton2.Enabled = ((bool)(resources.GetObject("flatButton2.Enabled")));
			this.flatButton2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("flatButton2.FlatStyle")));
			this.flatButton2.Font = ((System.Drawing.Font)(resources.GetObject("flatButton2.Font")));
			this.flatButton2.Image = ((System.Drawing.Image)(resources.GetObject("flatButton2.Image")));
			this.flatButton2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton2.ImageAlign")));
			this.flatButton2.ImageIndex = ((int)(resources.GetObject("flatButton2.ImageIndex")));
			this.flatButton2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatButton2.ImeMode")));
			this.flatButton2.Location = ((System.Drawing.Point)(resources.GetObject("flatButton2.Location")));
			this.flatButton2.Name = "flatButton2";
			this.flatButton2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatButton2.RightToLeft")));
			this.flatButton2.Size = ((System.Drawing.Size)(resources.GetObject("flatButton2.Size")));
			this.flatButton2.TabIndex = ((int)(resources.GetObject("flatButton2.TabIndex")));
			this.flatButton2.Text = resources.GetString("flatButton2.Text");
			this.flatButton2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton2.TextAlign")));
			this.flatButton2.Visible = ((bool)(resources.GetObject("flatButton2.Visible")));
			//
			// flatButton3
			//
			this.flatButton3.AccessibleDescription = ((string)(resources.GetObject("flatButton3.AccessibleDescription")));
			this.flatButton3.AccessibleName = ((string)(resources.GetObject("flatButton3.AccessibleName")));
			this.flatButton3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatButton3.Anchor")));
			this.flatButton3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatButton3.BackgroundImage")));
			this.flatButton3.BorderColor = System.Drawing.Color.Gray;
			this.flatButton3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.flatButton3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatButton3.Dock")));
			this.flatButton3.Enabled = ((bool)(resources.GetObject("flatButton3.Enabled")));
			this.flatButton3.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("flatButton3.FlatStyle")));
			this.flatButton3.Font = ((System.Drawing.Font)(resources.GetObject("flatButton3.Font")));
			this.flatButton3.Image = ((System.Drawing.Image)(resources.GetObject("flatButton3.Image")));
			this.flatButton3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton3.ImageAlign")));
			this.flatButton3.ImageIndex = ((int)(resources.GetObject("flatButton3.ImageIndex")));
			this.flatButton3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatButton3.ImeMode")));
			this.flatButton3.Location = ((System.Drawing.Point)(resources.GetObject("flatButton3.Location")));
			this.flatButton3.Name = "flatButton3";
			this.flatButton3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatButton3.RightToLeft")));
			this.flatButton3.Size = ((System.Drawing.Size)(resources.GetObject("flatButton3.Size")));
			this.flatButton3.TabIndex = ((int)(resources.GetObject("flatButton3.TabIndex")));
			this.flatButton3.Text = resources.GetString("flatButton3.Text");
			this.flatButton3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton3.TextAlign")));
			this.flatButton3.Visible = ((bool)(resources.GetObject("flatButton3.Visible")));
			//
			// UDMessageBox
			//
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.flatButton2);
			this.Controls.Add(this.flatButton1);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.flatButton3);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "UDMessageBox";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.UDMessageBox_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void UDMessageBox_Load(object sender, System.EventArgs e)
		{
			// Runs after InitializeComponent, so it overrides the caption loaded from resources.
			this.Text=Garrevex.Common.Resource.MessageboxTitle.Title.Question;
		}
	}
}
