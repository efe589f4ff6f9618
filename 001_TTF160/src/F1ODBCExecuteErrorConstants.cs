/*
 * Three choices numbered implicitly 0 to 2 in declaration order: abort, skip the row or try again.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475015-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ODBCExecuteErrorConstants
    {
        F1ODBCErrorAbort,
        F1ODBCErrorSkipRow,
        F1ODBCErrorTryAgain
    }
}
