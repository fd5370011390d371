/*
 * Tests CompressImage and ImageTojpeg on pictures made by Samples: the quality number sizes a
 * JPEG, a BMP comes out 1-bit with two colours, a PNG becomes 8-bit indexed with 16 to 32 colours,
 * a GIF stays a GIF, and TIFF or missing input gives -1. Colours counts distinct pixel values so
 * the palettes can be checked.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;
using static Native;

public class ImagingTests
{
	private readonly string dir = NewDir();

	private static int Colours(string path)
	{
		using (Bitmap bitmap = new Bitmap(path))
		{
			// Index i walks every pixel row by row: with width 120, i = 125 reads x 5, y 1; ARGB
			// values are compared, so alpha counts too.
			return Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb()).Distinct().Count();
		}
	}

	[Fact]
	public unsafe void CompressImageJpegQualityDecidesTheSize()
	{
		string src = Samples.Picture(dir, "p.jpg", 300, 200, ImageFormat.Jpeg), low = Path.Combine(dir, "low.jpg"), high = Path.Combine(dir, "high.jpg");
		Assert.Equal(0, Module1.CompressImage(S(src), S(low), 20));
		Assert.Equal(0, Module1.CompressImage(S(src), S(high), 90));
		// Quality 20 must give less than half the bytes of quality 90, with the 300 × 200 size
		// unchanged.
		Assert.True(new FileInfo(low).Length < new FileInfo(high).Length / 2);
		using (Image image = Image.FromFile(low))
		{
			Assert.Equal(new[] { 300, 200 }, new[] { image.Width, image.Height });
		}
	}

	[Fact]
	public unsafe void CompressImageBmpIsOneBitWithTwoColours()
	{
		string des = Path.Combine(dir, "out.bmp");
		Assert.Equal(0, Module1.CompressImage(S(Samples.Picture(dir, "p.bmp", 120, 90, ImageFormat.Bmp)), S(des), 50));
		using (Image image = Image.FromFile(des))
		{
			Assert.Equal(PixelFormat.Format1bppIndexed, image.PixelFormat);
		}
		Assert.Equal(2, Colours(des));
	}

	[Fact]
	public unsafe void CompressImagePngIsIndexedWithAtMost32Colours()
	{
		string des = Path.Combine(dir, "out.png");
		Assert.Equal(0, Module1.CompressImage(S(Samples.Picture(dir, "p.png", 120, 90, ImageFormat.Png)), S(des), 50));
		using (Image image = Image.FromFile(des))
		{
			Assert.Equal(PixelFormat.Format8bppIndexed, image.PixelFormat);
		}
		// An 8-bit index allows 256 entries, so the 16 to 32 range checks how many colours the
		// call really keeps.
		Assert.InRange(Colours(des), 16, 32);
	}

	[Fact]
	public unsafe void CompressImageGifGoesThroughCompressGIF()
	{
		string des = Path.Combine(dir, "out.gif");
		Assert.Equal(0, Module1.CompressImage(S(Samples.Picture(dir, "p.gif", 120, 90, ImageFormat.Gif)), S(des), 50));
		using (Image image = Image.FromFile(des))
		{
			Assert.Equal(ImageFormat.Gif, image.RawFormat);
			Assert.Equal(120, image.Width);
		}
		Assert.InRange(Colours(des), 2, 256);
	}

	[Fact]
	public unsafe void CompressImageRefusesOtherFormatsAndMissingFiles()
	{
		string tif = Samples.Picture(dir, "p.tif", 20, 20, ImageFormat.Tiff);
		// TIFF is refused even though the file is a readable image.
		Assert.Equal(-1, Module1.CompressImage(S(tif), S(Path.Combine(dir, "out.tif")), 50));
		Assert.Equal(-1, Module1.CompressImage(S(dir + "/none.jpg"), S(Path.Combine(dir, "out.jpg")), 50));
	}

	[Fact]
	public unsafe void ImageTojpegWritesAJpeg()
	{
		string des = Path.Combine(dir, "out.jpg");
		Assert.Equal(0, Module1.ImageTojpeg(S(Samples.Picture(dir, "p.png", 64, 32, ImageFormat.Png)), S(des)));
		using (Image image = Image.FromFile(des))
		{
			Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
			Assert.Equal(64, image.Width);
		}
		Assert.Equal(-1, Module1.ImageTojpeg(S(dir + "/none.png"), S(des)));
	}
}
