/*
 * Declares the handler signatures used by TSQLTableA: a plain scroll change, a name change
 * carrying old and new values, a batch column change split into added, removed and unselected
 * lists, a column check change, and a group-menu choice given as its function text.
 */
using System;
using System.Windows.Forms;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.Tool.SQLBuilder.Control;
using Garrevex.Tool.SQLBuilder.Form;

namespace Garrevex.Tool.SQLBuilder.Control
{
	public delegate void ScrollChangedHandler(object sender, EventArgs e);
	public delegate void TNameChangedHandler(TSQLTableA sender, string OldValue, string NewValue);
	public delegate void MultiColumnChangedHandler(TSQLTableA sender,TStringList NewColumns, TStringList RemoveColumns, TStringList UnSelectedColumns);
	public delegate void ColumnCheckChangedHandler(TSQLTableA sender,ItemCheckEventArgs e);
	public delegate void GroupMenuClickHandler(TSQLTableA sender, string groupFunction);
}
