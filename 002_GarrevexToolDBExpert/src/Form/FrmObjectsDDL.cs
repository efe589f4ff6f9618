/*
 * Lets the user pick database objects and script options, then builds their DDL on a background
 * thread and either previews it, saves it to one file, or saves one file per object. Load fills a
 * checked list from Objects, with an extra "all" entry placed at index 0. The Preview and OK
 * handlers set doWhat (1 preview, 2 single file, 3 one file per object) and filePath, then call
 * BeginGetDDL, which starts the nested GetObjectDDL worker. The worker raises AfterFinishedOne
 * once per object. The handler moves that call onto the UI thread, collects or writes the DDL, and
 * advances the progress bar; after the last object it restores the buttons. Abort and Dispose both
 * abort the worker thread.
 */
using System.Resources;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.Data.DDL;
using Garrevex.Windows.UI;
using System.ComponentModel;
using System.IO;
using System;
using System.Threading;
using Garrevex.Windows.UI.SQLEditor;
using System.Drawing;
using System.Data;
using Garrevex.Windows;
using System.Text;

namespace Garrevex.Tool.DBExpert.Form {
	internal class FrmObjectsDDL : System.Windows.Forms.UserControl, IMDIChild  {
		private Crownwood.Magic.Controls.TabControl tabControl1;
		private Crownwood.Magic.Controls.TabPage TabObjectList;
		private Crownwood.Magic.Controls.TabPage TabScriptOption;
		private System.Windows.Forms.GroupBox groupBox1;
		private CheckedListBox chkObjectList;
		private TPanel tPanel1;
		private FlatButton btnOK;
		private FlatButton btnPreview;
		private TPanel tPanel2;
		private FlatControl flatControl1;
		private System.Windows.Forms.CheckBox chkIndex;
		private System.Windows.Forms.CheckBox chkPK;
		private System.Windows.Forms.CheckBox chkCheck;
		private System.Windows.Forms.CheckBox chkStorage;
		private System.Windows.Forms.CheckBox chkTrigger;
		private System.Windows.Forms.CheckBox chkFK;
		private System.Windows.Forms.ProgressBar progressBar1;
		private RadioGroup rgpFileEncoding;
		private RadioGroup rdgFile;

		/// <summary>
		///  必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private FlatButton btnAbort;
		private System.Windows.Forms.CheckBox chkComment;
		private FlatButton btnUp;
		private FlatButton btnDown;

		private System.Windows.Forms.ImageList imageList1;
		private MyResourceManager res;

		/// <summary>
		/// Objects starts empty and is copied into the list only in Load, so callers must fill it
		/// before the control loads; they must also set ObjectType and Connection.
		/// </summary>
		public FrmObjectsDDL(int id) {
			InitializeComponent();
			_objects = new TStringList();
			res = new MyResourceManager(this.GetType(), true);
			_ID = id;
		}
		
		public int ID {
			get { return _ID; }
		}


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				FrmObjectsDDL_Closed(this, EventArgs.Empty);
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 代码

