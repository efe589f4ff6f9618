/*
 * Shows a modal dialog where the user picks one of seven database kinds and enters server,
 * database, port and login, then turns these into a connection string exposed through
 * ConnectionString and databaseSourceType. A caller can set both properties before showing the
 * form, and the Load handler then parses the stored string back into the fields. Choosing a kind
 * in the radio group clears earlier input, shows or hides controls and fills in a default port;
 * the OLE DB kind opens a builder dialog instead. GetSourceConnectionString assembles the string
 * from the fields and is shared by the connection test, the database listing and OK. If it fails
 * on OK, the Closing handler keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Windows.UI;
using Garrevex.DbAccess;
using Garrevex.Data;
namespace Garrevex.Tool.SQLBuilder.Form 
{
	/// <summary>
	/// FrmConnection 的摘要说明。
	/// </summary>
	public class FrmConnection : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Source of localized messages and server label texts; it is created in the constructor
		/// after InitializeComponent.
		/// </summary>
		private MyResourceManager res;
				
		/// <summary>
		/// The selected database kind, set by the caller or by the radio group handler; every
		/// branch in building, parsing and enabling controls switches on it.
		/// </summary>
		private DbCatalog _databaseSourceType;		
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.OpenFileDialog openFile;
		private System.Windows.Forms.Label lblDataServer;
		private System.Windows.Forms.Label lblDataBase;
		private FlatButton btnSourceTest;
		private System.Windows.Forms.CheckBox chkSourceVerifyType;
		private System.Windows.Forms.ComboBox cmbSourceDataBase;
		private System.Windows.Forms.TextBox txtSourcePassword;
		private System.Windows.Forms.TextBox txtSourceUser;
		private FlatButton btnSourceRefresh;
		private FlatButton btnSourceNewODBC;
		private FlatButton btnOK;
		private FlatButton btnCancel;
		private Garrevex.Windows.UI.RadioGroup rdgDBType;
		private System.Windows.Forms.ComboBox txtSourceDataBase;
		/// <summary>
		/// 源数据库的类型
		/// </summary>
		public DbCatalog databaseSourceType
		{
			get{return _databaseSourceType;}
			set{_databaseSourceType = value;}
		}

		/// <summary>
		/// 连接字符串
		/// </summary>
		public string ConnectionString
		{
			get{return _sourceCONNString;}
			set{_sourceCONNString = value;}
		}

		/// <summary>
		/// Server names last fetched for the server combo; ClearSourceInfo sets it to null, which
		/// is why btnSourceRefresh_Click checks for null before AddRange.
		/// </summary>
		string[] _servers = new string[0];
		
		/// <summary>
		///  连接字符串
		/// </summary>
		string _sourceCONNString=""; 
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.Label lblPort;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public FrmConnection()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			res = new MyResourceManager(typeof(FrmConnection),true);
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmConnection));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.btnSourceNewODBC = new Garrevex.Windows.UI.FlatButton();
			this.btnSourceRefresh = new Garrevex.Windows.UI.FlatButton();
			this.chkSourceVerifyType = new System.Windows.Forms.CheckBox();
			this.cmbSourceDataBase = new System.Windows.Forms.ComboBox();
			this.txtSourcePassword = new System.Windows.Forms.TextBox();
			this.txtSourceUser = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblDataServer = new System.Windows.Forms.Label();
			this.btnSourceTest = new Garrevex.Windows.UI.FlatButton();
			this.lblDataBase = new System.Windows.Forms.Label();
			this.txtSourceDataBase = new System.Windows.Forms.ComboBox();
			this.openFile = new System.Windows.Forms.OpenFileDialog();
			this.btnOK = new Garrevex.Windows.UI.FlatButton();
			this.btnCancel = new Garrevex.Windows.UI.FlatButton();
			this.rdgDBType = new Garrevex.Windows.UI.RadioGroup();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.lblPort);
			this.groupBox1.Controls.Add(this.txtPort);
			this.groupBox1.Controls.Add(this.btnSourceNewODBC);
			this.groupBox1.Controls.Add(this.btnSourceRefresh);
			this.groupBox1.Controls.Add(this.chkSourceVerifyType);
			this.groupBox1.Controls.Add(this.cmbSourceDataBase);
			this.groupBox1.Controls.Add(this.txtSourcePassword);
			this.groupBox1.Controls.Add(this.txtSourceUser);
			this.groupBox1.Controls.Add(this.lblPassword);
			this.groupBox1.Controls.Add(this.lblUser);
			this.groupBox1.Controls.Add(this.lblDataServer);
			this.groupBox1.Controls.Add(this.btnSourceTest);
			this.groupBox1.Controls.Add(this.lblDataBase);
			this.groupBox1.Controls.Add(this.txtSourceDataBase);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// lblPort
			// 
			this.lblPort.AccessibleDescription = resources.GetString("lblPort.AccessibleDescription");
			this.lblPort.AccessibleName = resources.GetString("lblPort.AccessibleName");
			this.lblPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPort.Anchor")));
			this.lblPort.AutoSize = ((bool)(resources.GetObject("lblPort.AutoSize")));
			this.lblPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPort.Dock")));
			this.lblPort.Enabled = ((bool)(resources.GetObject("lblPort.Enabled")));
			this.lblPort.Font = ((System.Drawing.Font)(resources.GetObject("lblPort.Font")));
			this.lblPort.Image = ((System.Drawing.Image)(resources.GetObject("lblPort.Image")));
			this.lblPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPort.ImageAlign")));
			this.lblPort.ImageIndex = ((int)(resources.GetObject("lblPort.ImageIndex")));
			this.lblPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPort.ImeMode")));
			this.lblPort.Location = ((System.Drawing.Point)(resources.GetObject("lblPort.Location")));
			this.lblPort.Name = "lblPort";
			this.lblPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPort.RightToLeft")));
			this.lblPort.Size = ((System.Drawing.Size)(resources.GetObject("lblPort.Size")));
			this.lblPort.TabIndex = ((int)(resources.GetObject("lblPort.TabIndex")));
			this.lblPort.Text = resources.GetString("lblPort.Text");
			this.lblPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPort.TextAlign")));
			this.lblPort.Visible = ((bool)(resources.GetObject("lblPort.Visible")));
			// 
			// txtPort
			// 
			this.txtPort.AccessibleDescription = resources.GetString("txtPort.AccessibleDescription");
			this.txtPort.AccessibleName = resources.GetString("txtPort.AccessibleName");
			this.txtPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPort.Anchor")));
			this.txtPort.AutoSize = ((bool)(resources.GetObject("txtPort.AutoSize")));
			this.txtPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPort.BackgroundImage")));
			this.txtPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPort.Dock")));
			this.txtPort.Enabled = ((bool)(resources.GetObject("txtPort.Enabled")));
			this.txtPort.Font = ((System.Drawing.Font)(resources.GetObject("txtPort.Font")));
			this.txtPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPort.ImeMode")));
			this.txtPort.Location = ((System.Drawing.Point)(resources.GetObject("txtPort.Location")));
			this.txtPort.MaxLength = ((int)(resources.GetObject("txtPort.MaxLength")));
			this.txtPort.Multiline = ((bool)(resources.GetObject("txtPort.Multiline")));
			this.txtPort.Name = "txtPort";
			this.txtPort.PasswordChar = ((char)(resources.GetObject("txtPort.PasswordChar")));
			this.txtPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPort.RightToLeft")));
			this.txtPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPort.ScrollBars")));
			this.txtPort.Size = ((System.Drawing.Size)(resources.GetObject("txtPort.Size")));
			this.txtPort.TabIndex = ((int)(resources.GetObject("txtPort.TabIndex")));
			this.txtPort.Text = resources.GetString("txtPort.Text");
			this.txtPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPort.TextAlign")));
			this.txtPort.Visible = ((bool)(resources.GetObject("txtPort.Visible")));
			this.txtPort.WordWrap = ((bool)(resources.GetObject("txtPort.WordWrap")));
			// 
			// btnSourceNewODBC
			// 
			this.btnSourceNewODBC.AccessibleDescription = resources.GetString("btnSourceNewODBC.AccessibleDescription");
			this.btnSourceNewODBC.AccessibleName = resources.GetString("btnSourceNewODBC.AccessibleName");
			this.btnSourceNewODBC.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSourceNewODBC.Anchor")));
			this.btnSourceNewODBC.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSourceNewODBC.BackgroundImage")));
			this.btnSourceNewODBC.BorderColor = System.Drawing.Color.Gray;
			this.btnSourceNewODBC.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSourceNewODBC.Dock")));
			this.btnSourceNewODBC.Enabled = ((bool)(resources.GetObject("btnSourceNewODBC.Enabled")));
			this.btnSourceNewODBC.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSourceNewODBC.FlatStyle")));
			this.btnSourceNewODBC.Font = ((System.Drawing.Font)(resources.GetObject("btnSourceNewODBC.Font")));
			this.btnSourceNewODBC.Image = ((System.Drawing.Image)(resources.GetObject("btnSourceNewODBC.Image")));
			this.btnSourceNewODBC.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSourceNewODBC.ImageAlign")));
			this.btnSourceNewODBC.ImageIndex = ((int)(resources.GetObject("btnSourceNewODBC.ImageIndex")));
			this.btnSourceNewODBC.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSourceNewODBC.ImeMode")));
			this.btnSourceNewODBC.Location = ((System.Drawing.Point)(resources.GetObject("btnSourceNewODBC.Location")));
			this.btnSourceNewODBC.Name = "btnSourceNewODBC";
			this.btnSourceNewODBC.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSourceNewODBC.RightToLeft")));
			this.btnSourceNewODBC.Size = ((System.Drawing.Size)(resources.GetObject("btnSourceNewODBC.Size")));
			this.btnSourceNewODBC.TabIndex = ((int)(resources.GetObject("btnSourceNewODBC.TabIndex")));
			this.btnSourceNewODBC.Text = resources.GetString("btnSourceNewODBC.Text");
			this.btnSourceNewODBC.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSourceNewODBC.TextAlign")));
			this.btnSourceNewODBC.Visible = ((bool)(resources.GetObject("btnSourceNewODBC.Visible")));
			this.btnSourceNewODBC.Click += new System.EventHandler(this.btnSourceNewODBC_Click);
			// 
			// btnSourceRefresh
			// 
			this.btnSourceRefresh.AccessibleDescription = resources.GetString("btnSourceRefresh.AccessibleDescription");
			this.btnSourceRefresh.AccessibleName = resources.GetString("btnSourceRefresh.AccessibleName");
			this.btnSourceRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSourceRefresh.Anchor")));
			this.btnSourceRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSourceRefresh.BackgroundImage")));
			this.btnSourceRefresh.BorderColor = System.Drawing.Color.Gray;
			this.btnSourceRefresh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSourceRefresh.Dock")));
			this.btnSourceRefresh.Enabled = ((bool)(resources.GetObject("btnSourceRefresh.Enabled")));
			this.btnSourceRefresh.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSourceRefresh.FlatStyle")));
			this.btnSourceRefresh.Font = ((System.Drawing.Font)(resources.GetObject("btnSourceRefresh.Font")));
			this.btnSourceRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnSourceRefresh.Image")));
			this.btnSourceRefresh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSourceRefresh.ImageAlign")));
			this.btnSourceRefresh.ImageIndex = ((int)(resources.GetObject("btnSourceRefresh.ImageIndex")));
			this.btnSourceRefresh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSourceRefresh.ImeMode")));
			this.btnSourceRefresh.Location = ((System.Drawing.Point)(resources.GetObject("btnSourceRefresh.Location")));
			this.btnSourceRefresh.Name = "btnSourceRefresh";
			this.btnSourceRefresh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSourceRefresh.RightToLeft")));
			this.btnSourceRefresh.Size = ((System.Drawing.Size)(resources.GetObject("btnSourceRefresh.Size")));
			this.btnSourceRefresh.TabIndex = ((int)(resources.GetObject("btnSourceRefresh.TabIndex")));
			this.btnSourceRefresh.Text = resources.GetString("btnSourceRefresh.Text");
			this.btnSourceRefresh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSourceRefresh.TextAlign")));
			this.btnSourceRefresh.Visible = ((bool)(resources.GetObject("btnSourceRefresh.Visible")));
			this.btnSourceRefresh.Click += new System.EventHandler(this.btnSourceRefresh_Click);
			// 
			// chkSourceVerifyType
			// 
			this.chkSourceVerifyType.AccessibleDescription = resources.GetString("chkSourceVerifyType.AccessibleDescription");
			this.chkSourceVerifyType.AccessibleName = resources.GetString("chkSourceVerifyType.AccessibleName");
			this.chkSourceVerifyType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSourceVerifyType.Anchor")));
			this.chkSourceVerifyType.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSourceVerifyType.Appearance")));
			this.chkSourceVerifyType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSourceVerifyType.BackgroundImage")));
			this.chkSourceVerifyType.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSourceVerifyType.CheckAlign")));
			this.chkSourceVerifyType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSourceVerifyType.Dock")));
			this.chkSourceVerifyType.Enabled = ((bool)(resources.GetObject("chkSourceVerifyType.Enabled")));
			this.chkSourceVerifyType.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSourceVerifyType.FlatStyle")));
			this.chkSourceVerifyType.Font = ((System.Drawing.Font)(resources.GetObject("chkSourceVerifyType.Font")));
			this.chkSourceVerifyType.Image = ((System.Drawing.Image)(resources.GetObject("chkSourceVerifyType.Image")));
			this.chkSourceVerifyType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSourceVerifyType.ImageAlign")));
			this.chkSourceVerifyType.ImageIndex = ((int)(resources.GetObject("chkSourceVerifyType.ImageIndex")));
			this.chkSourceVerifyType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSourceVerifyType.ImeMode")));
			this.chkSourceVerifyType.Location = ((System.Drawing.Point)(resources.GetObject("chkSourceVerifyType.Location")));
			this.chkSourceVerifyType.Name = "chkSourceVerifyType";
			this.chkSourceVerifyType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSourceVerifyType.RightToLeft")));
			this.chkSourceVerifyType.Size = ((System.Drawing.Size)(resources.GetObject("chkSourceVerifyType.Size")));
			this.chkSourceVerifyType.TabIndex = ((int)(resources.GetObject("chkSourceVerifyType.TabIndex")));
			this.chkSourceVerifyType.Text = resources.GetString("chkSourceVerifyType.Text");
			this.chkSourceVerifyType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSourceVerifyType.TextAlign")));
			this.chkSourceVerifyType.Visible = ((bool)(resources.GetObject("chkSourceVerifyType.Visible")));
			this.chkSourceVerifyType.CheckedChanged += new System.EventHandler(this.chkSourceVerifyType_CheckedChanged);
			// 
			// cmbSourceDataBase
			// 
			this.cmbSourceDataBase.AccessibleDescription = resources.GetString("cmbSourceDataBase.AccessibleDescription");
			this.cmbSourceDataBase.AccessibleName = resources.GetString("cmbSourceDataBase.AccessibleName");
			this.cmbSourceDataBase.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbSourceDataBase.Anchor")));
			this.cmbSourceDataBase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbSourceDataBase.BackgroundImage")));
			this.cmbSourceDataBase.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbSourceDataBase.Dock")));
			this.cmbSourceDataBase.Enabled = ((bool)(resources.GetObject("cmbSourceDataBase.Enabled")));
			this.cmbSourceDataBase.Font = ((System.Drawing.Font)(resources.GetObject("cmbSourceDataBase.Font")));
			this.cmbSourceDataBase.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbSourceDataBase.ImeMode")));
			this.cmbSourceDataBase.IntegralHeight = ((bool)(resources.GetObject("cmbSourceDataBase.IntegralHeight")));
			this.cmbSourceDataBase.ItemHeight = ((int)(resources.GetObject("cmbSourceDataBase.ItemHeight")));
			this.cmbSourceDataBase.Location = ((System.Drawing.Point)(resources.GetObject("cmbSourceDataBase.Location")));
			this.cmbSourceDataBase.MaxDropDownItems = ((int)(resources.GetObject("cmbSourceDataBase.MaxDropDownItems")));
			this.cmbSourceDataBase.MaxLength = ((int)(resources.GetObject("cmbSourceDataBase.MaxLength")));
			this.cmbSourceDataBase.Name = "cmbSourceDataBase";
			this.cmbSourceDataBase.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbSourceDataBase.RightToLeft")));
			this.cmbSourceDataBase.Size = ((System.Drawing.Size)(resources.GetObject("cmbSourceDataBase.Size")));
			this.cmbSourceDataBase.Sorted = true;
			this.cmbSourceDataBase.TabIndex = ((int)(resources.GetObject("cmbSourceDataBase.TabIndex")));
			this.cmbSourceDataBase.Text = resources.GetString("cmbSourceDataBase.Text");
			this.cmbSourceDataBase.Visible = ((bool)(resources.GetObject("cmbSourceDataBase.Visible")));
			this.cmbSourceDataBase.DropDown += new System.EventHandler(this.cmbSourceDataBase_DropDown);
			this.cmbSourceDataBase.TextChanged += new System.EventHandler(this.cmbSourceDataBase_TextChanged);
			// 
			// txtSourcePassword
			// 
			this.txtSourcePassword.AccessibleDescription = resources.GetString("txtSourcePassword.AccessibleDescription");
			this.txtSourcePassword.AccessibleName = resources.GetString("txtSourcePassword.AccessibleName");
			this.txtSourcePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSourcePassword.Anchor")));
			this.txtSourcePassword.AutoSize = ((bool)(resources.GetObject("txtSourcePassword.AutoSize")));
			this.txtSourcePassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSourcePassword.BackgroundImage")));
			this.txtSourcePassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSourcePassword.Dock")));
			this.txtSourcePassword.Enabled = ((bool)(resources.GetObject("txtSourcePassword.Enabled")));
			this.txtSourcePassword.Font = ((System.Drawing.Font)(resources.GetObject("txtSourcePassword.Font")));
			this.txtSourcePassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSourcePassword.ImeMode")));
			this.txtSourcePassword.Location = ((System.Drawing.Point)(resources.GetObject("txtSourcePassword.Location")));
			this.txtSourcePassword.MaxLength = ((int)(resources.GetObject("txtSourcePassword.MaxLength")));
			this.txtSourcePassword.Multiline = ((bool)(resources.GetObject("txtSourcePassword.Multiline")));
			this.txtSourcePassword.Name = "txtSourcePassword";
			this.txtSourcePassword.PasswordChar = ((char)(resources.GetObject("txtSourcePassword.PasswordChar")));
			this.txtSourcePassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSourcePassword.RightToLeft")));
			this.txtSourcePassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtSourcePassword.ScrollBars")));
			this.txtSourcePassword.Size = ((System.Drawing.Size)(resources.GetObject("txtSourcePassword.Size")));
			this.txtSourcePassword.TabIndex = ((int)(resources.GetObject("txtSourcePassword.TabIndex")));
			this.txtSourcePassword.Text = resources.GetString("txtSourcePassword.Text");
			this.txtSourcePassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtSourcePassword.TextAlign")));
			this.txtSourcePassword.Visible = ((bool)(resources.GetObject("txtSourcePassword.Visible")));
			this.txtSourcePassword.WordWrap = ((bool)(resources.GetObject("txtSourcePassword.WordWrap")));
			// 
			// txtSourceUser
			// 
			this.txtSourceUser.AccessibleDescription = resources.GetString("txtSourceUser.AccessibleDescription");
			this.txtSourceUser.AccessibleName = resources.GetString("txtSourceUser.AccessibleName");
			this.txtSourceUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSourceUser.Anchor")));
			this.txtSourceUser.AutoSize = ((bool)(resources.GetObject("txtSourceUser.AutoSize")));
			this.txtSourceUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSourceUser.BackgroundImage")));
			this.txtSourceUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSourceUser.Dock")));
			this.txtSourceUser.Enabled = ((bool)(resources.GetObject("txtSourceUser.Enabled")));
			this.txtSourceUser.Font = ((System.Drawing.Font)(resources.GetObject("txtSourceUser.Font")));
			this.txtSourceUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSourceUser.ImeMode")));
			this.txtSourceUser.Location = ((System.Drawing.Point)(resources.GetObject("txtSourceUser.Location")));
			this.txtSourceUser.MaxLength = ((int)(resources.GetObject("txtSourceUser.MaxLength")));
			this.txtSourceUser.Multiline = ((bool)(resources.GetObject("txtSourceUser.Multiline")));
			this.txtSourceUser.Name = "txtSourceUser";
			this.txtSourceUser.PasswordChar = ((char)(resources.GetObject("txtSourceUser.PasswordChar")));
			this.txtSourceUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSourceUser.RightToLeft")));
			this.txtSourceUser.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtSourceUser.ScrollBars")));
			this.txtSourceUser.Size = ((System.Drawing.Size)(resources.GetObject("txtSourceUser.Size")));
			this.txtSourceUser.TabIndex = ((int)(resources.GetObject("txtSourceUser.TabIndex")));
			this.txtSourceUser.Text = resources.GetString("txtSourceUser.Text");
			this.txtSourceUser.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtSourceUser.TextAlign")));
			this.txtSourceUser.Visible = ((bool)(resources.GetObject("txtSourceUser.Visible")));
			this.txtSourceUser.WordWrap = ((bool)(resources.GetObject("txtSourceUser.WordWrap")));
			this.txtSourceUser.TextChanged += new System.EventHandler(this.cmbSourceDataBase_TextChanged);
			// 
			// lblPassword
			// 
			this.lblPassword.AccessibleDescription = resources.GetString("lblPassword.AccessibleDescription");
			this.lblPassword.AccessibleName = resources.GetString("lblPassword.AccessibleName");
			this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
			this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
			this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
			this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
			this.lblPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblPassword.Font")));
			this.lblPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblPassword.Image")));
			this.lblPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.ImageAlign")));
			this.lblPassword.ImageIndex = ((int)(resources.GetObject("lblPassword.ImageIndex")));
			this.lblPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPassword.ImeMode")));
			this.lblPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblPassword.Location")));
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPassword.RightToLeft")));
			this.lblPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblPassword.Size")));
			this.lblPassword.TabIndex = ((int)(resources.GetObject("lblPassword.TabIndex")));
			this.lblPassword.Text = resources.GetString("lblPassword.Text");
			this.lblPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.TextAlign")));
			this.lblPassword.Visible = ((bool)(resources.GetObject("lblPassword.Visible")));
			// 
			// lblUser
			// 
			this.lblUser.AccessibleDescription = resources.GetString("lblUser.AccessibleDescription");
			this.lblUser.AccessibleName = resources.GetString("lblUser.AccessibleName");
			this.lblUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUser.Anchor")));
			this.lblUser.AutoSize = ((bool)(resources.GetObject("lblUser.AutoSize")));
			this.lblUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUser.Dock")));
			this.lblUser.Enabled = ((bool)(resources.GetObject("lblUser.Enabled")));
			this.lblUser.Font = ((System.Drawing.Font)(resources.GetObject("lblUser.Font")));
			this.lblUser.Image = ((System.Drawing.Image)(resources.GetObject("lblUser.Image")));
			this.lblUser.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUser.ImageAlign")));
			this.lblUser.ImageIndex = ((int)(resources.GetObject("lblUser.ImageIndex")));
			this.lblUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUser.ImeMode")));
			this.lblUser.Location = ((System.Drawing.Point)(resources.GetObject("lblUser.Location")));
			this.lblUser.Name = "lblUser";
			this.lblUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUser.RightToLeft")));
			this.lblUser.Size = ((System.Drawing.Size)(resources.GetObject("lblUser.Size")));
			this.lblUser.TabIndex = ((int)(resources.GetObject("lblUser.TabIndex")));
			this.lblUser.Text = resources.GetString("lblUser.Text");
			this.lblUser.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUser.TextAlign")));
			this.lblUser.Visible = ((bool)(resources.GetObject("lblUser.Visible")));
			// 
			// lblDataServer
			// 
			this.lblDataServer.AccessibleDescription = resources.GetString("lblDataServer.AccessibleDescription");
			this.lblDataServer.AccessibleName = resources.GetString("lblDataServer.AccessibleName");
			this.lblDataServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDataServer.Anchor")));
			this.lblDataServer.AutoSize = ((bool)(resources.GetObject("lblDataServer.AutoSize")));
			this.lblDataServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDataServer.Dock")));
			this.lblDataServer.Enabled = ((bool)(resources.GetObject("lblDataServer.Enabled")));
			this.lblDataServer.Font = ((System.Drawing.Font)(resources.GetObject("lblDataServer.Font")));
			this.lblDataServer.Image = ((System.Drawing.Image)(resources.GetObject("lblDataServer.Image")));
			this.lblDataServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDataServer.ImageAlign")));
			this.lblDataServer.ImageIndex = ((int)(resources.GetObject("lblDataServer.ImageIndex")));
			this.lblDataServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDataServer.ImeMode")));
			this.lblDataServer.Location = ((System.Drawing.Point)(resources.GetObject("lblDataServer.Location")));
			this.lblDataServer.Name = "lblDataServer";
			this.lblDataServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDataServer.RightToLeft")));
			this.lblDataServer.Size = ((System.Drawing.Size)(resources.GetObject("lblDataServer.Size")));
			this.lblDataServer.TabIndex = ((int)(resources.GetObject("lblDataServer.TabIndex")));
			this.lblDataServer.Text = resources.GetString("lblDataServer.Text");
			this.lblDataServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDataServer.TextAlign")));
			this.lblDataServer.Visible = ((bool)(resources.GetObject("lblDataServer.Visible")));
			// 
			// btnSourceTest
			// 
			this.btnSourceTest.AccessibleDescription = resources.GetString("btnSourceTest.AccessibleDescription");
			this.btnSourceTest.AccessibleName = resources.GetString("btnSourceTest.AccessibleName");
			this.btnSourceTest.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSourceTest.Anchor")));
			this.btnSourceTest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSourceTest.BackgroundImage")));
			this.btnSourceTest.BorderColor = System.Drawing.Color.Gray;
			this.btnSourceTest.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSourceTest.Dock")));
			this.btnSourceTest.Enabled = ((bool)(resources.GetObject("btnSourceTest.Enabled")));
			this.btnSourceTest.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSourceTest.FlatStyle")));
			this.btnSourceTest.Font = ((System.Drawing.Font)(resources.GetObject("btnSourceTest.Font")));
			this.btnSourceTest.Image = ((System.Drawing.Image)(resources.GetObject("btnSourceTest.Image")));
			this.btnSourceTest.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSourceTest.ImageAlign")));
			this.btnSourceTest.ImageIndex = ((int)(resources.GetObject("btnSourceTest.ImageIndex")));
			this.btnSourceTest.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSourceTest.ImeMode")));
			this.btnSourceTest.Location = ((System.Drawing.Point)(resources.GetObject("btnSourceTest.Location")));
			this.btnSourceTest.Name = "btnSourceTest";
			this.btnSourceTest.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSourceTest.RightToLeft")));
			this.btnSourceTest.Size = ((System.Drawing.Size)(resources.GetObject("btnSourceTest.Size")));
			this.btnSourceTest.TabIndex = ((int)(resources.GetObject("btnSourceTest.TabIndex")));
			this.btnSourceTest.Text = resources.GetString("btnSourceTest.Text");
			this.btnSourceTest.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSourceTest.TextAlign")));
			this.btnSourceTest.Visible = ((bool)(resources.GetObject("btnSourceTest.Visible")));
			this.btnSourceTest.Click += new System.EventHandler(this.btnSourceTest_Click);
			// 
			// lblDataBase
			// 
			this.lblDataBase.AccessibleDescription = resources.GetString("lblDataBase.AccessibleDescription");
			this.lblDataBase.AccessibleName = resources.GetString("lblDataBase.AccessibleName");
			this.lblDataBase.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDataBase.Anchor")));
			this.lblDataBase.AutoSize = ((bool)(resources.GetObject("lblDataBase.AutoSize")));
			this.lblDataBase.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDataBase.Dock")));
			this.lblDataBase.Enabled = ((bool)(resources.GetObject("lblDataBase.Enabled")));
			this.lblDataBase.Font = ((System.Drawing.Font)(resources.GetObject("lblDataBase.Font")));
			this.lblDataBase.Image = ((System.Drawing.Image)(resources.GetObject("lblDataBase.Image")));
			this.lblDataBase.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDataBase.ImageAlign")));
			this.lblDataBase.ImageIndex = ((int)(resources.GetObject("lblDataBase.ImageIndex")));
			this.lblDataBase.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDataBase.ImeMode")));
			this.lblDataBase.Location = ((System.Drawing.Point)(resources.GetObject("lblDataBase.Location")));
			this.lblDataBase.Name = "lblDataBase";
			this.lblDataBase.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDataBase.RightToLeft")));
			this.lblDataBase.Size = ((System.Drawing.Size)(resources.GetObject("lblDataBase.Size")));
			this.lblDataBase.TabIndex = ((int)(resources.GetObject("lblDataBase.TabIndex")));
			this.lblDataBase.Text = resources.GetString("lblDataBase.Text");
			this.lblDataBase.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDataBase.TextAlign")));
			this.lblDataBase.Visible = ((bool)(resources.GetObject("lblDataBase.Visible")));
			// 
			// txtSourceDataBase
			// 
			this.txtSourceDataBase.AccessibleDescription = resources.GetString("txtSourceDataBase.AccessibleDescription");
			this.txtSourceDataBase.AccessibleName = resources.GetString("txtSourceDataBase.AccessibleName");
			this.txtSourceDataBase.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSourceDataBase.Anchor")));
			this.txtSourceDataBase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSourceDataBase.BackgroundImage")));
			this.txtSourceDataBase.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSourceDataBase.Dock")));
			this.txtSourceDataBase.Enabled = ((bool)(resources.GetObject("txtSourceDataBase.Enabled")));
			this.txtSourceDataBase.Font = ((System.Drawing.Font)(resources.GetObject("txtSourceDataBase.Font")));
			this.txtSourceDataBase.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSourceDataBase.ImeMode")));
			this.txtSourceDataBase.IntegralHeight = ((bool)(resources.GetObject("txtSourceDataBase.IntegralHeight")));
			this.txtSourceDataBase.ItemHeight = ((int)(resources.GetObject("txtSourceDataBase.ItemHeight")));
			this.txtSourceDataBase.Location = ((System.Drawing.Point)(resources.GetObject("txtSourceDataBase.Location")));
			this.txtSourceDataBase.MaxDropDownItems = ((int)(resources.GetObject("txtSourceDataBase.MaxDropDownItems")));
			this.txtSourceDataBase.MaxLength = ((int)(resources.GetObject("txtSourceDataBase.MaxLength")));
			this.txtSourceDataBase.Name = "txtSourceDataBase";
			this.txtSourceDataBase.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSourceDataBase.RightToLeft")));
			this.txtSourceDataBase.Size = ((System.Drawing.Size)(resources.GetObject("txtSourceDataBase.Size")));
			this.txtSourceDataBase.TabIndex = ((int)(resources.GetObject("txtSourceDataBase.TabIndex")));
			this.txtSourceDataBase.Text = resources.GetString("txtSourceDataBase.Text");
			this.txtSourceDataBase.Visible = ((bool)(resources.GetObject("txtSourceDataBase.Visible")));
			this.txtSourceDataBase.DropDown += new System.EventHandler(this.txtSourceDataBase_DropDown);
			// 
			// openFile
			// 
			this.openFile.Filter = resources.GetString("openFile.Filter");
			this.openFile.Title = resources.GetString("openFile.Title");
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = resources.GetString("btnOK.AccessibleDescription");
			this.btnOK.AccessibleName = resources.GetString("btnOK.AccessibleName");
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.BorderColor = System.Drawing.Color.Gray;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK.Dock")));
			this.btnOK.Enabled = ((bool)(resources.GetObject("btnOK.Enabled")));
			this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK.FlatStyle")));
			this.btnOK.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Font")));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.ImageAlign")));
			this.btnOK.ImageIndex = ((int)(resources.GetObject("btnOK.ImageIndex")));
			this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK.ImeMode")));
			this.btnOK.Location = ((System.Drawing.Point)(resources.GetObject("btnOK.Location")));
			this.btnOK.Name = "btnOK";
			this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK.RightToLeft")));
			this.btnOK.Size = ((System.Drawing.Size)(resources.GetObject("btnOK.Size")));
			this.btnOK.TabIndex = ((int)(resources.GetObject("btnOK.TabIndex")));
			this.btnOK.Text = resources.GetString("btnOK.Text");
			this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.TextAlign")));
			this.btnOK.Visible = ((bool)(resources.GetObject("btnOK.Visible")));
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
			this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.BorderColor = System.Drawing.Color.Gray;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
			this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
			this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
			this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
			this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
			this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
			this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
			this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
			this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
			this.btnCancel.Text = resources.GetString("btnCancel.Text");
			this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
			this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
			// 
			// rdgDBType
			// 
			this.rdgDBType.AccessibleDescription = resources.GetString("rdgDBType.AccessibleDescription");
			this.rdgDBType.AccessibleName = resources.GetString("rdgDBType.AccessibleName");
			this.rdgDBType.Align = Garrevex.Windows.UI.enumAlign.HAlign;
			this.rdgDBType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdgDBType.Anchor")));
			this.rdgDBType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdgDBType.BackgroundImage")));
			this.rdgDBType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdgDBType.Dock")));
			this.rdgDBType.Enabled = ((bool)(resources.GetObject("rdgDBType.Enabled")));
			this.rdgDBType.Font = ((System.Drawing.Font)(resources.GetObject("rdgDBType.Font")));
			this.rdgDBType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdgDBType.ImeMode")));
			this.rdgDBType.Items.Add("Or&acle");
			this.rdgDBType.Items.Add("&MS SQL Server");
			this.rdgDBType.Items.Add("Sybase");
			this.rdgDBType.Items.Add("IBM DB2");
			this.rdgDBType.Items.Add("MySQL");
			this.rdgDBType.Items.Add("O&le DB");
			this.rdgDBType.Items.Add("O&DBC");
			this.rdgDBType.Location = ((System.Drawing.Point)(resources.GetObject("rdgDBType.Location")));
			this.rdgDBType.Name = "rdgDBType";
			this.rdgDBType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdgDBType.RightToLeft")));
			this.rdgDBType.SelectedIndex = -1;
			this.rdgDBType.Size = ((System.Drawing.Size)(resources.GetObject("rdgDBType.Size")));
			this.rdgDBType.TabIndex = ((int)(resources.GetObject("rdgDBType.TabIndex")));
			this.rdgDBType.TabStop = false;
			this.rdgDBType.Text = resources.GetString("rdgDBType.Text");
			this.rdgDBType.Visible = ((bool)(resources.GetObject("rdgDBType.Visible")));
			this.rdgDBType.ItemCheckedChanged += new Garrevex.Windows.UI.RadioGroup.ItemCheckedChangedHandler(this.rdgDBType_ItemCheckedChanged);
			this.rdgDBType.ItemClick += new Garrevex.Windows.UI.RadioGroup.ItemClickHandler(this.rdgDBType_ItemClick);
			// 
			// FrmConnection
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.rdgDBType);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmConnection";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmConnection_Closing);
			this.Load += new System.EventHandler(this.frmNewTaskWizard_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#region Event Handling
		// event handling methods
		private void wizardTask_FinishClick(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void wizardTask_CancelClick(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// 测试数据源连接
		/// </summary>
		/// <returns>true成功，false失败</returns>
		private bool TestConnection()
		{
			// Builds the string first; if building fails, this returns false without opening
			// anything, since GetSourceConnectionString shows its own message.
			bool blnResult = false;
			if(GetSourceConnectionString())
			{
				IDbAccess dal = DbAccessFactory.CreateInstance(_sourceCONNString,_databaseSourceType);
				IDbConnection conn = dal.Connection;
				try
				{
					conn.Open();
					blnResult = true;
				}
				catch(Exception exp)
				{
					ExceptionDialog.Show(res.GetString("TestConnection.M1"),MessageboxTitle.Title.Error,exp);
					blnResult = false;
				}
				finally
				{
					// The connection is open only if Open succeeded; either way it is disposed, so
					// the test never leaves a connection behind.
					if(conn.State == ConnectionState.Open)
					{
						conn.Close();
					}
					conn.Dispose();
				}
			}
			return blnResult;
		}
		/// <summary>
		/// 取源连接字符串
		/// </summary>
		/// <returns></returns>
		private bool GetSourceConnectionString()
		{
			bool blnResult=false;
			switch(_databaseSourceType)
			{
				// None means no kind has been chosen yet, so the user is told to pick one and no
				// string is produced.
				case DbCatalog.None:
					ExceptionDialog.Show(res.GetString("GetSourceConnectionString.M1"),MessageboxTitle.Title.Information,"");
					blnResult = false;
					break;
				case DbCatalog.MSSQL:
					// For example, server "srv", database "pubs", user "sa" and password "pw" give
					// "Data Source=srv;database=pubs;user=sa;password=pw".
					_sourceCONNString = "Data Source=" + cmbSourceDataBase.Text.Trim();
					// The length check guarantees that uText[0] and Substring(1,2) exist; a
					// drive-letter path such as "C:\data\x.mdf" becomes an attached file, while a
					// name such as "pubs" falls to database.
					if(txtSourceDataBase.Text.Length>3)
					{
						string uText = txtSourceDataBase.Text.ToUpper();
						if((uText[0]>='A' && uText[0]<='Z') && (uText.Substring(1,2)==":\\"))
						{
							// 附加存储方式
							_sourceCONNString += ";AttachDbFilename="+ txtSourceDataBase.Text +";";
						}
						else
						{
							//库的引用，即所属数据库
							_sourceCONNString += ";database="+ txtSourceDataBase.Text +";";
						}
					}
					else
					{
						//库的引用，即所属数据库
						_sourceCONNString += ";database="+ txtSourceDataBase.Text +";";
					}
					// Both database branches above end with ";", so the login part is appended
					// without its own separator.
					if(chkSourceVerifyType.Checked)
					{
						_sourceCONNString += "Integrated Security=SSPI";
					}
					else
					{
						_sourceCONNString += "user="+ txtSourceUser.Text.Trim() + ";password="+ txtSourcePassword.Text.Trim();
					}
					blnResult = true;
					break;
				case DbCatalog.ORACLE:
					if(chkSourceVerifyType.Checked)
					{
						_sourceCONNString = "Data Source="+ cmbSourceDataBase.Text.Trim() + ";Integrated Security=yes";
					}
					else
					{
						_sourceCONNString = "Data Source="+ cmbSourceDataBase.Text.Trim() + ";User ID=" + txtSourceUser.Text.Trim() +";Password="+ txtSourcePassword.Text.Trim();
					}
					blnResult = true;
					break;
				// The OLE DB string is produced whole by the builder dialog in
				// rdgDBType_ItemClick; null means ClearSourceInfo ran and no builder result has
				// arrived since.
				case DbCatalog.OLEDB:
					if(_sourceCONNString==null)
					{
						MessageBox.Show(this,res.GetString("GetSourceConnectionString.M2"),"",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						blnResult = false;
					}
					else
					{
						blnResult = true;
					}
					break;
				case DbCatalog.SYBASE:
					_sourceCONNString = "Data Source="+ cmbSourceDataBase.Text.Trim() + ";Database=" + txtSourceDataBase.Text;
					if(chkSourceVerifyType.Checked)
					{
						_sourceCONNString += ";Integrated Security=SSPI";
					}
					else
					{
						_sourceCONNString += ";User ID=" + txtSourceUser.Text.Trim() +";Password="+ txtSourcePassword.Text.Trim();
					}
					// Port is added only when entered; choosing Sybase pre-fills 5000, giving for
					// example "...;Port=5000".
					if(txtPort.Text.Trim()!="")
					{
						_sourceCONNString +=  ";Port=" + txtPort.Text.Trim();
					}

					blnResult = true;
					break;
				case DbCatalog.IBMDB2:
					// The server and port go together as "db01:50000", the form the load code splits.
					_sourceCONNString = "Server=" + cmbSourceDataBase.Text.Trim() + (txtPort.Text.Trim()!="" ? ":" + txtPort.Text.Trim() : "") + ";Database=" + txtSourceDataBase.Text;
					if(chkSourceVerifyType.Checked)
					{
						_sourceCONNString += ";Integrated Security=SSPI";
					}
					else
					{
						_sourceCONNString += ";UID=" + txtSourceUser.Text.Trim() +";PWD="+ txtSourcePassword.Text.Trim();
					}
					blnResult = true;
					break;
				case DbCatalog.MySQL:
					// For example, server "db" with the MySQL default port gives
					// "server=db;database=...;user id=...;password=...;port=3306".
					_sourceCONNString = "server="+ cmbSourceDataBase.Text.Trim() + ";database=" + txtSourceDataBase.Text;
					if(chkSourceVerifyType.Checked)
					{
						_sourceCONNString += ";Integrated Security=SSPI";
					}
					else
					{
						_sourceCONNString += ";user id=" + txtSourceUser.Text.Trim() +";password="+ txtSourcePassword.Text.Trim();
					}
					if(txtPort.Text.Trim() !="" )
					{
						_sourceCONNString += ";port=" + txtPort.Text.Trim();
					}
					blnResult = true;
					break;
				case DbCatalog.ODBC:
					if(chkSourceVerifyType.Checked)
					{
						_sourceCONNString = "DSN=" + cmbSourceDataBase.Text.Trim() + ";Trusted_Connection=yes";
					}
					else
					{
						_sourceCONNString = "DSN=" + cmbSourceDataBase.Text.Trim() + ";Uid=" + txtSourceUser.Text.Trim() +";Pwd="+ txtSourcePassword.Text.Trim();
					}
					blnResult = true;
					break;
			}
			return blnResult;
		}
	
		/// <summary>
		/// 获取数据库服务器列表
		/// </summary>
		private void GetServersList()
		{
			// The result may be null, so the caller checks it before filling the combo.
			this._servers = DataBaseInfo.GetDataBaseServer(_databaseSourceType);
		}
	
		/// <summary>
		/// 控件可用状况
		/// </summary>
		private void ChangeSourceControlState()
		{
			// Setting Checked fires chkSourceVerifyType_CheckedChanged, which re-enables the user
			// and password boxes before the OLE DB branch may disable them again.
			chkSourceVerifyType.Checked = false;//作验证方式改变时，恢复验证方式为数据库验证方式
			if(_databaseSourceType != DbCatalog.OLEDB)
			{
				cmbSourceDataBase.Enabled = true;
				txtSourceUser.Enabled = true;
				txtSourcePassword.Enabled = true;
				lblDataServer.Enabled = true;
				lblUser.Enabled = true;
				lblPassword.Enabled = true;
				chkSourceVerifyType.Enabled = true;
			}
			else
			{
				cmbSourceDataBase.Enabled = false;
				txtSourceUser.Enabled = false;
				txtSourcePassword.Enabled = false;
				lblDataServer.Enabled = false;
				lblUser.Enabled = false;
				lblPassword.Enabled = false;
				chkSourceVerifyType.Enabled = false;
			}

			// Only Sybase, MySQL and IBM DB2 take a port from txtPort when the string is built.
			if(_databaseSourceType == DbCatalog.SYBASE || _databaseSourceType == DbCatalog.MySQL || _databaseSourceType==DbCatalog.IBMDB2)
			{
				lblPort.Visible = true;
				txtPort.Visible = true;
			}
			else
			{
				lblPort.Visible = false;
				txtPort.Visible = false;
			}

			if(_databaseSourceType == DbCatalog.MSSQL || _databaseSourceType == DbCatalog.SYBASE || 
				_databaseSourceType==DbCatalog.IBMDB2 || _databaseSourceType==DbCatalog.MySQL)
			{
				lblDataBase.Enabled = true;
				txtSourceDataBase.Enabled = true;
			}
			else
			{
				lblDataBase.Enabled = false;
				txtSourceDataBase.Enabled = false;
			}

			if(_databaseSourceType == DbCatalog.ODBC)
			{
				btnSourceNewODBC.Visible = true;
			}
			else
			{
				btnSourceNewODBC.Visible = false;
			}
		}
		/// <summary>
		/// 清除源连接信息
		/// </summary>
		private void ClearSourceInfo()
		{
			// Null rather than an empty string, which the OLE DB branch of
			// GetSourceConnectionString treats as "no string yet".
			_sourceCONNString = null;
			cmbSourceDataBase.Text = "";
			_servers = null;
			cmbSourceDataBase.Items.Clear();
		}

		/// <summary>
		/// 根据数据库类型查出相应的rdgIndex
		/// </summary>
		/// <param name="dbType"></param>
		/// <returns></returns>
		private int GetRdgIndex(DbCatalog dbType)
		{
			// Indices follow the order in which items are added to rdgDBType in
			// InitializeComponent; GetDBTypeByRdgIndex is the inverse, and unknown input maps to
			// -1 or None.
			switch (dbType)
			{
				case DbCatalog.ORACLE:
					return 0;		// Oracle
				case DbCatalog.MSSQL:
					return 1;		// SQL Server
				case DbCatalog.SYBASE:
					return 2;		// Sybase
				case DbCatalog.IBMDB2:
					return 3;		// DB2
				case DbCatalog.MySQL:
					return 4;		// MySQL
				case DbCatalog.OLEDB:
					return 5;		// OLE
				case DbCatalog.ODBC:
					return 6;		// ODBC
			}
			return -1;
		}

		/// <summary>
		/// 根据index 取得数据库类型
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private DbCatalog GetDBTypeByRdgIndex(int index)
		{
			switch (index)
			{
				case 0:
					return DbCatalog.ORACLE;
				case 1:
					return DbCatalog.MSSQL;
				case 2:
					return DbCatalog.SYBASE;
				case 3:
					return DbCatalog.IBMDB2;
				case 4:
					return DbCatalog.MySQL;
				case 5:
					return DbCatalog.OLEDB;
				case 6:
					return DbCatalog.ODBC;
			}
			return DbCatalog.None;
		}
		#endregion

		private void frmNewTaskWizard_Load(object sender, System.EventArgs e)
		{
			// The field starts as "", so fields are prefilled only when a caller has set
			// ConnectionString.
			if(_sourceCONNString != "")
			{
				//初始化
				rdgDBType.ItemCheckedChanged -=new Garrevex.Windows.UI.RadioGroup.ItemCheckedChangedHandler(this.rdgDBType_ItemCheckedChanged);
				// The handler is detached around this assignment so that setting SelectedIndex
				// does not run rdgDBType_ItemCheckedChanged, which would clear the string about to
				// be parsed.
				rdgDBType.SelectedIndex = GetRdgIndex(_databaseSourceType);
				rdgDBType.ItemCheckedChanged +=new Garrevex.Windows.UI.RadioGroup.ItemCheckedChangedHandler(this.rdgDBType_ItemCheckedChanged);
				ChangeSourceControlState();
				OleCSNInfo  info = new OleCSNInfo(databaseSourceType,_sourceCONNString);
				switch(_databaseSourceType)
				{
					case DbCatalog.ODBC:
						cmbSourceDataBase.Text = info.ODBCDSN;
						break;
					case DbCatalog.OLEDB:
						cmbSourceDataBase.Text = info.DataSourceName;
						break;
					case DbCatalog.ORACLE:
						cmbSourceDataBase.Text = info.GetProperty("Data Source");
						break;
					case DbCatalog.MySQL:
						cmbSourceDataBase.Text = info.GetProperty("server");
						txtSourceDataBase.Text = info.GetProperty("database");
						txtPort.Text = info.GetProperty("port");
						break;
					case DbCatalog.MSSQL:
					case DbCatalog.SYBASE:
					{
						cmbSourceDataBase.Text = info.GetProperty("Data Source");
						txtSourceDataBase.Text = info.GetProperty("database");
						// Falls back to the Initial Catalog key when no database key is present.
						if(txtSourceDataBase.Text=="")
						{
							txtSourceDataBase.Text = info.GetProperty("Initial Catalog");
						}
						break;
					}
					case DbCatalog.IBMDB2:
					{
						string server = info.GetProperty("Server");
						// For example, "db01:50000" gives port "50000" and server "db01"; with no
						// colon, the whole value is the server.
						int i = server.IndexOf(":");
						if(i>0)
						{
							txtPort.Text = server.Substring(i+1);
						}
						cmbSourceDataBase.Text = i>=0 ? server.Substring(0,i) : server;
						txtSourceDataBase.Text = info.GetProperty("Database");
						break;
					}
				}
				
			
				// The Sybase port is read after the switch because the MSSQL and Sybase case share
				// its code.
				if(_databaseSourceType == DbCatalog.SYBASE)
				{
					txtPort.Text = info.GetProperty("Port");
				}
				
				if(_databaseSourceType != DbCatalog.OLEDB)
				{
					txtSourceUser.Text= info.UserID;
					txtSourcePassword.Text= info.Password;
					// Only the exact value "SSPI" ticks the Windows-login box.
					if(info.GetProperty("Integrated Security")=="SSPI")
					{
						chkSourceVerifyType.Checked = true;
					}
				}
				
			}
		}

		
		private void chkSourceVerifyType_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkSourceVerifyType.Checked)
			{
				lblUser.Enabled = false;
				lblPassword.Enabled = false;
				txtSourceUser.Enabled = false;
				txtSourcePassword.Enabled = false;
			}
			else
			{
				lblUser.Enabled = true;
				lblPassword.Enabled = true;
				txtSourceUser.Enabled = true;
				txtSourcePassword.Enabled = true;
			}
		}

		private void rbtnSourceXml_Click(object sender, System.EventArgs e)
		{
			ClearSourceInfo();
			ChangeSourceControlState();

		}

		private void btnSourceTest_Click(object sender, System.EventArgs e)
		{
			if(this.TestConnection())
			{
				// A message is shown only on success; failures are already reported inside
				// TestConnection.
				MessageBox.Show(this, res.GetString("btnSourceTest_Click.M1"),MessageboxTitle.Title.Information,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void btnSourceRefresh_Click(object sender, System.EventArgs e)
		{
			ClearSourceInfo();
			// The wait cursor covers the server lookup, which runs on the UI thread.
			this.Cursor = Cursors.WaitCursor;
			GetServersList();
			this.Cursor = Cursors.Default;
			if(this._servers != null)
				cmbSourceDataBase.Items.AddRange(_servers);
		}

		private void btnSourceNewODBC_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			System.Diagnostics.ProcessStartInfo ps = new System.Diagnostics.ProcessStartInfo();
			// Starts the ODBC data source administrator so the user can create a DSN; it is not
			// waited for, and disposing the Process object does not end it.
			ps.FileName = "odbcad32.exe";
			p.StartInfo=ps;
			p.Start();
			p.Dispose();

		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// btnOK carries DialogResult.OK, so the form starts closing after this Click; a false
			// result makes FrmConnection_Closing cancel that close.
			allowClose = GetSourceConnectionString();
		}

		private void rdgDBType_ItemCheckedChanged(Garrevex.Windows.UI.RadioGroup sender, int oldCheckedIndex, int newCheckedIndex)
		{
			// Switching kinds discards the earlier string and server list before the new kind is
			// stored and controls are updated.
			this.ClearSourceInfo();	
			DbCatalog i = GetDBTypeByRdgIndex(newCheckedIndex);
			_databaseSourceType = i;
			ChangeSourceControlState();
			switch(i)
			{
				case DbCatalog.MSSQL:
					lblDataServer.Text  = res.GetString(1);
					break;
				case DbCatalog.ORACLE:
					lblDataServer.Text  = res.GetString(2);
					break;
				case DbCatalog.SYBASE:
					lblDataServer.Text  = res.GetString(1);
					// Port defaults are written after ChangeSourceControlState has made the port
					// box visible.
					txtPort.Text =  "5000";//Sybase默认服务端口
					break;
				case DbCatalog.MySQL:
					lblDataServer.Text = res.GetString(1);
					txtPort.Text =  "3306";//MySql默认服务端口
					break;
				case DbCatalog.IBMDB2:
					lblDataServer.Text  = res.GetString(1);
					txtPort.Text =  "50000";//DB2默认服务端口
					break;
				case DbCatalog.ODBC:
					lblDataServer.Text  = res.GetString(3);
					break;
			}
		}

		private void cmbSourceDataBase_DropDown(object sender, System.EventArgs e)
		{
			// Server lists are loaded automatically only for these three kinds, and only while the
			// combo is empty; other kinds keep it empty for free typing.
			if(this._databaseSourceType==DbCatalog.MSSQL || this._databaseSourceType==DbCatalog.ORACLE || this._databaseSourceType==DbCatalog.ODBC )
			{
				if(cmbSourceDataBase.Items.Count==0)
				{
					btnSourceRefresh_Click(cmbSourceDataBase,EventArgs.Empty);
				}
			}
			else
			{
				cmbSourceDataBase.Items.Clear();
			}
		}

		private void rdgDBType_ItemClick(Garrevex.Windows.UI.RadioGroup sender, int index)
		{
			DbCatalog type = GetDBTypeByRdgIndex(index);
			if(type == DbCatalog.OLEDB)
			{
				cmbSourceDataBase.Text="";
				cmbSourceDataBase.Items.Clear();
				DbCatalog oldDBType = _databaseSourceType;
				_databaseSourceType = DbCatalog.OLEDB;
				ADOCSNBuilder builder = new ADOCSNBuilder();
				// The builder starts prefilled only when the previous kind was already OLE DB and
				// a string exists.
				if(_sourceCONNString != "" && _sourceCONNString!=null && oldDBType == DbCatalog.OLEDB)
				{
					OleCSNInfo info = new OleCSNInfo(_sourceCONNString);
					builder.ConnectionString = _sourceCONNString;
				}
				// The form handle is passed as owner so the builder dialog stays over this form.
				builder.Owner = this.Handle.ToInt32();
				builder.ShowDialog();
				// Whatever the builder returns becomes the connection string, which the OLE DB
				// branch of GetSourceConnectionString later checks for null.
				_sourceCONNString  = builder.ConnectionString;
				ChangeSourceControlState();
			}
		}

		private void txtSourceDataBase_DropDown(object sender, System.EventArgs e)
		{
			//获取数据库
			try
			{
				if(GetSourceConnectionString())
				{
					// The kind is taken from the radio selection, and the string has just been
					// rebuilt from the current fields.
					DBConnection conn = new DBConnection(GetDBTypeByRdgIndex(rdgDBType.SelectedIndex),this._sourceCONNString);
					conn.Open();
					// MySQL is listed in MySQL mode, and every other kind in Sybase mode.
					Garrevex.Data.DBInfo.DBOrSchemaList list = new Garrevex.Data.DBInfo.DBOrSchemaList(conn,conn.DBType ==DbCatalog.MySQL? TDSN_TYPE.DSN_MYSQL: TDSN_TYPE.DSN_SYBASE);
					txtSourceDataBase.Items.Clear();
					txtSourceDataBase.Items.AddRange(list.GetDBOrSchemaList().ToArray());
				}
			}
			catch(Exception exp)
			{
				// Any failure, including failing to open the connection, is shown as the full
				// exception text, and the list is left as it was.
				MessageBox.Show(exp.ToString());
			}
		}

		private void cmbSourceDataBase_TextChanged(object sender, System.EventArgs e)
		{
			// Also wired to txtSourceUser.TextChanged: a change of server or user clears the
			// cached database list so the next dropdown queries again.
			txtSourceDataBase.Items.Clear();
		}

		/// <summary>
		/// Starts true so that Cancel and the window close box are never blocked.
		/// </summary>
		private bool allowClose = true;
		private void FrmConnection_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !allowClose;
			// Reset right away so that only the close attempt just after a failed OK is stopped.
			allowClose = true;
		}
	}
}
