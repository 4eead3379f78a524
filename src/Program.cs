using System;
using System.Windows.Forms;

namespace ReportGenerator
{
	public static class Program
	{
		/// <summary>
		/// ReportGenerator.exe &lt;report file&gt; shows the report; the files handed over are
		/// deleted when the program ends.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			FileKeeperSingleton keeper = FileKeeperSingleton.Instance;
			MainForm form = new MainForm(args[0]);
			form.Shown += delegate { form.ProcessTheReport(); };
			Application.Run(form);
			FileKeeperSingleton.DeleteFiles();
		}
	}
}
