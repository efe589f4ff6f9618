/*
 * Horizontal alignment codes, used as the type of F1CellFormatClass.AlignHorizontal. Numbering
 * starts at 1, so a default 0 is not a named member.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475017-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1HAlignConstants
    {
        F1HAlignGeneral = 1,
        F1HAlignLeft = 2,
        F1HAlignCenter = 3,
        F1HAlignRight = 4,
        F1HAlignFill = 5,
        F1HAlignJustify = 6,
        F1HAlignCenterAcrossCells = 7
    }
}
