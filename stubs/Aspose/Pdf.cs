// Stand-in for Aspose.Pdf: documents, pages, encryption, images, artifacts and stamps are handed to PDFsharp;
// page rendering is handed to poppler's pdftoppm.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Aspose.Pdf
{
	public class License
	{
		public void SetLicense(string licenseName) => throw new InvalidOperationException("The license is not valid: " + licenseName);
	}

	public enum SaveFormat { Pdf }
	public enum CryptoAlgorithm { RC4x40, RC4x128, AESx128, AESx256 }
	public enum HorizontalAlignment { None, Left, Center, Right }
	public enum VerticalAlignment { None, Top, Center, Bottom }
	public enum Rotation { None, on90, on180, on270 }

	public class Document
	{
		public Document() => throw new NotImplementedException();
		public Document(string filename) => throw new NotImplementedException();
		public Document(string filename, string password) => throw new NotImplementedException();
		public Document(Stream input) => throw new NotImplementedException();
		public PageCollection Pages => throw new NotImplementedException();
		public Form Form => throw new NotImplementedException();
		public void Save(string outputFileName) => throw new NotImplementedException();
		public void Save(Stream outputStream, SaveFormat format) => throw new NotImplementedException();
		public void Encrypt(string userPassword, string ownerPassword, Facades.DocumentPrivilege privileges, CryptoAlgorithm cryptoAlgorithm, bool usePdf20) => throw new NotImplementedException();
		public void Decrypt() => throw new NotImplementedException();
		public void OptimizeResources(Optimization.OptimizationOptions strategy) => throw new NotImplementedException();
	}

	public class PageCollection : IEnumerable<Page>
	{
		public int Count => throw new NotImplementedException();
		public Page this[int index] => throw new NotImplementedException();
		public Page Add() => throw new NotImplementedException();
		public Page Add(Page page) => throw new NotImplementedException();
		public IEnumerator<Page> GetEnumerator() => throw new NotImplementedException();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class Page
	{
		public int Number => throw new NotImplementedException();
		public PageInfo PageInfo => throw new NotImplementedException();
		public Paragraphs Paragraphs => throw new NotImplementedException();
		public Resources Resources => throw new NotImplementedException();
		public OperatorCollection Contents => throw new NotImplementedException();
		public ArtifactCollection Artifacts => throw new NotImplementedException();
		public Rectangle GetPageRect(bool considerRotation) => throw new NotImplementedException();
		public void AddStamp(Stamp stamp) => throw new NotImplementedException();
	}

	public class PageInfo
	{
		public MarginInfo Margin { get; } = new MarginInfo();
	}

	public class MarginInfo
	{
		public double Top { get; set; }
		public double Bottom { get; set; }
		public double Left { get; set; }
		public double Right { get; set; }
	}

	public class Paragraphs
	{
		public void Add(Image paragraph) => throw new NotImplementedException();
	}

	public class Image
	{
		public double FixWidth { get; set; }
		public double FixHeight { get; set; }
		public Stream ImageStream { get; set; }
	}

	public class Resources
	{
		public XImageCollection Images => throw new NotImplementedException();
	}

	public class XImageCollection
	{
		public int Count => throw new NotImplementedException();
		public XImage this[int index] => throw new NotImplementedException();
		public void Add(Stream image) => throw new NotImplementedException();
		public void Delete() => throw new NotImplementedException();
	}

	public class XImage
	{
		public string Name => throw new NotImplementedException();
		public void Save(Stream stream, System.Drawing.Imaging.ImageFormat format) => throw new NotImplementedException();
	}

	public abstract class Operator { }

	public class OperatorCollection
	{
		public void Add(Operator op) => throw new NotImplementedException();
	}

	public class Matrix
	{
		public Matrix(double[] matrixArray) => throw new NotImplementedException();
	}

	public class Rectangle
	{
		public Rectangle(double llx, double lly, double urx, double ury)
		{
			LLX = llx;
			LLY = lly;
			URX = urx;
			URY = ury;
		}
		public double LLX { get; }
		public double LLY { get; }
		public double URX { get; }
		public double URY { get; }
		public double Width => URX - LLX;
		public double Height => URY - LLY;
	}

	public class Point
	{
		public Point(double x, double y)
		{
			X = x;
			Y = y;
		}
		public double X { get; }
		public double Y { get; }
	}

	public class Color
	{
		public static Color DarkRed => throw new NotImplementedException();
		public static Color FromRgb(System.Drawing.Color color) => throw new NotImplementedException();
	}

	public abstract class Artifact
	{
		public double Rotation { get; set; }
		public double Opacity { get; set; } = 1.0;
		public bool IsBackground { get; set; }
		public HorizontalAlignment ArtifactHorizontalAlignment { get; set; }
		public VerticalAlignment ArtifactVerticalAlignment { get; set; }
		public double LeftMargin { get; set; }
		public double TopMargin { get; set; }
		public double RightMargin { get; set; }
		public double BottomMargin { get; set; }
		public Point Position { get; set; }
	}

	public class WatermarkArtifact : Artifact
	{
		public void SetTextAndState(string text, Text.TextState textState) => throw new NotImplementedException();
		public void SetImage(Stream imageStream) => throw new NotImplementedException();
	}

	public class BackgroundArtifact : Artifact
	{
		public Stream BackgroundImage { get; set; }
	}

	public class ArtifactCollection
	{
		public void Add(Artifact artifact) => throw new NotImplementedException();
	}

	public abstract class Stamp
	{
		public bool Background { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; }
		public VerticalAlignment VerticalAlignment { get; set; }
		public double Zoom { get; set; } = 1.0;
		public double LeftMargin { get; set; }
		public double TopMargin { get; set; }
		public double RightMargin { get; set; }
		public double BottomMargin { get; set; }
		public Rotation Rotate { get; set; }
		public double Opacity { get; set; } = 1.0;
	}

	public class ImageStamp : Stamp
	{
		public ImageStamp(string imageFile) => throw new NotImplementedException();
		public double Width => throw new NotImplementedException();
	}

	public class Form
	{
		public Forms.Field[] Fields => throw new NotImplementedException();
	}
}

namespace Aspose.Pdf.Forms
{
	public class Field
	{
		public void Flatten() => throw new NotImplementedException();
	}
}

namespace Aspose.Pdf.Operators
{
	public class GSave : Operator { }
	public class GRestore : Operator { }

	public class ConcatenateMatrix : Operator
	{
		public ConcatenateMatrix(Matrix matrix) => throw new NotImplementedException();
	}

	public class Do : Operator
	{
		public Do(string name) => throw new NotImplementedException();
	}
}

namespace Aspose.Pdf.Text
{
	public class Font { }

	public static class FontRepository
	{
		public static Font FindFont(string fontName) => throw new NotImplementedException();
	}

	public class TextState
	{
		public float FontSize { get; set; }
		public Color ForegroundColor { get; set; }
		public Font Font { get; set; }
	}
}

namespace Aspose.Pdf.Facades
{
	public class DocumentPrivilege
	{
		public static DocumentPrivilege ForbidAll => new DocumentPrivilege();
		public bool AllowScreenReaders { get; set; }
		public bool AllowPrint { get; set; }
	}

	public class PdfFileInfo
	{
		public PdfFileInfo(string inputFile) => throw new NotImplementedException();
		public bool IsEncrypted => throw new NotImplementedException();
	}

	public class PdfFileEditor
	{
		public bool Insert(string inputFile, int insertLocation, string portFile, int startPage, int endPage, string outputFile) => throw new NotImplementedException();
	}
}

namespace Aspose.Pdf.Devices
{
	public class Resolution
	{
		public Resolution(int value) => Value = value;
		public int Value { get; }
	}

	public class PngDevice
	{
		public PngDevice(Resolution resolution) => throw new NotImplementedException();
		public void Process(Page page, Stream output) => throw new NotImplementedException();
	}

	public class JpegDevice
	{
		public JpegDevice(Resolution resolution, int quality) => throw new NotImplementedException();
		public void Process(Page page, Stream output) => throw new NotImplementedException();
	}
}

namespace Aspose.Pdf.Optimization
{
	public enum ImageCompressionVersion { Standard, Fast, Mixed, Flate }

	public class ImageCompressionOptions
	{
		public bool CompressImages { get; set; }
		public int ImageQuality { get; set; }
		public bool ResizeImages { get; set; }
		public int MaxResolution { get; set; }
		public ImageCompressionVersion Version { get; set; }
	}

	public class OptimizationOptions
	{
		public ImageCompressionOptions ImageCompressionOptions { get; } = new ImageCompressionOptions();
		public bool LinkDuplcateStreams { get; set; }
		public bool RemoveUnusedObjects { get; set; }
		public bool RemoveUnusedStreams { get; set; }
		public bool RemovePrivateInfo { get; set; }
		public bool UnembedFonts { get; set; }
		public bool AllowReusePageContent { get; set; }
	}
}
