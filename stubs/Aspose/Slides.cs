// Stand-in for Aspose.Slides: a Presentation holds a .pptx worked on with DocumentFormat.OpenXml; .ppt in, .ppt and
// PDF out, and the blank new presentation are handed to LibreOffice.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using P = DocumentFormat.OpenXml.Presentation;

namespace Aspose.Slides
{
	public class License
	{
		/// <summary>
		/// Throws for every name, so no license is ever set, unlike Aspose's SetLicense, which
		/// applies a valid license file and throws only on one it cannot use.
		/// </summary>
		public void SetLicense(string licenseName) => throw new InvalidOperationException("The license is not valid: " + licenseName);
	}

	public class InvalidPasswordException : Exception
	{
		public InvalidPasswordException(string message) : base(message) { }
	}

	public class LoadOptions
	{
		public bool OnlyLoadDocumentProperties { get; set; }
	}

	public interface IProgressCallback
	{
		void Reporting(double progressValue);
	}

	public class Presentation
	{
		private readonly MemoryStream package = new MemoryStream();
		internal readonly PresentationDocument Document;
		private readonly bool encrypted;

		// LibreOffice's new presentation, made from one blank 720 × 540 point page.
		public Presentation()
		{
			PdfSharp.Pdf.PdfDocument blank = new PdfSharp.Pdf.PdfDocument();
			PdfSharp.Pdf.PdfPage page = blank.AddPage();
			page.Width = PdfSharp.Drawing.XUnit.FromPoint(720);
			page.Height = PdfSharp.Drawing.XUnit.FromPoint(540);
			string pdf = Path.Combine(Shell.NewTempDir(), "blank.pdf");
			blank.Save(pdf);
			Document = Open(Shell.Convert(pdf, "pptx:\"Impress MS PowerPoint 2007 XML\"", ".pptx", "--infilter=impress_pdf_import"));
		}

		public Presentation(string file) : this(file, new LoadOptions()) { }

		// An encrypted file opens only for its properties; without them asked for alone, it needs a password.
		public Presentation(string file, LoadOptions loadOptions)
		{
			encrypted = Shell.IsEncryptedOffice(file);
			if (encrypted && !loadOptions.OnlyLoadDocumentProperties)
			{
				throw new InvalidPasswordException("The presentation is encrypted and no password was given.");
			}
			// For an encrypted file opened with OnlyLoadDocumentProperties, Document stays null,
			// so of the members below only ProtectionManager can be used. Aspose reads the
			// document properties of such a file.
			if (!encrypted)
			{
				Document = Open(Path.GetExtension(file).ToLowerInvariant() == ".pptx" ? file : Shell.Convert(file, "pptx:\"Impress MS PowerPoint 2007 XML\"", ".pptx"));
			}
		}

		private PresentationDocument Open(string pptx)
		{
			byte[] data = File.ReadAllBytes(pptx);
			package.Write(data, 0, data.Length);
			PresentationDocument document = PresentationDocument.Open(package, true);
			if (document.PresentationPart?.Presentation == null)
			{
				throw new InvalidDataException("The file holds no presentation.");
			}
			return document;
		}

		internal PresentationPart Part => Document.PresentationPart;
		public SlideCollection Slides => new SlideCollection(this);
		public ImageCollection Images => new ImageCollection(this);
		public ProtectionManager ProtectionManager => new ProtectionManager(encrypted, Document?.PresentationPart.Presentation.GetFirstChild<P.ModificationVerifier>() != null);

		public void Save(string fname, Export.SaveFormat format)
		{
			Document.Save();
			if (format == Export.SaveFormat.Pptx)
			{
				File.WriteAllBytes(fname, package.ToArray());
				return;
			}
			File.Copy(Convert(format == Export.SaveFormat.Ppt ? "ppt:\"MS PowerPoint 97\"" : "pdf:impress_pdf_Export", format == Export.SaveFormat.Ppt ? ".ppt" : ".pdf"), fname, true);
		}

		// The PDF is written a slide at a time, reporting the share written after each.
		public void Save(string fname, Export.SaveFormat format, Export.PdfOptions options)
		{
			// The format argument is ignored and a PDF is always written, whereas Aspose saves in
			// the format asked for.
			Document.Save();
			Shell.CopyPages(Convert("pdf:impress_pdf_Export", ".pdf"), fname, 0, int.MaxValue, (i, count) => options.ProgressCallback?.Reporting((i + 1) * 100.0 / count));
		}

		private string Convert(string format, string extension) => Shell.Convert(package.ToArray(), "presentation.pptx", format, extension);
	}

	public class Slide
	{
		internal readonly SlidePart Part;
		internal Slide(SlidePart part) => Part = part;
	}

	public class SlideCollection
	{
		private readonly Presentation presentation;
		internal SlideCollection(Presentation presentation) => this.presentation = presentation;

		private P.SlideIdList Ids => presentation.Part.Presentation.SlideIdList;

		public int Count => Ids?.Elements<P.SlideId>().Count() ?? 0;
		public Slide this[int index] => new Slide((SlidePart)presentation.Part.GetPartById(Ids.Elements<P.SlideId>().ElementAt(index).RelationshipId));

