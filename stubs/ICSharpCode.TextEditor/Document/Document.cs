// Stand-in for the ICSharpCode.TextEditor library (not served by any package registry): only the members this program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace ICSharpCode.TextEditor.Document
{
	/// <summary>The text held by an editor, with its lines, undo history and bookmarks.</summary>
	public interface IDocument
	{
		string TextContent { get; set; }
		int TextLength { get; }
		int TotalNumberOfLines { get; }
		bool ReadOnly { get; set; }
		UndoStack UndoStack { get; }
		IHighlightingStrategy HighlightingStrategy { get; set; }
		BookmarkManager BookmarkManager { get; }
		string GetText(int offset, int length);
		char GetCharAt(int offset);
		void Insert(int offset, string text);
		void Remove(int offset, int length);
		Point OffsetToPosition(int offset);
		int PositionToOffset(Point p);
		int GetLineNumberForOffset(int offset);
		LineSegment GetLineSegment(int lineNumber);
		LineSegment GetLineSegmentForOffset(int offset);
	}

	/// <summary>One line of a document: its start offset and its length without the line end.</summary>
	public class LineSegment
	{
		private int offset;
		private int length;
		private int delimiterLength;

		internal LineSegment(int offset, int length, int delimiterLength)
		{
			this.offset = offset;
			this.length = length;
			this.delimiterLength = delimiterLength;
		}

		public int Offset { get { return offset; } }
		public int Length { get { return length; } }
		internal int DelimiterLength { get { return delimiterLength; } }
	}

	/// <summary>Raised for every change; ReplaceAll marks a change of the whole text (TextContent).</summary>
	internal delegate void DocumentChangedHandler(int offset, int removedLength, int insertedLength, bool replaceAll);

	internal class DefaultDocument : IDocument
	{
		private StringBuilder text = new StringBuilder();
		private List<LineSegment> lines = new List<LineSegment>();
		private bool readOnly;
		private UndoStack undoStack;
		private IHighlightingStrategy highlightingStrategy;
		private BookmarkManager bookmarkManager = new BookmarkManager();

		internal event DocumentChangedHandler Changed;

		public DefaultDocument()
		{
			undoStack = new UndoStack(this);
			highlightingStrategy = HighlightingManager.Manager.FindHighlighter("Default");
			BuildLines();
		}

		public string TextContent
		{
			get { return text.ToString(); }
			set
			{
				int old = text.Length;
				text.Length = 0;
				text.Append(value ?? "");
				undoStack.Clear();
				BuildLines();
				if (Changed != null) Changed(0, old, text.Length, true);
			}
		}

		public int TextLength { get { return text.Length; } }
		public int TotalNumberOfLines { get { return lines.Count; } }
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; } }
		public UndoStack UndoStack { get { return undoStack; } }
		public BookmarkManager BookmarkManager { get { return bookmarkManager; } }

		public IHighlightingStrategy HighlightingStrategy
		{
			get { return highlightingStrategy; }
			set { highlightingStrategy = value; }
		}

		public string GetText(int offset, int length)
		{
			return text.ToString(offset, length);
		}

		public char GetCharAt(int offset)
		{
			return text[offset];
		}

		/// <summary>Inserts text; a read-only document is left unchanged.</summary>
		public void Insert(int offset, string s)
		{
			if (readOnly || string.IsNullOrEmpty(s)) return;
			Replace(offset, 0, s, true);
		}

		public void Remove(int offset, int length)
		{
			if (readOnly || length <= 0) return;
			Replace(offset, length, "", true);
		}

		internal void Replace(int offset, int length, string s, bool recordUndo)
		{
			string removed = text.ToString(offset, length);
			text.Remove(offset, length);
			text.Insert(offset, s);
			if (recordUndo) undoStack.Push(offset, removed, s);
			BuildLines();
			if (Changed != null) Changed(offset, length, s.Length, false);
		}

		public Point OffsetToPosition(int offset)
		{
			int line = GetLineNumberForOffset(offset);
			return new Point(offset - lines[line].Offset, line);
		}

		/// <summary>X is the column, Y the line; both are clamped to the text.</summary>
		public int PositionToOffset(Point p)
		{
			if (p.Y >= lines.Count) return text.Length;
			if (p.Y < 0) return 0;
			LineSegment seg = lines[p.Y];
			return seg.Offset + Math.Max(0, Math.Min(p.X, seg.Length));
		}

		public int GetLineNumberForOffset(int offset)
		{
			int lo = 0, hi = lines.Count - 1;
			while (lo < hi)
			{
				int mid = (lo + hi + 1) / 2;
				if (lines[mid].Offset <= offset) lo = mid; else hi = mid - 1;
			}
			return lo;
		}

		public LineSegment GetLineSegment(int lineNumber)
		{
			return lines[lineNumber];
		}

		public LineSegment GetLineSegmentForOffset(int offset)
		{
			return lines[GetLineNumberForOffset(offset)];
		}

		/// <summary>Splits the text at "\r\n", "\n" and "\r"; an empty text has one empty line.</summary>
		private void BuildLines()
		{
			lines.Clear();
			int start = 0, i = 0, n = text.Length;
			while (i < n)
			{
				char c = text[i];
				if (c == '\r' || c == '\n')
				{
					int delim = (c == '\r' && i + 1 < n && text[i + 1] == '\n') ? 2 : 1;
					lines.Add(new LineSegment(start, i - start, delim));
					i += delim;
					start = i;
				}
				else
					i++;
			}
			lines.Add(new LineSegment(start, n - start, 0));
		}
	}

	/// <summary>The edits made to a document, undone last first.</summary>
	public class UndoStack
	{
		private struct Operation
		{
			public int Offset;
			public string Removed;
			public string Inserted;
		}

		private DefaultDocument document;
		private Stack<Operation> operations = new Stack<Operation>();

		internal UndoStack(DefaultDocument document)
		{
			this.document = document;
		}

		public bool CanUndo { get { return operations.Count > 0; } }

		public void Undo()
		{
			if (operations.Count == 0) return;
			Operation op = operations.Pop();
			document.Replace(op.Offset, op.Inserted.Length, op.Removed, false);
		}

		internal void Push(int offset, string removed, string inserted)
		{
			Operation op = new Operation();
			op.Offset = offset;
			op.Removed = removed;
			op.Inserted = inserted;
			operations.Push(op);
		}

		internal void Clear()
		{
			operations.Clear();
		}
	}

	/// <summary>Marked line numbers; Marks holds them as boxed ints.</summary>
	public class BookmarkManager
	{
		private ArrayList marks = new ArrayList();

		public ArrayList Marks { get { return marks; } }

		public bool IsMarked(int lineNr)
		{
			return marks.Contains(lineNr);
		}

		public void ToggleMarkAt(int lineNr)
		{
			if (marks.Contains(lineNr)) marks.Remove(lineNr); else marks.Add(lineNr);
		}

		/// <summary>First mark after the line, wrapping round to the first mark; -1 when there is none.</summary>
		public int GetNextMark(int curLineNr)
		{
			int next = -1;
			foreach (int m in marks)
				if (m > curLineNr && (next < 0 || m < next)) next = m;
			return next >= 0 ? next : FirstMark;
		}

		/// <summary>Last mark before the line, wrapping round to the last mark; -1 when there is none.</summary>
		public int GetPrevMark(int curLineNr)
		{
			int prev = -1;
			foreach (int m in marks)
				if (m < curLineNr && m > prev) prev = m;
			return prev >= 0 ? prev : LastMark;
		}

		public int FirstMark
		{
			get
			{
				int first = -1;
				foreach (int m in marks)
					if (first < 0 || m < first) first = m;
				return first;
			}
		}

		public int LastMark
		{
			get
			{
				int last = -1;
				foreach (int m in marks)
					if (m > last) last = m;
				return last;
			}
		}
	}

	public static class TextUtilities
	{
		/// <summary>Start of the run of letters, digits and '_' that ends at offset.</summary>
		public static int FindPrevWordStart(IDocument document, int offset)
		{
			while (offset > 0)
			{
				char c = document.GetCharAt(offset - 1);
				if (!char.IsLetterOrDigit(c) && c != '_') break;
				offset--;
			}
			return offset;
		}
	}
}
