/*
 * Reads the server's version text and cuts a dotted version number out of it, choosing the
 * per-database parser at run time. GetFullVersion asks the MethodFactory base for a method named
 * GetFullVersionIn plus the connection's type, falling back to GetFullVersionInOtherDB, and
 * invokes it on this object. GetMajorVersion then parses the part before the first dot. The
 * Oracle, Sybase and MSSQL parsers return a fixed fallback string when they find no number.
 */
using System;
using System.Reflection;
using Garrevex.Common;
using System.Data;
using System.Text.RegularExpressions;
using Garrevex.Data.DDL;
using System.Data.Odbc;
namespace Garrevex.Data.DBInfo
{
    /// <summary>
    /// 获取数据库的版本
    /// </summary>
    public class DBVersion : Garrevex.Data.MethodFactory
    {
        public DBVersion(DBConnection connection)
            : base(connection)
        { 
        }
        /// <summary>
        /// 获取版本的主版本
        /// </summary>
        public int GetMajorVersion()
        {
            string version = GetFullVersion();
            // Worked case: "9.0--MayBe" splits into "9" and "0--MayBe" and gives 9; an empty
            // version splits into one empty piece and gives 0.
            string[] temp = version.Split('.');
            if (temp.Length > 0 && temp[0]!="")
            {
                return int.Parse(temp[0]);
            }
            return 0;
        }
        /// <summary>
        /// 获取版本的次版本
        /// </summary>
        public int GetMinorVersion()
        {
            return 0;
        }
        /// <summary>
        /// 获取版本的详细信息
        /// </summary>
        public string GetFullVersion()
        {
            // Passing true makes the base look up, for an Oracle connection,
            // GetFullVersionInORACLE; the lookup ignores case, so it binds to the private
            // GetFullVersionInOracle below.
            MethodInfo method = this.GetMethod("GetFullVersion", true);
            return (string)method.Invoke(this, null);
        }
		/// <summary>
		/// 获取数据库的详细信息
		/// </summary>
		private string GetFullVersionInOracle()
		{
			string sql = "Select * from V$Version where RowNum = 1";
			string version = (string)Connection.CEO.GetValue(sql);
			// The first row of V$Version is split on spaces and dashes; the first piece that
			// starts and ends with a digit and has a dot after its first character is the version,
			// so "9.2.0" qualifies while "9" or "Release" does not.
			string[] list = version.Split(new char[] { ' ', '-' });
			foreach (string item in list)
			{
				if (item.Length > 1)
				{
					char ch = item[item.Length - 1];
					if ((ch >= '0') && (ch <= '9') && (item[0] >= '0') && (item[0] <= '9') && (item.IndexOf(".") > 0))
					{
						return item;
					}
				}
			}
			// Returned when no piece qualifies; GetMajorVersion still reads 9 from it.
			return "9.0--MayBe";

		}
        /// <summary>
        /// 获取Sybase 数据库的详细信息
        /// </summary>
        private string GetFullVersionInSybase()
        { 
            string sql = "Select @@Version";
            string version = (string)Connection.CEO.GetValue(sql);
            // Takes the first run of digits with any dotted parts after it, so the text "v
            // 1.2.3/x" gives "1.2.3".
            string pattern = @"[0-9]+(\.[0-9]+)*";
            Regex regex = new Regex(pattern);
            Match match=regex.Match(version);
            if (match.Success)
            {
                return match.Value;
            }
            else
            {
                return "";
            }            
        }
        /// <summary>
        /// 获取MSSQL 数据库的详细信息
        /// </summary>
        private string GetFullVersionInMSSQL()
        {
            string sql = "Select @@Version";
            string version = (string)Connection.CEO.GetValue(sql);
            int index = version.IndexOf('-');
            if (index > 0)
            {
                // Takes the text from character 21 up to the first dash and trims it; 2000 and
                // 2005 map to 8.0 and 9.0, and any other text is returned as cut.
                version = version.Substring(21, index - 21);
                version = version.Trim();
				if (version == "2000")
				{
					version = "8.0";
				}
				else if (version == "2005")
				{
					version = "9.0";
				}
                return version;
            }
            else
            {
                // Used when the text has no dash after its first character.
                return "8.0--Maybe";
            }            
        }
        /// <summary>
        /// 获取其他类型数据库的详细信息
        /// </summary>
        private string GetFullVersionInOtherDB()
        {
			// Chosen by the base when no method for the connection's type is found.
			return "0.0";
        }
		private string GetFullVersionInMySQL()
		{
			string pattern = @"[0-9]+(\.[0-9]+)*";
			string sql = "select version() ";
			try
			{
				// Any failure in the query or the cast gives "0.0", as does text with no digits.
				string version = (string)Connection.CEO.GetValue(sql);
				Regex regex = new Regex(pattern);
				Match match = regex.Match(version);
				if (match.Success)
				{
					return match.Value;
				}
				else
				{
					return "0.0";
				}
			}
			catch
			{
				return "0.0";
			} 
		}
    }
}
