/*
 * Contract an MDI child meets: a settable DBConnection, modified state, a numeric ID and forced
 * close.
 */
using Garrevex.Data;

namespace Garrevex.Tool.DBExpert.Form
{
    internal interface IMDIChild
    {
        DBConnection Connection
        {
            get;
            set;
        }
        void ForceClose();
        bool Modified
        {
            get;
        }
        int ID
        {
            get;
        }
    }
}
