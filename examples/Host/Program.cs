using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

// Does the native host's part: Host.exe <EntryPoint> <arg>... calls that entry point of Module1
// with each argument passed as the host passes it, and prints what it returned.
internal static class Program
{
	private static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.WriteLine("usage: Host.exe <EntryPoint> <arg>...");
			return 1;
		}
		Type module = Assembly.Load("Converter").GetType("Module1");
		MethodInfo method = module.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
			.FirstOrDefault(m => m.Name == args[0] && m.GetParameters().Length == args.Length - 1);
		if (method == null)
		{
			Console.WriteLine("no entry point " + args[0] + " with " + (args.Length - 1) + " parameters");
			return 1;
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
		{
			string arg = args[i + 1];
			Type type = parameters[i].ParameterType;
			if (type == typeof(sbyte*))
			{
				values[i] = Marshal.StringToHGlobalAnsi(arg);
			}
			else if (type == typeof(string))
			{
				values[i] = arg;
			}
			else
			{
				values[i] = Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
			}
		}
		object result = method.Invoke(null, values);
		Console.WriteLine(args[0] + " returned " + result);
		return 0;
	}
}
