/*
 * Deserializes a report file into Zenlelix_Reports and wraps it. For each report,
 * ZenlelixSingleReportCreator builds an RDLC subreport, and its grid tables are gathered into one
 * shared DataSet. A main RDLC Report then holds one subreport item per report, with page-break
 * rectangles between them, and takes its page size and margins from the wrapper. The stream, table
 * and size properties only hold values after ProcessReport has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using ReportGenerator.ZenlelixReports;

namespace ReportGenerator.Rdlc
{
    /// <summary>
    /// Turns a report file into a main RDLC report that shows each of its reports as a subreport,
    /// one page each.
    /// </summary>
    public class RdlcReportCreator
    {
        public MemoryStream MainReportStream { get; private set; }

        /// <summary>
        /// The RDLC of each report, under the report's name.
        /// </summary>
        public Dictionary<string, MemoryStream> SubReportStream { get; private set; }

        /// <summary>
        /// The tables of all reports, in the order their subreports ask for them.
        /// </summary>
        public DataSet GridTables { get; private set; }

        public ZenlelixReportFormatWrapper ZenlelixReportWrapper { get; private set; }

        public string ReportWidth { get; private set; }

        public string ReportHeight { get; private set; }

        public RdlcReportCreator()
        {
            SubReportStream = new Dictionary<string, MemoryStream>();
            GridTables = new DataSet();
        }

        public float GetReportWidth()
        {
            return RdlcReportOperations.RemoveInches(ReportWidth);
        }

        public float GetReportHeight()
        {
            return RdlcReportOperations.RemoveInches(ReportHeight);
        }

        /// <summary>
        /// Reads the report file and builds the report streams; false when that fails.
        /// </summary>
        public bool ProcessReport(string reportFile)
        {
            try
            {
                Zenlelix_Reports reports;
                using (FileStream file = File.OpenRead(reportFile))
                {
                    reports = (Zenlelix_Reports)new XmlSerializer(typeof(Zenlelix_Reports)).Deserialize(file);
                }
                ZenlelixReportWrapper = new ZenlelixReportFormatWrapper(reports);
                ReportWidth = ZenlelixReportWrapper.GetPageWidth();
                ReportHeight = ZenlelixReportWrapper.GetPageHeight();

                List<object> mainItems = new List<object>();
                foreach (ZenlelixReports.ReportType report in ZenlelixReportWrapper.GetAllReports())
                {
                    ZenlelixSingleReportCreator creator = new ZenlelixSingleReportCreator();
                    // The key is report.Name, the same string each subreport item uses as its
                    // ReportName, so a later report with the same name replaces the earlier
                    // stream.
                    SubReportStream[report.Name] = serialize(creator.CreateRDLCReport(report, ZenlelixReportWrapper));
                    foreach (DataTable table in creator.GridTables.Tables)
                    {
                        // Each table is copied because a DataTable can belong to only one DataSet.
                        // A duplicate table name makes Add throw, and ProcessReport then returns
                        // false.
                        GridTables.Tables.Add(table.Copy());
                    }
                    // Page breaks go only between reports. With three reports, the items are
                    // subreport 0, PageBreak1, subreport 2, PageBreak3, subreport 4.
                    if (mainItems.Count > 0)
                    {
                        mainItems.Add(RdlcReportItemsCreator.CreatePageBreakRectangle("PageBreak" + mainItems.Count, RdlcReportOperations.GetInchesStr(0.0f), ReportWidth));
                    }
                    SubreportType subreport = new SubreportType();
                    // Appending mainItems.Count, which counts the page breaks too, keeps subreport
                    // names distinct even when filtered report names match.
                    subreport.Name = RdlcReportOperations.FilterTagName(report.Name) + mainItems.Count;
                    subreport.Items = new object[] { report.Name, RdlcReportOperations.GetInchesStr(0.0f), ReportWidth };
                    // The element names pair with Items by position: the name, then a top of zero
                    // inches, then the page width.
                    subreport.ItemsElementName = new SubreportTypeChoice[] { SubreportTypeChoice.ReportName, SubreportTypeChoice.Top, SubreportTypeChoice.Width };
                    mainItems.Add(subreport);
                }

                ReportItemsType bodyItems = new ReportItemsType();
                bodyItems.Items = mainItems.ToArray();
                Report mainReport = new Report();
                // The body is half an inch shorter than the page, so a page height of 11 inches
                // gives a body height of 10.5.
                mainReport.Items = new object[] {
                    ReportWidth, ReportWidth, ReportHeight,
                    margin(ZenlelixReportWrapper.GetLeftMargin()), margin(ZenlelixReportWrapper.GetRightMargin()),
                    margin(ZenlelixReportWrapper.GetTopMargin()), margin(ZenlelixReportWrapper.GetBottomMargin()),
                    RdlcReportItemsCreator.CreateBody(bodyItems, RdlcReportOperations.GetInchesStr(GetReportHeight() - 0.5f)),
                    RdlcReportItemsCreator.CreatePageHeader(), RdlcReportItemsCreator.CreatePageFooter(ReportWidth) };
                // Each entry names the Items value at the same index, so both arrays must keep the
                // same order and length.
                mainReport.ItemsElementName = new ReportType[] {
                    ReportType.Width, ReportType.PageWidth, ReportType.PageHeight,
                    ReportType.LeftMargin, ReportType.RightMargin, ReportType.TopMargin, ReportType.BottomMargin,
                    ReportType.Body, ReportType.PageHeader, ReportType.PageFooter };
                MainReportStream = serialize(mainReport);
                return true;
            }
            catch (Exception)
            {
                // Any failure returns false, and properties set before the failure keep their new
                // values.
                return false;
            }
        }

        private static string margin(string margin)
        {
            // The margin is read as a number of inches and written back in the same inch format as
            // the other sizes.
            return RdlcReportOperations.GetInchesStr(RdlcReportOperations.RemoveInches(margin));
        }

        private static MemoryStream serialize(Report report)
        {
            MemoryStream stream = new MemoryStream();
            new XmlSerializer(typeof(Report)).Serialize(stream, report);
            // Rewinding lets readers start at the beginning of the XML the serializer just wrote.
            stream.Position = 0;
            return stream;
        }
    }
}
