/*
 * Hosts an interactive PL/SQL debugger built on SYS.DBMS_DEBUG over two Oracle connections. A
 * target session runs the block in the editor on a background thread, and a debug session attaches
 * to it and steps it. StartDebug prepares both sessions, launches Execute, then calls Synchronize
 * to attach. Each toolbar or key command calls Debug with a break flag, which runs Continue. Debug
 * then highlights the reached line, opening a read-only source tab for stored units on demand.
 * When the target finishes, Debug detaches and shows the output parameters and result sets.
 * Breakpoints, watched variables and the backtrace all go through the shared debugCommand, and
 * IsDebuging gates editing, tab closing and configuration while a run is live.
 */
namespace Garrevex.Tool.DBExpert.Form
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OracleClient;
	using System.Threading;
	using Garrevex.Windows.UI.SQLEditor;
	using Garrevex.Data;
	using Garrevex.Data.DDL;
	using Garrevex.Windows.UI;
	using Garrevex.Common.Resource;
	using Garrevex.Tool.DBExpert.DBMS_DEBUG;

	/// <summary>
	/// Summary description for FrmDebug.
	/// </summary>
	internal class FrmDebug : System.Windows.Forms.UserControl,IMDIChild
	{
		#region definition of variables
		private Crownwood.Magic.Controls.TabControl tabSource;
		private Crownwood.Magic.Controls.TabControl tabControl1;
		private System.Windows.Forms.Splitter splitter1;
		private Crownwood.Magic.Controls.TabPage pagMain;
		private Garrevex.Windows.UI.FlatControl flatControl1;
		/// <summary>
		/// Connection that runs the user's block. It is opened once with pooling off and tagged
		/// with a GUID in CLIENT_INFO so the session can be found in V$SESSION later.
		/// </summary>
		private System.Data.OracleClient.OracleConnection targetSession;
		private System.Data.OracleClient.OracleCommand targetCommand;
		/// <summary>
		/// Second connection that issues the DBMS_DEBUG control calls: attach, continue, get value,
		/// backtrace and breakpoints. Every control call reuses debugCommand and clears its
		/// parameters first.
		/// </summary>
		private System.Data.OracleClient.OracleConnection debugSession;
		private System.Data.OracleClient.OracleCommand debugCommand;
		private System.Windows.Forms.Panel panel1;
		private string this_mainTitle="";
		/// <summary>
		/// GUID written into CLIENT_INFO of the target session; FrmDebug_Closing uses it to look up
		/// that session's SID and serial number.
		/// </summary>
		private string targetClientID;
		/// <summary>
		/// Debug ID returned by DBMS_DEBUG.Initialize in the target session. It is set on the first
		/// run, reused by later runs, and passed to ATTACH_SESSION by Synchronize.
		/// </summary>
		private string debugID;
		private string _objectName;
		private string _memberName;
		private int _overload;
		private EnumObjectType _objectType;
		private DBConnection _connection;
		private System.Windows.Forms.Timer t;
		private int _ID;
        private TextEditorSQL MSQL;
		private System.ComponentModel.Container components = null;
        private Crownwood.Magic.Controls.TabPage tabPage1;
        private ParameterListGrid parameterList;
        /// <summary>
        /// Filled by Execute on the target thread with every result set the block returns; its
        /// tables are removed one by one before each fill.
        /// </summary>
        private DataSet ResultSet=new DataSet();
        private ParameterListGrid OutParameterGrid;
		/// <summary>
		/// True from a successful StartDebug until the run ends. Step handlers, breakpoint menus,
		/// variable refresh and tab closing check it.
		/// </summary>
		private bool IsDebuging=false;
        /// <summary>
        /// Parameter dialog. Its Connection being null marks it as not yet set up, so SetParameter
        /// fills it only the first time.
        /// </summary>
        private FrmDebugParameter frmset=new FrmDebugParameter();
		private Garrevex.Windows.UI.FlatControl flatControl4;
		private VariableListGrid varsGrid;
		private Garrevex.Windows.UI.FlatControl flatControl5;
		private BreakPointListGrid breakpointGrid;
		private System.Windows.Forms.RichTextBox richTextBox1;
		/// <summary>
		/// Exception raised by Execute on the target thread, read on the UI thread by Synchronize
		/// and Debug; reset to null before each run.
		/// </summary>
		private System.Exception executeException;
		private System.Threading.Thread targetThread;
		/// <summary>
		/// Row of varsGrid whose name cell is being edited, or -1. TextBox_TextChanged sets it and
		/// TextBox_LostFocus consumes it.
		/// </summary>
		int varRowNumber=-1; 
		/// <summary>
		/// Editor that currently shows the execution marker, kept so the marker can be cleared when
		/// execution moves to another tab or ends.
		/// </summary>
		private Garrevex.Windows.UI.SQLEditor.TextEditorSQL currentDebugSQLEditor;
        /// <summary>
        /// OracleParameter objects for the block's bind variables, taken from the parameter dialog.
        /// Execute binds these same objects and DisplayOutParameter reads their values after the
        /// run.
        /// </summary>
        private System.Collections.ArrayList pc;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton btnStartDebug;
        private System.Windows.Forms.ToolBarButton mRun;
        private System.Windows.Forms.ToolBarButton mStepInto;
        private System.Windows.Forms.ToolBarButton mStepOver;
        private System.Windows.Forms.ToolBarButton btnConfigure;
        private Crownwood.Magic.Controls.TabPage pagVariable;
        private Crownwood.Magic.Controls.TabPage pagBreakPoint;
        private Crownwood.Magic.Controls.TabPage pagBackTrace;
        private Crownwood.Magic.Controls.TabPage pagOut;
        private Crownwood.Magic.Controls.TabPage pagOutGrid;
        private Garrevex.Windows.UI.FlatControl flatControl2;
        private Garrevex.Windows.UI.FlatControl flatControl3;
        private Garrevex.Windows.UI.FlatControl flatControl6;
        private System.Windows.Forms.ToolBarButton mStepOut;
        private System.Windows.Forms.DataGrid OutDataGrid;
        private Garrevex.Common.Resource.MyResourceManager res;
		#endregion

		#region constructer and dispose
		public FrmDebug(int id)
		{
			InitializeComponent();
            _ID=id;
            // Reloads the editor font from this type's resources after the designer code has run.
            res = new Garrevex.Common.Resource.MyResourceManager(this.GetType(),true);
            this.MSQL.Font = (System.Drawing.Font)res.GetObject("MSQL.Font");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Both Oracle connections belong to this control and are disposed here; either may
			// still be null if debugging never started.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				if(targetSession != null)
					targetSession.Dispose();
				if(debugSession != null)
					debugSession.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmDebug));
            this.tabSource = new Crownwood.Magic.Controls.TabControl();
            this.pagMain = new Crownwood.Magic.Controls.TabPage();
            this.flatControl1 = new Garrevex.Windows.UI.FlatControl();
            this.MSQL = new Garrevex.Windows.UI.SQLEditor.TextEditorSQL();
            this.flatControl4 = new Garrevex.Windows.UI.FlatControl();
            this.varsGrid = new Garrevex.Tool.DBExpert.Form.VariableListGrid();
            this.flatControl5 = new Garrevex.Windows.UI.FlatControl();
            this.breakpointGrid = new Garrevex.Tool.DBExpert.Form.BreakPointListGrid();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.OutParameterGrid = new Garrevex.Tool.DBExpert.Form.ParameterListGrid();
            this.tabControl1 = new Crownwood.Magic.Controls.TabControl();
            this.pagOutGrid = new Crownwood.Magic.Controls.TabPage();
            this.flatControl6 = new Garrevex.Windows.UI.FlatControl();
            this.OutDataGrid = new System.Windows.Forms.DataGrid();
            this.pagVariable = new Crownwood.Magic.Controls.TabPage();
            this.pagBreakPoint = new Crownwood.Magic.Controls.TabPage();
            this.pagBackTrace = new Crownwood.Magic.Controls.TabPage();
            this.flatControl2 = new Garrevex.Windows.UI.FlatControl();
            this.pagOut = new Crownwood.Magic.Controls.TabPage();
            this.flatControl3 = new Garrevex.Windows.UI.FlatControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.btnStartDebug = new System.Windows.Forms.ToolBarButton();
            this.mRun = new System.Windows.Forms.ToolBarButton();
            this.mStepInto = new System.Windows.Forms.ToolBarButton();
            this.mStepOver = new System.Windows.Forms.ToolBarButton();
            this.mStepOut = new System.Windows.Forms.ToolBarButton();
            this.btnConfigure = new System.Windows.Forms.ToolBarButton();
            this.tabPage1 = new Crownwood.Magic.Controls.TabPage();
            this.parameterList = new Garrevex.Tool.DBExpert.Form.ParameterListGrid();
            this.tabSource.SuspendLayout();
            this.pagMain.SuspendLayout();
            this.flatControl1.SuspendLayout();
            this.flatControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.varsGrid)).BeginInit();
            this.flatControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.breakpointGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutParameterGrid)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.pagOutGrid.SuspendLayout();
            this.flatControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OutDataGrid)).BeginInit();
            this.pagVariable.SuspendLayout();
            this.pagBreakPoint.SuspendLayout();
            this.pagBackTrace.SuspendLayout();
            this.flatControl2.SuspendLayout();
            this.pagOut.SuspendLayout();
            this.flatControl3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterList)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSource
            // 
            this.tabSource.AccessibleDescription = resources.GetString("tabSource.AccessibleDescription");
            this.tabSource.AccessibleName = resources.GetString("tabSource.AccessibleName");
            this.tabSource.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabSource.Anchor")));
            this.tabSource.AutoScroll = ((bool)(resources.GetObject("tabSource.AutoScroll")));
            this.tabSource.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabSource.AutoScrollMargin")));
            this.tabSource.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabSource.AutoScrollMinSize")));
            this.tabSource.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabSource.BackgroundImage")));
            this.tabSource.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabSource.Dock")));
            this.tabSource.Enabled = ((bool)(resources.GetObject("tabSource.Enabled")));
            this.tabSource.Font = ((System.Drawing.Font)(resources.GetObject("tabSource.Font")));
            this.tabSource.IDEPixelArea = true;
            this.tabSource.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabSource.ImeMode")));
            this.tabSource.Location = ((System.Drawing.Point)(resources.GetObject("tabSource.Location")));
            this.tabSource.Name = "tabSource";
            this.tabSource.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabSource.RightToLeft")));
            this.tabSource.SelectedIndex = 0;
            this.tabSource.SelectedTab = this.pagMain;
            this.tabSource.ShowClose = true;
            this.tabSource.Size = ((System.Drawing.Size)(resources.GetObject("tabSource.Size")));
            this.tabSource.TabIndex = ((int)(resources.GetObject("tabSource.TabIndex")));
            this.tabSource.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.pagMain});
            this.tabSource.Text = resources.GetString("tabSource.Text");
            this.tabSource.TextInactiveColor = System.Drawing.Color.Black;
            this.tabSource.Visible = ((bool)(resources.GetObject("tabSource.Visible")));
            this.tabSource.ClosePressed += new System.EventHandler(this.tabSource_ClosePressed);
            // 
            // pagMain
            // 
            this.pagMain.AccessibleDescription = resources.GetString("pagMain.AccessibleDescription");
            this.pagMain.AccessibleName = resources.GetString("pagMain.AccessibleName");
            this.pagMain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pagMain.Anchor")));
            this.pagMain.AutoScroll = ((bool)(resources.GetObject("pagMain.AutoScroll")));
            this.pagMain.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pagMain.AutoScrollMargin")));
            this.pagMain.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pagMain.AutoScrollMinSize")));
            this.pagMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pagMain.BackgroundImage")));
            this.pagMain.Controls.Add(this.flatControl1);
            this.pagMain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pagMain.Dock")));
            this.pagMain.Enabled = ((bool)(resources.GetObject("pagMain.Enabled")));
            this.pagMain.Font = ((System.Drawing.Font)(resources.GetObject("pagMain.Font")));
            this.pagMain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pagMain.ImeMode")));
            this.pagMain.Location = ((System.Drawing.Point)(resources.GetObject("pagMain.Location")));
            this.pagMain.Name = "pagMain";
            this.pagMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pagMain.RightToLeft")));
            this.pagMain.Size = ((System.Drawing.Size)(resources.GetObject("pagMain.Size")));
            this.pagMain.TabIndex = ((int)(resources.GetObject("pagMain.TabIndex")));
            this.pagMain.Text = resources.GetString("pagMain.Text");
            this.pagMain.Title = resources.GetString("pagMain.Title");
            this.pagMain.Visible = ((bool)(resources.GetObject("pagMain.Visible")));
            // 
            // flatControl1
            // 
            this.flatControl1.AccessibleDescription = resources.GetString("flatControl1.AccessibleDescription");
            this.flatControl1.AccessibleName = resources.GetString("flatControl1.AccessibleName");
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
            this.MSQL.AccessibleDescription = resources.GetString("MSQL.AccessibleDescription");
            this.MSQL.AccessibleName = resources.GetString("MSQL.AccessibleName");
            this.MSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MSQL.Anchor")));
            this.MSQL.AutoScroll = ((bool)(resources.GetObject("MSQL.AutoScroll")));
            this.MSQL.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("MSQL.AutoScrollMargin")));
            this.MSQL.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("MSQL.AutoScrollMinSize")));
            this.MSQL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MSQL.BackgroundImage")));
            this.MSQL.Connection = ((Garrevex.Data.DBConnection)(resources.GetObject("MSQL.Connection")));
            this.MSQL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MSQL.Dock")));
            this.MSQL.DSN_TYPE = "DSN_ORACLE";
            this.MSQL.Enabled = ((bool)(resources.GetObject("MSQL.Enabled")));
            this.MSQL.Encoding = ((System.Text.Encoding)(resources.GetObject("MSQL.Encoding")));
            this.MSQL.Font = ((System.Drawing.Font)(resources.GetObject("MSQL.Font")));
            this.MSQL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MSQL.ImeMode")));
            this.MSQL.InfoPanel = ((System.Windows.Forms.StatusBarPanel)(resources.GetObject("MSQL.InfoPanel")));
            this.MSQL.Location = ((System.Drawing.Point)(resources.GetObject("MSQL.Location")));
            this.MSQL.Name = "MSQL";
            this.MSQL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MSQL.RightToLeft")));
            this.MSQL.ShowInvalidLines = ((bool)(resources.GetObject("MSQL.ShowInvalidLines")));
            this.MSQL.ShowVRuler = ((bool)(resources.GetObject("MSQL.ShowVRuler")));
            this.MSQL.Size = ((System.Drawing.Size)(resources.GetObject("MSQL.Size")));
            this.MSQL.TabIndex = ((int)(resources.GetObject("MSQL.TabIndex")));
            this.MSQL.Visible = ((bool)(resources.GetObject("MSQL.Visible")));
            // 
            // flatControl4
            // 
            this.flatControl4.AccessibleDescription = resources.GetString("flatControl4.AccessibleDescription");
            this.flatControl4.AccessibleName = resources.GetString("flatControl4.AccessibleName");
            this.flatControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatControl4.Anchor")));
            this.flatControl4.AutoScroll = ((bool)(resources.GetObject("flatControl4.AutoScroll")));
            this.flatControl4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatControl4.AutoScrollMargin")));
            this.flatControl4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatControl4.AutoScrollMinSize")));
            this.flatControl4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatControl4.BackgroundImage")));
            this.flatControl4.BorderColor = System.Drawing.Color.Gray;
            this.flatControl4.Controls.Add(this.varsGrid);
            this.flatControl4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatControl4.Dock")));
            this.flatControl4.Enabled = ((bool)(resources.GetObject("flatControl4.Enabled")));
            this.flatControl4.Font = ((System.Drawing.Font)(resources.GetObject("flatControl4.Font")));
            this.flatControl4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatControl4.ImeMode")));
            this.flatControl4.Location = ((System.Drawing.Point)(resources.GetObject("flatControl4.Location")));
            this.flatControl4.Name = "flatControl4";
            this.flatControl4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatControl4.RightToLeft")));
            this.flatControl4.Size = ((System.Drawing.Size)(resources.GetObject("flatControl4.Size")));
            this.flatControl4.TabIndex = ((int)(resources.GetObject("flatControl4.TabIndex")));
            this.flatControl4.Text = resources.GetString("flatControl4.Text");
            this.flatControl4.Visible = ((bool)(resources.GetObject("flatControl4.Visible")));
            // 
            // varsGrid
            // 
            this.varsGrid.AccessibleDescription = resources.GetString("varsGrid.AccessibleDescription");
            this.varsGrid.AccessibleName = resources.GetString("varsGrid.AccessibleName");
            this.varsGrid.AllowSorting = false;
            this.varsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("varsGrid.Anchor")));
            this.varsGrid.BackColor = System.Drawing.Color.White;
            this.varsGrid.BackgroundColor = System.Drawing.Color.White;
            this.varsGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("varsGrid.BackgroundImage")));
            this.varsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.varsGrid.CaptionFont = ((System.Drawing.Font)(resources.GetObject("varsGrid.CaptionFont")));
            this.varsGrid.CaptionText = resources.GetString("varsGrid.CaptionText");
            this.varsGrid.CaptionVisible = false;
            this.varsGrid.DataMember = "";
            this.varsGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("varsGrid.Dock")));
            this.varsGrid.Enabled = ((bool)(resources.GetObject("varsGrid.Enabled")));
            this.varsGrid.Font = ((System.Drawing.Font)(resources.GetObject("varsGrid.Font")));
            this.varsGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.varsGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("varsGrid.ImeMode")));
            this.varsGrid.Location = ((System.Drawing.Point)(resources.GetObject("varsGrid.Location")));
            this.varsGrid.Name = "varsGrid";
            this.varsGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("varsGrid.RightToLeft")));
            this.varsGrid.RowCount = 20;
            this.varsGrid.Size = ((System.Drawing.Size)(resources.GetObject("varsGrid.Size")));
            this.varsGrid.TabIndex = ((int)(resources.GetObject("varsGrid.TabIndex")));
            this.varsGrid.Visible = ((bool)(resources.GetObject("varsGrid.Visible")));
            // 
            // flatControl5
            // 
            this.flatControl5.AccessibleDescription = resources.GetString("flatControl5.AccessibleDescription");
            this.flatControl5.AccessibleName = resources.GetString("flatControl5.AccessibleName");
            this.flatControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatControl5.Anchor")));
            this.flatControl5.AutoScroll = ((bool)(resources.GetObject("flatControl5.AutoScroll")));
            this.flatControl5.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatControl5.AutoScrollMargin")));
            this.flatControl5.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatControl5.AutoScrollMinSize")));
            this.flatControl5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatControl5.BackgroundImage")));
            this.flatControl5.BorderColor = System.Drawing.Color.Gray;
            this.flatControl5.Controls.Add(this.breakpointGrid);
            this.flatControl5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatControl5.Dock")));
            this.flatControl5.Enabled = ((bool)(resources.GetObject("flatControl5.Enabled")));
            this.flatControl5.Font = ((System.Drawing.Font)(resources.GetObject("flatControl5.Font")));
            this.flatControl5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatControl5.ImeMode")));
            this.flatControl5.Location = ((System.Drawing.Point)(resources.GetObject("flatControl5.Location")));
            this.flatControl5.Name = "flatControl5";
            this.flatControl5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatControl5.RightToLeft")));
            this.flatControl5.Size = ((System.Drawing.Size)(resources.GetObject("flatControl5.Size")));
            this.flatControl5.TabIndex = ((int)(resources.GetObject("flatControl5.TabIndex")));
            this.flatControl5.Text = resources.GetString("flatControl5.Text");
            this.flatControl5.Visible = ((bool)(resources.GetObject("flatControl5.Visible")));
            // 
            // breakpointGrid
            // 
            this.breakpointGrid.AccessibleDescription = resources.GetString("breakpointGrid.AccessibleDescription");
            this.breakpointGrid.AccessibleName = resources.GetString("breakpointGrid.AccessibleName");
            this.breakpointGrid.AllowSorting = false;
            this.breakpointGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("breakpointGrid.Anchor")));
            this.breakpointGrid.BackColor = System.Drawing.Color.White;
            this.breakpointGrid.BackgroundColor = System.Drawing.Color.White;
            this.breakpointGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("breakpointGrid.BackgroundImage")));
            this.breakpointGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.breakpointGrid.CaptionFont = ((System.Drawing.Font)(resources.GetObject("breakpointGrid.CaptionFont")));
            this.breakpointGrid.CaptionText = resources.GetString("breakpointGrid.CaptionText");
            this.breakpointGrid.CaptionVisible = false;
            this.breakpointGrid.DataMember = "";
            this.breakpointGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("breakpointGrid.Dock")));
            this.breakpointGrid.Enabled = ((bool)(resources.GetObject("breakpointGrid.Enabled")));
            this.breakpointGrid.Font = ((System.Drawing.Font)(resources.GetObject("breakpointGrid.Font")));
            this.breakpointGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.breakpointGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("breakpointGrid.ImeMode")));
            this.breakpointGrid.Location = ((System.Drawing.Point)(resources.GetObject("breakpointGrid.Location")));
            this.breakpointGrid.Name = "breakpointGrid";
            this.breakpointGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("breakpointGrid.RightToLeft")));
            this.breakpointGrid.RowCount = 0;
            this.breakpointGrid.Size = ((System.Drawing.Size)(resources.GetObject("breakpointGrid.Size")));
            this.breakpointGrid.TabIndex = ((int)(resources.GetObject("breakpointGrid.TabIndex")));
            this.breakpointGrid.Visible = ((bool)(resources.GetObject("breakpointGrid.Visible")));
            // 
            // richTextBox1
            // 
            this.richTextBox1.AccessibleDescription = resources.GetString("richTextBox1.AccessibleDescription");
            this.richTextBox1.AccessibleName = resources.GetString("richTextBox1.AccessibleName");
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("richTextBox1.Anchor")));
            this.richTextBox1.AutoSize = ((bool)(resources.GetObject("richTextBox1.AutoSize")));
            this.richTextBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("richTextBox1.BackgroundImage")));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.BulletIndent = ((int)(resources.GetObject("richTextBox1.BulletIndent")));
            this.richTextBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("richTextBox1.Dock")));
            this.richTextBox1.Enabled = ((bool)(resources.GetObject("richTextBox1.Enabled")));
            this.richTextBox1.Font = ((System.Drawing.Font)(resources.GetObject("richTextBox1.Font")));
            this.richTextBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("richTextBox1.ImeMode")));
            this.richTextBox1.Location = ((System.Drawing.Point)(resources.GetObject("richTextBox1.Location")));
            this.richTextBox1.MaxLength = ((int)(resources.GetObject("richTextBox1.MaxLength")));
            this.richTextBox1.Multiline = ((bool)(resources.GetObject("richTextBox1.Multiline")));
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.RightMargin = ((int)(resources.GetObject("richTextBox1.RightMargin")));
            this.richTextBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("richTextBox1.RightToLeft")));
            this.richTextBox1.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("richTextBox1.ScrollBars")));
            this.richTextBox1.Size = ((System.Drawing.Size)(resources.GetObject("richTextBox1.Size")));
            this.richTextBox1.TabIndex = ((int)(resources.GetObject("richTextBox1.TabIndex")));
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            this.richTextBox1.Visible = ((bool)(resources.GetObject("richTextBox1.Visible")));
            this.richTextBox1.WordWrap = ((bool)(resources.GetObject("richTextBox1.WordWrap")));
            this.richTextBox1.ZoomFactor = ((float)(resources.GetObject("richTextBox1.ZoomFactor")));
            // 
            // OutParameterGrid
            // 
            this.OutParameterGrid.AccessibleDescription = resources.GetString("OutParameterGrid.AccessibleDescription");
            this.OutParameterGrid.AccessibleName = resources.GetString("OutParameterGrid.AccessibleName");
            this.OutParameterGrid.AllowSorting = false;
            this.OutParameterGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OutParameterGrid.Anchor")));
            this.OutParameterGrid.BackColor = System.Drawing.Color.White;
            this.OutParameterGrid.BackgroundColor = System.Drawing.Color.White;
            this.OutParameterGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OutParameterGrid.BackgroundImage")));
            this.OutParameterGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OutParameterGrid.CaptionFont = ((System.Drawing.Font)(resources.GetObject("OutParameterGrid.CaptionFont")));
            this.OutParameterGrid.CaptionText = resources.GetString("OutParameterGrid.CaptionText");
            this.OutParameterGrid.CaptionVisible = false;
            this.OutParameterGrid.DataMember = "";
            this.OutParameterGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OutParameterGrid.Dock")));
            this.OutParameterGrid.Enabled = ((bool)(resources.GetObject("OutParameterGrid.Enabled")));
            this.OutParameterGrid.Font = ((System.Drawing.Font)(resources.GetObject("OutParameterGrid.Font")));
            this.OutParameterGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.OutParameterGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OutParameterGrid.ImeMode")));
            this.OutParameterGrid.Location = ((System.Drawing.Point)(resources.GetObject("OutParameterGrid.Location")));
            this.OutParameterGrid.Name = "OutParameterGrid";
            this.OutParameterGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OutParameterGrid.RightToLeft")));
            this.OutParameterGrid.RowCount = 4;
            this.OutParameterGrid.Size = ((System.Drawing.Size)(resources.GetObject("OutParameterGrid.Size")));
            this.OutParameterGrid.TabIndex = ((int)(resources.GetObject("OutParameterGrid.TabIndex")));
            this.OutParameterGrid.Visible = ((bool)(resources.GetObject("OutParameterGrid.Visible")));
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = resources.GetString("tabControl1.AccessibleDescription");
            this.tabControl1.AccessibleName = resources.GetString("tabControl1.AccessibleName");
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl1.Anchor")));
            this.tabControl1.AutoScroll = ((bool)(resources.GetObject("tabControl1.AutoScroll")));
            this.tabControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabControl1.AutoScrollMargin")));
            this.tabControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabControl1.AutoScrollMinSize")));
            this.tabControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl1.BackgroundImage")));
            this.tabControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl1.Dock")));
            this.tabControl1.Enabled = ((bool)(resources.GetObject("tabControl1.Enabled")));
            this.tabControl1.Font = ((System.Drawing.Font)(resources.GetObject("tabControl1.Font")));
            this.tabControl1.IDEPixelArea = true;
            this.tabControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl1.ImeMode")));
            this.tabControl1.Location = ((System.Drawing.Point)(resources.GetObject("tabControl1.Location")));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl1.RightToLeft")));
            this.tabControl1.SelectedIndex = 4;
            this.tabControl1.SelectedTab = this.pagOutGrid;
            this.tabControl1.Size = ((System.Drawing.Size)(resources.GetObject("tabControl1.Size")));
            this.tabControl1.TabIndex = ((int)(resources.GetObject("tabControl1.TabIndex")));
            this.tabControl1.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.pagVariable,
            this.pagBreakPoint,
            this.pagBackTrace,
            this.pagOut,
            this.pagOutGrid});
            this.tabControl1.Text = resources.GetString("tabControl1.Text");
            this.tabControl1.TextInactiveColor = System.Drawing.Color.Black;
            this.tabControl1.Visible = ((bool)(resources.GetObject("tabControl1.Visible")));
            this.tabControl1.SelectionChanged += new System.EventHandler(this.tabControl1_SelectionChanged);
            // 
            // pagOutGrid
            // 
            this.pagOutGrid.AccessibleDescription = resources.GetString("pagOutGrid.AccessibleDescription");
            this.pagOutGrid.AccessibleName = resources.GetString("pagOutGrid.AccessibleName");
            this.pagOutGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pagOutGrid.Anchor")));
            this.pagOutGrid.AutoScroll = ((bool)(resources.GetObject("pagOutGrid.AutoScroll")));
            this.pagOutGrid.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pagOutGrid.AutoScrollMargin")));
            this.pagOutGrid.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pagOutGrid.AutoScrollMinSize")));
            this.pagOutGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pagOutGrid.BackgroundImage")));
            this.pagOutGrid.Controls.Add(this.flatControl6);
            this.pagOutGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pagOutGrid.Dock")));
            this.pagOutGrid.Enabled = ((bool)(resources.GetObject("pagOutGrid.Enabled")));
            this.pagOutGrid.Font = ((System.Drawing.Font)(resources.GetObject("pagOutGrid.Font")));
            this.pagOutGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pagOutGrid.ImeMode")));
            this.pagOutGrid.Location = ((System.Drawing.Point)(resources.GetObject("pagOutGrid.Location")));
            this.pagOutGrid.Name = "pagOutGrid";
            this.pagOutGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pagOutGrid.RightToLeft")));
            this.pagOutGrid.Size = ((System.Drawing.Size)(resources.GetObject("pagOutGrid.Size")));
            this.pagOutGrid.TabIndex = ((int)(resources.GetObject("pagOutGrid.TabIndex")));
            this.pagOutGrid.Text = resources.GetString("pagOutGrid.Text");
            this.pagOutGrid.Title = resources.GetString("pagOutGrid.Title");
            this.pagOutGrid.Visible = ((bool)(resources.GetObject("pagOutGrid.Visible")));
            // 
            // flatControl6
            // 
            this.flatControl6.AccessibleDescription = resources.GetString("flatControl6.AccessibleDescription");
            this.flatControl6.AccessibleName = resources.GetString("flatControl6.AccessibleName");
            this.flatControl6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatControl6.Anchor")));
            this.flatControl6.AutoScroll = ((bool)(resources.GetObject("flatControl6.AutoScroll")));
            this.flatControl6.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatControl6.AutoScrollMargin")));
            this.flatControl6.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatControl6.AutoScrollMinSize")));
            this.flatControl6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatControl6.BackgroundImage")));
            this.flatControl6.BorderColor = System.Drawing.Color.Gray;
            this.flatControl6.Controls.Add(this.OutDataGrid);
            this.flatControl6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatControl6.Dock")));
            this.flatControl6.Enabled = ((bool)(resources.GetObject("flatControl6.Enabled")));
            this.flatControl6.Font = ((System.Drawing.Font)(resources.GetObject("flatControl6.Font")));
            this.flatControl6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatControl6.ImeMode")));
            this.flatControl6.Location = ((System.Drawing.Point)(resources.GetObject("flatControl6.Location")));
            this.flatControl6.Name = "flatControl6";
            this.flatControl6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatControl6.RightToLeft")));
            this.flatControl6.Size = ((System.Drawing.Size)(resources.GetObject("flatControl6.Size")));
            this.flatControl6.TabIndex = ((int)(resources.GetObject("flatControl6.TabIndex")));
            this.flatControl6.Text = resources.GetString("flatControl6.Text");
            this.flatControl6.Visible = ((bool)(resources.GetObject("flatControl6.Visible")));
            // 
            // OutDataGrid
            // 
            this.OutDataGrid.AccessibleDescription = resources.GetString("OutDataGrid.AccessibleDescription");
            this.OutDataGrid.AccessibleName = resources.GetString("OutDataGrid.AccessibleName");
            this.OutDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OutDataGrid.Anchor")));
            this.OutDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.OutDataGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OutDataGrid.BackgroundImage")));
            this.OutDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OutDataGrid.CaptionFont = ((System.Drawing.Font)(resources.GetObject("OutDataGrid.CaptionFont")));
            this.OutDataGrid.CaptionText = resources.GetString("OutDataGrid.CaptionText");
            this.OutDataGrid.DataMember = "";
            this.OutDataGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OutDataGrid.Dock")));
            this.OutDataGrid.Enabled = ((bool)(resources.GetObject("OutDataGrid.Enabled")));
            this.OutDataGrid.Font = ((System.Drawing.Font)(resources.GetObject("OutDataGrid.Font")));
            this.OutDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.OutDataGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OutDataGrid.ImeMode")));
            this.OutDataGrid.Location = ((System.Drawing.Point)(resources.GetObject("OutDataGrid.Location")));
            this.OutDataGrid.Name = "OutDataGrid";
            this.OutDataGrid.ParentRowsVisible = false;
            this.OutDataGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OutDataGrid.RightToLeft")));
            this.OutDataGrid.Size = ((System.Drawing.Size)(resources.GetObject("OutDataGrid.Size")));
            this.OutDataGrid.TabIndex = ((int)(resources.GetObject("OutDataGrid.TabIndex")));
            this.OutDataGrid.Visible = ((bool)(resources.GetObject("OutDataGrid.Visible")));
            // 
            // pagVariable
            // 
            this.pagVariable.AccessibleDescription = resources.GetString("pagVariable.AccessibleDescription");
            this.pagVariable.AccessibleName = resources.GetString("pagVariable.AccessibleName");
            this.pagVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pagVariable.Anchor")));
            this.pagVariable.AutoScroll = ((bool)(resources.GetObject("pagVariable.AutoScroll")));
            this.pagVariable.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pagVariable.AutoScrollMargin")));
            this.pagVariable.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pagVariable.AutoScrollMinSize")));
            this.pagVariable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pagVariable.BackgroundImage")));
            this.pagVariable.Controls.Add(this.flatControl4);
            this.pagVariable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pagVariable.Dock")));
            this.pagVariable.Enabled = ((bool)(resources.GetObject("pagVariable.Enabled")));
            this.pagVariable.Font = ((System.Drawing.Font)(resources.GetObject("pagVariable.Font")));
            this.pagVariable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pagVariable.ImeMode")));
            this.pagVariable.Location = ((System.Drawing.Point)(resources.GetObject("pagVariable.Location")));
            this.pagVariable.Name = "pagVariable";
            this.pagVariable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pagVariable.RightToLeft")));
            this.pagVariable.Selected = false;
            this.pagVariable.Size = ((System.Drawing.Size)(resources.GetObject("pagVariable.Size")));
            this.pagVariable.TabIndex = ((int)(resources.GetObject("pagVariable.TabIndex")));
            this.pagVariable.Text = resources.GetString("pagVariable.Text");
            this.pagVariable.Title = resources.GetString("pagVariable.Title");
            this.pagVariable.Visible = ((bool)(resources.GetObject("pagVariable.Visible")));
            // 
            // pagBreakPoint
            // 
            this.pagBreakPoint.AccessibleDescription = resources.GetString("pagBreakPoint.AccessibleDescription");
            this.pagBreakPoint.AccessibleName = resources.GetString("pagBreakPoint.AccessibleName");
            this.pagBreakPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pagBreakPoint.Anchor")));
            this.pagBreakPoint.AutoScroll = ((bool)(resources.GetObject("pagBreakPoint.AutoScroll")));
            this.pagBreakPoint.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pagBreakPoint.AutoScrollMargin")));
            this.pagBreakPoint.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pagBreakPoint.AutoScrollMinSize")));
            this.pagBreakPoint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pagBreakPoint.BackgroundImage")));
            this.pagBreakPoint.Controls.Add(this.flatControl5);
            this.pagBreakPoint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pagBreakPoint.Dock")));
            this.pagBreakPoint.Enabled = ((bool)(resources.GetObject("pagBreakPoint.Enabled")));
            this.pagBreakPoint.Font = ((System.Drawing.Font)(resources.GetObject("pagBreakPoint.Font")));
            this.pagBreakPoint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pagBreakPoint.ImeMode")));
            this.pagBreakPoint.Location = ((System.Drawing.Point)(resources.GetObject("pagBreakPoint.Location")));
            this.pagBreakPoint.Name = "pagBreakPoint";
            this.pagBreakPoint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pagBreakPoint.RightToLeft")));
            this.pagBreakPoint.Selected = false;
            this.pagBreakPoint.Size = ((System.Drawing.Size)(resources.GetObject("pagBreakPoint.Size")));
            this.pagBreakPoint.TabIndex = ((int)(resources.GetObject("pagBreakPoint.TabIndex")));
            this.pagBreakPoint.Text = resources.GetString("pagBreakPoint.Text");
            this.pagBreakPoint.Title = resources.GetString("pagBreakPoint.Title");
            this.pagBreakPoint.Visible = ((bool)(resources.GetObject("pagBreakPoint.Visible")));
            // 
            // pagBackTrace
            // 
            this.pagBackTrace.AccessibleDescription = resources.GetString("pagBackTrace.AccessibleDescription");
            this.pagBackTrace.AccessibleName = resources.GetString("pagBackTrace.AccessibleName");
            this.pagBackTrace.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pagBackTrace.Anchor")));
            this.pagBackTrace.AutoScroll = ((bool)(resources.GetObject("pagBackTrace.AutoScroll")));
            this.pagBackTrace.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pagBackTrace.AutoScrollMargin")));
            this.pagBackTrace.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pagBackTrace.AutoScrollMinSize")));
            this.pagBackTrace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pagBackTrace.BackgroundImage")));
            this.pagBackTrace.Controls.Add(this.flatControl2);
            this.pagBackTrace.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pagBackTrace.Dock")));
            this.pagBackTrace.Enabled = ((bool)(resources.GetObject("pagBackTrace.Enabled")));
            this.pagBackTrace.Font = ((System.Drawing.Font)(resources.GetObject("pagBackTrace.Font")));
            this.pagBackTrace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pagBackTrace.ImeMode")));
            this.pagBackTrace.Location = ((System.Drawing.Point)(resources.GetObject("pagBackTrace.Location")));
            this.pagBackTrace.Name = "pagBackTrace";
            this.pagBackTrace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pagBackTrace.RightToLeft")));
            this.pagBackTrace.Selected = false;
            this.pagBackTrace.Size = ((System.Drawing.Size)(resources.GetObject("pagBackTrace.Size")));
            this.pagBackTrace.TabIndex = ((int)(resources.GetObject("pagBackTrace.TabIndex")));
            this.pagBackTrace.Text = resources.GetString("pagBackTrace.Text");
            this.pagBackTrace.Title = resources.GetString("pagBackTrace.Title");
            this.pagBackTrace.Visible = ((bool)(resources.GetObject("pagBackTrace.Visible")));
            // 
            // flatControl2
            // 
            this.flatControl2.AccessibleDescription = resources.GetString("flatControl2.AccessibleDescription");
            this.flatControl2.AccessibleName = resources.GetString("flatControl2.AccessibleName");
            this.flatControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatControl2.Anchor")));
            this.flatControl2.AutoScroll = ((bool)(resources.GetObject("flatControl2.AutoScroll")));
            this.flatControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatControl2.AutoScrollMargin")));
            this.flatControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatControl2.AutoScrollMinSize")));
            this.flatControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatControl2.BackgroundImage")));
            this.flatControl2.BorderColor = System.Drawing.Color.Gray;
            this.flatControl2.Controls.Add(this.richTextBox1);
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
            // pagOut
            // 
            this.pagOut.AccessibleDescription = resources.GetString("pagOut.AccessibleDescription");
            this.pagOut.AccessibleName = resources.GetString("pagOut.AccessibleName");
            this.pagOut.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pagOut.Anchor")));
            this.pagOut.AutoScroll = ((bool)(resources.GetObject("pagOut.AutoScroll")));
            this.pagOut.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pagOut.AutoScrollMargin")));
            this.pagOut.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pagOut.AutoScrollMinSize")));
            this.pagOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pagOut.BackgroundImage")));
            this.pagOut.Controls.Add(this.flatControl3);
            this.pagOut.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pagOut.Dock")));
            this.pagOut.Enabled = ((bool)(resources.GetObject("pagOut.Enabled")));
            this.pagOut.Font = ((System.Drawing.Font)(resources.GetObject("pagOut.Font")));
            this.pagOut.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pagOut.ImeMode")));
            this.pagOut.Location = ((System.Drawing.Point)(resources.GetObject("pagOut.Location")));
            this.pagOut.Name = "pagOut";
            this.pagOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pagOut.RightToLeft")));
            this.pagOut.Selected = false;
            this.pagOut.Size = ((System.Drawing.Size)(resources.GetObject("pagOut.Size")));
            this.pagOut.TabIndex = ((int)(resources.GetObject("pagOut.TabIndex")));
            this.pagOut.Text = resources.GetString("pagOut.Text");
            this.pagOut.Title = resources.GetString("pagOut.Title");
            this.pagOut.Visible = ((bool)(resources.GetObject("pagOut.Visible")));
            // 
            // flatControl3
            // 
            this.flatControl3.AccessibleDescription = resources.GetString("flatControl3.AccessibleDescription");
            this.flatControl3.AccessibleName = resources.GetString("flatControl3.AccessibleName");
            this.flatControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatControl3.Anchor")));
            this.flatControl3.AutoScroll = ((bool)(resources.GetObject("flatControl3.AutoScroll")));
            this.flatControl3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatControl3.AutoScrollMargin")));
            this.flatControl3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatControl3.AutoScrollMinSize")));
            this.flatControl3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatControl3.BackgroundImage")));
            this.flatControl3.BorderColor = System.Drawing.Color.Gray;
            this.flatControl3.Controls.Add(this.OutParameterGrid);
            this.flatControl3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatControl3.Dock")));
            this.flatControl3.Enabled = ((bool)(resources.GetObject("flatControl3.Enabled")));
            this.flatControl3.Font = ((System.Drawing.Font)(resources.GetObject("flatControl3.Font")));
            this.flatControl3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatControl3.ImeMode")));
            this.flatControl3.Location = ((System.Drawing.Point)(resources.GetObject("flatControl3.Location")));
            this.flatControl3.Name = "flatControl3";
            this.flatControl3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatControl3.RightToLeft")));
            this.flatControl3.Size = ((System.Drawing.Size)(resources.GetObject("flatControl3.Size")));
            this.flatControl3.TabIndex = ((int)(resources.GetObject("flatControl3.TabIndex")));
            this.flatControl3.Text = resources.GetString("flatControl3.Text");
            this.flatControl3.Visible = ((bool)(resources.GetObject("flatControl3.Visible")));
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
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.toolBar1);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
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
            this.btnStartDebug,
            this.mRun,
            this.mStepInto,
            this.mStepOver,
            this.mStepOut,
            this.btnConfigure});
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
            // btnStartDebug
            // 
            this.btnStartDebug.Enabled = ((bool)(resources.GetObject("btnStartDebug.Enabled")));
            this.btnStartDebug.ImageIndex = ((int)(resources.GetObject("btnStartDebug.ImageIndex")));
            this.btnStartDebug.Text = resources.GetString("btnStartDebug.Text");
            this.btnStartDebug.ToolTipText = resources.GetString("btnStartDebug.ToolTipText");
            this.btnStartDebug.Visible = ((bool)(resources.GetObject("btnStartDebug.Visible")));
            // 
            // mRun
            // 
            this.mRun.Enabled = ((bool)(resources.GetObject("mRun.Enabled")));
            this.mRun.ImageIndex = ((int)(resources.GetObject("mRun.ImageIndex")));
            this.mRun.Text = resources.GetString("mRun.Text");
            this.mRun.ToolTipText = resources.GetString("mRun.ToolTipText");
            this.mRun.Visible = ((bool)(resources.GetObject("mRun.Visible")));
            // 
            // mStepInto
            // 
            this.mStepInto.Enabled = ((bool)(resources.GetObject("mStepInto.Enabled")));
            this.mStepInto.ImageIndex = ((int)(resources.GetObject("mStepInto.ImageIndex")));
            this.mStepInto.Text = resources.GetString("mStepInto.Text");
            this.mStepInto.ToolTipText = resources.GetString("mStepInto.ToolTipText");
            this.mStepInto.Visible = ((bool)(resources.GetObject("mStepInto.Visible")));
            // 
            // mStepOver
            // 
            this.mStepOver.Enabled = ((bool)(resources.GetObject("mStepOver.Enabled")));
            this.mStepOver.ImageIndex = ((int)(resources.GetObject("mStepOver.ImageIndex")));
            this.mStepOver.Text = resources.GetString("mStepOver.Text");
            this.mStepOver.ToolTipText = resources.GetString("mStepOver.ToolTipText");
            this.mStepOver.Visible = ((bool)(resources.GetObject("mStepOver.Visible")));
            // 
            // mStepOut
            // 
            this.mStepOut.Enabled = ((bool)(resources.GetObject("mStepOut.Enabled")));
            this.mStepOut.ImageIndex = ((int)(resources.GetObject("mStepOut.ImageIndex")));
            this.mStepOut.Text = resources.GetString("mStepOut.Text");
            this.mStepOut.ToolTipText = resources.GetString("mStepOut.ToolTipText");
            this.mStepOut.Visible = ((bool)(resources.GetObject("mStepOut.Visible")));
            // 
            // btnConfigure
            // 
            this.btnConfigure.Enabled = ((bool)(resources.GetObject("btnConfigure.Enabled")));
            this.btnConfigure.ImageIndex = ((int)(resources.GetObject("btnConfigure.ImageIndex")));
            this.btnConfigure.Text = resources.GetString("btnConfigure.Text");
            this.btnConfigure.ToolTipText = resources.GetString("btnConfigure.ToolTipText");
            this.btnConfigure.Visible = ((bool)(resources.GetObject("btnConfigure.Visible")));
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = resources.GetString("tabPage1.AccessibleDescription");
            this.tabPage1.AccessibleName = resources.GetString("tabPage1.AccessibleName");
            this.tabPage1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage1.Anchor")));
            this.tabPage1.AutoScroll = ((bool)(resources.GetObject("tabPage1.AutoScroll")));
            this.tabPage1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage1.AutoScrollMargin")));
            this.tabPage1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage1.AutoScrollMinSize")));
            this.tabPage1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage1.BackgroundImage")));
            this.tabPage1.Controls.Add(this.parameterList);
            this.tabPage1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage1.Dock")));
            this.tabPage1.Enabled = ((bool)(resources.GetObject("tabPage1.Enabled")));
            this.tabPage1.Font = ((System.Drawing.Font)(resources.GetObject("tabPage1.Font")));
            this.tabPage1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage1.ImeMode")));
            this.tabPage1.Location = ((System.Drawing.Point)(resources.GetObject("tabPage1.Location")));
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage1.RightToLeft")));
            this.tabPage1.Selected = false;
            this.tabPage1.Size = ((System.Drawing.Size)(resources.GetObject("tabPage1.Size")));
            this.tabPage1.TabIndex = ((int)(resources.GetObject("tabPage1.TabIndex")));
            this.tabPage1.Text = resources.GetString("tabPage1.Text");
            this.tabPage1.Title = resources.GetString("tabPage1.Title");
            this.tabPage1.Visible = ((bool)(resources.GetObject("tabPage1.Visible")));
            // 
            // parameterList
            // 
            this.parameterList.AccessibleDescription = resources.GetString("parameterList.AccessibleDescription");
            this.parameterList.AccessibleName = resources.GetString("parameterList.AccessibleName");
            this.parameterList.AllowSorting = false;
            this.parameterList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("parameterList.Anchor")));
            this.parameterList.BackColor = System.Drawing.Color.White;
            this.parameterList.BackgroundColor = System.Drawing.Color.White;
            this.parameterList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("parameterList.BackgroundImage")));
            this.parameterList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.parameterList.CaptionFont = ((System.Drawing.Font)(resources.GetObject("parameterList.CaptionFont")));
            this.parameterList.CaptionText = resources.GetString("parameterList.CaptionText");
            this.parameterList.CaptionVisible = false;
            this.parameterList.DataMember = "";
            this.parameterList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("parameterList.Dock")));
            this.parameterList.Enabled = ((bool)(resources.GetObject("parameterList.Enabled")));
            this.parameterList.Font = ((System.Drawing.Font)(resources.GetObject("parameterList.Font")));
            this.parameterList.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.parameterList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("parameterList.ImeMode")));
            this.parameterList.Location = ((System.Drawing.Point)(resources.GetObject("parameterList.Location")));
            this.parameterList.Name = "parameterList";
            this.parameterList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("parameterList.RightToLeft")));
            this.parameterList.RowCount = 4;
            this.parameterList.Size = ((System.Drawing.Size)(resources.GetObject("parameterList.Size")));
            this.parameterList.TabIndex = ((int)(resources.GetObject("parameterList.TabIndex")));
            this.parameterList.Visible = ((bool)(resources.GetObject("parameterList.Visible")));
            // 
            // FrmDebug
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tabSource);
            this.Controls.Add(this.panel1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FrmDebug";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.FrmDebug_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDebug_KeyDown);
            this.tabSource.ResumeLayout(false);
            this.pagMain.ResumeLayout(false);
            this.flatControl1.ResumeLayout(false);
            this.flatControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.varsGrid)).EndInit();
            this.flatControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.breakpointGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutParameterGrid)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.pagOutGrid.ResumeLayout(false);
            this.flatControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OutDataGrid)).EndInit();
            this.pagVariable.ResumeLayout(false);
            this.pagBreakPoint.ResumeLayout(false);
            this.pagBackTrace.ResumeLayout(false);
            this.flatControl2.ResumeLayout(false);
            this.pagOut.ResumeLayout(false);
            this.flatControl3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.parameterList)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	
		#region
		public string ObjectName
		{
			get{return _objectName;}
			set{_objectName=value;}
		}
		public string MemberName
		{
			get{return _memberName;}
			set{_memberName=value;}
		}
		public int Overload
		{
			get{return _overload;}
			set{_overload=value;}
		}
		public EnumObjectType ObjectType
		{
			get{return _objectType;}
			set{_objectType=value;}
		}
		public DBConnection Connection
		{
			get{return _connection;}
			set
			{
				// The editor shares the same connection, so setting it through this property keeps
				// the two in step.
				this.MSQL.Connection=value;
				_connection=value;
			}
		}
		public int ID
		{
			get{return _ID;}
		}

		#endregion

		#region Implements IChild
		public void ForceClose() 
		{
		}
		public string MainTitle 
		{
			get{return this_mainTitle;}
			set
			{
				this_mainTitle=value;
				SetFormTitle();
			}
		}
	
		/// <summary>
		/// Builds the caption from main title, object, member and ID. With MainTitle "Main", object
		/// "PKG", member "PROC" and ID 3 the text becomes "Main--Debug PKGPROC--3"; with no main
		/// title it starts at "Debug". The member follows the object name with no separator.
		/// </summary>
		private void SetFormTitle()
		{
			if(MainTitle!="")
			{
				this.Text=MainTitle;
			}
			else
			{
				this.Text="";
			}
			if(this.Text!="")
			{
				this.Text+="--";
			}
			this.Text+="Debug "+this._objectName;
			if(_memberName!=null && _memberName!="")
			{
				this.Text+=this._memberName;
			}
			this.Text+="--"+_ID;
		}


		#endregion

		#region Implements ICustomMembers

		private void MString_Load(object sender, System.EventArgs e)
		{
 
		}
	
		public bool Modified
		{
			get{return true;}
		}

		#endregion


		#region private method
		private void Execute()
		{
			// Runs on targetThread, where it blocks inside Oracle whenever the debug session holds
			// execution at a break. CRLF pairs become LF before the text is sent.
			targetCommand.CommandText=this.MSQL.Text.Replace("\r\n","\n");
            targetCommand.Parameters.Clear();
            // The same parameter objects held in pc are added, so their Value fields hold the
            // results that DisplayOutParameter reads later.
            if(pc!=null)
            {
                foreach(OracleParameter p in pc)
                {
                    targetCommand.Parameters.Add(p);
                }
            }

			// A failure is stored rather than thrown, because nothing catches on this thread;
			// Synchronize and Debug report it on the UI thread.
			try
			{
                OracleDataAdapter oda=new OracleDataAdapter(targetCommand);
                while(ResultSet.Tables.Count>0)
                {
                    ResultSet.Tables.RemoveAt(0);
                }
                oda.Fill(ResultSet);
			}
			catch(Exception exp)
			{
				executeException=exp;
			}
		}

		private void DetachSession()
		{
			// Releases the debug session from the target; Debug calls it once the run has ended.
			string breakCMD="begin SYS.DBMS_DEBUG.DETACH_SESSION();end;";
            debugCommand.Parameters.Clear();
            debugCommand.CommandText=breakCMD;
			debugCommand.ExecuteNonQuery();
		}

       
        /// <summary>
        /// Reads an output bind by name and returns defaultValue when Oracle returned NULL.
        /// </summary>
        private string GetValueFromParameters(OracleParameterCollection pc,string parameterName,string defaultValue)
        {
            OracleParameter p= pc[parameterName];
            if(p.Value is System.DBNull)
            {
                return defaultValue;
            }
            return p.Value.ToString();
        }

        /// <summary>
        /// Unboxes Value as int, which matches the Int32 type every integer bind in Continue is
        /// declared with.
        /// </summary>
        private int GetValueFromParameters(OracleParameterCollection pc,string parameterName,int defaultValue)
        {
            OracleParameter p = pc[parameterName];
            if (p.Value is System.DBNull)
            {
                return defaultValue;
            }
            return (int)p.Value;
        }

		/// <summary>
		/// Checks that SYS.DBMS_DEBUG can be described through the current connection. Any failure
		/// is shown to the user, and FrmDebug_Load then disables debugging.
		/// </summary>
		private bool HasDebugAbility()
		{
			Garrevex.Data.DDL.ObjectSchema os=new Garrevex.Data.DDL.ObjectSchema();
			try
			{
				os.BuildSchemaInfo("SYS.DBMS_DEBUG",Connection,0);
				return true;
			}
			catch(Exception e)
			{
				Garrevex.Windows.UI.ExceptionDialog.Show(e.Message,MessageboxTitle.Title.Error,e);
				return false;
			}
		}

		/// <summary>
		/// Resumes the target until the next event matching breakFlag and returns the DBMS_DEBUG
		/// result code. The block copies each field of the runtime_info record into its own output
		/// bind. runtimeInfo is filled from those binds only on success; otherwise it keeps fresh
		/// values with Terminated set to 0.
		/// </summary>
		private DBMS_DEBUG.ErrorCode Continue(out DBMS_DEBUG.RuntimeInfo runtimeInfo,DBMS_DEBUG.BreakFlag breakFlag)
		{
			runtimeInfo=new DBMS_DEBUG.RuntimeInfo();
			string strCMD= "declare \n \trunning_info sys.dbms_debug.runtime_info; \nbegin \n\t:cont_result := sys.dbms_debug.continue(run_info =>running_info,\n\t\t\t\t\t\t\t\t\t\t\tbreakflags =>:breakflag,\n\t\t\t\t\t\t\t\t\t\t\tinfo_requested =>sys.dbms_debug.info_getStackDepth + \n\t\t\t\t\t\t\t\t\t\t\tsys.dbms_debug.info_getLineInfo + sys.dbms_debug.info_getBreakpoint);\t:Terminated := running_info.Terminated;\n\t:Line := running_info.Line#; \n\t:Reason := running_info.Reason;\n\t:BreakPoint := running_info.BreakPoint;\n\t:Oer := running_info.Oer;\n\t:StackDepth := running_info.StackDepth;\n\t:DBLink := running_info.Program.DBLink;\n\t:EntrypointName := running_info.Program.EntrypointName;\n\t:Name := running_info.Program.Name;\n\t:NameSpace := running_info.Program.NameSpace;\n\t:Owner := running_info.Program.Owner;\n\t:UnitType := running_info.Program.LibunitType;\nend;";
            debugCommand.Parameters.Clear();

            #region parameter 
            // The break flag goes in as an int. Every other bind is an output named after a
            // placeholder in strCMD.
            OracleParameter p=debugCommand.Parameters.Add("breakflag",OracleType.Int32);
		    p.Value=breakFlag;
		    p=debugCommand.Parameters.Add("Terminated",OracleType.Int32);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("Line",OracleType.Int32);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("Reason",OracleType.Int32);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("BreakPoint",OracleType.Int32);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("Oer",OracleType.Int32);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("StackDepth",OracleType.Int32);
            p.Direction=ParameterDirection.Output;
            // String outputs need an explicit size, and each name field is given room for 128
            // characters.
            p=debugCommand.Parameters.Add("DBLink",OracleType.VarChar,128);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("EntrypointName",OracleType.VarChar,128);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("Name",OracleType.VarChar,128);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("NameSpace",OracleType.Int32);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("Owner",OracleType.VarChar,128);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("UnitType",OracleType.Int32);
            p.Direction=ParameterDirection.Output;
            p=debugCommand.Parameters.Add("cont_result",OracleType.Int32);
            p.Direction=ParameterDirection.Output;
            #endregion
			debugCommand.CommandText=strCMD;
            debugCommand.ExecuteNonQuery();
			p=debugCommand.Parameters["cont_result"];
            // The result is parsed from its text form and cast to ErrorCode, so a code the enum
            // does not name still yields a value rather than an error.
            int result = int.Parse(p.Value.ToString());
            DBMS_DEBUG.ErrorCode contResult = (DBMS_DEBUG.ErrorCode)result;
            
            runtimeInfo.Terminated = 0;
			if(contResult==ErrorCode.success)
			{
                runtimeInfo.Terminated = GetValueFromParameters(debugCommand.Parameters,"Terminated",-1);
                runtimeInfo.Line=GetValueFromParameters(debugCommand.Parameters,"Line",-1);
                // Each field falls back to the default passed in its own call when Oracle returned
                // NULL.
                runtimeInfo.Reason=(ReasonFlag)GetValueFromParameters(debugCommand.Parameters,"Reason",0);
                runtimeInfo.Breakpoint=GetValueFromParameters(debugCommand.Parameters,"Breakpoint",-1);
                runtimeInfo.Oer = GetValueFromParameters(debugCommand.Parameters, "Oer", -1);
                runtimeInfo.StackDepth=GetValueFromParameters(debugCommand.Parameters,"StackDepth",-1);
                runtimeInfo.Program.Dblink = GetValueFromParameters(debugCommand.Parameters,"DBLink","");
                runtimeInfo.Program.EntrypointName=GetValueFromParameters(debugCommand.Parameters,"EntrypointName","");
                // The program record also carries the line, so the whole record can serve as a
                // tab's Tag and lookup key.
                runtimeInfo.Program.Line = runtimeInfo.Line;
                runtimeInfo.Program.Name = GetValueFromParameters(debugCommand.Parameters,"Name","");
                runtimeInfo.Program.Namespace = (NameSpace)GetValueFromParameters(debugCommand.Parameters,"NameSpace",127);
                runtimeInfo.Program.Owner = GetValueFromParameters(debugCommand.Parameters,"Owner","");
                runtimeInfo.Program.UnitType = (LibunitType)GetValueFromParameters(debugCommand.Parameters, "UnitType",-1);
            }
            return contResult;

		}

        /// <summary>
        /// Attaches the debug session to the target named by debugID and waits for the target's
        /// first event. The wait runs under a timeout of 5*60 seconds, which is raised to 3600
        /// afterwards. Returns false when the target thread already stopped with an error, which is
        /// shown here, or when SYNCHRONIZE does not return success.
        /// </summary>
        private bool Synchronize()
        {
            #region if execute error
            if (this.targetThread.ThreadState == ThreadState.Stopped && executeException != null)
            {
                Garrevex.Windows.UI.ExceptionDialog.Show(executeException.Message, MessageboxTitle.Title.Error, executeException);
                return false;
            }
            #endregion 
            string strCMD = "declare \n\trunning_info sys.dbms_debug.runtime_info; \n\tseconds BINARY_INTEGER;begin \n\t seconds := SYS.DBMS_DEBUG.SET_TIMEOUT(5*60); \n\t SYS.DBMS_DEBUG.ATTACH_SESSION(:debugid,0); \n\t:sync_result := SYS.DBMS_DEBUG.SYNCHRONIZE(run_info => running_info, \n\t\t\t\t\tinfo_requested => SYS.DBMS_DEBUG.info_getStackDepth + \n                                     SYS.DBMS_DEBUG.info_getLineInfo + \n\t\t\t\t\t\t\t\t\t\tSYS.DBMS_DEBUG.info_getBreakpoint); \n\tseconds := SYS.DBMS_DEBUG.SET_TIMEOUT(3600); \nend;";
            debugCommand.Parameters.Clear();
            debugCommand.CommandText = strCMD;

            OracleParameter p = debugCommand.Parameters.Add("debugid", OracleType.VarChar, 20);
            p.Value = debugID;
            p = debugCommand.Parameters.Add("sync_result", OracleType.Int32);
            p.Direction = ParameterDirection.Output;
            debugCommand.ExecuteNonQuery();
            int result = int.Parse(p.Value.ToString());
            DBMS_DEBUG.ErrorCode syncResult = (DBMS_DEBUG.ErrorCode)result;
            return (syncResult == ErrorCode.success);
        }

        private void DisplayAllVarValue()
        {
			string variableName;
			// Refreshes the value column (2) of every row whose name column (1) is not blank, with
			// one GET_VALUE round trip per name.
			for (int i = 0; i < varsGrid.RowCount ; i++)
			{
				variableName = varsGrid.GetGridValue(i,1).ToString().TrimEnd();
				if(variableName!="")
				{
					varsGrid.SetGridValue(i,2,GetVarValue(variableName));
				}
			}

        }

		private string GetVarValue(string varName)
		{
			// Asks DBMS_DEBUG for the value of varName in frame 0, the current frame, and turns
			// each known error code into a resource message. A null value shows as the text NULL,
			// and the not-found message includes the name.
			string getValueCMD = "Begin \n\t:varresult := SYS.DBMS_DEBUG.GET_VALUE(:varName,0,:varValue,NULL);\nEnd;";
			debugCommand.CommandText=getValueCMD;
			debugCommand.Parameters.Clear();

			OracleParameter p=debugCommand.Parameters.Add("varName",OracleType.VarChar,128);
			p.Value=varName;
			// The output buffer is sized at the PL/SQL VARCHAR2 limit of 32767.
			OracleParameter vValue=debugCommand.Parameters.Add("varValue",OracleType.VarChar,32767);
			vValue.Direction=ParameterDirection.Output;
			OracleParameter vResult=debugCommand.Parameters.Add("varresult",OracleType.Int32,200);
			vResult.Direction=ParameterDirection.Output;
			debugCommand.ExecuteNonQuery();
			
			DBMS_DEBUG.ErrorCode result=(DBMS_DEBUG.ErrorCode)vResult.Value;
			if (result==DBMS_DEBUG.ErrorCode.success) 
			{
				return vValue.Value.ToString();
			} 
			else if (result==DBMS_DEBUG.ErrorCode.error_no_debug_info) 
			{
				return res.GetString(1);
			} 
			else if (result==DBMS_DEBUG.ErrorCode.error_no_such_object) 
			{
				return string.Format(res.GetString(2),varName);
			} 
			else if (result==DBMS_DEBUG.ErrorCode.error_nullvalue) 
			{
				return "NULL";
			} 
			else if (result==DBMS_DEBUG.ErrorCode.error_unknown_type) 
			{
				return res.GetString(3);
			} 
			else if (result==DBMS_DEBUG.ErrorCode.error_indexed_table) 
			{
				return res.GetString(4);
			} 
			else 
			{
				return res.GetString(5);
			} 

		}

		/// <summary>
		/// Attaches, then keeps continuing to each return until the kernel-exit reason comes back,
		/// without touching the UI.
		/// </summary>
		private void AutoDebug()
		{
			this.Synchronize();
            DBMS_DEBUG.RuntimeInfo runningInfo;
            do
            {
                this.Continue(out runningInfo,BreakFlag.AnyReturn);
            } while (runningInfo.Reason!=ReasonFlag.KernlExit);

		}

		/// <summary>
		/// Locks the editor, the step buttons and Configure, then prepares the sessions.
		/// Connections and the debug ID survive between runs, so only the first run opens them and
		/// turns debugging on; later runs just start a new target thread.
		/// </summary>
		private void StartDebug()
		{
            this.mStepInto.Enabled=false;
			this.mStepOver.Enabled=false;
			this.mStepOut.Enabled=false;
			this.mRun.Enabled=false;
			IsDebuging=true;
			this.MSQL.Document.ReadOnly=true;
            this.btnConfigure.Enabled = false;
            this.OutParameterGrid.RowCount = 0;
            this.OutDataGrid.DataSource = null;
			string connectString;
            if (this.targetSession == null)
            {
                connectString = this._connection.GetOleCSNInfo().CSNNoProvider;
                // Pooling is off so this physical session is not shared through a pool, and the
                // GUID in CLIENT_INFO lets it be found in V$SESSION.
                this.targetSession = new OracleConnection(connectString + ";Pooling=false;");
                this.targetSession.Open();
                targetCommand = this.targetSession.CreateCommand();
                this.targetCommand.CommandText = "begin SYS.DBMS_APPLICATION_INFO.SET_CLIENT_INFO(:id); end;";
                OracleParameter p = this.targetCommand.Parameters.Add("id", OracleType.VarChar, 64);
                this.targetClientID = Guid.NewGuid().ToString();
                p.Value = this.targetClientID;
                this.targetCommand.ExecuteNonQuery();
                this.targetCommand.Parameters.Clear();
            }
			if(this.debugSession==null)
			{
				connectString =this._connection.GetOleCSNInfo().CSNNoProvider;
				this.debugSession=new OracleConnection(connectString );
				debugCommand=this.debugSession.CreateCommand();
				debugSession.Open();
			}

			this.targetCommand.Parameters.Clear();
			if(this.debugID==null)
			{
                // Order matters: plsql_debug is set before Initialize hands out the debug ID, and
                // Debug_on then puts the target session under debugger control.
                this.targetCommand.CommandText = @"alter session set plsql_debug=true";
                this.targetCommand.Parameters.Clear();
                this.targetCommand.ExecuteNonQuery();
				this.targetCommand.CommandText="select SYS.DBMS_DEBUG.Initialize(null,0) from dual";
				this.debugID =this.targetCommand.ExecuteScalar().ToString();
				this.targetCommand.CommandText="begin SYS.DBMS_DEBUG.Debug_on(true,false); end;";
				this.targetCommand.ExecuteNonQuery();
			}
            executeException = null;
			targetThread=new Thread(new ThreadStart(this.Execute));
			targetThread.Start();
			// The half-second pause gives the target thread time to submit its block before the
			// debug session tries to attach.
			System.Threading.Thread.Sleep(500);
			// On success, the first Continue with AnyCall stops on the first line and the step
			// buttons unlock. On failure the controls return to the idle state.
			if(this.Synchronize())
			{
                Debug(DBMS_DEBUG.BreakFlag.AnyCall);
                this.btnStartDebug.Enabled = false;
				mStepInto.Enabled=true;
				mStepOver.Enabled=true;
				mStepOut.Enabled=true;
				mRun.Enabled=true;
			}
			else
			{
                executeException = null;
				IsDebuging=false;
				this.MSQL.Document.ReadOnly=false;
                btnStartDebug.Enabled = true;
                mStepInto.Enabled = false;
                mStepOver.Enabled = false;
                mStepOut.Enabled = false;
                mRun.Enabled = false;
                // Configure is only offered when the form debugs a named stored object.
                if(this.ObjectName!=null && this.ObjectName!="")
                {
                    this.btnConfigure.Enabled = true;
                }
            }
		}

		/// <summary>
		/// Lists every bound parameter with its type and final value in OutParameterGrid and binds
		/// the filled result sets to OutDataGrid. Tab index 3 is the output-parameter page and 4
		/// the result-set page, by their order in tabControl1. When every parameter has a matching
		/// table, e.g. two cursors and two tables, the result-set page is shown instead.
		/// </summary>
		private void DisplayOutParameter()
		{
            this.OutDataGrid.DataSource=null;
			if(this.pc != null)
            {
                #region display out parameters
                this.OutParameterGrid.RowCount=pc.Count;
                if (this.OutParameterGrid.RowCount > 0)
                {
                    this.tabControl1.SelectedIndex = 3;
                }
                for (int i = 0; i < pc.Count; i++)
                {
                    OracleParameter p = (OracleParameter)pc[i];
                    this.OutParameterGrid.SetGridValue(i, 1, p.ParameterName);
                    // The direction column is written as Output whatever the parameter's own
                    // direction is.
                    this.OutParameterGrid.SetGridValue(i, 2, ParameterDirection.Output);
                    this.OutParameterGrid.SetGridValue(i, 3, p.OracleType);
                    // A cursor shows a resource message instead of a value, because its rows are
                    // in ResultSet.
                    if (p.OracleType == OracleType.Cursor)
                    {
                        this.OutParameterGrid.SetGridValue(i, 4, res.GetString(1));
                    }
                    else
                    {
                        this.OutParameterGrid.SetGridValue(i, 4, p.Value);
                    }
                }
                #endregion
                #region dispaly the dataset
                if (this.ResultSet.Tables.Count > 0)
                {
                    // One table is bound directly. Several are shown through the DataSet with
                    // every row expanded and the caption visible for navigation.
                    if (this.ResultSet.Tables.Count == 1)
                    {
                        this.OutDataGrid.CaptionVisible = false;
                        this.OutDataGrid.DataSource = this.ResultSet.Tables[0];
                    }
                    else
                    {
                        this.OutDataGrid.CaptionVisible = true;
                        this.OutDataGrid.DataSource = this.ResultSet;
                        this.OutDataGrid.Expand(-1);
                    }
                    if (this.OutParameterGrid.RowCount == this.ResultSet.Tables.Count)
                    {
                        this.tabControl1.SelectedIndex = 4;
                    }
                }
                #endregion
            }

		}

		/// <summary>
		/// Performs one debugger step with breakFlag and updates the UI for the point where
		/// execution stopped.
		/// </summary>
		private void Debug(DBMS_DEBUG.BreakFlag breakFlag)
		{
			DBMS_DEBUG.RuntimeInfo runningInfo;
			this.Continue(out runningInfo,breakFlag);
			// The end of the run is detected either by the kernel-exit reason or by the target
			// thread having finished; the session is then detached and the UI reset.
			if (runningInfo.Reason==ReasonFlag.KernlExit || targetThread.ThreadState==ThreadState.Stopped) 
			{
				this.DetachSession();
				this.MSQL.ActiveTextAreaControl.SelectionManager.ClearSelection();
				// The pause gives Execute time to finish filling ResultSet and the output binds
				// before they are read.
				System.Threading.Thread.Sleep(500);
                if (executeException != null)
                {
                    Garrevex.Windows.UI.ExceptionDialog.Show(executeException.Message, MessageboxTitle.Title.Error, executeException);
                }
                else
                {
                    this.DisplayOutParameter();
                }
                IsDebuging=false;
                if (this.ObjectName != null && this.ObjectName != "")
                {
                    this.btnConfigure.Enabled = true;
                }
				richTextBox1.Text="";
				this.MSQL.Document.ReadOnly=false;
				mRun.Enabled=false;
				this.mStepInto.Enabled=false;
				this.mStepOver.Enabled=false;
				this.mStepOut.Enabled=false;
				this.btnStartDebug.Enabled=true;
				if (this.currentDebugSQLEditor != null)
				{
					this.currentDebugSQLEditor.ActiveTextAreaControl.TextArea.RunningAt=-1;
					this.currentDebugSQLEditor.Refresh();
				}
			}
			else
			{
				// An empty program name means the anonymous block in the main editor. A named unit
				// is shown in its own tab, which is built from its DDL the first time execution
				// enters it.
				if (runningInfo.Program.Name=="" && runningInfo.Line>0) 
				{
					this.tabSource.SelectedTab=this.tabSource.TabPages[0];
					Highlight(this.tabSource.TabPages[0],runningInfo.Line);
					DisplayAllVarValue();
					GetBackTrace();
				} 
				else if (runningInfo.Program.Name!="" && runningInfo.Line>0) 
				{
					Crownwood.Magic.Controls.TabPage t = GetTabPage(runningInfo);
					if(t==null) 
					{
						t=GenerateTabPage(runningInfo);
					}
					if (t!=null) 
					{
						tabSource.SelectedTab=t;
						Highlight(t,runningInfo.Line);
					}
			
					DisplayAllVarValue();
					GetBackTrace();

				}

			}
		}

		private void mStepInto_Click(object sender, System.EventArgs e)
		{
			if(IsDebuging)
			{
				// AnyCall stops at the next line, entering any unit that is called.
				this.Debug(DBMS_DEBUG.BreakFlag.AnyCall);
			}
		}

		private void mStepOut_Click(object sender, System.EventArgs e)
		{

			if(IsDebuging)
			{
				// AnyReturn runs until the current unit returns.
				this.Debug(DBMS_DEBUG.BreakFlag.AnyReturn);
			}
		}

		private void Highlight(Crownwood.Magic.Controls.TabPage sourcePage,int line)
		{
			if (sourcePage.Controls.Count>0 && sourcePage.Controls[0].Controls.Count>0 && sourcePage.Controls[0].Controls[0] is Garrevex.Windows.UI.SQLEditor.TextEditorSQL) 
			{
				Garrevex.Windows.UI.SQLEditor.TextEditorSQL myedit=(Garrevex.Windows.UI.SQLEditor.TextEditorSQL)sourcePage.Controls[0].Controls[0];
				myedit.ActiveTextAreaControl.TextArea.ScrollTo(line-1);
                myedit.ActiveTextAreaControl.TextArea.RunningAt = line - 1;
				// The marker is cleared from the previous editor so only one line is marked across
				// all tabs.
				if(this.currentDebugSQLEditor!=myedit)
				{
					if(this.currentDebugSQLEditor!=null)
					{
						this.currentDebugSQLEditor.ActiveTextAreaControl.TextArea.RunningAt=-1;
					}
					this.currentDebugSQLEditor=myedit;
				}
				this.currentDebugSQLEditor.Refresh();
			}
		}

		/// <summary>
		/// Opens a read-only tab showing the source of the unit in runningInfo, loaded through
		/// NamedBlockDDL. The page's Tag holds the RuntimeInfo that GetTabPage matches and
		/// SetBreakPoint_Click reads the namespace from. The editor's Tag holds the object schema
		/// used for breakpoint owner and name. For a package, the namespace picks spec or body, so
		/// the two get separate tabs.
		/// </summary>
		private Crownwood.Magic.Controls.TabPage GenerateTabPage(Garrevex.Tool.DBExpert.DBMS_DEBUG.RuntimeInfo runningInfo)
		{
			Crownwood.Magic.Controls.TabPage t=new Crownwood.Magic.Controls.TabPage();
			string packageDBName=runningInfo.Program.Owner+"."+runningInfo.Program.Name;
			t.Title=packageDBName;
			t.Tag=runningInfo;
			this.tabSource.TabPages.Add(t);

			Garrevex.Windows.UI.FlatControl fc = new Garrevex.Windows.UI.FlatControl();
			fc.Dock=DockStyle.Fill;
		
			Garrevex.Windows.UI.SQLEditor.TextEditorSQL sqlEditor=new Garrevex.Windows.UI.SQLEditor.TextEditorSQL();
			sqlEditor.Font=this.MSQL.Font;
		
			sqlEditor.DSN_TYPE=_connection.GetOleCSNInfo().DSNType.ToString();
			sqlEditor.Document.ReadOnly=true;
			fc.Controls.Add(sqlEditor);
			t.Controls.Add(fc);

			Garrevex.Data.DDL.NamedBlockDDL ddl=new NamedBlockDDL(packageDBName,this.Connection,0);
			sqlEditor.Tag=ddl.SchemaInfo;

			if(ddl.SchemaInfo.ObjectType==EnumObjectType.Package)
			{
				if(runningInfo.Program.Namespace==NameSpace.Pkg_Body)
				{
					sqlEditor.Text=ddl.GetPackageBodyDDL();
					t.Title=packageDBName+"--Package Body";
					t.Tag=runningInfo;
				}
				else
				{
					sqlEditor.Text=ddl.GetPackageDDL();
					t.Title=packageDBName+"--Package";
				}
			}
			else
			{
				sqlEditor.Text=ddl.GetDDL();
			}
			// Shares the breakpoint context menu with the main editor.
			sqlEditor.BeforePopupMenu+=new Garrevex.Windows.UI.SQLEditor.BeforePopupMenuHandler(this.sqlEditor_BeforePopupMenu);
			return t;
		}

		private Crownwood.Magic.Controls.TabPage GetTabPage(Garrevex.Tool.DBExpert.DBMS_DEBUG.RuntimeInfo runningInfo)
		{

			// Starts at index 1 because page 0 is the main editor, whose Tag holds no RuntimeInfo.
			// A page matches on owner, name and namespace; the line is not compared.
			for(int i=1;i<this.tabSource.TabPages.Count;i++)
			{
				Garrevex.Tool.DBExpert.DBMS_DEBUG.RuntimeInfo Info =(Garrevex.Tool.DBExpert.DBMS_DEBUG.RuntimeInfo)this.tabSource.TabPages[i].Tag;
				if(Info.Program.Owner==runningInfo.Program.Owner
					&& Info.Program.Name==runningInfo.Program.Name
					&& Info.Program.Namespace==runningInfo.Program.Namespace)
				{
					return this.tabSource.TabPages[i];
				}
			}
			return null;
		}


		public void FrmDebug_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only a running target thread triggers the prompt. Yes aborts the thread and kills
			// the target session, found through the GUID in CLIENT_INFO, using the main
			// connection. Cancel keeps the form open; No closes without stopping.
			if(this.targetThread!=null && this.targetThread.ThreadState==System.Threading.ThreadState.Running)
			{
				DialogResult result=MessageBox.Show(this,"You are debuging PL/SQL Block,Do you want to stop it?",MessageboxTitle.Title.Information,MessageBoxButtons.YesNoCancel);
				if(result==DialogResult.Yes)
				{
					targetThread.Abort();
					string sessionString = (this.Connection.CEO.GetValue("select SID || ',' || SERIAL# from V$SESSION where CLIENT_INFO='" + this.targetClientID + "'")).ToString();
					this.Connection.CEO.Execute("alter system kill session '" + sessionString + "'");
				}
				else if(result==DialogResult.Cancel)
				{
					e.Cancel=true;
				}
			}
		}

		private void mStepOver_Click(object sender, System.EventArgs e)
		{
			if(IsDebuging)
			{
				this.Debug(DBMS_DEBUG.BreakFlag.NextLine);
			}
		}

		private void mRun_Click(object sender, System.EventArgs e)
		{
			if(IsDebuging)
			{
				this.Debug(DBMS_DEBUG.BreakFlag.Exception);
			}
		}

		/// <summary>
		/// Prepares the call text for the named object. The dialog is filled once with the object's
		/// parameters, for a package those of the chosen member and overload. With no parameters
		/// the block is written directly: object PKG with member RUN gives a Begin, PKG.RUN(); and
		/// End; block. Otherwise the dialog builds the text and supplies the parameters kept in pc.
		/// </summary>
		private void SetParameter()
		{
			if(this.frmset.Connection==null)
			{
				frmset.Connection=_connection;
				frmset.ObjectName=this._objectName;
				frmset.ObjectType=this._objectType;
				frmset.MemberName=this._memberName;
				frmset.Overload=this._overload;
				Parameter p=new Parameter(_objectName,_connection,_objectType);
				if(_objectType==EnumObjectType.Package)
				{
					p.SetMember(_memberName,_overload);
				}
				ArrayList al=p.GetParameters();
				frmset.Parameters=al;
			}
			if(frmset.Parameters.Count==0)
			{
                string sqlText = "Begin \n\t" + _objectName;
				if(_objectType==EnumObjectType.Package)
				{
					sqlText+="."+this._memberName;
				}
				sqlText+="();\nEnd;";
				this.MSQL.Text=sqlText;
				return;
			}

			if(frmset.ShowDialog(this)==DialogResult.OK)
			{
				this.MSQL.Text=frmset.GetSQL();
                this.pc=frmset.OutParameters;
			}
		}

		private void SetToobuttonImage()
		{
			System.Windows.Forms.ImageList _imageList;
			// Images come from a strip of 16x16 bitmaps. Buttons not set here keep the index
			// loaded from resources.
			_imageList= Crownwood.Magic.Common.ResourceHelper.LoadBitmapStrip(this.GetType(),"Garrevex.Tool.DBExpert.Resource.DebugMenu.bmp",new System.Drawing.Size(16,16),new System.Drawing.Point(0,0));
			toolBar1.ImageList=_imageList;
			btnStartDebug.ImageIndex=1;
			mRun.ImageIndex=0;
			mStepOver.ImageIndex=2;
			mStepInto.ImageIndex=3;
		}
        private void FrmDebug_Load(object sender, System.EventArgs e)
        {
            SetToobuttonImage();
            // When DBMS_DEBUG is not usable, debugging is disabled and a message is placed in the
            // editor.
            if (!HasDebugAbility())
            {
                this.btnStartDebug.Enabled = false;
                this.MSQL.Text = res.GetString(1);
                return;
            }
            this.OutParameterGrid.Bind();
            this.varsGrid.Bind();
            this.breakpointGrid.Bind();
			// Columns 2 and 5 of the output grid are hidden by giving them zero width.
			this.OutParameterGrid.TableStyles[0].GridColumnStyles[2].Width=0;
			this.OutParameterGrid.TableStyles[0].GridColumnStyles[5].Width=0;
			
			// Handlers go on each column's edit TextBox, since that box receives the double-click
			// once a cell is being edited.
			for (int i = 0; i < OutParameterGrid.ColCount; i++)
			{
				if(this.OutParameterGrid.TableStyles[0].GridColumnStyles[i] is DataGridTextBoxColumn)
				{
					((DataGridTextBoxColumn)this.OutParameterGrid.TableStyles[0].GridColumnStyles[i]).TextBox.DoubleClick+=new EventHandler(this.TextBox_DoubleClick);
				}
			}
			
			for (int i = 0; i < this.breakpointGrid.ColCount; i++)
			{
				if(this.breakpointGrid.TableStyles[0].GridColumnStyles[i] is DataGridTextBoxColumn)
				{
					((DataGridTextBoxColumn)this.breakpointGrid.TableStyles[0].GridColumnStyles[i]).TextBox.DoubleClick+=new EventHandler(this.BreakpointGrid_DoubleClick);
				}
			}

			((DataGridTextBoxColumn)this.varsGrid.TableStyles[0].GridColumnStyles[1]).TextBox.TextChanged+=new EventHandler(this.TextBox_TextChanged);
			((DataGridTextBoxColumn)this.varsGrid.TableStyles[0].GridColumnStyles[1]).TextBox.LostFocus+=new EventHandler(this.TextBox_LostFocus);

			MSQL.BeforePopupMenu +=new Garrevex.Windows.UI.SQLEditor.BeforePopupMenuHandler(this.sqlEditor_BeforePopupMenu);
			// Each output page is selected once in turn before the variables page is shown.
			this.tabControl1.SelectedIndex=0;
			this.tabControl1.SelectedIndex=1;
			this.tabControl1.SelectedIndex=2;
			this.tabControl1.SelectedIndex=3;
			this.tabControl1.SelectedIndex=4;
			this.tabControl1.SelectedIndex=0;
            // For a named object, a one-shot 500 ms timer opens the parameter setup after loading
            // completes. Without an object name the Configure button stays hidden.
            if(this.ObjectName!=""&&this.ObjectName!=null)
            {
                this.t=new System.Windows.Forms.Timer();
                this.t.Interval=500;
                this.t.Enabled=true;
                this.t.Tick+=new EventHandler(this.t_Tick);
                this.btnConfigure.Visible=true;
            }
            else
            {
                this.btnConfigure.Visible=false;
            }
        }

		private void t_Tick(object sender, System.EventArgs e)
		{
			// Stopping first means SetParameter, which may show a modal dialog, runs only once.
			this.t.Stop();
			this.t.Enabled=false;
			this.SetParameter();
		}

		private void tabSource_ClosePressed(object sender, System.EventArgs e)
		{
			if(!this.IsDebuging)
			{
				// Page 0, the main editor, can never be closed, and no page closes during a run.
				if(this.tabSource.SelectedIndex>0)
				{
					this.tabSource.TabPages.RemoveAt(this.tabSource.SelectedIndex);
				}
			}
		}

		private void btnConfigure_Click(object sender, System.EventArgs e)
		{
			if(!this.IsDebuging)
			{
				this.SetParameter();
			}
		}

		private void sqlEditor_BeforePopupMenu(object sender, Crownwood.Magic.Menus.PopupMenu popupMenu)
		{
			// While debugging, appends a separator and a set or delete breakpoint item for the
			// caret line, depending on whether FindBreakPoint finds one. The editor reaches the
			// handler through the item's Tag.
			if(IsDebuging)
			{
				popupMenu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand("-"));
				int colNum=FindBreakPoint((Garrevex.Windows.UI.SQLEditor.TextEditorSQL)sender);
				if(colNum<0)//has not debug point
				{
					Crownwood.Magic.Menus.MenuCommand item=new Crownwood.Magic.Menus.MenuCommand(res.GetString(1));
					item.Tag=sender;
					item.Click+=new EventHandler(this.SetBreakPoint_Click);
					popupMenu.MenuCommands.Add(item);
				}
				else
				{
					Crownwood.Magic.Menus.MenuCommand item=new Crownwood.Magic.Menus.MenuCommand(res.GetString(2));
					item.Tag=sender;
					item.Click+=new EventHandler(this.DeleteBreakpoint_Click);
					popupMenu.MenuCommands.Add(item);
				}
			}

		}

		/// <summary>
		/// Sets a DBMS_DEBUG breakpoint at the caret line of the editor that opened the menu and
		/// records it in breakpointGrid. Owner and name come from the editor's schema Tag and are
		/// empty for the main block.
		/// </summary>
		private void SetBreakPoint_Click(object sender, System.EventArgs e)
		{
			Crownwood.Magic.Menus.MenuCommand item = (Crownwood.Magic.Menus.MenuCommand)sender;
			Garrevex.Windows.UI.SQLEditor.TextEditorSQL sqlEditor=(Garrevex.Windows.UI.SQLEditor.TextEditorSQL)item.Tag;
			string programName;
			string OwnerName;
			if(sqlEditor.Tag is ObjectSchema)
			{
				Garrevex.Data.DDL.ObjectSchema os=(Garrevex.Data.DDL.ObjectSchema)sqlEditor.Tag;
				programName=os.RealObjectName;
				OwnerName=os.OwnerNotEmpty;
			}
			else
			{
				programName="";
				OwnerName="";
			}
			BreakpointManager bm = new BreakpointManager(debugCommand);
			
			Garrevex.Tool.DBExpert.DBMS_DEBUG.ProgramInfo programInfo;
			programInfo=new ProgramInfo();
			programInfo.Name=programName;
			programInfo.Owner=OwnerName;

			// The editor's parent is a FlatControl whose parent is the tab page. A generated page
			// carries the RuntimeInfo with the exact namespace, such as a package body.
			if(sqlEditor.Parent!=null && sqlEditor.Parent.Parent!=null && sqlEditor.Parent.Parent.Tag is Garrevex.Tool.DBExpert.DBMS_DEBUG.RuntimeInfo)
			{
				Garrevex.Tool.DBExpert.DBMS_DEBUG.RuntimeInfo runningInfo=(Garrevex.Tool.DBExpert.DBMS_DEBUG.RuntimeInfo)sqlEditor.Parent.Parent.Tag;				
				programInfo.Namespace=runningInfo.Program.Namespace;
			}
			else if(programInfo.Name=="")
			{
				programInfo.Namespace=Garrevex.Tool.DBExpert.DBMS_DEBUG.NameSpace.None;
			}
			else
			{
				programInfo.Namespace=Garrevex.Tool.DBExpert.DBMS_DEBUG.NameSpace.Pkgspec_Or_Toplevel;
			}

			programInfo.Line=sqlEditor.ActiveTextAreaControl.TextArea.Caret.Line+1;
			int breakpoint;
			Garrevex.Tool.DBExpert.DBMS_DEBUG.ErrorCode result=bm.SetBreakpoint(programInfo,out breakpoint);
			
			if(result==ErrorCode.success)
			{
				sqlEditor.ActiveTextAreaControl.TextArea.AddBreakPoint(programInfo.Line-1);
				sqlEditor.Refresh();
				ICSharpCode.TextEditor.Document.LineSegment line=sqlEditor.Document.GetLineSegment(programInfo.Line-1);
				
				// Grid columns are 1 owner, 2 name, 3 line, 4 line text, 5 the breakpoint number
				// Oracle returned and 6 namespace. FindBreakPoint and the delete and navigation
				// handlers read them by these indexes.
				breakpointGrid.RowCount=breakpointGrid.RowCount+1;
				int row=breakpointGrid.RowCount-1;
				this.breakpointGrid.SetGridValue(row,1,programInfo.Owner);
				this.breakpointGrid.SetGridValue(row,2,programInfo.Name);
				this.breakpointGrid.SetGridValue(row,3,programInfo.Line);
				this.breakpointGrid.SetGridValue(row,4,sqlEditor.Text.Substring(line.Offset,line.Length));
				this.breakpointGrid.SetGridValue(row,5,breakpoint);
				this.breakpointGrid.SetGridValue(row,6,programInfo.Namespace);
			}
		}

		private int FindBreakPoint(Garrevex.Windows.UI.SQLEditor.TextEditorSQL sqlEditor)
		{
			int rowNum;
			return this.FindBreakPoint(sqlEditor,out rowNum);
		}

		/// <summary>
		/// Returns the Oracle breakpoint number recorded for the caret line of sqlEditor along with
		/// its grid row, or -1 for both when none matches. Rows match on owner, name and 1-based
		/// line; namespace is not compared, and the first matching row wins.
		/// </summary>
		private int FindBreakPoint(Garrevex.Windows.UI.SQLEditor.TextEditorSQL sqlEditor,out int rowNum)
		{
			string ownerName;
			string programName;
			if(sqlEditor.Tag is ObjectSchema)
			{
				Garrevex.Data.DDL.ObjectSchema os=(Garrevex.Data.DDL.ObjectSchema)sqlEditor.Tag;
				ownerName=os.OwnerNotEmpty;
				programName=os.RealObjectName;
			}
			else
			{
				ownerName="";
				programName="";
			}

			for (int i = 0; i < this.breakpointGrid.RowCount; i++)
			{
				Garrevex.Tool.DBExpert.DBMS_DEBUG.BreakpointInfo info=new BreakpointInfo();
				info.Owner=this.breakpointGrid.GetGridValue(i,1).ToString();
				info.Name=this.breakpointGrid.GetGridValue(i,2).ToString();
				info.Line =(int)this.breakpointGrid.GetGridValue(i,3);
				if(info.Owner==ownerName && info.Name==programName && info.Line==sqlEditor.ActiveTextAreaControl.TextArea.Caret.Line+1)
				{
					rowNum=i;
					return (int)this.breakpointGrid.GetGridValue(i,5);
				}
			}
			rowNum=-1;
			return -1;
		}

		private void GetBackTrace()
		{
			// Fetches the current call stack as text from print_backtrace and shows it on the
			// backtrace page.
			string getBackTraceCMD="declare \n"
				+"   backtrace sys.dbms_debug.backtrace_table; \n"
				+"   program_info sys.dbms_debug.program_info; \n"
				+"   i integer; \n"
				+"   j integer; \n"
				+" begin \n"
				+"   sys.dbms_debug.print_backtrace(listing => :listing); \n"
				+" end;";
			debugCommand.CommandText=getBackTraceCMD;
			debugCommand.Parameters.Clear();
			OracleParameter p=debugCommand.Parameters.Add("listing",OracleType.VarChar,32767);
			p.Direction=ParameterDirection.Output;
			debugCommand.ExecuteNonQuery();

			richTextBox1.Text=debugCommand.Parameters["listing"].Value.ToString();


		}

		private void DeleteBreakpoint_Click(object sender, System.EventArgs e)
		{
			Crownwood.Magic.Menus.MenuCommand item = (Crownwood.Magic.Menus.MenuCommand)sender;
			Garrevex.Windows.UI.SQLEditor.TextEditorSQL sqlEditor=(Garrevex.Windows.UI.SQLEditor.TextEditorSQL)item.Tag;
			int row;
			int breakpoint=FindBreakPoint(sqlEditor,out row);
			if(breakpoint>=0)
			{
				BreakpointManager bm = new BreakpointManager(debugCommand);

				if(bm.DeleteBreakpoint(breakpoint)==ErrorCode.success)
				{
					int line=(int)this.breakpointGrid.GetGridValue(row,3);
					sqlEditor.ActiveTextAreaControl.TextArea.RemoveBreakPoint(line-1);
					this.breakpointGrid.RemoveAt(row);
					sqlEditor.Refresh();
				}
			}
		}

		private void btnStartDebug_Click(object sender, System.EventArgs e)
		{
			StartDebug();
		}

		private void TextBox_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a row whose type column reads Cursor switches to the result-set
			// page, where that cursor's rows are shown.
			if(this.OutParameterGrid.CurrentCell.ColumnNumber>=0)
			{
				if (this.OutParameterGrid.CurrentCell.RowNumber >=0) 
				{
					if (this.OutParameterGrid.GetGridValue(this.OutParameterGrid.CurrentCell.RowNumber,3).ToString()=="Cursor")
					{
						this.tabControl1.SelectedTab=this.pagOutGrid;
					}
				}
			}
		}

		private void BreakpointGrid_DoubleClick(object sender, System.EventArgs e)
		{
			// Jumps to and selects the source line of the chosen breakpoint. Only generated pages
			// are searched, so rows for the main block, with empty owner and name, find no page.
			if(this.breakpointGrid.CurrentCell.RowNumber>=0)
			{
				Garrevex.Tool.DBExpert.DBMS_DEBUG.RuntimeInfo runningInfo = new RuntimeInfo();
				runningInfo.Program.Owner=this.breakpointGrid.GetGridValue(this.breakpointGrid.CurrentCell.RowNumber,1).ToString();
				runningInfo.Program.Name=this.breakpointGrid.GetGridValue(this.breakpointGrid.CurrentCell.RowNumber,2).ToString();
				runningInfo.Program.Namespace=(NameSpace)this.breakpointGrid.GetGridValue(this.breakpointGrid.CurrentCell.RowNumber,6);

				Crownwood.Magic.Controls.TabPage t = GetTabPage(runningInfo);

				if(t!=null)
				{
					this.tabSource.SelectedTab=t;
					if(t.Controls.Count>0 && t.Controls[0].Controls.Count>0 && t.Controls[0].Controls[0] is Garrevex.Windows.UI.SQLEditor.TextEditorSQL) 
					{
						Garrevex.Windows.UI.SQLEditor.TextEditorSQL myEditor=t.Controls[0].Controls[0] as Garrevex.Windows.UI.SQLEditor.TextEditorSQL;
						int row=(int)this.breakpointGrid.GetGridValue(this.breakpointGrid.CurrentCell.RowNumber,3)-1;
						ICSharpCode.TextEditor.Document.LineSegment line=myEditor.Document.GetLineSegment(row);
						Point startPosition=myEditor.Document.OffsetToPosition(line.Offset);
						Point endPosition = myEditor.Document.OffsetToPosition(line.Offset+line.Length);

						ICSharpCode.TextEditor.Document.DefaultSelection ds = new ICSharpCode.TextEditor.Document.DefaultSelection(myEditor.Document,startPosition,endPosition);
						myEditor.ActiveTextAreaControl.TextArea.Caret.Position=startPosition;
						myEditor.ActiveTextAreaControl.SelectionManager.SetSelection(ds);
					}
				}
			}
		}

		private void TextBox_LostFocus(object sender, System.EventArgs e)
		{
			// When the name cell loses focus, commits the edit and fetches the value for that row,
			// or clears the value when the name is blank. Nothing is fetched outside a debug run.
			if(IsDebuging)
			{
				((DataTable)this.varsGrid.DataSource).AcceptChanges();
				if(varRowNumber>=0)
				{
					string varName =this.varsGrid.GetGridValue(varRowNumber,1).ToString();
					if (varName!="") 
					{
						string value=GetVarValue(varName);
						varsGrid.SetGridValue(varRowNumber,2,value);
					}
					else
					{
						varsGrid.SetGridValue(varRowNumber,2,"");
					}
				}
			}
			varRowNumber=-1;
		}

		private void TextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Remembers the edited row only during a run; -1 tells TextBox_LostFocus to skip the
			// fetch.
			if(IsDebuging && this.varsGrid.CurrentCell.RowNumber>=0)
			{
				varRowNumber=this.varsGrid.CurrentCell.RowNumber;
            }
			else
			{
				varRowNumber=-1;
			}    
		}

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Routes each toolbar button to its own click handler.
            if (e.Button == this.btnStartDebug)
            {
                this.btnStartDebug_Click(this.btnStartDebug, EventArgs.Empty);
            }
            else if (e.Button == this.mRun)
            {
                this.mRun_Click(this.mRun, EventArgs.Empty);
            }
            else if (e.Button == this.mStepInto)
            {
                this.mStepInto_Click(this.mStepInto, EventArgs.Empty);
            }
            else if (e.Button == this.mStepOver)
            {
                this.mStepOver_Click(this.mStepOver, EventArgs.Empty);
            }
            else if (e.Button == btnConfigure)
            {
                this.btnConfigure_Click(this.btnConfigure, EventArgs.Empty);
            }
            else if (e.Button == this.mStepOut)
            {
                this.mStepOut_Click(this.mStepOut, EventArgs.Empty);
            }
        }

        private void tabControl1_SelectionChanged(object sender, System.EventArgs e)
        {
        }

        private void FrmDebug_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
			// F10 steps out, F11 steps into and F5 runs. Each acts only while its button is
			// enabled, which also blocks the keys outside a debug run.
			if(e.KeyCode==System.Windows.Forms.Keys.F10)
            {
                if(this.mStepOut.Enabled) this.mStepOut_Click(this.mStepOut,EventArgs.Empty);
            }
            else if(e.KeyCode==System.Windows.Forms.Keys.F11) 
            {
                if(this.mStepInto.Enabled) this.mStepInto_Click(this.mStepInto,EventArgs.Empty);
            }
            else if(e.KeyCode==System.Windows.Forms.Keys.F5)
            {
                if(this.mRun.Enabled) this.mRun_Click(this.mRun,EventArgs.Empty);
           
            }
       
        }

        private void MSQL_BeforePopupMenu(object sender, Crownwood.Magic.Menus.PopupMenu popupMenu)
        {
        }

		#endregion

	}
}
