/*
 * Maps data files and ODBC driver names onto the program's ODBC data source kinds. GetCSN builds a
 * driver connection string from a file's extension, and GetDSNType classifies a driver name as a
 * TDSN_TYPE value. Both methods are static; an instance only stores the string passed to its
 * constructor.
 */
using System;
using System.Data.Odbc;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Garrevex.Data
{
	/// <summary>
	/// 建立ODBC 連線字串
	/// </summary>
	public class ODBCCSNBuilder
	{
		private string _connectionString;
		
		#region 公開成員=========================================

		#region Constructor / Destructor
		
		public ODBCCSNBuilder(string connectionString)
		{
			_connectionString=connectionString;
		}
		

		#endregion

		#region Function for Build CSN

				
		public static string GetCSN(string fileName)
		{
			// The extension is lowered, so "C:\data\a.CSV" matches .csv and yields
			// "Driver={Microsoft Text Driver (*.txt; *.csv)};DefaultDir=C:\data;DriverID=27;". The
			// dBase, Paradox and text drivers get the file's folder, while Excel and Access get
			// the full path; any other extension gives an empty string.
			string ext = System.IO.Path.GetExtension (fileName).ToLower();
			switch(ext)
			{
				case ".dbf":
					return @"Driver={Microsoft FoxPro VFP Driver (*.dbf)};SourceDB=" +System.IO.Path.GetDirectoryName(fileName)+";SourceType=DBF;";
					
				case ".xls":
					return @"Driver={Microsoft Excel Driver (*.xls)};DBQ="+fileName+";";
				case ".db":
					return "Driver={Microsoft Paradox Driver (*.db )};DefaultDir="+System.IO.Path.GetDirectoryName(fileName)+";DriverId=538;";
				case ".mdb":
					return @"Driver={Microsoft Access Driver (*.mdb)};DBQ=" +fileName;
				case ".txt":
				case ".csv":
					return "Driver={Microsoft Text Driver (*.txt; *.csv)};DefaultDir="+System.IO.Path.GetDirectoryName(fileName)+";DriverID=27;";
				default:
					return "";
			}
		}

		#endregion


		public static Garrevex.Common.TDSN_TYPE  GetDSNType(string driver)
		{
			// Tests run in order and the first match wins; names are matched exactly, including
			// the German and Portuguese variants, so any other spelling or casing falls through to
			// DSN_OTHER.
			if( driver== "Microsoft dBase Driver (*.dbf)" ||
				driver == "Microsoft Visual FoxPro Driver" ||
				driver == "Microsoft FoxPro Driver (*.dbf)" ||
				driver == "Microsoft FoxPro VFP Driver (*.dbf)" ||
				driver == "Driver do Microsoft dBase (*.dbf)" ||
				driver == "Driver para o Microsoft Visual FoxPro" ||
				driver == "Microsoft dBase VFP Driver (*.dbf)" ||
				driver == "Microsoft dBase-Treiber (*.dbf)")
			{
				return Garrevex.Common.TDSN_TYPE.DSN_DBF;
			}

			if( driver == "Microsoft Access Driver (*.mdb)" ||
				driver == "Driver do Microsoft Access (*.mdb)" ||
				driver == "Microsoft Access-Treiber (*.mdb)")
			{
				return Garrevex.Common.TDSN_TYPE.DSN_MSACCESS;
			}

			if( driver == "Microsoft Paradox-Treiber (*.db )" ||
				driver == "Driver do Microsoft Paradox" ||
				driver == "Microsoft Paradox Driver (*.db )")
			{
				return Garrevex.Common.TDSN_TYPE.DSN_PARADOX;
			}
			
			if( driver == "Microsoft ODBC for Oracle" ||
				driver == "Oracle ODBC Driver" ||
				driver.IndexOf("Oracle")>1 )
			{
				return Garrevex.Common.TDSN_TYPE.DSN_ORACLE;
			}

			if( driver == "SQL Server")
			{
				return Garrevex.Common.TDSN_TYPE.DSN_MSSQL;
			}

			// "Sybase ASE" may appear anywhere in the name, while the other three Sybase names
			// must start it.
			if( driver.IndexOf("Sybase ASE")>=0 ||
				driver.IndexOf("Sybase System")==0 ||
				driver.IndexOf("Sybase SQL Anywhere")==0 ||
				driver.IndexOf("Adaptive Server Anywhere")==0)
			{
				return Garrevex.Common.TDSN_TYPE.DSN_SYBASE;
			}

			if( driver.StartsWith("MySQL ODBC"))
			{
				return Garrevex.Common.TDSN_TYPE.DSN_MYSQL;
			}
	
			if( driver=="Microsoft Excel Driver (*.xls)" ||
				driver=="Driver do Microsoft Excel" ||
				driver=="Microsoft Excel-Treiber (*.xls)")
			{
				return Garrevex.Common.TDSN_TYPE.DSN_EXECL;
			}

			if( driver=="Microsoft Text Driver (*.txt; *.csv)" ||
				driver=="Microsoft Text-Treiber (*.txt; *.csv)")
			{
				return Garrevex.Common.TDSN_TYPE.DSN_TEXT;
			}

			if( driver=="IBM DB2 ODBC DRIVER")
			{
				return Garrevex.Common.TDSN_TYPE.DSN_DB2;
			}

			return Garrevex.Common.TDSN_TYPE.DSN_OTHER;

		}


		#endregion
	}
}
