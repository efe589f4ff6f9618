/*
 * Main window of the database tool: a dockable connection explorer on the left and, beside it, a
 * stack of tab groups holding child-window pages. Groups and the 4-pixel splitters between them
 * are kept in pageControlList, and _currentTabControl marks the active group, which gets a bold
 * font and drives the status bar text. Pages are added through CreateNewTabPage and closed with
 * the close button, which can run optional Closings and Closeds handlers for each page. They are
 * split or moved through the Window menu, whose items are re-evaluated each time it opens. When a
 * group loses its last page, ControlRemoved takes it and one neighbouring splitter out of both the
 * panel and the list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Garrevex.Common;
using Garrevex.Windows.UI;
using Crownwood.Magic.Controls;
using Crownwood.Magic.Docking;
using Crownwood.Magic.Menus;
using Crownwood.Magic.Common;
using Crownwood.Magic.Collections;
using Garrevex.Common.Resource;
using Microsoft.Win32;
using Garrevex.Data;
using System.IO;
using System.Reflection;
using Garrevex.DbAccess;
using TabControl = Crownwood.Magic.Controls.TabControl;
using TabPage = Crownwood.Magic.Controls.TabPage;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// FrmMain 的摘要说明。
	/// </summary>
	public class FrmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.StatusBar statusBar1;
		private  MyResourceManager res;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private ConnectionExplorer connectionExplorer1;
		/// <summary>
		/// Child controls of panel2 in layout order: the first group, then a splitter and a group
		/// for each later split, e.g. [group, splitter, group, splitter, group]. Groups sit at even
		/// indices and splitters at odd ones, and every step of 2 or removal at index plus or minus
		/// 1 depends on this.
		/// </summary>
		private ArrayList pageControlList;
		/// <summary>
		/// Direction used for the next split. Vertical docks the existing last group to the top and
		/// places the new one below it; Horizontal docks it to the left and places the new one to
		/// its right.
		/// </summary>
		private Garrevex.Windows.UI.enumAlign tabControlAlign;
		#region 设置菜单的变量
		private Crownwood.Magic.Menus.MenuControl MainMenu;
		private Crownwood.Magic.Menus.MenuCommand mWin;
		private Crownwood.Magic.Menus.MenuCommand mHorizontal;
		private Crownwood.Magic.Menus.MenuCommand mVertical;
		private Crownwood.Magic.Menus.MenuCommand mMoveToNext;
		private Crownwood.Magic.Menus.MenuCommand mMoveToPrevious;
		private Crownwood.Magic.Menus.MenuCommand mHelp;
		private Crownwood.Magic.Menus.MenuCommand mIndex;
		private Crownwood.Magic.Menus.MenuCommand mAbout;
		private Crownwood.Magic.Menus.MenuCommand mLiveUpdate;
        private Crownwood.Magic.Menus.MenuCommand mAddIn;
        private Crownwood.Magic.Menus.MenuCommand mPopMenu;
        private Crownwood.Magic.Menus.MenuCommand mShowTree;
        private Crownwood.Magic.Menus.MenuCommand mSeperate;
		#endregion
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Close handlers keyed by TabPage. Closings holds a CancelEventHandler that can veto the
		/// close button, and Closeds holds an EventHandler that runs after the page is removed. The
		/// close button drops each entry once it has fired without a veto.
		/// </summary>
		public Hashtable Closings = new Hashtable();
		public Hashtable Closeds = new Hashtable();

		public FrmMain()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			
			// The resource manager must exist before InitMainMenu, which reads every menu text
			// from it, and before SetDock, which reads the explorer caption.
			res = new MyResourceManager(this.GetType(),true);
			InitMainMenu();
			this.Controls.Add(MainMenu);
			pageControlList = new ArrayList();

			this.MainMenu.Dock	= DockStyle.Top;
			// The explorer is given the same Window, add-in and popup MenuCommand objects that sit
			// on the menu bar.
			this.connectionExplorer1.mWin = this.mWin;			
			this.connectionExplorer1.Dock = DockStyle.Left ;
            this.connectionExplorer1.mAddIn = this.mAddIn;
            this.connectionExplorer1.mPopMenu = this.mPopMenu;
			this.statusBar1.Dock = DockStyle.Bottom;		
			this.tabControlAlign = enumAlign.Vertical;

			SetDock();
		}

		/// <summary>
		/// Adds a tab group to panel2 and makes it current. If groups already exist, the last one
		/// is halved along the current alignment and docked to the top or left, a 4-pixel splitter
		/// follows it, and the new group fills the rest. For example, a last group 600 pixels high
		/// becomes 300 in Vertical mode. The first group gets no splitter and simply fills the
		/// panel.
		/// </summary>
		private void CreateNewPageControl()
		{
			TabControl tabControl1 = new TabControl();
			tabControl1.PositionTop = true;
			tabControl1.Appearance = VisualAppearance.MultiForm;
			tabControl1.ShowClose = true;
			tabControl1.ShowArrows = true;
			tabControl1.ShrinkPagesToFit = true;
			tabControl1.IDEPixelArea = true;
			tabControl1.IDEPixelBorder = true;
			
			Splitter splitter2 = null;
			if (pageControlList.Count >=1)
			{
				splitter2 = new Splitter();
			}
			
			TabControl tabControl2 = null;
			if (pageControlList.Count >=1)
			{
				tabControl2 = (TabControl)pageControlList[pageControlList.Count -1];
			}
			if(tabControlAlign==enumAlign.Vertical)
			{
				if(splitter2!=null) 
				{
					splitter2.Dock	= DockStyle.Top;
					splitter2.Height = 4;
				}
				if(tabControl2!=null)
				{
					int curControlHeight = tabControl2.Height;
					tabControl2.Dock	= DockStyle.Top;
					tabControl2.Height = (int) (curControlHeight/2);
				}
			}
			else
			{
				if(splitter2!=null) 
				{
					splitter2.Dock	= DockStyle.Left;
					splitter2.Width = 4;
				}
				if(tabControl2!=null)
				{
					int curControlWidth = tabControl2.Width;
					tabControl2.Dock	= DockStyle.Left;
					tabControl2.Width = (int) (curControlWidth/2);
				}
			}
			

			// These handlers keep _currentTabControl, the status bar and pageControlList in step
			// with what happens inside each group.
			tabControl1.Enter += new EventHandler(newTabControl_Enter);
			tabControl1.SelectionChanged += new EventHandler(newTabControl_SelectionChanged);
			tabControl1.ClosePressed += new EventHandler(newTabControl_ClosePressed);  
			tabControl1.Dock	= DockStyle.Fill;
			tabControl1.ControlRemoved += new ControlEventHandler(newTabControl_ControlRemoved);			
			
			if(splitter2!=null) 
			{
				panel2.Controls.Add(splitter2);			
				pageControlList.Add(splitter2);
			}			
			panel2.Controls.Add(tabControl1);
			pageControlList.Add(tabControl1);
			
			
			// WinForms docks controls from the back of the z-order to the front. Bringing the
			// splitter and then the fill group to the front lays them out after the older docked
			// groups, so the new group takes the remaining space.
			if(splitter2!=null) splitter2.BringToFront();
			tabControl1.BringToFront();  

			// Fonts are swapped using the previous group, so this call must come before
			// _currentTabControl is reassigned.
			currentTabControlChanged(_currentTabControl,tabControl1);
			_currentTabControl = tabControl1;			
		}

		private TabControl _currentTabControl = null;
		/// <summary>
		/// Marks the active group by bolding its tab font and resetting the previous group's font
		/// to regular, then copies the new group's selected page title to the status bar. Nothing
		/// happens when both arguments are the same group, and a null side is skipped.
		/// </summary>
		private void currentTabControlChanged(TabControl oldOne,TabControl newOne)
		{
			if (oldOne==newOne)
				return;
			if (oldOne!=null) 
				oldOne.Font = new Font(oldOne.Font, FontStyle.Regular);

			if (newOne!=null)
			{
				newOne.Font = new Font(newOne.Font, FontStyle.Bold);
				if(newOne.SelectedTab!=null)
				{
					statusBar1.Text = newOne.SelectedTab.Title;
				}
			}			
		}
		/// <summary>
		/// Never returns null: an access with no active group creates one, so a page can still be
		/// added after every group has been closed.
		/// </summary>
		public TabControl CurrentTabControl
		{
			get
			{
				if (_currentTabControl==null)
				{
					CreateNewPageControl();
				}
				return _currentTabControl;
			}
		}
		/// <summary>
		/// Adds an empty page to the active group, creating the first group if needed, selects it
		/// and returns it for the caller to fill. The close button and CanDisconnect read the
		/// page's first child control, so each page must get at least one control.
		/// </summary>
		public TabPage CreateNewTabPage()
		{
			TabPage newTabPage = new TabPage();
			CurrentTabControl.TabPages.Add(newTabPage);
			newTabPage.Enter += new EventHandler(newTabPage_Enter);
			newTabPage.Font = new Font(_currentTabControl.Font,FontStyle.Regular);			
			_currentTabControl.SelectedTab = newTabPage;
			return newTabPage;
		}
		
		private DockingManager _dockManager = null;
		/// <summary>
		/// Registers the connection explorer with a DockingManager as content docked on the left of
		/// panel1. It is 220 pixels wide, 250 pixels shorter than the form, and floats at 220 by
		/// 400.
		/// </summary>
		private void SetDock()
		{
			_dockManager = new DockingManager(this, VisualStyle.IDE);
			Content c = _dockManager.Contents.Add(connectionExplorer1, res.GetString(1));
			_dockManager.InnerControl = panel1;
			_dockManager.OuterControl = panel1;
			c.FloatingSize = new Size(220,400);
			Point mainPoint = new Point(connectionExplorer1.Left,5);
			mainPoint = this.PointToScreen(mainPoint);
			c.DisplayLocation = mainPoint;						
			c.DisplaySize = new Size(220, this.Height-250);
			_dockManager.AddContentWithState(c, State.DockLeft);
			_dockManager.ContentHidden += new Crownwood.Magic.Docking.DockingManager.ContentHandler(_dockManager_ContentHidden);
			_dockManager.ContentShown += new Crownwood.Magic.Docking.DockingManager.ContentHandler(_dockManager_ContentShown);
		}
		/// <summary>
		/// While the explorer pane is hidden, the Window menu offers Show Tree and its separator as
		/// the way to bring it back.
		/// </summary>
		private void _dockManager_ContentHidden(Content c, EventArgs cea)
		{
			this.mShowTree.Visible = true;
			this.mSeperate.Visible = true;
		}
		/// <summary>
		/// Once the pane is visible again, the Show Tree item and its separator are hidden.
		/// </summary>
		private void _dockManager_ContentShown(Content c, EventArgs cea)
		{
			this.mShowTree.Visible = false;
			this.mSeperate.Visible = false;
		}
		#region Windows 窗体设计器生成的代码        
        /// <summary>
		/// 应用程序的主入口点。
		/// </summary>
        [STAThread]
		static void Main() 
		{
            // Only the en-US, zh-CN and zh-TW UI cultures are kept. Any other, such as fr-FR, is
            // replaced with en-US for both culture and UI culture before the main form and its
            // resource managers are created.
            System.Threading.Thread curThread = System.Threading.Thread.CurrentThread;
            if (curThread.CurrentUICulture.Name != "en-US" &&
                curThread.CurrentUICulture.Name != "zh-CN" &&
                curThread.CurrentUICulture.Name != "zh-TW")
            {
                System.Globalization.CultureInfo globalCulture = new System.Globalization.CultureInfo("en-US", false);
                System.Threading.Thread.CurrentThread.CurrentCulture = globalCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = globalCulture;
            }
			Application.Run(new FrmMain());	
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmMain));
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.connectionExplorer1 = new Garrevex.Tool.DBExpert.Form.ConnectionExplorer();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 663);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(942, 22);
			this.statusBar1.TabIndex = 2;
			this.statusBar1.Text = "Ready";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.connectionExplorer1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(942, 663);
			this.panel1.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(240, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(702, 663);
			this.panel2.TabIndex = 2;
			// 
			// connectionExplorer1
			// 
			this.connectionExplorer1.BackColor = System.Drawing.SystemColors.Control;
			this.connectionExplorer1.Dock = System.Windows.Forms.DockStyle.Left;
			this.connectionExplorer1.Location = new System.Drawing.Point(0, 0);
			this.connectionExplorer1.mAddIn = null;
			this.connectionExplorer1.mPopMenu = null;
			this.connectionExplorer1.mWin = null;
			this.connectionExplorer1.Name = "connectionExplorer1";
			this.connectionExplorer1.Size = new System.Drawing.Size(240, 663);
			this.connectionExplorer1.statusBar = this.statusBar1;
			this.connectionExplorer1.TabIndex = 3;
			// 
			// FrmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(942, 685);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.statusBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Garrevex DB Expert";
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private void mShowTree_Click(object sender, EventArgs e)
        {
            if (_dockManager != null)
            {
                this.connectionExplorer1.Visible = true;
                _dockManager.ShowAllContents();
                this.mShowTree.Visible = false;
                this.mSeperate.Visible = false;
            }
        } 
        /// <summary>
        /// Checks every page in every group for a child window bound to the given connection.
        /// Unmodified windows do not block. For each modified one, the page is selected and
        /// UDMessageBox is shown: Yes moves on to the next window, No returns false, and any other
        /// result returns true at once without asking about the rest. With no matching modified
        /// window the result is true.
        /// </summary>
        public bool CanDisconnect(DBConnection connection)
        {
            for (int i = 0; i < this.panel2.Controls.Count; i++)
            {
                if (this.panel2.Controls[i] is TabControl)
                {
                    TabControl c1 = this.panel2.Controls[i] as TabControl;
                    for (int j = 0; j < c1.TabPages.Count; j++)
                    {
                        TabPage tb = c1.TabPages[j];
                        // Controls[0] requires every page to have at least one child control;
                        // pages whose first control is not an IMDIChild are ignored.
                        if (tb.Controls[0] is IMDIChild)
                        {
                            IMDIChild tz = tb.Controls[0] as IMDIChild;
                            if (tz.Connection == connection)
                            {
                                if (tz.Modified)
                                {
                                    UDMessageBox um = new UDMessageBox();
                                    c1.SelectedTab = tb;
                                    DialogResult dr = um.ShowDialog(this);
                                    if (dr != DialogResult.Yes)
                                    {
                                        if (dr == DialogResult.No)
                                        {
                                            return false;
                                        }
                                        else
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }                        
                    }
                }
            }
            
            return true;
        }
        
        
		
		/// <summary>
		/// Force-closes and removes every page whose child window uses the given connection,
		/// without prompting and without running any Closings or Closeds handler.
		/// </summary>
		public void RemoveAllChildWin(DBConnection connection)
		{
			// The controls are copied first because removing a group's last page fires
			// newTabControl_ControlRemoved, which takes that group and a splitter out of panel2
			// while this loop is still running.
			Control[] groups = new Control[panel2.Controls.Count];
			panel2.Controls.CopyTo(groups, 0);
			for(int i=0;i<groups.Length;i++)
			{
				if(groups[i] is TabControl)
				{
					TabControl c1 = groups[i] as TabControl;
					int j=0;
					while(j < c1.TabPages.Count)
					{
						TabPage tb = c1.TabPages[j];
						if(tb.Controls[0] is IMDIChild)
						{
							IMDIChild tz = tb.Controls[0] as IMDIChild;
							if(tz.Connection == connection)
							{
								tz.ForceClose();
								// j is not advanced after a removal, because the following pages
								// shift down into slot j.
								c1.TabPages.Remove(tb);								
							}
							else
							{
								j++;
							}
						}
						else
						{
							j++;
						}
					}
				}
			}
		}
		
		#region TabControl事件
		/// <summary>
		/// Closes the selected page of the group whose close button was pressed. A Closings handler
		/// runs first with the page's first control as sender; if it sets Cancel, both the page and
		/// its entry stay. Otherwise the entry is dropped and the page is removed, which may
		/// collapse the whole group. Any Closeds handler is then taken out of its table before it
		/// runs.
		/// </summary>
		private void newTabControl_ClosePressed(object sender, EventArgs e)
		{
			TabControl curControl = (TabControl)sender;	
			if(curControl.SelectedTab!=null)
			{
				TabPage curTabPage = curControl.SelectedTab;
				if(Closings.Contains(curTabPage))
				{
					CancelEventHandler evnt = (CancelEventHandler)Closings[curTabPage];
					CancelEventArgs eb = new CancelEventArgs(false);
					evnt(curTabPage.Controls[0],eb);
					if(eb.Cancel) return ;
					Closings.Remove(curTabPage);
				}				
				curControl.TabPages.Remove(curTabPage);				
				if(Closeds.Contains(curTabPage))
				{
					EventHandler evnt = (EventHandler)Closeds[curTabPage];
					Closeds.Remove(curTabPage);
					evnt(curTabPage.Controls[0],EventArgs.Empty);
				}
			}
		}
        #region IsRegister
        /// <summary>
        /// Returns true only when the trimmed License value under the tool's HKEY_CURRENT_USER key
        /// equals the license that Crypt.TCryptClass computes from the user ID info. A missing key
        /// or value gives false.
        /// </summary>
        private bool IsRegistered()
        {
            Crypt.TCryptClass myCrypt = new Crypt.TCryptClass();
            string factInfo = myCrypt.GetUserIDInfo("USER_ID_KEY_PLACEHOLDER").ToString();
            RegistryKey myKey = Registry.CurrentUser.OpenSubKey("Software\\Garrevex\\Garrevex DB Expert", false);
            if (myKey != null)
            {
                object license = myKey.GetValue("License");
                string strLicense = license == null ? "" : license.ToString().Trim();
                if (strLicense == myCrypt.GetLicense(factInfo, 2307268006775162642).ToString().Trim())
                {
                    myKey.Close();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion
		/// <summary>
		/// Calls RevokeMemory.ReduceMemoryFootPrint, shows the registration form modally when
		/// IsRegistered fails, then shows the explorer's help whatever that form returns.
		/// </summary>
		private void FrmMain_Load(object sender, EventArgs e)
		{
            RevokeMemory.ReduceMemoryFootPrint();
            if (!IsRegistered())
            {
                FrmReg frmReg = new FrmReg();
                frmReg.ShowDialog();
            }
            connectionExplorer1.ShowHelp();
		}
		
		
		private void FrmMain_Enter(object sender, EventArgs e)
		{
			
		}
		/// <summary>
		/// Entering a group makes it current; the old value is kept so its bold font can be
		/// cleared.
		/// </summary>
		private void newTabControl_Enter(object sender, EventArgs e)
		{
			TabControl oldControl = _currentTabControl;
			_currentTabControl = (TabControl)sender;			
			currentTabControlChanged(oldControl,_currentTabControl);
		}

		private void newTabPage_Enter(object sender, EventArgs e)
		{
			TabPage curTabPage = (TabPage)sender;
			TabControl oldControl = _currentTabControl;
			_currentTabControl = (TabControl)curTabPage.Parent;			
			currentTabControlChanged(oldControl,_currentTabControl);
			
		}
		private void newTabPage_GotFocus(object sender, EventArgs e)
		{
			TabPage curTabPage = (TabPage)sender;
			TabControl oldControl = _currentTabControl;
			_currentTabControl = (TabControl)curTabPage.Parent;	
			currentTabControlChanged(oldControl,_currentTabControl);
		}
		
		#endregion
        #region 设置菜单
        /// <summary>
        /// Builds a menu bar with four top-level entries: popup, add-in, Window and Help, each
        /// titled from a resource string. Add-in and the Window sub-items start hidden.
        /// mWin_PopupStart sets the split and move items each time the menu opens, and the dock
        /// events set Show Tree and its separator.
        /// </summary>
        private void InitMainMenu()
        {
            // Create the root of the menu structure.
            this.MainMenu = new MenuControl();
            this.mPopMenu = new MenuCommand();
            this.mAddIn = new MenuCommand();
            this.mWin = new MenuCommand();
            this.mHorizontal = new MenuCommand();
            this.mVertical = new MenuCommand();
            this.mMoveToNext = new MenuCommand();
            this.mMoveToPrevious = new MenuCommand();
            this.mHelp = new MenuCommand();
            this.mIndex = new MenuCommand();
            this.mLiveUpdate = new MenuCommand();
            this.mAbout = new MenuCommand();
            this.mShowTree = new MenuCommand();
            this.mSeperate = new MenuCommand();
            this.MainMenu.Dock = DockStyle.Top;
            this.MainMenu.MenuCommands.AddRange(new MenuCommand[]{this.mPopMenu, this.mAddIn,this.mWin, this.mHelp});
            // Change the visual style of the menu
            MainMenu.Style = VisualStyle.IDE;

            this.mPopMenu.Text = this.res.GetString("mPopMenu.Text");
            this.mAddIn.Text = this.res.GetString("mAddIn.Text");
            this.mAddIn.Visible = false;

            this.mWin.MenuCommands.AddRange(new MenuCommand[] {this.mShowTree,this.mSeperate, this.mHorizontal, this.mVertical,this.mMoveToNext,this.mMoveToPrevious});
            this.mWin.Text = this.res.GetString("mWin.Text");
            mWin.PopupStart += new CommandHandler(mWin_PopupStart);
            this.mHorizontal.Text = this.res.GetString("mHorizontal.Text");
            this.mHorizontal.Visible = false;
            this.mHorizontal.Click += new EventHandler(mHorizontal_Click);
            this.mVertical.Text = this.res.GetString("mVertical.Text");
            this.mVertical.Visible = false;
            this.mVertical.Click += new EventHandler(mVertical_Click);

            this.mMoveToNext.Text = this.res.GetString("mMoveToNext.Text");
            this.mMoveToNext.Visible = false;
            this.mMoveToNext.Click += new EventHandler(mMoveToNext_Click);
            this.mMoveToPrevious.Text = this.res.GetString("mMoveToPrevious.Text");
            this.mMoveToPrevious.Visible = false;
            this.mMoveToPrevious.Click += new EventHandler(mMoveToPrevious_Click);

            this.mShowTree.Text = this.res.GetString("mShowTree.Text");
            this.mShowTree.Visible = false;
            this.mShowTree.Click += new EventHandler(mShowTree_Click);

            this.mSeperate.Text = "-";
            this.mSeperate.Visible = false;
                                   
            // Setup another button        
            this.mHelp.MenuCommands.AddRange(new MenuCommand[] {this.mIndex,this.mLiveUpdate,this.mAbout});
            this.mHelp.Text = this.res.GetString("mHelp.Text");

            this.mIndex.Text = this.res.GetString("mIndex.Text");
            this.mIndex.Click += new EventHandler(mIndex_Click);
            this.mLiveUpdate.Text = this.res.GetString("mLiveUpdate.Text");
            this.mLiveUpdate.Click += new EventHandler(mLiveUpdate_Click);
            
            this.mAbout.Text = this.res.GetString("mAbout.Text");
            this.mAbout.Click += new EventHandler(mAbout_Click);

            // Add the root to the controls
            this.Controls.Add(this.MainMenu);

        }

        private void mAbout_Click(object sender, EventArgs e)
        {
            FrmAbout frmAbout = new FrmAbout();
            frmAbout.ShowDialog(this);
        }

        private void SetMenuImage()
        {
            System.Windows.Forms.ImageList iconList = ResourceHelper.LoadBitmapStrip(this.GetType(),
                @"Garrevex.Tool.DBExpert.Resource.Menu.bmp", new Size(16, 16),new Point(0,0));
            this.mHorizontal.ImageList = iconList;
            this.mHorizontal.ImageIndex = 0;
            this.mVertical.ImageList = iconList;
            this.mVertical.ImageIndex = 1;

            this.mIndex.ImageList = iconList;
            this.mIndex.ImageIndex = 3;
            
        }
        /// <summary>
        /// Opens the help file from the temp folder, or from the executable's folder if the temp
        /// path cannot be read. The Chinese file is chosen only for zh-CN, so zh-TW and en-US both
        /// get the English one. If the file is missing, it is written from the embedded resource of
        /// the same name and reused by later clicks.
        /// </summary>
        private void mIndex_Click(object sender, EventArgs e)
        {
            string strPath;
            try
            {
                strPath = Path.GetTempPath();
            }
            catch
            {
                strPath = Path.GetDirectoryName(Application.ExecutablePath);
            }            
            string strFile = "SQL_DB_Expert.";
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
            {
                strFile += "zh_CN.chm";
            }
            else
            {
                strFile += "en_US.chm";
            }
            strPath = Path.Combine(strPath, strFile);
            if (!File.Exists(strPath))
            {                
                string strLocation = @"Garrevex.Tool.DBExpert.Resource." + strFile;
                Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(strLocation);
                byte[] b = new byte[myStream.Length];
                myStream.Read(b, 0, b.Length);
                FileStream fs = new FileStream(strPath, FileMode.OpenOrCreate);
                fs.Write(b, 0, b.Length);
                fs.Close();                
            }
            Help.ShowHelp(this,strPath);
        }
        public void SetmShowTreeVisible(bool flag)
        {
            
        }

        /// <summary>
        /// Asks the Windows shell to open a fixed download address with its default handler in a
        /// normally shown window.
        /// </summary>
        private void mLiveUpdate_Click(object sender, EventArgs e)
        {
            WinAPI.ShellExecuteA(this.Handle, "Open", "http://downloads.example/Files/DBExpert.zip", "", "", WinAPI.EnumShowStyle.SW_SHOWNORMAL);            
        }
        /// <summary>
        /// Splits the active group. Its selected page is taken out, a new group is stacked below it
        /// using Vertical alignment, and the page is moved into the new group and focused. The
        /// Window menu offers this only when the group has more than one page, so taking the page
        /// out never closes the group.
        /// </summary>
        private void mHorizontal_Click(object sender, EventArgs e)
        {
            //将当前的Tab页的外挂TabControl变为Horizontal
            TabPage currentTabPage = _currentTabControl.SelectedTab;
            _currentTabControl.TabPages.Remove(currentTabPage);
            TabControl orginalTabControl = _currentTabControl;
            this.tabControlAlign = enumAlign.Vertical;
            CreateNewPageControl();
            currentTabControlChanged(orginalTabControl, _currentTabControl);
            _currentTabControl.TabPages.Add(currentTabPage);
            _currentTabControl.SelectedTab = currentTabPage;
            _currentTabControl.Focus();
        }

        /// <summary>
        /// Same as mHorizontal_Click, but Horizontal alignment places the new group to the right of
        /// the current one.
        /// </summary>
        private void mVertical_Click(object sender, EventArgs e)
        {
            //将当前的Tab页的外挂TabControl变为Vertical
            TabPage currentTabPage = _currentTabControl.SelectedTab;
            _currentTabControl.TabPages.Remove(currentTabPage);
            TabControl orginalTabControl = _currentTabControl;
            this.tabControlAlign = enumAlign.Horizontal;
            CreateNewPageControl();
            currentTabControlChanged(orginalTabControl, _currentTabControl);
            _currentTabControl.TabPages.Add(currentTabPage);
            _currentTabControl.SelectedTab = currentTabPage;
            _currentTabControl.Focus();
        }
        /// <summary>
        /// Moves the selected page into the next group; the Window menu offers this only when the
        /// current group is not the last entry in pageControlList.
        /// </summary>
        private void mMoveToNext_Click(object sender, EventArgs e)
        {
            int index = this.pageControlList.IndexOf(_currentTabControl);
            TabPage currentTabPage = _currentTabControl.SelectedTab;
            // Removing the only page closes the group through ControlRemoved, which clears
            // _currentTabControl and takes the group and the splitter after it out of
            // pageControlList, so the next group moves down to index and the font swap is skipped.
            bool blRemove = (_currentTabControl.TabPages.Count == 1);
            
            _currentTabControl.TabPages.Remove(currentTabPage);
            TabControl orginalTabControl = _currentTabControl;
            // Index plus 2 skips the splitter to reach the next group, unless the group was removed.
            _currentTabControl = (TabControl)pageControlList[blRemove ? index : index + 2];
            if (!blRemove)
                currentTabControlChanged(orginalTabControl, _currentTabControl);
            _currentTabControl.TabPages.Add(currentTabPage);
            _currentTabControl.SelectedTab = currentTabPage;
            _currentTabControl.Focus();
        }

        /// <summary>
        /// Moves the selected page into the previous group. Index minus 2 names that group even
        /// when the move empties the current one. A last group is removed with the splitter before
        /// it, and a middle group with the splitter after it, so earlier entries keep their
        /// positions. For example, in [A, s, B], moving B's only page leaves [A], and index 0 still
        /// names A.
        /// </summary>
        private void mMoveToPrevious_Click(object sender, EventArgs e)
        {
            int index = this.pageControlList.IndexOf(_currentTabControl);
            TabPage currentTabPage = _currentTabControl.SelectedTab;
            bool blRemove = (_currentTabControl.TabPages.Count == 1);
            _currentTabControl.TabPages.Remove(currentTabPage);
            TabControl orginalTabControl = _currentTabControl;
            _currentTabControl = (TabControl)pageControlList[index - 2];
            if (!blRemove)
                currentTabControlChanged(orginalTabControl, _currentTabControl);
            _currentTabControl.TabPages.Add(currentTabPage);
            _currentTabControl.SelectedTab = currentTabPage;
            _currentTabControl.Focus();
        }

        /// <summary>
        /// Resets the split and move items each time the Window menu opens. With one group (list
        /// length 1), both split directions are offered if it holds more than one page. With
        /// several groups, Next and Previous follow the group's position, and only the split
        /// matching tabControlAlign is offered, so all groups stay stacked one way.
        /// </summary>
        private void mWin_PopupStart(MenuCommand item)
        {
            this.mHorizontal.Visible = false;
            this.mVertical.Visible = false;
            this.mMoveToNext.Visible = false;
            this.mMoveToPrevious.Visible = false;
            if (_currentTabControl != null)
            {
                if (pageControlList.Count == 1)
                {
                    if (_currentTabControl.TabPages.Count > 1)
                    {
                        this.mHorizontal.Visible = true;
                        this.mVertical.Visible = true;
                    }
                }
                else
                {
                    int index = this.pageControlList.IndexOf(_currentTabControl);
                    if (index < pageControlList.Count - 1)
                    {
                        this.mMoveToNext.Visible = true;
                    }
                    if (index > 0)
                    {
                        this.mMoveToPrevious.Visible = true;
                    }
                    if (_currentTabControl.TabPages.Count > 1)
                    {
                        if (this.tabControlAlign == enumAlign.Vertical)
                        {
                            this.mHorizontal.Visible = true;
                        }
                        else
                        {
                            this.mVertical.Visible = true;
                        }
                    }
                }
            }
        }
        private int IndexOf(Control pControl, Control childControl)
        {
            for (int i = 0; i < pControl.Controls.Count; i++)
            {
                if (pControl.Controls[i].Equals(childControl))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// When a group loses its last page, it and one splitter are removed from panel2 and
        /// pageControlList, and the current group is cleared. The test accepts a count of zero or
        /// one remaining page equal to the removed one, so it holds whether or not that page is
        /// still counted.
        /// </summary>
        private void newTabControl_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control is TabPage)
            {
                TabControl curSender = (TabControl)sender;
                if (curSender.TabPages.Count == 0 || (curSender.TabPages.Count == 1 && curSender.TabPages[0].Equals(e.Control)))
                {
                    Control pControl = curSender.Parent;
                    int index = this.pageControlList.IndexOf(curSender);
                    // For the last group, the splitter at index minus 1 is removed too, and the
                    // group before it is set to Fill to take the freed space. For example,
                    // emptying B in [A, s, B] leaves [A], and index minus 2, which is 0, names A.
                    // If the only group is emptied, nothing is left to refill.
                    if (index == pageControlList.Count - 1)
                    {
                        pageControlList.Remove(curSender);
                        pControl.Controls.Remove(curSender);
                        statusBar1.Text = "";
                        _currentTabControl = null;
                        if (index >= 1)
                        {
                            pControl.Controls.Remove((Control)pageControlList[index - 1]);
                            pageControlList.RemoveAt(index - 1);
                        }
                        if (pControl.Controls.Count > 0)
                        {
                            Control cr = (Control)pageControlList[index - 2];
                            cr.Dock = DockStyle.Fill ;
                            cr.Focus();
                        }
                    }
                    else
                    {
                        // For any other group, the splitter after it is removed first, then the
                        // group, so the next group slides into index and gets focus. For example,
                        // emptying B in [A, s1, B, s2, C] leaves [A, s1, C].
                        pControl.Controls.Remove((Control)pageControlList[index + 1]);
                        pageControlList.RemoveAt(index + 1);

                        pageControlList.Remove(curSender);
                        pControl.Controls.Remove(curSender);
                        statusBar1.Text = "";
                        _currentTabControl = null;
                        Control cr = (Control)pageControlList[index];
                        cr.Focus();
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the status bar showing the selected page's title whenever the selection changes in
        /// any group.
        /// </summary>
        private void newTabControl_SelectionChanged(object sender, EventArgs e)
        {
            TabControl curControl = (TabControl)sender;
            if (curControl != null && curControl.SelectedTab != null)
            {
                statusBar1.Text = curControl.SelectedTab.Title;
            }
        }
        #endregion


	}
}
