// Stand-in for Aspose.Words: a Document holds a .docx worked on with DocumentFormat.OpenXml; other formats, PDF
// output and page layout are handed to LibreOffice, and the text of a PDF is read with PdfPig.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
	/// <summary>
	/// Every call throws here, whatever file is named; Aspose.Words throws only for a license it
	/// cannot find or accept, and otherwise applies it.
	/// </summary>
	public class License
	{
		public void SetLicense(string licenseName) => throw new InvalidOperationException("The license is not valid: " + licenseName);
	}

	public enum SaveFormat { Docx = 20, Html = 50, Text = 70 }
	public enum NodeType { Any = 0, Paragraph = 8, Shape = 18 }
	public enum ImportFormatMode { KeepSourceFormatting = 1 }

	public class Document
	{
		private readonly MemoryStream package = new MemoryStream();
		internal readonly WordprocessingDocument Word;
		private string layoutHash, layoutPdf;

		/// <summary>
		/// The new document's body is empty, whereas a new Aspose.Words document already holds one
		/// section with one empty paragraph.
		/// </summary>
		public Document() : this(NewDocx(new W.Body()), "new.docx") { }
		public Document(string fileName) : this(File.ReadAllBytes(fileName), fileName) { }
		public Document(Stream stream) : this(Shell.ReadAll(stream), null) { }

		// .docx as it is; .pdf from the text of its pages, a paragraph a line, pages apart; anything else through
		// LibreOffice, where the file stands (so that an HTML page keeps its pictures). Without a name the kind is
		// told from the first bytes.
		private Document(byte[] data, string fileName)
		{
			string extension = fileName != null ? Path.GetExtension(fileName).ToLowerInvariant() : data.Length > 4 && data[0] == 'P' && data[1] == 'K' ? ".docx" : data.Length > 4 && data[0] == '%' && data[1] == 'P' ? ".pdf" : ".doc";
			if (extension == ".pdf")
			{
				data = FromPdf(data);
			}
			else if (extension != ".docx")
			{
				if (fileName == null)
				{
					File.WriteAllBytes(fileName = Path.Combine(Shell.NewTempDir(), "document" + extension), data);
				}
				data = File.ReadAllBytes(Shell.Convert(fileName, "docx:\"MS Word 2007 XML\"", ".docx"));
			}
			package.Write(data, 0, data.Length);
			Word = WordprocessingDocument.Open(package, true);
			MainDocumentPart main = Word.MainDocumentPart;
			foreach (DocumentFormat.OpenXml.Drawing.Blip blip in main.Document.Descendants<DocumentFormat.OpenXml.Drawing.Blip>().Where(b => b.Link != null).ToList())
			{
				Uri link = main.ExternalRelationships.First(r => r.Id == blip.Link.Value).Uri;
				if (link.IsAbsoluteUri && link.IsFile && File.Exists(link.LocalPath))
				{
					blip.Embed = new DocumentBuilder(this).AddImage(File.ReadAllBytes(link.LocalPath), out _, out _);
					blip.Link = null;
				}
			}
		}

		private static byte[] NewDocx(W.Body body)
		{
			MemoryStream stream = new MemoryStream();
			using (WordprocessingDocument word = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
			{
				word.AddMainDocumentPart().Document = new W.Document(body);
			}
			return stream.ToArray();
		}

		private static byte[] FromPdf(byte[] data)
		{
			W.Body body = new W.Body();
			using (UglyToad.PdfPig.PdfDocument pdf = UglyToad.PdfPig.PdfDocument.Open(data))
			{
				foreach (UglyToad.PdfPig.Content.Page page in pdf.GetPages())
				{
					if (page.Number > 1)
					{
						body.Append(new W.Paragraph(new W.Run(new W.Break { Type = W.BreakValues.Page })));
					}
					foreach (string line in ContentOrderTextExtractor.GetText(page).Split('\n'))
					{
						body.Append(new W.Paragraph(new W.Run(new W.Text(line.TrimEnd('\r')) { Space = SpaceProcessingModeValues.Preserve })));
					}
				}
			}
			return NewDocx(body);
		}

		internal W.Body Body => Word.MainDocumentPart.Document.Body;

		internal byte[] Bytes()
		{
			Word.Save();
			return package.ToArray();
		}

		// The document laid out by LibreOffice as a PDF, made again only when the document has changed.
		private string Layout()
		{
			byte[] docx = Bytes();
			string hash = Shell.Hash(docx);
			if (hash != layoutHash)
			{
				layoutPdf = Shell.Convert(docx, "document.docx", "pdf:writer_pdf_Export", ".pdf");
				layoutHash = hash;
			}
			return layoutPdf;
		}

		public int PageCount => PdfSharp.Pdf.IO.PdfReader.Open(Layout(), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount;

		public void UpdatePageLayout() => Layout();

		// Drops the styles that nothing uses, directly or as the base, link or next of a used style.
		public void Cleanup()
		{
			W.Styles styles = Word.MainDocumentPart.StyleDefinitionsPart?.Styles;
			if (styles == null)
			{
				return;
			}
			HashSet<string> used = new HashSet<string>(Body.Descendants<W.ParagraphStyleId>().Select(s => s.Val?.Value)
				.Concat(Body.Descendants<W.RunStyle>().Select(s => s.Val?.Value)).Concat(Body.Descendants<W.TableStyle>().Select(s => s.Val?.Value)));
			List<W.Style> all = styles.Elements<W.Style>().ToList();
			for (int added = 1; added > 0;)
			{
				added = all.Where(s => used.Contains(s.StyleId?.Value)).SelectMany(s => new[] { s.BasedOn?.Val?.Value, s.LinkedStyle?.Val?.Value, s.NextParagraphStyle?.Val?.Value })
					.Count(id => id != null && used.Add(id));
			}
			all.Where(s => s.Default?.Value != true && !used.Contains(s.StyleId?.Value)).ToList().ForEach(s => s.Remove());
		}

		public void RemoveAllChildren() => Body.RemoveAllChildren();

		// Appends the other document's content with the styles this one lacks and the images it shows.
		public void AppendDocument(Document srcDoc, ImportFormatMode importFormatMode)
		{
			// importFormatMode is ignored: a source style whose id already exists here is not
			// copied, so the appended content takes this document's style of that id, while
			// Aspose.Words with KeepSourceFormatting keeps the source's look; the content also
			// joins this body rather than arriving as new sections.
			MainDocumentPart main = Word.MainDocumentPart, source = srcDoc.Word.MainDocumentPart;
			List<OpenXmlElement> content = srcDoc.Body.ChildElements.Select(e => e.CloneNode(true)).ToList();
			foreach (DocumentFormat.OpenXml.Drawing.Blip blip in content.SelectMany(e => e.Descendants<DocumentFormat.OpenXml.Drawing.Blip>()).Where(b => b.Embed != null))
			{
				ImagePart image = (ImagePart)source.GetPartById(blip.Embed.Value);
				ImagePart copy = main.AddImagePart(image.ContentType);
				using (Stream data = image.GetStream())
				{
					copy.FeedData(data);
				}
				blip.Embed = main.GetIdOfPart(copy);
			}
			W.Styles styles = source.StyleDefinitionsPart?.Styles;
			if (styles != null)
			{
				StyleDefinitionsPart target = main.StyleDefinitionsPart ?? main.AddNewPart<StyleDefinitionsPart>();
				target.Styles = target.Styles ?? new W.Styles();
				HashSet<string> have = new HashSet<string>(target.Styles.Elements<W.Style>().Select(s => s.StyleId?.Value));
				foreach (OpenXmlElement style in styles.ChildElements.Where(s => !(s is W.Style named) || !have.Contains(named.StyleId?.Value)))
				{
					target.Styles.Append(style.CloneNode(true));
				}
			}
			Body.Append(content);
		}

		/// <summary>
		/// isDeep is ignored and all depths are searched, and every type but Paragraph, Any
		/// included, yields drawings; in Aspose.Words isDeep false gives direct children only and
		/// Any gives every node.
		/// </summary>
		public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep) => new NodeCollection(Body, nodeType);

		public void Save(string fileName)
		{
			string extension = Path.GetExtension(fileName).ToLowerInvariant();
			Save(fileName, extension == ".txt" ? "txt:\"Text (encoded):UTF8\"" : extension == ".html" || extension == ".htm" ? "html:\"HTML (StarWriter)\"" : extension.TrimStart('.'), extension);
		}

		public void Save(string fileName, SaveFormat saveFormat)
		{
			// Only Html is honoured: Text and every other format write a .docx here, while
			// Aspose.Words writes the file in the format asked for.
			if (saveFormat == SaveFormat.Html)
			{
				Save(fileName, "html:\"HTML (StarWriter)\"", ".html");
			}
			else
			{
				Save(fileName, "docx", ".docx");
			}
		}

		private void Save(string fileName, string format, string extension)
		{
			if (extension == ".docx")
			{
				File.WriteAllBytes(fileName, Bytes());
				return;
			}
			File.Copy(Shell.Convert(Bytes(), "document.docx", format, extension), fileName, true);
		}

		// A PDF writes pages PageIndex.. (PageCount of them), telling the callback of each; OOXML writes the .docx.
		public void Save(string fileName, Saving.SaveOptions saveOptions)
		{
			// Options other than PDF save a .docx whatever their SaveFormat says, while
			// Aspose.Words saves in the options' format.
			if (!(saveOptions is Saving.PdfSaveOptions pdf))
			{
				Save(fileName, SaveFormat.Docx);
				return;
			}
			Shell.CopyPages(Layout(), fileName, pdf.PageIndex, pdf.PageCount, (i, count) => pdf.PageSavingCallback?.PageSaving(new Saving.PageSavingArgs { PageIndex = i }));
		}
	}

	public class Node
	{
		internal readonly OpenXmlElement Element;
		internal Node(OpenXmlElement element) => Element = element;

		internal static Node Wrap(OpenXmlElement element) =>
			element is W.Paragraph ? new Paragraph(element) : element is W.Drawing ? new Drawing.Shape(element) : element == null ? null : new Node(element);

		public virtual NodeType NodeType => NodeType.Any;
		public Node NextSibling => Wrap(Element.NextSibling());
		public void Remove() => Element.Remove();
	}

	public class Paragraph : Node
	{
		internal Paragraph(OpenXmlElement element) : base(element) { }
		public override NodeType NodeType => NodeType.Paragraph;
		/// <summary>
		/// saveFormat is ignored and the inner text comes back for every format, while Aspose.Words
		/// renders the paragraph as HTML, text or whatever format is asked for.
		/// </summary>
		public string ToString(SaveFormat saveFormat) => Element.InnerText;
		public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep) => new NodeCollection(Element, nodeType);
	}

	// Every paragraph or shape under a node, in document order, taken when asked for, so removing while walking is safe.
	public class NodeCollection : IEnumerable<Node>
	{
		private readonly List<Node> nodes;

		internal NodeCollection(OpenXmlElement root, NodeType nodeType) =>
			nodes = root.Descendants().Where(e => nodeType == NodeType.Paragraph ? e is W.Paragraph : e is W.Drawing).Select(Node.Wrap).ToList();

		public int Count => nodes.Count;
		public IEnumerator<Node> GetEnumerator() => nodes.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class DocumentBuilder
	{
		private readonly Document document;
		public DocumentBuilder(Document doc) => document = doc;

		// Adds the image to the document's parts and returns its relationship id, and its size in EMU.
		internal string AddImage(byte[] data, out long cx, out long cy)
		{
			MainDocumentPart main = document.Word.MainDocumentPart;
			Drawing.ImageType type;
			using (System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(data)))
			{
				type = Drawing.ImageData.TypeOf(image.RawFormat);
				cx = image.Width * 9525L;
				cy = image.Height * 9525L;
			}
			ImagePart part = main.AddImagePart("image/" + (type == Drawing.ImageType.Unknown ? "png" : type.ToString().ToLowerInvariant()));
			part.FeedData(new MemoryStream(data));
			return main.GetIdOfPart(part);
		}

		// Appends a paragraph showing the image inline at its size in pixels (9525 EMU each).
		public Drawing.Shape InsertImage(string fileName)
		{
			string id = AddImage(File.ReadAllBytes(fileName), out long cx, out long cy);
			W.Drawing drawing = new W.Drawing(string.Format(
				"<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><wp:inline xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\">" +
				"<wp:extent cx=\"{0}\" cy=\"{1}\"/><wp:docPr id=\"1\" name=\"Picture\"/><a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" +
				"<a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">" +
				"<pic:nvPicPr><pic:cNvPr id=\"0\" name=\"{3}\"/><pic:cNvPicPr/></pic:nvPicPr><pic:blipFill><a:blip r:embed=\"{2}\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"/>" +
				"<a:stretch><a:fillRect/></a:stretch></pic:blipFill><pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{0}\" cy=\"{1}\"/></a:xfrm><a:prstGeom prst=\"rect\"/></pic:spPr>" +
				"</pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing>", cx, cy, id, System.Security.SecurityElement.Escape(Path.GetFileName(fileName))));
			// The paragraph always goes at the end of the body; an Aspose.Words builder inserts at
			// its cursor, which starts at the beginning of the document.
			document.Body.Append(new W.Paragraph(new W.Run(drawing)));
			return new Drawing.Shape(drawing);
		}
	}

	public class FileFormatInfo
	{
		internal FileFormatInfo(bool isEncrypted) => IsEncrypted = isEncrypted;
		public bool IsEncrypted { get; }
	}

	public static class FileFormatUtil
	{
		public static FileFormatInfo DetectFileFormat(string fileName) => new FileFormatInfo(Shell.IsEncryptedOffice(fileName));
	}
}

