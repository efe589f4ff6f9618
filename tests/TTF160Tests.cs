using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using TTF160;
using Xunit;

namespace Garrevex.Tests
{
	public class TTF160Tests
	{
		[Fact]
		public void F1Book_WritesDictionaryLayoutAsExcel97File()
		{
			string path = Path.Combine(Path.GetTempPath(), "ttf160-" + Path.GetRandomFileName() + ".xls");
			// The same calls, in the same order, as ObjectDictionary.ExportToExcel.
			F1BookClass b = new F1BookClass();
			b.MinCol = 1;
			b.MaxCol = 3;
			b.MinRow = 1;
			b.MaxRow = 4;
			b.ColWidthUnits = F1ColWidthUnitsConstants.F1ColWidthUnitsCharacters;
			b.set_ColWidth(1, (short)(25 * 256));
			b.SetSelection(1, 1, b.MaxRow, b.MaxCol);
			F1CellFormat cf = b.GetCellFormat();
			cf.FontName = "Arial";
			cf.FontSize = 10;
			cf.WordWrap = true;
			cf.set_BorderStyle(F1BorderConstants.F1BottomBorder, F1BorderStyleConstants.F1BorderThin);
			cf.set_BorderStyle(F1BorderConstants.F1HInsideBorder, F1BorderStyleConstants.F1BorderThin);
			b.SetCellFormat(cf);
			b.SetSelection(1, 1, 1, 3);
			cf = b.GetCellFormat();
			cf.MergeCells = true;
			cf.AlignHorizontal = F1HAlignConstants.F1HAlignCenter;
			cf.FontBold = true;
			cf.FontSize = 24;
			b.SetCellFormat(cf);
			b.set_TextRC(1, 1, "Dictionary");
			b.set_TextRC(2, 1, "Column");
			b.set_TextRC(2, 2, "Type");
			b.SetSelection(2, 1, 2, 3);
			cf = b.GetCellFormat();
			cf.FontBold = true;
			b.SetCellFormat(cf);
			b.set_RowHeight(2, 512);
			b.set_TextRC(3, 1, "ID");
			b.set_TextRC(3, 2, "int");
			b.Write(path, 11);

			try
			{
				using (FileStream stream = File.OpenRead(path))
				{
					HSSFWorkbook workbook = new HSSFWorkbook(stream);
					ISheet sheet = workbook.GetSheetAt(0);
					Assert.Equal("Dictionary", sheet.GetRow(0).GetCell(0).StringCellValue);
					Assert.Equal("Type", sheet.GetRow(1).GetCell(1).StringCellValue);
					Assert.Equal("int", sheet.GetRow(2).GetCell(1).StringCellValue);
					Assert.Equal(1, sheet.NumMergedRegions);
					Assert.Equal("A1:C1", sheet.GetMergedRegion(0).FormatAsString());
					IFont title = sheet.GetRow(0).GetCell(0).CellStyle.GetFont(workbook);
					Assert.True(title.IsBold);
					Assert.Equal(24, title.FontHeightInPoints);
					ICellStyle header = sheet.GetRow(1).GetCell(2).CellStyle;
					Assert.True(header.GetFont(workbook).IsBold);
					Assert.Equal(BorderStyle.Thin, header.BorderBottom);
					Assert.False(sheet.GetRow(2).GetCell(0).CellStyle.GetFont(workbook).IsBold);
					Assert.Equal(BorderStyle.Thin, sheet.GetRow(3).GetCell(0).CellStyle.BorderBottom);
					Assert.Equal(BorderStyle.None, sheet.GetRow(0).GetCell(0).CellStyle.BorderTop);
					Assert.Equal(25 * 256, sheet.GetColumnWidth(0));
					Assert.Equal(512, sheet.GetRow(1).Height);
				}
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
