/*
 * Shared enumerations and a constant: a list of data-source kinds where DSN_NOTVALID is -1 and
 * DSN_OTHER jumps to 99, a programming-language list numbered from 0, and CR holding a single
 * line-feed character.
 */
namespace Garrevex.Common
{
    public enum TDSN_TYPE
    {
        DSN_NOTVALID=-1,
        DSN_MSACCESS = 0,
        DSN_MSSQL = 1,
        DSN_SYBASE = 2,
        DSN_PARADOX = 3,
        DSN_DBF = 4,
        DSN_ORACLE = 5,
        DSN_EXECL = 6,
        DSN_MYSQL = 7,
        DSN_DB2 = 8,
        DSN_INFORMIX = 9,
        DSN_INGRESS = 10,
        DSN_TEXT = 11,
        DSN_TRANSADATA = 12,
        DSN_OTHER = 99
    }
    public class CommonChar
    {
        public CommonChar()
        {
        }
        public const string CR ="\n";
    }
    public enum TProgLanguage
    {
        C4Plus = 0,
        Java = 1,
        Delphi = 2,
        CC2Plus = 3,
        VisualBasic = 4,
        PL_SQL = 5,
        PowerBuilder = 6,
        TSQL = 7
    }
}
