/*
 * Drives the report viewer through its toolbar. Each test opens a fresh copy of the sample report
 * through Ui, clicks toolbar items by name and then checks the viewer's zoom, page and search
 * state. Ui.Pump is called after each layout change or reset so that the toolbar's state is read
 * only once it is enabled again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace ReportGenerator.Tests
{
	public class ViewTests
	{
		[Fact]
		public void ZoomBoxSetsTheViewersZoomAndScrollsALargerPage()
		{
			using (Ui ui = new Ui())
			{
				ToolStripComboBox zoom = (ToolStripComboBox)ui.Item("cbZoom");
				// Index 1 is page width. Index 3 is a 250 percent zoom, which makes the page
				// overflow the viewer both ways, so both scroll bars must show.
				zoom.SelectedIndex = 1;
				Assert.Equal(ZoomMode.PageWidth, ui.Form.MyReportViewer.ZoomMode);
				zoom.SelectedIndex = 3;
				Assert.Equal(ZoomMode.Percent, ui.Form.MyReportViewer.ZoomMode);
				Assert.Equal(250, ui.Form.MyReportViewer.ZoomPercent);
				Assert.True(ui.Form.MyReportViewer.HorizontalScroll.Visible && ui.Form.MyReportViewer.VerticalScroll.Visible);
				zoom.SelectedIndex = 0;
				Assert.Equal(ZoomMode.FullPage, ui.Form.MyReportViewer.ZoomMode);
				Assert.False(ui.Form.MyReportViewer.VerticalScroll.Visible);
			}
		}

		[Fact]
		public void LayoutButtonSwitchesToNormalWithTheFindBoxAndBack()
		{
			using (Ui ui = new Ui())
			{
				// Going to page 2 first shows that switching to normal layout puts the toolbar
				// back on page 1 while the total stays at 2.
				ui.Item("btnNext").PerformClick();
				ui.Item("btnPageDisplay").PerformClick();
				Ui.Pump(() => ui.ToolBar.Enabled);
				Assert.True(ui.ToolBar.FindTextBoxEnabled);
				Assert.True(ui.Item("tbSearch").Enabled);
				Assert.False(ui.Item("tbPageNumber").Enabled);
				Assert.Equal(1u, ui.ToolBar.CurrentPageNumber);
				Assert.Equal(2u, ui.ToolBar.TotalNumberOfPages);
				Assert.Equal(ZoomMode.Percent, ui.Form.MyReportViewer.ZoomMode);

				ui.Item("btnPageDisplay").PerformClick();
				Ui.Pump(() => ui.ToolBar.Enabled);
				Assert.False(ui.ToolBar.FindTextBoxEnabled);
				Assert.Equal(ZoomMode.FullPage, ui.Form.MyReportViewer.ZoomMode);
				Assert.Equal(2u, ui.ToolBar.TotalNumberOfPages);
			}
		}

		[Fact]
		public void FindGoesToTheMatchesPagesUntilNoMoreAndResetUnlocksTheSearch()
		{
			using (Ui ui = new Ui())
			{
				ui.Item("btnPageDisplay").PerformClick();
				Ui.Pump(() => ui.ToolBar.Enabled);
				ui.Item("tbSearch").Text = "LOGGER";
				// The first "LOGGER" match is on page 2, so Find jumps there and makes the search
				// box read-only until the search is reset.
				Assert.Empty(Dialogs.Answer(() => ui.Item("lblFind").PerformClick()));
				Assert.Equal(2, ui.Form.MyReportViewer.CurrentPage);
				Assert.Equal(2u, ui.ToolBar.CurrentPageNumber);
				Assert.True(ui.ToolBar.FindTextBoxReadOnly);

				Assert.Empty(Dialogs.Answer(() => ui.Item("lblNext").PerformClick()));
				// The first Next finds another match without a dialog; the second finds none,
				// reports the end and disables Next.
				Assert.Equal(new[] { "Finished Search" }, Dialogs.Answer(() => ui.Item("lblNext").PerformClick()));
				Assert.False(ui.ToolBar.NextLabelEnabled);

				ui.Item("btnResetSearch").PerformClick();
				Ui.Pump(() => ui.ToolBar.Enabled);
				Assert.False(ui.ToolBar.FindTextBoxReadOnly);
				Assert.True(ui.ToolBar.FindTextBoxEnabled);

				ui.Item("tbSearch").Text = "no such text";
				// A miss shows its own message and leaves the box editable, unlike a hit.
				Assert.Equal(new[] { "No Results Found" }, Dialogs.Answer(() => ui.Item("lblFind").PerformClick()));
				Assert.False(ui.ToolBar.FindTextBoxReadOnly);
			}
		}

		[Fact]
		public void PdfButtonWritesTheReportToTheChosenFile()
		{
			using (Ui ui = new Ui())
			{
				string pdf = Path.Combine(ui.Folder, "saved.pdf");
				Assert.Equal(new[] { "Save As" }, Dialogs.Answer(() => ui.Item("pdfExportButton").PerformClick(), Dialogs.SaveAs(pdf)));
				string text = File.ReadAllText(pdf);
				Assert.StartsWith("%PDF-", text);
				// Tj is the PDF text-drawing operator, so this checks that a sample row appears as
				// literal text in the file.
				Assert.Contains("(Logger A   12.6   Main) Tj", text);
				Assert.True(ui.ToolBar.Enabled);
			}
		}
	}
}
