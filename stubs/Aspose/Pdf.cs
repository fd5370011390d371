// Stand-in for Aspose.Pdf: documents, pages, encryption, images, artifacts, stamps and optimizing are handed to
// PDFsharp (fonts found with fontconfig's fc-match, pictures it doesn't read first rewritten by System.Drawing);
// page rendering is handed to poppler's pdftoppm.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Bitmap = System.Drawing.Bitmap;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace Aspose.Pdf
{
	public class License
	{
		public void SetLicense(string licenseName) => throw new InvalidOperationException("The license is not valid: " + licenseName);
	}

	public enum SaveFormat { Pdf }
	public enum CryptoAlgorithm { AESx256 }
	public enum HorizontalAlignment { None, Left, Center, Right }
	public enum VerticalAlignment { None, Top, Center, Bottom }
	public enum Rotation { None, on90, on180, on270 }

	public class Document
	{
		internal readonly PdfDocument Pdf;
		private readonly byte[] source;
		private readonly string password;
		private PdfDocument importSource;
		private string rendered;
		private readonly Dictionary<string, PdfImage> images = new Dictionary<string, PdfImage>();

		public Document()
		{
			Pdf = new PdfDocument();
			Pages = new PageCollection(this);
		}

		public Document(string filename) : this(File.ReadAllBytes(filename), null) { }
		public Document(string filename, string password) : this(File.ReadAllBytes(filename), password) { }
		public Document(Stream input) : this(Shell.ReadAll(input), null) { }

		private Document(byte[] data, string password)
		{
			source = data;
			this.password = password;
			Pdf = PdfReader.Open(new MemoryStream(source), password, PdfDocumentOpenMode.Modify);
			Pages = new PageCollection(this);
		}

		// Pages are copied out of the file opened a second time for import, as PDFsharp asks.
		internal PdfDocument ImportSource => importSource ?? (importSource = PdfReader.Open(new MemoryStream(source), password, PdfDocumentOpenMode.Import));

		public PageCollection Pages { get; }
		public Form Form => new Form(this);

		public void Save(string outputFileName)
		{
			MemoryStream stream = new MemoryStream();
			Save(stream, SaveFormat.Pdf);
			File.WriteAllBytes(outputFileName, stream.ToArray());
		}

		public void Save(Stream outputStream, SaveFormat format)
		{
			foreach (Page page in Pages)
			{
				page.Flush();
			}
			Pdf.Save(outputStream, false);
		}

		public void Encrypt(string userPassword, string ownerPassword, Facades.DocumentPrivilege privileges, CryptoAlgorithm cryptoAlgorithm, bool usePdf20)
		{
			PdfSharp.Pdf.Security.PdfSecuritySettings settings = Pdf.SecuritySettings;
			settings.UserPassword = userPassword;
			settings.OwnerPassword = ownerPassword;
			settings.PermitPrint = privileges.AllowPrint;
			settings.PermitFullQualityPrint = privileges.AllowPrint;
			settings.PermitExtractContent = false;
			settings.PermitModifyDocument = false;
			settings.PermitAnnotations = false;
			settings.PermitFormsFill = false;
			settings.PermitAssembleDocument = false;
			Pdf.SecurityHandler.SetEncryptionToV5(true);
		}

		public void Decrypt() => Pdf.SecurityHandler.SetEncryptionToNoneAndResetPasswords();

		// Images are re-encoded as JPEG (scaled down to MaxResolution over the page where asked), identical image
		// streams shared, the information and metadata cleared, font programs dropped. PDFsharp leaves out every
		// object that nothing references when it saves, so unused objects and streams go then.
		public void OptimizeResources(Optimization.OptimizationOptions strategy)
		{
			Optimization.ImageCompressionOptions options = strategy.ImageCompressionOptions;
			HashSet<PdfDictionary> compressed = new HashSet<PdfDictionary>();
			Dictionary<string, PdfReference> streams = new Dictionary<string, PdfReference>();
			foreach (PdfPage page in Pdf.Pages)
			{
				PdfDictionary xobjects = page.Resources.Elements.GetDictionary("/XObject");
				foreach (string name in xobjects?.Elements.Keys.ToArray() ?? new string[0])
				{
					PdfDictionary image = xobjects.Elements.GetDictionary(name);
					if (image?.Elements.GetName("/Subtype") != "/Image")
					{
						continue;
					}
					if (options.CompressImages && compressed.Add(image))
					{
						int maxWidth = options.ResizeImages ? (int)(options.MaxResolution * page.Width.Inch) : int.MaxValue;
						int maxHeight = options.ResizeImages ? (int)(options.MaxResolution * page.Height.Inch) : int.MaxValue;
						XImage.Compress(image, options.ImageQuality, maxWidth, maxHeight);
					}
					if (strategy.LinkDuplcateStreams && image.Reference != null)
					{
						string key = Shell.Hash(image.Stream.Value) + image.Elements.GetInteger("/Width") + "x" + image.Elements.GetInteger("/Height");
						if (streams.TryGetValue(key, out PdfReference first))
						{
							xobjects.Elements[name] = first;
						}
						else
						{
							streams[key] = image.Reference;
						}
					}
				}
			}
			if (strategy.RemovePrivateInfo)
			{
				Pdf.Info.Elements.Clear();
				Pdf.Internals.Catalog.Elements.Remove("/Metadata");
			}
			if (strategy.UnembedFonts)
			{
				foreach (PdfDictionary descriptor in Pdf.Internals.GetAllObjects().OfType<PdfDictionary>().Where(d => d.Elements.GetName("/Type") == "/FontDescriptor"))
				{
					descriptor.Elements.Remove("/FontFile");
					descriptor.Elements.Remove("/FontFile2");
					descriptor.Elements.Remove("/FontFile3");
				}
			}
		}

		// One image XObject for each distinct image in the document.
		internal PdfImage Image(byte[] data)
		{
			string key = Shell.Hash(data);
			if (!images.TryGetValue(key, out PdfImage image))
			{
				images[key] = image = new PdfImage(Pdf, ReadImage(data));
			}
			return image;
		}

		// A picture as PDFsharp takes it: what PDFsharp reads (JPEG, BMP, 8-bit PNG) as it is; any other picture that
		// System.Drawing reads (GIF, 16-bit PNG, TIFF) is written again as PNG, 8 bits a channel with its alpha.
		internal static PdfSharp.Drawing.XImage ReadImage(byte[] data)
		{
			try
			{
				return PdfSharp.Drawing.XImage.FromStream(new MemoryStream(data));
			}
			catch (InvalidOperationException)
			{
				MemoryStream png = new MemoryStream();
				using (Bitmap picture = new Bitmap(new MemoryStream(data)))
				using (Bitmap argb = new Bitmap(picture))
				{
					argb.Save(png, System.Drawing.Imaging.ImageFormat.Png);
				}
				png.Position = 0;
				return PdfSharp.Drawing.XImage.FromStream(png);
			}
		}

		// The document as it stands, written once to a file for pdftoppm.
		internal string RenderedFile()
		{
			if (rendered == null)
			{
				rendered = Path.Combine(Shell.NewTempDir(), "document.pdf");
				Save(rendered);
			}
			return rendered;
		}
	}

	public class PageCollection : IEnumerable<Page>
	{
		private readonly Document document;
		private readonly List<Page> pages;

		internal PageCollection(Document document)
		{
			this.document = document;
			pages = document.Pdf.Pages.Cast<PdfPage>().Select(p => new Page(document, p)).ToList();
		}

		public int Count => pages.Count;
		public Page this[int index] => pages[index - 1];

		public Page Add()
		{
			PdfPage page = document.Pdf.AddPage();
			page.Width = XUnit.FromPoint(595);
			page.Height = XUnit.FromPoint(842);
			return Added(page);
		}

		public Page Add(Page page) => Added(document.Pdf.AddPage(page.Document.ImportSource.Pages[page.Number - 1]));

		private Page Added(PdfPage page)
		{
			pages.Add(new Page(document, page));
			return pages[pages.Count - 1];
		}

		internal int IndexOf(Page page) => pages.IndexOf(page);
		public IEnumerator<Page> GetEnumerator() => pages.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class Page
	{
		internal readonly Document Document;
		internal readonly PdfPage Pdf;
		internal readonly List<Image> PendingImages = new List<Image>();
		internal readonly StringBuilder PendingOperators = new StringBuilder();

		internal Page(Document document, PdfPage pdf)
		{
			Document = document;
			Pdf = pdf;
		}

		public int Number => Document.Pages.IndexOf(this) + 1;
		public PageInfo PageInfo { get; } = new PageInfo();
		public Paragraphs Paragraphs => new Paragraphs(this);
		public Resources Resources => new Resources(this);
		public OperatorCollection Contents => new OperatorCollection(this);
		public ArtifactCollection Artifacts => new ArtifactCollection(this);

		public Rectangle GetPageRect(bool considerRotation)
		{
			PdfRectangle box = Pdf.MediaBox;
			return new Rectangle(box.X1, box.Y1, box.X2, box.Y2);
		}

		public void AddStamp(Stamp stamp) => stamp.Draw(this);

		// Draws the images added as paragraphs at the top left of the margin box and appends the operators added.
		internal void Flush()
		{
			foreach (Image image in PendingImages)
			{
				using (XGraphics graphics = XGraphics.FromPdfPage(Pdf))
				{
					graphics.DrawImage(Document.ReadImage(Shell.ReadAll(image.ImageStream)), PageInfo.Margin.Left, PageInfo.Margin.Top, image.FixWidth, image.FixHeight);
				}
			}
			PendingImages.Clear();
			if (PendingOperators.Length > 0)
			{
				AddContent(false, PendingOperators.ToString());
				PendingOperators.Clear();
			}
		}

		internal void AddContent(bool background, string content)
		{
			PdfContent part = background ? Pdf.Contents.PrependContent() : Pdf.Contents.AppendContent();
			part.CreateStream(Encoding.ASCII.GetBytes(content));
		}

		// Where the lower-left corner of a w × h mark turned by rotation degrees (counter-clockwise) goes: at
		// position, or, without one, so that its turned bounds sit at the aligned side or centre of the page, that
		// far from the edge.
		internal Point Origin(double w, double h, double rotation, Point position, HorizontalAlignment horizontal, VerticalAlignment vertical, double left, double top, double right, double bottom)
		{
			if (position != null)
			{
				return position;
			}
			double angle = rotation * Math.PI / 180.0, cos = Math.Cos(angle), sin = Math.Sin(angle);
			double boundsWidth = Math.Abs(w * cos) + Math.Abs(h * sin), boundsHeight = Math.Abs(w * sin) + Math.Abs(h * cos);
			Rectangle page = GetPageRect(false);
			double x = horizontal == HorizontalAlignment.Left ? left : horizontal == HorizontalAlignment.Right ? page.Width - right - boundsWidth : (page.Width - boundsWidth) / 2;
			double y = vertical == VerticalAlignment.Bottom ? bottom : vertical == VerticalAlignment.Top ? page.Height - top - boundsHeight : (page.Height - boundsHeight) / 2;
			return new Point(x + boundsWidth / 2 - (w * cos - h * sin) / 2, y + boundsHeight / 2 - (w * sin + h * cos) / 2);
		}

		internal void PutImage(PdfImage image, double w, double h, double rotation, double opacity, bool background, Point origin)
		{
			PdfExtGState state = new PdfExtGState(Document.Pdf) { StrokeAlpha = opacity, NonStrokeAlpha = opacity };
			string stateName = Pdf.Resources.AddExtGState(state);
			string imageName = Pdf.Resources.AddImage(image);
			double angle = rotation * Math.PI / 180.0, cos = Math.Cos(angle), sin = Math.Sin(angle);
			AddContent(background, string.Format(CultureInfo.InvariantCulture, "q {0} gs {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} {6:0.####} cm {7} Do Q\n",
				stateName, w * cos, w * sin, -h * sin, h * cos, origin.X, origin.Y, imageName));
		}

		internal void PutText(string text, Text.TextState state, Artifact artifact)
		{
			using (XGraphics graphics = XGraphics.FromPdfPage(Pdf, artifact.IsBackground ? XGraphicsPdfPageOptions.Prepend : XGraphicsPdfPageOptions.Append))
			{
				XFont font = new XFont(state.Font.FontName, state.FontSize);
				XSize size = graphics.MeasureString(text, font);
				Point origin = artifact.Origin(this, size.Width, size.Height);
				XPoint corner = new XPoint(origin.X, Pdf.Height.Point - origin.Y);
				graphics.RotateAtTransform(-artifact.Rotation, corner);
				System.Drawing.Color color = state.ForegroundColor.Rgb;
				XSolidBrush brush = new XSolidBrush(XColor.FromArgb((int)Math.Round(artifact.Opacity * 255), color.R, color.G, color.B));
				graphics.DrawString(text, font, brush, corner, XStringFormats.BottomLeft);
			}
		}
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
		private readonly Page page;
		internal Paragraphs(Page page) => this.page = page;
		public void Add(Image paragraph) => page.PendingImages.Add(paragraph);
	}

	public class Image
	{
		public double FixWidth { get; set; }
		public double FixHeight { get; set; }
		public Stream ImageStream { get; set; }
	}

	public class Resources
	{
		private readonly Page page;
		internal Resources(Page page) => this.page = page;
		public XImageCollection Images => new XImageCollection(page);
	}

	// The image XObjects in the page's resources, 1-based.
	public class XImageCollection
	{
		private readonly Page page;
		internal XImageCollection(Page page) => this.page = page;

		private PdfDictionary XObjects => page.Pdf.Resources.Elements.GetDictionary("/XObject");
		private List<string> Names => XObjects?.Elements.Keys.Where(k => XObjects.Elements.GetDictionary(k)?.Elements.GetName("/Subtype") == "/Image").ToList() ?? new List<string>();

		public int Count => Names.Count;
		public XImage this[int index] => new XImage(Names[index - 1].Substring(1), XObjects.Elements.GetDictionary(Names[index - 1]));

		public void Add(Stream image) => page.Pdf.Resources.AddImage(new PdfImage(page.Document.Pdf, Document.ReadImage(Shell.ReadAll(image))));

		// Removes every image of the page and the operators that draw what its resources no longer name (an image
		// that an earlier page removed from resources they share, too).
		public void Delete()
		{
			Names.ForEach(name => XObjects.Elements.Remove(name));
			CSequence content = ContentReader.ReadContent(page.Pdf);
			for (int i = content.Count - 1; i >= 0; i--)
			{
				if (content[i] is COperator op && op.OpCode.Name == "Do" && op.Operands.Count == 1 && op.Operands[0] is CName name && XObjects?.Elements.ContainsKey(name.Name) != true)
				{
					content.RemoveAt(i);
				}
			}
			page.Pdf.Contents.ReplaceContent(content);
		}
	}

	public class XImage
	{
		private readonly PdfDictionary xobject;

		internal XImage(string name, PdfDictionary xobject)
		{
			Name = name;
			this.xobject = xobject;
		}

		public string Name { get; }

		public void Save(Stream stream, System.Drawing.Imaging.ImageFormat format)
		{
			if (IsJpeg(xobject) && format.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
			{
				stream.Write(xobject.Stream.Value, 0, xobject.Stream.Value.Length);
				return;
			}
			using (Bitmap bitmap = Decode(xobject) ?? throw new NotSupportedException("The samples of image " + Name + " can't be read"))
			{
				bitmap.Save(stream, format);
			}
		}

		// The filter is DCTDecode alone, named or as an array of one.
		private static bool IsJpeg(PdfDictionary image)
		{
			PdfItem filter = image.Elements["/Filter"];
			return (filter is PdfArray array && array.Elements.Count == 1 ? array.Elements[0] : filter) is PdfName name && name.Value == "/DCTDecode";
		}

		// JPEG data as it is; otherwise the samples, unfiltered by PDFsharp, read through the image's colour space:
		// DeviceGray, DeviceRGB, DeviceCMYK, ICCBased (its /N components) or Indexed over one of these, 1, 2, 4, 8 or
		// 16 bits a component, mapped through /Decode. Null where a filter stays (CCITTFax, JBIG2, JPX) or the colour
		// space is another (or none, as for an image mask).
		internal static Bitmap Decode(PdfDictionary image)
		{
			if (IsJpeg(image))
			{
				return new Bitmap(new MemoryStream(image.Stream.Value));
			}
			PdfItem space = Resolve(image.Elements["/ColorSpace"]);
			byte[] palette = null;
			if (space is PdfArray indexed && indexed.Elements.GetName(0) == "/Indexed")
			{
				PdfItem lookup = Resolve(indexed.Elements[3]);
				palette = lookup is PdfString text ? text.Value.Select(c => (byte)c).ToArray() : ((PdfDictionary)lookup).Stream.UnfilteredValue;
				space = Resolve(indexed.Elements[1]);
			}
			int colors = Components(space), components = palette == null ? colors : 1;
			// TryUncompress undoes Flate and LZW, and answers false for an unfiltered stream too: a filter that is left
			// is one whose samples can't be read here.
			if (colors == 0 || !image.Stream.TryUncompress() && image.Elements["/Filter"] != null)
			{
				return null;
			}
			int width = image.Elements.GetInteger("/Width"), height = image.Elements.GetInteger("/Height"), depth = image.Elements.GetInteger("/BitsPerComponent");
			int max = (1 << depth) - 1, stride = (width * components * depth + 7) / 8;
			// Each component's /Decode range, read once: [0 1], or [0 max] for a palette index, where none is given.
			PdfArray decode = image.Elements.GetArray("/Decode");
			double[] range = Enumerable.Range(0, 2 * components).Select(i => decode?.Elements.GetReal(i) ?? (i % 2 == 0 ? 0 : palette == null ? 1 : max)).ToArray();
			byte[] samples = image.Stream.Value, color = new byte[colors];
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			System.Drawing.Imaging.BitmapData bits = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			byte[] row = new byte[bits.Stride];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					for (int c = 0; c < components; c++)
					{
						int at = y * stride * 8 + (x * components + c) * depth;
						int sample = depth == 16 ? samples[at / 8] << 8 | samples[at / 8 + 1] : (samples[at / 8] >> (8 - depth - at % 8)) & max;
						double value = range[2 * c] + sample * (range[2 * c + 1] - range[2 * c]) / max;
						if (palette == null)
						{
							color[c] = (byte)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);
						}
						else
						{
							Array.Copy(palette, Math.Min((int)Math.Round(value), palette.Length / colors - 1) * colors, color, 0, colors);
						}
					}
					for (int c = 0; c < 3; c++)
					{
						byte value = color[colors == 1 ? 0 : c];
						row[x * 3 + 2 - c] = colors == 4 ? (byte)((255 - value) * (255 - color[3]) / 255) : value;
					}
				}
				System.Runtime.InteropServices.Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, row.Length);
			}
			bitmap.UnlockBits(bits);
			return bitmap;
		}

		private static PdfItem Resolve(PdfItem item) => item is PdfReference reference ? reference.Value : item;

		// The components of DeviceGray, DeviceRGB, DeviceCMYK or an ICC profile's; 0 for another colour space.
		private static int Components(PdfItem space)
		{
			if (space is PdfArray array && array.Elements.GetName(0) == "/ICCBased")
			{
				return ((PdfDictionary)Resolve(array.Elements[1])).Elements.GetInteger("/N");
			}
			return Array.IndexOf(new[] { "/DeviceGray", "", "/DeviceRGB", "/DeviceCMYK" }, (space as PdfName)?.Value) + 1;
		}

		// Re-encodes an image XObject as JPEG at quality, scaled down to fit maxWidth × maxHeight pixels; one whose
		// samples Decode can't read stays as it is.
		internal static void Compress(PdfDictionary image, int quality, int maxWidth, int maxHeight)
		{
			using (Bitmap bitmap = Decode(image))
			{
				if (bitmap == null)
				{
					return;
				}
				double scale = Math.Min(1.0, Math.Min((double)maxWidth / bitmap.Width, (double)maxHeight / bitmap.Height));
				using (Bitmap resized = new Bitmap(bitmap, Math.Max(1, (int)(bitmap.Width * scale)), Math.Max(1, (int)(bitmap.Height * scale))))
				{
					MemoryStream jpeg = new MemoryStream();
					Shell.SaveJpeg(resized, jpeg, quality);
					image.Stream.Value = jpeg.ToArray();
					image.Elements["/Filter"] = new PdfName("/DCTDecode");
					image.Elements["/Width"] = new PdfInteger(resized.Width);
					image.Elements["/Height"] = new PdfInteger(resized.Height);
					image.Elements["/ColorSpace"] = new PdfName("/DeviceRGB");
					image.Elements["/BitsPerComponent"] = new PdfInteger(8);
					image.Elements.Remove("/DecodeParms");
					image.Elements.Remove("/Decode");
				}
			}
		}
	}

	public abstract class Operator
	{
		internal abstract string Text { get; }
	}

	public class OperatorCollection
	{
		private readonly Page page;
		internal OperatorCollection(Page page) => this.page = page;
		public void Add(Operator op) => page.PendingOperators.Append(op.Text).Append('\n');
	}

	public class Matrix
	{
		internal readonly double[] Values;
		public Matrix(double[] matrixArray) => Values = matrixArray;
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
		internal readonly System.Drawing.Color Rgb;
		private Color(System.Drawing.Color rgb) => Rgb = rgb;
		public static Color DarkRed => new Color(System.Drawing.Color.DarkRed);
		public static Color FromRgb(System.Drawing.Color color) => new Color(System.Drawing.Color.FromArgb(color.R, color.G, color.B));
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

		internal Point Origin(Page page, double w, double h) => page.Origin(w, h, Rotation, Position, ArtifactHorizontalAlignment, ArtifactVerticalAlignment, LeftMargin, TopMargin, RightMargin, BottomMargin);

		// An image a point a pixel, made smaller to fit the page where asked.
		internal void DrawImage(Page page, byte[] data, bool fit)
		{
			PdfImage image = page.Document.Image(data);
			Rectangle rect = page.GetPageRect(false);
			double w = image.Image.PixelWidth, h = image.Image.PixelHeight;
			double scale = fit ? Math.Min(1.0, Math.Min(rect.Width / w, rect.Height / h)) : 1.0;
			page.PutImage(image, w * scale, h * scale, Rotation, Opacity, IsBackground, Origin(page, w * scale, h * scale));
		}

		internal abstract void Draw(Page page);
	}

	public class WatermarkArtifact : Artifact
	{
		private string text;
		private Text.TextState textState;
		private byte[] image;

		public void SetTextAndState(string text, Text.TextState textState)
		{
			this.text = text;
			this.textState = textState;
		}

		public void SetImage(Stream imageStream) => image = Shell.ReadAll(imageStream);

		internal override void Draw(Page page)
		{
			if (image != null)
			{
				DrawImage(page, image, false);
			}
			else
			{
				page.PutText(text, textState, this);
			}
		}
	}

	public class BackgroundArtifact : Artifact
	{
		public Stream BackgroundImage { get; set; }
		internal override void Draw(Page page) => DrawImage(page, Shell.ReadAll(BackgroundImage), true);
	}

	// Each artifact is drawn as it stands when it is added.
	public class ArtifactCollection
	{
		private readonly Page page;
		internal ArtifactCollection(Page page) => this.page = page;
		public void Add(Artifact artifact) => artifact.Draw(page);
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
		internal abstract void Draw(Page page);
	}

	public class ImageStamp : Stamp
	{
		private readonly byte[] image;
		private readonly int pixelWidth, pixelHeight;

		public ImageStamp(string imageFile)
		{
			image = File.ReadAllBytes(imageFile);
			using (System.Drawing.Image picture = System.Drawing.Image.FromStream(new MemoryStream(image)))
			{
				pixelWidth = picture.Width;
				pixelHeight = picture.Height;
			}
		}

		internal double Width => pixelWidth * Zoom;

		internal override void Draw(Page page)
		{
			double height = pixelHeight * Zoom, rotation = 90.0 * (int)Rotate;
			Point origin = page.Origin(Width, height, rotation, null, HorizontalAlignment, VerticalAlignment, LeftMargin, TopMargin, RightMargin, BottomMargin);
			page.PutImage(page.Document.Image(image), Width, height, rotation, Opacity, Background, origin);
		}
	}

	public class Form
	{
		private readonly Document document;
		internal Form(Document document) => this.document = document;

		public Forms.Field[] Fields => document.Pdf.Internals.Catalog.Elements.GetDictionary("/AcroForm")?.Elements.GetArray("/Fields")?.Elements
			.Select(item => new Forms.Field(document.Pdf, (PdfDictionary)((PdfReference)item).Value)).ToArray() ?? new Forms.Field[0];
	}
}

