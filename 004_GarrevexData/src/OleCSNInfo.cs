/*
 * Holds one connection string and reads, rewrites and classifies its name=value items by reparsing
 * the string on every call. FindItem locates an item name outside double-quoted values and ignores
 * case. GetProperty, UpdateProperty and RemoveItem combine it with SQLParser.FindItemEndInCSN to
 * find where a value stops; when that end cannot be found they show the "M1" error box and leave
 * the text as it was. Classification runs through GetMyDSN, which turns a Provider, a braced
 * Driver or a registered ODBC DSN into a label, then DSNType, which maps the label to a TDSN_TYPE,
 * then DBType, which maps that to a DbCatalog. UserID, Password, ODBCCSN, DataSourceName and the
 * other derived members choose item names from that kind, so each of their reads may query the
 * registry again.
 */
using System;
using System.Data;
using System.Collections;
using Microsoft.Win32;
using System.Windows.Forms;
using Garrevex.Common.Resource;
using Garrevex.Common;
using Garrevex.DbAccess;
using Garrevex.Data.Parser;

namespace Garrevex.Data
{
	public class OleCSNInfo
	{
		/// <summary>
		/// The only state besides the resource manager: every member parses it afresh and every
		/// edit replaces it with a new string. The default constructor sets "", but the string
		/// constructor stores whatever it is given.
		/// </summary>
		private string _ConnecttionString;
		/// <summary>
		/// Supplies the "M1" message shown when a value's end cannot be found.
		/// </summary>
		Garrevex.Common.Resource.MyResourceManager res;
		public OleCSNInfo()
		{
			this._ConnecttionString="";
			res=new MyResourceManager(typeof(OleCSNInfo));
		}
		/// <summary>
		/// 从一个连接字符串来构造此对象
		/// </summary>
		/// <param name="aCSN"></param>
		public OleCSNInfo(string aCSN)
		{
			this._ConnecttionString=aCSN;
			res=new MyResourceManager(typeof(OleCSNInfo));
		}
		public DbCatalog DBType
		{
			get
			{
				// A Provider starting with MSDASQL, or a Driver item of any value, marks the
				// string as ODBC before the DSN-based classification below is consulted.
				string sprovider=GetProperty("Provider");
				if (sprovider.StartsWith("MSDASQL"))//ODBC
				{
					return DbCatalog.ODBC;
				}
				sprovider=GetProperty("Driver");
				if (sprovider!="")
				{
					return DbCatalog.ODBC;
				}
				// Without a provider or driver match the kind comes from the DSN lookup, and
				// anything not listed, including an unknown source, falls to OLEDB.
				TDSN_TYPE ft=DSNType;
				switch (ft)
				{
					case TDSN_TYPE.DSN_MSSQL:
						return DbCatalog.MSSQL;
					case TDSN_TYPE.DSN_ORACLE:
						return DbCatalog.ORACLE;
					case TDSN_TYPE.DSN_SYBASE:
						return DbCatalog.SYBASE;
					case TDSN_TYPE.DSN_MYSQL:
						return DbCatalog.MySQL;
					case TDSN_TYPE.DSN_DB2:
						return DbCatalog.IBMDB2;
					default:
						return DbCatalog.OLEDB;
				}
			}
		}

		/// <summary>
		/// 移除一个CSN
		/// </summary>
		/// <param name="ItemName">CSN的元素名</param>
		public void RemoveItem(string ItemName)
		{	
			// Nothing happens when the item is absent. Otherwise the text from the item's name
			// through the value end is cut out, together with the character at the end position,
			// so when that character is the following ';' one separator remains between the
			// neighbours: removing B from "A=1;B=2;C=3" leaves "A=1;C=3".
			int iItemStart,iItemEnd;
			iItemStart=FindItem(ItemName,out iItemEnd);			
			if(iItemStart>=0)
			{
				int iEndPos=SQLParser.FindItemEndInCSN(this._ConnecttionString,iItemEnd);
				if(iEndPos==-1)
				{					
					MessageBox.Show(res.GetString("M1"),MessageboxTitle.Title.Error);
					return;
				}
				string temp=this._ConnecttionString;
				this._ConnecttionString="";
				if(iItemStart>0)
				{
					this._ConnecttionString=temp.Substring(0,iItemStart);
				}
				if(iEndPos<temp.Length-1)
				{					
					this._ConnecttionString=this._ConnecttionString+temp.Substring(iEndPos+1);				
				}
				// Removing the last item leaves the separator before it, as in "A=1;" from
				// "A=1;B=2", so a trailing ';' is trimmed.
				if(this._ConnecttionString.EndsWith(";"))				{
					this._ConnecttionString=this._ConnecttionString.Remove(this._ConnecttionString.Length-1,1);
				}
			}
		}

