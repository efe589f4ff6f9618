/*
 * Polygon edit mode: 0 for normal, 1 for editing points.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475013-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1PolyEditModeConstants
    {
        F1PolyEditModeNormal = 0,
        F1PolyEditModePoints = 1
    }
}
