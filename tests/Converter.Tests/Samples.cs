using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

// Inputs the tests make for themselves.
internal static class Samples
{
	// A picture with gradients and noise, so that lossy compression has something to lose.
	public static string Picture(string dir, string name, int width, int height, ImageFormat format)
	{
		Random random = new Random(width * height);
		using (Bitmap bitmap = new Bitmap(width, height))
		{
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					int noise = random.Next(40);
					bitmap.SetPixel(x, y, Color.FromArgb((x * 255 / width + noise) % 256, (y * 255 / height + noise) % 256, (x + y + noise) % 256));
				}
			}
			string path = Path.Combine(dir, name);
			bitmap.Save(path, format);
			return path;
		}
	}

	// An A4 PDF (or pages of the size given) whose page n carries a bar n × 10 points wide; with an image, page 1
	// also draws it.
	public static string Pdf(string dir, string name, int pages, string image = null, double width = 595, double height = 842)
	{
		PdfDocument document = new PdfDocument();
		for (int i = 1; i <= pages; i++)
		{
			PdfPage page = document.AddPage();
			page.Width = XUnit.FromPoint(width);
			page.Height = XUnit.FromPoint(height);
			using (XGraphics graphics = XGraphics.FromPdfPage(page))
			{
				graphics.DrawRectangle(XBrushes.Gray, 50, 50, 10 * i, 20);
				if (image != null && i == 1)
				{
					graphics.DrawImage(XImage.FromFile(image), 100, 100, 300, 200);
				}
			}
		}
		string path = Path.Combine(dir, name);
		document.Save(path);
		return path;
	}

	// Converts a file with LibreOffice (its own profile beside the file) and returns the new file's path.
	public static string Office(string file, string format, string infilter = "")
	{
		string dir = Path.GetDirectoryName(file);
		System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("soffice", "-env:UserInstallation=file://" + dir + "/profile --headless " + infilter + " --convert-to " + format + " --outdir " + dir + " " + file) { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
		return Path.ChangeExtension(file, format);
	}

	public static int PdfPages(string path) => PdfSharp.Pdf.IO.PdfReader.Open(path, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount;
}
