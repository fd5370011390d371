// Stand-in for Aspose.Cells: a Workbook holds an .xlsx worked on with ClosedXML; .xls, .html and PDF output are
// handed to LibreOffice.
using System;
using System.IO;

namespace Aspose.Cells
{
	public class License
	{
		public void SetLicense(string licenseName) => throw new InvalidOperationException("The license is not valid: " + licenseName);
	}

	public class Workbook
	{
		public Workbook(string file) => throw new NotImplementedException();
		public WorksheetCollection Worksheets => throw new NotImplementedException();
		public void Save(string fileName) => throw new NotImplementedException();
		public void Save(string fileName, PdfSaveOptions saveOptions) => throw new NotImplementedException();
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
		public int Count => throw new NotImplementedException();
		public Worksheet this[int index] => throw new NotImplementedException();
	}

	public class Worksheet
	{
		public PictureCollection Pictures => throw new NotImplementedException();
	}

	public class PictureCollection
	{
		public int Count => throw new NotImplementedException();
		public Drawing.Picture this[int index] => throw new NotImplementedException();
		public void RemoveAt(int index) => throw new NotImplementedException();
		public int Add(int upperLeftRow, int upperLeftColumn, string fileName) => throw new NotImplementedException();
	}

	public class FileFormatInfo
	{
		public bool IsEncrypted { get; internal set; }
	}

	public static class FileFormatUtil
	{
		public static FileFormatInfo DetectFileFormat(string fileName) => throw new NotImplementedException();
	}
}

namespace Aspose.Cells.Drawing
{
	public enum ImageType { Unknown, Emf, Wmf, Pict, Jpeg, Png, Bmp, Gif }

	public class Picture
	{
		public ImageType ImageType => throw new NotImplementedException();
		public int UpperLeftRow => throw new NotImplementedException();
		public int UpperLeftColumn => throw new NotImplementedException();
		public int LowerRightRow => throw new NotImplementedException();
		public int LowerRightColumn => throw new NotImplementedException();
		public bool ToImage(string imageFile, Rendering.ImageOrPrintOptions options) => throw new NotImplementedException();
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
