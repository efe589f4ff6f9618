/*
 * Shows one table, view, synonym or subquery as a movable, resizable box on a query-design
 * surface. Activate reads the object's column names with a query that returns no rows (or runs the
 * subquery itself) and fills ColList with a "*" row followed by the columns, mirrored in
 * m_AllColumns. Activate also rebuilds the context menu, so PopMenu stays null until an activation
 * succeeds. Create and the rename commands keep TName unique among sibling boxes by prompting in
 * loops. Pressing a column and dropping it on another box adds a TSQLLink, and the owner hears of
 * every change through the declared events.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using Garrevex.Data;
using Garrevex.Common;
using Garrevex.Data.Parser;
using Crownwood.Magic.Common;
using Crownwood.Magic.Menus;
using Crownwood.Magic.Win32;
using Garrevex.Data.DDL;
using Garrevex.Common.Resource;
using Garrevex.Windows.UI;
using Garrevex.Tool.SQLBuilder;

namespace Garrevex.Tool.SQLBuilder.Control
{
	/// <summary>
	/// TSQLTableA 的摘要说明。
	/// </summary>
	[ToolboxBitmap(typeof(TSQLTableA))]
	public class TSQLTableA : System.Windows.Forms.UserControl
	{
		#region 内部变量
		/// <summary>
		/// Holds which border part was pressed in TSQLTableA_MouseDown: 0 none, 1 top-left, 2 top,
		/// 3 top-right, 4 right, 5 bottom-right, 6 bottom, 7 bottom-left, 8 left.
		/// TSQLTableA_MouseMove resizes according to it until mouse-up resets it to 0.
		/// </summary>
		private byte ResizeType=0;
		private System.Windows.Forms.Panel TitlePanel;
		private System.Windows.Forms.Panel btnClose;
		private System.Windows.Forms.Panel btnUnLink;
		/// <summary>
		/// True between a left press on the title bar and the release; OldLeft and OldTop hold the
		/// press point in title-bar coordinates, so the box can follow the pointer by its offset
		/// from that point.
		/// </summary>
		private bool Moving=false;
		/// <summary>
		/// Set by a press on a column's text and used once by ColList_MouseMove to start
		/// DoDragDrop; every mouse-up and drag-leave clears it.
		/// </summary>
		private bool Draging=false;
		private int OldLeft=0;
		private int OldTop=0;
		/// <summary>
		/// Active state that picks the title bar's caption colours; set on enter, title press or
		/// scroll, and cleared on leave.
		/// </summary>
		private bool Entered=false;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private PopupMenu PopMenu;
		/// <summary>
		/// Row index of the column last pressed or reached with the arrow keys; the drop target
		/// reads it from the dragged box as the source column of a new link. It is -1 until the
		/// first press.
		/// </summary>
		private int _OldSelectIndex=-1;
		private Garrevex.Data.DBConnection m_Connection;
		private string m_ObjectName;
		private string m_AliasName;
		private Garrevex.Data.EnumObjectType m_ObjectType;
		private string m_SQL;
		/// <summary>
		/// Column names in ColList order, with "*" always at index 0, so code that wants real
		/// columns starts at 1 or treats position 0 as not found.
		/// </summary>
		private Garrevex.Common.TStringList m_AllColumns;
		private Garrevex.Windows.UI.FlatControl flatControl1;
		private MyResourceManager res;
		public TSQLColList ColList;
		/// <summary>
		/// Screen device context and the last focus frame drawn in screen coordinates during a
		/// title-bar move; DrawFocusRect inverts pixels, so drawing the same rect a second time
		/// erases it.
		/// </summary>
		private IntPtr ScreenDC;
		private RECT rect;
		#endregion
		#region 属性
		[Description("数据库连接")]
		public Garrevex.Data.DBConnection Connection
		{
			set{m_Connection=value;}
			get{ return m_Connection;}
		}
		public string ObjectName
		{
			get{return m_ObjectName;}
		}
		public string AliasName
		{
			get{return m_AliasName;}
		}
		/// <summary>
		/// Name that identifies the box among its siblings and in SQL: the alias when one is set,
		/// otherwise the object name. For a subquery the object name is empty, so the alias is the
		/// only name.
		/// </summary>
		public string TName
		{
			get{
				if (m_AliasName!="")
					return m_AliasName;
				else
					return m_ObjectName;
			}
		}
		public Garrevex.Data.EnumObjectType ObjectType
		{
			get{return m_ObjectType;}
		}
		public string SQL
		{
			set{m_SQL=value;}
			get{return m_SQL;}
		}
		/// <summary>
		/// Passes the stored SQL through SQLParser.TrimExp with the connection's DSN type; it needs
		/// Connection to be set.
		/// </summary>
		public string SQLOneLine
		{
			get{
				string strResult;
				OleCSNInfo of=Connection.GetOleCSNInfo();
				strResult=SQLParser.TrimExp(m_SQL,of.DSNType);
				return strResult;
			}
		}
		/// <summary>
		/// Live view of ColList's checked items; RebuildView copies it before reactivation clears
		/// the list.
		/// </summary>
		public CheckedListBox.CheckedItemCollection CheckedColList
		{
			get{return ColList.CheckedItems;}
		}
		public Garrevex.Common.TStringList AllColumns
		{
			get{return m_AllColumns;}
		}
		/// <summary>
		/// For a subquery, wraps the SQL in parentheses and follows it with the alias, asking
		/// SQLParser.ReplaceAllInSQL to replace each "\n" with "\n" plus six spaces (PadRight(5)
		/// plus one). Example: "select a\nfrom t" with alias q gives "(select a\n      from t) q".
		/// Any other type returns FullName, such as "orders o".
		/// </summary>
		public string FromClause
		{
			get{
				if (m_ObjectType==EnumObjectType.SubQuery)
					return "("+SQLParser.ReplaceAllInSQL(m_SQL,"\n","\n"+"".PadRight(5)+" ")+") "+ m_AliasName;
				else
					return FullName;
			}
		}
		#endregion
		#region 事件声明
		/// <summary>
		/// Raised by Close before the box leaves its parent.
		/// </summary>
		public event System.EventHandler Destroyed;
		public event TNameChangedHandler TNameChanged;
		/// <summary>
		/// Raised by AddComputeColumn with the aggregate keyword held in the menu item's Tag.
		/// </summary>
		public event GroupMenuClickHandler GroupMenuClick;
		public event ColumnCheckChangedHandler ColumnCheckChanged;
		/// <summary>
		/// Raised after RebuildView with the added columns, the removed columns and the previously
		/// checked columns that no longer exist.
		/// </summary>
		public event MultiColumnChangedHandler MultiColumnChanged;
		/// <summary>
		/// Raised by the unlink button and menu entry so the owner can drop every link that touches
		/// this box.
		/// </summary>
		public event System.EventHandler DeleteAllLink;
		#endregion
		#region 实现
		///<summary>
		///判断别名是否有效，原字符串会被修改，返回值为true 只表示方法处理成功
		///</summary>
		static public bool IsValidAliasName(ref string aAliasName,Garrevex.Common.TDSN_TYPE dsn_type)
		{
			// An empty alias means "no alias" and is accepted without asking NameConvention; any
			// other text is judged by the naming rules of the given DSN type. aAliasName is only
			// read here.
			if (aAliasName.Length>0)
			{
				Garrevex.Data.DDL.NameConvention nc=new NameConvention(dsn_type);
				return nc.IsValid(aAliasName);
			}
			return true;
		}
		//按照指定的表名查找一个表的实例。
		static public TSQLTableA FindByTableName(string aName,System.Windows.Forms.Control parentControl,Garrevex.Common.TDSN_TYPE dsnType)
		{
			// Names are compared with NameConvention.IsSame for the DSN type, so the database's
			// rules for case and quoting decide equality. Only direct children whose exact runtime
			// type is TSQLTableA are searched, and the first match is returned, or null if there
			// is none.
			Garrevex.Data.DDL.NameConvention nc=new NameConvention(dsnType);
			foreach(System.Windows.Forms.Control ctr in parentControl.Controls)
			{
				if (ctr.GetType()==typeof(TSQLTableA))
				{

					if (nc.IsSame(((TSQLTableA)ctr).TName,aName))
						return (TSQLTableA)ctr;
				}
			}
			return null;
		}
		//按照指定的表名查找一个表的实例。
		static public TSQLTableA FindByTableNameOld(string aName,System.Windows.Forms.Control parentControl)
		{
			// Same search as above but with exact, case-sensitive string equality and no DSN
			// rules.
			foreach(System.Windows.Forms.Control ctr in parentControl.Controls)
			{
				if (ctr.GetType()==typeof(TSQLTableA))
				{
					if(((TSQLTableA)ctr).TName==aName)
						return (TSQLTableA)ctr;
				}
			}
			return null;
		}
		///<summary>
		///按照指定的表名查找一个表的实例。
		///</summary>
		private bool FindByTableName(string aName)
		{
			// Without a parent there is nothing to compare against, so an error is shown and false
			// (no duplicate) is returned.
			if (this.Parent==null)
			{
				MessageBox.Show(res.GetString("FindByTableName.M1"),MessageboxTitle.Title.Error);
				return false;
			}
			NameConvention nc=null;
			// NameConvention is only built when a connection exists; without one the loop falls
			// back to plain string equality.
			if (m_Connection!=null)
				nc=new NameConvention(m_Connection.GetOleCSNInfo().DSNType);
			foreach(System.Windows.Forms.Control ctr in this.Parent.Controls)
			{
				// This box is skipped, so a box is never reported as clashing with its own name.
				if (ctr.GetType()==typeof(TSQLTableA) && !ctr.Equals(this))
				{
					if (m_Connection!=null)
					{
						if (nc.IsSame(((TSQLTableA)ctr).TName,aName))
							return true;
					}
					else
					{
						if (((TSQLTableA)ctr).TName==aName)
							return true;
					}
				}
			}
			return false;
		}
		///<summary>
		///将某列设置为选中状态
		///</summary>
		private bool SetOneColumnState(string columnName,bool isCheck)
		{
			for (int i=0;i<ColList.Items.Count;i++)
			{
				// Matches case-insensitively by lower-casing both sides and changes only the first
				// match. Returns false when no item matches. Changing the check raises ItemCheck
				// and so ColumnCheckChanged.
				if (ColList.Items[i].ToString().ToLower().CompareTo(columnName.ToLower())==0)
				{
					ColList.SetItemChecked(i,isCheck);
					return true;
				}
			}
			return false;
		}
		public bool SetCheckedColumn(string columnName)
		{
			return this.SetOneColumnState(columnName,true);
		}
		public bool SetUnCheckedColumn(string columnName)
		{
			return this.SetOneColumnState(columnName,false);
		}
		///<summary>
		///新建一个实例
		///</summary>
		static public TSQLTableA Create(string aTableName,string aAliasName,int x,int y,Garrevex.Data.DBConnection connection,Garrevex.Data.EnumObjectType objectType,System.Windows.Forms.Control parentControl)
		{
			// Validates the alias and makes sure the resulting TName is unused, builds the box and
			// activates it, and adds it to parentControl only on success. Any failure or a
			// cancelled prompt returns null, and nothing is added.
			System.Resources.ResourceManager rmStr=new System.Resources.ResourceManager(typeof(TSQLTableA));
			OleCSNInfo of=connection.GetOleCSNInfo();
			Garrevex.Common.TDSN_TYPE dsnType=of.DSNType;
			//验证别名的正确性
			if (!IsValidAliasName(ref aAliasName,dsnType))
			{
				// An alias that breaks the naming rules ends creation at once, before any
				// uniqueness check.
				MessageBox.Show(rmStr.GetString("Create.M1"),MessageboxTitle.Title.Information);
				return null;
			}
			//验证没有相同的名称
			bool aIsBadName=false;
			bool bResult=false;
			InputDialog bu=new InputDialog();
			//检查名称是否已经存在或不符合标识符的规则,如果已经存在或不符合标识符的规则则要求输入
			bool needInput=false;
			// The name checked for clashes is the alias, or the table name when the alias is
			// empty. A clash opens the "name taken" prompt and an invalid name opens the "bad
			// name" prompt.
			if(FindByTableName(aAliasName==""?aTableName:aAliasName,parentControl,connection.GetOleCSNInfo().DSNType)!=null)
			{
				aIsBadName=false;
				needInput=true;
			}
			else if (!IsValidAliasName(ref aAliasName,dsnType))
			{
				aIsBadName=true;
				needInput=true;
			}
			// Each pass lets the user edit aAliasName. Cancel returns null. A unique and valid
			// name ends the loop. A unique but invalid name switches to the bad-name prompt. A
			// name that still clashes repeats the loop with the same prompt kind.
			while(needInput)
			{
				if (aIsBadName)
					bResult=bu.Prompt(rmStr.GetString("Create.M4"),rmStr.GetString("Create.M3"),ref aAliasName);
				else
					bResult=bu.Prompt(rmStr.GetString("Create.M2"),rmStr.GetString("Create.M3"),ref aAliasName);
				if (!bResult)
					return null;
				//一个新名称验证
				if(FindByTableName(aAliasName==""?aTableName:aAliasName,parentControl,connection.GetOleCSNInfo().DSNType)==null)
				{
					if (IsValidAliasName(ref aAliasName,dsnType))
						break;
					aIsBadName=true;
				}
			}
			// The new box gets its connection and position before activation, because Activate
			// refuses to run without an open connection.
			TSQLTableA childTSQLTable=new TSQLTableA();
			childTSQLTable.Connection=connection;
			childTSQLTable.Left=x;
			childTSQLTable.Top=y;
			bool bActivateOK=false;
			if (objectType==EnumObjectType.SubQuery)
				bActivateOK=childTSQLTable.ActivateSubQuery(aTableName,aAliasName);
			else
				bActivateOK=childTSQLTable.Activate(aTableName,aAliasName,objectType);
			if (bActivateOK)
			{
				parentControl.Controls.Add(childTSQLTable);
				// Brought to the front so the new box is not hidden under existing ones.
				childTSQLTable.BringToFront();
				return childTSQLTable;
			}else
			{
				return null;
			}
		}
		#region 事件
		
		private void InverseSelect(object sender,EventArgs e)
		{
			// Starts at 1 so the "*" row keeps its state. Each toggle raises ColumnCheckChanged.
			for(int i=1;i<ColList.Items.Count;i++)
			{
				ColList.SetItemChecked(i,!ColList.GetItemChecked(i));
			}
		}
		#endregion
		#region
		/// <summary>
		/// Runs on every successful Activate and replaces the previous menu, so the entries follow
		/// the current object type. Rebuild appears only for subqueries and views, and copying the
		/// object name only for tables, views and synonyms. Selection, alias, DDL, open, aggregate,
		/// column-copy, unlink and close entries are always present.
		/// </summary>
		private void CreatePopMenu()
		{
			PopMenu=new PopupMenu();
			MenuCommand mc;
			
			ImageList imgGlobal=Crownwood.Magic.Common.ResourceHelper.LoadBitmapStrip(this.GetType(),
                "Garrevex.Tool.SQLBuilder.Resource.Menu.bmp",
                new Size(18,18),new Point(0,0));
			// res.GetString with a number looks up the menu caption; ImageIndex selects a picture
			// from the 18x18 strip loaded above.
			mc=new MenuCommand(res.GetString(1),new System.EventHandler(SelectAllColumn));
			mc.ImageList=imgGlobal;
			mc.ImageIndex=33;
			PopMenu.MenuCommands.Add(mc);
			mc=new MenuCommand(res.GetString(2),new System.EventHandler(UnSelectAllColumn));	
			PopMenu.MenuCommands.Add(mc);
			mc=new MenuCommand(res.GetString(3),new System.EventHandler(InverseSelect));	
			PopMenu.MenuCommands.Add(mc);
			PopMenu.MenuCommands.Add(new MenuCommand("-"));
			//Add aliasname
			mc=new MenuCommand(res.GetString(4),new System.EventHandler(ReNameAlias ));
			PopMenu.MenuCommands.Add(mc);
			mc=new MenuCommand(res.GetString(5),new System.EventHandler(RemoveAliasName ));
			PopMenu.MenuCommands.Add(mc);
			PopMenu.MenuCommands.Add(new MenuCommand("-"));
			if (m_ObjectType==EnumObjectType.SubQuery)
			{
				mc=new MenuCommand(res.GetString(6),new System.EventHandler(RebuildView));
				PopMenu.MenuCommands.Add(mc);
			}else if (m_ObjectType==EnumObjectType.View)
			{
				mc=new MenuCommand(res.GetString(7),new System.EventHandler(RebuildView));
				PopMenu.MenuCommands.Add(mc);
			}
			mc=new MenuCommand(res.GetString(8));
			// Both DDL sub-entries call the same handler, so they copy the same text.
			mc.MenuCommands.Add(new MenuCommand(res.GetString(9),new System.EventHandler(GetDDLToClipboard)));
			mc.MenuCommands.Add(new MenuCommand(res.GetString(10),new System.EventHandler(GetDDLToClipboard)));
			PopMenu.MenuCommands.Add(mc);
			mc=new MenuCommand(res.GetString(11));
			mc.ImageList=imgGlobal;
			mc.ImageIndex=32;
			MenuCommand mc1=new MenuCommand(res.GetString(12));
			mc1.Click+=new EventHandler(OpenTable);
			mc.MenuCommands.Add(mc1);
			mc1=new MenuCommand(res.GetString(13));
			mc1.Click+=new EventHandler(OpenTableRows);
			mc.MenuCommands.Add(mc1);
			PopMenu.MenuCommands.Add(mc);
			mc=new MenuCommand(res.GetString(14));
			mc1=new MenuCommand();
			mc1.Text=res.GetString(15);
            // The Tag holds the aggregate keyword that AddComputeColumn forwards through
            // GroupMenuClick.
            mc1.Tag="Sum";
			mc1.Click+=new EventHandler(AddComputeColumn);
			mc.MenuCommands.Add(mc1);
			mc1=new MenuCommand();
			mc1.Text=res.GetString(16);
            mc1.Tag="Avg";
			mc1.Click+=new EventHandler(AddComputeColumn);
			mc.MenuCommands.Add(mc1);
			mc1=new MenuCommand();
			mc1.Text=res.GetString(17);
            mc1.Tag="Count";
            mc1.Click+=new EventHandler(AddComputeColumn);
			mc.MenuCommands.Add(mc1);
			mc1=new MenuCommand();
            mc1.Text=res.GetString(18);
            mc1.Tag="Max";
			mc1.Click+=new EventHandler(AddComputeColumn);
			mc.MenuCommands.Add(mc1);
			mc1=new MenuCommand();
			mc1.Text=res.GetString(19);
            mc1.Tag="Min";
			mc1.Click+=new EventHandler(AddComputeColumn);
			mc.MenuCommands.Add(mc1);
			PopMenu.MenuCommands.Add(mc);
            if(m_ObjectType==EnumObjectType.Synonym||m_ObjectType==EnumObjectType.Table||m_ObjectType==EnumObjectType.View)
            {
                mc=new MenuCommand(res.GetString(20),new System.EventHandler(CopyObjectNameToClipord));
                PopMenu.MenuCommands.Add(mc);	
            }
			mc=new MenuCommand(res.GetString(23),new System.EventHandler(CopyColNameToClipord));
			PopMenu.MenuCommands.Add(mc);	

			//添加公共功能菜单
			
			PopMenu.MenuCommands.Add(new MenuCommand("-"));
			PopMenu.MenuCommands.Add(new MenuCommand(res.GetString(21),new System.EventHandler(btnUnLink_Click)));
			PopMenu.MenuCommands.Add(new MenuCommand(res.GetString(22),new System.EventHandler(btnClose_Click)));
			

		}
		private void GetDDLToClipboard(object sender,EventArgs e)
		{
			// A subquery has no stored object, so its own SQL is copied instead of DDL.
			if (this.ObjectType==EnumObjectType.SubQuery)
			{
				Clipboard.SetDataObject(SQL);
				return ;
			}
			ObjectDDL od=ObjectDDLManager.CreateAObjectDDL(this.ObjectName,Connection,this.ObjectType);
			string strDDL=od.GetDDL();
			// For a view the text from GetDDL is treated as the query body, so a "Create View name
			// as" header is put in front before copying.
			if (od.SchemaInfo.ObjectType==EnumObjectType.View)
			{
				strDDL="Create View "+od.SchemaInfo.ObjectName+" as \n" + strDDL;
			}
			Clipboard.SetDataObject(strDDL);
		}
		static public void OpenTable(Garrevex.Data.DBConnection connection,EnumObjectType ot,string objectName,Point location)
		{
			// Opens a non-modal TSQLDialog without a main menu. For a subquery, objectName already
			// holds the SQL text and is used as is; otherwise a plain "select * from" is built.
			TSQLDialog sqlDlg=new TSQLDialog();
			sqlDlg.ToolBoxIndex=6;
			sqlDlg.Connection=connection;
			sqlDlg.FormLocation=location;
			sqlDlg.OperateOption.HaveMainMenu=false;
			if(ot==EnumObjectType.SubQuery)
				sqlDlg.SQL=objectName;
			else
				sqlDlg.SQL="select * from "+objectName;
			sqlDlg.Show();
		}
		private void OpenTable(object sender,EventArgs e)
		{
			string strSQL=this.ObjectName;
			if (this.ObjectType==EnumObjectType.SubQuery)
				strSQL=this.SQL;

			// The dialog is placed 10 pixels right of and below the top-left corner of the form
			// that holds the box.
			OpenTable(this.Connection,this.ObjectType,strSQL,new Point(this.ParentForm.Left+10,this.ParentForm.Top+10));
		}
		static public void OpenTableRows(Garrevex.Data.DBConnection connection,EnumObjectType ot,string objectName,Point location)
		{
			MyResourceManager rmStr=new MyResourceManager(typeof(TSQLTableA));
			OleCSNInfo of=new OleCSNInfo(connection.OleCSN);
			Garrevex.Common.TDSN_TYPE dsnType=of.DSNType;
            // Row-limited opening is handled for SQL Server, Oracle and Access only; any other DSN
            // type gets a message naming the type and no dialog.
            switch(dsnType)
            {
                case TDSN_TYPE.DSN_MSSQL:
                case TDSN_TYPE.DSN_ORACLE:
                case TDSN_TYPE.DSN_MSACCESS:
		            #region 
		            // The prompt starts at 100 rows, and cancelling it opens nothing.
		            uint aValue=100;
		            InputDialog ud=new InputDialog();
		            if (!ud.Prompt(rmStr.GetString(1),rmStr.GetString(2),ref aValue)) return;
					TSQLDialog sqlDlg=new TSQLDialog();
					sqlDlg.ToolBoxIndex=6;
					sqlDlg.Connection=connection;
					sqlDlg.FormLocation=location;
					sqlDlg.OperateOption.HaveMainMenu=false;
					// Examples with 100 rows: SQL Server gives "select top 100 * from t", Oracle
					// gives "select * from t where RowNum<=100", and Access keeps "select * from
					// t" and passes the limit through ScriptOption.TopCount. A subquery is first
					// wrapped as "(sql) SubQuery".
					if(ot==EnumObjectType.SubQuery)
					{
						if (dsnType==TDSN_TYPE.DSN_MSSQL)
							sqlDlg.SQL="select top "+aValue.ToString()+" * from ("+objectName+") SubQuery";
						else if (dsnType==TDSN_TYPE.DSN_ORACLE)
							sqlDlg.SQL="select * from ("+objectName+") SubQuery where RowNum<="+aValue;
						else if (dsnType==TDSN_TYPE.DSN_MSACCESS)
						{	sqlDlg.SQL=objectName;sqlDlg.ScriptOption.TopCount=(int)aValue;}
					}
					else
					{
						if (dsnType==TDSN_TYPE.DSN_MSSQL)
							sqlDlg.SQL="select top "+aValue.ToString()+" * from "+ objectName;
						else if (dsnType==TDSN_TYPE.DSN_ORACLE)
							sqlDlg.SQL="select * from "+objectName+" where RowNum<="+aValue;
						else if (dsnType==TDSN_TYPE.DSN_MSACCESS)
						{	sqlDlg.SQL="select * from "+objectName;sqlDlg.ScriptOption.TopCount=(int)aValue;}
					}
					sqlDlg.Show();
                    #endregion
                    break;
                default:
                    MessageBox.Show(string.Format(rmStr.GetString(3), dsnType.ToString()), MessageboxTitle.Title.Information);
                    break;
            }
			
		}
		private void OpenTableRows(object sender,EventArgs e)
		{
			string strSQL=this.ObjectName;
			if (this.ObjectType==EnumObjectType.SubQuery)
				strSQL=this.SQL;
			OpenTableRows(this.Connection,this.ObjectType,strSQL,new Point(this.ParentForm.Left+10,this.ParentForm.Top+10));
		}
		private  void GetDDLByUserSet(object sender,EventArgs e)
		{

		}
		/// <summary>
		/// 重置别名
		/// </summary>
		private void ReNameAlias(object sender , EventArgs e)
		{
			// Loops until the alias is accepted or a prompt is cancelled. An unchanged name
			// returns, a name used by a sibling re-prompts, and a valid name is stored, repainted
			// and announced through TNameChanged with the old and the new TName.
			string oldName=m_AliasName;
			InputDialog ud=new InputDialog();
			string SaveName= m_AliasName;
			if(ud.Prompt(MessageboxTitle.Title.Information,res.GetString(1),ref SaveName))
			{
				while(true)
				{
					//没有改变,则直接返回
					if (SaveName==oldName)
						return;
					//检查是否有重名
					if (this.FindByTableName(SaveName))
					{
						if (!ud.Prompt(res.GetString(2), res.GetString(3), ref SaveName))
							return;
						else
							continue;
					}

					//检查是否正常
					OleCSNInfo of=new OleCSNInfo(this.Connection.OleCSN);
					if (IsValidAliasName(ref SaveName,of.DSNType))
					{
						// The old TName is captured before the alias changes so listeners receive
						// both names.
						string saveOldName=TName;
						m_AliasName=SaveName;
						TitlePanel.Refresh();
						if (this.TNameChanged!=null)
							this.TNameChanged(this,saveOldName,TName);
						return;
					}else
					{
						//创建表格输入框
						if (!ud.Prompt(res.GetString("Create.M4"), res.GetString("Create.M3"), ref SaveName))
							break;
					}
				}
			}
		}
		/// <summary>
		/// 删除别名
		/// </summary>
		private void RemoveAliasName(object Sender,EventArgs e)
		{
            // Subqueries keep their alias because it is their only name.
            if (m_ObjectType != EnumObjectType.SubQuery)
            {
                //检测是否有重名
				if (this.FindByTableName(m_ObjectName))
				{
					MessageBox.Show(res.GetString("RemoveAliasName.M1"), MessageboxTitle.Title.Information);
					return ;
				}
				string saveOldName=TName;
				m_AliasName="";
				TitlePanel.Refresh();
				if (this.TNameChanged!=null)
					this.TNameChanged(this,saveOldName,TName);
            }
		}



		/// <summary>
		/// 重建视图,此方法是静态方法为了方便其他类调用
		/// </summary>
		/// <param name="viewName"></param>
		/// <param name="strSQL"></param>
		/// <param name="conn"></param>
		static public void RebuildView(string viewName,string strSQL,Garrevex.Data.DBConnection conn)
		{

			// Splits any leading comment off the SQL, then builds a statement that redefines the
			// view for the connection's DSN type. Example with comment C and body B on Oracle: C +
			// "\nCreate Or Replace View v as \n" + B.
			MyResourceManager rmStr=new MyResourceManager(typeof(TSQLTableA));
			OleCSNInfo of=new OleCSNInfo(conn.OleCSN);
			//提取注释
			string strExecSQL="";
			string strNewSQL,strComment;

			strNewSQL=SQLParser.LTrimExp(strSQL,of.DSNType,out strComment); 
			// SQL Server uses Alter View. Access drops the view and creates it again in one text.
			// Oracle uses Create Or Replace. DB2 only shows a message, and other types return
			// without executing.
			if (SQLParser.TrimExp(strNewSQL,of.DSNType)!="")
			{
				Garrevex.Common.TDSN_TYPE dsnType=of.DSNType;
				switch(dsnType)
				{
					case Garrevex.Common.TDSN_TYPE.DSN_MSSQL:	//sql server 必须
						strExecSQL= strComment+"\nAlter View "+viewName+" as \n"+strNewSQL;
						break;
					case Garrevex.Common.TDSN_TYPE.DSN_MSACCESS:	//必须
						strExecSQL="Drop View "+viewName;
						strExecSQL=strExecSQL+"\n"+strComment+"\nCreate View "+viewName+" as \n"+strNewSQL;
						break;
					case Garrevex.Common.TDSN_TYPE.DSN_ORACLE: //可以
						strExecSQL=strComment+"\nCreate Or Replace View "+viewName+" as \n"+strNewSQL;
						break;
					case Garrevex.Common.TDSN_TYPE.DSN_DB2:	//不可用，但不排除有Alter  View 语句
						MessageBox.Show(rmStr.GetString("RebuildView.M1"),MessageboxTitle.Title.Information);
						return;
					case Garrevex.Common.TDSN_TYPE.DSN_SYBASE:
					case Garrevex.Common.TDSN_TYPE.DSN_INFORMIX:
						return;
					default:
						return;
				}
			}
			//开始创建
			try
			{
				// A failed execution is reported in an ExceptionDialog and not rethrown, so
				// callers carry on either way.
				conn.CEO.Execute(strExecSQL);
			}
			catch(Exception e)
			{
				ExceptionDialog.Show(rmStr.GetString("RebuildView.M2"),MessageboxTitle.Title.Error,e.Message);
			}
		}

		/// <summary>
		/// 重建 视图的定义，其中包括一个保存功能。
		/// </summary>
		private void RebuildView(object sender,EventArgs e)
		{
			//打开一个编辑视图窗口。
			TSQLDialog sqlDlg=new TSQLDialog();
			// The editor may change and save the SQL but not run it. ORDER BY is turned off and
			// UNION allowed, since the text becomes a view or subquery definition.
			sqlDlg.Connection=this.Connection;
			sqlDlg.ShowWhichObjects=new WillShowObject(this.Connection.GetOleCSNInfo().DSNType);
			sqlDlg.SQL=this.SQL;
			sqlDlg.Caption="SQL Builder & Parser C#";
			sqlDlg.OperateOption.IsAllowExcuteSQL=false;
			sqlDlg.OperateOption.IsAllowGetDDL=true;
			sqlDlg.OperateOption.IsAllowParseFile=true;
			sqlDlg.OperateOption.IsAllowSaveSQLToFile=true;
			sqlDlg.OperateOption.IsSQLReadOnly=false;
			sqlDlg.OperateOption.RsReadOnly=true;
			sqlDlg.ScriptOption.IsAllowOrderBy=false;
			sqlDlg.ScriptOption.IsAllowUnion=true;
			
			#region 处理视图重建的情形
			//验证OK
			if (sqlDlg.ShowDialog()!=DialogResult.OK) return;
			#region 定义为 VIEW 时直接重建定义
			// Only a real view is altered in the database; a subquery's new SQL lives in this box
			// alone.
			if (this.ObjectType==EnumObjectType.View)
			{
				//重建视图
				RebuildView(this.ObjectName,sqlDlg.SQL,this.Connection);
			}
			#endregion
			#endregion

			// Checked columns and all old column names are copied now, because the reactivation
			// below clears ColList and m_AllColumns.
			Garrevex.Common.TStringList colNames=new TStringList();
			colNames.AddRange(this.CheckedColList);
			//取得原来的所有列名
			Garrevex.Common.TStringList aListAllCols=new TStringList();
			aListAllCols.AddRange(this.AllColumns);
			// Drops "*" so only real old columns are compared.
			aListAllCols.RemoveAt(0);
            #region 以下内容用你于重建本表。以及更改与其他表相连的连接状态。
			//重建本表
            if(this.ObjectType == EnumObjectType.View)
            {
                //如果是视图则重建视图
                Activate(m_ObjectName,m_AliasName,EnumObjectType.View);
            }else if (this.ObjectType == EnumObjectType.SubQuery)
            {
                //如果是是表达式也重建表达式
                this.ActivateSubQuery(sqlDlg.SQL,this.AliasName);
            }
			//求出新列名和旧列名的差集

			Garrevex.Common.TStringList aNotInder=new TStringList();

			// aNotInder collects old columns missing from the new list (removed).
			foreach(string str in aListAllCols)
			{
				if (this.AllColumns.IndexOf(str)<0)
					aNotInder.Add(str);
			}
			//求出新增的列
			Garrevex.Common.TStringList oldInder=new TStringList();
			// oldInder collects new columns that were not there before (added); "*" is excluded.
			foreach(string str in this.AllColumns)
			{
				if (str!="*" && aListAllCols.IndexOf(str)<0)
					oldInder.Add(str);
			}
			//先清除原来的选中状态，以免后面的变更通知更改。
			ColumnCheckChangedHandler ColTmp=this.ColumnCheckChanged;
			this.ColumnCheckChanged=null;
			Garrevex.Common.TStringList columnError=new TStringList();
			
			foreach(string str in colNames)
			{
				int iPos=ColList.Items.IndexOf(str);
				if (iPos>=0)
					ColList.SetItemChecked(iPos,true);
				else
					columnError.Add(str);
			}
			this.ColumnCheckChanged=ColTmp;
			// Rebinds or deletes links whose columns changed before the owner is told.
			this.ReBoundLink();
			//通知通知要重建连接。
			if (this.MultiColumnChanged!=null)
				MultiColumnChanged(this,oldInder,aNotInder,columnError);
			#endregion 以下内容用你于重建本表。
		}
		private void CopyColNameToClipord(object sender,EventArgs e)
		{
			// Index 0 is "*" and -1 means no selection, so only a real column name is copied.
			if (ColList.SelectedIndex>0)
				System.Windows.Forms.Clipboard.SetDataObject(ColList.Items[ColList.SelectedIndex].ToString(),true);
		}
		private void CopyObjectNameToClipord(object sender,EventArgs e)
		{
			System.Windows.Forms.Clipboard.SetDataObject(m_ObjectName,true);
		}
		private void UnSelectAllColumn(object sender,EventArgs e)
		{
			for(int i=1;i<ColList.Items.Count;i++)
			{
				ColList.SetItemChecked(i,false);
			}
		}
		/// <summary>
		/// 选中所有字段
		/// </summary>
		private void SelectAllColumn(object sender,EventArgs e)
		{
			for(int i=1;i<ColList.Items.Count;i++)
			{
				ColList.SetItemChecked(i,true);
			}

		}
		private void AddComputeColumn(object sender,EventArgs e)
		{
			// Forwards the aggregate keyword from the clicked item's Tag; nothing is raised when
			// no one listens.
			if (sender is MenuCommand && GroupMenuClick!=null)
			{
				this.GroupMenuClick(this,((MenuCommand)sender).Tag as string);
			}
		}

		#endregion

		public bool Activate(string aTableName,
			string aAliasName)
		{
			// Two-argument form that always activates the object as a table.
			return Activate(aTableName,aAliasName,EnumObjectType.Table);
		}

		/// <summary>
		/// 根据输入参数大初始自己
		/// </summary>
		/// <param name="ATableName">原始表名</param>
		/// <param name="aAliasName">表的别名</param>
		/// <returns>成功或失败</returns>
		public bool Activate(string ATableName,
            string aAliasName,Garrevex.Data.EnumObjectType _ObjectType) {
			// Stores the new identity and clears any previous SQL, then loads the columns; a
			// view's SQL is filled again from its DDL inside Activate.
			m_ObjectName=ATableName;
			m_AliasName=aAliasName;
			m_SQL="";
			m_ObjectType=_ObjectType;
			return Activate();
		}

		#region
		internal bool Activate()
		{
			// Fails without an open connection or with type None. Tables, views and synonyms need
			// a non-empty name, a subquery uses m_SQL as the query, and any other type fails.
			if (Connection==null || Connection.State != System.Data.ConnectionState.Open )
				return false;
			//根据此类型创建SQL语句
			if (m_ObjectType==Garrevex.Data.EnumObjectType.None)
				return false;
			string strSQL;
			if  (m_ObjectType==Garrevex.Data.EnumObjectType.Table || 
				m_ObjectType==Garrevex.Data.EnumObjectType.View || 
				m_ObjectType==EnumObjectType.Synonym)
			{
				if (m_ObjectName=="")
					return false;
				// "where 1=0" returns no rows, but the reader still carries the column names, so
				// the schema is read without fetching data.
				strSQL="select * from "+m_ObjectName+ " where 1=0";
                if (ObjectType == EnumObjectType.View)
                {
                    //对于视图加载加载视图的SQL文件
                    ObjectDDL od = ObjectDDLManager.CreateAObjectDDL(ObjectName, Connection, ObjectType);
                    // A view's definition is loaded into SQL so the rebuild editor opens with it.
                    SQL = od.GetDDL();
                }
			}
			else if (m_ObjectType==Garrevex.Data.EnumObjectType.SubQuery)
			{
				strSQL=m_SQL;
			}else
			{
				return false;
			}

			IDataReader reader;
			try
			{
				// A failing query is reported and returns false before anything is cleared, so the
				// previous columns stay in place.
				reader=Connection.CEO.GetReader(strSQL);
			}catch(System.Exception e)
			{
                ExceptionDialog.Show(res.GetString("Activate.M1"), MessageboxTitle.Title.Error, e.Message);
				return false;
			}

			//开始构造，清除原来的所有数据
			this.ColList.Items.Clear();
			// "*" is always item 0 of both lists, and the code elsewhere skips index 0 because of
			// it.
			ColList.Items.Add("*");

			m_AllColumns.Clear();
			m_AllColumns.Add("*");

			OleCSNInfo of=new OleCSNInfo(Connection.OleCSN);
			Garrevex.Common.TDSN_TYPE dsnType=of.DSNType;
			NameConvention nc=new NameConvention(dsnType);
			for(int i=0;i<reader.FieldCount;i++)
            {
                // GetRealName applies the DSN naming rules to each reader column name before it is
                // listed.
                string realName = nc.GetRealName(reader.GetName(i));
				ColList.Items.Add(realName);
				m_AllColumns.Add(realName);
			}
			// The reader is closed before the key, comment and DDL lookups below use the same
			// connection.
			reader.Close();

			//主键设置
			if (ObjectType==EnumObjectType.Table)
			{
				// Primary key columns are only looked up for tables and are handed to ColList when
				// the lookup returns a list.
				Garrevex.Data.DDL.PrimaryKeyDDL pkDDL=new Garrevex.Data.DDL.PrimaryKeyDDL(ObjectName,Connection);
				Garrevex.Common.TStringList aKeys=pkDDL.GetPrimaryKey();
				if (aKeys!=null)
				{
					ColList.SetPrimaryKey(aKeys);
				}
			}

			//设置显示及备注的活动提示信息。

			//添加ColTip
			SetTip();
			SetColTip();

		    // The box is resized to fit the new columns before the title repaint and menu rebuild.
		    SetNormalSize();

			//Set Title Cap
			TitlePanel.Refresh();
			//构造一个POPMENU
			CreatePopMenu();
			
			return true;
		}
		/// <summary>
		/// 设置备注
		/// </summary>
		private void SetTip()
		{
			// A new ToolTip is made on every call. A subquery shows its SQL over the title bar,
			// and other objects show their comment only when it is non-empty.
			ToolTip tip=new ToolTip();
			tip.ShowAlways=true;
			if (m_ObjectType==EnumObjectType.SubQuery)
				tip.SetToolTip(TitlePanel,m_SQL);
			else
			{
				ObjectCommentDDL ocDDL=new ObjectCommentDDL(ObjectName,Connection,ObjectType);
				string objComment=ocDDL.GetObjectComment();
				if (objComment!="")
				    tip.SetToolTip(TitlePanel,objComment);
			}
		}
		/// <summary>
		/// 设置列备注
		/// </summary>
		private void SetColTip()
		{
			if (ObjectType!=EnumObjectType.SubQuery)
			{
				TabColCommentDDL tcDDL=new TabColCommentDDL(this.ObjectName,this.Connection,this.ObjectType);
				DataTable  dt=tcDDL.GetColumnComment();
				if (dt==null)
					return;
				if (dt.Rows.Count<=0)
					return;
				//创建一个列注释的
				ToolTip tip=new ToolTip();
				tip.ShowAlways=true;
				string strComment="";
				// The first column of the comment table is made its key, so Rows.Find looks rows
				// up by column name.
				dt.PrimaryKey=new DataColumn[]{dt.Columns[0]};
				// Builds one tooltip line per column in list order, skipping "*"; a column without
				// a comment adds a blank line. Example: columns id and name with only id commented
				// "key" give "id:key\n ".
				for(int i=1;i<this.ColList.Items.Count;i++)
				{
					if (strComment!="")
						strComment+="\n";
					DataRow dr=dt.Rows.Find(ColList.Items[i]);
					if (dr!=null)
						strComment+=dr[0].ToString()+":"+dr[1].ToString();
					else
						strComment+=" ";
				}
				if (strComment!="")
					tip.SetToolTip(this.ColList,strComment);
			}
		}


		#endregion

		#region 创建一个SUBQUERY条目
		/// <summary>
		/// 子查询类型的数据源,simple只做简单处理不它其他处理
		/// </summary>
		public bool ActivateSubQuery(string strSQL,string aAliasName)
		{
			// The object name is emptied, so TName and FullName both come from the alias.
			m_ObjectName="";
			m_AliasName=aAliasName;
			m_SQL=strSQL;
			m_ObjectType=EnumObjectType.SubQuery;
			
			return Activate();
		}
		static public TSQLTableA ActivateSubQuery(string strSQL,string aAliasName,int x,int y,Garrevex.Data.DBConnection connection,System.Windows.Forms.Control parentControl)
		{
			// Builds and activates a subquery box without the name prompts of Create and without
			// bringing it to the front; the box is added to the parent only when activation
			// succeeds.
			TSQLTableA childTSQLTable=new TSQLTableA();
			childTSQLTable.Connection=connection;
			childTSQLTable.Left=x;
			childTSQLTable.Top=y;
			if (childTSQLTable.ActivateSubQuery(strSQL,aAliasName))
			{
				parentControl.Controls.Add(childTSQLTable);
				return childTSQLTable;
			}else
			{
				return null;
			}
		}

		#endregion

		/// <summary>
		///Set Resize panel to Max Size.
		/// </summary>
		private void SetMaxSize()
		{
            #region 计算显示高度
            // Height fits every item: ItemHeight times Count plus 2, plus 9 and the title height.
            // Example: 21 items of 13 pixels and a 14-pixel title give 273+2+9+14 = 298.
            int iHeight = ColList.ItemHeight * ColList.Items.Count + 2;
            iHeight = iHeight + 9 + TitlePanel.Height;
            this.Height = iHeight;

            int w1, w2;
            Graphics g = TitlePanel.CreateGraphics();
            // w1 is the caption width plus both title buttons and 14 pixels of margin.
            w1 = 10 + (int)g.MeasureString(Caption, TitlePanel.Font).Width + btnClose.Width + btnUnLink.Width + 4;
            g.Dispose();
            #endregion 计算显示高度
            #region 计算显示宽度

            int _count = this.DisplayRowNum;
		    w2 = 0;
            g = ColList.CreateGraphics();
            // w2 is the widest item text measured from TopIndex up to index DisplayRowNum-1, plus
            // 18 for the checkbox, 20 more when not every item fits, and 5 for borders. The wider
            // of w1 and w2 becomes the width.
            w2 = (int)g.MeasureString(ColList.Items[ColList.TopIndex].ToString(), ColList.Font).Width;
		    for (int i = ColList.TopIndex + 1; i < this.DisplayRowNum; i++)
            {
                if (w2 < (int)g.MeasureString(ColList.Items[i].ToString(), ColList.Font).Width)
                    w2 = (int)g.MeasureString(ColList.Items[i].ToString(), ColList.Font).Width;
            }
            g.Dispose();
			w2 = w2 + 18;
			if (_count < ColList.Items.Count)
				w2 = w2 + 20;
			w2 = w2 + 3 + 2;

            this.Width = w1 > w2 ? w1 : w2;
            #endregion
		}

		public int DisplayRowNum
		{
			get
			{
				// Counts the whole rows that fit in the list's height, capped at the item count.
				// Example: height 144 and item height 12 give 12, but only 5 when there are 5
				// items.
				int aValues=ColList.Height/ColList.ItemHeight;
				aValues=(aValues>ColList.Items.Count?ColList.Items.Count:aValues);
				return aValues;
			}
		}

		/// <summary>
		/// Set resize panle to Normal Size
		/// </summary>
		private void SetNormalSize()
		{
			int iHeight;
            // The list is sized for at most 10 rows. Example: 25 items of 12 pixels and a 14-pixel
            // title give 120+2+9+14 = 145.
            iHeight = ColList.ItemHeight * (ColList.Items.Count<10?ColList.Items.Count:10);
			iHeight=iHeight+2;
			iHeight=iHeight+9+TitlePanel.Height;
			this.Height=iHeight;
			// Repaints at the new height before the widths are measured from the visible rows.
			this.Refresh();
			int w1,w2;
			Graphics g=TitlePanel.CreateGraphics();
            w1 = 10 + (int)g.MeasureString(Caption, TitlePanel.Font).Width + btnClose.Width + btnUnLink.Width + 6;
			g.Dispose();
			//按实际显示计算，而不是拉伸后的计算。
			int _count=this.DisplayRowNum;
			w2=0;
			g=ColList.CreateGraphics();
			// An empty list or no top index measures as zero width.
			if (ColList.TopIndex>=0 && ColList.Items.Count>0)
				w2=(int)g.MeasureString(ColList.Items[ColList.TopIndex].ToString(),ColList.Font).Width;
			else
				w2=0;
			for(int i=ColList.TopIndex+1;i<this.DisplayRowNum;i++)
			{
				if (w2<(int)g.MeasureString(ColList.Items[i].ToString(),ColList.Font).Width)
					w2=(int)g.MeasureString(ColList.Items[i].ToString(),ColList.Font).Width;
			}
            g.Dispose();
			w2=w2+18;
			if (_count<ColList.Items.Count)
				w2=w2+20;
            w2 = w2 + 3 + 2;
            this.Width = w1 > w2 ? w1 : w2;
            // Width never drops below 120 pixels, so short names still leave room for the title
            // buttons.
            if (this.Width < 120)
                this.Width = 120;
        }
		
		/// <summary>
		/// Text painted on the title bar and measured for width; same as FullName.
		/// </summary>
		public string Caption
		{
			get{return FullName;}
		}

		public TSQLTableA()
		{
			// Starts with type None and empty names, so Activate refuses until a type is given;
			// CheckOnClick makes a single click toggle a column.
			InitializeComponent();
			m_AllColumns=new TStringList();
			this.SetStyle(ControlStyles.ResizeRedraw,true);
			ColList.CheckOnClick=true;
			m_ObjectType=EnumObjectType.None;
			SQL="";
			m_ObjectName="";
			m_AliasName="";
			Connection=null;
			res=new MyResourceManager(typeof(TSQLTableA));
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the component container when one was created, then lets the base class
			// clean up.
			if (disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// Lays out the title bar at (4,4) with the unlink and close buttons docked right, and a
		/// bordered FlatControl at (4,19) holding ColList at (1,1). It wires every mouse, drag,
		/// paint and key handler; Enter and Leave both go to TSQLTableA_GotFocus.
		/// </summary>
		private void InitializeComponent()
		{
			this.TitlePanel = new System.Windows.Forms.Panel();
			this.btnUnLink = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Panel();
			this.flatControl1 = new Garrevex.Windows.UI.FlatControl();
			this.ColList = new TSQLColList();
			this.TitlePanel.SuspendLayout();
			this.flatControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// TitlePanel
			// 
			this.TitlePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TitlePanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.TitlePanel.Controls.Add(this.btnUnLink);
			this.TitlePanel.Controls.Add(this.btnClose);
			this.TitlePanel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.TitlePanel.Location = new System.Drawing.Point(4, 4);
			this.TitlePanel.Name = "TitlePanel";
			this.TitlePanel.Size = new System.Drawing.Size(168, 14);
			this.TitlePanel.TabIndex = 0;
			this.TitlePanel.Resize += new System.EventHandler(this.TitlePanel_Resize);
			this.TitlePanel.Enter += new System.EventHandler(this.TitlePanel_Enter);
			this.TitlePanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitlePanel_MouseUp);
			this.TitlePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.TitlePanel_Paint);
			this.TitlePanel.DoubleClick += new System.EventHandler(this.TitlePanel_DoubleClick);
			this.TitlePanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TitlePanel_MouseMove);
			this.TitlePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitlePanel_MouseDown);
			// 
			// btnUnLink
			// 
			this.btnUnLink.BackColor = System.Drawing.SystemColors.Control;
			this.btnUnLink.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnUnLink.Location = new System.Drawing.Point(140, 0);
			this.btnUnLink.Name = "btnUnLink";
			this.btnUnLink.Size = new System.Drawing.Size(14, 14);
			this.btnUnLink.TabIndex = 99;
			this.btnUnLink.Click += new System.EventHandler(this.btnUnLink_Click);
			this.btnUnLink.Paint += new System.Windows.Forms.PaintEventHandler(this.btnUnLink_Paint);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClose.Location = new System.Drawing.Point(154, 0);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(14, 14);
			this.btnClose.TabIndex = 100;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.btnClose.Paint += new System.Windows.Forms.PaintEventHandler(this.btnClose_Paint);
			// 
			// flatControl1
			// 
			this.flatControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.flatControl1.BackColor = System.Drawing.SystemColors.Window;
			this.flatControl1.BorderColor = System.Drawing.Color.Gray;
			this.flatControl1.Controls.Add(this.ColList);
			this.flatControl1.Location = new System.Drawing.Point(4, 19);
			this.flatControl1.Name = "flatControl1";
			this.flatControl1.Size = new System.Drawing.Size(168, 153);
			this.flatControl1.TabIndex = 2;
			// 
			// ColList
			// 
			this.ColList.AllowDrop = true;
			this.ColList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ColList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ColList.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.ColList.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.ColList.Location = new System.Drawing.Point(1, 1);
			this.ColList.Name = "ColList";
			this.ColList.Size = new System.Drawing.Size(166, 144);
			this.ColList.TabIndex = 2;
			this.ColList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ColList_KeyDown);
			this.ColList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColList_MouseDown);
			this.ColList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ColList_MouseUp);
			this.ColList.DragOver += new System.Windows.Forms.DragEventHandler(this.ColList_DragOver);
			this.ColList.DragDrop += new System.Windows.Forms.DragEventHandler(this.ColList_DragDrop);
			this.ColList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ColList_MouseMove);
			this.ColList.DragLeave += new System.EventHandler(this.ColList_DragLeave);
			this.ColList.ScrollChanged += new ScrollChangedHandler(this.ColList_ScrollChanged);
			this.ColList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ColList_ItemCheck);
			// 
			// TSQLTableA
			// 
			this.AllowDrop = true;
			this.Controls.Add(this.flatControl1);
			this.Controls.Add(this.TitlePanel);
			this.Name = "TSQLTableA";
			this.Size = new System.Drawing.Size(176, 176);
			this.Enter += new System.EventHandler(this.TSQLTableA_GotFocus);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TSQLTableA_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TSQLTableA_Paint);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TSQLTableA_KeyDown);
			this.Leave += new System.EventHandler(this.TSQLTableA_GotFocus);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.TSQLTableA_DragOver);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TSQLTableA_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TSQLTableA_MouseDown);
			this.TitlePanel.ResumeLayout(false);
			this.flatControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        #region ----------------------------------------------------------内部方法
		public string FullName
		{
			get{return GetFullName(' ');}
		}
		public string GetFullName(char separateChar)
		{
            // A subquery returns its alias, and an object without an alias returns its name. The
            // separator '(' gives "name(alias)" and any other character joins them. Example:
            // orders and o with ' ' give "orders o".
            if (m_ObjectType == EnumObjectType.SubQuery)
                return this.m_AliasName;
			else if (m_AliasName=="" )
				return m_ObjectName;
			else if (separateChar=='(')
				return m_ObjectName+"("+this.m_AliasName+")";
			else
				return m_ObjectName+separateChar+m_AliasName;
		}

		/// <summary>
		/// Returns a column row's Y in the parent's coordinates, measured from the list's visible
		/// top. A row below the visible area is clamped to the list's bottom, and a row scrolled
		/// above it uses GetItemY(-1).
		/// </summary>
		public int GetRowY(int col)
		{
			System.Drawing.Point aPoint=new Point(0,0);
			//之前添加了FlatControl，列表框坐标不变
			aPoint.X=ColList.Left;

			if (col-ColList.TopIndex>=0)
			{
				//之前添加了FlatControl
				aPoint.Y=this.flatControl1.Top+ColList.GetItemY(col-ColList.TopIndex);
				if (aPoint.Y>(flatControl1.Top+ColList.Height))
					aPoint.Y=flatControl1.Top+ColList.Height;
			}
			else
				aPoint.Y=this.flatControl1.Top+ColList.GetItemY(-1);

			// Offsetting by Location turns box coordinates into parent coordinates; the X set
			// above is not part of the result.
			aPoint.Offset(this.Location);
			return aPoint.Y;
		}
		#endregion 内部方法结束
		#region
		private void TSQLTableA_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // Clears the box and draws a one-pixel grey frame on its outer edge.
            e.Graphics.Clear(BackColor);
			e.Graphics.DrawLine(new Pen(Color.Gray),
                0,0, Width - 1, 0);
            e.Graphics.DrawLine(new Pen(Color.Gray),
                0, 0, 0, Height - 1);
            e.Graphics.DrawLine(new Pen(Color.Gray),
                Width-1, 0, Width - 1 , Height-1 );
            e.Graphics.DrawLine(new Pen(Color.Gray),
                0, Height - 1 , Width - 1, Height-1 );
		}

		private void TitlePanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//处理颜色
			
			Color clStart,clEnd,clFont;
			// Active and inactive states use different gradient end colours and caption text
			// colours.
			if (Entered)
			{
				clStart=SystemColors.ActiveCaption;
				clEnd=Color.FromArgb(166,202,240);
				clFont=SystemColors.ActiveCaptionText;
			}
			else
			{
				clStart=SystemColors.InactiveCaption;
				clEnd=Color.FromArgb(192,192,192);
				clFont=SystemColors.InactiveCaptionText;
			}

			// An angle of 360 makes the gradient run left to right across the whole title bar; the
			// caption is drawn 10 pixels in and 2 down.
			LinearGradientBrush lgb=new LinearGradientBrush(TitlePanel.ClientRectangle,clStart,clEnd,360);
			e.Graphics.FillRectangle(lgb,e.ClipRectangle);
			SolidBrush sb=new SolidBrush(clFont);
			e.Graphics.DrawString(Caption,this.Font,sb,10,2);
		}

		private void TitlePanel_Resize(object sender, System.EventArgs e)
		{
			// The gradient is tied to the panel's size, so it is redrawn after every resize.
			TitlePanel.Refresh();
		}

		private void btnClose_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws a raised button: white top and left edges, black bottom and right edges, then
			// an X two pixels wide.
			e.Graphics.FillRectangle(new SolidBrush(btnClose.BackColor),1,1,btnClose.Width-2,btnClose.Height-2);
			e.Graphics.DrawLine(new Pen(Color.White),0,0,0,btnClose.Height-1);
			e.Graphics.DrawLine(new Pen(Color.White),0,0,btnClose.Width-1,0);

            e.Graphics.DrawLine(new Pen(Color.Black), 0, btnClose.Height - 1, btnClose.Width - 1, btnClose.Height - 1);
            e.Graphics.DrawLine(new Pen(Color.Black), btnClose.Width - 1, 0, btnClose.Width - 1, btnClose.Height - 1);

			#region 绘制一个叉叉
			e.Graphics.DrawLine(new Pen(Color.Black),3,4,btnClose.Width-6,btnClose.Height-5);
			e.Graphics.DrawLine(new Pen(Color.Black),4,4,btnClose.Width-5,btnClose.Height-5);

			e.Graphics.DrawLine(new Pen(Color.Black),3,btnClose.Height-5,btnClose.Width-6,4);
			e.Graphics.DrawLine(new Pen(Color.Black),4,btnClose.Height-5,btnClose.Width-5,4);
			#endregion
		}

		private void btnUnLink_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Same raised frame as the close button, with two horizontal lines as the glyph.
			e.Graphics.FillRectangle(new SolidBrush(btnUnLink.BackColor),1,1,btnUnLink.Bounds.Width-2,btnUnLink.Bounds.Height-2);
			e.Graphics.DrawLine(new Pen(Color.White),0,0,0,btnUnLink.Height-1);
			e.Graphics.DrawLine(new Pen(Color.White),0,0,btnUnLink.Width-1,0);

            e.Graphics.DrawLine(new Pen(Color.Black), 0, btnUnLink.Height - 1, btnUnLink.Width - 1, btnUnLink.Height - 1);
            e.Graphics.DrawLine(new Pen(Color.Black), btnUnLink.Width - 1, 0, btnUnLink.Width - 1, btnUnLink.Height - 1);
            
            #region 绘制一次删除线
            e.Graphics.DrawLine(new Pen(Color.Black), 4, btnUnLink.Bounds.Height - 6, btnUnLink.Bounds.Width - 6, btnUnLink.Bounds.Height - 6);
            e.Graphics.DrawLine(new Pen(Color.Black), 4, btnUnLink.Bounds.Height - 5, btnUnLink.Bounds.Width - 6, btnUnLink.Bounds.Height - 5);
            #endregion
        }

		#region
		/// <summary>
		/// Hit-tests 5-pixel bands along the border in order, so corners are checked before the
		/// edges next to them. Example with Width 176: a press at (174,80) sets 4 (right edge) and
		/// one at (80,2) sets 2 (top edge). A press away from the border clears ResizeType.
		/// </summary>
		private void TSQLTableA_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Focus();
			if (e.Y<5 && e.X<5)
			{
				this.Cursor=Cursors.SizeNWSE;
				ResizeType=1;
				return;
			}
			if (e.Y+5>=0 && e.Y<=5 && e.X>5 && e.X<Width-5)
			{
				this.Cursor = Cursors.SizeNS ;
				ResizeType=2;
				return;
			}
			if (e.Y+5>=0 && e.Y+5<=10 && e.X>=Width-5 && e.X<=Width+5)
			{
				this.Cursor= Cursors.SizeNESW;
				ResizeType=3;
				return;
			}
			if (e.X>=Width-5 && e.X<=Width+5 && e.Y>5 && e.Y<Height-5)
			{
				this.Cursor= Cursors.SizeWE;
				ResizeType=4;
				return;
			}
			if (e.X>=Width-5 && e.X<=Width+5 && e.Y>=Height-5 && e.Y<=Height+5)
			{
				this.Cursor= Cursors.SizeNWSE;
				ResizeType=5;
				return;
			}
			if (e.X>5 && e.X<Width-5 && e.Y>=Height-5 && e.Y<=Height+5)
			{
				this.Cursor= Cursors.SizeNS;
				ResizeType=6;
				return;
			}
			if (e.X>=-5 && e.X<=5 && e.Y>=Height-5 && e.Y<=Height+5)
			{
				this.Cursor= Cursors.SizeNESW;
				ResizeType=7;
				return;
			}
			if (e.X>=-5 && e.X<=5 && e.Y>5 && e.Y<Height-5)
			{
				this.Cursor= Cursors.SizeWE;
				ResizeType=8;
				return;
			}
			ResizeType=0;
			this.Cursor=Cursors.Default;
			return ;
		}

		

		private void TSQLTableA_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Sets the hover cursor from the pointer's position alone, whether or not a button is
			// held.
			if((e.X>=Width-5 && e.X<=Width+5 && e.Y>=-5 && e.Y<=5) || 
				(e.X>=-5 && e.X<=5 && e.Y>=Height-5 && e.Y<=Height+5))
				this.Cursor= Cursors.SizeNESW;
			else if ((e.X>=Width-5 && e.X<=Width+5 && e.Y>=Height-5 && e.Y<=Height+5) ||
				(e.Y>=-5 && e.Y<=5 && e.X>=-5 && e.X<=5))
				this.Cursor= Cursors.SizeNWSE;
			else if ((e.X>=Width-5 && e.X<=Width+5 ||
				e.X>=-5 && e.X<=5))
				this.Cursor= Cursors.SizeWE;
			else if ((e.Y>=Height-5 && e.Y<=Height+5 ||
				e.Y>=-5 && e.Y<=5))
				this.Cursor= Cursors.SizeNS ;
			else
				this.Cursor= Cursors.Default;
			if (ResizeType>0)
			{
				// Limits are a width of 70 and a height of the title bottom plus one item plus 5
				// pixels.
				int ParentResizeMinSize=70;
                int ParentResizeMinHeight = TitlePanel.Top + TitlePanel.Height + ColList.ItemHeight + 5;

				if (ResizeType==1)
				{
					this.Cursor= Cursors.SizeNWSE;
					// For left and top edges, e.X and e.Y are offsets from the current edge, so
					// Left moves by e.X and Width shrinks by the same amount, keeping the right
					// edge fixed. Example: Left 100, Width 200, e.X -10 give Left 90 and Width
					// 210.
					if(Width-e.X>ParentResizeMinSize)
					{
						this.Left=this.Left+e.X;
						this.Width=this.Width-e.X;
					}
					if (Height-e.Y>ParentResizeMinHeight)
					{
						this.Top=this.Top+e.Y;
						this.Height=this.Height-e.Y;
					}
				}else if(ResizeType==2)
				{
					this.Cursor= Cursors.SizeNS;
					if (Height-e.Y>ParentResizeMinHeight)
					{
						this.Top=this.Top+e.Y;
						this.Height=this.Height-e.Y;
					}
				}else if (ResizeType==3)
				{
					this.Cursor= Cursors.SizeNESW;
					if (Height-e.Y>ParentResizeMinHeight)
					{
						this.Top=this.Top+e.Y;
						this.Height=this.Height-e.Y;
					}
					if (e.X>ParentResizeMinSize)
					{
						// For right and bottom edges the pointer coordinate relative to the box
						// equals the new size, so it is assigned directly.
						this.Width=e.X;
					}	
				}else if (ResizeType==4)
				{
					this.Cursor= Cursors.SizeWE;
					if (e.X>ParentResizeMinSize)
					{
						this.Width=e.X;
					}
				}else if (ResizeType==5)
				{
					this.Cursor= Cursors.SizeNWSE;
					if (e.X>ParentResizeMinSize)
					{
						this.Width=e.X;
					}
					if (e.Y>ParentResizeMinHeight)
					{
						this.Height=e.Y;
					}
				}else if (ResizeType==6)
				{
					this.Cursor= Cursors.SizeNS;
					if (e.Y>ParentResizeMinHeight)
					{
						this.Height=e.Y;
					}
				}else if (ResizeType==7)
				{
					this.Cursor= Cursors.SizeNESW;
					if (e.Y>ParentResizeMinHeight)
					{
						this.Height=e.Y;
					}
					if(Width-e.X>ParentResizeMinSize)
					{
						this.Left=this.Left+e.X;
						this.Width=this.Width-e.X;
					}
				}
				else if (ResizeType==8)
				{
					this.Cursor= Cursors.SizeWE;
					if(Width-e.X>ParentResizeMinSize)
					{
						this.Left=this.Left+e.X;
						this.Width=this.Width-e.X;
					}
				}
				else
					ResizeType=0;
			}
			if (Moving)
			{
				// While moving, the box shifts by the pointer's offset from the press point.
				this.Left=this.Left+e.X-OldLeft;
				this.Top=this.Top+e.Y-OldTop;
				
			}
		}
		private void TSQLTableA_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Draging=false;
			ResizeType=0;
			if(Moving)
			{
				// Ends any move at the release point and opens the context menu at the pointer on
				// a right click.
				if (this.Left!=this.Left+e.X+OldLeft || this.Top!=this.Top+e.Y-OldTop)
				{
					this.Left=this.Left+e.X-OldLeft;
					this.Top=this.Top+e.Y-OldTop;
				}
			}
			Moving=false;
			if (e.Button==MouseButtons.Right && PopMenu!=null)
			{
				PopMenu.TrackPopup(this.PointToScreen(new Point(e.X,e.Y)));
			}
		}
		#endregion

		#region 表格标题条事件
		
		/// <summary>
		/// 鼠标按下，准备拖动
		/// </summary>
		private void TitlePanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The first press on the title bar focuses and activates the box.
			if (!Entered)
			{
				this.Focus();
				Entered=true;
			}
			if (e.Button==MouseButtons.Left)
			{
				Moving=true;
				OldLeft=e.X;
				OldTop=e.Y;
				// While moving, the cursor is kept inside the parent, and a screen DC is taken for
				// the frame. Both are released in TitlePanel_MouseUp and must stay paired with
				// this press.
				Common.ClipCursorIn(this.Parent);
				ScreenDC=User32.GetDC(IntPtr.Zero);
				Point pt=new Point(0,0);
				
				// The frame is built from the box bounds in parent coordinates, then each corner
				// is converted to screen coordinates, because it is drawn on the screen's device
				// context.
				rect.left=this.Left;
				rect.top=this.Top;
				rect.right=this.Left+Width;
				rect.bottom=this.Top+Height;
				pt=new Point(rect.left,rect.top);
				pt=this.Parent.PointToScreen(pt);
				rect.left=pt.X;
				rect.top=pt.Y;
				pt=new Point(rect.right,rect.bottom);
				pt=this.Parent.PointToScreen(pt);
				rect.right=pt.X;rect.bottom=pt.Y;
				User32.DrawFocusRect(ScreenDC,ref rect);
			}
		}
		/// <summary>
		/// 拖动中 描绘一个边框。
		/// </summary>
		private void TitlePanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Moving)
			{
				// Redrawing the old frame erases it, then the frame is drawn at the box position
				// shifted by the pointer's offset from the press point.
				User32.DrawFocusRect(ScreenDC,ref rect);
				rect.left=this.Left+e.X-OldLeft;
				rect.top=this.Top+e.Y-OldTop;
				rect.right=rect.left+this.Width;
				rect.bottom=rect.top+this.Height;
				Point pt=new Point(rect.left,rect.top);
				pt=this.Parent.PointToScreen(pt);
				rect.left=pt.X;
				rect.top=pt.Y;
				pt=new Point(rect.right,rect.bottom);
				pt=this.Parent.PointToScreen(pt);
				rect.right=pt.X;
				rect.bottom=pt.Y;
				User32.DrawFocusRect(ScreenDC,ref rect);
			}
		}
		/// <summary>
		/// 松开鼠标
		/// </summary>
		private void TitlePanel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(Moving)
			{
				//恢复动划矩形框
				User32.DrawFocusRect(ScreenDC,ref rect);
				if (this.Left!=this.Left+e.X+OldLeft || this.Top!=this.Top+e.Y-OldTop)
				{
					this.Left=this.Left+e.X-OldLeft;
					this.Top=this.Top+e.Y-OldTop;
				}
				Common.RestoreCursor();
				User32.ReleaseDC(IntPtr.Zero,ScreenDC);
				this.Parent.Refresh();
			}
			Moving=false;
			// A right click on the title bar opens the context menu at the pointer.
			if (e.Button==MouseButtons.Right && PopMenu!=null)
			{
				PopMenu.TrackPopup(this.TitlePanel.PointToScreen(new Point(e.X,e.Y)));
			}
		}
		#endregion

		///<summary>
		///关闭自身
		///</summary>
		public void Close()
		{
			//触发关闭事件
			if (this.Destroyed!=null)
				this.Destroyed(this,System.EventArgs.Empty);
			//删除自身
			this.ParentForm.Controls.Remove(this);
			this.Dispose();
		}
		/// <summary>
		/// 关闭按钮事件，将自己删除
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			//画下去的样子
			Graphics g=this.btnClose.CreateGraphics();
			// Draws a pressed outline and waits 100 ms on the UI thread as click feedback before
			// closing.
			g.DrawRectangle(new Pen(Color.Black),this.btnClose.ClientRectangle);
			System.Threading.Thread.Sleep(100);
			this.Close();
		}
		///<summary>
		/// overrided OnEnter,激活状态
		///</summary>
		protected override void OnEnter(EventArgs e)
		{
			// Entering marks the box active, repaints the title colours and brings the box above
			// its siblings.
			base.OnEnter (e);
			Entered=true;
			TitlePanel.Refresh ();
			this.BringToFront ();
		}

		///<summary>
		/// overrided OnLeave,取消激活状态
		///</summary>
		protected override void OnLeave(EventArgs e)
		{
			// Leaving clears the active state and repaints the title in inactive colours.
			base.OnLeave (e);
			Entered=false;
			TitlePanel.Refresh ();
		}

		private void TSQLTableA_GotFocus(object sender, System.EventArgs e)
		{
			// Handles both Enter and Leave to repaint the title bar.
			TitlePanel.Refresh();
		}

		private void TitlePanel_Enter(object sender, System.EventArgs e)
		{
			this.Focus ();
		}

		private void TSQLTableA_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only a dragged TSQLTableA is accepted, shown with the Link effect.
			if (e.Data.GetData(typeof(TSQLTableA))!=null)
			{
				e.Effect=DragDropEffects.Link;
			}else
			{
				e.Effect=DragDropEffects.None;
			}
		}

		private void ColList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetData(typeof(TSQLTableA))!=null)
			{
				e.Effect=DragDropEffects.Link;
			}else
			{
				e.Effect=DragDropEffects.None;
			}

		}

		private void ColLis_SelectedIndexChanged(object sender, System.EventHandler e)
		{
			
		}

		private void ColList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            // The top row is saved because changing SelectionMode or SelectedIndex can scroll the
            // list; it is put back at the end.
            int TopIndex=ColList.TopIndex;
            try
            {
                // While a left click is being handled, selection is turned off so the list does not
                // select on its own; any other button keeps the selected row for the popup's column
                // commands. The finally block always restores single selection.
                if (e.Button == MouseButtons.Left)
                {
                    ColList.SelectionMode = SelectionMode.None;
                    Point p = new Point(e.X, e.Y);
                    // GetIndexByPoint gives the visible row under the pointer; adding TopIndex
                    // turns it into an item index, and a press below the last item is ignored.
                    int Index = GetIndexByPoint(p);
                    Index += TopIndex;
                    if (Index >= ColList.Items.Count)
                        return;
                    p = this.PointToScreen(p);
                    p = ColList.PointToClient(p);
                    Graphics g = ColList.CreateGraphics();
                    // A click within the width of one space counts as a click on the checkbox: it
                    // selects the row and the list's CheckOnClick toggles the check. A click further
                    // right selects the row and arms a column drag.
                    if (p.X <= g.MeasureString(" ", ColList.Font).Width)
                    {
                        ColList.SelectionMode = SelectionMode.One;
                        if (Index >= 0)
                        {
                            ColList.SelectedIndex = Index;
                        }
                    }
                    else
                    {
                        ColList.SelectionMode = SelectionMode.One;
                        ColList.SelectedIndex = Index;
                        Draging = true;

                    }
                    // Recorded so a drop on another box knows which column of this box the new
                    // link starts from.
                    _OldSelectIndex = ColList.SelectedIndex;
                    if (ColList.TopIndex != TopIndex)
                        ColList.TopIndex = TopIndex;
                }
            }
            finally
            {
                ColList.SelectionMode = SelectionMode.One;
            }
		}
		private int GetIndexByPoint(Point p)
		{
			// Divides the Y position by the item height, treating a zero height as row 0, and
			// clamps to the last index. Example: item height 12 and Y 40 give row 3.
			int itemH=ColList.ItemHeight;
			int at=0;
			if (itemH!=0)
				at=p.Y/itemH;
			else
				at=0;
			if (at>ColList.Items.Count-1)
				at=ColList.Items.Count-1;
			return at;
		}

		private void ColList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetData(typeof(TSQLTableA))!=null)
			{
				e.Effect=DragDropEffects.Link;
				TSQLTableA table1=(TSQLTableA)e.Data.GetData(typeof(TSQLTableA));
				int itemH=ColList.ItemHeight;
				int at=0;
				//对列表框当前的位置进行修正
				Point colLocation=new Point(e.X,e.Y);
				// Drag coordinates are screen-based, so they are turned into box coordinates and
				// then shifted up by the FlatControl's top to become list-relative. Example:
				// FlatControl top 19, box Y 67, item height 12 give (67-19)/12 = row 4.
				colLocation=this.PointToClient(colLocation);
				//修正坐标
				colLocation.Y-=flatControl1.Top;
				if (itemH!=0)
					at=colLocation.Y/itemH;
				else
					at=0;
				if (at>this.ColList.Items.Count-1)
					at=this.ColList.Items.Count-1;
				// The new link joins the column pressed in the dragged table to the dropped row
				// here, counting from the visible top. It defaults to an inner join.
				TSQLLink newLineJoin=new TSQLLink(table1,this,EnumLinkType.InnerJoin,table1._OldSelectIndex,ColList.TopIndex+at);
				// The link is added as a sibling of both boxes in the shared parent.
				base.Parent.Controls.Add(newLineJoin);
				newLineJoin.Refresh();
			}else
			{
				e.Effect=DragDropEffects.None;
			}
		}

		private void ColList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Draging)
			{
				// Passes this box as the drag data; DoDragDrop returns after the drop or cancel,
				// and the flag is cleared so one press starts at most one drag.
				DoDragDrop(this,DragDropEffects.Link );
				Draging=false;
			}
				
		}

		private void ColList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Draging=false;
			// A right click on the list opens the context menu at the pointer.
			if (e.Button==MouseButtons.Right && PopMenu!=null)
			{
				PopMenu.TrackPopup(ColList.PointToScreen(new Point(e.X,e.Y)));
			}
		}

		private void ColList_DragLeave(object sender, System.EventArgs e)
		{
			Draging=false;
		}

		private void ReBoundLink()
		{
			// Walks the parent's controls by index and steps forward only when nothing is removed,
			// because removing a link shifts later controls down one place.
			int i=0;
			while(i<this.Parent.Controls.Count)
			{
				System.Windows.Forms.Control ctr=this.Parent.Controls[i];
				if (ctr.GetType()==typeof(TSQLLink))
				{
					TSQLLink link=(TSQLLink)ctr;
					if (link.TB1==this || link.TB2==this)
					{
						//如果有关系存在
						if (link.ColIndex1>0)
						{
							int aPos=link.TB1.AllColumns.IndexOf(link.ColumnName1);
							if (aPos>0)
							{
								link.TB1.ColList.UnSetItemBold(link.ColIndex1);
								link.ColumnName1=link.ColumnName1;
								link.Refresh();
							}
							else
							{
								link.TB1.ColList.UnSetItemBold(link.ColIndex1);
								link.TB2.ColList.UnSetItemBold(link.ColIndex2);
                                //没有查到,删除
                                this.Parent.Controls.Remove(link);
                                link.Dispose();
                                continue;
							}
						}
						// Same check for the second end of the link.
						if (link.ColIndex2>0)
						{
							int aPos=link.TB2.AllColumns.IndexOf(link.ColumnName2);
							if (aPos>0)
							{
								link.TB2.ColList.UnSetItemBold(link.ColIndex2);
								link.ColumnName2=link.ColumnName2;
								link.Refresh();
							}
							else
							{
								link.TB1.ColList.UnSetItemBold(link.ColIndex1);
								link.TB2.ColList.UnSetItemBold(link.ColIndex2);
                                //没有查到,删除
                                this.Parent.Controls.Remove(link);
                                link.Dispose();
                                continue;
							}
						}
					}
				}
				i++;
			}
		}

		private void btnUnLink_Click(object sender, System.EventArgs e)
		{
			// Shows a pressed outline for 200 ms, raises DeleteAllLink for the owner and repaints
			// the button.
			Graphics g=this.btnUnLink.CreateGraphics();
			g.DrawRectangle(new Pen(Color.Black),this.btnUnLink.ClientRectangle);
			System.Threading.Thread.Sleep(200);
			if (this.DeleteAllLink!=null)
				this.DeleteAllLink(this,System.EventArgs.Empty);
            this.btnUnLink.Refresh();
		}
		/// <summary>
		/// 双击标题栏切换为最高模式ExtensionMode
		/// </summary>
		private void TitlePanel_DoubleClick(object sender, System.EventArgs e)
		{
            // Switches by visible row count: fewer than 10 gives normal size, 10 or more while
            // some items are hidden gives full size, and all items visible gives normal size
            // again. Example: 25 items with 10 rows showing grows to full height, and a second
            // double-click shrinks it back.
            int _count = this.ColList.Height / this.ColList.ItemHeight;
            if (_count < 10)   //最小尺寸
                this.SetNormalSize();
            else if (_count >= 10 && _count < this.ColList.Items.Count)    //最高的模式是滚动条的中间
                this.SetMaxSize();
            else if (_count == ColList.Items.Count)
                SetNormalSize();
            else   //最高的模式是滚动条的最下面
                this.SetMaxSize();
		}
        private void ColList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so listeners must read the new state
            // from the event arguments.
            if (this.ColumnCheckChanged != null)
                this.ColumnCheckChanged(this, e);
        }

        private void ColList_ScrollChanged(object sender, System.EventArgs e)
        {
            // Scrolling the list activates and focuses the box.
            this.Entered = true;
            this.Focus();
        }

		private void ColList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Arrow keys in the list record the current selection as the column a later drag
			// starts from.
			if (e.KeyData==Keys.Up || e.KeyData==Keys.Down)
				this._OldSelectIndex=ColList.SelectedIndex;
		}

		private void TSQLTableA_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Arrow keys nudge the box by one pixel; each case changes Top or Left by exactly one.
			switch(e.KeyCode)
			{
				case Keys.Up:
					this.Top+=1;
					break;
				case Keys.Down:
					this.Top-=1;
					break;
				case Keys.Left:
					this.Left-=1;
					break;
				case Keys.Right:
					this.Left+=1;
					break;
			}
		}
        
		#endregion
		#endregion
	}
}
