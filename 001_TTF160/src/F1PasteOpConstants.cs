/*
 * Has a single member, F1PasteOpNone, equal to 0.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475034-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1PasteOpConstants
    {
        F1PasteOpNone = 0
    }
}
