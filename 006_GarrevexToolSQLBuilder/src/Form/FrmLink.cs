/*
 * Modal editor for one join; its controls are public so the caller fills and reads them directly,
 * and the form holds no logic beyond listing the operators.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Data.Parser;

namespace Garrevex.Tool.SQLBuilder.Form
{
	/// <summary>
	/// Properties of a join line: the two columns, the operator and which sides keep all rows.
	/// TSQLLink.ChangeLinkProperty fills the controls and reads them back after OK; the texts of
	/// chkT1 and chkT2 come from this form's resources ("chkT1.Text", "chkT2.Text").
	/// </summary>
	internal class FrmLink : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label lbl_T1;
		public System.Windows.Forms.Label lbl_T2;
		public System.Windows.Forms.ComboBox cmbCol1;
		public System.Windows.Forms.ComboBox cmbCol2;
		public System.Windows.Forms.ComboBox cmbOperator;
		public System.Windows.Forms.CheckBox chkT1;
		public System.Windows.Forms.CheckBox chkT2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public FrmLink()
		{
			InitializeComponent();
			// Operators come from SQLParser.sRelaCh1; the operator box is left editable rather
			// than a drop-down list, so a typed operator is also accepted.
			cmbOperator.Items.AddRange(SQLParser.sRelaCh1);
		}

		private void InitializeComponent()
		{
			this.lbl_T1 = new System.Windows.Forms.Label();
			this.lbl_T2 = new System.Windows.Forms.Label();
			this.cmbCol1 = new System.Windows.Forms.ComboBox();
			this.cmbCol2 = new System.Windows.Forms.ComboBox();
			this.cmbOperator = new System.Windows.Forms.ComboBox();
			this.chkT1 = new System.Windows.Forms.CheckBox();
			this.chkT2 = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lbl_T1.Location = new Point(12, 12);
			this.lbl_T1.Size = new Size(170, 20);
			this.lbl_T2.Location = new Point(262, 12);
			this.lbl_T2.Size = new Size(170, 20);
			this.cmbCol1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCol1.Location = new Point(12, 36);
			this.cmbCol1.Size = new Size(170, 21);
			this.cmbOperator.Location = new Point(190, 36);
			this.cmbOperator.Size = new Size(64, 21);
			this.cmbCol2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCol2.Location = new Point(262, 36);
			this.cmbCol2.Size = new Size(170, 21);
			this.chkT1.Location = new Point(12, 70);
			this.chkT1.Size = new Size(420, 20);
			this.chkT2.Location = new Point(12, 94);
			this.chkT2.Size = new Size(420, 20);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(276, 126);
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(357, 126);
			this.btnCancel.Size = new Size(75, 25);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(444, 163);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbl_T1, this.lbl_T2, this.cmbCol1, this.cmbOperator, this.cmbCol2, this.chkT1, this.chkT2, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Join";
			this.ResumeLayout(false);
		}
	}
}
