// Stand-in for Aspose.Words: a Document holds a .docx worked on with DocumentFormat.OpenXml; other formats and
// page layout are handed to LibreOffice, and a PDF's text is read with PdfPig.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Aspose.Words
{
	public class License
	{
		public void SetLicense(string licenseName) => throw new InvalidOperationException("The license is not valid: " + licenseName);
	}

	public enum SaveFormat { Unknown = 0, Docx = 20, Html = 50, Text = 70 }
	public enum NodeType { Any = 0, Paragraph = 8, Shape = 18 }
	public enum ImportFormatMode { UseDestinationStyles, KeepSourceFormatting, KeepDifferentStyles }

	public class Document
	{
		public Document() => throw new NotImplementedException();
		public Document(string fileName) => throw new NotImplementedException();
		public Document(Stream stream) => throw new NotImplementedException();
		public int PageCount => throw new NotImplementedException();
		public void UpdatePageLayout() => throw new NotImplementedException();
		public void Cleanup() => throw new NotImplementedException();
		public void RemoveAllChildren() => throw new NotImplementedException();
		public void AppendDocument(Document srcDoc, ImportFormatMode importFormatMode) => throw new NotImplementedException();
		public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep) => throw new NotImplementedException();
		public void Save(string fileName) => throw new NotImplementedException();
		public void Save(string fileName, SaveFormat saveFormat) => throw new NotImplementedException();
		public void Save(string fileName, Saving.SaveOptions saveOptions) => throw new NotImplementedException();
	}

	public abstract class Node
	{
		public abstract NodeType NodeType { get; }
		public Node NextSibling => throw new NotImplementedException();
		public void Remove() => throw new NotImplementedException();
	}

	public class Paragraph : Node
	{
		public override NodeType NodeType => NodeType.Paragraph;
		public string ToString(SaveFormat saveFormat) => throw new NotImplementedException();
		public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep) => throw new NotImplementedException();
	}

	public class NodeCollection : IEnumerable<Node>
	{
		public int Count => throw new NotImplementedException();
		public IEnumerator<Node> GetEnumerator() => throw new NotImplementedException();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class DocumentBuilder
	{
		public DocumentBuilder(Document doc) => throw new NotImplementedException();
		public Drawing.Shape InsertImage(string fileName) => throw new NotImplementedException();
	}

	public class FileFormatInfo
	{
		public bool IsEncrypted { get; internal set; }
	}

	public static class FileFormatUtil
	{
		public static FileFormatInfo DetectFileFormat(string fileName) => throw new NotImplementedException();
	}
}

namespace Aspose.Words.Drawing
{
	public enum ImageType { NoImage, Unknown, Emf, Wmf, Pict, Jpeg, Png, Bmp, Gif }

	public class Shape : Node
	{
		public override NodeType NodeType => NodeType.Shape;
		public bool IsImage => throw new NotImplementedException();
		public ImageData ImageData => throw new NotImplementedException();
	}

	public class ImageData
	{
		public ImageType ImageType => throw new NotImplementedException();
		public void Save(string fileName) => throw new NotImplementedException();
		public void SetImage(string fileName) => throw new NotImplementedException();
	}
}

namespace Aspose.Words.Saving
{
	public abstract class SaveOptions
	{
		public virtual SaveFormat SaveFormat { get; set; }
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
