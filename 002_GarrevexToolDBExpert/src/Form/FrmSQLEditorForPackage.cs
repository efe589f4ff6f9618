/*
 * Edits an Oracle package inside an MDI child window, with the spec and the body swapped in and
 * out of one editor by the catalog combo. The text on screen can be saved to a file as UTF-8 or
 * executed on the connection, and a compile error fills the list view with warnings whose rows
 * move the caret. Each load, text change or catalog switch queues Parse on the thread pool, which
 * finds procedure and function blocks and hands them to FillMembers on the UI thread through
 * BeginInvoke. A shared counter makes older parse runs give up once a newer one starts. The member
 * combo and the caret then follow each other through UpdateMemberIndex and
 * cmbMember_SelectedIndexChanged.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using System.Threading;
using Crownwood.Magic.Common;

using Garrevex.Data;
using Garrevex.Common;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;
using Garrevex.Common.Resource;
using Garrevex.Data.Parser;
using Garrevex.Data.DBInfo;

using MessageboxTitle = Garrevex.Common.Resource.MessageboxTitle;

namespace Garrevex.Tool.DBExpert.Form
{
	internal class FrmSQLEditorForPackage : System.Windows.Forms.UserControl, IMDIChild
	{
		#region Variables
		private System.ComponentModel.IContainer components;
		private Garrevex.Windows.UI.TPanel tPanel1;
		/// <summary>
		/// Set only by the constructor; SetFormTitle appends it to every title after "--".
		/// </summary>
		private int _ID;
		public int ID
		{
			get
			{
                return _ID;
			}
		}
		private string _mainTitle = "";
        /// <summary>
        /// Spec text. Load puts it into the editor, and it is refreshed from the editor only when
        /// the catalog combo switches away from the spec.
        /// </summary>
        private string _package;
        /// <summary>
        /// Body text, stored and loaded the same way as _package when the catalog combo moves to or
        /// from index 1.
        /// </summary>
        private string _packageBody;
		/// <summary>
		/// Empty until the first save; btnSave_Click asks for a path only while it is empty.
		/// </summary>
		private string FileName = "";
		
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel panel4ColInfo;
		private System.Windows.Forms.StatusBarPanel panel4Find;

        private Garrevex.Windows.UI.SQLEditor.TextEditorSQL MSQL;
        private Garrevex.Windows.UI.TPanel tPanel3;
        private Garrevex.Common.Resource.MyResourceManager res;
        private Garrevex.Data.DBConnection _connection;

        /// <summary>
        /// Set by ForceClose so that FrmSQLEditor_Closing closes without asking about unsaved
        /// changes.
        /// </summary>
        private bool forceFlag = false;
        /// <summary>
        /// Set on the first text change and cleared after each successful write; SetFormTitle shows
        /// it as "*".
        /// </summary>
        private bool _modified = false;
        private System.Windows.Forms.ComboBox cmbMember;
        private System.Windows.Forms.ComboBox cmbCatalog;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton btnExecute;
        private System.Windows.Forms.ToolBarButton btnSave;
        private System.Windows.Forms.ToolBarButton btnSaveAs;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader colRow;
        private StringFormat drawStringFormat = new StringFormat(StringFormatFlags.NoWrap);
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// True when the last Execute ran with the body selected; listView1_SelectedIndexChanged
        /// uses it to ignore warnings that belong to the other text.
        /// </summary>
        private bool lastRunIsBodyOrSpec;
        private Garrevex.Windows.UI.TPanel tPanel2;
        private Garrevex.Windows.UI.TPanel tPanel4;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Catalog index whose text is in the editor; -1 until Load sets it to 0.
        /// </summary>
        private int oldSelectedIndex = -1;
		#endregion

        /// <summary>
        /// Holds the parse counter in a reference object so that Monitor can lock on it and
        /// SQLParser can receive the field by ref; a plain int field could not be locked.
        /// </summary>
        private class GlobalThreadID
        {
            public int ID = 0;
        }

		public FrmSQLEditorForPackage(int id)
		{
			InitializeComponent();
            res = new Garrevex.Common.Resource.MyResourceManager(this.GetType(), true);
			_ID = id;
            // Runs after InitializeComponent, so this font replaces the one set from the designer
            // resources.
            this.MSQL.Font = (System.Drawing.Font)res.GetObject("MSQL.Font");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSQLEditorForPackage));
            this.tPanel1 = new Garrevex.Windows.UI.TPanel();
            this.cmbMember = new System.Windows.Forms.ComboBox();
            this.cmbCatalog = new System.Windows.Forms.ComboBox();
            this.tPanel3 = new Garrevex.Windows.UI.TPanel();
            this.MSQL = new Garrevex.Windows.UI.SQLEditor.TextEditorSQL();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.panel4ColInfo = new System.Windows.Forms.StatusBarPanel();
            this.panel4Find = new System.Windows.Forms.StatusBarPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.btnExecute = new System.Windows.Forms.ToolBarButton();
            this.btnSave = new System.Windows.Forms.ToolBarButton();
            this.btnSaveAs = new System.Windows.Forms.ToolBarButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.colRow = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tPanel2 = new Garrevex.Windows.UI.TPanel();
            this.tPanel4 = new Garrevex.Windows.UI.TPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tPanel1.SuspendLayout();
            this.tPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel4ColInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel4Find)).BeginInit();
            this.tPanel2.SuspendLayout();
            this.tPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tPanel1
            // 
            this.tPanel1.AccessibleDescription = resources.GetString("tPanel1.AccessibleDescription");
            this.tPanel1.AccessibleName = resources.GetString("tPanel1.AccessibleName");
            this.tPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tPanel1.Anchor")));
            this.tPanel1.AutoScroll = ((bool)(resources.GetObject("tPanel1.AutoScroll")));
            this.tPanel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tPanel1.AutoScrollMargin")));
            this.tPanel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tPanel1.AutoScrollMinSize")));
            this.tPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tPanel1.BackgroundImage")));
            this.tPanel1.BorderBottom = false;
            this.tPanel1.BorderColor = System.Drawing.Color.Gray;
            this.tPanel1.Controls.Add(this.cmbMember);
            this.tPanel1.Controls.Add(this.cmbCatalog);
            this.tPanel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tPanel1.Dock")));
            this.tPanel1.Enabled = ((bool)(resources.GetObject("tPanel1.Enabled")));
            this.tPanel1.Font = ((System.Drawing.Font)(resources.GetObject("tPanel1.Font")));
            this.tPanel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tPanel1.ImeMode")));
            this.tPanel1.Location = ((System.Drawing.Point)(resources.GetObject("tPanel1.Location")));
            this.tPanel1.Name = "tPanel1";
            this.tPanel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tPanel1.RightToLeft")));
            this.tPanel1.Size = ((System.Drawing.Size)(resources.GetObject("tPanel1.Size")));
            this.tPanel1.TabIndex = ((int)(resources.GetObject("tPanel1.TabIndex")));
            this.tPanel1.Text = resources.GetString("tPanel1.Text");
            this.tPanel1.Visible = ((bool)(resources.GetObject("tPanel1.Visible")));
            // 
            // cmbMember
            // 
            this.cmbMember.AccessibleDescription = resources.GetString("cmbMember.AccessibleDescription");
            this.cmbMember.AccessibleName = resources.GetString("cmbMember.AccessibleName");
            this.cmbMember.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbMember.Anchor")));
            this.cmbMember.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbMember.BackgroundImage")));
            this.cmbMember.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbMember.Dock")));
            this.cmbMember.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbMember.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMember.Enabled = ((bool)(resources.GetObject("cmbMember.Enabled")));
            this.cmbMember.Font = ((System.Drawing.Font)(resources.GetObject("cmbMember.Font")));
            this.cmbMember.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbMember.ImeMode")));
            this.cmbMember.IntegralHeight = ((bool)(resources.GetObject("cmbMember.IntegralHeight")));
            this.cmbMember.ItemHeight = ((int)(resources.GetObject("cmbMember.ItemHeight")));
            this.cmbMember.Location = ((System.Drawing.Point)(resources.GetObject("cmbMember.Location")));
            this.cmbMember.MaxDropDownItems = ((int)(resources.GetObject("cmbMember.MaxDropDownItems")));
            this.cmbMember.MaxLength = ((int)(resources.GetObject("cmbMember.MaxLength")));
            this.cmbMember.Name = "cmbMember";
            this.cmbMember.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbMember.RightToLeft")));
            this.cmbMember.Size = ((System.Drawing.Size)(resources.GetObject("cmbMember.Size")));
            this.cmbMember.TabIndex = ((int)(resources.GetObject("cmbMember.TabIndex")));
            this.cmbMember.Text = resources.GetString("cmbMember.Text");
            this.cmbMember.Visible = ((bool)(resources.GetObject("cmbMember.Visible")));
            this.cmbMember.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbMember_DrawItem);
            // 
            // cmbCatalog
            // 
            this.cmbCatalog.AccessibleDescription = resources.GetString("cmbCatalog.AccessibleDescription");
            this.cmbCatalog.AccessibleName = resources.GetString("cmbCatalog.AccessibleName");
            this.cmbCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbCatalog.Anchor")));
            this.cmbCatalog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbCatalog.BackgroundImage")));
            this.cmbCatalog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbCatalog.Dock")));
            this.cmbCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCatalog.Enabled = ((bool)(resources.GetObject("cmbCatalog.Enabled")));
            this.cmbCatalog.Font = ((System.Drawing.Font)(resources.GetObject("cmbCatalog.Font")));
            this.cmbCatalog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbCatalog.ImeMode")));
            this.cmbCatalog.IntegralHeight = ((bool)(resources.GetObject("cmbCatalog.IntegralHeight")));
            this.cmbCatalog.ItemHeight = ((int)(resources.GetObject("cmbCatalog.ItemHeight")));
            this.cmbCatalog.Items.AddRange(new object[] {
            resources.GetString("cmbCatalog.Items"),
            resources.GetString("cmbCatalog.Items1")});
            this.cmbCatalog.Location = ((System.Drawing.Point)(resources.GetObject("cmbCatalog.Location")));
            this.cmbCatalog.MaxDropDownItems = ((int)(resources.GetObject("cmbCatalog.MaxDropDownItems")));
            this.cmbCatalog.MaxLength = ((int)(resources.GetObject("cmbCatalog.MaxLength")));
            this.cmbCatalog.Name = "cmbCatalog";
            this.cmbCatalog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbCatalog.RightToLeft")));
            this.cmbCatalog.Size = ((System.Drawing.Size)(resources.GetObject("cmbCatalog.Size")));
            this.cmbCatalog.TabIndex = ((int)(resources.GetObject("cmbCatalog.TabIndex")));
            this.cmbCatalog.Text = resources.GetString("cmbCatalog.Text");
            this.cmbCatalog.Visible = ((bool)(resources.GetObject("cmbCatalog.Visible")));
            // 
            // tPanel3
            // 
            this.tPanel3.AccessibleDescription = resources.GetString("tPanel3.AccessibleDescription");
            this.tPanel3.AccessibleName = resources.GetString("tPanel3.AccessibleName");
            this.tPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tPanel3.Anchor")));
            this.tPanel3.AutoScroll = ((bool)(resources.GetObject("tPanel3.AutoScroll")));
            this.tPanel3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tPanel3.AutoScrollMargin")));
            this.tPanel3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tPanel3.AutoScrollMinSize")));
            this.tPanel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tPanel3.BackgroundImage")));
            this.tPanel3.BorderColor = System.Drawing.Color.Gray;
            this.tPanel3.Controls.Add(this.MSQL);
            this.tPanel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tPanel3.Dock")));
            this.tPanel3.Enabled = ((bool)(resources.GetObject("tPanel3.Enabled")));
            this.tPanel3.Font = ((System.Drawing.Font)(resources.GetObject("tPanel3.Font")));
            this.tPanel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tPanel3.ImeMode")));
            this.tPanel3.Location = ((System.Drawing.Point)(resources.GetObject("tPanel3.Location")));
            this.tPanel3.Name = "tPanel3";
            this.tPanel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tPanel3.RightToLeft")));
            this.tPanel3.Size = ((System.Drawing.Size)(resources.GetObject("tPanel3.Size")));
            this.tPanel3.TabIndex = ((int)(resources.GetObject("tPanel3.TabIndex")));
            this.tPanel3.Text = resources.GetString("tPanel3.Text");
            this.tPanel3.Visible = ((bool)(resources.GetObject("tPanel3.Visible")));
            // 
            // MSQL
            // 
            this.MSQL.AccessibleDescription = resources.GetString("MSQL.AccessibleDescription");
            this.MSQL.AccessibleName = resources.GetString("MSQL.AccessibleName");
            this.MSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MSQL.Anchor")));
            this.MSQL.AutoScroll = ((bool)(resources.GetObject("MSQL.AutoScroll")));
            this.MSQL.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("MSQL.AutoScrollMargin")));
            this.MSQL.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("MSQL.AutoScrollMinSize")));
            this.MSQL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MSQL.BackgroundImage")));
            this.MSQL.Connection = null;
            this.MSQL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MSQL.Dock")));
            this.MSQL.DSN_TYPE = "";
            this.MSQL.Enabled = ((bool)(resources.GetObject("MSQL.Enabled")));
            this.MSQL.Encoding = ((System.Text.Encoding)(resources.GetObject("MSQL.Encoding")));
            this.MSQL.Font = ((System.Drawing.Font)(resources.GetObject("MSQL.Font")));
            this.MSQL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MSQL.ImeMode")));
            this.MSQL.InfoPanel = null;
            this.MSQL.Location = ((System.Drawing.Point)(resources.GetObject("MSQL.Location")));
            this.MSQL.Name = "MSQL";
            this.MSQL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MSQL.RightToLeft")));
            this.MSQL.ShowInvalidLines = false;
            this.MSQL.ShowVRuler = true;
            this.MSQL.Size = ((System.Drawing.Size)(resources.GetObject("MSQL.Size")));
            this.MSQL.TabIndex = ((int)(resources.GetObject("MSQL.TabIndex")));
            this.MSQL.Visible = ((bool)(resources.GetObject("MSQL.Visible")));
            // 
            // statusBar1
            // 
            this.statusBar1.AccessibleDescription = resources.GetString("statusBar1.AccessibleDescription");
            this.statusBar1.AccessibleName = resources.GetString("statusBar1.AccessibleName");
            this.statusBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar1.Anchor")));
            this.statusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar1.BackgroundImage")));
            this.statusBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar1.Dock")));
            this.statusBar1.Enabled = ((bool)(resources.GetObject("statusBar1.Enabled")));
            this.statusBar1.Font = ((System.Drawing.Font)(resources.GetObject("statusBar1.Font")));
            this.statusBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar1.ImeMode")));
            this.statusBar1.Location = ((System.Drawing.Point)(resources.GetObject("statusBar1.Location")));
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.panel4ColInfo,
            this.panel4Find});
            this.statusBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar1.RightToLeft")));
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = ((System.Drawing.Size)(resources.GetObject("statusBar1.Size")));
            this.statusBar1.TabIndex = ((int)(resources.GetObject("statusBar1.TabIndex")));
            this.statusBar1.Text = resources.GetString("statusBar1.Text");
            this.statusBar1.Visible = ((bool)(resources.GetObject("statusBar1.Visible")));
            // 
            // panel4ColInfo
            // 
            this.panel4ColInfo.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("panel4ColInfo.Alignment")));
            this.panel4ColInfo.Icon = ((System.Drawing.Icon)(resources.GetObject("panel4ColInfo.Icon")));
            this.panel4ColInfo.MinWidth = ((int)(resources.GetObject("panel4ColInfo.MinWidth")));
            this.panel4ColInfo.Text = resources.GetString("panel4ColInfo.Text");
            this.panel4ColInfo.ToolTipText = resources.GetString("panel4ColInfo.ToolTipText");
            this.panel4ColInfo.Width = ((int)(resources.GetObject("panel4ColInfo.Width")));
            // 
            // panel4Find
            // 
            this.panel4Find.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("panel4Find.Alignment")));
            this.panel4Find.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.panel4Find.Icon = ((System.Drawing.Icon)(resources.GetObject("panel4Find.Icon")));
            this.panel4Find.MinWidth = ((int)(resources.GetObject("panel4Find.MinWidth")));
            this.panel4Find.Text = resources.GetString("panel4Find.Text");
            this.panel4Find.ToolTipText = resources.GetString("panel4Find.ToolTipText");
            this.panel4Find.Width = ((int)(resources.GetObject("panel4Find.Width")));
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolBar1
            // 
            this.toolBar1.AccessibleDescription = resources.GetString("toolBar1.AccessibleDescription");
            this.toolBar1.AccessibleName = resources.GetString("toolBar1.AccessibleName");
            this.toolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBar1.Anchor")));
            this.toolBar1.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBar1.Appearance")));
            this.toolBar1.AutoSize = ((bool)(resources.GetObject("toolBar1.AutoSize")));
            this.toolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBar1.BackgroundImage")));
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnExecute,
            this.btnSave,
            this.btnSaveAs});
            this.toolBar1.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBar1.ButtonSize")));
            this.toolBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBar1.Dock")));
            this.toolBar1.DropDownArrows = ((bool)(resources.GetObject("toolBar1.DropDownArrows")));
            this.toolBar1.Enabled = ((bool)(resources.GetObject("toolBar1.Enabled")));
            this.toolBar1.Font = ((System.Drawing.Font)(resources.GetObject("toolBar1.Font")));
            this.toolBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBar1.ImeMode")));
            this.toolBar1.Location = ((System.Drawing.Point)(resources.GetObject("toolBar1.Location")));
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBar1.RightToLeft")));
            this.toolBar1.ShowToolTips = ((bool)(resources.GetObject("toolBar1.ShowToolTips")));
            this.toolBar1.Size = ((System.Drawing.Size)(resources.GetObject("toolBar1.Size")));
            this.toolBar1.TabIndex = ((int)(resources.GetObject("toolBar1.TabIndex")));
            this.toolBar1.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBar1.TextAlign")));
            this.toolBar1.Visible = ((bool)(resources.GetObject("toolBar1.Visible")));
            this.toolBar1.Wrappable = ((bool)(resources.GetObject("toolBar1.Wrappable")));
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // btnExecute
            // 
            this.btnExecute.Enabled = ((bool)(resources.GetObject("btnExecute.Enabled")));
            this.btnExecute.ImageIndex = ((int)(resources.GetObject("btnExecute.ImageIndex")));
            this.btnExecute.Text = resources.GetString("btnExecute.Text");
            this.btnExecute.ToolTipText = resources.GetString("btnExecute.ToolTipText");
            this.btnExecute.Visible = ((bool)(resources.GetObject("btnExecute.Visible")));
            // 
            // btnSave
            // 
            this.btnSave.Enabled = ((bool)(resources.GetObject("btnSave.Enabled")));
            this.btnSave.ImageIndex = ((int)(resources.GetObject("btnSave.ImageIndex")));
            this.btnSave.Text = resources.GetString("btnSave.Text");
            this.btnSave.ToolTipText = resources.GetString("btnSave.ToolTipText");
            this.btnSave.Visible = ((bool)(resources.GetObject("btnSave.Visible")));
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Enabled = ((bool)(resources.GetObject("btnSaveAs.Enabled")));
            this.btnSaveAs.ImageIndex = ((int)(resources.GetObject("btnSaveAs.ImageIndex")));
            this.btnSaveAs.Text = resources.GetString("btnSaveAs.Text");
            this.btnSaveAs.ToolTipText = resources.GetString("btnSaveAs.ToolTipText");
            this.btnSaveAs.Visible = ((bool)(resources.GetObject("btnSaveAs.Visible")));
            // 
            // listView1
            // 
            this.listView1.AccessibleDescription = resources.GetString("listView1.AccessibleDescription");
            this.listView1.AccessibleName = resources.GetString("listView1.AccessibleName");
            this.listView1.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listView1.Alignment")));
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listView1.Anchor")));
            this.listView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listView1.BackgroundImage")));
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRow,
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listView1.Dock")));
            this.listView1.Enabled = ((bool)(resources.GetObject("listView1.Enabled")));
            this.listView1.Font = ((System.Drawing.Font)(resources.GetObject("listView1.Font")));
            this.listView1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listView1.ImeMode")));
            this.listView1.LabelWrap = ((bool)(resources.GetObject("listView1.LabelWrap")));
            this.listView1.Location = ((System.Drawing.Point)(resources.GetObject("listView1.Location")));
            this.listView1.Name = "listView1";
            this.listView1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listView1.RightToLeft")));
            this.listView1.Size = ((System.Drawing.Size)(resources.GetObject("listView1.Size")));
            this.listView1.TabIndex = ((int)(resources.GetObject("listView1.TabIndex")));
            this.listView1.Text = resources.GetString("listView1.Text");
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Visible = ((bool)(resources.GetObject("listView1.Visible")));
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // colRow
            // 
            this.colRow.Text = resources.GetString("colRow.Text");
            this.colRow.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colRow.TextAlign")));
            this.colRow.Width = ((int)(resources.GetObject("colRow.Width")));
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
            this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
            this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
            this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
            this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
            // 
            // tPanel2
            // 
            this.tPanel2.AccessibleDescription = resources.GetString("tPanel2.AccessibleDescription");
            this.tPanel2.AccessibleName = resources.GetString("tPanel2.AccessibleName");
            this.tPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tPanel2.Anchor")));
            this.tPanel2.AutoScroll = ((bool)(resources.GetObject("tPanel2.AutoScroll")));
            this.tPanel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tPanel2.AutoScrollMargin")));
            this.tPanel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tPanel2.AutoScrollMinSize")));
            this.tPanel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tPanel2.BackgroundImage")));
            this.tPanel2.BorderColor = System.Drawing.Color.Gray;
            this.tPanel2.Controls.Add(this.statusBar1);
            this.tPanel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tPanel2.Dock")));
            this.tPanel2.Enabled = ((bool)(resources.GetObject("tPanel2.Enabled")));
            this.tPanel2.Font = ((System.Drawing.Font)(resources.GetObject("tPanel2.Font")));
            this.tPanel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tPanel2.ImeMode")));
            this.tPanel2.Location = ((System.Drawing.Point)(resources.GetObject("tPanel2.Location")));
            this.tPanel2.Name = "tPanel2";
            this.tPanel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tPanel2.RightToLeft")));
            this.tPanel2.Size = ((System.Drawing.Size)(resources.GetObject("tPanel2.Size")));
            this.tPanel2.TabIndex = ((int)(resources.GetObject("tPanel2.TabIndex")));
            this.tPanel2.Text = resources.GetString("tPanel2.Text");
            this.tPanel2.Visible = ((bool)(resources.GetObject("tPanel2.Visible")));
            // 
            // tPanel4
            // 
            this.tPanel4.AccessibleDescription = resources.GetString("tPanel4.AccessibleDescription");
            this.tPanel4.AccessibleName = resources.GetString("tPanel4.AccessibleName");
            this.tPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tPanel4.Anchor")));
            this.tPanel4.AutoScroll = ((bool)(resources.GetObject("tPanel4.AutoScroll")));
            this.tPanel4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tPanel4.AutoScrollMargin")));
            this.tPanel4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tPanel4.AutoScrollMinSize")));
            this.tPanel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tPanel4.BackgroundImage")));
            this.tPanel4.BorderBottom = false;
            this.tPanel4.BorderColor = System.Drawing.Color.Gray;
            this.tPanel4.Controls.Add(this.listView1);
            this.tPanel4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tPanel4.Dock")));
            this.tPanel4.Enabled = ((bool)(resources.GetObject("tPanel4.Enabled")));
            this.tPanel4.Font = ((System.Drawing.Font)(resources.GetObject("tPanel4.Font")));
            this.tPanel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tPanel4.ImeMode")));
            this.tPanel4.Location = ((System.Drawing.Point)(resources.GetObject("tPanel4.Location")));
            this.tPanel4.Name = "tPanel4";
            this.tPanel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tPanel4.RightToLeft")));
            this.tPanel4.Size = ((System.Drawing.Size)(resources.GetObject("tPanel4.Size")));
            this.tPanel4.TabIndex = ((int)(resources.GetObject("tPanel4.TabIndex")));
            this.tPanel4.Text = resources.GetString("tPanel4.Text");
            this.tPanel4.Visible = ((bool)(resources.GetObject("tPanel4.Visible")));
            // 
            // splitter1
            // 
            this.splitter1.AccessibleDescription = resources.GetString("splitter1.AccessibleDescription");
            this.splitter1.AccessibleName = resources.GetString("splitter1.AccessibleName");
            this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
            this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
            this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
            this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
            this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
            this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
            this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
            this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
            this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
            this.splitter1.Name = "splitter1";
            this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
            this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
            this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
            this.splitter1.TabStop = false;
            this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
            // 
            // FrmSQLEditorForPackage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.tPanel3);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tPanel4);
            this.Controls.Add(this.tPanel2);
            this.Controls.Add(this.tPanel1);
            this.Controls.Add(this.toolBar1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FrmSQLEditorForPackage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.FrmSQLEditor_Load);
            this.tPanel1.ResumeLayout(false);
            this.tPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel4ColInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel4Find)).EndInit();
            this.tPanel2.ResumeLayout(false);
            this.tPanel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        public string Package
        {
            get
            {
                return _package;
            }
            set
            {
                _package = value;
            }
        }

        public string PackageBody
        {
            get
            {
                return _packageBody;
            }
            set
            {
                _packageBody = value;
            }
        }


        /// <summary>
        /// Always Oracle, whatever connection is assigned.
        /// </summary>
        public TDSN_TYPE DSN_TYPE
        {
            get
            {
                return TDSN_TYPE.DSN_ORACLE;
            }
        }

        private void btnExecute_Click(object sender, System.EventArgs e)
        {
            // Clears warnings and the highlighted line left by a previous run before the new run
            // starts.
            this.listView1.Items.Clear();
            this.MSQL.ActiveTextAreaControl.TextArea.RunningAt = -1;
            try
            {
                // Records which text was executed so that warning rows are only followed while
                // that same text is shown.
                this.lastRunIsBodyOrSpec = this.cmbCatalog.SelectedIndex == 1;
                this._connection.CEO.Execute(this.MSQL.Text);
                this.statusBar1.Panels[1].Text = res.GetString(1);
            }
            catch (Garrevex.DbAccess.OracleCompilerError)
            {
                string tDSN_TYPE;
                // The object name and its type are read from the editor text, and the warnings are
                // then fetched for that object through the same connection.
                string name = Garrevex.Data.Parser.SQLParser.GetObjectName(this.MSQL.Text, out tDSN_TYPE);
                OracleObjectWarning oow = new OracleObjectWarning(name, tDSN_TYPE, this._connection.CEO);
                System.Collections.ArrayList buf = oow.GetWarnings();
                listView1.Items.Clear();
                System.Windows.Forms.ListViewItem newItem;
                foreach (OracleObjectWarning.WarningInfo buf2 in buf)
                {
                    newItem = new System.Windows.Forms.ListViewItem();
                    newItem.Text = buf2.Row.ToString();
                    newItem.SubItems.Add(buf2.Col.ToString());
                    newItem.SubItems.Add(buf2.Description);
                    listView1.Items.Add(newItem);
                }
                if(listView1.Items.Count > 1)
                {
                    listView1.Items[0].Selected = true;
                }
                this.statusBar1.Panels[1].Text = res.GetString(2);
            }
            catch (System.Exception err)
            {
                Garrevex.Windows.UI.ExceptionDialog.Show("Error!", Garrevex.Common.Resource.MessageboxTitle.Title.Error, err);
                this.statusBar1.Panels[1].Text = res.GetString(3);
            }
            // Repaints the editor so the cleared RunningAt marker disappears.
            this.MSQL.Refresh();
        }

        public string MainTitle
        {
            get
            {
                return _mainTitle;
            }
            set
            {
                _mainTitle = value;
                SetFormTitle();
            }
        }

        /// <summary>
        /// Builds the title as MainTitle, "--" and FileName, then "*" when modified, then "--" and
        /// the ID. For example, MainTitle "Scott", file "pkg.sql", modified and ID 3 give
        /// "Scott--pkg.sql*--3". With neither a title nor a file the result is just "--3".
        /// </summary>
        private void SetFormTitle()
        {
            if (MainTitle != "")
            {
                this.Text = MainTitle;
            }
            else
            {
                this.Text = "";
            }
            if (FileName != "")
            {
                if (this.Text != "")
                {
                    this.Text += "--";
                }
                this.Text += FileName;
            }
            if (Modified)
            {
                this.Text += "*";
            }
            this.Text += "--" + _ID;
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // First save: when no path is chosen yet, the user is asked for one, and cancelling
            // the dialog leaves the file and the modified flag untouched.
            if (FileName == "")
            {
                System.Windows.Forms.SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                
                SaveFileDialog1.Filter = res.GetString(1);
                SaveFileDialog1.FilterIndex = 0;
                // show dialog
                if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    FileName = SaveFileDialog1.FileName;
                    this.btnSaveAs.Enabled = true;
                }
                else
                {
                    return;
                }
            }
            // Overwrites the file, since append is false, with the whole editor text in UTF-8,
            // then clears the modified mark in the title.
            StreamWriter sw = new StreamWriter(FileName, false, Encoding.UTF8);
            sw.Write(MSQL.Text);
            sw.Close();
            _modified = false;
            SetFormTitle();
        }

		public bool Modified
		{
			get
			{
				return _modified;
			}
		}

        /// <summary>
        /// Always asks for a path and, on OK, switches FileName to it before writing, so later
        /// plain saves go to the new file.
        /// </summary>
        private void btnSaveAs_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            
            SaveFileDialog1.Filter = res.GetString("btnSave_Click.M1");
            SaveFileDialog1.FilterIndex = 0;
            // show dialog
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FileName = SaveFileDialog1.FileName;
                this.btnSaveAs.Enabled = true;

                StreamWriter sw = new StreamWriter(FileName, false, Encoding.UTF8);
                sw.Write(MSQL.Text);
                sw.Close();
                _modified = false;
                SetFormTitle();
            }
        }

        private void FrmSQLEditor_Load(object sender, System.EventArgs e)
        {
             // The toolbar uses a strip of 18x18 images from the embedded bitmap; execute and save
             // take the first two.
             ImageList il = ResourceHelper.LoadBitmapStrip(this.GetType(), 
                "Garrevex.Tool.DBExpert.Resource.ButtonImage.bmp",
                new System.Drawing.Size(18, 18), new System.Drawing.Point(0, 0));
            this.toolBar1.ImageList = il;

            this.btnExecute.ImageIndex = 0;
            this.btnSave.ImageIndex = 1;

            this.MSQL.ActiveTextAreaControl.TextArea.TextModified += new EventHandler(TextArea_TextModified);
            this.MSQL.InfoPanel = panel4Find;
            // Overrides any DSN type the Connection setter applied earlier, so the highlighter
            // stays on Oracle.
            this.MSQL.DSN_TYPE = Garrevex.Common.TDSN_TYPE.DSN_ORACLE.ToString();

            MSQL.ActiveTextAreaControl.TextArea.Caret.PositionChanged += new EventHandler(Caret_PositionChanged);

            // Shows the spec first, matching catalog index 0 below.
            this.MSQL.Text = Package;
            // Selects the spec and records it before the catalog handler is attached, so this
            // first selection swaps no text.
            this.cmbCatalog.SelectedIndex = 0;
            this.oldSelectedIndex = 0;
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(Parse));
            cmbCatalog.SelectedIndexChanged += new EventHandler(cmbCatalog_SelectedIndexChanged);
            // The member handler is kept in a field so UpdateMemberIndex can detach it while it
            // changes the selection from code.
            this.cmbMemberSelectedIndexChangedHandler = new EventHandler(this.cmbMember_SelectedIndexChanged);
            cmbMember.SelectedIndexChanged += this.cmbMemberSelectedIndexChangedHandler;
        }

        public void ForceClose()
        {
            this.forceFlag = true;
        }

        public Garrevex.Data.DBConnection Connection
        {
            get
            {
                return _connection;
            }
            // A null connection is stored but leaves the editor's own Connection and DSN type as
            // they were.
            set
            {
                _connection = value;
                if (_connection != null)
                {
                    Garrevex.Data.OleCSNInfo tOleCsnInfo = _connection.GetOleCSNInfo();
                    this.MSQL.Connection = value;
                    this.MSQL.DSN_TYPE = tOleCsnInfo.DSNType.ToString();
                }
            }
        }

        /// <summary>
        /// Every edit clears the result message and queues a new Parse; the title is only rebuilt
        /// on the first change.
        /// </summary>
        private void TextArea_TextModified(object sender, EventArgs e)
        {
            if (!Modified)
            {
                this._modified = true;
                SetFormTitle();
            }
            this.statusBar1.Panels[1].Text = "";
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(this.Parse));
        }

        /// <summary>
        /// Asks only when there are unsaved changes and ForceClose was not called. Yes lets the
        /// window close; No, which is also the default button, cancels the close.
        /// </summary>
        public void FrmSQLEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_modified && !forceFlag)
            {
                if (System.Windows.Forms.MessageBox.Show(
                    res.GetString(1),
                    MessageboxTitle.Title.Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void Caret_PositionChanged(object sender, EventArgs e)
        {
            this.panel4ColInfo.Text = res.GetString(1) + " " + (this.MSQL.ActiveTextAreaControl.TextArea.Caret.Line + 1).ToString().PadRight(8, ' ')
                + res.GetString(2) + " " + (this.MSQL.ActiveTextAreaControl.TextArea.Caret.Column + 1);
            // Keeps the member combo on the block that holds the caret.
            UpdateMemberIndex();
        }

        /// <summary>
        /// Runs on a thread-pool thread. It takes a new generation number, then abandons the work
        /// at each check once a later call has taken a newer number. From the words SQLParser
        /// returns it builds one block per procedure or function keyword and posts the list to
        /// FillMembers.
        /// </summary>
        private void Parse(object state)
        {
            int ttID;
            System.Threading.Monitor.Enter(globalThreadID);
            try
            {
                // Wraps to 0 instead of overflowing when the counter reaches int.MaxValue.
                if (globalThreadID.ID == int.MaxValue)
                {
                    globalThreadID.ID = 0;
                }
                else
                {
                    globalThreadID.ID++;
                }
                ttID = globalThreadID.ID;
            }
            finally
            {
                System.Threading.Monitor.Exit(globalThreadID);
            }
            string text;
            System.Threading.Monitor.Enter(this.MSQL);
            try
            {
                text = this.MSQL.Text;
            }
            finally
            {
                System.Threading.Monitor.Exit(this.MSQL);
            }
            if (ttID != globalThreadID.ID)
                return;
            // The parser receives this run's number and the shared counter by reference.
            ArrayList buf = SQLParser.GetOraclePackageStruct(text, ttID, ref globalThreadID.ID);
            if (ttID != globalThreadID.ID)
                return;
            ArrayList buf3 = new ArrayList();
            SQLParser.OracleBlock procOrFunc = new SQLParser.OracleBlock();
            procOrFunc.Initialize();
            for (int i = 0; i < buf.Count; i++)
            {
                if (ttID != globalThreadID.ID)
                    return;
                SQLParser.MatchWord word = (SQLParser.MatchWord)buf[i];
                // Only procedure and function keywords start a member; the comparison ignores
                // case.
                if (word.Value.ToLower() == "procedure" || word.Value.ToLower() == "function")
                {
                    // The previous block is still open when it has a Start but End is still -1.
                    // That requires an earlier keyword, so i is at least 1 and buf[i - 1] exists.
                    if (procOrFunc.End == -1 && procOrFunc.Start != -1)
                    {
                        SQLParser.MatchWord word3 = (SQLParser.MatchWord)buf[i - 1];
                        if (word3.Value.ToLower() == "end")
                        {
                            // When the word before the keyword is "end", the block ends on the
                            // last character of that word.
                            procOrFunc.End = word3.Index + word3.Value.Length - 1;
                        }
                        else
                        {
                            // Otherwise the block ends at the nearest non-blank character found
                            // searching leftwards from just before the keyword. For example, with
                            // ';' at 40, a newline at 41, spaces at 42 and 43 and "procedure" at
                            // 44, End becomes 40.
                            Regex reg = new Regex(@"[^ \t\r\n]",
                                RegexOptions.Multiline 
                                | RegexOptions.RightToLeft);
                            Match match = reg.Match(text, word.Index - 1);
                            //end是word的index往前一个字符
                            if (match != null && match.Success)
                            {
                                //找到第一个非空格（包括换行）符的结尾
                                procOrFunc.End = match.Index;
                            }
                            else
                            {
                                procOrFunc.End = word.Index - 2;
                            }
                        }
                        // Replaces the last entry with procOrFunc, which now carries its End.
                        buf3.RemoveAt(buf3.Count - 1);
                        buf3.Add(procOrFunc);
                    }
                    // Regex.Match scans forward from the start position, so the Index test below
                    // accepts the name only if it directly follows the keyword after spaces or
                    // tabs. For example, "procedure  do_it(x" gives the name "do_it". A name on
                    // the next line leaves Name as Initialize set it.
                    Regex regex = new Regex(@"[ \t]+[A-Za-z][a-zA-Z0-9_$#]*",
                        RegexOptions.Singleline);
					Match m = regex.Match(text, word.Value.Length + word.Index );
					SQLParser.OracleBlock bufBlock = new SQLParser.OracleBlock();
					bufBlock.Initialize();
					bufBlock.Start = word.Index;
					if (m != null && m.Success && m.Index == word.Value.Length + word.Index)
					{
						bufBlock.Name = m.Value.Trim();
					}
					// Type keeps the keyword as written, in any case; DrawItem lower-cases it when
					// choosing an icon.
					bufBlock.Type = word.Value;
					buf3.Add(bufBlock);
                    // The new block stays open until the next keyword closes it; the last one is
                    // closed in FillMembers.
                    procOrFunc = bufBlock;
                }
            }
            // The member list is filled on the UI thread that owns the combo box. A window closed
            // meanwhile has no handle any more, and its list is left alone.
            try
            {
                this.BeginInvoke(new FillMembersHandler(this.FillMembers), new object[] { buf3, text });
            }
            catch (InvalidOperationException)
            {
            }
        }

        private delegate void FillMembersHandler(ArrayList buf3, string text);

        /// <summary>
        /// Runs on the UI thread. It refills the combo, gives a still-open last block an End at the
        /// last character of the text, then reselects the member under the caret.
        /// </summary>
        private void FillMembers(ArrayList buf3, string text)
        {
            System.Threading.Monitor.Enter(cmbMember);
            try
            {
                cmbMember.Items.Clear();
                for (int i = 0; i < buf3.Count; i++)
                {
                    SQLParser.OracleBlock blk = (SQLParser.OracleBlock)buf3[i];
                    if (i == buf3.Count - 1 && blk.End == -1)
                    {
                        blk.End = text.Length - 1;
                    }
                    cmbMember.Items.Add(blk);
                }
                UpdateMemberIndex();
            }
            finally
            {
                System.Threading.Monitor.Exit(cmbMember);
            }
        }

        private GlobalThreadID globalThreadID = new GlobalThreadID();

        /// <summary>
        /// When the index really changes, the editor text is stored into the side being left and
        /// the other side is loaded. For example, going from 0 to 1 stores the editor text in
        /// Package and loads PackageBody. The timer is then restarted and a new parse is queued.
        /// </summary>
        private void cmbCatalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbCatalog.SelectedIndex != oldSelectedIndex)
            {
                if (this.cmbCatalog.SelectedIndex == 1)
                {//package body
                    Package = this.MSQL.Text;
                    this.MSQL.ActiveTextAreaControl.TextArea.RunningAt = -1;
                    this.MSQL.Text = PackageBody;
                }
                else
                {
                    PackageBody = this.MSQL.Text;
                    this.MSQL.ActiveTextAreaControl.TextArea.RunningAt = -1;
                    this.MSQL.Text = Package;
                }
            }
            oldSelectedIndex = this.cmbCatalog.SelectedIndex;
            timer1.Enabled = true;
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(Parse));
        }

        /// <summary>
        /// Keeps the current selection if its block still holds the caret offset. Otherwise it
        /// selects the first block that does, with the handler detached so the caret is not sent to
        /// that block's start. For example, with blocks 10..50 and 52..90, offset 60 selects the
        /// second. If no block holds the offset, the selection stays as it is.
        /// </summary>
        private void UpdateMemberIndex()
        {
            int offset = MSQL.Document.PositionToOffset(MSQL.ActiveTextAreaControl.TextArea.Caret.Position);
            if (cmbMember.SelectedIndex >= 0)
            {
                SQLParser.OracleBlock blk = (SQLParser.OracleBlock)cmbMember.Items[cmbMember.SelectedIndex];
                if (offset >= blk.Start && offset <= blk.End)
                {
                    return;
                }
            }
            foreach (SQLParser.OracleBlock blk2 in cmbMember.Items)
            {
                if (offset >= blk2.Start && offset <= blk2.End)
                {
                    this.cmbMember.SelectedIndexChanged -= this.cmbMemberSelectedIndexChangedHandler;
                    cmbMember.SelectedItem = blk2;
                    this.cmbMember.SelectedIndexChanged += this.cmbMemberSelectedIndexChangedHandler;
                    return;
                }
            }
        }

        private EventHandler cmbMemberSelectedIndexChangedHandler;

        private void cmbMember_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbMember.SelectedIndex >= 0)
            {
                SQLParser.OracleBlock blk = (SQLParser.OracleBlock)cmbMember.Items[cmbMember.SelectedIndex];
                // A list built from earlier text can hold a start past the end of the text now
                // shown, and such an item is skipped.
                if (blk.Start >= this.MSQL.Text.Length)
                {
                    return;
                }
                this.MSQL.ActiveTextAreaControl.TextArea.Caret.Position = this.MSQL.Document.OffsetToPosition(blk.Start);
                if (!this.MSQL.Focused) this.MSQL.Focus();
            }
        }

        private void cmbMember_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox target = (ComboBox)sender;
            e.DrawBackground();
            if (e.Index >= 0)
            {
                SQLParser.OracleBlock blk = (SQLParser.OracleBlock)target.Items[e.Index];

                // The icon strip is loaded again for every item drawn; index 6 is used for
                // procedures and 7 for any other type.
                ImageList il = ResourceHelper.LoadBitmapStrip(this.GetType(),
                    "Garrevex.Tool.DBExpert.Resource.Object.bmp",
                    new System.Drawing.Size(16, 16), new System.Drawing.Point(0, 0));

                int imageIndex;
                if (blk.Type.ToLower() == "procedure")
                {
                    imageIndex = 6;
                }
                else
                {
                    imageIndex = 7;
                }
                // Centres the icon vertically. For example, a 20-pixel row and a 16-pixel image
                // place it 2 pixels down.
                e.Graphics.DrawImageUnscaled(il.Images[imageIndex],
                            new Point(e.Bounds.X,
                            e.Bounds.Y + (e.Bounds.Height - il.ImageSize.Height) / 2));

                // The text area starts right of the icon and uses the NoWrap format, so long names
                // are cut off instead of wrapping.
                Rectangle textRect = new Rectangle(e.Bounds.X + il.ImageSize.Width,
                            e.Bounds.Y,
                            e.Bounds.Width - il.ImageSize.Width,
                            e.Bounds.Height);

                Brush brush = SystemBrushes.WindowText;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    brush = SystemBrushes.HighlightText;
                }
                e.Graphics.DrawString(blk.ToString(), ((ComboBox)sender).Font,
                    brush, textRect, this.drawStringFormat);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Fires every 300 ms. While no member is selected, the list has items and the editor is
        /// unfocused, it selects the first member and then stops. That selection goes through the
        /// member handler, which moves the caret to the first block and focuses the editor. A
        /// catalog switch starts the timer again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.cmbMember.SelectedIndex < 0 && this.cmbMember.Items.Count > 0 && !this.MSQL.Focused)
            {
                this.cmbMember.SelectedIndex = 0;
                timer1.Enabled = false;
            }
        }

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button == this.btnExecute)
            {
                this.btnExecute_Click(this.btnExecute, EventArgs.Empty);
            }
            else if (e.Button == this.btnSave)
            {
                this.btnSave_Click(this.btnSave, EventArgs.Empty);
            }
            else if (e.Button == this.btnSaveAs)
            {
                this.btnSaveAs_Click(this.btnSaveAs, EventArgs.Empty);
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Follows a warning only while the text that was executed is the one on screen.
            if (this.listView1.SelectedItems.Count > 0 && this.lastRunIsBodyOrSpec == (this.cmbCatalog.SelectedIndex == 1))
            {
                System.Windows.Forms.ListViewItem item = this.listView1.SelectedItems[0];
                int row = int.Parse(item.Text);
                int col = int.Parse(item.SubItems[1].Text);
                if (row >= 1)
                {
                    this.MSQL.ActiveTextAreaControl.TextArea.Caret.Line = row-1;
                    this.MSQL.ActiveTextAreaControl.TextArea.RunningAt = row - 1;
                    if (col >= 1)
                    {
                        this.MSQL.ActiveTextAreaControl.TextArea.Caret.Column = col - 1;
                        this.MSQL.ActiveTextAreaControl.TextArea.ScrollToCaret();
                    }
                }
                else
                {
                    // A row below 1 has no line to show, so only the marker is cleared.
                    this.MSQL.ActiveTextAreaControl.TextArea.RunningAt = -1;
                }
                this.MSQL.Refresh();
            }
        }
	}
}