namespace Aspose.Pdf.Forms
{
	public class Field
	{
		private readonly PdfDocument pdf;
		private readonly PdfDictionary field;

		internal Field(PdfDocument pdf, PdfDictionary field)
		{
			this.pdf = pdf;
			this.field = field;
		}

		// Draws each widget's normal appearance into its page's content, then drops the widgets and the field.
		public void Flatten()
		{
			PdfArray kids = field.Elements.GetArray("/Kids");
			IEnumerable<PdfDictionary> widgets = kids == null ? new[] { field } : kids.Elements.Select(k => (PdfDictionary)((PdfReference)k).Value);
			foreach (PdfDictionary widget in widgets)
			{
				foreach (PdfPage page in pdf.Pages)
				{
					PdfArray annots = page.Elements.GetArray("/Annots");
					int index = annots?.Elements.ToList().FindIndex(a => (a as PdfReference)?.Value == widget) ?? -1;
					if (index < 0)
					{
						continue;
					}
					annots.Elements.RemoveAt(index);
					PdfDictionary appearance = widget.Elements.GetDictionary("/AP")?.Elements.GetDictionary("/N");
					if (appearance?.Stream == null)
					{
						continue;
					}
					appearance.Elements["/Subtype"] = new PdfName("/Form");
					PdfDictionary xobjects = page.Resources.Elements.GetDictionary("/XObject");
					if (xobjects == null)
					{
						page.Resources.Elements["/XObject"] = xobjects = new PdfDictionary(pdf);
					}
					string name = "/Flat" + xobjects.Elements.Count;
					xobjects.Elements[name] = appearance.Reference;
					PdfRectangle rect = widget.Elements.GetRectangle("/Rect");
					page.Contents.AppendContent().CreateStream(Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture, "q 1 0 0 1 {0} {1} cm {2} Do Q\n", rect.X1, rect.Y1, name)));
				}
			}
			PdfArray fields = pdf.Internals.Catalog.Elements.GetDictionary("/AcroForm").Elements.GetArray("/Fields");
			fields.Elements.RemoveAt(fields.Elements.ToList().FindIndex(f => (f as PdfReference)?.Value == field));
		}
	}
}

