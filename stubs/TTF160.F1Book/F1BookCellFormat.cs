// Stand-in for the spreadsheet COM component (not served by any package registry): only the members this program calls.
using System.Collections.Generic;

namespace TTF160
{
    /// <summary>
    /// The cell format the book hands out. Every attribute starts undefined; assigning it defines
    /// it, and only defined attributes are applied by F1BookClass.SetCellFormat. The book also
    /// keeps one of these per cell as that cell's own format.
    /// </summary>
    internal sealed class F1BookCellFormat : F1CellFormat
    {
        internal string fontName;
        internal short? fontSize;
        internal bool? fontBold;
        internal uint? fontColor;
        internal bool? wordWrap;
        internal F1HAlignConstants? alignHorizontal;
        internal F1VAlignConstants? alignVertical;
        internal bool? mergeCells;
        internal readonly SortedDictionary<F1BorderConstants, F1BorderStyleConstants> borders = new SortedDictionary<F1BorderConstants, F1BorderStyleConstants>();

        public string FontName { get { return fontName; } set { fontName = value; } }
        public short FontSize { get { return fontSize ?? 0; } set { fontSize = value; } }
        public bool FontBold { get { return fontBold ?? false; } set { fontBold = value; } }
        public uint FontColor { get { return fontColor ?? 0; } set { fontColor = value; } }
        public bool WordWrap { get { return wordWrap ?? false; } set { wordWrap = value; } }
        public F1HAlignConstants AlignHorizontal { get { return alignHorizontal ?? F1HAlignConstants.F1HAlignGeneral; } set { alignHorizontal = value; } }
        public F1VAlignConstants AlignVertical { get { return alignVertical ?? F1VAlignConstants.F1VAlignBottom; } set { alignVertical = value; } }
        public bool MergeCells { get { return mergeCells ?? false; } set { mergeCells = value; } }

        public void set_BorderStyle(F1BorderConstants WhichBorder, F1BorderStyleConstants pBorderStyle)
        {
            borders[WhichBorder] = pBorderStyle;
        }

        /// <summary>
        /// Copies the defined font, alignment and wrap attributes onto a cell's format.
        /// </summary>
        internal void ApplyTo(F1BookCellFormat cell)
        {
            if (fontName != null) cell.fontName = fontName;
            if (fontSize.HasValue) cell.fontSize = fontSize;
            if (fontBold.HasValue) cell.fontBold = fontBold;
            if (fontColor.HasValue) cell.fontColor = fontColor;
            if (wordWrap.HasValue) cell.wordWrap = wordWrap;
            if (alignHorizontal.HasValue) cell.alignHorizontal = alignHorizontal;
            if (alignVertical.HasValue) cell.alignVertical = alignVertical;
        }

        /// <summary>
        /// Sets one edge of a cell from the border defined under key, if any.
        /// </summary>
        internal void ApplyBorder(F1BookCellFormat cell, F1BorderConstants key, F1BorderConstants edge)
        {
            F1BorderStyleConstants style;
            if (borders.TryGetValue(key, out style)) cell.borders[edge] = style;
        }

        /// <summary>
        /// A key naming every attribute of a cell's format, so cells that look alike share one
        /// workbook style.
        /// </summary>
        internal string Key()
        {
            var key = string.Join("|", fontName, fontSize, fontBold, fontColor, wordWrap, alignHorizontal, alignVertical);
            foreach (var border in borders) key += "|" + border.Key + "=" + border.Value;
            return key;
        }
    }
}
