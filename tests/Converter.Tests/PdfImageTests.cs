/*
 * Drives the PDF image functions of Module1 on files made with Samples and PDFsharp, and reads the
 * results back with System.Drawing, PDFsharp and PdfPig. Each test writes under its own dir,
 * because xUnit builds a new instance for every test. Each test checks the 0 or -1 return codes.
 * It also checks each function by what it visibly does: pixel sizes and colours, file sizes,
 * metadata that must be gone, and the operators in the page content.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using Xunit;
using static Native;

public class PdfImageTests
{
	private readonly string dir = NewDir();

	[Fact]
	public unsafe void ExtractPDFImagesSavesEachImageAsJpeg()
	{
		string png = Samples.Picture(dir, "p.png", 64, 48, ImageFormat.Png), jpg = Samples.Picture(dir, "p.jpg", 80, 60, ImageFormat.Jpeg);
		string src = Path.Combine(dir, "two.pdf"), outDir = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
		// PDFInsertPDF must build two.pdf from a.pdf's page with the 64 × 48 PNG and b.pdf's page
		// with the 80 × 60 JPEG, in that order, as the sizes checked below require.
		Assert.Equal(0, Module1.PDFInsertPDF(S(Samples.Pdf(dir, "a.pdf", 1, png)), 2, S(Samples.Pdf(dir, "b.pdf", 1, jpg)), S(src)));
		Assert.Equal(0, Module1.ExtractPDFImages(S(src), S(outDir)));
		using (Image first = Image.FromFile(Path.Combine(outDir, "1-1_output.jpg")), second = Image.FromFile(Path.Combine(outDir, "2-1_output.jpg")))
		{
			// These are the pixel sizes of the embedded images, not the 300 × 200 points
			// Samples.Pdf draws them at, so extraction keeps the image data unscaled; the first
			// came from a PNG yet must still be a JPEG.
			Assert.Equal(new[] { 64, 48, 80, 60 }, new[] { first.Width, first.Height, second.Width, second.Height });
			Assert.Equal(ImageFormat.Jpeg, first.RawFormat);
		}
		// An output folder that does not exist must give -1.
		Assert.Equal(-1, Module1.ExtractPDFImages(S(src), S(dir + "/none")));
		// A palette image (PDFsharp keeps it /Indexed) comes out in its colours: red, green, blue and yellow quarters;
		// so it does with its samples stored unfiltered.
		string indexed = Path.Combine(dir, "indexed.pdf"), raw = Path.Combine(dir, "raw.pdf");
		// palette.png is read from the test binaries' folder, so it has to be deployed beside
		// them.
		Assert.Equal(0, Module1.JPGToPDF(S(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "palette.png")), S(indexed)));
		PdfDocument document = PdfReader.Open(indexed, PdfDocumentOpenMode.Modify);
		PdfDictionary xobjects = document.Pages[0].Resources.Elements.GetDictionary("/XObject");
		// TryUncompress must succeed for every XObject on the page, so raw.pdf carries the same
		// images with their filters removed.
		Assert.All(xobjects.Elements.Keys, name => Assert.True(xobjects.Elements.GetDictionary(name).Stream.TryUncompress()));
		document.Save(raw);
		foreach (string pdf in new[] { indexed, raw })
		{
			string imageDir = Directory.CreateDirectory(pdf + ".images").FullName;
			Assert.Equal(0, Module1.ExtractPDFImages(S(pdf), S(imageDir)));
			using (Bitmap image = new Bitmap(Path.Combine(imageDir, "1-1_output.jpg")))
			{
				// A channel counts as on above 128, so JPEG drift such as (240, 20, 15) still
				// reads "r" and yellow reads "rg"; the four points must give red, green, blue and
				// yellow in reading order.
				Assert.Equal(new[] { "r", "g", "b", "rg" }, new[] { image.GetPixel(16, 12), image.GetPixel(48, 12), image.GetPixel(16, 36), image.GetPixel(48, 36) }
					.Select(c => (c.R > 128 ? "r" : "") + (c.G > 128 ? "g" : "") + (c.B > 128 ? "b" : "")));
			}
		}
	}

	[Fact]
	public unsafe void RemovePDFImagesLeavesValidPagesWithoutImages()
	{
		// LibreOffice gives all three pages one resource dictionary; pictures stand on pages 1 and 3.
		string html = Path.Combine(dir, "three.html"), src = Path.Combine(dir, "three.pdf"), des = Path.Combine(dir, "out.pdf");
		Samples.Picture(dir, "p.png", 64, 48, ImageFormat.Png);
		File.WriteAllText(html, "<html><body><img src=\"p.png\"><p style=\"page-break-before:always\">Two</p><p style=\"page-break-before:always\">Three</p><img src=\"p.png\" width=\"32\"></body></html>");
		Assert.Equal(0, Module1.HTMLToPDF(S(html), S(src)));
		Assert.Equal(0, Module1.RemovePDFImages(S(src), S(des)));
		PdfDocument document = PdfReader.Open(des, PdfDocumentOpenMode.Import);
		Assert.Equal(3, document.PageCount);
		foreach (PdfPage page in document.Pages)
		{
			// Because the three pages share one dictionary, removing images must not drop anything
			// another page draws; the Do check fails when xobjects is null but the page still
			// draws something, since null == true is false.
			PdfDictionary xobjects = page.Resources.Elements.GetDictionary("/XObject");
			// A page with no /XObject passes through the empty fallback; otherwise no entry may
			// point at an image.
			Assert.DoesNotContain(xobjects?.Elements.Values ?? new PdfItem[0], x => ((PdfReference)x).Value is PdfDictionary d && d.Elements.GetName("/Subtype") == "/Image");
			// Nothing the page draws is missing from its resources.
			Assert.All(PdfSharp.Pdf.Content.ContentReader.ReadContent(page).OfType<PdfSharp.Pdf.Content.Objects.COperator>().Where(op => op.OpCode.Name == "Do"),
				op => Assert.True(xobjects?.Elements.ContainsKey(((PdfSharp.Pdf.Content.Objects.CName)op.Operands[0]).Name) == true));
		}
	}

	[Fact]
	public unsafe void PagesRenderAt100DpiOneFilePerPage()
	{
		string src = Samples.Pdf(dir, "a.pdf", 3), outDir = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
		// 0 for the PNG call and 2 for the JPEG call must give all three pages and the first two
		// respectively, as the file list shows.
		Assert.Equal(0, Module1.ConvertPDFPagesToPNG(S(src), S(outDir), 0));
		Assert.Equal(0, Module1.PDFToJPGs(S(src), S(outDir), 2));
		Assert.Equal(new[] { "image1_out.jpg", "image1_out.png", "image2_out.jpg", "image2_out.png", "image3_out.png" }, Directory.GetFiles(outDir).Select(Path.GetFileName).OrderBy(n => n));
		using (Image page = Image.FromFile(Path.Combine(outDir, "image3_out.png")))
		{
			// A4 at 100 dpi.
			Assert.Equal(new[] { 827, 1170 }, new[] { page.Width, page.Height });
			Assert.Equal(ImageFormat.Png, page.RawFormat);
		}
		// A negative page limit must be rejected, and so must an output folder that does not
		// exist.
		Assert.Equal(-1, Module1.PDFToJPGs(S(src), S(outDir), -1));
		Assert.Equal(-1, Module1.ConvertPDFPagesToPNG(S(src), S(dir + "/none"), 0));
	}

	[Fact]
	public unsafe void OptimizePDFClearCompressesTheImages()
	{
		string src = Samples.Pdf(dir, "a.pdf", 1, Samples.Picture(dir, "big.png", 800, 600, ImageFormat.Png));
		string clear = Path.Combine(dir, "clear.pdf"), other = Path.Combine(dir, "other.pdf");
		Assert.Equal(0, Module1.OptimizePDF(S(src), S(clear), S("clear")));
		Assert.Equal(0, Module1.OptimizePDF(S(src), S(other), S("unknown")));
		// The 800 × 600 noisy PNG makes up most of the source; clear must cut the file below a
		// quarter, while an unknown mode still returns 0 and keeps more than half.
		Assert.True(new FileInfo(clear).Length < new FileInfo(src).Length / 4);
		Assert.True(new FileInfo(other).Length > new FileInfo(src).Length / 2);
	}

	[Fact]
	public unsafe void OptimizePDFStandardDropsPrivateInfo()
	{
		PdfDocument document = PdfReader.Open(Samples.Pdf(dir, "a.pdf", 1), PdfDocumentOpenMode.Modify);
		document.Info.Author = "Somebody Private";
		string src = Path.Combine(dir, "b.pdf"), des = Path.Combine(dir, "out.pdf");
		document.Save(src);
		Assert.Equal(0, Module1.OptimizePDF(S(src), S(des), S("standard")));
		Assert.DoesNotContain("Somebody Private", File.ReadAllText(des));
	}

	[Fact]
	public unsafe void OptimizePDFLessenFlattensFormFields()
	{
		string src = FormPdf(), des = Path.Combine(dir, "out.pdf"), pages = Directory.CreateDirectory(Path.Combine(dir, "pages")).FullName;
		Assert.Equal(0, Module1.OptimizePDF(S(src), S(des), S("lessen")));
		using (var pdf = UglyToad.PdfPig.PdfDocument.Open(des))
		{
			// Either no AcroForm or one with no fields passes; the widget must also be gone from
			// the page's annotations.
			Assert.False(pdf.TryGetForm(out var form) && form.Fields.Count > 0);
			Assert.Empty(pdf.GetPage(1).GetAnnotations());
		}
		// The red appearance of the field at (100, 700) is now drawn in the page itself.
		Assert.Equal(0, Module1.ConvertPDFPagesToPNG(S(des), S(pages), 1));
		using (Bitmap page = new Bitmap(Path.Combine(pages, "image1_out.png")))
		{
			// (150, 710) is the centre of the field's rectangle in points; at 100 dpi with y
			// flipped from the 842-point height this is pixel (15000/72, 13200/72) = (208, 183),
			// which must be pure red.
			Assert.Equal(Color.FromArgb(255, 0, 0), page.GetPixel(150 * 100 / 72, (842 - 710) * 100 / 72));
		}
	}

	// One page with a text field whose appearance is a red 100 × 20 box at (100, 700).
	private string FormPdf()
	{
		PdfDocument document = PdfReader.Open(Samples.Pdf(dir, "a.pdf", 1), PdfDocumentOpenMode.Modify);
		PdfDictionary appearance = new PdfDictionary(document);
		appearance.Elements["/Type"] = new PdfName("/XObject");
		appearance.Elements["/Subtype"] = new PdfName("/Form");
		appearance.Elements["/BBox"] = new PdfArray(document, new PdfInteger(0), new PdfInteger(0), new PdfInteger(100), new PdfInteger(20));
		// The stream fills the whole 100 × 20 BBox with RGB red.
		appearance.CreateStream(System.Text.Encoding.ASCII.GetBytes("1 0 0 rg 0 0 100 20 re f"));
		// Registering the dictionary as an indirect object gives it the Reference that /AP uses;
		// the field is registered the same way for /Annots and /Fields.
		document.Internals.AddObject(appearance);
		PdfDictionary field = new PdfDictionary(document);
		field.Elements["/Type"] = new PdfName("/Annot");
		field.Elements["/Subtype"] = new PdfName("/Widget");
		field.Elements["/FT"] = new PdfName("/Tx");
		field.Elements["/T"] = new PdfString("name");
		field.Elements["/Rect"] = new PdfArray(document, new PdfInteger(100), new PdfInteger(700), new PdfInteger(200), new PdfInteger(720));
		PdfDictionary ap = new PdfDictionary(document);
		ap.Elements["/N"] = appearance.Reference;
		field.Elements["/AP"] = ap;
		document.Internals.AddObject(field);
		document.Pages[0].Elements["/Annots"] = new PdfArray(document, field.Reference);
		PdfDictionary form = new PdfDictionary(document);
		form.Elements["/Fields"] = new PdfArray(document, field.Reference);
		// One dictionary serves as both the widget annotation and the form field, so /Annots and
		// /Fields hold the same reference.
		document.Internals.Catalog.Elements["/AcroForm"] = form;
		string path = Path.Combine(dir, "form.pdf");
		document.Save(path);
		return path;
	}
}
