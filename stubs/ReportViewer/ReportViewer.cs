// Stand-in for the report viewer control (Microsoft.Reporting.WinForms.ReportViewer), which no
// registry here serves. Like the real control it renders in the background: RefreshReport and
// SetDisplayMode return at once and raise RenderingBegin and RenderingComplete (or ReportError)
// later on the UI thread, when its message loop is next idle. It paints the current page's
// lines, scaled by the zoom, and scrolls when the scaled page is larger than the control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
	public class ReportViewer : UserControl
	{
		private readonly LocalReport _localReport = new LocalReport();
		private bool _renderPending;
		private int _currentPage = 1;
		private ZoomMode _zoomMode = ZoomMode.FullPage;
		private int _zoomPercent = 100;
		private DisplayMode _displayMode = DisplayMode.Normal;
		private bool _processed;
		private string _findText;
		private int _findPage;
		private int _findLine;

		public event CancelEventHandler RenderingBegin;
		public event RenderingCompleteEventHandler RenderingComplete;
		public event PageNavigationEventHandler PageNavigation;
		public event ReportErrorEventHandler ReportError;

		public ReportViewer()
		{
			DoubleBuffered = true;
			BackColor = Color.White;
			AutoScroll = true;
		}

		/// <summary>
		/// This stub only stores the mode; in the library it decides whether the report is
		/// processed locally or by a report server.
		/// </summary>
		public ProcessingMode ProcessingMode { get; set; }
		public LocalReport LocalReport { get { return _localReport; } }
		/// <summary>
		/// This stub only stores these Show flags; in the library they show or hide the matching
		/// parts of the viewer, such as the toolbar, its buttons and the parameter prompts.
		/// </summary>
		public bool ShowBackButton { get; set; }
		public bool ShowContextMenu { get; set; }
		public bool ShowCredentialPrompts { get; set; }
		public bool ShowDocumentMapButton { get; set; }
		public bool ShowExportButton { get; set; }
		public bool ShowFindControls { get; set; }
		public bool ShowPageNavigationControls { get; set; }
		public bool ShowParameterPrompts { get; set; }
		public bool ShowPrintButton { get; set; }
		public bool ShowPromptAreaButton { get; set; }
		public bool ShowRefreshButton { get; set; }
		public bool ShowStopButton { get; set; }
		public bool ShowToolBar { get; set; }
		public bool ShowZoomControl { get; set; }

		/// <summary>Values outside the processed pages are ignored.</summary>
		public int CurrentPage
		{
			get { return _currentPage; }
			set
			{
				if (_processed && value >= 1 && value <= _localReport.GetTotalPages())
				{
					_currentPage = value;
					Invalidate();
				}
			}
		}

		public ZoomMode ZoomMode
		{
			get { return _zoomMode; }
			set { _zoomMode = value; updateScrollSize(); Invalidate(); }
		}

		public int ZoomPercent
		{
			get { return _zoomPercent; }
			set { _zoomPercent = value; updateScrollSize(); Invalidate(); }
		}

		public void RefreshReport()
		{
			_processed = false;
			_currentPage = 1;
			renderLater();
		}

		public void SetDisplayMode(DisplayMode mode)
		{
			_displayMode = mode;
			renderLater();
		}

		private void renderLater()
		{
			if (!_renderPending)
			{
				_renderPending = true;
				Application.Idle += application_Idle;
			}
		}

		/// <summary>
		/// Goes to the first page from startPage whose text holds the text (ignoring case) and
		/// returns its number; 0 when there is none.
		/// </summary>
		public int Find(string text, int startPage)
		{
			_findText = text;
			_findPage = startPage;
			_findLine = -1;
			return FindNext();
		}

		public int FindNext()
		{
			if (!_processed || string.IsNullOrEmpty(_findText))
			{
				return 0;
			}
			for (int page = Math.Max(_findPage, 1); page <= _localReport.Pages.Count; page++)
			{
				var lines = _localReport.Pages[page - 1];
				for (int line = page == _findPage ? _findLine + 1 : 0; line < lines.Count; line++)
				{
					if (PageWriters.Line(lines[line]).IndexOf(_findText, StringComparison.CurrentCultureIgnoreCase) >= 0)
					{
						_findPage = page;
						_findLine = line;
						_currentPage = page;
						Invalidate();
						if (PageNavigation != null)
						{
							PageNavigation(this, new PageNavigationEventArgs(page));
						}
						return page;
					}
				}
			}
			return 0;
		}

		private void application_Idle(object sender, EventArgs e)
		{
			Application.Idle -= application_Idle;
			_renderPending = false;
			CancelEventArgs begin = new CancelEventArgs();
			if (RenderingBegin != null)
			{
				RenderingBegin(this, begin);
			}
			if (begin.Cancel)
			{
				return;
			}
			try
			{
				_localReport.GetTotalPages();
			}
			catch (Exception ex)
			{
				if (ReportError != null)
				{
					ReportError(this, new ReportErrorEventArgs(ex));
				}
				return;
			}
			_processed = true;
			updateScrollSize();
			Invalidate();
			if (RenderingComplete != null)
			{
				RenderingComplete(this, new RenderingCompleteEventArgs());
			}
		}

		private float pageScale()
		{
			float pageWidth = _localReport.PageWidth * 96, pageHeight = _localReport.PageHeight * 96;
			if (_zoomMode == ZoomMode.FullPage)
			{
				return Math.Min((ClientSize.Width - 20) / pageWidth, (ClientSize.Height - 20) / pageHeight);
			}
			if (_zoomMode == ZoomMode.PageWidth)
			{
				return (ClientSize.Width - 20) / pageWidth;
			}
			return _zoomPercent / 100f;
		}

		/// <summary>The scroll area: the scaled page with its border, none when the whole page fits.</summary>
		private void updateScrollSize()
		{
			Size size = Size.Empty;
			if (_processed && _zoomMode != ZoomMode.FullPage)
			{
				float scale = pageScale();
				size = new Size(_zoomMode == ZoomMode.Percent ? (int)(_localReport.PageWidth * 96 * scale) + 20 : 0,
					(int)(_localReport.PageHeight * 96 * scale) + 20);
			}
			if (AutoScrollMinSize != size)
			{
				AutoScrollMinSize = size;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			updateScrollSize();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!_processed)
			{
				return;
			}
			float pageWidth = _localReport.PageWidth * 96, pageHeight = _localReport.PageHeight * 96;
			float scale = pageScale();
			if (scale <= 0)
			{
				return;
			}
			Graphics g = e.Graphics;
			g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			if (_displayMode == DisplayMode.PrintLayout)
			{
				g.Clear(Color.Gray);
				g.FillRectangle(Brushes.White, 10, 10, pageWidth * scale, pageHeight * scale);
				g.DrawRectangle(Pens.Black, 10, 10, pageWidth * scale, pageHeight * scale);
			}
			using (Font font = new Font(FontFamily.GenericSansSerif, PageWriters.FontSize * scale, GraphicsUnit.Point))
			{
				float y = 10 + PageWriters.Margin * 96 * scale;
				foreach (string[] line in _localReport.Pages[_currentPage - 1])
				{
					g.DrawString(PageWriters.Line(line), font, Brushes.Black, 10 + PageWriters.Margin * 96 * scale, y);
					y += PageWriters.LineHeight * 96 / 72 * scale;
				}
			}
		}
	}
}
