/*
 * Checks the Help button. With RTMC_HELP_FILE set it starts the help viewer with that file and the
 * Report Preview keyword, and a new process on each press. Without the variable it shows an Error
 * dialog and starts nothing. The private helpProcess field is read by reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace ReportGenerator.Tests
{
	public class HelpTests
	{
		private static Process helpProcess(MainForm form)
		{
			return (Process)typeof(MainForm).GetField("helpProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void HelpButtonStartsTheHelpViewerAgainOnEachPressUntilTheWindowCloses()
		{
			string helpFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help.txt");
			Environment.SetEnvironmentVariable("RTMC_HELP_FILE", helpFile);
			try
			{
				Process help;
				using (Ui ui = new Ui())
				{
					ui.Item("btnHelp").PerformClick();
					help = helpProcess(ui.Form);
					Assert.Equal("--help_file=\"" + helpFile + "\" --keyword=\"Report Preview\"", help.StartInfo.Arguments);
					int firstId = help.Id;
					// WaitForExit returning false after one second means the viewer is still
					// running.
					Assert.False(help.WaitForExit(1000));

					ui.Item("btnHelp").PerformClick();
					Assert.NotEqual(firstId, help.Id);
					Assert.False(help.WaitForExit(1000));
				}
				// Once the Ui is disposed, the last viewer must exit within five seconds.
				Assert.True(help.WaitForExit(5000));
			}
			finally
			{
				// The variable is cleared even on failure, so later tests see it unset.
				Environment.SetEnvironmentVariable("RTMC_HELP_FILE", null);
			}
		}

		[Fact]
		public void HelpWithoutTheHelpFileVariableSaysSo()
		{
			using (Ui ui = new Ui())
			{
				Assert.Equal(new[] { "Error" }, Dialogs.Answer(() => ui.Item("btnHelp").PerformClick()));
				Assert.Null(helpProcess(ui.Form));
			}
		}
	}
}
