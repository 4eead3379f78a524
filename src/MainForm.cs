/*
 * Hosts a report viewer in local processing mode and drives it from a separate toolbar. The
 * constructor records the report file and wires the viewer events. ProcessTheReport has the
 * formatter build the main and subreport definitions, then loads them into the viewer. setupExport
 * renders the report into a shared list of memory streams, one per page for images, which printing
 * and page counts draw on; PDF and Excel exports reuse that list and write its first stream to a
 * file. The flags _setDisplayMode and _displayMode decide whether a finished rendering only
 * refreshes the layout or signals OnReportProcessed to the caller.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Reporting.WinForms;
using ReportGenerator.Rdlc;

#endregion

namespace ReportGenerator
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region Constants
		#endregion

		#region Constructors

		public MainForm(string reportFile)
		{
			// The path is used later by ProcessTheReport and in error messages and log file names,
			// and it is also added to FileKeeperSingleton.FileList.
			_reportFile = reportFile;
			ReportGenerator.FileKeeperSingleton.FileList.Add(reportFile);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//set local processing
			this.reportViewer.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local;
			// The viewer asks for subreport data on demand, and LocalReport_SubreportProcessing
			// answers from the formatter's tables.
			this.reportViewer.LocalReport.SubreportProcessing +=
				new SubreportProcessingEventHandler(
						LocalReport_SubreportProcessing);
			// RenderingBegin disables the toolbar. RenderingComplete re-enables it and either
			// finishes a display-mode switch or tells the caller processing is done.
			this.reportViewer.RenderingBegin +=
				new CancelEventHandler(reportViewer_RenderingBegin);
			this.reportViewer.RenderingComplete +=
				new RenderingCompleteEventHandler(reportViewer_RenderingComplete);
			// Keeps the toolbar's page number in step when the viewer itself changes page.
			this.reportViewer.PageNavigation += 
				new PageNavigationEventHandler(reportViewer_PageNavigation);

			// turn these off until there is data to export
			this.reportToolBar.ExcelExportEnabled = false;
		}

		/// <summary>
		/// Runs without user interaction. Nothing happens if processing fails or the wrapper's
		/// DoExport flag is false. A non-empty ReportPath gets a file export in the format named by
		/// ReportFormat, and the Print flag prints using page images rendered just before, without
		/// showing the print dialog.
		/// </summary>
		public void DoAutomatedExport()
		{
			if(ProcessTheReport() && this._formatter.ZenlelixReportWrapper.DoExport)
			{
				if(_formatter.ZenlelixReportWrapper.ReportPath != "")
				{
					doExport(this.getReportExportType(this._formatter.ZenlelixReportWrapper.ReportFormat), this._formatter.ZenlelixReportWrapper.ReportPath);
				}

				if(_formatter.ZenlelixReportWrapper.Print)
				{
					// we need an image report for printing
					setupExport(this.reportViewer.LocalReport, ReportExportType.Image);
					// The flag is set only for this one call, so later print clicks from the
					// toolbar still show the dialog.
					this._printHidden = true;
					reportToolBar_OnBtnPrintClick(this, new EventArgs());
					this._printHidden = false;
				}
			}
		}

		/// <summary>
		/// Compares case-insensitively, so "pdf" gives PDF. Any other name, such as "Word" or an
		/// empty string, falls back to Image.
		/// </summary>
		private ReportExportType getReportExportType(string typeString)
		{
			if(typeString.Equals("PDF", StringComparison.CurrentCultureIgnoreCase))
			{
				return ReportExportType.PDF;
			}
			if(typeString.Equals("Excel", StringComparison.CurrentCultureIgnoreCase))
			{
				return ReportExportType.Excel;
			}
			return ReportExportType.Image;
		}

		private void reportViewer_PageNavigation(object sender, PageNavigationEventArgs e)
		{
			this.reportToolBar.CurrentPageNumber = (uint)e.NewPage;
		}

		/// <summary>
		/// _setDisplayMode starts as true. The first completion after loading or after a mode
		/// switch therefore renders page images, re-applies print layout if it is the current mode,
		/// and clears the flag. Any later completion raises OnReportProcessed instead.
		/// </summary>
		private void reportViewer_RenderingComplete(object sender, RenderingCompleteEventArgs e)
		{
			if (this._setDisplayMode)
			{
				this.setupExport(this.reportViewer.LocalReport, ReportExportType.Image);

				if(this._displayMode == DisplayMode.PrintLayout)
				{
					this.reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
				}
				this._setDisplayMode = false;
			}
			else
			{
				// event back to parent application (main.fo) to tell it to exit
				if(this.OnReportProcessed != null)
				{
					if (this._displayMode == DisplayMode.PrintLayout)
					{
						// In print layout, the page count gathered by setupExport is passed to the
						// viewer's WaitForPageCountTotal before the caller is signalled.
						this.reportViewer.WaitForPageCountTotal(this._totalReportPages);
					}
					this.OnReportProcessed(this, new EventArgs());
				}
			}
			// Both branches end here, so the toolbar disabled by RenderingBegin or setupExport
			// becomes usable again.
			this.reportToolBar.Enabled = true;
			this.reportToolBar.SetCaretToSearchBox();
		}

		/// <summary>
		/// Renders the report into fresh in-memory streams collected by CreateStream. The EMF image
		/// output yields one stream per page, while PDF and Excel yield their output in the first
		/// stream. Each call replaces _pageStreams, so indexes such as _currentPageIndex then refer
		/// to the new set. The toolbar is left disabled, and callers or RenderingComplete turn it
		/// back on.
		/// </summary>
		private void setupExport(LocalReport report, ReportExportType type)
		{		
			this.reportToolBar.Enabled = false;
			string reportType;
			string deviceInfo = this.GetCurrentDeviceInfo(type);
			Warning[] warnings;
			_pageStreams = new List<Stream>();
			switch (type)
			{
				case ReportExportType.Excel:
					reportType = "Excel";
					break;
				case ReportExportType.PDF:
					reportType = "PDF";
					break;
				case ReportExportType.Image:
				default:
					reportType = "Image";
					break;
			}

			if(type == ReportExportType.Image)
			{
				// Image rendering runs on a worker thread while this loop pumps UI messages every
				// 10 ms, which keeps the form responsive. When the form is closing, _doAbort makes
				// the loop abort the worker, and the loop ends once the thread is no longer alive.
				Thread thread = new Thread(new ParameterizedThreadStart(processReportInThread));
				ReportParams rParams;
				rParams.format = reportType;
				rParams.deviceInfo = deviceInfo;
				rParams.createStream = new CreateStreamCallback(CreateStream);
				rParams.localReport = report;
				thread.Start(rParams);
				while(thread.IsAlive)
				{
					if(this._doAbort)
					{
						thread.Abort();
					}
					else
					{
						Application.DoEvents();
						Thread.Sleep(10);
					}
				}
			}
			else
			{
				// PDF and Excel render synchronously on the calling thread.
				report.Render(reportType, deviceInfo, CreateStream, out warnings);
			}
			// Rewinds each stream so that readers start at the first byte. These readers are the
			// Metafile constructor in document_PrintPage and the Read in doExport.
			foreach (Stream stream in _pageStreams)
			{
				stream.Position = 0;
			}
			// In print layout the page total is the number of rendered image streams. In normal
			// view it is the viewer's own count, and the toolbar goes back to page 1.
			if(type == ReportExportType.Image)
			{
				this._totalReportPages = _pageStreams.Count;
				if(this._displayMode == DisplayMode.PrintLayout)
				{
					this.reportToolBar.TotalNumberOfPages = (uint)this._totalReportPages;
				}
				else
				{
					this.reportToolBar.TotalNumberOfPages = (uint)report.GetTotalPages();
					this.reportToolBar.CurrentPageNumber = 1;
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread started by setupExport. Any exception from rendering is
		/// swallowed, so the thread simply ends; streams created before the failure stay in
		/// _pageStreams.
		/// </summary>
		private void processReportInThread(object data)
		{
			if(data is ReportParams)
			{
				ReportParams rParams = (ReportParams)data;
				try
				{
					Warning[] warnings;
					rParams.localReport.Render(rParams.format, rParams.deviceInfo, rParams.createStream, out warnings);
				}
				catch
				{
					// ignore excpetion
				}
			}
		}

		/// <summary>
		/// Builds the DeviceInfo XML passed to Render. It holds the output format, the page width
		/// and height from the formatter, and zero margins on all four sides. An Image request asks
		/// for EMF, so each page comes back as a metafile.
		/// </summary>
		private string GetCurrentDeviceInfo(ReportExportType type)
		{
			string deviceInfo = "<DeviceInfo>";
			switch (type)
			{
				case ReportExportType.Excel:
					deviceInfo += "  <OutputFormat>Excel</OutputFormat>";
					break;
				case ReportExportType.PDF:
					deviceInfo += "  <OutputFormat>PDF</OutputFormat>";
					break;
				case ReportExportType.Image:
				default:
					deviceInfo += "  <OutputFormat>EMF</OutputFormat>";
					break;
			}
			deviceInfo +=
				"  <PageWidth>" + this._formatter.ReportWidth +
				"</PageWidth>" +
				"  <PageHeight>" + this._formatter.ReportHeight +
				"</PageHeight>" +
				"  <MarginTop>0.0in</MarginTop>" +
				"  <MarginLeft>0.0in</MarginLeft>" +
				"  <MarginRight>0.0in</MarginRight>" +
				"  <MarginBottom>0.0in</MarginBottom>" +
				"</DeviceInfo>";
			return deviceInfo;
		}

		/// <summary>
		/// Render calls this for every stream it needs, and the name, extension, encoding and MIME
		/// type are not used. The add is locked because, for images, this runs on the worker thread
		/// while the UI thread may touch the list.
		/// </summary>
		private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
		{
			Stream stream = new MemoryStream();
			lock(this._lockToken)
			{
				_pageStreams.Add(stream);
			}
			return stream;
		}

		private void reportViewer_RenderingBegin(object sender, CancelEventArgs e)
		{
			// disable the events on the tool bar
			this.reportToolBar.Enabled = false;
		}

		/// <summary>
		/// A requested source name gets the next table only when it equals that table's name plus
		/// DataSet. For tables A and B with the counter at 0, a request for ADataSet adds table A
		/// and moves the counter to 1.
		/// </summary>
		private void LocalReport_SubreportProcessing(object sender,
			SubreportProcessingEventArgs e)
		{
			for(int counter=0; counter < e.DataSourceNames.Count; counter++)
			{
				// Subreport tables are taken from GridTables in order. The counter advances only
				// when a requested data source name matches the next table, and it persists across
				// subreport events; once past the last table, a new processing of the report starts
				// again from the first.
				if (this._subReportTableCounter == this._formatter.GridTables.Tables.Count)
				{
					this._subReportTableCounter = 0;
				}
				DataTable table = this._formatter.GridTables.Tables[this._subReportTableCounter];
				if (table.TableName + "DataSet" == e.DataSourceNames[counter])
				{
					e.DataSources.Add(	new ReportDataSource(table.TableName + "DataSet",
											table));
					this._subReportTableCounter++;
				}
			}
		}

		#endregion

		#region Properties
		/// <summary>
		/// Raised when processing fails, or when a rendering finishes outside a display-mode
		/// switch. The sender is this form on success and null on failure or a viewer error.
		/// </summary>
		public event EventHandler OnReportProcessed;
		/// <summary>
		/// Gives callers direct access to the hosted viewer.
		/// </summary>
		public ReportViewer MyReportViewer
		{
			get
			{
				return this.reportViewer;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Asks the formatter to build definitions from the report file. On success the main
		/// definition and each named subreport definition are loaded, and RefreshReport starts the
		/// rendering that ends in reportViewer_RenderingComplete. On failure the caller is still
		/// signalled so it can finish.
		/// </summary>
		public bool ProcessTheReport()
		{
			if(_formatter.ProcessReport(_reportFile))
			{
				this.reportViewer.LocalReport.LoadReportDefinition(_formatter.MainReportStream);
				foreach(KeyValuePair<string, MemoryStream> pair in _formatter.SubReportStream)
				{
					this.reportViewer.LocalReport.LoadSubreportDefinition(pair.Key, pair.Value);
				}
				this.reportViewer.RefreshReport();
				return true;
			}
			else
			{				
				// there was a problem with the report, try to log it
				string msg = "Could not process report: " + this._reportFile;
				// A visible form shows the error. A hidden one writes it to a log named after the
				// report file in the folder given by the temp environment variable, for example
				// report.dat_error.log.
				if(this.Visible)
				{
					MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// since this is in the background, just log it so we can find out what happened
					string tempDir = Environment.GetEnvironmentVariable("temp");
					string logFileName = Path.GetFileName(this._reportFile) + "_error.log"; 
					ErrorLog.LogError(tempDir + Path.DirectorySeparatorChar + logFileName, msg);
				}

				// event back to parent application (main.fo) to tell it to exit
				if (this.OnReportProcessed != null)
				{
					if (this._displayMode == DisplayMode.PrintLayout)
					{
						this.reportViewer.WaitForPageCountTotal(this._totalReportPages);
					}
					this.OnReportProcessed(null, new EventArgs());
				}

				return false;
			}
		}

		/// <summary>
		/// When the form is hidden, the caller is only signalled. Otherwise the method walks the
		/// InnerException chain; an OutOfMemoryException at any depth shows the too-large message
		/// and exits the application, while any other error shows the top exception's message.
		/// </summary>
		private void reportViewer_ReportError(object sender, ReportErrorEventArgs e)
		{
			if(!this.Visible)
			{
				// event back to parent application (main.fo) to tell it to exit
				this.OnReportProcessed(null, new EventArgs());
				return;
			}

			//Check for an Out of Memory exception (the user is trying to generate too lareg of a report)
			bool foundException = false;
			bool foundOutOfMemoryException = false;
			Exception currentException = e.Exception;
			// The loop stops when an OutOfMemoryException is found or when the chain runs out.
			while(foundException == false)
			{
				if(currentException != null)
				{
					if(currentException is OutOfMemoryException)
					{
						foundOutOfMemoryException = true;
						foundException = true;
					}
					else
					{
						currentException = currentException.InnerException;
					}			
				}
				else
				{
					foundException = true;
				}
			}
			if (foundOutOfMemoryException)
			{
				MessageBox.Show("Could not process report. The set of data used for the report was too large for this program to generate a report. Choose a smaller range of data or create multiple reports with smaller pieces of the large set of data. Note: Because of the large memory consumption, after this window is closed, there will be a long delay before the application can respond again. Please be patient.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);			
				Application.Exit();
				return;
			}
			MessageBox.Show("Could not process report: " + this._reportFile + " " + e.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);			
		}

		/// <summary>
		/// All four navigation buttons work the same way: the toolbar has already moved its page
		/// number, and the viewer is told to show that page.
		/// </summary>
		private void reportToolBar_OnBtnNextClick(object sender, EventArgs e)
		{
			this.reportViewer.CurrentPage = (int)this.reportToolBar.CurrentPageNumber;
		}

		private void reportToolBar_OnBtnPreviousClick(object sender, EventArgs e)
		{
			this.reportViewer.CurrentPage = (int)this.reportToolBar.CurrentPageNumber;
		}

		private void reportToolBar_OnBtnLastClick(object sender, EventArgs e)
		{
			this.reportViewer.CurrentPage = (int)this.reportToolBar.CurrentPageNumber;
		}

		private void reportToolBar_OnBtnFirstClick(object sender, EventArgs e)
		{
			this.reportViewer.CurrentPage = (int)this.reportToolBar.CurrentPageNumber;
		}

		/// <summary>
		/// After the dialog closes, the page images are rendered again and the toolbar is
		/// re-enabled, because setupExport leaves it disabled.
		/// </summary>
		private void reportToolBar_OnBtnSetupClick(object sender, EventArgs e)
		{
			// The dialog edits the page settings that printing uses.
			if (this.pageSetupDialog.PageSettings == null)
			{
				this.pageSetupDialog.PageSettings = new PageSettings();
			}
			this.pageSetupDialog.ShowDialog();
			//refresh the display
			this.setupExport(this.reportViewer.LocalReport, ReportExportType.Image);
			this.reportToolBar.Enabled = true;
		}

		/// <summary>
		/// Toggles between print layout and normal view. Going to print layout renders page images
		/// first, so the page total is the stream count, and turns the find controls off.
		/// _setDisplayMode is set before SetDisplayMode so that the next completion is treated as a
		/// layout switch rather than as the end of processing.
		/// </summary>
		public void reportToolBar_OnPageDisplayItemClick(object sender, EventArgs e)
		{
			this.reportToolBar.Enabled = false;

			if(this._displayMode == DisplayMode.PrintLayout)
			{
				this._displayMode = DisplayMode.Normal;
				this.reportToolBar.ZoomModeSetting = ZoomMode.Percent;
			}
			else
			{
				this._displayMode = DisplayMode.PrintLayout;
				this.reportToolBar.ZoomModeSetting = ZoomMode.FullPage;
				this.reportToolBar.Enabled = false;
				// have to refresh the images so the report will show up when
				// switching back to print layout view mode
				this.setupExport(this.reportViewer.LocalReport, ReportExportType.Image);
				this.reportToolBar.FindTextBoxEnabled = false;
				this.reportToolBar.FindLabelEnabled = false;
				this.reportToolBar.NextLabelEnabled = false;
				this.reportToolBar.SetCaretToSearchBox();
			}
			this._setDisplayMode = true;
			this.reportToolBar.Enabled = false;
			this.reportViewer.SetDisplayMode(this._displayMode);

			// Normal view turns the find box and label back on and leaves the toolbar disabled
			// until RenderingComplete. Print layout re-enables the toolbar at once through the
			// brace-less else.
			if(this._displayMode == DisplayMode.Normal)
			{
				this.reportToolBar.FindTextBoxEnabled = true;
				this.reportToolBar.FindLabelEnabled = true;
				this.reportToolBar.NextLabelEnabled = false;
			}
			else
			this.reportToolBar.Enabled = true;
		}

		/// <summary>
		/// Builds a PrintDocument that draws pages from _pageStreams through document_PrintPage.
		/// The range defaults to the whole report, and landscape is used when the report is wider
		/// than it is tall. When _printHidden is set, printing starts at once with streams rendered
		/// by the caller. Otherwise the dialog's range is checked and the pages are rendered again
		/// before printing.
		/// </summary>
		private void reportToolBar_OnBtnPrintClick(object sender, EventArgs e)
		{
			PrintDocument document = new PrintDocument();
			if (this.pageSetupDialog.PageSettings != null)
			{
				document.DefaultPageSettings = this.pageSetupDialog.PageSettings;
			}
			document.PrintPage += new PrintPageEventHandler(document_PrintPage);
			this.printDialog.AllowSelection = false;
			this.printDialog.AllowSomePages = true;
			this.printDialog.AllowCurrentPage = true;
			this.printDialog.AllowPrintToFile = false;
			document.PrinterSettings.FromPage = 1;
			document.PrinterSettings.ToPage = this._totalReportPages;
			document.PrinterSettings.Collate = true;
			this.printDialog.Document = document;
			if(this.isReportLandScape())
			{
				document.DefaultPageSettings.Landscape = true;
			}
			
			if(!this._printHidden)
			{
				this.reportToolBar.Enabled = false;
				if (this.printDialog.ShowDialog() == DialogResult.OK &&
					this.checkPageRange(document.PrinterSettings.FromPage, document.PrinterSettings.ToPage))
				{
					
					// For the current page, From and To are set to the zero-based index, and
					// document_PrintPage reads the toolbar page again. For other ranges, a From
					// above To, such as 5 to 2, sets isReversed, and printing starts at index
					// From-1.
					PrintRange range = document.PrinterSettings.PrintRange;
					switch(range)
					{
						case PrintRange.CurrentPage:
							// get the page number
							document.PrinterSettings.FromPage = (int)this.reportToolBar.CurrentPageNumber-1;
							document.PrinterSettings.ToPage = (int)this.reportToolBar.CurrentPageNumber-1;
							break;
						default:
							this.isReversed = document.PrinterSettings.FromPage > document.PrinterSettings.ToPage;
							this._currentPageIndex = document.PrinterSettings.FromPage-1;
							break;
					}
					setupExport(this.reportViewer.LocalReport, ReportExportType.Image);
					document.Print();
					// Resets the index so that the next print job starts from the first stream.
					this._currentPageIndex = 0;
				}
			}
			else
			{
				document.Print();
				this._currentPageIndex = 0;
			}
			this.reportToolBar.Enabled = true;
		}

		/// <summary>
		/// Both ends must lie between 1 and _totalReportPages. With 10 pages, an entry of 0 or 11
		/// shows an error naming that value and cancels printing. The order of the two ends is not
		/// checked, so a reversed range passes.
		/// </summary>
		private bool checkPageRange(int printFromPage, int printToPage)
		{
			if(printFromPage > this._totalReportPages || printFromPage < 1)
			{
				MessageBox.Show("Invalid page entry: " + printFromPage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);			
				return false;
			}
			if(printToPage > this._totalReportPages || printToPage < 1)
			{
				MessageBox.Show("Invalid page entry: " + printToPage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);			
				return false;
			}
			return true;
		}

		/// <summary>
		/// Compares the formatter's width and height, so a square report counts as portrait.
		/// </summary>
		private bool isReportLandScape()
		{
			return this._formatter.GetReportWidth() > this._formatter.GetReportHeight();
		}

		/// <summary>
		/// Called once for each printed page. _currentPageIndex picks the stream to draw and moves
		/// by one after every call, down when isReversed and up otherwise. With some pages from 2
		/// to 4, the index starts at 1 and prints 1, 2 and 3, and index 3 (To-1) ends the job.
		/// Reversed, 4 to 2 prints 3, 2 and 1.
		/// </summary>
		private void document_PrintPage(object sender, PrintPageEventArgs ev)
		{
			if(sender is PrintDocument)
			{
				PrintDocument thisDocument = sender as PrintDocument;
				PrintRange range = thisDocument.PrinterSettings.PrintRange;
				bool printIt = false;
				// history of current page display (for print preview)
				switch(range)
				{
					case PrintRange.AllPages:
						printIt = true;
						// All pages keeps going until the index reaches the last stream.
						ev.HasMorePages = this._currentPageIndex < _pageStreams.Count - 1;
						break;
					case PrintRange.CurrentPage:
						this._currentPageIndex = (int)this.reportToolBar.CurrentPageNumber-1;
						printIt = true;
						ev.HasMorePages = false;
						break;
					case PrintRange.SomePages:
						if(isReversed)
						{
							if(this._currentPageIndex <= (thisDocument.PrinterSettings.FromPage-1))
							{
								printIt = true;
								ev.HasMorePages = true;
							}
						}
						else
						{
							if(this._currentPageIndex >= (thisDocument.PrinterSettings.FromPage-1))
							{
								printIt = true;
							   ev.HasMorePages = true;
							}
						}
						if(this._currentPageIndex == thisDocument.PrinterSettings.ToPage - 1)
						{
							printIt = true;
							ev.HasMorePages = false;
						}
						break;
					case PrintRange.Selection:
						break;
				}
				if(printIt)
				{
					// Each page stream is read as a metafile and stretched over the visible print
					// area, then released.
					Metafile pageImage = new Metafile(_pageStreams[this._currentPageIndex]);
					ev.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
					ev.Graphics.DrawImage(pageImage, ev.Graphics.VisibleClipBounds); 
					pageImage.Dispose();
				}
			}
			if(this.isReversed)
			{
				this._currentPageIndex--;
			}
			else
			{
				this._currentPageIndex++;
			}
		}


		/// <summary>
		/// Renders the report in the requested format and writes the first rendered stream to the
		/// file, which holds the whole PDF or Excel output. Errors are shown when the form is
		/// visible. Otherwise they go to run_report_error.log in the target's folder.
		/// </summary>
		private void doExport(ReportExportType type, string fileName)
		{
			// let's check and see if we need to make the directory first
			string dir = Path.GetDirectoryName(fileName);
			// A target without a folder part is written to the working folder. If the folder
			// cannot be created, the export is skipped without any message.
			if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
			{
				// if we cant make it then we return and just continue
				try
				{
					Directory.CreateDirectory(dir);
				}
				catch(Exception)
				{
					return;
				}
			}
			
			try
			{
				setupExport(this.reportViewer.LocalReport, type);
				// FileMode.Create replaces any existing file with the same name.
				using (FileStream fs = new FileStream(fileName, FileMode.Create))
				{
					byte[] bytes = new byte[_pageStreams[0].Length];
					_pageStreams[0].Read(bytes, 0, (int)_pageStreams[0].Length);
					fs.Write(bytes, 0, bytes.Length);
				}
			}
			catch(Exception e)
			{
				string errorMsg = "Could not export file. " + e.Message;
				if(this.Visible)
				{
					MessageBox.Show(errorMsg, "Export Error", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					string logFile = Path.Combine(dir, "run_report_error.log");
					ErrorLog.LogError(logFile, errorMsg);
				}
			}
			this.reportToolBar.Enabled = true;
		}

		
		#region Methods: export
		
		/// <summary>
		/// The export runs only if the user confirms a file name in the save dialog.
		/// </summary>
		private void reportToolBar_OnExcelItemClick(object sender, EventArgs e)
		{
			if(this.saveToExcelDialog.ShowDialog() == DialogResult.OK)
			{
				doExport(ReportExportType.Excel, this.saveToExcelDialog.FileName);
			}
			
		}

		private void reportToolBar_OnPdfItemClick(object sender, EventArgs e)
		{
			if(this.saveToPDFDialog.ShowDialog() == DialogResult.OK)
			{
				doExport(ReportExportType.PDF, this.saveToPDFDialog.FileName);
			}
		}

		/// <summary>
		/// Applies the toolbar's zoom mode and percentage directly to the viewer.
		/// </summary>
		private void reportToolBar_OnZoomChange(object sender, ReportToolBar.ZoomEventArgs e)
		{
			this.reportViewer.ZoomMode = e.Mode;
			this.reportViewer.ZoomPercent = e.ZoomPercent;
		}

		private void reportToolBar_PageNumberChanged(object sender, EventArgs e)
		{
			this.reportViewer.CurrentPage = (int)this.reportToolBar.CurrentPageNumber;
		}

		/// <summary>
		/// Once a search has found text, Enter moves to the next match; otherwise it starts a new
		/// search.
		/// </summary>
		private void reportToolBar_OnSearchEntered(object sender, ReportToolBar.SearchEventArgs e)
		{
			if(this._foundText)
			{
				this.reportToolBar_OnNextClick(this, e);
			}
			else
			{
				this.reportToolBar_OnFindClick(this, e);
			}
		}

		/// <summary>
		/// Searches from page 1, where a result of 0 means no match. On a hit the search box
		/// becomes read-only, and entering text there then leads to reportToolBar_OnSearchReset.
		/// </summary>
		private void reportToolBar_OnFindClick(object sender, ReportToolBar.SearchEventArgs e)
		{
			this._foundText = this.reportViewer.Find(e.SearchString, 1) != 0;
			this.reportToolBar.NextLabelEnabled = this._foundText;
			if(!this._foundText)
			{
				MessageBox.Show("No results were found that match your search criteria.", "No Results Found",
					MessageBoxButtons.OK, MessageBoxIcon.Information);	
			}
			else
			{
				this.reportToolBar.FindTextBoxReadOnly = true;
			}
		}

		/// <summary>
		/// Acts only while Next is enabled. When FindNext returns 0 the search is over, and the
		/// next Enter starts a fresh Find.
		/// </summary>
		private void reportToolBar_OnNextClick(object sender, ReportToolBar.SearchEventArgs e)
		{
			if(this.reportToolBar.NextLabelEnabled)
			{
				if(this.reportViewer.FindNext() == 0)
				{
					// disable button and set searchtext to not found
					this.reportToolBar.NextLabelEnabled = false;
					this._foundText = false;
					MessageBox.Show("No more matches found.", "Finished Search", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		#endregion


		#region Methods: events/delegates

		/// <summary>
		/// Setting _doAbort makes the wait loop in setupExport abort any image rendering still
		/// running. A help window that is still open is also closed.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			this._doAbort = true;
			if (this.helpProcess != null &&
				!this.helpProcess.HasExited)
			{
				this.helpProcess.Kill();
			}
		}

		private void reportViewer_Load(object sender, EventArgs e)
		{
			this.reportToolBar.Enabled = true;
		}


		/// <summary>
		/// Any edit to the search text throws away the previous result, so the next Enter runs a
		/// new Find.
		/// </summary>
		private void reportToolBar_OnSearchTextChanged(object sender, ReportToolBar.SearchEventArgs e)
		{
			this._foundText = false;
			this.reportToolBar.NextLabelEnabled = false;
		}

		private void reportToolBar_OnHelpClicked(object sender, EventArgs e)
		{
			this.showHelp();
		}

		/// <summary>
		/// Toggles the display mode twice, so the report renders again in the same mode while the
		/// viewer is hidden. The zoom mode, and the percentage when zooming by percent, are saved
		/// first and restored afterwards, because the toggle changes ZoomModeSetting.
		/// </summary>
		private void reportToolBar_OnSearchReset(object sender, EventArgs e)
		{
			ZoomMode zoomMode = this.reportToolBar.ZoomModeSetting;
			int zoomPercentage = 100;
			bool isSetZoomByPercent = (zoomMode == ZoomMode.Percent);
			if(isSetZoomByPercent)
			{
				zoomPercentage = this.reportToolBar.GetZoomModePercentage();
			}
			// hide the report viewer, so we dont have to see the refreshing of the report
			this.reportViewer.Hide();
			this.reportToolBar_OnPageDisplayItemClick(this, new EventArgs());
			this.reportToolBar_OnPageDisplayItemClick(this, new EventArgs());
			// make sure the findtextbox is enabled again
			this.reportToolBar.FindTextBoxEnabled = true;
			this.reportToolBar.FindLabelEnabled = true;
			this.reportToolBar.NextLabelEnabled = false;

			this.reportToolBar.ZoomModeSetting = zoomMode;
			if(isSetZoomByPercent)
			{
				this.reportToolBar.SetZoomModePercentage(zoomPercentage);
			}

			this.reportViewer.Show();
		}

		private void reportToolBar_OnSearchEnteredReadOnly(object sender, EventArgs e)
		{
			this.reportToolBar_OnSearchReset(this, new EventArgs());
		}

		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyData == Keys.F1)
			{
				this.showHelp();
			}
		}
		#endregion

		#region Methods: help
		/// <summary>
		/// A help process that is still running is killed and the same Process object is started
		/// again. Otherwise the help file path comes from the RTMC_HELP_FILE environment variable,
		/// and help_cmd.exe is launched through ApplicationRunner from that file's folder, with the
		/// file and a fixed keyword as arguments.
		/// </summary>
		private void showHelp()
		{
			if(this.helpProcess != null &&
				!this.helpProcess.HasExited)
			{
				// When the process is launched if it is already launched and has not exited
				// the .net framework does not launch a new one. To force it, we will kill
				// the process and relaunch it.
				this.helpProcess.Kill();
				this.helpProcess.Start();
				return;
			}

			// get the help file to show
			string helpFile = System.Environment.GetEnvironmentVariable("RTMC_HELP_FILE");
			if(helpFile == null)
			{
				MessageBox.Show("Could not get help file location. Environment variable was missing.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);			
				return;
			}

			// parse the install directory out from the help file
			string installDirectory = Path.GetDirectoryName(helpFile);
			string arguments = "--help_file=\"" + helpFile + "\" "
							+ "--keyword=\"Report Preview\"";
			this.helpProcess = ApplicationRunner.Launch(installDirectory, @"help_cmd.exe", arguments, false);
		}
		
		/// <summary>
		/// Catches F1 before focused child controls see it, and returns true so the key goes no
		/// further.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData == Keys.F1)
			{
				this.showHelp();
				return true;
			}


			return base.ProcessCmdKey(ref msg, keyData);
		}


		/// <summary>
		/// In normal view the viewer takes focus, so the wheel scrolls the report rather than the
		/// toolbar.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if(this._displayMode == DisplayMode.Normal &&
				!this.reportViewer.Focused)
			{
				this.reportViewer.Focus();
			}
			base.OnMouseWheel (e);
		}

		#endregion

		#region Methods: designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The viewer's own toolbar, prompts and navigation are all hidden, so commands come from
		/// reportToolBar, whose events are wired to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.reportViewer = new MyDerivedReportViewer();
			this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.saveToExcelDialog = new System.Windows.Forms.SaveFileDialog();
			this.saveToPDFDialog = new System.Windows.Forms.SaveFileDialog();
			this.reportToolBar = new ReportToolBar();
			this.SuspendLayout();
			// 
			// reportViewer
			// 
			this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer.Location = new System.Drawing.Point(0, 25);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.ShowBackButton = false;
			this.reportViewer.ShowContextMenu = false;
			this.reportViewer.ShowCredentialPrompts = false;
			this.reportViewer.ShowDocumentMapButton = false;
			this.reportViewer.ShowExportButton = false;
			this.reportViewer.ShowFindControls = false;
			this.reportViewer.ShowPageNavigationControls = false;
			this.reportViewer.ShowParameterPrompts = false;
			this.reportViewer.ShowPrintButton = false;
			this.reportViewer.ShowPromptAreaButton = false;
			this.reportViewer.ShowRefreshButton = false;
			this.reportViewer.ShowStopButton = false;
			this.reportViewer.ShowToolBar = false;
			this.reportViewer.ShowZoomControl = false;
			this.reportViewer.Size = new System.Drawing.Size(809, 686);
			this.reportViewer.TabIndex = 0;
			this.reportViewer.Load += new System.EventHandler(this.reportViewer_Load);
			this.reportViewer.ReportError += new Microsoft.Reporting.WinForms.ReportErrorEventHandler(this.reportViewer_ReportError);
			// 
			// printDialog
			// 
			this.printDialog.AllowSelection = true;
			this.printDialog.AllowSomePages = true;
			// 
			// saveToExcelDialog
			// 
			this.saveToExcelDialog.Filter = "Excel (*.xls)|*.xls|All files (*.*)|*.*";
			// 
			// saveToPDFDialog
			// 
			this.saveToPDFDialog.Filter = "Acrobat (*.pdf)|*.pdf|All files (*.*)|*.*";
			// 
			// reportToolBar
			// 
			this.reportToolBar.AutoSize = true;
			this.reportToolBar.CurrentPageNumber = ((uint)(1u));
			this.reportToolBar.Cursor = System.Windows.Forms.Cursors.Default;
			this.reportToolBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.reportToolBar.ExcelExportEnabled = false;
			this.reportToolBar.FindLabelEnabled = false;
			this.reportToolBar.FindTextBoxEnabled = false;
			this.reportToolBar.FindTextBoxReadOnly = false;
			this.reportToolBar.Location = new System.Drawing.Point(0, 0);
			this.reportToolBar.Name = "reportToolBar";
			this.reportToolBar.NextLabelEnabled = false;
			this.reportToolBar.PDFExportEnabled = false;
			this.reportToolBar.Size = new System.Drawing.Size(809, 25);
			this.reportToolBar.TabIndex = 1;
			this.reportToolBar.TotalNumberOfPages = ((uint)(1u));
			this.reportToolBar.ZoomModeSetting = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
			this.reportToolBar.OnBtnLastClick += new System.EventHandler(this.reportToolBar_OnBtnLastClick);
			this.reportToolBar.OnSearchEnteredReadOnly += new System.EventHandler(this.reportToolBar_OnSearchEnteredReadOnly);
			this.reportToolBar.OnBtnPreviousClick += new System.EventHandler(this.reportToolBar_OnBtnPreviousClick);
			this.reportToolBar.OnSearchTextChanged += new System.EventHandler<ReportToolBar.SearchEventArgs>(this.reportToolBar_OnSearchTextChanged);
			this.reportToolBar.OnSearchReset += new System.EventHandler(this.reportToolBar_OnSearchReset);
			this.reportToolBar.OnExcelItemClick += new System.EventHandler(this.reportToolBar_OnExcelItemClick);
			this.reportToolBar.PageNumberChanged += new System.EventHandler(this.reportToolBar_PageNumberChanged);
			this.reportToolBar.OnFindClick += new System.EventHandler<ReportToolBar.SearchEventArgs>(this.reportToolBar_OnFindClick);
			this.reportToolBar.OnHelpClicked += new System.EventHandler(this.reportToolBar_OnHelpClicked);
			this.reportToolBar.OnPageDisplayItemClick += new System.EventHandler(this.reportToolBar_OnPageDisplayItemClick);
			this.reportToolBar.OnBtnPrintClick += new System.EventHandler(this.reportToolBar_OnBtnPrintClick);
			this.reportToolBar.OnZoomChange += new System.EventHandler<ReportToolBar.ZoomEventArgs>(this.reportToolBar_OnZoomChange);
			this.reportToolBar.OnBtnNextClick += new System.EventHandler(this.reportToolBar_OnBtnNextClick);
			this.reportToolBar.OnNextClick += new System.EventHandler<ReportToolBar.SearchEventArgs>(this.reportToolBar_OnNextClick);
			this.reportToolBar.OnBtnFirstClick += new System.EventHandler(this.reportToolBar_OnBtnFirstClick);
			this.reportToolBar.OnBtnSetupClick += new System.EventHandler(this.reportToolBar_OnBtnSetupClick);
			this.reportToolBar.OnSearchEntered += new System.EventHandler<ReportToolBar.SearchEventArgs>(this.reportToolBar_OnSearchEntered);
			this.reportToolBar.OnPdfItemClick += new System.EventHandler(this.reportToolBar_OnPdfItemClick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(809, 711);
			this.Controls.Add(this.reportViewer);
			this.Controls.Add(this.reportToolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "Report Preview";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		#endregion

		#region Fields

		private System.ComponentModel.IContainer components = null;
		private MyDerivedReportViewer reportViewer;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.SaveFileDialog saveToExcelDialog;
		private System.Windows.Forms.SaveFileDialog saveToPDFDialog;
		private ReportToolBar reportToolBar;

		/// <summary>
		/// Number of page images from the last Image render; it is the upper bound for print
		/// ranges.
		/// </summary>
		private int _totalReportPages = 0;
		/// <summary>
		/// When true, the print handler skips the dialog and prints at once.
		/// </summary>
		private bool _printHidden = false;
		/// <summary>
		/// Set when the form is closing, so that the render wait loop stops its worker thread.
		/// </summary>
		private bool _doAbort = false;
		
		/// <summary>
		/// Streams from the latest setupExport call, filled by CreateStream. The field is static,
		/// so every MainForm instance shares it.
		/// </summary>
		private static volatile IList<Stream> _pageStreams;
		/// <summary>
		/// Position in the formatter's GridTables of the next table to hand to a subreport; it
		/// carries over between subreport events.
		/// </summary>
		private int _subReportTableCounter = 0;

		/// <summary>
		/// Builds the report definitions and supplies the page size and the subreport data tables.
		/// </summary>
		private ReportGenerator.Rdlc.RdlcReportCreator _formatter = new ReportGenerator.Rdlc.RdlcReportCreator();
		private string _reportFile = "";
		/// <summary>
		/// True while the next RenderingComplete should finish a layout switch rather than signal
		/// the caller.
		/// </summary>
		private bool _setDisplayMode = true;

		/// <summary>
		/// Set by the print handler when the chosen From page is above To, so the page index moves
		/// downward.
		/// </summary>
		private bool isReversed = false;
		/// <summary>
		/// Zero-based index into _pageStreams of the next page to print.
		/// </summary>
		private int _currentPageIndex = 0;
		/// <summary>
		/// True after a successful Find, until the text changes or FindNext runs out of matches.
		/// </summary>
		private bool _foundText = false;
		/// <summary>
		/// Starts in print layout, so the first rendering produces page images.
		/// </summary>
		private DisplayMode _displayMode = DisplayMode.PrintLayout;
		/// <summary>
		/// Guards the adds to _pageStreams that CreateStream makes from the render thread.
		/// </summary>
		private object _lockToken = new object();

		#region Fields: help

		/// <summary>
		/// Keep a reference to the process when we launch the help file.
		/// If the user presses F1 multiple times, we can kill this process
		/// so that a new help window is opened up. Otherwise the .net framework
		/// checks to see if that process is running and doesn't open up
		/// a new help window.
		/// </summary>
		private System.Diagnostics.Process helpProcess = null;

		#endregion
		#endregion

		#region Nested
		#endregion
	}
}
