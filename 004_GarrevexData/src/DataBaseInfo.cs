using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Garrevex.DbAccess;

namespace Garrevex.Data
{
	/// <summary>
	/// DataBaseInfo 的摘要描述。
	/// </summary>
	public class DataBaseInfo
	{
		//為了在ODBC中的元件,而定義常數
		private const short SQL_HANDLE_ENV = 1;
		private const short SQL_HANDLE_DBC = 2;
		private const int SQL_ATTR_ODBC_VERSION = 200;
		private const int SQL_OV_ODBC3 = 3;
		private const short SQL_SUCCESS=0;
		private const short SQL_NEED_DATA=99;
		private const short DEFAULT_RESULT_SIZE=1024;
		private const string SQL_DRIVER_STR="DRIVER=SQL SERVER";
		private const string Oracle_DRIVER_STR="DRIVER=Oracle";

		//從odbc32.dll匯入Function
		[DllImport("odbc32.dll")]
		private static extern short SQLAllocHandle(short hType, IntPtr inputHandle, out IntPtr outputHandle);

		[DllImport("odbc32.dll")]
		private static extern short SQLSetEnvAttr(IntPtr henv, int attribute, IntPtr valuePtr, int strLength);

		[DllImport("odbc32.dll")]
		private static extern short SQLFreeHandle(short hType, IntPtr handle);

		[DllImport("odbc32.dll", CharSet=CharSet.Ansi)]
		private static extern short SQLBrowseConnect(IntPtr hconn, [ In ] StringBuilder inString, short inStringLength, [ Out ] StringBuilder outString, short outStringLength, out short outLengthNeeded);


    /// <summary>
    /// Only static members are used, so the private constructor keeps the class from being
    /// instantiated.
    /// </summary>
    private DataBaseInfo()
    {
    }
		
		#region 取得DB Server列表的method

