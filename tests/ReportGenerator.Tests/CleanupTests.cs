/*
 * Runs an export on copied samples, then checks that the PDF was written, that the given report
 * definition and the logo image were deleted, and that another report was left in place.
 */
using System.IO;
using Xunit;

namespace ReportGenerator.Tests
{
	public class CleanupTests
	{
		[Fact]
		public void ReportFileAndItsImagesAreDeletedWhenTheProgramEnds()
		{
			string folder = Ui.CopySamples();

			Ui.RunProgram(folder, "export_report.xml /export");

			Assert.True(File.Exists(Path.Combine(folder, "out", "sample_export.pdf")));
			Assert.False(File.Exists(Path.Combine(folder, "export_report.xml")));
			Assert.False(File.Exists(Path.Combine(folder, "logo.png")));
			Assert.True(File.Exists(Path.Combine(folder, "sample_report.xml")));
		}
	}
}
