using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReportGenerator.Tests
{
	/// <summary>
	/// Opens a copy of a sample report in MainForm the way Program does, and drives its toolbar.
	/// </summary>
	public sealed class Ui : IDisposable
	{
		public readonly string Folder;
		public readonly MainForm Form;
		public readonly ReportToolBar ToolBar;
		public readonly ToolStrip Strip;

		public Ui(string sample = "sample_report.xml")
		{
			Folder = CopySamples();
			FileKeeperSingleton keeper = FileKeeperSingleton.Instance;
			Form = new MainForm(Path.Combine(Folder, sample));
			ToolBar = Form.Controls.OfType<ReportToolBar>().Single();
			Strip = ToolBar.Controls.OfType<ToolStrip>().Single();
			Form.Show();
			Assert.True(Form.ProcessTheReport());
			Pump(() => ToolBar.TotalNumberOfPages == 2 && ToolBar.Enabled);
		}

		public static string CopySamples()
		{
			string folder = Path.Combine(Path.GetTempPath(), "rg-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples")))
			{
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			}
			return folder;
		}

		/// <summary>
		/// Runs ReportGenerator.exe with the arguments in the folder, with temp set to it, and
		/// waits for it to end by itself.
		/// </summary>
		public static void RunProgram(string folder, string arguments)
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportGenerator.exe") + "\" " + arguments);
			start.WorkingDirectory = folder;
			start.UseShellExecute = false;
			start.EnvironmentVariables["temp"] = folder;
			using (Process process = Process.Start(start))
			{
				Assert.True(process.WaitForExit(60000), "the program did not end by itself");
				Assert.Equal(0, process.ExitCode);
			}
		}

		public ToolStripItem Item(string name)
		{
			return Strip.Items[name];
		}

		/// <summary>
		/// Pumps window messages, and idles as the program's message loop does, until the condition
		/// holds; fails after 20 seconds.
		/// </summary>
		public static void Pump(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "timed out waiting for the window");
				Application.DoEvents();
				Application.RaiseIdle(EventArgs.Empty);
				Thread.Sleep(10);
			}
		}

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
		}
	}
}