		private int _ID;
		public bool Modified {
			get {
				return true;
			}
		}
		#region Component 设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmObjectsDDL));
			this.tabControl1 = new Crownwood.Magic.Controls.TabControl();
			this.TabObjectList = new Crownwood.Magic.Controls.TabPage();
			this.btnDown = new Garrevex.Windows.UI.FlatButton();
			this.btnUp = new Garrevex.Windows.UI.FlatButton();
			this.flatControl1 = new Garrevex.Windows.UI.FlatControl();
			this.chkObjectList = new System.Windows.Forms.CheckedListBox();
			this.TabScriptOption = new Crownwood.Magic.Controls.TabPage();
			this.tPanel2 = new Garrevex.Windows.UI.TPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkFK = new System.Windows.Forms.CheckBox();
			this.chkCheck = new System.Windows.Forms.CheckBox();
			this.chkStorage = new System.Windows.Forms.CheckBox();
			this.chkIndex = new System.Windows.Forms.CheckBox();
			this.chkPK = new System.Windows.Forms.CheckBox();
			this.chkTrigger = new System.Windows.Forms.CheckBox();
			this.chkComment = new System.Windows.Forms.CheckBox();
			this.rgpFileEncoding = new Garrevex.Windows.UI.RadioGroup();
			this.rdgFile = new Garrevex.Windows.UI.RadioGroup();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.tPanel1 = new Garrevex.Windows.UI.TPanel();
			this.btnPreview = new Garrevex.Windows.UI.FlatButton();
			this.btnAbort = new Garrevex.Windows.UI.FlatButton();
			this.btnOK = new Garrevex.Windows.UI.FlatButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1.SuspendLayout();
			this.TabObjectList.SuspendLayout();
			this.flatControl1.SuspendLayout();
			this.TabScriptOption.SuspendLayout();
			this.tPanel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.AccessibleDescription = resources.GetString("tabControl1.AccessibleDescription");
			this.tabControl1.AccessibleName = resources.GetString("tabControl1.AccessibleName");
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl1.Anchor")));
			this.tabControl1.Appearance = Crownwood.Magic.Controls.TabControl.VisualAppearance.MultiDocument;
			this.tabControl1.AutoScroll = ((bool)(resources.GetObject("tabControl1.AutoScroll")));
			this.tabControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabControl1.AutoScrollMargin")));
			this.tabControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabControl1.AutoScrollMinSize")));
			this.tabControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl1.BackgroundImage")));
			this.tabControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl1.Dock")));
			this.tabControl1.Enabled = ((bool)(resources.GetObject("tabControl1.Enabled")));
			this.tabControl1.Font = ((System.Drawing.Font)(resources.GetObject("tabControl1.Font")));
			this.tabControl1.IDEPixelArea = true;
			this.tabControl1.IDEPixelBorder = false;
			this.tabControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl1.ImeMode")));
			this.tabControl1.Location = ((System.Drawing.Point)(resources.GetObject("tabControl1.Location")));
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl1.RightToLeft")));
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.SelectedTab = this.TabObjectList;
			this.tabControl1.ShowClose = false;
			this.tabControl1.Size = ((System.Drawing.Size)(resources.GetObject("tabControl1.Size")));
			this.tabControl1.TabIndex = ((int)(resources.GetObject("tabControl1.TabIndex")));
			this.tabControl1.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
																						  this.TabObjectList,
																						  this.TabScriptOption});
			this.tabControl1.Text = resources.GetString("tabControl1.Text");
			this.tabControl1.Visible = ((bool)(resources.GetObject("tabControl1.Visible")));
			// 
			// TabObjectList
			// 
			this.TabObjectList.AccessibleDescription = resources.GetString("TabObjectList.AccessibleDescription");
			this.TabObjectList.AccessibleName = resources.GetString("TabObjectList.AccessibleName");
			this.TabObjectList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TabObjectList.Anchor")));
			this.TabObjectList.AutoScroll = ((bool)(resources.GetObject("TabObjectList.AutoScroll")));
			this.TabObjectList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TabObjectList.AutoScrollMargin")));
			this.TabObjectList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TabObjectList.AutoScrollMinSize")));
			this.TabObjectList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TabObjectList.BackgroundImage")));
			this.TabObjectList.Controls.Add(this.btnDown);
			this.TabObjectList.Controls.Add(this.btnUp);
			this.TabObjectList.Controls.Add(this.flatControl1);
			this.TabObjectList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TabObjectList.Dock")));
			this.TabObjectList.Enabled = ((bool)(resources.GetObject("TabObjectList.Enabled")));
			this.TabObjectList.Font = ((System.Drawing.Font)(resources.GetObject("TabObjectList.Font")));
			this.TabObjectList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TabObjectList.ImeMode")));
			this.TabObjectList.Location = ((System.Drawing.Point)(resources.GetObject("TabObjectList.Location")));
			this.TabObjectList.Name = "TabObjectList";
			this.TabObjectList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TabObjectList.RightToLeft")));
			this.TabObjectList.Size = ((System.Drawing.Size)(resources.GetObject("TabObjectList.Size")));
			this.TabObjectList.TabIndex = ((int)(resources.GetObject("TabObjectList.TabIndex")));
			this.TabObjectList.Text = resources.GetString("TabObjectList.Text");
			this.TabObjectList.Title = resources.GetString("TabObjectList.Title");
			this.TabObjectList.Visible = ((bool)(resources.GetObject("TabObjectList.Visible")));
			// 
			// btnDown
			// 
			this.btnDown.AccessibleDescription = resources.GetString("btnDown.AccessibleDescription");
			this.btnDown.AccessibleName = resources.GetString("btnDown.AccessibleName");
			this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDown.Anchor")));
			this.btnDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDown.BackgroundImage")));
			this.btnDown.BorderColor = System.Drawing.Color.Gray;
			this.btnDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDown.Dock")));
			this.btnDown.Enabled = ((bool)(resources.GetObject("btnDown.Enabled")));
			this.btnDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDown.FlatStyle")));
			this.btnDown.Font = ((System.Drawing.Font)(resources.GetObject("btnDown.Font")));
			this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
			this.btnDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDown.ImageAlign")));
			this.btnDown.ImageIndex = ((int)(resources.GetObject("btnDown.ImageIndex")));
			this.btnDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDown.ImeMode")));
			this.btnDown.Location = ((System.Drawing.Point)(resources.GetObject("btnDown.Location")));
			this.btnDown.Name = "btnDown";
			this.btnDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDown.RightToLeft")));
			this.btnDown.Size = ((System.Drawing.Size)(resources.GetObject("btnDown.Size")));
			this.btnDown.TabIndex = ((int)(resources.GetObject("btnDown.TabIndex")));
			this.btnDown.Text = resources.GetString("btnDown.Text");
			this.btnDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDown.TextAlign")));
			this.btnDown.Visible = ((bool)(resources.GetObject("btnDown.Visible")));
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnUp
			// 
			this.btnUp.AccessibleDescription = resources.GetString("btnUp.AccessibleDescription");
			this.btnUp.AccessibleName = resources.GetString("btnUp.AccessibleName");
			this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnUp.Anchor")));
			this.btnUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUp.BackgroundImage")));
			this.btnUp.BorderColor = System.Drawing.Color.Gray;
			this.btnUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnUp.Dock")));
			this.btnUp.Enabled = ((bool)(resources.GetObject("btnUp.Enabled")));
			this.btnUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnUp.FlatStyle")));
			this.btnUp.Font = ((System.Drawing.Font)(resources.GetObject("btnUp.Font")));
			this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
			this.btnUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnUp.ImageAlign")));
			this.btnUp.ImageIndex = ((int)(resources.GetObject("btnUp.ImageIndex")));
			this.btnUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnUp.ImeMode")));
			this.btnUp.Location = ((System.Drawing.Point)(resources.GetObject("btnUp.Location")));
			this.btnUp.Name = "btnUp";
			this.btnUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnUp.RightToLeft")));
			this.btnUp.Size = ((System.Drawing.Size)(resources.GetObject("btnUp.Size")));
			this.btnUp.TabIndex = ((int)(resources.GetObject("btnUp.TabIndex")));
			this.btnUp.Text = resources.GetString("btnUp.Text");
			this.btnUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnUp.TextAlign")));
			this.btnUp.Visible = ((bool)(resources.GetObject("btnUp.Visible")));
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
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
			this.flatControl1.Controls.Add(this.chkObjectList);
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
			// chkObjectList
			// 
			this.chkObjectList.AccessibleDescription = resources.GetString("chkObjectList.AccessibleDescription");
			this.chkObjectList.AccessibleName = resources.GetString("chkObjectList.AccessibleName");
			this.chkObjectList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkObjectList.Anchor")));
			this.chkObjectList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkObjectList.BackgroundImage")));
			this.chkObjectList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.chkObjectList.ColumnWidth = ((int)(resources.GetObject("chkObjectList.ColumnWidth")));
			this.chkObjectList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkObjectList.Dock")));
			this.chkObjectList.Enabled = ((bool)(resources.GetObject("chkObjectList.Enabled")));
			this.chkObjectList.Font = ((System.Drawing.Font)(resources.GetObject("chkObjectList.Font")));
			this.chkObjectList.HorizontalExtent = ((int)(resources.GetObject("chkObjectList.HorizontalExtent")));
			this.chkObjectList.HorizontalScrollbar = ((bool)(resources.GetObject("chkObjectList.HorizontalScrollbar")));
			this.chkObjectList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkObjectList.ImeMode")));
			this.chkObjectList.IntegralHeight = ((bool)(resources.GetObject("chkObjectList.IntegralHeight")));
			this.chkObjectList.Location = ((System.Drawing.Point)(resources.GetObject("chkObjectList.Location")));
			this.chkObjectList.Name = "chkObjectList";
			this.chkObjectList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkObjectList.RightToLeft")));
			this.chkObjectList.ScrollAlwaysVisible = ((bool)(resources.GetObject("chkObjectList.ScrollAlwaysVisible")));
			this.chkObjectList.Size = ((System.Drawing.Size)(resources.GetObject("chkObjectList.Size")));
			this.chkObjectList.TabIndex = ((int)(resources.GetObject("chkObjectList.TabIndex")));
			this.chkObjectList.Visible = ((bool)(resources.GetObject("chkObjectList.Visible")));
			this.chkObjectList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkObjectList_ItemCheck);
			// 
			// TabScriptOption
			// 
			this.TabScriptOption.AccessibleDescription = resources.GetString("TabScriptOption.AccessibleDescription");
			this.TabScriptOption.AccessibleName = resources.GetString("TabScriptOption.AccessibleName");
			this.TabScriptOption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TabScriptOption.Anchor")));
			this.TabScriptOption.AutoScroll = ((bool)(resources.GetObject("TabScriptOption.AutoScroll")));
			this.TabScriptOption.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("TabScriptOption.AutoScrollMargin")));
			this.TabScriptOption.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("TabScriptOption.AutoScrollMinSize")));
			this.TabScriptOption.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TabScriptOption.BackgroundImage")));
			this.TabScriptOption.Controls.Add(this.tPanel2);
			this.TabScriptOption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TabScriptOption.Dock")));
			this.TabScriptOption.Enabled = ((bool)(resources.GetObject("TabScriptOption.Enabled")));
			this.TabScriptOption.Font = ((System.Drawing.Font)(resources.GetObject("TabScriptOption.Font")));
			this.TabScriptOption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TabScriptOption.ImeMode")));
			this.TabScriptOption.Location = ((System.Drawing.Point)(resources.GetObject("TabScriptOption.Location")));
			this.TabScriptOption.Name = "TabScriptOption";
			this.TabScriptOption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TabScriptOption.RightToLeft")));
			this.TabScriptOption.Selected = false;
			this.TabScriptOption.Size = ((System.Drawing.Size)(resources.GetObject("TabScriptOption.Size")));
			this.TabScriptOption.TabIndex = ((int)(resources.GetObject("TabScriptOption.TabIndex")));
			this.TabScriptOption.Text = resources.GetString("TabScriptOption.Text");
			this.TabScriptOption.Title = resources.GetString("TabScriptOption.Title");
			this.TabScriptOption.Visible = ((bool)(resources.GetObject("TabScriptOption.Visible")));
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
			this.tPanel2.Controls.Add(this.groupBox1);
			this.tPanel2.Controls.Add(this.rgpFileEncoding);
			this.tPanel2.Controls.Add(this.rdgFile);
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
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.chkFK);
			this.groupBox1.Controls.Add(this.chkCheck);
			this.groupBox1.Controls.Add(this.chkStorage);
			this.groupBox1.Controls.Add(this.chkIndex);
			this.groupBox1.Controls.Add(this.chkPK);
			this.groupBox1.Controls.Add(this.chkTrigger);
			this.groupBox1.Controls.Add(this.chkComment);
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
			// chkFK
			// 
			this.chkFK.AccessibleDescription = resources.GetString("chkFK.AccessibleDescription");
			this.chkFK.AccessibleName = resources.GetString("chkFK.AccessibleName");
			this.chkFK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkFK.Anchor")));
			this.chkFK.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkFK.Appearance")));
			this.chkFK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkFK.BackgroundImage")));
			this.chkFK.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFK.CheckAlign")));
			this.chkFK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkFK.Dock")));
			this.chkFK.Enabled = ((bool)(resources.GetObject("chkFK.Enabled")));
			this.chkFK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkFK.FlatStyle")));
			this.chkFK.Font = ((System.Drawing.Font)(resources.GetObject("chkFK.Font")));
			this.chkFK.Image = ((System.Drawing.Image)(resources.GetObject("chkFK.Image")));
			this.chkFK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFK.ImageAlign")));
			this.chkFK.ImageIndex = ((int)(resources.GetObject("chkFK.ImageIndex")));
			this.chkFK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkFK.ImeMode")));
			this.chkFK.Location = ((System.Drawing.Point)(resources.GetObject("chkFK.Location")));
			this.chkFK.Name = "chkFK";
			this.chkFK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkFK.RightToLeft")));
			this.chkFK.Size = ((System.Drawing.Size)(resources.GetObject("chkFK.Size")));
			this.chkFK.TabIndex = ((int)(resources.GetObject("chkFK.TabIndex")));
			this.chkFK.Text = resources.GetString("chkFK.Text");
			this.chkFK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFK.TextAlign")));
			this.chkFK.Visible = ((bool)(resources.GetObject("chkFK.Visible")));
			// 
			// chkCheck
			// 
			this.chkCheck.AccessibleDescription = resources.GetString("chkCheck.AccessibleDescription");
			this.chkCheck.AccessibleName = resources.GetString("chkCheck.AccessibleName");
			this.chkCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCheck.Anchor")));
			this.chkCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCheck.Appearance")));
			this.chkCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCheck.BackgroundImage")));
			this.chkCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCheck.CheckAlign")));
			this.chkCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCheck.Dock")));
			this.chkCheck.Enabled = ((bool)(resources.GetObject("chkCheck.Enabled")));
			this.chkCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCheck.FlatStyle")));
			this.chkCheck.Font = ((System.Drawing.Font)(resources.GetObject("chkCheck.Font")));
			this.chkCheck.Image = ((System.Drawing.Image)(resources.GetObject("chkCheck.Image")));
			this.chkCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCheck.ImageAlign")));
			this.chkCheck.ImageIndex = ((int)(resources.GetObject("chkCheck.ImageIndex")));
			this.chkCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCheck.ImeMode")));
			this.chkCheck.Location = ((System.Drawing.Point)(resources.GetObject("chkCheck.Location")));
			this.chkCheck.Name = "chkCheck";
			this.chkCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCheck.RightToLeft")));
			this.chkCheck.Size = ((System.Drawing.Size)(resources.GetObject("chkCheck.Size")));
			this.chkCheck.TabIndex = ((int)(resources.GetObject("chkCheck.TabIndex")));
			this.chkCheck.Text = resources.GetString("chkCheck.Text");
			this.chkCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCheck.TextAlign")));
			this.chkCheck.Visible = ((bool)(resources.GetObject("chkCheck.Visible")));
			// 
			// chkStorage
			// 
			this.chkStorage.AccessibleDescription = resources.GetString("chkStorage.AccessibleDescription");
			this.chkStorage.AccessibleName = resources.GetString("chkStorage.AccessibleName");
			this.chkStorage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkStorage.Anchor")));
			this.chkStorage.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkStorage.Appearance")));
			this.chkStorage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkStorage.BackgroundImage")));
			this.chkStorage.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkStorage.CheckAlign")));
			this.chkStorage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkStorage.Dock")));
			this.chkStorage.Enabled = ((bool)(resources.GetObject("chkStorage.Enabled")));
			this.chkStorage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkStorage.FlatStyle")));
			this.chkStorage.Font = ((System.Drawing.Font)(resources.GetObject("chkStorage.Font")));
			this.chkStorage.Image = ((System.Drawing.Image)(resources.GetObject("chkStorage.Image")));
			this.chkStorage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkStorage.ImageAlign")));
			this.chkStorage.ImageIndex = ((int)(resources.GetObject("chkStorage.ImageIndex")));
			this.chkStorage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkStorage.ImeMode")));
			this.chkStorage.Location = ((System.Drawing.Point)(resources.GetObject("chkStorage.Location")));
			this.chkStorage.Name = "chkStorage";
			this.chkStorage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkStorage.RightToLeft")));
			this.chkStorage.Size = ((System.Drawing.Size)(resources.GetObject("chkStorage.Size")));
			this.chkStorage.TabIndex = ((int)(resources.GetObject("chkStorage.TabIndex")));
			this.chkStorage.Text = resources.GetString("chkStorage.Text");
			this.chkStorage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkStorage.TextAlign")));
			this.chkStorage.Visible = ((bool)(resources.GetObject("chkStorage.Visible")));
			// 
			// chkIndex
			// 
			this.chkIndex.AccessibleDescription = resources.GetString("chkIndex.AccessibleDescription");
			this.chkIndex.AccessibleName = resources.GetString("chkIndex.AccessibleName");
			this.chkIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkIndex.Anchor")));
			this.chkIndex.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkIndex.Appearance")));
			this.chkIndex.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIndex.BackgroundImage")));
			this.chkIndex.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIndex.CheckAlign")));
			this.chkIndex.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkIndex.Dock")));
			this.chkIndex.Enabled = ((bool)(resources.GetObject("chkIndex.Enabled")));
			this.chkIndex.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkIndex.FlatStyle")));
			this.chkIndex.Font = ((System.Drawing.Font)(resources.GetObject("chkIndex.Font")));
			this.chkIndex.Image = ((System.Drawing.Image)(resources.GetObject("chkIndex.Image")));
			this.chkIndex.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIndex.ImageAlign")));
			this.chkIndex.ImageIndex = ((int)(resources.GetObject("chkIndex.ImageIndex")));
			this.chkIndex.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkIndex.ImeMode")));
			this.chkIndex.Location = ((System.Drawing.Point)(resources.GetObject("chkIndex.Location")));
			this.chkIndex.Name = "chkIndex";
			this.chkIndex.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkIndex.RightToLeft")));
			this.chkIndex.Size = ((System.Drawing.Size)(resources.GetObject("chkIndex.Size")));
			this.chkIndex.TabIndex = ((int)(resources.GetObject("chkIndex.TabIndex")));
			this.chkIndex.Text = resources.GetString("chkIndex.Text");
			this.chkIndex.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIndex.TextAlign")));
			this.chkIndex.Visible = ((bool)(resources.GetObject("chkIndex.Visible")));
			// 
			// chkPK
			// 
			this.chkPK.AccessibleDescription = resources.GetString("chkPK.AccessibleDescription");
			this.chkPK.AccessibleName = resources.GetString("chkPK.AccessibleName");
			this.chkPK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkPK.Anchor")));
			this.chkPK.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkPK.Appearance")));
			this.chkPK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPK.BackgroundImage")));
			this.chkPK.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPK.CheckAlign")));
			this.chkPK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkPK.Dock")));
			this.chkPK.Enabled = ((bool)(resources.GetObject("chkPK.Enabled")));
			this.chkPK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkPK.FlatStyle")));
			this.chkPK.Font = ((System.Drawing.Font)(resources.GetObject("chkPK.Font")));
			this.chkPK.Image = ((System.Drawing.Image)(resources.GetObject("chkPK.Image")));
			this.chkPK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPK.ImageAlign")));
			this.chkPK.ImageIndex = ((int)(resources.GetObject("chkPK.ImageIndex")));
			this.chkPK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkPK.ImeMode")));
			this.chkPK.Location = ((System.Drawing.Point)(resources.GetObject("chkPK.Location")));
			this.chkPK.Name = "chkPK";
			this.chkPK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkPK.RightToLeft")));
			this.chkPK.Size = ((System.Drawing.Size)(resources.GetObject("chkPK.Size")));
			this.chkPK.TabIndex = ((int)(resources.GetObject("chkPK.TabIndex")));
			this.chkPK.Text = resources.GetString("chkPK.Text");
			this.chkPK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPK.TextAlign")));
			this.chkPK.Visible = ((bool)(resources.GetObject("chkPK.Visible")));
			// 
			// chkTrigger
			// 
			this.chkTrigger.AccessibleDescription = resources.GetString("chkTrigger.AccessibleDescription");
			this.chkTrigger.AccessibleName = resources.GetString("chkTrigger.AccessibleName");
			this.chkTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkTrigger.Anchor")));
			this.chkTrigger.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkTrigger.Appearance")));
			this.chkTrigger.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkTrigger.BackgroundImage")));
			this.chkTrigger.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTrigger.CheckAlign")));
			this.chkTrigger.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkTrigger.Dock")));
			this.chkTrigger.Enabled = ((bool)(resources.GetObject("chkTrigger.Enabled")));
			this.chkTrigger.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkTrigger.FlatStyle")));
			this.chkTrigger.Font = ((System.Drawing.Font)(resources.GetObject("chkTrigger.Font")));
			this.chkTrigger.Image = ((System.Drawing.Image)(resources.GetObject("chkTrigger.Image")));
			this.chkTrigger.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTrigger.ImageAlign")));
			this.chkTrigger.ImageIndex = ((int)(resources.GetObject("chkTrigger.ImageIndex")));
			this.chkTrigger.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkTrigger.ImeMode")));
			this.chkTrigger.Location = ((System.Drawing.Point)(resources.GetObject("chkTrigger.Location")));
			this.chkTrigger.Name = "chkTrigger";
			this.chkTrigger.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkTrigger.RightToLeft")));
			this.chkTrigger.Size = ((System.Drawing.Size)(resources.GetObject("chkTrigger.Size")));
			this.chkTrigger.TabIndex = ((int)(resources.GetObject("chkTrigger.TabIndex")));
			this.chkTrigger.Text = resources.GetString("chkTrigger.Text");
			this.chkTrigger.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTrigger.TextAlign")));
			this.chkTrigger.Visible = ((bool)(resources.GetObject("chkTrigger.Visible")));
			// 
			// chkComment
			// 
			this.chkComment.AccessibleDescription = resources.GetString("chkComment.AccessibleDescription");
			this.chkComment.AccessibleName = resources.GetString("chkComment.AccessibleName");
			this.chkComment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkComment.Anchor")));
			this.chkComment.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkComment.Appearance")));
			this.chkComment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkComment.BackgroundImage")));
			this.chkComment.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkComment.CheckAlign")));
			this.chkComment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkComment.Dock")));
			this.chkComment.Enabled = ((bool)(resources.GetObject("chkComment.Enabled")));
			this.chkComment.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkComment.FlatStyle")));
			this.chkComment.Font = ((System.Drawing.Font)(resources.GetObject("chkComment.Font")));
			this.chkComment.Image = ((System.Drawing.Image)(resources.GetObject("chkComment.Image")));
			this.chkComment.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkComment.ImageAlign")));
			this.chkComment.ImageIndex = ((int)(resources.GetObject("chkComment.ImageIndex")));
			this.chkComment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkComment.ImeMode")));
			this.chkComment.Location = ((System.Drawing.Point)(resources.GetObject("chkComment.Location")));
			this.chkComment.Name = "chkComment";
			this.chkComment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkComment.RightToLeft")));
			this.chkComment.Size = ((System.Drawing.Size)(resources.GetObject("chkComment.Size")));
			this.chkComment.TabIndex = ((int)(resources.GetObject("chkComment.TabIndex")));
			this.chkComment.Text = resources.GetString("chkComment.Text");
			this.chkComment.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkComment.TextAlign")));
			this.chkComment.Visible = ((bool)(resources.GetObject("chkComment.Visible")));
			// 
			// rgpFileEncoding
			// 
			this.rgpFileEncoding.AccessibleDescription = resources.GetString("rgpFileEncoding.AccessibleDescription");
			this.rgpFileEncoding.AccessibleName = resources.GetString("rgpFileEncoding.AccessibleName");
			this.rgpFileEncoding.Align = Garrevex.Windows.UI.enumAlign.enumAlignWidth;
			this.rgpFileEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rgpFileEncoding.Anchor")));
			this.rgpFileEncoding.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rgpFileEncoding.BackgroundImage")));
			this.rgpFileEncoding.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rgpFileEncoding.Dock")));
			this.rgpFileEncoding.Enabled = ((bool)(resources.GetObject("rgpFileEncoding.Enabled")));
			this.rgpFileEncoding.Font = ((System.Drawing.Font)(resources.GetObject("rgpFileEncoding.Font")));
			this.rgpFileEncoding.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rgpFileEncoding.ImeMode")));
			this.rgpFileEncoding.Items.AddRange(new object[] {
																 "Local Region",
																 "UTF8"});
			this.rgpFileEncoding.Location = ((System.Drawing.Point)(resources.GetObject("rgpFileEncoding.Location")));
			this.rgpFileEncoding.Name = "rgpFileEncoding";
			this.rgpFileEncoding.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rgpFileEncoding.RightToLeft")));
			this.rgpFileEncoding.SelectedIndex = -1;
			this.rgpFileEncoding.Size = ((System.Drawing.Size)(resources.GetObject("rgpFileEncoding.Size")));
			this.rgpFileEncoding.TabIndex = ((int)(resources.GetObject("rgpFileEncoding.TabIndex")));
			this.rgpFileEncoding.TabStop = false;
			this.rgpFileEncoding.Text = resources.GetString("rgpFileEncoding.Text");
			this.rgpFileEncoding.Visible = ((bool)(resources.GetObject("rgpFileEncoding.Visible")));
			// 
			// rdgFile
			// 
			this.rdgFile.AccessibleDescription = resources.GetString("rdgFile.AccessibleDescription");
			this.rdgFile.AccessibleName = resources.GetString("rdgFile.AccessibleName");
			this.rdgFile.Align = Garrevex.Windows.UI.enumAlign.enumAlignWidth;
			this.rdgFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdgFile.Anchor")));
			this.rdgFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdgFile.BackgroundImage")));
			this.rdgFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdgFile.Dock")));
			this.rdgFile.Enabled = ((bool)(resources.GetObject("rdgFile.Enabled")));
			this.rdgFile.Font = ((System.Drawing.Font)(resources.GetObject("rdgFile.Font")));
			this.rdgFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdgFile.ImeMode")));
			this.rdgFile.Items.AddRange(new object[] {
														 "One file",
														 "One file/object"});
			this.rdgFile.Location = ((System.Drawing.Point)(resources.GetObject("rdgFile.Location")));
			this.rdgFile.Name = "rdgFile";
			this.rdgFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdgFile.RightToLeft")));
			this.rdgFile.SelectedIndex = -1;
			this.rdgFile.Size = ((System.Drawing.Size)(resources.GetObject("rdgFile.Size")));
			this.rdgFile.TabIndex = ((int)(resources.GetObject("rdgFile.TabIndex")));
			this.rdgFile.TabStop = false;
			this.rdgFile.Text = resources.GetString("rdgFile.Text");
			this.rdgFile.Visible = ((bool)(resources.GetObject("rdgFile.Visible")));
			// 
			// progressBar1
			// 
			this.progressBar1.AccessibleDescription = resources.GetString("progressBar1.AccessibleDescription");
			this.progressBar1.AccessibleName = resources.GetString("progressBar1.AccessibleName");
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("progressBar1.Anchor")));
			this.progressBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("progressBar1.BackgroundImage")));
			this.progressBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("progressBar1.Dock")));
			this.progressBar1.Enabled = ((bool)(resources.GetObject("progressBar1.Enabled")));
			this.progressBar1.Font = ((System.Drawing.Font)(resources.GetObject("progressBar1.Font")));
			this.progressBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("progressBar1.ImeMode")));
			this.progressBar1.Location = ((System.Drawing.Point)(resources.GetObject("progressBar1.Location")));
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("progressBar1.RightToLeft")));
			this.progressBar1.Size = ((System.Drawing.Size)(resources.GetObject("progressBar1.Size")));
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = ((int)(resources.GetObject("progressBar1.TabIndex")));
			this.progressBar1.Text = resources.GetString("progressBar1.Text");
			this.progressBar1.Visible = ((bool)(resources.GetObject("progressBar1.Visible")));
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
			this.tPanel1.BorderTop = false;
			this.tPanel1.Controls.Add(this.btnPreview);
			this.tPanel1.Controls.Add(this.btnAbort);
			this.tPanel1.Controls.Add(this.btnOK);
			this.tPanel1.Controls.Add(this.progressBar1);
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
			// btnPreview
			// 
			this.btnPreview.AccessibleDescription = resources.GetString("btnPreview.AccessibleDescription");
			this.btnPreview.AccessibleName = resources.GetString("btnPreview.AccessibleName");
			this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnPreview.Anchor")));
			this.btnPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPreview.BackgroundImage")));
			this.btnPreview.BorderColor = System.Drawing.Color.Gray;
			this.btnPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnPreview.Dock")));
			this.btnPreview.Enabled = ((bool)(resources.GetObject("btnPreview.Enabled")));
			this.btnPreview.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnPreview.FlatStyle")));
			this.btnPreview.Font = ((System.Drawing.Font)(resources.GetObject("btnPreview.Font")));
			this.btnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnPreview.Image")));
			this.btnPreview.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPreview.ImageAlign")));
			this.btnPreview.ImageIndex = ((int)(resources.GetObject("btnPreview.ImageIndex")));
			this.btnPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnPreview.ImeMode")));
			this.btnPreview.Location = ((System.Drawing.Point)(resources.GetObject("btnPreview.Location")));
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnPreview.RightToLeft")));
			this.btnPreview.Size = ((System.Drawing.Size)(resources.GetObject("btnPreview.Size")));
			this.btnPreview.TabIndex = ((int)(resources.GetObject("btnPreview.TabIndex")));
			this.btnPreview.Text = resources.GetString("btnPreview.Text");
			this.btnPreview.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPreview.TextAlign")));
			this.btnPreview.Visible = ((bool)(resources.GetObject("btnPreview.Visible")));
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnAbort
			// 
			this.btnAbort.AccessibleDescription = resources.GetString("btnAbort.AccessibleDescription");
			this.btnAbort.AccessibleName = resources.GetString("btnAbort.AccessibleName");
			this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnAbort.Anchor")));
			this.btnAbort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAbort.BackgroundImage")));
			this.btnAbort.BorderColor = System.Drawing.Color.Gray;
			this.btnAbort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnAbort.Dock")));
			this.btnAbort.Enabled = ((bool)(resources.GetObject("btnAbort.Enabled")));
			this.btnAbort.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnAbort.FlatStyle")));
			this.btnAbort.Font = ((System.Drawing.Font)(resources.GetObject("btnAbort.Font")));
			this.btnAbort.Image = ((System.Drawing.Image)(resources.GetObject("btnAbort.Image")));
			this.btnAbort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAbort.ImageAlign")));
			this.btnAbort.ImageIndex = ((int)(resources.GetObject("btnAbort.ImageIndex")));
			this.btnAbort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnAbort.ImeMode")));
			this.btnAbort.Location = ((System.Drawing.Point)(resources.GetObject("btnAbort.Location")));
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnAbort.RightToLeft")));
			this.btnAbort.Size = ((System.Drawing.Size)(resources.GetObject("btnAbort.Size")));
			this.btnAbort.TabIndex = ((int)(resources.GetObject("btnAbort.TabIndex")));
			this.btnAbort.Text = resources.GetString("btnAbort.Text");
			this.btnAbort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAbort.TextAlign")));
			this.btnAbort.Visible = ((bool)(resources.GetObject("btnAbort.Visible")));
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = resources.GetString("btnOK.AccessibleDescription");
			this.btnOK.AccessibleName = resources.GetString("btnOK.AccessibleName");
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.BorderColor = System.Drawing.Color.Gray;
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
			// imageList1
			// 
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FrmObjectsDDL
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.tPanel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FrmObjectsDDL";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.FormObjectsDDL_Load);
			this.tabControl1.ResumeLayout(false);
			this.TabObjectList.ResumeLayout(false);
			this.flatControl1.ResumeLayout(false);
			this.TabScriptOption.ResumeLayout(false);
			this.tPanel2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region IMdiChildForm 成员

		/// <summary>
		/// The objects are checked before the "all" entry is inserted. While they are being
		/// checked, the first object still sits at index 0, so checking it runs the all-items
		/// branch of chkObjectList_ItemCheck. That branch only checks items that the loop checks
		/// anyway. After the insert, each object's list index is its position in Objects plus one.
		/// </summary>
		private void FormObjectsDDL_Load(object sender, System.EventArgs e) {
			tabControl1.SelectedIndex = 1;
			tabControl1.SelectedTab = TabScriptOption;
			tabControl1.Appearance = Crownwood.Magic.Controls.TabControl.VisualAppearance.MultiDocument;

			chkObjectList.Items.Clear();
			chkObjectList.Items.AddRange(_objects.ToArray());
			for(int i=0;i<chkObjectList.Items.Count;i++)
				chkObjectList.SetItemChecked(i,true);
			chkObjectList.Items.Insert(0,res.GetString(1));//全部对象
			chkObjectList.SetItemChecked(0,true);
			rdgFile.SelectedIndex = 0;
			rgpFileEncoding.SelectedIndex = 0;
			chkPK.Checked = true;
			chkFK.Checked = true;
			chkIndex.Checked = true;
			chkStorage.Checked = true;
			chkCheck.Checked = true;
			chkTrigger.Checked = true;
			chkComment.Checked = true;

			// The option check boxes feed TableScriptOption, and GetSingleObjectDDL uses that
			// option only when the built DDL is a TableDDL.
			if (_objectType != EnumObjectType.Table) {
				groupBox1.Enabled = false;
			}
			rgpFileEncoding.Items[0] = res.GetString("rgpFileEncoding.Item1");
			rgpFileEncoding.Items[1] = res.GetString("rgpFileEncoding.Item2");
			rdgFile.Items[0] = res.GetString("rdgFile.Item1");
			rdgFile.Items[1] = res.GetString("rdgFile.Item2");
		}

		#endregion


		private EnumObjectType _objectType;
		public EnumObjectType ObjectType {
			get { return _objectType; }
			set { _objectType = value; }
		}

		private TStringList _objects;
		public TStringList Objects {
			get { return _objects; }
		}

		private TableScriptOption GetScriptOption() {
			TableScriptOption option = new TableScriptOption();
			option.IsGetPK = chkPK.Checked;
			option.IsGetFK = chkFK.Checked;
			option.IsGetIndex = chkIndex.Checked;
			option.IsGetCheck = chkCheck.Checked;
			option.IsGetStorage = chkStorage.Checked;
			option.IsGetTrigger = chkTrigger.Checked;
			option.IsGetComment = chkComment.Checked;
			return option;
			
		}


		private void RestoreProgressBar() {
			this.progressBar1.Value=0;
			this.progressBar1.Visible=false;
			this.progressBar1.SendToBack();
			this.btnOK.Visible =true ;
			this.btnPreview.Visible =true ;
			this.btnAbort.Visible=false;
		}
		#region ddl
		private void SetProgressBar() {
			this.progressBar1.Value=0;
			this.progressBar1.Visible=true;
			this.btnOK.Visible =false ;
			this.btnPreview.Visible =false ;
			this.btnAbort.Visible=true;
			this.progressBar1.BringToFront();
			
			// The step counts every checked entry, including "all" when it is checked. Example: 3
			// checked gives a step of 100/3 = 33 against the default maximum of 100. With 150
			// checked the step is 0, so it becomes 1 and Maximum becomes 150. Every caller returns
			// early on zero checked items, which keeps this from dividing by zero.
			this.progressBar1.Step = 100/this.chkObjectList.CheckedItems.Count;
			if (this.progressBar1.Step==0) {
				this.progressBar1.Step = 1;
				this.progressBar1.Maximum = this.chkObjectList.CheckedItems.Count;
			}
		}
		private void btnPreview_Click(object sender, System.EventArgs e) {
			if (this.chkObjectList.CheckedItems.Count==0) return;
			doWhat = 1;
			this.BeginGetDDL();
		}
		/// <summary>
		/// Index 0 is skipped so the "all" entry never reaches the worker. Names are taken in the
		/// list's current order, so reordering with Up and Down sets the order of the output. After
		/// Start, every AfterFinishedOne call arrives from the worker thread.
		/// </summary>
		private void BeginGetDDL() {
			this.strDDL = "";
			this.SetProgressBar();
			TableScriptOption option = this.GetScriptOption();
			TStringList objectList = new TStringList();
			for(int i=0;i<chkObjectList.CheckedItems.Count;i++) {
				if (chkObjectList.CheckedIndices[i]==0) continue;
				objectList.Add(chkObjectList.CheckedItems[i].ToString());
			}
			GetObjectDDL getter = new GetObjectDDL(this.Connection,objectList, option,this.ObjectType);
			getter.AfterFinishedOne += new AfterFinishedOneHandler(getObjectDDL_AfterFinishedOne);
			ThreadStart s = new ThreadStart(getter.GetDDL);
			getDDLThread = new Thread(s);
			getDDLThread.Start();
		}

		private void SaveDDLToFile(string strDDL,string fileName) {
			Encoding encoding;
			// Index 1 of the encoding group is UTF8; any other selection writes with
			// Encoding.Default, the system's code page. The file is overwritten, not appended.
			if (rgpFileEncoding.SelectedIndex==1) {
				encoding = Encoding.UTF8;
			}else{
				encoding = Encoding.Default;
			}
			StreamWriter sw = new StreamWriter(fileName,false,encoding);
			strDDL = TextEditorSQL.ProcessCR(strDDL);
			sw.Write(strDDL);
			sw.Close();
		}
		/// <summary>
		/// Mode 2 stores the chosen file name in filePath; the combined script is written only once
		/// the last object has been processed.
		/// </summary>
		private void SaveToOnlyOneFile() {
			if (this.chkObjectList.CheckedItems.Count ==0) return;
			System.Windows.Forms.SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter ="SQL File(*.sql)|*.sql|Text File(*.txt)|*.txt|All file(*.*)|*.*";
			dialog.FilterIndex = 0;
			dialog.OverwritePrompt=true;
			if (dialog.ShowDialog(this) !=System.Windows.Forms.DialogResult.OK) return;
			
			doWhat = 2;
			this.filePath = dialog.FileName;
			this.BeginGetDDL();
		}
		/// <summary>
		/// Mode 3 stores the chosen folder in filePath; each object is later written there as its
		/// name plus ".sql".
		/// </summary>
		private void SaveToManyFiles() {
			if (this.chkObjectList.CheckedItems.Count ==0) return;
			System.Windows.Forms.FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.ShowNewFolderButton = true;
			dialog.RootFolder = Environment.SpecialFolder.MyComputer;
			if (dialog.ShowDialog(this) !=System.Windows.Forms.DialogResult.OK) return;

			TableScriptOption option = this.GetScriptOption();
			filePath = dialog.SelectedPath;
			this.doWhat = 3;
			this.BeginGetDDL();
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			// Index 1 of rdgFile is the one-file-per-object choice; every other index saves to a
			// single file.
			if (this.rdgFile.SelectedIndex ==1) {
				SaveToManyFiles();
			}else{
				SaveToOnlyOneFile();
			}
		}
		#endregion


		public void ForceClose() {}
		private DBConnection _connection;

		#region Connection
		public DBConnection Connection {
			get { return _connection;}
			set { _connection = value;}
		}
		#endregion

		#region 获取DDL
		/// <summary>
		/// Runs on the worker thread and keeps its own references to the connection, names and
		/// options passed in by BeginGetDDL.
		/// </summary>
		private class GetObjectDDL {
			public GetObjectDDL(DBConnection connection, TStringList objectList, TableScriptOption scriptOption, EnumObjectType objectType){
				this._connection = connection;
				OleCSNInfo nInfo = this._connection.GetOleCSNInfo();
				this._objectType = objectType;
				// Oracle packages get "//" as the statement separator; every other case asks
				// StatementSeperator for the separator by DSN type.
				if (nInfo.DSNType == TDSN_TYPE.DSN_ORACLE && this._objectType == EnumObjectType.Package){
					this.seperator="//";
				}
				else{
					this.seperator=StatementSeperator.GetSeperator(nInfo.DSNType);
				}
				this._scriptOption = scriptOption;
				this._objectList = objectList;
			}
			private DBConnection _connection;
			private TableScriptOption _scriptOption;
			private TStringList _objectList;
			private EnumObjectType _objectType;
			private string seperator;

			#region GetDDL
			/// <summary>
			/// A failure on one object becomes a comment line instead of an exception. That keeps
			/// the loop going and still delivers the final isLast call, which restores the buttons.
			/// An empty list raises no callback at all. A ThreadAbortException from btnAbort ends
			/// the loop quietly.
			/// </summary>
			public void GetDDL() {
				try{
					for (int i=0;i<this._objectList.Count;i++) {
						string strDDL;
						try{
							strDDL = GetSingleObjectDDL(_objectList[i]);
						}catch{
							strDDL = "--Some Errors when get DDL of " + _objectList[i];
						}
						if (this.AfterFinishedOne!=null) {
							this.AfterFinishedOne(_objectList[i],strDDL,i,i==_objectList.Count-1);
						}
					}
				}catch(ThreadAbortException) {
				}
			}

			/// <summary>
			/// The result is laid out as header, newline, body, newline, footer. Non-table bodies
			/// are followed by a newline and the separator, but only when the separator is
			/// non-empty.
			/// </summary>
			public string GetSingleObjectDDL(string objectName) {
				string strDDL = "";
				strDDL = GetHerderOfFile(objectName);
				ObjectDDL DDL = ObjectDDLManager.CreateAObjectDDL(objectName, _connection, _objectType);
				strDDL +="\n";
				if (DDL is TableDDL) {
					strDDL += ((TableDDL)DDL).GetDDLByOption(_scriptOption);
				} else {
					strDDL += DDL.GetDDL();
					if (seperator!="")	strDDL += "\n" + seperator;
				}
				strDDL +="\n";
				strDDL += GetFooterOfFile(objectName);
				return strDDL;
			}

			private string GetFooterOfFile(string objectName) {
				return "--\tEnd DDL:" + objectName;
			}
			private string GetHerderOfFile(string objectName) {
				string userName;
				if (Environment.UserDomainName==null || Environment.UserDomainName.Length==0){
					userName = Environment.UserName;
				}else{
					userName = Environment.UserDomainName + "\\" +	Environment.UserName;
				}
				return "--\tBegin DDL:" + objectName + "\n--\tAuthor:" + userName +
					"\n--\tCreated At:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
					"\n--\tCreated By Contoso DB Expert";
			}
			#endregion
			public event AfterFinishedOneHandler AfterFinishedOne;
		}
		private delegate void AfterFinishedOneHandler(string objectName,string DDL,int index,bool isLast);

		/// <summary>
		/// When called from the worker, the call is passed to Invoke and runs again on the UI
		/// thread; the worker waits until it finishes. Modes 1 and 2 append each object's DDL and
		/// put a blank line and a dashed rule between objects but not after the last. For A then B
		/// this gives "A\n\n----…\nB". Mode 3 keeps only the current object's DDL and writes it
		/// straight to its own file.
		/// </summary>
		private void getObjectDDL_AfterFinishedOne(string objectName,string DDL,int index,bool isLast) {
			if (this.InvokeRequired) { this.Invoke(new AfterFinishedOneHandler(getObjectDDL_AfterFinishedOne), new object[]{objectName,DDL,index,isLast}); return; }
			if (this.doWhat ==1 || this.doWhat ==2) {
				this.strDDL += DDL;
				if (!isLast) {
					this.strDDL +="\n\n";
					this.strDDL +="------------------------------------------------------\n";
				}
			}else{
				this.strDDL = DDL;
			}
			this.progressBar1.Increment(this.progressBar1.Step);
			if (this.doWhat==3) {
				SaveDDLToFile(DDL,Path.Combine(filePath ,objectName + ".sql"));
			}
			// The last object ends the run. Mode 1 opens the preview dialog with the connection's
			// DSN type, and mode 2 writes the collected text to filePath.
			if (isLast) {
				RestoreProgressBar();
				RevokeMemory.ReduceMemoryFootPrint();
				if (this.doWhat ==1) {
					FrmPreviewDDL PreviewDDLForm = new FrmPreviewDDL();
					OleCSNInfo nInfo = Connection.GetOleCSNInfo();
					PreviewDDLForm.DSN_TYPE = nInfo.DSNType;
					PreviewDDLForm.SQL= strDDL;
					PreviewDDLForm.ShowInTaskbar =false ;
					PreviewDDLForm.ShowDialog(this);
				}else if (doWhat ==2) {
					SaveDDLToFile(strDDL,filePath);
				}

			}
		}

		/// <summary>
		/// Aborting raises ThreadAbortException in the worker, which GetDDL catches. The buttons
		/// are restored here because no final callback will arrive.
		/// </summary>
		private void btnAbort_Click(object sender, System.EventArgs e) {
			this.getDDLThread.Abort();
			RevokeMemory.ReduceMemoryFootPrint();
			RestoreProgressBar();
		}
		#endregion
		#region 单对象
		/// <summary>
		/// getDDLThread stays null until the first run. doWhat and filePath are set by the starting
		/// methods and read in the callback.
		/// </summary>
		private Thread getDDLThread;
		private string strDDL;
		private int doWhat ;
		private string filePath;
		#endregion

		/// <summary>
		/// Called from Dispose; it aborts the worker only if a run has been started.
		/// </summary>
		private void FrmObjectsDDL_Closed(object sender, System.EventArgs e) {
			if (this.getDDLThread !=null) this.getDDLThread.Abort();
		}

		/// <summary>
		/// ItemCheck fires before the new state is applied, so e.NewValue is copied to every object
		/// when "all" changes. Changing a single object does not change "all".
		/// </summary>
		private void chkObjectList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e) {
			if (e.Index ==0) {
				for(int i=1;i<this.chkObjectList.Items.Count;i++) {
					if (chkObjectList.GetItemCheckState(i)!= e.NewValue)
						chkObjectList.SetItemCheckState(i,e.NewValue);
				}
			}
		}

		/// <summary>
		/// The lower bound is 1, not 0, so neither the "all" entry nor the first object can move.
		/// Both the text and the check state are swapped with the item above, and the selection
		/// follows the moved item.
		/// </summary>
		private void btnUp_Click(object sender, System.EventArgs e) {
			if (this.chkObjectList.SelectedIndex >1){
				object selectedItem = chkObjectList.SelectedItem;
				bool isChecked = this.chkObjectList.GetItemChecked(this.chkObjectList.SelectedIndex);
				chkObjectList.Items[this.chkObjectList.SelectedIndex] = chkObjectList.Items[this.chkObjectList.SelectedIndex-1];
				this.chkObjectList.SetItemChecked(this.chkObjectList.SelectedIndex,this.chkObjectList.GetItemChecked(this.chkObjectList.SelectedIndex - 1));
				chkObjectList.Items[this.chkObjectList.SelectedIndex-1] = selectedItem;
				this.chkObjectList.SetItemChecked(this.chkObjectList.SelectedIndex -1, isChecked);
				chkObjectList.SelectedIndex = chkObjectList.SelectedIndex -1;
			}
		}

		/// <summary>
		/// The "all" entry and the last item cannot move down. As in btnUp_Click, text and check
		/// state are swapped together.
		/// </summary>
		private void btnDown_Click(object sender, System.EventArgs e) {
			if (this.chkObjectList.SelectedIndex >0
				&&this.chkObjectList.SelectedIndex <this.chkObjectList.Items.Count -1){
				object selectedItem = chkObjectList.Items[this.chkObjectList.SelectedIndex];
				bool isChecked = this.chkObjectList.GetItemChecked(this.chkObjectList.SelectedIndex);
				chkObjectList.Items[this.chkObjectList.SelectedIndex] = chkObjectList.Items[this.chkObjectList.SelectedIndex+1];
				this.chkObjectList.SetItemChecked(this.chkObjectList.SelectedIndex,this.chkObjectList.GetItemChecked(this.chkObjectList.SelectedIndex + 1));
				chkObjectList.Items[this.chkObjectList.SelectedIndex+1] = selectedItem;
				this.chkObjectList.SetItemChecked(this.chkObjectList.SelectedIndex +1, isChecked);
				chkObjectList.SelectedIndex = chkObjectList.SelectedIndex +1;
			}
		}
	}
}
