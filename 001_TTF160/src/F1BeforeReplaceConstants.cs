/*
 * Lists three replace choices numbered 0 to 2, with F1ReplaceYes as the zero default.
 */
#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    [Guid("B047501D-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1BeforeReplaceConstants
    {
        F1ReplaceYes = 0, 
        F1ReplaceNo = 1, 
        F1ReplaceCancel = 2, 
    }
}
