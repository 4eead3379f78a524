using System;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

namespace ReportGenerator
{
    public partial class ReportToolBar : UserControl
    {
        private uint _totalNumberOfPages = 1;
        /// <summary>
        /// Last page number accepted from the page box; starts at 1 to match the box's initial
        /// text.
        /// </summary>
        private uint _lastTbPageNumber = 1;

        #region constructor
        public ReportToolBar()
        {
            InitializeComponent();
            // No handler can be attached yet, so this first selection does not reach OnZoomChange
            // subscribers.
            ZoomModeSetting = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
        }
        #endregion
        #region public functions
        /// <summary>
        /// The number of pages in the report, defaults to 1.
        /// </summary>
        [DefaultValue(1)]
        public uint TotalNumberOfPages
        {
            get
            {
                return _totalNumberOfPages;
            }
            set
            {
                _totalNumberOfPages = value;
                lblTotalPages.Text = "of " + value.ToString(CultureInfo.InvariantCulture);
                // The current page is not checked against the new total, only the button states
                // are refreshed.
                configurePageButtons();
            }
        }

        /// <summary>
        /// Set and retrieves the zoom mode of report viewer(PageWidth,WholePage or Percent).
        /// </summary>
        public Microsoft.Reporting.WinForms.ZoomMode ZoomModeSetting
        {
            get
            {
                int zoomPercent;
                return getZoomMode(out zoomPercent);
            }
            set
            {
                switch (value)
                {
                    case Microsoft.Reporting.WinForms.ZoomMode.FullPage:
                        cbZoom.SelectedIndex = 0;
                        break;
                    case Microsoft.Reporting.WinForms.ZoomMode.PageWidth:
                        cbZoom.SelectedIndex = 1;
                        break;
                    case Microsoft.Reporting.WinForms.ZoomMode.Percent:
                        // If no 100% entry exists, IndexOf gives -1 and the selection is cleared.
                        cbZoom.SelectedIndex = cbZoom.Items.IndexOf("100%");
                        break;
                    default:
                        break;
                }
            }


        }

        /// <summary>
        /// Gets the zoom percentage of the report viewer.This is set only when ZoomMode is Percentage.
        /// </summary>
        /// <returns></returns>
        public int GetZoomModePercentage()
        {
            int percentage;
            getZoomMode(out percentage);
            return percentage;
        }

