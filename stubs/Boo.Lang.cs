// Stand-in for the runtime library of the Boo script language (Boo.Lang): its Hash and the shell
// helper that the scripts call.
using System.Collections;
using System.Diagnostics;

namespace Boo.Lang
{
	public class Hash : Hashtable { }

	public static class Builtins
	{
		// Runs the program and gives what it wrote to its standard output.
		public static string shell(string program, string arguments)
		{
			ProcessStartInfo start = new ProcessStartInfo(program, arguments);
			start.RedirectStandardOutput = true;
			using (Process process = Process.Start(start))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}
	}
}
