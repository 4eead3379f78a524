using System.Diagnostics;
using System.IO;

namespace ReportGenerator
{
	public static class ApplicationRunner
	{
		/// <summary>
		/// Starts exe from the directory with the arguments and returns its process, after it
		/// has exited when waitForExit is set.
		/// </summary>
		public static Process Launch(string directory, string exe, string arguments, bool waitForExit)
		{
			Process process = new Process();
			process.StartInfo.FileName = Path.Combine(directory, exe);
			process.StartInfo.WorkingDirectory = directory;
			process.StartInfo.Arguments = arguments;
			process.StartInfo.UseShellExecute = false;
			process.Start();
			if (waitForExit)
			{
				process.WaitForExit();
			}
			return process;
		}
	}
}