		#region//ODBC 属性

		/// <summary>
		/// 以ODBC的连接字符串（看上去与OLEDbConnection的字符串相同）
		/// 此属性的设计是用于在ODBCConnection的时候，先提交一个带DSN值的CSN来ODBCC尝试打开。
		/// </summary>
		public string ODBCCSN
		{
			get
			{	
				// Only an ODBC string gets a result; every other kind gives "". The rewrite works
				// on a copy. Provider, User ID, Password and Data Source are removed. The values
				// read beforehand are written back as DSN (skipped when a Driver item exists), UID
				// and PWD, so "Provider=MSDASQL;Data Source=x;User ID=u;Password=p" becomes
				// "DSN=x;UID=u;PWD=p".
				if(DBType==DbCatalog.ODBC)		
				{
					string uid=this.UserID;
					string pwd=this.Password;
					string dsn=this.GetProperty("Data Source");
					if(dsn=="")
					{
						dsn=this.GetProperty("DSN");
					}
					OleCSNInfo temCSN=new OleCSNInfo(this._ConnecttionString);
					temCSN.RemoveItem("Provider");
					temCSN.RemoveItem("User ID");
					temCSN.RemoveItem("Password");
					temCSN.RemoveItem("Data Source");
					if(temCSN.FindItem("Driver")<0)
					{
						temCSN.UpdateProperty("DSN",dsn);
					}
					temCSN.UpdateProperty("UID",uid);
					temCSN.UpdateProperty("PWD",pwd);
					return temCSN.ConnecttionString;
				}	
				return "";
			}
		}		
		#endregion


		#region//属性
		/// <summary>
		/// For every kind except OLEDB a copy without the Provider item is returned; an OLEDB
		/// string is returned whole, Provider included.
		/// </summary>
		public string CSNNoProvider
		{
			get
			{
				if(DBType!=DbCatalog.OLEDB)
				{
                    OleCSNInfo binfo = new OleCSNInfo(_ConnecttionString);					
                    binfo.RemoveItem("Provider");
					return binfo.ConnecttionString;
				}
				else
				{				
					return _ConnecttionString;				
				}
			}
		}


		/// <summary>
		/// 以DBType为类型，并以PCSN为连接字符串构造一个连接器。
		/// </summary>
		/// <param name="PDBType"></param>
		/// <param name="PCSN"></param>
		public OleCSNInfo(DbCatalog PDBType,string PCSN)
		{
			// The stored string is DBConnection's OleCSN for the given kind and text, not PCSN
			// itself.
			res=new MyResourceManager(typeof(OleCSNInfo));
			DBConnection tempDBConn=new DBConnection(PDBType,PCSN);
			_ConnecttionString=tempDBConn.OleCSN;
		}

		/// <summary>得到此连接对象的连接字符串</summary>
		public string ConnecttionString
		{
			get
			{
				return this._ConnecttionString;
			}
			set
			{
				this._ConnecttionString=value;
			}
		}
		#region//ODBC属性

		/// <summary>以ODBC连接的时候连接的DSN值</summary>
		public string ODBCDSN
		{
			get
			{
				// Data Source takes precedence over DSN; the result is "" when neither item
				// exists.
				string result=this.GetProperty("Data Source");
				if(result=="")
				{
					result=this.GetProperty("DSN");
				}
				return result;
			}
		}
		#endregion

		/// <summary>
		/// 去除所有可能的UserID字段名.
		/// </summary>
		public void RemoveUserID()
		{
			// For non-OLEDB kinds the names User ID, user and Uid are tried in that order, each
			// counting only when FindItem reports it above position 0, and only the first one
			// found is removed. Matching ignores case, so Uid also catches UID. Otherwise, and
			// always for OLEDB, User ID is removed if present.
			if(DBType!=DbCatalog.OLEDB)
			{
				if(FindItem("User ID")>0)
				{
					RemoveItem("User ID");
				}
				else if(FindItem("user")>0)
				{
					RemoveItem("user");
				}
				else if(FindItem("Uid")>0)
				{
					RemoveItem("Uid");
				}				
				else 
				{					
					RemoveItem("User ID");
				}
			}
			else
			{
				RemoveItem("User ID");
			}
		}

