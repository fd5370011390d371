using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// These are entry points for the native host. Paths arrive as ANSI C strings; most routines return
/// 0 on success and -1 on failure, writing the reason to the console.
/// </summary>
internal class Module1
{
	internal static void DeleteDirectory(string dir)
	{
		Console.WriteLine(dir);
		if (!Directory.Exists(dir))
		{
			return;
		}
		string[] fileSystemEntries = Directory.GetFileSystemEntries(dir);
		for (int num = 0; num < fileSystemEntries.Length; num++)
		{
			string path = fileSystemEntries[num];
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			else
			{
				DeleteDirectory(path);
			}
		}
		Directory.Delete(dir, true);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEmptyParagraph(Aspose.Words.Node node)
	{
		if (node != null && node.NodeType == Aspose.Words.NodeType.Paragraph)
		{
			Aspose.Words.Paragraph paragraph = (Aspose.Words.Paragraph)node;
			// A paragraph holding a shape counts as non-empty even when it has no text.
			return string.IsNullOrEmpty(paragraph.ToString(Aspose.Words.SaveFormat.Text).Trim()) && paragraph.GetChildNodes(Aspose.Words.NodeType.Shape, true).Count == 0;
		}
		return false;
	}

	internal static int WordDeleteBlank(string srcFile, string desFile)
	{
		Aspose.Words.Document document = new Aspose.Words.Document(srcFile);
		IEnumerator<Aspose.Words.Node> enumerator = document.GetChildNodes(Aspose.Words.NodeType.Paragraph, true).GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Aspose.Words.Paragraph paragraph = (Aspose.Words.Paragraph)enumerator.Current;
				// A paragraph is removed only when its next sibling is empty too, so a run of n
				// empty paragraphs keeps its last one.
				if (IsEmptyParagraph(paragraph) && IsEmptyParagraph(paragraph.NextSibling))
				{
					paragraph.Remove();
				}
			}
		}
		finally
		{
			enumerator?.Dispose();
		}
		document.Save(desFile);
		return 0;
	}

	internal static unsafe int PDFToDOCX2(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(text);
			// The layout is built before saving so that the saved output reflects the final
			// pagination.
			document.UpdatePageLayout();
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	internal static unsafe int PDFToTXT(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(text);
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine(100.ToString() + "% file converted");
		return 0;
	}

	internal static unsafe int TXTToPDF(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(text);
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine(100.ToString() + "% file converted");
		return 0;
	}

	internal static unsafe int TEXToPDF(sbyte* srcFile, sbyte* desFile)
	{
		return 0;
	}

	internal static unsafe int DOCToPDF(sbyte* srcFile, sbyte* desFile, int limitPages)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(text);
			Aspose.Words.Saving.PdfSaveOptions pdfSaveOptions = new Aspose.Words.Saving.PdfSaveOptions();
			int pageCount = document.PageCount;
			// Zero means all pages. Any other value writes the first limitPages pages, and a value
			// above the page count is rejected with -1.
			if (limitPages <= pageCount && limitPages >= 0)
			{
				if (limitPages != 0)
				{
					pdfSaveOptions.PageIndex = 0;
					pdfSaveOptions.PageCount = limitPages;
				}
				pdfSaveOptions.PageSavingCallback = new HandlePageSavingCallback { PageCount = (limitPages != 0) ? limitPages : pageCount };
				document.UpdatePageLayout();
				document.Save(text2, pdfSaveOptions);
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
		Console.WriteLine(100.ToString() + "% file converted");
		return 0;
	}

	internal static unsafe int XLSToPDF(sbyte* srcFile, sbyte* desFile, int limitPages)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(text);
			Aspose.Cells.PdfSaveOptions pdfSaveOptions = new Aspose.Cells.PdfSaveOptions();
			// Each worksheet is rendered as one PDF page with all its columns, so limitPages below
			// counts sheets, not printed pages.
			pdfSaveOptions.AllColumnsInOnePagePerSheet = true;
			pdfSaveOptions.OnePagePerSheet = true;
			pdfSaveOptions.PageSavingCallback = new ExcelPageSavingCallback();
			int count = workbook.Worksheets.Count;
			// The limit is checked against the sheet count because each sheet becomes exactly one
			// page.
			if (limitPages <= count && limitPages >= 0)
			{
				if (limitPages != 0)
				{
					pdfSaveOptions.PageIndex = 0;
					pdfSaveOptions.PageCount = limitPages;
				}
				workbook.Save(text2, pdfSaveOptions);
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

	internal static string SplitPPT(string srcFile, int startnum, int endnum)
	{
		if (!File.Exists(srcFile))
		{
			Console.WriteLine("srcFile no exists");
			return "";
		}
		Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(srcFile);
		Aspose.Slides.Presentation presentation2 = new Aspose.Slides.Presentation();
		// A new presentation starts with one blank slide. It is removed so the output holds only
		// the cloned slides.
		presentation2.Slides.RemoveAt(0);
		int num = startnum;
		while (num < endnum)
		{
			// The slides copied are indices startnum through endnum - 1.
			presentation2.Slides.AddClone(presentation.Slides[num]);
			num++;
		}
		string text = Path.GetExtension(srcFile).ToLower();
		// The output name is just the timestamp plus the extension, relative to the current
		// directory. Sources other than .ppt are saved as .pptx.
		if (text != ".ppt")
		{
			text = ".pptx";
		}
		string text2 = DateTime.Now.ToString("yyyyMMddhhmmssffff") + text;
		if (text == ".pptx")
		{
			presentation2.Save(text2, Aspose.Slides.Export.SaveFormat.Pptx);
		}
		else if (text == ".ppt")
		{
			presentation2.Save(text2, Aspose.Slides.Export.SaveFormat.Ppt);
		}
		return text2;
	}

	internal static unsafe int PPTToPDF(sbyte* srcFile, sbyte* desFile, int limitPages)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(text);
			int count = presentation.Slides.Count;
			// The unsigned cast folds the negative check into the upper bound, because -1 becomes
			// a very large value and fails. limitPages must therefore lie in 0..10 and must not
			// exceed the slide count.
			if (limitPages <= count && (uint)limitPages <= 10u)
			{
				if (limitPages == 0)
				{
					Aspose.Slides.Export.PdfOptions pdfOptions = new Aspose.Slides.Export.PdfOptions();
					pdfOptions.ProgressCallback = new ExportProgressHandler();
					presentation.Save(text2, Aspose.Slides.Export.SaveFormat.Pdf, pdfOptions);
				}
				else
				{
					// The clipped copy is written to a temporary file, converted, and then
					// deleted.
					string text3 = SplitPPT(text, 0, limitPages);
					Aspose.Slides.Presentation presentation2 = new Aspose.Slides.Presentation(text3);
					Aspose.Slides.Export.PdfOptions pdfOptions2 = new Aspose.Slides.Export.PdfOptions();
					pdfOptions2.ProgressCallback = new ExportProgressHandler();
					if (text3 != "")
					{
						presentation2.Save(text2, Aspose.Slides.Export.SaveFormat.Pdf, pdfOptions2);
					}
					if (File.Exists(text3))
					{
						File.Delete(text3);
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

	internal static unsafe int HTMLToPDF(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document();
			// The blank document is emptied so that the appended content, keeping its own
			// formatting, makes up the whole result.
			document.RemoveAllChildren();
			Aspose.Words.Document document2 = new Aspose.Words.Document(text);
			document.AppendDocument(document2, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine(100.ToString() + "% file converted");
		return 0;
	}

	internal static unsafe int ConvertPDFPagesToPNG(sbyte* srcFile, sbyte* fileDirectory, int limitPages)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(fileDirectory);
		if (!Directory.Exists(text2))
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
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			if (limitPages == 0)
			{
				limitPages = document.Pages.Count;
			}
			// Page numbers are 1-based. Zero was already replaced by the full page count above.
			for (int i = 1; i <= limitPages; i++)
			{
				FileStream fileStream = new FileStream(text2 + "\\image" + i + "_" + "out" + ".png", FileMode.Create);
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

	internal static unsafe int JPGToPDF(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document();
			Aspose.Pdf.Page page = document.Pages.Add();
			double width = document.Pages[1].GetPageRect(false).Width;
			double height = document.Pages[1].GetPageRect(false).Height;
			FileStream fileStream = new FileStream(text, FileMode.Open, FileAccess.Read);
			byte[] array = new byte[(int)fileStream.Length];
			long length = fileStream.Length;
			fileStream.Read(array, 0, int.Parse(length.ToString()));
			MemoryStream memoryStream = new MemoryStream(array);
			Bitmap bitmap = new Bitmap(memoryStream);
			Aspose.Pdf.Image image = new Aspose.Pdf.Image();
			image.FixWidth = width;
			// The image keeps its aspect ratio at full page width. For example, an 800x600 bitmap
			// on a 595-wide page gets height 600*595/800 = 446.25.
			double num = (double)bitmap.Height * width;
			image.FixHeight = num / (double)bitmap.Width;
			// When the scaled height fits, the leftover height is split evenly into top and bottom
			// margins. Otherwise the image is fitted to the page height and centred horizontally.
			if (height >= image.FixHeight)
			{
				page.PageInfo.Margin.Bottom = (height - image.FixHeight) * 0.5;
				page.PageInfo.Margin.Top = (height - image.FixHeight) * 0.5;
				page.PageInfo.Margin.Left = 0.0;
				page.PageInfo.Margin.Right = 0.0;
			}
			else
			{
				// For example, a 600x1200 bitmap on a 595x842 page gets width 600*842/1200 = 421,
				// with side margins of (595-421)/2 = 87 each.
				double num2 = (double)bitmap.Width * height;
				image.FixWidth = num2 / (double)bitmap.Height;
				image.FixHeight = height;
				page.PageInfo.Margin.Bottom = 0.0;
				page.PageInfo.Margin.Top = 0.0;
				page.PageInfo.Margin.Left = (width - image.FixWidth) * 0.5;
				page.PageInfo.Margin.Right = (width - image.FixWidth) * 0.5;
			}
			page.Paragraphs.Add(image);
			// The image reads from memoryStream, so that stream must stay open until the Save
			// below.
			image.ImageStream = memoryStream;
			document.Save(text2);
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

	internal static unsafe int PDFToJPGs(sbyte* srcFile, sbyte* fileDirectory, int limitPages)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(fileDirectory);
		if (!Directory.Exists(text2))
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
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			if (limitPages == 0)
			{
				limitPages = document.Pages.Count;
			}
			for (int i = 1; i <= limitPages; i++)
			{
				FileStream fileStream = new FileStream(text2 + "\\image" + i + "_" + "out" + ".jpg", FileMode.Create);
				new Aspose.Pdf.Devices.JpegDevice(new Aspose.Pdf.Devices.Resolution(100), 100).Process(document.Pages[i], fileStream);
				fileStream.Close();
				// Progress is printed after each page. For example, page 3 of 12 prints 25.
				Console.WriteLine((int)((double)i / (double)limitPages * 100.0) + "% file converted");
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	internal static unsafe int Imageinsertpdf(sbyte* srcFile, sbyte* desFile, sbyte* image)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(image);
		if (!File.Exists(text2))
		{
			Console.WriteLine("image no exists");
			return -1;
		}
		string fileName = new string(desFile);
		Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
		Aspose.Pdf.Page page = document.Pages[1];
		FileStream fileStream = new FileStream(text2, FileMode.Open);
		page.Resources.Images.Add(fileStream);
		// GSave and GRestore bracket the matrix change so that later page content is drawn without
		// it.
		page.Contents.Add(new Aspose.Pdf.Operators.GSave());
		Aspose.Pdf.Rectangle rectangle = new Aspose.Pdf.Rectangle(100.0, 100.0, 200.0, 200.0);
		// The matrix [w 0 0 h x y] scales the unit image square to 100x100 points and moves it to
		// (100,100), so the image fills that rectangle.
		double[] array = new double[6]
		{
			rectangle.URX - rectangle.LLX,
			0.0,
			0.0,
			rectangle.URY - rectangle.LLY,
			rectangle.LLX,
			rectangle.LLY
		};
		Aspose.Pdf.Matrix matrix = new Aspose.Pdf.Matrix(array);
		page.Contents.Add(new Aspose.Pdf.Operators.ConcatenateMatrix(matrix));
		// Image collections are 1-based, so Count is the index of the image just added.
		Aspose.Pdf.XImage xImage = page.Resources.Images[page.Resources.Images.Count];
		page.Contents.Add(new Aspose.Pdf.Operators.Do(xImage.Name));
		page.Contents.Add(new Aspose.Pdf.Operators.GRestore());
		document.Save(fileName);
		fileStream.Close();
		return 0;
	}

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

	internal static unsafe int OptimizePDF(sbyte* srcFile, sbyte* desFile, sbyte* compressType)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(compressType);
		string text3 = new string(desFile);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			Aspose.Pdf.Optimization.OptimizationOptions optimizationOptions = new Aspose.Pdf.Optimization.OptimizationOptions();
			// There are three levels. "clear" uses quality 70. "standard" adds stream and object
			// cleanup and private-info removal at quality 50. "lessen" also caps images at 150
			// dpi, unembeds fonts and flattens form fields at quality 10. Any other value saves
			// the document unchanged.
			if (text2 == "clear")
			{
				optimizationOptions.ImageCompressionOptions.CompressImages = true;
				optimizationOptions.ImageCompressionOptions.ImageQuality = 70;
				document.OptimizeResources(optimizationOptions);
			}
			else if (text2 == "standard")
			{
				optimizationOptions.LinkDuplcateStreams = true;
				optimizationOptions.RemoveUnusedObjects = true;
				optimizationOptions.RemoveUnusedStreams = true;
				optimizationOptions.RemovePrivateInfo = true;
				optimizationOptions.ImageCompressionOptions.CompressImages = true;
				optimizationOptions.ImageCompressionOptions.ImageQuality = 50;
				document.OptimizeResources(optimizationOptions);
			}
			else if (text2 == "lessen")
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
			document.Save(text3);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	internal static unsafe int SplitPDF(sbyte* srcFile, sbyte* fileDirectory, int beginPageNum, int endPageNum, int splitType)
	{
		string text = new string(srcFile);
		char[] separator = "\\".ToCharArray();
		string[] array = text.Split(separator);
		// The stem is taken after the last backslash and used to name each output piece.
		string fileStem = Path.GetFileNameWithoutExtension(array[array.Length - 1]);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		// Both page numbers are 1-based and inclusive. Zero or negative values fall through to the
		// message at the end.
		if (beginPageNum > 0 && endPageNum > 0)
		{
			if (endPageNum < beginPageNum)
			{
				Console.WriteLine("endPageNum < beginPageNum");
				return -1;
			}
			string text2 = new string(fileDirectory);
			if (!Directory.Exists(text2))
			{
				Console.WriteLine("fileDirectory no exists");
				return -1;
			}
			try
			{
				Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
				if (endPageNum > document.Pages.Count)
				{
					Console.WriteLine("endPageNum out pagenum");
					return -1;
				}
				if (splitType == 0)
				{
					// Output files are numbered from 1, whatever the source page numbers are.
					int num = 1;
					IEnumerator<Aspose.Pdf.Page> enumerator = document.Pages.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							Aspose.Pdf.Page current = enumerator.Current;
							Aspose.Pdf.Document document2 = new Aspose.Pdf.Document();
							int number = current.Number;
							if (number >= beginPageNum && number <= endPageNum)
							{
								document2.Pages.Add(current);
								document2.Save(text2 + "\\" + fileStem + "+爱拍PDF拆分+" + num + ".pdf");
								num++;
							}
						}
						return 0;
					}
					finally
					{
						enumerator?.Dispose();
					}
				}
				if (splitType == 1)
				{
					Aspose.Pdf.Document document3 = new Aspose.Pdf.Document();
					IEnumerator<Aspose.Pdf.Page> enumerator = document.Pages.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							Aspose.Pdf.Page current2 = enumerator.Current;
							int number2 = current2.Number;
							if (number2 >= beginPageNum && number2 <= endPageNum)
							{
								document3.Pages.Add(current2);
							}
						}
					}
					finally
					{
						enumerator?.Dispose();
					}
					string str = DateTime.Now.ToString("yyyyMMddhhmmssffff");
					document3.Save(text2 + "\\" + str + ".pdf");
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

	internal static unsafe int SplitSinglePDF(sbyte* srcFile, sbyte* desFile, int beginPageNum, int endPageNum)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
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
			string text2 = new string(desFile);
			try
			{
				Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
				if (endPageNum > document.Pages.Count)
				{
					Console.WriteLine("endPageNum out pagenum");
					return -1;
				}
				Aspose.Pdf.Document document2 = new Aspose.Pdf.Document();
				IEnumerator<Aspose.Pdf.Page> enumerator = document.Pages.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Aspose.Pdf.Page current = enumerator.Current;
						int number = current.Number;
						if (number >= beginPageNum && number <= endPageNum)
						{
							document2.Pages.Add(current);
						}
					}
				}
				finally
				{
					enumerator?.Dispose();
				}
				document2.Save(text2);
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

	internal static unsafe int SplitMultiplePDF(sbyte* srcFile, sbyte* fileDirectory, int pageCount)
	{
		string text = new string(srcFile);
		char[] separator = "\\".ToCharArray();
		string[] array = text.Split(separator);
		string fileStem = Path.GetFileNameWithoutExtension(array[array.Length - 1]);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(fileDirectory);
		if (!Directory.Exists(text2))
		{
			Console.WriteLine("fileDirectory no exists");
			return -1;
		}
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			int num = 1;
			Aspose.Pdf.Document document2 = new Aspose.Pdf.Document();
			IEnumerator<Aspose.Pdf.Page> enumerator = document.Pages.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Aspose.Pdf.Page current = enumerator.Current;
					int number = current.Number;
					document2.Pages.Add(current);
					// A piece is written every pageCount pages, and the page-count check writes
					// the remainder. For example, 10 pages with pageCount 4 gives pieces of pages
					// 1-4, 5-8 and 9-10. A pageCount of zero raises a division error, which is
					// reported as -1.
					if (number % pageCount == 0)
					{
						Console.WriteLine("pagenum:" + number);
						Console.WriteLine("pageCount:" + pageCount);
						Console.WriteLine("pagenum % pageCount:" + (number % pageCount));
						document2.Save(text2 + "\\" + fileStem + "+爱拍PDF拆分+" + num + ".pdf");
						document2 = new Aspose.Pdf.Document();
						num++;
					}
					if (number == document.Pages.Count && number % pageCount != 0)
					{
						document2.Save(text2 + "\\" + fileStem + "+爱拍PDF拆分+" + num + ".pdf");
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

	internal static unsafe int EncryptPDF(sbyte* srcFile, sbyte* desFile, sbyte* password)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Pdf.Facades.PdfFileInfo pdfFileInfo = new Aspose.Pdf.Facades.PdfFileInfo(text);
			// An already encrypted file is refused with -1 and no message.
			if (pdfFileInfo.IsEncrypted)
			{
				return -1;
			}
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			// Every permission is removed except screen-reader access and printing. The same
			// password serves as both user and owner password.
			Aspose.Pdf.Facades.DocumentPrivilege forbidAll = Aspose.Pdf.Facades.DocumentPrivilege.ForbidAll;
			forbidAll.AllowScreenReaders = true;
			forbidAll.AllowPrint = true;
			string pwd = new string(password);
			document.Encrypt(pwd, pwd, forbidAll, Aspose.Pdf.CryptoAlgorithm.AESx256, false);
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file Encrypted");
		return 0;
	}

	internal static unsafe int DecryptPDF(sbyte* srcFile, sbyte* desFile, sbyte* password)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		string pwd = new string(password);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text, pwd);
			if (document == null)
			{
				Console.WriteLine("DecryptPDF failed");
				return -1;
			}
			document.Decrypt();
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine("100% file Decrypted, Success or not, Check whether the file exists");
		return 0;
	}

	internal static unsafe int ExtractPDFImages(sbyte* srcFile, sbyte* fileDirectory)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(fileDirectory);
		if (!Directory.Exists(text2))
		{
			Console.WriteLine("fileDirectory no exists");
			return -1;
		}
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			int num = 1;
			int count = document.Pages.Count;
			for (int i = num; i <= count; i++)
			{
				int num2 = 1;
				int count2 = document.Pages[i].Resources.Images.Count;
				for (int j = num2; j <= count2; j++)
				{
					Aspose.Pdf.XImage xImage = document.Pages[i].Resources.Images[j];
					FileStream fileStream = new FileStream(text2 + "\\" + i + "-" + j + "_" + "output.jpg", FileMode.Create);
					xImage.Save(fileStream, ImageFormat.Jpeg);
					fileStream.Close();
				}
				Console.WriteLine((int)((double)i / (double)document.Pages.Count * 100.0) + "% file converted");
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	internal static unsafe int RemovePDFImages(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			int num = 1;
			while (num <= document.Pages.Count)
			{
				document.Pages[num].Resources.Images.Delete();
				Console.WriteLine((int)((double)num / (double)document.Pages.Count * 100.0) + "% file deleted");
				num++;
			}
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	internal static unsafe int PDFAddWordWatermark(sbyte* srcFile, sbyte* desFile, sbyte* watermark, int argbColor, sbyte* typeface, double fontSize, double rotation, double opacity, int textPosition)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		string text3 = new string(watermark);
		string familyName = new string(typeface);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				Aspose.Pdf.WatermarkArtifact watermarkArtifact = new Aspose.Pdf.WatermarkArtifact();
				Aspose.Pdf.Text.TextState textState = new Aspose.Pdf.Text.TextState();
				textState.FontSize = (float)fontSize;
				textState.ForegroundColor = Aspose.Pdf.Color.DarkRed;
				Color color = Color.FromArgb(argbColor);
				// The alpha of the passed colour is replaced with 128 before conversion.
				Aspose.Pdf.Color foregroundColor = Aspose.Pdf.Color.FromRgb(Color.FromArgb(128, color));
				textState.ForegroundColor = foregroundColor;
				textState.Font = Aspose.Pdf.Text.FontRepository.FindFont(familyName);
				watermarkArtifact.SetTextAndState(text3, textState);
				// 360 is folded to 0 so that the 0-degree branches below apply.
				if (rotation == 360.0)
				{
					rotation = 0.0;
				}
				double value = Math.Abs(rotation);
				// Text width is estimated as one font size per character, so 8 characters at 24 pt
				// gives 192.
				double num = (double)text3.Length * fontSize;
				Console.WriteLine("watermarkWidth:" + num);
				double num2 = value * (Math.PI / 180.0);
				double num3 = Math.Abs(Math.Sin(num2) * num);
				double num4 = Math.Abs(Math.Cos(num2) * num);
				Console.WriteLine("top left:" + num3 + " " + num4);
				int num5 = 0;
				// The top offset depends on the angle. 0 or 180 uses 50 points, 90 or 270 uses the
				// full text length, and any other angle uses the vertical extent
				// sin(angle)*length. For example, 10 characters at size 20 and 30 degrees gives
				// length 200 and top 100.
				num5 = ((!(rotation == 0.0) && !(rotation == 180.0) && !(rotation == 360.0)) ? ((!(rotation == 90.0) && !(rotation == 270.0)) ? ((int)num3) : ((int)num)) : 50);
				Console.WriteLine("topmargin:" + num5);
				int num6 = 0;
				// The left offset is 50 for angles from 0 to 90 and from 270 to 360. It is the
				// full length at 180, and the horizontal extent cos(angle)*length at other angles.
				if ((rotation >= 0.0 && rotation <= 90.0) || (rotation >= 270.0 && rotation < 360.0))
				{
					num6 = 50;
				}
				else if (rotation != 180.0 && rotation != 360.0)
				{
					num6 = (int)num4;
				}
				else
				{
					num6 = (int)num;
				}
				Console.WriteLine("leftmargin:" + num6);
				watermarkArtifact.Rotation = rotation;
				watermarkArtifact.Opacity = opacity;
				watermarkArtifact.IsBackground = false;
				Aspose.Pdf.Point point = null;
				double width = document.Pages[i].GetPageRect(false).Width;
				double height = document.Pages[i].GetPageRect(false).Height;
				// Positions 1 to 9 form a 3x3 grid read row by row: 1-3 are top, 4-6 middle, 7-9
				// bottom, each running left, centre, right. Any other value leaves the artifact at
				// its default placement.
				switch (textPosition)
				{
				case 1:
					if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
					{
						point = new Aspose.Pdf.Point((double)num6, height - 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point((double)num6, height - 50.0);
					}
					else if (rotation == 0.0)
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.LeftMargin = num6;
						watermarkArtifact.TopMargin = num5;
					}
					else
					{
						point = new Aspose.Pdf.Point((double)num6, height - (double)num5);
					}
					// At 0 degrees, alignment and margins place the artifact, so no Position is
					// set.
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				case 2:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num4 * 0.5, height - 50.0);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + num4 * 0.5 - 50.0, height - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + num4 * 0.5, height - (double)num5);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num4 * 0.5, height - (double)num5);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, height - (double)num5);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, height - 50.0);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num * 0.5 + (double)num6 - 50.0, height - (double)num5);
					}
					else if (rotation == 0.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num * 0.5 + (double)num6, height - (double)num5 - 50.0);
					}
					else
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num * 0.5 + (double)num6, height - (double)num5);
					}
					watermarkArtifact.Position = point;
					break;
				case 3:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width - num4, height - 50.0);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height - (double)num5);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width - num4, height - (double)num5);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height - (double)num5);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height - 50.0);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width - num - 50.0 + (double)num6, height - (double)num5);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.RightMargin = 50.0;
						watermarkArtifact.TopMargin = num5;
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				case 4:
					if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
					{
						point = new Aspose.Pdf.Point((double)num6, height * 0.5 + 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point((double)num6, height * 0.5 - 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point((double)num6, height * 0.5 - num5 / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point((double)num6, height * 0.5 - num5 / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point((double)num6, num5 / 2 + height * 0.5);
					}
					else
					{
						point = new Aspose.Pdf.Point((double)num6, height * 0.5 - (double)num5);
					}
					watermarkArtifact.Position = point;
					break;
				case 5:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num4 * 0.5, num5 / 2 + height * 0.5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + num4 * 0.5 - 50.0, num5 / 2 + height * 0.5);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + num4 * 0.5, height * 0.5 - num5 / 2);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num4 * 0.5, height * 0.5 - num5 / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, height * 0.5 - num5 / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, num5 / 2 + height * 0.5);
					}
					else if (rotation == 0.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num * 0.5 + (double)num6, height * 0.5 - (double)num5);
					}
					else
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num * 0.5 + (double)num6 - 50.0, height * 0.5 - (double)num5);
					}
					watermarkArtifact.Position = point;
					break;
				case 6:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width - num4, num5 / 2 + height * 0.5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, num5 / 2 + height * 0.5);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height * 0.5 - num5 / 2);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width - num4, height * 0.5 - num5 / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, height * 0.5 - num5 / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, num5 / 2 + height * 0.5);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, num5 / 2 + height * 0.5 + 25.0);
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
				case 7:
					if (rotation != 0.0 && rotation != 180.0 && rotation != 270.0 && rotation != 360.0)
					{
						if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
						{
							point = new Aspose.Pdf.Point((double)num6, (double)(num5 + 50));
						}
						else
						{
							point = new Aspose.Pdf.Point((double)num6, 50.0);
						}
					}
					else
					{
						point = new Aspose.Pdf.Point((double)num6, (double)num5);
					}
					watermarkArtifact.Position = point;
					break;
				case 8:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num4 * 0.5, (double)num5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + num4 * 0.5 - 50.0, (double)num5);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + num4 * 0.5, 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num4 * 0.5, 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5, (double)num5);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width * 0.5 + num * 0.5 - 25.0, (double)(num5 + 50));
					}
					else
					{
						point = new Aspose.Pdf.Point(width * 0.5 - num * 0.5 + (double)num6, (double)(num5 - 50));
					}
					watermarkArtifact.Position = point;
					break;
				case 9:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width - num4, (double)num5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, (double)num5);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width - num4, 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, (double)num5);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width - 50.0, (double)num5);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Bottom;
						watermarkArtifact.RightMargin = 50.0;
						watermarkArtifact.BottomMargin = num5;
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				}
				document.Pages[i].Artifacts.Add(watermarkArtifact);
				Console.WriteLine((int)((double)i / (double)document.Pages.Count * 100.0) + "% file converted");
				i++;
			}
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	internal static unsafe int PDFAddImageWatermark1(sbyte* srcFile, sbyte* desFile, sbyte* watermark, double rotation, double opacity, int textPosition)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		string text3 = new string(watermark);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			int width = new Bitmap(text3).Width;
			int i = 1;
			while (i <= document.Pages.Count)
			{
				Aspose.Pdf.BackgroundArtifact backgroundArtifact = new Aspose.Pdf.BackgroundArtifact();
				FileStream fileStream = File.OpenRead(text3);
				backgroundArtifact.BackgroundImage = fileStream;
				backgroundArtifact.Opacity = opacity;
				backgroundArtifact.Rotation = rotation;
				backgroundArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
				backgroundArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
				// Positions 1 to 9 form a 3x3 grid read row by row, 50 points from the nearest edges.
				// Any other value centres the image.
				if (textPosition >= 1 && textPosition <= 9)
				{
					backgroundArtifact.ArtifactHorizontalAlignment = new Aspose.Pdf.HorizontalAlignment[3]
					{
						Aspose.Pdf.HorizontalAlignment.Left,
						Aspose.Pdf.HorizontalAlignment.Center,
						Aspose.Pdf.HorizontalAlignment.Right
					}[(textPosition - 1) % 3];
					backgroundArtifact.ArtifactVerticalAlignment = new Aspose.Pdf.VerticalAlignment[3]
					{
						Aspose.Pdf.VerticalAlignment.Top,
						Aspose.Pdf.VerticalAlignment.Center,
						Aspose.Pdf.VerticalAlignment.Bottom
					}[(textPosition - 1) / 3];
					backgroundArtifact.LeftMargin = 50.0;
					backgroundArtifact.TopMargin = 50.0;
					backgroundArtifact.RightMargin = 50.0;
					backgroundArtifact.BottomMargin = 50.0;
				}
				backgroundArtifact.IsBackground = false;
				document.Pages[i].Artifacts.Add(backgroundArtifact);
				Console.WriteLine((int)((double)i / (double)document.Pages.Count * 100.0) + "% file converted");
				i++;
			}
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Returns a new stream positioned at 0 that holds the watermarked PDF, or null on any
	/// exception.
	/// </summary>
	internal static Stream AddImgSingleWatermark(Stream pdfStream, string imgPath, double imageZoom, double rotation, double opacity, int imagePosition)
	{
		try
		{
			if (rotation == 360.0)
			{
				rotation = 0.0;
			}
			double value = Math.Abs(rotation);
			Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(imgPath);
			int width = image.Width;
			double num = (double)image.Height * imageZoom;
			double num2 = (double)width * imageZoom;
			// The image is resized by the zoom factor, so 400x200 at 0.5 becomes 200x100.
			image.Resize((int)num2, (int)num, Aspose.Imaging.ResizeType.HighQualityResample);
			string text = DateTime.Now.ToString("yyyyMMddhhmmssffff");
			// The resized copy goes to a timestamped file under the roaming application data
			// folder. It is read back through fileStream for every page and deleted after the last
			// page.
			string text2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\roaming\\EvnoniaPDF";
			if (!Directory.Exists(text2))
			{
				Directory.CreateDirectory(text2);
			}
			string text3 = text2 + "\\" + text + ".jpg";
			image.Save(text3);
			image.Dispose();
			image = null;
			double num3 = value * (Math.PI / 180.0);
			double num4 = Math.Abs(Math.Sin(num3)) * num2;
			FileStream fileStream = File.OpenRead(text3);
			Console.WriteLine("width2:" + num2);
			Console.WriteLine("height2:" + num);
			Console.WriteLine("top:" + num4);
			double num5 = Math.Abs(Math.Cos(num3) * num2);
			Console.WriteLine("left:" + num5);
			int num6 = 0;
			// These are the same angle rules as the text watermark, using the scaled image width
			// in place of the text length.
			num6 = ((!(rotation == 0.0) && !(rotation == 180.0) && !(rotation == 360.0)) ? ((!(rotation == 90.0) && !(rotation == 270.0)) ? ((int)num4) : ((int)num2)) : 50);
			Console.WriteLine("topmargin:" + num6);
			int num7 = 0;
			if ((rotation >= 0.0 && rotation <= 90.0) || (rotation >= 270.0 && rotation < 360.0))
			{
				num7 = 50;
			}
			else if (rotation != 180.0 && rotation != 360.0)
			{
				num7 = (int)num5;
			}
			else
			{
				num7 = (int)num2;
			}
			Console.WriteLine("leftmargin:" + num7);
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(pdfStream);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				double width2 = document.Pages[i].GetPageRect(false).Width;
				double height2 = document.Pages[i].GetPageRect(false).Height;
				Aspose.Pdf.WatermarkArtifact watermarkArtifact = new Aspose.Pdf.WatermarkArtifact();
				watermarkArtifact.SetImage(fileStream);
				watermarkArtifact.Rotation = rotation;
				watermarkArtifact.Opacity = opacity;
				watermarkArtifact.IsBackground = false;
				Aspose.Pdf.Point point = null;
				switch (imagePosition)
				{
				case 1:
					if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
					{
						point = new Aspose.Pdf.Point((double)num7, height2 - 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point((double)num7, height2 - 50.0);
					}
					else if (rotation == 0.0)
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.LeftMargin = num7;
						watermarkArtifact.TopMargin = num6;
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.LeftMargin = num7;
						watermarkArtifact.TopMargin = num6;
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.LeftMargin = num7 + 50;
						watermarkArtifact.TopMargin = num6 - 50;
					}
					else
					{
						point = new Aspose.Pdf.Point((double)num7, height2 - (double)num6);
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				case 2:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num5 * 0.5, height2 - 50.0);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 + num5 * 0.5 - 25.0, height2 - 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num5 * 0.5, height2 - (double)num6 - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 + num5 * 0.5 + 50.0, height2 - (double)num6 - 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5, height2 - (double)num6);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5, height2 - 50.0);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num2 * 0.5 + (double)num7 - 50.0, height2 - (double)num6);
					}
					else if (rotation == 0.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num2 * 0.5 + (double)num7, height2 - (double)num6 - 50.0);
					}
					else
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num2 * 0.5 + (double)num7, height2 - (double)num6);
					}
					watermarkArtifact.Position = point;
					break;
				case 3:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width2 - num5 - 50.0, height2 - 50.0);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, height2 - 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width2 - num5 - 50.0, height2 - (double)num6 - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, height2 - (double)num6);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, height2 - (double)num6);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, height2 - 50.0);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width2 - num2 - 50.0 + (double)num7, height2 - (double)num6);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Top;
						watermarkArtifact.RightMargin = 50.0;
						watermarkArtifact.TopMargin = num6;
					}
					if (rotation != 0.0)
					{
						watermarkArtifact.Position = point;
					}
					break;
				case 4:
					if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
					{
						point = new Aspose.Pdf.Point((double)num7, height2 * 0.5 + 50.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point((double)num7, height2 * 0.5 - num6 / 2);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point((double)(num7 + 50), height2 * 0.5 - 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point((double)num7, height2 * 0.5 - num6 / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point((double)num7, num6 / 2 + height2 * 0.5);
					}
					else
					{
						point = new Aspose.Pdf.Point((double)num7, height2 * 0.5 - (double)num6);
					}
					watermarkArtifact.Position = point;
					break;
				case 5:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num5 * 0.5, num6 / 2 + height2 * 0.5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 + num5 * 0.5 - 25.0, num6 / 2 + height2 * 0.5);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num5 * 0.5 + (double)num7, height2 * 0.5 - num6 / 2 - 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 + num5 * 0.5, height2 * 0.5 - num6 / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5, height2 * 0.5 - num6 / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5, num6 / 2 + height2 * 0.5);
					}
					else if (rotation == 0.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num2 * 0.5 + (double)num7, height2 * 0.5 - (double)num6);
					}
					else
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num2 * 0.5 + (double)num7 - 50.0, height2 * 0.5 - (double)num6);
					}
					watermarkArtifact.Position = point;
					break;
				case 6:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width2 - num5 - 50.0, num6 / 2 + height2 * 0.5);
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, num6 / 2 + height2 * 0.5 + 25.0);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width2 - num5 - 50.0, height2 * 0.5 - num6 / 2);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, height2 * 0.5 - num6 / 2);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, height2 * 0.5 - num6 / 2);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, num6 / 2 + height2 * 0.5);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, num6 / 2 + height2 * 0.5 + 25.0);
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
				case 7:
					if (rotation != 0.0 && rotation != 180.0 && rotation != 270.0 && rotation != 360.0)
					{
						if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
						{
							point = new Aspose.Pdf.Point((double)num7, (double)(num6 + 50));
						}
						else if (rotation > 90.0 && rotation < 180.0)
						{
							point = new Aspose.Pdf.Point((double)(num7 + 50), 50.0);
						}
						else
						{
							point = new Aspose.Pdf.Point((double)num7, 50.0);
						}
					}
					else
					{
						point = new Aspose.Pdf.Point((double)num7, (double)num6);
					}
					watermarkArtifact.Position = point;
					break;
				case 8:
					if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 + num5 * 0.5 - 25.0, (double)(num6 + 50));
					}
					else if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num5 * 0.5 - 25.0, (double)num6);
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num5 * 0.5 + (double)num7, 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5, 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5, (double)num6);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 + num2 * 0.5 - 25.0, (double)(num6 + 50));
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 + num5 * 0.5, 50.0);
					}
					else
					{
						point = new Aspose.Pdf.Point(width2 * 0.5 - num2 * 0.5 + (double)num7, (double)(num6 - 50));
					}
					watermarkArtifact.Position = point;
					break;
				case 9:
					if (rotation > 270.0 && rotation < 360.0)
					{
						point = new Aspose.Pdf.Point(width2 - num5 - 50.0, (double)(num6 + 50));
					}
					else if (rotation > 180.0 && rotation < 270.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, (double)(num6 + 50));
					}
					else if (rotation > 0.0 && rotation < 90.0)
					{
						point = new Aspose.Pdf.Point(width2 - num5 - 50.0, 50.0);
					}
					else if (rotation > 90.0 && rotation < 180.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, 50.0);
					}
					else if (rotation == 90.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, 50.0);
					}
					else if (rotation == 270.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, (double)num6);
					}
					else if (rotation == 180.0)
					{
						point = new Aspose.Pdf.Point(width2 - 50.0, (double)num6);
					}
					else
					{
						watermarkArtifact.ArtifactHorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right;
						watermarkArtifact.ArtifactVerticalAlignment = Aspose.Pdf.VerticalAlignment.Bottom;
						watermarkArtifact.RightMargin = 50.0;
						watermarkArtifact.BottomMargin = num6;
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
			fileStream.Close();
			if (File.Exists(text3))
			{
				File.Delete(text3);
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

	internal static unsafe int PDFAddImageWatermark(sbyte* srcFile, sbyte* desFile, sbyte* watermark, double imageZoom, double rotation, double opacity, int imagePosition)
	{
		string text = new string(srcFile);
		string text2 = new string(desFile);
		string path = new string(watermark);
		FileStream fileStream2 = File.OpenRead(text);
		Stream stream = AddImgSingleWatermark(fileStream2, path, imageZoom, rotation, opacity, imagePosition);
		fileStream2.Close();
		if (stream == null)
		{
			return -1;
		}
		FileStream fileStream = new FileStream(text2, FileMode.Create);
		stream.CopyTo(fileStream);
		stream.Close();
		fileStream.Close();
		return 0;
	}

	internal static unsafe int PDFAddImageWatermark1(sbyte* srcFile, sbyte* desFile, sbyte* watermark, double imageZoom, double rotation, double opacity, int imagePosition)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		string text3 = new string(watermark);
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				Aspose.Pdf.ImageStamp imageStamp = new Aspose.Pdf.ImageStamp(text3);
				imageStamp.Background = true;
				imageStamp.HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Center;
				imageStamp.VerticalAlignment = Aspose.Pdf.VerticalAlignment.Center;
				imageStamp.Zoom = imageZoom;
				int num = (int)imageStamp.Width;
				double height;
				double width = document.Pages[i].GetPageRect(false).Width;
				height = document.Pages[i].GetPageRect(false).Height;
				// Each case sets one grid cell with a 50-point margin from the nearest edges.
				// Unknown values centre the stamp.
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
				// Only exact 90, 180 and 270 rotate the stamp. Any other angle leaves it
				// unrotated.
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
				imageStamp.Background = false;
				document.Pages[i].AddStamp(imageStamp);
				Console.WriteLine((int)((double)i / (double)document.Pages.Count * 100.0) + "% file converted");
				i++;
			}
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Tiles the text across every page and returns a new stream positioned at 0, or null on any
	/// exception. The tile counts are derived from the first page only.
	/// </summary>
	internal static Stream AddTextWatermarkTile(Stream pdfStream, string watermarkText, float fontSize, Aspose.Pdf.Color fontColor, string typeface, double rotation, double opacity, double density)
	{
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(pdfStream);
			double value = Math.Abs(rotation);
			float num = (float)((double)watermarkText.Length * (double)fontSize);
			double num2 = value * (Math.PI / 180.0);
			double num3 = Math.Sin(num2) * (double)num;
			double num4 = Math.Cos(num2) * (double)num;
			double width = document.Pages[1].GetPageRect(false).Width;
			double height = document.Pages[1].GetPageRect(false).Height;
			// The tile counts come from the page height divided by the rotated text extent, times
			// density. For example, height 842, rotation 30 and length 200 give an extent of 100,
			// so 8.42*density rows.
			int num5 = (int)(height / num3 * density);
			int num6 = (int)(height / num4 * density);
			// At 0 degrees the sine is zero and the division above gives infinity, so the counts
			// are recomputed from the font size and text length.
			if (rotation == 0.0)
			{
				num5 = (int)(height / (double)fontSize * density);
				num6 = (int)(height / (double)num * density);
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
				while (j <= num6)
				{
					// The same artifact object is re-added with new margins for every cell.
					watermarkArtifact.LeftMargin = width / (double)num6 * (double)(j - 1) + (double)fontSize;
					int k = 1;
					while (k <= num5)
					{
						watermarkArtifact.TopMargin = height / (double)num5 * (double)(k - 1);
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

	internal static Stream AddTextWatermarkCustom(Stream pdfStream, string watermarkText, float fontSize, Aspose.Pdf.Color fontColor, string typeface, double rotation, double opacity, int watermarkRowNum, int watermarkColumnNum)
	{
		try
		{
			double value = Math.Abs(rotation);
			float num = (float)((double)watermarkText.Length * (double)fontSize);
			double num2 = value * (Math.PI / 180.0);
			double num3 = Math.Abs(Math.Sin(num2) * (double)num);
			Console.WriteLine(num3);
			float num4 = (float)((double)watermarkText.Length * (double)fontSize);
			Console.WriteLine(num4);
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
				// The column step is the page width divided by the column count, but never
				// narrower than the text. For example, width 595 with 4 columns gives 148, and
				// text 200 long widens the step to 200.
				int num5 = (int)(width / (double)watermarkColumnNum);
				if ((double)num4 >= (double)(float)num5)
				{
					num5 = (int)(double)num4;
				}
				// A 1x1 grid places a single centred copy.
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
						if (rotation != 0.0 && rotation != 360.0)
						{
							if (rotation == 180.0)
							{
								if (j == 1)
								{
									watermarkArtifact.LeftMargin = num5;
								}
								else
								{
									watermarkArtifact.LeftMargin = (double)(float)(j - 1) * (double)fontSize + (float)(j * num5);
								}
							}
							else if (rotation == 90.0 || rotation == 270.0)
							{
								if (j == 1)
								{
									watermarkArtifact.LeftMargin = width / (double)watermarkColumnNum * 0.0 + (double)fontSize;
								}
								else
								{
									watermarkArtifact.LeftMargin = width / (double)watermarkColumnNum * (double)(j - 1) + 20.0;
								}
							}
							else
							{
								watermarkArtifact.LeftMargin = (float)((j - 1) * num5) + (double)fontSize;
							}
						}
						else
						{
							watermarkArtifact.LeftMargin = (float)((j - 1) * num5) + (double)fontSize;
						}
						int num6 = 1;
						while (num6 <= watermarkRowNum)
						{
							if (rotation != 0.0 && rotation != 180.0 && rotation != 360.0)
							{
								if (rotation != 90.0 && rotation != 270.0)
								{
									if (rotation > 180.0 && rotation < 360.0)
									{
										watermarkArtifact.TopMargin = num6 * 100 - 100;
									}
									else
									{
										watermarkArtifact.TopMargin = height / (double)watermarkRowNum * (double)(num6 - 1) + num3;
									}
								}
								else
								{
									watermarkArtifact.TopMargin = (double)(float)(num6 - 1) * (double)num4 + 30.0;
								}
							}
							else
							{
								watermarkArtifact.TopMargin = height / (double)watermarkRowNum * (double)(num6 - 1) + 50.0;
							}
							document.Pages[i].Artifacts.Add(watermarkArtifact);
							num6++;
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

	internal static unsafe int CustomTextWatermark(sbyte* intputPdf, sbyte* outputPdf, sbyte* watermarkText, float fontSize, int argbColor, sbyte* typeface, double rotation, double opacity)
	{
		string text = new string(intputPdf);
		string text2 = new string(outputPdf);
		string text3 = new string(watermarkText);
		string familyName = new string(typeface);
		Color color2 = Color.FromArgb(argbColor);
		Aspose.Pdf.Color fontColor = Aspose.Pdf.Color.FromRgb(Color.FromArgb(128, color2));
		// The grid is fixed at 6 rows and 4 columns.
		FileStream fileStream2 = File.OpenRead(text);
		Stream stream = AddTextWatermarkCustom(fileStream2, text3, fontSize, fontColor, familyName, rotation, opacity, 6, 4);
		fileStream2.Close();
		if (stream == null)
		{
			return -1;
		}
		FileStream fileStream = new FileStream(text2, FileMode.Create);
		stream.CopyTo(fileStream);
		stream.Close();
		fileStream.Close();
		return 0;
	}

	internal static Stream AddImgWatermarkCustom(Stream pdfStream, string imgPath, double imageZoom, double rotation, double opacity, int watermarkRowNum, int watermarkColumnNum)
	{
		try
		{
			double value = Math.Abs(rotation);
			Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(imgPath);
			int width = image.Width;
			double num = (double)image.Height * imageZoom;
			double num2 = (double)width * imageZoom;
			image.Resize((int)num2, (int)num, Aspose.Imaging.ResizeType.HighQualityResample);
			string text = DateTime.Now.ToString("yyyyMMddhhmmssffff");
			string text2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\roaming\\EvnoniaPDF";
			if (!Directory.Exists(text2))
			{
				Directory.CreateDirectory(text2);
			}
			string text3 = text2 + "\\" + text + ".jpg";
			image.Save(text3);
			image.Dispose();
			image = null;
			double num3 = value * (Math.PI / 180.0);
			double num4 = Math.Abs(Math.Sin(num3)) * num2;
			FileStream fileStream = File.OpenRead(text3);
			Console.WriteLine("width2:" + num2);
			Console.WriteLine("height2:" + num);
			Console.WriteLine("top:" + num4);
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(pdfStream);
			int i = 1;
			while (i <= document.Pages.Count)
			{
				double width2 = document.Pages[i].GetPageRect(false).Width;
				double height2 = document.Pages[i].GetPageRect(false).Height;
				Aspose.Pdf.WatermarkArtifact watermarkArtifact = new Aspose.Pdf.WatermarkArtifact();
				watermarkArtifact.SetImage(fileStream);
				watermarkArtifact.Rotation = rotation;
				watermarkArtifact.Opacity = opacity;
				watermarkArtifact.IsBackground = false;
				// Cell sizes come from the page split into columns and rows, widened to the scaled
				// image size when that is larger.
				int num5 = (int)(width2 / (double)watermarkColumnNum);
				int num6 = (int)(height2 / (double)watermarkRowNum);
				if (num2 >= (double)num5)
				{
					num5 = (int)num2;
				}
				if (num >= (double)num6)
				{
					num6 = (int)num;
				}
				Console.WriteLine("columnMargin:" + num5);
				Console.WriteLine("rowMargin:" + num6);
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
						if (rotation != 0.0 && rotation != 360.0)
						{
							if (rotation == 180.0)
							{
								watermarkArtifact.LeftMargin = j * num2 + 20.0;
							}
							else if (rotation == 90.0 || rotation == 270.0)
							{
								if (j == 1)
								{
									watermarkArtifact.LeftMargin = 100.0;
								}
								else
								{
									watermarkArtifact.LeftMargin = (double)((j - 1) * num5 + 100);
								}
							}
							else if ((rotation > 90.0 && rotation < 180.0) || (rotation > 180.0 && rotation < 270.0))
							{
								if (num2 >= width2 / (double)watermarkColumnNum)
								{
									watermarkArtifact.LeftMargin = (double)((j - 1) * num5 + 300);
								}
								else
								{
									watermarkArtifact.LeftMargin = (j - 1) * num5 + num2;
								}
							}
							else if (num >= height2 / (double)watermarkRowNum)
							{
								watermarkArtifact.LeftMargin = (double)((j - 1) * num5 + 150);
							}
							else
							{
								watermarkArtifact.LeftMargin = (j - 1) * num5 + num;
							}
						}
						else
						{
							watermarkArtifact.LeftMargin = (j - 1) * num2 + 20.0;
						}
						int num7 = 1;
						while (num7 <= watermarkRowNum)
						{
							if (rotation != 0.0 && rotation != 360.0)
							{
								if (rotation == 180.0)
								{
									watermarkArtifact.TopMargin = (double)((num7 - 1) * num6);
								}
								else if (rotation == 90.0 || rotation == 270.0)
								{
									watermarkArtifact.TopMargin = (num7 - 1) * num2 + 20.0;
								}
								else if ((rotation > 180.0 && rotation < 270.0) || (rotation > 270.0 && rotation < 360.0))
								{
									watermarkArtifact.TopMargin = (double)((num7 - 1) * num6);
								}
								else if (num >= height2 / (double)watermarkRowNum)
								{
									watermarkArtifact.TopMargin = (double)((num7 - 1) * num6);
								}
								else
								{
									watermarkArtifact.TopMargin = (num7 - 1) * num6 + num4;
								}
							}
							else
							{
								watermarkArtifact.TopMargin = (double)((num7 - 1) * num6 + 20);
							}
							document.Pages[i].Artifacts.Add(watermarkArtifact);
							num7++;
						}
						j++;
					}
				}
				i++;
			}
			fileStream.Close();
			if (File.Exists(text3))
			{
				File.Delete(text3);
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

	internal static Stream AddImgWatermarkTile(Stream pdfStream, string imgPath, double rotation, double opacity, double density)
	{
		try
		{
			Aspose.Pdf.Document document = new Aspose.Pdf.Document(pdfStream);
			double value = Math.Abs(rotation);
			Console.WriteLine(value);
			Bitmap bitmap = new Bitmap(imgPath);
			int width = bitmap.Width;
			int height = bitmap.Height;
			bitmap.Dispose();
			double num = value * (Math.PI / 180.0);
			double num2 = width;
			double num3 = Math.Sin(num) * num2;
			double num4 = Math.Cos(num) * num2;
			double width2 = document.Pages[1].GetPageRect(false).Width;
			double height2 = document.Pages[1].GetPageRect(false).Height;
			int num5 = (int)(height2 / num3 * density);
			int num6 = (int)(height2 / num4 * density);
			if (rotation == 0.0)
			{
				// At 0 degrees the sine is zero, so the row and column counts use the bitmap
				// height and width instead.
				num5 = (int)(height2 / (double)height * density);
				num6 = (int)(height2 / num2 * density);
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
				while (j <= num6)
				{
					watermarkArtifact.LeftMargin = width2 / (double)num6 * (double)(j - 1) + (double)height;
					int k = 1;
					while (k <= num5)
					{
						watermarkArtifact.TopMargin = height2 / (double)num5 * (double)(k - 1) + num3;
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

	internal static unsafe int CustomImageWatermark(sbyte* intputPdf, sbyte* outputPdf, sbyte* watermarkImage, double imageZoom, double rotation, double opacity)
	{
		string text = new string(intputPdf);
		string text2 = new string(outputPdf);
		string path = new string(watermarkImage);
		// The grid is fixed at 6 rows and 3 columns.
		FileStream fileStream2 = File.OpenRead(text);
		Stream stream = AddImgWatermarkCustom(fileStream2, path, imageZoom, rotation, opacity, 6, 3);
		fileStream2.Close();
		if (stream == null)
		{
			return -1;
		}
		FileStream fileStream = new FileStream(text2, FileMode.Create);
		stream.CopyTo(fileStream);
		stream.Close();
		fileStream.Close();
		return 0;
	}

	internal static unsafe int PDFInsertPDF(sbyte* srcFile, int insertLocation, sbyte* portFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(portFile);
		if (!File.Exists(text2))
		{
			Console.WriteLine("portFile no exists");
			return -1;
		}
		try
		{
			int count = new Aspose.Pdf.Document(text2).Pages.Count;
			string outputFile = new string(desFile);
			new Aspose.Pdf.Facades.PdfFileEditor().Insert(text, insertLocation, text2, 1, count, outputFile);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine(100.ToString() + "% file inserted");
		return 0;
	}

	internal static unsafe int GetFilePages(sbyte* srcFile)
	{
		string text = new string(srcFile);
		Console.WriteLine(text);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		// The extension is lowercased, so .PDF and .pdf both match.
		string text2 = Path.GetExtension(text).ToLower();
		int result = 0;
		try
		{
			// The count means Word pages, slides, worksheets or PDF pages, depending on the type.
			// Any other extension gives 0.
			if (!(text2 == ".doc") && !(text2 == ".docx"))
			{
				if (!(text2 == ".ppt") && !(text2 == ".pptx"))
				{
					if (!(text2 == ".xls") && !(text2 == ".xlsx"))
					{
						if (text2 == ".pdf")
						{
							result = new Aspose.Pdf.Document(text).Pages.Count;
						}
					}
					else
					{
						result = new Aspose.Cells.Workbook(text).Worksheets.Count;
					}
				}
				else
				{
					result = new Aspose.Slides.Presentation(text).Slides.Count;
				}
			}
			else
			{
				result = new Aspose.Words.Document(text).PageCount;
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		return result;
	}

	internal static unsafe int DocToTXT(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		if (Path.GetExtension(text2) != ".txt")
		{
			Console.WriteLine("outfile fileFormat not right");
			return -1;
		}
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(text);
			document.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		Console.WriteLine(100.ToString() + "% file converted");
		return 0;
	}

	internal static unsafe int PDFIsEncrypted(sbyte* srcFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		try
		{
			return new Aspose.Pdf.Facades.PdfFileInfo(text).IsEncrypted ? 1 : 0;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
	}

	internal static unsafe int FileIsEncrypted(sbyte* srcFile)
	{
		int result = 0;
		bool flag = true;
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		// The extension is compared as it stands, so upper-case extensions fall through to "not
		// supported".
		string text2 = Path.GetExtension(text);
		try
		{
			if (!(text2 == ".doc") && !(text2 == ".docx"))
			{
				if (!(text2 == ".xls") && !(text2 == ".xlsx"))
				{
					if (!(text2 == ".ppt") && !(text2 == ".pptx"))
					{
						if (text2 == ".pdf")
						{
							result = (new Aspose.Pdf.Facades.PdfFileInfo(text).IsEncrypted ? 1 : 0);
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
						Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(text, loadOptions);
						// Write protection also counts as encrypted for presentations.
						result = (((presentation.ProtectionManager.IsEncrypted == flag) || (presentation.ProtectionManager.IsWriteProtected == flag)) ? 1 : 0);
					}
				}
				else
				{
					result = (Aspose.Cells.FileFormatUtil.DetectFileFormat(text).IsEncrypted ? 1 : 0);
				}
			}
			else
			{
				result = (Aspose.Words.FileFormatUtil.DetectFileFormat(text).IsEncrypted ? 1 : 0);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			Console.WriteLine(ex.GetType());
			// Slides reports a password-protected file by throwing, and that case is counted as
			// encrypted.
			if ("Aspose.Slides.InvalidPasswordException" == ex.GetType().ToString())
			{
				return 1;
			}
			return -1;
		}
		return result;
	}

	internal static unsafe int FileIsBad(sbyte* srcFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		// Encrypted files are reported as not bad, since they cannot be opened here without a
		// password.
		int num = FileIsEncrypted(srcFile);
		if (num == 1)
		{
			return 0;
		}
		string text2 = Path.GetExtension(text);
		try
		{
			if (!(text2 == ".doc") && !(text2 == ".docx"))
			{
				if (!(text2 == ".xls") && !(text2 == ".xlsx"))
				{
					if (!(text2 == ".ppt") && !(text2 == ".pptx"))
					{
						// Loading is the check. If the library opens the file it is not bad, and
						// any exception returns 1.
						if (text2 == ".pdf")
						{
							Aspose.Pdf.Document document = new Aspose.Pdf.Document(text);
							return 0;
						}
						Console.WriteLine("srcFile format not supported");
						return -1;
					}
					Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(text);
				}
				else
				{
					Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(text);
				}
			}
			else
			{
				Aspose.Words.Document document2 = new Aspose.Words.Document(text);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return 1;
		}
		return 0;
	}

	internal static unsafe int DocToEXCEL(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		string str = DateTime.Now.ToString("yyyyMMddhhmmssffff");
		string text3 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\roaming\\EvnoniaPDF";
		if (!Directory.Exists(text3))
		{
			Directory.CreateDirectory(text3);
		}
		string text4 = text3 + "\\" + str + ".html";
		try
		{
			Aspose.Words.Document document = new Aspose.Words.Document(text);
			// The Word document goes through a temporary HTML file that the spreadsheet library
			// then loads. The temporary file is deleted only when conversion succeeds.
			document.Save(text4, Aspose.Words.SaveFormat.Html);
			Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(text4);
			workbook.Save(text2);
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		if (File.Exists(text4))
		{
			File.Delete(text4);
		}
		return 0;
	}

	internal static unsafe int CompressGIF(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		try
		{
			FileStream fileStream = new FileStream(text, FileMode.Open, FileAccess.Read);
			Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(fileStream);
			Aspose.Imaging.ImageOptions.GifOptions gifOptions = new Aspose.Imaging.ImageOptions.GifOptions();
			gifOptions.IsPaletteSorted = false;
			gifOptions.DoPaletteCorrection = false;
			// MaxDiff grows as quality drops. Quality 100 gives 0, 80 gives 100, and 0 gives 500.
			gifOptions.MaxDiff = (100 - quality) * 5;
			gifOptions.ColorResolution = 7;
			gifOptions.Palette = Aspose.Imaging.ColorPaletteHelper.GetCloseImagePalette((Aspose.Imaging.RasterImage)image, 256);
			image.Save(text2, gifOptions);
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

	internal static unsafe int ImageTojpeg(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string path = new string(desFile);
		try
		{
			Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(text);
			Aspose.Imaging.ImageOptions.JpegOptions jpegOptions = new Aspose.Imaging.ImageOptions.JpegOptions();
			image.Save(path, jpegOptions);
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

	internal static unsafe int CompressImage(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		string text3 = Path.GetExtension(text).ToLower();
		FileStream fileStream = new FileStream(text, FileMode.Open, FileAccess.Read);
		Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(fileStream);
		try
		{
			if (!(text3 == ".jpg") && !(text3 == ".jpeg"))
			{
				if (text3 == ".bmp")
				{
					List<Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>> list = new List<Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>>();
					list.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rgb, 1));
					list.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rgb, 4));
					list.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rgb, 8));
					list.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rle8, 8));
					list.Add(new Tuple<Aspose.Imaging.FileFormats.Bmp.BitmapCompression, int>(Aspose.Imaging.FileFormats.Bmp.BitmapCompression.Rle4, 4));
					int item = list[0].Item2;
					Aspose.Imaging.FileFormats.Bmp.BitmapCompression item2 = list[0].Item1;
					Aspose.Imaging.ImageOptions.BmpOptions bmpOptions = new Aspose.Imaging.ImageOptions.BmpOptions();
					bmpOptions.Compression = item2;
					bmpOptions.BitsPerPixel = item;
					// The palette size is 2 raised to the bits per pixel. Only the first entry in
					// the list (Rgb, 1 bit) is used, so the palette has 1 << 1 = 2 colours.
					bmpOptions.Palette = Aspose.Imaging.ColorPaletteHelper.GetCloseImagePalette((Aspose.Imaging.RasterImage)image, 1 << item);
					image.Save(text2, bmpOptions);
				}
				else if (text3 == ".png")
				{
					Aspose.Imaging.ImageOptions.PngOptions pngOptions = new Aspose.Imaging.ImageOptions.PngOptions();
					// The compression level falls as quality rises. Integer division means quality
					// 90 and 95 both give 10 - 9 = 1, and quality 30 gives 7.
					pngOptions.CompressionLevel = 10 - quality / 10;
					pngOptions.Progressive = true;
					pngOptions.ColorType = Aspose.Imaging.FileFormats.Png.PngColorType.IndexedColor;
					pngOptions.Palette = Aspose.Imaging.ColorPaletteHelper.GetCloseImagePalette((Aspose.Imaging.RasterImage)image, 32);
					image.Save(text2, pngOptions);
				}
				else if (text3 == ".gif")
				{
					// A GIF is reopened from its path and passed the same quality.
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
				image.Save(text2, jpegOptions);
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
		// The forced collection lets finalizers of the released image objects run before the host
		// continues.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		return 0;
	}

	internal static ImageFormat GetImageFormat(string ImageType)
	{
		ImageFormat result = ImageFormat.Jpeg;
		if (ImageType == "jpeg")
		{
			result = ImageFormat.Jpeg;
		}
		else if (ImageType == "emf")
		{
			result = ImageFormat.Emf;
		}
		else if (ImageType == "bmp")
		{
			result = ImageFormat.Bmp;
		}
		else if (ImageType == "png")
		{
			result = ImageFormat.Png;
		}
		else if (ImageType == "wmf")
		{
			result = ImageFormat.Wmf;
		}
		else if (ImageType == "gif")
		{
			result = ImageFormat.Gif;
		}
		return result;
	}

	internal static List<string> ExtractSlidesImages(string srcPath)
	{
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return null;
		}
		string text;
		// The separator is taken from the path itself. A bare file name containing neither
		// separator is rejected.
		if (srcPath.Contains("\\"))
		{
			text = "\\";
		}
		else if (srcPath.Contains("/"))
		{
			text = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return null;
		}
		char[] separator = text.ToCharArray();
		string[] array = srcPath.Split(separator);
		string fileStem = Path.GetFileNameWithoutExtension(array[array.Length - 1]);
		Console.WriteLine("ExtractImages 111");
		int num = srcPath.LastIndexOf(text);
		// Images go into a folder named after the file stem next to the source, so C:\a\deck.pptx
		// gives C:\a\deck. The folder is deleted afterwards, so a name already taken gets
		// underscores appended until it is new.
		string text2 = srcPath.Substring(0, num) + text + fileStem;
		while (Directory.Exists(text2))
		{
			text2 += "_";
		}
		Console.WriteLine(text2);
		List<string> list = new List<string>();
		if (!Directory.Exists(text2))
		{
			Directory.CreateDirectory(text2);
		}
		try
		{
			Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(srcPath);
			int count = presentation.Images.Count;
			Aspose.Slides.IPPImage iPPImage = null;
			ImageFormat imageFormat = ImageFormat.Jpeg;
			int num2 = 1;
			string text3 = "";
			string text4 = "Image_";
			IEnumerator<Aspose.Slides.IPPImage> enumerator = presentation.Images.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					iPPImage = enumerator.Current;
					text3 = iPPImage.ContentType;
					text3 = text3.Remove(0, text3.IndexOf("/") + 1);
					imageFormat = GetImageFormat(text3);
					string str = DateTime.Now.ToString("yyyyMMddhhmmssffff");
					string text5 = text4 + str + num2 + "." + text3;
					string text6 = text2 + text + text5;
					iPPImage.SystemImage.Save(text6, imageFormat);
					list.Add(text6);
					num2++;
				}
			}
			finally
			{
				enumerator?.Dispose();
			}
			// num2 starts at 1, so a value of 1 or less means no image was saved and the empty
			// folder is removed.
			if (num2 <= 1)
			{
				DeleteDirectory(text2);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
		return list;
	}

	internal static List<string> ExtractWordImages(string srcPath)
	{
		string text;
		if (srcPath.Contains("\\"))
		{
			text = "\\";
		}
		else if (srcPath.Contains("/"))
		{
			text = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return null;
		}
		char[] separator = text.ToCharArray();
		string[] array = srcPath.Split(separator);
		string fileStem = Path.GetFileNameWithoutExtension(array[array.Length - 1]);
		int num = srcPath.LastIndexOf(text);
		string text2 = srcPath.Substring(0, num) + text + fileStem;
		while (Directory.Exists(text2))
		{
			text2 += "_";
		}
		if (!Directory.Exists(text2))
		{
			Directory.CreateDirectory(text2);
		}
		Console.WriteLine("ExtractWordImages 111");
		try
		{
			FileStream fileStream = new FileStream(srcPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			Aspose.Words.Document document = new Aspose.Words.Document(fileStream);
			fileStream.Close();
			Console.WriteLine("ExtractWordImages 1112");
			document.Cleanup();
			Console.WriteLine("ExtractWordImages 1113");
			List<string> list = new List<string>();
			Console.WriteLine("ExtractWordImages 222");
			Aspose.Words.NodeCollection childNodes = document.GetChildNodes(Aspose.Words.NodeType.Shape, true);
			int num2 = 0;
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
					// A timestamp plus a counter keeps names distinct when several images are
					// saved in the same tick.
					string text3 = DateTime.Now.ToString("yyyyMMddhhmmssffff") + num2 + "." + shape.ImageData.ImageType.ToString();
					string text4 = text2 + text + text3;
					string text5 = shape.ImageData.ImageType.ToString().ToLower();
					Console.WriteLine("提取的图片类型：" + text5);
					// Other image types are first saved as they are and then re-encoded to JPEG.
					// The returned path is the JPEG one.
					if (text5 == "jpg" || text5 == "jpeg" || text5 == "bmp" || text5 == "png")
					{
						shape.ImageData.Save(text4);
					}
					else
					{
						shape.ImageData.Save(text4);
						Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(text4);
						Aspose.Imaging.ImageOptions.JpegOptions jpegOptions = new Aspose.Imaging.ImageOptions.JpegOptions();
						string str = DateTime.Now.ToString("yyyyMMddhhmmssffff") + num2;
						text4 = text2 + text + str + ".jpg";
						image.Save(text4, jpegOptions);
						image.Dispose();
					}
					list.Add(text4);
					Console.WriteLine("提取图片：" + text4);
					Console.WriteLine("ExtractImages 444");
					num2++;
				}
			}
			finally
			{
				enumerator?.Dispose();
			}
			Console.WriteLine("ExtractImages 555");
			if (num2 <= 0)
			{
				DeleteDirectory(text2);
			}
			Console.WriteLine("提取图片数量：" + num2);
			return list;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	internal static List<string> ExtractExcelImages(string srcPath)
	{
		if (!File.Exists(srcPath))
		{
			Console.WriteLine("srcFile no exists");
			return null;
		}
		string text;
		if (srcPath.Contains("\\"))
		{
			text = "\\";
		}
		else if (srcPath.Contains("/"))
		{
			text = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return null;
		}
		char[] separator = text.ToCharArray();
		string[] array = srcPath.Split(separator);
		string fileStem = Path.GetFileNameWithoutExtension(array[array.Length - 1]);
		Console.WriteLine("ExtractImages 111");
		int num = srcPath.LastIndexOf(text);
		string text2 = srcPath.Substring(0, num) + text + fileStem;
		while (Directory.Exists(text2))
		{
			text2 += "_";
		}
		Console.WriteLine(text2);
		if (!Directory.Exists(text2))
		{
			Directory.CreateDirectory(text2);
		}
		List<string> list = new List<string>();
		try
		{
			Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(srcPath);
			int count = workbook.Worksheets.Count;
			int num2 = 1;
			int i = 0;
			int num3 = count;
			while (i < num3)
			{
				Aspose.Cells.Worksheet worksheet = workbook.Worksheets[i];
				int count2 = worksheet.Pictures.Count;
				Console.WriteLine("此表图片数量：" + count2);
				int j = 0;
				int num4 = count2;
				while (j < num4)
				{
					Aspose.Cells.Drawing.Picture picture = worksheet.Pictures[j];
					string text3 = picture.ImageType.ToString();
					Console.WriteLine("提取的图片类型：" + text3);
					Aspose.Cells.Rendering.ImageOrPrintOptions imageOrPrintOptions = new Aspose.Cells.Rendering.ImageOrPrintOptions();
					imageOrPrintOptions.ImageType = Aspose.Cells.Drawing.ImageType.Jpeg;
					imageOrPrintOptions.ImageFormat = ImageFormat.Jpeg;
					string text4 = "xlsx_" + DateTime.Now.ToString("yyyyMMddhhmmssffff") + num2 + ".jpeg";
					string text5 = text2 + text + text4;
					picture.ToImage(text5, imageOrPrintOptions);
					list.Add(text5);
					num2++;
					j++;
				}
				i++;
			}
			if (num2 <= 1)
			{
				DeleteDirectory(text2);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
		return list;
	}

	/// <summary>
	/// Compresses each listed image into the folder of the first path and returns the new paths in
	/// the same order as the input.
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
		string text;
		if (imagePath[0].Contains("\\"))
		{
			text = "\\";
		}
		else if (imagePath[0].Contains("/"))
		{
			text = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return null;
		}
		try
		{
			// New names are a timestamp, a 1-based counter and the original extension.
			int num = imagePath[0].LastIndexOf(text);
			string arg = imagePath[0].Substring(0, num);
			Console.WriteLine("压缩路径：" + arg);
			List<string> list = new List<string>();
			int num2 = 1;
			foreach (string item in imagePath)
			{
				Console.WriteLine(item);
				// The paths are turned into unmanaged ANSI strings to call the pointer-based
				// CompressImage.
				IntPtr intPtr = Marshal.StringToHGlobalAnsi(item);
				void* pointer = intPtr.ToPointer();
				string text2 = Path.GetExtension(item.ToLower());
				string str = DateTime.Now.ToString("yyyyMMddhhmmssffff") + num2;
				string text3 = arg + text + str + text2;
				IntPtr intPtr2 = Marshal.StringToHGlobalAnsi(text3);
				sbyte* pointer2 = (sbyte*)intPtr2.ToPointer();
				Console.WriteLine("压缩 savePath:" + text3);
				list.Add(text3);
				CompressImage((sbyte*)pointer, pointer2, quality);
				Marshal.FreeHGlobal(intPtr);
				Marshal.FreeHGlobal(intPtr2);
				num2++;
			}
			return list;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	internal static unsafe int CompressWord(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		List<string> list = ExtractWordImages(text);
		List<string> list2 = CompressImages(list, quality);
		try
		{
			FileStream fileStream = new FileStream(text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			Aspose.Words.Document document = new Aspose.Words.Document(fileStream);
			fileStream.Close();
			document.Cleanup();
			Aspose.Words.Saving.OoxmlSaveOptions ooxmlSaveOptions = new Aspose.Words.Saving.OoxmlSaveOptions();
			ooxmlSaveOptions.MemoryOptimization = true;
			ooxmlSaveOptions.SaveFormat = Aspose.Words.SaveFormat.Docx;
			// Shapes are walked in the same order as in ExtractWordImages, so the nth image maps
			// to the nth compressed file.
			if (list != null && list.Count != 0)
			{
				Aspose.Words.NodeCollection childNodes = document.GetChildNodes(Aspose.Words.NodeType.Shape, true);
				int num = 0;
				IEnumerator<Aspose.Words.Node> enumerator = childNodes.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Aspose.Words.Drawing.Shape shape = (Aspose.Words.Drawing.Shape)enumerator.Current;
						if (shape.IsImage)
						{
							Console.WriteLine("index:" + num + "设置回的图片：" + list2[num]);
							shape.ImageData.SetImage(list2[num]);
							num++;
						}
					}
				}
				finally
				{
					enumerator?.Dispose();
				}
				document.Save(text2, ooxmlSaveOptions);
			}
			else
			{
				document.Save(text2, ooxmlSaveOptions);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		if (list == null || list.Count == 0)
		{
			return 0;
		}
		string text3;
		if (list[0].Contains("\\"))
		{
			text3 = "\\";
		}
		else if (list[0].Contains("/"))
		{
			text3 = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return -1;
		}
		int num2 = list[0].LastIndexOf(text3);
		string str = list[0].Substring(0, num2);
		Console.WriteLine("delete word file begin");
		// This removes the whole extraction folder, compressed copies included, after the document
		// is saved.
		DeleteDirectory(str);
		Console.WriteLine("delete word file end");
		GC.Collect();
		GC.WaitForPendingFinalizers();
		return 0;
	}

	internal static unsafe int CompressPPT(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		List<string> list = ExtractSlidesImages(text);
		List<string> list2 = CompressImages(list, quality);
		try
		{
			Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(text);
			if (list != null && list.Count != 0)
			{
				// Images are replaced by index, matching the order ExtractSlidesImages listed
				// them.
				int count = presentation.Images.Count;
				int i = 0;
				int num = count;
				while (i < num)
				{
					FileStream fileStream = new FileStream(list2[i], FileMode.Open, FileAccess.Read);
					System.Drawing.Image image = System.Drawing.Image.FromStream(fileStream);
					presentation.Images[i].ReplaceImage(image);
					fileStream.Close();
					i++;
				}
				// The output is always written as PPTX, whatever the source format.
				presentation.Save(text2, Aspose.Slides.Export.SaveFormat.Pptx);
			}
			else
			{
				presentation.Save(text2, Aspose.Slides.Export.SaveFormat.Pptx);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		if (list == null || list.Count == 0)
		{
			return 0;
		}
		string text3;
		if (list[0].Contains("\\"))
		{
			text3 = "\\";
		}
		else if (list[0].Contains("/"))
		{
			text3 = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return -1;
		}
		int num2 = list[0].LastIndexOf(text3);
		string dir = list[0].Substring(0, num2);
		DeleteDirectory(dir);
		return 0;
	}

	internal static unsafe int CompressExcel(sbyte* srcFile, sbyte* desFile, int quality)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		List<string> list = ExtractExcelImages(text);
		Console.WriteLine("imagePaths->Count:" + list?.Count);
		List<string> list2 = CompressImages(list, quality);
		if (list2 != null)
		{
			Console.WriteLine("newImagePaths->Count:" + list2.Count);
		}
		try
		{
			Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(text);
			if (list != null && list.Count != 0)
			{
				Aspose.Cells.WorksheetCollection worksheets = workbook.Worksheets;
				int count = worksheets.Count;
				Console.WriteLine("worksheets->Count:" + worksheets.Count);
				int num = 0;
				int i = 0;
				int num2 = count;
				while (i < num2)
				{
					Aspose.Cells.Worksheet worksheet = workbook.Worksheets[i];
					int num4 = 0;
					int count2 = worksheet.Pictures.Count;
					Console.WriteLine("worksheet->Pictures->Count:" + count2);
					int num5 = 0;
					int num6 = count2;
					while (true)
					{
						if (num5 >= num6)
						{
							break;
						}
						Console.WriteLine("111");
						if (worksheet.Pictures.Count == 0)
						{
							break;
						}
						if (num5 != 0)
						{
							num5--;
						}
						Aspose.Cells.Drawing.Picture picture = worksheet.Pictures[num5];
						Console.WriteLine("222");
						int upperLeftRow = picture.UpperLeftRow;
						int upperLeftColumn = picture.UpperLeftColumn;
						int lowerRightRow = picture.LowerRightRow;
						int lowerRightColumn = picture.LowerRightColumn;
						// The replacement is added at the original upper-left cell. Its size comes
						// from the new file, not from the old lower-right corner.
						worksheet.Pictures.RemoveAt(num5);
						string text3 = " ";
						Console.WriteLine("LeftRow, LeftColumn, RightRow, RightColumn" + upperLeftRow + text3 + upperLeftColumn + text3 + lowerRightRow + text3 + lowerRightColumn);
						Console.WriteLine("newImagePaths[imageIndex]:" + num + " " + list2[num]);
						worksheet.Pictures.Add(upperLeftRow, upperLeftColumn, list2[num]);
						num++;
						num4++;
						if (num4 == worksheet.Pictures.Count)
						{
							break;
						}
						Console.WriteLine("worksheet->Pictures->Count:" + worksheet.Pictures.Count);
						num5++;
					}
					i++;
				}
				workbook.Save(text2);
			}
			else
			{
				workbook.Save(text2);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return -1;
		}
		if (list == null || list.Count == 0)
		{
			return 0;
		}
		string text4;
		if (list[0].Contains("\\"))
		{
			text4 = "\\";
		}
		else if (list[0].Contains("/"))
		{
			text4 = "/";
		}
		else
		{
			Console.WriteLine("path is error");
			return -1;
		}
		int num7 = list[0].LastIndexOf(text4);
		string str = list[0].Substring(0, num7);
		Console.WriteLine("delete excel file begin");
		DeleteDirectory(str);
		Console.WriteLine("delete excel file end");
		return 0;
	}

	internal static string GetDataDir_Data()
	{
		// The data folder is resolved relative to the current directory's grandparent, going one
		// more level up when that exists, with Data\ appended.
		DirectoryInfo parent = Directory.GetParent(Directory.GetCurrentDirectory()).Parent;
		string path = null;
		if (parent != null)
		{
			DirectoryInfo parent2 = parent.Parent;
			if (parent2 != null)
			{
				path = parent2.FullName;
			}
			else
			{
				path = parent.FullName;
			}
		}
		return Path.Combine(path, "Data\\");
	}

	internal static unsafe int ConvertImage(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string text2 = new string(desFile);
		// The image is inserted into an empty Word document so that ImageData can save it in the
		// format given by the extension of desFile.
		Aspose.Words.DocumentBuilder documentBuilder = new Aspose.Words.DocumentBuilder(new Aspose.Words.Document());
		documentBuilder.InsertImage(text).ImageData.Save(text2);
		return 0;
	}

	internal static unsafe int ConvertFile(sbyte* srcFile, sbyte* desFile)
	{
		string text = new string(srcFile);
		if (!File.Exists(text))
		{
			Console.WriteLine("srcFile no exists");
			return -1;
		}
		string outputFile = new string(desFile);
		new Aspose.Words.Document(text).Save(outputFile, Aspose.Words.SaveFormat.Docx);
		return 0;
	}

	internal static unsafe int verify_permissions(sbyte* src_filename, sbyte* dst_filename)
	{
		return 0;
	}
}
