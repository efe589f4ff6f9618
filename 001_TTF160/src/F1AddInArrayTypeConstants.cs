/*
 * Tags the shape that GetArrayType reports; the values start at 1, so 0 matches no member.
 */
#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    [Guid("B0475052-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1AddInArrayTypeConstants
    {
        F1AddIn2dArea = 1, 
        F1AddIn3dArea = 2, 
        F1AddInRegion = 3, 
    }
}
