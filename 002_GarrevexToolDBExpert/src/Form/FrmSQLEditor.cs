/*
 * Hosts a SQL editor pane with a result area below it, split by a splitter that stays hidden until
 * a run shows it. Running splits the selection, or the whole text, into statements with a
 * separator pattern chosen per database type and records each statement's character range. It then
 * builds a message tab plus one result tab per statement. Statements are either started together
 * on their own connections or run one after another, each completion callback filling its row in
 * the message grid and starting the next. The fields offsetList, sqlList, partIndex and
 * currentTabIndex carry a run's state from btnExecute_Click to that callback, while file open and
 * save, a modified flag and the window title cover the editing side.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Crownwood.Magic.Common;
using Crownwood.Magic.Controls;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;
using Garrevex.Data;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data.Parser;
using TabPage = Crownwood.Magic.Controls.TabPage;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// FrmSQLEditor 的摘要说明。
	/// </summary>
	internal class FrmSQLEditor : UserControl, IMDIChild
    {
        private Garrevex.Windows.UI.TPanel tPanel1;
        private System.Windows.Forms.Splitter splitter1;
        private Crownwood.Magic.Controls.TabControl tabControl1;
        private Crownwood.Magic.Controls.TabPage tabPage1;
        private DataGridThreading dataGridThreading1;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.StatusBarPanel panel4ColInfo;
        private System.Windows.Forms.StatusBarPanel panel4Find;
        private ToolBar toolBar1;
        private ToolBarButton btnExecute;
        private ToolBarButton btnOpen;
        private ToolBarButton btnSave;
        private ToolBarButton btnSaveAs;
        private ToolBarButton btnDelimiter;
        private ToolBarButton btnExecuteNonQuery;

        private MyResourceManager res;

        /// <summary>
        /// Hides the splitter and tabs and lets the editor fill the pane; does nothing when the
        /// result area is already hidden, so it can be called repeatedly.
        /// </summary>
        public void DisableResult()
        {
            if (this.splitter1.Visible)
            {
                this.splitter1.Visible = false;
                this.tabControl1.Visible = false;
                this.flatControl1.Dock = DockStyle.Fill;
            }
        }
        /// <summary>
        /// Fixes the editor panel at 120 pixels; this height only shows while the result area is
        /// visible, because with Fill docking the panel takes the whole pane.
        /// </summary>
        public void SetOnlyOneLine()
        {
            this.flatControl1.Height = 120;
        }

        /// <summary>
        /// Shows the result area on first use and sizes the editor to fit its text, capped at half
        /// the panel's current height. Example: panel 600 high, status bar 22, three lines of a
        /// 15-pixel font: half minus bar is 278, the text needs (3+1)*15+20 = 80, so the panel
        /// becomes 80+22 = 102.
        /// </summary>
        private void EnableResult()
        {
            if (!this.splitter1.Visible)
            {
                this.splitter1.Visible = true;
                this.tabControl1.Visible = true;

                // The height must be read before docking to Top, while Fill still sizes the panel
                // to the whole pane.
                int r1 = this.flatControl1.Height;
                this.flatControl1.Dock = DockStyle.Top;
                int r2 = 0;
                r2 = (r1 / 2 - this.statusBar1.Height);
                int r3;
                Graphics g = this.MSQL.CreateGraphics();
                
                // One spare line plus 20 pixels of margin on top of the measured height of a
                // single text line.
                r3 = (this.MSQL.Document.TotalNumberOfLines + 1) * (int)(g.MeasureString("S", this.MSQL.Font)).Height +  20;
                if (r2 > r3)
                {
                    this.flatControl1.Height = r3 + this.statusBar1.Height;
                }
                else
                {
                    this.flatControl1.Height = r2 + this.statusBar1.Height;
                }
            }
        }
        #region ID

        /// <summary>
        /// Set only by the constructor; appended to the window title to tell editors apart.
        /// </summary>
        private int _ID;

        public int ID
        {
            get { return _ID; }

        }
        #endregion

        #region ExecuteOnLoad

        /// <summary>
        /// When true, FrmSQLEditor_Load runs the editor's text straight away.
        /// </summary>
        private bool _executeOnLoad;

        public bool ExecuteOnLoad
        {
            get { return _executeOnLoad; }
            set { _executeOnLoad = value; }
        }
        #endregion

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// AST解析时，记录识别出的定界符的FROM-TO位置【START-END-START-END】
        /// </summary>
        private ArrayList offsetList = new ArrayList();
        /// <summary>
        /// AST解析时，记录识别出的SQL语句
        /// </summary>
        private TStringList sqlList = null;
        /// <summary>
        /// 表示当前处理到offsetList/sqlList的第几个部分
        /// </summary>
        private int partIndex = -1;
        /// <summary>
        /// 表示当前使用的TAB是第几个
        /// </summary>
        private int currentTabIndex = -1;

        /// <summary>
        /// Kept across runs; its IsParallel and OnErrorGoOn choices are read again by the
        /// completion callback while a multi-statement run is in progress.
        /// </summary>
        private FrmSQLDialog frm = new FrmSQLDialog();

        /// <summary>
        /// Attached to each result tab and stored in the message grid's hidden Offset column,
        /// linking a statement to its grid row and to its character range in the editor text, so
        /// either the tab or the row can select that range.
        /// </summary>
        private struct TabTagData
        {
            public int ResultRowIndex;
            public int StartOffset;
            public int EndOffset;
        }

        #region ResultGrid

        /// <summary>
        /// ResultGrid 的摘要说明。
        /// </summary>
        private class ResultGrid : StringGrid
        {

            #region Bind

            /// <summary>
            /// Builds five columns whose positions the editor relies on: 0 ID, 1 Message, 2 Offset
            /// (hidden, holds TabTagData), 3 RecordSet, 4 TabPageIndex (hidden, "-1" until filled).
            /// dataGridThreading1_AfterRefreshResult writes columns 1 to 4 and
            /// resultGrid_CurrentCellChanged reads 2 and 4 by these numbers.
            /// </summary>
            public override void Bind()
            {
                DataColumn dc;
                MyResourceManager res = new MyResourceManager(typeof(FrmSQLEditor), true);

                dc = new DataColumn("ID", typeof(Int32));
                dc.AutoIncrement = true;
                dc.AutoIncrementSeed = 1;
                dc.AutoIncrementStep = 1;
                this.DT.Columns.Add(dc);

                DataGridColumnStyle dgts2 = new Garrevex.Windows.UI.DataGridTextBoxColumnExt();
                dgts2.ReadOnly = false;
                dgts2.MappingName = "ID";
                dgts2.HeaderText = "";
                dgts2.Width = 20;
                this.dgts.GridColumnStyles.Add(dgts2);

                dc = new DataColumn("Message", typeof(string));
                dc.DefaultValue = "";
                this.DT.Columns.Add(dc);

                dgts2 = new DataGridTextBoxColumnExt();
                ((Garrevex.Windows.UI.DataGridTextBoxColumnExt)dgts2).TextBox.Multiline = true;
                dgts2.MappingName = "Message";
                dgts2.HeaderText = res.GetString("Bind" + dgts2.MappingName + ".Text");
                dgts2.Width = 300;
                this.dgts.GridColumnStyles.Add(dgts2);

                dc = new DataColumn("Offset", typeof(FrmSQLEditor.TabTagData));
                this.DT.Columns.Add(dc);

                dgts2 = new DataGridTextBoxColumnExt();
                dgts2.MappingName = "Offset";
                dgts2.Width = 0;
                dgts2.ReadOnly = true;
                this.dgts.GridColumnStyles.Add(dgts2);


                dc = new DataColumn("RecordSet", typeof(Boolean));
                dc.DefaultValue = false;
                this.DT.Columns.Add(dc);

                dgts2 = new DataGridBoolColumn();
                dgts2.MappingName = "RecordSet";
                dgts2.ReadOnly = true;
                dgts2.HeaderText = res.GetString("Bind" + dgts2.MappingName + ".Text");
                dgts2.Width = 75;
                this.dgts.GridColumnStyles.Add(dgts2);


                dc = new DataColumn("TabPageIndex", typeof(string));
                dc.DefaultValue = "-1";
                this.DT.Columns.Add(dc);

                dgts2 = new DataGridTextBoxColumnExt();
                dgts2.MappingName = "TabPageIndex";
                dgts2.ReadOnly = true;
                dgts2.Width = 0;
                this.dgts.GridColumnStyles.Add(dgts2);


                // The number of rows present when Bind runs is kept, but the rows are recreated
                // after the columns exist so each gets the column defaults and a 1-based ID;
                // btnExecute_Click sets RowCount to the statement count before calling Bind.
                int i = this.DT.Rows.Count;
                this.DT.Rows.Clear();
                this.RowHeaderWidth = 20;
                for (int j = 0; j < i; j++)
                {
                    DataRow dr = this.DT.NewRow();
                    dr[0] = j + 1;
                    this.DT.Rows.Add(dr);
                }
                // Stops the grid from offering an extra blank row for new input.
                this.DT.DefaultView.AllowNew = false;
                this.TableStyles.Clear();
                this.TableStyles.Add(this.dgts);
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// The id ends the window title, so distinct ids keep editors apart.
        /// </summary>
        public FrmSQLEditor(int id)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            res = new MyResourceManager(this.GetType(), true);
            this._ID = id;
            // The editor font comes from the resource file rather than from the designer settings.
            this.MSQL.Font = (System.Drawing.Font)(res.GetObject("MSQL.Font"));

            // 隐藏查询结果
            this.splitter1.Visible = false;
            this.tabControl1.Visible = false;
            this.flatControl1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSQLEditor));

            this.flatControl1 = new Garrevex.Windows.UI.TPanel();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.panel4ColInfo = new System.Windows.Forms.StatusBarPanel();
            this.panel4Find = new System.Windows.Forms.StatusBarPanel();
            this.MSQL = new Garrevex.Windows.UI.SQLEditor.TextEditorSQL();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.btnExecute = new System.Windows.Forms.ToolBarButton();
            this.btnExecuteNonQuery = new System.Windows.Forms.ToolBarButton();
            this.btnOpen = new System.Windows.Forms.ToolBarButton();
            this.btnSave = new System.Windows.Forms.ToolBarButton();
            this.btnSaveAs = new System.Windows.Forms.ToolBarButton();
            this.btnDelimiter = new System.Windows.Forms.ToolBarButton();
            this.tPanel1 = new Garrevex.Windows.UI.TPanel();
            this.tabControl1 = new Crownwood.Magic.Controls.TabControl();
            this.tabPage1 = new Crownwood.Magic.Controls.TabPage();
            this.dataGridThreading1 = new Garrevex.Windows.UI.DataGridThreading();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.flatControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel4ColInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel4Find)).BeginInit();
            this.tPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatControl1
            // 
            resources.ApplyResources(this.flatControl1, "flatControl1");
            this.flatControl1.BorderColor = System.Drawing.Color.Gray;
            this.flatControl1.Controls.Add(this.statusBar1);
            this.flatControl1.Controls.Add(this.MSQL);
            this.flatControl1.Name = "flatControl1";
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.panel4ColInfo,
            this.panel4Find});
            this.statusBar1.ShowPanels = true;
            // 
            // panel4ColInfo
            // 
            resources.ApplyResources(this.panel4ColInfo, "panel4ColInfo");
            // 
            // panel4Find
            // 
            resources.ApplyResources(this.panel4Find, "panel4Find");
            this.panel4Find.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            // 
            // MSQL
            // 
            resources.ApplyResources(this.MSQL, "MSQL");
            this.MSQL.Connection = null;
            this.MSQL.DSN_TYPE = "";
            this.MSQL.InfoPanel = null;
            this.MSQL.Name = "MSQL";
            this.MSQL.ShowInvalidLines = false;
            this.MSQL.ShowVRuler = true;
            // 
            // toolBar1
            // 
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnExecute,
            this.btnExecuteNonQuery,
            this.btnOpen,
            this.btnSave,
            this.btnSaveAs,
            this.btnDelimiter});
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            // 
            // btnExecuteNonQuery
            // 
            resources.ApplyResources(this.btnExecuteNonQuery, "btnExecuteNonQuery");
            this.btnExecuteNonQuery.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            // 
            // btnSaveAs
            // 
            resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
            // 
            // btnDelimiter
            // 
            resources.ApplyResources(this.btnDelimiter, "btnDelimiter");
            // 
            // tPanel1
            // 
            resources.ApplyResources(this.tPanel1, "tPanel1");
            this.tPanel1.BorderColor = System.Drawing.Color.Gray;
            this.tPanel1.Controls.Add(this.tabControl1);
            this.tPanel1.Controls.Add(this.splitter1);
            this.tPanel1.Controls.Add(this.flatControl1);
            this.tPanel1.Name = "tPanel1";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.IDEPixelArea = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedTab = this.tabPage1;
            this.tabControl1.ShowArrows = true;
            this.tabControl1.ShrinkPagesToFit = false;
            this.tabControl1.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.tabPage1});
            this.tabControl1.SelectionChanged += new System.EventHandler(this.tabControl1_SelectionChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.dataGridThreading1);
            this.tabPage1.Name = "tabPage1";
            // 
            // dataGridThreading1
            // 
            resources.ApplyResources(this.dataGridThreading1, "dataGridThreading1");
            this.dataGridThreading1.Connection = null;
            this.dataGridThreading1.Name = "dataGridThreading1";
            this.dataGridThreading1.NonQuery = false;
            this.dataGridThreading1.SQL = null;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // FrmSQLEditor
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tPanel1);
            this.Controls.Add(this.toolBar1);
            this.Name = "FrmSQLEditor";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSQLEditor_KeyDown);
            this.Load += new System.EventHandler(this.FrmSQLEditor_Load);
            this.flatControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel4ColInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel4Find)).EndInit();
            this.tPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        private Garrevex.Windows.UI.TPanel flatControl1;

        private Garrevex.Windows.UI.SQLEditor.TextEditorSQL MSQL;

        #region SQL

        public string SQL
        {
            get
            {
                return this.MSQL.Text;
            }
            set
            {
                this.MSQL.Text = value;
            }
        }
        #endregion

        #region DSN_TYPE

        /// <summary>
        /// Kept apart from MSQL.DSN_TYPE, which the Connection setter can change without touching
        /// this field.
        /// </summary>
        private TDSN_TYPE _DSN_TYPE;

        /// <summary>
        /// 设置于连接相关的SQL编辑器属性
        /// </summary>
        public TDSN_TYPE DSN_TYPE
        {
            // Only MySQL shows the delimiter button, since only the MySQL branch in
            // btnExecute_Click applies the chosen delimiter.
            set
            {
                this._DSN_TYPE = value;
                this.MSQL.DSN_TYPE = value.ToString();

                if (this._DSN_TYPE == TDSN_TYPE.DSN_MYSQL)
                {
                    this.btnDelimiter.Visible = true;
                }
                else
                {
                    this.btnDelimiter.Visible = false;
                }
            }
            get
            {
                return this._DSN_TYPE;
            }
        }
        #endregion

        #region Parse sql to array by specified regex-pattern

        /// <summary>
        /// 根据指定的表达式进行切分
        /// </summary>
        /// <param name="strSQL">待切分的SQL语句</param>
        /// <param name="pattern">表达式</param>
        /// <param name="baseIndex">偏移量</param>
        /// <param name="offsetList">偏移数组：FROM-TO-FROM-TO</param>
		private void Parse(string strSQL, string pattern, int baseIndex, ArrayList offsetList)
		{
            // Wrapping the text in newlines shifts every index by one, which the -1 terms below
            // undo, and the final end, Length - 2, is the unwrapped length. Example with separator
            // ";" and text "a;b": the wrapped "\na;b\n" matches at 2, giving range 0..1 ("a"); the
            // tail after index 3 gives 2..3 ("b"). baseIndex is then added so the ranges point
            // into the full editor text.
            strSQL = '\n' + strSQL + '\n';
			Regex r = new Regex(pattern, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
			MatchCollection mc = r.Matches(strSQL);
            
			// Results replace whatever a previous run left in the list, and each statement adds
			// exactly two entries, start then end.
			offsetList.Clear();
			int bStartOffset = 0;
			string strSQLTMP = "";
			foreach(Match m in mc)
			{
				strSQLTMP = strSQL.Substring(bStartOffset, m.Index - bStartOffset);
				strSQLTMP = strSQLTMP.Trim();
				// Text that is blank after trimming, such as between two separators in a row, adds
				// no range.
				if(strSQLTMP != "")
				{
                    // The first segment starts at 0 rather than -1 because the wrapping newline
                    // has no counterpart in the input.
                    offsetList.Add((bStartOffset == 0 ? 0 : bStartOffset - 1) + baseIndex);
					offsetList.Add(m.Index - 1 + baseIndex);
				}
				bStartOffset = m.Index + m.Length;
			}
			// Text after the last separator counts only when it reaches past the trailing wrap
			// newline and is not blank.
			if(bStartOffset < strSQL.Length -1)
			{
				strSQLTMP = strSQL.Substring(bStartOffset);
				strSQLTMP = strSQLTMP.Trim();
				if(strSQLTMP != "")
				{
					offsetList.Add((bStartOffset == 0 ? 0 : bStartOffset - 1) + baseIndex);
					offsetList.Add(strSQL.Length - 2 + baseIndex);
				}
			}
		}
        /// <summary>
        /// 查找分号的索引
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private int FindSemicolon(string sql)
        {
            // Returns the index of the first semicolon outside single- or double-quoted text, or
            // -1 when there is none.
            Regex r = new Regex("['\";]");
            Match m = r.Match(sql);
            while (m != null && m.Success)
            {
                switch (m.Value)
                {
                    case "'":
                        // Jumps to the quote that SQLParser.FindNextMatch returns as the closing
                        // one and resumes after it; a null result ends the scan with -1.
                        Match m1 = SQLParser.FindNextMatch(m, "'");								// 忽略' ....
                        m = m1 == null ? null : m1.NextMatch();
                        continue;
                    case "\"":
                        Match m2 = SQLParser.FindNextMatch(m, "\"");								// 忽略" ....
                        m = m2 == null ? null : m2.NextMatch();
                        continue;
                    default:
                        return m.Index;
                }
            }
            return -1;
        }
        #endregion

        #region btnExecute_Click


		/// <summary>
		/// Runs the selection or, with none, the whole text. It splits the text into statements,
		/// rebuilds the tabs so there is a message tab plus one tab per statement, then starts
		/// execution; later statements of a serial run are started by
		/// dataGridThreading1_AfterRefreshResult. btnExecute stays disabled until that callback
		/// counts every statement as finished.
		/// </summary>
		private void btnExecute_Click(object sender, System.EventArgs e)
		{
            String tmp;
            int offset = 0;
            if (this.MSQL.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText != "")
            {
                tmp = this.MSQL.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText;
                // The offset is where the selection begins in the full text; Parse adds it to
                // every range.
                offset = this.MSQL.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection[0].Offset;
            }
            else
            {
                tmp = this.MSQL.Text;
                // With nothing selected and an empty editor there is nothing to run, and the
                // result area stays as it was.
                if (tmp == "") return;
            }

            this.EnableResult();
            tmp = SQLParser.RemoveComment(tmp, this.DSN_TYPE, true);
            // 1）处理自动语句分割
            String pattern = StatementSeperator.GetPattern(this.DSN_TYPE);
            if (this.DSN_TYPE == TDSN_TYPE.DSN_MYSQL)
            {
                // For MySQL the semicolon in the separator pattern is swapped for the user-chosen
                // delimiter, escaped so that characters such as "$" or "|" match as written.
                pattern = pattern.Replace(";", Regex.Escape(delimiterForMySQL));
            }
            // An empty pattern means no splitting: the whole text is one statement covering offset
            // to offset plus its length.
            if (pattern != "")
            {
                this.Parse(tmp, pattern, offset, this.offsetList);
                this.sqlList = new TStringList();
                for (int i = 0; i < offsetList.Count; i += 2)
                {
                    int start = int.Parse(offsetList[i].ToString());
                    int end = int.Parse(offsetList[i + 1].ToString());

                    // Ranges already include the selection start, so the statement is cut from the
                    // full editor text.
                    string sql = this.MSQL.Text.Substring(start, end - start);
                    // GAODB's Bug --- CHECK SyntaxError: missing keyword
                    if (DSN_TYPE == TDSN_TYPE.DSN_OTHER)
                    {
                        sql = sql.Replace("\r\n", "\n");
                        sql = sql.TrimEnd();
                        int lastChar = FindSemicolon(sql);
                        if (lastChar >= 0)
                        {
                            if (lastChar == sql.Length - 1)
                            {
                                sql = sql.TrimEnd(';');
                            }
                        }
                    }
                    this.sqlList.Add(sql);
                }
            }
            else
            {
                this.sqlList = new TStringList();
                this.sqlList.Add(tmp);
                this.offsetList.Clear();
                this.offsetList.Add(offset);
                this.offsetList.Add(offset + tmp.Length);
            }
            // 2）清除运行结果 Tab
            while (this.sqlList.Count < this.tabControl1.TabPages.Count)
            {
                this.tabControl1.TabPages.RemoveAt(this.sqlList.Count);
            }
            // 3）初始化新的运行结果 Tab
            if (this.tabControl1.TabPages.Count >= 1 && this.tabControl1.TabPages[0].Controls[0] is ResultGrid)
            {
                this.tabControl1.TabPages.RemoveAt(0);
            }
            // Existing tabs and their grids are reused, and only the missing ones are created.
            for (int i = this.tabControl1.TabPages.Count; i < this.sqlList.Count; i++)
            {
                TabPage tabPage = new TabPage("SQL-" + i);
                DataGridThreading dgt = new DataGridThreading();
                dgt.Dock = DockStyle.Fill;
                tabPage.Controls.Add(dgt);

                this.tabControl1.TabPages.Add(tabPage);
            }
            // 4）添加一个[Message]栏
            TabPage tabPage0 = new TabPage(res.GetString(2));
            //---Display the results of every SQL statement.
            // Set Column Header
            ResultGrid resultGrid1 = new ResultGrid();
            resultGrid1.RowCount = this.sqlList.Count;
            resultGrid1.Dock = DockStyle.Fill;
            resultGrid1.Bind();
            resultGrid1.CurrentCellChanged += new System.EventHandler(resultGrid_CurrentCellChanged);
            tabPage0.Controls.Add(resultGrid1);
            this.tabControl1.TabPages.Insert(0, tabPage0);
            // Tab i+1 belongs to statement i and row i of the message grid; its tag carries the
            // range from offsetList entries 2i and 2i+1.
            for (int i = 0; i < this.sqlList.Count; i++)
            {
                this.tabControl1.TabPages[i + 1].Title = "SQL-" + i;
                TabTagData tmpData = new TabTagData();
                tmpData.ResultRowIndex = i;
                tmpData.StartOffset = int.Parse(this.offsetList[2 * i].ToString());
                tmpData.EndOffset = int.Parse(this.offsetList[2 * i + 1].ToString());
                this.tabControl1.TabPages[i + 1].Tag = tmpData;
            }
            // 5）执行方式【串行/并行】
            this.partIndex = 0;
            this.currentTabIndex = 0;
            try
            {
                // 多条语句执行方式
                if (this.sqlList.Count > 1)
                {
                    this.btnExecute.Enabled = false;
                    DialogResult answer = frm.ShowDialog(this);
                    // The text area takes the focus back, whichever button closed the dialog.
                    this.MSQL.ActiveTextAreaControl.TextArea.Focus();
                    if (answer == DialogResult.OK)
                    {
                        // Parallel runs give each statement its own connection built from the
                        // shared one's type and connection string; the callback closes those and
                        // leaves the shared connection open.
                        if (frm.IsParallel)
                        {
                            for (int i = 0; i < this.sqlList.Count; i++)
                            {
                                DataGridThreading dgt = (DataGridThreading)this.tabControl1.TabPages[i + 1].Controls[0];
                                dgt.NonQuery = this.btnExecuteNonQuery.Pushed;
                                dgt.SQL = this.sqlList[i];
                                dgt.Connection = new DBConnection(this.Connection.DBType, this.Connection.CSN);
                                dgt.AfterRefreshResult = new Garrevex.Windows.UI.DataGridThreading.AfterGotResultHandler(this.dataGridThreading1_AfterRefreshResult);
                                dgt.Query();
                            }
                        }
                        else
                        {
                            // Serial runs start only the first statement, on the shared
                            // connection.
                            DataGridThreading dgt = (DataGridThreading)this.tabControl1.TabPages[1].Controls[0];
                            dgt.NonQuery = this.btnExecuteNonQuery.Pushed;
                            dgt.SQL = this.sqlList[0];
                            dgt.Connection = this.Connection;
                            dgt.AfterRefreshResult = new Garrevex.Windows.UI.DataGridThreading.AfterGotResultHandler(this.dataGridThreading1_AfterRefreshResult);
                            dgt.Query();
                        }
                    }
                    else
                    {
                        // Cancelling the dialog leaves the new tabs in place but runs nothing.
                        this.btnExecute.Enabled = true;
                        return;
                    }
                }
                else if (this.sqlList.Count > 0)
                {
                    this.btnExecute.Enabled = false;
                    DataGridThreading dgt = (DataGridThreading)this.tabControl1.TabPages[1].Controls[0];
                    dgt.NonQuery = this.btnExecuteNonQuery.Pushed;
                    dgt.SQL = this.sqlList[0];
                    dgt.Connection = this.Connection;
                    dgt.AfterRefreshResult = new Garrevex.Windows.UI.DataGridThreading.AfterGotResultHandler(this.dataGridThreading1_AfterRefreshResult);
                    dgt.Query();
                }
            }
            catch (System.Exception ex)
            {
                // If starting a query throws, the button is re-enabled here, because the callback
                // is what would otherwise do it.
                ExceptionDialog.Show(ex.Message, "Error", ex);
                this.btnExecute.Enabled = true;
            }
            // Selects the current tab's statement range in the editor right away.
            this.tabControl1_SelectionChanged(this.tabControl1, System.EventArgs.Empty);
        }
		#endregion
        #region Set/Get MainTitle

        private string _mainTitle = "";
        public string MainTitle
        {
            set
            {
                this._mainTitle = value;
                SetFormTitle();
            }
            get
            {
                return this._mainTitle;
            }
        }
        #endregion
        #region SetFormTitle

        /// <summary>
        /// Builds MainTitle--FileName, then "*" when modified, then --ID. Example: title "db", file
        /// "a.sql", modified, ID 3 gives "db--a.sql*--3"; with neither a title nor a file it is
        /// just "--3".
        /// </summary>
        private void SetFormTitle()
        {
            if (this.MainTitle != "")
            {
                this.Text = MainTitle;
            }
            else
            {
                this.Text = "";
            }
            if (this.FileName != "")
            {
                if (this.Text != "")
                {
                    this.Text += "--";
                }
                this.Text += this.FileName;
            }
            if (this.Modified)
            {
                this.Text += "*";
            }
            this.Text += "--" + this._ID;
        }
        #endregion

        #region btnSave_Click


        /// <summary>
        /// With no file name yet, asks for one first; cancelling leaves the text unsaved and the
        /// modified flag set. Once written, the flag clears and the title loses its "*".
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(this.FileName == "")
			{
				SaveFileDialog sdlg = new SaveFileDialog();
				sdlg.Filter = res.GetString(1);
				sdlg.FilterIndex = 0;
				if(sdlg.ShowDialog() == DialogResult.OK)
				{
					this.FileName = sdlg.FileName;
					this.btnSaveAs.Enabled = true;
				}
				else
				{
					return;
				}
			}
			try
			{
				// Encoding.UTF8 writes a byte order mark, which the StreamReader in btnOpen_Click
				// detects, so files saved here reopen as UTF-8 even though that reader is given
				// Encoding.Default.
				StreamWriter sw = new StreamWriter(this.FileName, false, Encoding.UTF8);
                string str = this.MSQL.Text;
                str = TextEditorSQL.ProcessCR(str);
				sw.Write(str);
				sw.Close();

				this._modified = false;
				SetFormTitle();
			}
			catch(UnauthorizedAccessException ex)
			{
                ExceptionDialog.Show(res.GetString(2), MessageboxTitle.Title.Error, ex);
			}
			catch(Exception ex)
			{
                ExceptionDialog.Show(res.GetString(3), MessageboxTitle.Title.Error, ex);
			}
		}
		#endregion

        #region Get Modified state

        public bool Modified
        {
            get
            {
                return this._modified;
            }
        }
        #endregion

        #region btnSaveAs_Click


        /// <summary>
        /// Always asks for a new name; the name is switched when one is chosen, before the write,
        /// so it stays in use even when the write then fails.
        /// </summary>
        private void btnSaveAs_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sdlg = new SaveFileDialog();
			sdlg.Filter = res.GetString("btnSave_Click.M1");
			sdlg.FilterIndex = 0;
			if(sdlg.ShowDialog() == DialogResult.OK)
			{
				this.FileName = sdlg.FileName;
				this.btnSaveAs.Enabled = true;
				try
				{
					StreamWriter sw = new StreamWriter(this.FileName, false,Encoding.UTF8);
                    string str = this.MSQL.Text;
                    str = TextEditorSQL.ProcessCR(str);
                    sw.Write(str);
					sw.Close();
					this._modified = false;
					SetFormTitle();
				}
				catch(UnauthorizedAccessException ex)
				{
                    ExceptionDialog.Show(res.GetString("btnSave_Click.M2"), MessageboxTitle.Title.Error, ex);
				}
				catch(Exception ex)
				{
                    ExceptionDialog.Show(res.GetString("btnSave_Click.M3"), MessageboxTitle.Title.Error, ex);
				}
			}
		}
		#endregion

        #region btnOpen_Click

		/// <summary>
		/// With unsaved changes, Yes discards them and goes on, while No, the default button,
		/// cancels the open.
		/// </summary>
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			if(this.Modified)
			{
				DialogResult ret = MessageBox.Show(res.GetString(1),
												   MessageboxTitle.Title.Question,
												   System.Windows.Forms.MessageBoxButtons.YesNo,
												   System.Windows.Forms.MessageBoxIcon.Question,
												   System.Windows.Forms.MessageBoxDefaultButton.Button2);
				if(ret == DialogResult.No)
				{
					return;
				}
			}
			OpenFileDialog sdlg = new OpenFileDialog();
			sdlg.Filter = res.GetString("btnSave_Click.M1");
			sdlg.FilterIndex = 0;
			if(sdlg.ShowDialog() == DialogResult.OK)
			{
				// The file is read before the file name changes, so a file that can't be read
				// leaves the text and the file name as they were.
				try
				{
					StreamReader sr = new StreamReader(sdlg.FileName, System.Text.Encoding.Default);
					this.MSQL.Text = sr.ReadToEnd();
					sr.Close();
				}
				catch(Exception ex)
				{
					ExceptionDialog.Show(res.GetString(2), MessageboxTitle.Title.Error, ex);
					return;
				}
				this.FileName = sdlg.FileName;
				this.btnSaveAs.Enabled = true;
				// The loaded text starts out unmodified, whatever setting the text did to the
				// flag.
				this._modified = false;
				SetFormTitle();
			}
		}
		#endregion

        #region FrmSQLEditor_Load

		private void FrmSQLEditor_Load(object sender, System.EventArgs e)
		{
            // Toolbar images come from an 18-by-18 strip; only Execute, Save and Open are given
            // one.
            System.Windows.Forms.ImageList imageList1 = ResourceHelper.LoadBitmapStrip(this.GetType(), "Garrevex.Tool.DBExpert.Resource.ButtonImage.bmp", new Size(18, 18), new Point(0, 0));
            this.toolBar1.ImageList = imageList1;


            this.btnExecute.ImageIndex = 0;
            this.btnSave.ImageIndex = 1;
            this.btnOpen.ImageIndex = 2;

            this.MSQL.ActiveTextAreaControl.TextArea.TextModified += new EventHandler(TextArea_TextModified);
            // The same key handler serves the form and the text area, so the shortcuts also work
            // while typing.
            this.MSQL.ActiveTextAreaControl.TextArea.KeyDown += new KeyEventHandler(FrmSQLEditor_KeyDown);

            this.MSQL.InfoPanel = this.panel4Find;

            // This run happens before the caret handler below is attached.
            if (this._executeOnLoad)
            {
                this.btnExecute_Click(this.btnExecute, EventArgs.Empty);
            }

            this.MSQL.ActiveTextAreaControl.TextArea.Caret.PositionChanged += new EventHandler(Caret_PositionChanged);
		}
        #endregion
        #region ForceClose

        /// <summary>
        /// 无条件强制关闭
        /// </summary>
        public void ForceClose()
        {
            // Makes FrmSQLEditor_Closing skip its unsaved-changes prompt.
            this.forceFlag = true;
        }
        #endregion

        #region Connection Set/Get

        DBConnection _connection;

        public DBConnection Connection
        {
            get
            {
                return _connection;
            }
            // Also passes the connection to the editor and sets the editor's dialect from the
            // connection info; this form's DSN_TYPE property and the delimiter button are not
            // changed here. A null connection leaves the editor's dialect as it was.
            set
            {
                this._connection = value;
                this.MSQL.Connection = value;
                if (this._connection != null)
                {
                    OleCSNInfo csn = this._connection.GetOleCSNInfo();
                    this.MSQL.DSN_TYPE = csn.DSNType.ToString();
                }
            }
        }
        #endregion

        private bool forceFlag = false;

        private string FileName = "";

        private bool _modified = false;

        #region TextArea_TextModified

        /// <summary>
        /// Only the first change after a save or load updates the title, so the title isn't rebuilt
        /// on every keystroke.
        /// </summary>
        private void TextArea_TextModified(object sender, EventArgs e)
        {
            if (!this.Modified)
            {
                this._modified = true;
                this.SetFormTitle();
            }
        }
        #endregion

        #region FrmSQLEditor_Closing

        /// <summary>
        /// Public so the hosting window can attach it. Unsaved changes bring up a prompt unless
        /// ForceClose ran: Yes closes and loses them, No keeps the editor open. With no changes, or
        /// when forced, e.Cancel is left as it was.
        /// </summary>
        public void FrmSQLEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this._modified && !forceFlag)
            {
                DialogResult ret = MessageBox.Show(res.GetString(1),
                                                   MessageboxTitle.Title.Question,
                                                   System.Windows.Forms.MessageBoxButtons.YesNo,
                                                   System.Windows.Forms.MessageBoxIcon.Question,
                                                   System.Windows.Forms.MessageBoxDefaultButton.Button2);
                if (ret == DialogResult.Yes)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region dataGridThreading1_AfterRefreshResult

        /// <summary>
        /// 执行完毕：下一个执行，或接触cursor锁定
        /// </summary>
        private void dataGridThreading1_AfterRefreshResult(object sender, Exception E)
        {
            // 自动模式-串行化执行，执行下一条语句
            this.partIndex++;
            // partIndex counts finished statements; currentTabIndex follows the tab of the one
            // just finished and drops back when that tab is removed, keeping currentTabIndex + 1
            // on the next statement's tab. Example with three statements: the first finishes
            // without a record set, both counters become 1, its tab is removed and currentTabIndex
            // drops to 0, so tab 1 is now SQL-1; with a record set the tab stays and tab 2 is
            // SQL-1.
            this.currentTabIndex++;
            // In parallel runs this is reached on the last callback, since each one adds one.
            if (this.partIndex >= sqlList.Count)
            {
                this.btnExecute.Enabled = true;
            }
            if (sender is DataGridThreading)
            {
                DataGridThreading threading = (DataGridThreading)sender;
                // Only the per-statement connections of a parallel run differ from the shared one,
                // so only those are closed.
                if (threading.Connection != this.Connection) threading.Connection.Close();
                TabPage tabPage = (TabPage)threading.Parent;
                TabTagData tmpData = (TabTagData)tabPage.Tag;
                // Row ResultRowIndex of the message tab's grid gets the message, the range tag,
                // the record-set flag and the tab index, in columns 1 to 4 as Bind laid them out.
                ResultGrid dgResult = tabControl1.TabPages[0].Controls[0] as ResultGrid;
                // 结果信息- 对每一条SQL语句来说
                dgResult.SetGridValue(tmpData.ResultRowIndex, 1, threading.Message);
                dgResult.SetGridValue(tmpData.ResultRowIndex, 2, threading.Parent.Tag);
                dgResult.SetGridValue(tmpData.ResultRowIndex, 3, threading.HasRecordSet);
                // Column 4 stores the index of this statement's own tab, later used to jump to its
                // result. It is recorded before the tab may be removed below.
                dgResult.SetGridValue(tmpData.ResultRowIndex, 4, tabControl1.TabPages.IndexOf(tabPage));

                if (!threading.HasRecordSet)
                {
                    // Tabs without a record set are dropped, except a lone statement that failed,
                    // which keeps its tab at index 1.
                    if (tabControl1.TabPages.IndexOf(tabPage) != 1 || this.sqlList.Count > 1 || E == null)
                    {
                        tabControl1.TabPages.Remove(tabPage);
                        this.currentTabIndex--;
                    }
                }

                RevokeMemory.ReduceMemoryFootPrint();
            }
            // 自动模式-串行化执行，执行下一条语句
            if (!this.frm.IsParallel && this.partIndex < this.sqlList.Count && this.sqlList.Count > 1)
            {
                // After an error the chain goes on only if the dialog's continue-on-error option
                // is set; otherwise the button is re-enabled and the remaining statements never
                // run.
                if (E == null || (E != null && this.frm.OnErrorGoOn))
                {
                    tabControl1.SelectedIndex = this.currentTabIndex + 1;
                    DataGridThreading threading = (DataGridThreading)this.tabControl1.TabPages[this.currentTabIndex + 1].Controls[0];
                    threading.NonQuery = this.btnExecuteNonQuery.Pushed;
                    threading.SQL = this.sqlList[this.partIndex];
                    threading.Connection = this.Connection;
                    threading.AfterRefreshResult = new DataGridThreading.AfterGotResultHandler(dataGridThreading1_AfterRefreshResult);
                    threading.Query();
                }
                else if (E != null && !this.frm.OnErrorGoOn)
                {   
                    this.btnExecute.Enabled = true;
                }
            }
        }
        #endregion

        #region tabControl1_SelectionChanged

        /// <summary>
        /// Highlights the selected tab's statement in the editor. This is skipped for one-statement
        /// runs and when the text has shrunk below the stored end offset.
        /// </summary>
        private void tabControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            TabPage tabPage = this.tabControl1.SelectedTab;
            if (tabPage != null && tabPage.Tag != null && tabPage.Tag is TabTagData)
            {
                TabTagData tmpData = (TabTagData)tabPage.Tag;
                if (tmpData.EndOffset <= this.MSQL.Text.Length && this.sqlList.Count > 1)
                {
                    Point Pstart = this.MSQL.Document.OffsetToPosition(tmpData.StartOffset);
                    Point Pend = this.MSQL.Document.OffsetToPosition(tmpData.EndOffset);
                    ICSharpCode.TextEditor.Document.DefaultSelection Tselection = new ICSharpCode.TextEditor.Document.DefaultSelection(this.MSQL.Document, Pstart, Pend);
                    this.MSQL.ActiveTextAreaControl.TextArea.Caret.Position = Pstart;
                    this.MSQL.ActiveTextAreaControl.SelectionManager.SetSelection(Tselection);
                }
            }
        }
        #endregion

        #region resultGrid_CurrentCellChanged

        /// <summary>
        /// Clicking any cell selects the row's statement in the editor and scrolls to it; clicking
        /// the RecordSet column (3) also opens the tab stored in column 4. Values of 0 or less,
        /// including the "-1" default, are ignored.
        /// </summary>
        private void resultGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            ResultGrid grid = sender as ResultGrid;
            object select = grid.GetGridValue(grid.CurrentCell.RowNumber, 2);
            if (select is TabTagData)
            {
                TabTagData tmpData = (TabTagData)select;
                if (tmpData.EndOffset <= this.MSQL.Text.Length && this.sqlList.Count > 1)
                {
                    Point Pstart = this.MSQL.Document.OffsetToPosition(tmpData.StartOffset);
                    Point Pend = this.MSQL.Document.OffsetToPosition(tmpData.EndOffset);
                    ICSharpCode.TextEditor.Document.DefaultSelection Tselection = new ICSharpCode.TextEditor.Document.DefaultSelection(this.MSQL.Document, Pstart, Pend);
                    this.MSQL.ActiveTextAreaControl.TextArea.Caret.Position = Pstart;
                    this.MSQL.ActiveTextAreaControl.SelectionManager.SetSelection(Tselection);
                    this.MSQL.ActiveTextAreaControl.TextArea.ScrollToCaret();
                }
            }
            if (grid.CurrentCell.ColumnNumber == 3)
            {
                int tabPageIndex = int.Parse(grid.GetGridValue(grid.CurrentCell.RowNumber, 4).ToString());
                if (tabPageIndex > 0)
                {
                    this.tabControl1.SelectedIndex = tabPageIndex;
                }
            }
        }
        #endregion

        #region Caret_PositionChanged
        /// <summary>
        /// 更新Caret位置信息
        /// </summary>
        private void Caret_PositionChanged(object sender, EventArgs e)
        {
            // Line and column are shown 1-based; the line number is padded to eight characters so
            // the column label keeps its place.
            this.panel4ColInfo.Text = this.res.GetString(1) + " " + (this.MSQL.ActiveTextAreaControl.TextArea.Caret.Line + 1).ToString().PadRight(8, ' ') +
                this.res.GetString(2) + " " + (this.MSQL.ActiveTextAreaControl.TextArea.Caret.Column + 1).ToString();
        }
        #endregion

        #region btnDelimiter_Click

        /// <summary>
        /// Separator for MySQL splitting; btnExecute_Click puts it in place of ";" in the statement
        /// pattern.
        /// </summary>
        private string delimiterForMySQL = ";";

        public string DelimiterForMySQL
        {
            get { return delimiterForMySQL; }
            set { delimiterForMySQL = value; }
        }


        /// <summary>
        /// Repeats the prompt while the trimmed value is empty, so the delimiter can't be left
        /// blank; the ref argument writes the input straight into the field.
        /// </summary>
        private void btnDelimiter_Click(object sender, EventArgs e)
        {
            InputDialog dlg = new InputDialog();
            do
            {
                dlg.Prompt(MessageboxTitle.Title.Information, this.res.GetString(1), ref this.delimiterForMySQL);
                delimiterForMySQL = delimiterForMySQL.Trim();
            } while (delimiterForMySQL == "");
        }

        #endregion

        #region toolBar1_ButtonClick

        /// <summary>
        /// 工具栏事件处理
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Routes button clicks. btnExecuteNonQuery is a toggle that is read at run time and
            // has no branch here.
            if (e.Button == this.btnExecute)
            {
                this.btnExecute_Click(this.btnExecute, EventArgs.Empty);
            }
            else if (e.Button == this.btnOpen)
            {
                this.btnOpen_Click(this.btnOpen, EventArgs.Empty);
            }
            else if (e.Button == this.btnSave)
            {
                this.btnSave_Click(this.btnSave, EventArgs.Empty);
            }
            else if (e.Button == this.btnSaveAs)
            {
                this.btnSaveAs_Click(this.btnSaveAs, EventArgs.Empty);
            }
            else if (e.Button == this.btnDelimiter)
            {
                this.btnDelimiter_Click(this.btnDelimiter, EventArgs.Empty);
            }
        }
        #endregion

        #region FrmSQLEditor_KeyDown

        /// <summary>
        /// Handles Ctrl+O, Ctrl+S, Ctrl+E and F5. Each checks Enabled first, so Ctrl+E or F5 during
        /// a run, while Execute is disabled, starts nothing.
        /// </summary>
        private void FrmSQLEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.O:
                        if (btnOpen.Enabled)
                        {
                            btnOpen_Click(this.btnOpen, EventArgs.Empty);
                        }
                        break;
                    case Keys.S:
                        if (btnSave.Enabled)
                        {
                            btnSave_Click(this.btnSave, EventArgs.Empty);
                        }
                        break;
                    case Keys.E:
                        if (this.btnExecute.Enabled)
                        {
                            btnExecute_Click(this.btnExecute, EventArgs.Empty);
                        }
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.F5:
                        if (this.btnExecute.Enabled)
                        {
                            btnExecute_Click(this.btnExecute, EventArgs.Empty);
                        }
                        break;
                }
            }

        }
        #endregion
    }
}
