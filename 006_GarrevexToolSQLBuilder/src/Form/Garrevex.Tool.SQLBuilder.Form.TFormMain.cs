/*
 * Declares the state of the main SQL builder window: the panels, splitters, tab pages, lists,
 * grids, buttons and menu commands it hosts, plus connection, file, history, drag and undo values
 * it keeps. SQLChanged keeps btnRebuildSQL's visibility in step with a stored flag. IsNotSaved
 * compares the SQL editor's text with OldSQL to tell whether the text has changed since that
 * baseline. WndProc intercepts one window message before the base handler sees it, and Dispose
 * releases the components container before the base form disposes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;
using Garrevex.Data;
using Garrevex.DbAccess;
using Garrevex.Tool.SQLBuilder.Control;

namespace Garrevex.Tool.SQLBuilder.Form {
	/// <summary>
	/// TFormMain 的摘要描述。
	/// </summary>
	internal partial class TFormMain : System.Windows.Forms.Form {
		#region 控制元件
		private System.Windows.Forms.Panel PTop;
		private System.Windows.Forms.Splitter spMiddle;
		private Garrevex.Windows.UI.FlatControl flatBottom;
		private System.Windows.Forms.Splitter spTop;
		private System.Windows.Forms.Panel PObject;
		private Garrevex.Windows.UI.TPanel PObjectTop;
		private Garrevex.Windows.UI.TPanel PObjectBottom;
		private Crownwood.Magic.Controls.TabControl TabToolBox;
		private Crownwood.Magic.Menus.MenuControl MainMenu;
		private Crownwood.Magic.Controls.TabPage TabOrder;
		private Crownwood.Magic.Controls.TabPage TabGroup;
		private Crownwood.Magic.Controls.TabPage TabCondition;
		private Crownwood.Magic.Controls.TabPage TabConditionGroup;
		private Crownwood.Magic.Controls.TabPage TabSQL;
		private Garrevex.Windows.UI.TPanel LineOrder;
		private System.Windows.Forms.Panel POrderLeft;
		private System.Windows.Forms.Label lblOrderLeft;
		private System.Windows.Forms.ListBox OrderList;
		private System.Windows.Forms.Splitter spOrder;
		private Garrevex.Windows.UI.TPanel lineGroup;
		private System.Windows.Forms.Label lblOrderRight;
		private Garrevex.Windows.UI.FlatControl flatOrderColumn;
		private System.Windows.Forms.Panel POrderMiddle;
		private System.Windows.Forms.Panel POrderRight;
		private Garrevex.Windows.UI.FlatControl flatOrderList;
		private System.Windows.Forms.Panel PGroupLeft;
		private Garrevex.Windows.UI.FlatControl flatGroupList;
		private System.Windows.Forms.ListBox GroupList;
		private System.Windows.Forms.Label lblGroupLeft;
		private System.Windows.Forms.Splitter spGroup;
		private System.Windows.Forms.Panel PGroupMiddle;
		private System.Windows.Forms.Label lblGroupRight;
		private Garrevex.Windows.UI.FlatControl flatGroupColumn;
		private System.Windows.Forms.ListBox GroupColumn;
		private System.Windows.Forms.Panel PGroupRight;
		private Garrevex.Windows.UI.FlatControl flatCondition;
		private Crownwood.Magic.Controls.TabPage TabDisplayList;
		private Garrevex.Tool.SQLBuilder.Control.DisplayListGrid DisplayList;
		private Garrevex.Windows.UI.TPanel PDisplayListRight;
		private Garrevex.Windows.UI.FlatControl flatDisplayListLeft;
		private Garrevex.Tool.SQLBuilder.Control.ConditionListGrid ConditionList;
		private Garrevex.Windows.UI.FlatControl flatSQL;
		/// <summary>
		/// SQL text editor whose Text property is what IsNotSaved trims and compares against
		/// OldSQL.
		/// </summary>
		private Garrevex.Windows.UI.SQLEditor.TextEditorSQL MSQL;
		private Garrevex.Windows.UI.TPanel PSQLRight;
		private Garrevex.Windows.UI.TPanel PConditionRight;
		private Garrevex.Windows.UI.TPanel PConditionGroupRight;
		private Garrevex.Windows.UI.FlatButton btnOK;
		private Garrevex.Windows.UI.FlatButton btnCancel;
		private Garrevex.Windows.UI.FlatControl flatSearch;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Label lblSearch;
		private Garrevex.Windows.UI.TreeViewEx ObjectList;
		private Garrevex.Windows.UI.FlatControl PObjectMiddle;
		private Crownwood.Magic.Menus.MenuCommand mHelp;
		private Crownwood.Magic.Menus.MenuCommand mHelpIndex;
		private Crownwood.Magic.Menus.MenuCommand mLiveUpdate;
		private Crownwood.Magic.Menus.MenuCommand mSimplyChineseEdition;
		private Crownwood.Magic.Menus.MenuCommand mTraditionChineseEdition;
		private Crownwood.Magic.Menus.MenuCommand mEnglishEdition;
		private Crownwood.Magic.Menus.MenuCommand mCSharp;
		private Crownwood.Magic.Menus.MenuCommand mAbout;
		private Crownwood.Magic.Menus.MenuCommand mToolBox;
		private Crownwood.Magic.Menus.MenuCommand mSave;
		private Crownwood.Magic.Menus.MenuCommand mObjectList;
		private Crownwood.Magic.Menus.MenuCommand mSaveAs;
		private Crownwood.Magic.Menus.MenuCommand mOpen;
		private Crownwood.Magic.Menus.MenuCommand mOther;
		private Crownwood.Magic.Menus.MenuCommand mNewSubQuery;
		private Crownwood.Magic.Menus.MenuCommand mUnion;
		private Crownwood.Magic.Menus.MenuCommand mFile;
		private Crownwood.Magic.Menus.MenuCommand mInitWin;
		private Crownwood.Magic.Menus.MenuCommand mClose;
		private Crownwood.Magic.Menus.MenuCommand mFullScreen;
		private Crownwood.Magic.Menus.MenuCommand mLayout;
		private Crownwood.Magic.Menus.MenuCommand mShowOtherDBObject;
		private Crownwood.Magic.Menus.MenuCommand mShowSystemObject;
		private Garrevex.Windows.UI.DataGridThreading DGResult;
		private Garrevex.Windows.UI.TPanel flatResult;
		private Crownwood.Magic.Controls.TabPage TabResult;
		/// <summary>
		/// Baseline text for IsNotSaved; assigning it the editor's current text makes IsNotSaved
		/// false until that text changes again.
		/// </summary>
		internal string OldSQL;
		#endregion

		#region -- Member Variable------------------------------
		private System.Windows.Forms.ComboBox cmbGroup;
		/// <summary>
		/// Backing field for SQLChanged; assigning it directly would skip the visibility update on
		/// btnRebuildSQL and leave the button out of step with the flag.
		/// </summary>
		private bool m_SQLChanged = false;
		internal TSQLDialog OwnerDialog = null;
		public DBConnection Connection;
		private TDSN_TYPE DSN_TYPE;
		private string DSN_FullName;
		private TStringList HistorySQL;
		public string Caption;
		private string FileName;
		private string Remark;
		private bool BuildIngSQL;
		private Point TabLocation;
		private bool Draging;//DataGrid Sort Column是否拖拉移動中
		private System.Windows.Forms.CheckedListBox OrderColumn;
		private Garrevex.Windows.UI.FlatButton btnOrderUp;
		private Garrevex.Windows.UI.FlatButton btnOrderDown;
		private Garrevex.Windows.UI.FlatButton btnGroupUp;
		private Garrevex.Windows.UI.FlatButton btnGroupDown;
		private Garrevex.Windows.UI.FlatButton btnConditionUp;
		private Garrevex.Windows.UI.FlatButton btnConditionDown;
		private Garrevex.Windows.UI.FlatButton btnDisplayUp;
		private Garrevex.Windows.UI.FlatButton btnDisplayDown;
		private Garrevex.Windows.UI.FlatButton btnValid;
		/// <summary>
		/// Its Visible property is set by the SQLChanged setter, so it shows while the SQL is
		/// flagged as changed.
		/// </summary>
		private Garrevex.Windows.UI.FlatButton btnRebuildSQL;
		private Garrevex.Windows.UI.FlatButton btnSQLRefresh;
		private Garrevex.Windows.UI.FlatControl flatConditionGroupLeft;
		private Garrevex.Tool.SQLBuilder.Control.ConditionListGrid ConditionGroupList;
		private Garrevex.Windows.UI.FlatButton btnConditionGroupDown;
		private Garrevex.Windows.UI.FlatButton btnConditionGroupUp;
		private Garrevex.Windows.UI.FlatControl tPAreaBack;
		private System.Windows.Forms.Panel tPArea;
		private Garrevex.Windows.UI.TPanel PStatus1;
		private System.Windows.Forms.Label lblStatus2;
		/// <summary>
		/// Starts null, so Dispose disposes it only if a container has been assigned to it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Crownwood.Magic.Docking.DockingManager _dockManager = null;
		#endregion
		#region -- 屬性 ----------------------------------------
		/// <summary>
		/// The setter acts only when the new value differs from the stored one. For example, false
		/// to true shows btnRebuildSQL and stores true, and a second assignment of true does
		/// nothing.
		/// </summary>
		public bool SQLChanged {
			get { return this.m_SQLChanged; }
			set {
				if (this.SQLChanged != value) {
					this.btnRebuildSQL.Visible = value;
					this.m_SQLChanged = value;
				}
			}
		}
		/// <summary>
		/// True only when the editor holds non-whitespace text that differs from OldSQL. Editor "
		/// " gives false whatever OldSQL is; "SELECT 1" with OldSQL null gives true; "SELECT 1"
		/// with OldSQL "SELECT 1" gives false. The inequality check uses the untrimmed text, so
		/// adding a trailing space counts as a change.
		/// </summary>
		public bool IsNotSaved {
			get {
				if (this.MSQL.Text.Trim() != "" && this.OldSQL != this.MSQL.Text)
					return true;
				return false;
			}
		}
		#endregion

		protected override void WndProc(ref Message m)
		{
			// A message numbered 563 gets a message box and an early return, so base.WndProc and
			// the form's default handling never receive it; every other message passes straight to
			// the base.
			if(m.Msg == 563) {
				MessageBox.Show("");
				return;
			}
			base.WndProc (ref m);
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The container is disposed only on the explicit Dispose path; when called with
			// disposing false, only the base class runs, because managed objects may already have
			// been finalized.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region -- UNIONList --------------------------------------
		/// <summary>
		/// Created together with the form, so it is non-null from construction unless the public
		/// field is reassigned.
		/// </summary>
		public TUnionList UnionList = new TUnionList();
		/// <summary>
		/// Resource lookups through this manager go to the set with base name
		/// Garrevex.Tool.SQLBuilder.Resource.
		/// </summary>
		MyResourceManager res = new MyResourceManager("Garrevex.Tool.SQLBuilder.Resource");
		#endregion
		#region -- LiveUpadte --------------------
		private bool IsInterActive = false;
		private string Comment = "";
		#endregion
		private System.Windows.Forms.CheckBox cbListBox;
        private CheckBox chkShowHiddenObject;
		#region -- Undo Redo
		private string _priorSQL;
		private bool Moving = false;
		private int OldLeft = 0;
		private int OldTop = 0;
        #endregion
    }
}
