// Stand-in for the ICSharpCode.TextEditor library (not served by any package registry): only the members this program calls.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Gui.CompletionWindow
{
	public interface ICompletionData
	{
		int ImageIndex { get; }
		string[] Text { get; }
		string Description { get; }
		void InsertAction(TextEditorControl control);
	}

	public interface ICompletionDataProvider
	{
		ImageList ImageList { get; }
		string PreSelection { get; }
		ICompletionData[] GenerateCompletionData(string fileName, TextArea textArea, char charTyped);
	}

	/// <summary>
	/// A list of completion data under the caret. It shows the items that start with the text
	/// typed so far (the provider's PreSelection, then what is typed while it is open); Enter, Tab
	/// or a double click removes that text and lets the chosen item insert itself.
	/// </summary>
	public class CodeCompletionWindow : System.Windows.Forms.Form
	{
		private TextEditorControl control;
		private ICompletionData[] completionData;
		private ImageList imageList;
		private string typed;
		private ListBox listBox = new ListBox();
		private Label description = new Label();

		public static CodeCompletionWindow ShowCompletionWindow(System.Windows.Forms.Form parent, TextEditorControl control, string fileName, ICompletionDataProvider completionDataProvider, char firstChar)
		{
			ICompletionData[] data = completionDataProvider.GenerateCompletionData(fileName, control.ActiveTextAreaControl.TextArea, firstChar);
			if (data == null || data.Length == 0) return null;
			CodeCompletionWindow window = new CodeCompletionWindow(control, data, completionDataProvider);
			if (window.listBox.Items.Count == 0)
			{
				window.Dispose();
				return null;
			}
			TextArea textArea = control.ActiveTextAreaControl.TextArea;
			Point caretScreen = textArea.PointToScreen(textArea.CaretPixelPosition);
			window.Location = new Point(caretScreen.X, caretScreen.Y + textArea.Font.Height);
			if (parent != null) window.Owner = parent;
			window.Show();
			// Focus goes to the list here, so typed keys reach ListBoxKeyPress and ListBoxKeyDown,
			// and Deactivate closes the window once another window is activated. In
			// ICSharpCode.TextEditor the window is shown without taking focus: the editor keeps it
			// and passes its key events on to the window.
			window.listBox.Focus();
			return window;
		}

		private CodeCompletionWindow(TextEditorControl control, ICompletionData[] data, ICompletionDataProvider provider)
		{
			this.control = control;
			completionData = (ICompletionData[]) data.Clone();
			Array.Sort(completionData, delegate(ICompletionData a, ICompletionData b) { return string.Compare(a.Text[0], b.Text[0], StringComparison.OrdinalIgnoreCase); });
			imageList = provider.ImageList;
			typed = provider.PreSelection ?? "";
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(260, 180);
			description.Dock = DockStyle.Bottom;
			description.Height = 34;
			description.BorderStyle = BorderStyle.FixedSingle;
			listBox.Dock = DockStyle.Fill;
			listBox.DrawMode = DrawMode.OwnerDrawFixed;
			listBox.ItemHeight = Math.Max(17, listBox.Font.Height + 1);
			listBox.DrawItem += new DrawItemEventHandler(ListBoxDrawItem);
			listBox.SelectedIndexChanged += delegate { ShowDescription(); };
			listBox.DoubleClick += delegate { Accept(); };
			listBox.KeyDown += new KeyEventHandler(ListBoxKeyDown);
			listBox.KeyPress += new KeyPressEventHandler(ListBoxKeyPress);
			Controls.Add(listBox);
			Controls.Add(description);
			Deactivate += delegate { Close(); };
			Filter();
		}

		/// <summary>Lists the items whose text starts with what has been typed.</summary>
		private void Filter()
		{
			listBox.BeginUpdate();
			listBox.Items.Clear();
			foreach (ICompletionData d in completionData)
				if (d.Text[0].StartsWith(typed, StringComparison.OrdinalIgnoreCase))
					listBox.Items.Add(d);
			listBox.EndUpdate();
			if (listBox.Items.Count > 0) listBox.SelectedIndex = 0;
			ShowDescription();
		}

		private void ShowDescription()
		{
			ICompletionData d = listBox.SelectedItem as ICompletionData;
			description.Text = d == null ? "" : d.Description;
		}

		private void ListBoxDrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0) return;
			ICompletionData d = (ICompletionData) listBox.Items[e.Index];
			int x = e.Bounds.X + 1;
			if (imageList != null && d.ImageIndex >= 0 && d.ImageIndex < imageList.Images.Count)
				e.Graphics.DrawImage(imageList.Images[d.ImageIndex], x, e.Bounds.Y);
			x += 18;
			using (Brush b = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(d.Text[0], e.Font, b, x, e.Bounds.Y);
		}

		private void ListBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
			{
				Accept();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Back)
			{
				e.Handled = true;
				if (typed.Length == 0)
				{
					Close();
					return;
				}
				TextArea textArea = control.ActiveTextAreaControl.TextArea;
				control.Document.Remove(textArea.Caret.Offset - 1, 1);
				typed = typed.Substring(0, typed.Length - 1);
				Filter();
			}
		}

		/// <summary>Typed letters go on into the editor and narrow the list.</summary>
		private void ListBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '_')
			{
				control.ActiveTextAreaControl.TextArea.InsertString(e.KeyChar.ToString());
				typed += e.KeyChar;
				Filter();
				if (listBox.Items.Count == 0) Close();
			}
			e.Handled = true;
		}

		/// <summary>Removes the typed text before the caret, then lets the chosen item insert itself.</summary>
		private void Accept()
		{
			ICompletionData d = listBox.SelectedItem as ICompletionData;
			Close();
			control.ActiveTextAreaControl.TextArea.Focus();
			if (d == null) return;
			TextArea textArea = control.ActiveTextAreaControl.TextArea;
			int offset = textArea.Caret.Offset;
			if (typed.Length > 0 && offset >= typed.Length &&
			    string.Equals(control.Document.GetText(offset - typed.Length, typed.Length), typed, StringComparison.OrdinalIgnoreCase))
			{
				control.Document.Remove(offset - typed.Length, typed.Length);
			}
			d.InsertAction(control);
		}
	}
}
