/*
 * Checks the word-processing and general conversion functions of Module1 on .docx files built with
 * the Open XML SDK and on text, HTML and pictures. Results are read back through the SDK or
 * PdfPig. Docx writes one paragraph per string, Paragraphs returns each paragraph's text, and
 * PdfText returns each page's text joined by spaces. Besides content, the tests check return codes
 * and printed progress. They also check that compression leaves a user's own folders alone.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using static Native;
using W = DocumentFormat.OpenXml.Wordprocessing;

public class WordsTests
{
	private readonly string dir = NewDir();

	// A .docx with a paragraph for each text; "\f" stands for a page break.
	private string Docx(string name, params string[] paragraphs)
	{
		string path = Path.Combine(dir, name);
		using (WordprocessingDocument word = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
		{
			// Every paragraph holds one run, so a page-break paragraph has empty text.
			word.AddMainDocumentPart().Document = new W.Document(new W.Body(paragraphs.Select(p => new W.Paragraph(p == "\f" ? new W.Run(new W.Break { Type = W.BreakValues.Page }) : new W.Run(new W.Text(p))))));
		}
		return path;
	}

	private static string[] Paragraphs(string docx)
	{
		using (WordprocessingDocument word = WordprocessingDocument.Open(docx, false))
		{
			return word.MainDocumentPart.Document.Body.Elements<W.Paragraph>().Select(p => p.InnerText).ToArray();
		}
	}

	private static string PdfText(string pdf)
	{
		using (var document = UglyToad.PdfPig.PdfDocument.Open(pdf))
		{
			return string.Join(" ", document.GetPages().Select(p => p.Text));
		}
	}

	[Fact]
	public void WordDeleteBlankKeepsTheLastBlankOfARun()
	{
		string des = Path.Combine(dir, "out.docx");
		Assert.Equal(0, Module1.WordDeleteBlank(Docx("in.docx", "A", "", "", " ", "B", "", "C"), des));
		// The run "", "", " " collapses to its last member " ", so a paragraph of spaces counts as
		// blank; the lone "" between B and C is kept.
		Assert.Equal(new[] { "A", " ", "B", "", "C" }, Paragraphs(des));
	}

	[Fact]
	public unsafe void TextGoesToPdfAndBack()
	{
		string txt = Path.Combine(dir, "in.txt"), pdf = Path.Combine(dir, "in.pdf"), back = Path.Combine(dir, "back.txt"), docx = Path.Combine(dir, "back.docx");
		File.WriteAllText(txt, "First line\nSecond line\n");
		Assert.Equal(0, Module1.TXTToPDF(S(txt), S(pdf)));
		Assert.Contains("Second line", PdfText(pdf));
		Assert.Equal(0, Module1.PDFToTXT(S(pdf), S(back)));
		// Lines are compared with any byte-order mark trimmed and empty lines dropped.
		Assert.Equal(new[] { "First line", "Second line" }, File.ReadAllLines(back).Select(l => l.Trim('\uFEFF')).Where(l => l != "").ToArray());
		Assert.Equal(0, Module1.PDFToDOCX2(S(pdf), S(docx)));
		Assert.Contains("Second line", Paragraphs(docx));
		Assert.Equal(-1, Module1.PDFToTXT(S(dir + "/none.pdf"), S(back)));
	}

	[Fact]
	public unsafe void DOCToPDFWritesTheFirstPagesAndReportsEach()
	{
		string src = Docx("in.docx", "one", "\f", "two", "\f", "three"), des = Path.Combine(dir, "out.pdf");
		Assert.Equal(3, Module1.GetFilePages(S(src)));
		string printed = Printed(() => Assert.Equal(0, Module1.DOCToPDF(S(src), S(des), 2)));
		Assert.Equal(2, Samples.PdfPages(des));
		// With a limit of 2 each page is announced and followed by its share, 1/2 = 50% then 100%,
		// and a final 100% closes the run.
		Assert.Equal("Start saving pdf page 1\n50% file converted\nStart saving pdf page 2\n100% file converted\n100% file converted", printed.Trim());
		// A limit above the three pages prints an error and returns -1; 0 then converts all three.
		Assert.Equal("limitPages is error", Printed(() => Assert.Equal(-1, Module1.DOCToPDF(S(src), S(des + "x"), 4))).Trim());
		Assert.Equal(0, Module1.DOCToPDF(S(src), S(des), 0));
		Assert.Equal(3, Samples.PdfPages(des));
	}

	[Fact]
	public unsafe void HTMLToPDFKeepsTextAndPictures()
	{
		string html = Path.Combine(dir, "page.html"), des = Path.Combine(dir, "out.pdf");
		Samples.Picture(dir, "pic.png", 60, 40, ImageFormat.Png);
		File.WriteAllText(html, "<html><body><h1>Heading</h1><p>Some text</p><img src=\"pic.png\"></body></html>");
		Assert.Equal(0, Module1.HTMLToPDF(S(html), S(des)));
		Assert.Contains("Some text", PdfText(des));
		using (var pdf = UglyToad.PdfPig.PdfDocument.Open(des))
		{
			Assert.Single(pdf.GetPage(1).GetImages());
		}
	}

	[Fact]
	public unsafe void DocToTXTWritesOnlyTxt()
	{
		string src = Docx("in.docx", "Hello there"), des = Path.Combine(dir, "out.txt");
		Assert.Equal(0, Module1.DocToTXT(S(src), S(des)));
		Assert.Contains("Hello there", File.ReadAllText(des));
		// Only a .txt output is accepted; asking for .doc gives -1.
		Assert.Equal(-1, Module1.DocToTXT(S(src), S(Path.Combine(dir, "out.doc"))));
	}

	[Fact]
	public unsafe void ConvertFileMakesADocx()
	{
		string txt = Path.Combine(dir, "in.txt"), des = Path.Combine(dir, "out.docx");
		File.WriteAllText(txt, "plain words");
		// The .txt input must end up as a .docx whose paragraphs hold its text.
		Assert.Equal(0, Module1.ConvertFile(S(txt), S(des)));
		Assert.Contains("plain words", Paragraphs(des));
	}

	[Fact]
	public unsafe void ConvertImageWritesTheFormatOfTheExtension()
	{
		string src = Samples.Picture(dir, "in.png", 50, 30, ImageFormat.Png), des = Path.Combine(dir, "out.bmp");
		Assert.Equal(0, Module1.ConvertImage(S(src), S(des)));
		using (System.Drawing.Image image = System.Drawing.Image.FromFile(des))
		{
			Assert.Equal(ImageFormat.Bmp, image.RawFormat);
			Assert.Equal(50, image.Width);
		}
	}

	[Fact]
	public unsafe void CompressWordShrinksTheImages()
	{
		string html = Path.Combine(dir, "page.html"), src = Path.Combine(dir, "in.docx"), des = Path.Combine(dir, "out.docx");
		Samples.Picture(dir, "pic.png", 400, 300, ImageFormat.Png);
		File.WriteAllText(html, "<html><body><p>Picture</p><img src=\"pic.png\"></body></html>");
		Assert.Equal(0, Module1.ConvertFile(S(html), S(src)));
		// A folder named like the source, holding a user's file, must survive compression, and no
		// in_ folder may be left behind.
		Directory.CreateDirectory(Path.Combine(dir, "in"));
		File.WriteAllText(Path.Combine(dir, "in", "mine.txt"), "the user's own folder");
		Assert.Equal(0, Module1.CompressWord(S(src), S(des), 30));
		using (WordprocessingDocument word = WordprocessingDocument.Open(des, false))
		{
			Assert.Single(word.MainDocumentPart.ImageParts);
		}
		// The one picture must stay a single image part while the file falls under 80% of its
		// size.
		Assert.True(new FileInfo(des).Length < new FileInfo(src).Length * 0.8);
		Assert.True(File.Exists(Path.Combine(dir, "in", "mine.txt")));
		Assert.False(Directory.Exists(Path.Combine(dir, "in_")));
	}

	[Fact]
	public unsafe void EncryptedAndBrokenWordFiles()
	{
		string encrypted = Path.Combine(dir, "locked.docx"), broken = Path.Combine(dir, "broken.docx"), good = Docx("good.docx", "fine");
		using (OpenMcdf.RootStorage root = OpenMcdf.RootStorage.Create(encrypted))
		{
			// A compound file with EncryptionInfo and EncryptedPackage streams must be reported
			// encrypted but not bad.
			root.CreateStream("EncryptionInfo").Write(new byte[] { 4, 0, 4, 0 }, 0, 4);
			root.CreateStream("EncryptedPackage").Write(new byte[16], 0, 16);
		}
		// 200 bytes cut the package short: not encrypted, but bad.
		File.WriteAllBytes(broken, File.ReadAllBytes(good).Take(200).ToArray());
		Assert.Equal(new[] { 1, 0 }, new[] { Module1.FileIsEncrypted(S(encrypted)), Module1.FileIsBad(S(encrypted)) });
		Assert.Equal(new[] { 0, 1 }, new[] { Module1.FileIsEncrypted(S(broken)), Module1.FileIsBad(S(broken)) });
		Assert.Equal(new[] { 0, 0 }, new[] { Module1.FileIsEncrypted(S(good)), Module1.FileIsBad(S(good)) });
	}
}
