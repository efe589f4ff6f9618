/*
 * Find-and-replace option flags combined with bitwise OR; for example, F1FindMatchCase |
 * F1FindByColumns is 9.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047501C-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1FindReplaceConstants
    {
        F1FindMatchCase = 1,
        F1FindEntireCells = 2,
        F1FindMatchBytes = 4,
        /// <summary>
        /// F1FindByRows and F1FindInFormulas are 0, so they hold whenever bits 8 and 0x10 are
        /// clear, and a bitwise AND cannot test for them.
        /// </summary>
        F1FindByRows = 0,
        F1FindByColumns = 8,
        F1FindInFormulas = 0,
        F1FindInValues = 0x10,
        F1FindReplaceAll = 0x20
    }
}
