// Stand-in for the ICSharpCode.TextEditor library (not served by any package registry): only the members this program calls.
using System;
using System.Collections;
using System.Drawing;
using System.Text;

namespace ICSharpCode.TextEditor.Document
{
	public interface ISelection
	{
		Point StartPosition { get; }
		int Offset { get; }
		int EndOffset { get; }
	}

	/// <summary>
	/// A selection held as two positions (X column, Y line), so its offsets follow edits made
	/// on earlier lines.
	/// </summary>
	public class DefaultSelection : ISelection
	{
		private IDocument document;
		private Point startPosition;
		private Point endPosition;

		public DefaultSelection(IDocument document, Point startPosition, Point endPosition)
		{
			this.document = document;
			bool swap = startPosition.Y > endPosition.Y ||
			            (startPosition.Y == endPosition.Y && startPosition.X > endPosition.X);
			this.startPosition = swap ? endPosition : startPosition;
			this.endPosition = swap ? startPosition : endPosition;
		}

		public Point StartPosition { get { return startPosition; } }
		public int Offset { get { return document.PositionToOffset(startPosition); } }
		public int EndOffset { get { return document.PositionToOffset(endPosition); } }
	}

	public class SelectionCollection : CollectionBase
	{
		public ISelection this[int index]
		{
			get { return (ISelection) List[index]; }
		}

		internal void Add(ISelection selection)
		{
			List.Add(selection);
		}
	}

	public class SelectionManager
	{
		private IDocument document;
		private SelectionCollection selectionCollection = new SelectionCollection();

		internal event EventHandler SelectionChanged;

		internal SelectionManager(IDocument document)
		{
			this.document = document;
		}

		public SelectionCollection SelectionCollection { get { return selectionCollection; } }

		public string SelectedText
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (ISelection s in selectionCollection)
				{
					int start = Math.Min(s.Offset, document.TextLength);
					int end = Math.Min(s.EndOffset, document.TextLength);
					if (end > start) sb.Append(document.GetText(start, end - start));
				}
				return sb.ToString();
			}
		}

		public void SetSelection(ISelection selection)
		{
			selectionCollection.Clear();
			if (selection != null && selection.EndOffset > selection.Offset)
				selectionCollection.Add(selection);
			if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
		}

		public void ClearSelection()
		{
			if (selectionCollection.Count == 0) return;
			selectionCollection.Clear();
			if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
		}

		internal bool HasSomethingSelected
		{
			get { return SelectedText.Length > 0; }
		}

		/// <summary>Removes the selected text and returns the offset where it started, or -1.</summary>
		internal int RemoveSelectedText()
		{
			if (selectionCollection.Count == 0) return -1;
			ISelection s = selectionCollection[0];
			int offset = s.Offset, length = s.EndOffset - s.Offset;
			selectionCollection.Clear();
			document.Remove(offset, length);
			if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
			return offset;
		}

		internal bool IsSelected(int offset)
		{
			foreach (ISelection s in selectionCollection)
				if (offset >= s.Offset && offset < s.EndOffset) return true;
			return false;
		}
	}
}