namespace Aspose.Words.Drawing
{
	using System.Drawing.Imaging;

	public enum ImageType { Unknown, Emf, Wmf, Jpeg, Png, Bmp, Gif, Tiff }

	public class Shape : Node
	{
		internal Shape(OpenXmlElement element) : base(element) { }
		public override NodeType NodeType => NodeType.Shape;
		internal DocumentFormat.OpenXml.Drawing.Blip Blip => Element.Descendants<DocumentFormat.OpenXml.Drawing.Blip>().FirstOrDefault(b => b.Embed != null);
		public bool IsImage => Blip != null;
		public ImageData ImageData => new ImageData(this);
	}

	public class ImageData
	{
		private readonly Shape shape;
		internal ImageData(Shape shape) => this.shape = shape;

		private MainDocumentPart Main => shape.Element.Ancestors<W.Document>().First().MainDocumentPart;
		private ImagePart Part => (ImagePart)Main.GetPartById(shape.Blip.Embed.Value);

		private static readonly ImageFormat[] formats = { ImageFormat.Emf, ImageFormat.Wmf, ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Tiff };
		internal static ImageType TypeOf(ImageFormat format) => (ImageType)(Array.IndexOf(formats, format) + 1);

		private static ImageType TypeOf(string extensionOrMime)
		{
			string name = extensionOrMime.Substring(extensionOrMime.LastIndexOfAny(new[] { '/', '.' }) + 1).ToLowerInvariant().Replace("x-", "");
			name = name == "jpg" ? "jpeg" : name == "tif" ? "tiff" : name;
			return Enum.GetNames(typeof(ImageType)).FirstOrDefault(n => n.ToLowerInvariant() == name) is string found ? (ImageType)Enum.Parse(typeof(ImageType), found) : ImageType.Unknown;
		}

