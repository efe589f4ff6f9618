// Stand-in for the ICSharpCode.TextEditor library (not served by any package registry): only the members this program calls.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
	/// <summary>Settings shared by the editor's views.</summary>
	public class DefaultTextEditorProperties
	{
		private string lineTerminator = "\r\n";
		private int verticalRulerRow = 80;

		public string LineTerminator
		{
			get { return lineTerminator; }
			set { lineTerminator = value; }
		}

		public int VerticalRulerRow
		{
			get { return verticalRulerRow; }
			set { verticalRulerRow = value; }
		}
	}

	/// <summary>
	/// A text editor: one document shown in one text area with scroll bars. The document is the
	/// source of truth; Text reads and writes it.
	/// </summary>
	public class TextEditorControl : UserControl
	{
		private DefaultDocument document = new DefaultDocument();
		private DefaultTextEditorProperties textEditorProperties = new DefaultTextEditorProperties();
		private TextAreaControl textAreaControl;
		private Encoding encoding;
		private int updateLevel;
		internal bool showEOLMarkers, showInvalidLines, showSpaces, showTabs, showVRuler, showMatchingBracket;
		internal bool isIconBarVisible = true;

		public TextEditorControl()
		{
			textAreaControl = new TextAreaControl(this);
			textAreaControl.Dock = DockStyle.Fill;
			Controls.Add(textAreaControl);
		}

		public IDocument Document { get { return document; } }

		internal DefaultDocument DefaultDocument { get { return document; } }

		public TextAreaControl ActiveTextAreaControl { get { return textAreaControl; } }

		public DefaultTextEditorProperties TextEditorProperties
		{
			get { return textEditorProperties; }
			set { textEditorProperties = value; }
		}

		public override string Text
		{
			get { return document.TextContent; }
			set { document.TextContent = value; }
		}

		/// <summary>Encoding used by LoadFile; null detects it from the byte order mark.</summary>
		public Encoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		public bool ShowEOLMarkers { get { return showEOLMarkers; } set { showEOLMarkers = value; Invalidate(true); } }
		public bool ShowInvalidLines { get { return showInvalidLines; } set { showInvalidLines = value; Invalidate(true); } }
		public bool ShowSpaces { get { return showSpaces; } set { showSpaces = value; Invalidate(true); } }
		public bool ShowTabs { get { return showTabs; } set { showTabs = value; Invalidate(true); } }
		public bool ShowVRuler { get { return showVRuler; } set { showVRuler = value; Invalidate(true); } }
		public bool ShowMatchingBracket { get { return showMatchingBracket; } set { showMatchingBracket = value; Invalidate(true); } }
		public bool IsIconBarVisible { get { return isIconBarVisible; } set { isIconBarVisible = value; Invalidate(true); } }

		public bool IsReadOnly
		{
			get { return document.ReadOnly; }
			set { document.ReadOnly = value; }
		}

		/// <summary>Picks a loaded syntax mode by name; unknown names give "Default".</summary>
		public void SetHighlighting(string name)
		{
			document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighter(name);
			Invalidate(true);
		}

		public virtual void LoadFile(string fileName)
		{
			LoadFile(fileName, true);
		}

		/// <summary>Reads the file into the document; with autoLoadHighlighting the mode follows the file's extension.</summary>
		public void LoadFile(string fileName, bool autoLoadHighlighting)
		{
			using (StreamReader reader = encoding == null
				       ? new StreamReader(fileName, true)
				       : new StreamReader(fileName, encoding))
			{
				Text = reader.ReadToEnd();
			}
			if (autoLoadHighlighting)
				document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighterForFile(fileName);
			Invalidate(true);
		}

		/// <summary>Stops repainting until the matching EndUpdate.</summary>
		public void BeginUpdate()
		{
			updateLevel++;
		}

		public void EndUpdate()
		{
			if (updateLevel > 0) updateLevel--;
			if (updateLevel == 0) textAreaControl.TextArea.Invalidate();
		}

		internal bool IsUpdating { get { return updateLevel > 0; } }
	}

	/// <summary>The text area with its scroll bars.</summary>
	public class TextAreaControl : Panel
	{
		private TextEditorControl motherTextEditorControl;
		private TextArea textArea;
		internal VScrollBar vScrollBar = new VScrollBar();
		internal HScrollBar hScrollBar = new HScrollBar();

		internal TextAreaControl(TextEditorControl motherTextEditorControl)
		{
			this.motherTextEditorControl = motherTextEditorControl;
			textArea = new TextArea(motherTextEditorControl, this);
			textArea.Dock = DockStyle.Fill;
			vScrollBar.Dock = DockStyle.Right;
			hScrollBar.Dock = DockStyle.Bottom;
			vScrollBar.ValueChanged += delegate { textArea.FirstVisibleLine = vScrollBar.Value; };
			hScrollBar.ValueChanged += delegate { textArea.HorizontalOffset = hScrollBar.Value; };
			Controls.Add(textArea);
			Controls.Add(hScrollBar);
			Controls.Add(vScrollBar);
		}

		public TextArea TextArea { get { return textArea; } }
		public SelectionManager SelectionManager { get { return textArea.SelectionManager; } }
		public Caret Caret { get { return textArea.Caret; } }
	}
}
