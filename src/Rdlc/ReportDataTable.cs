using System.Collections.Generic;
using System.Data;

namespace ReportGenerator.Rdlc
{
    /// <summary>
    /// Structure for storing used presentation attributes for the columns of a given report data table.
    /// </summary>
    public struct ColumnPresentationAttributes
    {
        /// <summary>
        /// Name of the column in the parent data table.
        /// </summary>
        public string ColumnPresentationName;

        /// <summary>
        /// Maximum text unit count of the column values in the parent data table.
        /// </summary>
        public int ColumnMaxTextWidth;

        /// <summary>
        /// Size of the column header text in the parent data table.
        /// </summary>
        public int HeaderTextWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnPresentationAttributes"/> structure.
        /// </summary>
        /// <param name="columnPresentationName">Name of the column in the parent data table.</param>
        /// <param name="columnMaxWidth">Maximum text unit count of the column values in the parent data table.</param>
        /// <param name="headerTextWidth">Size of the column header text in the parent data table.</param>
        public ColumnPresentationAttributes(string columnPresentationName, int columnMaxWidth, int headerTextWidth)
        {
            // The widths are character counts, which RdlcTableCreator scales to inches.
            this.ColumnPresentationName = columnPresentationName;
            this.ColumnMaxTextWidth = columnMaxWidth;
            // The header width is compared against the value width, and the larger one sets the
            // column width.
            this.HeaderTextWidth = headerTextWidth;
        }
    }

    /// <summary>
    /// Contains a data table designated for report generation and its column attributes.
    /// </summary>
    public class ReportDataTable
    {
        /// <summary>
        /// Gets the table.
        /// </summary>
        /// <value>
        /// The table.
        /// </value>
        public DataTable Table { get; private set; }

        /// <summary>
        /// Gets the column presentation attributes.
        /// </summary>
        /// <value>
        /// The column presentation attributes.
        /// </value>
        public Dictionary<string, ColumnPresentationAttributes> ColumnPresentationAttributes { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDataTable"/> class.
        /// </summary>
        /// <param name="table">Data table to be wrapped.</param>
        /// <param name="columnPresentationAttributes">Presentation attributes of the data table columns.</param>
        public ReportDataTable(DataTable table, Dictionary<string, ColumnPresentationAttributes> columnPresentationAttributes)
        {
            // The attribute dictionary is keyed by DataTable column name; a column without an
            // entry gets no header text and no width.
            this.Table = table;
            // The dictionary is stored as given, so later changes made by the caller are seen
            // here.
            this.ColumnPresentationAttributes = columnPresentationAttributes;
        }
    }
}
