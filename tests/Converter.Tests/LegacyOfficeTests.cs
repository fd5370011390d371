/*
 * Checks that legacy Word, Excel and PowerPoint compound files converted by LibreOffice read as
 * unencrypted with 1, 1 and 2 pages, then count as encrypted, yet not damaged, once each carries
 * its format's encryption mark.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static Native;

public class LegacyOfficeTests
{
	private readonly string dir = NewDir();

	// Rewrites one stream of a compound file.
	private static void Edit(string file, string name, Func<byte[], byte[]> change)
	{
		using (OpenMcdf.RootStorage root = OpenMcdf.RootStorage.Open(file, FileMode.Open))
		using (OpenMcdf.CfbStream stream = root.OpenStream(name))
		{
			byte[] data = new byte[stream.Length];
			stream.Read(data, 0, data.Length);
			data = change(data);
			// Rewinding lets the changed bytes overwrite the stream from its start; the xls change
			// is 10 bytes longer, so the stream grows.
			stream.Position = 0;
			stream.Write(data, 0, data.Length);
		}
	}

	[Fact]
	public unsafe void LegacyFilesCountAsEncryptedByTheirMarks()
	{
		string txt = Path.Combine(dir, "text.txt"), csv = Path.Combine(dir, "sheet.csv");
		File.WriteAllText(txt, "words");
		File.WriteAllText(csv, "1,2\n3,4\n");
		string doc = Samples.Office(txt, "doc"), xls = Samples.Office(csv, "xls"), ppt = Samples.Office(Samples.Pdf(dir, "slides.pdf", 2), "ppt", "--infilter=impress_pdf_import");
		Assert.Equal(new[] { 0, 0, 0 }, new[] { doc, xls, ppt }.Select(f => Module1.FileIsEncrypted(S(f))));
		Assert.Equal(new[] { 1, 1, 2 }, new[] { doc, xls, ppt }.Select(f => Module1.GetFilePages(S(f))));
		// fEncrypted is bit 0 of byte 11 in the FIB; FILEPASS (0x002F, XOR) follows the BOF record.
		Edit(doc, "WordDocument", data => { data[11] |= 1; return data; });
		// The first record is its 4 header bytes plus the size read from bytes 2 and 3, so with a
		// size of 16 the new record goes in at offset 20.
		Edit(xls, "Workbook", data => data.Take(4 + BitConverter.ToUInt16(data, 2)).Concat(new byte[] { 0x2F, 0, 6, 0, 0, 0, 0, 0, 0, 0 }).Concat(data.Skip(4 + BitConverter.ToUInt16(data, 2))).ToArray());
		using (OpenMcdf.RootStorage root = OpenMcdf.RootStorage.Open(ppt, FileMode.Open))
		{
			root.CreateStream("EncryptedSummary").Write(new byte[8], 0, 8);
		}
		Assert.Equal(new[] { 1, 1, 1 }, new[] { doc, xls, ppt }.Select(f => Module1.FileIsEncrypted(S(f))));
		Assert.Equal(new[] { 0, 0, 0 }, new[] { doc, xls, ppt }.Select(f => Module1.FileIsBad(S(f))));
	}
}
