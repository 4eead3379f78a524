/*
 * Builds the RDLC table element for one ReportDataTable. The constructor records the DataTable's
 * column names in column order, and CreateTable then assembles a TableType from three parts: a
 * list of column widths, a header row and a single details row, all built from those names. Every
 * part walks ColumnNames in the same order, so width i, header cell i and detail cell i all refer
 * to the same data column. Column widths and header captions come from the table's
 * ColumnPresentationAttributes dictionary, keyed by column name, while detail cells bind to
 * dataset fields of that same name.
 */
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Drawing;

namespace ReportGenerator.Rdlc
{
    /// <summary>
    /// Helper class which that create tables in rdlc format
    /// </summary>
    public class RdlcTableCreator
    {
        /// <summary>
        /// Gets the names of the columns contained in the table represented by the class.
        /// </summary>
        /// <value>
        /// The names of the columns contained in the table represented by the class.
        /// </value>
        public List<string> ColumnNames { get; private set; }
        
        /// <summary>
        /// Gets the report data table, from which the data for the current table creator is taken.
        /// </summary>
        /// <value>
        /// The report data table, from which the data for the current table creator is taken.
        /// </value>
        public ReportDataTable ReportTable {get;private set;}
        
        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>
        /// The name of the table.
        /// </value>
        public string         TableName      {get;private set;}
        /// <summary>
        /// Point size of the header text. It is also the font size assumed when turning character
        /// counts into widths, so changing it resizes the columns as well.
        /// </summary>
        private const float    FontSize       = 10f;

        /// <summary>
        /// Horizontal width of the page measured in inch units.
        /// </summary>
        public float            PageWidth = 6.5f;
        
        /// <summary>
        /// Left page margin measured in inch units.
        /// </summary>
        public float LeftPosition = 0.3f;

        /// <summary>
        /// Initializes a new instance of the <see cref="RdlcTableCreator"/> class.
        /// </summary>
        /// <param name="reportDataTable">The report data table, which is going to have an entry in the final report file.</param>
        public RdlcTableCreator(ReportDataTable reportDataTable)
        {
            this.ReportTable      = reportDataTable;
            this.ColumnNames      = new List<string>();
            // The table name prefixes every textbox name and the dataset name, so two tables with
            // the same name would produce identical textbox names.
            this.TableName        = reportDataTable.Table.TableName;

            // Columns are recorded in the DataTable's column order, and that order fixes the
            // left-to-right order of widths, header cells and detail cells.
            foreach (DataColumn col in reportDataTable.Table.Columns)
            {
                this.ColumnNames.Add(col.ColumnName);
            }
        }

        //performs width calculation for the given column
        private float calculateCellWidth(ReportDataTable table, float tableWidth)
        {
            //calculate all words from all data
            int maxColWordSize = 0;
            // Gathers every whitespace-separated word from all presentation names in the table,
            // not just one column, and sizes from the longest word. For example, the names "Air
            // Temperature" and "Wind" give words of 3, 11 and 4 characters, so the longest is 11.
            List<string> words = new List<string>();
            foreach (var col in table.ColumnPresentationAttributes)
            {
                Regex rgx = new Regex(@"\s+");
                words.AddRange(rgx.Split(col.Value.ColumnPresentationName));
            }

            foreach (var word in words)
            {
                if (word.Length > maxColWordSize)
                    maxColWordSize = word.Length;
            }

            // The longest word gets 2 characters of slack. The per-character factor is FontSize /
            // (SystemDPI * SystemDPI / 72); if SystemDPI were 96, that is 10/128 = 0.078125, so
            // 11+2 = 13 characters give about 1.016.
            return (maxColWordSize + 2) * (FontSize / (RdlcReportOperations.SystemDPI * (RdlcReportOperations.SystemDPI / 72f)));
        }

        /// <summary>
        /// Creates the table.
        /// </summary>
        /// <param name="top">The top marging of the table.</param>
        /// <param name="left">The left margin of the table.</param>
        /// <param name="width">The width of the table.</param>
        /// <param name="height">The height of the table.</param>
        /// <returns>Object of type TableType containing the resulting table for the report.</returns>
        public TableType CreateTable(string top, string left, string width, string height)
        {
            int numColumns = this.ColumnNames.Count;
            
            // A table with no columns yields null instead of a TableType, so callers must handle a
            // missing table.
            if (numColumns.Equals(0))
                return null;

            width = width.Replace("in", "");
            
            try
            {
                float floatWidth = float.Parse(width);
            }
            catch
            {
            }

            TableType t = new TableType();
            t.Name = this.TableName;
            // The table refers to its data through the dataset named after the table plus
            // "DataSet". The left, top and height strings are inserted unchanged, and KeepTogether
            // is false.
            t.Items = new object[] {
                TableName + "DataSet",
                this.createTableColumns(),
                this.createHeader(),
                this.createDetails(),
                left,
                top,
                height,
                false};

            // Each object in Items is typed by the TableTypeChoice at the same index here, so the
            // two arrays must keep the same length and order.
            t.ItemsElementName =
                new TableTypeChoice[] {
                    TableTypeChoice.DataSetName,
                    TableTypeChoice.TableColumns,
                    TableTypeChoice.Header, 
                    TableTypeChoice.Details,
                    TableTypeChoice.Left,
                    TableTypeChoice.Top, 
                    TableTypeChoice.Height, 
                    TableTypeChoice.KeepTogether };

            return t;
        }

