using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Garrevex.Windows.UI.EditorControl
{
	/// <summary>
	/// A dialog that edits one cell value with an editor chosen by the column's data type: a
	/// check box for bool, a date picker for DateTime, a text box otherwise. A null Value stands
	/// for SQL NULL.
	/// </summary>
	public class FrmEdit : System.Windows.Forms.Form
	{
		private Control editor;
		private Panel pEditor;
		private FlatButton btnOK;
		private FlatButton btnCancel;

		public FrmEdit()
		{
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ClientSize = new Size(400, 240);

			pEditor = new Panel();
			pEditor.Location = new Point(8, 8);
			pEditor.Size = new Size(384, 188);
			pEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			btnOK = new FlatButton();
			btnOK.Text = "OK";
			btnOK.Location = new Point(236, 206);
			btnOK.Size = new Size(75, 26);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Click += new EventHandler(btnOK_Click);

			btnCancel = new FlatButton();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(317, 206);
			btnCancel.Size = new Size(75, 26);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			this.Controls.Add(pEditor);
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.CancelButton = btnCancel;
		}

		/// <summary>
		/// Puts in the editor that fits values of the given type.
		/// </summary>
		public void CreateEditor(Type dataType)
		{
			if (dataType == typeof(bool))
				editor = new BoolEditor();
			else if (dataType == typeof(DateTime))
				editor = new DateEditor();
			else
				editor = new TextEditor(dataType);
			editor.Dock = DockStyle.Fill;
			pEditor.Controls.Clear();
			pEditor.Controls.Add(editor);
			this.Text = dataType.Name;
		}

		public object Value
		{
			get { return ((IBaseEditor)editor).Value; }
			set { ((IBaseEditor)editor).Value = value; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// A text that does not convert to the column's type keeps the dialog open.
			try
			{
				object value = this.Value;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Edits a value as text, converted to the column's type; an empty text is NULL except
		/// for strings. Values that have no text form are shown read-only and kept.
		/// </summary>
		private class TextEditor : TextBox, IBaseEditor
		{
			private Type _dataType;
			private object _original;

			public TextEditor(Type dataType)
			{
				_dataType = dataType;
				this.Multiline = true;
				this.ScrollBars = ScrollBars.Both;
				this.ReadOnly = !typeof(IConvertible).IsAssignableFrom(dataType);
			}

			public object Value
			{
				get
				{
					if (this.ReadOnly)
						return _original;
					if (_dataType == typeof(string))
						return this.Text;
					if (this.Text == "")
						return null;
					return Convert.ChangeType(this.Text, _dataType, CultureInfo.CurrentCulture);
				}
				set
				{
					_original = value;
					this.Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
				}
			}
		}

		/// <summary>
		/// Edits a bool; the third state is NULL.
		/// </summary>
		private class BoolEditor : CheckBox, IBaseEditor
		{
			public BoolEditor()
			{
				this.ThreeState = true;
				this.Text = "True";
			}

			public object Value
			{
				get
				{
					if (this.CheckState == CheckState.Indeterminate)
						return null;
					return this.Checked;
				}
				set
				{
					this.CheckState = value == null || value is DBNull ? CheckState.Indeterminate
						: ((bool)value ? CheckState.Checked : CheckState.Unchecked);
				}
			}
		}

		/// <summary>
		/// Edits a date and time; unticking the box gives NULL.
		/// </summary>
		private class DateEditor : DateTimePicker, IBaseEditor
		{
			public DateEditor()
			{
				this.Format = DateTimePickerFormat.Custom;
				this.CustomFormat = "yyyy-MM-dd HH:mm:ss";
				this.ShowCheckBox = true;
			}

			public new object Value
			{
				get
				{
					if (!this.Checked)
						return null;
					return base.Value;
				}
				set
				{
					this.Checked = !(value == null || value is DBNull);
					if (this.Checked)
						base.Value = (DateTime)value;
				}
			}
		}
	}
}
