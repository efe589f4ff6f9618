/*
 * A WinForms user control for running a stored procedure, function or package member through a
 * database connection. On load it reads the object's parameter definitions into an input grid.
 * Switching to the SQL tab, or pressing Execute, turns those definitions and the typed values into
 * a script in the connection's SQL dialect, and collects the output parameters into a shared list.
 * Execute then fills a DataSet with that script and those parameters, and shows the output values
 * and any result tables on the last two tabs. ObjectName, ObjectType and Connection, plus
 * MemberName and Overload for packages, must be set before the control loads, because Load reads
 * them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Garrevex.Data;
using System.Data;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data.DDL;
using Garrevex.DbAccess;
using System.Data.OracleClient;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// Hosted as an MDI child; its ID given at construction shows up in the window title.
	/// </summary>
	internal class FrmExecuteProcedure : System.Windows.Forms.UserControl,IMDIChild
	{
		private Crownwood.Magic.Controls.TabPage tabPage1;
		private Crownwood.Magic.Controls.TabPage tabPage2;
		private Crownwood.Magic.Controls.TabControl tabControl1;
		private Garrevex.Windows.UI.TPanel tPanel1;
		private Garrevex.Windows.UI.SQLEditor.TextEditorSQL txtSQL;
		private Garrevex.Windows.UI.FlatButton btnExecute;
		private Crownwood.Magic.Controls.TabPage tabPage3;
		private MyResourceManager  res;
		private Crownwood.Magic.Controls.TabPage tabPage4;
		private System.Windows.Forms.DataGrid OutDataGrid;
		private ParameterListGrid parameterList;
		private ParameterListGrid OutParameterGrid;
		/// <summary>
		/// Replaced with a new DataSet on every execution; DisplayOutParameter reads its tables to
		/// fill the result tab.
		/// </summary>
		private DataSet ResultSet;
		/// <summary>
		/// Cleared at the start of each GenerateSQL and refilled by the dialect generator, in grid
		/// row order; the same list is passed to Fill and then read back for display.
		/// </summary>
		private ArrayList OutParameters;
		private System.ComponentModel.Container components = null;

		private string _objectName;
		private string _memberName;
		private int _overload;
		private EnumObjectType _objectType;
		private DBConnection _connection;
		/// <summary>
		/// Set only by the Connection setter; chooses which generator GenerateSQL calls and which
		/// grid columns LoadParameter hides.
		/// </summary>
		private TDSN_TYPE DSN_TYPE;
		private string _mainTitle="";
		private int _ID;
		/// <summary>
		/// ParameterDefinition objects from LoadParameter, indexed in step with the rows of
		/// parameterList.
		/// </summary>
		private ArrayList parameters;

		public FrmExecuteProcedure(int id)
		{
			InitializeComponent();			
			_ID = id ;
			OutParameters = new ArrayList();
			ResultSet = new DataSet();
			// Takes the editor font from this resource manager after InitializeComponent,
			// replacing the font the designer set.
			res = new MyResourceManager(this.GetType(),true);
			txtSQL.Font = ((Font)(res.GetObject("txtSQL.Font")));

		}

		#region Dispose
		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmExecuteProcedure));
			this.tabControl1 = new Crownwood.Magic.Controls.TabControl();
			this.tabPage3 = new Crownwood.Magic.Controls.TabPage();
			this.OutParameterGrid = new Garrevex.Tool.DBExpert.Form.ParameterListGrid();
			this.tabPage1 = new Crownwood.Magic.Controls.TabPage();
			this.parameterList = new Garrevex.Tool.DBExpert.Form.ParameterListGrid();
			this.tabPage2 = new Crownwood.Magic.Controls.TabPage();
			this.txtSQL = new Garrevex.Windows.UI.SQLEditor.TextEditorSQL();
			this.tabPage4 = new Crownwood.Magic.Controls.TabPage();
			this.OutDataGrid = new System.Windows.Forms.DataGrid();
			this.btnExecute = new Garrevex.Windows.UI.FlatButton();
			this.tPanel1 = new Garrevex.Windows.UI.TPanel();
			this.tabControl1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.OutParameterGrid)).BeginInit();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterList)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.OutDataGrid)).BeginInit();
			this.tPanel1.SuspendLayout();
			this.SuspendLayout();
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
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.SelectedTab = this.tabPage1;
			this.tabControl1.Size = ((System.Drawing.Size)(resources.GetObject("tabControl1.Size")));
			this.tabControl1.TabIndex = ((int)(resources.GetObject("tabControl1.TabIndex")));
			this.tabControl1.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.tabPage1,
            this.tabPage2,
            this.tabPage3,
            this.tabPage4});
			this.tabControl1.Text = resources.GetString("tabControl1.Text");
			this.tabControl1.Visible = ((bool)(resources.GetObject("tabControl1.Visible")));
			// 
			// tabPage3
			// 
			this.tabPage3.AccessibleDescription = resources.GetString("tabPage3.AccessibleDescription");
			this.tabPage3.AccessibleName = resources.GetString("tabPage3.AccessibleName");
			this.tabPage3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage3.Anchor")));
			this.tabPage3.AutoScroll = ((bool)(resources.GetObject("tabPage3.AutoScroll")));
			this.tabPage3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage3.AutoScrollMargin")));
			this.tabPage3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage3.AutoScrollMinSize")));
			this.tabPage3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage3.BackgroundImage")));
			this.tabPage3.Controls.Add(this.OutParameterGrid);
			this.tabPage3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage3.Dock")));
			this.tabPage3.Enabled = ((bool)(resources.GetObject("tabPage3.Enabled")));
			this.tabPage3.Font = ((System.Drawing.Font)(resources.GetObject("tabPage3.Font")));
			this.tabPage3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage3.ImeMode")));
			this.tabPage3.Location = ((System.Drawing.Point)(resources.GetObject("tabPage3.Location")));
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage3.RightToLeft")));
			this.tabPage3.Selected = false;
			this.tabPage3.Size = ((System.Drawing.Size)(resources.GetObject("tabPage3.Size")));
			this.tabPage3.TabIndex = ((int)(resources.GetObject("tabPage3.TabIndex")));
			this.tabPage3.Text = resources.GetString("tabPage3.Text");
			this.tabPage3.Title = resources.GetString("tabPage3.Title");
			this.tabPage3.Visible = ((bool)(resources.GetObject("tabPage3.Visible")));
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
			// tabPage2
			// 
			this.tabPage2.AccessibleDescription = resources.GetString("tabPage2.AccessibleDescription");
			this.tabPage2.AccessibleName = resources.GetString("tabPage2.AccessibleName");
			this.tabPage2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage2.Anchor")));
			this.tabPage2.AutoScroll = ((bool)(resources.GetObject("tabPage2.AutoScroll")));
			this.tabPage2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage2.AutoScrollMargin")));
			this.tabPage2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage2.AutoScrollMinSize")));
			this.tabPage2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage2.BackgroundImage")));
			this.tabPage2.Controls.Add(this.txtSQL);
			this.tabPage2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage2.Dock")));
			this.tabPage2.Enabled = ((bool)(resources.GetObject("tabPage2.Enabled")));
			this.tabPage2.Font = ((System.Drawing.Font)(resources.GetObject("tabPage2.Font")));
			this.tabPage2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage2.ImeMode")));
			this.tabPage2.Location = ((System.Drawing.Point)(resources.GetObject("tabPage2.Location")));
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage2.RightToLeft")));
			this.tabPage2.Selected = false;
			this.tabPage2.Size = ((System.Drawing.Size)(resources.GetObject("tabPage2.Size")));
			this.tabPage2.TabIndex = ((int)(resources.GetObject("tabPage2.TabIndex")));
			this.tabPage2.Text = resources.GetString("tabPage2.Text");
			this.tabPage2.Title = resources.GetString("tabPage2.Title");
			this.tabPage2.Visible = ((bool)(resources.GetObject("tabPage2.Visible")));
			// 
			// txtSQL
			// 
			this.txtSQL.AccessibleDescription = resources.GetString("txtSQL.AccessibleDescription");
			this.txtSQL.AccessibleName = resources.GetString("txtSQL.AccessibleName");
			this.txtSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSQL.Anchor")));
			this.txtSQL.AutoScroll = ((bool)(resources.GetObject("txtSQL.AutoScroll")));
			this.txtSQL.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("txtSQL.AutoScrollMargin")));
			this.txtSQL.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("txtSQL.AutoScrollMinSize")));
			this.txtSQL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSQL.BackgroundImage")));
			this.txtSQL.Connection = null;
			this.txtSQL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSQL.Dock")));
			this.txtSQL.DSN_TYPE = "";
			this.txtSQL.Enabled = ((bool)(resources.GetObject("txtSQL.Enabled")));
			this.txtSQL.Encoding = ((System.Text.Encoding)(resources.GetObject("txtSQL.Encoding")));
			this.txtSQL.Font = ((System.Drawing.Font)(resources.GetObject("txtSQL.Font")));
			this.txtSQL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSQL.ImeMode")));
			this.txtSQL.InfoPanel = null;
			this.txtSQL.Location = ((System.Drawing.Point)(resources.GetObject("txtSQL.Location")));
			this.txtSQL.Name = "txtSQL";
			this.txtSQL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSQL.RightToLeft")));
			this.txtSQL.ShowInvalidLines = false;
			this.txtSQL.ShowVRuler = true;
			this.txtSQL.Size = ((System.Drawing.Size)(resources.GetObject("txtSQL.Size")));
			this.txtSQL.TabIndex = ((int)(resources.GetObject("txtSQL.TabIndex")));
			this.txtSQL.Visible = ((bool)(resources.GetObject("txtSQL.Visible")));
			// 
			// tabPage4
			// 
			this.tabPage4.AccessibleDescription = resources.GetString("tabPage4.AccessibleDescription");
			this.tabPage4.AccessibleName = resources.GetString("tabPage4.AccessibleName");
			this.tabPage4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage4.Anchor")));
			this.tabPage4.AutoScroll = ((bool)(resources.GetObject("tabPage4.AutoScroll")));
			this.tabPage4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage4.AutoScrollMargin")));
			this.tabPage4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage4.AutoScrollMinSize")));
			this.tabPage4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage4.BackgroundImage")));
			this.tabPage4.Controls.Add(this.OutDataGrid);
			this.tabPage4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage4.Dock")));
			this.tabPage4.Enabled = ((bool)(resources.GetObject("tabPage4.Enabled")));
			this.tabPage4.Font = ((System.Drawing.Font)(resources.GetObject("tabPage4.Font")));
			this.tabPage4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage4.ImeMode")));
			this.tabPage4.Location = ((System.Drawing.Point)(resources.GetObject("tabPage4.Location")));
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage4.RightToLeft")));
			this.tabPage4.Selected = false;
			this.tabPage4.Size = ((System.Drawing.Size)(resources.GetObject("tabPage4.Size")));
			this.tabPage4.TabIndex = ((int)(resources.GetObject("tabPage4.TabIndex")));
			this.tabPage4.Text = resources.GetString("tabPage4.Text");
			this.tabPage4.Title = resources.GetString("tabPage4.Title");
			this.tabPage4.Visible = ((bool)(resources.GetObject("tabPage4.Visible")));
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
			this.OutDataGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OutDataGrid.RightToLeft")));
			this.OutDataGrid.Size = ((System.Drawing.Size)(resources.GetObject("OutDataGrid.Size")));
			this.OutDataGrid.TabIndex = ((int)(resources.GetObject("OutDataGrid.TabIndex")));
			this.OutDataGrid.Visible = ((bool)(resources.GetObject("OutDataGrid.Visible")));
			// 
			// btnExecute
			// 
			this.btnExecute.AccessibleDescription = resources.GetString("btnExecute.AccessibleDescription");
			this.btnExecute.AccessibleName = resources.GetString("btnExecute.AccessibleName");
			this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnExecute.Anchor")));
			this.btnExecute.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExecute.BackgroundImage")));
			this.btnExecute.BorderColor = System.Drawing.Color.Gray;
			this.btnExecute.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnExecute.Dock")));
			this.btnExecute.Enabled = ((bool)(resources.GetObject("btnExecute.Enabled")));
			this.btnExecute.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnExecute.FlatStyle")));
			this.btnExecute.Font = ((System.Drawing.Font)(resources.GetObject("btnExecute.Font")));
			this.btnExecute.Image = ((System.Drawing.Image)(resources.GetObject("btnExecute.Image")));
			this.btnExecute.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnExecute.ImageAlign")));
			this.btnExecute.ImageIndex = ((int)(resources.GetObject("btnExecute.ImageIndex")));
			this.btnExecute.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnExecute.ImeMode")));
			this.btnExecute.Location = ((System.Drawing.Point)(resources.GetObject("btnExecute.Location")));
			this.btnExecute.Name = "btnExecute";
			this.btnExecute.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnExecute.RightToLeft")));
			this.btnExecute.Size = ((System.Drawing.Size)(resources.GetObject("btnExecute.Size")));
			this.btnExecute.TabIndex = ((int)(resources.GetObject("btnExecute.TabIndex")));
			this.btnExecute.Text = resources.GetString("btnExecute.Text");
			this.btnExecute.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnExecute.TextAlign")));
			this.btnExecute.Visible = ((bool)(resources.GetObject("btnExecute.Visible")));
			this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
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
			this.tPanel1.BorderColor = System.Drawing.Color.Gray;
			this.tPanel1.Controls.Add(this.tabControl1);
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
			// FrmExecuteProcedure
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.tPanel1);
			this.Controls.Add(this.btnExecute);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FrmExecuteProcedure";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Resize += new System.EventHandler(this.FrmExecuteProcedure_Resize);
			this.Load += new System.EventHandler(this.FrmExecuteProcedure_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.OutParameterGrid)).EndInit();
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.parameterList)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.OutDataGrid)).EndInit();
			this.tPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}



		#endregion


		#region IMDIChild 成員
		public bool Modified
		{
			get
			{
				// Always reports modified, whatever the user has done.
				return true;
			}

		}
		public string MainTitle
		{
			get
			{
				return this._mainTitle;
			}
			set
			{
				this._mainTitle=value;
				this.SetFormTitle();
			}

		}

		/// <summary>
		/// Builds the caption from the main title, the object, the member and the ID; e.g.
		/// MainTitle "Main", object "PKG", member "PROC", ID 3 gives "Main--Execute PKGPROC--3",
		/// since the member is appended with no separator.
		/// </summary>
		private void SetFormTitle()
		{
			if(this.MainTitle!="")
				this.Text=MainTitle;
			else 
				this.Text="";
			if(this.Text!="")
				this.Text+="--";

			this.Text=this.Text+"Execute "+this._objectName;
			if(this._memberName!=null&&this._memberName!="")
				this.Text+=this._memberName;
			this.Text += "--" + this._ID;

		}


		#endregion

		private string GenerateSQLInMSSQL()
		{
			string exparam="";
			string body="";
			string outparam="";
			string SQL = "";
			string chkparam="";
			string daclar = "";
			
			// Depends on LoadParameter having set RowCount to parameters.Count, so row i and
			// parameters[i] describe the same parameter.
			for(int i=0;i<parameterList.RowCount;i++)
			{
				ParameterDefinition pd = (ParameterDefinition)parameters[i];
				// Strips the leading @ before prefixing, so "@id" becomes "@varid".
				string var = "@var" + pd.Name.TrimStart('@');
				if(pd.ParameterType==ParameterDirection.Input||pd.ParameterType==ParameterDirection.InputOutput)
				{
					if(this.parameterList[i,4].ToString().Trim() != "")
					{
						exparam += "\t" + var + " " + pd.DataType + ",\r\n";
						daclar += "set " + var + " = ";
						daclar += this.parameterList[i,4].ToString();
						daclar+="\r\n";
						outparam += var;
						if(pd.ParameterType == ParameterDirection.InputOutput)
						{
							outparam += " output";
							ParameterGenerator ogen = new ParameterGenerator(TDSN_TYPE.DSN_MSSQL);
							string outvar = "out" + var.TrimStart('@');
							// For an InputOutput with a value, adds a set line that copies the
							// variable into "@out…", and that name is the one registered as the
							// output parameter.
							chkparam +=  "set @" + outvar + " = " + var + "\r\n";
							IDbDataParameter op = ogen.GetParameter(outvar,parameterList[i,3].ToString());
							OutParameters.Add(op);
						}
						outparam += ",";
					}
					else
					{
						if(pd.ParameterType == ParameterDirection.InputOutput)
						{
							outparam += var + " output,";
							ParameterGenerator ogen = new ParameterGenerator(TDSN_TYPE.DSN_MSSQL);
							IDbDataParameter op = ogen.GetParameter(var.TrimStart('@'),parameterList[i,3].ToString());
							OutParameters.Add(op);
						}
						else
						{
							outparam += "DEFAULT,";
						}
					}

				}
				else if(pd.ParameterType==ParameterDirection.Output)
				{
					outparam += var + " output,";
					ParameterGenerator ogen = new ParameterGenerator(TDSN_TYPE.DSN_MSSQL);
					IDbDataParameter op = ogen.GetParameter(var.TrimStart('@'),parameterList[i,3].ToString());
					OutParameters.Add(op);
				}
				else if(pd.ParameterType==ParameterDirection.ReturnValue)
				{
					ParameterGenerator ogen = new ParameterGenerator(TDSN_TYPE.DSN_MSSQL);
					IDbDataParameter op = ogen.GetParameter(var.TrimStart('@'),parameterList[i,3].ToString());
					OutParameters.Add(op);
					// A return value turns the call into "exec @varX = proc …".
					body += var + " = ";
				}
			}
			body += this._objectName + " ";

			if(outparam != "")
			{
				outparam = outparam.TrimEnd(',');
			
				body += outparam;
			}
			if(exparam != "")
			{
				// TrimEnd() first removes the trailing CRLF so that the last comma can be trimmed.
				SQL += "declare \r\n" + exparam.TrimEnd().TrimEnd(',')+"\r\n";
			}
			if(daclar != "")
			{
				SQL += daclar;
			}
			

			SQL += "exec " + body + "\r\n";
			SQL += chkparam;
			
			return SQL;
		}

		private string GenerateSQLInMySQL()
		{
			string exparam="";
			string body="";
			string outparam="";
			
			
			if(this._objectType == EnumObjectType.SelfFunction)
				body = "select " + this._objectName + "(";
			else
				body = "call " + this._objectName + "(";
			
			for(int i=0;i<parameterList.RowCount;i++)
			{
				ParameterDefinition pd = (ParameterDefinition)parameters[i];
				if(pd.ParameterType==ParameterDirection.Input)
				{
					//IN 模式參數
					body += parameterList.GetGridValue(i,4).ToString() + ",";
				}
				else if(pd.ParameterType==ParameterDirection.InputOutput)
				{
					//IN OUT 模式傳入參數
					body +="@" + parameterList.GetGridValue(i,1) + ",";
					//要執行的動作
					exparam += "set @" + pd.Name + "=" + parameterList.GetGridValue(i,4).ToString() + ";\n";
					//InOut 傳出參數
					outparam += "@" + pd.Name + ",";
				}
				else if(pd.ParameterType==ParameterDirection.Output)
				{
					//OUT 模式輸出參數
					body += "@" + parameterList.GetGridValue(i,1) + ",";
					outparam += "@" + pd.Name + ",";
				}

			}
			body = body.TrimEnd(',') + ");";

			if(outparam != "")
			{
				outparam = "select " + outparam.TrimEnd(',');
			}

			body = exparam + body + "\n" + outparam;


			// Trim drops the trailing newline when there are no outputs, leaving a single
			// statement.
			return body.Trim();
		}

		private string GenerateSQLInSybase()
		{
			string exparam="";
			string body="";
			string outparam="";
			string SQL = "";
			string daclar = "";
			string outdeclare="";
			
			for(int i=0;i<parameterList.RowCount;i++)
			{
				ParameterDefinition pd = (ParameterDefinition)parameters[i];
				try
				{
					// Takes the direction from the grid text, ignoring case; if parsing fails, the
					// stored direction stays. This writes into the shared ParameterDefinition, so
					// the change lasts for later generations.
					pd.ParameterType = (ParameterDirection )Enum.Parse(typeof(ParameterDirection),parameterList[i,2].ToString(),true);
				}
				catch{}
				string var = "@var" + pd.Name.TrimStart('@');
				if(pd.ParameterType==ParameterDirection.Input)
				{
					if(this.parameterList[i,4].ToString().Trim() != "")
					{
						exparam += "\t" + var + " " + pd.DataType + ",\r\n";
						daclar += "select " + var + " = ";
						daclar += this.parameterList[i,4].ToString();
						daclar+="\r\n";
						outparam += var;
						outparam += ",";
					}
					else
					{
						outparam += "DEFAULTVAL,";
					}

				}
				else if(pd.ParameterType==ParameterDirection.Output)
				{
					exparam += "\t" + var + " " + pd.DataType + ",\r\n";
					outparam += var + " output,";
					outdeclare += var + ",";
				}
				else if(pd.ParameterType==ParameterDirection.ReturnValue)
				{
					exparam += "\t" + var + " " + pd.DataType + ",\r\n";
					body += var + " = ";
					outdeclare += var + ",";
				}
			}
			body += this._objectName + " ";

			if(outparam != "")
			{
				outparam = outparam.TrimEnd(',');
			
				body += outparam;
			}
			if(exparam != "")
			{
				SQL += "declare \r\n" + exparam.TrimEnd().TrimEnd(',')+"\r\n";
			}
			if(daclar != "")
			{
				SQL += daclar;
			}
			

			SQL += "exec " + body + "\r\n";

			if(outdeclare != "")
				SQL += "select " + outdeclare.TrimEnd(',');
			
			return SQL;
		}

		/// <summary>
		/// Same layout as GenerateSQLInSybase, but the direction comes only from the stored
		/// definitions and no select of outputs follows the exec.
		/// </summary>
		private string GenerateSQLInSybase_old()
		{
			string exparam="";
			string body="";
			string outparam="";
			string SQL = "";
			string daclar = "";
			
			for(int i=0;i<parameterList.RowCount;i++)
			{
				ParameterDefinition pd = (ParameterDefinition)parameters[i];
				string var = "@var" + pd.Name.TrimStart('@');
				if(pd.ParameterType==ParameterDirection.Input)
				{
					if(this.parameterList[i,4].ToString().Trim() != "")
					{
						exparam += "\t" + var + " " + pd.DataType + ",\r\n";
						daclar += "Select " + var + " = ";
						daclar += this.parameterList[i,4].ToString();
						daclar+="\r\n";
						outparam += var;
						if(pd.ParameterType == ParameterDirection.InputOutput)
						{
							outparam += " output";
						}
						outparam += ",";
					}
					else
					{
						outparam += "DEFAULTVAL,";
					}

				}
				else if(pd.ParameterType==ParameterDirection.Output)
				{
					exparam += "\t" + var + " " + pd.DataType + ",\r\n";
					outparam += var + " output,";
				}
				else if(pd.ParameterType==ParameterDirection.ReturnValue)
				{
					exparam += "\t" + var + " " + pd.DataType + ",\r\n";
					body += var + " = ";
				}
			}
			body += this._objectName + " ";

			if(outparam != "")
			{
				outparam = outparam.TrimEnd(',');
			
				body += outparam;
			}
			if(exparam != "")
			{
				SQL += "declare \r\n" + exparam.TrimEnd().TrimEnd(',')+"\r\n";
			}
			if(daclar != "")
			{
				SQL += daclar;
			}
			

			SQL += "exec " + body + "\r\n";
			
			return SQL;
		}


		private string GenerateSQL()
		{
			// Clearing here keeps OutParameters from gaining duplicates when the script is built
			// for the SQL tab and again on Execute.
			this.OutParameters.Clear();
			switch(this.DSN_TYPE)
			{
				case TDSN_TYPE.DSN_MSSQL:
					return GenerateSQLInMSSQL();
				case TDSN_TYPE.DSN_ORACLE :
					return GenerateSQLInOracle();		
		
				case TDSN_TYPE.DSN_SYBASE:
					return GenerateSQLInSybase();
				case TDSN_TYPE.DSN_MYSQL:
					return GenerateSQLInMySQL();
				default:
					// For any other connection type, this message text is returned in place of a
					// script.
					return "did not implement this fuction in " + this.DSN_TYPE.ToString();
			}
		}

		/// <summary>
		/// Builds an anonymous PL/SQL block that uses named notation. Rows whose column 5 is
		/// checked are left out entirely. Inputs become local variables, while InputOutput, Output
		/// and return values use ":var" bind variables registered in OutParameters. For example,
		/// input A NUMBER with value 1 in procedure P gives "declare \n\tvarA
		/// NUMBER;\nbegin\n\tvarA := 1;\n\tP(A=&gt;varA);\nend;".
		/// </summary>
		private string GenerateSQLInOracle()
		{
			string exparam="";
			string body="";
			string outparam="";
			string SQL = "";
			string chkparam="";

			for(int i=0;i<parameterList.RowCount;i++)
			{
				ParameterDefinition pd = (ParameterDefinition)parameters[i];
				if(!parameterList.IsChecked(i,5))
				{
					if(pd.ParameterType==ParameterDirection.Input||pd.ParameterType==ParameterDirection.InputOutput)
					{
						if(pd.ParameterType==ParameterDirection.Input)
						{
							exparam += "\tvar" + pd.Name + " " + this.parameterList[i,3] + ";\n";
							chkparam += "\tvar" + pd.Name + " := ";
						}
						else
						{
							chkparam += "\t:var" + pd.Name + " := ";
						}
					
						//如果收到的字串為空，就直接傳入null
						if(this.parameterList[i,4].ToString().Trim()=="")
						{
							chkparam += "null;";
						}
						else
						{
							chkparam += this.parameterList[i,4].ToString()+";";
						}
						chkparam += "\n";
						if(pd.ParameterType==ParameterDirection.Input)
						{
							outparam += pd.Name + "=>var" + pd.Name + ",";
						}
						else
						{
							outparam += pd.Name + "=>:var" + pd.Name + ",";
						}
						if(pd.ParameterType == ParameterDirection.InputOutput)
						{
							ParameterGenerator ogen = new ParameterGenerator(TDSN_TYPE.DSN_ORACLE);
							// The parameter name drops the colon, matching the ":var" bind
							// placeholder in the block.
							IDbDataParameter op = ogen.GetParameter("var"+pd.Name,parameterList[i,3].ToString());
							OutParameters.Add(op);
						}
					}
					else if(pd.ParameterType==ParameterDirection.Output)
					{
						outparam += pd.Name + "=>:var" + pd.Name + ",";
						ParameterGenerator ogen = new ParameterGenerator(TDSN_TYPE.DSN_ORACLE);
						IDbDataParameter op = ogen.GetParameter("var"+pd.Name,parameterList[i,3].ToString());
						OutParameters.Add(op);
					}
					else if(pd.ParameterType==ParameterDirection.ReturnValue)
					{
						body += ":var" + pd.Name + " := ";
						ParameterGenerator ogen = new ParameterGenerator(TDSN_TYPE.DSN_ORACLE);
						IDbDataParameter op = ogen.GetParameter("var"+pd.Name,parameterList[i,3].ToString());
						OutParameters.Add(op);
					}
				}

					
			}
			body += this._objectName;
			if(this._memberName!=null&&_memberName!="")
				body = body + "." + this._memberName;
			body += "(";
			if(outparam != "")
			{
				outparam = outparam.TrimEnd(',');
				body += outparam;
			}
			body += ");";
			
			if(exparam != "")
			{
				SQL = SQL + "declare \n" + exparam;
			}
			SQL += "begin\n";
			if(chkparam != "")
			{
				SQL += chkparam;
			}
			SQL += "\t" + body + "\n";
			SQL += "end;";



			return SQL;
		}

		/// <summary>
		/// Attached only at the end of Load, so the tab cycling there never builds a script.
		/// </summary>
		private void tabControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			if(this.tabControl1.SelectedIndex == 1)
			{
				txtSQL.Text = this.GenerateSQL();
			}
		}

		public string ObjectName
		{
			get
			{
				return _objectName;
			}
			set
			{
				_objectName = value;
			}
		}
		public string MemberName
		{
			get
			{
				return _memberName;
			}
			set
			{
				_memberName = value;
			}
		}
		public int Overload
		{
			get
			{
				return _overload;
			}
			set
			{
				_overload = value;
			}
		}
		public EnumObjectType ObjectType
		{
			get
			{
				return _objectType;
			}
			set
			{
				_objectType = value;
			}
		}
		public DBConnection Connection
		{
			get
			{
				return _connection;
			}
			set
			{
				_connection = value;
				// Takes the dialect from the connection info; assigning null throws here, because
				// a method is called on the value.
				OleCSNInfo dbinfo = _connection.GetOleCSNInfo();
				DSN_TYPE  = dbinfo.DSNType;	
				this.txtSQL.DSN_TYPE = this.DSN_TYPE.ToString();
			}
		}

		public void ForceClose()
		{
		}

		/// <summary>
		/// Copies each OutParameters entry into the output grid and binds ResultSet to the result
		/// grid. With several tables it binds the whole DataSet with captions and expands it; with
		/// one table it binds that table alone. Oracle cursor parameters show as "Cursor", not as a
		/// value.
		/// </summary>
		private void DisplayOutParameter()
		{
			this.OutDataGrid.DataSource = null;
			if(this.OutParameters!=null)
			{
				this.OutParameterGrid.RowCount = this.OutParameters.Count;
				if(OutParameterGrid.RowCount > 0)
					this.tabControl1.SelectedIndex = 2;
				for(int i =0;i<this.OutParameters.Count;i++)
				{
					IDbDataParameter par = (IDbDataParameter)OutParameters[i];
					OutParameterGrid.SetGridValue(i,1,par.ParameterName);
					// Every row shows Output, including return values; Load hides this column.
					OutParameterGrid.SetGridValue(i,2,ParameterDirection .Output);
					OutParameterGrid.SetGridValue(i,3,par.DbType);
					if(par is OracleParameter && ((OracleParameter)par).OracleType == OracleType.Cursor)
					{
						this.OutParameterGrid.SetGridValue(i,4,"Cursor");
					}
					else
					{
						this.OutParameterGrid.SetGridValue(i,4,par.Value);
					}
				}

				if(this.ResultSet.Tables.Count > 0)
				{
					if(this.ResultSet.Tables.Count > 1)
					{
						this.OutDataGrid.CaptionVisible = true;
						this.OutDataGrid.DataSource = ResultSet;
						this.OutDataGrid.Expand(-1);
					}
					else
					{
						this.OutDataGrid.CaptionVisible = false;
						this.OutDataGrid.DataSource = ResultSet.Tables[0];
					}

					// For MSSQL the result tab is chosen only when the output-row count equals the
					// table count; for other types, only when there are no output rows. Otherwise
					// the output tab chosen above stays.
					if(_connection.DBType ==DbCatalog.MSSQL)
					{
						if(this.OutParameterGrid.RowCount == ResultSet.Tables.Count)
						{
							this.tabControl1.SelectedIndex = 3;
						}
					}
					else
					{
						if(this.OutParameterGrid.RowCount == 0)
						{
							this.tabControl1.SelectedIndex = 3;
						}
					}

				}


			}
		}
		private void btnExecute_Click(object sender, System.EventArgs e)
		{
			// Rebuilds the script from the grid each time, so edits typed into the SQL editor are
			// replaced before execution.
			this.txtSQL.Text = this.GenerateSQL();
			string mysql = this.txtSQL.Text;
			try
			{
			if(DSN_TYPE == TDSN_TYPE.DSN_MYSQL)
			{
				this.txtSQL.Text = this.txtSQL.Text.Trim();
				string[] SQLs = this.txtSQL.Text.Split('\n');
				System.Data.DataSet ds = new DataSet();
				// For MySQL every line except the last runs separately, with trailing semicolons
				// removed; the last line goes to Fill. For example, "set @x=1;\ncall
				// p(@x);\nselect @x" makes two Execute calls and then fills from "select @x".
				for(int i = 0;i< SQLs.Length - 1;i++)
				{
					SQLs[i] = SQLs[i].TrimEnd();
					SQLs[i] = SQLs[i].TrimEnd(';');
					Connection.CEO.Execute(SQLs[i]);
				}
				if(SQLs.Length > 0)
				{
					SQLs[SQLs.Length-1] = SQLs[SQLs.Length-1].TrimEnd(';');
					mysql = SQLs[SQLs.Length-1].TrimEnd();
				}
			}
			this.ResultSet = new DataSet();
			
				// ToArray is typed as IDbDataParameter, and array covariance lets the result be
				// cast to IDataParameter[].
				_connection.DBAccess.Fill(this.ResultSet,mysql,(IDataParameter []) OutParameters.ToArray(typeof(IDbDataParameter)));

				DisplayOutParameter();
				
				MessageBox.Show(this,res.GetString(1),MessageboxTitle.Title.Information,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				// Any failure, from a MySQL statement, Fill or display, ends up in this exception
				// dialog.
				Garrevex.Windows.UI.ExceptionDialog.Show(res.GetString(3),MessageboxTitle.Title.Information,ex);
			}
		}

		/// <summary>
		/// Reads the object's parameters and writes name, direction, type and default value into
		/// grid columns 1 to 4, after setting RowCount and binding. A null list leaves zero rows.
		/// </summary>
		private void LoadParameter() 
		{
			Parameter parameter=new Parameter(this._objectName,_connection,this._objectType);
			if(this._objectType==EnumObjectType.Package )
				parameter.SetMember(this._memberName,this._overload);
			this.parameters = parameter.GetParameters();
			if(this.parameters!=null)
			{
				this.parameterList.RowCount = this.parameters.Count;
			}
			else
			{
				this.parameterList.RowCount = 0;
			}

			this.parameterList.Bind();
			if(this.parameters!=null)
			{
				for(int i=0;i<this.parameters.Count;i++)
				{
					ParameterDefinition pd = (ParameterDefinition)this.parameters[i];
					parameterList[i,1] = pd.Name;
					parameterList[i,2] = pd.ParameterType;
					if(DSN_TYPE==TDSN_TYPE.DSN_ORACLE && pd.DataType.StartsWith("PL/SQL "))
					{
						// Drops the seven-character "PL/SQL " prefix, so "PL/SQL TABLE" becomes
						// "TABLE".
						parameterList[i,3] = pd.DataType.Substring(7);
					}
					else
					{
						parameterList[i,3] = pd.DataType;
					}
					parameterList[i,4] = pd.DefaultValue;
				}
			}
			

			if(DSN_TYPE == TDSN_TYPE.DSN_MSSQL  || DSN_TYPE == TDSN_TYPE.DSN_MYSQL)
			{
				// A zero width hides column 5, because only the Oracle generator reads it.
				this.parameterList.TableStyles[0].GridColumnStyles[5].Width=0;
			}
			


		}
		/// <summary>
		/// Loads parameters, binds the output grid with columns 2 and 5 hidden, and visits each tab
		/// once before returning to the first. The selection handler is attached only afterwards,
		/// so these switches run no generation.
		/// </summary>
		private void FrmExecuteProcedure_Load(object sender, System.EventArgs e)
		{
			this.LoadParameter();
			this.OutParameterGrid.Bind();
			this.OutParameterGrid.TableStyles[0].GridColumnStyles[2].Width=0;
			this.OutParameterGrid.TableStyles[0].GridColumnStyles[5].Width=0;
			this.OutParameterGrid.RowCount = 0;
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.SelectedIndex = 1;
			this.tabControl1.SelectedIndex = 2;
			this.tabControl1.SelectedIndex = 3;
			this.tabControl1.SelectedIndex = 0;

			this.tabControl1.SelectionChanged +=new EventHandler(this.tabControl1_SelectionChanged);
			this.OutDataGrid.ParentRowsVisible = false;
		}

		private void FrmExecuteProcedure_Resize(object sender, System.EventArgs e)
		{
			// Keeps the Execute button centred horizontally as the control resizes.
			this.btnExecute.Left = (this.Width - this.btnExecute.Width)/2;
		}

		public int ID
		{
			get
			{
				return this._ID;
			}

		}
	}
}
