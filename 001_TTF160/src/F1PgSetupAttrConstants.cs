/*
 * Page setup attribute selectors numbered implicitly from 0 (F1PgSetupLandscape) to 24
 * (F1PgSetupPrintTitles). No values are written out, so inserting or reordering a member shifts
 * every later value sent to the component.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047504A-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1PgSetupAttrConstants
    {
        F1PgSetupLandscape,
        F1PgSetupFitPages,
        F1PgSetupScale,
        F1PgSetupPagesWide,
        F1PgSetupPagesTall,
        F1PgSetupPaperSize,
        F1PgSetupFirstPageNumber,
        F1PgSetupAutoPageNumber,
        /// <summary>
        /// The four page margins take values 8 to 11, and the header and footer margins follow at
        /// 12 and 13.
        /// </summary>
        F1PgSetupLeftMargin,
        F1PgSetupTopMargin,
        F1PgSetupRightMargin,
        F1PgSetupBottomMargin,
        F1PgSetupHeaderMargin,
        F1PgSetupFooterMargin,
        F1PgSetupCenterHoriz,
        F1PgSetupCenterVert,
        F1PgSetupHeader,
        F1PgSetupFooter,
        F1PgSetupGridLines,
        F1PgSetupBlackAndWhite,
        F1PgSetupRowHeadings,
        F1PgSetupColHeadings,
        F1PgSetupLeftToRight,
        F1PgSetupPrintArea,
        F1PgSetupPrintTitles
    }
}
