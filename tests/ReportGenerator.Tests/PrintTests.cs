/*
 * Checks printing from the Print button and from an export run by counting the pages of the PDF
 * that the print job leaves in the PDF folder. printedPages notes the folder's files, runs the
 * action, then polls for a new file ending in %%EOF; it gives 0 if no complete job appears. Page
 * ranges are chosen through the dialog answers in Dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace ReportGenerator.Tests
{
	/// <summary>
	/// Printing goes to the default CUPS printer, the cups-pdf printer of stubs/printer/setup.sh,
	/// which writes each job as a PDF into ~/PDF.
	/// </summary>
	public class PrintTests
	{
		private static int printedPages(Action print)
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
			print();
			// 600 waits of 100 ms allow a job up to one minute to appear.
			for (int wait = 0; wait < 600; wait++)
			{
				string job = Directory.Exists(folder) ? Directory.GetFiles(folder).Except(before).FirstOrDefault() : null;
				string text = job == null ? "" : File.ReadAllText(job);
				if (text.TrimEnd().EndsWith("%%EOF"))
				{
					// The lookahead skips /Type /Pages, the node of the page tree, so that only
					// single page objects are counted.
					return Regex.Matches(text, @"/Type\s*/Page(?!s)").Count;
				}
				Thread.Sleep(100);
			}
			return 0;
		}

		[Fact]
		public void PrintButtonPrintsAllPages()
		{
			using (Ui ui = new Ui())
			{
				// The Print dialog must be the only one shown, both pages must print, and the
				// toolbar must be enabled again afterwards.
				Assert.Equal(2, printedPages(() => Assert.Equal(new[] { "Print" }, Dialogs.Answer(() => ui.Item("btnPrint").PerformClick(), Dialogs.PrintPages()))));
				Assert.True(ui.ToolBar.Enabled);
			}
		}

		[Fact]
		public void PrintButtonPrintsTheChosenPageRange()
		{
			using (Ui ui = new Ui())
			{
				Assert.Equal(1, printedPages(() => Dialogs.Answer(() => ui.Item("btnPrint").PerformClick(), Dialogs.PrintPages("2", "2"))));
			}
		}

		[Fact]
		public void PrintButtonPrintsAReversedRange()
		{
			using (Ui ui = new Ui())
			{
				// A range that runs backwards, from 2 to 1, is still expected to print both pages.
				Assert.Equal(2, printedPages(() => Dialogs.Answer(() => ui.Item("btnPrint").PerformClick(), Dialogs.PrintRangeSettings(ui.Form, 2, 1))));
			}
		}

		[Fact]
		public void RangeOutsideTheReportIsRefused()
		{
			using (Ui ui = new Ui())
			{
				// Pages 1 to 3 exceed the report's two pages, so an Error dialog is expected after
				// Print, and the toolbar must come back enabled.
				Assert.Equal(new[] { "Print", "Error" }, Dialogs.Answer(() => ui.Item("btnPrint").PerformClick(), dialog =>
				{
					if (dialog.Text == "Print")
					{
						Dialogs.PrintPages("1", "3")(dialog);
					}
					else
					{
						dialog.Close();
					}
				}));
				Assert.True(ui.ToolBar.Enabled);
			}
		}

		[Fact]
		public void ExportRunWithPrintPrintsAllPagesWithoutADialog()
		{
			string folder = Ui.CopySamples();
			string report = Path.Combine(folder, "export_report.xml");
			// Turning the definition's Print flag on makes the export run print as well.
			File.WriteAllText(report, File.ReadAllText(report).Replace("<Print>false</Print>", "<Print>true</Print>"));
			Assert.Equal(2, printedPages(() => Ui.RunProgram(folder, "export_report.xml /export")));
		}
	}
}