namespace Aspose.Pdf.Operators
{
	public class GSave : Operator
	{
		internal override string Text => "q";
	}

	public class GRestore : Operator
	{
		internal override string Text => "Q";
	}

	public class ConcatenateMatrix : Operator
	{
		private readonly Matrix matrix;
		public ConcatenateMatrix(Matrix matrix) => this.matrix = matrix;
		internal override string Text => string.Join(" ", matrix.Values.Select(v => v.ToString(CultureInfo.InvariantCulture))) + " cm";
	}

	public class Do : Operator
	{
		private readonly string name;
		public Do(string name) => this.name = name;
		internal override string Text => "/" + name + " Do";
	}
}

namespace Aspose.Pdf.Text
{
	public class Font
	{
		internal Font(string fontName) => FontName = fontName;
		internal string FontName { get; }
	}

	public static class FontRepository
	{
		static FontRepository()
		{
			if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
			{
				PdfSharp.Fonts.GlobalFontSettings.FontResolver = new FontconfigResolver();
			}
		}

		public static Font FindFont(string fontName) => new Font(fontName);
	}

	// Gives PDFsharp the TrueType file that fontconfig matches to a family name.
	internal class FontconfigResolver : PdfSharp.Fonts.IFontResolver
	{
		public PdfSharp.Fonts.FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
			new PdfSharp.Fonts.FontResolverInfo(familyName + (isBold ? ":bold" : "") + (isItalic ? ":italic" : ""));

