#pragma warning disable IDE0079
#pragma warning disable 109 //關了警告訊息
#pragma warning disable 618 //關了警告訊息
namespace Garrevex.Tool.SQLBuilder.Form
{
    partial class TFormMain : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TFormMain));
            MainMenu = new Crownwood.Magic.Menus.MenuControl();
            mFile = new Crownwood.Magic.Menus.MenuCommand();
            mOpen = new Crownwood.Magic.Menus.MenuCommand();
            mSave = new Crownwood.Magic.Menus.MenuCommand();
            mSaveAs = new Crownwood.Magic.Menus.MenuCommand();
            mInitWin = new Crownwood.Magic.Menus.MenuCommand();
            mClose = new Crownwood.Magic.Menus.MenuCommand();
            mLayout = new Crownwood.Magic.Menus.MenuCommand();
            mToolBox = new Crownwood.Magic.Menus.MenuCommand();
            mObjectList = new Crownwood.Magic.Menus.MenuCommand();
            mFullScreen = new Crownwood.Magic.Menus.MenuCommand();
            mOther = new Crownwood.Magic.Menus.MenuCommand();
            mNewSubQuery = new Crownwood.Magic.Menus.MenuCommand();
            mUnion = new Crownwood.Magic.Menus.MenuCommand();
            mShowOtherDBObject = new Crownwood.Magic.Menus.MenuCommand();
            mShowSystemObject = new Crownwood.Magic.Menus.MenuCommand();
            mHelp = new Crownwood.Magic.Menus.MenuCommand();
            mHelpIndex = new Crownwood.Magic.Menus.MenuCommand();
            mLiveUpdate = new Crownwood.Magic.Menus.MenuCommand();
            mAbout = new Crownwood.Magic.Menus.MenuCommand();
            mSimplyChineseEdition = new Crownwood.Magic.Menus.MenuCommand();
            mTraditionChineseEdition = new Crownwood.Magic.Menus.MenuCommand();
            mEnglishEdition = new Crownwood.Magic.Menus.MenuCommand();
            mCSharp = new Crownwood.Magic.Menus.MenuCommand();
            PTop = new System.Windows.Forms.Panel();
            tPAreaBack = new Garrevex.Windows.UI.FlatControl();
            tPArea = new System.Windows.Forms.Panel();
            PObjectBottom = new Garrevex.Windows.UI.TPanel();
            btnOK = new Garrevex.Windows.UI.FlatButton();
            btnCancel = new Garrevex.Windows.UI.FlatButton();
            spTop = new System.Windows.Forms.Splitter();
            PObject = new System.Windows.Forms.Panel();
            PObjectMiddle = new Garrevex.Windows.UI.FlatControl();
            ObjectList = new Garrevex.Windows.UI.TreeViewEx();
            PObjectTop = new Garrevex.Windows.UI.TPanel();
            flatSearch = new Garrevex.Windows.UI.FlatControl();
            txtSearch = new System.Windows.Forms.TextBox();
            lblSearch = new System.Windows.Forms.Label();
            flatBottom = new Garrevex.Windows.UI.FlatControl();
            TabToolBox = new Crownwood.Magic.Controls.TabControl();
            TabGroup = new Crownwood.Magic.Controls.TabPage();
            PGroupMiddle = new System.Windows.Forms.Panel();
            flatGroupColumn = new Garrevex.Windows.UI.FlatControl();
            GroupColumn = new System.Windows.Forms.ListBox();
            lblGroupRight = new System.Windows.Forms.Label();
            spGroup = new System.Windows.Forms.Splitter();
            PGroupLeft = new System.Windows.Forms.Panel();
            cmbGroup = new System.Windows.Forms.ComboBox();
            flatGroupList = new Garrevex.Windows.UI.FlatControl();
            GroupList = new System.Windows.Forms.ListBox();
            lblGroupLeft = new System.Windows.Forms.Label();
            PGroupRight = new System.Windows.Forms.Panel();
            btnGroupUp = new Garrevex.Windows.UI.FlatButton();
            btnGroupDown = new Garrevex.Windows.UI.FlatButton();
            lineGroup = new Garrevex.Windows.UI.TPanel();
            TabOrder = new Crownwood.Magic.Controls.TabPage();
            POrderMiddle = new System.Windows.Forms.Panel();
            flatOrderColumn = new Garrevex.Windows.UI.FlatControl();
            OrderColumn = new System.Windows.Forms.CheckedListBox();
            lblOrderRight = new System.Windows.Forms.Label();
            POrderRight = new System.Windows.Forms.Panel();
            btnOrderUp = new Garrevex.Windows.UI.FlatButton();
            btnOrderDown = new Garrevex.Windows.UI.FlatButton();
            spOrder = new System.Windows.Forms.Splitter();
            POrderLeft = new System.Windows.Forms.Panel();
            flatOrderList = new Garrevex.Windows.UI.FlatControl();
            OrderList = new System.Windows.Forms.ListBox();
            lblOrderLeft = new System.Windows.Forms.Label();
            LineOrder = new Garrevex.Windows.UI.TPanel();
            TabCondition = new Crownwood.Magic.Controls.TabPage();
            flatCondition = new Garrevex.Windows.UI.FlatControl();
            ConditionList = new Garrevex.Tool.SQLBuilder.Control.ConditionListGrid();
            PConditionRight = new Garrevex.Windows.UI.TPanel();
            btnConditionUp = new Garrevex.Windows.UI.FlatButton();
            btnConditionDown = new Garrevex.Windows.UI.FlatButton();
            TabConditionGroup = new Crownwood.Magic.Controls.TabPage();
            flatConditionGroupLeft = new Garrevex.Windows.UI.FlatControl();
            ConditionGroupList = new Garrevex.Tool.SQLBuilder.Control.ConditionListGrid();
            PConditionGroupRight = new Garrevex.Windows.UI.TPanel();
            btnConditionGroupUp = new Garrevex.Windows.UI.FlatButton();
            btnConditionGroupDown = new Garrevex.Windows.UI.FlatButton();
            TabDisplayList = new Crownwood.Magic.Controls.TabPage();
            flatDisplayListLeft = new Garrevex.Windows.UI.FlatControl();
            DisplayList = new Garrevex.Tool.SQLBuilder.Control.DisplayListGrid();
            PDisplayListRight = new Garrevex.Windows.UI.TPanel();
            btnDisplayUp = new Garrevex.Windows.UI.FlatButton();
            btnDisplayDown = new Garrevex.Windows.UI.FlatButton();
            btnValid = new Garrevex.Windows.UI.FlatButton();
            TabSQL = new Crownwood.Magic.Controls.TabPage();
            flatSQL = new Garrevex.Windows.UI.FlatControl();
            MSQL = new Garrevex.Windows.UI.SQLEditor.TextEditorSQL();
            PSQLRight = new Garrevex.Windows.UI.TPanel();
            btnRebuildSQL = new Garrevex.Windows.UI.FlatButton();
            btnSQLRefresh = new Garrevex.Windows.UI.FlatButton();
            TabResult = new Crownwood.Magic.Controls.TabPage();
            flatResult = new Garrevex.Windows.UI.TPanel();
            DGResult = new Garrevex.Windows.UI.DataGridThreading();
            PStatus1 = new Garrevex.Windows.UI.TPanel();
            lblStatus2 = new System.Windows.Forms.Label();
            spMiddle = new System.Windows.Forms.Splitter();
            PTop.SuspendLayout();
            tPAreaBack.SuspendLayout();
            tPArea.SuspendLayout();
            PObjectBottom.SuspendLayout();
            PObject.SuspendLayout();
            PObjectMiddle.SuspendLayout();
            PObjectTop.SuspendLayout();
            flatSearch.SuspendLayout();
            flatBottom.SuspendLayout();
            TabToolBox.SuspendLayout();
            TabGroup.SuspendLayout();
            PGroupMiddle.SuspendLayout();
            flatGroupColumn.SuspendLayout();
            PGroupLeft.SuspendLayout();
            flatGroupList.SuspendLayout();
            PGroupRight.SuspendLayout();
            TabOrder.SuspendLayout();
            POrderMiddle.SuspendLayout();
            flatOrderColumn.SuspendLayout();
            POrderRight.SuspendLayout();
            POrderLeft.SuspendLayout();
            flatOrderList.SuspendLayout();
            TabCondition.SuspendLayout();
            flatCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ConditionList).BeginInit();
            PConditionRight.SuspendLayout();
            TabConditionGroup.SuspendLayout();
            flatConditionGroupLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ConditionGroupList).BeginInit();
            PConditionGroupRight.SuspendLayout();
            TabDisplayList.SuspendLayout();
            flatDisplayListLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DisplayList).BeginInit();
            PDisplayListRight.SuspendLayout();
            TabSQL.SuspendLayout();
            flatSQL.SuspendLayout();
            PSQLRight.SuspendLayout();
            TabResult.SuspendLayout();
            flatResult.SuspendLayout();
            PStatus1.SuspendLayout();
            SuspendLayout();
            // 
            // MainMenu
            // 
            resources.ApplyResources(MainMenu, "MainMenu");
            MainMenu.AnimateStyle = Crownwood.Magic.Menus.Animation.System;
            MainMenu.AnimateTime = 100;
            MainMenu.Direction = Crownwood.Magic.Common.Direction.Horizontal;
            MainMenu.Cursor = System.Windows.Forms.Cursors.Arrow;
            MainMenu.HighlightTextColor = System.Drawing.SystemColors.MenuText;
            MainMenu.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] { mFile, mLayout, mOther, mHelp });
            MainMenu.Name = "MainMenu";
            MainMenu.Style = Crownwood.Magic.Common.VisualStyle.IDE;
            MainMenu.TabStop = false;
            // 
            // mFile
            // 
            resources.ApplyResources(mFile, "mFile");
            mFile.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] { mOpen, mSave, mSaveAs, mInitWin, mClose });
            mFile.PopupStart += new Crownwood.Magic.Menus.CommandHandler(mFile_PopupStart);
            // 
            // mOpen
            // 
            resources.ApplyResources(mOpen, "mOpen");
            mOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            mOpen.Click += new System.EventHandler(mOpen_Click);
            // 
            // mSave
            // 
            resources.ApplyResources(mSave, "mSave");
            mSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            mSave.Click += new System.EventHandler(mSave_Click);
            // 
            // mSaveAs
            // 
            resources.ApplyResources(mSaveAs, "mSaveAs");
            mSaveAs.Click += new System.EventHandler(mSaveAs_Click);
            // 
            // mInitWin
            // 
            resources.ApplyResources(mInitWin, "mInitWin");
            mInitWin.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            mInitWin.Click += new System.EventHandler(mInitWin_Click);
            // 
            // mClose
            // 
            resources.ApplyResources(mClose, "mClose");
            mClose.Click += new System.EventHandler(mClose_Click);
            // 
            // mLayout
            // 
            resources.ApplyResources(mLayout, "mLayout");
            mLayout.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] { mToolBox, mObjectList, mFullScreen });
            // 
            // mToolBox
            // 
            resources.ApplyResources(mToolBox, "mToolBox");
            mToolBox.Click += new System.EventHandler(mToolBox_Click);
            // 
            // mObjectList
            // 
            resources.ApplyResources(mObjectList, "mObjectList");
            mObjectList.Shortcut = System.Windows.Forms.Shortcut.F4;
            mObjectList.Click += new System.EventHandler(mObjectList_Click);
            // 
            // mFullScreen
            // 
            resources.ApplyResources(mFullScreen, "mFullScreen");
            mFullScreen.Shortcut = System.Windows.Forms.Shortcut.F11;
            mFullScreen.Click += new System.EventHandler(mFullScreen_Click);
            // 
            // mOther
            // 
            resources.ApplyResources(mOther, "mOther");
            mOther.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] { mNewSubQuery, mUnion, mShowOtherDBObject, mShowSystemObject });
            // 
            // mNewSubQuery
            // 
            resources.ApplyResources(mNewSubQuery, "mNewSubQuery");
            mNewSubQuery.Click += new System.EventHandler(mNewSubQuery_Click);
            // 
            // mUnion
            // 
            resources.ApplyResources(mUnion, "mUnion");
            mUnion.Click += new System.EventHandler(mUnion_Click);
            // 
            // mShowOtherDBObject
            // 
            resources.ApplyResources(mShowOtherDBObject, "mShowOtherDBObject");
            mShowOtherDBObject.Click += new System.EventHandler(mShowOtherDBObject_Click);
            // 
            // mShowSystemObject
            // 
            resources.ApplyResources(mShowSystemObject, "mShowSystemObject");
            mShowSystemObject.Click += new System.EventHandler(mShowSystemObject_Click);
            // 
            // mHelp
            // 
            resources.ApplyResources(mHelp, "mHelp");
            mHelp.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] { mHelpIndex, mLiveUpdate, mAbout });
            // 
            // mHelpIndex
            // 
            resources.ApplyResources(mHelpIndex, "mHelpIndex");
            mHelpIndex.Shortcut = System.Windows.Forms.Shortcut.F1;
            // 
            // mLiveUpdate
            // 
            resources.ApplyResources(mLiveUpdate, "mLiveUpdate");
            mLiveUpdate.Click += new System.EventHandler(mLiveUpdate_Click);
            // 
            // mAbout
            // 
            resources.ApplyResources(mAbout, "mAbout");
            mAbout.Click += new System.EventHandler(mAbout_Click);
            // 
            // mSimplyChineseEdition
            // 
            resources.ApplyResources(mSimplyChineseEdition, "mSimplyChineseEdition");
            // 
            // mTraditionChineseEdition
            // 
            resources.ApplyResources(mTraditionChineseEdition, "mTraditionChineseEdition");
            // 
            // mEnglishEdition
            // 
            resources.ApplyResources(mEnglishEdition, "mEnglishEdition");
            // 
            // mCSharp
            // 
            resources.ApplyResources(mCSharp, "mCSharp");
            // 
            // PTop
            // 
            PTop.Controls.Add(tPAreaBack);
            PTop.Controls.Add(spTop);
            PTop.Controls.Add(PObject);
            resources.ApplyResources(PTop, "PTop");
            PTop.Name = "PTop";
            // 
            // tPAreaBack
            // 
            tPAreaBack.BackColor = System.Drawing.Color.Turquoise;
            tPAreaBack.Controls.Add(tPArea);
            resources.ApplyResources(tPAreaBack, "tPAreaBack");
            tPAreaBack.AllowDrop = true;
            tPAreaBack.AccessibleRole = System.Windows.Forms.AccessibleRole.Default;
            tPAreaBack.BorderColor = System.Drawing.Color.Gray;
            tPAreaBack.Name = "tPAreaBack";
            // 
            // tPArea
            // 
            tPArea.Controls.Add(PObjectBottom);
            resources.ApplyResources(tPArea, "tPArea");
            tPArea.AllowDrop = true;
            tPArea.Name = "tPArea";
            tPArea.MouseUp += Area_MouseUp;
            tPArea.DragDrop += tPArea_DragDrop;
            tPArea.DragOver += tPArea_DragOver;
            // 
            // PObjectBottom
            // 
            PObjectBottom.Controls.Add(btnOK);
            PObjectBottom.Controls.Add(btnCancel);
            resources.ApplyResources(PObjectBottom, "PObjectBottom");
            PObjectBottom.BackColor = System.Drawing.SystemColors.Control;
            PObjectBottom.Cursor = System.Windows.Forms.Cursors.SizeAll;
            PObjectBottom.BorderColor = System.Drawing.Color.Gray;
            PObjectBottom.Name = "PObjectBottom";
            PObjectBottom.MouseUp += PObjectBottom_MouseUp;
            PObjectBottom.MouseMove += PObjectBottom_MouseMove;
            PObjectBottom.MouseDown += PObjectBottom_MouseDown;
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.BackColor = System.Drawing.Color.Transparent;
            btnOK.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.ForeColor = System.Drawing.Color.Black;
            btnOK.BorderColor = System.Drawing.SystemColors.GrayText;
            btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.BorderColor = System.Drawing.Color.Gray;
            btnCancel.Name = "btnCancel";
            // 
            // spTop
            // 
            resources.ApplyResources(spTop, "spTop");
            spTop.Name = "spTop";
            spTop.TabStop = false;
            // 
            // PObject
            // 
            PObject.Controls.Add(PObjectMiddle);
            PObject.Controls.Add(PObjectTop);
            resources.ApplyResources(PObject, "PObject");
            PObject.Name = "PObject";
            PObject.VisibleChanged += PObject_VisibleChanged;
            // 
            // PObjectMiddle
            // 
            PObjectMiddle.Controls.Add(ObjectList);
            resources.ApplyResources(PObjectMiddle, "PObjectMiddle");
            PObjectMiddle.BorderColor = System.Drawing.Color.Gray;
            PObjectMiddle.Name = "PObjectMiddle";
            // 
            // ObjectList
            // 
            resources.ApplyResources(ObjectList, "ObjectList");
            ObjectList.AllowDrop = true;
            ObjectList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ObjectList.HideSelection = false;
            ObjectList.Name = "ObjectList";
            ObjectList.MouseDown += ObjectList_MouseDown;
            ObjectList.AfterExpand += ObjectList_AfterExpand;
            ObjectList.AfterCollapse += ObjectList_AfterExpand;
            ObjectList.KeyPress += ObjectList_KeyPress;
            ObjectList.DragOver += ObjectList_DragOver;
            ObjectList.AfterSelect += ObjectList_AfterSelect;
            ObjectList.DoubleClick += ObjectList_DoubleClick;
            ObjectList.MouseUp += ObjectList_MouseUp;
            ObjectList.MouseMove += ObjectList_MouseMove;
            // 
            // PObjectTop
            // 
            PObjectTop.Controls.Add(flatSearch);
            PObjectTop.Controls.Add(lblSearch);
            resources.ApplyResources(PObjectTop, "PObjectTop");
            PObjectTop.BorderBottom = false;
            PObjectTop.BorderColor = System.Drawing.Color.Gray;
            PObjectTop.Name = "PObjectTop";
            // 
            // flatSearch
            // 
            flatSearch.Controls.Add(txtSearch);
            resources.ApplyResources(flatSearch, "flatSearch");
            flatSearch.BorderColor = System.Drawing.Color.Gray;
            flatSearch.Name = "flatSearch";
            // 
            // txtSearch
            // 
            resources.ApplyResources(txtSearch, "txtSearch");
            txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtSearch.Name = "txtSearch";
            txtSearch.KeyDown += txtSearch_KeyDown;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // lblSearch
            // 
            resources.ApplyResources(lblSearch, "lblSearch");
            lblSearch.Name = "lblSearch";
            // 
            // flatBottom
            // 
            resources.ApplyResources(flatBottom, "flatBottom");
            flatBottom.Name = "flatBottom";
            flatBottom.BorderColor = System.Drawing.Color.Gray;
            flatBottom.Controls.Add(TabToolBox);
            flatBottom.VisibleChanged += PBottom_VisibleChanged;
            // 
            // TabToolBox
            // 
            TabToolBox.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] { TabOrder, TabGroup, TabCondition, TabConditionGroup, TabDisplayList, TabSQL, TabResult });
            resources.ApplyResources(TabToolBox, "TabToolBox");
            TabToolBox.IDEPixelArea = false;
            TabToolBox.Name = "TabToolBox";
            TabToolBox.SelectedIndex = 0;
            TabToolBox.SelectedTab = TabOrder;
            TabToolBox.ClosePressed += TabToolBox_ClosePressed;
            TabToolBox.SelectionChanged += TabToolBox_SelectionChanged;
            // 
            // TabGroup
            // 
            TabGroup.Controls.Add(PGroupMiddle);
            TabGroup.Controls.Add(lineGroup);
            resources.ApplyResources(TabGroup, "TabGroup");
            TabGroup.Name = "TabGroup";
            // 
            // PGroupMiddle
            // 
            PGroupMiddle.Controls.Add(flatGroupColumn);
            PGroupMiddle.Controls.Add(lblGroupRight);
            PGroupMiddle.Controls.Add(spGroup);
            PGroupMiddle.Controls.Add(PGroupLeft);
            PGroupMiddle.Controls.Add(PGroupRight);
            resources.ApplyResources(PGroupMiddle, "PGroupMiddle");
            PGroupMiddle.Name = "PGroupMiddle";
            // 
            // flatGroupColumn
            // 
            flatGroupColumn.Controls.Add(GroupColumn);
            resources.ApplyResources(flatGroupColumn, "flatGroupColumn");
            flatGroupColumn.BorderColor = System.Drawing.Color.Gray;
            flatGroupColumn.Name = "flatGroupColumn";
            // 
            // GroupColumn
            // 
            resources.ApplyResources(GroupColumn, "GroupColumn");
            GroupColumn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            GroupColumn.Name = "GroupColumn";
            GroupColumn.SelectionMode = System.Windows.Forms.SelectionMode.None;
            GroupColumn.Sorted = true;
            GroupColumn.DoubleClick += OrderList_DoubleClick;
            GroupColumn.MouseUp += OrderList_MouseUp;
            GroupColumn.MouseDown += OrderColumn_MouseDown;
            GroupColumn.AllowDrop = true;
            GroupColumn.DragOver += OrderColumn_DragOver;
            GroupColumn.DragDrop += OrderColumn_DragDrop;
            GroupColumn.MouseMove += OrderColumn_MouseMove;
            // 
            // lblGroupRight
            // 
            resources.ApplyResources(lblGroupRight, "lblGroupRight");
            lblGroupRight.Name = "lblGroupRight";
            // 
            // spGroup
            // 
            resources.ApplyResources(spGroup, "spGroup");
            spGroup.Name = "spGroup";
            spGroup.TabStop = false;
            // 
            // PGroupLeft
            // 
            PGroupLeft.Controls.Add(cmbGroup);
            PGroupLeft.Controls.Add(flatGroupList);
            PGroupLeft.Controls.Add(lblGroupLeft);
            resources.ApplyResources(PGroupLeft, "PGroupLeft");
            PGroupLeft.Name = "PGroupLeft";
            // 
            // cmbGroup
            // 
            resources.ApplyResources(cmbGroup, "cmbGroup");
            cmbGroup.BackColor = System.Drawing.SystemColors.Control;
            cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbGroup.Name = "cmbGroup";
            cmbGroup.Items.AddRange(new object[] { resources.GetString("cmbGroup.Items"), resources.GetString("cmbGroup.Items1"), resources.GetString("cmbGroup.Items2") });
            // 
            // flatGroupList
            // 
            flatGroupList.Controls.Add(GroupList);
            resources.ApplyResources(flatGroupList, "flatGroupList");
            flatGroupList.BorderColor = System.Drawing.Color.Gray;
            flatGroupList.Name = "flatGroupList";
            // 
            // GroupList
            // 
            resources.ApplyResources(GroupList, "GroupList");
            GroupList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            GroupList.Name = "GroupList";
            GroupList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            GroupList.DoubleClick += OrderList_DoubleClick;
            GroupList.MouseUp += OrderList_MouseUp;
            GroupList.MouseDown += OrderColumn_MouseDown;
            GroupList.AllowDrop = true;
            GroupList.DragOver += GroupList_DragOver;
            GroupList.DragDrop += OrderList_DragDrop;
            GroupList.MouseMove += OrderColumn_MouseMove;
            // 
            // lblGroupLeft
            // 
            resources.ApplyResources(lblGroupLeft, "lblGroupLeft");
            lblGroupLeft.Name = "lblGroupLeft";
            // 
            // PGroupRight
            // 
            PGroupRight.Controls.Add(btnGroupUp);
            PGroupRight.Controls.Add(btnGroupDown);
            resources.ApplyResources(PGroupRight, "PGroupRight");
            PGroupRight.Name = "PGroupRight";
            // 
            // btnGroupUp
            // 
            resources.ApplyResources(btnGroupUp, "btnGroupUp");
            btnGroupUp.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnGroupUp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnGroupUp.BorderColor = System.Drawing.Color.Gray;
            btnGroupUp.Name = "btnGroupUp";
            btnGroupUp.Click += btnGroupUp_Click;
            // 
            // btnGroupDown
            // 
            resources.ApplyResources(btnGroupDown, "btnGroupDown");
            btnGroupDown.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnGroupDown.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnGroupDown.BorderColor = System.Drawing.Color.Gray;
            btnGroupDown.Name = "btnGroupDown";
            btnGroupDown.Click += btnGroupDown_Click;
            // 
            // lineGroup
            // 
            resources.ApplyResources(lineGroup, "lineGroup");
            lineGroup.Name = "lineGroup";
            // 
            // TabOrder
            // 
            TabOrder.Controls.Add(POrderMiddle);
            TabOrder.Controls.Add(LineOrder);
            resources.ApplyResources(TabOrder, "TabOrder");
            TabOrder.Name = "TabOrder";
            // 
            // POrderMiddle
            // 
            POrderMiddle.Controls.Add(flatOrderColumn);
            POrderMiddle.Controls.Add(lblOrderRight);
            POrderMiddle.Controls.Add(POrderRight);
            POrderMiddle.Controls.Add(spOrder);
            POrderMiddle.Controls.Add(POrderLeft);
            resources.ApplyResources(POrderMiddle, "POrderMiddle");
            POrderMiddle.Name = "POrderMiddle";
            // 
            // flatOrderColumn
            // 
            flatOrderColumn.Controls.Add(OrderColumn);
            resources.ApplyResources(flatOrderColumn, "flatOrderColumn");
            flatOrderColumn.BorderColor = System.Drawing.Color.Gray;
            flatOrderColumn.Name = "flatOrderColumn";
            // 
            // OrderColumn
            // 
            resources.ApplyResources(OrderColumn, "OrderColumn");
            OrderColumn.CheckOnClick = true;
            OrderColumn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            OrderColumn.Name = "OrderColumn";
            OrderColumn.DoubleClick += OrderList_DoubleClick;
            OrderColumn.MouseUp += OrderList_MouseUp;
            OrderColumn.MouseDown += OrderColumn_MouseDown;
            OrderColumn.AllowDrop = true;
            OrderColumn.DragOver += OrderColumn_DragOver;
            OrderColumn.DragDrop += OrderColumn_DragDrop;
            OrderColumn.MouseMove += OrderColumn_MouseMove;
            // 
            // lblOrderRight
            // 
            resources.ApplyResources(lblOrderRight, "lblOrderRight");
            lblOrderRight.Name = "lblOrderRight";
            // 
            // POrderRight
            // 
            POrderRight.Controls.Add(btnOrderUp);
            POrderRight.Controls.Add(btnOrderDown);
            resources.ApplyResources(POrderRight, "POrderRight");
            POrderRight.Name = "POrderRight";
            // 
            // btnOrderUp
            // 
            resources.ApplyResources(btnOrderUp, "btnOrderUp");
            btnOrderUp.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnOrderUp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnOrderUp.BorderColor = System.Drawing.Color.Gray;
            btnOrderUp.Name = "btnOrderUp";
            btnOrderUp.Click += btnOrderUp_Click;
            // 
            // btnOrderDown
            // 
            resources.ApplyResources(btnOrderDown, "btnOrderDown");
            btnOrderDown.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnOrderDown.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnOrderDown.BorderColor = System.Drawing.Color.Gray;
            btnOrderDown.Name = "btnOrderDown";
            btnOrderDown.Click += btnOrderDown_Click;
            // 
            // spOrder
            // 
            resources.ApplyResources(spOrder, "spOrder");
            spOrder.Name = "spOrder";
            spOrder.TabStop = false;
            // 
            // POrderLeft
            // 
            POrderLeft.Controls.Add(flatOrderList);
            POrderLeft.Controls.Add(lblOrderLeft);
            resources.ApplyResources(POrderLeft, "POrderLeft");
            POrderLeft.Name = "POrderLeft";
            // 
            // flatOrderList
            // 
            flatOrderList.Controls.Add(OrderList);
            resources.ApplyResources(flatOrderList, "flatOrderList");
            flatOrderList.BorderColor = System.Drawing.Color.Gray;
            flatOrderList.Name = "flatOrderList";
            // 
            // OrderList
            // 
            resources.ApplyResources(OrderList, "OrderList");
            OrderList.AllowDrop = true;
            OrderList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            OrderList.Name = "OrderList";
            OrderList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            OrderList.Sorted = true;
            OrderList.DoubleClick += OrderList_DoubleClick;
            OrderList.MouseUp += OrderList_MouseUp;
            OrderList.DragOver += GroupList_DragOver;
            OrderList.MouseDown += OrderColumn_MouseDown;
            OrderList.DragDrop += OrderList_DragDrop;
            OrderList.MouseMove += OrderColumn_MouseMove;
            // 
            // lblOrderLeft
            // 
            resources.ApplyResources(lblOrderLeft, "lblOrderLeft");
            lblOrderLeft.Name = "lblOrderLeft";
            // 
            // LineOrder
            // 
            resources.ApplyResources(LineOrder, "LineOrder");
            LineOrder.Name = "LineOrder";
            // 
            // TabCondition
            // 
            TabCondition.Controls.Add(flatCondition);
            TabCondition.Controls.Add(PConditionRight);
            resources.ApplyResources(TabCondition, "TabCondition");
            TabCondition.Name = "TabCondition";
            // 
            // flatCondition
            // 
            flatCondition.Controls.Add(ConditionList);
            resources.ApplyResources(flatCondition, "flatCondition");
            flatCondition.BorderColor = System.Drawing.Color.Gray;
            flatCondition.Name = "flatCondition";
            // 
            // ConditionList
            // 
            resources.ApplyResources(ConditionList, "ConditionList");
            ConditionList.Name = "ConditionList";
            ConditionList.KeyUp += ConditionList_KeyUp;
            ConditionList.KeyPress += ConditionList_KeyPress;
            // 
            // PConditionRight
            // 
            PConditionRight.Controls.Add(btnConditionUp);
            PConditionRight.Controls.Add(btnConditionDown);
            resources.ApplyResources(PConditionRight, "PConditionRight");
            PConditionRight.BorderColor = System.Drawing.Color.Gray;
            PConditionRight.Name = "PConditionRight";
            // 
            // btnConditionUp
            // 
            resources.ApplyResources(btnConditionUp, "btnConditionUp");
            btnConditionUp.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnConditionUp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnConditionUp.Name = "btnConditionUp";
            btnConditionUp.Click += btnConditionUp_Click;
            // 
            // btnConditionDown
            // 
            resources.ApplyResources(btnConditionDown, "btnConditionDown");
            btnConditionDown.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnConditionDown.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnConditionDown.Name = "btnConditionDown";
            btnConditionDown.Click += btnConditionDown_Click;
            // 
            // TabConditionGroup
            // 
            TabConditionGroup.Controls.Add(flatConditionGroupLeft);
            TabConditionGroup.Controls.Add(PConditionGroupRight);
            resources.ApplyResources(TabConditionGroup, "TabConditionGroup");
            TabConditionGroup.Name = "TabConditionGroup";
            // 
            // flatConditionGroupLeft
            // 
            flatConditionGroupLeft.Controls.Add(ConditionGroupList);
            resources.ApplyResources(flatConditionGroupLeft, "flatConditionGroupLeft");
            flatConditionGroupLeft.Cursor = System.Windows.Forms.Cursors.Arrow;
            flatConditionGroupLeft.BorderColor = System.Drawing.Color.Gray;
            flatConditionGroupLeft.Name = "flatConditionGroupLeft";
            // 
            // ConditionGroupList
            // 
            resources.ApplyResources(ConditionGroupList, "ConditionGroupList");
            ConditionGroupList.Name = "ConditionGroupList";
            // 
            // PConditionGroupRight
            // 
            PConditionGroupRight.Controls.Add(btnConditionGroupUp);
            PConditionGroupRight.Controls.Add(btnConditionGroupDown);
            resources.ApplyResources(PConditionGroupRight, "PConditionGroupRight");
            PConditionGroupRight.BorderColor = System.Drawing.Color.Gray;
            PConditionGroupRight.Name = "PConditionGroupRight";
            // 
            // btnConditionGroupUp
            // 
            resources.ApplyResources(btnConditionGroupUp, "btnConditionGroupUp");
            btnConditionGroupUp.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnConditionGroupUp.Name = "btnConditionGroupUp";
            btnConditionGroupUp.Click += btnConditionGroupUp_Click;
            // 
            // btnConditionGroupDown
            // 
            resources.ApplyResources(btnConditionGroupDown, "btnConditionGroupDown");
            btnConditionGroupDown.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnConditionGroupDown.Name = "btnConditionGroupDown";
            btnConditionGroupDown.Click += btnConditionGroupDown_Click;
            // 
            // TabDisplayList
            // 
            TabDisplayList.Controls.Add(flatDisplayListLeft);
            TabDisplayList.Controls.Add(PDisplayListRight);
            resources.ApplyResources(TabDisplayList, "TabDisplayList");
            TabDisplayList.Name = "TabDisplayList";
            // 
            // flatDisplayListLeft
            // 
            flatDisplayListLeft.Controls.Add(DisplayList);
            resources.ApplyResources(flatDisplayListLeft, "flatDisplayListLeft");
            flatDisplayListLeft.BorderColor = System.Drawing.Color.Gray;
            flatDisplayListLeft.Name = "flatDisplayListLeft";
            // 
            // DisplayList
            // 
            resources.ApplyResources(DisplayList, "DisplayList");
            DisplayList.Name = "DisplayList";
            // 
            // PDisplayListRight
            // 
            PDisplayListRight.Controls.Add(btnDisplayUp);
            PDisplayListRight.Controls.Add(btnDisplayDown);
            PDisplayListRight.Controls.Add(btnValid);
            resources.ApplyResources(PDisplayListRight, "PDisplayListRight");
            PDisplayListRight.BorderColor = System.Drawing.Color.Gray;
            PDisplayListRight.Name = "PDisplayListRight";
            // 
            // btnDisplayUp
            // 
            resources.ApplyResources(btnDisplayUp, "btnDisplayUp");
            btnDisplayUp.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnDisplayUp.Name = "btnDisplayUp";
            btnDisplayUp.Click += btnDisplayUp_Click;
            // 
            // btnDisplayDown
            // 
            resources.ApplyResources(btnDisplayDown, "btnDisplayDown");
            btnDisplayDown.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnDisplayDown.Name = "btnDisplayDown";
            btnDisplayDown.Click += btnDisplayDown_Click;
            // 
            // btnValid
            // 
            resources.ApplyResources(btnValid, "btnValid");
            btnValid.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnValid.BackColor = System.Drawing.Color.Transparent;
            btnValid.BorderColor = System.Drawing.Color.Black;
            btnValid.ForeColor = System.Drawing.Color.Black;
            btnValid.Name = "btnValid";
            btnValid.Click += btnValid_Click;
            // 
            // TabSQL
            // 
            TabSQL.Controls.Add(flatSQL);
            TabSQL.Controls.Add(PSQLRight);
            resources.ApplyResources(TabSQL, "TabSQL");
            TabSQL.Name = "TabSQL";
            // 
            // flatSQL
            // 
            flatSQL.Controls.Add(MSQL);
            resources.ApplyResources(flatSQL, "flatSQL");
            flatSQL.BorderColor = System.Drawing.Color.Gray;
            flatSQL.Name = "flatSQL";
            // 
            // MSQL
            // 
            resources.ApplyResources(MSQL, "MSQL");
            MSQL.ActiveTextAreaControl.Caret.Position = new System.Drawing.Point(3, 3);
            MSQL.Cursor = System.Windows.Forms.Cursors.IBeam;
            MSQL.IsReadOnly = false;
            MSQL.IsIconBarVisible = false;
            MSQL.Name = "MSQL";
            MSQL.ShowInvalidLines = false;
            MSQL.ShowEOLMarkers = false;
            MSQL.ShowSpaces = false;
            MSQL.ShowTabs = false;
            MSQL.ShowMatchingBracket = false;
            MSQL.BeforePopupMenu += MSQL_BeforePopupMenu;
            // 
            // PSQLRight
            // 
            PSQLRight.Controls.Add(btnRebuildSQL);
            PSQLRight.Controls.Add(btnSQLRefresh);
            resources.ApplyResources(PSQLRight, "PSQLRight");
            PSQLRight.BorderColor = System.Drawing.Color.Gray;
            PSQLRight.Name = "PSQLRight";
            // 
            // btnRebuildSQL
            // 
            resources.ApplyResources(btnRebuildSQL, "btnRebuildSQL");
            btnRebuildSQL.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnRebuildSQL.Name = "btnRebuildSQL";
            btnRebuildSQL.Click += btnRebuildSQL_Click;
            // 
            // btnSQLRefresh
            // 
            resources.ApplyResources(btnSQLRefresh, "btnSQLRefresh");
            btnSQLRefresh.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnSQLRefresh.Name = "btnSQLRefresh";
            btnSQLRefresh.Click += btnSQLRefresh_Click;
            // 
            // TabResult
            // 
            TabResult.Controls.Add(flatResult);
            resources.ApplyResources(TabResult, "TabResult");
            TabResult.Name = "TabResult";
            // 
            // flatResult
            // 
            flatResult.Controls.Add(DGResult);
            flatResult.Controls.Add(PStatus1);
            resources.ApplyResources(flatResult, "flatResult");
            flatResult.BorderColor = System.Drawing.Color.Gray;
            flatResult.Name = "flatResult";
            // 
            // DGResult
            // 
            resources.ApplyResources(DGResult, "DGResult");
            DGResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            DGResult.Name = "DGResult";
            DGResult.BeforeRefreshResult += DGResult_BeforeRefreshResult;
            // 
            // PStatus1
            // 
            PStatus1.Controls.Add(lblStatus2);
            resources.ApplyResources(PStatus1, "PStatus1");
            PStatus1.BorderColor = System.Drawing.Color.Gray;
            PStatus1.Name = "PStatus1";
            // 
            // lblStatus2
            // 
            resources.ApplyResources(lblStatus2, "lblStatus2");
            lblStatus2.Name = "lblStatus2";
            // 
            // spMiddle
            // 
            resources.ApplyResources(spMiddle, "spMiddle");
            spMiddle.Name = "spMiddle";
            spMiddle.TabStop = false;
            // 
            // TFormMain
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(flatBottom);
            Controls.Add(spMiddle);
            Controls.Add(PTop);
            Controls.Add(MainMenu);
            Name = "TFormMain";
            Resize += TFormMain_Resize;
            Load += TFormMain_Load;
            PTop.ResumeLayout(false);
            tPAreaBack.ResumeLayout(false);
            tPArea.ResumeLayout(false);
            PObjectBottom.ResumeLayout(false);
            PObject.ResumeLayout(false);
            PObjectMiddle.ResumeLayout(false);
            PObjectTop.ResumeLayout(false);
            flatSearch.ResumeLayout(false);
            flatBottom.ResumeLayout(false);
            TabToolBox.ResumeLayout(false);
            TabGroup.ResumeLayout(false);
            PGroupMiddle.ResumeLayout(false);
            flatGroupColumn.ResumeLayout(false);
            PGroupLeft.ResumeLayout(false);
            flatGroupList.ResumeLayout(false);
            PGroupRight.ResumeLayout(false);
            TabOrder.ResumeLayout(false);
            POrderMiddle.ResumeLayout(false);
            flatOrderColumn.ResumeLayout(false);
            POrderRight.ResumeLayout(false);
            POrderLeft.ResumeLayout(false);
            flatOrderList.ResumeLayout(false);
            TabCondition.ResumeLayout(false);
            flatCondition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ConditionList).EndInit();
            PConditionRight.ResumeLayout(false);
            TabConditionGroup.ResumeLayout(false);
            flatConditionGroupLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ConditionGroupList).EndInit();
            PConditionGroupRight.ResumeLayout(false);
            TabDisplayList.ResumeLayout(false);
            flatDisplayListLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)DisplayList).EndInit();
            PDisplayListRight.ResumeLayout(false);
            TabSQL.ResumeLayout(false);
            flatSQL.ResumeLayout(false);
            PSQLRight.ResumeLayout(false);
            TabResult.ResumeLayout(false);
            flatResult.ResumeLayout(false);
            PStatus1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
