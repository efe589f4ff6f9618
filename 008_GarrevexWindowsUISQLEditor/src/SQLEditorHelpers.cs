/*
 * Declares a callback taking a sender and popup menu, plus combinable catalog-category flags.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using Crownwood.Magic.Menus;
using Garrevex.Windows.UI;
using Msfm = Microsoft.VisualBasic.FileIO.FileSystem;

namespace Garrevex.Windows.UI.SQLEditor
{
    public delegate void BeforePopupMenuHandler(object sender, PopupMenu popupMenu);

    /// <summary>
    /// Each value is its own bit, so Keyword | ObjectName is 6.
    /// </summary>
    [Flags()]
    public enum DataCatalog
    {
        Keyword = 2,
        Function = 1,
        ObjectName = 4,
    }

}
