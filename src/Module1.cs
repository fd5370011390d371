using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Has only static members and no fields, so the methods share no state apart from the files and
/// folders they create; temporary names come from the local clock formatted down to ten-thousandths
/// of a second.
/// </summary>
internal class Module1
{
	/// <summary>
	/// Deletes a directory tree depth first: files at this level are removed one by one,
	/// subdirectories go through a recursive call, and the emptied directory itself is removed
	/// last. A path that does not exist is printed and then ignored, so a second call on the same
	/// folder returns without doing anything.
	/// </summary>
	internal static void DeleteDirectory(string dir)
	{
		Console.WriteLine(dir);
		if (!Directory.Exists(dir))
		{
			return;
		}
		string[] fileSystemEntries = Directory.GetFileSystemEntries(dir);
		for (int i = 0; i < fileSystemEntries.Length; i++)
		{
			string path = fileSystemEntries[i];
			// Directory entries fail File.Exists, so this test alone routes files to File.Delete
			// and folders to the recursion.
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			else
			{
				DeleteDirectory(path);
			}
		}
		// The recursive flag also removes anything that appeared in the folder after the listing,
		// where a non-recursive delete would throw on a non-empty directory.
		Directory.Delete(dir, true);
	}

	/// <summary>
	/// The return value is marshalled as a single byte for native callers. A node counts as empty
	/// only when it is a paragraph whose plain-text rendering is blank after trimming and which
	/// holds no Shape anywhere below it, so a paragraph containing just an inline picture is kept.
	/// Null and every other node type, such as a table, give false, which lets callers pass a
	/// NextSibling without checking it first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEmptyParagraph(Aspose.Words.Node node)
	{
		if (node != null && node.NodeType == Aspose.Words.NodeType.Paragraph)
		{
			Aspose.Words.Paragraph paragraph = (Aspose.Words.Paragraph)node;
			return string.IsNullOrEmpty(paragraph.ToString(Aspose.Words.SaveFormat.Text).Trim()) && paragraph.GetChildNodes(Aspose.Words.NodeType.Shape, true).Count == 0;
		}
		return false;
	}

