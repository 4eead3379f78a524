using System;
using System.Windows.Forms;

namespace ReportGenerator
{
	public static class Program
	{
		/// <summary>
		/// ReportGenerator.exe &lt;report file&gt; shows the report; with /export after it, the
		/// report's export settings are carried out without a window and the program ends by itself.
		/// The files handed over are deleted when the program ends.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			FileKeeperSingleton keeper = FileKeeperSingleton.Instance;
			MainForm form = new MainForm(args[0]);
			if (args.Length > 1 && args[1].Equals("/export", StringComparison.OrdinalIgnoreCase))
			{
				bool processed = false;
				form.OnReportProcessed += delegate { processed = true; Application.ExitThread(); };
				form.DoAutomatedExport();
				if (!processed)
				{
					Application.Run();
				}
			}
			else
			{
				form.Shown += delegate { form.ProcessTheReport(); };
				Application.Run(form);
			}
			FileKeeperSingleton.DeleteFiles();
		}
	}
}
