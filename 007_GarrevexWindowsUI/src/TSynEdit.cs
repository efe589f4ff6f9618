/*
 * Extends RichTextBox into a source editor that colours keywords, function words, quoted strings
 * and comments as the text changes. The key, cut, paste and replace handlers run before the text
 * changes. They keep _lineSelfClose, one flag per row telling whether that row ends outside an
 * open multi-line comment, in step with the coming row count, and they record in
 * _needRedrawColorRow which rows to recolour. OnTextChanged then recolours those rows with
 * MakeColorSyntax, which tokenises through ParseLine and picks colours through Lookup, and it
 * carries a changed comment state on to later rows. Assigning Text or Rtf, or loading a file,
 * recolours everything.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using Garrevex.Common;
namespace Garrevex.Windows.UI
{
    /// <summary>
    /// RichTextBoxçä»£ç ç¼è¾å¨
    /// </summary>
    [ToolboxItem(false)]
    public class TSynEdit : RichTextBox
    {
        /// <summary>
        /// One token built by ParseLine: its text, its offset within the row string being parsed,
        /// and its length. MakeColorSyntax adds the row's start index to the offset to select the
        /// token in the control.
        /// </summary>
        private struct WordAndPosition
        {
            /// <summary>
            /// åè¯
            /// </summary>
            public string Word;

            /// <summary>
            /// åè¯çå¼å§ä½ç½®
            /// </summary>
            public int Position;

            /// <summary>
            /// åè¯çé¿åº¦
            /// </summary>
            public int Length;
        }

        /// <summary>
        /// The recolour that OnTextChanged has waiting. startPos is a character index whose row is
        /// recoloured first, or -1 when nothing is queued. RowNums is how many rows from there.
        /// lastAddRowIndex is the last line-state index inserted by a paste or replace, or -1.
        /// </summary>
        private struct NeedRedrawColorRow
        {
            /// <summary>
            /// éè¦éæ°ç»è²çç¬¬ä¸è¡
            /// </summary>
            public int startPos;

            /// <summary>
            /// éè¦éæ°ç»è²çè¡æ°ç®
            /// </summary>
            public int RowNums;

            /// <summary>
            /// æè¿ä¸è¡è®°å½
            /// </summary>
            public int lastAddRowIndex;
        }

        /// <summary>
        /// Delegate behind TextChangedByPressKey. OnTextChanged invokes it once for each change
        /// made while _pressKey is set.
        /// </summary>
        private EventHandler TextChangedByPressKeyEvent;
        /// <summary>
        /// ç¨äºæ è®°æ¯ä¸è¡ä»£ç æ¯å¦ç»æï¼å¯¹å¤è¡æ³¨éå¯ä»¥ç¨å°
        /// </summary>
        private System.Collections.ArrayList _lineSelfClose;
        /// <summary>
        /// éè¦éæ°ç»è²çè¡åæ°ç®
        /// </summary>
        private NeedRedrawColorRow _needRedrawColorRow;
        /// <summary>
        /// å¤è¡æ³¨éååæ æè®°
        /// </summary>
        private string _multiRowRemHead;
        private string _multiRowRemTail;

        /// <summary>
        /// å¼å·æ éå¯¹è±¡
        /// </summary>
        [Browsable(false)]
        public TSynQuotaCollection Quota;

        /// <summary>
        /// Tokens of the row parsed last, held as WordAndPosition values. ParseLine clears and
        /// refills the list and MakeColorSyntax reads it straight after, so it only holds until the
        /// next ParseLine call.
        /// </summary>
        private System.Collections.ArrayList _theBuffer;

        /// <summary>
        /// å³é®è¯ç¥ç¹ç¸
        /// </summary>
        private TSynHighlighter _keyWordHighlighter;

        /// <summary>
        /// é¢å¤çå³é®å­
        /// </summary>
        private TStringList _extraKeys;

        /// <summary>
        /// é¢å¤å½æ°å­
        /// </summary>
        private TStringList _extraFunction;

        /// <summary>
        /// æ®éåè¯ç¥ç¹ç¸
        /// </summary>
        private TSynHighlighter _commonHighlighter;

        /// <summary>
        /// å½æ°ç¥ç¹ç¸
        /// </summary>
        private TSynHighlighter _functionHighlighter;

        /// <summary>
        /// æ³¨éç¥ç¹ç¸
        /// </summary>
        private TSynHighlighter _commentHighlighter;

        /// <summary>
        /// æé®ç¥ç¹ç¸ï¼ç¨äºè¡¨ç¤ºæ¯ä¸æ¯æé®æä½å¼èµ·çä¿®æ¹çææ¬
        /// </summary>
        private bool _pressKey = false;

        private string _SingleRowRemark = "";

        /// <summary>
        /// When false, OnTextChanged recolours nothing. Every key sets it first, and the Text, Rtf
        /// and LoadFile paths clear it after their own full recolour.
        /// </summary>
        private bool _NeedReDrawColor = false;

        /// <summary>
        /// While _paint is false, WndProc drops paint messages and OnTextChanged ignores further
        /// text changes. While _scroll is false, WndProc drops scroll messages. Both flags are
        /// cleared while rows are recoloured and set again in finally blocks.
        /// </summary>
        private bool _paint = true;
        private bool _scroll = false;

        public TSynEdit()
        {
            _extraKeys = new TStringList();
            _extraFunction = new TStringList();

            _keyWordHighlighter = new TSynHighlighter();
            _commentHighlighter = new TSynHighlighter();
            _functionHighlighter = new TSynHighlighter();
            _commonHighlighter = new TSynHighlighter();
            // The fallback highlighter takes the control's own colour and style, so ordinary words
            // are repainted plain.
            _commonHighlighter.ForeColor = this.ForeColor;
            _commonHighlighter.fontStyle = this.Font.Style;

            _theBuffer = new System.Collections.ArrayList();
            _SingleRowRemark = "";
            _multiRowRemHead = "";
            Quota = new TSynQuotaCollection();

            // With word wrap off, GetLineFromCharIndex counts the same rows as Lines, and every
            // row index in this class relies on that.
            this.WordWrap = false;
            this.AcceptsTab = true;
            this.Multiline = true;
// KeyDown is raised before the control applies the key, so the handler still sees the text and
// selection as they were before the edit.
this.KeyDown+=new KeyEventHandler(OnKeyEventHandler);
            _needRedrawColorRow.startPos = -1;
            _needRedrawColorRow.lastAddRowIndex = -1;
            _lineSelfClose = new System.Collections.ArrayList();
            this.DetectUrls = false;
            // This goes through the new Text setter, whose full recolour leaves _lineSelfClose
            // with the single entry an empty text needs.
            this.Text = "";
           
            this.Paint+=new PaintEventHandler(TSynEdit_Paint);
        }

        /// <summary>
        /// æç»¼£¬æçè¯æ¯å¦æ¯å©ä½å½æ°
        /// </summary>
        /// <param name="Word"></param>
        /// <returns></returns>
        private bool IsExtraFunction(string Word)
        {
            // A linear scan of ExtraFunction. When the function highlighter's IsIgnoreCase is set,
            // both sides are upper-cased first, so "tostring" then matches an entry "ToString".
            for (int i = 0; i < _extraFunction.Count; i++)
            {
                if (_functionHighlighter.IsIgnoreCase && _extraFunction[i].ToUpper() == Word.ToUpper())
                {
                    return true;
                }
                if (!_functionHighlighter.IsIgnoreCase && _extraFunction[i] == Word)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// æç»¼£¬æçè¯æ¯å¦æ¯å©ä½å³é®å­
        /// </summary>
        /// <param name="Word"></param>
        /// <returns></returns>
        private bool IsExtraKeys(string Word)
        {
            // The same scan as IsExtraFunction, over ExtraKeys and following the keyword
            // highlighter's case setting.
            for (int i = 0; i < _extraKeys.Count; i++)
            {
                if (_keyWordHighlighter.IsIgnoreCase && _extraKeys[i].ToUpper() == Word.ToUpper())
                {
                    return true;
                }
                if (!_keyWordHighlighter.IsIgnoreCase && _extraKeys[i] == Word)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ä»£ç å å¼ºå®¹éä¿®æ¹äºäºä»¶ï¼éè¿æé®æä½å¼èµ·æä»¶æ¬ä¿®æ¹æ¶è§¦å
        /// </summary>
        public event EventHandler TextChangedByPressKey
        {
            add
            {
                TextChangedByPressKeyEvent += value;
            }
            remove
            {
                TextChangedByPressKeyEvent -= value;
            }
        }

        /// <summary>
        /// Walks back from Index to the character just after the previous '\n', or to 0. For Text
        /// "ab\ncd" and Index 4 it stops at 3. Index may equal Text.Length, because only
        /// Text[Result - 1] is read.
        /// </summary>
        private int GetRowBeginPos(int Index)
        {
            int Result = Index;
            while (Result > 0 && this.Text[Result - 1] != '\n')
            {
                Result--;
            }
            return Result;
        }

        /// <summary>
        /// å å¼ºåªå¾è¿ééå¥½çå¤ç
        /// </summary>
        public new void Cut()
        {
            // Before the cut, each extra row the selection spans loses its state entry, and only
            // the row where the selection begins is queued. A selection holding one '\n' spans 2
            // rows, so one entry after the current row is removed.
            if (this.SelectionLength > 0 && this.Enabled && !this.ReadOnly)
            {
                _needRedrawColorRow.startPos = GetRowBeginPos(this.SelectionStart);
                _needRedrawColorRow.RowNums = 1;
                int CR = GetNewLineNum(this.Text.Substring(this.SelectionStart, this.SelectionLength));
                int currentRowIndex = this.GetLineFromCharIndex(this.SelectionStart);
                for (int i = 1; i < CR; i++)
                {
                    _lineSelfClose.RemoveAt(currentRowIndex + 1);
                }
                base.Cut();
                _pressKey = true;
            }
        }

        /// <summary>
        /// æ£æ¥åªè´´ç¬¬å¯ä»¥å¯ä»
        /// </summary>
        /// <returns></returns>
        public bool CanPaste()
        {
            // True only when the clipboard offers text in one of the three text formats and a
            // string can actually be read from it.
            if (this.CanPaste(DataFormats.GetFormat(DataFormats.StringFormat)) ||
           this.CanPaste(DataFormats.GetFormat(DataFormats.UnicodeText)) ||
           this.CanPaste(DataFormats.GetFormat(DataFormats.Text)))
            {
                object ClipObj = Clipboard.GetDataObject().GetData(typeof(string));
                if (ClipObj != null)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// å¥½å¤æå¤çå¯¹äºç²è´´å¤å¶
        /// </summary>
        /// <returns></returns>
        private bool DoWithPaste()
        {
            // Reads the clipboard text and, when it is longer than one character, drops one
            // trailing '\r' or '\n' and writes the trimmed text back. The later insertion from the
            // clipboard then uses the same text DoWithReplace measured. Returns false when no text
            // format is offered.
            _needRedrawColorRow.lastAddRowIndex = -1;
            //paste
            if (this.CanPaste(DataFormats.GetFormat(DataFormats.StringFormat)) ||
           this.CanPaste(DataFormats.GetFormat(DataFormats.UnicodeText)) ||
           this.CanPaste(DataFormats.GetFormat(DataFormats.Text)))
            {
                string ReplaceText = (string)Clipboard.GetDataObject().GetData(DataFormats.StringFormat);
                //ä¸æ¾å°ï¼èªå¨å¨ç©ºéæ¶ä¼å¤äºä¸ä¸ªæ¢è¡ç¨
                if (ReplaceText.Length > 1)
                {
                    if (ReplaceText[ReplaceText.Length - 1] == '\r' || ReplaceText[ReplaceText.Length - 1] == '\n')
                    {
                        ReplaceText = ReplaceText.Substring(0, ReplaceText.Length - 1);
                        Clipboard.SetDataObject(ReplaceText, true);
                    }
                }
                return DoWithReplace(ReplaceText);
            }
            return false;
        }

        /// <summary>
        /// å¥½å¤æå¤çå¯¹äºéæ©æ¿æ¢å¤çåå¶
        /// </summary>
        /// <param name="replaceText">object</param>
        /// <returns>bool</returns>
        private bool DoWithReplace(object replaceText)
        {
            // Adjusts _lineSelfClose before the current selection is replaced by replaceText. CR
            // is the row count of the new text and selectTextCR that of the selection, 1 when
            // nothing is selected. The difference is inserted as true entries at row
            // currentRowIndex + CR, or removed from there. Example: with no selection, pasting
            // "a\nb\nc" gives CR 3 and selectTextCR 1, so two entries are inserted. CR rows from
            // the selection's row are queued.
            _needRedrawColorRow.lastAddRowIndex = -1;
            object ClipObj = replaceText;
            if (ClipObj != null)
            {
                string ReplaceText = ClipObj.ToString();
                //paste
                int CR = GetNewLineNum(ReplaceText);

                _needRedrawColorRow.startPos = GetRowBeginPos(this.SelectionStart);
                _needRedrawColorRow.RowNums = CR;
                int selectTextCR = 1;
                if (this.SelectionLength > 0)
                {
                    selectTextCR = GetNewLineNum(this.Text.Substring(this.SelectionStart, this.SelectionLength));
                }
                int currentRowIndex = this.GetLineFromCharIndex(this.SelectionStart);
                // When the insert index lies past the end, the entry is appended instead.
                // ArrayList.Add returns the new index, which lastAddRowIndex keeps for
                // OnTextChanged.
                for (int i = 1; i <= CR - selectTextCR; i++)
                {
                    if (currentRowIndex + CR >= _lineSelfClose.Count)
                    {
                        _needRedrawColorRow.lastAddRowIndex = _lineSelfClose.Add(true);
                    }
                    else
                    {
                        _lineSelfClose.Insert(currentRowIndex + CR, true);
                        _needRedrawColorRow.lastAddRowIndex = currentRowIndex + CR;
                    }
                }
                // The new text has fewer rows. Each removal takes the same index, so later entries
                // move up, and lastAddRowIndex points to the row before them.
                for (int i = 1; i <= selectTextCR - CR; i++)
                {
                    _lineSelfClose.RemoveAt(currentRowIndex + CR);
                    _needRedrawColorRow.lastAddRowIndex = currentRowIndex + CR - 1;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Updates the line states through DoWithPaste, which may trim the clipboard text. It then
        /// inserts the text through the base SelectedText, so this class's SelectedText setter does
        /// not adjust the states a second time.
        /// </summary>
        public new void Paste()
        {
            if (this.CanPaste() && this.Enabled && !this.ReadOnly)
            {
                DoWithPaste();
                _NeedReDrawColor = true;
                _pressKey = true;
                base.SelectedText = (string)Clipboard.GetDataObject().GetData(DataFormats.StringFormat);
            }
        }

        /// <summary>
        /// The format argument is ignored; clipboard text is always pasted as a string.
        /// </summary>
        public new void Paste(DataFormats.Format clipFormat)
        {
            Paste();
        }

        /// <summary>
        /// Number of rows a string spans: one plus its '\n' count. "" gives 1, "a\nb" gives 2, and
        /// "a\n" also gives 2 because the empty row after the break counts.
        /// </summary>
        private int GetNewLineNum(string s)
        {
            Regex reg = new Regex("\n", RegexOptions.None);
            Match theMatch;
            int Result = 1;
            for (theMatch = reg.Match(s); theMatch.Success; theMatch = theMatch.NextMatch())
            {
                Result++;
            }
            return Result;
        }

        /// <summary>
        /// Every key first clears any queued row and marks the change as key-driven. The branches
        /// then add or remove _lineSelfClose entries for the rows the key is about to create or
        /// join, and queue rows for OnTextChanged.
        /// </summary>
        private void OnKeyEventHandler(object sender, KeyEventArgs e)
        {
            _needRedrawColorRow.startPos = -1;
            _needRedrawColorRow.lastAddRowIndex = -1;
            _NeedReDrawColor = true;
            _pressKey = true;
            // Enter: a new state entry copied from the current row is inserted after it. Only a
            // split in the middle of a line asks for a recolour, covering the two rows that
            // result. Rows inside a selection that Enter replaces lose their entries first.
            if (e.KeyValue == 13)
            {
                if (this.SelectionLength > 0)
                {
                    int CR = GetNewLineNum(this.Text.Substring(this.SelectionStart, this.SelectionLength));
                    int currentRowIndex = this.GetLineFromCharIndex(this.SelectionStart);
                    for (int i = 1; i < CR; i++)
                    {
                        _lineSelfClose.RemoveAt(currentRowIndex + 1);
                    }
                }
                //åéå¾å°æ­¤æ¬¡è¾å¥çåè¯ç
                if (Text.Length > SelectionStart && this.Text[this.SelectionStart] == '\n')
                {
                   
                    // The caret sits just before a '\n', at the end of a row that is not the last.
                    // The new empty row inherits the current row's state and nothing needs
                    // recolouring.
                    _NeedReDrawColor = false;
                    int selectRow = this.GetLineFromCharIndex(this.SelectionStart);
                    if (selectRow == this.Lines.Length - 1)
                    {
                        _lineSelfClose.Add(_lineSelfClose[selectRow]);
                    }
                    else
                    {
                        _lineSelfClose.Insert(selectRow + 1, _lineSelfClose[selectRow]);
                    }
                }
                else if (SelectionStart > 0 && this.Text[this.SelectionStart - 1] == '\n')
                {
                    // The caret sits just after a '\n', at the start of a row. The row moves down
                    // unchanged with its colours, so only a copied state entry is added.
                    _NeedReDrawColor = false;
                    int selectRow = this.GetLineFromCharIndex(this.SelectionStart);
                    if (selectRow == this.Lines.Length - 1)
                    {
                        _lineSelfClose.Add(_lineSelfClose[selectRow]);
                    }
                    else
                    {
                        _lineSelfClose.Insert(selectRow + 1, _lineSelfClose[selectRow]);
                    }
                }
                else
                {
                    // This branch also takes a caret at the very end of the text after a non-empty
                    // last row, because neither neighbouring character there is a '\n'.
                    _NeedReDrawColor = true;
                    _needRedrawColorRow.startPos = GetRowBeginPos(this.SelectionStart);
                    _needRedrawColorRow.RowNums = 2;
                    int selectRow = this.GetLineFromCharIndex(this.SelectionStart);
                    if (selectRow == this.Lines.Length - 1)
                    {
                        _lineSelfClose.Add(_lineSelfClose[selectRow]);
                    }
                    else
                    {
                        _lineSelfClose.Insert(selectRow + 1, _lineSelfClose[selectRow]);
                    }
                }
            }
            else if (e.KeyValue == 8)
            {
                //åéå¾å°æ­¤æ¬¡è¾å¥çåè¯ç
                if (SelectionStart >= 1 && this.Text[this.SelectionStart - 1] == '\n' && this.SelectionLength == 0)
                {
                    // Backspace with a bare caret just after '\n' joins this row onto the previous
                    // one. The previous row is queued for recolouring and this row's state entry
                    // is removed.
                    _NeedReDrawColor = true;
                    _needRedrawColorRow.startPos = GetRowBeginPos(this.SelectionStart - 1);
                    _needRedrawColorRow.RowNums = 1;
                    _lineSelfClose.RemoveAt(this.GetLineFromCharIndex(this.SelectionStart));
                }
                else
                {
                    // Otherwise Backspace edits inside the current row, or removes a selection
                    // whose extra rows lose their entries as in Cut.
                    _NeedReDrawColor = true;
                    _needRedrawColorRow.startPos = GetRowBeginPos(this.SelectionStart);
                    _needRedrawColorRow.RowNums = 1;
                    if (this.SelectionLength > 0)
                    {
                        int CR = GetNewLineNum(this.Text.Substring(this.SelectionStart, this.SelectionLength));
                        int currentRowIndex = this.GetLineFromCharIndex(this.SelectionStart);
                        for (int i = 1; i < CR; i++)
                        {
                            _lineSelfClose.RemoveAt(currentRowIndex + 1);
                        }
                    }
                }
            }
            else if (e.KeyValue == 46)
            {
                //åéå¾å°æ­¤æ¬¡è¾å¥çåè¯ç
                _NeedReDrawColor = true;
                // Delete recolours the current row. A selection drops the entries of its extra
                // rows, and a bare caret before '\n' pulls the next row up, so that row's entry
                // goes.
                _needRedrawColorRow.startPos = GetRowBeginPos(this.SelectionStart);
                _needRedrawColorRow.RowNums = 1;
                if (this.SelectionLength > 0)
                {
                    int CR = GetNewLineNum(this.Text.Substring(this.SelectionStart, this.SelectionLength));
                    int currentRowIndex = this.GetLineFromCharIndex(this.SelectionStart);
                    for (int i = 1; i < CR; i++)
                    {
                        _lineSelfClose.RemoveAt(currentRowIndex + 1);
                    }
                }
                else if (this.SelectionStart < this.Text.Length && this.Text[this.SelectionStart] == '\n')
                {
                    _lineSelfClose.RemoveAt(this.GetLineFromCharIndex(this.SelectionStart) + 1);
                }
            }
            else
            {
                //åç°æ¯cût
                if (e.Control && e.KeyCode == Keys.F)
                {
                    // Ctrl+F and Ctrl+R open the find and replace dialogs for this editor and mark
                    // the key handled.
                    FormReplaceDialog.ShowFind(this);
                    e.Handled = true;
                    return;
                }
                //åç°æ¯cçt
                else if (e.Control && e.KeyCode == Keys.R)
                {
                    FormReplaceDialog.ShowReplace(this);
                    e.Handled = true;
                    return;
                }
                //åç°æ¯cvt
                else if (e.Control && (e.KeyValue == 86 || e.KeyValue == 118))
                {
                    // Ctrl with key value 86 or 118 goes to DoWithPaste, which updates the line
                    // states and returns true when there is text to paste. In that case the key
                    // stays unhandled, so the control performs the paste itself; with nothing to
                    // paste the key is marked handled.
                    e.Handled = !this.DoWithPaste();
                }
                else
                {
                    // Any other key, modifier keys included, queues the current row for
                    // recolouring.
                    _NeedReDrawColor = true;
                    _needRedrawColorRow.startPos = GetRowBeginPos(this.SelectionStart);
                    _needRedrawColorRow.RowNums = 1;
                }
            }
        }

        /// <summary>
        /// æçä»£ç è¡æ³¨éç¬¦å·ï¼æ¯å¦#ï¼
        /// </summary>
        [Browsable(false)]
        public string SingleRowRemark
        {
            get
            {
                return _SingleRowRemark;
            }
            set
            {
                // Markers longer than two characters throw. MakeColorSyntax compares the marker
                // with the row text at a token's offset, so it can span the one-character tokens
                // ParseLine makes of punctuation. An empty marker turns single-line comments off.
                if (value.Length > 2)
                {
                    throw new Exception("单行注释符号，只能是一个或者2个字符");
                }
                _SingleRowRemark = value;
            }
        }

        /// <summary>
        /// å¤è¡æ³¨éå¤´é¨æ æº
        /// </summary>
        [Browsable(false)]
        public string MultiRowRemHead
        {
            get
            {
                return _multiRowRemHead;
            }
            set
            {
                // The same two-character limit applies. An empty head turns off multi-line comment
                // detection in MakeColorSyntax.
                if (value.Length > 2)
                {
                    throw new Exception("多行注释，头部注释符号，只能是一个或者2个字符");
                }
                _multiRowRemHead = value;
            }
        }

        /// <summary>
        /// å¤è¡æ³¨éå¤´é¨æ æº
        /// </summary>
        [Browsable(false)]
        public string MultiRowRemTail
        {
            get
            {
                return _multiRowRemTail;
            }
            set
            {
                if (value.Length > 2)
                {
                    throw new Exception("多行注释，头部注释符号，只能是一个或者2个字符");
                }
                _multiRowRemTail = value;
            }
        }
        /// <summary>
        /// ä»£ç å å¼ºç¼è¾å¨çææ¬
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Clears any queued row and the key flag first. The TextChanged raised by
                // base.Text then neither recolours rows nor fires TextChangedByPressKey, and the
                // whole text is recoloured afterwards with the line states rebuilt.
                _needRedrawColorRow.startPos = -1;
                _pressKey = false;
                base.Text = value;
                MakeColorSyntaxForAllText();
                _NeedReDrawColor = false;
            }
        }

        /// <summary>
        /// éæ©çææ¬
        /// </summary>
        public new string SelectedText
        {
            get
            {
                return base.SelectedText;
            }
            set
            {
                // Assigning the selection's own text does nothing. Otherwise a value longer than
                // one character loses one trailing '\r' or '\n', as pasted text does, and
                // DoWithReplace adjusts the line states before the base property inserts it.
                if (value != base.SelectedText)
                {
                    if (value.Length > 1)
                    {
                        if (value[value.Length - 1] == '\r' || value[value.Length - 1] == '\n')
                        {
                            value = value.Substring(0, value.Length - 1);
                        }
                    }
                    this.DoWithReplace(value);
                    base.SelectedText = value;
                }
            }
        }

        /// <summary>
        /// Rtfèµå¼ RTF
        /// </summary>
        public new string Rtf
        {
            get
            {
                return base.Rtf;
            }
            set
            {
                // New RTF brings its own formatting, so, as with Text, everything is recoloured
                // and the line states are rebuilt.
                base.Rtf = value;
                MakeColorSyntaxForAllText();
                _NeedReDrawColor = false;
            }
        }

        /// <summary>
        /// Each LoadFile overload loads through the base control, then recolours the whole text as
        /// the Text setter does.
        /// </summary>
        public new void LoadFile(string path)
        {
            base.LoadFile(path);
            this.MakeColorSyntaxForAllText();
            _NeedReDrawColor = false;
        }

        public new void LoadFile(string path, RichTextBoxStreamType fileType)
        {
            base.LoadFile(path, fileType);
            this.MakeColorSyntaxForAllText();
            _NeedReDrawColor = false;
        }

        public new void LoadFile(System.IO.Stream data, RichTextBoxStreamType fileType)
        {
            base.LoadFile(data, fileType);
            this.MakeColorSyntaxForAllText();
            _NeedReDrawColor = false;
        }

        /// <summary>
        /// å ¥æ duilieè£
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool PreProcessMessage(ref Message msg)
        {
            // The Windows paste message WM_PASTE (0x0302) is reported as handled with a zero
            // result instead of being passed on.
            if (msg.Msg == 0x0302)
            {
                msg.Result = System.IntPtr.Zero;
                return true;
            }
            return base.PreProcessMessage(ref msg);
        }

        /// <summary>
        /// ç®¨é® NeoEdit çä»»æä¸é¢ï¼ å  å¼ºå ç¼è¾å¨æ°´æçï¼å¤§å®¶å¢æ ä¸æåçéçåå¼¹äºã
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // WM_PAINT (0x000f) is dropped while _paint is false, so the selection moves made
            // during a recolour are not drawn. WM_HSCROLL and WM_VSCROLL (0x0114, 0x0115) are
            // dropped while _scroll is false.
            if (m.Msg == 0x000f)
            {
                if (_paint)
                {
                    base.WndProc(ref m);
                }
                else
                {
                    m.Result = System.IntPtr.Zero;
                }
                return;
            }
            if (m.Msg == 0x0114 || m.Msg == 0x0115)
            {
                if (_scroll)
                {
                    base.WndProc(ref m);
                }
                else
                {
                    m.Result = System.IntPtr.Zero;
                }
                return;
            }
            // WM_PASTE is always swallowed with a zero result.
            if (m.Msg == 0x0302)
            {
                m.Result = System.IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// å³é®è¯ç¥ç¹ç¸
        /// </summary>
        protected TSynHighlighter KeyWordHighlighter
        {
            get
            {
                return _keyWordHighlighter;
            }
            set
            {
                _keyWordHighlighter = value;
            }
        }

        /// <summary>
        /// é¢å¤çå³é®è¯
        /// </summary>
        public TStringList ExtraKeys
        {
            // Extra words that Lookup paints with the keyword highlighter. The list object itself
            // is returned, so words added to it are used from the next recolour on.
            get
            {
                return _extraKeys;
            }
        }

        /// <summary>
        /// é¢å¤çå½æ°å­
        /// </summary>
        public TStringList ExtraFunction
        {
            get
            {
                return _extraFunction;
            }
        }


        /// <summary>
        /// å½æ°ç¥ç¹ç¸
        /// </summary>
        protected TSynHighlighter FunctionHighlighter
        {
            get
            {
                return _functionHighlighter;
            }
            set
            {
                _functionHighlighter = value;
            }
        }

        /// <summary>
        /// æ³¨éç¥ç¹ç¸
        /// </summary>
        protected TSynHighlighter CommentHighlighter
        {
            get
            {
                return _commentHighlighter;
            }
            set
            {
                _commentHighlighter = value;
            }
        }

        /// <summary>
        /// å¼å¯æä»¶ï¼ RriebeText changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(System.EventArgs e)
        {
            // If a recolour is queued, it recolours those rows, follows a changed multi-line
            // comment state on to later rows, and restores the selection. After that it raises
            // TextChangedByPressKey for key-driven changes.
            base.OnTextChanged(e);
            // Changes made while _paint is false, that is during a recolour, are ignored, so they
            // cannot start another recolour.
            if (!_paint)
                return;
            // Resets colour and font at the caret or selection to the plain ones, so text typed
            // next does not carry on the colour of a neighbouring keyword or comment.
            this.SetSelection(_commonHighlighter);
           
            _paint = false;
            _scroll = false;
            //åå§åï¼å¯¹äºç©ºçtextéé 
            if (Text == "" && _lineSelfClose.Count == 0)
            {
                // An empty editor needs exactly one state entry, for its single empty row.
                _lineSelfClose.Add(true);
            }
            try
            {
                if (_NeedReDrawColor)
                {
                    //ç¬¬ä¸æç®å¹¶èªå¨ç«èä¼äº§çææ¬ä¿®æ¹ï¼ææææä½è¾å¤ç
                    if (_needRedrawColorRow.startPos >= 0)
                    {
                        //ç¬¬ä¸æç®å¹¶èªå¨ç«èä¼äº§çææ¬ä¿®æ¹
                        if (_lineSelfClose.Count == this.Lines.Length - 1 && _needRedrawColorRow.lastAddRowIndex != -1)
                        {
                            // A paste or replace inserted entries, yet the list still holds one
                            // fewer than the control's rows, so one more true entry goes in at the
                            // last inserted index.
                            _lineSelfClose.Insert(_needRedrawColorRow.lastAddRowIndex, true);
                        }
                        _needRedrawColorRow.lastAddRowIndex = -1;


                        //çé¨åæ¯ç¨äºä¿åéæ°ç»è²åï¼é¼ æ ä½ç½®ï¼éæ©å¯¹è±¡
                        int oldSelectionStart = this.SelectionStart;
                        int oldSelectionLength = this.SelectionLength;
                        // selectRow is the first row to recolour, and the rows below are counted
                        // from it.
                        int selectRow = this.GetLineFromCharIndex(_needRedrawColorRow.startPos);
                        // Rows removed by an edit over a multi-row selection drop their state entries.
                        while (this.Lines.Length > 0 && _lineSelfClose.Count > this.Lines.Length && selectRow + 1 < _lineSelfClose.Count)
                        {
                            _lineSelfClose.RemoveAt(selectRow + 1);
                        }

                        //é¦å éæ°ç»åå°çè¡


                        int nextStart = 0;
                        int row = 0;
                        // Recolours RowNums rows from selectRow. nextStart is each row's first
                        // character: the row start for the first row, then the previous start plus
                        // the previous row's length plus 1 for its '\n'. A first row "ab" starting
                        // at 10 puts the next row at 13.
                        for (; row < _needRedrawColorRow.RowNums && row < Lines.Length; row++)
                        {
                            if (row == 0)
                            {
                                nextStart = GetRowBeginPos(_needRedrawColorRow.startPos);
                            }
                            else
                            {
                                nextStart = nextStart + this.Lines[row + selectRow - 1].Length + 1;
                            }
                            this.MakeColorSyntax(nextStart, row + selectRow);
                        }


                        //2æç®çå¤è¡æ³¨ée
                        int lastRow = _needRedrawColorRow.RowNums - 1 + selectRow;
                        // When that row now ends outside a comment, the following rows are
                        // recoloured one at a time while each next row's stored state differs from
                        // the updated state of the row above it. The walk stops at the first row
                        // whose stored state already agrees.
                        if ((bool)_lineSelfClose[lastRow])
                        {
                            for (; lastRow + 1 < this.Lines.Length && (bool)_lineSelfClose[lastRow] != (bool)_lineSelfClose[lastRow + 1]; lastRow++)
                            {
                                nextStart = nextStart + this.Lines[lastRow].Length + 1;
                                this.MakeColorSyntax(nextStart, lastRow + 1);
                            }
                        }
                        else if (lastRow + 1 < this.Lines.Length)
                        {
                            nextStart = nextStart + this.Lines[lastRow].Length + 1;
                            //æ¥æ¾æååå°æ³¨éå°¾çä½ç½®
                            int SE_RowRemTail = this.Text.IndexOf(MultiRowRemTail, nextStart);
                            int SE_currentRow;
                            if (SE_RowRemTail > 0)
                            {
                                this.SelectionStart = nextStart;
                                this.SelectionLength = SE_RowRemTail - nextStart + MultiRowRemTail.Length;
                                this.SetSelection(CommentHighlighter);
                                SE_currentRow = this.GetLineFromCharIndex(SE_RowRemTail);
                            }
                            else
                            {
                                this.SelectionStart = nextStart;
                                this.SelectionLength = this.Text.Length - nextStart;
                                this.SetSelection(CommentHighlighter);
                                SE_currentRow = this.Lines.Length - 1;
                            }
                            for (int i = lastRow + 1; i < SE_currentRow; i++)
                            {
                                _lineSelfClose[i] = false;
                            }
                            if (SE_RowRemTail > 0)
                            {
                                _lineSelfClose[SE_currentRow] = true;
                            }
                            else
                            {
                                _lineSelfClose[SE_currentRow] = false;
                            }
                        }
                        _scroll = true;

                        //æä»åéæ°ç»è²åï¼é¼ æ ä½ç½®ï¼éæ©å¯¹è±¡
                        this.SelectionStart = oldSelectionStart;
                        this.SelectionLength = oldSelectionLength;
                        _needRedrawColorRow.startPos = -1;
                    }
                    else
                    {
                        // With no queued row (startPos -1), nothing is recoloured and only
                        // scrolling is turned back on.
                        _scroll = true;
                    }
                }
                // After any change the next one recolours by default; the paths that recolour
                // everything clear this flag after their own recolour.
                _NeedReDrawColor = true;
            }
            catch (Exception Err)
            {
                // A failed recolour is shown in a dialog and not rethrown. The finally block still
                // turns painting and scrolling back on, so the control does not stay frozen.
                ExceptionDialog.Show("代码着色出错,请将错误信息mailTo:dev@mail.example", "警告", Err);
            }
            finally
            {
                _scroll=true;
                _paint=true;
            }
            // The event is raised only for changes marked by the key, cut or paste handlers, once
            // per change, and then the mark is cleared.
            if (_pressKey)
            {
                if (this.TextChangedByPressKeyEvent != null)
                {
                    TextChangedByPressKeyEvent(this, new EventArgs());
                }
                _pressKey = false;
            }
        }
        /// <summary>
        /// Paints whatever is currently selected with the highlighter's colour and a new Font made
        /// from the control's font and the highlighter's style. The caller must select the range
        /// first.
        /// </summary>
        private void SetSelection(TSynHighlighter highlighter)
        {
            base.SelectionColor = highlighter.ForeColor;
            base.SelectionFont = new Font(Font, highlighter.fontStyle);
        }


        /// <summary>
        /// å¯¹è¡row-1å¼å¤´è¿è¡participleåroçäº§çs è¿è¡éæ°ç»è²
        /// </summary>
        /// <param name="s"></param>
        /// <param name="row"></param>
        private void MakeColorSyntax(int start, int row)
        {
            // Recolours one row: start is its first character's index in Text and row is its index
            // in Lines. It reads the previous row's state to learn whether this row opens inside a
            // multi-line comment. It then writes this row's state: true when the row ends outside
            // a comment, false when one is still open. Rows past the end of Lines are ignored.
            if (row < this.Lines.Length)
            {
                string s = this.Lines[row];
                //åç¶åºè¡æ¯å¦æå¤è¡æ³¨éº»çåè¯ï¼
                if (row > 0 && !(bool)_lineSelfClose[row - 1])
                {
                    //æ¥æ¾æååå°æ³¨éå°¾çä½ç½®
                    int SE_RowRemTail = s.IndexOf(MultiRowRemTail);
                    // The row continues a comment from above. Up to and including the tail is
                    // painted as comment, and the rest is parsed with start moved past the tail.
                    // With no tail the whole row is comment and stays open.
                    if (SE_RowRemTail >= 0)
                    {
                        this.SelectionStart = start;
                        this.SelectionLength = SE_RowRemTail + MultiRowRemTail.Length;
                        this.SetSelection(CommentHighlighter);
                        s = s.Substring(SE_RowRemTail + MultiRowRemTail.Length);
                        start = start + SE_RowRemTail + MultiRowRemTail.Length;
                    }
                    else
                    {
                        this.SelectionStart = start;
                        this.SelectionLength = s.Length;
                        this.SetSelection(CommentHighlighter);
                        _lineSelfClose[row] = false;
                        return;
                    }
                }
                // ParseLine fills _theBuffer with offsets relative to s. start follows s, so each
                // selection begins at token offset plus start.
                ParseLine(s);
                for (int i = 0; i < _theBuffer.Count; i++)
                {
                    WordAndPosition wordAndPosition = (WordAndPosition)_theBuffer[i];
                    // The marker is compared with the row text at the token's offset, so "//"
                    // matches even though its characters are separate tokens. A quoted string is
                    // one token starting at its quote, so markers inside quotes are not seen. A
                    // word listed in the comment highlighter also starts a comment. The rest of
                    // the row is painted and the row ends closed.
                    if ((SingleRowRemark.Length > 0 && s.Length >= wordAndPosition.Position + SingleRowRemark.Length && s.Substring(wordAndPosition.Position, SingleRowRemark.Length) == SingleRowRemark) || _commentHighlighter.IsInclude(wordAndPosition.Word))
                    {
                        this.Select(wordAndPosition.Position + start, s.Length - wordAndPosition.Position);
                        this.SetSelection(_commentHighlighter);
                        _lineSelfClose[row] = true;
                        return;

                    }//æ¥æ¾æå¤è¡æ³¨é
                    else if (MultiRowRemHead.Length > 0 && MultiRowRemTail.Length > 0 && s.Length >= wordAndPosition.Position + MultiRowRemHead.Length && s.Substring(wordAndPosition.Position, MultiRowRemHead.Length) == MultiRowRemHead)
                    {
                        int SE_Start, SE_FOUND, SE_End;
                        bool SE_FindTail;
                        SE_Start = wordAndPosition.Position;
                        SE_End = i;
                        SE_FindTail = false;
                        i++;
                        while (i < _theBuffer.Count)
                        {
                            wordAndPosition = (WordAndPosition)_theBuffer[i];
                            if (wordAndPosition.Word == MultiRowRemTail)
                            {
                                SE_FindTail = true;
                                break;
                            }//åé¦éå°çµåæ³¨é, ç¬è£¡çæ¯'*'ï¼ï¼/ï¼,
                            else if (wordAndPosition.Word == MultiRowRemTail[0].ToString() && MultiRowRemTail.Length == 2)
                            {
                                i++;
                                if (i >= _theBuffer.Count)
                                {
                                    continue;
                                }
                                wordAndPosition = (WordAndPosition)_theBuffer[i];
                                if (wordAndPosition.Word == MultiRowRemTail[1].ToString())
                                {
                                    SE_FindTail = true;
                                    break;
                                }
                                continue;
                            }
                            i++;
                        }
                        if (SE_FindTail)
                        {
                            SE_End = wordAndPosition.Position + wordAndPosition.Length;
                            this.Select(SE_Start + start, SE_End - SE_Start);
                            this.SetSelection(_commentHighlighter);
                            // continue moves on to the token after the tail, so code after a
                            // closed comment on the same row is still coloured.
                            continue;
                        }
                        else
                        {
                            // With no tail on this row, the rest of it is painted as comment and
                            // the row is marked as ending inside an open comment.
                            this.Select(SE_Start + start, s.Length - SE_Start);
                            this.SetSelection(_commentHighlighter);
                            _lineSelfClose[row] = false;
                            return;
                        }
                    }
                    else
                    {
                        // Any other token gets the highlighter Lookup picks, the plain one for
                        // ordinary words, so older colours on that text are overwritten.
                        TSynHighlighter highlighter = Lookup(wordAndPosition.Word);
                        if (highlighter != null)
                        {
                            this.Select(wordAndPosition.Position + start, wordAndPosition.Length);
                            this.SetSelection(highlighter);
                        }
                    }
                }
            // Reached only when no comment is left open at the row's end.
            _lineSelfClose[row]=true;
            }
        }

        private void MakeColorSyntaxForAllText()
        {
            // Rebuilds _lineSelfClose from scratch and recolours the rows in order, so each row
            // sees the final state of the row above it. Painting and scrolling stay suppressed
            // until the finally block.
            _paint = false;
            _scroll = false;
            try
            {
                int nextStart = 0;
                _lineSelfClose.Clear();
                for (int row = 0; row < this.Lines.Length; row++)
                {
                    // The entry is added before the row is coloured, because MakeColorSyntax
                    // writes _lineSelfClose[row].
                    _lineSelfClose.Add(true);
                    if (row == 0)
                    {

                        nextStart = 0;
                    }
                    else
                    {
                        // Row starts add up: the previous start, plus the previous row's length,
                        // plus one for its '\n'.
                        nextStart = nextStart + this.Lines[row - 1].Length + 1;
                    }
                    //åé¢è¦éæ¢this.richTextBox1.Text=this.richTextBox1.Lines[i];executeï¼ä¸ç¶åé¢æç¬¬ä¸å¥å­ä¼è¦çå¼ºè²ï¼èä¸è²
                    this.MakeColorSyntax(nextStart, row);
                }
                // An empty control has no rows in Lines but still gets the one state entry that
                // OnTextChanged expects for empty text.
                if (this.Lines.Length == 0)
                {
                    _lineSelfClose.Add(true);
                }
                _scroll = true;
            }
            finally
            {
                _scroll = true;
                _paint = true;
            }

        }
        private TSynHighlighter Lookup(string word)
        {
            // Checks in a fixed order: keyword words, ExtraKeys, function words, ExtraFunction,
            // comment words, and otherwise the common highlighter. It never returns null, and a
            // word in several lists takes the first match.
            TSynHighlighter Result = null;
            if (_keyWordHighlighter.IsInclude(word))
            {
                Result = _keyWordHighlighter;
            }
            else if (this.IsExtraKeys(word))
            {
                Result = _keyWordHighlighter;
            }
            else if (_functionHighlighter.IsInclude(word))
            {
                Result = _functionHighlighter;
            }
            else if (this.IsExtraFunction(word))
            {
                Result = _functionHighlighter;
            }
            else if (_commentHighlighter.IsInclude(word))
            {
                Result = _commentHighlighter;
            }
            else
            {
                Result = _commonHighlighter;
            }
            return Result;
        }

        /// <summary>
        /// åææ¯ä¸è¡çåè¯
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private int ParseLine(string s)
        {
            _theBuffer.Clear();
            // A token is a run of word characters, or any single other character except space,
            // form feed, tab and vertical tab. So "x+=1" gives x, +, =, 1, and whitespace never
            // forms a token.
            System.Text.RegularExpressions.Regex reg =
            new Regex("\\w+|[^A-Za-z0-9_ \\f\\t\\v]", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
            Match theMatch;
            bool quotaMdl = false;
            int quotaStart = -1;
            // A placeholder with no escape string, replaced once a real quote opens.
            TSynQuota quota = new TSynQuota(' ', ' ', "");

            for (theMatch = reg.Match(s); theMatch.Success; theMatch = theMatch.NextMatch())
            {
                if (!quotaMdl)
                {
                    // Outside a string, a token equal to a configured quote's head character opens
                    // that string; the tokens inside it are not added one by one.
                    for (int i = 0; i < Quota.Count; i++)
                    {
                        TSynQuota Quota = this.Quota[i];
                        if (theMatch.Value == Quota.QuotaHead.ToString())
                        {
                            quotaMdl = true;
                            quotaStart = theMatch.Index;
                            quota = Quota;
                            break;
                        }
                    }
                    if (!quotaMdl)
                    {
                        WordAndPosition wordAndPosition = new WordAndPosition();
                        wordAndPosition.Word = theMatch.Value;
                        wordAndPosition.Position = theMatch.Index;
                        wordAndPosition.Length = theMatch.Length;
                        _theBuffer.Add(wordAndPosition);
                    }
                }//å é¦å¤å¤åæ­, æ¯å¦åæ¯å¼å·ä¸­çé¶æ®µ
                else if (quota.ShiftStr.Length > 0 && s.Length >= theMatch.Index + quota.ShiftStr.Length && s.Substring(theMatch.Index, quota.ShiftStr.Length) == quota.ShiftStr)
                {
                    // Inside a string, a token at which the escape string begins skips the match
                    // after it, unless the token is already the whole escape string. In "a\"b" the
                    // token \ at 2 matches, so the " at 3 is skipped and the string runs to the
                    // quote at 5.
                    if (theMatch.Value != quota.ShiftStr)
                    {
                        theMatch = theMatch.NextMatch();
                    }
                }
                else if (theMatch.Value == quota.QuotaTail.ToString())
                {
                    // The closing quote ends the string, and the whole string, quotes included,
                    // becomes one token at the opening quote. An unterminated string adds nothing
                    // here.
                    WordAndPosition wordAndPosition = new WordAndPosition();
                    wordAndPosition.Word = s.Substring(quotaStart, theMatch.Index - quotaStart + 1);
                    wordAndPosition.Position = quotaStart;
                    wordAndPosition.Length = wordAndPosition.Word.Length;
                    _theBuffer.Add(wordAndPosition);
                    quotaMdl = false;
                }

            }
            // A non-empty row that yields no tokens, such as only whitespace or a string left open
            // from its first character, becomes one token covering the whole row.
            if (_theBuffer.Count == 0)
            {
                if (s != "")
                {
                    WordAndPosition wordAndPosition = new WordAndPosition();
                    wordAndPosition.Word = s;
                    wordAndPosition.Position = 0;
                    wordAndPosition.Length = wordAndPosition.Word.Length;
                    _theBuffer.Add(wordAndPosition);
                }
            }
            //å¦ææåè¯æ²¡ææï¼å°è¡¥é½
            else
            {
                // Text after the last token, such as trailing spaces or an unterminated string,
                // becomes one more token. Lookup paints it plain unless it matches a list.
                WordAndPosition wordAndPosition = (WordAndPosition)_theBuffer[_theBuffer.Count - 1];
                if (wordAndPosition.Position + wordAndPosition.Length < s.Length)
                {
                    WordAndPosition newWordAndPosition = new WordAndPosition();
                    newWordAndPosition.Word = s.Substring(wordAndPosition.Position + wordAndPosition.Length);
                    newWordAndPosition.Position = wordAndPosition.Position + wordAndPosition.Length;
                    newWordAndPosition.Length = newWordAndPosition.Word.Length;
                    _theBuffer.Add(newWordAndPosition);
                }
            }
            return _theBuffer.Count;
        }
        /// <summary>
        /// _lineChars is the x position, in pixels, of the guide line TSynEdit_Paint draws. Setting
        /// LineChars to a new value invalidates the control so the line is redrawn.
        /// </summary>
        private int _lineChars = 80;
        private int LineChars
        {
            get
            {
                return _lineChars;
            }
            set
            {
                if (_lineChars >= 0 && _lineChars != value)
                {
                    _lineChars = value;
                    this.Invalidate();
                }
            }
        }
        private void TSynEdit_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel red vertical line at x = _lineChars from the top to the control's
            // height; zero or less draws nothing.
            if(_lineChars>0)
            e.Graphics.DrawLine(new Pen( Color.Red,1),new Point(_lineChars,0),new Point(_lineChars,this.Height));
        }

    }
}
