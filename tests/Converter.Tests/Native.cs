using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

// Passes strings as the native host does (ANSI C strings), gives each test its own folder and reads what a call prints.
internal static class Native
{
	private static readonly object consoleLock = new object();

	public static unsafe sbyte* S(string text) => (sbyte*)Marshal.StringToHGlobalAnsi(text).ToPointer();

	public static string NewDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "conv-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	// What run prints on this thread; tests running beside it print to the console as before.
	public static string Printed(Action run)
	{
		lock (consoleLock)
		{
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(new ThreadWriter(console, printed, Thread.CurrentThread.ManagedThreadId));
			try
			{
				run();
			}
			finally
			{
				Console.SetOut(console);
			}
			return printed.ToString().Replace("\r", "");
		}
	}

	private class ThreadWriter : TextWriter
	{
		private readonly TextWriter console, printed;
		private readonly int thread;

		public ThreadWriter(TextWriter console, TextWriter printed, int thread)
		{
			this.console = console;
			this.printed = printed;
			this.thread = thread;
		}

		public override Encoding Encoding => Encoding.UTF8;
		public override void Write(char value) => (Thread.CurrentThread.ManagedThreadId == thread ? printed : console).Write(value);
	}
}
