using System.ComponentModel;
using System.Windows.Forms;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// Text column whose cell text box gets an empty context menu, which replaces the system edit
	/// menu on right-click.
	/// </summary>
	[ToolboxItem(false)]
	public class DataGridTextBoxColumnExt : System.Windows.Forms.DataGridTextBoxColumn
	{
		public DataGridTextBoxColumnExt()
			: base()
		{
			this.TextBox.ContextMenu = new ContextMenu();
		}
	}
    #region DataGridComboBox Class

	/// <summary>
	/// This class enables quick cut/copy/paste.
	/// </summary>
	[ToolboxItem(false)]
	public class DataGridComboBox2: ComboBox
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DataGridComboBox2()
			: base()
		{
			this.ContextMenu = new ContextMenu();
			// The empty menu replaces the system edit menu, and DropDownList limits the value to
			// list items. Unlike DataGridComboBox, this class does not forward arrow keys to the
			// grid.
			this.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Can paste data
		/// </summary>
		/// <returns></returns>
		public bool CanPaste()
		{
			// True only when the clipboard holds text.
			return (Clipboard.GetDataObject().GetData(typeof(string)) != null);
		}

		/// <summary>
		/// Copy
		/// </summary>
		public void Copy()
		{
			// Nothing is copied for an empty selection. Passing true keeps the text on the
			// clipboard after the application exits.
			if (this.SelectionLength > 0)
				Clipboard.SetDataObject(this.Text.Substring(this.SelectionStart, this.SelectionLength), true);
		}


		/// <summary>
		/// Cut highlighted text
		/// </summary>
		public void Cut()
		{
			// The text becomes the part before the selection plus the part after it, and the caret
			// returns to where the selection began. E.g. "abcd" with "bc" selected becomes "ad"
			// with the caret at 1.
			if (this.SelectionLength > 0)
			{
				// get text from start of text box to start of selected text
				string TextTemp = "";
				if (this.SelectionStart > 0)
					TextTemp = this.Text.Substring(0, this.SelectionStart);

				// copy selected text
				Clipboard.SetDataObject(this.Text.Substring(this.SelectionStart,
				                                            this.SelectionLength), true);

				// get text from end of selected text to end of text box
				TextTemp = TextTemp + this.Text.Substring(this.SelectionStart + this.SelectionLength);

				// store current selection start position
				int SelStart = this.SelectionStart;

				// new text in text box
				this.Text = TextTemp;

				// set cursor to original position
				this.SelectionStart = SelStart;
			} // length <> 0
		}


		/// <summary>
		/// Paste text into current cursor position
		/// </summary>
		public void Paste()
		{
			// Replaces the selection with the clipboard text. E.g. "abcd" with "bc" selected and
			// "XY" on the clipboard gives "aXYd" with "XY" highlighted. With no selection, the
			// caret sits at the start of the pasted text.
			if (this.CanPaste())
			{
				// pasted text
				string s;
				string TextTemp = "";

				// get start position of selected text
				int SelStart = this.SelectionStart;

				// if there is text in textbox prior to current cursor
				// position, set TextTemp = to that text
				if (SelStart > 0)
					TextTemp = this.Text.Substring(0, SelStart);

				// get pasted text
				s = Clipboard.GetDataObject().GetData(typeof(string)).ToString();

				// add pasted text to current text
				if (s != null)
					TextTemp = TextTemp + s;

				// add remainder of textbox text
				TextTemp = TextTemp + this.Text.Substring(SelStart + this.SelectionLength);

				// if text was selected (and now replaced
				// by pasted text)
				if (this.SelectionLength > 0)
				{
					// new text
					this.Text = TextTemp;

					// cursor to start of pasted text
					this.SelectionStart = SelStart;

					// highlight pasted text
					this.SelectionLength = s.Length;
				}
				else // no text selected
				{
					// new text
					this.Text = TextTemp;

					// position cursor at start of pasted text
					this.SelectionStart = SelStart;
				}
			} // paste
		}
	}
	 
    #endregion
	/// <summary>
	/// Combo box for grid cells. Arrow keys that would leave the cell are posted to Parent, so
	/// Parent must be set when those keys arrive.
	/// </summary>
	[ToolboxItem(false)]
	public class DataGridComboBox : ComboBox
	{
		public DataGridComboBox()
			: base()
		{
			this.ContextMenu = new ContextMenu();
			this.DropDownStyle = ComboBoxStyle.DropDownList;
		}


		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// Up and Down go to the grid as a key-down and key-up pair (256 and 257), with
				// lParam 1 as the repeat count. The grid then moves rows instead of the list
				// changing item.
				case Keys.Up:
				case Keys.Down:
					// If so, alert our parent, the DataGrid. We own the
					// parent so we poke it directly (not the normal way
					// you post messages to controls).
					Crownwood.Magic.Win32.User32.PostMessage(this.Parent.Handle,
					                                             256, (uint)e.KeyCode, 1);
				
					Crownwood.Magic.Win32.User32.PostMessage(this.Parent.Handle,
					                                             257, (uint)e.KeyCode, 1);
					e.Handled = true;
					break;
				case Keys.Left:
					// Left at the start or Right at the end of the text moves the grid to the next
					// cell. Elsewhere the caret moves within the text. Only the key-down message
					// is posted for these keys.
					if (this.SelectionStart == 0)
					{
						// If so, alert our parent, the DataGrid. We own the
						// parent so we poke it directly (not the normal way
						// you post messages to controls).
						// post to Parent a WM_KEYDOWN msg
						Crownwood.Magic.Win32.User32.PostMessage(this.Parent.Handle,
						                                             256, (uint)e.KeyCode, 1);
						e.Handled = true;
					}
					else
					{
						base.OnKeyDown(e);
					}
					break;
				case Keys.Right:
					if (this.SelectionStart == this.Text.Length)
					{
						// If so, alert our parent, the DataGrid. We own the
						// parent so we poke it directly (not the normal way
						// you post messages to controls).
						// post to Parent a WM_KEYDOWN msg
						Crownwood.Magic.Win32.User32.PostMessage(this.Parent.Handle,
						                                             256, (uint)e.KeyCode, 1);
						e.Handled = true;
					}
					else
					{
						base.OnKeyDown(e);
					}
					break;
				default:
					base.OnKeyDown(e);
					break;
			}

		} // On key down procedure

		/// <summary>
		/// Can paste data
		/// </summary>
		/// <returns></returns>
		public bool CanPaste()
		{
			return (Clipboard.GetDataObject().GetData(typeof(string)) != null);
		}
		/// <summary>
		/// Copy
		/// </summary>
		public void Copy()
		{
			if (this.SelectionLength > 0)
				Clipboard.SetDataObject(this.Text.Substring(this.SelectionStart, this.SelectionLength), true);
		}


		/// <summary>
		/// Cut highlighted text
		/// </summary>
		public void Cut()
		{
			// Same behaviour as DataGridComboBox2.Cut.
			if (this.SelectionLength > 0)
			{
				// get text from start of text box to start of selected text
				string TextTemp = "";
				if (this.SelectionStart > 0)
					TextTemp = this.Text.Substring(0, this.SelectionStart);

				// copy selected text
				Clipboard.SetDataObject(this.Text.Substring(this.SelectionStart,
				                                            this.SelectionLength), true);

				// get text from end of selected text to end of text box
				TextTemp = TextTemp + this.Text.Substring(this.SelectionStart + this.SelectionLength);

				// store current selection start position
				int SelStart = this.SelectionStart;

				// new text in text box
				this.Text = TextTemp;

				// set cursor to original position
				this.SelectionStart = SelStart;
			} // length <> 0
		}


		/// <summary>
		/// Paste text into current cursor position
		/// </summary>
		public void Paste()
		{
			// Same behaviour as DataGridComboBox2.Paste.
			if (this.CanPaste())
			{
				// pasted text
				string s;
				string TextTemp = "";

				// get start position of selected text
				int SelStart = this.SelectionStart;

				// if there is text in textbox prior to current cursor
				// position, set TextTemp = to that text
				if (SelStart > 0)
					TextTemp = this.Text.Substring(0, SelStart);

				// get pasted text
				s = Clipboard.GetDataObject().GetData(typeof(string)).ToString();

				// add pasted text to current text
				if (s != null)
					TextTemp = TextTemp + s;

				// add remainder of textbox text
				TextTemp = TextTemp + this.Text.Substring(SelStart + this.SelectionLength);

				// if text was selected (and now replaced
				// by pasted text)
				if (this.SelectionLength > 0)
				{
					// new text
					this.Text = TextTemp;

					// cursor to start of pasted text
					this.SelectionStart = SelStart;

					// highlight pasted text
					this.SelectionLength = s.Length;
				}
				else // no text selected
				{
					// new text
					this.Text = TextTemp;

					// position cursor at start of pasted text
					this.SelectionStart = SelStart;
				}
			} // paste
		}

	}
}
