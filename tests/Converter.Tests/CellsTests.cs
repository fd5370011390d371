/*
 * Tests the native workbook entry points against workbooks built on the spot with ClosedXML:
 * printing sheets to PDF, shrinking a workbook while its pictures stay anchored, turning Word text
 * into cells, and counting pages or telling encrypted and damaged files apart. Strings go in as
 * ANSI C strings made by S, the converting calls return 0 on success and -1 on failure, and every
 * test works in its own new folder.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Xunit;
using static Native;

public class CellsTests
{
	private readonly string dir = NewDir();

	// Three sheets of 30 columns; the first shows a picture with its upper-left corner at C3, the second one placed
	// 300 × 110 pixels from the sheet's corner, in E6.
	private string Xlsx(string name)
	{
		string path = Path.Combine(dir, name);
		using (XLWorkbook book = new XLWorkbook())
		{
			for (int s = 1; s <= 3; s++)
			{
				IXLWorksheet sheet = book.AddWorksheet("Sheet" + s);
				for (int c = 1; c <= 30; c++)
				{
					sheet.Cell(1, c).Value = "Column " + c;
				}
			}
			// The PNG is written into dir here and read again for the second sheet, so this line
			// has to run before the next one.
			book.Worksheet(1).AddPicture(Samples.Picture(dir, "pic.png", 400, 300, ImageFormat.Png)).MoveTo(book.Worksheet(1).Cell(3, 3));
			book.Worksheet(2).AddPicture(Path.Combine(dir, "pic.png")).MoveTo(300, 110);
			book.SaveAs(path);
		}
		return path;
	}

	[Fact]
	public unsafe void XLSToPDFWritesOnePagePerSheet()
	{
		string src = Xlsx("in.xlsx"), all = Path.Combine(dir, "all.pdf"), two = Path.Combine(dir, "two.pdf");
		Assert.Equal(0, Module1.XLSToPDF(S(src), S(all), 0));
		Assert.Equal(3, Samples.PdfPages(all));
		// A limit of 2 gives two pages, the last reported as index 1 of 2, and the progress text
		// the call prints on this thread is captured for the check below.
		string printed = Printed(() => Assert.Equal(0, Module1.XLSToPDF(S(src), S(two), 2)));
		Assert.Equal(2, Samples.PdfPages(two));
		Assert.Contains("End saving page index 1 of pages 2\n100% file converted", printed);
		using (var pdf = UglyToad.PdfPig.PdfDocument.Open(two))
		{
			// PdfPig may run the words together, so the spaced form is restored before checking
			// that all 30 columns fit on the second page.
			Assert.Contains("Column 30", pdf.GetPage(2).Text.Replace("Column30", "Column 30"));
		}
		// A limit of 4 is beyond the three sheets and fails.
		Assert.Equal(-1, Module1.XLSToPDF(S(src), S(two), 4));
		Assert.Equal(-1, Module1.XLSToPDF(S(dir + "/none.xlsx"), S(two), 0));
	}

	[Fact]
	public unsafe void CompressExcelKeepsPicturesInTheirCells()
	{
		string src = Xlsx("in.xlsx"), des = Path.Combine(dir, "out.xlsx");
		Assert.Equal(0, Module1.CompressExcel(S(src), S(des), 30));
		using (XLWorkbook book = new XLWorkbook(des))
		{
			var picture = book.Worksheet(1).Pictures.Single();
			Assert.Equal("C3", picture.TopLeftCell.Address.ToString());
			Assert.Equal(ClosedXML.Excel.Drawings.XLPictureFormat.Jpeg, picture.Format);
			Assert.Equal("E6", book.Worksheet(2).Pictures.Single().TopLeftCell.Address.ToString());
		}
		// Recompressing at 30 must cut the file by more than a fifth, and no folder named after
		// the source is left behind in dir.
		Assert.True(new FileInfo(des).Length < new FileInfo(src).Length * 0.8);
		Assert.False(Directory.Exists(Path.Combine(dir, "in")));
		File.WriteAllText(Path.Combine(dir, "bad.xlsx"), "not a workbook");
		Assert.Equal(-1, Module1.CompressExcel(S(Path.Combine(dir, "bad.xlsx")), S(des), 30));
	}

	[Fact]
	public unsafe void DocToEXCELPutsTheWordTextInCells()
	{
		string txt = Path.Combine(dir, "in.txt"), docx = Path.Combine(dir, "in.docx"), des = Path.Combine(dir, "out.xlsx");
		File.WriteAllText(txt, "Alpha line\nBeta line\n");
		Assert.Equal(0, Module1.ConvertFile(S(txt), S(docx)));
		Assert.Equal(0, Module1.DocToEXCEL(S(docx), S(des)));
		using (XLWorkbook book = new XLWorkbook(des))
		{
			Assert.Equal(new[] { "Alpha line", "Beta line" }, book.Worksheet(1).CellsUsed().Select(c => c.GetString().Trim()).Where(t => t != "").ToArray());
		}
	}

	[Fact]
	public unsafe void WorkbookPagesEncryptionAndDamage()
	{
		string src = Xlsx("in.xlsx"), encrypted = Path.Combine(dir, "locked.xlsx"), broken = Path.Combine(dir, "broken.xlsx");
		using (OpenMcdf.RootStorage root = OpenMcdf.RootStorage.Create(encrypted))
		{
			root.CreateStream("EncryptionInfo").Write(new byte[] { 4, 0, 4, 0 }, 0, 4);
		}
		File.WriteAllBytes(broken, File.ReadAllBytes(src).Take(300).ToArray());
		Assert.Equal(3, Module1.GetFilePages(S(src)));
		// A compound file holding only an EncryptionInfo stream counts as encrypted but not
		// damaged; the first 300 bytes of a real workbook count as damaged, not encrypted.
		Assert.Equal(new[] { 1, 0 }, new[] { Module1.FileIsEncrypted(S(encrypted)), Module1.FileIsBad(S(encrypted)) });
		Assert.Equal(new[] { 0, 1 }, new[] { Module1.FileIsEncrypted(S(broken)), Module1.FileIsBad(S(broken)) });
		Assert.Equal(0, Module1.FileIsBad(S(src)));
	}
}
