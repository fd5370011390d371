// Stand-in for Aspose.Slides: a Presentation holds a .pptx worked on with DocumentFormat.OpenXml; .ppt and PDF
// output are handed to LibreOffice.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Slides
{
	public class License
	{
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
		public Presentation() => throw new NotImplementedException();
		public Presentation(string file) => throw new NotImplementedException();
		public Presentation(string file, LoadOptions loadOptions) => throw new NotImplementedException();
		public SlideCollection Slides => throw new NotImplementedException();
		public ImageCollection Images => throw new NotImplementedException();
		public ProtectionManager ProtectionManager => throw new NotImplementedException();
		public void Save(string fname, Export.SaveFormat format) => throw new NotImplementedException();
		public void Save(string fname, Export.SaveFormat format, Export.PdfOptions options) => throw new NotImplementedException();
	}

	public class Slide { }

	public class SlideCollection
	{
		public int Count => throw new NotImplementedException();
		public Slide this[int index] => throw new NotImplementedException();
		public void RemoveAt(int index) => throw new NotImplementedException();
		public Slide AddClone(Slide sourceSlide) => throw new NotImplementedException();
	}

	public interface IPPImage
	{
		string ContentType { get; }
		System.Drawing.Image SystemImage { get; }
		void ReplaceImage(System.Drawing.Image newImage);
	}

	public class ImageCollection : IEnumerable<IPPImage>
	{
		public int Count => throw new NotImplementedException();
		public IPPImage this[int index] => throw new NotImplementedException();
		public IEnumerator<IPPImage> GetEnumerator() => throw new NotImplementedException();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class ProtectionManager
	{
		public bool IsEncrypted => throw new NotImplementedException();
		public bool IsWriteProtected => throw new NotImplementedException();
	}
}

namespace Aspose.Slides.Export
{
	public enum SaveFormat { Ppt = 0, Pdf = 1, Pptx = 3 }

	public class PdfOptions
	{
		public IProgressCallback ProgressCallback { get; set; }
	}
}
