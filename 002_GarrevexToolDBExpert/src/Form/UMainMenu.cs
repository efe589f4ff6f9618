/*
 * Builds a menu bar for a Windows Forms user control and docks it to the top. Item texts come from
 * MyResourceManager, icons come from a bitmap strip, and click handlers are wired up. The
 * constructor runs in a fixed order: designer setup, then the resource manager, then menu
 * building, then icons, since each step uses what the previous one created. The window-layout
 * items start hidden and are shown in Load only when a parent form exists; they then tile or
 * cascade that form's MDI children. The help item extracts a culture-specific help file from
 * embedded resources into the temp folder the first time it is needed.
 */
using System;
using Garrevex.Common;
using Garrevex.Tool.DBExpert;
using Crownwood.Magic.Menus;
using Crownwood.Magic.Common;
using Garrevex.Common.Resource;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace Garrevex.Tool.DBExpert.Form {
	public class UMainMenu : System.Windows.Forms.UserControl {
		private System.ComponentModel.Container components = null;
		private MyResourceManager res;
		private MenuControl MainMenu;
		public MenuCommand mWin;
		private MenuCommand mHorizontal;
		private MenuCommand mVertical;
		private MenuCommand mCascade;
		private MenuCommand mHelp;
		private MenuCommand mIndex;
		private MenuCommand mAbout;
		private MenuCommand mLiveUpdate;
		public MenuCommand mAddIn;
		public MenuCommand mPopMenu;

		public UMainMenu() {
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The resource manager must exist before InitMainMenu runs, because every item text
			// comes from res.GetString.
			res = new MyResourceManager(this.GetType(), true);

			InitMainMenu();
			// This must come after InitMainMenu, which creates the commands that receive the image
			// list; called earlier, it would dereference null fields.
			SetMenuImage();
		}

		private void InitMainMenu() {
			this.MainMenu = new Crownwood.Magic.Menus.MenuControl();

			// 
			// mPopMenu
			// 
			this.mPopMenu = new Crownwood.Magic.Menus.MenuCommand();
			// 
			// mAddIn
			// 
			this.mAddIn = new Crownwood.Magic.Menus.MenuCommand();
			// 
			// mWin
			// 
			this.mWin = new Crownwood.Magic.Menus.MenuCommand();
			// 
			// mHorizonta
			// 
			this.mHorizontal = new Crownwood.Magic.Menus.MenuCommand();
			// 
			// mVertical
			// 
			this.mVertical = new Crownwood.Magic.Menus.MenuCommand();
			// 
			// mCascade
			// 
			this.mCascade = new Crownwood.Magic.Menus.MenuCommand();

			// 
			// mHelp
			// 
			this.mHelp = new Crownwood.Magic.Menus.MenuCommand();
			// 
			// mIndex
			// 
			this.mIndex = new Crownwood.Magic.Menus.MenuCommand();
			// 
			// mLiveUpdate
			// 
			this.mLiveUpdate = new Crownwood.Magic.Menus.MenuCommand();
			// 
			// mAbout
			// 
			this.mAbout = new Crownwood.Magic.Menus.MenuCommand();
			// 
			// MainMenu
			// 
			this.MainMenu.Dock = System.Windows.Forms.DockStyle.Top;
			// The array order sets the left-to-right order of the top-level items.
			this.MainMenu.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																							this.mPopMenu,
																							this.mAddIn,
																							this.mWin,
																							this.mHelp});
			this.MainMenu.Style = Crownwood.Magic.Common.VisualStyle.IDE;
			// 
			// mPopMenu
			// 
			this.mPopMenu.Text = res.GetString("mPopMenu.Text");
			// 
			// mAddIn
			// 
			this.mAddIn.Text = res.GetString("mAddIn.Text");
			// This field is public, so code outside this control can reach it and fill or show it.
			this.mAddIn.Visible = false;
			// 
			// mWin
			// 
			this.mWin.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																						this.mHorizontal,
																						this.mVertical,
																						this.mCascade });
			this.mWin.Text = res.GetString("mWin.Text");
			// 
			// mHorizonta
			// 
			this.mHorizontal.Text = res.GetString("mHorizontal.Text");
			this.mHorizontal.Click += new System.EventHandler(this.mHorizontal_Click);
			// The layout items stay hidden until UMainMenu_Load finds a parent form.
			this.mHorizontal.Visible = false;
			// 
			// mVertical
			// 
			this.mVertical.Text = res.GetString("mVertical.Text");
			this.mVertical.Click += new System.EventHandler(this.mVertical_Click);
			this.mVertical.Visible = false;
			// 
			// mCascade
			// 
			this.mCascade.Text = res.GetString("mCascade.Text");
			this.mCascade.Click += new System.EventHandler(this.mCascade_Click);
			this.mCascade.Visible = false;

			// 
			// mHelp
			// 
			this.mHelp.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] {
																						 this.mIndex,
																						 this.mLiveUpdate,
																						 this.mAbout});
			this.mHelp.Text = res.GetString("mHelp.Text");
			// 
			// mIndex
			// 
			this.mIndex.Text = res.GetString("mIndex.Text");
			this.mIndex.Click += new System.EventHandler(this.mIndex_Click);
			// 
			// mLiveUpdate
			// 
			this.mLiveUpdate.Text = res.GetString("mLiveUpdate.Text");
			this.mLiveUpdate.Click += new System.EventHandler(this.mLiveUpdate_Click);
			// 
			// mAbout
			// 
			this.mAbout.Text = res.GetString("mAbout.Text");
			this.mAbout.Click += new System.EventHandler(this.mAbout_Click);
			this.Controls.Add(this.MainMenu);
		}

		/// <summary>
		/// The About dialog is shown modally, with this control as its owner.
		/// </summary>
		private void mAbout_Click(object sender, System.EventArgs e) {
			FrmAbout frmAbout = new FrmAbout();
			frmAbout.ShowDialog(this);
		}

		private void SetMenuImage() {
			// The embedded bitmap is cut into 16x16 tiles, which are indexed from 0 in strip
			// order.
			System.Windows.Forms.ImageList regImageList = ResourceHelper.LoadBitmapStrip(
				this.GetType(),
				"Garrevex.Tool.DBExpert.Resource.Menu.bmp",
				new System.Drawing.Size(16, 16),
				new System.Drawing.Point(0, 0));

			//
			// mWin
			//
			this.mHorizontal.ImageList = regImageList;
			// Indexes 0 to 3 map to horizontal, vertical, cascade and index; mLiveUpdate and
			// mAbout get no icon.
			this.mHorizontal.ImageIndex = 0;
			this.mVertical.ImageList = regImageList;
			this.mVertical.ImageIndex = 1;
			this.mCascade.ImageList = regImageList;
			this.mCascade.ImageIndex = 2;
			// 
			// mHelp
			// 
			this.mIndex.ImageList = regImageList;
			this.mIndex.ImageIndex = 3;
		}

		private void mIndex_Click(object sender, System.EventArgs e) {
			string strTemPath;

			// If the temp path cannot be read, the executable's folder is used instead.
			try {
				strTemPath = Path.GetTempPath();
			} catch {
				strTemPath = Path.GetDirectoryName(Application.ExecutablePath);			
			}

			string strHelpFile = "SQL_DB_Expert." ;

			// Only the exact name "zh-CN" picks the Chinese file; "zh-TW" or "en-GB" get
			// "SQL_DB_Expert.en_US.chm".
			if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN") {
				strHelpFile += "zh_CN.chm";
			} else {
				strHelpFile += "en_US.chm";
			}


			string strFile = Path.Combine(strTemPath, strHelpFile);

			// A help file already in the folder is reused, so extraction only happens on the first
			// call.
			if (File.Exists(strFile)) {
				Help.ShowHelp(this, strFile);
			} else {
				// The resource name is the namespace prefix plus the file name, for example
				// "Garrevex.Tool.DBExpert.Resource.SQL_DB_Expert.zh_CN.chm".
				string strResName = "Garrevex.Tool.DBExpert.Resource.";
				strResName += strHelpFile;		

				Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(strResName);
				// The whole resource is read into a buffer sized from the stream length and then
				// written out as one block.
				byte[] byData = new byte[stream.Length];
				stream.Read(byData, 0, byData.Length);
					
				FileStream fsOut = new FileStream(strFile, FileMode.OpenOrCreate);
				fsOut.Write(byData, 0, byData.Length);
				fsOut.Close();

				Help.ShowHelp(this, strFile);
			}
		}

		public void SetmShowTreeVisible(bool flag) {
		}

		private void mVertical_Click(object sender, System.EventArgs e) {
			// LayoutMdi is called only when the direct parent is a Form; otherwise the click does
			// nothing.
			if (this.Parent is System.Windows.Forms.Form)
				((System.Windows.Forms.Form)this.Parent).LayoutMdi(MdiLayout.TileVertical);
		}

		private void mHorizontal_Click(object sender, System.EventArgs e) {
			if (this.Parent is System.Windows.Forms.Form)
				((System.Windows.Forms.Form)this.Parent).LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void ArrangeIcon_Click(object sender, System.EventArgs e) {
			if (this.Parent is System.Windows.Forms.Form)
				((System.Windows.Forms.Form)this.Parent).LayoutMdi(MdiLayout.ArrangeIcons);
		}

		private void mCascade_Click(object sender, System.EventArgs e) {
			if (this.Parent is System.Windows.Forms.Form)
				((System.Windows.Forms.Form)this.Parent).LayoutMdi(MdiLayout.Cascade);
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The designer container is disposed only on an explicit Dispose, not during
			// finalization.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UMainMenu));
			// 
			// UMainMenu
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "UMainMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.UMainMenu_Load);

		}
		#endregion

		private void UMainMenu_Load(object sender, System.EventArgs e) {
			// The parent form is handed to the menu as its MDI container, and only then are the
			// three layout items shown.
			if (this.ParentForm != null) {
				MainMenu.MdiContainer = this.ParentForm;
				mHorizontal.Visible = true;
				mVertical.Visible = true;
				mCascade.Visible = true;
			}
		}

		private void mLiveUpdate_Click(object sender, System.EventArgs e) {
			// The shell opens a fixed download address with its default handler and shows the
			// window normally.
			WinAPI.ShellExecuteA(this.Handle, "Open", "http://updates.example/files/DB%20Expert%20V2.0.zip", "", "", WinAPI.EnumShowStyle.SW_SHOW);
		}
	}
}
