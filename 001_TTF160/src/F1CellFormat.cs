#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Cell format handed out by F1Book.GetCellFormat and taken back by SetCellFormat. Only the
    /// attributes assigned to it are defined, and only those are applied.
    /// </summary>
    public interface F1CellFormat
    {
        string FontName { get; set; }
        
        /// <summary>
        /// Size in points.
        /// </summary>
        short FontSize { get; set; }
        
        bool FontBold { get; set; }
        
        /// <summary>
        /// An OLE_COLOR (0x00BBGGRR), so 0xFF is red.
        /// </summary>
        [ComAliasName("StdType.OLE_COLOR")]
        uint FontColor { get; set; }
        
        bool WordWrap { get; set; }
        
        F1HAlignConstants AlignHorizontal { get; set; }
        
        F1VAlignConstants AlignVertical { get; set; }
        
        bool MergeCells { get; set; }
        
        /// <summary>
        /// Keyed by border: the four edges of the selection, the borders between its cells
        /// (F1HInsideBorder, F1VInsideBorder) and the diagonals through each cell.
        /// </summary>
        void set_BorderStyle([In] F1BorderConstants WhichBorder, [In] F1BorderStyleConstants pBorderStyle);
    }
}
