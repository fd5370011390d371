/*
 * Checks the text and image watermark functions of Module1 on a two-page A4 PDF by reading the
 * results back. PdfPig gives the words and image boxes each page shows, and PDFsharp gives the
 * fill alpha of the page's graphics states. Src and Png are properties, so every read writes the
 * sample file afresh and a test can call a function repeatedly with the same inputs.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using static Native;

public class PdfWatermarkTests
{
	private readonly string dir = NewDir();
	private string Src => Samples.Pdf(dir, "a.pdf", 2);
	private string Des => Path.Combine(dir, "out.pdf");
	private string Png => Samples.Picture(dir, "mark.png", 120, 80, ImageFormat.Png);

	// For each page, the images it shows (left, bottom, right, top) as a PDF reader sees them.
	private static double[][][] Images(string path)
	{
		using (var pdf = UglyToad.PdfPig.PdfDocument.Open(path))
		{
			return pdf.GetPages().Select(p => p.GetImages().Select(i => Box(new[] { i.BoundingBox.BottomLeft, i.BoundingBox.BottomRight, i.BoundingBox.TopLeft, i.BoundingBox.TopRight })).ToArray()).ToArray();
		}
	}

	/// <summary>
	/// Taking the extremes of all four corners gives an axis-aligned box even when the image is
	/// drawn rotated.
	/// </summary>
	private static double[] Box(UglyToad.PdfPig.Core.PdfPoint[] corners) => new[] { corners.Min(c => c.X), corners.Min(c => c.Y), corners.Max(c => c.X), corners.Max(c => c.Y) };

	private static string[] Words(string path, int page)
	{
		using (var pdf = UglyToad.PdfPig.PdfDocument.Open(path))
		{
			return pdf.GetPage(page).GetWords().Select(w => w.Text).ToArray();
		}
	}

	// The alpha that the page's graphics states give what they draw.
	private static double[] Alphas(string path, int page)
	{
		PdfDictionary states = PdfReader.Open(path, PdfDocumentOpenMode.Import).Pages[page - 1].Resources.Elements.GetDictionary("/ExtGState");
		return states.Elements.Keys.Select(k => states.Elements.GetDictionary(k).Elements.GetReal("/ca")).ToArray();
	}

	[Fact]
	public unsafe void PDFAddWordWatermarkWritesTheTextInTheChosenCorner()
	{
		string des = Des;
		Assert.Equal(0, Module1.PDFAddWordWatermark(S(Src), S(des), S("SECRET"), unchecked((int)0xFF0000FF), S("DejaVu Sans"), 24, 0, 0.4, 9));
		using (var pdf = UglyToad.PdfPig.PdfDocument.Open(des))
		{
			foreach (var page in pdf.GetPages())
			{
				var word = page.GetWords().Single(w => w.Text == "SECRET");
				// Position 9 must put the word in the right half of the 595-point page, ending
				// more than 45 points short of its edge and below 100.
				Assert.True(word.BoundingBox.Left > 595 / 2 && word.BoundingBox.Right < 595 - 45 && word.BoundingBox.Bottom < 100);
			}
		}
		// Page 2 is checked so the alpha must reach past the first page; rounding absorbs how the
		// real is stored.
		Assert.Contains(0.4, Alphas(des, 2).Select(a => System.Math.Round(a, 2)));
		Assert.Equal(0, Module1.PDFAddWordWatermark(S(Src), S(des), S("TURNED"), -16777216, S("DejaVu Sans"), 24, 45, 0.4, 5));
		using (var pdf = UglyToad.PdfPig.PdfDocument.Open(des))
		{
			// Letters are joined rather than words taken, so the check does not depend on how a
			// rotated run splits into words.
			Assert.Contains("TURNED", string.Concat(pdf.GetPage(1).Letters.Select(l => l.Value)));
		}
		Assert.Equal(-1, Module1.PDFAddWordWatermark(S(dir + "/none.pdf"), S(des), S("x"), 0, S("DejaVu Sans"), 24, 0, 0.4, 9));
	}

	[Fact]
	public unsafe void PDFAddImageWatermark1PutsTheBackgroundArtifactInTheChosenCorner()
	{
		string des = Des;
		foreach (string picture in new[] { Png, Samples.Picture(dir, "mark.gif", 120, 80, ImageFormat.Gif) })
		{
			Assert.Equal(0, Module1.PDFAddImageWatermark1(S(Src), S(des), S(picture), 0, 0.3, 9));
			// At natural size the 120 × 80 picture, 50 points from the right and bottom, spans 545
			// - 120 = 425 to 545 and 50 to 130; the GIF must land the same.
			Assert.All(Images(des), page => Assert.Equal(new[] { 425.0, 50, 545, 130 }, page.Single().Select(v => System.Math.Round(v, 1))));
			Assert.Contains(0.3, Alphas(des, 2).Select(a => System.Math.Round(a, 2)));
		}
		Assert.Equal(0, Module1.PDFAddImageWatermark1(S(Src), S(des), S(Png), 90, 1, 1));
		// Turned 90° it is 80 wide and 120 tall; position 1 puts it 50 from the left and the top,
		// so from 842 - 50 = 792 down to 672.
		Assert.All(Images(des), page => Assert.Equal(new[] { 50.0, 672, 130, 792 }, page.Single().Select(v => System.Math.Round(v))));
		Assert.Equal(0, Module1.PDFAddImageWatermark1(S(Src), S(des), S(Png), 0, 1, 0));
		// Position 0 centres it: (595 - 120) / 2 = 237.5 and (842 - 80) / 2 = 381.
		Assert.All(Images(des), page => Assert.Equal(new[] { 237.5, 381, 357.5, 461 }, page.Single().Select(v => System.Math.Round(v, 1))));
	}

	[Fact]
	public unsafe void PDFAddImageWatermark1WithZoomStampsTheChosenCorner()
	{
		string des = Des;
		Assert.Equal(0, Module1.PDFAddImageWatermark1(S(Src), S(des), S(Png), 0.5, 0, 0.3, 9));
		// Zoom 0.5 makes it 60 × 40, so 545 - 60 = 485 and 50 + 40 = 90.
		Assert.All(Images(des), page => Assert.Equal(new[] { 485.0, 50, 545, 90 }, page.Single().Select(v => System.Math.Round(v))));
		Assert.Equal(0, Module1.PDFAddImageWatermark1(S(Src), S(des), S(Png), 0.5, 90, 0.3, 1));
		// Turned, it is 40 × 60 at the top left: 792 - 60 = 732.
		Assert.All(Images(des), page => Assert.Equal(new[] { 50.0, 732, 90, 792 }, page.Single().Select(v => System.Math.Round(v))));
		Assert.Equal(-1, Module1.PDFAddImageWatermark1(S(dir + "/none.pdf"), S(des), S(Png), 0.5, 0, 0.3, 9));
	}

	[Fact]
	public unsafe void CustomTextWatermarkFillsASixByFourGrid()
	{
		string des = Des;
		Assert.Equal(0, Module1.CustomTextWatermark(S(Src), S(des), S("DRAFT"), 20, unchecked((int)0xFFFF0000), S("DejaVu Sans"), 0, 0.5));
		// Six columns by four rows give 24 copies, counted on page 2.
		Assert.Equal(24, Words(des, 2).Count(w => w == "DRAFT"));
		File.WriteAllText(Path.Combine(dir, "bad.pdf"), "not a PDF");
		// A file that is not a PDF must give -1.
		Assert.Equal(-1, Module1.CustomTextWatermark(S(Path.Combine(dir, "bad.pdf")), S(des), S("DRAFT"), 20, 0, S("DejaVu Sans"), 0, 0.5));
	}

	[Fact]
	public unsafe void PDFAddImageWatermarkPutsTheResizedImageInTheCorner()
	{
		string des = Des;
		Assert.Equal(0, Module1.PDFAddImageWatermark(S(Src), S(des), S(Png), 0.5, 0, 0.5, 9));
		// Resized to 60 × 40, 50 points from the right and num6 = 50 from the bottom.
		Assert.All(Images(des), page => Assert.Equal(new[] { 485.0, 50, 545, 90 }, page.Single().Select(v => System.Math.Round(v))));
		// 0.5 is exact in binary, so no rounding is needed here.
		Assert.Contains(0.5, Alphas(des, 1));
		Assert.Equal(-1, Module1.PDFAddImageWatermark(S(Src), S(des), S(dir + "/none.png"), 0.5, 0, 0.5, 9));
	}

	[Fact]
	public unsafe void CustomImageWatermarkFillsASixByThreeGrid()
	{
		string des = Des;
		Assert.Equal(0, Module1.CustomImageWatermark(S(Src), S(des), S(Png), 0.5, 0, 0.5));
		// Six by three gives 18 images on every page.
		Assert.All(Images(des), page => Assert.Equal(18, page.Length));
		Assert.Equal(-1, Module1.CustomImageWatermark(S(Src), S(des), S(dir + "/none.png"), 0.5, 0, 0.5));
	}
}
