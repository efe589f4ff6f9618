/*
 * Codes 0 to 2 for how a control relates to a cell: none, value or text.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047501F-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ControlCellConstants
    {
        F1ControlNoCell = 0,
        F1ControlCellValue = 1,
        F1ControlCellText = 2
    }
}
