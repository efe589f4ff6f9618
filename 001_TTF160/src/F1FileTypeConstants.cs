/*
 * File type codes. Numbering starts at 3 and skips 7 and 8, so those numbers cast to this enum
 * have no name.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047501A-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1FileTypeConstants
    {
        F1FileTabbedText = 3,
        F1FileExcel5 = 4,
        F1FileFormulaOne3 = 5,
        F1FileTabbedTextValuesOnly = 6,
        F1FileHTML = 9,
        F1FileHTMLDataOnly = 10,
        F1FileExcel97 = 11,
        F1FileFormulaOne6 = 12
    }
}