		/// <summary>
		/// 去掉密码属性
		/// </summary>
		public void RemovePassword()
		{
			RemoveItem("Password");
			RemoveItem("PWD");
		}

		/// <summary>
		/// 用户名
		/// </summary>
		public string UserID
		{
			get
			{				
				// Each name counts only when FindItem reports it above position 0. FindItem needs
				// only blanks and '=' after a name, so "user" does not match the start of "User
				// ID". Case is ignored, and "" is returned when no name is found.
				if(DBType!=DbCatalog.OLEDB)
				{
					if(this.FindItem("User ID")>0)
					{				
						return this.GetProperty("User ID");
					}					
					else if(this.FindItem("user")>0)
					{				
						return this.GetProperty("user");
					}					
					else if(this.FindItem("Uid")>0)
					{				
						return this.GetProperty("Uid");
					}
					else if(this.FindItem("UID")>0)
					{				
						return this.GetProperty("UID");						
					}					
					return "";
				}
				else
				{
					return this.GetProperty("User ID");
				}
			}
			set
			{ 
				// The value goes into the first existing spelling, or into a new User ID item.
				// Writing "" leaves an empty item such as "User ID=" rather than removing it.
				if(DBType!=DbCatalog.OLEDB)
				{
					if(this.FindItem("User ID")>0)
					{				
						this.UpdateProperty("User ID",value);
					}
					else if(this.FindItem("user")>0)
					{				
						this.UpdateProperty("user",value);
					}
					else if(this.FindItem("Uid")>0)
					{				
						this.UpdateProperty("Uid",value);
					}
					else if(this.FindItem("Uid")>0)
					{				
						this.UpdateProperty("UID",value);
					}
					else 
					{					
						this.UpdateProperty("User ID",value);
					}
				}
				else
				{
					this.UpdateProperty("User ID",value);
				}
				// Any Integrated Security item is dropped on every assignment, including an empty
				// one, so IsVerySame's blanking of users also removes it from its copies.
				this.RemoveItem("Integrated Security");
			}
		}

		/// <summary>
		/// 是否自动登录
		/// </summary>
		public bool NeedNotLoginPrompt
		{
			get
			{
				// True only for DSN_DBF, DSN_EXECL, DSN_PARADOX, DSN_MSACCESS and DSN_TEXT; every
				// other DSNType value, DSN_OTHER included, gives false.
				TDSN_TYPE tt=DSNType;
				switch(tt)
				{
					case TDSN_TYPE.DSN_DBF:
					case TDSN_TYPE.DSN_EXECL:
					case TDSN_TYPE.DSN_PARADOX:
					case TDSN_TYPE.DSN_MSACCESS:
					case TDSN_TYPE.DSN_TEXT:
						return true;					
				}
				return false;					
			}
		}

