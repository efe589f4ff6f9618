/*
 * Lists two book border settings whose values 0 and 1 equal F1BorderNone and F1BorderThin.
 */
#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    [Guid("B0475039-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1BookBorderConstants
    {
        F1BookBorderNone = 0, 
        F1BookBorderThin = 1, 
    }
}
