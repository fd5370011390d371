// Stand-in for Aspose.Cells: a Workbook holds an .xlsx worked on with ClosedXML; .xls and .html in, and every other
// format out (PDF among them), are handed to LibreOffice.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;

namespace Aspose.Cells
{
	public class License
	{
		public void SetLicense(string licenseName) => throw new InvalidOperationException("The license is not valid: " + licenseName);
	}

	public class Workbook
	{
		internal readonly XLWorkbook Book;

		// .xlsx as it is; an HTML page is read as a spreadsheet, anything else converted as LibreOffice reads it.
		public Workbook(string file)
		{
			string extension = Path.GetExtension(file).ToLowerInvariant();
			if (extension != ".xlsx")
			{
				file = Shell.Convert(file, "xlsx:\"Calc MS Excel 2007 XML\"", ".xlsx", extension == ".html" || extension == ".htm" ? "--infilter=\"HTML (StarCalc)\"" : "");
			}
			Book = new XLWorkbook(new MemoryStream(File.ReadAllBytes(file)));
		}

		public WorksheetCollection Worksheets => new WorksheetCollection(Book);

		public void Save(string fileName)
		{
			string extension = Path.GetExtension(fileName).ToLowerInvariant();
			if (extension == ".xlsx")
			{
				SaveAs(fileName);
				return;
			}
			File.Copy(Convert(extension.TrimStart('.'), extension), fileName, true);
		}

		// Each sheet on one page (LibreOffice's SinglePageSheets); only pages PageIndex.. (PageCount of them) are
		// written, and the callback hears of each.
		public void Save(string fileName, PdfSaveOptions saveOptions)
		{
			string pdf = Convert(saveOptions.OnePagePerSheet ? "\"pdf:calc_pdf_Export:{\\\"SinglePageSheets\\\":{\\\"type\\\":\\\"boolean\\\",\\\"value\\\":\\\"true\\\"}}\"" : "pdf", ".pdf");
			Shell.CopyPages(pdf, fileName, saveOptions.PageIndex, saveOptions.PageCount, (i, count) =>
			{
				saveOptions.PageSavingCallback?.PageStartSaving(new Rendering.PageStartSavingArgs { PageIndex = i, PageCount = count });
				saveOptions.PageSavingCallback?.PageEndSaving(new Rendering.PageEndSavingArgs { PageIndex = i, PageCount = count });
			});
		}

		private string Convert(string format, string extension)
		{
			string file = Path.Combine(Shell.NewTempDir(), "workbook.xlsx");
			SaveAs(file);
			return Shell.Convert(file, format, extension);
		}

		// ClosedXML keeps the anchor of a picture deleted from a loaded sheet, pointing at an image it no longer
		// writes; such anchors are dropped so that the file opens.
		private void SaveAs(string file)
		{
			Book.SaveAs(file);
			using (SpreadsheetDocument document = SpreadsheetDocument.Open(file, true))
			{
				foreach (DrawingsPart drawings in document.WorkbookPart.WorksheetParts.Select(w => w.DrawingsPart).Where(d => d != null))
				{
					HashSet<string> ids = new HashSet<string>(drawings.Parts.Select(p => p.RelationshipId));
					drawings.WorksheetDrawing.Descendants<DocumentFormat.OpenXml.Drawing.Blip>().Where(b => !ids.Contains(b.Embed?.Value)).ToList()
						.ForEach(b => b.Ancestors().First(a => a.Parent is DocumentFormat.OpenXml.Drawing.Spreadsheet.WorksheetDrawing).Remove());
				}
			}
		}
	}

	public class PdfSaveOptions
	{
		public bool OnePagePerSheet { get; set; }
		public bool AllColumnsInOnePagePerSheet { get; set; }
		public int PageIndex { get; set; }
		public int PageCount { get; set; } = int.MaxValue;
		public Rendering.IPageSavingCallback PageSavingCallback { get; set; }
	}

	public class WorksheetCollection
	{
		private readonly XLWorkbook book;
		internal WorksheetCollection(XLWorkbook book) => this.book = book;
		public int Count => book.Worksheets.Count;
		public Worksheet this[int index] => new Worksheet(book.Worksheet(index + 1));
	}

