/*
 * Lists clear choices, numbered implicitly 0 to 3 in declaration order, so reordering the members
 * changes the values sent.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475019-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ClearTypeConstants
    {
        F1ClearDlg,
        F1ClearAll,
        F1ClearFormats,
        F1ClearValues
    }
}
