namespace ReportGenerator.ZenlelixReports {
    using System;
    using System.Collections.Generic;
    using ReportGenerator.Rdlc;

    public class ZenlelixReportFormatWrapper {
        private Zenlelix_Reports _zenlelixReports = null;
        private bool _print = false;
        private bool _doExport = false;
        private string _reportPath = "";
        private string _reportFormat = "";
        public ZenlelixReportFormatWrapper(Zenlelix_Reports zenlelixReports) {
            this._zenlelixReports = zenlelixReports;
            // Export options are read once here; changes made to the Items array after
            // construction are not reflected in Print, ReportPath, ReportFormat or DoExport.
            getExportOptions(this._zenlelixReports);
        }

        /// <summary>
        /// Gets all the reports object
        /// </summary>
        /// <returns></returns>
        public List<ReportType> GetAllReports() {
            List<ReportType> reportTypeList = new List<ReportType>();
            // Items holds mixed element types; only ReportType entries are collected, in their
            // original order. The result is empty when there are none.
            for (int ii = 0; ii < this._zenlelixReports.Items.Length; ii++) {
                if (this._zenlelixReports.Items[ii] is ReportType) {
                    reportTypeList.Add(this._zenlelixReports.Items[ii] as ReportType);
                }
            }

            return reportTypeList;
        }

        /// <summary>
        /// Gets the report info setup
        /// </summary>
        /// <param name="choice">Choice you want</param>
        /// <returns>The result</returns>
        private string GetZenlelixReportsChoice(ZenlelixReportsChoice choice) {
            // Items and ItemsElementName are parallel arrays: the name at index jj tells which
            // setting Items[jj] holds. Only the first entry matching the choice is used; later
            // duplicates are ignored.
            for (int jj = 0; jj < _zenlelixReports.ItemsElementName.Length; jj++) {
                if (_zenlelixReports.ItemsElementName[jj] == choice) {
                    switch (choice) {
                        case ZenlelixReportsChoice.RightMargin:
                        case ZenlelixReportsChoice.LeftMargin:
                        case ZenlelixReportsChoice.TopMargin:
                        case ZenlelixReportsChoice.BottomMargin:
                        case ZenlelixReportsChoice.PageWidth:
                        case ZenlelixReportsChoice.PageHeight:
                            // Margins and page sizes go through RdlcReportOperations.GetNumber
                            // instead of ToString, so they come back in that helper's string form
                            // rather than the raw item text.
                            return RdlcReportOperations.GetNumber(this._zenlelixReports.Items[jj]);
                        default:
                            return _zenlelixReports.Items[jj].ToString();
                    }
                }
            }
            // An absent setting yields an empty string rather than null, so callers get "" for a
            // margin or dimension that was not configured.
            return "";
        }

        /// <summary>
        /// Gets the export options, sets _print, _reportFormat, _reportPath
        /// </summary>
        /// <param name="zenlelixReports">Zenlelix report info</param>
        private void getExportOptions(Zenlelix_Reports zenlelixReports) {
            for (int mm = 0; mm < zenlelixReports.Items.Length; mm++) {
                // DoExport becomes true as soon as any ExportType item exists, even if it sets no
                // Print, Path or Format. If several ExportType items appear, each later one
                // overwrites the values set by the earlier ones.
                if (zenlelixReports.Items[mm] is ExportType) {
                    this._doExport = true;
                    ExportType exportType = zenlelixReports.Items[mm] as ExportType;
                    for (int nn = 0; nn < exportType.ItemsElementName.Length; nn++) {
                        switch (exportType.ItemsElementName[nn]) {
                            case ExportTypeChoice.Print:
                                // The item at this index is cast directly to bool, so a Print
                                // entry holding any other type throws InvalidCastException.
                                _print = (bool)exportType.Items[nn];
                                break;
                            case ExportTypeChoice.Path:
                                this._reportPath = exportType.Items[nn].ToString();
                                break;
                            case ExportTypeChoice.Format:
                                this._reportFormat = exportType.Items[nn].ToString();
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rounds a calculated dimension like (8.5/2) to 2 places
        /// </summary>
        /// <param name="dimension">The dimension to round</param>
        /// <returns>Rounded number</returns>
        private string roundDimension(string dimension) {
            // The inch suffix is stripped to get a float, rounded, and then re-suffixed. For
            // example, a width computed as 8.5/3 = 2.8333 becomes 2.83 before formatting.
            float dim = RdlcReportOperations.RemoveInches(dimension);
            dim = (float)Math.Round(dim, 2);
            return RdlcReportOperations.GetInchesStr(dim);
        }

        #region PROPERTIES
        /// <summary>
        /// Gets the page width
        /// </summary>
        /// <returns>Returns the page width</returns>
        public string GetPageWidth() {
            // Only the page width and height are rounded; the four margins are returned unrounded.
            return roundDimension(GetZenlelixReportsChoice(ZenlelixReportsChoice.PageWidth));
        }

        /// <summary>
        /// Gets the page height
        /// </summary>
        /// <returns>Returns the page height</returns>
        public string GetPageHeight() {
            return roundDimension(GetZenlelixReportsChoice(ZenlelixReportsChoice.PageHeight));
        }

        /// <summary>
        /// Gets the right margin value
        /// </summary>
        /// <returns>returns the right margin</returns>
        public string GetRightMargin() {
            return GetZenlelixReportsChoice(ZenlelixReportsChoice.RightMargin);
        }

        /// <summary>
        /// Gets the left margin
        /// </summary>
        /// <returns>Returns the left margin value</returns>
        public string GetLeftMargin() {
            return GetZenlelixReportsChoice(ZenlelixReportsChoice.LeftMargin);
        }

        /// <summary>
        /// Gets the top margin value
        /// </summary>
        /// <returns>Returns the top margin value</returns>
        public string GetTopMargin() {
            return GetZenlelixReportsChoice(ZenlelixReportsChoice.TopMargin);
        }

        /// <summary>
        /// Gets the bottom margin value
        /// </summary>
        /// <returns>Returns the bottom margin value</returns>
        public string GetBottomMargin() {
            return GetZenlelixReportsChoice(ZenlelixReportsChoice.BottomMargin);
        }

        public string ReportPath { get { return this._reportPath; } }
        public string ReportFormat { get { return this._reportFormat; } }
        public bool Print { get { return _print; } }
        public bool DoExport { get { return _doExport; } }
        #endregion
    }
}