        #region Header

        private HeaderType createHeader()
        {
            HeaderType ht = new HeaderType();
            // RepeatOnNewPage is true, so the header row is repeated on every page the table
            // spans.
            ht.Items =
                new object[] { this.createHeaderTableRows(),
                               true };

            ht.ItemsElementName =
                new HeaderTypeChoice[] {
                    HeaderTypeChoice.TableRows,
                    HeaderTypeChoice.RepeatOnNewPage };

            return ht;
        }

        private TableRowsType createHeaderTableRows()
        {
            TableRowsType trt = new TableRowsType();
            trt.TableRow = new TableRowType[] { this.createHeaderTableRow() };

            return trt;
        }

        private TableRowType createHeaderTableRow()
        {
            TableRowType ttrt = new TableRowType();
            // The header row pairs its cells with ReportMarginOffsetString, the same second item
            // the details row uses.
            ttrt.Items = new object[] { createHeaderTableCells(), RdlcReportOperations.ReportMarginOffsetString };

            return ttrt;
        }

        private TableCellsType createHeaderTableCells()
        {
            TableCellsType ttc = new TableCellsType();
            // One header cell per column, in ColumnNames order, so each caption sits above its own
            // detail cell and width.
            ttc.TableCell = new TableCellType[this.ColumnNames.Count];

            for (int i = 0; i < this.ColumnNames.Count; i++)
            {
                ttc.TableCell[i] = createHeaderTableCell(this.ColumnNames[i]);
            }

            return ttc;
        }

        private TableCellType createHeaderTableCell(string name)
        {
            TableCellType ttc = new TableCellType();
            ttc.Items = new object[] { createHeaderTableCellReportItems(name) };

            return ttc;
        }

        private ReportItemsType createHeaderTableCellReportItems(string name)
        {
            ReportItemsType rit = new ReportItemsType();
            rit.Items = new object[] { createHeaderTableCellTextbox(name) };

            return rit;
        }

        private TextboxType createHeaderTableCellTextbox(string name)
        {
            TextboxType tbt = new TextboxType();
            // Header textboxes get a "_Header" suffix so their names differ from the detail
            // textboxes, which are named TableName_column.
            tbt.Name = this.ReportTable.Table.TableName + "_" + name + "_Header";

            ColumnPresentationAttributes col;
            // If the column has no presentation attributes, TryGetValue leaves col at its default,
            // so the header value is null rather than a caption.
            this.ReportTable.ColumnPresentationAttributes.TryGetValue(name, out col);
            // CanGrow true lets the header textbox grow taller when its caption does not fit the
            // column width.
            tbt.Items = new object[] { col.ColumnPresentationName, createHeaderTableCellTextboxStyle(), true };
            tbt.ItemsElementName = new TextBoxTypeChoice[] { TextBoxTypeChoice.Value, TextBoxTypeChoice.Style, TextBoxTypeChoice.CanGrow };

            return tbt;
        }

        private StyleType createHeaderTableCellTextboxStyle()
        {
            StyleType st = new StyleType();
            // The header uses FontSize as a point string, a Gainsboro background (Color.Name gives
            // the colour's name), a solid border and centred, middle-aligned black text. Each
            // value pairs by index with the choice below it.
            st.Items = new object[] { 
                RdlcReportOperations.GetPtStr(FontSize), 
                Color.Gainsboro.Name, 
                createBorderStyle(),
                "Middle",
                "Center",
                "Black" };

            st.ItemsElementName = new StyleTypeChoice[] { 
                StyleTypeChoice.FontSize, 
                StyleTypeChoice.BackgroundColor, 
                StyleTypeChoice.BorderStyle, 
                StyleTypeChoice.VerticalAlign, 
                StyleTypeChoice.TextAlign, 
                StyleTypeChoice.Color };

            return st;
        }

        #endregion

        #region Details

        private DetailsType createDetails()
        {
            DetailsType dt = new DetailsType();
            dt.Items = new object[] { createTableRows() };

            return dt;
        }

        private TableRowsType createTableRows()
        {
            TableRowsType trt = new TableRowsType();
            // The details section holds a single template row, which the report repeats for each
            // dataset row.
            trt.TableRow = new TableRowType[] { this.createTableRow() };

            return trt;
        }

        private SortingType createSortingType()
        {
            SortingType st = new SortingType();

            SortByType sbt = new SortByType();
            // Builds one sort rule: descending by the value of the xTimestampx field.
            sbt.Items = new object[] { SortByTypeDirection.Descending, "=Fields!xTimestampx.Value" };
            sbt.ItemsElementName = new SortByTypeChoice[] { SortByTypeChoice.Direction, SortByTypeChoice.SortExpression };

            st.SortBy = new SortByType[] { sbt };

            return st;
        }