		public void RemoveAt(int index)
		{
			P.SlideId id = Ids.Elements<P.SlideId>().ElementAt(index);
			id.Remove();
			presentation.Part.DeletePart(id.RelationshipId);
		}

		// Copies the slide with the parts it uses (layout, master, theme, pictures); the copied master is listed
		// with fresh ids for it and its layouts.
		public Slide AddClone(Slide sourceSlide)
		{
			PresentationPart part = presentation.Part;
			P.Presentation root = part.Presentation;
			SlidePart copy = part.AddPart(sourceSlide.Part);
			SlideMasterPart master = copy.SlideLayoutPart.SlideMasterPart;
			root.SlideMasterIdList = root.SlideMasterIdList ?? new P.SlideMasterIdList();
			uint next = Math.Max(2147483648u, root.SlideMasterIdList.Elements<P.SlideMasterId>().Select(m => m.Id.Value)
				.Concat(part.SlideMasterParts.SelectMany(m => m.SlideMaster.SlideLayoutIdList?.Elements<P.SlideLayoutId>().Select(l => l.Id.Value) ?? new uint[0])).DefaultIfEmpty(0u).Max() + 1);
			if (!root.SlideMasterIdList.Elements<P.SlideMasterId>().Any(m => part.GetPartById(m.RelationshipId) == master))
			{
				root.SlideMasterIdList.Append(new P.SlideMasterId { Id = next++, RelationshipId = part.GetIdOfPart(part.AddPart(master)) });
				foreach (P.SlideLayoutId layout in master.SlideMaster.SlideLayoutIdList?.Elements<P.SlideLayoutId>() ?? new P.SlideLayoutId[0])
				{
					layout.Id = next++;
				}
			}
			root.SlideIdList = root.SlideIdList ?? new P.SlideIdList();
			uint slideId = Math.Max(256u, root.SlideIdList.Elements<P.SlideId>().Select(s => s.Id.Value).DefaultIfEmpty(0u).Max() + 1);
			root.SlideIdList.Append(new P.SlideId { Id = slideId, RelationshipId = part.GetIdOfPart(copy) });
			return new Slide(copy);
		}
	}

	public interface IPPImage
	{
		string ContentType { get; }
		System.Drawing.Image SystemImage { get; }
		void ReplaceImage(System.Drawing.Image newImage);
	}

	internal class PPImage : IPPImage
	{
		private readonly ImagePart part;
		internal PPImage(ImagePart part) => this.part = part;

		public string ContentType => part.ContentType;

		public System.Drawing.Image SystemImage
		{
			get
			{
				using (Stream data = part.GetStream())
				{
					return System.Drawing.Image.FromStream(new MemoryStream(Shell.ReadAll(data)));
				}
			}
		}

		// The new picture is written in the format of the part it replaces.
		public void ReplaceImage(System.Drawing.Image newImage)
		{
			System.Drawing.Imaging.ImageFormat format = new[] { System.Drawing.Imaging.ImageFormat.Png, System.Drawing.Imaging.ImageFormat.Jpeg, System.Drawing.Imaging.ImageFormat.Gif, System.Drawing.Imaging.ImageFormat.Bmp, System.Drawing.Imaging.ImageFormat.Tiff }
				.FirstOrDefault(f => ContentType.EndsWith(f.ToString(), StringComparison.OrdinalIgnoreCase)) ?? newImage.RawFormat;
			MemoryStream data = new MemoryStream();
			newImage.Save(data, format);
			data.Position = 0;
			part.FeedData(data);
		}
	}

	// Every picture of the presentation once: those of its slides, layouts and masters.
	public class ImageCollection : IEnumerable<IPPImage>
	{
		private readonly List<IPPImage> images;

		internal ImageCollection(Presentation presentation)
		{
			PresentationPart part = presentation.Part;
			IEnumerable<OpenXmlPart> holders = part.SlideParts.Cast<OpenXmlPart>().Concat(part.SlideMasterParts).Concat(part.SlideMasterParts.SelectMany(m => m.SlideLayoutParts));
			images = holders.SelectMany(h => h.ImageParts()).Distinct().Select(i => (IPPImage)new PPImage(i)).ToList();
		}

		public int Count => images.Count;
		public IPPImage this[int index] => images[index];
		public IEnumerator<IPPImage> GetEnumerator() => images.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	internal static class PartExtensions
	{
		internal static IEnumerable<ImagePart> ImageParts(this OpenXmlPart part) => part.Parts.Select(p => p.OpenXmlPart).OfType<ImagePart>();
	}

	public class ProtectionManager
	{
		internal ProtectionManager(bool isEncrypted, bool isWriteProtected)
		{
			IsEncrypted = isEncrypted;
			IsWriteProtected = isWriteProtected;
		}

		public bool IsEncrypted { get; }
		public bool IsWriteProtected { get; }
	}
}

namespace Aspose.Slides.Export
{
	/// <summary>
	/// Holds only three of the library's save formats. Save here writes a PDF for any value other
	/// than Pptx and Ppt.
	/// </summary>
	public enum SaveFormat { Ppt = 0, Pdf = 1, Pptx = 3 }

	public class PdfOptions
	{
		public IProgressCallback ProgressCallback { get; set; }
	}
}
