/*
 * A dialog that takes SQL text and shows it, on a second tab, rewritten as a string for a chosen
 * programming language, ready to copy. The caller sets SQL before the form loads, and can set
 * Language and DSN_TYPE as well. On Load, the SQL goes into the MSQL editor, the result tab is
 * selected and the output in MString is generated. The conversion always reads MSQL's current text
 * and both checkbox states. It runs again whenever the result tab is selected or either checkbox
 * changes, so edits made on the first tab reach the output. Edits in MSQL are never written back
 * to the SQL property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garrevex;
using Garrevex.Common;
using System.Resources;

namespace Garrevex.Windows.UI.SQLEditor.Form
{
	internal class FrmSQLToString : System.Windows.Forms.Form
	{
		#region  Windows Form Designer generated code

		private Crownwood.Magic.Controls.TabPage TabOrder;
		private TPanel LineOrder;
		private Crownwood.Magic.Controls.TabPage TabResult;
		private Crownwood.Magic.Controls.TabControl TabToolBox;
		private TextEditorSQL MSQL;
		private FlatControl flatControl1;
		private FlatControl flatControl2;
		private System.Windows.Forms.CheckBox chkWithCR;
		private System.Windows.Forms.CheckBox chkMultiLine;
		private FlatButton btnCopy;
		private ICSharpCode.TextEditor.TextEditorControl MString;
        private Garrevex.Common.Resource.MyResourceManager res;
        private System.ComponentModel.Container components = null;
		public FrmSQLToString()
		{
            this.InitializeComponent();
            // Both editor fonts are reloaded through this manager after InitializeComponent,
            // replacing the fonts the designer set. This must come after InitializeComponent,
            // because MSQL and MString are created there.
            res = new Common.Resource.MyResourceManager(GetType(), true);
            this.MSQL.Font = (System.Drawing.Font)this.res.GetObject("MSQL.Font");
            this.MString.Font = (System.Drawing.Font)this.res.GetObject("MString.Font");
		}

		/// <summary>
		/// Backing field for the text placed in MSQL on Load. It is read nowhere else, so setting
		/// it after Load has no visible effect.
		/// </summary>
		private string _SQL;

        public string SQL
        {
            get
            {
                return _SQL;
            }
            set
            {
                _SQL = value;
            }
        }

        private TProgLanguage _Language;

        public TProgLanguage Language
        {
            get
            {
                return _Language;
            }
            set
            {
                _Language = value;
                // Only MString's highlighting follows the language; MSQL keeps its own. Java
                // and any unlisted value fall back to "DEFAULT".
                switch (_Language)
                {
                    case TProgLanguage.C4Plus:
                        this.MString.SetHighlighting("C#");
                        break;
                    case TProgLanguage.CC2Plus:
                        this.MString.SetHighlighting("C++.NET");
                        break;
                    case TProgLanguage.PL_SQL:
                        this.MString.SetHighlighting("SQL:DSN_ORACLE");
                        break;
                    case TProgLanguage.VisualBasic:
                        this.MString.SetHighlighting("VBNET");
                        break;
                    case TProgLanguage.Java:
                        this.MString.SetHighlighting("DEFAULT");
                        break;
                    case TProgLanguage.TSQL:
                        this.MString.SetHighlighting("SQL:DSN_MSSQL");
                        break;

                    default:
                        this.MString.SetHighlighting("DEFAULT");
                        break;
                }
            }
        }

        private TDSN_TYPE _DSN_TYPE;

        public TDSN_TYPE DSN_TYPE
        {
            set
            {
                _DSN_TYPE = value;
                // The enum's name is passed to the editor as a string. Until this is set, MSQL
                // keeps the "DSN_OTHER" value from InitializeComponent.
                this.MSQL.DSN_TYPE = value.ToString();
            }
            get
            {
                return _DSN_TYPE;
            }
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
                    this.components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSQLToString));
            this.TabToolBox = new Crownwood.Magic.Controls.TabControl();
            this.TabOrder = new Crownwood.Magic.Controls.TabPage();
            this.flatControl1 = new Garrevex.Windows.UI.FlatControl();
            this.MSQL = new Garrevex.Windows.UI.SQLEditor.TextEditorSQL();
            this.LineOrder = new Garrevex.Windows.UI.TPanel();
            this.TabResult = new Crownwood.Magic.Controls.TabPage();
            this.btnCopy = new Garrevex.Windows.UI.FlatButton();
            this.chkMultiLine = new System.Windows.Forms.CheckBox();
            this.chkWithCR = new System.Windows.Forms.CheckBox();
            this.flatControl2 = new Garrevex.Windows.UI.FlatControl();
            this.MString = new ICSharpCode.TextEditor.TextEditorControl();
            this.TabOrder.SuspendLayout();
            this.flatControl1.SuspendLayout();
            this.TabResult.SuspendLayout();
            this.flatControl2.SuspendLayout();
            this.TabToolBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabToolBox
            // 
            this.TabToolBox.AccessibleDescription = ((string)(resources.GetObject("TabToolBox.AccessibleDescription")));
            this.TabToolBox.AccessibleName = ((string)(resources.GetObject("TabToolBox.AccessibleName")));
            this.TabToolBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TabToolBox.Anchor")));
            this.TabToolBox.AutoScroll = ((bool)(resources.GetObject("TabToolBox.AutoScroll")));
            this.TabToolBox.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TabToolBox.AutoScrollMargin")));
            this.TabToolBox.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TabToolBox.AutoScrollMinSize")));
            this.TabToolBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TabToolBox.BackgroundImage")));
            this.TabToolBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TabToolBox.Dock")));
            this.TabToolBox.Enabled = ((bool)(resources.GetObject("TabToolBox.Enabled")));
            this.TabToolBox.Font = ((System.Drawing.Font)(resources.GetObject("TabToolBox.Font")));
            this.TabToolBox.IDEPixelArea = false;
            this.TabToolBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TabToolBox.ImeMode")));
            this.TabToolBox.Location = ((System.Drawing.Point)(resources.GetObject("TabToolBox.Location")));
            this.TabToolBox.Name = "TabToolBox";
            this.TabToolBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TabToolBox.RightToLeft")));
            this.TabToolBox.SelectedIndex = 0;
            this.TabToolBox.SelectedTab = this.TabOrder;
            this.TabToolBox.Size = ((System.Drawing.Size)(resources.GetObject("TabToolBox.Size")));
            this.TabToolBox.TabIndex = ((int)(resources.GetObject("TabToolBox.TabIndex")));
            this.TabToolBox.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.TabOrder,
            this.TabResult});
            this.TabToolBox.Text = resources.GetString("TabToolBox.Text");
            this.TabToolBox.Visible = ((bool)(resources.GetObject("TabToolBox.Visible")));
            this.TabToolBox.SelectionChanged += new System.EventHandler(this.TabToolBox_SelectionChanged);
            // 
            // TabOrder
            // 
            this.TabOrder.AccessibleDescription = ((string)(resources.GetObject("TabOrder.AccessibleDescription")));
            this.TabOrder.AccessibleName = ((string)(resources.GetObject("TabOrder.AccessibleName")));
            this.TabOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TabOrder.Anchor")));
            this.TabOrder.AutoScroll = ((bool)(resources.GetObject("TabOrder.AutoScroll")));
            this.TabOrder.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TabOrder.AutoScrollMargin")));
            this.TabOrder.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TabOrder.AutoScrollMinSize")));
            this.TabOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TabOrder.BackgroundImage")));
            this.TabOrder.Controls.Add(this.flatControl1);
            this.TabOrder.Controls.Add(this.LineOrder);
            this.TabOrder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TabOrder.Dock")));
            this.TabOrder.Enabled = ((bool)(resources.GetObject("TabOrder.Enabled")));
            this.TabOrder.Font = ((System.Drawing.Font)(resources.GetObject("TabOrder.Font")));
            this.TabOrder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TabOrder.ImeMode")));
            this.TabOrder.Location = ((System.Drawing.Point)(resources.GetObject("TabOrder.Location")));
            this.TabOrder.Name = "TabOrder";
            this.TabOrder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TabOrder.RightToLeft")));
            this.TabOrder.Size = ((System.Drawing.Size)(resources.GetObject("TabOrder.Size")));
            this.TabOrder.TabIndex = ((int)(resources.GetObject("TabOrder.TabIndex")));
            this.TabOrder.Text = resources.GetString("TabOrder.Text");
            this.TabOrder.Title = resources.GetString("TabOrder.Title");
            this.TabOrder.Visible = ((bool)(resources.GetObject("TabOrder.Visible")));
            // 
            // flatControl1
            // 
            this.flatControl1.AccessibleDescription = ((string)(resources.GetObject("flatControl1.AccessibleDescription")));
            this.flatControl1.AccessibleName = ((string)(resources.GetObject("flatControl1.AccessibleName")));
            this.flatControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatControl1.Anchor")));
            this.flatControl1.AutoScroll = ((bool)(resources.GetObject("flatControl1.AutoScroll")));
            this.flatControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatControl1.AutoScrollMargin")));
            this.flatControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatControl1.AutoScrollMinSize")));
            this.flatControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatControl1.BackgroundImage")));
            this.flatControl1.BorderColor = System.Drawing.Color.Gray;
            this.flatControl1.Controls.Add(this.MSQL);
            this.flatControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatControl1.Dock")));
            this.flatControl1.Enabled = ((bool)(resources.GetObject("flatControl1.Enabled")));
            this.flatControl1.Font = ((System.Drawing.Font)(resources.GetObject("flatControl1.Font")));
            this.flatControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatControl1.ImeMode")));
            this.flatControl1.Location = ((System.Drawing.Point)(resources.GetObject("flatControl1.Location")));
            this.flatControl1.Name = "flatControl1";
            this.flatControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatControl1.RightToLeft")));
            this.flatControl1.Size = ((System.Drawing.Size)(resources.GetObject("flatControl1.Size")));
            this.flatControl1.TabIndex = ((int)(resources.GetObject("flatControl1.TabIndex")));
            this.flatControl1.Text = resources.GetString("flatControl1.Text");
            this.flatControl1.Visible = ((bool)(resources.GetObject("flatControl1.Visible")));
            // 
            // MSQL
            // 
            this.MSQL.AccessibleDescription = ((string)(resources.GetObject("MSQL.AccessibleDescription")));
            this.MSQL.AccessibleName = ((string)(resources.GetObject("MSQL.AccessibleName")));
            this.MSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MSQL.Anchor")));
            this.MSQL.AutoScroll = ((bool)(resources.GetObject("MSQL.AutoScroll")));
            this.MSQL.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("MSQL.AutoScrollMargin")));
            this.MSQL.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("MSQL.AutoScrollMinSize")));
            this.MSQL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MSQL.BackgroundImage")));
            this.MSQL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MSQL.Dock")));
            this.MSQL.DSN_TYPE = "DSN_OTHER";
            this.MSQL.Enabled = ((bool)(resources.GetObject("MSQL.Enabled")));
            this.MSQL.Encoding = ((System.Text.Encoding)(resources.GetObject("MSQL.Encoding")));
            this.MSQL.Font = ((System.Drawing.Font)(resources.GetObject("MSQL.Font")));
            this.MSQL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MSQL.ImeMode")));
            this.MSQL.Location = ((System.Drawing.Point)(resources.GetObject("MSQL.Location")));
            this.MSQL.Name = "MSQL";
            this.MSQL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MSQL.RightToLeft")));
            this.MSQL.ShowInvalidLines = false;
            this.MSQL.ShowVRuler = true;
            this.MSQL.Size = ((System.Drawing.Size)(resources.GetObject("MSQL.Size")));
            this.MSQL.TabIndex = ((int)(resources.GetObject("MSQL.TabIndex")));
            this.MSQL.Tag = ((object)(resources.GetObject("MSQL.Tag")));
            this.MSQL.Visible = ((bool)(resources.GetObject("MSQL.Visible")));
            // 
            // LineOrder
            // 
            this.LineOrder.AccessibleDescription = ((string)(resources.GetObject("LineOrder.AccessibleDescription")));
            this.LineOrder.AccessibleName = ((string)(resources.GetObject("LineOrder.AccessibleName")));
            this.LineOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LineOrder.Anchor")));
            this.LineOrder.AutoScroll = ((bool)(resources.GetObject("LineOrder.AutoScroll")));
            this.LineOrder.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("LineOrder.AutoScrollMargin")));
            this.LineOrder.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("LineOrder.AutoScrollMinSize")));
            this.LineOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LineOrder.BackgroundImage")));
            this.LineOrder.BorderColor = System.Drawing.Color.Gray;
            this.LineOrder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LineOrder.Dock")));
            this.LineOrder.Enabled = ((bool)(resources.GetObject("LineOrder.Enabled")));
            this.LineOrder.Font = ((System.Drawing.Font)(resources.GetObject("LineOrder.Font")));
            this.LineOrder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LineOrder.ImeMode")));
            this.LineOrder.Location = ((System.Drawing.Point)(resources.GetObject("LineOrder.Location")));
            this.LineOrder.Name = "LineOrder";
            this.LineOrder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LineOrder.RightToLeft")));
            this.LineOrder.Size = ((System.Drawing.Size)(resources.GetObject("LineOrder.Size")));
            this.LineOrder.TabIndex = ((int)(resources.GetObject("LineOrder.TabIndex")));
            this.LineOrder.Text = resources.GetString("LineOrder.Text");
            this.LineOrder.Visible = ((bool)(resources.GetObject("LineOrder.Visible")));
            // 
            // TabResult
            // 
            this.TabResult.AccessibleDescription = ((string)(resources.GetObject("TabResult.AccessibleDescription")));
            this.TabResult.AccessibleName = ((string)(resources.GetObject("TabResult.AccessibleName")));
            this.TabResult.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TabResult.Anchor")));
            this.TabResult.AutoScroll = ((bool)(resources.GetObject("TabResult.AutoScroll")));
            this.TabResult.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TabResult.AutoScrollMargin")));
            this.TabResult.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TabResult.AutoScrollMinSize")));
            this.TabResult.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TabResult.BackgroundImage")));
            this.TabResult.Controls.Add(this.btnCopy);
            this.TabResult.Controls.Add(this.chkMultiLine);
            this.TabResult.Controls.Add(this.chkWithCR);
            this.TabResult.Controls.Add(this.flatControl2);
            this.TabResult.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TabResult.Dock")));
            this.TabResult.Enabled = ((bool)(resources.GetObject("TabResult.Enabled")));
            this.TabResult.Font = ((System.Drawing.Font)(resources.GetObject("TabResult.Font")));
            this.TabResult.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TabResult.ImeMode")));
            this.TabResult.Location = ((System.Drawing.Point)(resources.GetObject("TabResult.Location")));
            this.TabResult.Name = "TabResult";
            this.TabResult.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TabResult.RightToLeft")));
            this.TabResult.Selected = false;
            this.TabResult.Size = ((System.Drawing.Size)(resources.GetObject("TabResult.Size")));
            this.TabResult.TabIndex = ((int)(resources.GetObject("TabResult.TabIndex")));
            this.TabResult.Text = resources.GetString("TabResult.Text");
            this.TabResult.Title = resources.GetString("TabResult.Title");
            this.TabResult.Visible = ((bool)(resources.GetObject("TabResult.Visible")));
            // 
            // btnCopy
            // 
            this.btnCopy.AccessibleDescription = ((string)(resources.GetObject("btnCopy.AccessibleDescription")));
            this.btnCopy.AccessibleName = ((string)(resources.GetObject("btnCopy.AccessibleName")));
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCopy.Anchor")));
            this.btnCopy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCopy.BackgroundImage")));
            this.btnCopy.BorderColor = System.Drawing.Color.Gray;
            this.btnCopy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCopy.Dock")));
            this.btnCopy.Enabled = ((bool)(resources.GetObject("btnCopy.Enabled")));
            this.btnCopy.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCopy.FlatStyle")));
            this.btnCopy.Font = ((System.Drawing.Font)(resources.GetObject("btnCopy.Font")));
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCopy.ImageAlign")));
            this.btnCopy.ImageIndex = ((int)(resources.GetObject("btnCopy.ImageIndex")));
            this.btnCopy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCopy.ImeMode")));
            this.btnCopy.Location = ((System.Drawing.Point)(resources.GetObject("btnCopy.Location")));
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCopy.RightToLeft")));
            this.btnCopy.Size = ((System.Drawing.Size)(resources.GetObject("btnCopy.Size")));
            this.btnCopy.TabIndex = ((int)(resources.GetObject("btnCopy.TabIndex")));
            this.btnCopy.Text = resources.GetString("btnCopy.Text");
            this.btnCopy.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCopy.TextAlign")));
            this.btnCopy.Visible = ((bool)(resources.GetObject("btnCopy.Visible")));
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // chkMultiLine
            // 
            this.chkMultiLine.AccessibleDescription = ((string)(resources.GetObject("chkMultiLine.AccessibleDescription")));
            this.chkMultiLine.AccessibleName = ((string)(resources.GetObject("chkMultiLine.AccessibleName")));
            this.chkMultiLine.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkMultiLine.Anchor")));
            this.chkMultiLine.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkMultiLine.Appearance")));
            this.chkMultiLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkMultiLine.BackgroundImage")));
            this.chkMultiLine.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMultiLine.CheckAlign")));
            this.chkMultiLine.Checked = true;
            this.chkMultiLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMultiLine.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkMultiLine.Dock")));
            this.chkMultiLine.Enabled = ((bool)(resources.GetObject("chkMultiLine.Enabled")));
            this.chkMultiLine.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkMultiLine.FlatStyle")));
            this.chkMultiLine.Font = ((System.Drawing.Font)(resources.GetObject("chkMultiLine.Font")));
            this.chkMultiLine.Image = ((System.Drawing.Image)(resources.GetObject("chkMultiLine.Image")));
            this.chkMultiLine.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMultiLine.ImageAlign")));
            this.chkMultiLine.ImageIndex = ((int)(resources.GetObject("chkMultiLine.ImageIndex")));
            this.chkMultiLine.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkMultiLine.ImeMode")));
            this.chkMultiLine.Location = ((System.Drawing.Point)(resources.GetObject("chkMultiLine.Location")));
            this.chkMultiLine.Name = "chkMultiLine";
            this.chkMultiLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkMultiLine.RightToLeft")));
            this.chkMultiLine.Size = ((System.Drawing.Size)(resources.GetObject("chkMultiLine.Size")));
            this.chkMultiLine.TabIndex = ((int)(resources.GetObject("chkMultiLine.TabIndex")));
            this.chkMultiLine.Text = resources.GetString("chkMultiLine.Text");
            this.chkMultiLine.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMultiLine.TextAlign")));
            this.chkMultiLine.Visible = ((bool)(resources.GetObject("chkMultiLine.Visible")));
            this.chkMultiLine.CheckedChanged += new System.EventHandler(this.chkMultiLine_CheckedChanged);
            // 
            // chkWithCR
            // 
            this.chkWithCR.AccessibleDescription = ((string)(resources.GetObject("chkWithCR.AccessibleDescription")));
            this.chkWithCR.AccessibleName = ((string)(resources.GetObject("chkWithCR.AccessibleName")));
            this.chkWithCR.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkWithCR.Anchor")));
            this.chkWithCR.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkWithCR.Appearance")));
            this.chkWithCR.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkWithCR.BackgroundImage")));
            this.chkWithCR.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkWithCR.CheckAlign")));
            this.chkWithCR.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkWithCR.Dock")));
            this.chkWithCR.Enabled = ((bool)(resources.GetObject("chkWithCR.Enabled")));
            this.chkWithCR.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkWithCR.FlatStyle")));
            this.chkWithCR.Font = ((System.Drawing.Font)(resources.GetObject("chkWithCR.Font")));
            this.chkWithCR.Image = ((System.Drawing.Image)(resources.GetObject("chkWithCR.Image")));
            this.chkWithCR.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkWithCR.ImageAlign")));
            this.chkWithCR.ImageIndex = ((int)(resources.GetObject("chkWithCR.ImageIndex")));
            this.chkWithCR.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkWithCR.ImeMode")));
            this.chkWithCR.Location = ((System.Drawing.Point)(resources.GetObject("chkWithCR.Location")));
            this.chkWithCR.Name = "chkWithCR";
            this.chkWithCR.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkWithCR.RightToLeft")));
            this.chkWithCR.Size = ((System.Drawing.Size)(resources.GetObject("chkWithCR.Size")));
            this.chkWithCR.TabIndex = ((int)(resources.GetObject("chkWithCR.TabIndex")));
            this.chkWithCR.Text = resources.GetString("chkWithCR.Text");
            this.chkWithCR.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkWithCR.TextAlign")));
            this.chkWithCR.Visible = ((bool)(resources.GetObject("chkWithCR.Visible")));
            this.chkWithCR.CheckedChanged += new System.EventHandler(this.chkWithCR_CheckedChanged);
            // 
            // flatControl2
            // 
            this.flatControl2.AccessibleDescription = ((string)(resources.GetObject("flatControl2.AccessibleDescription")));
            this.flatControl2.AccessibleName = ((string)(resources.GetObject("flatControl2.AccessibleName")));
            this.flatControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatControl2.Anchor")));
            this.flatControl2.AutoScroll = ((bool)(resources.GetObject("flatControl2.AutoScroll")));
            this.flatControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatControl2.AutoScrollMargin")));
            this.flatControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatControl2.AutoScrollMinSize")));
            this.flatControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatControl2.BackgroundImage")));
            this.flatControl2.BorderColor = System.Drawing.Color.Gray;
            this.flatControl2.Controls.Add(this.MString);
            this.flatControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatControl2.Dock")));
            this.flatControl2.Enabled = ((bool)(resources.GetObject("flatControl2.Enabled")));
            this.flatControl2.Font = ((System.Drawing.Font)(resources.GetObject("flatControl2.Font")));
            this.flatControl2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatControl2.ImeMode")));
            this.flatControl2.Location = ((System.Drawing.Point)(resources.GetObject("flatControl2.Location")));
            this.flatControl2.Name = "flatControl2";
            this.flatControl2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatControl2.RightToLeft")));
            this.flatControl2.Size = ((System.Drawing.Size)(resources.GetObject("flatControl2.Size")));
            this.flatControl2.TabIndex = ((int)(resources.GetObject("flatControl2.TabIndex")));
            this.flatControl2.Text = resources.GetString("flatControl2.Text");
            this.flatControl2.Visible = ((bool)(resources.GetObject("flatControl2.Visible")));
            // 
            // MString
            // 
            this.MString.AccessibleDescription = ((string)(resources.GetObject("MString.AccessibleDescription")));
            this.MString.AccessibleName = ((string)(resources.GetObject("MString.AccessibleName")));
            this.MString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MString.Anchor")));
            this.MString.AutoScroll = ((bool)(resources.GetObject("MString.AutoScroll")));
            this.MString.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("MString.AutoScrollMargin")));
            this.MString.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("MString.AutoScrollMinSize")));
            this.MString.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MString.BackgroundImage")));
            this.MString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MString.Dock")));
            this.MString.Enabled = ((bool)(resources.GetObject("MString.Enabled")));
            this.MString.Encoding = ((System.Text.Encoding)(resources.GetObject("MString.Encoding")));
            this.MString.Font = ((System.Drawing.Font)(resources.GetObject("MString.Font")));
            this.MString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MString.ImeMode")));
            this.MString.Location = ((System.Drawing.Point)(resources.GetObject("MString.Location")));
            this.MString.Name = "MString";
            this.MString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MString.RightToLeft")));
            this.MString.ShowEOLMarkers = true;
            this.MString.ShowInvalidLines = false;
            this.MString.ShowSpaces = true;
            this.MString.ShowTabs = true;
            this.MString.ShowVRuler = true;
            this.MString.Size = ((System.Drawing.Size)(resources.GetObject("MString.Size")));
            this.MString.TabIndex = ((int)(resources.GetObject("MString.TabIndex")));
            this.MString.Visible = ((bool)(resources.GetObject("MString.Visible")));
            // 
            // FrmSQLToString
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.TabToolBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FrmSQLToString";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.FrmSQLToString_Load);
            this.TabOrder.ResumeLayout(false);
            this.flatControl1.ResumeLayout(false);
            this.TabResult.ResumeLayout(false);
            this.flatControl2.ResumeLayout(false);
            this.TabToolBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        private void chkWithCR_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both checkbox states are read on every call, so the line-break and multi-line
            // options combine in the output.
            MString.Text = SQLConvertToString.ShiftSQLToStr(MSQL.Text, Language, chkWithCR.Checked, chkMultiLine.Checked);
        }

        private void FrmSQLToString_Load(object sender, System.EventArgs e)
        {
            MSQL.Text = SQL;
            // Index 1 is TabResult, following the AddRange order in InitializeComponent.
            TabToolBox.SelectedIndex = 1;
            MString.Text = SQLConvertToString.ShiftSQLToStr(this.MSQL.Text, this.Language, this.chkWithCR.Checked, this.chkMultiLine.Checked);
            // InitializeComponent turned on end-of-line, space and tab markers for MString; these
            // lines switch them off once the output is filled.
            MString.ShowEOLMarkers = false;
            MString.ShowInvalidLines = false;
            MString.ShowMatchingBracket = false;
            MString.ShowSpaces = false;
            MString.ShowTabs = false;
        }
        private void TabToolBox_SelectionChanged(object sender, System.EventArgs e)
        {
            // Only the result tab triggers a conversion. Switching back to the SQL tab leaves the
            // output as it was.
            if (TabToolBox.SelectedIndex == 1)
            {
                MString.Text = SQLConvertToString.ShiftSQLToStr(MSQL.Text, Language, chkWithCR.Checked, chkMultiLine.Checked);
            }
        }

        private void chkMultiLine_CheckedChanged(object sender, System.EventArgs e)
        {
            MString.Text = SQLConvertToString.ShiftSQLToStr(MSQL.Text, Language, chkWithCR.Checked, chkMultiLine.Checked);
        }

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            // Copies whatever MString holds, including any hand edits. Passing true keeps the data
            // on the clipboard after the application exits.
            System.Windows.Forms.Clipboard.SetDataObject(MString.Text, true);
        }

	}
}
