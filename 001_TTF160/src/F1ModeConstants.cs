/*
 * Interaction mode codes 0 to 10. Codes 1 to 5 and 7 to 10 equal the F1ObjTypeConstants values
 * with the same shape names, while 6 (F1ModeField) has no object counterpart.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475010-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ModeConstants
    {
        F1ModeNormal = 0,
        F1ModeLine = 1,
        F1ModeRectangle = 2,
        F1ModeOval = 3,
        F1ModeArc = 4,
        F1ModeChart = 5,
        F1ModeField = 6,
        F1ModeButton = 7,
        F1ModePolygon = 8,
        F1ModeCheckBox = 9,
        F1ModeDropDown = 10
    }
}
