// Stand-in for the ICSharpCode.TextEditor library (not served by any package registry): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
	/// <summary>The insertion point: a line and a column of the document, both zero-based.</summary>
	public class Caret
	{
		private TextArea textArea;
		private int line;
		private int column;
		internal int cachedOffset;

		public event EventHandler PositionChanged;

		internal Caret(TextArea textArea)
		{
			this.textArea = textArea;
		}

		public int Line
		{
			get { return line; }
			set { Position = new Point(column, value); }
		}

		public int Column
		{
			get { return column; }
			set { Position = new Point(value, line); }
		}

		/// <summary>X is the column, Y the line; the value is clamped to the text.</summary>
		public Point Position
		{
			get { return new Point(column, line); }
			set
			{
				IDocument doc = textArea.Document;
				int l = Math.Max(0, Math.Min(value.Y, doc.TotalNumberOfLines - 1));
				int c = Math.Max(0, Math.Min(value.X, doc.GetLineSegment(l).Length));
				cachedOffset = doc.PositionToOffset(new Point(c, l));
				if (l == line && c == column) return;
				line = l;
				column = c;
				textArea.CaretMoved();
				if (PositionChanged != null) PositionChanged(this, EventArgs.Empty);
			}
		}

		public int Offset
		{
			get { return textArea.Document.PositionToOffset(Position); }
		}
	}

	/// <summary>
	/// The painted text view: gutter (icons, line numbers), text, selection, caret; keyboard and
	/// mouse editing. Besides the stock members it marks a running line and breakpoints.
	/// </summary>
	public class TextArea : Control
	{
		/// <summary>
		/// The tab width is fixed at 4 in this stub, whereas the real editor takes it from its
		/// TabIndent property.
		/// </summary>
		private const int TabWidth = 4;
		private const int IconBarWidth = 16;
		private static Graphics measureGraphics = Graphics.FromImage(new Bitmap(1, 1));
		private static StringFormat format = CreateFormat();

		private TextEditorControl motherTextEditorControl;
		private TextAreaControl motherTextAreaControl;
		private Caret caret;
		private SelectionManager selectionManager;
		private int firstVisibleLine;
		private int horizontalOffset;
		private int runningAt = -1;
		private List<int> breakPoints = new List<int>();
		private Point selectionAnchor;
		private bool mouseSelecting;

		public event EventHandler TextModified;

		internal TextArea(TextEditorControl motherTextEditorControl, TextAreaControl motherTextAreaControl)
		{
			this.motherTextEditorControl = motherTextEditorControl;
			this.motherTextAreaControl = motherTextAreaControl;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer |
			         ControlStyles.Selectable | ControlStyles.ResizeRedraw, true);
			BackColor = SystemColors.Window;
			Cursor = Cursors.IBeam;
			caret = new Caret(this);
			selectionManager = new SelectionManager(motherTextEditorControl.Document);
			selectionManager.SelectionChanged += delegate { Invalidate(); };
			motherTextEditorControl.DefaultDocument.Changed += DocumentChanged;
		}

		private static StringFormat CreateFormat()
		{
			StringFormat f = (StringFormat) StringFormat.GenericTypographic.Clone();
			f.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
			return f;
		}

		public IDocument Document { get { return motherTextEditorControl.Document; } }
		public Caret Caret { get { return caret; } }
		public SelectionManager SelectionManager { get { return selectionManager; } }

		/// <summary>The line being executed, highlighted; -1 for none.</summary>
		public int RunningAt
		{
			get { return runningAt; }
			set { runningAt = value; Invalidate(); }
		}

		public void AddBreakPoint(int line)
		{
			if (!breakPoints.Contains(line)) breakPoints.Add(line);
			Invalidate();
		}

		public void RemoveBreakPoint(int line)
		{
			breakPoints.Remove(line);
			Invalidate();
		}

		#region editing

		/// <summary>Inserts text at the caret, replacing the selection, and puts the caret after it.</summary>
		public void InsertString(string str)
		{
			if (Document.ReadOnly || str == null) return;
			int offset = selectionManager.HasSomethingSelected ? selectionManager.RemoveSelectedText() : caret.Offset;
			Document.Insert(offset, str);
			caret.Position = Document.OffsetToPosition(offset + str.Length);
		}

		/// <summary>Ctrl+C/X/V/A/Z and Delete; returns whether the key was handled.</summary>
		public bool ExecuteDialogKey(Keys keyData)
		{
			// Only these keys are mapped in this stub; the real editor binds many more edit
			// actions, such as Ctrl+Y for redo.
			switch (keyData)
			{
				case Keys.Control | Keys.C:
					if (selectionManager.HasSomethingSelected)
						Clipboard.SetDataObject(selectionManager.SelectedText, true);
					return true;
				case Keys.Control | Keys.X:
					if (selectionManager.HasSomethingSelected && !Document.ReadOnly)
					{
						Clipboard.SetDataObject(selectionManager.SelectedText, true);
						selectionManager.RemoveSelectedText();
					}
					return true;
				case Keys.Control | Keys.V:
					string text;
					try
					{
						text = Clipboard.GetText();
					}
					catch (System.Runtime.Serialization.SerializationException)
					{
						// Mono marks the formats of what this program copied ("System.String"...) as serialized
						// objects, then fails to read another program's text offered in them: read them as data.
						FieldInfo serializable = typeof(DataFormats.Format).GetField("is_serializable", BindingFlags.Instance | BindingFlags.NonPublic);
						PropertyInfo next = typeof(DataFormats.Format).GetProperty("Next", BindingFlags.Instance | BindingFlags.NonPublic);
						for (object f = typeof(DataFormats.Format).GetProperty("List", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); f != null; f = next.GetValue(f))
							serializable.SetValue(f, false);
						text = Clipboard.GetText();
					}
					if (!Document.ReadOnly)
						InsertString(text);
					return true;
				case Keys.Control | Keys.A:
					selectionManager.SetSelection(new DefaultSelection(Document, Point.Empty, Document.OffsetToPosition(Document.TextLength)));
					caret.Position = Document.OffsetToPosition(Document.TextLength);
					return true;
				case Keys.Control | Keys.Z:
					Document.UndoStack.Undo();
					return true;
				case Keys.Delete:
					if (Document.ReadOnly) return true;
					if (selectionManager.HasSomethingSelected)
						selectionManager.RemoveSelectedText();
					else if (caret.Offset < Document.TextLength)
						Document.Remove(caret.Offset, CharLengthAt(caret.Offset));
					return true;
			}
			return false;
		}

		private int CharLengthAt(int offset)
		{
			return offset + 1 < Document.TextLength && Document.GetCharAt(offset) == '\r' && Document.GetCharAt(offset + 1) == '\n' ? 2 : 1;
		}

		private void DocumentChanged(int offset, int removedLength, int insertedLength, bool replaceAll)
		{
			if (replaceAll)
			{
				selectionManager.SelectionCollection.Clear();
				caret.cachedOffset = -1;
				caret.Position = Point.Empty;
				firstVisibleLine = 0;
				horizontalOffset = 0;
			}
			else
			{
				int co = caret.cachedOffset;
				if (co > offset)
					co = co >= offset + removedLength ? co - removedLength + insertedLength : offset;
				caret.Position = Document.OffsetToPosition(Math.Min(co, Document.TextLength));
			}
			UpdateScrollBars();
			Invalidate();
			if (!replaceAll && TextModified != null) TextModified(this, EventArgs.Empty);
		}

		#endregion

		#region scrolling

		internal int FirstVisibleLine
		{
			get { return firstVisibleLine; }
			set
			{
				int v = Math.Max(0, Math.Min(value, Document.TotalNumberOfLines - 1));
				if (v == firstVisibleLine) return;
				firstVisibleLine = v;
				if (motherTextAreaControl.vScrollBar.Value != v && v <= motherTextAreaControl.vScrollBar.Maximum)
					motherTextAreaControl.vScrollBar.Value = v;
				Invalidate();
			}
		}

		internal int HorizontalOffset
		{
			get { return horizontalOffset; }
			set
			{
				horizontalOffset = Math.Max(0, value);
				if (motherTextAreaControl.hScrollBar.Value != horizontalOffset && horizontalOffset <= motherTextAreaControl.hScrollBar.Maximum)
					motherTextAreaControl.hScrollBar.Value = horizontalOffset;
				Invalidate();
			}
		}

		private int LineHeight { get { return Math.Max(1, Font.Height); } }
		private int VisibleLines { get { return Math.Max(1, ClientSize.Height / LineHeight); } }

		/// <summary>Scrolls the least needed to show the line.</summary>
		public void ScrollTo(int line)
		{
			if (line < firstVisibleLine)
				FirstVisibleLine = line;
			else if (line >= firstVisibleLine + VisibleLines)
				FirstVisibleLine = line - VisibleLines + 1;
		}

		public void ScrollToCaret()
		{
			ScrollTo(caret.Line);
			int x = ColumnToX(caret.Line, caret.Column);
			int width = ClientSize.Width - GutterWidth;
			if (x < horizontalOffset)
				HorizontalOffset = x - 20;
			else if (width > 40 && x > horizontalOffset + width - 10)
				HorizontalOffset = x - width + 20;
		}

		/// <summary>The caret's top-left corner in client coordinates.</summary>
		internal Point CaretPixelPosition
		{
			get { return new Point(GutterWidth - horizontalOffset + ColumnToX(caret.Line, caret.Column), (caret.Line - firstVisibleLine) * LineHeight); }
		}

		internal void CaretMoved()
		{
			ScrollToCaret();
			Invalidate();
		}

		private void UpdateScrollBars()
		{
			VScrollBar v = motherTextAreaControl.vScrollBar;
			v.Minimum = 0;
			v.LargeChange = VisibleLines;
			v.Maximum = Document.TotalNumberOfLines - 1 + VisibleLines - 1;
			if (firstVisibleLine > Document.TotalNumberOfLines - 1) FirstVisibleLine = Document.TotalNumberOfLines - 1;
			int longest = 0;
			for (int i = 0; i < Document.TotalNumberOfLines; i++)
				longest = Math.Max(longest, Document.GetLineSegment(i).Length);
			HScrollBar h = motherTextAreaControl.hScrollBar;
			int width = Math.Max(1, ClientSize.Width - GutterWidth);
			h.LargeChange = width;
			h.Maximum = (int) (longest * Measure("m")) + width;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBars();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			UpdateScrollBars();
			Invalidate();
		}

		#endregion

		#region measuring

		private int GutterWidth
		{
			get
			{
				int digits = Math.Max(3, Document.TotalNumberOfLines.ToString().Length);
				return (motherTextEditorControl.isIconBarVisible ? IconBarWidth : 0) + (int) Measure(new string('8', digits)) + 8;
			}
		}

		private float Measure(string s)
		{
			if (s.Length == 0) return 0;
			return measureGraphics.MeasureString(s, Font, PointF.Empty, format).Width;
		}

		/// <summary>The text as shown: tabs expanded, spaces and tabs marked when asked.</summary>
		private string DisplayText(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text)
			{
				if (c == '\t')
				{
					int n = TabWidth - sb.Length % TabWidth;
					sb.Append(motherTextEditorControl.showTabs ? '»' : ' ');
					sb.Append(' ', n - 1);
				}
				else if (c == ' ' && motherTextEditorControl.showSpaces)
					sb.Append('·');
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		private string LineText(int line)
		{
			LineSegment seg = Document.GetLineSegment(line);
			return Document.GetText(seg.Offset, seg.Length);
		}

		/// <summary>X of a column, relative to the start of the text (without gutter and scrolling).</summary>
		private int ColumnToX(int line, int column)
		{
			string text = LineText(line);
			return (int) Measure(DisplayText(text.Substring(0, Math.Min(column, text.Length))));
		}

		private Point PositionAt(int x, int y)
		{
			int line = Math.Max(0, Math.Min(firstVisibleLine + y / LineHeight, Document.TotalNumberOfLines - 1));
			string text = LineText(line);
			float tx = x - GutterWidth + horizontalOffset;
			float prev = 0;
			for (int c = 1; c <= text.Length; c++)
			{
				float w = Measure(DisplayText(text.Substring(0, c)));
				if (tx < (prev + w) / 2) return new Point(c - 1, line);
				prev = w;
			}
			return new Point(text.Length, line);
		}

		#endregion

		#region painting

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			if (motherTextEditorControl.IsUpdating) return;
			int lineHeight = LineHeight;
			int gutter = GutterWidth;
			int textLeft = gutter - horizontalOffset;
			DefaultHighlightingStrategy strategy = Document.HighlightingStrategy as DefaultHighlightingStrategy;
			g.SetClip(new Rectangle(gutter, 0, Math.Max(0, ClientSize.Width - gutter), ClientSize.Height));
			for (int row = 0; row * lineHeight < ClientSize.Height; row++)
			{
				int line = firstVisibleLine + row;
				int y = row * lineHeight;
				if (line >= Document.TotalNumberOfLines)
				{
					if (motherTextEditorControl.showInvalidLines)
						g.DrawString("~", Font, Brushes.Red, textLeft, y, format);
					continue;
				}
				if (line == runningAt)
					g.FillRectangle(Brushes.Yellow, gutter, y, ClientSize.Width, lineHeight);
				else if (breakPoints.Contains(line))
					g.FillRectangle(new SolidBrush(Color.FromArgb(255, 210, 210)), gutter, y, ClientSize.Width, lineHeight);
				LineSegment seg = Document.GetLineSegment(line);
				string text = LineText(line);
				foreach (ISelection s in selectionManager.SelectionCollection)
				{
					int start = Math.Max(s.Offset, seg.Offset) - seg.Offset;
					int end = Math.Min(s.EndOffset, seg.Offset + seg.Length + seg.DelimiterLength) - seg.Offset;
					if (end <= start && !(s.Offset <= seg.Offset && s.EndOffset > seg.Offset + seg.Length)) continue;
					int x1 = (int) Measure(DisplayText(text.Substring(0, Math.Min(start, text.Length))));
					int x2 = (int) Measure(DisplayText(text.Substring(0, Math.Min(end, text.Length))));
					if (end > text.Length) x2 += (int) Measure(" ");
					g.FillRectangle(SystemBrushes.Highlight, textLeft + x1, y, x2 - x1, lineHeight);
				}
				DrawLine(g, text, strategy, textLeft, y, seg);
				if (motherTextEditorControl.showEOLMarkers && seg.DelimiterLength > 0)
					g.DrawString("¶", Font, Brushes.Gray, textLeft + Measure(DisplayText(text)), y, format);
			}
			if (motherTextEditorControl.showMatchingBracket)
				DrawMatchingBrackets(g, textLeft, lineHeight);
			if (motherTextEditorControl.showVRuler)
			{
				int x = textLeft + (int) Measure(new string(' ', motherTextEditorControl.TextEditorProperties.VerticalRulerRow));
				g.DrawLine(Pens.LightGray, x, 0, x, ClientSize.Height);
			}
			// The caret is a plain line drawn on each paint, so it does not blink, unlike the real
			// editor's caret.
			if (Focused && caret.Line >= firstVisibleLine)
			{
				int x = textLeft + ColumnToX(caret.Line, caret.Column);
				int y = (caret.Line - firstVisibleLine) * lineHeight;
				g.DrawLine(Pens.Black, x, y, x, y + lineHeight - 1);
			}
			g.ResetClip();
			DrawGutter(g, gutter, lineHeight);
		}

		/// <summary>Frames the bracket beside the caret and its partner.</summary>
		private void DrawMatchingBrackets(Graphics g, int textLeft, int lineHeight)
		{
			const string open = "([{", close = ")]}";
			int offset = caret.Offset;
			int at = -1;
			if (offset > 0 && (open + close).IndexOf(Document.GetCharAt(offset - 1)) >= 0) at = offset - 1;
			else if (offset < Document.TextLength && (open + close).IndexOf(Document.GetCharAt(offset)) >= 0) at = offset;
			if (at < 0) return;
			char c = Document.GetCharAt(at);
			bool forward = open.IndexOf(c) >= 0;
			char partner = forward ? close[open.IndexOf(c)] : open[close.IndexOf(c)];
			int depth = 0, match = -1;
			for (int i = at; i >= 0 && i < Document.TextLength; i += forward ? 1 : -1)
			{
				char x = Document.GetCharAt(i);
				if (x == c) depth++;
				else if (x == partner && --depth == 0) { match = i; break; }
			}
			if (match < 0) return;
			foreach (int o in new int[] { at, match })
			{
				Point p = Document.OffsetToPosition(o);
				if (p.Y < firstVisibleLine) continue;
				int x1 = textLeft + ColumnToX(p.Y, p.X);
				int x2 = textLeft + ColumnToX(p.Y, p.X + 1);
				g.DrawRectangle(Pens.Gray, x1, (p.Y - firstVisibleLine) * lineHeight, Math.Max(1, x2 - x1 - 1), lineHeight - 1);
			}
		}

		/// <summary>Draws a line in runs: "--" comments, quoted strings and keywords get their own colour.</summary>
		private void DrawLine(Graphics g, string text, DefaultHighlightingStrategy strategy, int left, int y, LineSegment seg)
		{
			// The colours are fixed in this stub: "--" comments are green, quoted text is maroon
			// and keywords are blue. The real editor takes its spans and colours from the loaded
			// syntax definition.
			int i = 0;
			while (i < text.Length)
			{
				int start = i;
				Color color = ForeColor;
				char c = text[i];
				if (c == '-' && i + 1 < text.Length && text[i + 1] == '-')
				{
					i = text.Length;
					color = Color.Green;
				}
				else if (c == '\'' || c == '"')
				{
					i = text.IndexOf(c, i + 1);
					i = i < 0 ? text.Length : i + 1;
					color = Color.Maroon;
				}
				else if (char.IsLetterOrDigit(c) || c == '_')
				{
					while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
					if (strategy != null && strategy.IsKeyword(text.Substring(start, i - start))) color = Color.Blue;
				}
				else
					i++;
				string before = DisplayText(text.Substring(0, start));
				string run = DisplayText(text.Substring(0, i)).Substring(before.Length);
				if (selectionManager.IsSelected(seg.Offset + start)) color = SystemColors.HighlightText;
				using (Brush b = new SolidBrush(color))
					g.DrawString(run, Font, b, left + Measure(before), y, format);
			}
		}

		/// <summary>
		/// This stub's gutter has no folding margin, whereas the real editor draws fold markers
		/// there when folding is enabled.
		/// </summary>
		private void DrawGutter(Graphics g, int gutter, int lineHeight)
		{
			g.FillRectangle(SystemBrushes.Control, 0, 0, gutter, ClientSize.Height);
			int icon = motherTextEditorControl.isIconBarVisible ? IconBarWidth : 0;
			for (int row = 0; row * lineHeight < ClientSize.Height; row++)
			{
				int line = firstVisibleLine + row;
				if (line >= Document.TotalNumberOfLines) break;
				int y = row * lineHeight;
				string number = (line + 1).ToString();
				g.DrawString(number, Font, Brushes.Gray, gutter - 4 - Measure(number), y, format);
				if (icon == 0) continue;
				int size = Math.Min(IconBarWidth - 4, lineHeight - 2);
				if (breakPoints.Contains(line))
					g.FillEllipse(Brushes.Red, 2, y + 1, size, size);
				if (Document.BookmarkManager.IsMarked(line))
					g.DrawRectangle(Pens.Blue, 2, y + 1, size, size);
				if (line == runningAt)
					g.FillPolygon(Brushes.Goldenrod, new Point[] { new Point(3, y + 2), new Point(3 + size, y + 1 + size / 2), new Point(3, y + size) });
			}
		}

		#endregion

		#region keyboard and mouse

		protected override bool IsInputKey(Keys keyData)
		{
			if ((keyData & Keys.Alt) == Keys.Alt) return base.IsInputKey(keyData);
			return true;
		}

		protected override bool IsInputChar(char charCode)
		{
			return true;
		}

		private void MoveCaret(Point position, bool extendSelection)
		{
			if (extendSelection)
			{
				if (!selectionManager.HasSomethingSelected) selectionAnchor = caret.Position;
				caret.Position = position;
				selectionManager.SetSelection(new DefaultSelection(Document, selectionAnchor, caret.Position));
			}
			else
			{
				selectionManager.ClearSelection();
				caret.Position = position;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled) return;
			int offset = caret.Offset;
			int length = Document.TextLength;
			e.Handled = true;
			switch (e.KeyCode)
			{
				case Keys.Left:
					if (offset > 0) MoveCaret(Document.OffsetToPosition(e.Control ? TextUtilities.FindPrevWordStart(Document, offset - 1) : offset - 1), e.Shift);
					break;
				case Keys.Right:
					int next = offset < length ? offset + 1 : offset;
					if (e.Control) while (next < length && char.IsLetterOrDigit(Document.GetCharAt(next))) next++;
					MoveCaret(Document.OffsetToPosition(next), e.Shift);
					break;
				case Keys.Up:
					MoveCaret(new Point(caret.Column, caret.Line - 1), e.Shift);
					break;
				case Keys.Down:
					MoveCaret(new Point(caret.Column, caret.Line + 1), e.Shift);
					break;
				case Keys.PageUp:
					MoveCaret(new Point(caret.Column, caret.Line - VisibleLines), e.Shift);
					break;
				case Keys.PageDown:
					MoveCaret(new Point(caret.Column, caret.Line + VisibleLines), e.Shift);
					break;
				case Keys.Home:
					MoveCaret(e.Control ? Point.Empty : new Point(0, caret.Line), e.Shift);
					break;
				case Keys.End:
					MoveCaret(e.Control ? Document.OffsetToPosition(length) : new Point(int.MaxValue, caret.Line), e.Shift);
					break;
				case Keys.Back:
					if (Document.ReadOnly) break;
					if (selectionManager.HasSomethingSelected)
						selectionManager.RemoveSelectedText();
					else if (offset > 0)
					{
						int n = offset > 1 && Document.GetCharAt(offset - 1) == '\n' && Document.GetCharAt(offset - 2) == '\r' ? 2 : 1;
						Document.Remove(offset - n, n);
					}
					break;
				case Keys.Enter:
					// Enter inserts only the line terminator in this stub, whereas the real editor
					// also indents the new line through the document's formatting strategy.
					InsertString(motherTextEditorControl.TextEditorProperties.LineTerminator);
					break;
				case Keys.Tab:
					// Tab always inserts one tab character in this stub, even over a selection.
					// The real editor can insert spaces instead, following its ConvertTabsToSpaces
					// setting, and indents the lines of a multi-line selection.
					InsertString("\t");
					break;
				default:
					e.Handled = ExecuteDialogKey(e.KeyData);
					break;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!e.Handled && !char.IsControl(e.KeyChar))
			{
				InsertString(e.KeyChar.ToString());
				e.Handled = true;
			}
		}

		/// <summary>
		/// A double click is treated like a single click in this stub, whereas the real editor
		/// selects the word under the mouse.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			if (e.Button == MouseButtons.Left)
			{
				Point p = PositionAt(e.X, e.Y);
				if ((ModifierKeys & Keys.Shift) == Keys.Shift)
					MoveCaret(p, true);
				else
				{
					MoveCaret(p, false);
					selectionAnchor = p;
				}
				mouseSelecting = true;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (mouseSelecting && e.Button == MouseButtons.Left)
			{
				caret.Position = PositionAt(e.X, e.Y);
				selectionManager.SetSelection(new DefaultSelection(Document, selectionAnchor, caret.Position));
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			mouseSelecting = false;
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// This stub scrolls a fixed 3 lines per 120-unit wheel notch, whereas the real editor
			// uses the system setting for wheel scroll lines.
			FirstVisibleLine = firstVisibleLine - e.Delta / 120 * 3;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		#endregion
	}
}
