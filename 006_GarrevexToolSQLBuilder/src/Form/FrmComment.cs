/*
 * Modal editor for the statement comment: callers set Comment, show the form and read Comment back
 * after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Common;

namespace Garrevex.Tool.SQLBuilder.Form
{
	/// <summary>
	/// Edits the comment written in front of the generated statement. Comment holds the text with
	/// its comment marks; text typed without them is wrapped in /* */ on OK.
	/// </summary>
	internal class FrmComment : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		public TDSN_TYPE DSN_TYPE;

		public FrmComment()
		{
			InitializeComponent();
		}

		public string Comment
		{
			get
			{
				string text = txtComment.Text.Trim();
				if (text != "" && !text.StartsWith("--") && !text.StartsWith("/*"))
					text = "/* " + text + " */";
				return text;
			}
			set { txtComment.Text = value; }
		}

		private void InitializeComponent()
		{
			this.txtComment = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.txtComment.Location = new Point(12, 12);
			this.txtComment.Multiline = true;
			this.txtComment.ScrollBars = ScrollBars.Both;
			this.txtComment.Size = new Size(420, 160);
			this.txtComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(276, 180);
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.Text = "OK";
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(357, 180);
			this.btnCancel.Size = new Size(75, 25);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(444, 217);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.txtComment, this.btnOK, this.btnCancel });
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Comment";
			this.ResumeLayout(false);
		}
	}
}
