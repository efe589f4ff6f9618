/*
 * ShowFind and ShowReplace both go through ShowWindow, which reuses one static window, points it
 * at the calling editor and shows or hides the replace controls. FindNext searches the editor's
 * TextContent from the caret offset, with the case rule taken from the Match case box, and moves
 * the selection and caret to the match. The replace buttons edit through Remove and Insert and
 * then search on from after the new text. Report writes the outcome both to the status label and
 * to the editor's InfoPanel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace Garrevex.Windows.UI.SQLEditor.Form
{
	/// <summary>
	/// Modeless find and replace window of a TextEditorSQL. Find Next searches forward from the
	/// caret and wraps round to the start; the match is selected. Replace changes the selected
	/// match and finds the next one; Replace All changes every match. Results are shown on the
	/// window and on the editor's InfoPanel when it has one.
	/// </summary>
	internal class FrmFindReplace : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by every editor; it is replaced only when it has never been made or has been
		/// disposed.
		/// </summary>
		private static FrmFindReplace _instance;

		private System.Windows.Forms.Label lblFind;
		private System.Windows.Forms.Label lblReplace;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.TextBox txtReplace;
		private System.Windows.Forms.CheckBox chkMatchCase;
		private System.Windows.Forms.Button btnFindNext;
		private System.Windows.Forms.Button btnReplace;
		private System.Windows.Forms.Button btnReplaceAll;
		private System.Windows.Forms.Button btnClose;
		private TextEditorSQL _editor;

		public static void ShowFind(TextEditorSQL editor)
		{
			ShowWindow(editor, false);
		}

		public static void ShowReplace(TextEditorSQL editor)
		{
			ShowWindow(editor, true);
		}

		/// <summary>
		/// One window serves every editor; it is moved to the editor asking for it. A selection on
		/// one line becomes the text to find.
		/// </summary>
		private static void ShowWindow(TextEditorSQL editor, bool replace)
		{
			// Closing a modeless form disposes it, so a window that was closed is built anew here.
			if (_instance == null || _instance.IsDisposed)
				_instance = new FrmFindReplace();
			_instance._editor = editor;
			_instance.SetReplaceMode(replace);
			string selected = editor.ActiveTextAreaControl.SelectionManager.SelectedText;
			// A selection spanning lines is ignored, and the previous search text is kept.
			if (selected.Length > 0 && selected.IndexOf('\n') < 0 && selected.IndexOf('\r') < 0)
				_instance.txtFind.Text = selected;
			_instance.lblStatus.Text = "";
			// With the editor's form as its owner, the window stays above that form.
			if (editor.ParentForm != null && _instance.Owner != editor.ParentForm)
				_instance.Owner = editor.ParentForm;
			_instance.Show();
			_instance.Activate();
			_instance.txtFind.Focus();
			_instance.txtFind.SelectAll();
		}

		private FrmFindReplace()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblFind = new System.Windows.Forms.Label();
			this.lblReplace = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.chkMatchCase = new System.Windows.Forms.CheckBox();
			this.btnFindNext = new System.Windows.Forms.Button();
			this.btnReplace = new System.Windows.Forms.Button();
			this.btnReplaceAll = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this.lblFind.Location = new System.Drawing.Point(8, 12);
			this.lblFind.Size = new System.Drawing.Size(80, 16);
			this.lblFind.Text = "Find what:";
			this.txtFind.Location = new System.Drawing.Point(90, 9);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(200, 20);
			this.txtFind.TabIndex = 0;

			this.lblReplace.Location = new System.Drawing.Point(8, 40);
			this.lblReplace.Size = new System.Drawing.Size(80, 16);
			this.lblReplace.Text = "Replace with:";
			this.txtReplace.Location = new System.Drawing.Point(90, 37);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(200, 20);
			this.txtReplace.TabIndex = 1;

			this.chkMatchCase.Location = new System.Drawing.Point(90, 64);
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.Size = new System.Drawing.Size(200, 20);
			this.chkMatchCase.TabIndex = 2;
			this.chkMatchCase.Text = "Match case";

			this.lblStatus.Location = new System.Drawing.Point(8, 94);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(282, 16);

			this.btnFindNext.Location = new System.Drawing.Point(300, 8);
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.Size = new System.Drawing.Size(80, 23);
			this.btnFindNext.TabIndex = 3;
			this.btnFindNext.Text = "Find Next";
			this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);

			this.btnReplace.Location = new System.Drawing.Point(300, 36);
			this.btnReplace.Name = "btnReplace";
			this.btnReplace.Size = new System.Drawing.Size(80, 23);
			this.btnReplace.TabIndex = 4;
			this.btnReplace.Text = "Replace";
			this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);

			this.btnReplaceAll.Location = new System.Drawing.Point(300, 64);
			this.btnReplaceAll.Name = "btnReplaceAll";
			this.btnReplaceAll.Size = new System.Drawing.Size(80, 23);
			this.btnReplaceAll.TabIndex = 5;
			this.btnReplaceAll.Text = "Replace All";
			this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);

			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(300, 92);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 23);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

			this.AcceptButton = this.btnFindNext;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(388, 122);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblFind, this.txtFind, this.lblReplace, this.txtReplace, this.chkMatchCase,
				this.lblStatus, this.btnFindNext, this.btnReplace, this.btnReplaceAll, this.btnClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmFindReplace";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		private void SetReplaceMode(bool replace)
		{
			this.Text = replace ? "Replace" : "Find";
			this.lblReplace.Visible = replace;
			this.txtReplace.Visible = replace;
			this.btnReplace.Visible = replace;
			this.btnReplaceAll.Visible = replace;
		}

		private StringComparison Comparison
		{
			// Ordinal comparisons match by character code with no culture rules; the ignore-case
			// variant only folds case.
			get { return chkMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; }
		}

		private void Report(string message)
		{
			lblStatus.Text = message;
			if (_editor.InfoPanel != null)
				_editor.InfoPanel.Text = message;
		}

		/// <summary>Selects the next match after the caret, wrapping round; false when there is none.</summary>
		private bool FindNext()
		{
			string find = txtFind.Text;
			if (find.Length == 0)
				return false;
			IDocument doc = _editor.Document;
			string text = doc.TextContent;
			int start = _editor.ActiveTextAreaControl.TextArea.Caret.Offset;
			// The caret was left at the end of the last match, so this search starts after it: a
			// match of "ab" at offset 10 puts the caret at 12, and the next search starts there.
			int pos = text.IndexOf(find, start, Comparison);
			if (pos < 0)
				pos = text.IndexOf(find, 0, Comparison);
			if (pos < 0)
			{
				Report("Cannot find \"" + find + "\"");
				return false;
			}
			Point startPosition = doc.OffsetToPosition(pos);
			Point endPosition = doc.OffsetToPosition(pos + find.Length);
			_editor.ActiveTextAreaControl.SelectionManager.SetSelection(new DefaultSelection(doc, startPosition, endPosition));
			_editor.ActiveTextAreaControl.TextArea.Caret.Position = endPosition;
			_editor.ActiveTextAreaControl.TextArea.ScrollToCaret();
			Report("");
			return true;
		}

		private void btnFindNext_Click(object sender, System.EventArgs e)
		{
			FindNext();
		}

		/// <summary>Replaces the selection when it is a match, then moves on to the next match.</summary>
		private void btnReplace_Click(object sender, System.EventArgs e)
		{
			IDocument doc = _editor.Document;
			SelectionManager sm = _editor.ActiveTextAreaControl.SelectionManager;
			// Replacing only happens when the selected text is the search text, so a first press
			// with no match selected just finds.
			if (!doc.ReadOnly && sm.SelectionCollection.Count > 0 &&
				string.Equals(sm.SelectedText, txtFind.Text, Comparison))
			{
				int offset = sm.SelectionCollection[0].Offset;
				sm.ClearSelection();
				doc.Remove(offset, txtFind.Text.Length);
				doc.Insert(offset, txtReplace.Text);
				// Putting the caret after the new text keeps the following FindNext from matching
				// inside it, as when "a" is replaced with "aa".
				_editor.ActiveTextAreaControl.TextArea.Caret.Position = doc.OffsetToPosition(offset + txtReplace.Text.Length);
			}
			FindNext();
		}

		private void btnReplaceAll_Click(object sender, System.EventArgs e)
		{
			string find = txtFind.Text;
			IDocument doc = _editor.Document;
			if (find.Length == 0 || doc.ReadOnly)
				return;
			_editor.ActiveTextAreaControl.SelectionManager.ClearSelection();
			int count = 0;
			int pos = doc.TextContent.IndexOf(find, 0, Comparison);
			_editor.BeginUpdate();
			while (pos >= 0)
			{
				doc.Remove(pos, find.Length);
				doc.Insert(pos, txtReplace.Text);
				count++;
				// Searching on from after the inserted text avoids matching the replacement
				// itself: replacing "a" with "ab" in "aa" gives "aba", then "abab", and a count of
				// 2.
				pos = doc.TextContent.IndexOf(find, pos + txtReplace.Text.Length, Comparison);
			}
			_editor.EndUpdate();
			Report(count + " replaced");
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
			// Returns the keyboard focus to the editor the window was last serving.
			_editor.ActiveTextAreaControl.TextArea.Focus();
		}
	}
}
