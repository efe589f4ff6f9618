// Stand-in for the spreadsheet COM component (not served by any package registry): only the members this program calls.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace TTF160
{
    /// <summary>
    /// A one-sheet book kept in memory: cell texts, per-cell formats, merged ranges, column widths
    /// and row heights. Rows and columns are 1-based. Write saves it as an Excel 97-2003 (BIFF8)
    /// workbook through NPOI's HSSF.
    /// </summary>
    public class F1BookClass : F1Book
    {
        private readonly SortedDictionary<(int Row, int Col), string> texts = new SortedDictionary<(int Row, int Col), string>();
        private readonly SortedDictionary<(int Row, int Col), F1BookCellFormat> formats = new SortedDictionary<(int Row, int Col), F1BookCellFormat>();
        private readonly List<CellRangeAddress> merged = new List<CellRangeAddress>();
        private readonly SortedDictionary<int, short> colWidths = new SortedDictionary<int, short>();
        private readonly SortedDictionary<int, short> rowHeights = new SortedDictionary<int, short>();
        private int selRow1 = 1, selCol1 = 1, selRow2 = 1, selCol2 = 1;
        private int maxRow = 1;

        public int MinRow { get; set; } = 1;
        public int MinCol { get; set; } = 1;
        public int MaxCol { get; set; } = 1;

        /// <summary>
        /// Widths are always taken in 1/256 of a character, the unit every caller passes.
        /// </summary>
        public F1ColWidthUnitsConstants ColWidthUnits { get; set; }

        public int MaxRow
        {
            get { return maxRow; }
            set
            {
                // Rows past the new last row are dropped, with their texts, formats and heights.
                foreach (var cell in new List<(int Row, int Col)>(texts.Keys)) if (cell.Row > value) texts.Remove(cell);
                foreach (var cell in new List<(int Row, int Col)>(formats.Keys)) if (cell.Row > value) formats.Remove(cell);
                foreach (var row in new List<int>(rowHeights.Keys)) if (row > value) rowHeights.Remove(row);
                merged.RemoveAll(range => range.FirstRow + 1 > value);
                foreach (var range in merged) if (range.LastRow + 1 > value) range.LastRow = value - 1;
                merged.RemoveAll(range => range.NumberOfCells < 2);
                maxRow = value;
            }
        }

        public void set_TextRC(int nRow, int nCol, string p2)
        {
            texts[(nRow, nCol)] = p2;
        }

        public void set_ColWidth(int nCol, short p1)
        {
            colWidths[nCol] = p1;
        }

        /// <summary>
        /// Height in twips.
        /// </summary>
        public void set_RowHeight(int nRow, short p1)
        {
            rowHeights[nRow] = p1;
        }

        public void SetSelection(int nRow1, int nCol1, int nRow2, int nCol2)
        {
            selRow1 = Math.Min(nRow1, nRow2);
            selRow2 = Math.Max(nRow1, nRow2);
            selCol1 = Math.Min(nCol1, nCol2);
            selCol2 = Math.Max(nCol1, nCol2);
        }

        /// <summary>
        /// Returns a fresh format with no attribute defined, not the format of the current
        /// selection as F1Book's GetCellFormat does; SetCellFormat then changes only what the
        /// caller assigns, and the cells keep everything else.
        /// </summary>
        public F1CellFormat GetCellFormat()
        {
            return new F1BookCellFormat();
        }

        /// <summary>
        /// Applies the defined attributes of CellFormat to every cell of the selection. The edge
        /// borders go round the selection, the inside borders between its cells and the diagonals
        /// through each cell; MergeCells merges (or unmerges) the whole selection.
        /// </summary>
        public void SetCellFormat(F1CellFormat CellFormat)
        {
            var source = (F1BookCellFormat)CellFormat;
            for (int row = selRow1; row <= selRow2; row++)
            {
                for (int col = selCol1; col <= selCol2; col++)
                {
                    F1BookCellFormat cell;
                    if (!formats.TryGetValue((row, col), out cell)) formats[(row, col)] = cell = new F1BookCellFormat();
                    source.ApplyTo(cell);
                    source.ApplyBorder(cell, row == selRow1 ? F1BorderConstants.F1TopBorder : F1BorderConstants.F1HInsideBorder, F1BorderConstants.F1TopBorder);
                    source.ApplyBorder(cell, row == selRow2 ? F1BorderConstants.F1BottomBorder : F1BorderConstants.F1HInsideBorder, F1BorderConstants.F1BottomBorder);
                    source.ApplyBorder(cell, col == selCol1 ? F1BorderConstants.F1LeftBorder : F1BorderConstants.F1VInsideBorder, F1BorderConstants.F1LeftBorder);
                    source.ApplyBorder(cell, col == selCol2 ? F1BorderConstants.F1RightBorder : F1BorderConstants.F1VInsideBorder, F1BorderConstants.F1RightBorder);
                    source.ApplyBorder(cell, F1BorderConstants.F1DiagonalUpBorder, F1BorderConstants.F1DiagonalUpBorder);
                    source.ApplyBorder(cell, F1BorderConstants.F1DiagonalDownBorder, F1BorderConstants.F1DiagonalDownBorder);
                }
            }
            if (source.mergeCells.HasValue)
            {
                var selection = new CellRangeAddress(selRow1 - 1, selRow2 - 1, selCol1 - 1, selCol2 - 1);
                merged.RemoveAll(range => range.FirstRow <= selection.LastRow && selection.FirstRow <= range.LastRow
                    && range.FirstColumn <= selection.LastColumn && selection.FirstColumn <= range.LastColumn);
                if (source.mergeCells.Value && selection.NumberOfCells > 1) merged.Add(selection);
            }
        }

        /// <summary>
        /// Saves the book; FileType 11 (F1FileExcel97) is the only type written.
        /// </summary>
        public void Write(string PathName, short FileType)
        {
            // Only F1FileExcel97 is written here; any other type throws NotSupportedException,
            // where F1Book also writes its other file types.
            if (FileType != (short)F1FileTypeConstants.F1FileExcel97)
                throw new NotSupportedException("File type " + FileType + " is not supported; only 11 (Excel 97) is.");
            var workbook = new HSSFWorkbook();
            var sheet = workbook.CreateSheet("Sheet1");
            foreach (var width in colWidths) sheet.SetColumnWidth(width.Key - 1, width.Value);
            foreach (var height in rowHeights) Row(sheet, height.Key).Height = height.Value;
            var styles = new Dictionary<string, ICellStyle>();
            foreach (var format in formats)
                Cell(sheet, format.Key).CellStyle = Style(workbook, styles, format.Value);
            // Every text goes in as a string cell, whatever it holds.
            foreach (var text in texts) Cell(sheet, text.Key).SetCellValue(text.Value);
            foreach (var range in merged) sheet.AddMergedRegion(range);
            using (var stream = new FileStream(PathName, FileMode.Create, FileAccess.Write))
                workbook.Write(stream);
        }

        private static IRow Row(ISheet sheet, int row)
        {
            return sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
        }

        private static ICell Cell(ISheet sheet, (int Row, int Col) cell)
        {
            var row = Row(sheet, cell.Row);
            return row.GetCell(cell.Col - 1) ?? row.CreateCell(cell.Col - 1);
        }

        // Both enumerations list their members in the same order: F1's numbering starts at 1,
        // NPOI's at 0. F1BorderStyleConstants and NPOI's BorderStyle share their numbering.
        private static readonly HorizontalAlignment[] horizontalAlignments = { HorizontalAlignment.General, HorizontalAlignment.Left, HorizontalAlignment.Center, HorizontalAlignment.Right, HorizontalAlignment.Fill, HorizontalAlignment.Justify, HorizontalAlignment.CenterSelection };
        private static readonly VerticalAlignment[] verticalAlignments = { VerticalAlignment.Top, VerticalAlignment.Center, VerticalAlignment.Bottom };

        private static ICellStyle Style(HSSFWorkbook workbook, Dictionary<string, ICellStyle> styles, F1BookCellFormat format)
        {
            ICellStyle style;
            var key = format.Key();
            if (styles.TryGetValue(key, out style)) return style;
            style = workbook.CreateCellStyle();
            var defaultFont = workbook.GetFontAt(0);
            var font = workbook.CreateFont();
            font.FontName = format.fontName ?? defaultFont.FontName;
            font.FontHeightInPoints = format.fontSize ?? defaultFont.FontHeightInPoints;
            font.IsBold = format.FontBold;
            if (format.fontColor.HasValue)
            {
                // OLE_COLOR is 0x00BBGGRR; HSSF fonts take the nearest palette colour.
                uint bgr = format.fontColor.Value;
                font.Color = workbook.GetCustomPalette().FindSimilarColor((byte)(bgr & 0xFF), (byte)((bgr >> 8) & 0xFF), (byte)((bgr >> 16) & 0xFF)).Indexed;
            }
            style.SetFont(font);
            style.WrapText = format.WordWrap;
            if (format.alignHorizontal.HasValue) style.Alignment = horizontalAlignments[(int)format.alignHorizontal.Value - 1];
            if (format.alignVertical.HasValue) style.VerticalAlignment = verticalAlignments[(int)format.alignVertical.Value - 1];
            foreach (var border in format.borders)
            {
                var line = (BorderStyle)(int)border.Value;
                switch (border.Key)
                {
                    case F1BorderConstants.F1TopBorder: style.BorderTop = line; break;
                    case F1BorderConstants.F1LeftBorder: style.BorderLeft = line; break;
                    case F1BorderConstants.F1BottomBorder: style.BorderBottom = line; break;
                    case F1BorderConstants.F1RightBorder: style.BorderRight = line; break;
                    case F1BorderConstants.F1DiagonalUpBorder:
                    case F1BorderConstants.F1DiagonalDownBorder:
                        var diagonal = border.Key == F1BorderConstants.F1DiagonalUpBorder ? BorderDiagonal.Forward : BorderDiagonal.Backward;
                        if (line == BorderStyle.None) break;
                        style.BorderDiagonal = style.BorderDiagonal == BorderDiagonal.None || style.BorderDiagonal == diagonal ? diagonal : BorderDiagonal.Both;
                        style.BorderDiagonalLineStyle = line;
                        break;
                }
            }
            styles[key] = style;
            return style;
        }
    }
}