	public class Worksheet
	{
		private readonly IXLWorksheet sheet;
		internal Worksheet(IXLWorksheet sheet) => this.sheet = sheet;
		public PictureCollection Pictures => new PictureCollection(sheet);
	}

	public class PictureCollection
	{
		private readonly IXLWorksheet sheet;
		internal PictureCollection(IXLWorksheet sheet) => this.sheet = sheet;

		public int Count => sheet.Pictures.Count;
		public Drawing.Picture this[int index] => new Drawing.Picture(sheet.Pictures.ElementAt(index));
		public void RemoveAt(int index) => sheet.Pictures.ElementAt(index).Delete();

		// Places the picture with its upper-left corner at that (0-based) cell, at its own size.
		public int Add(int upperLeftRow, int upperLeftColumn, string fileName)
		{
			using (FileStream stream = File.OpenRead(fileName))
			{
				sheet.AddPicture(stream).MoveTo(sheet.Cell(upperLeftRow + 1, upperLeftColumn + 1));
			}
			return sheet.Pictures.Count - 1;
		}
	}

	public class FileFormatInfo
	{
		internal FileFormatInfo(bool isEncrypted) => IsEncrypted = isEncrypted;
		public bool IsEncrypted { get; }
	}

	public static class FileFormatUtil
	{
		public static FileFormatInfo DetectFileFormat(string fileName) => new FileFormatInfo(Shell.IsEncryptedOffice(fileName));
	}
}

namespace Aspose.Cells.Drawing
{
	public enum ImageType { Unknown, Emf = 2, Wmf, Pict, Jpeg, Png, Bmp, Gif = 66, Tiff }

	public class Picture
	{
		private readonly IXLPicture picture;
		internal Picture(IXLPicture picture) => this.picture = picture;

		public ImageType ImageType => Enum.TryParse(picture.Format.ToString(), true, out ImageType type) ? type : ImageType.Unknown;
		// ClosedXML gives a picture's place as its top-left cell and an offset in pixels (an absolutely placed one at
		// A1); the upper-left corner lies where the picture's first pixel ends, one pixel past the offset.
		public int UpperLeftRow => Row(picture.Top + 1);
		public int UpperLeftColumn => Column(picture.Left + 1);
		public int LowerRightRow => Row(picture.Top + picture.Height);
		public int LowerRightColumn => Column(picture.Left + picture.Width);

		// The 0-based row or column that a point that many pixels past the start of the top-left cell lies in.
		private int Row(double reach) => Walk(picture.TopLeftCell.Address.RowNumber, reach, r => picture.Worksheet.Row(r).Height * 96 / 72) - 1;
		private int Column(double reach) => Walk(picture.TopLeftCell.Address.ColumnNumber, reach, c => picture.Worksheet.Column(c).Width * 7 + 5) - 1;

		// The row or column where a picture that reaches that many pixels past the start of its first one ends.
		private static int Walk(int first, double reach, Func<int, double> pixels)
		{
			int at = first;
			for (double edge = pixels(first); edge < reach; edge += pixels(++at))
			{
			}
			return at;
		}

		// The picture written in the options' ImageFormat.
		public bool ToImage(string imageFile, Rendering.ImageOrPrintOptions options)
		{
			picture.ImageStream.Position = 0;
			using (System.Drawing.Image image = System.Drawing.Image.FromStream(picture.ImageStream))
			using (FileStream output = File.Create(imageFile))
			{
				image.Save(output, options.ImageFormat);
			}
			return true;
		}
	}
}

namespace Aspose.Cells.Rendering
{
	public class ImageOrPrintOptions
	{
		public Drawing.ImageType ImageType { get; set; }
		public System.Drawing.Imaging.ImageFormat ImageFormat { get; set; }
	}

	public interface IPageSavingCallback
	{
		void PageStartSaving(PageStartSavingArgs args);
		void PageEndSaving(PageEndSavingArgs args);
	}

	public class PageStartSavingArgs
	{
		public int PageIndex { get; internal set; }
		public int PageCount { get; internal set; }
	}

	public class PageEndSavingArgs
	{
		public int PageIndex { get; internal set; }
		public int PageCount { get; internal set; }
	}
}
