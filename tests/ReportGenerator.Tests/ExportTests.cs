/*
 * For each export format written into the sample definition, runs an export and checks the
 * output's signature in its first 48 characters, a piece of its text, and that the definition was
 * deleted. The output keeps its .pdf name whatever the format.
 */
using System.IO;
using System.Text;
using Xunit;

namespace ReportGenerator.Tests
{
	public class ExportTests
	{
		[Theory]
		[InlineData("PDF", "%PDF-", "(Logger B   11.9   Backup) Tj")]
		[InlineData("excel", "<?xml", ">Logger B</")]
		[InlineData("Image", " EMF", "S\0t\0a\0t\0i\0o\0n\0 \0S\0u\0m\0m\0a\0r\0y")]
		public void ExportRunWritesTheFormatOfTheReportIntoAMissingFolderAndEnds(string format, string signature, string content)
		{
			string folder = Ui.CopySamples();
			string report = Path.Combine(folder, "export_report.xml");
			File.WriteAllText(report, File.ReadAllText(report).Replace("<Format>PDF</Format>", "<Format>" + format + "</Format>"));

			Ui.RunProgram(folder, "export_report.xml /export");

			// Code page 28591 maps every byte to one character, so binary output, and the UTF-16
			// text that the Image case expects, can be searched as a string.
			string written = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(Path.Combine(folder, "out", "sample_export.pdf")));
			Assert.Contains(signature, written.Substring(0, 48));
			Assert.Contains(content, written);
			Assert.False(File.Exists(report));
		}
	}
}
