/*
 * Reads database metadata by calling the Windows ODBC driver manager directly, and registers
 * system DSNs in the registry for desktop data files. GetFKList, GetColumns and GetDBObject each
 * run the same self-contained cycle. They allocate an environment and set an attribute on it,
 * allocate a connection and connect with a caller-supplied connection string, then allocate a
 * statement and run one catalog function. They fetch rows, copy chosen columns as text, and
 * release the statement, connection and environment in reverse order, so no handle outlives a
 * call. CreateODBC picks a registration routine by file extension; each routine checks its driver
 * under ODBCINST.INI, gets a fresh fixed-name DSN key from GetODBCKey, writes settings, lists the
 * DSN under ODBC Data Sources and returns its name or a string status code.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using Garrevex.Common;
using Garrevex.Data.DDL;
using Garrevex.DbAccess;

namespace Garrevex.Data
{
	/// <summary>
	/// Holds no instance state; every public method takes its connection string or file name as an
	/// argument, so one instance can serve any number of independent calls.
	/// </summary>
	public class ODBCDriver
	{
		#region WIN32API ODBC函数

		const short MAX_DATA_BUFFER  = 255;

		/// <summary>
		/// Every checked step in this class accepts either of these two codes as success; the
		/// second also covers warnings such as a value truncated to fit its buffer.
		/// </summary>
		const short SQL_SUCCESS = 0;
		const short SQL_SUCCESS_WITH_INFO = 1;
		const short SQL_ERROR = -1;
		/// <summary>
		/// Ends each fetch loop once the result set is exhausted.
		/// </summary>
		const short SQL_NO_DATA_FOUND  = 100;
		/// <summary>
		/// Passed to SQLFreeStmt to close the statement's open cursor.
		/// </summary>
		const short SQL_CLOSE  = 0;
		const short SQL_DROP  = 1;
		const short SQL_CHAR  = 1;
		const short SQL_NUMERIC = 2;
		const short SQL_DECIMAL = 3;
		const short SQL_INTEGER = 4;
		const short SQL_SMALLINT = 5;
		const short SQL_FLOAT = 6;
		const short SQL_REAL = 7;
		const short SQL_DOUBLE =  8;
		const short SQL_VARCHAR = 12;
		const short SQL_DATA_SOURCE_NAME  = 6;
		const short SQL_USER_NAME =  8;

		const short SQL_HANDLE_ENV = 1;
		const short SQL_HANDLE_DBC = 2;
		const short SQL_HANDLE_DESC = 3;
		const short SQL_HANDLE_STMT = 4;

		/// <summary>
		/// Passed as a length, tells the driver manager that the matching string ends at its
		/// terminator; the catalog calls below pass -3 literally with the same meaning.
		/// </summary>
		const short SQL_NTS  = -3;

		//normal null-terminated byte strings(NTS) in char
		const short STR_LEN = 128+1;   
		/// <summary>
		/// Capacity given to most StringBuilder buffers here; a driver returns a longer value cut
		/// down to fit the buffer.
		/// </summary>
		const short REM_LEN = 254+1;

        		/// <summary>
        		/// No CharSet is given on these declarations, so string and StringBuilder arguments
        		/// are marshaled as ANSI text.
        		/// </summary>
        		[DllImport("odbc32.dll", EntryPoint = "SQLAllocHandle")]
		static extern short SQLAllocHandle(
			short hType,  
			IntPtr inputHandle,  
			out IntPtr outputHandle);
		[DllImport("odbc32.dll", EntryPoint="SQLFreeHandle")]
		static extern short SQLFreeHandle(
			short hType,  
			IntPtr handle);

		[DllImport("odbc32.dll", EntryPoint = "SQLSetEnvAttr")]
		static extern short SQLSetEnvAttr(  
			IntPtr henv,  
			int attribute,  
			IntPtr valuePtr,  
			int strLength);

		[DllImport("odbc32.dll", EntryPoint = "SQLAllocStmt")]
		static extern short SQLAllocStmt(  
			IntPtr ldbc, 
			out IntPtr lStmt);

		[DllImport("odbc32.dll", EntryPoint = "SQLConnect")]
		static extern short SQLConnect(  
			IntPtr ldbc,  
			string Server,  
			int serverlen,  
			string uid,  
			int uidlen,  
			string pwd,  
			int pwdlen);

		[DllImport("odbc32.dll", EntryPoint = "SQLDisconnect")]
		static extern short SQLDisconnect(  
			IntPtr ldbc);


		[DllImport("odbc32.dll", EntryPoint = "SQLDriverConnect")]
		static extern short SQLDriverConnect(  
			IntPtr hconn,  
			IntPtr WindowHandle,  
			string inString,  
			int inStringLength,  
			StringBuilder outString,  
			int outStringLength,  
			out short outLengthNeeded,  
			int f);

		[DllImport("odbc32.dll", EntryPoint = "SQLFetch")]
		static extern short SQLFetch(  
			IntPtr lStmt);

		[DllImport("odbc32.dll", EntryPoint = "SQLFreeStmt")]
		static extern short SQLFreeStmt(  
			IntPtr lStmt, int endOption);

		/// <summary>
		/// Copies one column of the current row into targetValuePtr as text when targetType is
		/// SQL_CHAR; dwbuflen is the buffer size and lpcbout receives the length or a null
		/// indicator. Callers here read only the StringBuilder, so a fresh buffer the driver leaves
		/// unwritten reads as an empty string.
		/// </summary>
		[DllImport("odbc32.dll", EntryPoint = "SQLGetData")]
		static extern short SQLGetData(  
			IntPtr lStmt,  
			short columnNumber,  
			short targetType,  
			StringBuilder targetValuePtr,  
			int dwbuflen, out int lpcbout);

		/// <summary>
		/// A null TableType with zero length lists objects of every type; GetDBObject relies on
		/// this for its "None" case.
		/// </summary>
		[DllImport("odbc32.dll", EntryPoint = "SQLTables")]
		static extern short SQLTables(  
			IntPtr lStmt,  
			string CatalogName,  
			short CatalogNameLength,  
			string SchemaName,  
			short SchemaNameLength,  
			string TableName,  
			short TableNameLen,  
			string TableType,  
			int TableTypeLen);

		/// <summary>
		/// Yields one row per key column; GetFKList fills only the foreign-key table name, so the
		/// rows describe keys declared on that table.
		/// </summary>
		[DllImport("odbc32.dll", EntryPoint = "SQLForeignKeys")] 
		static extern short SQLForeignKeys( 
			IntPtr StatementHandle, 
			string PKCatalogName, 
			short PKCatalogNameLength, 
			string PKSchemaName, 
			short PKSchemaNameLength, 
			string PKTableName, 
			short PKTableNameLength, 
			string FKCatalogName, 
			short FKCatalogNameLength, 
			string FKSchemaName, 
			short FKSchemaNameLength, 
			string FKTableName, 
			short FKTableNameLength ); 

		[DllImport("odbc32.dll", EntryPoint = "SQLColumns")]
		static extern short SQLColumns(  
			IntPtr lStmt,  
			string CatalogName,  
			short CatalogNameLength,  
			string SchemaName,  
			short SchemaNameLength,  
			string TableName,  
			short TableNameLen,  
			string ColumnName,  
			short ColumnNameLen);

		[DllImport("odbc32.dll", EntryPoint = "SQLProcedureColumns")]
		static extern short SQLProcedureColumns(  
			IntPtr StatementHandle,  
			string CatalogName,  
			short CatalogNameLength,  
			string SchemaName,  
			short SchemaNameLength,  
			string ProcName,  
			short ProcNameLength,  
			string ColumnName,  
			short ColumnNameLength);

		[DllImport("odbc32.dll", EntryPoint = "SQLStatistics")]
		static extern short SQLStatistics(  
			IntPtr  StatementHandle,  
			string CatalogName,  
			short CatalogNameLength,  
			string SchemaName,  
			short SchemaNameLength,  
			string TableName,  
			short TableNameLength,  
			short Unique,  
			short Reserved);

		[DllImport("odbc32.dll", EntryPoint = "SQLBindCol")]
		static extern short SQLBindCol (  
			IntPtr lStmt,  
			short ColumnNumber,  
			short TargetType,  
			out object TargetValuePtr,  
			int BufferLength,  
			out int StrLen_or_Ind);

		[DllImport("odbc32.dll", EntryPoint="SQLGetDiagRec")] 
		static extern short SQLGetDiagRec(
			short HandleType, 
			IntPtr lStmt, 
			short RecNumber,
			StringBuilder Sqlstate,
			out int NativeErrorPtr,
			StringBuilder MessageText,
			short BufferLength,
			out int TextLengthPtr);


		[DllImport("odbc32.dll", EntryPoint="SQLGetFunctions")] 
		static extern short SQLGetFunctions(
			IntPtr ConnectionHandle,
			ushort FunctionId,
			ushort[] SupportedPtr);

		#endregion

		public ODBCDriver()
		{
		}

		#region GetFKList

		/// <summary>
		/// Returns ForeignKeyDefinition objects for the keys on tName, one per run of rows sharing
		/// a key name. A failed ODBC step ends the work early, and the method returns whatever was
		/// gathered, an empty list if nothing was.
		/// </summary>
		public ArrayList GetFKList(string sConn, string tName)
		{
			IntPtr henv = IntPtr.Zero; 
			ArrayList retlist=new ArrayList();

			IntPtr hconn = IntPtr.Zero; 
			// Each stage runs only if the one before succeeded; the frees at the end of the method
			// unwind whatever was allocated, innermost first.
			short hResult = SQLAllocHandle(SQL_HANDLE_ENV,  IntPtr.Zero,  out henv);   
			if (hResult == SQL_SUCCESS || hResult  == SQL_SUCCESS_WITH_INFO)   
			{   
				hResult = SQLSetEnvAttr(henv, 200, (IntPtr)3, 0);   
				if (hResult == SQL_SUCCESS || hResult  == SQL_SUCCESS_WITH_INFO)   
				{   
					hResult = SQLAllocHandle(SQL_HANDLE_DBC, henv, out hconn);   
					if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO)   
					{   
						StringBuilder odbcConnectionString = new StringBuilder(REM_LEN);   
						short odbcConnectionStringLenOut = 0;  
						// sConn is a complete connection string passed with its .NET length; the
						// completed string written back into odbcConnectionString is not read
						// afterwards.
						hResult = SQLDriverConnect(hconn,  IntPtr.Zero, sConn, sConn.Length,  odbcConnectionString, odbcConnectionString.Capacity,  out odbcConnectionStringLenOut, 1);   
						// The try opens before the result is checked, so the SQLDisconnect in its
						// finally runs whether or not the connect succeeded.
						try
						{
							if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO) 
							{
								IntPtr lStmt = IntPtr.Zero; 
								hResult = SQLAllocStmt(hconn, out lStmt);   
								if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO) 
								{ 
									// Null catalog, schema and primary-key table place no filter;
									// only the foreign-key table name is given, as a terminated
									// string.
									hResult = SQLForeignKeys(lStmt, null, 0, null, 0, null, 0, null, 0, null, -3, tName, -3); 

									try
									{
										if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO) 
										{ 
											StringBuilder p4;   
											int rc;   
											// lastFkName starts empty and fkd is a placeholder
											// with an empty Name, so the first row with a
											// non-empty key name opens a new group and the
											// placeholder is never added to the result.
											string lastFkName = "";   
											ForeignKeyDefinition fkd = new ForeignKeyDefinition("");   
											while (true)   
											{   
												rc = SQLFetch(lStmt);   
												// Stops on SQL_ERROR, end of data or the other
												// listed codes.
												if (rc == 0xffff || rc==(-1) || rc==(SQL_NO_DATA_FOUND) || rc == 76546148) 
												{   
													break;   
												}   

												p4 = new StringBuilder(REM_LEN);   
												int pcbValue;   
												// Column 12 is taken as the key name. Consecutive
												// rows with the same value form one definition, so
												// rows A, A, B give two definitions, the first with
												// two column pairs, while rows A, B, A give three.
												SQLGetData(lStmt, 12, SQL_CHAR, p4, REM_LEN, out pcbValue);   
												if (lastFkName != p4.ToString()) 
												{
													// Adds the finished group before starting the next
													// one; the empty-named placeholder is skipped here.
													if (fkd.Name != "") 
													{
														retlist.Add(fkd);   
													}
													lastFkName = p4.ToString();   
													fkd = new ForeignKeyDefinition(lastFkName);   
													fkd.TName = tName;   
													p4 = new StringBuilder(REM_LEN);   
													// The referenced table is read on a group's first
													// row only; later rows with the same name do not
													// change it.
													SQLGetData(lStmt, (short)3, SQL_CHAR, p4, REM_LEN, out pcbValue);   
													fkd.ReferenceTable=p4.ToString();   
												}
											
												// Each row appends one entry to ReferenceColumns and
												// one to Columns, so index i in both lists pairs a
												// referenced column with its referencing column, in
												// row order.
												p4 = new StringBuilder(REM_LEN);   
												SQLGetData(lStmt, (short)4, SQL_CHAR, p4, REM_LEN, out pcbValue);   
												fkd.ReferenceColumns.Add(p4.ToString());   
											
												p4 = new StringBuilder(REM_LEN);   
												SQLGetData(lStmt, (short)8, SQL_CHAR, p4, REM_LEN, out pcbValue);   
												fkd.Columns.Add(p4.ToString());   
											}   
											// The last group never meets a name change inside the
											// loop, so it is added here.
											if (fkd.Name != "") 
											{
												retlist.Add(fkd);   
											}
										}
									}
									finally
									{
										// Closes the cursor even when the catalog call failed or a
										// read threw.
										SQLFreeStmt(lStmt, SQL_CLOSE);
										lStmt = IntPtr.Zero;
									}
								}
							}
						}
						finally
						{
							SQLDisconnect(hconn);
						}
					}   
					// Frees the connection handle after the disconnect; this is reached whether or
					// not the connect succeeded.
					SQLFreeHandle(SQL_HANDLE_DBC, hconn);
					hconn = IntPtr.Zero;
				}   
			} 
			// The environment is freed last, after the connection allocated from it.
			SQLFreeHandle(SQL_HANDLE_ENV, henv);   
			henv = IntPtr.Zero;
			
			return retlist;

		}

		#endregion

		#region GetColumns

		/// <summary>
		/// Same as the three-argument overload with comments requested.
		/// </summary>
		public ArrayList GetColumns(string sConn, string tName)
		{
			return GetColumns(sConn,tName,true);
		}

		/// <summary>
		/// Returns one ColDefinition per row of the SQLColumns result for tName, in the driver's
		/// row order. tName is the table-name argument, which ODBC treats as a search pattern, so
		/// '_' and '%' in it act as wildcards. Handle setup and cleanup follow the same order as
		/// GetFKList.
		/// </summary>
		public ArrayList GetColumns(string sConn, string tName ,bool isGetComment)
		{
			IntPtr dbEnvironment = IntPtr.Zero; 
			ArrayList retlist=new ArrayList();

			IntPtr dbConnection = IntPtr.Zero; 
			short hResult = SQLAllocHandle(SQL_HANDLE_ENV,  IntPtr.Zero,  out dbEnvironment);   
			if (hResult == SQL_SUCCESS || hResult  == SQL_SUCCESS_WITH_INFO)   
			{   
				hResult = SQLSetEnvAttr(dbEnvironment, 200, (IntPtr)3, 0);   
				if (hResult == SQL_SUCCESS || hResult  == SQL_SUCCESS_WITH_INFO)   
				{   
					hResult = SQLAllocHandle(SQL_HANDLE_DBC, dbEnvironment, out dbConnection);   
					if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO)   
					{   
						StringBuilder odbcConnectionString = new StringBuilder(REM_LEN);   
						short odbcConnectionStringLenOut = 0;  
						hResult = SQLDriverConnect(dbConnection,  IntPtr.Zero, sConn, sConn.Length,  odbcConnectionString, odbcConnectionString.Capacity,  out odbcConnectionStringLenOut, 1);   
						try
						{
							if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO) 
							{
								IntPtr dbStatement = IntPtr.Zero; 
								hResult = SQLAllocStmt(dbConnection, out dbStatement);   
								if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO) 
								{ 
									hResult = SQLColumns(dbStatement, null, 0, null, 0, tName, -3, null, 0); 
									try
									{
										if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO) 
										{ 
											while (true)   
											{   
												StringBuilder p4;   
												int rc = SQLFetch(dbStatement);   
												if (rc == 0xffff || rc ==(-1) || rc ==(SQL_NO_DATA_FOUND) || rc == 76546148) 
												{   
													break;   
												}   
												int pcbValue=0;  
												ColDefinition cd;  
												cd=new ColDefinition();  
												// Length, Scale and Prec below are assigned only for
												// non-empty text, so otherwise they keep whatever
												// Initialize set.
												cd.Initialize();  
												p4 = new StringBuilder(REM_LEN);   
												// Columns are read in ascending order, 4 through 13;
												// drivers without any-order support for SQLGetData
												// require this order within a row.
												SQLGetData(dbStatement, 4, SQL_CHAR, p4, REM_LEN, out pcbValue);   
												cd.Name=p4.ToString();   
												// An empty column name ends the whole loop, not just
												// this row, so later rows are not read.
												if (cd.Name == "") 
												{ 
													break; 
												}
												SQLGetData(dbStatement, 6, SQL_CHAR, p4, REM_LEN, out pcbValue);   
												// Normalises the type name to a single capital
												// letter: "varchar" becomes "VARCHAR", then "V" +
												// "archar" gives "Varchar".
												cd.DataType=p4.ToString().ToUpper();      
												cd.DataType=cd.DataType[0]+cd.DataType.Substring(1).ToLower();   
												p4 = new StringBuilder(REM_LEN);   
												SQLGetData(dbStatement, 7, SQL_CHAR, p4, REM_LEN, out pcbValue);   
												if (p4.ToString()!="") 
												{
													// int.Parse throws FormatException on text that is
													// not a plain integer; nothing here catches it, so
													// it leaves the method after the statement-close and
													// disconnect finally blocks run.
													cd.Length=int.Parse(p4.ToString());      
												}
												p4 = new StringBuilder(REM_LEN);   
												SQLGetData(dbStatement, 9, SQL_CHAR, p4, REM_LEN, out pcbValue);   
												if (p4.ToString()!="") 
												{
													cd.Scale=int.Parse(p4.ToString());   
												}
												p4 = new StringBuilder(REM_LEN);   
												SQLGetData(dbStatement, 10, SQL_CHAR, p4, REM_LEN, out pcbValue);   
												if (p4.ToString()!="") 
												{
													cd.Prec=int.Parse(p4.ToString());    
												}
												// The comparison is in upper case, so "Varchar" from
												// above matches; VARCHAR maps to 1, DECIMAL to 2 and
												// every other type to 0.
												if (cd.DataType.ToUpper()=="VARCHAR") 
												{
													cd.DataTypeCatalog=1;   
												}      
												else if (cd.DataType.ToUpper()=="DECIMAL") 
												{
													cd.DataTypeCatalog=2;   
												}
												else 
												{
													cd.DataTypeCatalog=0;   
												}   
												
												// The comment column is read only on request;
												// otherwise Comment is set to an empty string.
												if (isGetComment == true)
												{
													p4 = new StringBuilder(REM_LEN);   
													SQLGetData(dbStatement, 12, SQL_CHAR, p4, REM_LEN, out pcbValue);   
													cd.Comment=p4.ToString();   
												}
												else 
													cd.Comment="";   

												p4 = new StringBuilder(REM_LEN);   
												SQLGetData(dbStatement, 13, SQL_CHAR, p4, REM_LEN, out pcbValue);   
												// The default is kept as raw text; a column with no
												// default reads as an empty string.
												cd.DefaultValue =  p4.ToString();   

												retlist.Add(cd);   
											}   
										}
									}
									finally
									{
										SQLFreeStmt(dbStatement, SQL_CLOSE);
										dbStatement = IntPtr.Zero;
									}
								}
							}
						}
						finally
						{
							SQLDisconnect(dbConnection);
						}
					}   
					SQLFreeHandle(SQL_HANDLE_DBC, dbConnection);
					dbConnection = IntPtr.Zero;
				}   
				   
			} 
			SQLFreeHandle(SQL_HANDLE_ENV, dbEnvironment);   
			dbEnvironment = IntPtr.Zero;

			return retlist;

		}

		#endregion

		#region GetDBObject

		/// <summary>
		/// Returns the names in column 3 of an SQLTables listing across all catalogs and schemas,
		/// filtered by object type ot, and sorts the list before returning it. Handles are released
		/// in straight-line code in reverse order of allocation.
		/// </summary>
		public TStringList GetDBObject(string sConn, string ot)
		{
			IntPtr dbEnvironment = IntPtr.Zero; 
			TStringList retlist=new TStringList();

			IntPtr dbConnection = IntPtr.Zero; 
			short hResult = SQLAllocHandle(SQL_HANDLE_ENV,  IntPtr.Zero,  out dbEnvironment);   
			if (hResult == SQL_SUCCESS || hResult  == SQL_SUCCESS_WITH_INFO)   
			{   
				hResult = SQLSetEnvAttr(dbEnvironment, 200, (IntPtr)3, 0);   
				if (hResult == SQL_SUCCESS || hResult  == SQL_SUCCESS_WITH_INFO)   
				{   
					hResult = SQLAllocHandle (SQL_HANDLE_DBC, dbEnvironment,out dbConnection);   
					if (hResult == SQL_SUCCESS || hResult  == SQL_SUCCESS_WITH_INFO)   
					{
						StringBuilder odbcConnectionString = new StringBuilder(REM_LEN);   
						short odbcConnectionStringLenOut = 0;  
						hResult = SQLDriverConnect(dbConnection,  IntPtr.Zero, sConn, sConn.Length,  odbcConnectionString, odbcConnectionString.Capacity,  out odbcConnectionStringLenOut, 1);   
						if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO) 
						{
							IntPtr dbStatement = IntPtr.Zero; 
							hResult = SQLAllocStmt(dbConnection, out dbStatement); 
							if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO) 
							{ 
							    string ots;  
								// "None" means no type filter and leads to a null name with length
								// 0. Any other value is upper-cased, so "table" becomes "TABLE".
								if (ot == "None") 
								{
									ots= null;
								}
								else 
								{
									ots=ot.ToUpper();
								}
								hResult = SQLTables(dbStatement, null, 0, null, 0, null, 0, ots, ots==null ? 0: ots.Length);   
								if (hResult == SQL_SUCCESS || hResult == SQL_SUCCESS_WITH_INFO) 
								{ 
									while (true)   
									{   
										StringBuilder p4;   
										int rc = SQLFetch(dbStatement);   
										if (rc == 0xffff || rc ==(-1) || rc ==(SQL_NO_DATA_FOUND)) 
										{   
											break;   
										}   
										p4 = new StringBuilder(1024);   
										int pcbValue;   
										SQLGetData(dbStatement, 3, SQL_CHAR, p4, REM_LEN, out pcbValue);   

										// An empty name ends the listing, not just this row.
										if (p4.ToString()=="") 
										{
											break; 
										}
										retlist.Add(p4.ToString());   
									}   
								}
								SQLFreeStmt(dbStatement, SQL_CLOSE);
							}   
							SQLDisconnect(dbConnection);
						}
						SQLFreeHandle(SQL_HANDLE_DBC, dbConnection);
						dbConnection = IntPtr.Zero;
					}   
				}   
				// The environment is freed only inside the branch where its allocation succeeded.
				SQLFreeHandle(SQL_HANDLE_ENV, dbEnvironment);   
				dbEnvironment = IntPtr.Zero;
			}   
			
			((ArrayList)retlist).Sort();

			return retlist;
		}

		#endregion

		#region ODBC的操作

		/// <summary>
		/// Dispatches on the text after the last '.', case-insensitively; for example
		/// "C:\data\Sales.XLS" gives "xls" and goes to CreateExcelODBC. The result is the DSN name
		/// on success and "-1" for no dot or an unknown extension. The helpers add "-2" for
		/// registry or path failures and null when the matching driver is not registered.
		/// </summary>
		public string CreateODBC(string fileName)
		{
			int i=fileName.LastIndexOf('.');

			if (i>=0 && i<fileName.Length)
			{
				// A dot inside a folder name also counts: "C:\v1.2\data" gives the suffix
				// "2\data", which matches nothing and returns "-1", as does a name ending in '.'.
				string suffix=fileName.Substring(i+1);
				suffix=suffix.ToLower();

				if (suffix=="dbf")
				{
					return CreateDbfODBC(fileName);
				}
				else if (suffix=="xls")
				{
					return CreateExcelODBC(fileName);
				}
				else if (suffix=="db")
				{
					return CreateParadoxODBC(fileName);
				}
				else if (suffix=="mdb")
				{
					return CreateAccessODBC(fileName);
				}
				else if (suffix=="txt")
				{
					return CreateTextODBC(fileName);
				}
				else 
				{
					return "-1";
				}

			}
			else 
			{
				return "-1";
			}

			
		}

		/// <summary>
		/// The name depends only on the file type, e.g. "Excel" gives "AutoParser-Excel-Garrevex".
		/// Registering a second file of the same type therefore replaces the first DSN instead of
		/// adding another.
		/// </summary>
		private string GenerateTempDSN(string postfix)
		{
			return "AutoParser-"+postfix+"-Garrevex";
		}

		/// <summary>
		/// Returns a freshly created, writable key under ODBC.INI for the DSN, or null. For the DBF
		/// DSN it first requires the FoxPro VFP driver to be registered in ODBCINST.INI; other file
		/// types rely on their own driver check. Any registry exception,
		/// such as no write access to HKEY_LOCAL_MACHINE, also yields null.
		/// </summary>
		private Microsoft.Win32.RegistryKey GetODBCKey(string ODBCName)
		{
			Microsoft.Win32.RegistryKey retKey;
			Microsoft.Win32.RegistryKey lmKey= Microsoft.Win32.Registry.LocalMachine;

			try
			{
				// This probe runs for every DSN name, but only the DBF name depends on its result.
				// If the key exists without a Driver value, ToString on null throws and the catch
				// returns null.
				retKey=lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\Microsoft FoxPro VFP Driver (*.dbf)");
				if (retKey != null)
				{
					string driver=retKey.GetValue("Driver").ToString();
				}
				else if (ODBCName == GenerateTempDSN("DBF"))
				{
					return null;
				}


				// The read-only open only tests whether the key exists. DeleteSubKeyTree also
				// removes subkeys such as Engines, so no value from an earlier registration
				// carries over into the new key.
				retKey=lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\"+ODBCName);
				if (retKey != null)
				{
					lmKey.DeleteSubKeyTree(@"SOFTWARE\ODBC\ODBC.INI\"+ODBCName);
				}    
				// CreateSubKey returns the key opened for writing, which the callers need for
				// SetValue.
				retKey=lmKey.CreateSubKey(@"SOFTWARE\ODBC\ODBC.INI\"+ODBCName);

				return retKey;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Records only the folder of fileName, as SourceDB, not the file itself.
		/// </summary>
		private string CreateDbfODBC(string fileName)
		{
			string ODBCName=GenerateTempDSN("DBF");
			Microsoft.Win32.RegistryKey retKey;
			Microsoft.Win32.RegistryKey lmKey= Microsoft.Win32.Registry.LocalMachine;

			try
			{
				// A missing driver key returns null rather than "-2", so callers can tell an
				// absent driver from a failed registration.
				retKey=lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\Microsoft FoxPro VFP Driver (*.dbf)");
				if (retKey == null)
				{
					return null;
				}
				// Driver holds the driver library path from ODBCINST.INI, copied into the DSN so
				// the manager can load it; a missing value throws and the outer catch returns
				// "-2".
				string driver=retKey.GetValue("Driver").ToString();

				retKey=GetODBCKey(ODBCName);

				if (retKey == null)
				{
					return "-2";
				}

				retKey.SetValue("Driver",driver);
				// For example, "C:\data\orders.dbf" gives index 7 and SourceDB "C:\data"; a bare
				// "orders.dbf" gives -1 and a path starting with '\' gives 0, both returning "-2".
				int startIndex=fileName.LastIndexOf('\\');

				if (startIndex<=0)
				{
					return "-2";
				}
				retKey.SetValue("SourceDB",fileName.Substring(0,startIndex));
				retKey.SetValue("Description",@"");
				retKey.SetValue("SourceType",@"DBF");
				retKey.SetValue("BackgroundFetch",@"Yes");
				retKey.SetValue("Null",@"Yes");
				retKey.SetValue("Exclusive",@"No");
				retKey.SetValue("Deleted",@"Yes");
				retKey.SetValue("Collate",@"Machine");
				retKey.SetValue("SetNoCountOn",@"No");
				
				retKey.Close();
				
				try
				{
					// Opened writable via the true argument; listing the name here with the
					// driver's description is what places the DSN among the system data sources.
					retKey= lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources",true);	
					if (retKey==null)
					{
						retKey=lmKey.CreateSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources");    
					}
					retKey.SetValue(ODBCName,"Microsoft FoxPro VFP Driver (*.dbf)");
					retKey.Close();
					return ODBCName;
				}
				catch
				{
					return "-2";
				}
			}
			catch
			{
				return "-2";
			}
		}

		/// <summary>
		/// Unlike DBF, stores the full file path as DBQ and its folder as DefaultDir, and adds an
		/// Engines\Excel subkey beneath the DSN key.
		/// </summary>
		private string CreateExcelODBC(string fileName)
		{
			string ODBCName=GenerateTempDSN("Excel");

			Microsoft.Win32.RegistryKey retKey,rkEngines;
			Microsoft.Win32.RegistryKey lmKey= Microsoft.Win32.Registry.LocalMachine;

			try
			{
				retKey=lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\Microsoft Excel Driver (*.xls)");
				if (retKey == null)
				{
					return null;
				}
				string driver=retKey.GetValue("Driver").ToString();

				retKey=GetODBCKey(ODBCName);

				if (retKey == null)
				{
					return "-2";
				}

				retKey.SetValue("Driver",driver);
				int startIndex=fileName.LastIndexOf('\\');

				if (startIndex<=0)
				{
					return "-2";
				}

				retKey.SetValue("DBQ",fileName);
				retKey.SetValue("DefaultDir",fileName.Substring(0,startIndex));
				retKey.SetValue("DriverId",((int)790));
				retKey.SetValue("FIL",@"excel 8.0;");
				retKey.SetValue("ReadOnly",((int)1));
				retKey.SetValue("SafeTransactions",((int)0));
				retKey.SetValue("UID",@"");
				retKey.Flush();
				
				// Engines is created under the DSN key and Excel under Engines; rkEngines is
				// reassigned to the inner key, so the values below land in Engines\Excel.
				rkEngines=retKey.CreateSubKey("Engines");
				rkEngines.Flush();
				rkEngines=rkEngines.CreateSubKey("Excel");
				rkEngines.SetValue("ImplicitCommitSync",@"");
				rkEngines.SetValue("MaxScanRows",((int)8));
				rkEngines.SetValue("Threads",((int)3));
				rkEngines.SetValue("UserCommitSync",@"Yes");
				rkEngines.SetValue("FirstRowHasNames",((int)1));
				
				try
				{
					retKey= lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources",true);	
					if (retKey==null)
					{
						retKey=lmKey.CreateSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources");    
					}
					retKey.SetValue(ODBCName,"Microsoft Excel Driver (*.xls)");
					retKey.Close();
					return ODBCName;
				}
				catch
				{
					return "-2";
				}

			}
			catch
			{
				return "-2";
			}
		}

		/// <summary>
		/// Records only the folder, as DefaultDir. The driver name contains a space before ')', and
		/// the same exact text is used for the ODBCINST.INI lookup and the ODBC Data Sources entry,
		/// so both must stay identical.
		/// </summary>
		private string CreateParadoxODBC(string fileName)
		{
			string ODBCName=GenerateTempDSN("Paradox");
			Microsoft.Win32.RegistryKey retKey,rkEngines;
			Microsoft.Win32.RegistryKey lmKey= Microsoft.Win32.Registry.LocalMachine;

			try
			{
				retKey=lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\Microsoft Paradox Driver (*.db )");
				if (retKey == null)
				{
					return null;
				}
				string driver=retKey.GetValue("Driver").ToString();

				retKey=GetODBCKey(ODBCName);

				if (retKey == null)
				{
					return "-2";
				}

				retKey.SetValue("Driver",driver);
				int startIndex=fileName.LastIndexOf('\\');

				if (startIndex<=0)
				{
					return "-2";
				}
				retKey.SetValue("DefaultDir",fileName.Substring(0,startIndex));
				retKey.SetValue("DriverId",((int)538));
				retKey.SetValue("FIL",@"Paradox 5.X;");
				retKey.SetValue("SafeTransactions",((int)0));
				retKey.SetValue("UID",@"ADMIN");
				retKey.Flush();
				
				rkEngines=retKey.CreateSubKey("Engines");
				rkEngines.Flush();
				// rkEngines now points at Engines\Paradox, so the settings below are written
				// there.
				rkEngines=rkEngines.CreateSubKey("Paradox");
				rkEngines.SetValue("CollatingSequence",@"ASCII");
				rkEngines.SetValue("ImplicitCommitSync",@"");
				rkEngines.SetValue("PageTimeout",((int)5));
				rkEngines.SetValue("ParadoxNetPath",@"C:\");
				rkEngines.SetValue("ParadoxNetStyle",@"4.x");
				rkEngines.SetValue("ParadoxUserName",@"ADMIN");
				rkEngines.SetValue("Threads",((int)3));
				rkEngines.SetValue("UserCommitSync",@"Yes");
				
				try
				{
					retKey= lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources",true);	
					if (retKey==null)
					{
						retKey=lmKey.CreateSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources");    
					}
					retKey.SetValue(ODBCName,"Microsoft Paradox Driver (*.db )");
					retKey.Close();
					return ODBCName;
				}
				catch
				{
					return "-2";
				}
			}
			catch
			{
				return "-2";
			}
		}

		/// <summary>
		/// Records only the folder, as DefaultDir, with no DBQ value; engine settings go under
		/// Engines\Text.
		/// </summary>
		private string CreateTextODBC(string fileName)
		{
			string ODBCName=GenerateTempDSN("Text");
			Microsoft.Win32.RegistryKey retKey,rkEngines;
			Microsoft.Win32.RegistryKey lmKey= Microsoft.Win32.Registry.LocalMachine;

			try
			{
				retKey=lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\Microsoft Text Driver (*.txt; *.csv)");
				if (retKey == null)
				{
					return null;
				}
				string driver=retKey.GetValue("Driver").ToString();

				retKey=GetODBCKey(ODBCName);

				if (retKey == null)
				{
					return "-2";
				}

				retKey.SetValue("Driver",driver);
				int startIndex=fileName.LastIndexOf('\\');

				if (startIndex<=0)
				{
					return "-2";
				}
				retKey.SetValue("DefaultDir",fileName.Substring(0,startIndex));
				retKey.SetValue("DriverId",((int)27));
				retKey.SetValue("FIL",@"text");
				retKey.SetValue("SafeTransactions",((int)0));
				retKey.SetValue("UID",@"");
				retKey.Flush();
				
				rkEngines=retKey.CreateSubKey("Engines");
				rkEngines.Flush();
				rkEngines=rkEngines.CreateSubKey("Text");
				rkEngines.SetValue("Extensions",@"txt,csv,tab,asc");
				rkEngines.SetValue("ImplicitCommitSync",@"");
				rkEngines.SetValue("Threads",((int)3));
				rkEngines.SetValue("UserCommitSync",@"Yes");
				
				try
				{
					retKey= lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources",true);	
					if (retKey==null)
					{
						retKey=lmKey.CreateSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources");    
					}
					retKey.SetValue(ODBCName,"Microsoft Text Driver (*.txt; *.csv)");
					retKey.Close();
					return ODBCName;
				}
				catch
				{
					return "-2";
				}
			}
			catch
			{
				return "-2";
			}
		}

		/// <summary>
		/// Stores the full path as DBQ and the folder as DefaultDir, like Excel; its engine
		/// settings go under Engines\Jet rather than a subkey named after the file type.
		/// </summary>
		private string CreateAccessODBC(string fileName)
		{
			string ODBCName=GenerateTempDSN("Access");
			Microsoft.Win32.RegistryKey retKey,rkEngines;
			Microsoft.Win32.RegistryKey lmKey= Microsoft.Win32.Registry.LocalMachine;

			try
			{
				retKey=lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\Microsoft Access Driver (*.mdb)");
				if (retKey == null)
				{
					return null;
				}
				string driver=retKey.GetValue("Driver").ToString();

				retKey=GetODBCKey(ODBCName);

				if (retKey == null)
				{
					return "-2";
				}

				retKey.SetValue("Driver",driver);
				int startIndex=fileName.LastIndexOf('\\');

				if (startIndex<=0)
				{
					return "-2";
				}
				retKey.SetValue("DBQ",fileName);
				retKey.SetValue("DefaultDir",fileName.Substring(0,startIndex));
				retKey.SetValue("DriverId",((int)25));
				retKey.SetValue("FIL",@"MS Access;");
				retKey.SetValue("SafeTransactions",((int)0));
				retKey.SetValue("UID",@"");
				retKey.Flush();
				
				rkEngines=retKey.CreateSubKey("Engines");
				rkEngines.Flush();
				rkEngines=rkEngines.CreateSubKey("Jet");
				rkEngines.SetValue("ImplicitCommitSync",@"");
				rkEngines.SetValue("MaxBufferSize",((int)2048));
				rkEngines.SetValue("Threads",((int)3));
				rkEngines.SetValue("UserCommitSync",@"Yes");
				rkEngines.SetValue("PageTimeout",((int)5));
				
				try
				{
					retKey= lmKey.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources",true);	
					if (retKey==null)
					{
						retKey=lmKey.CreateSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources");    
					}
					// The value is the driver's description exactly as looked up in ODBCINST.INI
					// above.
					retKey.SetValue(ODBCName,"Microsoft Access Driver (*.mdb)");
					retKey.Close();
					return ODBCName;
				}
				catch
				{
					return "-2";
				}
			}
			catch
			{
				return "-2";
			}
		}

		#endregion
	}
}