		/// <summary>
		/// 是否保存口令
		/// </summary>
		public bool IsSavePassword
		{
			get
			{ 
					// The comparisons are exact and case-sensitive. With a password, anything but
					// "False" counts, so "Password=p" with no Persist Security Info item yields
					// true, because the absent item reads as "". Without a password, only Persist
					// Security Info "True" or Integrated Security "SSPI" yields true.
					string temPersist=this.GetProperty("Persist Security Info");
					if(this.Password!="")
					{
						if(temPersist!="False")
						{
							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						if(temPersist=="True")
						{
							return true;
						}
						else if(this.GetProperty("Integrated Security")=="SSPI")
						{
							return true;
						}
						else
						{
							return false;
						}
					}
			}
		}

		/// <summary>连接口令。</summary>
		public string Password
		{
			get 
			{
				// For OLEDB, Password is read when present at any position and PWD otherwise. For
				// other kinds PWD is read when FindItem reports it above position 0, and Password
				// otherwise.
				if(DBType==DbCatalog.OLEDB)
				{
					if(this.FindItem("Password")>=0)
					{
						return this.GetProperty("Password");
					}
					else 
					{
						return this.GetProperty("PWD");
					}
				}
				else 
				{
					if(this.FindItem("PWD")>0)
					{
						return this.GetProperty("PWD");
					}
					else 
					{
						return this.GetProperty("Password");
					}
				}
			}
			set
			{
				// An existing Password item is updated in place. Otherwise OLEDB, SYBASE and MySQL
				// get a Password item and every other kind a PWD item, which UpdateProperty also
				// updates if it already exists.
				if(this.FindItem("Password")>=0)
				{
					this.UpdateProperty("Password",value);
				}
				else 
				{
					if(this.DBType==DbCatalog.OLEDB||this.DBType==DbCatalog.SYBASE||this.DBType==DbCatalog.MySQL)
					{
						this.UpdateProperty("Password",value);
					}
					else
					{
						this.UpdateProperty("PWD",value);
					}
				}
			}
		}
		
		/// <summary>此连接使用的数据库文件名（仅对Access，Excel，Dbf等有效）</summary>
		public string GetDBFullFileName()
		{
			string temString;
			// A Driver item marks an ODBC string, so the path comes from DBQ, then DefaultDir,
			// then SourceDB, taking the first that is not empty.
			if(FindItem("Driver")>=0)
			{//ODBC
				temString=GetProperty("DBQ");
				if(temString=="")
				{
					temString=GetProperty("DefaultDir");
					if(temString=="")
					{
						temString=GetProperty("SourceDB");
					}
				}
				return temString;
			}		
			else
			{
				//OleDB				
				temString=GetProperty("Data Source");
				// Without Data Source, the DSN named by ODBCDSN is read from
				// Software\ODBC\odbc.ini under HKLM, then HKCU. The value name depends on the
				// kind: SourceDB for DBF, DBQ for DSN_EXECL and Access, DefaultDir for Paradox and
				// Text. Other kinds and an absent key give "".
				if(temString=="")
				{					
					TDSN_TYPE type=DSNType;					
					RegistryKey temRegKey;
					string dsn=ODBCDSN;
					try
					{
						temRegKey=Registry.LocalMachine.OpenSubKey(@"Software\ODBC\odbc.ini\"+dsn);
					}
					catch
					{
						// An exception while opening the HKLM key returns the label
						// "ODBC-DSN_OTHER" in place of a path.
						return "ODBC-"+TDSN_TYPE.DSN_OTHER.ToString();
					}
					if(temRegKey==null)
					{
						temRegKey=Registry.CurrentUser.OpenSubKey(@"Software\ODBC\odbc.ini\"+dsn);
					}
					if(temRegKey!=null)
					{
						switch(type)
						{
							case TDSN_TYPE.DSN_DBF:
								return temRegKey.GetValue("SourceDB","").ToString();							
							case TDSN_TYPE.DSN_EXECL:
								return temRegKey.GetValue("DBQ","").ToString();
							case TDSN_TYPE.DSN_MSACCESS:
								return temRegKey.GetValue("DBQ","").ToString();
							case TDSN_TYPE.DSN_PARADOX:
								return temRegKey.GetValue("DefaultDir","").ToString();
							case TDSN_TYPE.DSN_TEXT:
								return temRegKey.GetValue("DefaultDir","").ToString();
							default:
								return "";
						}		
					}
					else
					{
						return "";
					}
				}
				else
				{
					return temString;
				}
			}			
		}

		/// <summary>
		/// 根据DSN取得一个ODBC DSN的类型
		/// </summary>
		/// <returns>类型字符串</returns>
		private string GetMyDSN()
		{
			// Produces the label that DSNType compares: either a fixed name for a known Provider,
			// or "ODBC-" plus DSNTypeToString of the kind ODBCCSNBuilder derives from a driver
			// name. An empty or null string gives "DSN_NOTVALID", which DSNType maps to DSN_OTHER.
			if(this._ConnecttionString==null||this._ConnecttionString=="")
			{
				return TDSN_TYPE.DSN_NOTVALID.ToString();
			}
			string dsnKey;			
			RegistryKey temRegKey;
			string provider=GetProperty("Provider");
			if(provider=="")
			{
				//先检查ODBC
				provider=GetProperty("Driver");
				// A braced Driver such as "{X}" is passed on without its braces. An unbraced one
				// returns "", which DSNType also maps to DSN_OTHER.
				if(provider!=""&&provider.StartsWith("{")&&provider.EndsWith("}"))
				{				
					provider=provider.Substring(1,provider.Length-2);
					return "ODBC-"+DSNTypeToString(ODBCCSNBuilder.GetDSNType(provider));				
				}
				else if(provider!="")
				{
					return "";
				}
			}
			else if(provider=="Microsoft.Jet.OLEDB.4.0"||provider=="Microsoft.Jet.OLEDB.3.51")
			{
				return "Ms-Access";
			}
			else if(provider=="SQLOLEDB.1"||provider=="SQLOLEDB")
			{
				return "Ms-SQL";
			}
			else if(provider=="MSDAORA"||provider=="MSDAORA.1"||provider=="OraOLEDB.Oracle.1"||provider=="OraOLEDB.Oracle")
			{
				return "Oracle";
			}
			else if(provider=="IBMDADB2.1"||provider=="IBMDADB2")
			{
				return "IBM-DB2";
			}
			else if(provider=="Sybase.ASEOLEDBProvider.2")
			{
				return "Sybase";
			}
			else if(provider=="MySqlProv.3.0")
			{
				return "MySQL";
			}
			
			
			// A provider not listed above, or a string with neither Provider nor Driver (such as
			// "DSN=x;UID=u"), falls through to a lookup of the DSN name among the registered ODBC
			// data sources.
			try
			{
				temRegKey=Registry.LocalMachine.OpenSubKey("Software\\ODBC\\odbc.ini\\ODBC Data Sources");
			}
			catch
			{
				return "ODBC-"+TDSN_TYPE.DSN_OTHER.ToString();
			}

			// The "ODBC Data Sources" key maps each DSN name to its driver name. HKLM is searched
			// first and HKCU only when HKLM has no entry; an unknown DSN passes "" to GetDSNType.
			string dsnName=this.ODBCDSN;
			if(temRegKey!=null)
			{
				dsnKey=temRegKey.GetValue(dsnName,"").ToString();
			}
			else
			{
				dsnKey="";
			}
			if(dsnKey=="")
			{
				temRegKey=Registry.CurrentUser.OpenSubKey("Software\\ODBC\\odbc.ini\\ODBC Data Sources");
				if(temRegKey!=null)
				{
					dsnKey=temRegKey.GetValue(dsnName,"").ToString();
				}
			}
			return "ODBC-"+DSNTypeToString(ODBCCSNBuilder.GetDSNType(dsnKey));		
		}


		/// <summary>
		/// 把TDSN_TYPE转换为用于识别的字符串
		/// </summary>
		/// <returns>类型字符串</returns>
		public static string DSNTypeToString(TDSN_TYPE T)
		{			
			// The labels must spell exactly what DSNType compares after "ODBC-"; DSN_EXECL, for
			// instance, gives "Execl" to match "ODBC-Execl".
			switch(T)
			{				
				case TDSN_TYPE.DSN_SYBASE:
				case TDSN_TYPE.DSN_PARADOX:
				case TDSN_TYPE.DSN_ORACLE:
				case TDSN_TYPE.DSN_EXECL:
				case TDSN_TYPE.DSN_TEXT:
				case TDSN_TYPE.DSN_OTHER:
				{
					// Skips the four-character prefix and lower-cases all but the first letter, so
					// DSN_ORACLE gives "Oracle".
					return T.ToString().Substring(4,1)+T.ToString().Substring(5).ToLower();
				}		
				case TDSN_TYPE.DSN_MSACCESS:
				{
					return "Ms-Access";
				}
				case TDSN_TYPE.DSN_MSSQL:
				{
					return "MS-SQL";
				}	
				case TDSN_TYPE.DSN_MYSQL:
				{
					return "MySQL";
				}	
				// These keep the upper-case remainder, so DSN_DB2 gives "DB2", which DSNType knows
				// as "ODBC-DB2".
				case TDSN_TYPE.DSN_DBF:
				case TDSN_TYPE.DSN_DB2:
				{
					return T.ToString().Substring(4);
				}					
				// Any other value, such as DSN_NOTVALID, likewise drops the first four characters,
				// giving "NOTVALID".
				default:
				{					
					return T.ToString().Substring(4);
				}					
			}
		}

		/// <summary>以TDSN_TYPE返回此CSN的数据库类型</summary>
		public TDSN_TYPE DSNType
		{
			get
			{
				// Each read reruns GetMyDSN, registry lookup included. Provider labels and their
				// "ODBC-" forms map to the same kind, while the file kinds are recognised only in
				// their "ODBC-" form. "", "DSN_NOTVALID" and any unmatched label give DSN_OTHER.
				string types=this.GetMyDSN();
				if(types=="ODBC-Oracle"||types=="Oracle")
				{
					return TDSN_TYPE.DSN_ORACLE;
				}
				else if(types=="ODBC-Sybase"||types=="Sybase")
				{
					return TDSN_TYPE.DSN_SYBASE;
				}
				else if(types=="ODBC-Ms-SQL"||types=="Ms-SQL")
				{
					return TDSN_TYPE.DSN_MSSQL;
				}
				else if(types=="ODBC-DB2"||types=="IBM-DB2")
				{
					return TDSN_TYPE.DSN_DB2;
				}
				else if(types=="Ms-Access"||types =="ODBC-Ms-Access")
				{
					return TDSN_TYPE.DSN_MSACCESS;
				}
				else if(types=="MySQL"||types=="ODBC-MySQL")
				{
					return TDSN_TYPE.DSN_MYSQL;
				}
				else if(types=="ODBC-DBF")
				{
					return TDSN_TYPE.DSN_DBF;
				}
				else if(types=="ODBC-Paradox")
				{
					return TDSN_TYPE.DSN_PARADOX;
				}
				else if(types=="ODBC-Execl")
				{
					return TDSN_TYPE.DSN_EXECL;
				}
				else if(types=="ODBC-Text")
				{
					return TDSN_TYPE.DSN_TEXT;
				}				
				else
				{
					return TDSN_TYPE.DSN_OTHER;
				}
			}
		}

		/// <summary>
		/// 保存此连接的UDL文件
		/// </summary>
		/// <param name="FileName"></param>
		public bool SaveToUDL(string FileName)
		{
			return false;
		}

		/// <summary>此CSN的数据源的名称（相当于民间常说的某个DSN的连向的那个库的名称）</summary>
		public string DataSourceName
		{
			get
			{
				// The result reads label[.user]@source[::catalog]; for example,
				// "Provider=SQLOLEDB;Data Source=srv;Initial Catalog=db;User ID=sa" gives
				// "Ms-SQL.sa@srv::db". MySQL takes its source from the server item. An ODBC label
				// with no Data Source falls back to DSN and then to GetDBFullFileName.
				string s_db_identify=this.GetMyDSN();				
				string ds;
                if (DSNType == TDSN_TYPE.DSN_MYSQL)
                {
                    ds = this.GetProperty("server");
                }
                else
                {
                    ds = this.GetProperty("Data Source");
                }
				if(ds==""&&s_db_identify.StartsWith("ODBC"))
				{
					ds=this.GetProperty("DSN");
					if (ds=="")
					{
						ds=this.GetDBFullFileName();
					}
				}
				string s_user_identify=this.UserID;
				if(s_user_identify!="")
				{
					s_db_identify=s_db_identify+"."+s_user_identify;
				}
				s_db_identify=s_db_identify+"@";
				if(ds!="")
				{				
					s_db_identify=s_db_identify+ds;
					ds=this.GetProperty("Initial Catalog");
					if(ds!="")
					{
						s_db_identify=s_db_identify+"::"+this.GetProperty("Initial Catalog");
					}
					else 
					{
						ds=this.GetProperty("database");
						if(ds!="")
						{
							s_db_identify=s_db_identify+"::"+ds;
						}
					}
				}
				else 
				{
					ds=this.GetProperty("Initial Catalog");
					if(ds!="")
					{
						s_db_identify+=this.GetProperty("Initial Catalog");
					}
					else 
					{
						ds=this.GetProperty("database");
						if(ds!="")
						{
							s_db_identify=s_db_identify+"::"+ds;
						}
					}
				}
				// When neither a source nor a catalog was found the string ends in '@', which is
				// cut, leaving e.g. "Ms-SQL.sa".
				if(s_db_identify[s_db_identify.Length-1]=='@')
				{
					s_db_identify=s_db_identify.Substring(0,s_db_identify.Length-1);
				}
				return s_db_identify;
			}
		}
		#endregion //属性

		#region//方法
		/// <summary>
		/// 从UDL读取CSN
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public string GetCSNFromUDL(string fileName)
		{			
			return "";
		}

		/// <summary>
		/// //判断与另一连接符的实质是否相似，即是否是两个connectionstring指向同一数据库,允许User ID不同
		/// </summary>
		/// <param name="AnotherCSN"></param>
		/// <returns></returns>
		public bool IsVerySame(string AnotherCSN)
		{
			// Different strings still match when kind and display name agree, so two strings that
			// differ only in options such as the password count as the same database. The user is
			// blanked on both copies first, so a different User ID matches too.
			if( this._ConnecttionString == AnotherCSN )
			{
				return true;
			}
			// Both sides are copies, so blanking their users, which also strips Integrated
			// Security, changes neither this instance nor AnotherCSN. The kind test uses this
			// instance's DBType, which equals that of its copy.
			OleCSNInfo otherDBCSN= new OleCSNInfo(AnotherCSN);
			OleCSNInfo thisDBCSN= new OleCSNInfo(this._ConnecttionString);
			
			if (DBType == otherDBCSN.DBType)
			{
				thisDBCSN.UserID="";
				otherDBCSN.UserID="";
				if (thisDBCSN.DataSourceName == otherDBCSN.DataSourceName)
					return true;
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// 返回是否包含此名字的属性
		/// </summary>
		/// <param name="ItemName">ItemName</param>
		/// <returns>ItemName的位置,没有则-1</returns>
		public int FindItem(string ItemName)
		{
			int n_Result;
			return FindItem(ItemName ,out n_Result);
		}

		/// <summary>
		/// 根据名称查找指定的对应值段的开始位置，包括引号
		/// </summary>
		/// <param name="ItemName">要取的确切的属性名称</param>
		/// <param name="PosValue">输出属性值开始的位置</param>
		/// <returns>如果存在返回属性起始位置，否则返回-1</returns>
		public int FindItem(string ItemName,out int PosValue)		
		{
			// Only '"' is ever pushed, so the stack acts as an inside-quotes flag, and a ';' or a
			// name inside a quoted value is never taken as an item boundary.
			Stack myStack = new Stack( 8 );//存放堆栈			
			string str = this._ConnecttionString;
			char ch,top;			
			// The scan stops once fewer than ItemName.Length characters remain after i. Example:
			// in "A=1; user id = x", searching "User ID" finds the ';' at 3, skips the blank to 5,
			// matches "user id" ignoring case, skips the blank to '=' at 13, and returns 5 with
			// PosValue 14.
			for(int i=0;i<=str.Length-ItemName.Length-1;i++)
			{	
				ch=str[i];
				if(ch=='"')
				{				
					if(myStack.Count==0)
					{
						myStack.Push(ch);		
					}
					else
					{
						//检查栈顶是否属性开始的双括
						top=(char)myStack.Peek();
						if(top=='"')
						{
							//是，当前字符是否是转义，
							if(i<str.Length-1&&str[i+1]=='"')
							{
								//若是，则跳过下一个字符
								i=i+1;
							}
							else
							{
								//若不是，则弹出
								myStack.Pop();
							}
						}
					}
				}				
				else if(myStack.Count==0)
				{
					// A ';' outside quotes may start the next item. Leading blanks are skipped,
					// and the name must be followed by optional blanks and then '=', so
					// "UserName=..." does not match "User".
					if(ch==';')//有可能是下一个属性
					{					
						int temBound,j;
						for(j=i+1;j<str.Length;j++)
						{							
							if(str[j]!=' '&&str[j]!='\r'&&str[j]!='\n'&&str[j]!='\t'&&str[j]!='\b')
							{
								break;
							}
						}
						if((j+ItemName.Length+1<=str.Length)&&(str.Substring(j,ItemName.Length).ToUpper()==ItemName.ToUpper()))
						{							
							temBound=j+ItemName.Length;
							for(;temBound<str.Length;temBound++)
							{
								if(str[temBound]!=' '&&str[temBound]!='\r'&&str[temBound]!='\n'&&str[temBound]!='\t'&&str[temBound]!='\b')
								{
									break;
								}
							}
							if(temBound<str.Length&&str[temBound]=='=')
							{
								PosValue=temBound+1;
								return j;
							}
							else
							{
								// Resumes the scan at the first non-blank after the ';', since the
								// loop increments i next.
								i=j-1;
							}							
						}
						else
						{
							i=j-1;
						}
					}
					else if(i==0)					
					{//判断当前字符是否的第一个属性，无分号
						// The first item has no ';' before it, so it is checked once at index 0,
						// after leading blanks. A string that starts with '"' skips this check
						// because the quote branch runs instead.
						int j;
						for(j=i;j<str.Length;j++)
						{							
							if(str[j]!=' '&&str[j]!='\r'&&str[j]!='\n'&&str[j]!='\t'&&str[j]!='\b')
							{
								break;
							}
						}
						if((j+ItemName.Length+1<str.Length)&&(str.Substring(j,ItemName.Length).ToUpper()==ItemName.ToUpper()))
						{						
							int temBound=j+ItemName.Length;
							for(;temBound<str.Length;temBound++)
							{
								if(str[temBound]!=' '&&str[temBound]!='\r'&&str[temBound]!='\n'&&str[temBound]!='\t'&&str[temBound]!='\b')
								{
									break;
								}
							}
							if(temBound<str.Length&&str[temBound]=='=')
							{
								PosValue=temBound+1;
								return j;
							}
							else
							{
								i=j;
							}
						}
						else
						{
							i=j;
						}
					}					
				}
			}
			// When nothing is found, both the result and PosValue are -1.
			PosValue=-1;
			return -1;
		}

		/// <summary>
		/// 根据属性对应的名称返回其值，注意返回结果没有什么包装
		/// </summary>
		/// <param name="ItemName">ItemName</param>
		/// <returns>属性值</returns>
		public string GetProperty(string ItemName)
		{
			int m_pos_ItemBegin;
			int m_val_begin;
			// The value runs from just after '=' to the end that FindItemEndInCSN reports. It is
			// trimmed; when it starts with a quote, its first and last characters are dropped; and
			// doubled quotes are collapsed, so Pwd="a""b" reads as a"b. An absent item gives "",
			// while an end that cannot be found shows the M1 box and returns null.
			m_pos_ItemBegin=FindItem(ItemName,out m_val_begin);			
			if(m_pos_ItemBegin>=0)
			{					
				int m_val_end = SQLParser.FindItemEndInCSN(_ConnecttionString,m_val_begin);
				if(m_val_end == -1)
				{					
					MessageBox.Show(res.GetString("M1"),MessageboxTitle.Title.Error);
					return null;	//格式错误啊
				}
				string m_res;
				m_res=this._ConnecttionString.Substring( m_val_begin , m_val_end - m_val_begin );
				//先去了空格和回车tab,然后把两边的引号去掉
				m_res=SQLParser.LTrimSQLElement(m_res); 
				m_res=SQLParser.RTrimSQLElement(m_res);
				if(m_res.StartsWith("\""))
				{
					if(m_res.Length>2)
						m_res=m_res.Substring(1,m_res.Length-2);
					else
						m_res="";
				}
				//把双引号变单引号
				m_res=m_res.Replace("\"\"","\"");
				return m_res;
			}
			//没找到，返回空
			else
			{
				return "";
			}
		}

		/// <summary>
		/// 以属性名更改连接字符串中的某个属性,或者增加一个属性
		/// </summary>
		/// <param name="ItemName">属性名</param>
		/// <param name="value">属性值</param>
		/// <returns></returns>
		public void UpdateProperty(string ItemName,string value)
		{
			int m_pos_ItemBegin,m_val_begin;
			m_pos_ItemBegin=FindItem(ItemName,out m_val_begin);
			// Quotes in the value are doubled first. The result is then wrapped in quotes when it
			// holds ';', a blank, CR, LF, tab, backspace or a quote, so "my pass" is written as
			// ="my pass" and a"b as ="a""b", which GetProperty reads back unchanged.
			value=value.Replace("\"","\"\"");
			if(value.IndexOf(';')>=0
				||value.IndexOf(' ')>=0
				||value.IndexOf('\r')>=0
				||value.IndexOf('\n')>=0
				||value.IndexOf('\t')>=0
				||value.IndexOf('\b')>=0
				||value.IndexOf('"')>=0)
			{
				value="=\""+value+"\"";
			}
			else 
			{
				value="="+value;
			}
			// An existing item is rebuilt from four parts: the text before its name, ItemName as
			// passed (so an old spelling such as "user id" gives way to the caller's), the new
			// value, and the text from the old value's end onward, which keeps the character at
			// that end position.
			if(m_pos_ItemBegin>=0)
			{					
				int m_val_end = SQLParser.FindItemEndInCSN(_ConnecttionString,m_val_begin);
				if(m_val_end == -1)
				{					
					MessageBox.Show(res.GetString("M1"),MessageboxTitle.Title.Error);
					return ;	//格式错误啊
				}
				string temp=this._ConnecttionString;
				this._ConnecttionString="";
				if(m_pos_ItemBegin>0)
					this._ConnecttionString=temp.Substring(0,m_pos_ItemBegin);
				this._ConnecttionString=this._ConnecttionString + ItemName + value;					
				if(m_val_end<temp.Length-1)
					this._ConnecttionString=this._ConnecttionString+temp.Substring(m_val_end);				
			}
			//没找到，添加属性,分号已经包括
			else
			{
				// A null or blank string gets the item with no leading ';'; any other string gets
				// it appended after a ';'.
				if(this._ConnecttionString==null || this._ConnecttionString.Trim()=="")
				{
					this._ConnecttionString=this._ConnecttionString + ItemName + value;
				}
				else 
				{
					this._ConnecttionString=this._ConnecttionString + ";" + ItemName + value;
				}
			}
			
		}

		#endregion //方法
	}
}
