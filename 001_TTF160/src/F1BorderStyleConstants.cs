/*
 * Lists fourteen line styles numbered without gaps from 0 to 13. F1BorderNone sits at 0, so the
 * enum's default value means no border.
 */
#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    [Guid("B0475026-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1BorderStyleConstants
    {
        F1BorderNone = 0, 
        F1BorderThin = 1, 
        F1BorderMedium = 2, 
        F1BorderDashed = 3, 
        F1BorderDotted = 4, 
        F1BorderThick = 5, 
        F1BorderDouble = 6, 
        F1BorderHair = 7, 
        F1BorderMediumDashed = 8, 
        F1BorderDashDot = 9, 
        F1BorderMediumDashDot = 10, 
        F1BorderDashDotDot = 11, 
        F1BorderMediumDashDotDot = 12, 
        F1BorderSlantedDashDot = 13, 
    }
}
