#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The book interface the program works through. The methods keep the DispIds, names and
    /// parameters of the matching IF1Book members; the sheet extent (MinRow, MaxRow, MinCol,
    /// MaxCol) and ColWidthUnits are properties here, where IF1Book has no member for them.
    /// Rows and columns are 1-based.
    /// </summary>
    public interface F1Book
    {
        int MinRow { get; set; }
        
        /// <summary>
        /// Lowering MaxRow drops the rows past the new last row.
        /// </summary>
        int MaxRow { get; set; }
        
        int MinCol { get; set; }
        
        int MaxCol { get; set; }
        
        F1ColWidthUnitsConstants ColWidthUnits { get; set; }
        
        [DispId(281)]
        void set_TextRC([In] int nRow, [In] int nCol, [In, MarshalAs(UnmanagedType.BStr)] string p2);
        
        /// <summary>
        /// Width of a column in 1/256 of a character.
        /// </summary>
        [DispId(283)]
        void set_ColWidth([In] int nCol, [In] short p1);
        
        /// <summary>
        /// Height of a row in twips.
        /// </summary>
        [DispId(284)]
        void set_RowHeight([In] int nRow, [In] short p1);
        
        [DispId(228)]
        void SetSelection([In] int nRow1, [In] int nCol1, [In] int nRow2, [In] int nCol2);
        
        /// <summary>
        /// Returns a format with no attribute defined; the attributes assigned to it become
        /// defined, and SetCellFormat applies only those to every cell of the selection.
        /// </summary>
        [DispId(1438)]
        [return: MarshalAs(UnmanagedType.Interface)]
        F1CellFormat GetCellFormat();
        
        [DispId(1439)]
        void SetCellFormat([In, MarshalAs(UnmanagedType.Interface)] F1CellFormat CellFormat);
        
        /// <summary>
        /// FileType takes the F1FileTypeConstants values as a short; 11 is F1FileExcel97.
        /// </summary>
        [DispId(240)]
        void Write([In, MarshalAs(UnmanagedType.BStr)] string PathName, [In] short FileType);
    }
}