		public byte[] GetFont(string faceName) => File.ReadAllBytes(Shell.Run("fc-match", "-f %{file} \"" + faceName + ":fontformat=TrueType\""));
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
		// A PDF is encrypted when its trailer names an /Encrypt dictionary.
		public PdfFileInfo(string inputFile) => IsEncrypted = Regex.IsMatch(Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(inputFile)), @"/Encrypt\s*(\d+\s+\d+\s+R|<<)");
		public bool IsEncrypted { get; }
	}

	public class PdfFileEditor
	{
		public bool Insert(string inputFile, int insertLocation, string portFile, int startPage, int endPage, string outputFile)
		{
			PdfDocument input = PdfReader.Open(new MemoryStream(File.ReadAllBytes(inputFile)), PdfDocumentOpenMode.Modify);
			PdfDocument port = PdfReader.Open(new MemoryStream(File.ReadAllBytes(portFile)), PdfDocumentOpenMode.Import);
			for (int i = startPage; i <= endPage; i++)
			{
				input.InsertPage(insertLocation - 1 + i - startPage, port.Pages[i - 1]);
			}
			input.Save(outputFile);
			return true;
		}
	}
}

namespace Aspose.Pdf.Devices
{
	public class Resolution
	{
		public Resolution(int value) => Value = value;
		internal int Value { get; }
	}

	// Renders one page with poppler's pdftoppm and copies the image into the stream.
	public abstract class ImageDevice
	{
		private readonly string options;
		private readonly string extension;

		protected ImageDevice(string options, string extension)
		{
			this.options = options;
			this.extension = extension;
		}

		public void Process(Page page, Stream output)
		{
			string prefix = Path.Combine(Shell.NewTempDir(), "page");
			Shell.Run("pdftoppm", options + " -f " + page.Number + " -l " + page.Number + " -singlefile \"" + page.Document.RenderedFile() + "\" \"" + prefix + "\"");
			byte[] image = File.ReadAllBytes(prefix + extension);
			output.Write(image, 0, image.Length);
		}
	}

	public class PngDevice : ImageDevice
	{
		public PngDevice(Resolution resolution) : base("-png -r " + resolution.Value, ".png") { }
	}

	public class JpegDevice : ImageDevice
	{
		public JpegDevice(Resolution resolution, int quality) : base("-jpeg -jpegopt quality=" + quality + " -r " + resolution.Value, ".jpg") { }
	}
}

namespace Aspose.Pdf.Optimization
{
	public enum ImageCompressionVersion { Mixed = 3 }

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