	/// <summary>
	/// Loads srcFile, removes paragraphs that are empty and followed by another empty paragraph,
	/// and saves to desFile in the format its extension selects. A paragraph goes only when its
	/// next sibling is empty too, so the last empty paragraph of a run, whose sibling has content,
	/// is a table or is missing, is kept. There is no try/catch: load and save errors reach the
	/// caller, and the method otherwise returns 0.
	/// </summary>
	internal static int WordDeleteBlank(string srcFile, string desFile)
	{
		Aspose.Words.Document document = new Aspose.Words.Document(srcFile);
		IEnumerator<Aspose.Words.Node> enumerator = document.GetChildNodes(Aspose.Words.NodeType.Paragraph, true).GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Aspose.Words.Paragraph paragraph = (Aspose.Words.Paragraph)enumerator.Current;
				if (IsEmptyParagraph(paragraph) && IsEmptyParagraph(paragraph.NextSibling))
				{
					paragraph.Remove();
				}
			}
		}
		finally
		{
			// The enumerator is disposed even if the cast or Remove throws, as a foreach loop
			// would do.
			enumerator?.Dispose();
		}
		document.Save(desFile);
		return 0;
	}

	/// <summary>
	/// Opens srcFile with Aspose.Words, which detects the input format from the content, rebuilds
	/// the page layout and saves to desFile with the format chosen by desFile's extension, so
	/// neither input nor output type is fixed by the method itself. Returns -1 when the source is
	/// missing or any load, layout or save step throws.
	/// </summary>
	internal static unsafe int PDFToDOCX2(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(srcPath);
			document.UpdatePageLayout();
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Load-and-save through Aspose.Words: the output format follows desFile's extension, so
	/// plain-text output depends on the caller passing a .txt name. The completion line is printed
	/// only after a successful save.
	/// </summary>
	internal static unsafe int PDFToTXT(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(srcPath);
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file converted");
		return 0;
	}

	/// <summary>
	/// Same load-and-save path as PDFToTXT; the source is read as whatever format Aspose.Words
	/// detects, and PDF output comes from desFile ending in .pdf.
	/// </summary>
	internal static unsafe int TXTToPDF(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(srcPath);
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file converted");
		return 0;
	}

	internal static unsafe int TEXToPDF(sbyte* srcFile, sbyte* desFile)
	{
		return 0;
	}

	/// <summary>
	/// Renders a Word-readable file to PDF, optionally cut to its first pages. limitPages 0 means
	/// the whole document; 1 to PageCount keeps pages 1 to limitPages; a negative value or one
	/// above the page count prints an error and returns -1 before anything is written. For a
	/// 12-page document, limitPages 5 sets PageIndex 0 and PageCount 5 so pages 1 to 5 are saved,
	/// while limitPages 12 saves all 12 through the same path as 0.
	/// </summary>
	internal static unsafe int DOCToPDF(sbyte* srcFile, sbyte* desFile, int limitPages)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(srcPath);
			Aspose.Words.Saving.PdfSaveOptions pdfSaveOptions = new Aspose.Words.Saving.PdfSaveOptions();
			// PageCount is the number of laid-out pages, which is what the PDF page range below is
			// measured in.
			int pageCount = document.PageCount;
			// Both ends are inclusive: limitPages equal to pageCount is accepted and behaves like
			// a full export.
			if (limitPages <= pageCount && limitPages >= 0)
			{
				if (limitPages != 0)
				{
					pdfSaveOptions.PageIndex = 0;
					pdfSaveOptions.PageCount = limitPages;
				}
				// The callback is told how many pages this save writes: limitPages when set,
				// otherwise the full count, so 5 or 12 in the example above. What it does with
				// that number lives in HandlePageSavingCallback.
				pdfSaveOptions.PageSavingCallback = new HandlePageSavingCallback { PageCount = (limitPages != 0) ? limitPages : pageCount };
				document.UpdatePageLayout();
				document.Save(desPath, pdfSaveOptions);
			}
			else
			{
				Console.WriteLine("limitPages is error");
				return -1;
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file converted");
		return 0;
	}

	/// <summary>
	/// Exports a workbook to PDF with each worksheet rendered as one page holding all its columns,
	/// which is what lets limitPages be checked against the worksheet count. 0 exports every sheet,
	/// N from 1 to the sheet count keeps the first N pages, and anything else prints an error and
	/// returns -1. With 4 sheets, limitPages 2 writes a two-page PDF of the first two sheets.
	/// Unlike the Word variant it prints no completion line.
	/// </summary>
	internal static unsafe int XLSToPDF(sbyte* srcFile, sbyte* desFile, int limitPages)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(srcPath);
			Aspose.Cells.PdfSaveOptions pdfSaveOptions = new Aspose.Cells.PdfSaveOptions();
			pdfSaveOptions.AllColumnsInOnePagePerSheet = true;
			pdfSaveOptions.OnePagePerSheet = true;
			// ExcelPageSavingCallback is attached for every export, full ones included.
			pdfSaveOptions.PageSavingCallback = new ExcelPageSavingCallback();
			int count = workbook.Worksheets.Count;
			if (limitPages <= count && limitPages >= 0)
			{
				if (limitPages != 0)
				{
					pdfSaveOptions.PageIndex = 0;
					pdfSaveOptions.PageCount = limitPages;
				}
				workbook.Save(desPath, pdfSaveOptions);
			}
			else
			{
				Console.WriteLine("limitPages is error");
				return -1;
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Copies the zero-based slide range from startnum up to but not including endnum into a new
	/// presentation and saves it under a clock-based name in the current working directory,
	/// returning that relative name. For startnum 0 and endnum 3, slides 0, 1 and 2 are copied;
	/// equal start and end give a presentation with no slides. A missing source prints a message
	/// and returns an empty string, while indexes past the slide count throw out of the method to
	/// the caller.
	/// </summary>
	internal static string SplitPPT(string srcFile, int startnum, int endnum)
	{
		if (!File.Exists(srcFile))
		{
			Console.WriteLine("srcFile no exists");
			return "";
		}
		Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(srcFile);
		Aspose.Slides.Presentation clippedPresentation = new Aspose.Slides.Presentation();
		// A new Presentation starts with one blank slide; removing it first leaves only the
		// clones, so slide n of the result is slide startnum + n of the source.
		clippedPresentation.Slides.RemoveAt(0);
		int slideIndex = startnum;
		while (slideIndex < endnum)
		{
			clippedPresentation.Slides.AddClone(presentation.Slides[slideIndex]);
			slideIndex++;
		}
		string extension = Path.GetExtension(srcFile).ToLower();
		// The output name is just the timestamp plus the extension, relative to the current
		// directory. Sources other than .ppt are saved as .pptx.
		if (extension != ".ppt")
		{
			extension = ".pptx";
		}
		string clippedPath = DateTime.Now.ToString("yyyyMMddhhmmssffff") + extension;
		// After the normalisation above the extension is either .ppt or .pptx, so exactly one of
		// these two saves runs.
		if (extension == ".pptx")
		{
			clippedPresentation.Save(clippedPath, Aspose.Slides.Export.SaveFormat.Pptx);
		}
		else if (extension == ".ppt")
		{
			clippedPresentation.Save(clippedPath, Aspose.Slides.Export.SaveFormat.Ppt);
		}
		return clippedPath;
	}

	/// <summary>
	/// Saves a presentation as PDF, either whole or cut to its first limitPages slides. Accepted
	/// values run from 0 to 10 and may not exceed the slide count; 0 exports everything, and any
	/// other accepted value goes through SplitPPT, whose clipped file in the current directory is
	/// reopened, exported and deleted. Exceptions from any step, including those thrown inside
	/// SplitPPT, are caught here and return -1.
	/// </summary>
	internal static unsafe int PPTToPDF(sbyte* srcFile, sbyte* desFile, int limitPages)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(srcPath);
			int count = presentation.Slides.Count;
			// Casting to uint folds the negative check into the upper bound: -1 becomes 4294967295
			// and fails the comparison with 10. The accepted range is therefore 0 to 10 inclusive,
			// further capped by the slide count, so a 6-slide deck accepts 0 to 6 and a 40-slide
			// deck 0 to 10.
			if (limitPages <= count && (uint)limitPages <= 10u)
			{
				if (limitPages == 0)
				{
					Aspose.Slides.Export.PdfOptions pdfOptions = new Aspose.Slides.Export.PdfOptions();
					// ExportProgressHandler receives the export progress of the full-deck save.
					pdfOptions.ProgressCallback = new ExportProgressHandler();
					presentation.Save(desPath, Aspose.Slides.Export.SaveFormat.Pdf, pdfOptions);
				}
				else
				{
					// Start 0 and the exclusive end limitPages select the first limitPages slides;
					// limitPages 3 yields slides 0, 1 and 2.
					string clippedPath = SplitPPT(srcPath, 0, limitPages);
					Aspose.Slides.Presentation clippedPresentation = new Aspose.Slides.Presentation(clippedPath);
					Aspose.Slides.Export.PdfOptions clippedPdfOptions = new Aspose.Slides.Export.PdfOptions();
					clippedPdfOptions.ProgressCallback = new ExportProgressHandler();
					// SplitPPT returns an empty string only when it finds no source file, which
					// the existence check at the start of this method has already ruled out.
					if (clippedPath != "")
					{
						clippedPresentation.Save(desPath, Aspose.Slides.Export.SaveFormat.Pdf, clippedPdfOptions);
					}
					// The clipped file is a relative path in the working directory and is removed
					// once the PDF has been written.
					if (File.Exists(clippedPath))
					{
						File.Delete(clippedPath);
					}
				}
			}
			else
			{
				Console.WriteLine("limitPages is error");
				return -1;
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Converts an HTML file by appending it to an emptied Aspose.Words document and saving the
	/// result to desFile, whose extension picks the output format. RemoveAllChildren strips the
	/// blank section a new Document starts with, so the output holds only the sections that came
	/// from the HTML, and KeepSourceFormatting keeps the styles of the imported document instead of
	/// mapping them onto the target's styles.
	/// </summary>
	internal static unsafe int HTMLToPDF(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document();
			document.RemoveAllChildren();
			Aspose.Words.Document htmlDocument = new Aspose.Words.Document(srcPath);
			document.AppendDocument(htmlDocument, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file converted");
		return 0;
	}

	/// <summary>
	/// Renders PDF pages 1 to limitPages at 100 DPI as PNG files named image{n}_out.png inside
	/// fileDirectory, overwriting files of the same name. limitPages 0 means every page. A negative
	/// value, a missing source or a missing folder returns -1 before anything is written.
	/// </summary>
	internal static unsafe int ConvertPDFPagesToPNG(sbyte* srcFile, sbyte* fileDirectory, int limitPages)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string dirPath = new string(fileDirectory);
		if (!Directory.Exists(dirPath))
		{
			Console.WriteLine("fileDirectory no exists");
			return -1;
		}
		if (limitPages < 0)
		{
			Console.WriteLine("limitPages < 0");
			return -1;
		}
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			if (limitPages == 0)
			{
				limitPages = document.Pages.Count;
			}
			// Aspose.Pdf numbers pages from 1, so the loop runs from 1 to limitPages inclusive and
			// file numbers match page numbers.
			for (int i = 1; i <= limitPages; i++)
			{
				// The path is joined with a backslash, so fileDirectory is given without a
				// trailing separator: "C:\out" gives "C:\out\image1_out.png".
				FileStream fileStream = new FileStream(dirPath + "\\image" + i + "_out.png", FileMode.Create);
				new Aspose.Pdf.Devices.PngDevice(new Aspose.Pdf.Devices.Resolution(100)).Process(document.Pages[i], fileStream);
				fileStream.Close();
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Builds a one-page PDF that shows srcFile scaled to fit the page with its aspect ratio kept
	/// and centred in the spare direction. The image is first fitted to the page width; if that
	/// height still fits, equal top and bottom margins centre it vertically, otherwise it is fitted
	/// to the page height and centred horizontally. On a 600 by 800 page a 1200 by 600 image
	/// becomes 600 by 300 with 250 above and below, and a 600 by 1200 image becomes 400 by 800 with
	/// 100 left and right. Any raster format that System.Drawing.Bitmap can open is accepted, not
	/// only JPEG.
	/// </summary>
	internal static unsafe int JPGToPDF(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document();
			Aspose.Pdf.Page page = document.Pages.Add();
			// The size comes from the new page's rectangle, which is the library's default page
			// size since nothing has been set on the page yet.
			double width = document.Pages[1].GetPageRect(false).Width;
			double height = document.Pages[1].GetPageRect(false).Height;
			FileStream fileStream = new FileStream(srcPath, FileMode.Open, FileAccess.Read);
			// The whole file is read into memory so the same bytes serve both the Bitmap that
			// supplies the pixel dimensions and the stream the PDF image is built from.
			byte[] imageBytes = new byte[(int)fileStream.Length];
			fileStream.Read(imageBytes, 0, imageBytes.Length);
			MemoryStream memoryStream = new MemoryStream(imageBytes);
			Bitmap bitmap = new Bitmap(memoryStream);
			Aspose.Pdf.Image image = new Aspose.Pdf.Image();
			image.FixWidth = width;
			// Pixel height times page width over pixel width keeps the aspect ratio; the
			// arithmetic is done in double because width is a double.
			image.FixHeight = bitmap.Height * width / bitmap.Width;
			if (height >= image.FixHeight)
			{
				page.PageInfo.Margin.Bottom = (height - image.FixHeight) * 0.5;
				page.PageInfo.Margin.Top = (height - image.FixHeight) * 0.5;
				page.PageInfo.Margin.Left = 0.0;
				page.PageInfo.Margin.Right = 0.0;
			}
			else
			{
				image.FixWidth = bitmap.Width * height / bitmap.Height;
				image.FixHeight = height;
				page.PageInfo.Margin.Bottom = 0.0;
				page.PageInfo.Margin.Top = 0.0;
				page.PageInfo.Margin.Left = (width - image.FixWidth) * 0.5;
				page.PageInfo.Margin.Right = (width - image.FixWidth) * 0.5;
			}
			page.Paragraphs.Add(image);
			// The image stream is attached after the image is added, and both streams are closed
			// only after Save, so the image data is still readable while the PDF is written.
			image.ImageStream = memoryStream;
			document.Save(desPath);
			fileStream.Close();
			memoryStream.Close();
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Same page walk as the PNG export, but each page goes to image{n}_out.jpg through a JPEG
	/// device at 100 DPI and quality 100, and a progress line follows every page. The percentage is
	/// i over limitPages truncated to an integer, so three pages print 33, 66 and 100.
	/// </summary>
	internal static unsafe int PDFToJPGs(sbyte* srcFile, sbyte* fileDirectory, int limitPages)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string dirPath = new string(fileDirectory);
		if (!Directory.Exists(dirPath))
		{
			Console.WriteLine("fileDirectory no exists");
			return -1;
		}
		if (limitPages < 0)
		{
			Console.WriteLine("limitPages < 0");
			return -1;
		}
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			if (limitPages == 0)
			{
				limitPages = document.Pages.Count;
			}
			for (int i = 1; i <= limitPages; i++)
			{
				FileStream fileStream = new FileStream(dirPath + "\\image" + i + "_out.jpg", FileMode.Create);
				new Aspose.Pdf.Devices.JpegDevice(new Aspose.Pdf.Devices.Resolution(100), 100).Process(document.Pages[i], fileStream);
				fileStream.Close();
				Console.WriteLine((int)((double)i / limitPages * 100.0) + "% file converted");
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Draws an image file onto page 1 of srcFile inside the fixed rectangle from (100, 100) to
	/// (200, 200) in PDF user space, whose origin is the bottom left, and saves the result to
	/// desFile. The image is registered in the page resources and then painted by content
	/// operators: save graphics state, set the transform, draw the image by resource name, restore
	/// state. Only the two input paths are checked; errors while loading, drawing or saving are not
	/// caught here.
	/// </summary>
	internal static unsafe int Imageinsertpdf(sbyte* srcFile, sbyte* desFile, sbyte* image)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string imagePath = new string(image);
		if (!File.Exists(imagePath))
		{
			Console.WriteLine("image no exists");
			return -1;
		}
		string desPath = new string(desFile);
		Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
		Aspose.Pdf.Page page = document.Pages[1];
		FileStream fileStream = new FileStream(imagePath, FileMode.Open);
		page.Resources.Images.Add(fileStream);
		page.Contents.Add(new Aspose.Pdf.Operators.GSave());
		Aspose.Pdf.Rectangle rectangle = new Aspose.Pdf.Rectangle(100.0, 100.0, 200.0, 200.0);
		// PDF paints an image XObject into the unit square, so the matrix [w 0 0 h x y] stretches
		// it onto the rectangle: here 100 by 100 points with its lower-left corner at (100, 100).
		double[] matrixValues = new double[6]
		{
			rectangle.URX - rectangle.LLX,
			0.0,
			0.0,
			rectangle.URY - rectangle.LLY,
			rectangle.LLX,
			rectangle.LLY
		};
		Aspose.Pdf.Matrix matrix = new Aspose.Pdf.Matrix(matrixValues);
		page.Contents.Add(new Aspose.Pdf.Operators.ConcatenateMatrix(matrix));
		// Resource images are indexed from 1, so index Count is the image added just above, and
		// its resource name is what the Do operator draws.
		Aspose.Pdf.XImage xImage = page.Resources.Images[page.Resources.Images.Count];
		page.Contents.Add(new Aspose.Pdf.Operators.Do(xImage.Name));
		// GRestore pairs with the GSave above, so the transform applies only to the image and not
		// to content that follows.
		page.Contents.Add(new Aspose.Pdf.Operators.GRestore());
		document.Save(desPath);
		fileStream.Close();
		return 0;
	}

	/// <summary>
	/// Applies one license file to six Aspose libraries in turn. The first SetLicense that throws
	/// stops the sequence and returns -1, leaving the libraries already set licensed and the
	/// remaining ones not. Returns 0 only when all six accept the file.
	/// </summary>
	internal static unsafe int Setlicense(sbyte* licensePath)
	{
		Aspose.Pdf.License license = new Aspose.Pdf.License();
		Aspose.Words.License license2 = new Aspose.Words.License();
		Aspose.Slides.License license3 = new Aspose.Slides.License();
		Aspose.Cells.License license4 = new Aspose.Cells.License();
		Aspose.Html.License license5 = new Aspose.Html.License();
		Aspose.Imaging.License license6 = new Aspose.Imaging.License();
		try
		{
			string text = new string(licensePath);
			license.SetLicense(text);
			license2.SetLicense(text);
			license3.SetLicense(text);
			license4.SetLicense(text);
			license5.SetLicense(text);
			license6.SetLicense(text);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Re-saves a PDF after resource optimisation at one of three levels chosen by an exact,
	/// case-sensitive match on compressType. "clear" only recompresses images at quality 70;
	/// "standard" also links duplicate streams, drops unused objects and streams and strips private
	/// information, at image quality 50. "lessen" does all of that at quality 10 and also downsizes
	/// images above a resolution of 150, unembeds fonts, reuses identical page content and flattens
	/// form fields. Any other string, "Clear" included, skips optimisation and just re-saves the
	/// document.
	/// </summary>
	internal static unsafe int OptimizePDF(sbyte* srcFile, sbyte* desFile, sbyte* compressType)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string level = new string(compressType);
		string desPath = new string(desFile);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			Aspose.Pdf.Optimization.OptimizationOptions optimizationOptions = new Aspose.Pdf.Optimization.OptimizationOptions();
			if (level == "clear")
			{
				optimizationOptions.ImageCompressionOptions.CompressImages = true;
				optimizationOptions.ImageCompressionOptions.ImageQuality = 70;
				document.OptimizeResources(optimizationOptions);
			}
			else if (level == "standard")
			{
				optimizationOptions.LinkDuplcateStreams = true;
				optimizationOptions.RemoveUnusedObjects = true;
				optimizationOptions.RemoveUnusedStreams = true;
				optimizationOptions.RemovePrivateInfo = true;
				optimizationOptions.ImageCompressionOptions.CompressImages = true;
				optimizationOptions.ImageCompressionOptions.ImageQuality = 50;
				document.OptimizeResources(optimizationOptions);
			}
			else if (level == "lessen")
			{
				optimizationOptions.LinkDuplcateStreams = true;
				optimizationOptions.RemoveUnusedObjects = true;
				optimizationOptions.RemoveUnusedStreams = true;
				optimizationOptions.ImageCompressionOptions.CompressImages = true;
				optimizationOptions.ImageCompressionOptions.ImageQuality = 10;
				optimizationOptions.RemovePrivateInfo = true;
				optimizationOptions.ImageCompressionOptions.ResizeImages = true;
				optimizationOptions.ImageCompressionOptions.MaxResolution = 150;
				optimizationOptions.UnembedFonts = true;
				optimizationOptions.AllowReusePageContent = true;
				// Flattening turns each field into static page content, so the output has no
				// fillable fields left; a form without fields skips the loop.
				if (document.Form.Fields.Length > 0)
				{
					Aspose.Pdf.Forms.Field[] fields = document.Form.Fields;
					foreach (Aspose.Pdf.Forms.Field field in fields)
					{
						field.Flatten();
					}
				}
				optimizationOptions.ImageCompressionOptions.Version = Aspose.Pdf.Optimization.ImageCompressionVersion.Mixed;
				document.OptimizeResources(optimizationOptions);
			}
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Extracts the inclusive page range beginPageNum to endPageNum, both 1-based, into
	/// fileDirectory. splitType 0 writes each page of the range as its own file named after the
	/// source stem plus a fixed marker and a running number from 1; splitType 1 writes the whole
	/// range as one file named by the current time. Any other splitType passes the checks and
	/// returns 0 without writing. Non-positive page numbers, an end before the start, a missing
	/// folder or an end beyond the last page return -1.
	/// </summary>
	internal static unsafe int SplitPDF(sbyte* srcFile, sbyte* fileDirectory, int beginPageNum, int endPageNum, int splitType)
	{
		string srcPath = new string(srcFile);
		char[] separator = "\\".ToCharArray();
		string[] pathParts = srcPath.Split(separator);
		// The stem is the text after the last backslash without its extension, so
		// "C:\in\report.pdf" gives "report" for the output names.
		string fileStem = Path.GetFileNameWithoutExtension(pathParts[pathParts.Length - 1]);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		// The positivity test comes before the order test, so (0, 5) reports the non-positive
		// message, not the order one.
		if (beginPageNum > 0 && endPageNum > 0)
		{
			if (endPageNum < beginPageNum)
			{
				Console.WriteLine("endPageNum < beginPageNum");
				return -1;
			}
			string dirPath = new string(fileDirectory);
			if (!Directory.Exists(dirPath))
			{
				Console.WriteLine("fileDirectory no exists");
				return -1;
			}
			try
			{
				Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
				if (endPageNum > document.Pages.Count)
				{
					Console.WriteLine("endPageNum out pagenum");
					return -1;
				}
				// For beginPageNum 3 and endPageNum 5 this branch writes pages 3, 4 and 5 as
				// pieces 1, 2 and 3; the piece number counts files written, not source pages.
				if (splitType == 0)
				{
					int pieceNumber = 1;
					IEnumerator<Aspose.Pdf.Page> enumerator = document.Pages.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							Aspose.Pdf.Page page = enumerator.Current;
							Aspose.Pdf.Document piece = new Aspose.Pdf.Document();
							// Page.Number is the page's 1-based position in the source, which is
							// what the range is compared against.
							int pageNumber = page.Number;
							if (pageNumber >= beginPageNum && pageNumber <= endPageNum)
							{
								piece.Pages.Add(page);
								piece.Save(dirPath + "\\" + fileStem + "+爱拍PDF拆分+" + pieceNumber + ".pdf");
								pieceNumber++;
							}
						}
						// Returning inside the try still runs the finally, so the enumerator is
						// disposed.
						return 0;
					}
					finally
					{
						enumerator?.Dispose();
					}
				}
				if (splitType == 1)
				{
					// Every page of the range is appended to one new document in source order.
					Aspose.Pdf.Document rangeDocument = new Aspose.Pdf.Document();
					IEnumerator<Aspose.Pdf.Page> enumerator = document.Pages.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							Aspose.Pdf.Page page = enumerator.Current;
							int pageNumber = page.Number;
							if (pageNumber >= beginPageNum && pageNumber <= endPageNum)
							{
								rangeDocument.Pages.Add(page);
							}
						}
					}
					finally
					{
						enumerator?.Dispose();
					}
					// The name is the local time down to ten-thousandths of a second plus ".pdf",
					// written directly in fileDirectory.
					string timestamp = DateTime.Now.ToString("yyyyMMddhhmmssffff");
					rangeDocument.Save(dirPath + "\\" + timestamp + ".pdf");
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return -1;
			}
			return 0;
		}
		Console.WriteLine("beginPageNum <= 0 || endPageNum <= 0");
		return -1;
	}

	/// <summary>
	/// Copies the inclusive, 1-based page range into one new PDF at desFile; for a 10-page source,
	/// 2 and 4 give a three-page file of pages 2, 3 and 4. The checks match SplitPDF except that
	/// there is no output folder to verify.
	/// </summary>
	internal static unsafe int SplitSinglePDF(sbyte* srcFile, sbyte* desFile, int beginPageNum, int endPageNum)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		if (beginPageNum > 0 && endPageNum > 0)
		{
			if (endPageNum < beginPageNum)
			{
				Console.WriteLine("endPageNum < beginPageNum");
				return -1;
			}
			string desPath = new string(desFile);
			try
			{
				Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
				if (endPageNum > document.Pages.Count)
				{
					Console.WriteLine("endPageNum out pagenum");
					return -1;
				}
				Aspose.Pdf.Document rangeDocument = new Aspose.Pdf.Document();
				IEnumerator<Aspose.Pdf.Page> enumerator = document.Pages.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Aspose.Pdf.Page page = enumerator.Current;
						int pageNumber = page.Number;
						if (pageNumber >= beginPageNum && pageNumber <= endPageNum)
						{
							rangeDocument.Pages.Add(page);
						}
					}
				}
				finally
				{
					enumerator?.Dispose();
				}
				rangeDocument.Save(desPath);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return -1;
			}
			return 0;
		}
		Console.WriteLine("beginPageNum <= 0 || endPageNum <= 0");
		return -1;
	}

	/// <summary>
	/// Cuts a PDF into consecutive files of pageCount pages, named after the source stem plus a
	/// fixed marker and a running number from 1. Each page joins the current piece, which is saved
	/// and replaced when the page number is a multiple of pageCount; a shorter final piece is saved
	/// when the last page is reached. With 10 pages and pageCount 4 the files hold pages 1-4, 5-8
	/// and 9-10, and with 8 pages only two files are written. pageCount 0 makes the remainder throw
	/// DivideByZeroException, which is caught and returns -1.
	/// </summary>
	internal static unsafe int SplitMultiplePDF(sbyte* srcFile, sbyte* fileDirectory, int pageCount)
	{
		string srcPath = new string(srcFile);
		char[] separator = "\\".ToCharArray();
		string[] pathParts = srcPath.Split(separator);
		string fileStem = Path.GetFileNameWithoutExtension(pathParts[pathParts.Length - 1]);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string dirPath = new string(fileDirectory);
		if (!Directory.Exists(dirPath))
		{
			Console.WriteLine("fileDirectory no exists");
			return -1;
		}
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			int pieceNumber = 1;
			Aspose.Pdf.Document piece = new Aspose.Pdf.Document();
			IEnumerator<Aspose.Pdf.Page> enumerator = document.Pages.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Aspose.Pdf.Page page = enumerator.Current;
					int pageNumber = page.Number;
					piece.Pages.Add(page);
					// Page numbers start at 1, so page 4 with pageCount 4 closes piece 1 after
					// exactly four pages.
					if (pageNumber % pageCount == 0)
					{
						Console.WriteLine("pagenum:" + pageNumber);
						Console.WriteLine("pageCount:" + pageCount);
						Console.WriteLine("pagenum % pageCount:" + (pageNumber % pageCount));
						piece.Save(dirPath + "\\" + fileStem + "+爱拍PDF拆分+" + pieceNumber + ".pdf");
						piece = new Aspose.Pdf.Document();
						pieceNumber++;
					}
					// The second condition excludes the case already handled: when the last page
					// number divides evenly, that piece was just saved and the current one is a
					// fresh empty document.
					if (pageNumber == document.Pages.Count && pageNumber % pageCount != 0)
					{
						piece.Save(dirPath + "\\" + fileStem + "+爱拍PDF拆分+" + pieceNumber + ".pdf");
					}
				}
			}
			finally
			{
				enumerator?.Dispose();
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Writes an AES-256 encrypted copy of a PDF using the given password as both the user and the
	/// owner password. Starting from ForbidAll, only screen-reader access and printing are allowed.
	/// A source that is already encrypted returns -1 without a message and without writing
	/// anything.
	/// </summary>
	internal static unsafe int EncryptPDF(sbyte* srcFile, sbyte* desFile, sbyte* password)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Pdf.Facades.PdfFileInfo pdfFileInfo = new Aspose.Pdf.Facades.PdfFileInfo(srcPath);
			// The encryption state is read through PdfFileInfo before the full document is opened.
			if (pdfFileInfo.IsEncrypted)
			{
				return -1;
			}
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			Aspose.Pdf.Facades.DocumentPrivilege privilege = Aspose.Pdf.Facades.DocumentPrivilege.ForbidAll;
			privilege.AllowScreenReaders = true;
			privilege.AllowPrint = true;
			string pwd = new string(password);
			document.Encrypt(pwd, pwd, privilege, Aspose.Pdf.CryptoAlgorithm.AESx256, false);
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file Encrypted");
		return 0;
	}

	/// <summary>
	/// Opens an encrypted PDF with the password and saves a decrypted copy to desFile. A wrong
	/// password makes the Document constructor throw, which lands in the catch and returns -1; the
	/// closing message is printed only after a successful save.
	/// </summary>
	internal static unsafe int DecryptPDF(sbyte* srcFile, sbyte* desFile, sbyte* password)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		string pwd = new string(password);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath, pwd);
			if (document == null)
			{
				Console.WriteLine("DecryptPDF failed");
				return -1;
			}
			document.Decrypt();
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file Decrypted, Success or not, Check whether the file exists");
		return 0;
	}

	/// <summary>
	/// Saves every image resource of every page as JPEG into fileDirectory, named
	/// "{page}-{image}_output.jpg" with both numbers 1-based, so the third image of page 2 becomes
	/// "2-3_output.jpg". Images come from each page's resource collection whatever their original
	/// format, and a progress line follows each page.
	/// </summary>
	internal static unsafe int ExtractPDFImages(sbyte* srcFile, sbyte* fileDirectory)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string dirPath = new string(fileDirectory);
		if (!Directory.Exists(dirPath))
		{
			Console.WriteLine("fileDirectory no exists");
			return -1;
		}
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			int pageCount = document.Pages.Count;
			for (int i = 1; i <= pageCount; i++)
			{
				// The inner loop starts at 1 because the resource image collection is 1-based like
				// the page collection.
				int imageCount = document.Pages[i].Resources.Images.Count;
				for (int j = 1; j <= imageCount; j++)
				{
					Aspose.Pdf.XImage xImage = document.Pages[i].Resources.Images[j];
					FileStream fileStream = new FileStream(dirPath + "\\" + i + "-" + j + "_output.jpg", FileMode.Create);
					xImage.Save(fileStream, ImageFormat.Jpeg);
					fileStream.Close();
				}
				Console.WriteLine((int)((double)i / document.Pages.Count * 100.0) + "% file converted");
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Deletes the image resources of every page and saves the result to desFile. A percentage is
	/// printed per page: for 4 pages it shows 25, 50, 75 and 100.
	/// </summary>
	internal static unsafe int RemovePDFImages(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				document.Pages[i].Resources.Images.Delete();
				Console.WriteLine((int)((double)i / document.Pages.Count * 100.0) + "% file deleted");
				i++;
			}
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Stamps one text watermark on every page at one of nine positions, with rotation, opacity,
	/// font and colour. Placement rests on an estimated text width, the character count times
	/// fontSize, and on its vertical and horizontal extents at the given angle; from these come
	/// topMargin and leftMargin, which each position case combines with the page size to pick an
	/// anchor point or, for some unrotated cases, an alignment with margins. textPosition 1 to 9
	/// reads the page as a 3 by 3 grid row by row from the top left; any other value leaves the
	/// artifact without position settings. The file is saved once after all pages.
	/// </summary>
	internal static unsafe int PDFAddWordWatermark(sbyte* srcFile, sbyte* desFile, sbyte* watermark, int argbColor, sbyte* typeface, double fontSize, double rotation, double opacity, int textPosition)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		string watermarkText = new string(watermark);
		string familyName = new string(typeface);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				Aspose.Pdf.WatermarkArtifact watermarkArtifact = new Aspose.Pdf.WatermarkArtifact();
				Aspose.Pdf.Text.TextState textState = new Aspose.Pdf.Text.TextState();
				textState.FontSize = (float)fontSize;
				textState.ForegroundColor = Aspose.Pdf.Color.DarkRed;
				Color color = Color.FromArgb(argbColor);
				// The caller's ARGB value keeps its red, green and blue but has its alpha replaced
				// by 128 before conversion; the artifact's opacity is set separately below.
				Aspose.Pdf.Color foregroundColor = Aspose.Pdf.Color.FromRgb(Color.FromArgb(128, color));
				textState.ForegroundColor = foregroundColor;
				textState.Font = Aspose.Pdf.Text.FontRepository.FindFont(familyName);
				watermarkArtifact.SetTextAndState(watermarkText, textState);
				// A full turn of 360 is mapped to 0 so the rotation == 0.0 branches cover it; the
				// change persists for later pages because rotation is the parameter itself.
				if (rotation == 360.0)
				{
					rotation = 0.0;
				}
				// The absolute angle feeds the trigonometry, so -30 and 30 give the same extents,
				// while the raw rotation still chooses the branches.
				double angle = Math.Abs(rotation);
				// The width estimate treats each character as fontSize wide: "DRAFT" at size 40
				// gives 200, and at 30 degrees that makes verticalExtent 100 and horizontalExtent
				// about 173.2.
				double watermarkWidth = watermarkText.Length * fontSize;
				Console.WriteLine("watermarkWidth:" + watermarkWidth);
				double radians = angle * (Math.PI / 180.0);
				double verticalExtent = Math.Abs(Math.Sin(radians) * watermarkWidth);
				double horizontalExtent = Math.Abs(Math.Cos(radians) * watermarkWidth);
				Console.WriteLine("top left:" + verticalExtent + " " + horizontalExtent);
				// topMargin is 50 at 0 and 180, the full width at 90 and 270, and the truncated
				// vertical extent otherwise, so the 30-degree example gives 100.
				int topMargin = ((!(rotation == 0.0) && !(rotation == 180.0) && !(rotation == 360.0)) ? ((!(rotation == 90.0) && !(rotation == 270.0)) ? ((int)verticalExtent) : ((int)watermarkWidth)) : 50);
				Console.WriteLine("topmargin:" + topMargin);
				// leftMargin is 50 from 0 to 90 and from 270 to just under 360, the full width at
				// 180, and the truncated horizontal extent for every other angle, negative ones
				// included: 135 degrees with width 200 gives 141.
				int leftMargin;
				if ((rotation >= 0.0 && rotation <= 90.0) || (rotation >= 270.0 && rotation < 360.0))
				{
					leftMargin = 50;
				}
				else if (rotation != 180.0 && rotation != 360.0)
				{
					leftMargin = (int)horizontalExtent;
				}
				else
				{
					leftMargin = (int)watermarkWidth;
				}
				Console.WriteLine("leftmargin:" + leftMargin);
				watermarkArtifact.Rotation = rotation;
				watermarkArtifact.Opacity = opacity;
				// IsBackground false puts the text over the page content.
				watermarkArtifact.IsBackground = false;
				Aspose.Pdf.Point point = null;
				// Positions use this page's own size, so pages of different sizes are handled one
				// by one. PDF coordinates grow upward from the bottom left, which is why positions
				// near the top subtract from height.
				double width = document.Pages[i].GetPageRect(false).Width;
				double height = document.Pages[i].GetPageRect(false).Height;
				switch (textPosition)
				{
				// Top left. At rotation 0 the anchor comes from left/top alignment with margins of
				// 50 and 50 rather than a point; angles between 180 and 360 use x = leftMargin and
				// y 50 below the top edge, and every other angle uses y = height minus topMargin.
				case 1:
					if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
					{
						point = new Aspose.Pdf.Point(leftMargin, height - 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(leftMargin, height - 50.0);
					}
					else if (rotation == 0.0)
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.LeftMargin = leftMargin;
						watermarkArtifact.TopMargin = topMargin;
					}
					else
					{
						point = new Aspose.Pdf.Point(leftMargin, height - topMargin);
					}
					// The alignment set at rotation 0 is left alone; for any other angle the point
					// chosen above becomes the position.
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				// Top centre. Tilted text is shifted by half its horizontal extent so its span
				// sits around the middle: on a 600-wide page at 30 degrees x = 300 - 86.6 = 213.4
				// with y = height - 100. At rotation 0 the 200-wide example gives x = 300 - 100 +
				// 50 = 250 and y 100 below the top.
				case 2:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - horizontalExtent * 0.5, height - 50.0);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + horizontalExtent * 0.5 - 50.0, height - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + horizontalExtent * 0.5, height - topMargin);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - horizontalExtent * 0.5, height - topMargin);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, height - topMargin);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, height - 50.0);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - watermarkWidth * 0.5 + leftMargin - 50.0, height - topMargin);
					}
					else if (rotation == 0.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - watermarkWidth * 0.5 + leftMargin, height - topMargin - 50.0);
					}
					else
					{
						point = new Aspose.Pdf.Point(width * 0.5 - watermarkWidth * 0.5 + leftMargin, height - topMargin);
					}
					watermarkArtifact.Position = point;
					break;
				// Top right. Angles in the first and fourth quadrants are pulled in by the
				// horizontal extent, 600 - 173.2 = 426.8 at 30 degrees; other tilted cases sit 50
				// from the right edge, and the final branch, taken at rotation 0, uses right/top
				// alignment with a right margin of 50 and the top margin.
				case 3:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width - horizontalExtent, height - 50.0);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height - topMargin);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width - horizontalExtent, height - topMargin);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height - topMargin);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height - 50.0);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width - watermarkWidth - 50.0 + leftMargin, height - topMargin);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.RightMargin = 50.0;
						watermarkArtifact.TopMargin = topMargin;
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				// Middle left: x is leftMargin and y is half the page height adjusted per angle;
				// topMargin / 2 is integer division, so a topMargin of 101 shifts by 50. At 0 and
				// 180 the text sits topMargin below the middle line.
				case 4:
					if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
					{
						point = new Aspose.Pdf.Point(leftMargin, height * 0.5 + 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(leftMargin, height * 0.5 - 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(leftMargin, height * 0.5 - topMargin / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(leftMargin, height * 0.5 - topMargin / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(leftMargin, topMargin / 2 + height * 0.5);
					}
					else
					{
						point = new Aspose.Pdf.Point(leftMargin, height * 0.5 - topMargin);
					}
					watermarkArtifact.Position = point;
					break;
				// Page centre, using the same half-extent shifts as position 2 but around half the
				// page height; at rotation 0, x = width/2 - textWidth/2 + 50 and y = height/2 -
				// 50.
				case 5:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - horizontalExtent * 0.5, topMargin / 2 + height * 0.5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + horizontalExtent * 0.5 - 50.0, topMargin / 2 + height * 0.5);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + horizontalExtent * 0.5, height * 0.5 - topMargin / 2);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - horizontalExtent * 0.5, height * 0.5 - topMargin / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, height * 0.5 - topMargin / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, topMargin / 2 + height * 0.5);
					}
					else if (rotation == 0.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - watermarkWidth * 0.5 + leftMargin, height * 0.5 - topMargin);
					}
					else
					{
						point = new Aspose.Pdf.Point(width * 0.5 - watermarkWidth * 0.5 + leftMargin - 50.0, height * 0.5 - topMargin);
					}
					watermarkArtifact.Position = point;
					break;
				// Middle right: tilted cases anchor 50 from the right edge or pull in by the
				// horizontal extent, and the final branch, taken at rotation 0, switches to right
				// alignment with vertical centring and a right margin of 50.
				case 6:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width - horizontalExtent, topMargin / 2 + height * 0.5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, topMargin / 2 + height * 0.5);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height * 0.5 - topMargin / 2);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width - horizontalExtent, height * 0.5 - topMargin / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height * 0.5 - topMargin / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, topMargin / 2 + height * 0.5);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, topMargin / 2 + height * 0.5 + 25.0);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
						watermarkArtifact.RightMargin = 50.0;
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				// Bottom left, where small y values lie near the bottom edge. At 0, 180 and 270
				// the point is (leftMargin, topMargin), which is (50, 50) at rotation 0; angles
				// strictly between 180 and 360 lift y to topMargin + 50, and the remaining angles
				// use y = 50.
				case 7:
					if (rotation != 0.0 && rotation != 180.0 && rotation != 270.0 && rotation != 360.0)
					{
						if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
						{
							point = new Aspose.Pdf.Point(leftMargin, topMargin + 50);
						}
						else
						{
							point = new Aspose.Pdf.Point(leftMargin, 50.0);
						}
					}
					else
					{
						point = new Aspose.Pdf.Point(leftMargin, topMargin);
					}
					watermarkArtifact.Position = point;
					break;
				// Bottom centre, mirroring position 2 with y measured from the bottom: angles from
				// just above 0 to below 180 use y = 50, angles from 180 on use topMargin, plus 50
				// at exactly 180, and rotation 0 gives y = topMargin - 50, which is 0.
				case 8:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - horizontalExtent * 0.5, topMargin);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + horizontalExtent * 0.5 - 50.0, topMargin);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + horizontalExtent * 0.5, 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - horizontalExtent * 0.5, 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, topMargin);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + watermarkWidth * 0.5 - 25.0, topMargin + 50);
					}
					else
					{
						point = new Aspose.Pdf.Point(width * 0.5 - watermarkWidth * 0.5 + leftMargin, topMargin - 50);
					}
					watermarkArtifact.Position = point;
					break;
				// Bottom right: x is 50 from the right edge or pulled in by the horizontal extent,
				// y is 50 for angles from just above 0 to below 180 and topMargin from 180 on, and
				// rotation 0 uses right/bottom alignment with a right margin of 50 and topMargin
				// as the bottom margin.
				case 9:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width - horizontalExtent, topMargin);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, topMargin);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width - horizontalExtent, 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, topMargin);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, topMargin);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Bottom;
						watermarkArtifact.RightMargin = 50.0;
						watermarkArtifact.BottomMargin = topMargin;
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				}
				// Each page receives the artifact object built in this iteration.
				document.Pages[i].Artifacts.Add(watermarkArtifact);
				Console.WriteLine((int)((double)i / document.Pages.Count * 100.0) + "% file converted");
				i++;
			}
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Stamps an image file on every page as a BackgroundArtifact with the given rotation and
	/// opacity, centred unless imagePosition picks a grid cell. The image file is opened again for
	/// each page, so every artifact gets its own stream.
	/// </summary>
	internal static unsafe int PDFAddImageWatermark1(sbyte* srcFile, sbyte* desFile, sbyte* watermark, double rotation, double opacity, int imagePosition)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		string imagePath = new string(watermark);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			int width = new Bitmap(imagePath).Width;
			int i = 1;
			while (i <= document.Pages.Count)
			{
				Aspose.Pdf.BackgroundArtifact backgroundArtifact = new Aspose.Pdf.BackgroundArtifact();
				FileStream fileStream = File.OpenRead(imagePath);
				backgroundArtifact.BackgroundImage = fileStream;
				backgroundArtifact.Opacity = opacity;
				backgroundArtifact.Rotation = rotation;
				backgroundArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
				backgroundArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
				// Positions 1 to 9 form a 3x3 grid read row by row, 50 points from the nearest edges.
				// Any other value centres the image.
				if (imagePosition >= 1 && imagePosition <= 9)
				{
					// The column comes from (imagePosition - 1) % 3 and the row from
					// (imagePosition - 1) / 3: position 6 is index 5, column 2 (right) and row 1
					// (centre).
					backgroundArtifact.ArtifactHorizontalAlignment = new Aspose.Pdf.HorizontalAlignment[3]
					{
						Aspose.Pdf.HorizontalAlignment.Left,
						Aspose.Pdf.HorizontalAlignment.Center,
						Aspose.Pdf.HorizontalAlignment.Right
					}[(imagePosition - 1) % 3];
					backgroundArtifact.ArtifactVerticalAlignment = new Aspose.Pdf.VerticalAlignment[3]
					{
						Aspose.Pdf.VerticalAlignment.Top,
						Aspose.Pdf.VerticalAlignment.Center,
						Aspose.Pdf.VerticalAlignment.Bottom
					}[(imagePosition - 1) / 3];
					backgroundArtifact.LeftMargin = 50.0;
					backgroundArtifact.TopMargin = 50.0;
					backgroundArtifact.RightMargin = 50.0;
					backgroundArtifact.BottomMargin = 50.0;
				}
				// Despite the type name, IsBackground false draws the image above the page
				// content.
				backgroundArtifact.IsBackground = false;
				document.Pages[i].Artifacts.Add(backgroundArtifact);
				Console.WriteLine((int)((double)i / document.Pages.Count * 100.0) + "% file converted");
				i++;
			}
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Core of single image watermarking: resizes the image by imageZoom, stores it as a temporary
	/// file under the application-data folder, and adds it as a WatermarkArtifact to every page of
	/// the PDF read from pdfStream at one of nine grid positions. The placement follows
	/// PDFAddWordWatermark with the zoomed image width in place of the estimated text width, and
	/// some offsets differ per case. The result is saved into a new MemoryStream rewound to
	/// position 0; any exception prints its message and yields null. pdfStream is read but not
	/// closed here, so its owner closes it.
	/// </summary>
	internal static Stream AddImgSingleWatermark(Stream pdfStream, string imgPath, double imageZoom, double rotation, double opacity, int imagePosition)
	{
		try
		{
			if (rotation == 360.0)
			{
				rotation = 0.0;
			}
			double angle = Math.Abs(rotation);
			Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(imgPath);
			// Zoom multiplies the pixel dimensions: 0.5 on a 400 by 200 image gives 200 by 100,
			// and the resize truncates to whole pixels.
			double zoomedHeight = image.Height * imageZoom;
			double zoomedWidth = image.Width * imageZoom;
			image.Resize((int)zoomedWidth, (int)zoomedHeight, Aspose.Imaging.ResizeType.HighQualityResample);
			string timestamp = DateTime.Now.ToString("yyyyMMddhhmmssffff");
			// The folder path is built by plain concatenation and created when missing; the
			// temporary file is named by the local time to ten-thousandths of a second.
			string tempDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\roaming\\EvnoniaPDF";
			if (!Directory.Exists(tempDir))
			{
				Directory.CreateDirectory(tempDir);
			}
			string tempImagePath = tempDir + "\\" + timestamp + ".jpg";
			image.Save(tempImagePath);
			// The loaded image is disposed once its resized copy is on disk; from here on only the
			// temporary file is used.
			image.Dispose();
			image = null;
			double radians = angle * (Math.PI / 180.0);
			double verticalExtent = Math.Abs(Math.Sin(radians)) * zoomedWidth;
			// One read stream on the temporary file serves the artifacts of every page and is
			// closed after the last page.
			FileStream fileStream = File.OpenRead(tempImagePath);
			Console.WriteLine("width2:" + zoomedWidth);
			Console.WriteLine("height2:" + zoomedHeight);
			Console.WriteLine("top:" + verticalExtent);
			double horizontalExtent = Math.Abs(Math.Cos(radians) * zoomedWidth);
			Console.WriteLine("left:" + horizontalExtent);
			// Same margin rules as the text watermark with zoomedWidth as the width: a 200-wide
			// image at 30 degrees gives topMargin 100 and leftMargin 50.
			int topMargin = ((!(rotation == 0.0) && !(rotation == 180.0) && !(rotation == 360.0)) ? ((!(rotation == 90.0) && !(rotation == 270.0)) ? ((int)verticalExtent) : ((int)zoomedWidth)) : 50);
			Console.WriteLine("topmargin:" + topMargin);
			int leftMargin;
			if ((rotation >= 0.0 && rotation <= 90.0) || (rotation >= 270.0 && rotation < 360.0))
			{
				leftMargin = 50;
			}
			else if (rotation != 180.0 && rotation != 360.0)
			{
				leftMargin = (int)horizontalExtent;
			}
			else
			{
				leftMargin = (int)zoomedWidth;
			}
			Console.WriteLine("leftmargin:" + leftMargin);
			// The PDF is loaded only after the margins are known, since they depend on the image
			// and the rotation, not on any page.
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(pdfStream);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				double pageWidth = document.Pages[i].GetPageRect(false).Width;
				double pageHeight = document.Pages[i].GetPageRect(false).Height;
				Aspose.Pdf.WatermarkArtifact watermarkArtifact = new Aspose.Pdf.WatermarkArtifact();
				watermarkArtifact.SetImage(fileStream);
				watermarkArtifact.Rotation = rotation;
				watermarkArtifact.Opacity = opacity;
				watermarkArtifact.IsBackground = false;
				Aspose.Pdf.Point point = null;
				switch (imagePosition)
				{
				// Top left. Rotation 0 and angles strictly between 0 and 180 other than 90 use
				// left/top alignment, with 50 added to the left margin and 50 taken off the top
				// margin between 90 and 180; angles from 180 to 360 anchor 50 below the top edge
				// and the rest at height minus topMargin.
				case 1:
					if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
					{
						point = new Aspose.Pdf.Point(leftMargin, pageHeight - 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(leftMargin, pageHeight - 50.0);
					}
					else if (rotation == 0.0)
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.LeftMargin = leftMargin;
						watermarkArtifact.TopMargin = topMargin;
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.LeftMargin = leftMargin;
						watermarkArtifact.TopMargin = topMargin;
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.LeftMargin = leftMargin + 50;
						watermarkArtifact.TopMargin = topMargin - 50;
					}
					else
					{
						point = new Aspose.Pdf.Point(leftMargin, pageHeight - topMargin);
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				// Top centre: tilted images are shifted by half their horizontal extent, with
				// extra 50-point offsets between 0 and 180. At 120 degrees a 200-wide image has a
				// horizontal extent of 100, so on a 600-wide page x = 300 + 50 + 50 = 400.
				case 2:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - horizontalExtent * 0.5, pageHeight - 50.0);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 + horizontalExtent * 0.5 - 25.0, pageHeight - 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - horizontalExtent * 0.5, pageHeight - topMargin - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 + horizontalExtent * 0.5 + 50.0, pageHeight - topMargin - 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5, pageHeight - topMargin);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5, pageHeight - 50.0);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - zoomedWidth * 0.5 + leftMargin - 50.0, pageHeight - topMargin);
					}
					else if (rotation == 0.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - zoomedWidth * 0.5 + leftMargin, pageHeight - topMargin - 50.0);
					}
					else
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - zoomedWidth * 0.5 + leftMargin, pageHeight - topMargin);
					}
					watermarkArtifact.Position = point;
					break;
				// Top right: images in the first and fourth quadrants sit their horizontal extent
				// plus 50 in from the right edge, other tilted cases 50 from it, and the final
				// branch, taken at rotation 0, uses right/top alignment.
				case 3:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - horizontalExtent - 50.0, pageHeight - 50.0);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, pageHeight - 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - horizontalExtent - 50.0, pageHeight - topMargin - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, pageHeight - topMargin);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, pageHeight - topMargin);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, pageHeight - 50.0);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - zoomedWidth - 50.0 + leftMargin, pageHeight - topMargin);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.RightMargin = 50.0;
						watermarkArtifact.TopMargin = topMargin;
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				// Middle left: x is leftMargin, plus 50 for angles strictly between 90 and 180,
				// and y is half the page height adjusted per angle, again with integer division
				// for topMargin / 2.
				case 4:
					if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
					{
						point = new Aspose.Pdf.Point(leftMargin, pageHeight * 0.5 + 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(leftMargin, pageHeight * 0.5 - topMargin / 2);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(leftMargin + 50, pageHeight * 0.5 - 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(leftMargin, pageHeight * 0.5 - topMargin / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(leftMargin, topMargin / 2 + pageHeight * 0.5);
					}
					else
					{
						point = new Aspose.Pdf.Point(leftMargin, pageHeight * 0.5 - topMargin);
					}
					watermarkArtifact.Position = point;
					break;
				// Centre: half-extent shifts around the page middle as in position 2, with
				// leftMargin added between 0 and 90; at rotation 0, x = width/2 - zoomedWidth/2 +
				// 50 and y = height/2 - 50.
				case 5:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - horizontalExtent * 0.5, topMargin / 2 + pageHeight * 0.5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 + horizontalExtent * 0.5 - 25.0, topMargin / 2 + pageHeight * 0.5);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - horizontalExtent * 0.5 + leftMargin, pageHeight * 0.5 - topMargin / 2 - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 + horizontalExtent * 0.5, pageHeight * 0.5 - topMargin / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5, pageHeight * 0.5 - topMargin / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5, topMargin / 2 + pageHeight * 0.5);
					}
					else if (rotation == 0.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - zoomedWidth * 0.5 + leftMargin, pageHeight * 0.5 - topMargin);
					}
					else
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - zoomedWidth * 0.5 + leftMargin - 50.0, pageHeight * 0.5 - topMargin);
					}
					watermarkArtifact.Position = point;
					break;
				// Middle right: anchors sit 50 from the right edge or the horizontal extent plus
				// 50 in from it, and the final branch, taken at rotation 0, uses right alignment
				// with vertical centring and a right margin of 50.
				case 6:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - horizontalExtent - 50.0, topMargin / 2 + pageHeight * 0.5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, topMargin / 2 + pageHeight * 0.5 + 25.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - horizontalExtent - 50.0, pageHeight * 0.5 - topMargin / 2);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, pageHeight * 0.5 - topMargin / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, pageHeight * 0.5 - topMargin / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, topMargin / 2 + pageHeight * 0.5);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, topMargin / 2 + pageHeight * 0.5 + 25.0);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
						watermarkArtifact.RightMargin = 50.0;
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				// Bottom left: the rules of text position 7, with 50 added to x for angles
				// strictly between 90 and 180.
				case 7:
					if (rotation != 0.0 && rotation != 180.0 && rotation != 270.0 && rotation != 360.0)
					{
						if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
						{
							point = new Aspose.Pdf.Point(leftMargin, topMargin + 50);
						}
						else if (rotation > 90.0 && rotation < 180.0)
						{
							point = new Aspose.Pdf.Point(leftMargin + 50, 50.0);
						}
						else
						{
							point = new Aspose.Pdf.Point(leftMargin, 50.0);
						}
					}
					else
					{
						point = new Aspose.Pdf.Point(leftMargin, topMargin);
					}
					watermarkArtifact.Position = point;
					break;
				// Bottom centre; unlike the text version the range from 0 to 90 adds leftMargin to
				// x, and rotation 0 reaches the final branch with y = topMargin - 50.
				case 8:
					if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 + horizontalExtent * 0.5 - 25.0, topMargin + 50);
					}
					else if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - horizontalExtent * 0.5 - 25.0, topMargin);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - horizontalExtent * 0.5 + leftMargin, 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5, 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5, topMargin);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 + zoomedWidth * 0.5 - 25.0, topMargin + 50);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 + horizontalExtent * 0.5, 50.0);
					}
					else
					{
						point = new Aspose.Pdf.Point(pageWidth * 0.5 - zoomedWidth * 0.5 + leftMargin, topMargin - 50);
					}
					watermarkArtifact.Position = point;
					break;
				// Bottom right: y is 50 for angles from just above 0 to below 180, topMargin + 50
				// strictly between 180 and 360 except 270, and topMargin at 180 and 270; rotation
				// 0 uses right/bottom alignment.
				case 9:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - horizontalExtent - 50.0, topMargin + 50);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, topMargin + 50);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - horizontalExtent - 50.0, 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, topMargin);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(pageWidth - 50.0, topMargin);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Bottom;
						watermarkArtifact.RightMargin = 50.0;
						watermarkArtifact.BottomMargin = topMargin;
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				}
				document.Pages[i].Artifacts.Add(watermarkArtifact);
				i++;
			}
			// The shared stream is closed before the delete, since Windows does not delete a file
			// that is still open.
			fileStream.Close();
			if (File.Exists(tempImagePath))
			{
				File.Delete(tempImagePath);
			}
			MemoryStream memoryStream = new MemoryStream();
			// Rewinding lets the caller copy from the start without seeking.
			document.Save(memoryStream, Aspose.Pdf.SaveFormat.Pdf);
			memoryStream.Seek(0L, SeekOrigin.Begin);
			return memoryStream;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Pointer wrapper around AddImgSingleWatermark: opens srcFile for reading, closes it once the
	/// watermarked stream exists, and copies that stream into desFile, which is created or
	/// overwritten. A null result returns -1 without touching desFile. Opening the source happens
	/// outside any try/catch, so a missing srcFile surfaces as an exception from File.OpenRead.
	/// </summary>
	internal static unsafe int PDFAddImageWatermark(sbyte* srcFile, sbyte* desFile, sbyte* watermark, double imageZoom, double rotation, double opacity, int imagePosition)
	{
		string srcPath = new string(srcFile);
		string desPath = new string(desFile);
		string imagePath = new string(watermark);
		FileStream srcStream = File.OpenRead(srcPath);
		Stream watermarkedStream = AddImgSingleWatermark(srcStream, imagePath, imageZoom, rotation, opacity, imagePosition);
		srcStream.Close();
		if (watermarkedStream == null)
		{
			return -1;
		}
		FileStream desStream = new FileStream(desPath, FileMode.Create);
		watermarkedStream.CopyTo(desStream);
		watermarkedStream.Close();
		desStream.Close();
		return 0;
	}

	/// <summary>
	/// Image watermark overload built on ImageStamp instead of an artifact: imageZoom scales the
	/// stamp, positions 1 to 9 are the 3 by 3 grid with 50-point margins from the nearest edges,
	/// and any other value centres it. Only exactly 90, 180 and 270 rotate the stamp; every other
	/// angle, 45 for instance, leaves it unrotated.
	/// </summary>
	internal static unsafe int PDFAddImageWatermark1(sbyte* srcFile, sbyte* desFile, sbyte* watermark, double imageZoom, double rotation, double opacity, int imagePosition)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		string imagePath = new string(watermark);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(srcPath);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				Aspose.Pdf.ImageStamp imageStamp = new Aspose.Pdf.ImageStamp(imagePath);
				imageStamp.Background = true;
				imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
				imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
				imageStamp.Zoom = imageZoom;
				double width = document.Pages[i].GetPageRect(false).Width;
				double height = document.Pages[i].GetPageRect(false).Height;
				switch (imagePosition)
				{
				case 1:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
					imageStamp.LeftMargin = 50.0;
					imageStamp.TopMargin = 50.0;
					break;
				case 2:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
					imageStamp.TopMargin = 50.0;
					break;
				case 3:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
					imageStamp.RightMargin = 50.0;
					imageStamp.TopMargin = 50.0;
					break;
				case 4:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
					imageStamp.LeftMargin = 50.0;
					break;
				case 5:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
					break;
				case 6:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
					imageStamp.RightMargin = 50.0;
					break;
				case 7:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Bottom;
					imageStamp.LeftMargin = 50.0;
					imageStamp.BottomMargin = 50.0;
					break;
				case 8:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Bottom;
					imageStamp.BottomMargin = 50.0;
					break;
				case 9:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Bottom;
					imageStamp.RightMargin = 50.0;
					imageStamp.BottomMargin = 50.0;
					break;
				default:
					imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
					imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
					break;
				}
				imageStamp.Rotate = Aspose.Pdf.Rotation.None;
				if (rotation == 90.0)
				{
					imageStamp.Rotate = Aspose.Pdf.Rotation.on90;
				}
				else if (rotation == 180.0)
				{
					imageStamp.Rotate = Aspose.Pdf.Rotation.on180;
				}
				else if (rotation == 270.0)
				{
					imageStamp.Rotate = Aspose.Pdf.Rotation.on270;
				}
				imageStamp.Opacity = opacity;
				// The final setting is false, so the stamp is drawn over the page content.
				imageStamp.Background = false;
				document.Pages[i].AddStamp(imageStamp);
				Console.WriteLine((int)((double)i / document.Pages.Count * 100.0) + "% file converted");
				i++;
			}
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Tiles text over every page in a grid whose size comes from page 1 and a density factor. With
	/// textLength = characters times fontSize, rows are page height over the vertical extent times
	/// density and columns page height over the horizontal extent times density, both measured
	/// against the height. "AB" at size 30 is 60 long; at 30 degrees and density 1 on an 800-high
	/// page that gives 800 / 30 = 26 rows and 800 / 51.96 = 15 columns. Returns a rewound
	/// MemoryStream, or null after printing any exception.
	/// </summary>
	internal static Stream AddTextWatermarkTile(Stream pdfStream, string watermarkText, float fontSize, Aspose.Pdf.Color fontColor, string typeface, double rotation, double opacity, double density)
	{
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(pdfStream);
			double angle = Math.Abs(rotation);
			float textLength = (float)((double)watermarkText.Length * fontSize);
			double radians = angle * (Math.PI / 180.0);
			double verticalExtent = Math.Sin(radians) * textLength;
			double horizontalExtent = Math.Cos(radians) * textLength;
			double width = document.Pages[1].GetPageRect(false).Width;
			double height = document.Pages[1].GetPageRect(false).Height;
			int rowCount = (int)(height / verticalExtent * density);
			int columnCount = (int)(height / horizontalExtent * density);
			// At rotation 0 the sine is 0 and the row division would be infinite, so rows use the
			// font size (800 / 30 = 26) and columns the full text length (800 / 60 = 13).
			if (rotation == 0.0)
			{
				rowCount = (int)(height / fontSize * density);
				columnCount = (int)(height / textLength * density);
			}
			int i = 1;
			while (i <= document.Pages.Count)
			{
				Aspose.Pdf.WatermarkArtifact watermarkArtifact = new Aspose.Pdf.WatermarkArtifact();
				Aspose.Pdf.Text.TextState textState = new Aspose.Pdf.Text.TextState();
				textState.FontSize = fontSize;
				textState.ForegroundColor = fontColor;
				textState.Font = Aspose.Pdf.Text.FontRepository.FindFont(typeface);
				watermarkArtifact.SetTextAndState(watermarkText, textState);
				watermarkArtifact.Rotation = rotation;
				watermarkArtifact.Opacity = opacity;
				watermarkArtifact.IsBackground = false;
				watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
				watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
				int j = 1;
				while (j <= columnCount)
				{
					// Columns are spread across the page width and shifted right by fontSize: with
					// width 600 and 13 columns, column 2 starts at 46.15 + 30 = 76.15.
					watermarkArtifact.LeftMargin = width / columnCount * (j - 1) + fontSize;
					int k = 1;
					while (k <= rowCount)
					{
						watermarkArtifact.TopMargin = height / rowCount * (k - 1);
						// The page's single artifact is configured once and added again for every
						// cell with updated margins; rows step by height / rowCount starting from
						// 0.
						document.Pages[i].Artifacts.Add(watermarkArtifact);
						k++;
					}
					j++;
				}
				i++;
			}
			MemoryStream memoryStream = new MemoryStream();
			document.Save(memoryStream, Aspose.Pdf.SaveFormat.Pdf);
			memoryStream.Seek(0L, SeekOrigin.Begin);
			return memoryStream;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Places text in a grid of watermarkRowNum by watermarkColumnNum on every page, or one centred
	/// copy when both are 1. Column spacing is page width over the column count, widened to the
	/// text length when the text is longer, and each rotation class has its own left and top margin
	/// formula. Returns a rewound MemoryStream, or null after printing any exception.
	/// </summary>
	internal static Stream AddTextWatermarkCustom(Stream pdfStream, string watermarkText, float fontSize, Aspose.Pdf.Color fontColor, string typeface, double rotation, double opacity, int watermarkRowNum, int watermarkColumnNum)
	{
		try
		{
			double angle = Math.Abs(rotation);
			float textLength = (float)((double)watermarkText.Length * fontSize);
			double radians = angle * (Math.PI / 180.0);
			double verticalExtent = Math.Abs(Math.Sin(radians) * textLength);
			Console.WriteLine(verticalExtent);
			Console.WriteLine(textLength);
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(pdfStream);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				double width = document.Pages[i].GetPageRect(false).Width;
				double height = document.Pages[i].GetPageRect(false).Height;
				Aspose.Pdf.WatermarkArtifact watermarkArtifact = new Aspose.Pdf.WatermarkArtifact();
				Aspose.Pdf.Text.TextState textState = new Aspose.Pdf.Text.TextState();
				textState.FontSize = fontSize;
				textState.ForegroundColor = fontColor;
				textState.Font = Aspose.Pdf.Text.FontRepository.FindFont(typeface);
				watermarkArtifact.SetTextAndState(watermarkText, textState);
				watermarkArtifact.Rotation = rotation;
				watermarkArtifact.Opacity = opacity;
				watermarkArtifact.IsBackground = false;
				// On a 600-wide page with 4 columns the step is 150; text 200 long raises it to
				// 200.
				int columnStep = (int)(width / watermarkColumnNum);
				if (textLength >= columnStep)
				{
					columnStep = (int)textLength;
				}
				if (watermarkRowNum == 1 && watermarkColumnNum == 1)
				{
					watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
					watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
					document.Pages[i].Artifacts.Add(watermarkArtifact);
				}
				else
				{
					watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
					watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
					int j = 1;
					while (j <= watermarkColumnNum)
					{
						// Left margins: at 0, 360 and general angles, (j - 1) * step + fontSize,
						// so column 3 starts at 400 + fontSize with a step of 200; at 180, column
						// 1 starts at step and later columns at (j - 1) * fontSize + j * step; at
						// 90 and 270, column 1 starts at fontSize and later ones at width /
						// columns * (j - 1) + 20.
						if (rotation != 0.0 && rotation != 360.0)
						{
							if (rotation == 180.0)
							{
								if (j == 1)
								{
									watermarkArtifact.LeftMargin = columnStep;
								}
								else
								{
									watermarkArtifact.LeftMargin = (double)(float)(j - 1) * (double)fontSize + (float)(j * columnStep);
								}
							}
							else if (rotation == 90.0 || rotation == 270.0)
							{
								if (j == 1)
								{
									watermarkArtifact.LeftMargin = width / watermarkColumnNum * 0.0 + fontSize;
								}
								else
								{
									watermarkArtifact.LeftMargin = width / watermarkColumnNum * (j - 1) + 20.0;
								}
							}
							else
							{
								watermarkArtifact.LeftMargin = (float)((j - 1) * columnStep) + (double)fontSize;
							}
						}
						else
						{
							watermarkArtifact.LeftMargin = (float)((j - 1) * columnStep) + (double)fontSize;
						}
						int k = 1;
						while (k <= watermarkRowNum)
						{
							// Top margins: at 0, 180 and 360 rows are spread over the page height
							// with 50 added, so row 3 of 6 on an 840-high page sits at 330; at 90
							// and 270 rows step by the text length from 30; other angles between
							// 180 and 360 step by 100 from 0; the remaining angles spread over the
							// height offset by the vertical extent.
							if (rotation != 0.0 && rotation != 180.0 && rotation != 360.0)
							{
								if (rotation != 90.0 && rotation != 270.0)
								{
									if (rotation > 180.0 && rotation < 360.0)
									{
										watermarkArtifact.TopMargin = k * 100 - 100;
									}
									else
									{
										watermarkArtifact.TopMargin = height / watermarkRowNum * (k - 1) + verticalExtent;
									}
								}
								else
								{
									watermarkArtifact.TopMargin = (double)(float)(k - 1) * textLength + 30.0;
								}
							}
							else
							{
								watermarkArtifact.TopMargin = height / watermarkRowNum * (k - 1) + 50.0;
							}
							document.Pages[i].Artifacts.Add(watermarkArtifact);
							k++;
						}
						j++;
					}
				}
				i++;
			}
			MemoryStream memoryStream = new MemoryStream();
			document.Save(memoryStream, Aspose.Pdf.SaveFormat.Pdf);
			memoryStream.Seek(0L, SeekOrigin.Begin);
			return memoryStream;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Pointer wrapper that turns the ARGB value into a PDF colour with its alpha replaced by 128,
	/// runs AddTextWatermarkCustom with a fixed grid of 6 rows by 4 columns, and copies the result
	/// into outputPdf. A null result returns -1; opening the input happens outside any try/catch.
	/// </summary>
	internal static unsafe int CustomTextWatermark(sbyte* inputPdf, sbyte* outputPdf, sbyte* watermarkText, float fontSize, int argbColor, sbyte* typeface, double rotation, double opacity)
	{
		string srcPath = new string(inputPdf);
		string desPath = new string(outputPdf);
		string watermark = new string(watermarkText);
		string familyName = new string(typeface);
		Color color = Color.FromArgb(argbColor);
		Aspose.Pdf.Color fontColor = Aspose.Pdf.Color.FromRgb(Color.FromArgb(128, color));
		FileStream srcStream = File.OpenRead(srcPath);
		Stream watermarkedStream = AddTextWatermarkCustom(srcStream, watermark, fontSize, fontColor, familyName, rotation, opacity, 6, 4);
		srcStream.Close();
		if (watermarkedStream == null)
		{
			return -1;
		}
		FileStream desStream = new FileStream(desPath, FileMode.Create);
		watermarkedStream.CopyTo(desStream);
		watermarkedStream.Close();
		desStream.Close();
		return 0;
	}

	/// <summary>
	/// Image version of the custom grid: resizes the image by imageZoom into a temporary file, then
	/// adds it watermarkRowNum by watermarkColumnNum times per page, or once centred when both are
	/// 1. Cell spacing is page size over the counts, each widened to the zoomed image size when the
	/// image is larger, and per-rotation formulas add fixed offsets. The temporary file is deleted
	/// after all pages; the result comes back as a rewound MemoryStream, or null after printing any
	/// exception.
	/// </summary>
	internal static Stream AddImgWatermarkCustom(Stream pdfStream, string imgPath, double imageZoom, double rotation, double opacity, int watermarkRowNum, int watermarkColumnNum)
	{
		try
		{
			double angle = Math.Abs(rotation);
			Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(imgPath);
			double zoomedHeight = image.Height * imageZoom;
			double zoomedWidth = image.Width * imageZoom;
			image.Resize((int)zoomedWidth, (int)zoomedHeight, Aspose.Imaging.ResizeType.HighQualityResample);
			string timestamp = DateTime.Now.ToString("yyyyMMddhhmmssffff");
			string tempDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\roaming\\EvnoniaPDF";
			if (!Directory.Exists(tempDir))
			{
				Directory.CreateDirectory(tempDir);
			}
			string tempImagePath = tempDir + "\\" + timestamp + ".jpg";
			image.Save(tempImagePath);
			image.Dispose();
			image = null;
			double radians = angle * (Math.PI / 180.0);
			double verticalExtent = Math.Abs(Math.Sin(radians)) * zoomedWidth;
			FileStream fileStream = File.OpenRead(tempImagePath);
			Console.WriteLine("width2:" + zoomedWidth);
			Console.WriteLine("height2:" + zoomedHeight);
			Console.WriteLine("top:" + verticalExtent);
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(pdfStream);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				double pageWidth = document.Pages[i].GetPageRect(false).Width;
				double pageHeight = document.Pages[i].GetPageRect(false).Height;
				Aspose.Pdf.WatermarkArtifact watermarkArtifact = new Aspose.Pdf.WatermarkArtifact();
				watermarkArtifact.SetImage(fileStream);
				watermarkArtifact.Rotation = rotation;
				watermarkArtifact.Opacity = opacity;
				watermarkArtifact.IsBackground = false;
				// For a 600 by 840 page with 3 columns and 6 rows the spacing is 200 and 140; a
				// zoomed image 250 wide widens the column spacing to 250.
				int columnMargin = (int)(pageWidth / watermarkColumnNum);
				int rowMargin = (int)(pageHeight / watermarkRowNum);
				if (zoomedWidth >= columnMargin)
				{
					columnMargin = (int)zoomedWidth;
				}
				if (zoomedHeight >= rowMargin)
				{
					rowMargin = (int)zoomedHeight;
				}
				Console.WriteLine("columnMargin:" + columnMargin);
				Console.WriteLine("rowMargin:" + rowMargin);
				if (watermarkRowNum == 1 && watermarkColumnNum == 1)
				{
					watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
					watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
					document.Pages[i].Artifacts.Add(watermarkArtifact);
				}
				else
				{
					watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
					watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
					int j = 1;
					while (j <= watermarkColumnNum)
					{
						// Left margins by rotation: 0 and 360 step by the zoomed width from 20;
						// 180 starts at one image width plus 20; 90 and 270 start at 100 and step
						// by the column spacing; angles strictly between 90 and 270 add 300 or the
						// zoomed width depending on whether the image is wider than a column; the
						// remaining angles add 150 or the zoomed height depending on whether it is
						// taller than a row.
						if (rotation != 0.0 && rotation != 360.0)
						{
							if (rotation == 180.0)
							{
								watermarkArtifact.LeftMargin = j * zoomedWidth + 20.0;
							}
							else if (rotation == 90.0 || rotation == 270.0)
							{
								if (j == 1)
								{
									watermarkArtifact.LeftMargin = 100.0;
								}
								else
								{
									watermarkArtifact.LeftMargin = (j - 1) * columnMargin + 100;
								}
							}
							else if ((rotation > 90.0 && rotation < 180.0) || (rotation > 180.0 && rotation < 270.0))
							{
								if (zoomedWidth >= pageWidth / watermarkColumnNum)
								{
									watermarkArtifact.LeftMargin = (j - 1) * columnMargin + 300;
								}
								else
								{
									watermarkArtifact.LeftMargin = (j - 1) * columnMargin + zoomedWidth;
								}
							}
							else if (zoomedHeight >= pageHeight / watermarkRowNum)
							{
								watermarkArtifact.LeftMargin = (j - 1) * columnMargin + 150;
							}
							else
							{
								watermarkArtifact.LeftMargin = (j - 1) * columnMargin + zoomedHeight;
							}
						}
						else
						{
							watermarkArtifact.LeftMargin = (j - 1) * zoomedWidth + 20.0;
						}
						int k = 1;
						while (k <= watermarkRowNum)
						{
							// Top margins by rotation: 0 and 360 step by the row spacing from 20;
							// 180 and angles strictly between 180 and 360 other than 270 step by
							// the row spacing from 0; 90 and 270 step by the zoomed width from 20;
							// the remaining angles add the vertical extent unless the image is
							// taller than a row.
							if (rotation != 0.0 && rotation != 360.0)
							{
								if (rotation == 180.0)
								{
									watermarkArtifact.TopMargin = (k - 1) * rowMargin;
								}
								else if (rotation == 90.0 || rotation == 270.0)
								{
									watermarkArtifact.TopMargin = (k - 1) * zoomedWidth + 20.0;
								}
								else if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
								{
									watermarkArtifact.TopMargin = (k - 1) * rowMargin;
								}
								else if (zoomedHeight >= pageHeight / watermarkRowNum)
								{
									watermarkArtifact.TopMargin = (k - 1) * rowMargin;
								}
								else
								{
									watermarkArtifact.TopMargin = (k - 1) * rowMargin + verticalExtent;
								}
							}
							else
							{
								watermarkArtifact.TopMargin = (k - 1) * rowMargin + 20;
							}
							document.Pages[i].Artifacts.Add(watermarkArtifact);
							k++;
						}
						j++;
					}
				}
				i++;
			}
			fileStream.Close();
			if (File.Exists(tempImagePath))
			{
				File.Delete(tempImagePath);
			}
			MemoryStream memoryStream = new MemoryStream();
			document.Save(memoryStream, Aspose.Pdf.SaveFormat.Pdf);
			memoryStream.Seek(0L, SeekOrigin.Begin);
			return memoryStream;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Image counterpart of AddTextWatermarkTile: the grid size comes from page 1, the image's
	/// pixel size and density, with the same special case at rotation 0, where a 100 by 50 image on
	/// an 800-high page at density 1 gives 16 rows and 8 columns. Left margins spread across the
	/// page width offset by the image height, and top margins spread across the page height offset
	/// by the vertical extent. The image file is opened once per page and closed after that page's
	/// cells are added. Returns a rewound MemoryStream, or null on error.
	/// </summary>
	internal static Stream AddImgWatermarkTile(Stream pdfStream, string imgPath, double rotation, double opacity, double density)
	{
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(pdfStream);
			double angle = Math.Abs(rotation);
			Console.WriteLine(angle);
			Bitmap bitmap = new Bitmap(imgPath);
			int imageWidth = bitmap.Width;
			int imageHeight = bitmap.Height;
			bitmap.Dispose();
			double radians = angle * (Math.PI / 180.0);
			double verticalExtent = Math.Sin(radians) * imageWidth;
			double horizontalExtent = Math.Cos(radians) * imageWidth;
			double pageWidth = document.Pages[1].GetPageRect(false).Width;
			double pageHeight = document.Pages[1].GetPageRect(false).Height;
			int rowCount = (int)(pageHeight / verticalExtent * density);
			int columnCount = (int)(pageHeight / horizontalExtent * density);
			if (rotation == 0.0)
			{
				rowCount = (int)(pageHeight / imageHeight * density);
				columnCount = (int)(pageHeight / imageWidth * density);
			}
			int i = 1;
			while (i <= document.Pages.Count)
			{
				Aspose.Pdf.WatermarkArtifact watermarkArtifact = new Aspose.Pdf.WatermarkArtifact();
				FileStream fileStream = File.OpenRead(imgPath);
				watermarkArtifact.SetImage(fileStream);
				watermarkArtifact.Rotation = rotation;
				watermarkArtifact.Opacity = opacity;
				watermarkArtifact.IsBackground = false;
				watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
				watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
				int j = 1;
				while (j <= columnCount)
				{
					watermarkArtifact.LeftMargin = pageWidth / columnCount * (j - 1) + imageHeight;
					int k = 1;
					while (k <= rowCount)
					{
						watermarkArtifact.TopMargin = pageHeight / rowCount * (k - 1) + verticalExtent;
						document.Pages[i].Artifacts.Add(watermarkArtifact);
						k++;
					}
					j++;
				}
				fileStream.Close();
				i++;
			}
			MemoryStream memoryStream = new MemoryStream();
			document.Save(memoryStream, Aspose.Pdf.SaveFormat.Pdf);
			memoryStream.Seek(0L, SeekOrigin.Begin);
			return memoryStream;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Pointer wrapper for AddImgWatermarkCustom with a fixed grid of 6 rows by 3 columns; a null
	/// result returns -1, otherwise the watermarked PDF is written to outputPdf.
	/// </summary>
	internal static unsafe int CustomImageWatermark(sbyte* inputPdf, sbyte* outputPdf, sbyte* watermarkImage, double imageZoom, double rotation, double opacity)
	{
		string srcPath = new string(inputPdf);
		string desPath = new string(outputPdf);
		string imagePath = new string(watermarkImage);
		FileStream srcStream = File.OpenRead(srcPath);
		Stream watermarkedStream = AddImgWatermarkCustom(srcStream, imagePath, imageZoom, rotation, opacity, 6, 3);
		srcStream.Close();
		if (watermarkedStream == null)
		{
			return -1;
		}
		FileStream desStream = new FileStream(desPath, FileMode.Create);
		watermarkedStream.CopyTo(desStream);
		watermarkedStream.Close();
		desStream.Close();
		return 0;
	}

	/// <summary>
	/// Inserts every page of portFile into srcFile at insertLocation and writes the merged PDF to
	/// desFile through PdfFileEditor.Insert. portFile is opened once only to count its pages,
	/// giving the 1-to-count range passed on, so a 3-page insert file contributes its pages 1 to 3.
	/// </summary>
	internal static unsafe int PDFInsertPDF(sbyte* srcFile, int insertLocation, sbyte* portFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string portPath = new string(portFile);
		if (!File.Exists(portPath))
		{
			Console.WriteLine("portFile no exists");
			return -1;
		}
		try
		{
			int count = new Aspose.Pdf.Document(portPath).Pages.Count;
			string desPath = new string(desFile);
			new Aspose.Pdf.Facades.PdfFileEditor().Insert(srcPath, insertLocation, portPath, 1, count, desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file inserted");
		return 0;
	}

	/// <summary>
	/// Returns a page-like count chosen by the lowercased extension: laid-out pages for .doc and
	/// .docx, slides for .ppt and .pptx, worksheets for .xls and .xlsx, pages for .pdf. Any other
	/// extension returns 0, while a missing file or a load failure returns -1, so callers have to
	/// tell 0 apart from an error.
	/// </summary>
	internal static unsafe int GetFilePages(sbyte* srcFile)
	{
		string srcPath = new string(srcFile);
		Console.WriteLine(srcPath);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string extension = Path.GetExtension(srcPath).ToLower();
		int result = 0;
		try
		{
			if (!(extension == ".doc") && !(extension == ".docx"))
			{
				if (!(extension == ".ppt") && !(extension == ".pptx"))
				{
					if (!(extension == ".xls") && !(extension == ".xlsx"))
					{
						if (extension == ".pdf")
						{
							result = new Aspose.Pdf.Document(srcPath).Pages.Count;
						}
					}
					else
					{
						result = new Aspose.Cells.Workbook(srcPath).Worksheets.Count;
					}
				}
				else
				{
					result = new Aspose.Slides.Presentation(srcPath).Slides.Count;
				}
			}
			else
			{
				result = new Aspose.Words.Document(srcPath).PageCount;
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return result;
	}

	/// <summary>
	/// Converts a Word-readable file to plain text and requires desFile to end exactly in ".txt";
	/// the test is case-sensitive, so "out.TXT" returns -1 before any loading. The same extension
	/// then tells Aspose.Words to save as text.
	/// </summary>
	internal static unsafe int DocToTXT(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		if (Path.GetExtension(desPath) != ".txt")
		{
			Console.WriteLine("outfile fileFormat not right");
			return -1;
		}
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(srcPath);
			document.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file converted");
		return 0;
	}

	/// <summary>
	/// Returns 1 for an encrypted PDF, 0 for an unencrypted one and -1 when the file is missing or
	/// cannot be inspected.
	/// </summary>
	internal static unsafe int PDFIsEncrypted(sbyte* srcFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		try
		{
			return new Aspose.Pdf.Facades.PdfFileInfo(srcPath).IsEncrypted ? 1 : 0;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
	}

	/// <summary>
	/// Reports encryption for Word, Excel, PowerPoint and PDF files as 1 or 0, with -1 for a
	/// missing file, an unsupported extension or a failed check. The extension comparison is
	/// case-sensitive, so "REPORT.DOCX" counts as unsupported. Word and Excel are checked through
	/// format detection, PowerPoint by loading only document properties and PDF through
	/// PdfFileInfo.
	/// </summary>
	internal static unsafe int FileIsEncrypted(sbyte* srcFile)
	{
		int result = 0;
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string extension = Path.GetExtension(srcPath);
		try
		{
			if (!(extension == ".doc") && !(extension == ".docx"))
			{
				if (!(extension == ".xls") && !(extension == ".xlsx"))
				{
					if (!(extension == ".ppt") && !(extension == ".pptx"))
					{
						if (extension == ".pdf")
						{
							result = (new Aspose.Pdf.Facades.PdfFileInfo(srcPath).IsEncrypted ? 1 : 0);
						}
						else
						{
							Console.WriteLine("srcFile format not supported");
							result = -1;
						}
					}
					else
					{
						Aspose.Slides.LoadOptions loadOptions = new Aspose.Slides.LoadOptions();
						loadOptions.OnlyLoadDocumentProperties = true;
						Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(srcPath, loadOptions);
						// A write-protected presentation is reported as encrypted as well.
						result = ((presentation.ProtectionManager.IsEncrypted || presentation.ProtectionManager.IsWriteProtected) ? 1 : 0);
					}
				}
				else
				{
					result = (Aspose.Cells.FileFormatUtil.DetectFileFormat(srcPath).IsEncrypted ? 1 : 0);
				}
			}
			else
			{
				result = (Aspose.Words.FileFormatUtil.DetectFileFormat(srcPath).IsEncrypted ? 1 : 0);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			Console.WriteLine(ex.GetType());
			// Slides raises InvalidPasswordException for a presentation that needs a password to
			// open; the type name is compared as a string so this case returns 1, while every
			// other exception returns -1.
			if ("Aspose.Slides.InvalidPasswordException" == ex.GetType().ToString())
			{
				return 1;
			}
			return -1;
		}
		return result;
	}

	/// <summary>
	/// Returns 1 when a supported file fails to load, 0 when it loads or is reported encrypted, and
	/// -1 for a missing file or an unsupported extension. Encrypted files return 0 before any load
	/// is tried. Extensions are matched case-sensitively, as in FileIsEncrypted.
	/// </summary>
	internal static unsafe int FileIsBad(sbyte* srcFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		// FileIsEncrypted receives the same pointer; its -1 for errors does not stop this method,
		// which goes on to try loading.
		if (FileIsEncrypted(srcFile) == 1)
		{
			return 0;
		}
		string extension = Path.GetExtension(srcPath);
		try
		{
			if (!(extension == ".doc") && !(extension == ".docx"))
			{
				if (!(extension == ".xls") && !(extension == ".xlsx"))
				{
					if (!(extension == ".ppt") && !(extension == ".pptx"))
					{
						if (extension == ".pdf")
						{
							// Success only means the constructor did not throw; the loaded object
							// is discarded.
							new Aspose.Pdf.Document(srcPath);
							return 0;
						}
						Console.WriteLine("srcFile format not supported");
						return -1;
					}
					new Aspose.Slides.Presentation(srcPath);
				}
				else
				{
					new Aspose.Cells.Workbook(srcPath);
				}
			}
			else
			{
				new Aspose.Words.Document(srcPath);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Converts a Word-readable document to a spreadsheet by saving it as HTML in a temporary file
	/// under the application-data folder and loading that HTML with Aspose.Cells, which saves to
	/// desFile in the format its extension selects. The temporary file is named by the local time
	/// and removed after the workbook has been saved.
	/// </summary>
	internal static unsafe int DocToEXCEL(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		string timestamp = DateTime.Now.ToString("yyyyMMddhhmmssffff");
		string tempDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\roaming\\EvnoniaPDF";
		if (!Directory.Exists(tempDir))
		{
			Directory.CreateDirectory(tempDir);
		}
		string htmlPath = tempDir + "\\" + timestamp + ".html";
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(srcPath);
			document.Save(htmlPath, Aspose.Words.SaveFormat.Html);
			Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(htmlPath);
			workbook.Save(desPath);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		if (File.Exists(htmlPath))
		{
			File.Delete(htmlPath);
		}
		return 0;
	}

	/// <summary>
	/// Re-encodes an image as GIF with lossy compression driven by quality: MaxDiff = (100 -
	/// quality) * 5, so quality 80 allows 100, quality 100 allows 0 and quality 0 allows 500. The
	/// palette is the 256 colours closest to the image, which needs a raster image; a source that
	/// is not raster fails the cast and returns -1.
	/// </summary>
	internal static unsafe int CompressGIF(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			FileStream fileStream = new FileStream(srcPath, FileMode.Open, FileAccess.Read);
			Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(fileStream);
			Aspose.Imaging.ImageOptions.GifOptions gifOptions = new Aspose.Imaging.ImageOptions.GifOptions();
			gifOptions.IsPaletteSorted = false;
			gifOptions.DoPaletteCorrection = false;
			gifOptions.MaxDiff = (100 - quality) * 5;
			gifOptions.ColorResolution = 7;
			gifOptions.Palette = Aspose.Imaging.ColorPaletteHelper.GetCloseImagePalette((Aspose.Imaging.RasterImage)image, 256);
			image.Save(desPath, gifOptions);
			fileStream.Close();
			fileStream.Dispose();
			image.Dispose();
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Converts any format Aspose.Imaging can load into JPEG at desFile with default JPEG options;
	/// the output is JPEG whatever desFile's extension says.
	/// </summary>
	internal static unsafe int ImageTojpeg(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		try
		{
			Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(srcPath);
			Aspose.Imaging.ImageOptions.JpegOptions jpegOptions = new Aspose.Imaging.ImageOptions.JpegOptions();
			image.Save(desPath, jpegOptions);
			image.Dispose();
			image = null;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Recompresses an image in its own format, picked by the lowercased source extension, and
	/// writes it to desFile. JPEG gets progressive YCbCr encoding at quality; PNG gets indexed
	/// colour with a 32-colour palette and compression level 10 - quality / 10, so quality 75 gives
	/// 3 and quality 100 gives 0; GIF goes through CompressGIF; other extensions print an error and
	/// return -1. The source is loaded before the try, so a file Aspose.Imaging cannot read throws
	/// out of this method instead of returning -1. It ends with a forced garbage collection that
	/// waits for pending finalizers.
	/// </summary>
	internal static unsafe int CompressImage(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		string extension = Path.GetExtension(srcPath).ToLower();
		FileStream fileStream = new FileStream(srcPath, FileMode.Open, FileAccess.Read);
		Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(fileStream);
		try
		{
			if (!(extension == ".jpg") && !(extension == ".jpeg"))
			{
				if (extension == ".bmp")
				{
					List<Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>> compressions = new List<Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>>();
					compressions.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rgb, 1));
					compressions.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rgb, 4));
					compressions.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rgb, 8));
					compressions.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rle8, 8));
					compressions.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rle4, 4));
					// Only the first list entry is applied: uncompressed RGB at 1 bit per pixel,
					// whose palette holds 1 << 1 = 2 colours, so BMP output has two colours.
					int bitsPerPixel = compressions[0].Item2;
					Aspose.Imaging.FileFormats.Bmp.BitmapCompression compression = compressions[0].Item1;
					Aspose.Imaging.ImageOptions.BmpOptions bmpOptions = new Aspose.Imaging.ImageOptions.BmpOptions();
					bmpOptions.Compression = compression;
					bmpOptions.BitsPerPixel = bitsPerPixel;
					bmpOptions.Palette = Aspose.Imaging.ColorPaletteHelper.GetCloseImagePalette((Aspose.Imaging.RasterImage)image, 1 << bitsPerPixel);
					image.Save(desPath, bmpOptions);
				}
				else if (extension == ".png")
				{
					Aspose.Imaging.ImageOptions.PngOptions pngOptions = new Aspose.Imaging.ImageOptions.PngOptions();
					pngOptions.CompressionLevel = 10 - quality / 10;
					pngOptions.Progressive = true;
					pngOptions.ColorType = Aspose.Imaging.FileFormats.Png.PngColorType.IndexedColor;
					pngOptions.Palette = Aspose.Imaging.ColorPaletteHelper.GetCloseImagePalette((Aspose.Imaging.RasterImage)image, 32);
					image.Save(desPath, pngOptions);
				}
				else if (extension == ".gif")
				{
					// CompressGIF reopens srcFile on its own and writes desFile; the image loaded
					// here is not used on this path.
					if (CompressGIF(srcFile, desFile, quality) != 0)
					{
						fileStream.Close();
						return -1;
					}
				}
				else
				{
					Console.WriteLine("error fileFormat");
					fileStream.Close();
					return -1;
				}
			}
			else
			{
				Aspose.Imaging.ImageOptions.JpegOptions jpegOptions = new Aspose.Imaging.ImageOptions.JpegOptions();
				jpegOptions.CompressionType = Aspose.Imaging.FileFormats.Jpeg.JpegCompressionMode.Progressive;
				jpegOptions.ColorType = Aspose.Imaging.FileFormats.Jpeg.JpegCompressionColorMode.YCbCr;
				jpegOptions.Quality = quality;
				image.Save(desPath, jpegOptions);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			fileStream.Close();
			return -1;
		}
		fileStream.Close();
		fileStream.Dispose();
		image.Dispose();
		GC.Collect();
		GC.WaitForPendingFinalizers();
		return 0;
	}

	/// <summary>
	/// Maps a MIME subtype such as "png" to a System.Drawing format; matching is exact and
	/// case-sensitive, and anything unmatched, such as "jpg", "tiff" or "x-emf", falls back to
	/// JPEG.
	/// </summary>
	internal static ImageFormat GetImageFormat(string imageType)
	{
		ImageFormat result = ImageFormat.Jpeg;
		if (imageType == "jpeg")
		{
			result = ImageFormat.Jpeg;
		}
		else if (imageType == "emf")
		{
			result = ImageFormat.Emf;
		}
		else if (imageType == "bmp")
		{
			result = ImageFormat.Bmp;
		}
		else if (imageType == "png")
		{
			result = ImageFormat.Png;
		}
		else if (imageType == "wmf")
		{
			result = ImageFormat.Wmf;
		}
		else if (imageType == "gif")
		{
			result = ImageFormat.Gif;
		}
		return result;
	}

	/// <summary>
	/// Saves every image of a presentation into a new folder beside it and returns the saved paths
	/// in presentation.Images order, the order CompressPPT relies on when it replaces images by
	/// index. The separator is the first of backslash or slash found in the path; a path with
	/// neither, a missing file or a load error returns null. File names are "Image_" plus the local
	/// time, a running number from 1 and the extension from the content type.
	/// </summary>
	internal static List<string> ExtractSlidesImages(string srcPath)
	{
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return null;
		}
		string pathSeparator;
		if (srcPath.Contains("\\"))
		{
			pathSeparator = "\\";
		}
		else if (srcPath.Contains("/"))
		{
			pathSeparator = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return null;
		}
		char[] separator = pathSeparator.ToCharArray();
		string[] pathParts = srcPath.Split(separator);
		string fileStem = Path.GetFileNameWithoutExtension(pathParts[pathParts.Length - 1]);
		Console.WriteLine("ExtractImages 111");
		int lastSeparator = srcPath.LastIndexOf(pathSeparator);
		// Images go into a folder named after the file stem next to the source, so C:\a\deck.pptx
		// gives C:\a\deck. The folder is deleted afterwards, so a name already taken gets
		// underscores appended until it is new.
		string imageDir = srcPath.Substring(0, lastSeparator) + pathSeparator + fileStem;
		while (Directory.Exists(imageDir))
		{
			imageDir += "_";
		}
		Console.WriteLine(imageDir);
		List<string> imagePaths = new List<string>();
		if (!Directory.Exists(imageDir))
		{
			Directory.CreateDirectory(imageDir);
		}
		try
		{
			Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(srcPath);
			Aspose.Slides.IPPImage image = null;
			ImageFormat imageFormat = ImageFormat.Jpeg;
			int imageNumber = 1;
			string extension = "";
			IEnumerator<Aspose.Slides.IPPImage> enumerator = presentation.Images.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					image = enumerator.Current;
					extension = image.ContentType;
					// Everything up to and including the slash is dropped, so "image/png" becomes
					// "png" and "image/x-emf" becomes "x-emf", which GetImageFormat saves as JPEG
					// while the file keeps the x-emf extension.
					extension = extension.Remove(0, extension.IndexOf("/") + 1);
					imageFormat = GetImageFormat(extension);
					string timestamp = DateTime.Now.ToString("yyyyMMddhhmmssffff");
					string fileName = "Image_" + timestamp + imageNumber + "." + extension;
					string imagePath = imageDir + pathSeparator + fileName;
					// The image is written through its System.Drawing form in the format
					// GetImageFormat chose.
					image.SystemImage.Save(imagePath, imageFormat);
					imagePaths.Add(imagePath);
					imageNumber++;
				}
			}
			finally
			{
				enumerator?.Dispose();
			}
			// imageNumber starts at 1, so a value of 1 or less means no image was saved and the
			// empty folder is removed.
			if (imageNumber <= 1)
			{
				DeleteDirectory(imageDir);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
		return imagePaths;
	}

	/// <summary>
	/// Word counterpart of ExtractSlidesImages: saves the picture of every image shape, in document
	/// order after Cleanup, into a new folder next to the source and returns the paths that
	/// CompressWord matches back by position. Shapes without an image are skipped and use no
	/// number. The file is opened with read-write sharing, so a document held open elsewhere can
	/// still be read; a missing file fails inside the try and returns null.
	/// </summary>
	internal static List<string> ExtractWordImages(string srcPath)
	{
		string pathSeparator;
		if (srcPath.Contains("\\"))
		{
			pathSeparator = "\\";
		}
		else if (srcPath.Contains("/"))
		{
			pathSeparator = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return null;
		}
		char[] separator = pathSeparator.ToCharArray();
		string[] pathParts = srcPath.Split(separator);
		string fileStem = Path.GetFileNameWithoutExtension(pathParts[pathParts.Length - 1]);
		int lastSeparator = srcPath.LastIndexOf(pathSeparator);
		string imageDir = srcPath.Substring(0, lastSeparator) + pathSeparator + fileStem;
		while (Directory.Exists(imageDir))
		{
			imageDir += "_";
		}
		if (!Directory.Exists(imageDir))
		{
			Directory.CreateDirectory(imageDir);
		}
		Console.WriteLine("ExtractWordImages 111");
		try
		{
			FileStream fileStream = new FileStream(srcPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			Aspose.Words.Document document = new Aspose.Words.Document(fileStream);
			fileStream.Close();
			Console.WriteLine("ExtractWordImages 1112");
			// Cleanup runs here and again in CompressWord before the shapes are walked, so both
			// walks go over the same node sequence.
			document.Cleanup();
			Console.WriteLine("ExtractWordImages 1113");
			List<string> imagePaths = new List<string>();
			Console.WriteLine("ExtractWordImages 222");
			Aspose.Words.NodeCollection childNodes = document.GetChildNodes(Aspose.Words.NodeType.Shape, true);
			int imageCount = 0;
			IEnumerator<Aspose.Words.Node> enumerator = childNodes.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Aspose.Words.Drawing.Shape shape = (Aspose.Words.Drawing.Shape)enumerator.Current;
					if (!shape.IsImage)
					{
						continue;
					}
					Console.WriteLine("ExtractImages 333");
					// The extension is the ImageType enum name, so a PNG file ends in ".Png";
					// files are numbered by imageCount from 0.
					string fileName = DateTime.Now.ToString("yyyyMMddhhmmssffff") + imageCount + "." + shape.ImageData.ImageType.ToString();
					string imagePath = imageDir + pathSeparator + fileName;
					string imageType = shape.ImageData.ImageType.ToString().ToLower();
					Console.WriteLine("提取的图片类型：" + imageType);
					// JPEG, BMP and PNG are kept as saved. Other types, such as EMF or WMF, are
					// saved in their own format, reloaded with Aspose.Imaging and written again as
					// .jpg, and only the .jpg path goes into the list; the original-format file
					// stays in the folder until the folder is deleted.
					if (imageType == "jpg" || imageType == "jpeg" || imageType == "bmp" || imageType == "png")
					{
						shape.ImageData.Save(imagePath);
					}
					else
					{
						shape.ImageData.Save(imagePath);
						Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(imagePath);
						Aspose.Imaging.ImageOptions.JpegOptions jpegOptions = new Aspose.Imaging.ImageOptions.JpegOptions();
						string jpegStem = DateTime.Now.ToString("yyyyMMddhhmmssffff") + imageCount;
						imagePath = imageDir + pathSeparator + jpegStem + ".jpg";
						image.Save(imagePath, jpegOptions);
						image.Dispose();
					}
					imagePaths.Add(imagePath);
					Console.WriteLine("提取图片：" + imagePath);
					Console.WriteLine("ExtractImages 444");
					imageCount++;
				}
			}
			finally
			{
				enumerator?.Dispose();
			}
			Console.WriteLine("ExtractImages 555");
			// With no image shapes the empty folder is removed and an empty list is returned,
			// which the compress methods treat as nothing to replace.
			if (imageCount <= 0)
			{
				DeleteDirectory(imageDir);
			}
			Console.WriteLine("提取图片数量：" + imageCount);
			return imagePaths;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Excel counterpart: renders every picture of every worksheet, sheet by sheet and picture by
	/// picture, to a JPEG in a new folder beside the workbook and returns the paths in that order,
	/// which CompressExcel follows when it swaps pictures. Names are "xlsx_" plus the local time
	/// and a running number from 1 with ".jpeg". Null means a missing file, a path without
	/// separators or a failure while rendering.
	/// </summary>
	internal static List<string> ExtractExcelImages(string srcPath)
	{
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return null;
		}
		string pathSeparator;
		if (srcPath.Contains("\\"))
		{
			pathSeparator = "\\";
		}
		else if (srcPath.Contains("/"))
		{
			pathSeparator = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return null;
		}
		char[] separator = pathSeparator.ToCharArray();
		string[] pathParts = srcPath.Split(separator);
		string fileStem = Path.GetFileNameWithoutExtension(pathParts[pathParts.Length - 1]);
		Console.WriteLine("ExtractImages 111");
		int lastSeparator = srcPath.LastIndexOf(pathSeparator);
		string imageDir = srcPath.Substring(0, lastSeparator) + pathSeparator + fileStem;
		while (Directory.Exists(imageDir))
		{
			imageDir += "_";
		}
		Console.WriteLine(imageDir);
		if (!Directory.Exists(imageDir))
		{
			Directory.CreateDirectory(imageDir);
		}
		List<string> imagePaths = new List<string>();
		try
		{
			Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(srcPath);
			int sheetCount = workbook.Worksheets.Count;
			int imageNumber = 1;
			int i = 0;
			while (i < sheetCount)
			{
				Aspose.Cells.Worksheet worksheet = workbook.Worksheets[i];
				int pictureCount = worksheet.Pictures.Count;
				Console.WriteLine("此表图片数量：" + pictureCount);
				int j = 0;
				while (j < pictureCount)
				{
					Aspose.Cells.Drawing.Picture picture = worksheet.Pictures[j];
					string imageType = picture.ImageType.ToString();
					Console.WriteLine("提取的图片类型：" + imageType);
					Aspose.Cells.Rendering.ImageOrPrintOptions imageOrPrintOptions = new Aspose.Cells.Rendering.ImageOrPrintOptions();
					imageOrPrintOptions.ImageType = Aspose.Cells.Drawing.ImageType.Jpeg;
					imageOrPrintOptions.ImageFormat = ImageFormat.Jpeg;
					string fileName = "xlsx_" + DateTime.Now.ToString("yyyyMMddhhmmssffff") + imageNumber + ".jpeg";
					string imagePath = imageDir + pathSeparator + fileName;
					// ToImage renders the picture with the JPEG options, so every extracted file
					// is JPEG whatever the picture's own type.
					picture.ToImage(imagePath, imageOrPrintOptions);
					imagePaths.Add(imagePath);
					imageNumber++;
					j++;
				}
				i++;
			}
			// imageNumber starts at 1, so 1 here means no picture was written and the empty folder
			// is removed.
			if (imageNumber <= 1)
			{
				DeleteDirectory(imageDir);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
		return imagePaths;
	}

	/// <summary>
	/// Recompresses each listed image into the folder of the first path and returns the new paths
	/// in input order, so entry i of the result belongs to entry i of the input. Each output is
	/// named by the local time and a running number from 1 with the source's lowercased extension.
	/// Null or empty input, or a first path without either separator, returns null, as does any
	/// exception.
	/// </summary>
	internal static unsafe List<string> CompressImages(List<string> imagePath, int quality)
	{
		if (imagePath == null)
		{
			Console.WriteLine("imagePath is null");
			return null;
		}
		if (imagePath.Count == 0)
		{
			Console.WriteLine("imagePath is 0");
			return null;
		}
		string pathSeparator;
		if (imagePath[0].Contains("\\"))
		{
			pathSeparator = "\\";
		}
		else if (imagePath[0].Contains("/"))
		{
			pathSeparator = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return null;
		}
		try
		{
			int lastSeparator = imagePath[0].LastIndexOf(pathSeparator);
			string imageDir = imagePath[0].Substring(0, lastSeparator);
			Console.WriteLine("压缩路径：" + imageDir);
			List<string> savePaths = new List<string>();
			int imageNumber = 1;
			foreach (string sourcePath in imagePath)
			{
				Console.WriteLine(sourcePath);
				// CompressImage takes 8-bit string pointers, so both paths are marshalled to ANSI
				// copies in unmanaged memory and freed right after the call.
				IntPtr srcAnsi = Marshal.StringToHGlobalAnsi(sourcePath);
				sbyte* srcFile = (sbyte*)srcAnsi.ToPointer();
				string extension = Path.GetExtension(sourcePath.ToLower());
				string stem = DateTime.Now.ToString("yyyyMMddhhmmssffff") + imageNumber;
				string savePath = imageDir + pathSeparator + stem + extension;
				IntPtr desAnsi = Marshal.StringToHGlobalAnsi(savePath);
				sbyte* desFile = (sbyte*)desAnsi.ToPointer();
				Console.WriteLine("压缩 savePath:" + savePath);
				// Each path is recorded before its compression runs, so a completed loop yields
				// exactly one entry per input.
				savePaths.Add(savePath);
				CompressImage(srcFile, desFile, quality);
				Marshal.FreeHGlobal(srcAnsi);
				Marshal.FreeHGlobal(desAnsi);
				imageNumber++;
			}
			return savePaths;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Compresses the pictures inside a Word document: extracts the image shapes with
	/// ExtractWordImages, recompresses them with CompressImages, reloads the document and puts the
	/// n-th compressed file into the n-th image shape. Both save paths write DOCX with memory
	/// optimisation whatever desFile's extension; a document without images is saved with only
	/// Cleanup applied. Afterwards the extraction folder, taken from the first extracted path, is
	/// deleted. Returns 0 on success and -1 when the source is missing or loading, replacing or
	/// saving throws.
	/// </summary>
	internal static unsafe int CompressWord(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		List<string> imagePaths = ExtractWordImages(srcPath);
		List<string> newImagePaths = CompressImages(imagePaths, quality);
		try
		{
			FileStream fileStream = new FileStream(srcPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			Aspose.Words.Document document = new Aspose.Words.Document(fileStream);
			fileStream.Close();
			document.Cleanup();
			Aspose.Words.Saving.OoxmlSaveOptions ooxmlSaveOptions = new Aspose.Words.Saving.OoxmlSaveOptions();
			ooxmlSaveOptions.MemoryOptimization = true;
			ooxmlSaveOptions.SaveFormat = Aspose.Words.SaveFormat.Docx;
			if (imagePaths != null && imagePaths.Count != 0)
			{
				Aspose.Words.NodeCollection childNodes = document.GetChildNodes(Aspose.Words.NodeType.Shape, true);
				int imageIndex = 0;
				IEnumerator<Aspose.Words.Node> enumerator = childNodes.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Aspose.Words.Drawing.Shape shape = (Aspose.Words.Drawing.Shape)enumerator.Current;
						if (shape.IsImage)
						{
							Console.WriteLine("index:" + imageIndex + "设置回的图片：" + newImagePaths[imageIndex]);
							// The index advances only on image shapes, matching ExtractWordImages,
							// which also numbers only image shapes.
							shape.ImageData.SetImage(newImagePaths[imageIndex]);
							imageIndex++;
						}
					}
				}
				finally
				{
					enumerator?.Dispose();
				}
				document.Save(desPath, ooxmlSaveOptions);
			}
			else
			{
				document.Save(desPath, ooxmlSaveOptions);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		// Nothing was extracted, so there is no folder to delete.
		if (imagePaths == null || imagePaths.Count == 0)
		{
			return 0;
		}
		string pathSeparator;
		if (imagePaths[0].Contains("\\"))
		{
			pathSeparator = "\\";
		}
		else if (imagePaths[0].Contains("/"))
		{
			pathSeparator = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return -1;
		}
		int lastSeparator = imagePaths[0].LastIndexOf(pathSeparator);
		string imageDir = imagePaths[0].Substring(0, lastSeparator);
		Console.WriteLine("delete word file begin");
		// The folder holds both the extracted originals and the compressed copies, and it is
		// removed only after the document has been saved with the new images.
		DeleteDirectory(imageDir);
		Console.WriteLine("delete word file end");
		GC.Collect();
		GC.WaitForPendingFinalizers();
		return 0;
	}

	/// <summary>
	/// Same flow for presentations: images are extracted in presentation.Images order,
	/// recompressed, and entry i of presentation.Images in a freshly loaded copy is replaced with
	/// compressed file i. The result is saved as PPTX whatever desFile's extension, and the
	/// extraction folder is deleted afterwards.
	/// </summary>
	internal static unsafe int CompressPPT(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		List<string> imagePaths = ExtractSlidesImages(srcPath);
		List<string> newImagePaths = CompressImages(imagePaths, quality);
		try
		{
			Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(srcPath);
			if (imagePaths != null && imagePaths.Count != 0)
			{
				int count = presentation.Images.Count;
				int i = 0;
				while (i < count)
				{
					// System.Drawing loads the compressed file as an Image, which ReplaceImage
					// puts in place of the presentation image at the same index.
					FileStream fileStream = new FileStream(newImagePaths[i], FileMode.Open, FileAccess.Read);
					System.Drawing.Image image = System.Drawing.Image.FromStream(fileStream);
					presentation.Images[i].ReplaceImage(image);
					fileStream.Close();
					i++;
				}
				presentation.Save(desPath, Aspose.Slides.Export.SaveFormat.Pptx);
			}
			else
			{
				presentation.Save(desPath, Aspose.Slides.Export.SaveFormat.Pptx);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		if (imagePaths == null || imagePaths.Count == 0)
		{
			return 0;
		}
		string pathSeparator;
		if (imagePaths[0].Contains("\\"))
		{
			pathSeparator = "\\";
		}
		else if (imagePaths[0].Contains("/"))
		{
			pathSeparator = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return -1;
		}
		int lastSeparator = imagePaths[0].LastIndexOf(pathSeparator);
		string imageDir = imagePaths[0].Substring(0, lastSeparator);
		DeleteDirectory(imageDir);
		return 0;
	}

	/// <summary>
	/// Same flow for workbooks: pictures are extracted sheet by sheet, recompressed, and each
	/// sheet's pictures are removed and re-added from the compressed files at their original
	/// upper-left cells, with imageIndex running across sheets in extraction order. The workbook is
	/// saved to desFile in the format its extension selects, and the extraction folder is deleted
	/// afterwards.
	/// </summary>
	internal static unsafe int CompressExcel(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		List<string> imagePaths = ExtractExcelImages(srcPath);
		Console.WriteLine("imagePaths->Count:" + imagePaths?.Count);
		List<string> newImagePaths = CompressImages(imagePaths, quality);
		if (newImagePaths != null)
		{
			Console.WriteLine("newImagePaths->Count:" + newImagePaths.Count);
		}
		try
		{
			Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(srcPath);
			if (imagePaths != null && imagePaths.Count != 0)
			{
				Aspose.Cells.WorksheetCollection worksheets = workbook.Worksheets;
				int count = worksheets.Count;
				Console.WriteLine("worksheets->Count:" + worksheets.Count);
				int imageIndex = 0;
				int i = 0;
				while (i < count)
				{
					Aspose.Cells.Worksheet worksheet = workbook.Worksheets[i];
					int replacedCount = 0;
					int pictureCount = worksheet.Pictures.Count;
					Console.WriteLine("worksheet->Pictures->Count:" + pictureCount);
					int pictureIndex = 0;
					// Each pass works on index 0, because the decrement undoes the previous
					// increment. Removing the front picture and adding its replacement keeps the
					// count constant, and with new pictures appended at the end the front holds
					// the next original: pictures A, B and C become B, C, A', then C, A', B', then
					// A', B', C', and the loop stops when the replaced count reaches 3.
					while (true)
					{
						if (pictureIndex >= pictureCount)
						{
							break;
						}
						Console.WriteLine("111");
						if (worksheet.Pictures.Count == 0)
						{
							break;
						}
						if (pictureIndex != 0)
						{
							pictureIndex--;
						}
						Aspose.Cells.Drawing.Picture picture = worksheet.Pictures[pictureIndex];
						Console.WriteLine("222");
						// Only the upper-left cell is reused for Add; the lower-right cell is read
						// for the log line.
						int upperLeftRow = picture.UpperLeftRow;
						int upperLeftColumn = picture.UpperLeftColumn;
						int lowerRightRow = picture.LowerRightRow;
						int lowerRightColumn = picture.LowerRightColumn;
						worksheet.Pictures.RemoveAt(pictureIndex);
						Console.WriteLine("LeftRow, LeftColumn, RightRow, RightColumn" + upperLeftRow + " " + upperLeftColumn + " " + lowerRightRow + " " + lowerRightColumn);
						Console.WriteLine("newImagePaths[imageIndex]:" + imageIndex + " " + newImagePaths[imageIndex]);
						worksheet.Pictures.Add(upperLeftRow, upperLeftColumn, newImagePaths[imageIndex]);
						imageIndex++;
						replacedCount++;
						// The collection size stays at the original picture count, so this stop
						// fires once every original picture of the sheet has been replaced.
						if (replacedCount == worksheet.Pictures.Count)
						{
							break;
						}
						Console.WriteLine("worksheet->Pictures->Count:" + worksheet.Pictures.Count);
						pictureIndex++;
					}
					i++;
				}
				workbook.Save(desPath);
			}
			else
			{
				workbook.Save(desPath);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		if (imagePaths == null || imagePaths.Count == 0)
		{
			return 0;
		}
		string pathSeparator;
		if (imagePaths[0].Contains("\\"))
		{
			pathSeparator = "\\";
		}
		else if (imagePaths[0].Contains("/"))
		{
			pathSeparator = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return -1;
		}
		int lastSeparator = imagePaths[0].LastIndexOf(pathSeparator);
		string imageDir = imagePaths[0].Substring(0, lastSeparator);
		Console.WriteLine("delete excel file begin");
		DeleteDirectory(imageDir);
		Console.WriteLine("delete excel file end");
		return 0;
	}

	/// <summary>
	/// Walks up from the working directory and returns the "Data\" subfolder of the folder three
	/// levels up, or two levels up when a third does not exist. From C:\a\b\c\d the parent is
	/// C:\a\b\c, the grandparent C:\a\b and the result C:\a\Data\.
	/// </summary>
	internal static string GetDataDir_Data()
	{
		DirectoryInfo grandparent = Directory.GetParent(Directory.GetCurrentDirectory()).Parent;
		string path = null;
		if (grandparent != null)
		{
			DirectoryInfo greatGrandparent = grandparent.Parent;
			if (greatGrandparent != null)
			{
				path = greatGrandparent.FullName;
			}
			else
			{
				path = grandparent.FullName;
			}
		}
		return Path.Combine(path, "Data\\");
	}

	/// <summary>
	/// Inserts srcFile as an image into a throwaway Word document and writes that shape's image
	/// data to desFile. Only the source's existence is checked; insert and save errors reach the
	/// caller.
	/// </summary>
	internal static unsafe int ConvertImage(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		Aspose.Words.DocumentBuilder documentBuilder = new Aspose.Words.DocumentBuilder(new Aspose.Words.Document());
		documentBuilder.InsertImage(srcPath).ImageData.Save(desPath);
		return 0;
	}

	/// <summary>
	/// Loads any format Aspose.Words can read and saves it as DOCX at desFile whatever its
	/// extension; load and save errors are not caught.
	/// </summary>
	internal static unsafe int ConvertFile(sbyte* srcFile, sbyte* desFile)
	{
		string srcPath = new string(srcFile);
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string desPath = new string(desFile);
		new Aspose.Words.Document(srcPath).Save(desPath, Aspose.Words.SaveFormat.Docx);
		return 0;
	}

	internal static unsafe int verify_permissions(sbyte* src_filename, sbyte* dst_filename)
	{
		return 0;
	}
}
