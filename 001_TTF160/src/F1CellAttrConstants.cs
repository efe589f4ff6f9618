/*
 * Selects one cell attribute: alignment, wrapping, font, number format, pattern, protection,
 * validation or merging. The values run without gaps from 8 to 27 across twenty members.
 */
#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    [Guid("B047503C-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1CellAttrConstants
    {
        /// <summary>
        /// Numbering starts at 8, so 0 is not a member and the enum's default value names no
        /// attribute.
        /// </summary>
        F1CellAlignHorizontal = 8, 
        F1CellWordWrap = 9, 
        F1CellAlignVertical = 10, 
        F1CellFontName = 11, 
        F1CellFontCharSet = 12, 
        F1CellFontSize = 13, 
        F1CellFontBold = 14, 
        F1CellFontItalic = 15, 
        F1CellFontUnderline = 16, 
        F1CellFontStrikeout = 17, 
        F1CellFontColor = 18, 
        F1CellNumberFormat = 19, 
        F1CellPatternStyle = 20, 
        F1CellPatternFG = 21, 
        F1CellPatternBG = 22, 
        F1CellProtectionLocked = 23, 
        F1CellProtectionHidden = 24, 
        F1CellValidationRule = 25, 
        F1CellValidationText = 26, 
        F1CellMergeCells = 27, 
    }
}
