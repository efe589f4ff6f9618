/*
 * Drawing object type codes 1 to 11. No member has the value 6, and F1ObjPicture at 11 has no
 * F1ModeConstants counterpart.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047501B-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ObjTypeConstants
    {
        F1ObjLine = 1,
        F1ObjRectangle = 2,
        F1ObjOval = 3,
        F1ObjArc = 4,
        F1ObjChart = 5,
        F1ObjButton = 7,
        F1ObjPolygon = 8,
        F1ObjCheckBox = 9,
        F1ObjDropDown = 10,
        F1ObjPicture = 11
    }
}