        private TableRowType createTableRow()
        {
            TableRowType ttrt = new TableRowType();
            ttrt.Items = new object[] { createTableCells(), RdlcReportOperations.ReportMarginOffsetString };

            return ttrt;
        }

        private TableCellsType createTableCells()
        {
            TableCellsType ttc = new TableCellsType();
            ttc.TableCell = new TableCellType[this.ColumnNames.Count];

            for (int i = 0; i < this.ColumnNames.Count; i++)
            {
                ttc.TableCell[i] = this.createTableCell(this.ColumnNames[i]);
            }

            return ttc;
        }

        private TableCellType createTableCell(string name)
        {
            TableCellType ttc = new TableCellType();
            ttc.Items = new object[] { createTableCellReportItems(name) };

            return ttc;
        }

        private ReportItemsType createTableCellReportItems(string name)
        {
            ReportItemsType rit = new ReportItemsType();
            rit.Items = new object[] { this.createTableCellTextbox(name) };

            return rit;
        }

        private TextboxType createTableCellTextbox(string name)
        {
            TextboxType tbt = new TextboxType();
            tbt.Name = this.ReportTable.Table.TableName + "_" + name;
            // Binds the cell to the dataset field whose name matches the DataTable column exactly;
            // for example, column Temp gives "=Fields!Temp.Value".
            string expr = "=Fields!" + name + ".Value";
            
            tbt.Items = new object[] { expr, createTableCellTextboxStyle(name), true };
            tbt.ItemsElementName = new TextBoxTypeChoice[] { TextBoxTypeChoice.Value, TextBoxTypeChoice.Style, TextBoxTypeChoice.CanGrow };

            return tbt;
        }

        private StyleType createTableCellTextboxStyle(string fieldName)
        {
            string textAlign = "Right";

            // Values are right-aligned except in the column named Tmstamp, which is left-aligned.
            // The match ignores case under the current culture, so both TMSTAMP and tmstamp match.
            if (fieldName.Equals("Tmstamp", System.StringComparison.CurrentCultureIgnoreCase))
                textAlign = "Left";

            StyleType st = new StyleType();
            // Unlike the header, detail cells set no font size. They get a white background, 1pt
            // padding on the left and right, and the shared solid border.
            st.Items = new object[] { "White", textAlign, "Middle", createBorderStyle(), "1pt", "1pt" };
            st.ItemsElementName = new StyleTypeChoice[] { StyleTypeChoice.BackgroundColor, 
                                                          StyleTypeChoice.TextAlign, 
                                                          StyleTypeChoice.VerticalAlign, 
                                                          StyleTypeChoice.BorderStyle,
                                                          StyleTypeChoice.PaddingLeft,
                                                          StyleTypeChoice.PaddingRight
            };

            return st;
        }

        private BorderColorStyleWidthType createBorderStyle()
        {
            // A new border object is made on each call, so every style gets its own instance. The
            // Default choice applies Solid to all sides.
            BorderColorStyleWidthType bcswt = new BorderColorStyleWidthType();
            bcswt.Items = new object[] { "Solid" };
            bcswt.ItemsElementName = new BorderColorStyleWidthTypeChoice[] { BorderColorStyleWidthTypeChoice.Default };

            return bcswt;
        }

        #endregion

        #region Columns

        private TableColumnsType createTableColumns()
        {
            TableColumnsType tct = new TableColumnsType();
            // Widths are built in ColumnNames order so they line up with the header and detail
            // cells.
            tct.TableColumn = new TableColumnType[this.ColumnNames.Count];

            for (int i = 0; i < this.ColumnNames.Count; i++)
            {
                tct.TableColumn[i] = this.createTableColumn(this.ColumnNames[i]);
            }

            return tct;
        }

        private TableColumnType createTableColumn(string columnName)
        {
            TableColumnType tct = new TableColumnType();
            // The larger of the header and value widths is converted to a width string through
            // GetInchesStr.
            float width = getGreaterColumnWidth(columnName);
            tct.Items = new object[] { RdlcReportOperations.GetInchesStr(width) };

            return tct;
        }

        private float getGreaterColumnWidth(string columnName)
        {
            ColumnPresentationAttributes col;
            float headerTextColumnWidth = 0f, cellValuesWidth = 0f;
            
            // A column without presentation attributes keeps both widths at 0, so its column gets
            // zero width.
            if (this.ReportTable.ColumnPresentationAttributes.TryGetValue(columnName, out col))
            {
                // Both character counts get 3 characters of slack before the per-character factor
                // is applied. For example, a header width of 8 and a longest value of 20 give 11
                // versus 23 characters, so the value width is used.
                headerTextColumnWidth = (col.HeaderTextWidth + 3) * (FontSize / (RdlcReportOperations.SystemDPI * (RdlcReportOperations.SystemDPI / 72f)));
                cellValuesWidth = (col.ColumnMaxTextWidth + 3) * (FontSize / (RdlcReportOperations.SystemDPI * (RdlcReportOperations.SystemDPI / 72f)));
            }

            if (headerTextColumnWidth > cellValuesWidth)
                return headerTextColumnWidth;
            else return cellValuesWidth;
        }

        #endregion
    }
}   
