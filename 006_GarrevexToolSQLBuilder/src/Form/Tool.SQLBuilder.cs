/*
 * Sets up and runs the SQL Builder main form. It applies interface and script options, fills the
 * object tree with database or schema nodes, catalog folders and object nodes, and turns the
 * tables on the design area plus the display, condition, group and order lists into a SELECT
 * statement. Tree nodes carry their role in Tag as an EnumNodeType, and folder nodes add Father to
 * their child type, which GetChildNodeType subtracts back out. GetSQL builds the statement clause
 * by clause and stores it as the first Union member. It then takes the combined Union text and
 * appends ORDER BY, then the MySQL LIMIT.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Collections;

using Garrevex;
using Garrevex.Common;
using Garrevex.DbAccess;
using Garrevex.Data;
using Garrevex.Data.Parser;
using Garrevex.Data.DBInfo;
using Garrevex.Data.DDL;
using Garrevex.Windows.UI.SQLEditor;
using Crownwood.Magic.Win32;

using Garrevex.Tool.SQLBuilder.Control;

namespace Garrevex.Tool.SQLBuilder.Form
{
	internal partial class TFormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// 設定介面動作選項
		/// </summary>
		public void SetOperateOption(TOperateOption _OperateOption)
		{											
			//是否顯示主選單
			MainMenu.Visible=_OperateOption.HaveMainMenu;			
			//不顯示視窗風格，為使用其他視窗，顯示指令時，實際不顯示SQL Builder					
			if (!_OperateOption.HaveFormTitle)
			{
				// mFullScreen_Click treats a borderless form as full screen and would give it back
				// a sizable border, so the menu item is hidden to keep the form borderless.
				this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
				mFullScreen.Visible=false;				
			}				
			//不顯示"確定"與"取消"按紐				
			PObjectBottom.Visible=_OperateOption.HaveOkAndCancelButton;						
			//不可儲存至檔案
			mSave.Enabled=_OperateOption.IsAllowSaveSQLToFile;
			// Save and Save As follow the same flag, so neither can write the SQL to a file while
			// the other can.
			mSaveAs.Enabled=_OperateOption.IsAllowSaveSQLToFile;
			//唯讀,不做語法解析
			MSQL.Document.ReadOnly=_OperateOption.IsSQLReadOnly;
		}

		/// <summary>
		/// 設定指令的動作選項
		/// </summary>
		public void SetScriptOption(TScriptOption _ScriptOption)
		{
			//不允許 Order By			
			if (!_ScriptOption.IsAllowOrderBy)
			{
				// The Order tab is only removed here and never added back, so calling this again
				// with Order By allowed does not restore it.
				TabToolBox.TabPages.Remove(TabOrder);
			}

			//使用指定一行盡量超過該行字
			MSQL.TextEditorProperties.VerticalRulerRow=_ScriptOption.LenPerLine;						
			//聯集
			mUnion.Enabled=_ScriptOption.IsAllowUnion;
		}

		/// <summary>
		/// 展開樹結構
		/// </summary>
		public void ExpandConnection()
		{
			// The tree is rebuilt from scratch. When other databases are shown, the top level
			// holds one node per database or schema; otherwise the catalog folders go straight
			// under the root.
			ObjectList.Nodes.Clear();
			//新增其他資料庫或架構者
			if (mShowOtherDBObject.Checked)
			{
				DBOrSchemaList schemaList=new DBOrSchemaList(Connection,DSN_TYPE);
				// A null list leaves the tree with only the fixed-table and function folders added
				// below.
				TStringList nameList=schemaList.GetDBOrSchemaList();
				string currentName=schemaList.GetCurrentDBOrSchema();
				if (nameList!=null)
				{				
					TreeNode CNode;
					foreach(string str in nameList )
					{
						// Each database or schema node is tagged UserOrDB. GetDbOrSchema later
						// looks for this tag on an object's grandparent to decide its name prefix.
						CNode=ObjectList.AddaLoadingNode(ObjectList.Nodes,str);
						//區者目前所在DB/Schema
						if (currentName==str)
						{						
							// Image index 11 marks the database or schema the connection is
							// currently in, and 10 marks every other one.
							CNode.ImageIndex=11;
							CNode.SelectedImageIndex=11;
						}
						else
						{
							CNode.ImageIndex=10;
							CNode.SelectedImageIndex=10;
						}
						
						CNode.Tag=EnumNodeType.UserOrDB;
					}
				}				
			}
			//不新增其他資料庫或架構者
			else
			{
				AddAllObjectCatalog(ObjectList.Nodes);
			}
			
			//Oracle 固定架構
			if (DSN_TYPE==TDSN_TYPE.DSN_ORACLE)
			{
				// The fixed-table and function folders always sit at the root, whichever layout
				// was chosen above.
				AddObjectCatalogNode(ObjectList.Nodes,EnumNodeType.FixedTable);					
			}
			
			//函數列表
			AddObjectCatalogNode(ObjectList.Nodes,EnumNodeType.Built_In_Function);
						
		}

		/// <summary>
		/// 列出所有物件目錄
		/// </summary>
		/// <param name="isPublicSchema">是否列出PUBLIC目錄下的物件</param>
		private void AddAllObjectCatalog(TreeNodeCollection parentNode,bool isPublicSchema)
		{
			// The PUBLIC branch adds only a Synonym folder and only for Oracle, so other providers
			// get no folders under it.
			if (isPublicSchema)
			{
				//Public下只有同義字
				//SQL server 沒有同義字
				if (DSN_TYPE==TDSN_TYPE.DSN_ORACLE)
				{
					AddObjectCatalogNode(parentNode,EnumNodeType.Synonym);					
				}
			}
			else
			{
				// This object list is used only to ask whether views are valid for the connection
				// before the View folder is added.
				Garrevex.Data.DBInfo.ObjectList objectList=new Garrevex.Data.DBInfo.ObjectList(Connection);
				//資料表[table]
				AddObjectCatalogNode(parentNode,EnumNodeType.Table);
				//系統表[System Table]
				if (mShowSystemObject.Checked)
				{
					// System tables get a folder only while the Show System Object menu item is
					// checked.
					AddObjectCatalogNode(parentNode,EnumNodeType.SystemTable);
				}

				//觀看表[View]
				if (objectList.IsValid(EnumObjectType.View))	
				{		
					AddObjectCatalogNode(parentNode,EnumNodeType.View);
				}
			
				//同義字
				//SQL server 沒有同義字
				if (DSN_TYPE==TDSN_TYPE.DSN_ORACLE)
				{
					AddObjectCatalogNode(parentNode,EnumNodeType.Synonym);					
				}
			}
		}

		/// <param name="parentNode">父親節點</param>
		private void AddAllObjectCatalog(TreeNodeCollection parentNode)
		{
			AddAllObjectCatalog(parentNode,false);
		}
		
		/// <summary>
		/// Maps a folder type to its resource caption. Any other type returns before a node is
		/// added.
		/// </summary>
		private void AddObjectCatalogNode(TreeNodeCollection parentNode,EnumNodeType OT)
		{
			TreeNode Node;
			string text="";
			if (OT==EnumNodeType.Table)
			{
				text=res.GetString("AddObjectCatalogNode.Tables");
			}
			else if (OT==EnumNodeType.SystemTable)
			{
				text=res.GetString("AddObjectCatalogNode.SystemTables");
			}
			else if (OT==EnumNodeType.View)
			{
				text=res.GetString("AddObjectCatalogNode.Views");
			}
			else if (OT==EnumNodeType.Synonym)
			{
				text=res.GetString("AddObjectCatalogNode.Synonym");
			}
			else if (OT==EnumNodeType.FixedTable)
			{
				text=res.GetString("AddObjectCatalogNode.FixedTable");
			}
			else if (OT==EnumNodeType.Built_In_Function)
			{
				text=res.GetString("AddObjectCatalogNode.Functions");
			}
			else
			{
				return;
			}
			Node=ObjectList.AddaLoadingNode(parentNode,text);
			// The tag combines the child type with Father, for example Table | Father for the
			// Tables folder. GetChildNodeType subtracts Father to recover Table when the folder is
			// expanded.
			Node.Tag=OT | EnumNodeType.Father;
			Node.ImageIndex=(int)Visual.Image.Folder;
			Node.SelectedImageIndex=(int)Visual.Image.Folder;
		}

		/// <summary>
		/// 展開物件樹結構
		/// </summary>
		/// <param name="OT">展開類型</param>
		/// <param name="RootNode">根結點</param>
		private void ExpandObjectList(EnumNodeType OT,TreeNode RootNode)
		{
			#region 影響圖示的變數
			// The icon is chosen from the folder type, and unsupported types return before any
			// database query is made.
			int ImageIndex;//表示一般物件的正常圖示
			if (OT==EnumNodeType.Table || OT==EnumNodeType.SystemTable)
			{
				ImageIndex=(int)Visual.Image.Table;
			}
			else if (OT==EnumNodeType.View)
			{
				ImageIndex=(int)Visual.Image.View;			
			}
			else if (OT==EnumNodeType.Synonym)
			{
				ImageIndex=(int)Visual.Image.Synonyms;
			}
			else if (OT==EnumNodeType.FixedTable)
			{
				ImageIndex=(int)Visual.Image.Table;
			}
			else if (OT==EnumNodeType.Built_In_Function)
			{
				ImageIndex=(int)Visual.Image.Functions;
			}
			else
			{
				return;
			}
			#endregion
			
			Garrevex.Data.DBInfo.ObjectList ol=new Garrevex.Data.DBInfo.ObjectList(Connection);			
			TStringList DBObjectList;					
			switch(OT)
			{
				case EnumNodeType.Table:
				case EnumNodeType.SystemTable:
				case EnumNodeType.View:
				case EnumNodeType.Synonym:
					//如果只有 Link 一個資料庫或 Schema
					if (GetNodeLevel(RootNode)==1)
					{
						ol.DBOrSchema=RootNode.Parent.Text;//非連線名稱						
					}
					else
					{
						//重新取回目前登入資料庫
						DBOrSchemaList dbschemalist=new DBOrSchemaList(Connection,DSN_TYPE);
						ol.DBOrSchema=dbschemalist.GetCurrentDBOrSchema();
					}

					//非固定架構
					if (OT==EnumNodeType.SystemTable)
					{
						// System tables have their own query. The other three types are mapped
						// through GetObjectType to an object-type query.
						DBObjectList=ol.GetSystemTable();
					}
					else
					{
						DBObjectList=ol.GetDBObjectList(GetObjectType(OT));
					}
					break;
				default:
					//固定架構					
					if (OT==EnumNodeType.FixedTable)
					{
						DBObjectList=ol.GetFixedTabList();
					}
					//內建函數
					else if (OT==EnumNodeType.Built_In_Function)
					{
						//函數
						Garrevex.Windows.UI.SQLEditor.FunctionHelp fh=new FunctionHelp(DSN_TYPE);		
						// For functions, the list holds catalog names, and each catalog becomes a
						// child folder filled further down.
						DBObjectList=fh.GetCatalogList();
					}
					else
					{
						return;
					}
					break;
			}
			//新增所有物件清列表
			if (DBObjectList!=null)
			{
				TreeNode Node;
				for (int i=0;i<DBObjectList.Count;i++)
				{
					string tableName=DBObjectList[i];
					Node=new TreeNode(tableName);
					//內建函數要特殊處理
					if (OT==EnumNodeType.Built_In_Function)
					{
						// Catalog nodes are tagged FunctionCatalog and function leaves are tagged
						// Built_In_Function. IsDBObject is false for both, so double-clicking them
						// creates no table.
						Node.ImageIndex=(int)Visual.Image.Folder;
						Node.SelectedImageIndex=(int)Visual.Image.Folder;
						Node.Tag=EnumNodeType.FunctionCatalog;
					}
					else
					{
						Node.ImageIndex=ImageIndex;
						Node.SelectedImageIndex=ImageIndex;
						Node.Tag=OT;
					}
					RootNode.Nodes.Add(Node);
					//函數類別
					if (OT==EnumNodeType.Built_In_Function)
					{
						//函數
						System.Collections.ArrayList funclist;
						// A new FunctionHelp is made for each catalog, and each entry of its
						// function list becomes a leaf through ToString.
						Garrevex.Windows.UI.SQLEditor.FunctionHelp fh=new FunctionHelp(DSN_TYPE);		
						funclist=fh.GetFunctionList(Node.Text);
						TreeNode FuncNode;
						for (int j=0;j<funclist.Count;j++)
						{
							FuncNode=new TreeNode(funclist[j].ToString(),ImageIndex,ImageIndex);
							FuncNode.Tag=OT;
							Node.Nodes.Add(FuncNode);
						}
					}
				}
			}				
		}

		/// <summary>
		/// Same as GetSQL(false): the statement is returned without the comment line in front.
		/// </summary>
		public string GetSQL()
		{
			return GetSQL(false);
		}

		/// <summary>
		/// 取得Tab 物件 總數
		/// </summary>
		/// <param name="OnEqual2Stop">如果總數=2時停止統計</param>
		/// <returns>總得物件數量</returns>
		private int GetTabCount(bool OnEqual2Stop)
		{
			// Counts the TSQLTableA controls on the design area. With OnEqual2Stop the loop stops
			// at two, so five tables return 2, which is enough to tell none, one or several apart.
			int count=0;
			for (int i=0;i<tPArea.Controls.Count;i++)
			{
				if (tPArea.Controls[i].GetType()==typeof(TSQLTableA))
				{
					count ++;
					if (count==2)
					{
						if (OnEqual2Stop)
						{
							break;
						}
					}
				}
			}
			return count;
		}

		/// <summary>
		/// 檢查顯示清單內容是否合法
		/// </summary>
		/// <param name="ErrorMsg">錯誤訊息</param>
		/// <returns>-1 表示顯示清單合法；其他表示顯示清單中有錯誤的列</returns>
		private int IsValidDisplayCol(out string ErrorMsg)
		{
			ErrorMsg="";//Always return -1
			return -1;
		}

		public string GetSQL(bool WithRemark)
		{
			// Every failure path in this method returns an empty string, so callers treat "" as no
			// statement.
			if (!this.Connected)
			{
				System.Windows.Forms.MessageBox.Show(res.GetString("GetSQL.M1"),Garrevex.Common.Resource.MessageboxTitle.Title.Information,
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return "";
			}

			//只有一個例位表格，則在欄位顯示與條件處去表格名稱
			bool OnlyOneTableName=false;
			//保留這個表格的名字，以便除去欄位顯示與條件處中的表格名稱
			string Tname="";

			//檢察表格數目
			int TabCount=GetTabCount(true);
			//表格數量為0
			if (TabCount==0)
			{
				return "";
			}
			else
			{
				// With exactly one table, table-name qualifiers are stripped from the field,
				// condition, group and order expressions through ReplaceAllTableName.
				OnlyOneTableName=(TabCount==1);
			}
			// Tname is read from the first control when it is a table and from the second one
			// otherwise; it is used only when OnlyOneTableName is set.
			if (tPArea.Controls[0] is TSQLTableA)
			{
				Tname=((TSQLTableA)tPArea.Controls[0]).TName;	
			}
			else
			{
				Tname=((TSQLTableA)tPArea.Controls[1]).TName;	
			}

			//檢察顯示欄位是否合法
			string ErrorMesg;
			int row=IsValidDisplayCol(out ErrorMesg);
			// A row index of zero or more points at the bad display row. The message is shown and
			// focus moves to the display list.
			if (row>=0)
			{				
				System.Windows.Forms.MessageBox.Show(ErrorMesg,Garrevex.Common.Resource.MessageboxTitle.Title.Information,
					MessageBoxButtons.OK);
				DisplayList.Focus();				
				return "";
			}

			#region 0. 建立 Select
			//增加 Select			
			string SQL="select ";

			//Distinct (篩選重複值)
			if (OwnerDialog.ScriptOption.Distinct)
			{			
				SQL=SQL +"distinct ";						
			}
			
			// TOP and PERCENT are emitted only for SQL Server; MySQL gets the count as LIMIT after
			// ORDER BY below; other providers ignore TopCount.
			if (OwnerDialog.ScriptOption.TopCount>0 && DSN_TYPE==TDSN_TYPE.DSN_MSSQL)
			{
				// For example, TopCount 10 with Percent set produces "select top 10 percent ".
				SQL=SQL +"top "+OwnerDialog.ScriptOption.TopCount.ToString()+" ";
				if (OwnerDialog.ScriptOption.Percent)
				{
					SQL=SQL +"percent ";						
				}
			}
			#endregion
			#region 1. 增加顯示欄位
			// expr4Union keeps the raw display expressions, before table names are stripped, in
			// grid order. ORDER BY uses them later to swap columns for position numbers when there
			// is a Union.
			TStringList expr4Union=new TStringList();
			TStringList FieldList=new TStringList();						
						
			for (int i=0;i<DisplayList.RowCount;i++)
			{
				string fieldName;//欄位名			
				string desc;//欄位描述(顯示的名稱)
																				
				fieldName=DisplayList.GetExpr(i);
				//取出所有的欄位
				if (UnionList.Count>1)
				{
					// This runs before the mask and empty checks, so expr4Union holds every grid
					// row, including masked and empty ones.
					expr4Union.Add(fieldName);
				}
				//清除SQL語法中,不需要表格名稱
				if (OnlyOneTableName)
				{						
					fieldName=SQLParser.ReplaceAllTableName(fieldName,Tname,"");
				}
				
				// Masked rows and rows with an empty expression are left out of the select list.
				if (!DisplayList.GetMask(i))
				{
					if (fieldName!="")
					{						
						desc=DisplayList.GetAlias(i);
						if (desc!="")
						{
							// MSSQL, Oracle and OLEDB write the alias after a space, as "NAME N";
							// every other provider writes "NAME as N".
							fieldName=fieldName + " ";
							//使用 "as" 表示
							if (DSN_TYPE==TDSN_TYPE.DSN_MSSQL || DSN_TYPE==TDSN_TYPE.DSN_ORACLE || Connection.DBType==DbCatalog.OLEDB)
							{
								//空白表示
								fieldName=fieldName + desc;									
							}
							else
							{
								fieldName=fieldName + "as " + desc;
							}							
						}							
						//加入字串
						FieldList.Add(fieldName);
					}
				}
			}
						
			//建立顯示欄位的Select 子句
			string FieldClause=Common.BuildClause(FieldList,7,SQL,this.OwnerDialog.ScriptOption);
			if (FieldClause=="")
			{
				return "";
			}
			else
			{
				SQL=SQL + FieldClause;
			}
			#endregion
			#region 2. 增加來源表格  
			string FromClause="";
			string LinkExpr="";

			// The major version is checked only for Oracle in the condition below.
			int ver=this.Connection.Version.GetMajorVersion();
			//Oracle 8 以前版本或未使用標準 Join 語法、SQL Server 未使用標準 Join 語法、OleDB，以 Where 語法作串聯
			if ( 
				(DSN_TYPE==TDSN_TYPE.DSN_ORACLE && (ver<=8 || !OwnerDialog.ScriptOption.IsStandardJoinSyntax)) ||
				(DSN_TYPE==TDSN_TYPE.DSN_MSSQL && !OwnerDialog.ScriptOption.IsStandardJoinSyntax) ||
				(Connection.DBType==DbCatalog.OLEDB)
				)
			{		
				LinkClause lc=new LinkClause(tPArea,
					OwnerDialog.ScriptOption.IsInnerSyntax,
					DSN_TYPE,OwnerDialog.ScriptOption);
				FromClause=lc.GetNonStandardFromClause();
				LinkExpr=lc.GetLinkExpr();				
			}
			//其餘使用標準 Join 語法
			else
			{
				LinkClause lc=new LinkClause(tPArea,
					OwnerDialog.ScriptOption.IsInnerSyntax,
					DSN_TYPE,OwnerDialog.ScriptOption);
				FromClause=lc.GetJoinClause(out LinkExpr);				
			}
			// An empty FROM clause, such as one with no usable tables, ends generation.
			if (FromClause.Length==0)
			{
				return "";
			}
			#endregion		
			#region 3. 增加條件 
			string CondClause="";
			TStringList tempList;
			for (int i=0; i<ConditionList.RowCount;i++)
			{
				if (ConditionList.IsValidRow(i))
				{
					if (CondClause!="")
					{
						// Each valid row after the first starts on a new line indented six spaces,
						// the width of "where ". It is joined by the logical operator stored on
						// the row before it, GetLogical(i-1).
						CondClause =CondClause + "\n" + "".PadLeft(6);
						CondClause =CondClause + ConditionList.GetLogical(i-1) + " ";
					}
					//清除表揁名稱	
					string expr1=ConditionList.GetExpr1(i);
					if (OnlyOneTableName)
					{
						expr1=SQLParser.ReplaceAllTableName(expr1,Tname,"");
					}						
					CondClause=CondClause + expr1 + " " +ConditionList.GetRelation(i) + " ";
					//清除表揁名稱	
					string expr2=ConditionList.GetExpr2(i);
					if (OnlyOneTableName)
					{
						expr2=SQLParser.ReplaceAllTableName(expr2,Tname,"");
					}						
					CondClause = CondClause + expr2;
				}				
			}			
			//處理 Join Expr
			if (CondClause!="")
			{
				// When both join conditions and user conditions exist, the join part is wrapped in
				// parentheses and ANDed in front, as "(a.id=b.id)" then a new line and "and x >
				// 1".
				if (LinkExpr.Length>0)
				{
					LinkExpr="("+LinkExpr+")";
					LinkExpr=LinkExpr+"\n" + "".PadLeft(6)+"and ";
				}
				LinkExpr +=	CondClause;
			}
			#endregion		
			#region 4. 增加分組條件
			string GroupClause="";
			tempList=new TStringList();
			for (int i=0 ; i<GroupColumn.Items.Count;i++)
			{
				string col=((structColumn)GroupColumn.Items[i]).Expr;
				//清除表揁名稱	
				if (OnlyOneTableName)
				{
					col=SQLParser.ReplaceAllTableName(col,Tname,"");
				}					
				tempList.Add(col);			
			}
			// Rollup or cube applies only when there are group columns and cmbGroup is past index
			// 0. With columns a and b and combo text T, Oracle gives "T(a" and "b)", while other
			// providers give "a" and "b with T".
			if ((tempList.Count>0) && (cmbGroup.SelectedIndex>0))
			{
				switch (DSN_TYPE)
				{
					case TDSN_TYPE.DSN_ORACLE:					
						//Oracle 使用 GROUP BY { ROLLUP | CUBE }(<expression-list>)
						tempList[0]=cmbGroup.Text + "(" + tempList[0];
						tempList[tempList.Count-1]=tempList[tempList.Count-1] + ")";
						break;
					default:
						//SQL Server、DB2 UDB 等使用 WITH { ROLLUP | CUBE}
						tempList[tempList.Count-1]=tempList[tempList.Count-1] + " with " +cmbGroup.Text;
						break;
				}
			}			
			// The 9 passed here and for ORDER BY matches the length of "group by " and "order by
			// ".
			GroupClause=Common.BuildClause(tempList,9,this.OwnerDialog.ScriptOption);
			
			//分組條件
			string HavingClasue="";
			for (int i=0 ; i<ConditionGroupList.RowCount;i++)
			{
				// Skips invalid HAVING rows and keeps going, like the WHERE loop above.
				if (!ConditionGroupList.IsValidRow(i))
				{
					continue;
				}
				if (HavingClasue!="")
				{
					// HAVING rows are indented seven spaces, the width of "having ", and use the
					// previous row's logical operator like the WHERE loop.
					HavingClasue =HavingClasue + "\n" + "".PadLeft(7);
					HavingClasue =HavingClasue + ConditionGroupList.GetLogical(i-1) + " ";
				}
				//清除表揁名稱	
				string expr1=ConditionGroupList.GetExpr1(i);
				if (OnlyOneTableName)
				{
					expr1=SQLParser.ReplaceAllTableName(expr1,Tname,"");
				}						
				HavingClasue=HavingClasue + expr1 + " " +ConditionGroupList.GetRelation(i) + " ";
				//清除表揁名稱	
				string expr2=ConditionGroupList.GetExpr2(i);
				if (OnlyOneTableName)
				{
					expr2=SQLParser.ReplaceAllTableName(expr2,Tname,"");
				}						
				HavingClasue = HavingClasue + expr2;
			}

			#endregion		
			#region 5. 為 Union 的每個 SQL 設定 SQL 值
																
			string OrderClause="";
			tempList=new TStringList();
			for (int i=0 ; i<OrderColumn.Items.Count;i++)
			{
				string col=((structColumn)OrderColumn.Items[i]).Expr;

				//如果做 Union，Order By 中若有己顯示的欄位，就用欄位編號替代
				if (UnionList.Count>1)
				{							
					// In a Union, an ORDER BY column that matches a display expression is replaced
					// by its 1-based position, so a match at index 0 becomes "1". Columns with no
					// match only have their table name stripped.
					int index=expr4Union.IndexOf(col);
					if (index>=0)
					{
						col=(index+1).ToString();
					}
					else
					{
						//清除表揁名稱	
						if (OnlyOneTableName)
						{
							col=SQLParser.ReplaceAllTableName(col,Tname,"");
						}					
					}
				}
				else
				{						
					//清除表揁名稱			
					if (OnlyOneTableName)
					{
						col=SQLParser.ReplaceAllTableName(col,Tname,"");
					}					
				}


				// A checked item in the order list means descending order.
				if ((this.OrderColumn.GetItemChecked(i)==true))
				{
					col=col + " desc";
				}
				tempList.Add(col);					
			}

			OrderClause=Common.BuildClause(tempList,9,this.OwnerDialog.ScriptOption);


			SQL = SQL + "\nfrom " + FromClause;
			if (LinkExpr!="")
			{
				SQL=SQL + "\nwhere " + LinkExpr;
			}
			// HAVING is written only when there is a GROUP BY clause.
			if (GroupClause!="")
			{
				SQL=SQL + "\ngroup by " + GroupClause;
				if (HavingClasue!="")
				{
					SQL=SQL + "\nhaving " + HavingClasue;					
				}
			}					
			// The statement so far must be stored as the first Union member before GetFullSQL
			// combines the members. ORDER BY and LIMIT are appended afterwards, so they apply to
			// the whole Union result.
			UnionList[0].SQL=SQL;				
			SQL=UnionList.GetFullSQL();
			

			//最後加上排序			
			if (OrderClause!="")
			{
				SQL=SQL + "\norder by " + OrderClause;
			}
			// MySQL has no TOP: the row count is written last as LIMIT, where ReBuildSQL reads it back.
			if (OwnerDialog.ScriptOption.TopCount>0 && !OwnerDialog.ScriptOption.Percent && DSN_TYPE==TDSN_TYPE.DSN_MYSQL)
			{
				SQL=SQL + "\nlimit " + OwnerDialog.ScriptOption.TopCount.ToString();
			}
			#endregion
												
			//加上註解
			//回存上去(因為這個 SQL部分，未經過BuildClause)
			if (WithRemark && Comment!="")
			{
				// The comment is trimmed and put on its own line ahead of the statement, and only
				// when WithRemark is set.
				Comment=Comment.Trim();
				SQL=Comment + "\n" + SQL;
			}
						
			return SQL;
		}
				

		/// <summary>
		/// 取得節點類型
		/// </summary>
		/// <param name="Node">傳入的節點</param>
		/// <returns>節點類型</returns>
		private EnumNodeType GetNodeObjectType(TreeNode Node)
		{
			// Returns None for a null Tag or for a Tag that is not an EnumNodeType, such as a
			// plain string.
			if (Node.Tag!=null)
			{
				if (Node.Tag.GetType()==typeof(EnumNodeType))
				{
					return (EnumNodeType)Node.Tag;
				}
				else
				{
					return EnumNodeType.None;
				}
			}
			else
			{
				return EnumNodeType.None;
			}
		}
		
		/// <summary>
		/// Root nodes are level 0 and a null node gives -1. Object folders under a database node
		/// are level 1, which ExpandObjectList relies on.
		/// </summary>
		private int GetNodeLevel(TreeNode Node)
		{
			int level=0;
			if (Node==null)
				return -1;
			while(Node.Parent!=null)
			{
				level ++;
				Node=Node.Parent;
			}
			return level;
		}
		

		private bool IsDBObject(TreeNode Node)
		{
			EnumNodeType OT=GetNodeObjectType(Node);			
			return IsDBObject(OT);
		}
		
		/// <summary>
		/// Only tables, system tables, views and synonyms count as database objects. Fixed tables
		/// are handled separately by the double-click handler.
		/// </summary>
		private bool IsDBObject(EnumNodeType OT)
		{
			switch(OT)
			{				
				case EnumNodeType.Table:
				case EnumNodeType.SystemTable:
				case EnumNodeType.View:
				case EnumNodeType.Synonym:
					return true;			
				default:
					return false;							
			}
		}

		/// <summary>
		/// Subtracts Father from a folder tag, so Table | Father gives Table back. Any tag whose
		/// value is not greater than Father gives None.
		/// </summary>
		private EnumNodeType GetChildNodeType(TreeNode RootNode)
		{
			EnumNodeType OT=GetNodeObjectType(RootNode);
			if ( ((Int32)OT-(Int32)EnumNodeType.Father)>0)
			{
				return (EnumNodeType)((Int32)OT-(Int32)EnumNodeType.Father);
			}
			else
			{
				return EnumNodeType.None;
			}			
		}
		
		/// <summary>
		/// Double-clicking an object adds it to the design area at position 0,0 with its database
		/// or schema prefix.
		/// </summary>
		private void ObjectList_DoubleClick(object sender, System.EventArgs e)
		{
			EnumNodeType OT=GetNodeObjectType(ObjectList.SelectedNode);
			if (IsDBObject(ObjectList.SelectedNode) || OT==EnumNodeType.FixedTable)
			{				
				string prefix=GetPrefixOfObject(ObjectList.SelectedNode);

				//系統表格要修正為一般表格
				if (OT==EnumNodeType.SystemTable || OT==EnumNodeType.FixedTable)
				{
					// System and fixed tables are created as ordinary tables, because
					// GetObjectType is called with Table for them.
					OT=EnumNodeType.Table;			
				}
				Garrevex.Tool.SQLBuilder.Control.TSQLTableA.Create(
					prefix + ObjectList.SelectedNode.Text,"",0,0,Connection,GetObjectType(OT),tPArea);						
			}
		}

		/// <summary>
		/// 取得Prefix (ex: user01.)
		/// </summary>
		/// <param name="node">物件節點</param>
		/// <returns>節點字首</returns>
		
		private string GetPrefixOfObject(TreeNode node)
		{
			// For MSSQL or OLEDB, a prefix D becomes "D." and, when the object has no owner,
			// "D.."; Oracle and Access get "S.". An empty prefix stays empty, so the bare object
			// name is used.
			string prefix=GetDbOrSchema(node);	
			//非 PUBLIC 使用者
			if (prefix!="")
			{
				if ( (DSN_TYPE==TDSN_TYPE.DSN_MSSQL) || (Connection.DBType==DbCatalog.OLEDB))
				{
					prefix=prefix + ".";
					//取得物件架構資訊
					ObjectSchema syn=new ObjectSchema();				
					syn.BuildSchemaInfo(node.Text,Connection,EnumObjectType.Table);				
					if (syn.Owner.Trim()=="")
					{					
						//沒有擁有者時使用預設擁有者 (如: db..object)
						prefix=prefix + ".";
					}				
				}
				else if ((DSN_TYPE==TDSN_TYPE.DSN_ORACLE) || (DSN_TYPE==TDSN_TYPE.DSN_MSACCESS))
				{
					prefix=prefix + ".";
				}
			}
			return prefix;
		}

		/// <summary>
		/// 取得節點資料庫或使用者
		/// </summary>
		/// <param name="node">傳入的節點</param>
		/// <returns>資料庫或使用者</returns>
		private string GetDbOrSchema(TreeNode node)
		{
			// The database or schema node is the object's grandparent, with the folder in between.
			// Objects in the flat layout have no UserOrDB grandparent and get no prefix.
			if (node.Parent!=null && node.Parent.Parent!=null)
			{
				EnumNodeType EnumNT=GetNodeObjectType(node.Parent.Parent);
				if (EnumNT==EnumNodeType.UserOrDB)
				{
					if (DSN_TYPE==TDSN_TYPE.DSN_ORACLE)
					{
						//Oracle 與目前登入使用者相同，則不顯示Schema名稱在物件之前
						OleCSNInfo CSNInfo=new OleCSNInfo(Connection.OleCSN);
						// Oracle leaves out the schema when it equals the uppercased login user or
						// is PUBLIC.
						if (node.Parent.Parent.Text!=CSNInfo.UserID.ToUpper()
							&& node.Parent.Parent.Text!="PUBLIC")
						{
							return node.Parent.Parent.Text;						
						}				
					}
					//SQL Server 的所有 DB 都不相同，且跟 Tag 沒有關係
					else if ( (DSN_TYPE==TDSN_TYPE.DSN_MSSQL) || (Connection.DBType==DbCatalog.OLEDB) || (DSN_TYPE==TDSN_TYPE.DSN_MSACCESS))
					{				
						//SQL Server 與目前 Database 相同，則不顯示Database 名稱在物件之前
						OleCSNInfo CSNInfo=new OleCSNInfo(Connection.OleCSN);
						// The database name is compared case-insensitively with the connection
						// string's Database property. Only a different database yields a prefix.
						if (node.Parent.Parent.Text.ToUpper()!=CSNInfo.GetProperty("Database").ToUpper())
						{
							return node.Parent.Parent.Text;
						}							
					}
					
					else if (DSN_TYPE==TDSN_TYPE.DSN_DB2)
					{
						//DB2 與目前登入使用者不同，則顯示Schema作為Prefix
						OleCSNInfo CSNInfo=new OleCSNInfo(Connection.OleCSN);
						// DB2 compares the schema with the login user case-insensitively and
						// returns it only when they differ.
						if (node.Parent.Parent.Text.ToUpper()!=CSNInfo.UserID.ToUpper())
						{
							return node.Parent.Parent.Text;						
						}				
					}
				}			
			}
			return "";
		}

		
		private void TabToolBox_ClosePressed(object sender, System.EventArgs e)
		{
			// Closing the tool box hides the bottom panel. PBottom_VisibleChanged then syncs the
			// menu check and the splitter.
			this.flatBottom.Visible=false;
		}

		private void PBottom_VisibleChanged(object sender, System.EventArgs e)
		{
			mToolBox.Checked=flatBottom.Visible;
			spMiddle.Visible=flatBottom.Visible;
		}

		private void mToolBox_Click(object sender, System.EventArgs e)
		{
			this.flatBottom.Visible=!this.flatBottom.Visible;
		}

		
		/// <summary>
		/// 設定左方（物件選單）面板的顯示與隱藏
		/// </summary>
		/// <param name="visible">顯示還是隱藏？</param>
		internal void PObjectVisible(bool visible)
		{
			// IsInterActive records that this method hid the panel itself. Showing it again only
			// takes effect if it was hidden here, so a panel the user closed stays closed.
			if (PObject.Visible!=visible)
			{
				if (visible)
				{
					if (IsInterActive)
					{
						// The toggle goes through mObjectList_Click so the docked contents follow
						// the panel.
						mObjectList_Click(this.mObjectList,System.EventArgs.Empty);							
						IsInterActive=false;
					}
				}
				else
				{
					mObjectList_Click(this.mObjectList,System.EventArgs.Empty);
					IsInterActive=true;
				}
			}			
		}

		private void mObjectList_Click(object sender, System.EventArgs e)
		{						
			//切換左方面板的顯示狀態
			PObject.Visible=!PObject.Visible;
							
			//停靠物件隨面板顯示或隱藏
			if (_dockManager!=null)
			{
				if (PObject.Visible)
				{
					_dockManager.ShowAllContents();
				}
				else
				{
					_dockManager.HideAllContents();
				}
			}
		}

		private void PObject_VisibleChanged(object sender, System.EventArgs e)
		{
			mObjectList.Checked=PObject.Visible;
			spTop.Visible=PObject.Visible;
		}

		/// <summary>
		/// 設定時全螢幕或顯示視窗圖示
		/// </summary>
		private void mFullScreen_Click(object sender, System.EventArgs e)
		{			           
			// 9 and 3 are the Win32 ShowWindow commands for restoring and maximizing a window.
			const short SW_RESTORE=9;
			const short SW_MAXIMIZE=3;
			// A borderless form counts as full screen: leaving it brings back the panels, menu,
			// border and docked contents, and entering it hides them.
			if (this.FormBorderStyle == FormBorderStyle.None)
			{
				PObject.Visible=true;
				flatBottom.Visible=true;
				this.FormBorderStyle = FormBorderStyle.Sizable;
				User32.ShowWindow(Handle, SW_RESTORE);
				mFullScreen.Checked=false;
				MainMenu.Visible=true;
				_dockManager.ShowAllContents();
			}
			else
			{				
				PObject.Visible=false;
				flatBottom.Visible=false;
				this.FormBorderStyle = FormBorderStyle.None;
				User32.ShowWindow(Handle, SW_MAXIMIZE);
				mFullScreen.Checked=true;
				MainMenu.Visible=false;
				_dockManager.HideAllContents();
			}		
		}
				

		private void InsertTableByInput(object sender, System.EventArgs e)
		{
			Garrevex.Windows.UI.InputDialog id=new Garrevex.Windows.UI.InputDialog();
			string TablePath="";			
			// Prompt returns true when the user confirms, with the path typed in filled into
			// TablePath through ref.
			if (id.Prompt(res.GetString("TablePath.Caption"),res.GetString("TablePath.Body"),ref TablePath))
			{            
				try
				{	
					ObjectSchema syn=new ObjectSchema();				
					// The schema lookup finds the object's type. Only tables and views are added;
					// any other type shows a message with that type, and any exception goes to the
					// exception dialog.
					syn.BuildSchemaInfo(TablePath,Connection,EnumObjectType.None);					
					//判斷是否是表格
					EnumObjectType OT=syn.ObjectType;

					if (OT==EnumObjectType.Table || OT==EnumObjectType.View)
					{
						Point p=new Point(0,0);
						// When this runs from the design-area popup, the menu Tag holds the
						// right-click point, so the table is placed where the user clicked;
						// otherwise it is placed at 0,0.
						if (sender is Crownwood.Magic.Menus.MenuCommand)
						{
							Crownwood.Magic.Menus.MenuCommand mnuCmd=(Crownwood.Magic.Menus.MenuCommand)sender;
							if (mnuCmd.Tag!=null)
							{
								if (mnuCmd.Tag is Point)
								{
									p=(Point)(object)mnuCmd.Tag;												
								}
							}
						}
						TSQLTableA.Create(TablePath,"",p.X,p.Y,Connection,OT,tPArea);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(
							string.Format(res.GetString("Error.NotTable"),OT),
							Garrevex.Common.Resource.MessageboxTitle.Title.Information);						
					}					
				}
				catch (Exception ex)
				{
					Garrevex.Windows.UI.ExceptionDialog.Show(
						res.GetString("GetOT.Error"),Garrevex.Common.Resource.MessageboxTitle.Title.Error,ex);
					
				}			
			}
		}

		private void Area_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button==System.Windows.Forms.MouseButtons.Right)
			{							
				//為了加入輸入資料表
				//為什麼不使用 ContextMenu,因為 ContextMenu在R.C時無法Popup，只好用 Crownwood...
				
				Crownwood.Magic.Menus.PopupMenu cmenu=new Crownwood.Magic.Menus.PopupMenu();				
				string Title=res.GetString("Area_MouseUp.M1");

				Crownwood.Magic.Menus.MenuCommand cmTableInput=new Crownwood.Magic.Menus.MenuCommand(Title,
					new System.EventHandler(InsertTableByInput));
			
				// The 18x18 bitmap strip is loaded again on each right-click to supply the menu
				// icon.
				ImageList temp=Crownwood.Magic.Common.ResourceHelper.LoadBitmapStrip(
					this.GetType(),
					"Garrevex.Tool.SQLBuilder.Resource.Menu.bmp",
					new Size(18,18),					
					new Point(0,0));
				cmTableInput.ImageList=temp;
				cmTableInput.ImageIndex=(int)Visual.Image.BasicTable;

				// The click point is kept in the Tag so InsertTableByInput can place the new table
				// there.
				cmTableInput.Tag=new Point(e.X,e.Y);
				cmenu.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[]
					{
						cmTableInput,
						mNewSubQuery,						
						mUnion,
						new Crownwood.Magic.Menus.MenuCommand("-"),
						mObjectList,
						mToolBox,
						mFullScreen
					}
				);
				// The popup is placed by converting the client-relative click point to screen
				// coordinates.
				cmenu.TrackPopup(tPArea.PointToScreen(new Point(e.X,e.Y)));
			}
		}

		/// <summary>
		/// 顯示清單點兩下進行雙向搬移
		/// </summary>
		private void OrderList_DoubleClick(object sender, System.EventArgs e)
		{
			// One handler serves four list boxes and moves the selected item between the available
			// and chosen lists for Order and Group. Any other sender returns at once.
			ListBox sourcesender=null;
			ListBox targetsender=null;
			if (sender.Equals(this.OrderList))
			{
				sourcesender=this.OrderList;
				targetsender=this.OrderColumn;
			}
			else if (sender.Equals(this.OrderColumn))
			{
				sourcesender=this.OrderColumn;
				targetsender=this.OrderList;
			}
			else if (sender.Equals(this.GroupList))
			{
				sourcesender=this.GroupList;
				targetsender=this.GroupColumn;
			}
			else if (sender.Equals(this.GroupColumn))
			{
				sourcesender=this.GroupColumn;
				targetsender=this.GroupList;
			}
			else
			{
				return;
			}
			
			// Nothing moves without a selection. The item is added to the target list and then
			// removed from the source list.
			if (sourcesender!=null && sourcesender.SelectedIndex>=0)
			{
				object item=sourcesender.Items[sourcesender.SelectedIndex];
				if (targetsender==this.OrderColumn)
				{
					// IsOrderColumn is set on an item entering the order list and cleared on one
					// leaving it; group moves keep the item unchanged.
					structColumn sc=(structColumn)item;
					sc.IsOrderColumn=true;
					targetsender.Items.Add(sc);
				}
				else if (sourcesender==this.OrderColumn)
				{
					structColumn sc=(structColumn)item;
					sc.IsOrderColumn=false;
					targetsender.Items.Add(sc);
				}
				else
				{
					targetsender.Items.Add(item);
				}
				sourcesender.Items.Remove(item);					
			}
		}

		private void mInitWin_Click(object sender, System.EventArgs e)
		{
			//可以切換連線
			if (IsCanShiftAnotherCSN())
			{
				InitInterface();
			}
		}
	}
}
