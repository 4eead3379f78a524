/*
 * A Windows Forms toolbar that turns clicks, typed page numbers, zoom choices and search
 * keystrokes into events for a hosting report viewer. The page text box is the single source of
 * the current page. Button handlers write to it through CurrentPageNumber, and its TextChanged
 * handler then validates the value against TotalNumberOfPages, records the last accepted page,
 * updates which navigation buttons are enabled and raises PageNumberChanged. The button's own
 * event is raised only after that, so a host reading CurrentPageNumber sees the new page. Zoom
 * state lives only in the combo box's selected index, and search state lives only in the search
 * box text.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ReportGenerator
{
    public partial class ReportToolBar : UserControl
    {
        #region Public Delegates

        /// <summary>
        /// Carries the zoom choice to OnZoomChange subscribers; ZoomPercent carries the chosen
        /// value only when Mode is Percent, and is 100 otherwise.
        /// </summary>
        public class ZoomEventArgs : EventArgs
        {
            public ZoomMode Mode;
            public int ZoomPercent;

            public ZoomEventArgs(ZoomMode mode, int zoomPercent)
            {
                Mode = mode;
                ZoomPercent = zoomPercent;
            }
        }

        /// <summary>
        /// Carries the search box text; for Find, Next and Return presses it is never empty, while
        /// for text-changed notifications it may be.
        /// </summary>
        public class SearchEventArgs : EventArgs
        {
            public String SearchString;

            public SearchEventArgs(String searchString)
            {
                SearchString = searchString;
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Backs TotalNumberOfPages and is the upper bound a typed page number must not exceed.
        /// </summary>
        private uint _totalNumberOfPages = 1;
        /// <summary>
        /// Last page number accepted by the page box handler; an out-of-range or non-numeric entry
        /// is replaced with this value.
        /// </summary>
        private uint _lastTbPageNumber = 1;
        /// <summary>
        /// <remarks> default 1 </remarks>
        /// </summary>
        /// 
        [DefaultValue(1)]
        public UInt32 TotalNumberOfPages
        {
            get
            {
                return _totalNumberOfPages;
            }
            set
            {
                _totalNumberOfPages = value;
                lblTotalPages.Text = "of " + value.ToString();
                configurePageButtons();
            }
        }

        public ZoomMode ZoomModeSetting
        {
            get
            {
                int percentage = 0;
                // The percentage is discarded here; GetZoomModePercentage reads it separately.
                return getZoomMode(out percentage);                
            }
            set
            {
                switch (value)
                {
                    case ZoomMode.FullPage:
                        cbZoom.SelectedIndex = 0;
                        break;
                    case ZoomMode.PageWidth:
                        cbZoom.SelectedIndex = 1;
                        break;
                    // Percent has no item of its own, so it selects "100%", which is index 4 in
                    // the item list.
                    case ZoomMode.Percent:
                        cbZoom.SelectedIndex = cbZoom.Items.IndexOf("100%");
                        break;
                    default:
                        break;
                }
            }
        }

        public int GetZoomModePercentage()
        {
            int percentage = 0;
            getZoomMode(out percentage);
            return percentage;
        }

        /// <summary>
        /// Searches the items for one whose text, minus "%", equals the given number: 75 matches
        /// "75%" at index 5 and returns true. "Whole Page" and "Page Width" fail to parse and are
        /// skipped, and a value with no item, such as 80, returns false and leaves the selection
        /// unchanged.
        /// </summary>
        public bool SetZoomModePercentage(int percentage)
        {
            for (int i = 0; i < cbZoom.Items.Count; i++)
            {
                int index;
                if (int.TryParse(cbZoom.Items[i].ToString().Replace("%", ""), out index))
                {
                    if (index == percentage)
                    {
                        // Goes through "100%" before selecting the match, so each selection change
                        // raises OnZoomChange.
                        ZoomModeSetting = ZoomMode.Percent;
                        cbZoom.SelectedIndex = i;
                        return true;
                    }
                }
            }
            return false;
        }

        public UInt32 CurrentPageNumber
        {
            get
            {
                // TryParse leaves 0 when the box holds no number, so 0 means no valid page.
                UInt32 pageNumber;
                UInt32.TryParse(tbPageNumber.Text, out pageNumber);
                return pageNumber;
            }
            set
            {
                // A value of 0 is ignored; any other value writes the box, which runs
                // tbPageNumber_TextChanged and its range check.
                if (value > 0)
                {
                    tbPageNumber.Text = value.ToString();
                }
            }
        }

        public bool FindTextBoxEnabled
        {
            get { return tbSearch.Enabled; }
            set 
            {
                // Clears read-only and replays the text-changed logic, so the Find label and
                // subscribers reflect whatever text the box already holds.
                if (value)
                {
                    FindTextBoxReadOnly = false;
                    tbSearch_TextChanged(this, new EventArgs());
                } 
                tbSearch.Enabled = value;
                // The search box and the page number box are never enabled at the same time.
                tbPageNumber.Enabled = !value;
            }
        }

        public bool FindTextBoxReadOnly
        {
            get { return tbSearch.ReadOnly; }
            set { tbSearch.ReadOnly = value; }
        }

        public bool FindLabelEnabled
        {
            get { return lblFind.Enabled; }
            set 
            {
                lblFind.Enabled = value;
                if (value)
                {
                    // A disabled label is drawn in the default text colour, and an enabled one in
                    // link colour, so it looks clickable.
                    lblFind.ForeColor = lblFind.LinkColor;
                }
                else
                {
                    lblFind.ForeColor = Control.DefaultForeColor;
                }
            }
        }

        public bool NextLabelEnabled
        {
            get { return lblNext.Enabled; }
            set 
            {
                lblNext.Enabled = value;
                if (value)
                {
                    lblNext.ForeColor = lblNext.LinkColor;
                    // Moves focus to the Next label, so it is the next place the user lands after
                    // a search succeeds.
                    lblNext.Select();
                }
                else
                {
                    lblNext.ForeColor = Control.DefaultForeColor;
                }
            }
        }

        public String SearchText
        {
            get { return tbSearch.Text; }
        }

        #endregion
        #region Events

        /// <summary>
        /// Button and menu events pass the clicked item as sender, while the zoom, search, help and
        /// reset events pass the toolbar itself.
        /// </summary>
        public event EventHandler OnBtnFirstClick;
        public event EventHandler OnBtnPreviousClick;
        public event EventHandler OnBtnNextClick;
        public event EventHandler OnBtnLastClick;
        public event EventHandler PageNumberChanged;
        public event EventHandler OnBtnPrintClick;
        public event EventHandler OnBtnSetupClick;
        public event EventHandler OnExcelItemClick;
        public event EventHandler OnPdfItemClick;
        public event EventHandler OnPageDisplayItemClick;
        public event EventHandler<ZoomEventArgs> OnZoomChange;
        public event EventHandler<SearchEventArgs> OnFindClick;
        public event EventHandler<SearchEventArgs> OnNextClick;
        public event EventHandler<SearchEventArgs> OnSearchTextChanged;
        public event EventHandler<SearchEventArgs> OnSearchEntered;
        public event EventHandler OnSearchEnteredReadOnly;
        public event EventHandler OnHelpClicked;
        public event EventHandler OnSearchReset;

        #endregion
        #region Constructor

        public ReportToolBar()
        {
            InitializeComponent();
            // Selects "Whole Page"; the selection change runs cbZoom_SelectedIndexChanged, but
            // nothing can be subscribed yet.
            ZoomModeSetting = ZoomMode.FullPage;
        }

        #endregion
        #region Private Methods
        
        /// <summary>
        /// Example: with 5 pages and page 1, First and Previous are disabled while Next and Last
        /// are enabled; with 1 page all four are disabled.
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

            if (CurrentPageNumber == 1)
            {
                btnFirst.Enabled = btnPrevious.Enabled = false;
            }
            else
            {
                btnFirst.Enabled = btnPrevious.Enabled = true;
            }
        }

        #endregion
        #region Event Handlers

        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                // Writing the page box first runs its validation and button update before the host
                // is notified.
                CurrentPageNumber = 1;
                if (OnBtnFirstClick != null)
                {
                    OnBtnFirstClick(sender, e);
                }
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                // The unsigned subtraction relies on the button being disabled on page 1 by
                // configurePageButtons.
                CurrentPageNumber = CurrentPageNumber - 1;
                if (OnBtnPreviousClick != null)
                {
                    OnBtnPreviousClick(sender, e);
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                CurrentPageNumber = CurrentPageNumber + 1;
                if (OnBtnNextClick != null)
                {
                    OnBtnNextClick(sender, e);
                }
            }
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                // Setting the page to the total moves the box to the final page, which then
                // disables Next and Last.
                CurrentPageNumber = TotalNumberOfPages;
                if (OnBtnLastClick != null)
                {
                    OnBtnLastClick(sender, e);
                }
            }
        }

        private void tbPageNumber_TextChanged(object sender, EventArgs e)
        {
            // ToolStripTextBox derives from ToolStripControlHost, so typing in the box and writes
            // from the setters both take this branch.
            if (sender is ToolStripControlHost)
            {
                String str = ((sender as ToolStripControlHost).Text);
                // An empty box is left alone so the user can clear it before typing a new number.
                if (str.Equals(""))
                {
                    return;
                }
                UInt32 pageNumber;
                if (UInt32.TryParse(str, out pageNumber))
                {
                    // Writing Text below raises this handler again; when the text is reset to the
                    // last accepted value, the nested call stops here.
                    if (pageNumber == _lastTbPageNumber)
                    {
                        return;
                    }
                    else if (pageNumber > TotalNumberOfPages || pageNumber <= 0)
                    {
                        //if page number is too high or too low, don't allow it update and reset it back to the previous value
                        tbPageNumber.Text = _lastTbPageNumber.ToString();
                        // Puts the caret after the restored digits so typing continues at the end.
                        tbPageNumber.SelectionStart = tbPageNumber.Text.Length;
                    }
                    else
                    {
                        // Rewrites the parsed value, so leading zeros disappear: "05" becomes "5".
                        tbPageNumber.Text = pageNumber.ToString();
                        _lastTbPageNumber = pageNumber;
                    }
                }
                else
                {
                    // Non-numeric text such as "a" is replaced by the last accepted page.
                    tbPageNumber.Text = _lastTbPageNumber.ToString();
                    tbPageNumber.SelectionStart = tbPageNumber.Text.Length;
                }
                CurrentPageNumber = _lastTbPageNumber;
                configurePageButtons();
            }

            // Raised for every text change, including the early return for empty text.
            if (PageNumberChanged != null)
            {
                PageNumberChanged(sender, e);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                if (OnBtnPrintClick != null)
                {
                    OnBtnPrintClick(sender, e);
                }
            }
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                if (OnBtnSetupClick != null)
                {
                    OnBtnSetupClick(sender, e);
                }
            }
        }

        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                if (OnExcelItemClick != null)
                {
                    OnExcelItemClick(sender, e);
                }
            }
        }

        private void pdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                if (OnPdfItemClick != null)
                {
                    OnPdfItemClick(sender, e);
                }
            }
        }

        private void btnPageDisplay_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                // Toggles the tooltip between "Print Layout" and "Full Page Layout", so it names
                // the layout the next click will switch to; the designer starts it at "Full Page
                // Layout".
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

        private ZoomMode getZoomMode(out int percentage)
        {
            // Defaults apply when nothing is selected (index -1): Percent at 100.
            percentage = 100;
            ZoomMode mode = ZoomMode.Percent;
            if (cbZoom.SelectedIndex == 0 || cbZoom.SelectedIndex == 1)
            {
                // Casts the index straight to the enum, matching the setter's mapping of FullPage
                // to 0 and PageWidth to 1.
                mode = (ZoomMode)cbZoom.SelectedIndex;
            }
            else if (cbZoom.SelectedIndex > 1)
            {
                // Every item from index 2 on has the form "N%", so "250%" yields 250.
                percentage = int.Parse(cbZoom.Text.Replace("%", ""));
            }
            return mode;
        }

        private void cbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            int percentage;
            ZoomMode mode = getZoomMode(out percentage);
            if (OnZoomChange != null)
            {
                OnZoomChange(this, new ZoomEventArgs(mode, percentage));
            }
        }

        private void lblFind_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                // An empty search box raises nothing, even with subscribers attached.
                if (OnFindClick != null && !tbSearch.Text.Equals(""))
                {
                    OnFindClick(this, new SearchEventArgs(tbSearch.Text));
                }
            }
        }

        private void lblNext_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                if (OnNextClick != null && !tbSearch.Text.Equals(""))
                {
                    OnNextClick(this, new SearchEventArgs(tbSearch.Text));
                }
            }
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // The Find label is usable only while the search box holds text.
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

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.Enabled)
            {
                // Return starts a search only when there is text.
                if (e.KeyCode == Keys.Return)
                {
                    if (OnSearchEntered != null && !tbSearch.Text.Equals(""))
                    {
                        OnSearchEntered(this, new SearchEventArgs(tbSearch.Text));
                    }
                }
                else if (tbSearch.ReadOnly)
                {
                    if(OnSearchEnteredReadOnly != null)
                    {
                        OnSearchEnteredReadOnly(this, new EventArgs());
                    }
                }
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Unlike the other buttons, this is raised without checking whether the toolbar is
            // enabled.
            if (OnHelpClicked != null)
            {
                OnHelpClicked(this, new EventArgs());
            }
        }

        private void btnResetSearch_Click(object sender, EventArgs e)
        {
            if(OnSearchReset != null)
            {
                OnSearchReset(this, new EventArgs());
            }
            // Runs after subscribers have handled the reset, so the caret lands at the end of
            // whatever text they leave.
            SetCaretToSearchBox();
        }

        #endregion
        public void SetCaretToSearchBox()
        {
            tbSearch.Focus();
            // Zero-length selection at the end of the text: the caret goes after the last
            // character and nothing stays highlighted.
            tbSearch.Select(tbSearch.Text.Length, 0);
            tbSearch.ScrollToCaret();
        }

        /// <summary>
        /// Shows or hides the Excel item in the export drop-down rather than greying it out.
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
        /// Raises the same OnPdfItemClick as the PDF menu item, so one host handler serves both.
        /// </summary>
        private void pdfExportButton_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                if (OnPdfItemClick != null)
                {
                    OnPdfItemClick(sender, e);
                }
            }
        }
    }
}
