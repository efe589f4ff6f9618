/*
 * A modal dialog that edits a TScriptOption object held by reference. Assigning ScriptOption
 * copies the object's values into the controls through SetValue. Reading it copies the controls
 * back through GetValue and returns the same object. Event handlers keep the controls consistent
 * with each other: inner join is only enabled while standard join syntax is checked, percent mode
 * caps the top count at 100, and the delta is kept below the line length. The OK and Cancel
 * buttons carry dialog results, and OK also writes the control values back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garrevex.Tool.SQLBuilder.Form
{
    internal class FrmOption : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkDistinct;
        private System.Windows.Forms.CheckBox chkTop;
        private System.Windows.Forms.NumericUpDown nudLenPerLine;
        private System.Windows.Forms.NumericUpDown nudLenPerLine_Delta;
        private System.Windows.Forms.CheckBox chkStandardJoinSyntax;
        private System.Windows.Forms.CheckBox chkInnerJoin;
        private System.Windows.Forms.NumericUpDown nudTopCount;
        private System.Windows.Forms.ComboBox cmbPercent;
        private Garrevex.Windows.UI.FlatButton btnOK;
        private Garrevex.Windows.UI.FlatButton btnCancel;
        /// <summary>
        /// The caller's object itself, not a copy, so GetValue writes edits straight into it.
        /// </summary>
        private TScriptOption _scriptOption;

        private void SetValue()
        {
            chkDistinct.Checked = _scriptOption.Distinct;
            // A TopCount of zero or less means no TOP; the spin box then keeps its old value,
            // since its minimum is 1.
            chkTop.Checked = _scriptOption.TopCount > 0;
            if ( chkTop.Checked )
            {
                nudTopCount.Value = _scriptOption.TopCount;
            }
            // The top count is assigned before the percent index. When the index switches to 1,
            // the handler's 100 cap then clamps an earlier larger value.
            if ( _scriptOption.Percent )
            {
                cmbPercent.SelectedIndex = 1;
            }
            else
            {
                cmbPercent.SelectedIndex = 0;
            }
            nudLenPerLine.Value = _scriptOption.LenPerLine;
            nudLenPerLine_Delta.Value = _scriptOption.LenPerLine_Delta;

            chkStandardJoinSyntax.Checked = _scriptOption.IsStandardJoinSyntax;
            chkInnerJoin.Checked = _scriptOption.IsInnerSyntax;
        }

        private void GetValue()
        {
            _scriptOption.Distinct = chkDistinct.Checked;
            // Percent and TopCount are both cleared when TOP is unchecked, so a TopCount of 0
            // stands for no TOP.
            _scriptOption.Percent = ( chkTop.Checked && cmbPercent.SelectedIndex == 1 );
            _scriptOption.TopCount = ( chkTop.Checked ? (int)nudTopCount.Value : 0 );
            _scriptOption.LenPerLine = (int)nudLenPerLine.Value;
            _scriptOption.LenPerLine_Delta = (int)nudLenPerLine_Delta.Value;
            
            _scriptOption.IsStandardJoinSyntax = chkStandardJoinSyntax.Checked;
            _scriptOption.IsInnerSyntax = chkInnerJoin.Checked;
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        public TScriptOption ScriptOption
        {
            set
            {
                _scriptOption = value;
                SetValue();
            }
            // Every read re-copies the current control state into the stored object, whether or
            // not OK was pressed.
            get
            {
                GetValue();
                return _scriptOption;
            }
        }

        public FrmOption()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Raising the maximum to int.MaxValue keeps the (int) casts in GetValue within range.
            nudTopCount.Maximum = int.MaxValue;
            nudLenPerLine.Maximum = int.MaxValue;
            // Starts the delta's cap at the line length's designer value of 60.
            nudLenPerLine_Delta.Maximum = nudLenPerLine.Value;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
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

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager c = new System.Resources.ResourceManager(typeof(Garrevex.Tool.SQLBuilder.Form.FrmOption));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbPercent = new System.Windows.Forms.ComboBox();
            this.nudTopCount = new System.Windows.Forms.NumericUpDown();
            this.chkTop = new System.Windows.Forms.CheckBox();
            this.chkDistinct = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nudLenPerLine = new System.Windows.Forms.NumericUpDown();
            this.nudLenPerLine_Delta = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new Garrevex.Windows.UI.FlatButton();
            this.btnCancel = new Garrevex.Windows.UI.FlatButton();
            this.chkStandardJoinSyntax = new System.Windows.Forms.CheckBox();
            this.chkInnerJoin = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopCount)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLenPerLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLenPerLine_Delta)).BeginInit();
            this.SuspendLayout();

            this.groupBox1.AccessibleDescription = c.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = c.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(c.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.Controls.Add(this.cmbPercent);
            this.groupBox1.Controls.Add(this.nudTopCount);
            this.groupBox1.Controls.Add(this.chkTop);
            this.groupBox1.Controls.Add(this.chkDistinct);
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(c.GetObject("groupBox1.Enabled")));
            this.groupBox1.Font = ((System.Drawing.Font)(c.GetObject("groupBox1.Font")));
            this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("groupBox1.ImeMode")));
            this.groupBox1.Location = ((System.Drawing.Point)(c.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("groupBox1.RightToLeft")));
            this.groupBox1.Size = ((System.Drawing.Size)(c.GetObject("groupBox1.Size")));
            this.groupBox1.TabIndex = ((int)(c.GetObject("groupBox1.TabIndex")));
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = c.GetString("groupBox1.Text");
            this.groupBox1.Visible = ((bool)(c.GetObject("groupBox1.Visible")));

            this.cmbPercent.AccessibleDescription = c.GetString("cmbPercent.AccessibleDescription");
            this.cmbPercent.AccessibleName = c.GetString("cmbPercent.AccessibleName");
            this.cmbPercent.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("cmbPercent.Anchor")));
            this.cmbPercent.BackgroundImage = ((System.Drawing.Image)(c.GetObject("cmbPercent.BackgroundImage")));
            this.cmbPercent.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("cmbPercent.Dock")));
            this.cmbPercent.Enabled = ((bool)(c.GetObject("cmbPercent.Enabled")));
            this.cmbPercent.Font = ((System.Drawing.Font)(c.GetObject("cmbPercent.Font")));
            this.cmbPercent.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("cmbPercent.ImeMode")));
            this.cmbPercent.IntegralHeight = ((bool)(c.GetObject("cmbPercent.IntegralHeight")));
            this.cmbPercent.ItemHeight = ((int)(c.GetObject("cmbPercent.ItemHeight")));
            this.cmbPercent.Items.AddRange(new object[] {
                                                            c.GetString("cmbPercent.Items"),
                                                            c.GetString("cmbPercent.Items1")});
            this.cmbPercent.Location = ((System.Drawing.Point)(c.GetObject("cmbPercent.Location")));
            this.cmbPercent.MaxDropDownItems = ((int)(c.GetObject("cmbPercent.MaxDropDownItems")));
            this.cmbPercent.MaxLength = ((int)(c.GetObject("cmbPercent.MaxLength")));
            this.cmbPercent.Name = "cmbPercent";
            this.cmbPercent.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("cmbPercent.RightToLeft")));
            this.cmbPercent.Size = ((System.Drawing.Size)(c.GetObject("cmbPercent.Size")));
            this.cmbPercent.TabIndex = ((int)(c.GetObject("cmbPercent.TabIndex")));
            this.cmbPercent.Text = c.GetString("cmbPercent.Text");
            this.cmbPercent.Visible = ((bool)(c.GetObject("cmbPercent.Visible")));
            this.cmbPercent.SelectedIndexChanged += new System.EventHandler(this.cmbPercent_SelectedIndexChanged);

            this.nudTopCount.AccessibleDescription = c.GetString("nudTopCount.AccessibleDescription");
            this.nudTopCount.AccessibleName = c.GetString("nudTopCount.AccessibleName");
            this.nudTopCount.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("nudTopCount.Anchor")));
            this.nudTopCount.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("nudTopCount.Dock")));
            this.nudTopCount.Enabled = ((bool)(c.GetObject("nudTopCount.Enabled")));
            this.nudTopCount.Font = ((System.Drawing.Font)(c.GetObject("nudTopCount.Font")));
            this.nudTopCount.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("nudTopCount.ImeMode")));
            this.nudTopCount.Location = ((System.Drawing.Point)(c.GetObject("nudTopCount.Location")));
            this.nudTopCount.Minimum = new decimal(new int[] {
                                                                 1,
                                                                 0,
                                                                 0,
                                                                 0});
            this.nudTopCount.Name = "nudTopCount";
            this.nudTopCount.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("nudTopCount.RightToLeft")));
            this.nudTopCount.Size = ((System.Drawing.Size)(c.GetObject("nudTopCount.Size")));
            this.nudTopCount.TabIndex = ((int)(c.GetObject("nudTopCount.TabIndex")));
            this.nudTopCount.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(c.GetObject("nudTopCount.TextAlign")));
            this.nudTopCount.ThousandsSeparator = ((bool)(c.GetObject("nudTopCount.ThousandsSeparator")));
            this.nudTopCount.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(c.GetObject("nudTopCount.UpDownAlign")));
            this.nudTopCount.Value = new decimal(new int[] {
                                                               1,
                                                               0,
                                                               0,
                                                               0});
            this.nudTopCount.Visible = ((bool)(c.GetObject("nudTopCount.Visible")));

            this.chkTop.AccessibleDescription = c.GetString("chkTop.AccessibleDescription");
            this.chkTop.AccessibleName = c.GetString("chkTop.AccessibleName");
            this.chkTop.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("chkTop.Anchor")));
            this.chkTop.Appearance = ((System.Windows.Forms.Appearance)(c.GetObject("chkTop.Appearance")));
            this.chkTop.BackgroundImage = ((System.Drawing.Image)(c.GetObject("chkTop.BackgroundImage")));
            this.chkTop.CheckAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkTop.CheckAlign")));
            this.chkTop.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("chkTop.Dock")));
            this.chkTop.Enabled = ((bool)(c.GetObject("chkTop.Enabled")));
            this.chkTop.FlatStyle = ((System.Windows.Forms.FlatStyle)(c.GetObject("chkTop.FlatStyle")));
            this.chkTop.Font = ((System.Drawing.Font)(c.GetObject("chkTop.Font")));
            this.chkTop.Image = ((System.Drawing.Image)(c.GetObject("chkTop.Image")));
            this.chkTop.ImageAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkTop.ImageAlign")));
            this.chkTop.ImageIndex = ((int)(c.GetObject("chkTop.ImageIndex")));
            this.chkTop.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("chkTop.ImeMode")));
            this.chkTop.Location = ((System.Drawing.Point)(c.GetObject("chkTop.Location")));
            this.chkTop.Name = "chkTop";
            this.chkTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("chkTop.RightToLeft")));
            this.chkTop.Size = ((System.Drawing.Size)(c.GetObject("chkTop.Size")));
            this.chkTop.TabIndex = ((int)(c.GetObject("chkTop.TabIndex")));
            this.chkTop.Text = c.GetString("chkTop.Text");
            this.chkTop.TextAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkTop.TextAlign")));
            this.chkTop.Visible = ((bool)(c.GetObject("chkTop.Visible")));

            this.chkDistinct.AccessibleDescription = c.GetString("chkDistinct.AccessibleDescription");
            this.chkDistinct.AccessibleName = c.GetString("chkDistinct.AccessibleName");
            this.chkDistinct.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("chkDistinct.Anchor")));
            this.chkDistinct.Appearance = ((System.Windows.Forms.Appearance)(c.GetObject("chkDistinct.Appearance")));
            this.chkDistinct.BackgroundImage = ((System.Drawing.Image)(c.GetObject("chkDistinct.BackgroundImage")));
            this.chkDistinct.CheckAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkDistinct.CheckAlign")));
            this.chkDistinct.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("chkDistinct.Dock")));
            this.chkDistinct.Enabled = ((bool)(c.GetObject("chkDistinct.Enabled")));
            this.chkDistinct.FlatStyle = ((System.Windows.Forms.FlatStyle)(c.GetObject("chkDistinct.FlatStyle")));
            this.chkDistinct.Font = ((System.Drawing.Font)(c.GetObject("chkDistinct.Font")));
            this.chkDistinct.Image = ((System.Drawing.Image)(c.GetObject("chkDistinct.Image")));
            this.chkDistinct.ImageAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkDistinct.ImageAlign")));
            this.chkDistinct.ImageIndex = ((int)(c.GetObject("chkDistinct.ImageIndex")));
            this.chkDistinct.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("chkDistinct.ImeMode")));
            this.chkDistinct.Location = ((System.Drawing.Point)(c.GetObject("chkDistinct.Location")));
            this.chkDistinct.Name = "chkDistinct";
            this.chkDistinct.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("chkDistinct.RightToLeft")));
            this.chkDistinct.Size = ((System.Drawing.Size)(c.GetObject("chkDistinct.Size")));
            this.chkDistinct.TabIndex = ((int)(c.GetObject("chkDistinct.TabIndex")));
            this.chkDistinct.Text = c.GetString("chkDistinct.Text");
            this.chkDistinct.TextAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkDistinct.TextAlign")));
            this.chkDistinct.Visible = ((bool)(c.GetObject("chkDistinct.Visible")));

            this.groupBox2.AccessibleDescription = c.GetString("groupBox2.AccessibleDescription");
            this.groupBox2.AccessibleName = c.GetString("groupBox2.AccessibleName");
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("groupBox2.Anchor")));
            this.groupBox2.BackgroundImage = ((System.Drawing.Image)(c.GetObject("groupBox2.BackgroundImage")));
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.nudLenPerLine);
            this.groupBox2.Controls.Add(this.nudLenPerLine_Delta);
            this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("groupBox2.Dock")));
            this.groupBox2.Enabled = ((bool)(c.GetObject("groupBox2.Enabled")));
            this.groupBox2.Font = ((System.Drawing.Font)(c.GetObject("groupBox2.Font")));
            this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("groupBox2.ImeMode")));
            this.groupBox2.Location = ((System.Drawing.Point)(c.GetObject("groupBox2.Location")));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("groupBox2.RightToLeft")));
            this.groupBox2.Size = ((System.Drawing.Size)(c.GetObject("groupBox2.Size")));
            this.groupBox2.TabIndex = ((int)(c.GetObject("groupBox2.TabIndex")));
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = c.GetString("groupBox2.Text");
            this.groupBox2.Visible = ((bool)(c.GetObject("groupBox2.Visible")));

            this.label1.AccessibleDescription = c.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = c.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(c.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(c.GetObject("label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(c.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(c.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(c.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(c.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(c.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(c.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(c.GetObject("label1.TabIndex")));
            this.label1.Text = c.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(c.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(c.GetObject("label1.Visible")));

            this.label2.AccessibleDescription = c.GetString("label2.AccessibleDescription");
            this.label2.AccessibleName = c.GetString("label2.AccessibleName");
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("label2.Anchor")));
            this.label2.AutoSize = ((bool)(c.GetObject("label2.AutoSize")));
            this.label2.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("label2.Dock")));
            this.label2.Enabled = ((bool)(c.GetObject("label2.Enabled")));
            this.label2.Font = ((System.Drawing.Font)(c.GetObject("label2.Font")));
            this.label2.Image = ((System.Drawing.Image)(c.GetObject("label2.Image")));
            this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(c.GetObject("label2.ImageAlign")));
            this.label2.ImageIndex = ((int)(c.GetObject("label2.ImageIndex")));
            this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("label2.ImeMode")));
            this.label2.Location = ((System.Drawing.Point)(c.GetObject("label2.Location")));
            this.label2.Name = "label2";
            this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("label2.RightToLeft")));
            this.label2.Size = ((System.Drawing.Size)(c.GetObject("label2.Size")));
            this.label2.TabIndex = ((int)(c.GetObject("label2.TabIndex")));
            this.label2.Text = c.GetString("label2.Text");
            this.label2.TextAlign = ((System.Drawing.ContentAlignment)(c.GetObject("label2.TextAlign")));
            this.label2.Visible = ((bool)(c.GetObject("label2.Visible")));

            this.nudLenPerLine.AccessibleDescription = c.GetString("nudLenPerLine.AccessibleDescription");
            this.nudLenPerLine.AccessibleName = c.GetString("nudLenPerLine.AccessibleName");
            this.nudLenPerLine.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("nudLenPerLine.Anchor")));
            this.nudLenPerLine.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("nudLenPerLine.Dock")));
            this.nudLenPerLine.Enabled = ((bool)(c.GetObject("nudLenPerLine.Enabled")));
            this.nudLenPerLine.Font = ((System.Drawing.Font)(c.GetObject("nudLenPerLine.Font")));
            this.nudLenPerLine.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("nudLenPerLine.ImeMode")));
            this.nudLenPerLine.Location = ((System.Drawing.Point)(c.GetObject("nudLenPerLine.Location")));
            this.nudLenPerLine.Minimum = new decimal(new int[] {
                                                                   1,
                                                                   0,
                                                                   0,
                                                                   0});
            this.nudLenPerLine.Name = "nudLenPerLine";
            this.nudLenPerLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("nudLenPerLine.RightToLeft")));
            this.nudLenPerLine.Size = ((System.Drawing.Size)(c.GetObject("nudLenPerLine.Size")));
            this.nudLenPerLine.TabIndex = ((int)(c.GetObject("nudLenPerLine.TabIndex")));
            this.nudLenPerLine.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(c.GetObject("nudLenPerLine.TextAlign")));
            this.nudLenPerLine.ThousandsSeparator = ((bool)(c.GetObject("nudLenPerLine.ThousandsSeparator")));
            this.nudLenPerLine.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(c.GetObject("nudLenPerLine.UpDownAlign")));
            this.nudLenPerLine.Value = new decimal(new int[] {
                                                                 60,
                                                                 0,
                                                                 0,
                                                                 0});
            this.nudLenPerLine.Visible = ((bool)(c.GetObject("nudLenPerLine.Visible")));
            this.nudLenPerLine.ValueChanged += new System.EventHandler(this.nudLenPerLine_ValueChanged);

            this.nudLenPerLine_Delta.AccessibleDescription = c.GetString("nudLenPerLine_Delta.AccessibleDescription");
            this.nudLenPerLine_Delta.AccessibleName = c.GetString("nudLenPerLine_Delta.AccessibleName");
            this.nudLenPerLine_Delta.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("nudLenPerLine_Delta.Anchor")));
            this.nudLenPerLine_Delta.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("nudLenPerLine_Delta.Dock")));
            this.nudLenPerLine_Delta.Enabled = ((bool)(c.GetObject("nudLenPerLine_Delta.Enabled")));
            this.nudLenPerLine_Delta.Font = ((System.Drawing.Font)(c.GetObject("nudLenPerLine_Delta.Font")));
            this.nudLenPerLine_Delta.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("nudLenPerLine_Delta.ImeMode")));
            this.nudLenPerLine_Delta.Location = ((System.Drawing.Point)(c.GetObject("nudLenPerLine_Delta.Location")));
            this.nudLenPerLine_Delta.Minimum = new decimal(new int[] {
                                                                         1,
                                                                         0,
                                                                         0,
                                                                         0});
            this.nudLenPerLine_Delta.Name = "nudLenPerLine_Delta";
            this.nudLenPerLine_Delta.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("nudLenPerLine_Delta.RightToLeft")));
            this.nudLenPerLine_Delta.Size = ((System.Drawing.Size)(c.GetObject("nudLenPerLine_Delta.Size")));
            this.nudLenPerLine_Delta.TabIndex = ((int)(c.GetObject("nudLenPerLine_Delta.TabIndex")));
            this.nudLenPerLine_Delta.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(c.GetObject("nudLenPerLine_Delta.TextAlign")));
            this.nudLenPerLine_Delta.ThousandsSeparator = ((bool)(c.GetObject("nudLenPerLine_Delta.ThousandsSeparator")));
            this.nudLenPerLine_Delta.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(c.GetObject("nudLenPerLine_Delta.UpDownAlign")));
            this.nudLenPerLine_Delta.Value = new decimal(new int[] {
                                                                       5,
                                                                       0,
                                                                       0,
                                                                       0});
            this.nudLenPerLine_Delta.Visible = ((bool)(c.GetObject("nudLenPerLine_Delta.Visible")));

            this.btnOK.AccessibleDescription = c.GetString("btnOK.AccessibleDescription");
            this.btnOK.AccessibleName = c.GetString("btnOK.AccessibleName");
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("btnOK.Anchor")));
            this.btnOK.BackgroundImage = ((System.Drawing.Image)(c.GetObject("btnOK.BackgroundImage")));
            this.btnOK.BorderColor = System.Drawing.Color.Gray;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("btnOK.Dock")));
            this.btnOK.Enabled = ((bool)(c.GetObject("btnOK.Enabled")));
            this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(c.GetObject("btnOK.FlatStyle")));
            this.btnOK.Font = ((System.Drawing.Font)(c.GetObject("btnOK.Font")));
            this.btnOK.Image = ((System.Drawing.Image)(c.GetObject("btnOK.Image")));
            this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(c.GetObject("btnOK.ImageAlign")));
            this.btnOK.ImageIndex = ((int)(c.GetObject("btnOK.ImageIndex")));
            this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("btnOK.ImeMode")));
            this.btnOK.Location = ((System.Drawing.Point)(c.GetObject("btnOK.Location")));
            this.btnOK.Name = "btnOK";
            this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("btnOK.RightToLeft")));
            this.btnOK.Size = ((System.Drawing.Size)(c.GetObject("btnOK.Size")));
            this.btnOK.TabIndex = ((int)(c.GetObject("btnOK.TabIndex")));
            this.btnOK.Text = c.GetString("btnOK.Text");
            this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(c.GetObject("btnOK.TextAlign")));
            this.btnOK.Visible = ((bool)(c.GetObject("btnOK.Visible")));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            this.btnCancel.AccessibleDescription = c.GetString("btnCancel.AccessibleDescription");
            this.btnCancel.AccessibleName = c.GetString("btnCancel.AccessibleName");
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("btnCancel.Anchor")));
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(c.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BorderColor = System.Drawing.Color.Gray;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("btnCancel.Dock")));
            this.btnCancel.Enabled = ((bool)(c.GetObject("btnCancel.Enabled")));
            this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(c.GetObject("btnCancel.FlatStyle")));
            this.btnCancel.Font = ((System.Drawing.Font)(c.GetObject("btnCancel.Font")));
            this.btnCancel.Image = ((System.Drawing.Image)(c.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(c.GetObject("btnCancel.ImageAlign")));
            this.btnCancel.ImageIndex = ((int)(c.GetObject("btnCancel.ImageIndex")));
            this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("btnCancel.ImeMode")));
            this.btnCancel.Location = ((System.Drawing.Point)(c.GetObject("btnCancel.Location")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("btnCancel.RightToLeft")));
            this.btnCancel.Size = ((System.Drawing.Size)(c.GetObject("btnCancel.Size")));
            this.btnCancel.TabIndex = ((int)(c.GetObject("btnCancel.TabIndex")));
            this.btnCancel.Text = c.GetString("btnCancel.Text");
            this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(c.GetObject("btnCancel.TextAlign")));
            this.btnCancel.Visible = ((bool)(c.GetObject("btnCancel.Visible")));

            this.chkStandardJoinSyntax.AccessibleDescription = c.GetString("chkStandardJoinSyntax.AccessibleDescription");
            this.chkStandardJoinSyntax.AccessibleName = c.GetString("chkStandardJoinSyntax.AccessibleName");
            this.chkStandardJoinSyntax.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("chkStandardJoinSyntax.Anchor")));
            this.chkStandardJoinSyntax.Appearance = ((System.Windows.Forms.Appearance)(c.GetObject("chkStandardJoinSyntax.Appearance")));
            this.chkStandardJoinSyntax.BackgroundImage = ((System.Drawing.Image)(c.GetObject("chkStandardJoinSyntax.BackgroundImage")));
            this.chkStandardJoinSyntax.CheckAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkStandardJoinSyntax.CheckAlign")));
            this.chkStandardJoinSyntax.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("chkStandardJoinSyntax.Dock")));
            this.chkStandardJoinSyntax.Enabled = ((bool)(c.GetObject("chkStandardJoinSyntax.Enabled")));
            this.chkStandardJoinSyntax.FlatStyle = ((System.Windows.Forms.FlatStyle)(c.GetObject("chkStandardJoinSyntax.FlatStyle")));
            this.chkStandardJoinSyntax.Font = ((System.Drawing.Font)(c.GetObject("chkStandardJoinSyntax.Font")));
            this.chkStandardJoinSyntax.Image = ((System.Drawing.Image)(c.GetObject("chkStandardJoinSyntax.Image")));
            this.chkStandardJoinSyntax.ImageAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkStandardJoinSyntax.ImageAlign")));
            this.chkStandardJoinSyntax.ImageIndex = ((int)(c.GetObject("chkStandardJoinSyntax.ImageIndex")));
            this.chkStandardJoinSyntax.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("chkStandardJoinSyntax.ImeMode")));
            this.chkStandardJoinSyntax.Location = ((System.Drawing.Point)(c.GetObject("chkStandardJoinSyntax.Location")));
            this.chkStandardJoinSyntax.Name = "chkStandardJoinSyntax";
            this.chkStandardJoinSyntax.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("chkStandardJoinSyntax.RightToLeft")));
            this.chkStandardJoinSyntax.Size = ((System.Drawing.Size)(c.GetObject("chkStandardJoinSyntax.Size")));
            this.chkStandardJoinSyntax.TabIndex = ((int)(c.GetObject("chkStandardJoinSyntax.TabIndex")));
            this.chkStandardJoinSyntax.Text = c.GetString("chkStandardJoinSyntax.Text");
            this.chkStandardJoinSyntax.TextAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkStandardJoinSyntax.TextAlign")));
            this.chkStandardJoinSyntax.Visible = ((bool)(c.GetObject("chkStandardJoinSyntax.Visible")));
            this.chkStandardJoinSyntax.CheckedChanged += new System.EventHandler(this.chkStandardJoinSyntax_CheckedChanged);

            this.chkInnerJoin.AccessibleDescription = c.GetString("chkInnerJoin.AccessibleDescription");
            this.chkInnerJoin.AccessibleName = c.GetString("chkInnerJoin.AccessibleName");
            this.chkInnerJoin.Anchor = ((System.Windows.Forms.AnchorStyles)(c.GetObject("chkInnerJoin.Anchor")));
            this.chkInnerJoin.Appearance = ((System.Windows.Forms.Appearance)(c.GetObject("chkInnerJoin.Appearance")));
            this.chkInnerJoin.BackgroundImage = ((System.Drawing.Image)(c.GetObject("chkInnerJoin.BackgroundImage")));
            this.chkInnerJoin.CheckAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkInnerJoin.CheckAlign")));
            this.chkInnerJoin.Dock = ((System.Windows.Forms.DockStyle)(c.GetObject("chkInnerJoin.Dock")));
            this.chkInnerJoin.Enabled = ((bool)(c.GetObject("chkInnerJoin.Enabled")));
            this.chkInnerJoin.FlatStyle = ((System.Windows.Forms.FlatStyle)(c.GetObject("chkInnerJoin.FlatStyle")));
            this.chkInnerJoin.Font = ((System.Drawing.Font)(c.GetObject("chkInnerJoin.Font")));
            this.chkInnerJoin.Image = ((System.Drawing.Image)(c.GetObject("chkInnerJoin.Image")));
            this.chkInnerJoin.ImageAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkInnerJoin.ImageAlign")));
            this.chkInnerJoin.ImageIndex = ((int)(c.GetObject("chkInnerJoin.ImageIndex")));
            this.chkInnerJoin.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("chkInnerJoin.ImeMode")));
            this.chkInnerJoin.Location = ((System.Drawing.Point)(c.GetObject("chkInnerJoin.Location")));
            this.chkInnerJoin.Name = "chkInnerJoin";
            this.chkInnerJoin.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("chkInnerJoin.RightToLeft")));
            this.chkInnerJoin.Size = ((System.Drawing.Size)(c.GetObject("chkInnerJoin.Size")));
            this.chkInnerJoin.TabIndex = ((int)(c.GetObject("chkInnerJoin.TabIndex")));
            this.chkInnerJoin.Text = c.GetString("chkInnerJoin.Text");
            this.chkInnerJoin.TextAlign = ((System.Drawing.ContentAlignment)(c.GetObject("chkInnerJoin.TextAlign")));
            this.chkInnerJoin.Visible = ((bool)(c.GetObject("chkInnerJoin.Visible")));

            this.AccessibleDescription = c.GetString("$this.AccessibleDescription");
            this.AccessibleName = c.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(c.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(c.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(c.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(c.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(c.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(c.GetObject("$this.ClientSize")));
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkStandardJoinSyntax);
            this.Controls.Add(this.chkInnerJoin);
            this.Enabled = ((bool)(c.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(c.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(c.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(c.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(c.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(c.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(c.GetObject("$this.MinimumSize")));
            this.Name = "FrmOption";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(c.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(c.GetObject("$this.StartPosition")));
            this.Text = c.GetString("$this.Text");
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTopCount)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudLenPerLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLenPerLine_Delta)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region 事件处理

        private void chkStandardJoinSyntax_CheckedChanged(object sender, System.EventArgs e)
        {
            // Inner join is only meaningful with standard join syntax, so turning that off also
            // clears and locks it.
            if( !( chkStandardJoinSyntax.Checked ) )
            {
                chkInnerJoin.Checked = false;
                chkInnerJoin.Enabled = false;
            }
            else
            {
                chkInnerJoin.Enabled = true;
            }
        }

        private void cmbPercent_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 1 is percent mode. Lowering Maximum below the current value makes
            // NumericUpDown clamp the value down to it.
            if( cmbPercent.SelectedIndex == 1 )
            {
                nudTopCount.Maximum = 100;
            }
            else
            {
                nudTopCount.Maximum = int.MaxValue;
            }
        }

        private void nudLenPerLine_ValueChanged(object sender, System.EventArgs e)
        {
            // This step adjusts the value before capping the maximum, which keeps the delta below
            // the line length where the minimum allows. For example, lowering the length from 60
            // to 5 with a delta of 5 gives a delta of 4. A length of 1 gives Max(1, 0) = 1.
            if( nudLenPerLine.Value <= nudLenPerLine_Delta.Value )
            {
                nudLenPerLine_Delta.Value = Math.Max( nudLenPerLine_Delta.Minimum, nudLenPerLine.Value - 1 );
            }
            nudLenPerLine_Delta.Maximum = nudLenPerLine.Value;
        }

        #endregion

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // btnOK's DialogResult closes the dialog. Before that, this handler copies the control
            // values into the option object.
            GetValue();
        }
    }
}
