using System;
using System.IO;
using System.Runtime.InteropServices;

// Passes strings as the native host does (ANSI C strings) and gives each test its own folder.
internal static class Native
{
	public static unsafe sbyte* S(string text) => (sbyte*)Marshal.StringToHGlobalAnsi(text).ToPointer();

	public static string NewDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "conv-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}
}
