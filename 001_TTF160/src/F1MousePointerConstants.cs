/*
 * Mouse pointer codes. Values 0 to 15 are consecutive, and F1Custom stands apart at 99.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475045-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1MousePointerConstants
    {
        F1Default = 0,
        F1Arrow = 1,
        F1Cross = 2,
        F1IBeam = 3,
        F1Icon = 4,
        F1Size = 5,
        F1SizeNESW = 6,
        F1SizeNS = 7,
        F1SizeNWSE = 8,
        F1SizeWE = 9,
        F1UpArrow = 10,
        F1Hourglass = 11,
        F1NoDrop = 12,
        F1ArrowAndHourglass = 13,
        F1ArrowAndQuestion = 14,
        F1SizeAll = 15,
        /// <summary>
        /// A range check on 0 to 15 excludes F1Custom, so code that validates a pointer value has
        /// to accept 99 separately.
        /// </summary>
        F1Custom = 99
    }
}
