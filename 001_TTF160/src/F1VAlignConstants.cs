/*
 * Vertical alignment codes 1 to 3, used as the type of F1CellFormatClass.AlignVertical, so 0 is
 * not a named member.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475018-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1VAlignConstants
    {
        F1VAlignTop = 1,
        F1VAlignCenter = 2,
        F1VAlignBottom = 3
    }
}
