using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// A modal dialog that asks for one value, a text or a whole number.
	/// </summary>
	public class InputDialog : System.Windows.Forms.Form
	{
		private Label lblPrompt;
		private TextBox txtValue;
		private NumericUpDown numValue;
		private FlatButton btnOK;
		private FlatButton btnCancel;

		public InputDialog()
		{
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ClientSize = new Size(360, 118);

			lblPrompt = new Label();
			lblPrompt.Location = new Point(12, 10);
			lblPrompt.Size = new Size(336, 34);

			txtValue = new TextBox();
			txtValue.Location = new Point(12, 48);
			txtValue.Size = new Size(336, 21);

			numValue = new NumericUpDown();
			numValue.Location = new Point(12, 48);
			numValue.Size = new Size(336, 21);
			numValue.Minimum = 0;
			numValue.Maximum = uint.MaxValue;

			btnOK = new FlatButton();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(192, 82);
			btnOK.Size = new Size(75, 26);

			btnCancel = new FlatButton();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(273, 82);
			btnCancel.Size = new Size(75, 26);

			this.Controls.Add(lblPrompt);
			this.Controls.Add(txtValue);
			this.Controls.Add(numValue);
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
		}

		/// <summary>
		/// Asks for a text. Returns true and the entered text when the user accepts; otherwise
		/// the value is left as it was.
		/// </summary>
		public bool Prompt(string caption, string prompt, ref string value)
		{
			this.Text = caption;
			lblPrompt.Text = prompt;
			numValue.Visible = false;
			txtValue.Visible = true;
			txtValue.Text = value;
			this.ActiveControl = txtValue;
			if (this.ShowDialog() != DialogResult.OK)
				return false;
			value = txtValue.Text;
			return true;
		}

		/// <summary>
		/// Asks for a whole number of zero or more. Returns true and the number when the user
		/// accepts; otherwise the value is left as it was.
		/// </summary>
		public bool Prompt(string caption, string prompt, ref uint value)
		{
			this.Text = caption;
			lblPrompt.Text = prompt;
			txtValue.Visible = false;
			numValue.Visible = true;
			numValue.Value = value;
			this.ActiveControl = numValue;
			if (this.ShowDialog() != DialogResult.OK)
				return false;
			value = (uint)numValue.Value;
			return true;
		}
	}
}
