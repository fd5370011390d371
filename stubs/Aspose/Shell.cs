// Helpers shared by the Aspose stand-ins: running the outside programs they hand work to (LibreOffice, poppler,
// fontconfig) and telling whether an office file is encrypted.
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using OpenMcdf;

namespace Aspose
{
	internal static class Shell
	{
		private static readonly object officeLock = new object();

		// Runs a program and returns what it printed; a non-zero exit throws with what it printed on stderr.
		internal static string Run(string program, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(program, arguments)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			using (Process process = Process.Start(info))
			{
				var error = process.StandardError.ReadToEndAsync();
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				if (process.ExitCode != 0)
				{
					throw new InvalidOperationException(program + " failed: " + error.Result);
				}
				return output;
			}
		}

		// The whole of a stream, read from its start where it can seek (the code hands the same stream in again).
		internal static byte[] ReadAll(Stream stream)
		{
			if (stream.CanSeek)
			{
				stream.Position = 0;
			}
			MemoryStream memory = new MemoryStream();
			stream.CopyTo(memory);
			return memory.ToArray();
		}

		internal static void SaveJpeg(System.Drawing.Image image, Stream stream, long quality)
		{
			ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
			EncoderParameters parameters = new EncoderParameters(1);
			parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
			image.Save(stream, codec, parameters);
		}

		// Writes count pages of a PDF (fewer where it ends first) from page index first on, telling each() of every
		// page as it goes with its index and the number written.
		internal static void CopyPages(string pdf, string fileName, int first, int count, Action<int, int> each)
		{
			PdfSharp.Pdf.PdfDocument laidOut = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
			PdfSharp.Pdf.PdfDocument written = new PdfSharp.Pdf.PdfDocument();
			count = Math.Min(count, laidOut.PageCount - first);
			for (int i = first; i < first + count; i++)
			{
				written.AddPage(laidOut.Pages[i]);
				each(i, count);
			}
			written.Save(fileName);
		}

		private static readonly System.Collections.Concurrent.ConcurrentBag<string> tempDirs = new System.Collections.Concurrent.ConcurrentBag<string>();

		static Shell() => AppDomain.CurrentDomain.ProcessExit += (sender, args) =>
		{
			foreach (string dir in tempDirs)
			{
				try
				{
					Directory.Delete(dir, true);
				}
				catch (IOException)
				{
				}
			}
		};

		// A folder for one piece of work, removed when the process ends.
		internal static string NewTempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "aspose-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			tempDirs.Add(dir);
			return dir;
		}

		internal static string Hash(byte[] data)
		{
			using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
			{
				return System.Convert.ToBase64String(sha.ComputeHash(data));
			}
		}

		// Converts data that has no file of its own, written to one named name.
		internal static string Convert(byte[] data, string name, string format, string extension)
		{
			string file = Path.Combine(NewTempDir(), name);
			File.WriteAllBytes(file, data);
			return Convert(file, format, extension);
		}

		// Converts a file with LibreOffice (one call at a time, with its own profile) and returns the new file's path.
		internal static string Convert(string file, string format, string extension, string options = "")
		{
			string dir = NewTempDir();
			string profile = "file://" + Path.Combine(Path.GetTempPath(), "aspose-soffice-profile");
			lock (officeLock)
			{
				Run("soffice", "-env:UserInstallation=" + profile + " --headless " + options + " --convert-to " + format + " --outdir \"" + dir + "\" \"" + Path.GetFullPath(file) + "\"");
			}
			string result = Path.Combine(dir, Path.GetFileNameWithoutExtension(file) + extension);
			if (!File.Exists(result))
			{
				throw new InvalidOperationException("LibreOffice could not convert " + file);
			}
			return result;
		}

		// An encrypted .docx/.xlsx/.pptx is an OLE compound file holding EncryptionInfo; a .doc sets fEncrypted in the
		// FIB of its WordDocument stream; an .xls has a FILEPASS record in its Workbook stream; a .ppt holds
		// EncryptedSummary.
		internal static bool IsEncryptedOffice(string file)
		{
			byte[] head = new byte[8];
			using (FileStream stream = File.OpenRead(file))
			{
				if (stream.Read(head, 0, 8) < 8 || BitConverter.ToUInt64(head, 0) != 0xE11AB1A1E011CFD0)
				{
					return false;
				}
			}
			using (RootStorage root = RootStorage.OpenRead(file))
			{
				if (root.ContainsEntry("EncryptionInfo") || root.ContainsEntry("EncryptedSummary"))
				{
					return true;
				}
				if (root.TryOpenStream("WordDocument", out CfbStream word))
				{
					using (word)
					{
						byte[] fib = new byte[12];
						word.Read(fib, 0, fib.Length);
						return (fib[11] & 0x01) != 0;
					}
				}
				if (root.TryOpenStream("Workbook", out CfbStream book) || root.TryOpenStream("Book", out book))
				{
					using (BinaryReader reader = new BinaryReader(book))
					{
						// The FILEPASS record (0x002F) follows BOF in the workbook globals, before the first sheet's data.
						while (book.Position + 4 <= book.Length)
						{
							ushort type = reader.ReadUInt16();
							ushort length = reader.ReadUInt16();
							if (type == 0x002F)
							{
								return true;
							}
							if (type == 0x0085 || type == 0x000A)
							{
								return false;
							}
							book.Position += length;
						}
					}
				}
			}
			return false;
		}
	}
}
