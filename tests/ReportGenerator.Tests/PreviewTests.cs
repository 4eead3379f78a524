/*
 * Checks the preview of the sample reports through the Ui helper: two pages with one report each
 * and their table rows, and the toolbar's navigation buttons and page box. Page text is checked by
 * rendering the local report to PDF and reading the bytes as Latin-1, where each line of text
 * appears as a parenthesised string followed by the Tj operator.
 */
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportGenerator.Rdlc;
using Xunit;

namespace ReportGenerator.Tests
{
	public class PreviewTests
	{
		[Fact]
		public void ShowsEachReportOnItsOwnPageWithItsTableRows()
		{
			using (Ui ui = new Ui())
			{
				Assert.Equal(2u, ui.ToolBar.TotalNumberOfPages);
				Assert.Equal("of 2", ui.Item("lblTotalPages").Text);
				Assert.Equal(1, ui.Form.MyReportViewer.CurrentPage);

				string text = renderPdf(ui);
				Assert.Contains("(Station Summary) Tj", text);
				Assert.Contains("(North   12.5   windy, cold) Tj", text);
				Assert.Contains("(Logger B   11.9   Backup) Tj", text);
				Assert.Contains("(2 of 2) Tj", text);

				// A new definition makes the viewer process the report again, asking for its tables anew.
				RdlcReportCreator formatter = (RdlcReportCreator)typeof(MainForm).GetField("_formatter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ui.Form);
				// The stream is rewound so that the viewer reads the definition from its start.
				formatter.SubReportStream["Details"].Position = 0;
				ui.Form.MyReportViewer.LocalReport.LoadSubreportDefinition("Details", formatter.SubReportStream["Details"]);
				// Identical output shows that the subreport still receives its rows after the
				// reload.
				Assert.Equal(text, renderPdf(ui));
			}
		}

		private static string renderPdf(Ui ui)
		{
			Warning[] warnings;
			MemoryStream pdf = new MemoryStream();
			// The callback returns the same stream for every part it is asked for.
			ui.Form.MyReportViewer.LocalReport.Render("PDF", "<DeviceInfo><PageWidth>8.5in</PageWidth><PageHeight>11in</PageHeight></DeviceInfo>", delegate { return pdf; }, out warnings);
			return Encoding.GetEncoding(28591).GetString(pdf.ToArray());
		}

		[Fact]
		public void NavigationButtonsAndTypedPagesMoveTheViewer()
		{
			using (Ui ui = new Ui())
			{
				ToolStripItem pageBox = ui.Item("tbPageNumber");
				ui.Item("btnNext").PerformClick();
				Assert.Equal(2, ui.Form.MyReportViewer.CurrentPage);
				// On the last page the Last button is expected to be disabled.
				Assert.False(ui.Item("btnLast").Enabled);
				ui.Item("btnPrevious").PerformClick();
				Assert.Equal(1, ui.Form.MyReportViewer.CurrentPage);
				ui.Item("btnLast").PerformClick();
				Assert.Equal(2, ui.Form.MyReportViewer.CurrentPage);
				ui.Item("btnFirst").PerformClick();
				Assert.Equal(1, ui.Form.MyReportViewer.CurrentPage);

				pageBox.Text = "2";
				Assert.Equal(2, ui.Form.MyReportViewer.CurrentPage);
				// 0 and 3 fall outside the two pages and x is not a number; each must be put back
				// to 2 and leave the viewer on page 2.
				foreach (string bad in new[] { "0", "3", "x" })
				{
					pageBox.Text = bad;
					Assert.Equal("2", pageBox.Text);
					Assert.Equal(2, ui.Form.MyReportViewer.CurrentPage);
				}
			}
		}
	}
}
