/*
 * Sets the unit for column widths: 0 for characters, 1 for twips.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047500D-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ColWidthUnitsConstants
    {
        F1ColWidthUnitsCharacters = 0,
        F1ColWidthUnitsTwips = 1
    }
}
