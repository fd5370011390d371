/*
 * Tests the native PDF entry points on PDFs and pictures made by Samples: splitting by range or by
 * piece size, inserting one PDF into another, encrypting and decrypting, counting pages and
 * spotting damage, and placing pictures on pages. Ranges are 1-based page numbers, and bad ranges,
 * a zero piece size, wrong passwords and missing files give -1. Results are read back with PdfPig
 * and, for the encryption check, PDFsharp.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;
using Xunit;
using static Native;

public class PdfDocumentTests
{
	private readonly string dir = NewDir();

	[Fact]
	public unsafe void SplitPDFWritesOneFilePerPageOrTheRangeInOne()
	{
		string src = Samples.Pdf(dir, "book.pdf", 5);
		string each = Directory.CreateDirectory(Path.Combine(dir, "each")).FullName, range = Directory.CreateDirectory(Path.Combine(dir, "range")).FullName;
		// Mode 0 writes pages 2 to 4 as three one-page files, numbered from 1 within the range,
		// under a fixed name built from the source's name.
		Assert.Equal(0, Module1.SplitPDF(S(src), S(each), 2, 4, 0));
		Assert.Equal(new[] { 1, 1, 1 }, Enumerable.Range(1, 3).Select(n => Samples.PdfPages(Path.Combine(each, "book+爱拍PDF拆分+" + n + ".pdf"))));
		// Mode 1 writes the same range as one three-page file.
		Assert.Equal(0, Module1.SplitPDF(S(src), S(range), 2, 4, 1));
		Assert.Equal(3, Samples.PdfPages(Directory.GetFiles(range).Single()));
		Assert.Equal(-1, Module1.SplitPDF(S(src), S(each), 4, 2, 0));
		Assert.Equal(-1, Module1.SplitPDF(S(src), S(each), 2, 6, 0));
		Assert.Equal(-1, Module1.SplitPDF(S(src), S(each), 0, 2, 0));
		Assert.Equal(-1, Module1.SplitPDF(S(dir + "/none.pdf"), S(each), 1, 2, 0));
	}

	[Fact]
	public unsafe void SplitSinglePDFKeepsTheRangeInOrder()
	{
		string src = Samples.Pdf(dir, "book.pdf", 5), des = Path.Combine(dir, "part.pdf");
		Assert.Equal(0, Module1.SplitSinglePDF(S(src), S(des), 2, 3));
		using (PdfDocument pdf = PdfDocument.Open(des))
		{
			Assert.Equal(2, pdf.NumberOfPages);
		}
		// A range running past the fifth page fails.
		Assert.Equal(-1, Module1.SplitSinglePDF(S(src), S(des), 3, 9));
	}

	[Fact]
	public unsafe void SplitMultiplePDFWritesAPieceEveryPageCountPagesAndTheRemainder()
	{
		string src = Samples.Pdf(dir, "book.pdf", 10), outDir = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
		Assert.Equal(0, Module1.SplitMultiplePDF(S(src), S(outDir), 4));
		Assert.Equal(new[] { 4, 4, 2 }, Enumerable.Range(1, 3).Select(n => Samples.PdfPages(Path.Combine(outDir, "book+爱拍PDF拆分+" + n + ".pdf"))));
		string even = Directory.CreateDirectory(Path.Combine(dir, "even")).FullName;
		Assert.Equal(0, Module1.SplitMultiplePDF(S(src), S(even), 5));
		// Ten pages in fives leave no remainder, so exactly two files are written.
		Assert.Equal(new[] { 5, 5 }, Directory.GetFiles(even).OrderBy(f => f).Select(Samples.PdfPages));
		Assert.Equal(-1, Module1.SplitMultiplePDF(S(src), S(outDir), 0));
	}

	[Fact]
	public unsafe void PDFInsertPDFPutsThePortAtTheLocation()
	{
		string src = Samples.Pdf(dir, "a.pdf", 3), port = Samples.Pdf(dir, "b.pdf", 2, Samples.Picture(dir, "p.png", 40, 30, ImageFormat.Png)), des = Path.Combine(dir, "c.pdf");
		Assert.Equal(0, Module1.PDFInsertPDF(S(src), 2, S(port), S(des)));
		using (PdfDocument pdf = PdfDocument.Open(des))
		{
			// Three pages plus the port's two make five, and only page 2 holds an image.
			Assert.Equal(new[] { 0, 1, 0, 0, 0 }, pdf.GetPages().Select(p => p.GetImages().Count()));
		}
		Assert.Equal(-1, Module1.PDFInsertPDF(S(src), 2, S(dir + "/none.pdf"), S(des)));
	}

	[Fact]
	public unsafe void EncryptPDFNeedsThePasswordAndDecryptPDFRemovesIt()
	{
		string src = Samples.Pdf(dir, "a.pdf", 2), locked = Path.Combine(dir, "locked.pdf"), open = Path.Combine(dir, "open.pdf");
		Assert.Equal(0, Module1.PDFIsEncrypted(S(src)));
		Assert.Equal(0, Module1.EncryptPDF(S(src), S(locked), S("secret")));
		Assert.Equal(1, Module1.PDFIsEncrypted(S(locked)));
		Assert.Equal(1, Module1.FileIsEncrypted(S(locked)));
		Assert.Equal(0, Module1.FileIsBad(S(locked)));
		// Opening without a password fails, which shows the file itself is encrypted and not just
		// flagged.
		Assert.ThrowsAny<System.Exception>(() => PdfSharp.Pdf.IO.PdfReader.Open(locked, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import));
		// An already encrypted source is refused rather than encrypted twice.
		Assert.Equal(-1, Module1.EncryptPDF(S(locked), S(open), S("again")));
		Assert.Equal(-1, Module1.DecryptPDF(S(locked), S(open), S("wrong")));
		Assert.Equal(0, Module1.DecryptPDF(S(locked), S(open), S("secret")));
		Assert.Equal(0, Module1.PDFIsEncrypted(S(open)));
		Assert.Equal(2, Samples.PdfPages(open));
	}

	[Fact]
	public unsafe void GetFilePagesAndFileIsBadReadThePdf()
	{
		string src = Samples.Pdf(dir, "a.pdf", 3), bad = Path.Combine(dir, "bad.pdf");
		// A file that starts with a PDF header but has nothing after it counts as damaged.
		File.WriteAllText(bad, "%PDF-1.4 not really");
		Assert.Equal(3, Module1.GetFilePages(S(src)));
		Assert.Equal(0, Module1.FileIsBad(S(src)));
		Assert.Equal(1, Module1.FileIsBad(S(bad)));
		Assert.Equal(-1, Module1.GetFilePages(S(dir + "/none.pdf")));
	}

	[Fact]
	public unsafe void JPGToPDFFitsTheImageToThePageWidth()
	{
		string jpg = Samples.Picture(dir, "wide.jpg", 800, 600, ImageFormat.Jpeg), des = Path.Combine(dir, "out.pdf");
		// A GIF and a 16-bit PNG (ImageMagick's), which PDFsharp does not read itself, go the same way.
		foreach (string picture in new[] { jpg, Samples.Picture(dir, "wide.gif", 800, 600, ImageFormat.Gif), Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "rgb16.png") })
		{
			Assert.Equal(0, Module1.JPGToPDF(S(picture), S(des)));
			using (PdfDocument pdf = PdfDocument.Open(des))
			{
				var bounds = pdf.GetPage(1).GetImages().Single().BoundingBox;
				// The 800 × 600 picture is scaled to the 595-point page width: height 600 × 595 /
				// 800 = 446.25, and a bottom of (842 − 446.25) / 2 ≈ 198 centres it on the
				// 842-point page.
				Assert.Equal(595, bounds.Width, 0);
				Assert.Equal(446.25, bounds.Height, 0);
				Assert.Equal((842 - 446.25) / 2, bounds.Bottom, 0);
			}
		}
	}

	[Fact]
	public unsafe void ImageinsertpdfShowsTheImageInTheSquare()
	{
		string src = Samples.Pdf(dir, "a.pdf", 2), des = Path.Combine(dir, "out.pdf");
		foreach (ImageFormat format in new[] { ImageFormat.Png, ImageFormat.Gif })
		{
			// ImageFormat.ToString gives names such as Png, so the files are p.Png and p.Gif; each
			// must appear on page 1 as a 100-point square from (100, 100) to (200, 200).
			Assert.Equal(0, Module1.Imageinsertpdf(S(src), S(des), S(Samples.Picture(dir, "p." + format, 50, 50, format))));
			using (PdfDocument pdf = PdfDocument.Open(des))
			{
				var bounds = pdf.GetPage(1).GetImages().Single().BoundingBox;
				Assert.Equal(new[] { 100.0, 100, 200, 200 }, new[] { bounds.Left, bounds.Bottom, bounds.Right, bounds.Top }.Select(v => System.Math.Round(v)));
			}
		}
		Assert.Equal(-1, Module1.Imageinsertpdf(S(src), S(des), S(dir + "/none.png")));
	}
}
