/*
 * The constructor is private, so the two static Show methods are the only way to open the dialog:
 * the Exception overload turns the exception into text and passes it to the string overload, which
 * builds the form, shows it modally and disposes it once it is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// A modal dialog that shows a message with the details of an error below it.
	/// </summary>
	public class ExceptionDialog : System.Windows.Forms.Form
	{
		private Label lblMessage;
		private TextBox txtDetail;
		private FlatButton btnOK;

		private ExceptionDialog(string message, string title, string detail)
		{
			this.Text = title;
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ClientSize = new Size(480, 280);

			lblMessage = new Label();
			lblMessage.Text = message;
			lblMessage.Location = new Point(12, 12);
			lblMessage.Size = new Size(456, 48);
			lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			txtDetail = new TextBox();
			txtDetail.Multiline = true;
			txtDetail.ReadOnly = true;
			txtDetail.ScrollBars = ScrollBars.Both;
			// Lines of a stack trace stay whole and scroll sideways instead of wrapping.
			txtDetail.WordWrap = false;
			txtDetail.Text = detail;
			txtDetail.Location = new Point(12, 64);
			txtDetail.Size = new Size(456, 168);
			// Anchored on all four sides, the details box takes the extra room when the sizable
			// dialog is enlarged.
			txtDetail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			btnOK = new FlatButton();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(393, 244);
			btnOK.Size = new Size(75, 26);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			this.Controls.Add(lblMessage);
			this.Controls.Add(txtDetail);
			this.Controls.Add(btnOK);
			this.AcceptButton = btnOK;
			// OK is both the accept and the cancel button, so Enter and Escape each close the
			// dialog.
			this.CancelButton = btnOK;
			this.ActiveControl = btnOK;
		}

		/// <summary>
		/// Shows the message, with the exception's type, message and stack trace as details.
		/// </summary>
		public static void Show(string message, string title, Exception exception)
		{
			// A null exception gives an empty details box.
			Show(message, title, exception == null ? "" : exception.ToString());
		}

		public static void Show(string message, string title, string detail)
		{
			using (ExceptionDialog dialog = new ExceptionDialog(message, title, detail))
			{
				dialog.ShowDialog();
			}
		}
	}
}
