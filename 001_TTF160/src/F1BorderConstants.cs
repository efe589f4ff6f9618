#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    [Guid("B0475025-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1BorderConstants
    {
        /// <summary>
        /// The two inside-border values are negative so that they sit apart from the four edges,
        /// which run from 0 to 3.
        /// </summary>
        F1HInsideBorder = -2, 
        F1VInsideBorder = -1, 
        F1TopBorder = 0, 
        F1LeftBorder = 1, 
        F1BottomBorder = 2, 
        F1RightBorder = 3, 
        /// <summary>
        /// The diagonals run through each cell: up from bottom-left to top-right (/), down from
        /// top-left to bottom-right (\).
        /// </summary>
        F1DiagonalUpBorder = 4, 
        F1DiagonalDownBorder = 5, 
    }
}
