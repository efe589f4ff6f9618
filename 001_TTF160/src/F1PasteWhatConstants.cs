/*
 * Selects what a paste takes: all, formulas, values or formats, numbered 0 to 3 in declaration
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475033-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1PasteWhatConstants
    {
        F1PasteAll,
        F1PasteFormulas,
        F1PasteValues,
        F1PasteFormats
    }
}