		public ImageType ImageType => TypeOf(Part.ContentType);

		// The image's own bytes when the extension names its format; otherwise converted to that format.
		public void Save(string fileName)
		{
			ImageType wanted = TypeOf(Path.GetExtension(fileName));
			using (Stream data = Part.GetStream())
			using (FileStream output = File.Create(fileName))
			{
				if (wanted == ImageType || wanted == ImageType.Unknown)
				{
					data.CopyTo(output);
					return;
				}
				using (System.Drawing.Image image = System.Drawing.Image.FromStream(data))
				{
					image.Save(output, formats[(int)wanted - 1]);
				}
			}
		}

		// The shape shows that file's image from now on; the old image goes when nothing else shows it.
		public void SetImage(string fileName)
		{
			MainDocumentPart main = Main;
			string old = shape.Blip.Embed.Value;
			ImagePart part = main.AddImagePart("image/" + TypeOf(Path.GetExtension(fileName)).ToString().ToLowerInvariant());
			using (FileStream data = File.OpenRead(fileName))
			{
				part.FeedData(data);
			}
			shape.Blip.Embed = main.GetIdOfPart(part);
			if (!main.Document.Descendants<DocumentFormat.OpenXml.Drawing.Blip>().Any(b => b.Embed?.Value == old))
			{
				main.DeletePart(old);
			}
		}
	}
}

namespace Aspose.Words.Saving
{
	public abstract class SaveOptions
	{
		public SaveFormat SaveFormat { get; set; }
	}

	public class PdfSaveOptions : SaveOptions
	{
		public int PageIndex { get; set; }
		public int PageCount { get; set; } = int.MaxValue;
		public IPageSavingCallback PageSavingCallback { get; set; }
	}

	public class OoxmlSaveOptions : SaveOptions
	{
		public bool MemoryOptimization { get; set; }
	}

	public interface IPageSavingCallback
	{
		void PageSaving(PageSavingArgs args);
	}

	public class PageSavingArgs
	{
		public int PageIndex { get; internal set; }
	}
}
