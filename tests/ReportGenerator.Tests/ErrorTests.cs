/*
 * Checks how unreadable reports and failed exports are reported. In the window an Error dialog
 * appears and ProcessTheReport returns false, while an export run writes a log file and ends
 * instead.
 */
using System.IO;
using Xunit;

namespace ReportGenerator.Tests
{
	public class ErrorTests
	{
		[Fact]
		public void ReportThatCannotBeReadIsReportedInAMessage()
		{
			string report = Path.Combine(Ui.CopySamples(), "broken.xml");
			File.WriteAllText(report, "<Zenlelix_Reports><Report");
			FileKeeperSingleton keeper = FileKeeperSingleton.Instance;
			using (MainForm form = new MainForm(report))
			{
				form.Show();
				Assert.Equal(new[] { "Error" }, Dialogs.Answer(() => Assert.False(form.ProcessTheReport())));
				form.Close();
			}
		}

		[Fact]
		public void ExportRunOfAReportThatCannotBeReadLogsItInTempAndEnds()
		{
			string folder = Ui.CopySamples();
			File.WriteAllText(Path.Combine(folder, "broken.xml"), "not a report");

			Ui.RunProgram(folder, "broken.xml /export");

			// The log is named after the report with _error.log added and is written in the
			// report's folder.
			Assert.Equal("Could not process report: broken.xml", File.ReadAllText(Path.Combine(folder, "broken.xml_error.log")).Trim());
		}

		[Fact]
		public void FailedExportIsLoggedBesideItsTarget()
		{
			string folder = Ui.CopySamples();
			// A folder where the PDF should be written makes writing the file fail.
			Directory.CreateDirectory(Path.Combine(folder, "out", "sample_export.pdf"));

			Ui.RunProgram(folder, "export_report.xml /export");

			Assert.StartsWith("Could not export file. ", File.ReadAllText(Path.Combine(folder, "out", "run_report_error.log")));
		}
	}
}
