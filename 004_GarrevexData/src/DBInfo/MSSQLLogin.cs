/*
 * Lists the login names of an MSSQL server by reading master..syslogins through the connection's
 * CEO helper.
 */
using Garrevex.Common;
using System.Data;
namespace Garrevex.Data.DBInfo
{
    public class MSSQLLogin
    {
        private DBConnection _conn;
        public MSSQLLogin(DBConnection conn)
        {
            _conn = conn;
        }
        /// <summary>
        /// Takes the name column of each syslogins row as the login name.
        /// </summary>
        public TStringList GetAllLogins()
        {
            string sql = "select * from master..syslogins";
            TStringList list = new TStringList();
            try
            {
                DataTable dt= _conn.CEO.GetDataTable(sql);
                foreach (DataRow row in dt.Rows)
                {
                    list.Add(row["name"].ToString());
                }
                return list;
            }
            catch
            {
                // On any failure "sa" is added and the list is returned instead of throwing; if
                // the failure comes after some rows were read, those names stay in the list ahead
                // of "sa".
                list.Add("sa");
                return list;
            }
        }
    }
}
