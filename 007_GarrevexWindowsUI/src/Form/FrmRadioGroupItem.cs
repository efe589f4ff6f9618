/*
 * A small modal editor that shows one multiline text box, with OK and Cancel buttons whose
 * DialogResult values close the form. The caller writes the item text in through ItemsText before
 * showing it and reads it back afterwards.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace Garrevex.Windows.UI.Form
{
	//Descript:ItemEditor
	internal class FrmRadioGroupItem : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private FlatButton btnOK;
		private FlatButton btnCancel;
		private FlatControl flatControl1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public FrmRadioGroupItem()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmRadioGroupItem));
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.btnOK = new FlatButton();
			this.btnCancel = new FlatButton();
			this.flatControl1 = new FlatControl();
			this.flatControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(1, 1);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(262, 246);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "textBox1";
			// 
			// btnOK
			// 
			this.btnOK.BorderColor = System.Drawing.Color.Gray;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.Location = new System.Drawing.Point(40, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 26);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定";
			// 
			// btnCancel
			// 
			this.btnCancel.BorderColor = System.Drawing.Color.Gray;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(152, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 26);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			// 
			// flatControl1
			// 
			this.flatControl1.BorderColor = System.Drawing.Color.Gray;
			this.flatControl1.Controls.Add(this.textBox1);
			this.flatControl1.Location = new System.Drawing.Point(8, 8);
			this.flatControl1.Name = "flatControl1";
			this.flatControl1.Size = new System.Drawing.Size(264, 248);
			this.flatControl1.TabIndex = 2;
			// 
			// FrmRadioGroupItem
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(280, 309);
			this.Controls.Add(this.flatControl1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmRadioGroupItem";
			this.Text = "RadioButton集合编辑器";
			this.flatControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Reads and writes textBox1.Text directly and stores no separate copy, so the getter
		/// always returns whatever the user last typed.
		/// </summary>
		public string ItemsText
		{
			get
			{
				return textBox1.Text;
			}
			set
			{
				textBox1.Text = value;
			}
		}
	}
}
