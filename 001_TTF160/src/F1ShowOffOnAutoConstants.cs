/*
 * Three-state setting: 0 is off, 1 is on and 2 is auto.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047500B-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ShowOffOnAutoConstants
    {
        F1Off = 0,
        F1On = 1,
        F1Auto = 2
    }
}
