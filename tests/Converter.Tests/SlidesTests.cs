/*
 * Checks the presentation functions of Module1 on a three-slide deck that LibreOffice makes from a
 * PDF. It covers conversion to PDF with a slide limit and its printed progress, image compression
 * and image extraction. It also covers the page count and the encryption and damage checks.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using static Native;

public class SlidesTests
{
	private readonly string dir = NewDir();

	// A 4:3 deck of three slides, the first showing a picture, made by LibreOffice from a PDF.
	private string Pptx()
	{
		// 720 × 540 points is 4:3; only the first slide gets the 400 × 300 picture.
		string pdf = Samples.Pdf(dir, "deck.pdf", 3, Samples.Picture(dir, "pic.png", 400, 300, ImageFormat.Png), 720, 540);
		return Samples.Office(pdf, "pptx", "--infilter=impress_pdf_import");
	}

	[Fact]
	public unsafe void PPTToPDFWritesAllOrTheFirstSlides()
	{
		string src = Pptx(), all = Path.Combine(dir, "all.pdf"), two = Path.Combine(dir, "two.pdf");
		string printed = Printed(() => Assert.Equal(0, Module1.PPTToPDF(S(src), S(all), 0)));
		Assert.Equal(3, Samples.PdfPages(all));
		// Progress is 1/3, 2/3 and 3/3 of the slides, so 33.3 and 66.7 are printed rounded to 33
		// and 67.
		Assert.Equal("33% file converted\n67% file converted\n100% file converted", printed.Trim());
		Assert.Equal(0, Module1.PPTToPDF(S(src), S(two), 2));
		Assert.Equal(2, Samples.PdfPages(two));
		using (var pdf = UglyToad.PdfPig.PdfDocument.Open(two))
		{
			Assert.Single(pdf.GetPage(1).GetImages());
		}
		// Limits above the deck's three slides, here 11 and 4, must give -1.
		Assert.Equal(-1, Module1.PPTToPDF(S(src), S(two), 11));
		Assert.Equal(-1, Module1.PPTToPDF(S(src), S(two), 4));
		Assert.Equal(-1, Module1.PPTToPDF(S(dir + "/none.pptx"), S(two), 0));
	}

	[Fact]
	public unsafe void CompressPPTShrinksTheImages()
	{
		string src = Pptx(), des = Path.Combine(dir, "out.pptx");
		Assert.Equal(0, Module1.CompressPPT(S(src), S(des), 30));
		// The output must fall under 80% of the source while keeping three slides and one image
		// part.
		Assert.True(new FileInfo(des).Length < new FileInfo(src).Length * 0.8);
		Assert.Equal(3, Module1.GetFilePages(S(des)));
		using (PresentationDocument deck = PresentationDocument.Open(des, false))
		{
			Assert.Single(deck.PresentationPart.SlideParts.SelectMany(s => s.ImageParts));
		}
		// No folder named after the deck may be left beside it.
		Assert.False(Directory.Exists(Path.Combine(dir, "deck")));
		// The deck's one picture must come out as a PNG file.
		string image = Module1.ExtractSlidesImages(src).Single();
		using (System.Drawing.Image picture = System.Drawing.Image.FromFile(image))
		{
			Assert.Equal(ImageFormat.Png, picture.RawFormat);
			Assert.EndsWith(".png", image);
		}
	}

	[Fact]
	public unsafe void PresentationPagesProtectionAndDamage()
	{
		string src = Pptx(), locked = Path.Combine(dir, "locked.pptx"), encrypted = Path.Combine(dir, "secret.pptx"), broken = Path.Combine(dir, "broken.pptx");
		File.Copy(src, locked);
		using (PresentationDocument deck = PresentationDocument.Open(locked, true))
		{
			// Adding a modification verifier, whatever its values, must make FileIsEncrypted
			// report the deck as locked.
			deck.PresentationPart.Presentation.Append(new DocumentFormat.OpenXml.Presentation.ModificationVerifier { AlgorithmName = "SHA-512", HashValue = "AAAA", SaltValue = "AAAA", SpinValue = 100000U });
		}
		using (OpenMcdf.RootStorage root = OpenMcdf.RootStorage.Create(encrypted))
		{
			root.CreateStream("EncryptionInfo").Write(new byte[] { 4, 0, 4, 0 }, 0, 4);
		}
		File.WriteAllBytes(broken, File.ReadAllBytes(src).Take(500).ToArray());
		Assert.Equal(3, Module1.GetFilePages(S(src)));
		Assert.Equal(new[] { 0, 1, 1 }, new[] { Module1.FileIsEncrypted(S(src)), Module1.FileIsEncrypted(S(locked)), Module1.FileIsEncrypted(S(encrypted)) });
		// The first 500 bytes cut the package short, which FileIsBad must report; the encrypted
		// compound file must not count as bad.
		Assert.Equal(new[] { 0, 0, 1 }, new[] { Module1.FileIsBad(S(src)), Module1.FileIsBad(S(encrypted)), Module1.FileIsBad(S(broken)) });
	}
}
