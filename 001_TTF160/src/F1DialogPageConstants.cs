/*
 * Bit flags that select dialog pages. Each page owns one bit from 0x1 to 0x100000, so pages
 * combine with bitwise OR; for example, F1FontPage | F1BorderPage = 0xC.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047500C-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1DialogPageConstants
    {
        /// <summary>
        /// F1AllPages sets all 31 low bits and so covers every page bit. F1AllExcept is only the
        /// sign bit, so it never overlaps a page bit.
        /// </summary>
        F1AllPages = 0x7fffffff,
        F1AllExcept = -2147483648,
        F1NumberPage = 1,
        F1AlignmentPage = 2,
        F1FontPage = 4,
        F1BorderPage = 8,
        F1PatternsPage = 0x10,
        F1ProtectionPage = 0x20,
        F1ValidationPage = 0x40,
        F1LineStylePage = 0x80,
        F1NamePage = 0x100,
        F1OptionsPage = 0x200,
        F1AutoFillPage = 0x400,
        F1CalculationPage = 0x800,
        F1ColorPage = 0x1000,
        F1EditPage = 0x2000,
        F1GeneralPage = 0x4000,
        F1ViewPage = 0x8000,
        F1SelectionPage = 0x10000,
        F1PagePage = 0x20000,
        F1MarginsPage = 0x40000,
        F1HeaderFooterPage = 0x80000,
        F1SheetPage = 0x100000
    }
}
