/*
 * Shift kinds use 1 to 4 and fixup kinds use 0, 0x10 and 0x20, so one of each can be OR-ed without
 * overlap; for example, F1ShiftRows | F1FixupAppend is 0x23.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475014-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ShiftTypeConstants
    {
        F1ShiftHorizontal = 1,
        F1ShiftVertical = 2,
        F1ShiftRows = 3,
        F1ShiftCols = 4,
        F1FixupNormal = 0,
        F1FixupPrepend = 0x10,
        F1FixupAppend = 0x20
    }
}
