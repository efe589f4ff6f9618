/*
 * Has one member, F1RowHeightAuto, equal to -1, which lies outside any positive height.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047500E-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1RowHeightConstants
    {
        F1RowHeightAuto = -1
    }
}
