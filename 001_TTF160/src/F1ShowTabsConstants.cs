/*
 * Tab display: 0 turns tabs off, 1 places them at the bottom and 2 at the top.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047500F-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ShowTabsConstants
    {
        F1TabsOff = 0,
        F1TabsBottom = 1,
        F1TabsTop = 2
    }
}