        /// <summary>
        /// Sets the zoom percentage of the report viewer.This is set only when ZoomMode is Percentage.
        /// </summary>
        /// <param name="percentage"></param>
        /// <returns></returns>
        public bool SetZoomModePercentage(int percentage)
        {
            for (int i = 0; i < cbZoom.Items.Count; i++)
            {
                int zoom;
                // Whole Page and Page Width do not parse and are skipped; a value not in the list,
                // e.g. 150, returns false and leaves the zoom as it was.
                if (int.TryParse(cbZoom.Items[i].ToString().Replace("%", ""), out zoom))
                {
                    if (zoom == percentage)
                    {
                        // Selects the 100% entry first; the next line then moves to the matching
                        // entry.
                        ZoomModeSetting = Microsoft.Reporting.WinForms.ZoomMode.Percent;
                        cbZoom.SelectedIndex = i;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets and sets the current page number of the report.
        /// </summary>
        public uint CurrentPageNumber
        {
            get
            {
                uint pageNumber;
                // Empty or non-numeric text yields 0.
                uint.TryParse(tbPageNumber.Text, out pageNumber);
                return pageNumber;
            }
            set
            {
                // Zero is ignored, so stepping back from page 1 leaves the page unchanged.
                if (value > 0)
                {
                    // Writing the text raises tbPageNumber_TextChanged, so button navigation is
                    // range-checked there and PageNumberChanged fires before the button's own
                    // event.
                    tbPageNumber.Text = value.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Sets whether find textbox should be enabled.Default value is false.
        /// </summary>
        public bool FindTextBoxEnabled
        {
            get { return tbSearch.Enabled; }
            set
            {
                if (value == true)
                {
                    FindTextBoxReadOnly = false;
                    // Runs the text change handler so the Find label matches any text already in
                    // the box; this also raises OnSearchTextChanged.
                    tbSearch_TextChanged(this, new EventArgs());
                }
                tbSearch.Enabled = value;

                // The page box and the search box are never enabled together by this setter.
                tbPageNumber.Enabled = !value;
            }
        }

        /// <summary>
        /// Sets whether find textbox is read only
        /// </summary>
        public bool FindTextBoxReadOnly
        {
            get { return tbSearch.ReadOnly; }
            set { tbSearch.ReadOnly = value; }
        }

        /// <summary>
        /// Set whether Find label should be enabled.
        /// </summary>
        public bool FindLabelEnabled
        {
            get { return lblFind.Enabled; }
            set
            {
                lblFind.Enabled = value;
                if (value == true)
                {
                    lblFind.ForeColor = lblFind.LinkColor;
                }
                else
                {
                    lblFind.ForeColor = Control.DefaultForeColor;
                }
            }
        }

        /// <summary>
        /// Set whether Next label should be enabled.
        /// </summary>
        public bool NextLabelEnabled
        {
            get { return lblNext.Enabled; }
            set
            {
                lblNext.Enabled = value;
                if (value == true)
                {
                    lblNext.ForeColor = lblNext.LinkColor;
                    // Enabling Next also moves focus onto it.
                    lblNext.Select();
                }
                else
                {
                    lblNext.ForeColor = Control.DefaultForeColor;
                }
            }
        }

        /// <summary>
        /// Retrieves find textbox text.
        /// </summary>
        public string SearchText
        {
            get { return tbSearch.Text; }
        }

        #endregion

        #region private funcitons

        /// <summary>
        /// Next and Last are off on the last page, First and Previous on page 1; a one-page report
        /// turns all four off, and a page of 0 turns all four on.
        /// </summary>
        private void configurePageButtons()
        {
            if (_totalNumberOfPages == CurrentPageNumber)
            {
                btnLast.Enabled = btnNext.Enabled = false;
            }
            else
            {
                btnLast.Enabled = btnNext.Enabled = true;
            }

            if (1 == CurrentPageNumber)
            {
                btnFirst.Enabled = btnPrevious.Enabled = false;
            }
            else
            {
                btnFirst.Enabled = btnPrevious.Enabled = true;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event is triggered on clicking toolbar First button.
        /// </summary>
        public new event EventHandler OnBtnFirstClick;
        private void btnFirst_Click(object sender, EventArgs e)
        {
            // Checks the whole toolbar's Enabled state, not the button's own.
            if (Enabled == true)
            {
                CurrentPageNumber = 1;
                if (OnBtnFirstClick != null)
                {
                    OnBtnFirstClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Event is triggered on clicking toolbar Previous button.
        /// </summary>
        public new event EventHandler OnBtnPreviousClick;
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (Enabled == true)
            {
                CurrentPageNumber--;
                if (OnBtnPreviousClick != null)
                {
                    OnBtnPreviousClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Event is triggered on clicking toolbar Next button.
        /// </summary>
        public new event EventHandler OnBtnNextClick;
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (Enabled == true)
            {
                // Going past the last page is undone by the page box handler.
                CurrentPageNumber++;
                if (OnBtnNextClick != null)
                {
                    OnBtnNextClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Event is triggered on clicking toolbar Last button.
        /// </summary>
        public new event EventHandler OnBtnLastClick;
        private void btnLast_Click(object sender, EventArgs e)
        {
            if (Enabled == true)
            {
                // A total of 0 is ignored by the CurrentPageNumber setter.
                CurrentPageNumber = TotalNumberOfPages;
                if (OnBtnLastClick != null)
                {
                    OnBtnLastClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Event is triggered on changing PageNumber texbox text.
        /// </summary>
        public new event EventHandler PageNumberChanged;
        private void tbPageNumber_TextChanged(object sender, EventArgs e)
        {
            // Validation runs only when the sender is the hosted text box item; any other sender
            // skips straight to raising PageNumberChanged.
            if (sender is ToolStripControlHost)
            {
                string enteredText = (sender as ToolStripControlHost).Text;

                // An empty box is left as is and raises no PageNumberChanged, so the number can be
                // cleared before a new one is typed.
                if (enteredText.Equals(""))
                {
                    return;
                }

                uint pageNumber;
                if (uint.TryParse(enteredText, out pageNumber))
                {
                    // Re-entering the same page raises no event; this also ends the nested call
                    // caused by rewriting the text below.
                    if (pageNumber == _lastTbPageNumber)
                    {
                        return;
                    }

                    // Out of range input is undone, e.g. with 5 pages typing 9 restores the last
                    // accepted page; since the value is unsigned this only adds 0.
                    if (pageNumber > TotalNumberOfPages || pageNumber <= 0)
                    {
                        tbPageNumber.Text = _lastTbPageNumber.ToString(CultureInfo.InvariantCulture);
                        tbPageNumber.SelectionStart = tbPageNumber.Text.Length;
                    }
                    else
                    {
                        // Rewrites the text in its plain form, e.g. 007 becomes 7; a changed text
                        // re-enters this handler.
                        tbPageNumber.Text = pageNumber.ToString(CultureInfo.InvariantCulture);
                        _lastTbPageNumber = pageNumber;
                    }
                }
                else
                {
                    //reset to the correct page, this will correct the input if a bad value has been copied in
                    tbPageNumber.Text = _lastTbPageNumber.ToString(CultureInfo.InvariantCulture);
                    tbPageNumber.SelectionStart = tbPageNumber.Text.Length;
                }

                // Keeps the box and the last accepted page in step before the button states are
                // worked out.
                CurrentPageNumber = _lastTbPageNumber;
                configurePageButtons();
            }
            if (PageNumberChanged != null)
            {
                PageNumberChanged(sender, e);
            }
        }

        /// <summary>
        /// Event is triggered on clicking toolbar Print button.
        /// </summary>
        public new event EventHandler OnBtnPrintClick;
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (Enabled == true)
            {
                if (OnBtnPrintClick != null)
                {
                    OnBtnPrintClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Event is triggered on clicking toolbar Setup button.
        /// </summary>
        public new event EventHandler OnBtnSetupClick;
        private void btnSetup_Click(object sender, EventArgs e)
        {
            if (Enabled == true)
            {
                if (OnBtnSetupClick != null)
                {
                    OnBtnSetupClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Event is triggered on clicking Excel item
        /// </summary>
        public new event EventHandler OnExcelItemClick;
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Enabled == true)
            {
                if (OnExcelItemClick != null)
                {
                    OnExcelItemClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Invoked on clicking Pdf item
        /// </summary>
        public new event EventHandler OnPdfItemClick;
        private void pdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Enabled == true)
            {
                if (OnPdfItemClick != null)
                {
                    OnPdfItemClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Invoked on clicking page display button
        /// </summary>
        public new event EventHandler OnPageDisplayItemClick;

        private void btnPageDisplay_Click(object sender, EventArgs e)
        {
            if (Enabled)
            {
                // The tooltip text is the only layout state kept here; the event carries no
                // layout, so the host tracks it itself.
                if (btnPageDisplay.ToolTipText.Equals("Print Layout", StringComparison.CurrentCultureIgnoreCase))
                {
                    btnPageDisplay.ToolTipText = "Full Page Layout";
                }
                else
                {
                    btnPageDisplay.ToolTipText = "Print Layout";
                }

                if (OnPageDisplayItemClick != null)
                {
                    OnPageDisplayItemClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Event is triggered on changing zoom mode of the report.
        /// </summary>
        public class ZoomEventArgs : EventArgs
        {
            public Microsoft.Reporting.WinForms.ZoomMode Mode;
            public int ZoomPercent;
            public ZoomEventArgs(Microsoft.Reporting.WinForms.ZoomMode mode, int zoomPercent)
            {
                Mode = mode;
                ZoomPercent = zoomPercent;
            }
        }

        public new event EventHandler<ZoomEventArgs> OnZoomChange;
        private Microsoft.Reporting.WinForms.ZoomMode getZoomMode(out int percentage)
        {
            // Whole Page, Page Width and no selection all report 100; no selection also reports
            // Percent.
            percentage = 100;
            Microsoft.Reporting.WinForms.ZoomMode mode = Microsoft.Reporting.WinForms.ZoomMode.Percent;

            //FullPage or PageWidth
            if (cbZoom.SelectedIndex == 0 || cbZoom.SelectedIndex == 1)
            {
                // Relies on the first two zoom entries being in the same order as
                // ZoomMode.FullPage and ZoomMode.PageWidth, so the index can be cast straight to
                // the enum.
                mode = (Microsoft.Reporting.WinForms.ZoomMode)cbZoom.SelectedIndex;
            }
            //Percentage
            else if (cbZoom.SelectedIndex > 1)
            {
                // Every entry past index 1 must be a number with a trailing percent sign, e.g.
                // "250%" gives 250; any other entry text makes int.Parse throw.
                percentage = int.Parse(cbZoom.Text.Replace("%", ""));
            }
            return mode;
        }

        private void cbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            int percentage;
            Microsoft.Reporting.WinForms.ZoomMode mode = getZoomMode(out percentage);

            if (OnZoomChange != null)
            {
                // The sender is the toolbar, not the combo box.
                OnZoomChange(this, new ZoomEventArgs(mode, percentage));
            }
        }

        public class SearchEventArgs : EventArgs
        {
            public string SearchString;
            public SearchEventArgs(string searchString)
            {
                SearchString = searchString;
            }
        }

        /// <summary>
        /// Invoked on Find label click
        /// </summary>
        public new event EventHandler<SearchEventArgs> OnFindClick;
        private void lblFind_Click(object sender, EventArgs e)
        {
            if (Enabled == true && OnFindClick != null)
            {
                // Empty search text raises nothing.
                if (tbSearch.Text.Equals(""))
                {
                    return;
                }

                OnFindClick(this, new SearchEventArgs(tbSearch.Text));
            }
        }

        /// <summary>
        /// Invoked on Next label click
        /// </summary>
        public new event EventHandler<SearchEventArgs> OnNextClick;
        private void lblNext_Click(object sender, EventArgs e)
        {
            if (Enabled == true && OnNextClick != null)
            {
                if (tbSearch.Text.Equals(""))
                {
                    return;
                }

                OnNextClick(this, new SearchEventArgs(tbSearch.Text));
            }
        }

        /// <summary>
        /// Invoked on text change in find textbox.
        /// </summary>
        public new event EventHandler<SearchEventArgs> OnSearchTextChanged;
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            if (tbSearch.Text.Equals(""))
            {
                FindLabelEnabled = false;
            }
            else
            {
                FindLabelEnabled = true;
            }
            if (OnSearchTextChanged != null)
            {
                OnSearchTextChanged(this, new SearchEventArgs(tbSearch.Text));
            }
        }

        public new event EventHandler<SearchEventArgs> OnSearchEntered;
        public new event EventHandler OnSearchEnteredReadOnly;
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (Enabled == true)
            {
                // Return raises OnSearchEntered only for non-empty text; other keys raise
                // OnSearchEnteredReadOnly only while the box is read only.
                if (e.KeyCode == Keys.Return)
                {
                    if (OnSearchEntered != null && !tbSearch.Text.Equals(""))
                    {
                        OnSearchEntered(this, new SearchEventArgs(tbSearch.Text));
                    }
                }
                else if (tbSearch.ReadOnly && OnSearchEnteredReadOnly != null)
                {
                    OnSearchEnteredReadOnly(this, new EventArgs());
                }
            }

        }

        /// <summary>
        /// Invoked on help button clicked
        /// </summary>
        public new event EventHandler OnHelpClicked;
        /// <summary>
        /// Raised whether or not the toolbar is enabled.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (OnHelpClicked != null)
            {
                OnHelpClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Invoked on clicking reset search button
        /// </summary>
        public new event EventHandler OnSearchReset;
        private void btnResetSearch_Click(object sender, EventArgs e)
        {
            if (OnSearchReset != null)
            {
                OnSearchReset(this, new EventArgs());
            }

            // Focus goes back to the search box after the host has handled the reset.
            SetCaretToSearchBox();
        }

        #endregion

        /// <summary>
        /// A programatically way of making the caret on the find/search text box.
        /// This is to make sure that the caret jump on the correct place when needed.
        /// </summary>
        public void SetCaretToSearchBox()
        {
            tbSearch.Focus(); // set focus to find text box
            // Length with zero selection length puts the caret after the last character with
            // nothing selected.
            tbSearch.Select(tbSearch.Text.Length, 0); // set the caret to the end of the text box.
            tbSearch.ScrollToCaret(); // animate the caret to the right position.
        }

        /// <summary>
        /// Shows or hides the Excel menu item; it does not enable or disable it.
        /// </summary>
        public bool ExcelExportEnabled
        {
            get
            {
                return excelToolStripMenuItem.Visible;
            }
            set
            {
                excelToolStripMenuItem.Visible = value;
            }
        }

        public bool PDFExportEnabled
        {
            get
            {
                return pdfToolStripMenuItem.Visible;
            }
            set
            {
                pdfToolStripMenuItem.Visible = value;
            }
        }

        /// <summary>
        /// Raises the same OnPdfItemClick as the PDF menu item, so only the sender tells the two
        /// apart.
        /// </summary>
        private void pdfExportButton_Click(object sender, EventArgs e)
        {
            if (Enabled == true)
            {
                if (OnPdfItemClick != null)
                {
                    OnPdfItemClick(sender, e);
                }
            }
        }

    }
}
