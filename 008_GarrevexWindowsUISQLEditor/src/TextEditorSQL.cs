/*
 * Turns an ICSharpCode TextEditorControl into a SQL editor with syntax highlighting, a right-click
 * menu, keyboard shortcuts, template insertion and code completion. The constructor registers a
 * syntax-mode provider and hooks the text area's mouse-down and key-up events. Setting DSN_TYPE
 * picks the highlighting definition and sets the type on the shared SQLDataProvider, which the
 * template menus, object-name parsing and completion lists then read. The popup menu and the
 * key-up handler both lead to the same private handlers. Each completion path first sets
 * DataCatalog and BeforeWord (and sometimes Connection) on that one provider, then opens
 * CodeCompletionWindow with it.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.Data.DDL;
using Garrevex.Windows.UI.SQLEditor;
using Garrevex.Windows.UI.SQLEditor.Form;
using Crownwood.Magic.Common;
using Crownwood.Magic.Menus;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using Garrevex.Windows.UI.SQLEditor.Template;

namespace Garrevex.Windows.UI.SQLEditor
{
    /// <summary>
    /// Holds one SQLDataProvider for its whole life. The completion paths change that object rather
    /// than making a new one, so its DataCatalog, BeforeWord and Connection keep whatever the most
    /// recent call set.
    /// </summary>
    public class TextEditorSQL : TextEditorControl
    {
        /// <summary>
        /// Resource manager for this type. The popup menu takes its labels from numbered strings 1
        /// to 18 and 181 to 185, and the go-to dialog reads strings 1 and 2 from the same manager.
        /// </summary>
        private MyResourceManager res;
        /// <summary>
        /// Starts empty. The setter acts only when the value changes, so assigning "" to a new
        /// editor does nothing. The provider then keeps whatever type SQLDataProvider starts with
        /// until a different value is set.
        /// </summary>
        private string _DSN_TYPE = "";
        private SQLDataProvider _dataProvider;
        /// <summary>
        /// Handed to the provider only by the period-key path and CompleteWord, and to the template
        /// wizard as its "Connection" parameter. PasteFunction and PasteKeyword leave the
        /// provider's connection as it was.
        /// </summary>
        private DBConnection _connection;
        private StatusBarPanel _infoPanel;
        /// <summary>
        /// Set by Find and Replace. While it is true, F3 no longer opens the find window from this
        /// control, and nothing in this class sets it back to false.
        /// </summary>
        private bool existsFindWindow = false;

        /// <summary>
        /// The syntax-mode provider must be registered before SetHighlighting("SQL") below, because
        /// that call and the DSN_TYPE setter look up definitions by name in the process-wide
        /// HighlightingManager. Each new editor adds another provider to that shared manager.
        /// </summary>
        public TextEditorSQL()
        {
            this.ShowEOLMarkers = false;
            this.ShowInvalidLines = false;
            this.ShowSpaces = false;
            this.ShowTabs = false;
            // CRLF line ends match what ProcessCR produces from text that has bare line feeds.
            this.TextEditorProperties.LineTerminator = "\r\n";
            res = new MyResourceManager(this.GetType(), false);
            this.ActiveTextAreaControl.TextArea.MouseDown +=
                new System.Windows.Forms.MouseEventHandler(this.TextArea_MouseDown);
            this.Font = ((Font) (res.GetObject("this.Font")));
            this.ActiveTextAreaControl.TextArea.KeyUp += new KeyEventHandler(TextArea_KeyUp);

            HighlightingManager.Manager.AddSyntaxModeFileProvider(
                new SQLResourceSyntaxModeProvider());

            SetHighlighting("SQL");
            _dataProvider = new SQLDataProvider();
        }

        public string DSN_TYPE
        {
            get { return _DSN_TYPE; }

            set
            {
                // Only a change does anything, so setting the same value again does not reset
                // highlighting or the provider type.
                if (_DSN_TYPE != value)
                {
                    // The field and the highlighting are updated before the enum parse below. A
                    // name that matches no TDSN_TYPE member throws from Enum.Parse after those two
                    // have already changed, leaving the provider's type as it was.
                    _DSN_TYPE = value;
                    String tmp;
                    // Chooses the highlighter name: blank or whitespace gives "SQL", and any other
                    // value V gives "SQL:V". Only this name uses the trimmed test; the provider
                    // branch below compares the untrimmed value with "".
                    if (_DSN_TYPE.Trim() == "")
                        tmp = "SQL";
                    else
                        tmp = "SQL:" + _DSN_TYPE;

                    IHighlightingStrategy ihs = HighlightingManager.Manager.FindHighlighter(tmp);
                    // A lookup can come back null or as the "Default" definition when no "SQL:V"
                    // mode exists. Both cases fall back to the plain "SQL" mode instead of losing
                    // SQL coloring.
                    if (ihs == null || ihs == HighlightingManager.Manager.HighlightingDefinitions["Default"])
                        SetHighlighting("SQL");
                    else
                        this.Document.HighlightingStrategy = ihs;

                    // The type string must name a TDSN_TYPE member; matching ignores case here. The
                    // provider's type is the one the editor's menus and completion use.
                    if (_DSN_TYPE == "")
                        _dataProvider.DSN_TYPE = TDSN_TYPE.DSN_OTHER;
                    else
                        _dataProvider.DSN_TYPE =
                            (TDSN_TYPE) Enum.Parse(typeof (TDSN_TYPE), _DSN_TYPE, true);
                }
            }
        }

        public DBConnection Connection
        {
            get { return _connection; }

            set { _connection = value; }
        }
        
        /// <summary>
        /// Passing false stops the base control from choosing highlighting from the file name. The
        /// SQL or DSN-specific mode chosen through DSN_TYPE therefore stays after a load.
        /// </summary>
        public override void LoadFile(string fileName)
        {
            base.LoadFile(fileName, false);
        }

        /// <summary>
        /// Takes the text from the start of the previous word up to the caret and keeps it only if
        /// the whole of it is one identifier. For example, caret right after "col" gives "col".
        /// With the caret at a word start the text is empty, the match fails, and the result is "".
        /// </summary>
        public String GetWordBeforeCaret()
        {
            int wordStart = TextUtilities.FindPrevWordStart(this.Document, this.ActiveTextAreaControl.TextArea.Caret.Offset);
            String r = this.Document.GetText(wordStart, this.ActiveTextAreaControl.TextArea.Caret.Offset - wordStart);
            // Allows a leading @ or letter followed by letters or underscores, with no digits. For
            // "tab1" the match is only "tab", which is not the whole text, so the method returns
            // "".
            Regex reg = new Regex("[@a-zA-Z][a-zA-Z_]*");
            Match m = reg.Match(r);
            if (!m.Success || m.Value != r)
                r = "";
            return r;
        }

        public StatusBarPanel InfoPanel
        {
            get { return _infoPanel; }
            set { _infoPanel = value; }
        }

        #region Editor Event

        private void SynEditUndo(object sender, System.EventArgs e)
        {
            // Acts directly on the document's undo stack. The menu item for it is enabled only
            // while CanUndo is true.
            this.ActiveTextAreaControl.TextArea.Document.UndoStack.Undo();
        }

        /// <summary>
        /// Copy, paste, cut, delete and select-all replay their key combinations through
        /// ExecuteDialogKey. They therefore run the same actions as the keyboard shortcuts, not a
        /// separate copy of that logic.
        /// </summary>
        private void SynEditCopy(object sender, System.EventArgs e)
        {
            this.ActiveTextAreaControl.TextArea.ExecuteDialogKey(Keys.Control | Keys.C);
        }

        private void SynEditPaste(object sender, System.EventArgs e)
        {
            ICSharpCode.TextEditor.TextArea textArea = this.ActiveTextAreaControl.TextArea;
            if ((textArea != null) && (!textArea.Document.ReadOnly))
            {
                textArea.ExecuteDialogKey(Keys.Control | Keys.V);
            }
        }

        private void SynEditCut(object sender, System.EventArgs e)
        {
            this.ActiveTextAreaControl.TextArea.ExecuteDialogKey(Keys.Control | Keys.X);
        }

        private void SynEditSelectDel(object sender, System.EventArgs e)
        {
            // The check matters because, with nothing selected, the Delete key action would remove
            // the character after the caret instead of doing nothing.
            if ((this.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText.Length > 0))
            {
                this.ActiveTextAreaControl.TextArea.ExecuteDialogKey(Keys.Delete);
            }
        }

        private void SynEditSelectAll(object sender, System.EventArgs e)
        {
            this.ActiveTextAreaControl.TextArea.ExecuteDialogKey(Keys.Control | Keys.A);
        }

        /// <summary>
        /// The find window is shown through static calls on FrmFindReplace. The flag set next makes
        /// later F3 presses skip opening it again.
        /// </summary>
        private void SynEditFind(object sender, System.EventArgs e)
        {
            FrmFindReplace.ShowFind(this);
            existsFindWindow = true;
        }

        private void SynEditReplace(object sender, System.EventArgs e)
        {
            FrmFindReplace.ShowReplace(this);
            existsFindWindow = true;
        }

        private void SynEditCopyAll(object sender, System.EventArgs e)
        {
            // Copies the whole document whatever is selected. The true argument asks the clipboard
            // to keep the data after the application exits.
            Clipboard.SetDataObject(this.Text, true);
        }

        /// <summary>
        /// Runs only for menu items whose Tag is a TProgLanguage, meaning the language entries
        /// under the "copy as string" submenu. The form is shown modeless and owned by the parent
        /// form, so the editor stays usable while it is open.
        /// </summary>
        private void SynEditCopyAsString(object sender, System.EventArgs e)
        {
            if (sender is MenuCommand)
            {
                MenuCommand menuItem = (MenuCommand) sender;
                if (menuItem.Tag is TProgLanguage)
                {
                    FrmSQLToString frmSQLToString = new FrmSQLToString();
                    frmSQLToString.DSN_TYPE = _dataProvider.DSN_TYPE;
                    frmSQLToString.Language = (TProgLanguage) menuItem.Tag;
                    // A non-empty selection takes priority. With no selection the whole document
                    // text is converted.
                    frmSQLToString.SQL =
                        this.ActiveTextAreaControl.SelectionManager.SelectedText.Length == 0
                            ? this.Text
                            : this.ActiveTextAreaControl.SelectionManager.SelectedText;
                    frmSQLToString.Owner = this.ParentForm;
                    frmSQLToString.Show();
                }
            }
        }

        #endregion

        #region popup

        /// <summary>
        /// Raised after every built-in item has been added and just before the menu is shown. A
        /// handler can add, remove or change entries in the PopupMenu it receives.
        /// </summary>
        public event BeforePopupMenuHandler BeforePopupMenu;

        /// <summary>
        /// Builds a new menu on every right click, so each item's enabled state reflects the
        /// document, selection, clipboard and read-only flag at that moment. Items for go-to,
        /// completion, pasting functions or keywords, commenting and bookmarks are never disabled
        /// here.
        /// </summary>
        private void TextArea_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (sender is ICSharpCode.TextEditor.TextArea)
                {
                    // Loads the menu bitmap as a strip of 18 by 18 images on each right click.
                    // Each ImageIndex below picks one cell of that strip.
                    ImageList img =
                        ResourceHelper.LoadBitmapStrip(this.GetType(), "Garrevex.Windows.UI.SQLEditor.Menu.bmp",
                                                       new Size(18, 18), new Point(0, 0));
                    PopupMenu pm = new PopupMenu();
                    MenuCommand mi = new MenuCommand(res.GetString(1));
                    mi.ImageList = img;
                    mi.ImageIndex = 6;
                    mi.Click += new EventHandler(this.SynEditUndo);
                    mi.Enabled = this.Document.UndoStack.CanUndo;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand("-");
                    pm.MenuCommands.Add(mi);
                    mi = new MenuCommand(res.GetString(2));
                    mi.Enabled = this.Document.TextLength > 0;
                    mi.Click += new EventHandler(this.SynEditCopyAll);
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(3));
                    mi.ImageList = img;
                    mi.ImageIndex = 1;
                    mi.Shortcut = Shortcut.CtrlC;
                    mi.Enabled = this.ActiveTextAreaControl.SelectionManager.SelectedText.Length > 0;
                    mi.Click += new EventHandler(this.SynEditCopy);
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(4));
                    // Enabled only when the document has non-blank text. The seven submenu entries
                    // carry their target language in Tag, which SynEditCopyAsString reads.
                    mi.Enabled = this.Text.Trim() != "";
                    MenuCommand mic = new MenuCommand("Java/C#");
                    mic.Tag = TProgLanguage.Java;
                    mic.Click += new EventHandler(SynEditCopyAsString);
                    mi.MenuCommands.Add(mic);

                    mic = new MenuCommand("C/C++");
                    mic.Tag = TProgLanguage.C4Plus;
                    mic.Click += new EventHandler(SynEditCopyAsString);
                    mi.MenuCommands.Add(mic);

                    mic = new MenuCommand("Delphi");
                    mic.Tag = TProgLanguage.Delphi;
                    mic.Click += new EventHandler(SynEditCopyAsString);
                    mi.MenuCommands.Add(mic);

                    mic = new MenuCommand("Basic");
                    mic.Tag = TProgLanguage.VisualBasic;
                    mic.Click += new EventHandler(SynEditCopyAsString);
                    mi.MenuCommands.Add(mic);

                    mic = new MenuCommand("PowerBuilder");
                    mic.Tag = TProgLanguage.PowerBuilder;
                    mic.Click += new EventHandler(SynEditCopyAsString);
                    mi.MenuCommands.Add(mic);

                    mic = new MenuCommand("PL/SQL");
                    mic.Tag = TProgLanguage.PL_SQL;
                    mic.Click += new EventHandler(SynEditCopyAsString);
                    mi.MenuCommands.Add(mic);

                    mic = new MenuCommand("T-SQL");
                    mic.Tag = TProgLanguage.TSQL;
                    mic.Click += new EventHandler(SynEditCopyAsString);
                    mi.MenuCommands.Add(mic);

                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(5));
                    mi.ImageList = img;
                    mi.ImageIndex = 2;
                    mi.Shortcut = Shortcut.CtrlV;
                    mi.Click += new EventHandler(this.SynEditPaste);
                    // Paste needs string data on the clipboard, a writable document and an enabled
                    // control. The null check guards the clipboard call that follows it.
                    mi.Enabled = Clipboard.GetDataObject() != null &&
                                 Clipboard.GetDataObject().GetDataPresent(typeof(String)) &&
                                 !this.Document.ReadOnly && this.Enabled;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(6));
                    mi.ImageList = img;
                    mi.ImageIndex = 0;
                    mi.Shortcut = Shortcut.CtrlX;
                    mi.Click += new EventHandler(this.SynEditCut);
                    mi.Enabled = this.ActiveTextAreaControl.SelectionManager.SelectedText.Length > 0 &&
                                 !this.Document.ReadOnly && this.Enabled;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(7));
                    mi.ImageList = img;
                    mi.ImageIndex = 3;
                    mi.Click += new EventHandler(this.SynEditSelectDel);
                    mi.Enabled = this.ActiveTextAreaControl.SelectionManager.SelectedText.Length > 0 &&
                                 !this.Document.ReadOnly && this.Enabled;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(8));
                    mi.Click += new EventHandler(this.SynEditSelectAll);
                    mi.Enabled = this.Document.TextLength > 0 && this.Enabled;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand("-");
                    pm.MenuCommands.Add(mi);
                    mi = new MenuCommand(res.GetString(9));
                    mi.Shortcut = Shortcut.CtrlF;
                    mi.ImageList = img;
                    mi.ImageIndex = 5;
                    mi.Click += new EventHandler(this.SynEditFind);
                    mi.Enabled = this.Document.TextLength > 0;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(10));
                    mi.Shortcut = Shortcut.CtrlR;
                    mi.ImageList = img;
                    mi.ImageIndex = 6;
                    mi.Tag = sender;
                    mi.Click += new EventHandler(SynEditReplace);
                    mi.Enabled = this.Document.TextLength > 0 && !this.Document.ReadOnly;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(15));
                    mi.Shortcut = Shortcut.CtrlG;
                    mi.Tag = sender;
                    mi.Click += new EventHandler(SynEditGoTo);
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand("-");
                    pm.MenuCommands.Add(mi);
                    mi = new MenuCommand(res.GetString(16));
                    mi.Click += new EventHandler(CompleteWord);
                    mi.ImageList = img;
                    mi.ImageIndex = 10;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(11));
                    mi.Shortcut = Shortcut.CtrlShiftF;
                    mi.Click += new EventHandler(PasteFunction);
                    mi.ImageList = img;
                    mi.ImageIndex = 9;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand(res.GetString(12));
                    mi.Shortcut = Shortcut.CtrlShiftK;
                    mi.Click += new EventHandler(PasteKeyword);
                    mi.ImageList = img;
                    mi.ImageIndex = 11;
                    pm.MenuCommands.Add(mi);

                    mi = new MenuCommand("-");
                    pm.MenuCommands.Add(mi);
                    mi = new MenuCommand(res.GetString(13));
                    mi.Click += new EventHandler(Comment);
                    mi.ImageList = img;
                    mi.ImageIndex = 7;
                    pm.MenuCommands.Add(mi);
                    mi = new MenuCommand(res.GetString(14));
                    mi.Click += new EventHandler(Uncomment);
                    mi.ImageList = img;
                    mi.ImageIndex = 8;
                    pm.MenuCommands.Add(mi);

                    // The placeholder child makes the item open as a submenu.
                    // templateMenu_PopupStart clears it and adds the real catalog entries when the
                    // submenu opens.
                    MenuCommand template = new MenuCommand(res.GetString(17));
                    MenuCommand dummy = new MenuCommand("Pop");
                    template.MenuCommands.Add(dummy);
                    template.PopupStart += new CommandHandler(templateMenu_PopupStart);
                    pm.MenuCommands.Add(template);

                    mi = new MenuCommand(res.GetString(18));
                    pm.MenuCommands.Add(mi);
                    MenuCommand twinkle = new MenuCommand(res.GetString(181));
                    twinkle.Click += new EventHandler(bookMarkItem_Click);
                    mi.MenuCommands.Add(twinkle);
                    twinkle = new MenuCommand(res.GetString(182));
                    twinkle.Click += new EventHandler(firstMarkItem_Click);
                    mi.MenuCommands.Add(twinkle);
                    twinkle = new MenuCommand(res.GetString(183));
                    twinkle.Click += new EventHandler(nextMarkItem_Click);
                    mi.MenuCommands.Add(twinkle);
                    twinkle = new MenuCommand(res.GetString(184));
                    twinkle.Click += new EventHandler(prevMarkItem_Click);
                    mi.MenuCommands.Add(twinkle);
                    twinkle = new MenuCommand(res.GetString(185));
                    twinkle.Click += new EventHandler(lastMarkItem_Click);
                    mi.MenuCommands.Add(twinkle);

                    // Copying the event to a local is not done here, so the handler list is read
                    // twice between the null check and the call.
                    if (BeforePopupMenu != null)
                        BeforePopupMenu(this, pm);
                    pm.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
                }
            }
        }

        /// <summary>
        /// Rebuilds the catalog list each time the submenu opens, using a new TplReader for the
        /// current DSN type. A DSN_TYPE change therefore shows up the next time the menu opens.
        /// Null catalogs leave the submenu empty.
        /// </summary>
        private void templateMenu_PopupStart(MenuCommand item)
        {
            item.MenuCommands.Clear();
            TplReader tpl =
                new TplReader(_dataProvider.DSN_TYPE);
            TStringList catalogs = tpl.GetCataLogs();
            if (catalogs != null)
            {
                foreach (string catalog in catalogs)
                {
                    MenuCommand menuItem = new MenuCommand(catalog);
                    MenuCommand tmp = new MenuCommand("Pop");
                    menuItem.MenuCommands.Add(tmp);
                    menuItem.PopupStart += new CommandHandler(catalogMenu_PopupStart);
                    item.MenuCommands.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// item.Text is the catalog name. Each statement entry stores that name in its Tag, so the
        /// click handler can look up the template by catalog and statement name.
        /// </summary>
        private void catalogMenu_PopupStart(MenuCommand item)
        {
            item.MenuCommands.Clear();
            TplReader tpl =
                new TplReader(_dataProvider.DSN_TYPE);
            TStringList statements = tpl.GetStatements(item.Text);
            if (statements != null)
            {
                foreach (string statement in statements)
                {
                    MenuCommand menuItem = new MenuCommand(statement);
                    menuItem.Tag = item.Text;
                    menuItem.Click += new EventHandler(statmentMenu_Click);
                    item.MenuCommands.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Opens the template wizard modally for the chosen catalog and statement, passing an empty
        /// "DBOrSchema" and the current connection. On OK it inserts the generated SQL at the caret
        /// and then places a selection or the caret at the target range the wizard reports.
        /// </summary>
        private void statmentMenu_Click(object sender, System.EventArgs e)
        {
            MenuCommand menuItem = (MenuCommand) sender;
            TplReader tpl =
                new TplReader(_dataProvider.DSN_TYPE);
            TplReader.TemplateSQL tsql = tpl.GetStatement((String) menuItem.Tag, menuItem.Text);
            FrmTemplateWizard frm = new FrmTemplateWizard();
            frm.DSN_TYPE = _dataProvider.DSN_TYPE;
            frm.TplSQL = tsql;
            frm.Parameters.Add("DBOrSchema", "");
            frm.Parameters.Add("Connection", Connection);
            frm.ShowInTaskbar = false;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // The offset is read before inserting because InsertString moves the caret. The
                // target positions from GetSQL are relative to the inserted text and are added to
                // this value.
                int insertOffset = this.ActiveTextAreaControl.TextArea.Caret.Offset;
                int targetSelectionStart, targetSelectionEnd;
                this.ActiveTextAreaControl.TextArea.InsertString(frm.GetSQL(out targetSelectionStart,
                                                                            out targetSelectionEnd));
                // Negative targets mean no placement, so the caret stays wherever the insertion
                // left it.
                if (targetSelectionStart >= 0 && targetSelectionEnd >= 0)
                {
                    // Example: caret at 100 with targets 7 and 12 selects offsets 107 to 112, puts
                    // the caret at 107 and scrolls to that line. If the end is not after the
                    // start, only the caret moves, to 107.
                    if (targetSelectionEnd > targetSelectionStart)
                    {
                        DefaultSelection selection = new DefaultSelection(this.Document,
                                                                          this.Document.OffsetToPosition(
                                                                              insertOffset + targetSelectionStart),
                                                                          this.Document.OffsetToPosition(
                                                                              insertOffset + targetSelectionEnd));
                        this.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(selection);
                        this.ActiveTextAreaControl.TextArea.Caret.Position = selection.StartPosition;
                        this.ActiveTextAreaControl.TextArea.ScrollTo(
                            this.Document.GetLineNumberForOffset(insertOffset + targetSelectionStart));
                    }
                    else
                    {
                        // This branch is taken when the end target is not greater than the start
                        // target. It places the caret at insertOffset plus the start target
                        // without making a selection.
                        this.ActiveTextAreaControl.TextArea.Caret.Position =
                            this.Document.OffsetToPosition(insertOffset + targetSelectionStart);
                        this.ActiveTextAreaControl.TextArea.ScrollTo(
                            this.Document.GetLineNumberForOffset(insertOffset + targetSelectionStart));
                    }
                }
            }
        }

        /// <summary>
        /// Puts "--" at column 0 of each line the selections touch, or of the caret's line when
        /// nothing is selected. Indentation is left after the marker, and Uncomment accepts leading
        /// blanks, so commenting and then uncommenting gives the line back. A line that is already
        /// commented gets a second "--".
        /// </summary>
        private void Comment(object sender, System.EventArgs e)
        {
            SelectionCollection selections =
                this.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection;
            int lineNumber, offset;
            if (selections.Count > 0)
            {
                foreach (ISelection selection in selections)
                {
                    lineNumber = this.Document.GetLineNumberForOffset(selection.Offset);
                    offset = this.Document.GetLineSegment(lineNumber).Offset;
                    // Each pass reads the next line's start after the previous insert and compares
                    // it with the selection's EndOffset. The walk stops early at the document's
                    // last line.
                    while (offset < selection.EndOffset)
                    {
                        this.Document.Insert(offset, "--");
                        lineNumber++;
                        if (lineNumber >= (this.Document.TotalNumberOfLines))
                            break;
                        offset = this.Document.GetLineSegment(lineNumber).Offset;
                    }
                }
            }
            else
            {
                // With no selection, only the caret's line is commented.
                offset = this.Document.GetLineSegmentForOffset(this.ActiveTextAreaControl.TextArea.Caret.Offset).Offset;
                this.Document.Insert(offset, "--");
            }
        }

        /// <summary>
        /// Walks the same lines as Comment and removes one leading "--" from each. Reaching the
        /// document's last line returns from the whole method, which also ends the walk over any
        /// remaining selections.
        /// </summary>
        private void Uncomment(object sender, System.EventArgs e)
        {
            SelectionCollection selections =
                this.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection;
            if (selections.Count > 0)
            {
                int lineNumber;
                LineSegment lineSegment;
                foreach (ISelection selection in selections)
                {
                    lineNumber = this.Document.GetLineNumberForOffset(selection.Offset);
                    lineSegment = this.Document.GetLineSegment(lineNumber);
                    while (lineSegment.Offset < selection.EndOffset)
                    {
                        Uncomment(lineSegment);
                        lineNumber++;
                        // Stops the walk once the next line number would be past the end of the
                        // document.
                        if (lineNumber >= this.Document.TotalNumberOfLines)
                            return;
                        else
                            lineSegment = this.Document.GetLineSegment(lineNumber);
                    }
                }
            }
            else
            {
                Uncomment(
                    this.Document.GetLineSegmentForOffset(
                        this.ActiveTextAreaControl.TextArea.Caret.Offset));
            }
        }

        /// <summary>
        /// Skips spaces and tabs from the line start. If the first other character starts "--",
        /// those two characters are removed; any other character stops the search. Example: "
        /// --select" becomes "  select", while "select -- x" is unchanged. Lines shorter than two
        /// characters are left alone.
        /// </summary>
        private void Uncomment(LineSegment lineSegment)
        {
            if (lineSegment.Length >= 2)
            {
                int i = 0;
                char ch = this.Document.GetCharAt(i + lineSegment.Offset);
                // The bound keeps i + 1 inside the line, so the second dash is always read from
                // the same line. For "   -" (length 4) the loop ends at i = 3 without reading past
                // the line.
                while (i < lineSegment.Length - 1)
                {
                    if (ch == ' ' || ch == '\t')
                    {
                        i++;
                        ch = this.Document.GetCharAt(i + lineSegment.Offset);
                    }
                    else if (ch == '-' && this.Document.GetCharAt(i + 1 + lineSegment.Offset) == '-')
                    {
                        this.Document.Remove(i + lineSegment.Offset, 2);
                        break;
                    }
                    else
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the dotted name that ends at the caret, or at the dot just before the caret,
        /// using the DSN type's naming pattern. It returns "" when the caret is at the text start
        /// or when no match reaches the caret.
        /// </summary>
        public String GetObjectName()
        {
            if ((this.ActiveTextAreaControl.TextArea.Caret.Offset <= this.Text.Length) &&
                (this.ActiveTextAreaControl.TextArea.Caret.Offset >= 1))
            {
                TDSN_TYPE tdt = _dataProvider.DSN_TYPE;
                NameConvention nc = new NameConvention(tdt);
                String mCondition = nc.GetPattern();
                // If P is the naming pattern, this builds ((P)?\.)*(P)?, a chain of dot-separated
                // names in which every part is optional. Because every part is optional, the match
                // can be empty.
                mCondition = "((" + mCondition + "){0,1}\\.)*(" + mCondition + "){0,1}";
                int offset;
                bool isDot = false;
                // A dot just before the caret is left out of the search and added back to the
                // result. With a caret right after "a." the search ends at "a" and the method
                // returns "a.". A lone dot at offset 0 gives an offset of -1 and returns "".
                if (this.Text[this.ActiveTextAreaControl.TextArea.Caret.Offset - 1] == '.')
                {
                    offset = this.ActiveTextAreaControl.TextArea.Caret.Offset - 2;
                    isDot = true;
                    if (offset < 0)
                        return "";
                }
                else
                {
                    offset = this.ActiveTextAreaControl.TextArea.Caret.Offset - 1;
                }
                Regex reg = new Regex(mCondition, RegexOptions.RightToLeft | RegexOptions.Singleline);
                // The search runs right to left over text[0..offset] only, so it starts from the
                // caret side and takes the longest chain that ends there.
                Match m = reg.Match(this.Text, 0, offset + 1);
                if (m.Success)
                {
                    // A match is accepted only if it ends exactly at offset + 1, meaning it
                    // touches the caret or the dot. An empty match at that point yields "", or "."
                    // in the dot case.
                    if (m.Index + m.Length == offset + 1)
                    {
                        if (isDot)
                            return m.Value + ".";
                        else
                            return m.Value;
                    }
                    return "";
                }
            }
            return "";
        }

        /// <summary>
        /// Shortcuts are handled on key release. The Control branch is tested before F3 and the
        /// period, so a period typed with Control held never starts object completion. F3 counts
        /// only with no modifiers and only until a find or replace window has been opened once.
        /// </summary>
        private void TextArea_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.Right)
            {
                CompleteWord(this, EventArgs.Empty);
                e.Handled = true;
            }
            if (e.Control)
            {
                if (e.Shift)
                {
                    if (e.KeyCode == Keys.F)
                    {
                        PasteFunction(this.ActiveTextAreaControl.TextArea, EventArgs.Empty);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.K)
                    {
                        PasteKeyword(this.ActiveTextAreaControl.TextArea, EventArgs.Empty);
                        e.Handled = true;
                    }
                }
                else
                {
                    if (e.KeyCode == Keys.F)
                    {
                        SynEditFind(this.ActiveTextAreaControl.TextArea, EventArgs.Empty);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.R)
                    {
                        SynEditReplace(this.ActiveTextAreaControl.TextArea, EventArgs.Empty);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.G)
                    {
                        SynEditGoTo(this.ActiveTextAreaControl.TextArea, EventArgs.Empty);
                        e.Handled = true;
                    }
                }
            }
            else if (e.KeyData == Keys.F3)
            {
                if (!existsFindWindow)
                    SynEditFind(this.ActiveTextAreaControl.TextArea, EventArgs.Empty);
            }
            else if (!e.Shift && !e.Alt && e.KeyCode == Keys.OemPeriod)
            {
                // By key-up the typed dot is normally already in the document, so GetObjectName
                // takes its dot branch and returns a name ending in ".". That text becomes the
                // provider's BeforeWord for the object-name list.
                String BeforeWord = GetObjectName();
                _dataProvider.DataCatalog = DataCatalog.ObjectName;
                _dataProvider.BeforeWord = BeforeWord;
                _dataProvider.Connection = _connection;
                CodeCompletionWindow.ShowCompletionWindow(
                    this.ParentForm, this,
                    "", _dataProvider, 'S');
            }
        }

        /// <summary>
        /// Lists functions filtered by the plain identifier before the caret. The provider's
        /// Connection is not changed here, so it keeps the value from the last period-key or
        /// CompleteWord call.
        /// </summary>
        private void PasteFunction(Object sender, EventArgs e)
        {
            String BeforeWord = GetWordBeforeCaret();
            _dataProvider.DataCatalog = DataCatalog.Function;
            _dataProvider.BeforeWord = BeforeWord;
            CodeCompletionWindow.ShowCompletionWindow(
                this.ParentForm, this,
                "", _dataProvider, 'S');
        }

        /// <summary>
        /// Same as PasteFunction but with the Keyword catalog. It also leaves the provider's
        /// connection as it was.
        /// </summary>
        private void PasteKeyword(Object sender, EventArgs e)
        {
            String BeforeWord = GetWordBeforeCaret();
            _dataProvider.DataCatalog = DataCatalog.Keyword;
            _dataProvider.BeforeWord = BeforeWord;
            CodeCompletionWindow.ShowCompletionWindow(
                this.ParentForm, this,
                "", _dataProvider, 'S');
        }

        /// <summary>
        /// Changes every line feed in a single match to CRLF, so a run of several line feeds gets a
        /// CR before each one.
        /// </summary>
        private static String ReplaceCR(System.Text.RegularExpressions.Match m)
        {
            return m.Value.Replace("\n", "\r\n");
        }

        /// <summary>
        /// Converts bare line feeds to CRLF. Each match needs one character before its line feeds,
        /// so "a\nb" becomes "a\r\nb" and "a\n\nb" becomes "a\r\n\r\nb". A line feed at the very
        /// start of the text is not changed.
        /// </summary>
        public static String ProcessCR(String text)
        {
            Regex reg = new Regex("[^\r]\n{1,}", RegexOptions.Multiline);
            return reg.Replace(text, new MatchEvaluator(ReplaceCR));
        }

        #endregion

        #region GoTo ...

        private void SynEditGoTo(object sender, EventArgs e)
        {
            InputDialog dlgEdit = new InputDialog();
            // The caret line is 0-based, so the dialog starts at the current line plus one.
            uint value = (uint) (this.ActiveTextAreaControl.TextArea.Caret.Line + 1);
            // The caret moves only if the dialog is confirmed and the number is at most the line
            // count. Entering 10 in a 50-line document moves the caret to index 9. Focus returns
            // to the text area in every case.
            if (dlgEdit.Prompt(res.GetString(1),
                               String.Format(res.GetString(2), this.Document.TotalNumberOfLines),
                               ref value) && (value <= this.Document.TotalNumberOfLines))
                this.ActiveTextAreaControl.TextArea.Caret.Line = (Int32) value - 1;
            this.ActiveTextAreaControl.TextArea.Focus();
        }

        #endregion

        #region CompleteWord ...

        /// <summary>
        /// Shows object names for the dotted name at the caret. When that name equals the plain
        /// word before the caret (no qualifier, or both empty), functions and keywords are added to
        /// the same list. When they differ, as with "a.b" against "b", only object names are
        /// offered.
        /// </summary>
        private void CompleteWord(Object sender, EventArgs e)
        {
            _dataProvider.DataCatalog = DataCatalog.ObjectName;
            _dataProvider.Connection = _connection;
            String ObjectName = GetObjectName();
            String BeforeWord = GetWordBeforeCaret();
            // DataCatalog is combined with |, so the provider receives all three categories at
            // once rather than one chosen category.
            if (ObjectName.CompareTo(BeforeWord) == 0)
                _dataProvider.DataCatalog = _dataProvider.DataCatalog | DataCatalog.Function |
                                            DataCatalog.Keyword;
            // The full dotted name, not just the last word, is what the provider filters on.
            _dataProvider.BeforeWord = ObjectName;
            CodeCompletionWindow.ShowCompletionWindow(this.ParentForm, this,
                                                      "", _dataProvider, 'S');
        }

        #endregion

        #region Comment ...

        // Bookmark
        private void bookMarkItem_Click(object sender, EventArgs e)
        {
            // The user wants to place a marker on the specified line or remove it if it already exists
            if (!this.Document.BookmarkManager.IsMarked(this.ActiveTextAreaControl.TextArea.Caret.Line))
                this.Document.BookmarkManager.ToggleMarkAt(
                    this.ActiveTextAreaControl.TextArea.Caret.Line);
            else
                this.Document.BookmarkManager.Marks.Remove(
                    this.ActiveTextAreaControl.TextArea.Caret.Line);
            // Repaints the text area so the bookmark change shows at once.
            this.ActiveTextAreaControl.TextArea.Refresh();
        }

        /// <summary>
        /// Moves the caret to the next bookmark after the caret's line. A negative result is
        /// treated as no bookmark, leaving the caret where it is.
        /// </summary>
        private void nextMarkItem_Click(object sender, EventArgs e)
        {
            int selection = this.Document.BookmarkManager.GetNextMark(
                this.ActiveTextAreaControl.TextArea.Caret.Line);
            if (selection >= 0)
            {
                this.ActiveTextAreaControl.TextArea.Caret.Line = selection;
                this.ActiveTextAreaControl.TextArea.Refresh();
            }
        }

        private void prevMarkItem_Click(object sender, EventArgs e)
        {
            int selection = this.Document.BookmarkManager.GetPrevMark(
                this.ActiveTextAreaControl.TextArea.Caret.Line);
            if (selection >= 0)
            {
                this.ActiveTextAreaControl.TextArea.Caret.Line = selection;
                this.ActiveTextAreaControl.TextArea.Refresh();
            }
        }

        /// <summary>
        /// FirstMark and LastMark jump to the first and last bookmark in the document. A negative
        /// value is again treated as no bookmark.
        /// </summary>
        private void firstMarkItem_Click(object sender, EventArgs e)
        {
            int selection = this.Document.BookmarkManager.FirstMark;
            if (selection >= 0)
            {
                this.ActiveTextAreaControl.TextArea.Caret.Line = selection;
                this.ActiveTextAreaControl.TextArea.Refresh();
            }
        }

        private void lastMarkItem_Click(object sender, EventArgs e)
        {
            int selection = this.Document.BookmarkManager.LastMark;
            if (selection >= 0)
            {
                this.ActiveTextAreaControl.TextArea.Caret.Line = selection;
                this.ActiveTextAreaControl.TextArea.Refresh();
            }
        }

        #endregion
    }
}
