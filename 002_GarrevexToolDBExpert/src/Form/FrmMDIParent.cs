/*
 * Runs the main MDI window of a database browser: a docked tree shows saved connections and, as
 * nodes expand, their schemas, object folders, objects and details, read through the Garrevex.Data
 * DDL and DBInfo classes. Connections are read from and written to Garrevex.Ini beside the
 * executable, with passwords passed through SimpleCrypt. Every typed tree node carries a NodeData
 * struct in its Tag, and tvConnection_AfterExpand dispatches on its NodeType to the Expand and
 * AddFolder methods. Those methods clone the parent's NodeData into each child with a new
 * NodeType. Right-click and selection both build menus through CreatePopupMenu, whose handlers
 * open child windows that BindEventHandler keeps listed in the Window menu.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Garrevex.Common ;
using Garrevex.Data;
using SDBAccess = Garrevex.DbAccess ;
using Garrevex.Common.Resource ;
using Garrevex.DbAccess ;
using System.Text.RegularExpressions ;
using Garrevex.Windows.UI ;
using System.IO;
using SDDL=Garrevex.Data.DDL;
using SInfo = Garrevex.Data.DBInfo;
using SWinUI = Garrevex.Windows.UI;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// Acts as the MDI container (IsMdiContainer is set in InitializeComponent) and owner of every
	/// child window it opens. Each child gets MdiParent=this and goes through BindEventHandler
	/// before Show, so the Window menu can list it and its number can be released when it closes.
	/// </summary>
	internal class FrmMDIParent : System.Windows.Forms.Form
	{
		/// <summary>
		/// Top-level menu bar holding, in order, mPopMenu, mAddIn, mWin and mHelp.
		/// </summary>
		private Crownwood.Magic.Menus.MenuControl MainMenu;
		/// <summary>
		/// Window menu: indices 0 to 4 are fixed (mShowTree, mSeperate and the three layout
		/// commands). Index 5 becomes a separator once the first child loads, and entries for open
		/// child windows follow from index 6.
		/// </summary>
		private Crownwood.Magic.Menus.MenuCommand mWin;
		private Garrevex.Windows.UI.FlatControl flatControl1;
		private Garrevex.Windows.UI.TreeViewEx tvConnection;
		private System.ComponentModel.IContainer components;
		private Crownwood.Magic.Menus.MenuCommand mHorizontal;
		private Crownwood.Magic.Menus.MenuCommand mVertical;
		private Crownwood.Magic.Menus.MenuCommand mCascade;
		private System.Windows.Forms.ToolTip toolTip;
		private Crownwood.Magic.Menus.MenuCommand mHelp;
		private Crownwood.Magic.Menus.MenuCommand mIndex;
		private Crownwood.Magic.Menus.MenuCommand mAbout;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		/// <summary>
		/// Top-level menu whose commands are rebuilt by CreatePopupMenu for the selected node, so
		/// it mirrors the right-click menu.
		/// </summary>
		private Crownwood.Magic.Menus.MenuCommand mPopMenu;
		/// <summary>
		/// Resources for this form type; every caption, prompt and status text below comes from
		/// numbered or named lookups through it.
		/// </summary>
		private MyResourceManager res;
		/// <summary>
		/// Highest number handed to a FrmSQLEditor. It is incremented before each new editor is
		/// created, and editor_Closed decrements it only when the closing editor holds this number.
		/// </summary>
		private int currentEditorIndex;
		/// <summary>
		/// Menu of external client tools for the selected connection; ChangeAddIns fills it and
		/// keeps it hidden when it is empty.
		/// </summary>
		private Crownwood.Magic.Menus.MenuCommand mAddIn;
		/// <summary>
		/// Same numbering scheme as currentEditorIndex, applied to FrmSQLBuilder windows.
		/// </summary>
		private int currentBuilderIndex;
		/// <summary>
		/// Shown together with mSeperate only while the docked tree content is hidden.
		/// </summary>
		private Crownwood.Magic.Menus.MenuCommand mShowTree;
		private Crownwood.Magic.Menus.MenuCommand mSeperate;
		/// <summary>
		/// Number sequence for FrmObjectsDDL windows, released in editor_Closed like the others.
		/// </summary>
		private int currentExtractorIndex;
		/// <summary>
		/// Number sequence for FrmExecuteProcedure windows.
		/// </summary>
		private int currentExecutorIndex=0;
		/// <summary>
		/// Single slot for the status text saved by SetStatusText and put back by RestoreStatus. A
		/// second SetStatusText before a restore overwrites it, so calls do not nest.
		/// </summary>
		private string oldText               ;
		/// <summary>
		/// Null until SetDock runs at Load; mShowTree_Click checks for that.
		/// </summary>
		Crownwood.Magic.Docking.DockingManager _dockManager=null;
		public FrmMDIParent()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			res=new MyResourceManager(this.GetType(),true);
			// Counters start at zero, so the first window of each kind gets number 1.
			currentEditorIndex=0;
			currentBuilderIndex=0;
			currentExtractorIndex=0 ;
		}
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			//尝试设置当前区域,如果失败则设置为 US-EN
			if(Thread.CurrentThread.CurrentCulture.Name!="en-US" && 
			   Thread.CurrentThread.CurrentCulture.Name!="zh-CN" && 
			   Thread.CurrentThread.CurrentCulture.Name!="zh-TW" )
			{
				// Any culture other than the three accepted ones is replaced by en-US without user
				// overrides (second argument false). Both formatting and UI resource lookup are
				// switched, and this happens before the form is built, so InitializeComponent
				// loads resources for that culture.
				System.Globalization.CultureInfo culture=new System.Globalization.CultureInfo("en-US",false);
				Thread.CurrentThread.CurrentCulture=culture;
				Thread.CurrentThread.CurrentUICulture=culture;
			}
			// Runs the message loop until the main form closes. The STAThread attribute on Main is
			// needed for the clipboard and drag-and-drop calls made later.
			Application.Run(new FrmMDIParent());
		}

		/// <summary>
		/// Moves flatControl1, which contains tvConnection, into a DockingManager content docked on
		/// the left and titled res.GetString(1). The floating size is 220x400. The display size is
		/// 220 wide and 250 pixels shorter than the form, e.g. 750 for a form 1000 pixels tall. The
		/// hidden and shown events keep mShowTree and mSeperate visible only while the content is
		/// hidden.
		/// </summary>
		private void SetDock()
		{
			_dockManager=new Crownwood.Magic.Docking.DockingManager(this,Crownwood.Magic.Common.VisualStyle.IDE ) ;
			Crownwood.Magic.Docking.Content c=_dockManager.Contents.Add(flatControl1,res.GetString(1));
			_dockManager.InnerControl=flatControl1;
			_dockManager.OuterControl=flatControl1 ;
			c.FloatingSize =new Size(220,400);
			// The left edge of flatControl1 at y=5 is in client coordinates and is converted to
			// screen coordinates before it is used as DisplayLocation.
			Point lp=new Point(flatControl1.Left,5);
			lp=PointToScreen(lp);
			c.DisplayLocation = lp;
			c.DisplaySize =new Size(220,this.Height-250)  ;
			_dockManager.AddContentWithState(c,Crownwood.Magic.Docking.State.DockLeft);
			_dockManager.ContentHidden+=new Crownwood.Magic.Docking.DockingManager.ContentHandler(_dockManager_ContentHidden);
			_dockManager.ContentShown+=new Crownwood.Magic.Docking.DockingManager.ContentHandler(_dockManager_ContentShown);
		}
		/// <summary>
		/// Disposes the designer container, which also owns toolTip, only when called through
		/// Dispose rather than from a finalizer.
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
			System.Resources.ResourceManager resources =new System.Resources.ResourceManager( typeof( FrmMDIParent ) );
			this.MainMenu = new Crownwood.Magic.Menus.MenuControl();
			this.mPopMenu = new Crownwood.Magic.Menus.MenuCommand();
			this.mAddIn = new Crownwood.Magic.Menus.MenuCommand();
			this.mWin = new Crownwood.Magic.Menus.MenuCommand();
			this.mShowTree = new Crownwood.Magic.Menus.MenuCommand();
			this.mSeperate = new Crownwood.Magic.Menus.MenuCommand();
			this.mHorizontal = new Crownwood.Magic.Menus.MenuCommand();
			this.mVertical = new Crownwood.Magic.Menus.MenuCommand();
			this.mCascade = new Crownwood.Magic.Menus.MenuCommand();
			this.mHelp = new Crownwood.Magic.Menus.MenuCommand();
			this.mIndex = new Crownwood.Magic.Menus.MenuCommand();
			this.mAbout = new Crownwood.Magic.Menus.MenuCommand();
			this.flatControl1 = new Garrevex.Windows.UI.FlatControl();
			this.tvConnection = new Garrevex.Windows.UI.TreeViewEx();
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.flatControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.SuspendLayout();
			// 
			// MainMenu
			// 
			this.MainMenu.AccessibleDescription = resources.GetString( "MainMenu.AccessibleDescription" );
			this.MainMenu.AccessibleName = resources.GetString( "MainMenu.AccessibleName" );
			this.MainMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "MainMenu.Anchor" )));
			this.MainMenu.AnimateStyle = Crownwood.Magic.Menus.Animation.System ;
			this.MainMenu.AnimateTime = 100;
			this.MainMenu.AutoScroll = ((bool)(resources.GetObject( "MainMenu.AutoScroll" )));
			this.MainMenu.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject( "MainMenu.AutoScrollMargin" )));
			this.MainMenu.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject( "MainMenu.AutoScrollMinSize" )));
			this.MainMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "MainMenu.BackgroundImage" )));
			this.MainMenu.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.MainMenu.Direction = Crownwood.Magic.Common.Direction.Horizontal;
			this.MainMenu.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "MainMenu.Dock" )));
			this.MainMenu.Enabled = ((bool)(resources.GetObject( "MainMenu.Enabled" )));
			this.MainMenu.Font = ((System.Drawing.Font)(resources.GetObject( "MainMenu.Font" )));
			this.MainMenu.HighlightTextColor = System.Drawing.SystemColors.MenuText;
			this.MainMenu.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "MainMenu.ImeMode" )));
			this.MainMenu.Location = ((System.Drawing.Point)(resources.GetObject( "MainMenu.Location" )));
			this.MainMenu.MenuCommands.AddRange( new Crownwood.Magic.Menus.MenuCommand[] {
																							 this.mPopMenu,
																							 this.mAddIn,
																							 this.mWin,
																							 this.mHelp});
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "MainMenu.RightToLeft" )));
			this.MainMenu.Size = ((System.Drawing.Size)(resources.GetObject( "MainMenu.Size" )));
			this.MainMenu.Style = Crownwood.Magic.Common.VisualStyle.IDE ;
			this.MainMenu.TabIndex = ((int)(resources.GetObject( "MainMenu.TabIndex" )));
			this.MainMenu.TabStop = false;
			this.MainMenu.Text = resources.GetString( "MainMenu.Text" );
			this.toolTip.SetToolTip(this.MainMenu, resources.GetString( "MainMenu.ToolTip" ) );
			this.MainMenu.Visible = ((bool)(resources.GetObject( "MainMenu.Visible" )));
			// 
			// mPopMenu
			// 
			this.mPopMenu.Description = resources.GetString( "mPopMenu.Description" );
			this.mPopMenu.Text = resources.GetString( "mPopMenu.Text" );
			// 
			// mAddIn
			// 
			this.mAddIn.Description = resources.GetString( "mAddIn.Description" );
			this.mAddIn.Text = resources.GetString( "mAddIn.Text" );
			this.mAddIn.Visible = false;
			// 
			// mWin
			// 
			this.mWin.Description = resources.GetString( "mWin.Description" );
			this.mWin.MenuCommands.AddRange( new Crownwood.Magic.Menus.MenuCommand[] {
																						 this.mShowTree,
																						 this.mSeperate,
																						 this.mHorizontal,
																						 this.mVertical,
																						 this.mCascade});
			this.mWin.Text = resources.GetString( "mWin.Text" );
			// 
			// mShowTree
			// 
			this.mShowTree.Description = resources.GetString( "mShowTree.Description" );
			this.mShowTree.Text = resources.GetString( "mShowTree.Text" );
			this.mShowTree.Visible = false;
			this.mShowTree.Click += new System.EventHandler(this.mShowTree_Click);
			// 
			// mSeperate
			// 
			this.mSeperate.Description = resources.GetString( "mSeperate.Description" );
			this.mSeperate.Text = resources.GetString( "mSeperate.Text" );
			this.mSeperate.Visible = false;
			// 
			// mHorizontal
			// 
			this.mHorizontal.Description = resources.GetString( "mHorizontal.Description" );
			this.mHorizontal.Text = resources.GetString( "mHorizontal.Text" );
			this.mHorizontal.Click += new System.EventHandler(this.mHorizontal_Click);
			// 
			// mVertical
			// 
			this.mVertical.Description = resources.GetString( "mVertical.Description" );
			this.mVertical.Text = resources.GetString( "mVertical.Text" );
			this.mVertical.Click += new System.EventHandler(this.mVertical_Click);
			// 
			// mCascade
			// 
			this.mCascade.Description = resources.GetString( "mCascade.Description" );
			this.mCascade.Text = resources.GetString( "mCascade.Text" );
			this.mCascade.Click += new System.EventHandler(this.mCascade_Click);
			// 
			// mHelp
			// 
			this.mHelp.Description = resources.GetString( "mHelp.Description" );
			this.mHelp.MenuCommands.AddRange( new Crownwood.Magic.Menus.MenuCommand[] {
																						  this.mIndex,
																						  this.mAbout});
			this.mHelp.Text = resources.GetString( "mHelp.Text" );
			// 
			// mIndex
			// 
			this.mIndex.Description = resources.GetString( "mIndex.Description" );
			this.mIndex.Text = resources.GetString( "mIndex.Text" );
			this.mIndex.Click += new System.EventHandler(this.mIndex_Click);
			// 
			// mAbout
			// 
			this.mAbout.Description = resources.GetString( "mAbout.Description" );
			this.mAbout.Text = resources.GetString( "mAbout.Text" );
			this.mAbout.Click += new System.EventHandler(this.mAbout_Click);
			// 
			// flatControl1
			// 
			this.flatControl1.AccessibleDescription = resources.GetString( "flatControl1.AccessibleDescription" );
			this.flatControl1.AccessibleName = resources.GetString( "flatControl1.AccessibleName" );
			this.flatControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "flatControl1.Anchor" )));
			this.flatControl1.AutoScroll = ((bool)(resources.GetObject( "flatControl1.AutoScroll" )));
			this.flatControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject( "flatControl1.AutoScrollMargin" )));
			this.flatControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject( "flatControl1.AutoScrollMinSize" )));
			this.flatControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "flatControl1.BackgroundImage" )));
			this.flatControl1.BorderColor = System.Drawing.Color.Gray;
			this.flatControl1.Controls.Add(this.tvConnection);
			this.flatControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "flatControl1.Dock" )));
			this.flatControl1.Enabled = ((bool)(resources.GetObject( "flatControl1.Enabled" )));
			this.flatControl1.Font = ((System.Drawing.Font)(resources.GetObject( "flatControl1.Font" )));
			this.flatControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "flatControl1.ImeMode" )));
			this.flatControl1.Location = ((System.Drawing.Point)(resources.GetObject( "flatControl1.Location" )));
			this.flatControl1.Name = "flatControl1";
			this.flatControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "flatControl1.RightToLeft" )));
			this.flatControl1.Size = ((System.Drawing.Size)(resources.GetObject( "flatControl1.Size" )));
			this.flatControl1.TabIndex = ((int)(resources.GetObject( "flatControl1.TabIndex" )));
			this.flatControl1.Text = resources.GetString( "flatControl1.Text" );
			this.toolTip.SetToolTip(this.flatControl1, resources.GetString( "flatControl1.ToolTip" ) );
			this.flatControl1.Visible = ((bool)(resources.GetObject( "flatControl1.Visible" )));
			// 
			// tvConnection
			// 
			this.tvConnection.AccessibleDescription = resources.GetString( "tvConnection.AccessibleDescription" );
			this.tvConnection.AccessibleName = resources.GetString( "tvConnection.AccessibleName" );
			this.tvConnection.AllowDrop = true;
			this.tvConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "tvConnection.Anchor" )));
			this.tvConnection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "tvConnection.BackgroundImage" )));
			this.tvConnection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "tvConnection.Dock" )));
			this.tvConnection.Enabled = ((bool)(resources.GetObject( "tvConnection.Enabled" )));
			this.tvConnection.Font = ((System.Drawing.Font)(resources.GetObject( "tvConnection.Font" )));
			this.tvConnection.ImageIndex = ((int)(resources.GetObject( "tvConnection.ImageIndex" )));
			this.tvConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "tvConnection.ImeMode" )));
			this.tvConnection.Indent = ((int)(resources.GetObject( "tvConnection.Indent" )));
			this.tvConnection.ItemHeight = ((int)(resources.GetObject( "tvConnection.ItemHeight" )));
			this.tvConnection.Location = ((System.Drawing.Point)(resources.GetObject( "tvConnection.Location" )));
			this.tvConnection.Name = "tvConnection";
			this.tvConnection.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																					 ((System.Windows.Forms.TreeNode)(resources.GetObject( "tvConnection.Nodes" )))});
			this.tvConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "tvConnection.RightToLeft" )));
			this.tvConnection.SelectedImageIndex = ((int)(resources.GetObject( "tvConnection.SelectedImageIndex" )));
			this.tvConnection.Size = ((System.Drawing.Size)(resources.GetObject( "tvConnection.Size" )));
			this.tvConnection.TabIndex = ((int)(resources.GetObject( "tvConnection.TabIndex" )));
			this.tvConnection.Text = resources.GetString( "tvConnection.Text" );
			this.toolTip.SetToolTip(this.tvConnection, resources.GetString( "tvConnection.ToolTip" ) );
			this.tvConnection.Visible = ((bool)(resources.GetObject( "tvConnection.Visible" )));
			this.tvConnection.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvConnection_MouseDown);
			this.tvConnection.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvConnection_AfterExpand);
			this.tvConnection.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvConnection_AfterCollapse);
			this.tvConnection.DragOver += new System.Windows.Forms.DragEventHandler(this.tvConnection_DragOver);
			this.tvConnection.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvConnection_DragDrop);
			this.tvConnection.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvConnection_AfterSelect);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 1000;
			this.toolTip.InitialDelay = 200;
			this.toolTip.ReshowDelay = 100;
			this.toolTip.ShowAlways = true;
			// 
			// statusBar1
			// 
			this.statusBar1.AccessibleDescription = resources.GetString( "statusBar1.AccessibleDescription" );
			this.statusBar1.AccessibleName = resources.GetString( "statusBar1.AccessibleName" );
			this.statusBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "statusBar1.Anchor" )));
			this.statusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "statusBar1.BackgroundImage" )));
			this.statusBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "statusBar1.Dock" )));
			this.statusBar1.Enabled = ((bool)(resources.GetObject( "statusBar1.Enabled" )));
			this.statusBar1.Font = ((System.Drawing.Font)(resources.GetObject( "statusBar1.Font" )));
			this.statusBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "statusBar1.ImeMode" )));
			this.statusBar1.Location = ((System.Drawing.Point)(resources.GetObject( "statusBar1.Location" )));
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusBarPanel1,
																						  this.statusBarPanel2});
			this.statusBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "statusBar1.RightToLeft" )));
			this.statusBar1.Size = ((System.Drawing.Size)(resources.GetObject( "statusBar1.Size" )));
			this.statusBar1.TabIndex = ((int)(resources.GetObject( "statusBar1.TabIndex" )));
			this.statusBar1.Text = resources.GetString( "statusBar1.Text" );
			this.toolTip.SetToolTip(this.statusBar1, resources.GetString( "statusBar1.ToolTip" ) );
			this.statusBar1.Visible = ((bool)(resources.GetObject( "statusBar1.Visible" )));
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject( "statusBarPanel1.Alignment" )));
			this.statusBarPanel1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.statusBarPanel1.Icon = ((System.Drawing.Icon)(resources.GetObject( "statusBarPanel1.Icon" )));
			this.statusBarPanel1.MinWidth = ((int)(resources.GetObject( "statusBarPanel1.MinWidth" )));
			this.statusBarPanel1.Text = resources.GetString( "statusBarPanel1.Text" );
			this.statusBarPanel1.ToolTipText = resources.GetString( "statusBarPanel1.ToolTipText" );
			this.statusBarPanel1.Width = ((int)(resources.GetObject( "statusBarPanel1.Width" )));
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject( "statusBarPanel2.Alignment" )));
			this.statusBarPanel2.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.statusBarPanel2.Icon = ((System.Drawing.Icon)(resources.GetObject( "statusBarPanel2.Icon" )));
			this.statusBarPanel2.MinWidth = ((int)(resources.GetObject( "statusBarPanel2.MinWidth" )));
			this.statusBarPanel2.Text = resources.GetString( "statusBarPanel2.Text" );
			this.statusBarPanel2.ToolTipText = resources.GetString( "statusBarPanel2.ToolTipText" );
			this.statusBarPanel2.Width = ((int)(resources.GetObject( "statusBarPanel2.Width" )));
			// 
			// FrmMDIParent
			// 
			this.AccessibleDescription = resources.GetString( "$this.AccessibleDescription" );
			this.AccessibleName = resources.GetString( "$this.AccessibleName" );
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject( "$this.AutoScaleBaseSize" )));
			this.AutoScroll = ((bool)(resources.GetObject( "$this.AutoScroll" )));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject( "$this.AutoScrollMargin" )));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject( "$this.AutoScrollMinSize" )));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "$this.BackgroundImage" )));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject( "$this.ClientSize" )));
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.flatControl1);
			this.Controls.Add(this.MainMenu);
			this.Enabled = ((bool)(resources.GetObject( "$this.Enabled" )));
			this.Font = ((System.Drawing.Font)(resources.GetObject( "$this.Font" )));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "$this.ImeMode" )));
			this.IsMdiContainer = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject( "$this.Location" )));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject( "$this.MaximumSize" )));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject( "$this.MinimumSize" )));
			this.Name = "FrmMDIParent";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "$this.RightToLeft" )));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject( "$this.StartPosition" )));
			this.Text = resources.GetString( "$this.Text" );
			this.toolTip.SetToolTip(this, resources.GetString( "$this.ToolTip" ) );
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmMDIParent_Load);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.tvConnection_DragOver);
			this.flatControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Despite the method name, this reads the saved connections from Garrevex.Ini next to the
		/// executable, not from the registry. It returns them with decrypted passwords, or null
		/// when Read returns null.
		/// </summary>
		private ConnectionInfo[] GetCSNListFromRegister()
		{
			string filepath=Path.GetDirectoryName(Application.ExecutablePath);
			string filename=Path.Combine(filepath,"Garrevex.Ini");
			IAccessConnection f=new FileAccessConnection(filename);
			ConnectionInfo[] list=f.Read();
			// An empty array is returned as it is; only null turns into a null result.
			if(list!=null)
			{
				for(int i=0;i<list.Length;i++)
				{
					// Each connection string is parsed so that its Password property can be
					// swapped for the decrypted value. CSNNoProvider then rebuilds the string,
					// which is written back into the same array element.
					OleCSNInfo oleCSNInfo=new OleCSNInfo(list[i].DBType,list[i].ConnectionString);
					// SaveCSNToRegistor builds SimpleCrypt with the same argument for
					// GetEncryptPassword, so the two places must change together.
					SimpleCrypt crypt=new SimpleCrypt("CRYPT_KEY_PLACEHOLDER") ;
					oleCSNInfo.Password=crypt.GetDecryptPassword(oleCSNInfo.Password);
					list[i].ConnectionString= oleCSNInfo.CSNNoProvider;
				}
				return list;
			}
			return null;
		}
		private void LoadCSNListFromRegister()
		{
			ConnectionInfo [] list= GetCSNListFromRegister() ;
			if(list!=null)
			{
				// The children loaded with the designer tree are cleared only when at least one
				// connection is saved; with an empty list they stay in place.
				if(list.Length>0)
				{
					tvConnection.Nodes[0].Nodes.Clear() ;
				}
				foreach(ConnectionInfo info in list )
				{
					OleCSNInfo oleCSNInfo =new OleCSNInfo(info.DBType,info.ConnectionString) ;
					// Each saved connection becomes a node labelled with its data source name but
					// with no DBConnection yet. It connects on first expansion, through
					// ExpandConnectionNode and ConnectToDB.
					TreeNode node=tvConnection.AddaLoadingNode(tvConnection.Nodes[0].Nodes,oleCSNInfo.DataSourceName) ;
					NodeData data = new NodeData();					
					data.DSN_TYPE = oleCSNInfo.DSNType ;
					data.ExtendData =info;
					data.NodeType=ClsNodeType.EnumNodeType.Connection; 
					node.Tag=data ; 
					// Image 9 marks a disconnected connection; CreateConnection and ChangeCSN use
					// image 8 for a connected one.
					node.ImageIndex = 9;
					node.SelectedImageIndex =9 ;
					
				}
				// If nothing remains under the root, InitTree rebuilds it from resources.
				if(tvConnection.Nodes[0].Nodes.Count==0)
				{
					this.InitTree();
				}
			}
		}

		private void FrmMDIParent_Load(object sender, System.EventArgs e)
		{
			// Loads the 16x16 icons from the embedded bitmap strip. Every ImageIndex number in
			// this class indexes this list, so reordering the strip changes all tree icons.
			ImageList imgList=Crownwood.Magic.Common.ResourceHelper.LoadBitmapStrip(this.GetType(), "Garrevex.Tool.DBExpert.Resource.Object.bmp" ,new Size(16,16),new Point(0,0));
			tvConnection.ImageList =imgList ;
			// Index 1 is also the value that tvConnection_AfterExpand and AfterCollapse toggle
			// with 0 for folder nodes.
			tvConnection.Nodes[0].SelectedImageIndex=1 ; 
			tvConnection.Nodes[0].ImageIndex =1 ; 
			LoadCSNListFromRegister();
			tvConnection.Nodes[0].Expand();
			// Docking is set up last, after the tree has been filled and the root expanded.
			this.SetDock();
		}
		/// <summary>
		/// Opens an SQL editor on an existing connection. Its number is the incremented
		/// currentEditorIndex, e.g. 3 when the counter stood at 2. Its title and DSN type come from
		/// parsing the connection's OleCSN.
		/// </summary>
		public	void CreateSQLEditor(DBConnection connection)
		{
			FrmSQLEditor sqlEditor=new FrmSQLEditor(this.currentEditorIndex=this.currentEditorIndex+1);
			sqlEditor.Connection = connection;
			OleCSNInfo oleCSNInfo=new OleCSNInfo(connection.OleCSN);
			sqlEditor.DSN_TYPE=oleCSNInfo.DSNType ;
			sqlEditor.MainTitle =oleCSNInfo.DataSourceName ; 
			sqlEditor.MdiParent=this;
			// BindEventHandler has to be attached before Show, because the Load handler is what
			// adds the Window-menu entry.
			this.BindEventHandler(sqlEditor) ;
			sqlEditor.Show();
		}
		/// <summary>
		/// Saves the current status bar text into oldText, then shows the new text.
		/// </summary>
		private void SetStatusText(string statusText)
		{
			this.oldText =this.statusBar1.Text;
			this.statusBar1.Text=statusText;
		}
		private void RestoreStatus()
		{
			this.statusBar1.Text = oldText ;
		}
		/// <summary>
		/// The builder receives a copy of the list styles with Expand turned into Collapse (see
		/// CloneWillShowObject), never the connection's own WillShowObject.
		/// </summary>
		public	void CreateSQLBuilder(DBConnection connection,WillShowObject showWhichObject)
		{
			FrmSQLBuilder sqlBuilder=new FrmSQLBuilder(this.currentBuilderIndex=this.currentBuilderIndex+1);
			sqlBuilder.Connection=connection;
			sqlBuilder.tsqlDialog1.ShowWhichObjects=this.CloneWillShowObject(showWhichObject);
			sqlBuilder.MdiParent=this;
			// The status text is visible only while Show runs, and it is restored even if Show
			// throws.
			try
			{
				this.SetStatusText(this.res.GetString("CreateSQLBuilder.M1"));
				this.BindEventHandler(sqlBuilder) ;
				sqlBuilder.Show();
			}
			finally
			{
				this.RestoreStatus() ; 
			}
		}
		//关闭TSQLDialog
		public  void  RemoveAllChildWin(DBConnection connection)
		{
			// MdiChildren is copied into an array first, so children closing inside the loop do
			// not disturb the iteration. Each IMDIChild whose Connection compares equal with == is
			// force-closed. Other children, including forms that are not IMDIChild, stay open.
			System.Windows.Forms.Form[] children=this.MdiChildren;
			for( int i=0;i<children.Length ;i++ )
			{
				if(children[i] is IMDIChild)
				{
					IMDIChild c=(IMDIChild)children[i];
					if(c.Connection==connection)
					{
						c.ForceClose() ; 
					}
				}
			}
		}

		/// <summary>
		/// This and the next three handlers map a Window-menu command to Form.LayoutMdi with the
		/// matching MdiLayout value.
		/// </summary>
		private void mVertical_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi( System.Windows.Forms.MdiLayout.TileVertical);
		}

		private void mHorizontal_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);	
		}

		private void ArrangeIcon_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
		}
		private void mCascade_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade) ; 
		}
		/// <summary>
		/// Adds one folder node under parentNode for object type OT, labelled from a numbered
		/// resource string. Column, and any type not listed, add nothing.
		/// </summary>
		private void  AddObjectCatalogNode(TreeNode parentNode,ClsNodeType.EnumNodeType OT)
		{
			TreeNode newNode;
			string text = "";
			if( OT == ClsNodeType.EnumNodeType.Table )
				text = this.res.GetString(1);
			else if( OT == ClsNodeType.EnumNodeType.SystemTable )
				text = res.GetString(9);
			else if( OT == ClsNodeType.EnumNodeType.View )
				text = res.GetString(2);
			else if( OT == ClsNodeType.EnumNodeType.Synonym )
				text = res.GetString(3);
			else if( OT == ClsNodeType.EnumNodeType.FixedTable )
				text = res.GetString(4);
			else if( OT == ClsNodeType.EnumNodeType.BuiltInFunction )
				text = res.GetString(5);
			else if( OT == ClsNodeType.EnumNodeType.Procedure )
				text = res.GetString(6);
			else if( OT == ClsNodeType.EnumNodeType.SelfFunction )
				text = res.GetString(7);
			else if( OT == ClsNodeType.EnumNodeType.Package )
				text = res.GetString(8);
			else if( OT == ClsNodeType.EnumNodeType.Column )
				return ;
			else if( OT == ClsNodeType.EnumNodeType.Sequence )
				text = res.GetString(10);
            else if( OT == ClsNodeType.EnumNodeType.Cluster )
				text = res.GetString(11); 
			else
				return ;
			// parentNode.Tag must hold NodeData, otherwise this unboxing cast throws.
			NodeData data =(NodeData) parentNode.Tag ;
			newNode = tvConnection.AddaLoadingNode(parentNode.Nodes,text );   
			NodeData childdata=data.Clone();
			// The folder's NodeType is the folder type that ClsNodeType.GetFather gives for OT,
			// except BuiltInFunction, which is mapped to FolderOfBuiltInFunction here.
			// tvConnection_AfterExpand dispatches on this value when the folder is expanded.
			childdata.NodeType =OT==ClsNodeType.EnumNodeType.BuiltInFunction?ClsNodeType.EnumNodeType.FolderOfBuiltInFunction: ClsNodeType.GetFather(OT);
			newNode.Tag = childdata; 
			// Image 0 makes the folder take part in the 0/1 icon toggle done by AfterExpand and
			// AfterCollapse.
			newNode.ImageIndex=0;
			newNode.SelectedImageIndex=0;
		}
		/// <summary>
		/// Rebuilds the object folders under a connection or schema node. For a public schema only
		/// a synonym folder is added, and only for ORACLE. Otherwise the order is fixed: tables,
		/// system tables when SystemObject is Expand, views, ORACLE synonyms, procedures,
		/// functions, then ORACLE packages, sequences and clusters.
		/// </summary>
		private void AddAllObjectCatalog(TreeNode parentNode,bool isPublicSchema)
		{
			// Nodes without NodeData are left untouched.
			if(!( parentNode.Tag is NodeData))
				return;
			// Clearing first means that expanding the node again rebuilds the folders instead of
			// duplicating them.
			parentNode.Nodes.Clear();
			NodeData data =(NodeData) parentNode.Tag ;
			TDSN_TYPE DBType = data.DSN_TYPE;
			// ObjectList is used here only to ask, through IsValid, which object kinds the
			// connection supports.
			SInfo.ObjectList objectList=new SInfo.ObjectList(data.Connection);
			if(isPublicSchema)
			{
				if(DBType==TDSN_TYPE.ORACLE)
					AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.Synonym) ;
			}
			else
			{
				AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.Table);
				WillShowObject showWhichObjects=data.ExtendData.ShowWhichObjects;
				if(showWhichObjects.SystemObject==EnumObjectListStyle.Expand)
					AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.SystemTable);
				if(objectList.IsValid(EnumObjectType.View))
					AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.View) ;
				if(DBType==TDSN_TYPE.ORACLE)
					AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.Synonym) ;
				if(objectList.IsValid(EnumObjectType.Procedure))
					AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.Procedure) ;
				// The function folder is gated on the same Procedure check as the procedure
				// folder.
				if(objectList.IsValid(EnumObjectType.Procedure))
					AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.SelfFunction) ;
				
				if(DBType==TDSN_TYPE.ORACLE)
				{
					AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.Package) ;
					AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.Sequence) ;
					AddObjectCatalogNode(parentNode,ClsNodeType.EnumNodeType.Cluster) ;				
				}
			}
		}
		private void AddAllObjectCatalog(TreeNode parentNode)
		{
			this.AddAllObjectCatalog(parentNode,false) ; 
		}
		/// <summary>
		/// Depth of a node in the tree: the root is 0 and connection nodes are 1. When schemas are
		/// listed, schema nodes are 2, folders 3 and objects 4; otherwise folders are 2 and objects
		/// 3. A null node gives -1.
		/// </summary>
		private int GetNodeLevel(TreeNode Node)
		{
			int i=0 ; 
			if(Node==null)
				return -1 ;
			while( Node.Parent != null )
			{
				i++;
				Node=Node.Parent ;
			}
			return i ; 
		}
		/// <summary>
		/// Fills a folder node with the objects of type OT. The first branch picks each object's
		/// icon and decides whether it gets a loading marker; Synonym and Sequence objects get
		/// none. Tables, views and programmable objects come from ObjectList for one schema, fixed
		/// tables from GetFixedTabList, and built-in functions from FunctionHelp catalogs with one
		/// child per function.
		/// </summary>
		private void ExpandObjectList(ClsNodeType.EnumNodeType OT,TreeNode RootNode)
		{
			if(! (RootNode.Tag is NodeData))
				return ;
			NodeData data=(NodeData)RootNode.Tag ;
			bool expand=true;
			int imageIndex  ;
			if( OT == ClsNodeType.EnumNodeType.Table  ||  OT== ClsNodeType.EnumNodeType.SystemTable)
				imageIndex = 2;
			else if( OT==ClsNodeType.EnumNodeType.View )
				imageIndex = 4;
			else if( OT == ClsNodeType.EnumNodeType.Synonym )
			{
				imageIndex = 23;
				expand= false ; 
			}
			else if( OT == ClsNodeType.EnumNodeType.FixedTable )
				imageIndex = 2;
			else if( OT == ClsNodeType.EnumNodeType.BuiltInFunction )
				imageIndex = 5;
			else if( OT == ClsNodeType.EnumNodeType.SelfFunction )
				imageIndex = 7;
			else if( OT == ClsNodeType.EnumNodeType.Procedure )
				imageIndex =6 ;
			else if( OT == ClsNodeType.EnumNodeType.Package )
				imageIndex =17 ;
			else if( OT==ClsNodeType.EnumNodeType.Column )
				return ;
			else if( OT == ClsNodeType.EnumNodeType.Sequence )
			{
				expand=false ; 
				imageIndex = 21;
			}
			else if( OT == ClsNodeType.EnumNodeType.Cluster )
				imageIndex =22 ;
			else
				return; 
			SInfo.ObjectList ol=new SInfo.ObjectList(data.Connection);
			TStringList objectList ; 
			// Schema-scoped kinds need ol.DBOrSchema set before the list query.
			if(this.IsDBObject(OT) || this.IsOtherDBObject(OT) )
			{				
				// Level 3 means the folder sits under a schema node (connection 1, schema 2,
				// folder 3), so that node's text is the schema. Otherwise the connection's current
				// database or schema is used.
				if(GetNodeLevel(RootNode)==3)
				{
					ol.DBOrSchema=RootNode.Parent.Text;
				}
				else
				{
					SInfo.DBOrSchemaList schemaList=new SInfo.DBOrSchemaList(data.Connection,data.DSN_TYPE ) ;
					ol.DBOrSchema=schemaList.GetCurrentDBOrSchema() ; 
				}
				if(OT==ClsNodeType.EnumNodeType.SystemTable)
				{
					objectList=ol.GetSystemTable(); 
				}
				else
				{
					// The node type is converted to the EnumObjectType that ObjectList expects.
					objectList=ol.GetDBObjectList(ClsNodeType.ToEnumObjectType(OT));					
				}
			}
			else if(OT== ClsNodeType.EnumNodeType.FixedTable) 
			{
				objectList=ol.GetFixedTabList();
			}
			else if(OT==ClsNodeType.EnumNodeType.BuiltInFunction)
			{
				// Built-in functions are listed by catalog; the catalog names become the folder's
				// direct children.
				Garrevex.Windows.UI.SQLEditor.FunctionHelp help=new Garrevex.Windows.UI.SQLEditor.FunctionHelp(data.DSN_TYPE) ;
				objectList=help.GetCatalogList();
			}
			else
				return ; 
			// A null list adds nothing.
			if(objectList!=null )
			{
				for(int i=0;i<objectList.Count;i++)
				{
					string text=(string)objectList[i];
					TreeNode node= new TreeNode(text); 
					// Catalog nodes take folder image 0 and the CatalogOfBuiltInFunction type;
					// every other object keeps the icon chosen above and OT as its NodeType.
					if(OT==ClsNodeType.EnumNodeType.BuiltInFunction)
					{
						node.ImageIndex = 0;
						node.SelectedImageIndex =0;
						NodeData nodeData=data.Clone();
						nodeData.NodeType =ClsNodeType.EnumNodeType.CatalogOfBuiltInFunction ; 
						node.Tag =nodeData ;
					}
					else
					{
						node.ImageIndex =imageIndex;
						node.SelectedImageIndex=imageIndex;
						NodeData nodeData=data.Clone();
						nodeData.NodeType=OT;
						node.Tag =nodeData ;

						// Only kinds covered by IsDBObject or IsOtherDBObject, and only when
						// expand is still true, are marked through SetNodeAsLoading; all others
						// stay leaves.
						if(IsDBObject(OT) || IsOtherDBObject(OT))
						{
							if(expand)
								this.tvConnection.SetNodeAsLoading(node) ;
						}
					}
					RootNode.Nodes.Add(node);
					if(OT==ClsNodeType.EnumNodeType.BuiltInFunction )
					{
						// Each catalog node's functions come from GetFunctionList on its text and
						// are added with imageIndex, which is 5 for BuiltInFunction, and the
						// BuiltInFunction node type.
						Garrevex.Windows.UI.SQLEditor.FunctionHelp help=new Garrevex.Windows.UI.SQLEditor.FunctionHelp(data.DSN_TYPE) ;
						TStringList strList=help.GetFunctionList(node.Text,true) ; 
						for(int j=0;j<strList.Count ; j++)
						{
							TreeNode fnode= new TreeNode(strList[j],imageIndex,imageIndex); 
							NodeData nodeData=data.Clone();
							nodeData.NodeType=ClsNodeType.EnumNodeType.BuiltInFunction;
							fnode.Tag =nodeData ;
							node.Nodes.Add(fnode) ; 
						}
					}
				}
			} 
		}

		/// <summary>
		/// Runs when a connection node is expanded. It connects if needed, then adds either one
		/// node per schema or the object folders directly. Every connection also gets a built-in
		/// function folder, and ORACLE connections a fixed-table folder before it.
		/// </summary>
		private void ExpandConnectionNode(TreeNode node)
		{
			if(node.Tag is NodeData)
			{
				NodeData data=(NodeData)node.Tag;
				// ConnectToDB goes through ChangeCSN, which may show a login prompt and stores a
				// new boxed NodeData in node.Tag when it succeeds.
				if(data.Connection==null)
				{
					this.ConnectToDB(node);
					// A single remaining child is cleared, so the listing below starts from an
					// empty node.
					if(node.Nodes.Count==1)
					{
						node.Nodes.Clear();
					}
				}
				// NodeData is a struct, so the copy taken above cannot see the Connection that
				// ChangeCSN stored; it has to be read again from the Tag.
				data =(NodeData)node.Tag;
				if(data.Connection!=null)
				{
					TDSN_TYPE DSN_Type=(data.DSN_TYPE);
					WillShowObject showWhichObjects=data.ExtendData.ShowWhichObjects; 
					// With AllDBObject set to Expand, one UserOrDB node is added per database or
					// schema. The current one uses image 20 and the rest image 10, matched by
					// exact text.
					if(showWhichObjects.AllDBObject==EnumObjectListStyle.Expand)
					{
						SInfo.DBOrSchemaList schemaList=new SInfo.DBOrSchemaList(data.Connection,DSN_Type);
						TStringList strList=schemaList.GetDBOrSchemaList();
						string currentDBorSchema=schemaList.GetCurrentDBOrSchema() ; 
						if(strList!=null)
						{	
							foreach(string text in strList)
							{
								TreeNode firstNode= this.tvConnection.AddaLoadingNode(node.Nodes,text);
								if(text==currentDBorSchema)
								{
									firstNode.SelectedImageIndex=20;
									firstNode.ImageIndex=20;
								}
								else
								{
									firstNode.SelectedImageIndex =10;
									firstNode.ImageIndex=10;
								}
								NodeData childData=data .Clone() ;
								childData.NodeType=ClsNodeType.EnumNodeType.UserOrDB  ; 
								firstNode.Tag=childData; 
							}            
						}
					}
					else
					{
						// Otherwise the object folders go straight under the connection node, so
						// they sit at level 2.
						this.tvConnection.SetNodeAsLoading(node);
						this.AddAllObjectCatalog(node);
					}
					if(DSN_Type==TDSN_TYPE.ORACLE)
						this.AddObjectCatalogNode(node,ClsNodeType.EnumNodeType.FixedTable);
					this.AddObjectCatalogNode(node,ClsNodeType.EnumNodeType.BuiltInFunction);
					if (!node.IsExpanded)
						node.Expand();
				}
			}	
		}
		/// <summary>
		/// Dispatcher for lazy loading: each expansion reads the node's NodeType and calls the
		/// method that adds its children. The handler runs on every expansion. Some targets clear
		/// the node first, while others append to the children already there.
		/// </summary>
		private void tvConnection_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Nodes that use image 0 or 1 switch between them by expanded state; nodes with any
			// other icon keep it.
			if( e.Node.ImageIndex ==0 ||e.Node.ImageIndex==1)
			{
				if( e.Node.IsExpanded )
				{
					e.Node.ImageIndex=1;
					e.Node.SelectedImageIndex=1;
				}
				else
				{
					e.Node.ImageIndex=0;
					e.Node.SelectedImageIndex=0;
				}
			}
			// A Tag that is not NodeData gives None, which the default branch ignores.
			ClsNodeType.EnumNodeType OT = GetNodeType(e.Node) ; 
			switch(OT )
			{
				case ClsNodeType.EnumNodeType.Connection:
					this.ExpandConnectionNode(e.Node) ; 
					break ;
				case ClsNodeType.EnumNodeType.UserOrDB:
					// The PUBLIC schema of an ORACLE connection gets only the synonym folder. The
					// text match is exact and case-sensitive.
					if(this.GetNodeData(e.Node).DSN_TYPE ==TDSN_TYPE.ORACLE && e.Node.Text=="PUBLIC")
						this.AddAllObjectCatalog(e.Node,true);
					else 
						this.AddAllObjectCatalog(e.Node);
					break ; 
				case ClsNodeType.EnumNodeType.View :
						this.AddFolderToViewNode(e.Node);
					break;
				// Tables and system tables share the folder set built by AddFolderToTableNode.
				case ClsNodeType.EnumNodeType.Table:
				case ClsNodeType.EnumNodeType.SystemTable:
					this.AddFolderToTableNode(e.Node);
					break;
				case ClsNodeType.EnumNodeType.Procedure:
				case ClsNodeType.EnumNodeType.SelfFunction:
					this.AddFolderToFunction(e.Node);
					break;
				case ClsNodeType.EnumNodeType.Package:
					this.AddFolderToPackage(e.Node);
					break;
				case ClsNodeType.EnumNodeType.Cluster:
					this.AddFolderToCluster(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfColumn:
					this.ExpandColumn(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfIndex:
					this.ExpandIndex(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfIndexOfCluster:
					this.ExpandIndex(e.Node,EnumObjectType.Cluster);
					break;
				case ClsNodeType.EnumNodeType.FolderOfRelativity:
					this.ExpandDependency(e.Node) ;
					break;
				case ClsNodeType.EnumNodeType.FolderOfParameter:
					this.ExpandParameter(e.Node); 
					break;
				case ClsNodeType.EnumNodeType.FolderOfTrigger:
					this.ExpandTrigger(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfForeignKey:
					this.ExpandForeignKey(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfMember:
					this.ExpandMember(e.Node) ; 
					break;
				case ClsNodeType.EnumNodeType.FolderOfTable:
				case ClsNodeType.EnumNodeType.FolderOfView:
				case ClsNodeType.EnumNodeType.FolderOfSystemTable:
				case ClsNodeType.EnumNodeType.FolderOfSynonym:
				case ClsNodeType.EnumNodeType.FolderOfSelfFunction:
				case ClsNodeType.EnumNodeType.FolderOfProcedure:
				case ClsNodeType.EnumNodeType.FolderOfPackage:
				case ClsNodeType.EnumNodeType.FolderOfSequence:
				case ClsNodeType.EnumNodeType.FolderOfCluster:
				case ClsNodeType.EnumNodeType.FolderOfFixedTable:
					this.ExpandObjectList(ClsNodeType.GetFirstChild(OT),e.Node);
					break;
				// Built-in function folders name their child type directly instead of going
				// through GetFirstChild.
				case ClsNodeType.EnumNodeType.FolderOfBuiltInFunction:
					this.ExpandObjectList(ClsNodeType.EnumNodeType.BuiltInFunction,e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfParaOfPack:
						this.ExpandParameterOfPack(e.Node);
					break;
				case ClsNodeType.EnumNodeType.FolderOfTableOfCluster:
					this.ExpandTableOfCluster(e.Node) ; 
					break;
				default:
					if( OT!=ClsNodeType.EnumNodeType.None)
						this.ExpandOtherNode(e.Node);
					break;
			}
		}

		/// <summary>
		/// Lists the members of the package that is node.Parent; node is the FolderOfMember folder
		/// that AddFolderToPackage added. Procedures get image 6 and other members image 7. Each
		/// member gets a FolderOfParaOfPack child, labelled with the AddFolderToFunction.M1
		/// resource, which ExpandParameterOfPack fills later.
		/// </summary>
		private void ExpandMember(TreeNode node)
		{
			string parentPrefix=this.GetPrefixOfObject(node.Parent);
			// Object names are qualified by GetPrefixOfObject, e.g. "HR." for an ORACLE package
			// that lives in a schema other than the login's own.
			string parentObjectName = parentPrefix + node.Parent.Text ; 
			NodeData data1 = GetNodeData(node);
			NodeData data2= GetNodeData(node.Parent); 
			SDDL.MemberOfPackage memberPackage  =new SDDL.MemberOfPackage(); 
			
			// The object type is fixed to Package, since only package member folders dispatch
			// here.
			memberPackage.SchemaInfo.BuildSchemaInfo(parentObjectName,data1.Connection,EnumObjectType.Package);
			ArrayList memberList=memberPackage.GetMemberList();
			if(memberList!=null)
			{
				for(int i=0;i<memberList.Count;i++)
				{
					SDDL.MemberOfPackageDefinition memberInfo =(SDDL.MemberOfPackageDefinition) memberList[i] ;
					TreeNode firstNode=new TreeNode(memberInfo.ToString());
					if(memberInfo.ObjectType==EnumObjectType.Procedure)
						firstNode.SelectedImageIndex = 6 ;
					else
						firstNode.SelectedImageIndex =7 ;
					firstNode.ImageIndex = firstNode.SelectedImageIndex  ;
					NodeData childData1 = data1.Clone();
					childData1.NodeType=ClsNodeType.EnumNodeType.Member;
					firstNode.Tag=childData1 ;
					node.Nodes.Add(firstNode) ;
					TreeNode secondNode = this.tvConnection.AddaLoadingNode(firstNode.Nodes,res.GetString("AddFolderToFunction.M1")); 
					NodeData childData2= childData1.Clone();
					childData2.NodeType   =ClsNodeType.EnumNodeType.FolderOfParaOfPack;
					secondNode.Tag =childData2 ; 
				}
			}

		}
		/// <summary>
		/// Lists the foreign keys of the object that owns this folder. The owner's NodeType,
		/// converted with ToEnumObjectType, tells BuildSchemaInfo what kind of object it is. Each
		/// key becomes a ForeignKey leaf with image 18. When IsValid is false, the WorkingOn
		/// message is shown instead, formatted with the DSN type name minus its first four
		/// characters.
		/// </summary>
		private void ExpandForeignKey(TreeNode node)
		{
			// Clearing first makes expanding the folder again re-query the keys instead of
			// duplicating them.
			node.Nodes.Clear();
			string parentPrefix=this.GetPrefixOfObject(node.Parent);
			string parentObjectName = parentPrefix + node.Parent.Text ; 
			NodeData data1 = GetNodeData(node);
			NodeData data2= GetNodeData(node.Parent); 
			SDDL.ForeignKeyList fkList=new SDDL.ForeignKeyList();
			fkList.SchemaInfo.BuildSchemaInfo(parentObjectName,data1.Connection,ClsNodeType.ToEnumObjectType(data2.NodeType));
			if(fkList.IsValid())
			{
				ArrayList foreignKeyList=fkList.GetFKList();
				if(foreignKeyList!=null)
				{
					for(int i=0;i<foreignKeyList.Count;i++)
					{
						SDDL.ForeignKeyDefinition foreignKeyInfo=(SDDL.ForeignKeyDefinition)foreignKeyList[i] ; 
						TreeNode firstNode=new TreeNode(foreignKeyInfo.ToString());
						firstNode.SelectedImageIndex =18;
						firstNode.ImageIndex = firstNode.SelectedImageIndex  ;
						NodeData childData=data1.Clone();
						childData.NodeType=ClsNodeType.EnumNodeType.ForeignKey;
						firstNode.Tag=childData ;
						node.Nodes.Add(firstNode) ;		
					}
				}
			}
			else
			{
				MessageBox.Show(string.Format(res.GetString("WorkingOn"),data1.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
			}
		}
		private void ExpandTrigger(TreeNode node)
		{
			// Same flow as ExpandForeignKey, but for trigger names: image 16 and the Trigger node
			// type, with no message when IsValid is false.
			node.Nodes.Clear();
			string prefix=this.GetPrefixOfObject(node.Parent);
			string objectName = prefix + node.Parent.Text ; 
			NodeData data1 = GetNodeData(node);
			NodeData data2 =GetNodeData(node.Parent); 
			SDDL.TriggerList triggerList =new SDDL.TriggerList() ; 
			triggerList.SchemaInfo.BuildSchemaInfo(objectName,data1.Connection,ClsNodeType.ToEnumObjectType(data2.NodeType)) ;
			if(triggerList.IsValid())
			{
				TStringList triggerNames= triggerList.GetTriggerList() ; 
				if(triggerNames!=null)
				{
					for(int i=0;i<triggerNames.Count;i++)
					{
						TreeNode firstNode=new TreeNode(triggerNames[i]);
						firstNode.SelectedImageIndex =16;
						firstNode.ImageIndex = firstNode.SelectedImageIndex  ;
						NodeData childData=data1.Clone();
						childData.NodeType=ClsNodeType.EnumNodeType.Trigger;
						firstNode.Tag=childData ;
						node.Nodes.Add(firstNode) ;
				
					}
				}
			}
		}
		/// <summary>
		/// node.Parent is the cluster. Its tables are added as plain nodes with table icon 2 and no
		/// Tag, so GetNodeType reports None for them. Existing children are not cleared first.
		/// </summary>
		private void ExpandTableOfCluster(TreeNode node)
		{
			string parentPrefix=this.GetPrefixOfObject(node.Parent);
			string parentObjectName = parentPrefix + node.Parent.Text ; 
			NodeData data1 = GetNodeData(node);
			SDDL.TablesOfCluster clusterTab= new SDDL.TablesOfCluster() ; 
			clusterTab.SchemaInfo.BuildSchemaInfo(parentObjectName,data1.Connection,EnumObjectType.Cluster) ; 
			TStringList tabList= clusterTab.GetTables();
			foreach(string text in tabList )
			{
				TreeNode childNode=node.Nodes.Add(text); 
				childNode.SelectedImageIndex=2;
				childNode .ImageIndex=2 ; 
			}
		}
		/// <summary>
		/// Lists the parameters of one package member. node.Parent is the member,
		/// node.Parent.Parent is the FolderOfMember folder, and the package whose qualified name is
		/// queried is one level above that.
		/// </summary>
		private void ExpandParameterOfPack(TreeNode node)
		{
			node.Nodes.Clear();
			string parentPrefix=this.GetPrefixOfObject(node.Parent.Parent.Parent);
			string parentObjectName = parentPrefix + node.Parent.Parent.Parent.Text ; 
			string memberName = node.Parent.Text ; 
		    // RegexOptions.RightToLeft finds the last "(digits)" group, which counts as an
		    // overload number only when it ends the member text. "GET_ROW(2)" gives overload 2 and
		    // the name "GET_ROW"; "F(2)X" keeps overload -100 and the full text.
		    Regex _regex=new Regex(@"\([0-9]{1,}\)",RegexOptions.RightToLeft ) ; 
			Match _match=_regex.Match(memberName); 
			// -100 means no overload; any negative value selects the one-argument Parameter
			// constructor.
			int overload=-100 ; 
			if(_match.Success && memberName.EndsWith(_match.Value))
			{
				// Substring(1, Length-2) drops the two parentheses, so "(12)" yields 12.
				overload = int.Parse( _match.Value.Substring(1,_match.Length-2)); 
				memberName=memberName.Substring(0,memberName.Length-_match.Length) ; 
			}
			NodeData data1 = GetNodeData(node);
			SDDL.Parameter parameter ; 
			if(overload<0)
				parameter=new SDDL.Parameter(memberName); 
			else
				parameter=new SDDL.Parameter(memberName,overload);
			parameter.SchemaInfo.BuildSchemaInfo(parentObjectName,data1.Connection,EnumObjectType.Package);
			if(parameter.IsValid())
			{
				ArrayList parameterList=parameter.GetParameters(); 
				if(parameterList!=null)
				{
					for(int i=0;i<parameterList.Count;i++)
					{
						SDDL.ParameterDefinition paraInfo =(SDDL.ParameterDefinition) parameterList[i] ;
						TreeNode firstNode=new TreeNode(paraInfo.ToString());
						firstNode.SelectedImageIndex =15;
						firstNode.ImageIndex = firstNode.SelectedImageIndex  ;
						NodeData childData=data1.Clone();
						childData.NodeType=ClsNodeType.EnumNodeType.Parameter;
						firstNode.Tag=childData ;
						node.Nodes.Add(firstNode) ;
					}				
				}
			}
			else
			{
				MessageBox.Show(string.Format(res.GetString("WorkingOn"),data1.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
			}

		}
		private void ExpandParameter(TreeNode node)
		{
			// Parameters of a standalone procedure or function (node.Parent), laid out like
			// ExpandParameterOfPack: image 15 and the Parameter node type.
			node.Nodes.Clear();
			string parentPrefix=this.GetPrefixOfObject(node.Parent);
			string parentObjectName = parentPrefix + node.Parent.Text ; 
			NodeData data1 = GetNodeData(node);
			NodeData data2= GetNodeData(node.Parent); 
			SDDL.Parameter parameter =new SDDL.Parameter(); 
			// The owner's node type tells BuildSchemaInfo whether it is a procedure or a function.
			parameter.SchemaInfo.BuildSchemaInfo(parentObjectName,data1.Connection,ClsNodeType.ToEnumObjectType(data2.NodeType));
			if(parameter.IsValid())
			{
				ArrayList parameterList=parameter.GetParameters(); 
				if(parameterList!=null)
				{
					for(int i=0;i<parameterList.Count;i++)
					{
						SDDL.ParameterDefinition paraInfo =(SDDL.ParameterDefinition) parameterList[i] ;
						TreeNode firstNode=new TreeNode(paraInfo.ToString());
						firstNode.SelectedImageIndex =15;
						firstNode.ImageIndex = firstNode.SelectedImageIndex  ;
						NodeData childData=data1.Clone();
						childData.NodeType=ClsNodeType.EnumNodeType.Parameter;
						firstNode.Tag=childData ;
						node.Nodes.Add(firstNode) ;
					}				
				}
			}
			else
			{
				MessageBox.Show(string.Format(res.GetString("WorkingOn"),data1.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
			}
		}
		/// <summary>
		/// Adds two folders under a cluster through AddaLoadingNode: an index folder
		/// (FolderOfIndexOfCluster, filled by ExpandIndex with EnumObjectType.Cluster) and a table
		/// folder (FolderOfTableOfCluster, filled by ExpandTableOfCluster). Existing children are
		/// not cleared.
		/// </summary>
		private void AddFolderToCluster(TreeNode node)
		{
			TreeNode table_folder = this.tvConnection.AddaLoadingNode(node.Nodes,res.GetString("AddFolderToTableNode.M2"));  
			table_folder.ImageIndex=0;
			table_folder.SelectedImageIndex =0;
			NodeData data=GetNodeData(node).Clone();
			data.NodeType = ClsNodeType.EnumNodeType.FolderOfIndexOfCluster ; 
			table_folder.Tag=data; 
			
			table_folder = this.tvConnection.AddaLoadingNode(node.Nodes,res.GetString("AddObjectCatalogNode.M1"));   
			table_folder.ImageIndex=0;
			table_folder.SelectedImageIndex =0;
			// The second folder clones the first folder's data rather than the cluster's; only
			// NodeType differs between them, so the result is the same.
			data = data.Clone();
			data.NodeType = ClsNodeType.EnumNodeType.FolderOfTableOfCluster; 
			table_folder.Tag=data; 
			
		}
		private void AddFolderToPackage(TreeNode node)
		{
			// A package gets a member folder first, then the shared trigger folder from
			// AddFolderToAllObjectNode.
			TreeNode table_folder = this.tvConnection.AddaLoadingNode(node.Nodes,this.res.GetString(1));   
			table_folder.ImageIndex=0;
			table_folder.SelectedImageIndex =0;
			NodeData data=GetNodeData(node).Clone();
			data.NodeType = ClsNodeType.EnumNodeType.FolderOfMember; 
			table_folder.Tag=data; 
			this.AddFolderToAllObjectNode(node);
		}

		/// <summary>
		/// With no type given, the indexes are read for a table.
		/// </summary>
		private void ExpandIndex(TreeNode node)
		{
			this.ExpandIndex(node,EnumObjectType.Table); 
		}
		/// <summary>
		/// Lists the indexes of the folder's owner as Index leaves: unique indexes get image 19,
		/// others image 12. When IsValid is false, the WorkingOn message is shown instead.
		/// </summary>
		private void ExpandIndex(TreeNode node,EnumObjectType objectType)
		{
			string parentPrefix=this.GetPrefixOfObject(node.Parent);
			string parentObjectName = parentPrefix + node.Parent.Text ; 
			NodeData data1 = GetNodeData(node);
			SDDL.IndexDDL indexDDLList=new SDDL.IndexDDL();
			indexDDLList.SchemaInfo.BuildSchemaInfo(parentObjectName,data1.Connection,objectType);
			if(indexDDLList.IsValid())
			{
				ArrayList indexDDL=indexDDLList.GetIndexDDL();
				if(indexDDL!=null)
				{
					for(int i=0;i<indexDDL.Count;i++)
					{
						SDDL.IndexDefinition indexInfo=(SDDL.IndexDefinition)indexDDL[i] ; 
						TreeNode firstNode=new TreeNode(indexInfo.ToString());
						if(indexInfo.IsUnique)
							firstNode.SelectedImageIndex =19;
						else
							firstNode.SelectedImageIndex =12;
						firstNode.ImageIndex = firstNode.SelectedImageIndex  ;
						NodeData childData=data1.Clone();
						childData.NodeType=ClsNodeType.EnumNodeType.Index;
						firstNode.Tag=childData ;
						node.Nodes.Add(firstNode) ;
					}
				}
			}
			else
			{
				MessageBox.Show(string.Format(res.GetString("WorkingOn"),data1.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
			}
		}
		private void ExpandOtherNode(TreeNode node)
		{
			node.Nodes.Add("Sorry.Author is doing this function."); 
		}
		private void AddFolderToFunction(TreeNode node)
		{
			// Procedures and functions get a parameter folder followed by the shared trigger
			// folder; any existing children are cleared first.
			node.Nodes.Clear();
			TreeNode table_folder = this.tvConnection.AddaLoadingNode(node.Nodes,this.res.GetString(1));   
			table_folder.ImageIndex=0;
			table_folder.SelectedImageIndex =0;
			NodeData data=GetNodeData(node).Clone();
			data.NodeType = ClsNodeType.EnumNodeType.FolderOfParameter ; 
			table_folder.Tag=data; 
			this.AddFolderToAllObjectNode(node);
		}
		private void AddFolderToAllObjectNode(TreeNode node)
		{
			// The loop runs only for i=0, so it adds one folder: its text comes from
			// AddFolderToTableNode.M5 and its NodeType is FolderOfTrigger. The i*256 term follows
			// the 256-wide spacing between folder types that AddFolderToTableNode relies on.
			for(int i=0;i<1;i++)
			{
				
					TreeNode table_folder = this.tvConnection.AddaLoadingNode(node.Nodes,res.GetString("AddFolderToTableNode.M"+(5+i).ToString()));   
					table_folder.ImageIndex=0;
					table_folder.SelectedImageIndex =0;
					NodeData data=GetNodeData(node).Clone();
					data.NodeType = ClsNodeType.EnumNodeType.FolderOfTrigger +i*256; 
					table_folder.Tag=data; 
			}
		}
		private void AddFolderToViewNode(TreeNode node)
		{
			// Views get a column folder (AddFolderToTableNode.M1, FolderOfColumn) followed by the
			// shared trigger folder.
			node.Nodes.Clear();
			TreeNode table_folder = this.tvConnection.AddaLoadingNode(node.Nodes,this.res.GetString("AddFolderToTableNode.M1"));   
			table_folder.ImageIndex=0;
			table_folder.SelectedImageIndex =0;
			NodeData data=GetNodeData(node).Clone();
			data.NodeType = ClsNodeType.EnumNodeType.FolderOfColumn ; 
			table_folder.Tag=data; 
			this.AddFolderToAllObjectNode(node);
		}
		/// <summary>
		/// Adds the primary-key columns of the owning table as Column leaves with image 3; a
		/// WorkingOn message is shown when IsValid is false.
		/// </summary>
		private void ExpandPK(TreeNode node)
		{
			string parentPrefix=this.GetPrefixOfObject(node.Parent);
			string parentObjectName = parentPrefix + node.Parent.Text ; 
			NodeData data = GetNodeData(node);
			SDDL.PrimaryKeyDDL pkList=new SDDL.PrimaryKeyDDL(parentObjectName,data.Connection);
			if(pkList.IsValid())
			{
				TStringList columnsOfPk=pkList.GetPrimaryKey() ; 
				if(columnsOfPk!=null)
				{
					for(int i=0;i<columnsOfPk.Count;i++)
					{
						TreeNode firstNode= new TreeNode() ; 
						firstNode.Text=columnsOfPk[i];
						firstNode.SelectedImageIndex = 3;
						firstNode.ImageIndex = 3 ; 
						NodeData childData=GetNodeData(node).Clone();
						childData.NodeType=ClsNodeType.EnumNodeType.Column;
						firstNode.Tag=childData ;
						node.Nodes.Add(firstNode) ;
					}
				}
			}
			else
			{
				MessageBox.Show(string.Format(res.GetString("WorkingOn"),data.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
			}	
		}
		/// <summary>
		/// Lists related objects twice through one Dependency instance: first with DependsOn true
		/// (image 14), then false (image 13). The two groups appear one after the other and differ
		/// only by icon. The added nodes get no Tag.
		/// </summary>
		private void ExpandDependency(TreeNode node)
		{
			NodeData data=GetNodeData(node); 
			SDDL.Dependency dependencyList  =new SDDL.Dependency();
			string parentObjectName=this.GetPrefixOfObject(node.Parent)+node.Parent.Text ; 
			// EnumObjectType.Unknown is passed here, rather than the owner's node type.
			dependencyList.SchemaInfo.BuildSchemaInfo(parentObjectName,data.Connection,EnumObjectType.Unknown);
			if(dependencyList.IsValid())
			{
				dependencyList.DependsOn = true ; 
				TStringList textList=dependencyList.GetDependency() ; 
				if(textList!=null)
				{
					foreach(string text in textList)
					{
						TreeNode firstNode= new TreeNode(text) ; 
						NodeData nodeData=data.Clone() ; 
						nodeData.NodeType=ClsNodeType.EnumNodeType.Relativity ; 
						firstNode.SelectedImageIndex = 14;
						firstNode.ImageIndex = 14 ; 
						node.Nodes.Add(firstNode);
					}
				}

				dependencyList.DependsOn = false ; 
				textList=dependencyList.GetDependency() ; 
				if(textList!=null)
				{
					foreach(string text in textList)
					{
						TreeNode firstNode= new TreeNode(text) ; 
						NodeData nodeData=data.Clone() ; 
						nodeData.NodeType=ClsNodeType.EnumNodeType.Relativity ; 
						firstNode.SelectedImageIndex = 13;
						firstNode.ImageIndex = 13 ; 
						node.Nodes.Add(firstNode);
					}
				}
			}
			else
			{
				MessageBox.Show(string.Format(res.GetString("WorkingOn"),data.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
			}

		}
		/// <summary>
		/// Lists the owner's columns as Column leaves with image 3, or image 11 for columns found
		/// in the primary key. TabColDDL is always told the owner is a Table, even when a view's
		/// column folder is expanded.
		/// </summary>
		private void ExpandColumn(TreeNode node)
		{
			string parentPrefix=this.GetPrefixOfObject(node.Parent);
			string parentObjectName = parentPrefix + node.Parent.Text ; 
			NodeData data = GetNodeData(node);
			SDDL.TabColDDL columnsList=new SDDL.TabColDDL(parentObjectName,data.Connection,EnumObjectType.Table); 
			if(columnsList.IsValid())
			{
			ArrayList columns=columnsList.GetColumnDefinition();
			SDDL.PrimaryKeyDDL pkList=new SDDL.PrimaryKeyDDL(parentObjectName,data.Connection);
			TStringList pColumns=pkList.GetPrimaryKey() ; 
			//可能是视图也可能是表
			for(int i=0;i<columns.Count;i++)
			{
				SDDL.ColDefinition  colInfo =(SDDL.ColDefinition)columns[i];
				TreeNode firstNode= new TreeNode() ; 
				firstNode.Text=colInfo.ToString();
				firstNode.SelectedImageIndex = 3;
				firstNode.ImageIndex = 3 ; 
				NodeData childData=data.Clone();
				childData.NodeType=ClsNodeType.EnumNodeType.Column;
				firstNode.Tag=childData ;
				if(pColumns!=null )
				{
					// If the key list holds "ID", the column whose Name is "ID" gets the key icon
					// 11.
					if(pColumns .IndexOf(colInfo.Name)>=0)
					{
						firstNode.SelectedImageIndex=11;
						firstNode.ImageIndex=11;
					}
				}
				node.Nodes.Add(firstNode) ;
			}
			}
			else
			{
				MessageBox.Show(string.Format(res.GetString("WorkingOn"),data.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
			}
		}
		
		/// <summary>
		/// 根据源节点添加新节点
		/// </summary>
		/// <param name="node">节点数据</param>
		private void AddFolderToTableNode(TreeNode node)
		{
			// Adds count folders through AddaLoadingNode, with text from resources 1..count and
			// NodeType FolderOfColumn+256*(i-1): i=1 gives FolderOfColumn, i=2 FolderOfColumn+256,
			// up to +1024 when count is 5. ORACLE, SYBASE and SQLSERVER get five folders, EXCEL
			// and ODBC_DSN only the first, and every other type two.
			NodeData data=GetNodeData(node); 
			int count ; 
			if(data.DSN_TYPE ==TDSN_TYPE.ORACLE || data.DSN_TYPE ==TDSN_TYPE.SYBASE || data.DSN_TYPE ==TDSN_TYPE.SQLSERVER )
			{
				count =5 ; 
			}
			else if(data.DSN_TYPE ==TDSN_TYPE.EXCEL || data.DSN_TYPE ==TDSN_TYPE.ODBC_DSN)
			{
				count =1 ;
			}
			else
			{
				count =2;
			}
			for(int i=1;i<=count;i++)
			{
				TreeNode table_folder = this.tvConnection.AddaLoadingNode(node.Nodes,this.res.GetString(i));  
				table_folder.ImageIndex=0;
				table_folder.SelectedImageIndex =0;
				NodeData childData=GetNodeData(node).Clone();
				// The folder node types must stay 256 apart, in this order, for this arithmetic to
				// land on the right types.
				childData.NodeType = ClsNodeType.EnumNodeType.FolderOfColumn+256*(i-1); 
				table_folder.Tag=childData; 
			}
		}
		private ClsNodeType.EnumNodeType GetChildNodeType(TreeNode RootNode)
		{
			// The child type is whatever ClsNodeType.GetFirstChild gives for this node's type,
			// None for untyped nodes included.
			ClsNodeType.EnumNodeType  NT = this.GetNodeType(RootNode);
			return ClsNodeType.GetFirstChild(NT) ; 
		}
		private ClsNodeType.EnumNodeType GetNodeType(TreeNode Node)
		{
			// Returns None for a null Tag or a Tag of another type, so unlike GetNodeData it never
			// throws.
			if(Node.Tag!=null)
			{
				if(Node.Tag.GetType()==typeof(NodeData))
					return ((NodeData)Node.Tag).NodeType ;
				else
					return ClsNodeType.EnumNodeType.None;
			}
			else
				return ClsNodeType.EnumNodeType.None;
		}
		private NodeData GetNodeData(TreeNode node)
		{
			// Returns a copy of the struct, so changes must be assigned back to node.Tag. A plain
			// Exception is thrown when the Tag is not NodeData.
			if(node.Tag is NodeData )
				return (NodeData)node.Tag;
			throw new Exception("Can't get node data"); 
		}
		/// <summary>
		/// Decides whether a folder belongs to the login's own schema, which gates the New View
		/// menu item. The folder's type must be at ClsNodeType level 2. Then it counts only at tree
		/// level 3, when its schema node's text matches, ignoring case, the user ID for ORACLE or
		/// the Database property for SQLSERVER and SYBASE. Folders directly under a connection
		/// return false.
		/// </summary>
		private bool IsCurrentUserOrDBTables(TreeNode node)
		{
			ClsNodeType.EnumNodeType  NT=this.GetNodeType(node);
			// GetLevel tests the node type; GetNodeLevel below tests the depth in the tree.
			if(ClsNodeType.GetLevel(NT)==2 )
			{
				if(node.Parent ==null)
					return true;
				if(this.GetNodeLevel(node)==3 )
				{
					DBConnection connection= this.GetNodeData(node).Connection ; 
					OleCSNInfo osn=new OleCSNInfo(connection.OleCSN); 
					TDSN_TYPE type =GetNodeData(node).DSN_TYPE ; 
					if(type==TDSN_TYPE.ORACLE)
					{
						if(osn.UserID.ToUpper() == node.Parent.Text.ToUpper())
						{
							return true;
						}
					}
					else if(type==TDSN_TYPE.SQLSERVER || type == TDSN_TYPE.SYBASE)
					{
						if(osn.GetProperty("Database").ToUpper() == node.Parent.Text.ToUpper())
						{
							return true;
						}
					}
				}
			}
			return false ; 
		}

		//重建当前节点的DDL语句
		private void RebuildDBObject_Click(object sender, System.EventArgs e)
		{
			// Fetches the DDL of the selected object and opens it in a new SQL editor; an empty
			// DDL string opens nothing.
			if(this.tvConnection.SelectedNode!=null)
			{
				if(this.IsDBObject(this.tvConnection.SelectedNode) || this.IsOtherDBObject(this.tvConnection.SelectedNode)) 
				{
					NodeData data =GetNodeData(this.tvConnection.SelectedNode); 
					// The object name is the prefix from GetPrefixOfObject plus the node text,
					// e.g. "HR.EMP".
					SDDL.ObjectDDL objectDDL= SDDL.ObjectDDLManager.CreateAObjectDDL(GetPrefixOfObject(this.tvConnection.SelectedNode)+this.tvConnection.SelectedNode.Text,data.Connection,ClsNodeType.ToEnumObjectType(this.GetNodeType(this.tvConnection.SelectedNode))) ; 
					if(objectDDL.IsValid())
					{
						string strDDL =	objectDDL.GetDDL();
						if(strDDL=="")
						{
							return ;
						}
						FrmSQLEditor sqlEditor=new FrmSQLEditor(this.currentEditorIndex=this.currentEditorIndex+1);
						sqlEditor.Connection = data.Connection;
						OleCSNInfo oleCSNInfo=new OleCSNInfo(data.Connection.OleCSN);
						sqlEditor.MainTitle =oleCSNInfo.DataSourceName ; 
						sqlEditor.SQL=strDDL ; 
						sqlEditor.DSN_TYPE=data.DSN_TYPE;
						sqlEditor.MdiParent=this;
						this.BindEventHandler(sqlEditor) ;
						sqlEditor.Show();
					} 
					else
					{
						MessageBox.Show(string.Format(res.GetString("WorkingOn"),data.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
					}
				}
			}
		}
		private void DeleteObject(object sender, System.EventArgs e)
		{
			MessageBox.Show("this function have not been finished!");
		}
		
		/// <summary>
		/// Copies both list styles into a fresh WillShowObject built with TDSN_TYPE.NOT_SUPPORT,
		/// turning Expand into Collapse and keeping other values. For example Expand/None becomes
		/// Collapse/None. Builders always get such a new object, so changing theirs never touches
		/// the connection's.
		/// </summary>
		private WillShowObject CloneWillShowObject(WillShowObject showWhichObject)
		{
			WillShowObject newObject=new WillShowObject(TDSN_TYPE.NOT_SUPPORT) ; 
			newObject.AllDBObject=showWhichObject.AllDBObject==EnumObjectListStyle.Expand?EnumObjectListStyle.Collapse:showWhichObject.AllDBObject;
			newObject.SystemObject=showWhichObject.SystemObject==EnumObjectListStyle.Expand?EnumObjectListStyle.Collapse:showWhichObject.SystemObject;
			return newObject ; 
		}
		/// <summary>
		/// Opens a builder in create-view mode on the selected view folder's connection, with ORDER
		/// BY not allowed in the generated script.
		/// </summary>
		private void mNewView_Click(object sender, System.EventArgs e)
		{
			FrmSQLBuilder sqlBuilder=new FrmSQLBuilder(this.currentBuilderIndex=this.currentBuilderIndex+1);
			NodeData nodeData=GetNodeData(this.tvConnection.SelectedNode);
			sqlBuilder.Connection=nodeData.Connection;
			sqlBuilder.tsqlDialog1.ShowWhichObjects=this.CloneWillShowObject(nodeData.ExtendData.ShowWhichObjects);
			sqlBuilder.tsqlDialog1.IsCreateView=true;
			sqlBuilder.tsqlDialog1.ScriptOption.IsAllowOrderBy =false;
			OleCSNInfo oInfo=new OleCSNInfo(nodeData.Connection.OleCSN);
			// This caption is a literal string, not a resource.
			sqlBuilder.tsqlDialog1.Caption ="Create a new view" ; 
			sqlBuilder.MdiParent=this;
			try
			{
				SetStatusText(res.GetString("CreateSQLBuilder.M1"));
				this.BindEventHandler(sqlBuilder) ;
				sqlBuilder.Show();
			}
			finally
			{
				RestoreStatus() ;
			}
	
		}
		
		/// <summary>
		/// Loads a view's DDL into a builder set up to re-create the view. Running SQL is switched
		/// off; getting DDL, parsing files and saving to file are allowed. The SQL stays editable
		/// and the result set read-only. ViewName tells the builder which view it re-creates.
		/// </summary>
		private void RebuildView(object sender, System.EventArgs e)
		{
			if(this.tvConnection.SelectedNode!=null)
			{
				NodeData data =GetNodeData(this.tvConnection.SelectedNode); 
				string name=this.GetPrefixOfObject(this.tvConnection.SelectedNode)+this.tvConnection.SelectedNode.Text ; 
				SDDL.ObjectDDL objectDDL= SDDL.ObjectDDLManager.CreateAObjectDDL(name,data.Connection,EnumObjectType.View)  ; 
				if(objectDDL.IsValid())
				{
					string strDDL =	objectDDL.GetDDL();
					// Null or empty DDL opens nothing.
					if(strDDL=="" || strDDL==null )
					{
						return ;
					}

					FrmSQLBuilder sqlBuilder=new FrmSQLBuilder(this.currentBuilderIndex=this.currentBuilderIndex+1);
					sqlBuilder.Connection=data.Connection;
					Garrevex.Tool.SQLBuilder.TSQLDialog sqlDialog=sqlBuilder.tsqlDialog1;
					sqlDialog.SQL=strDDL ; 
					sqlDialog.ShowWhichObjects=this.CloneWillShowObject(data.ExtendData.ShowWhichObjects);
					sqlDialog.Caption ="Recreate view "+name ; 
					sqlDialog.IsCreateView=true;
					sqlDialog.OperateOption.IsAllowExcuteSQL=false;
					sqlDialog.OperateOption.IsAllowGetDDL=true;
					sqlDialog.OperateOption.IsAllowParseFile=true;
					sqlDialog.OperateOption.IsAllowSaveSQLToFile=true;
					sqlDialog.OperateOption.IsSQLReadOnly=false;
					sqlDialog.OperateOption.RsReadOnly =true ; 
					sqlDialog.ScriptOption.IsAllowOrderBy =false;
					sqlDialog.ScriptOption.IsAllowUnion=true;
					sqlBuilder.MdiParent=this;
					sqlBuilder.ViewName=name ; 
					try
					{
						SetStatusText(res.GetString("CreateSQLBuilder.M1"));
						this.BindEventHandler(sqlBuilder) ;
						sqlBuilder.Show();
					}
					finally
					{
						RestoreStatus() ;
					}
				} 
				else
				{
					MessageBox.Show(string.Format(res.GetString("WorkingOn"),data.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
				}
			}
		}
		
		/// <summary>
		/// After a Yes to the confirmation (No is the default button), builds "Drop &lt;type&gt;
		/// &lt;name&gt;" from the NodeType enum name and runs it; SelfFunction is spelled Function.
		/// A View node V1 under schema HR of an ORACLE connection gives "Drop View HR.V1". If
		/// Execute throws, the node is not removed.
		/// </summary>
		private void DropObject(object sender, System.EventArgs e)
		{
			if(this.tvConnection.SelectedNode!=null)
			{
				if(this.IsDBObject(this.tvConnection.SelectedNode) || this.IsOtherDBObject(this.tvConnection.SelectedNode)) 
				{
					DialogResult dr=MessageBox.Show(string.Format(res.GetString(1),this.tvConnection.SelectedNode.Text),MessageboxTitle.Title.Information,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
					if(dr==DialogResult.Yes)
					{
						string objectType=GetNodeType(tvConnection.SelectedNode).ToString() ; 
						if(objectType ==ClsNodeType.EnumNodeType.SelfFunction.ToString())
							objectType ="Function";
						string sql="Drop "+objectType+" "+this.GetPrefixOfObject(this.tvConnection.SelectedNode)+this.tvConnection.SelectedNode.Text;
						NodeData data = this.GetNodeData(this.tvConnection.SelectedNode);
						DB db=new DB(data.Connection);
						db.Execute(sql);
						this.tvConnection.Nodes.Remove(this.tvConnection.SelectedNode) ; 
					}
				}
			} 
		}

		/// <summary>
		/// Folder nodes, whose NodeType name starts with FolderOf, copy their plain text; other
		/// typed nodes copy the qualified name. The false argument means the data is not kept on
		/// the clipboard after the application exits.
		/// </summary>
		private void CopyNodeText(object sender, EventArgs e)
		{
			if(this.tvConnection.SelectedNode!=null)
			{
				if(tvConnection.SelectedNode.Tag!=null && tvConnection.SelectedNode.Tag is NodeData )
				{
					if(GetNodeData(this.tvConnection.SelectedNode).NodeType.ToString().StartsWith("FolderOf")==false)
					{
						Clipboard.SetDataObject(this.GetPrefixOfObject(this.tvConnection.SelectedNode)+this.tvConnection.SelectedNode.Text,false);
					}
					else
					{
						Clipboard.SetDataObject(this.tvConnection.SelectedNode.Text,false);
					}
				}
			}
		}

		/// <summary>
		/// Reloads an object folder by clearing it and calling ExpandObjectList again on the
		/// existing connection.
		/// </summary>
		private void RefreshObjectList(object sender, EventArgs e)
		{
			if(this.tvConnection.SelectedNode!=null)
			{
				ClsNodeType.EnumNodeType childNT = this.GetChildNodeType(this.tvConnection.SelectedNode) ; 
				if(this.IsDBObject(childNT) || this.IsOtherDBObject(childNT))
				{
					this.tvConnection.SelectedNode.Nodes.Clear() ;
					this.ExpandObjectList(childNT,this.tvConnection.SelectedNode); 
				}
			}
		}

		/// <summary>
		/// Works only for table folders. The owner is empty at level 2 (a folder directly under the
		/// connection) and is the schema node's text otherwise. The target file is chosen in a save
		/// dialog filtered by the CreateDictionaryDoc.M1 resource, with overwrite prompting.
		/// </summary>
		private void CreateDictionaryDoc(object sender, EventArgs e)
		{
			if(this.tvConnection.SelectedNode!=null)
			{
				ClsNodeType.EnumNodeType childNT = this.GetChildNodeType(this.tvConnection.SelectedNode) ; 
				if(childNT==ClsNodeType.EnumNodeType.Table)
				{
					string textForObjectOwner ; 
					if(this.GetNodeLevel(tvConnection.SelectedNode)==2)
						textForObjectOwner="" ;
					else
						textForObjectOwner = this.tvConnection.SelectedNode.Parent.Text;
					NodeData data = GetNodeData(this.tvConnection.SelectedNode);
					SInfo.ObjectDictionary dictionaryDoc=new Garrevex.Data.DBInfo.ObjectDictionary(data.Connection,textForObjectOwner) ; 
					if(dictionaryDoc.IsValid())
					{
						

						SaveFileDialog saveFileDialog1 =new SaveFileDialog();
						saveFileDialog1.Filter=res.GetString("CreateDictionaryDoc.M1");
						saveFileDialog1.FilterIndex=0;
						saveFileDialog1.OverwritePrompt=true;
						if(saveFileDialog1.ShowDialog(this.ParentForm)==DialogResult.OK)
						{
							dictionaryDoc.ExportToFile(saveFileDialog1.FileName);
						}
					}
					else
					{
						MessageBox.Show(string.Format(res.GetString("WorkingOn"),data.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
					}
				}
			}
		}
		
		/// <summary>
		/// Views get "Create View &lt;name&gt; as" and a newline put in front of the text GetDDL
		/// returns; other object types are copied as returned.
		/// </summary>
		private void CopyDDLToClip(object sender, System.EventArgs e)
		{
			if(this.tvConnection.SelectedNode!=null)
			{
				if(this.IsDBObject(this.tvConnection.SelectedNode) || this.IsOtherDBObject(this.tvConnection.SelectedNode)) 
				{
					NodeData data =GetNodeData(this.tvConnection.SelectedNode); 
					SDDL.ObjectDDL objectDDL= SDDL.ObjectDDLManager.CreateAObjectDDL(this.GetPrefixOfObject(this.tvConnection.SelectedNode)+this.tvConnection.SelectedNode.Text,data.Connection,ClsNodeType.ToEnumObjectType(data.NodeType))  ; 
					if(objectDDL.IsValid())
					{
						string strDDL =	objectDDL.GetDDL();
						if(objectDDL.SchemaInfo.ObjectType == EnumObjectType.View)
						{
							strDDL="Create View "+objectDDL.SchemaInfo.ObjectName+" as \n"+strDDL; 
						}
						Clipboard.SetDataObject(strDDL,false);
					}
					else
					{
						MessageBox.Show(string.Format(res.GetString("WorkingOn"),data.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
					}
				}
			}
		}
		private void OpenTable(object sender,EventArgs e)
		{
			OpenTable(false) ; 
		}
		/// <summary>
		/// Opens "select * from &lt;qualified name&gt;" for the selected node, either in a builder
		/// on toolbox page 6 or, when withEditor is set, in an SQL editor that runs the query on
		/// load.
		/// </summary>
		private void OpenTable(bool withEditor )
		{
			if(this.tvConnection.SelectedNode!=null)
			{
				NodeData data=GetNodeData(this.tvConnection.SelectedNode); 
				// FixedTable nodes are accepted here as well, although IsDBObject does not include
				// them.
				if(this.IsDBObject(this.tvConnection.SelectedNode) || data.NodeType ==ClsNodeType.EnumNodeType.FixedTable) 
				{
					string objectName=this.GetPrefixOfObject(this.tvConnection.SelectedNode)+this.tvConnection.SelectedNode.Text ;  
					string caption = string.Format(res.GetString("OpenTable.M1"), objectName) ; 
					string sql="select * from "+objectName;
					IMDIChild child ; 
					if(!withEditor )
					{
						FrmSQLBuilder sqlBuilder=new FrmSQLBuilder(this.currentBuilderIndex=this.currentBuilderIndex+1);
						sqlBuilder.Connection=data.Connection;
						sqlBuilder.tsqlDialog1.ShowWhichObjects=this.CloneWillShowObject(data.ExtendData.ShowWhichObjects);
						sqlBuilder.tsqlDialog1.ToolBoxIndex=6;
						sqlBuilder.tsqlDialog1.Caption =caption; 
						sqlBuilder.tsqlDialog1.SQL=sql;
						sqlBuilder.MdiParent=this;
						child = sqlBuilder ; 
					}
					else
					{
						FrmSQLEditor sqlEditor=new FrmSQLEditor(this.currentBuilderIndex=this.currentBuilderIndex+1);
						sqlEditor.Connection = data.Connection;
						sqlEditor.ExecuteOnLoad =true;
						sqlEditor.SQL =sql;
						sqlEditor.DSN_TYPE=data.DSN_TYPE;
						OleCSNInfo oleCSNInfo=new OleCSNInfo(data.Connection.OleCSN);
						sqlEditor.MainTitle =oleCSNInfo.DataSourceName+"-"+caption ; 
						sqlEditor.MdiParent=this;
						child=sqlEditor ; 
					}
					try
					{
						SetStatusText(res.GetString("CreateSQLBuilder.M1"));
						this.BindEventHandler((System.Windows.Forms.Form)child);
						((System.Windows.Forms.Form)child).Show();
					}
					finally
					{
						this.RestoreStatus() ;
					}
				}
			}
		}
		private void OpenTableRows(object sender,EventArgs e)
		{
			this.OpenTableRows(false); 
		}
		/// <summary>
		/// Asks for a row count, 100 by default, and opens the first rows. In the editor, SQLSERVER
		/// gets "select top 100 * from X", ORACLE "select * from X where RowNum&lt;=100", and
		/// SYBASE a plain select. The builder always gets a plain select with the count in
		/// ScriptOption.TopCount. Any other DSN type gets a message from the TSQLTableA resources.
		/// </summary>
		private void OpenTableRows(bool withEditor)
		{
			if(this.tvConnection.SelectedNode!=null)
			{
				NodeData data=GetNodeData(this.tvConnection.SelectedNode); 
				if(this.IsDBObject(this.tvConnection.SelectedNode) || data.NodeType ==ClsNodeType.EnumNodeType.FixedTable ) 
				{
					MyResourceManager rm=new MyResourceManager(typeof(Garrevex.Tool.SQLBuilder.Control.TSQLTableA));
					TDSN_TYPE DBType=data.DSN_TYPE; 
					if(DBType==TDSN_TYPE.SQLSERVER||DBType==TDSN_TYPE.ORACLE|| DBType==TDSN_TYPE.SYBASE   )
					{
						uint topRows=100 ;
						InputDialog dlg=new InputDialog() ; 
						// Prompt returns false when cancelled, and then nothing opens.
						if(dlg.Prompt(res.GetString(2),res.GetString(3),ref topRows))
						{
							string objectName=this.GetPrefixOfObject(this.tvConnection.SelectedNode)+this.tvConnection.SelectedNode.Text ; 
							string caption = string.Format(res.GetString(1),topRows,objectName) ; 
							string sql;
							if(DBType==TDSN_TYPE.SQLSERVER )
							{
								sql= "select top "+topRows+" * from "+objectName;
							}
							else if(DBType==TDSN_TYPE.ORACLE)
							{								
								sql= "select * from " +objectName+" where RowNum<="+topRows.ToString() ;
							}
							else
							{
								sql = "select * from "+objectName;
							}

							System.Windows.Forms.Form child ; 
							if(withEditor)
							{
								FrmSQLEditor sqlEditor=new FrmSQLEditor(this.currentBuilderIndex=this.currentBuilderIndex+1);
								sqlEditor.Connection = data.Connection;
								sqlEditor.ExecuteOnLoad =true;
								sqlEditor.SQL =sql;
								sqlEditor.DSN_TYPE=data.DSN_TYPE;
								OleCSNInfo oleCSNInfo=new OleCSNInfo(data.Connection.OleCSN);
								sqlEditor.MainTitle =oleCSNInfo.DataSourceName +"-"+caption; 
								sqlEditor.MdiParent=this;
								child=sqlEditor; 
							}
							else
							{
								FrmSQLBuilder sqlBuilder=new FrmSQLBuilder(currentBuilderIndex=currentBuilderIndex+1);
								sqlBuilder.Connection=data.Connection;
								sqlBuilder.tsqlDialog1.ShowWhichObjects=CloneWillShowObject(data.ExtendData.ShowWhichObjects);
								sqlBuilder.tsqlDialog1.ToolBoxIndex=6;
								sqlBuilder.tsqlDialog1.Caption =caption; 
								sqlBuilder.tsqlDialog1.SQL="select * from "+objectName ;
								sqlBuilder.tsqlDialog1.ScriptOption.TopCount   =(int)topRows;
								sqlBuilder.MdiParent=this;
								child = sqlBuilder ; 
							}
							try
							{
								SetStatusText(res.GetString("CreateSQLBuilder.M1"));
								this.BindEventHandler(child);
								child.Show();
							}
							finally
							{
								RestoreStatus() ;
							}
						}
					}
					else
					{
						MessageBox.Show(string.Format(rm.GetString(3),DBType.ToString()),MessageboxTitle.Title.Information);
					}
				}
			}
		}

		/// <summary>
		/// Returns the schema or database to qualify an object with, or "" when none is needed.
		/// Only level-4 nodes whose grandparent is a UserOrDB node qualify, and only when that
		/// schema is not the login's own. ORACLE compares it with the upper-cased user ID and also
		/// skips PUBLIC. DB2 compares the user ID exactly. SQLSERVER, SYBASE and MYSQL compare the
		/// Database property ignoring case.
		/// </summary>
		private string GetDbOrSchema(TreeNode node)
		{
			if(this.GetNodeLevel(node)==4)
			{
				ClsNodeType.EnumNodeType nt=GetNodeType(node.Parent.Parent); 
				if(nt == ClsNodeType.EnumNodeType.UserOrDB )
				{
					NodeData data=GetNodeData(node);
					if(data.DSN_TYPE==TDSN_TYPE.ORACLE)
					{
						OleCSNInfo csnInfo=new OleCSNInfo(data.Connection.OleCSN);
						if( node.Parent.Parent.Text!=csnInfo.UserID.ToUpper()  &&  node.Parent.Parent.Text !="PUBLIC")
							return node.Parent.Parent.Text ; 
					}
					else if(data.DSN_TYPE == TDSN_TYPE.DB2)
					{
						OleCSNInfo csnInfo=new OleCSNInfo(data.Connection.OleCSN);
						if( node.Parent.Parent.Text!=csnInfo.UserID)
							return node.Parent.Parent.Text ; 
					}
					else if( data.DSN_TYPE == TDSN_TYPE.SQLSERVER || data.DSN_TYPE == TDSN_TYPE.SYBASE || data.DSN_TYPE == TDSN_TYPE.MYSQL )
					{
						OleCSNInfo csnInfo=new OleCSNInfo(data.Connection.OleCSN);
						if( node.Parent.Parent.Text.ToUpper() !=csnInfo.GetProperty("Database").ToUpper())
							return node.Parent.Parent.Text ; 
					}
				}
			}
			return "" ; 
		}
		/// <summary>
		/// Turns the schema into a name prefix. ORACLE, MYSQL and DB2 append one dot, e.g. "HR.".
		/// SQLSERVER and SYBASE append one dot, plus a second when ObjectSchema finds an empty
		/// owner for node.Text, e.g. "sales..". Other types, and objects in the login's own schema,
		/// get "".
		/// </summary>
		private string GetPrefixOfObject(TreeNode node)
		{
			string prefix=GetDbOrSchema(node);
			NodeData data=GetNodeData(node);
			if(prefix!="")
			{
				if(data.DSN_TYPE == TDSN_TYPE.SQLSERVER || data.DSN_TYPE == TDSN_TYPE.SYBASE) 
				{
					prefix+="."; 
					SDDL.ObjectSchema objectSchema =new SDDL.ObjectSchema();
					// This runs one metadata lookup per call, always described as a Table whatever
					// the node's type is.
					objectSchema.BuildSchemaInfo(node.Text,data.Connection,EnumObjectType.Table); 
					if(objectSchema.Owner.Trim()=="")
					{
						prefix+="."; 
					}
				}
				else if(data.DSN_TYPE==TDSN_TYPE.ORACLE|| data.DSN_TYPE == TDSN_TYPE.MYSQL || data.DSN_TYPE ==TDSN_TYPE.DB2 )
				{
					prefix+="."; 
				}
			}
			return prefix ; 
		}
		/// <summary>
		/// True for Table, View, SystemTable and Synonym nodes, the kinds that OpenTable and
		/// OpenTableRows query with select.
		/// </summary>
		private bool IsDBObject(TreeNode Node)
		{
			ClsNodeType.EnumNodeType  OT=this.GetNodeType(Node);
			return this.IsDBObject(OT);
		}
		private bool IsOtherDBObject(TreeNode Node)
		{
			ClsNodeType.EnumNodeType OT = this.GetNodeType(Node) ; 
			return this.IsOtherDBObject(OT) ; 
		}
		/// <summary>
		/// True for SelfFunction, Procedure, Package, Sequence and Cluster. Together with
		/// IsDBObject these are the kinds that get DDL, refresh and drop commands and are marked
		/// for loading in ExpandObjectList.
		/// </summary>
		private bool IsOtherDBObject(ClsNodeType.EnumNodeType OT)
		{
			if(OT==ClsNodeType.EnumNodeType.SelfFunction || OT==ClsNodeType.EnumNodeType.Procedure ||
				OT==ClsNodeType.EnumNodeType.Package || OT==ClsNodeType.EnumNodeType.Sequence ||OT==ClsNodeType.EnumNodeType.Cluster)
			{
				return true; 
			}
			return false ; 
		}
		private bool IsDBObject(ClsNodeType.EnumNodeType OT)
		{
			if(OT==ClsNodeType.EnumNodeType.Table ||  OT==ClsNodeType.EnumNodeType.View
				||  OT==ClsNodeType.EnumNodeType.SystemTable || OT==ClsNodeType.EnumNodeType.Synonym )
			{
				return true; 
			}
			return false ; 
		}
		/// <summary>
		/// Builds the commands for a node into popupMenus; it serves both the right-click popup and
		/// the mPopMenu top menu. The blocks below append in a fixed order, and one node can
		/// collect items from several of them.
		/// </summary>
		private void CreatePopupMenu(Crownwood.Magic.Collections.MenuCommandCollection popupMenus, TreeNode currentNode)
		{
			if(currentNode!=null)
			{
				Crownwood.Magic.Menus.MenuCommand mAdd=null;
				// The menu icon strip is loaded again on every call; ImageIndex values 20, 22 and
				// 28 below index it.
				ImageList imageListImages=Crownwood.Magic.Common.ResourceHelper.LoadBitmapStrip(typeof(Garrevex.Tool.SQLBuilder.TSQLDialog),"Garrevex.Tool.SQLBuilder.Resource.Menu.bmp",new Size(18,18),new Point(0,0));
				if( currentNode.Parent==null)
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(17);
					mAdd.Click+=new EventHandler(CreateConnection) ;
					popupMenus.Add(mAdd);
				}
				ClsNodeType.EnumNodeType NT=GetNodeType(currentNode) ; 
				if(NT==ClsNodeType.EnumNodeType.Connection)
				{
					NodeData data=GetNodeData(currentNode);
					// A connection node is offered Connect when it has no DBConnection or the
					// connection is not Open. Otherwise it gets Disconnect, and Modify unless both
					// list styles are None. Remove is always offered.
					if(data.Connection==null || data.Connection.State!=ConnectionState.Open )
					{
						mAdd= new Crownwood.Magic.Menus.MenuCommand();
						mAdd.Text = res.GetString(18);
						mAdd.Click+=new EventHandler(this.ConnectToDB) ;
						popupMenus.Add(mAdd);
					}
					else
					{
							mAdd= new Crownwood.Magic.Menus.MenuCommand();
							mAdd.Text = res.GetString(19);
							mAdd.Click+=new EventHandler(this.Disconnect) ;
							popupMenus.Add(mAdd);

						if(data.ExtendData.ShowWhichObjects.AllDBObject!=EnumObjectListStyle.None || data.ExtendData.ShowWhichObjects.SystemObject!=EnumObjectListStyle.None)
						{
								mAdd= new Crownwood.Magic.Menus.MenuCommand();
								mAdd.Text = res.GetString(20);
								mAdd.Click+=new EventHandler(this.ModifyConnection) ;
								popupMenus.Add(mAdd);
						}
					}
			
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(23);
					mAdd.Click+=new EventHandler(this.RemoveConnection) ;	
					popupMenus.Add(mAdd);

				}

				// Folders whose child type is a database object get Refresh and DDL generation.
				// Table folders also get dictionary export, and view folders in the login's own
				// schema get New View.
				ClsNodeType.EnumNodeType childNT = this.GetChildNodeType(currentNode) ;
				if(IsDBObject(childNT) || IsOtherDBObject(childNT))
				{
						mAdd = new Crownwood.Magic.Menus.MenuCommand(); ; 
						mAdd.Text = res.GetString(1);
						mAdd.ImageList =imageListImages; 
						mAdd.ImageIndex  =28 ; 
						mAdd.Click+=new EventHandler(this.RefreshObjectList) ;		
						popupMenus.Add(mAdd);
					if(childNT == ClsNodeType.EnumNodeType.Table)
					{
							mAdd = new Crownwood.Magic.Menus.MenuCommand(); ; 
							mAdd.Text = res.GetString(2);
							mAdd.Click+=new EventHandler(this.CreateDictionaryDoc) ;		
							popupMenus.Add(mAdd);
					}
					else if(childNT == ClsNodeType.EnumNodeType.View)
					{
						if(IsCurrentUserOrDBTables(currentNode))
						{
							
							mAdd = new Crownwood.Magic.Menus.MenuCommand(); ; 
							mAdd.Text = res.GetString(3);
							mAdd.Click+=new EventHandler(this.mNewView_Click) ;		
							popupMenus.Add(mAdd);
						}
					}
						mAdd = new Crownwood.Magic.Menus.MenuCommand(); ; 
						mAdd.Text = res.GetString(16);
						mAdd.Click+=new EventHandler(this.GenerateDDLList) ;		
						popupMenus.Add(mAdd);
				}
				if(IsDBObject(currentNode) || IsOtherDBObject(currentNode) )
				{
					mAdd = new Crownwood.Magic.Menus.MenuCommand(); ; 
					mAdd.Text = res.GetString(4);
					mAdd.Click+=new EventHandler(this.CopyDDLToClip) ;	
					popupMenus.Add(mAdd);
				}
				// Copy-name is offered for every node whose type name does not start with
				// FolderOf, untyped (None) nodes included.
				if(!NT.ToString().StartsWith("FolderOf"))
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(5);
					mAdd.ImageList =imageListImages;
					mAdd.ImageIndex=20; 
					mAdd.Click+=new EventHandler(this.CopyNodeText) ;	
					popupMenus.Add(mAdd);

				}
				// Table-like nodes get two open submenus, one using the builder and one using the
				// editor, each offering all rows or the first rows.
				if(IsDBObject(currentNode) ||NT==ClsNodeType.EnumNodeType.FixedTable )
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(6);
						Crownwood.Magic.Menus.MenuCommand mAddCommand=null;
						mAddCommand= new Crownwood.Magic.Menus.MenuCommand();
						mAddCommand.Text = res.GetString(7);
						mAddCommand.Click+=new EventHandler(this.OpenTable) ;	
						mAdd.MenuCommands.Add(mAddCommand);
						
						mAddCommand= new Crownwood.Magic.Menus.MenuCommand();
						mAddCommand.Text = res.GetString(8);
						mAddCommand.Click+=new EventHandler(this.OpenTableRows) ;	
						mAdd.MenuCommands.Add(mAddCommand);
						popupMenus.Add(mAdd);

					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(30);
						mAddCommand= new Crownwood.Magic.Menus.MenuCommand();
						mAddCommand.Text = res.GetString(31);
						mAddCommand.Click+=new EventHandler(this.OpenTableWithEditor) ;	
						mAdd.MenuCommands.Add(mAddCommand);
						
						mAddCommand= new Crownwood.Magic.Menus.MenuCommand();
						mAddCommand.Text = res.GetString(32);
						mAddCommand.Click+=new EventHandler(this.OpenTableRowsWithEditor) ;	
						mAdd.MenuCommands.Add(mAddCommand);
						popupMenus.Add(mAdd);
				}
				// Drop is offered for every database object except system and fixed tables.
				if (IsDBObject(currentNode) || IsOtherDBObject(currentNode) )
				{
					switch(NT)
					{
						case ClsNodeType.EnumNodeType.SystemTable:
						case ClsNodeType.EnumNodeType.FixedTable:
						break ;
						default:
							{
								mAdd= new Crownwood.Magic.Menus.MenuCommand();
								mAdd.Text = res.GetString(9);
								mAdd.ImageList =imageListImages;
								mAdd.ImageIndex = 22 ; 
								mAdd.Click+=new EventHandler(this.DropObject) ;	
								popupMenus.Add(mAdd);
							}
							break ;
					}
				}
				if(NT==ClsNodeType.EnumNodeType.View)
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(10);
					mAdd.Click+=new EventHandler(this.RebuildView) ;	
					popupMenus.Add(mAdd);

					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(12);
					mAdd.Click+=new EventHandler(this.RebuildDBObject_Click) ;	
					popupMenus.Add(mAdd);
				}
				else if(NT==ClsNodeType.EnumNodeType.Table)
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(12);
					mAdd.Click+=new EventHandler(this.RebuildDBObject_Click) ;	
					popupMenus.Add(mAdd);
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(11);
					mAdd.Click+=new EventHandler(this.DeleteObject) ;
					popupMenus.Add(mAdd);
				}
				else if(NT==ClsNodeType.EnumNodeType.Procedure)
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(24);
					mAdd.Click+=new EventHandler(this.ExecutePackage) ;
					popupMenus.Add(mAdd);
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(12);
					mAdd.Click+=new EventHandler(this.RebuildDBObject_Click) ;	
					popupMenus.Add(mAdd);
				}
				else if(NT==ClsNodeType.EnumNodeType.SelfFunction)
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(12);
					mAdd.Click+=new EventHandler(this.RebuildDBObject_Click) ;
					popupMenus.Add(mAdd);
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(24);
					mAdd.Click+=new EventHandler(this.ExecutePackage) ;
					popupMenus.Add(mAdd);
				}
				else if(NT==ClsNodeType.EnumNodeType.Package)
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(24);
					mAdd.Click+=new EventHandler(this.ExecutePackage) ;
					popupMenus.Add(mAdd);
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(12);
					mAdd.Click+=new EventHandler(this.RebuildDBObject_Click) ;	
					popupMenus.Add(mAdd);
				}
				else if(NT==ClsNodeType.EnumNodeType.Sequence ||NT==ClsNodeType.EnumNodeType.Cluster ||NT==ClsNodeType.EnumNodeType.Synonym  )
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(12);
					mAdd.Click+=new EventHandler(this.RebuildDBObject_Click) ;	
					popupMenus.Add(mAdd);
				}
				else if(NT == ClsNodeType.EnumNodeType.Member )
				{
					mAdd= new Crownwood.Magic.Menus.MenuCommand();
					mAdd.Text = res.GetString(24);
					mAdd.Click+=new EventHandler(this.ExecutePackage) ;
					popupMenus.Add(mAdd);
				}
				// Any typed node holding a DBConnection reference gets commands for a new builder
				// and a new editor on that connection.
				if(NT!=ClsNodeType.EnumNodeType.None)
				{
					NodeData data=GetNodeData(currentNode);
					if( data.Connection!=null)
					{
						mAdd= new Crownwood.Magic.Menus.MenuCommand();
						mAdd.Text = res.GetString(21);
						mAdd.Click+=new EventHandler(this.CreateSQLBuilder) ;
						popupMenus.Add(mAdd);
						mAdd= new Crownwood.Magic.Menus.MenuCommand();
						mAdd.Text = res.GetString(22);
						mAdd.Click+=new EventHandler(this.CreateSQLEditor) ;
						popupMenus.Add(mAdd);
					}
				}
			}
		}
		private void tvConnection_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Right)
			{
				// The right button selects the node under the cursor first, so the menu handlers,
				// which read SelectedNode, act on the clicked node.
				this.tvConnection.SelectedNode= this.tvConnection.GetNodeAt(e.X,e.Y);
				if(this.tvConnection.SelectedNode!=null)
				{
					Crownwood.Magic.Menus.PopupMenu menu=new Crownwood.Magic.Menus.PopupMenu() ; 
					this.CreatePopupMenu(menu.MenuCommands,this.tvConnection.SelectedNode);
					// Mouse coordinates are relative to the tree, so they are converted to screen
					// coordinates for TrackPopup.
					menu.TrackPopup(this.tvConnection.PointToScreen(new Point(e.X ,e.Y)));		
				}
			}
			else
			{
				// A left click on the untagged only child of the root opens the connection dialog;
				// that is the state after InitTree or when no connections are saved.
				TreeNode node= this.tvConnection.GetNodeAt(e.X,e.Y);
				if(node!=null)
					if(node.Tag==null && this.tvConnection.Nodes[0].Nodes.Count==1)
						if(node==this.tvConnection.Nodes[0].Nodes[0])
							CreateConnection(this.tvConnection,EventArgs.Empty);
			}

		}

		/// <summary>
		/// Adds a connection chosen in FrmConnection. Opening is tried once, and a failure is
		/// shown, but the node is still added, disconnected, with image 9. A successful open stores
		/// the DBConnection, a new WillShowObject for the DSN type and image 8. The untagged
		/// placeholder child is removed first, and the whole list is saved afterwards.
		/// </summary>
		private void CreateConnection(object sender, System.EventArgs e)
		{
			Garrevex.Tool.SQLBuilder.Form.FrmConnection connection = new Garrevex.Tool.SQLBuilder.Form.FrmConnection() ;
			if(connection.ShowDialog()==DialogResult.OK)
			{
				DBConnection databaseConn=new DBConnection(connection.databaseSourceType,connection.ConnectionString);
				try
				{
					databaseConn.Open();
				}
				catch(Exception ex)
				{
					SWinUI. ExceptionDialog.Show("",MessageboxTitle.Title.Information,ex);
				}
				OleCSNInfo csnInfo=new OleCSNInfo(databaseConn.OleCSN);
				if(this.tvConnection .Nodes[0].Nodes.Count==1 && this.tvConnection.Nodes[0].Nodes[0].Tag==null)
				{
					this.tvConnection.Nodes[0].Nodes.Clear() ;
				}
				TreeNode node =this.tvConnection.AddaLoadingNode(this.tvConnection.Nodes[0].Nodes,csnInfo.DataSourceName) ;
				NodeData data=new NodeData();
				if (databaseConn.State==System.Data.ConnectionState.Open)
				{
					data.Connection=databaseConn;
					data.NodeType = ClsNodeType.EnumNodeType.Connection ; 
					data.DSN_TYPE =csnInfo.DSNType ;

					data.ExtendData =new ConnectionInfo(); 
					WillShowObject newObject= new WillShowObject(data.DSN_TYPE) ;
					data.ExtendData.ShowWhichObjects=newObject;
					data.ExtendData.ConnectionString = csnInfo.CSNNoProvider ; 
					data.ExtendData.DBType=csnInfo.DBType;
					node.Tag=data; 
					node.ImageIndex = 8;
					node.SelectedImageIndex =8 ;
				}
				else
				{
					data.NodeType =  ClsNodeType.EnumNodeType.Connection ; 
					data.DSN_TYPE =csnInfo.DSNType ;
					data.ExtendData =new ConnectionInfo(); 
					data.ExtendData.ConnectionString = csnInfo.CSNNoProvider ; 
					data.ExtendData.DBType=csnInfo.DBType;
					node.Tag=data;
					node.SelectedImageIndex = 9;
					node.ImageIndex = 9;
				}				
				this.SaveCSNToRegistor();
			}
		}
		/// <summary>
		/// Edits a connection's list styles. Only a change in either style updates the Tag, marks
		/// the node as loading and collapses it, so the next expansion rebuilds its children with
		/// the new styles, and then saves the list.
		/// </summary>
		private void ModifyConnection(object sender, System.EventArgs e)
		{
			FrmConnectionProperty Dlg=new FrmConnectionProperty();
			
			NodeData data =GetNodeData(tvConnection.SelectedNode); 
			WillShowObject oldShowObject = data.ExtendData.ShowWhichObjects;
			Dlg.ShowWhichObjects=oldShowObject ;
			if(Dlg.ShowDialog(this)==DialogResult.OK) 
			{
				WillShowObject newShowObject=Dlg.ShowWhichObjects;
				if(oldShowObject.AllDBObject!=newShowObject.AllDBObject || 
					oldShowObject.SystemObject !=newShowObject.SystemObject)
				{
					data.ExtendData.ShowWhichObjects=newShowObject;
					// NodeData is a struct, so the edited copy has to be stored back into Tag.
					tvConnection.SelectedNode.Tag =data ; 
					this.tvConnection.SetNodeAsLoading(tvConnection.SelectedNode);
					tvConnection.SelectedNode.Collapse() ; 
					this.SaveCSNToRegistor();
				}
			}
		}

		/// <summary>
		/// Menu wrapper: the selected node's connection and list styles are passed to the public
		/// CreateSQLBuilder.
		/// </summary>
		private void CreateSQLBuilder(object sender, System.EventArgs e)
		{
			if(tvConnection.SelectedNode.Tag is NodeData)
			{
				NodeData data=(NodeData)tvConnection.SelectedNode.Tag;
				this.CreateSQLBuilder(data.Connection,data.ExtendData.ShowWhichObjects) ; 
			}

		}
		private void CreateSQLEditor(object sender, System.EventArgs e)
		{
			if(tvConnection.SelectedNode.Tag is NodeData)
			{
				NodeData data=(NodeData)tvConnection.SelectedNode.Tag;
				this.CreateSQLEditor(data.Connection ) ; 
			}
		}
		//生成DDL脚本
		private void GenerateDDLList(object sender, EventArgs e)
		{
			// Needs a selected folder that has children. If those children are still the loading
			// marker, they are cleared and the AfterExpand handler is called directly, so the real
			// object list is fetched before extraction.
			if(tvConnection.SelectedNode!=null && tvConnection.SelectedNode.Nodes.Count>0)
			{
				if(this.tvConnection.IsLoadingNode(this.tvConnection.SelectedNode))
				{
					TreeViewEventArgs arg = new TreeViewEventArgs(tvConnection.SelectedNode,TreeViewAction.Expand);
					tvConnection.SelectedNode.Nodes.Clear() ;
					this.tvConnection_AfterExpand(this.tvConnection,arg);
				}
				ClsNodeType.EnumNodeType childNT = this.GetChildNodeType(this.tvConnection.SelectedNode) ; 
				NodeData data= this.GetNodeData(this.tvConnection.SelectedNode);
				if(this.tvConnection.SelectedNode.Nodes.Count>0 )
				{
					// The first child's prefix is applied to every object, and that child's DDL
					// object serves as the IsValid check for the whole type.
					string prefix=this.GetPrefixOfObject(this.tvConnection.SelectedNode.Nodes[0]);
					SDDL.ObjectDDL objectDDL= SDDL.ObjectDDLManager.CreateAObjectDDL(prefix+tvConnection.SelectedNode.Nodes[0].Text,data.Connection,ClsNodeType.ToEnumObjectType(childNT))  ; 
					if(objectDDL.IsValid())
					{
						FrmObjectsDDL ddlForm=new FrmObjectsDDL(currentExtractorIndex=currentExtractorIndex+1);
						ddlForm.Connection=data.Connection;
						foreach(TreeNode node in tvConnection.SelectedNode.Nodes)
						{
							ddlForm.Objects.Add(prefix+node.Text);
						}
						OleCSNInfo csnInfo=new OleCSNInfo(data.Connection.OleCSN);
						// The caption becomes "<text>--<data source>--<n>", where n is the
						// extractor number just assigned.
						ddlForm.Text = ddlForm.Text+"--"+csnInfo.DataSourceName+"--"+currentExtractorIndex; 
						ddlForm.ObjectType=ClsNodeType.ToEnumObjectType(childNT);
						this.BindEventHandler(ddlForm) ;
						ddlForm.MdiParent=this;
						ddlForm.Show();
					}
					else
					{
						MessageBox.Show(string.Format(res.GetString("WorkingOn"),data.DSN_TYPE.ToString().Substring(4)) ,MessageboxTitle.Title.Information);		
					}
				}
			}

		}
		/// <summary>
		/// When the active child is maximized and has a title, cuts that title and five more
		/// characters off the end of the main caption. For example, a 30-character caption with a
		/// 10-character child title keeps its first 15 characters. Otherwise the whole caption is
		/// returned.
		/// </summary>
		private string GetExtractText()
		{
			if(this.ActiveMdiChild!=null && this.ActiveMdiChild.WindowState==FormWindowState.Maximized && this.ActiveMdiChild.Text.Length>0)
				return this.Text.Substring(0,this.Text.Length-this .ActiveMdiChild.Text.Length-5) ; 
			return this.Text ; 
		}

		/// <summary>
		/// Opens a new DBConnection for a connection node and stores it there on success. Returns
		/// -1 on failure or a cancelled login, 1 when the first open succeeds, and 2 when it
		/// succeeds after a login prompt that followed an invalid-login error. On 1 or 2 the node
		/// text, stored string and DB type are refreshed from the opened connection. The node is
		/// then marked loading and collapsed, and the list is saved.
		/// </summary>
		private  int ChangeCSN(DbCatalog PDBType,string New_CSN,TreeNode node)
		{
			int haveLogon=0;//0:未知1:确信
			bool needNotCheckLogon=false;
			haveLogon=0;
			DBConnection newConn=new DBConnection(PDBType,New_CSN) ; 
			OleCSNInfo csnInfo =new OleCSNInfo(newConn.OleCSN);
			// When no password is stored, New_CSN becomes the full OleCSN form. If a login prompt
			// is also needed, it is shown up front, and needNotCheckLogon stops a later failure
			// from prompting a second time.
			if(! csnInfo.IsSavePassword)
			{
				New_CSN=newConn.OleCSN;
				if(!csnInfo.NeedNotLoginPrompt)
				{
					needNotCheckLogon=true;
					if(!(Garrevex.Tool.SQLBuilder.Form.FormDbLogin.GetLoginParam(PDBType,ref New_CSN)))
					{
						return -1; 
					}
				}
			}
			// For IN_SQL_OLED_PROVIDER the connection uses the ODBC form of the string instead of
			// New_CSN.
			if(csnInfo.DBType==DbCatalog.IN_SQL_OLED_PROVIDER)
			{
				newConn.DBType = DbCatalog.IN_SQL_OLED_PROVIDER;
				newConn.ConnectionString =csnInfo.ODBCCSN; 
			}
			else
			{
				newConn.ConnectionString =New_CSN;
			}
			SetStatusText(res.GetString(1));
			try
			{
				newConn.Open();
				RestoreStatus();
				// An Open that returns without throwing but leaves the state other than Open gives
				// -1 with no message.
				if(newConn.State==ConnectionState.Open)
				{
					RestoreStatus();
					haveLogon=1;
				}
				else
				{
					RestoreStatus();
					haveLogon=-1;
				}
			}
			catch(Exception ex)
			{
				if(!needNotCheckLogon)
				{
					// Only an invalid-login error leads to a second prompt and one retry; any
					// other error is shown and the result is -1.
					if(DBConnection.IsInvalidLogin(ex) )
					{
						if(! (Garrevex.Tool.SQLBuilder.Form.FormDbLogin.GetLoginParam(PDBType,ref New_CSN)))
						{
							RestoreStatus() ; 
							return -1 ; 
						}
						else
						{
							if(csnInfo.DBType==DbCatalog.IN_SQL_OLED_PROVIDER)
							{
								newConn.DBType = DbCatalog.IN_SQL_OLED_PROVIDER;
								newConn.ConnectionString =csnInfo.ODBCCSN; 
							}
							else
							{
								newConn.ConnectionString =New_CSN;
							}
							try
							{
								newConn.Open();
								if(newConn.State==ConnectionState.Open)
								{
									haveLogon=2;
								}
								else
								{
									RestoreStatus();
									haveLogon=-1;
								}
								
							}
							catch (Exception x)
							{
								SWinUI.ExceptionDialog.Show(res.GetString(2),MessageboxTitle.Title.Information,x);
								RestoreStatus();
								return -1;
							}
						}
					}
					else
					{
						SWinUI.ExceptionDialog.Show(res.GetString(2),MessageboxTitle.Title.Information,ex);
						RestoreStatus();
						return -1 ; 
					}
				}
				else
				{
					SWinUI.ExceptionDialog.Show(this.res.GetString(2),MessageboxTitle.Title.Information,ex);
					RestoreStatus() ;
					return -1 ; 
				}
			}
			if(haveLogon==1 || haveLogon==2)//连接成功
			{
				RestoreStatus();
				// The NodeData copy is changed and then boxed back into node.Tag; this is why
				// ExpandConnectionNode reads the Tag again after connecting.
				NodeData data = GetNodeData(node) ; 
				data.Connection=newConn;
				WillShowObject showWhichObject=data.ExtendData.ShowWhichObjects;
				OleCSNInfo csnInfo1=new OleCSNInfo(newConn.OleCSN);
				data.ExtendData.ConnectionString=csnInfo1.CSNNoProvider;
				data.ExtendData.DBType=csnInfo1.DBType;
				node.Text=csnInfo1.DataSourceName;
				node.Tag=data ; 
				node.ImageIndex = 8;
				node.SelectedImageIndex = 8;
				this.tvConnection.SetNodeAsLoading(node);
				node.Collapse();
				this.SaveCSNToRegistor();
			}
			return haveLogon ; 
		}
		/// <summary>
		/// Connects only when the node has no DBConnection. The ChangeCSN result is not checked;
		/// the menus and add-ins are rebuilt for the node either way, so they match whatever state
		/// it ended in.
		/// </summary>
		private void ConnectToDB(TreeNode node)
		{
			NodeData data = this.GetNodeData(node);
			if( data.Connection ==null )
			{
				ConnectionInfo csnInfo =data.ExtendData  ;
				ChangeCSN(csnInfo.DBType,csnInfo.ConnectionString,node);
				this.mPopMenu .MenuCommands.Clear() ;
				this.CreatePopupMenu(mPopMenu.MenuCommands,node);
				ChangeAddIns(node);
			}
		}
		private void ConnectToDB(object sender, System.EventArgs e)
		{
			ConnectToDB(this.tvConnection.SelectedNode);
		}		
		private void Disconnect(object sender, System.EventArgs e)
		{
			// CanDisconnect is asked first. If it agrees, the node's children are removed, child
			// windows on the connection are force-closed, and the connection is closed. Null is
			// then stored through the Tag before the icon switches to 9 and the menus are rebuilt.
			NodeData data= GetNodeData(this.tvConnection.SelectedNode);
			if(!CanDisconnect(data.Connection) )
				return ; 
			this.tvConnection .SelectedNode.Nodes.Clear(); 
			this.RemoveAllChildWin(data.Connection);
			data.Connection.Close() ; 
			data.Connection=null ; 
			this.tvConnection.SelectedNode.Tag = data; 
			this.tvConnection.SelectedNode.ImageIndex= 9; 
			this.tvConnection.SelectedNode.SelectedImageIndex =9; 
			this.mPopMenu.MenuCommands.Clear() ; 
			this.CreatePopupMenu(mPopMenu.MenuCommands,this.tvConnection.SelectedNode);
			ChangeAddIns(tvConnection.SelectedNode);

		}
		
		/// <summary>
		/// Saves the connection list to Garrevex.Ini next to the executable: f.Init first, then one
		/// Write per connection node in tree order. Each entry carries its encrypted password and
		/// both list styles. Any exception, including GetNodeData on an untagged child, is shown in
		/// an ExceptionDialog and stops the writing.
		/// </summary>
		private void SaveCSNToRegistor()
		{
			string filepath=Path.GetDirectoryName(Application.ExecutablePath);
			string filename=Path.Combine(filepath,"Garrevex.Ini");
			IAccessConnection f=new FileAccessConnection(filename);
			try
			{
				f.Init();
				for(int i=0;i<this.tvConnection.Nodes[0].Nodes.Count;i++)
				{
					TreeNode node=this.tvConnection.Nodes[0].Nodes[i];
					NodeData data=GetNodeData(node) ; 
					OleCSNInfo oleCSNInfo=new OleCSNInfo(data.ExtendData.DBType,data.ExtendData.ConnectionString);
					SimpleCrypt crypt=new SimpleCrypt("CRYPT_KEY_PLACEHOLDER") ;
					oleCSNInfo.Password=crypt.GetEncryptPassword(oleCSNInfo.Password);
					ConnectionInfo info=new ConnectionInfo(); 
					info.ConnectionString= oleCSNInfo.CSNNoProvider;
					info.DBType =oleCSNInfo.DBType;
					info.ShowWhichObjects.AllDBObject =data.ExtendData.ShowWhichObjects.AllDBObject;
					info.ShowWhichObjects.SystemObject= data.ExtendData.ShowWhichObjects.SystemObject;
					f.Write(info);
				}
			}
			catch(Exception ex)
			{
				SWinUI.ExceptionDialog.Show(res.GetString("SaveCSNToRegistor.M1"),MessageboxTitle.Title.Error,ex);				
			}
		}
		/// <summary>
		/// Restores the designer's root node from the form resources, the same tvConnection.Nodes
		/// entry InitializeComponent loads, then sets image 1 and expands it.
		/// </summary>
		private void InitTree()
		{
			System.Resources.ResourceManager resources =new System.Resources.ResourceManager( this.GetType() );
			tvConnection.Nodes.Clear();
			tvConnection.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				((System.Windows.Forms.TreeNode)(resources.GetObject("tvConnection.Nodes")))});
			this.tvConnection.Nodes[0].SelectedImageIndex=1 ; 
			this.tvConnection.Nodes[0].ImageIndex =1 ; 
			this.tvConnection.Nodes[0].Expand();
		}
		/// <summary>
		/// After confirmation, closes the connection if it is open (subject to CanDisconnect),
		/// removes the node and saves the remaining list. If no connections remain, the designer
		/// root is restored.
		/// </summary>
		private void RemoveConnection(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(string.Format(res.GetString(1),this.tvConnection.SelectedNode.Text),MessageboxTitle.Title.Question,MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
				return ; 
			NodeData data =GetNodeData(tvConnection.SelectedNode); 
			if(data.Connection!=null)
			{
				if(!CanDisconnect(data.Connection) )
					return ;		
				tvConnection.SelectedNode.Nodes.Clear()  ;
				this.RemoveAllChildWin(data.Connection);
			}
			// For a disconnected node the first block is skipped, and only the removal and the
			// save run.
			if(data.Connection!=null)
			{
				data.Connection.Close() ; 
			}
			data.Connection=null;
			tvConnection.SelectedNode.Remove() ; 
			this.SaveCSNToRegistor();
			if(tvConnection.Nodes[0].Nodes.Count==0)
				this.InitTree() ; 
		}

		/// <summary>
		/// Accepts dropped files as a copy; other data leaves the effect unchanged. The form's own
		/// DragOver is also wired to this handler.
		/// </summary>
		private void tvConnection_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}
		
		/// <summary>
		/// Asks ODBCDriver.CreateODBC to create a data source for a dropped file. A status of "-1"
		/// or "-2" means no data source; any other status is used as the DSN name. The new node is
		/// added disconnected, with image 9, and is not saved until a later SaveCSNToRegistor call.
		/// </summary>
		private void ObsoluteFile(string fileName)
		{
			ODBCDriver odbcDriver=new ODBCDriver() ; 
			string status=odbcDriver.CreateODBC(fileName) ; 
			if(status!="-1" && status!="-2")
			{
				// A status of "MyDsn" gives "Provider=MSDASQL.1;DSN=MyDsn;Uid=;PWD=", with empty
				// user and password.
				OleCSNInfo csnInfo = new OleCSNInfo(DbCatalog.IN_SQL_OLED_PROVIDER,"Provider=MSDASQL.1;DSN="+status+";Uid=;PWD=");
				TreeNode node =tvConnection.AddaLoadingNode(tvConnection.Nodes[0].Nodes,csnInfo.DataSourceName);
				NodeData data =new NodeData();
				data.DSN_TYPE =csnInfo.DSNType;
				data.ExtendData =new ConnectionInfo();
				data.ExtendData.ConnectionString = csnInfo.CSNNoProvider ; 
				data.ExtendData.DBType=csnInfo.DBType;
				data.NodeType = ClsNodeType.EnumNodeType.Connection;
				node.Tag=data; 
				node.ImageIndex = 9;
				node.SelectedImageIndex =9 ;		
			}
		}
		private void tvConnection_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Only the first dropped item is handled: the loop breaks after it, and also
				// breaks if it is not an existing file.
				Array dropList=(Array) e.Data.GetData(DataFormats.FileDrop);
				if(dropList!=null)
				{
					foreach(object o in dropList)
					{
						if(!File.Exists(o.ToString()))
							break ; 
						this.ObsoluteFile(o.ToString());
						break ; 
					}
				}
			}
		}

		private void tvConnection_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Same 0/1 icon toggle as in tvConnection_AfterExpand; after a collapse the folder
			// gets image 0.
			if( e.Node.ImageIndex ==0 ||e.Node.ImageIndex==1)
			{
				if( e.Node.IsExpanded )
				{
					e.Node.ImageIndex=1;
					e.Node.SelectedImageIndex=1;
				}
				else
				{
					e.Node.ImageIndex=0;
					e.Node.SelectedImageIndex=0;
				}
			}
		}

		/// <summary>
		/// Checks every child window on this connection for unsaved work: Modified for editors,
		/// SQLChanged for builders. For a changed window, UDMessageBox asks. Yes moves on to the
		/// next window. No activates that window and returns false. Any other answer returns true
		/// at once without checking the rest. With nothing changed the result is true.
		/// </summary>
		private	bool   CanDisconnect(DBConnection connection)
		{
			for(int i=0;i<this.MdiChildren.Length ;i++)
			{
				if(this.MdiChildren[i] is IMDIChild)
				{
					IMDIChild  sChild=(IMDIChild)this.MdiChildren[i];
					if(sChild.Connection==connection)
					{
						bool changed=false;
						if(sChild  is FrmSQLEditor)
						{
							changed=((FrmSQLEditor)this.MdiChildren[i]).Modified;
						}
						else if(sChild is FrmSQLBuilder)
						{
							changed = ((FrmSQLBuilder)this.MdiChildren[i]).tsqlDialog1.SQLChanged ;
						}
						if(changed)
						{
							UDMessageBox md=new UDMessageBox();
							DialogResult dr=md.ShowDialog(this);
							if(dr==DialogResult.Yes)
							{
							}
							else if(dr==DialogResult.No)
							{
								this.ActivateMdiChild(this.MdiChildren[i]);
								return false; 
							}
							else
							{
								return true ; 
							}
						}
					}
				}
			}
			return true ;
		}

		private void mAbout_Click(object sender, System.EventArgs e)
		{
			FrmAbout About_Box=new FrmAbout();
			About_Box.ShowDialog(this); 	
		}

		/// <summary>
		/// Opens the compiled help file beside the executable if it exists; otherwise nothing
		/// happens.
		/// </summary>
		private void mIndex_Click(object sender, System.EventArgs e)
		{
			string fileName = Path.GetDirectoryName(Application.ExecutablePath);
			fileName =Path.Combine(fileName,"SQL_DB_Expert.chm");
			if(File.Exists(fileName))
			{
				Help.ShowHelp(this,fileName);
			}
		}

		/// <summary>
		/// Keeps mPopMenu and the add-in menu in step with the node just selected.
		/// </summary>
		private void tvConnection_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.mPopMenu .MenuCommands.Clear() ;
			this.CreatePopupMenu(mPopMenu.MenuCommands,e.Node);
			this.ChangeAddIns(e.Node) ; 
		}
		/// <summary>
		/// Opens a FrmExecuteProcedure for a procedure, function, package or package member. For a
		/// Member node the object is the package two levels up (member, then FolderOfMember, then
		/// package). A trailing "(n)" on the member text becomes the overload, so "CALC(2)" gives
		/// member "CALC" and overload 2; -100 means none.
		/// </summary>
		private void ExecutePackage(object sender, EventArgs e)
		{
			if(this.tvConnection.SelectedNode!=null)
			{
				NodeData data=GetNodeData(this.tvConnection.SelectedNode); 
				FrmExecuteProcedure   execute=new FrmExecuteProcedure(currentExecutorIndex=currentExecutorIndex+1) ; 
				execute.MdiParent=this;
				if(data.NodeType ==ClsNodeType.EnumNodeType.Member)
				{
					execute.ObjectName=this.GetPrefixOfObject(this.tvConnection.SelectedNode.Parent.Parent)+this.tvConnection.SelectedNode.Parent.Parent.Text ; 
					execute.MemberName=this.tvConnection.SelectedNode.Text ;
					execute.Overload=-100 ; 
				    Regex _regex=new Regex(@"\([0-9]{1,}\)",RegexOptions.RightToLeft ) ; 
					Match _match=_regex.Match(execute.MemberName); 
					if(_match.Success && execute.MemberName.EndsWith(_match.Value))
					{
						execute.Overload = int.Parse( _match.Value.Substring(1,_match.Length-2)); 
						execute.MemberName=execute.MemberName.Substring(0,execute.MemberName.Length-_match.Length) ; 
					}
				}
				else
				{
					execute.ObjectName=this.GetPrefixOfObject(this.tvConnection.SelectedNode)+this.tvConnection.SelectedNode.Text ; 
				}
				execute.Connection=data.Connection;
				OleCSNInfo csnInfo = new OleCSNInfo(execute.Connection.OleCSN); 
				execute.MainTitle=csnInfo.DataSourceName; 
				this.BindEventHandler(execute) ;
				execute.Show();
			}
		}

		/// <summary>
		/// Adds the loaded child to the Window menu as "&lt;kind&gt;--&lt;title&gt;", where the
		/// kind is Builder, Editor, Extract DDL or Executor; other form types are not listed.
		/// </summary>
		private void editor_Load(object sender, EventArgs e)
		{
			if(sender is System.Windows.Forms.Form)
			{
				System.Windows.Forms.Form aEditor=(System.Windows.Forms.Form)sender;
				// Count 5 means only the fixed commands exist yet, so the separator is inserted at
				// index 5 before the first child entry.
				if(this.mWin.MenuCommands.Count==5)
					this.mWin.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand("-"));
				string formType ;
				if(aEditor is FrmSQLBuilder)
				{
					formType="Builder";
				}
				else if(aEditor is FrmSQLEditor)
				{
					formType="Editor"; 
				}
				else if(aEditor is FrmObjectsDDL)
				{
					formType="Extract DDL"; 
				}
				else if(aEditor is FrmExecuteProcedure)
				{
					formType = "Executor";
				}
				else
				{
					return ;
				}
				Crownwood.Magic.Menus.MenuCommand mTemp = new Crownwood.Magic.Menus.MenuCommand(formType+"--"+aEditor.Text); 
				// The Tag holds the form, so menu_Click can activate it and the TextChanged and
				// Closed handlers can find its entry.
				mTemp.Tag =aEditor; 
				mTemp.Click+= new EventHandler(this.menu_Click) ;
				this.mWin.MenuCommands.Add(mTemp);			
			}
		}
		/// <summary>
		/// Renames the Window-menu entry whose Tag is the sender, adding the kind prefix again for
		/// editors, builders and DDL extractors; executor entries take the bare title.
		/// </summary>
		private void editor_TextChanged(object sender, EventArgs e)
		{
			for(int i=4;i<this.mWin.MenuCommands.Count;i++)
			{
				if(mWin.MenuCommands[i].Tag==sender)
				{
					((Crownwood.Magic.Menus.MenuCommand)mWin.MenuCommands[i]).Text=((System.Windows.Forms.Form)sender).Text;
					if(mWin.MenuCommands[i].Tag is FrmSQLEditor)
					{
						((Crownwood.Magic.Menus.MenuCommand)mWin.MenuCommands[i]).Text="Editor--"+((Crownwood.Magic.Menus.MenuCommand)mWin.MenuCommands[i]).Text;
					}
					else if(mWin.MenuCommands[i].Tag is FrmSQLBuilder)
					{
						((Crownwood.Magic.Menus.MenuCommand)mWin.MenuCommands[i]).Text="Builder--"+((Crownwood.Magic.Menus.MenuCommand)mWin.MenuCommands[i]).Text;
					}
					else if(mWin.MenuCommands[i].Tag is FrmObjectsDDL)
					{
						((Crownwood.Magic.Menus.MenuCommand)mWin.MenuCommands[i]).Text="Extract DDL--"+((Crownwood.Magic.Menus.MenuCommand)mWin.MenuCommands[i]).Text;
					}
    			}	 
			}
		}

		/// <summary>
		/// Must run before Show: Load adds the Window-menu entry, TextChanged keeps its text
		/// current, and Closed removes it and releases the window number.
		/// </summary>
		private void BindEventHandler(System.Windows.Forms.Form form)
		{
			form.Load +=  new EventHandler(this.editor_Load) ; 
			form.TextChanged += new EventHandler(this.editor_TextChanged) ;
			form.Closed +=new EventHandler(this.editor_Closed) ;
		}

		/// <summary>
		/// Searches from index 6, past the fixed commands and the separator. If the closing window
		/// holds its kind's current number, that counter drops by one so the number is reused. With
		/// editors 1, 2 and 3 open, closing 3 sets the counter to 2 and the next editor is again 3;
		/// closing 2 leaves it at 3. When only six entries remain, the separator at index 5 is
		/// removed.
		/// </summary>
		private void editor_Closed(object sender, EventArgs e)
		{
			for(int i=6;i<this.mWin.MenuCommands.Count;i++)
			{
				if(mWin.MenuCommands[i].Tag==sender)
				{
					if(mWin.MenuCommands[i].Tag is FrmSQLEditor)
					{
						FrmSQLEditor editor = (FrmSQLEditor)mWin.MenuCommands[i].Tag ; 
						if(editor.ID ==this.currentEditorIndex)
						{
							currentEditorIndex --;  
						}
					}
					else if(mWin.MenuCommands[i].Tag is FrmSQLBuilder)
					{
						FrmSQLBuilder builder=(FrmSQLBuilder)this.mWin.MenuCommands[i].Tag ; 
						if(builder.ID ==this.currentBuilderIndex)
						{
							currentBuilderIndex --;  
						}
					}
					else if(mWin.MenuCommands[i].Tag is FrmObjectsDDL)
					{
						FrmObjectsDDL extractor = (FrmObjectsDDL)mWin.MenuCommands[i].Tag ; 
						if(extractor.ID ==this.currentExtractorIndex)
						{
							currentExtractorIndex --;  
						}
					}

					else if(this.mWin.MenuCommands[i].Tag is FrmExecuteProcedure)
					{
						FrmExecuteProcedure executor= (FrmExecuteProcedure) this.mWin.MenuCommands[i].Tag  ;
						if(executor.ID ==this.currentExecutorIndex)
						{
							this.currentExecutorIndex -- ; 
						}
					}
					this.mWin.MenuCommands.RemoveAt(i) ; 
					if(this.mWin.MenuCommands.Count ==6)
						this.mWin.MenuCommands.RemoveAt(5) ; 
					break ; 
				}
			}
		}

		/// <summary>
		/// Rebuilds the add-in menu for a node: it is cleared and hidden first, then filled with
		/// client tools located through the registry for connected ORACLE, SQLSERVER, SYBASE, EXCEL
		/// and ACCESS nodes. It is shown only if something was added. Each command's Tag is a
		/// ProgrameData holding the executable, working folder and arguments that ExecueAddIns
		/// uses.
		/// </summary>
		private void ChangeAddIns(TreeNode node)
		{
			mAddIn.MenuCommands.Clear(); 
			mAddIn.Visible=false ; 
			if(node.Tag is NodeData )
			{
				NodeData data=(NodeData)node.Tag ; 
				// A disconnected node returns early, leaving the menu hidden.
				if(data.Connection==null) 
					return  ; 
				else
				{
					Microsoft.Win32.RegistryKey key ; 
					Crownwood.Magic.Menus.MenuCommand command ; 
					switch(data.DSN_TYPE)
					{
						case TDSN_TYPE.ORACLE:
							// For ORACLE, the home named by Last_home under ALL_HOMES leads to
							// ORACLE_HOME, whose Bin folder is searched for each tool file.
							key=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ORACLE\ALL_HOMES",false);
							if(key!=null)
							{
								string path=key.GetValue("Last_home").ToString();
								key.Close() ; 
								key =Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ORACLE\HOME"+path,false);
								if(key!=null)
								{
									path=key.GetValue("ORACLE_HOME").ToString();
									key.Close() ; 
								}
								// If the HOME key is missing, path still holds the Last_home
								// value, and Bin is appended to that.
								path=path+"\\Bin"; 
								OleCSNInfo csnInfo = new OleCSNInfo(data.Connection.OleCSN) ; 
								string userID=csnInfo.UserID;
								string pwd=csnInfo.Password ; 
								string serverName=csnInfo.GetProperty("Data Source") ; 
								string  parameter;
								// The logon argument is user/password@server, or user/@server when
								// the password is blank; user u, password p and data source db1
								// give "u/p@db1".
								if(pwd.Trim()!="")
								{
									parameter=userID+"/"+pwd+"@"+serverName ; 
								}
								else
								{
									parameter=userID+"/@"+serverName;
								}
								if(System.IO.File.Exists(path+"\\SQLPlus.exe"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text = "SQLPlus";
									command.Tag=new ProgrameData(path+"\\SQLPlus.exe",path,parameter);
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
								if(System.IO.File.Exists(path+"\\SQLPlusW.exe"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text = "SQLPlusW";
									command.Tag=new ProgrameData(path+"\\SQLPlusW.exe",path,parameter); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
								if(System.IO.File.Exists(path+"\\oemapp.bat"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text = "SQLPlus WorkSheet";
									command.Tag=new ProgrameData(path+"\\oemapp.bat",path,"worksheet"); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text = "DBA Studio";
									command.Tag=new ProgrameData(path+"\\oemapp.bat",path,"dbastudio");
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
								if(System.IO.File.Exists(path+"\\svrmgrl.exe"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text = "Svrmgrl";
									command.Tag=new ProgrameData(path+"\\svrmgrl.exe",path,"");
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
							}
							break ; 
						case TDSN_TYPE.SQLSERVER:
							// For SQLSERVER, the tools are looked up in the binn folder under
							// SQLPath from the client setup key.
							key=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\80\Tools\ClientSetup",false);
							if(key!=null)
							{
								OleCSNInfo csnInfo = new OleCSNInfo(data.Connection.OleCSN) ; 
								string appendString; 
								// Integrated security passes -E; otherwise -U and -P carry the
								// stored credentials. The arguments end with -S server and -d
								// database, e.g. "-E -Shost -dsales".
								if(csnInfo.GetProperty("Integrated Security")=="SSPI")
								{
									appendString="-E";
								}
								else
								{
									appendString = "-U"+csnInfo.UserID +" -P"+csnInfo.Password;
								}
								string dbName = csnInfo.GetProperty("Initial Catalog"); 
								// Initial Catalog is preferred, and the database property is used
								// when it is empty.
								if(dbName=="")
									dbName = csnInfo.GetProperty("database"); 
								string serverName=csnInfo.GetProperty("Data Source") ; 
								string path=key.GetValue("SQLPath").ToString()+"\\binn" ; 
								key.Close() ; 

								if(System.IO.File.Exists(path+"\\ISQL.EXE"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text = "ISQL";
									command.Tag=new ProgrameData(path+"\\ISQL.EXE",path,appendString +" -S"+serverName+" -d" +dbName ); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
								if(System.IO.File.Exists(path+"\\ISQLW.EXE"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text =  res.GetString("ChangeAddIns.M2");
									command.Tag=new ProgrameData(path+"\\ISQLW.EXE",path,appendString +" -S"+serverName+" -d" +dbName ); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
						
								//EnterPriseManager
								StringBuilder sb=new StringBuilder();
								// The buffer is filled to 80 characters first, so
								// GetSystemDirectoryA has room to write the system folder path
								// into it.
								sb.Append('a',80) ; 
								WinAPI.GetSystemDirectoryA(sb,80)  ; 
								if(System.IO.File.Exists(sb + "\\mmc.exe") && System.IO.File.Exists(path+"\\SQL Server Enterprise Manager.MSC"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text =  res.GetString("ChangeAddIns.M1");
									command.Tag=new ProgrameData(sb+"\\mmc.exe",path,"/s \"" +path+"\\SQL Server Enterprise Manager.MSC\"" ); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
							}
							break; 
						case TDSN_TYPE.SYBASE:
							// For SYBASE, the tools are in the bin folder of the install path.
							// When one of the two tool files exists, the ODBC data source named by
							// Data Source is looked up under the local machine and then the
							// current user to get the server and database names.
							key=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SYBASE\Setup",false);
							if(key!=null)
							{
								OleCSNInfo csnInfo = new OleCSNInfo(data.Connection.OleCSN) ; 
								string serverName="" ; 
								string dbName="" ; 
								string userID=csnInfo.UserID;
								string pwd=csnInfo.Password ; 
								string path=((string)key.GetValue("Sybase"))+"\\bin" ; 
								key.Close() ; 
								
								if(System.IO.File.Exists(path+"\\isql.exe") || System.IO.File.Exists(path+"\\sqladv.exe"))
								{
									serverName=csnInfo.GetProperty("Data Source")  ; 
									key=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\"+serverName,false);
									if(key!=null)
									{
										serverName = (string)key.GetValue("ServerName");
										dbName = (string)key.GetValue("Database") ; 
										key.Close() ; 
									}
									else
									{
										key=Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\"+serverName,false);
										if(key!=null)
										{
											serverName = (string)key.GetValue("ServerName");
											dbName = (string)key.GetValue("Database") ; 
											key.Close() ; 
										}
									}
								}
								if(System.IO.File.Exists(path+"\\isql.exe"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text = "isql.exe";
									// Arguments are "*-U<user> -P<password> -S<server>
									// -D<database>", with server and database empty when no ODBC
									// entry was found.
									command.Tag=new ProgrameData(path+"\\isql.exe",path,"*-U"+userID+" -P"+pwd+" -S"+serverName+" -D"+dbName); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
								if(System.IO.File.Exists(path+"\\sqladv.exe"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text = "sqladv.exe";
									command.Tag=new ProgrameData(path+"\\sqladv.exe",path,"*-U"+userID+" -P"+pwd+" -S"+serverName+" -D"+dbName); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
							}
							// A separate tools key can add one more program, whether or not the
							// first key existed.
							key=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SYBASE\Sybase Tools",false);
							if(key!=null)
							{
								string path=((string)key.GetValue("Location"));
								key.Close() ; 
								if(System.IO.File.Exists(path+"\\win32\\scview.exe"))
								{
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text ="Sybase Control";
									command.Tag=new ProgrameData(path+"\\win32\\scview.exe","",""); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
							}
							break ; 
						case TDSN_TYPE.EXCEL:
							// EXCEL and ACCESS find the application through its CurVer ProgID and
							// that ProgID's open command. The executable part is cut out of the
							// command line: a quoted path is kept up to and including its closing
							// quote, and an unquoted path ends at the first space. For
							// "\"C:\\Apps\\app.exe\" /e" the result is the quoted path.
							key=Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"Excel.Application\CurVer",false);
							if(key!=null)
							{
								string path=((string)key.GetValue("")); 
								key.Close() ; 
								key=Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path+@"\shell\Open\command");
								if(key!=null)
								{
									path=(string)key.GetValue("") ;
									path = path.Trim() ; 
									if(path.Length>0)
									{
										if(path[0]=='"')
										{
											int pos=path.IndexOf('"',1) ; 
											if(pos>0)
											{
												path=path.Substring(0,pos+1) ; 
											}
										}
										else
										{
											int pos=path.IndexOf(' ') ;  
											if(pos>0) 
											{
												path = path.Substring(0,pos); 
											}
										}
									}
									key.Close() ; 
								}
								else if(path!="")
								{
									// Without an open command, a bare executable name is used and
									// left for the shell to resolve.
									path="Excel.exe";
								}
								if(path!="")
								{
									OleCSNInfo oleCSNInfo=new OleCSNInfo(data.Connection.OleCSN);
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text ="Microsoft Excel";
									// The connection's database file is passed as the single,
									// quoted argument.
									command.Tag=new ProgrameData(path,"","\""+oleCSNInfo.GetDBFullFileName()+"\""); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
							}
							break ; 
						case TDSN_TYPE.ACCESS:
							key=Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"Access.Application\CurVer",false);
							if(key!=null)
							{
								string path=((string)key.GetValue("")); 
								key.Close() ; 
								key=Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path+@"\shell\Open\command");
								if(key!=null)
								{
									path=(string)key.GetValue("") ;
									path = path.Trim() ; 
									if(path.Length>0)
									{
										if(path[0]=='"')
										{
											int pos=path.IndexOf('"',1) ; 
											if(pos>0)
											{
												path=path.Substring(0,pos+1) ; 
											}
										}
										else
										{
											int pos=path.IndexOf(' ') ;  
											if(pos>0) 
											{
												path = path.Substring(0,pos); 
											}
										}
									}
									key.Close() ; 
								}
								else if(path!="")
								{
									path="MSAccess.exe";
								}
								if(path!="")
								{
									OleCSNInfo oleCSNInfo=new OleCSNInfo(data.Connection.OleCSN);
									command = new Crownwood.Magic.Menus.MenuCommand(); 
									command.Text ="Microsoft Access";
									command.Tag=new ProgrameData(path,"","\""+oleCSNInfo.GetDBFullFileName()+"\""); 
									command.Click+=new EventHandler(this.ExecueAddIns) ;	
									mAddIn.MenuCommands.Add(command);
								}
							}
							break ; 
						default:
							break ; 
					}
				}
			}
			// The add-in menu is shown only when at least one tool was added.
			mAddIn.Visible = this.mAddIn.MenuCommands.Count>0 ; 
		}

		/// <summary>
		/// Starts the tool through ShellExecuteA with the Open verb, the stored arguments and
		/// working folder. The exact type check accepts only MenuCommand senders.
		/// </summary>
		private void ExecueAddIns(object Sender, System.EventArgs e)
		{
			if(Sender.GetType()==typeof(Crownwood.Magic.Menus.MenuCommand))
			{
				Crownwood.Magic.Menus.MenuCommand command=(Crownwood.Magic.Menus.MenuCommand)Sender;
				ProgrameData data=(ProgrameData)(command.Tag);
				Garrevex.Common.WinAPI.ShellExecuteA(this.Handle,"Open",data.ProgrameName,data.Parameters,data.Path,WinAPI.EnumShowStyle.SHOW);
			}

		}

		/// <summary>
		/// Brings the child form stored in the Window-menu entry's Tag to the front.
		/// </summary>
		private void menu_Click(object sender, EventArgs e)
		{
			if(sender is Crownwood.Magic.Menus.MenuCommand )
			{
				Crownwood.Magic.Menus.MenuCommand command=(Crownwood.Magic.Menus.MenuCommand)sender;
				if(command.Tag is System.Windows.Forms.Form)
				{
					((System.Windows.Forms.Form)command.Tag).Activate() ; 
				}
			}
		}

		private void OpenTableRowsWithEditor(object sender, System.EventArgs e)
		{
			this.OpenTableRows(true) ; 
		}

		private void OpenTableWithEditor(object sender, System.EventArgs e)
		{
			this.OpenTable(true) ; 
		}

		/// <summary>
		/// Shows the tree panel and all docked content again and hides the two menu items;
		/// ContentShown hides them as well.
		/// </summary>
		private void mShowTree_Click(object sender, System.EventArgs e)
		{
			if(this._dockManager!=null)
			{
				this.flatControl1.Visible=true;
				this._dockManager.ShowAllContents() ; 
				this.mShowTree.Visible=false ; 
				this.mSeperate.Visible=false ; 
			}
		}

		/// <summary>
		/// Fired when the tree content is hidden; these two items are then the only way to show it
		/// again.
		/// </summary>
		private void _dockManager_ContentHidden(Crownwood.Magic.Docking.Content c, EventArgs cea)
		{
			this.mShowTree.Visible=true ; 
			this.mSeperate.Visible=true ; 
		}

		private void _dockManager_ContentShown(Crownwood.Magic.Docking.Content c, EventArgs cea)
		{
			this.mShowTree.Visible=false ; 
			this.mSeperate.Visible=false ; 
		}
		/// <summary>
		/// Context carried in the Tag of every typed tree node. Because it is a struct, it is boxed
		/// into the Tag, and GetNodeData or a cast yields a copy. Changing that copy has no effect
		/// until it is assigned back to the Tag, as ChangeCSN, Disconnect and ModifyConnection do.
		/// </summary>
		private struct NodeData
		{
			/// <summary>
			/// Selects the AfterExpand branch and the menu items the node gets.
			/// </summary>
			public ClsNodeType.EnumNodeType NodeType ; 
			/// <summary>
			/// Null while the connection is closed; after cloning, every node under one connection
			/// refers to the same DBConnection object.
			/// </summary>
			public DBConnection Connection ;
			public TDSN_TYPE DSN_TYPE ; 
			/// <summary>
			/// The saved connection string, DB type and list styles, which SaveCSNToRegistor writes
			/// back.
			/// </summary>
			public ConnectionInfo ExtendData;
			/// <summary>
			/// Copies each field one by one. Connection keeps the same reference, so each clone
			/// refers to the same DBConnection object as its source.
			/// </summary>
			public NodeData Clone()
			{
				NodeData data= new NodeData() ; 
				data.NodeType = this.NodeType ; 
				data.Connection =this.Connection ; 
				data.DSN_TYPE = this.DSN_TYPE ; 
				data.ExtendData = this.ExtendData ; 
				return data ; 
			}
		}
	 }
}