    /// <summary>
    /// 依DBType找出系統上可用的DBSource
    /// </summary>
    /// <param name="dbType"></param>
    /// <returns></returns>
    public static string[] GetDataBaseServer(DbCatalog dbType)
    {
      string[] cList = null;
      ArrayList list = new ArrayList();
			
			switch (dbType)
			{
				case DbCatalog.MSSQL:
					string ServerList=string.Empty;

					IntPtr henv = IntPtr.Zero;
					IntPtr hconn = IntPtr.Zero;

					StringBuilder inString = new StringBuilder(SQL_DRIVER_STR);
					StringBuilder outString = new StringBuilder(DEFAULT_RESULT_SIZE);


					short inLen = (short)inString.Length;
					short outLen = 0;
					try
					{
						//alloacte an environment handle
						if (SQLAllocHandle(SQL_HANDLE_ENV, henv, out henv) == SQL_SUCCESS)
						{
							//set the attributes on the environment handle
							if (SQLSetEnvAttr(henv, SQL_ATTR_ODBC_VERSION, (IntPtr)SQL_OV_ODBC3, 0) == SQL_SUCCESS)
							{
								if (SQLAllocHandle(SQL_HANDLE_DBC, henv, out hconn) == SQL_SUCCESS)
								{
									// SQL_NEED_DATA is the expected result here, because
									// browse-connect answers with the attributes still needed, one
									// of which is the server list. Any other code leaves the list
									// empty.
									if (SQL_NEED_DATA == SQLBrowseConnect(hconn, inString, inLen, outString, DEFAULT_RESULT_SIZE, out outLen))
									{
										//if our retrun string was greater than our first buffer size, we need to
										//allocate a larger buffer to hold the result.
										if (DEFAULT_RESULT_SIZE < outLen)
										{
											outString.Capacity = outLen;

											// The second call passes outLen as the buffer length,
											// and outLen is then overwritten with the new needed
											// length.
											if (SQL_NEED_DATA != SQLBrowseConnect(hconn, inString, inLen, outString, outLen, out outLen))
											{
												//if ODBC fails the second time, we need to bail with and exception
												throw new ApplicationException("Unabled to aquire SQL Servers from ODBC driver.");
											}
										}

										//chop up the result
										ServerList = outString.ToString();

										//find the 1st occurance of '{', add one to exclude it
										int first = ServerList.IndexOf("{") + 1;
										//find the 1st occurance of '}', and subtract the position of the opening brace
										int last = ServerList.IndexOf("}") - first;

										//if we have a valid first and last positions, get the substring we really want
										if (first > 0 && last > 0)
											ServerList = ServerList.Substring(first, last);
										else
											//other wise, we cant find any matches, empty result
											ServerList = string.Empty;

									}
								}
							}
						}
					}
					catch{
						// Any failure, including the ApplicationException thrown above, produces
						// an empty list rather than an exception to the caller.
						ServerList=string.Empty;
					}
					finally
					{
						//release connection and environment handles
						if (hconn != IntPtr.Zero) SQLFreeHandle(SQL_HANDLE_DBC, hconn);
						if (henv != IntPtr.Zero) SQLFreeHandle(SQL_HANDLE_ENV, henv);
					}

					// The split array is assigned to cList, but the list below stays empty for
					// this case, so this array is what gets returned.
					if (ServerList.Length>0)
						cList = ServerList.Split(',');
					break;

				case DbCatalog.ORACLE:
					RegistryKey ALL_HOMES = Registry.LocalMachine;
					RegistryKey ALL_HOMESKey = ALL_HOMES.OpenSubKey("SOFTWARE\\ORACLE\\ALL_HOMES");
					if (ALL_HOMESKey != null) 
					{ 
						string[] Home_Key=ALL_HOMESKey.GetSubKeyNames();
						for (int i=0;i<Home_Key.Length;i++) 
						{
							RegistryKey HomeKey=ALL_HOMESKey.OpenSubKey(Home_Key[i]);
							if (HomeKey!=null) 
							{ 
								// A missing PATH value becomes an empty string in the
								// concatenation, so the file check below simply fails instead of
								// throwing.
								string tnsnames_path=HomeKey.GetValue("PATH")+ @"\network\admin\tnsnames.ora";

								//開啟檔案
								if(System.IO.File.Exists(tnsnames_path))
								{
									System.IO.StreamReader sr=new System.IO.StreamReader(tnsnames_path);
									string tnsnames_source=sr.ReadToEnd();
									sr.Close();

									//Regex註解 regx用來找 NET_SERVICE.DOMAIN=
									//\s 代表任一空白字元 Ex:tab or space
									//*代表0個或多個
									//.代表 Any single character （any character except newline）
									//\w word character (alphanumeric & underscore)
									System.Text.RegularExpressions.Regex regx=
										new System.Text.RegularExpressions.Regex(@"\s*(\w+\.)*\w+\s*=\s*\(\s*description\s*=",	
										RegexOptions.IgnoreCase | RegexOptions.Compiled);

									//取得編譯後的 Regex 實例傳達到 Match 建構函式。Options屬性可讓您知道 Regex 是否為依您指定的方式編譯。
									System.Text.RegularExpressions.Match match=regx.Match(tnsnames_source);

									while (match.Success) //成功時
									{
										// Every group is examined, including the repeating domain
										// group. A group ending in '.' is only a domain fragment
										// and is skipped.
										foreach (System.Text.RegularExpressions.Group gp in match.Groups)
										{
											if(gp.Length!=0)
											{
												// The alias is accepted only when it starts the file
												// or its match begins on a line break. Entries
												// indented under another entry are ignored.
												if(gp.Index>0 && (tnsnames_source[gp.Index]=='\n' || tnsnames_source[gp.Index]=='\r') ||
													gp.Index==0)
												{
													string Net_Service=tnsnames_source.Substring(gp.Index,gp.Length);
													if(Net_Service[Net_Service.Length-1]!='.')
													{
														int Index=Net_Service.IndexOf("=");
														//將含有空白的部分切掉
														Net_Service=Net_Service.Substring(0,Index);
														Net_Service=Net_Service.Trim();
														// The same alias can appear in several Oracle homes,
														// so duplicates are dropped.
														if(!list.Contains(Net_Service))
														{
															list.Add (Net_Service);
														}
													}
												}
											}
										}
										match=match.NextMatch();
									}
								}


							} 
						} 
					}
					
	
					break;
				case DbCatalog.ODBC:
					#region 修改成 HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources 和 HKEY_CURRENT_USER\SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources

					// Despite the variable names, the machine-wide key is read first and the
					// current-user key second. A name present in both appears twice.
					RegistryKey CurrentUser = Registry.LocalMachine;
					RegistryKey CurrentUserKey = CurrentUser.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources");
					if (CurrentUserKey != null) 
					{ 
						list.AddRange(CurrentUserKey.GetValueNames());
						CurrentUserKey.Close();
					}
				
					RegistryKey LocalMachine = Registry.CurrentUser;
					CurrentUserKey = LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources");
					if (CurrentUserKey != null) 
					{ 
						list.AddRange(CurrentUserKey.GetValueNames());
						CurrentUserKey.Close();
					}
#endregion
					break;
       
      }
      // Converts the ArrayList to a string array. When the list is empty, cList is left as set by
      // the SQL Server case, or null.
      int count=list.Count;
      if (count > 0)
      {
        cList = new string[count];
        for (int i = 0; i < count; i++)
          cList[i] = (string)list[i];
      }
      return cList;
    }
	#endregion    
	}
}
