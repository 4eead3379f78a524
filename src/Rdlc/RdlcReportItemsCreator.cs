using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace ReportGenerator.Rdlc
{
    /// <summary>
    /// Helper for building RDLC report object items
    /// </summary>
    public static class RdlcReportItemsCreator
    {
        /// <summary>
        /// Create a query object to add to a generic RDLC report
        /// </summary>
        /// <param name="dataSourceName">Name of data source</param>
        /// <param name="commandText">SQL code for query</param>
        /// <returns></returns>
        public static QueryType CreateQuery(string dataSourceName, string commandText)
        {
            QueryType queryObj = new QueryType();
            // Items and ItemsElementName are parallel arrays: each element name says how the value
            // at the same index is serialized, so both must keep the same length and order.
            queryObj.Items = new object[] { dataSourceName, commandText };
            queryObj.ItemsElementName = new QueryTypeChoice[] { QueryTypeChoice.DataSourceName, QueryTypeChoice.CommandText };
            return queryObj;
        }

        private static FieldsType createFields(List<string> fieldList)
        {
            FieldsType fieldsObj = new FieldsType();
            // An empty field list gives a Fields element with no Field entries rather than null.
            fieldsObj.Field = new FieldType[fieldList.Count];
            for (int i = 0; i < fieldList.Count; i++)
            {
                fieldsObj.Field[i] = createField(fieldList[i]);
            }
            return fieldsObj;
        }

        private static FieldType createField(string name)
        {
            FieldType fieldObj = new FieldType();
            // Spaces become underscores in the field name, and the same altered name is also used
            // as the data field, so a column named "Unit Price" is bound as "Unit_Price".
            fieldObj.Name = name.Replace(" ","_");
            fieldObj.Items = new object[]{ fieldObj.Name };
            fieldObj.ItemsElementName = new DataFieldPropertiesType[] { DataFieldPropertiesType.DataField };
            return fieldObj;
        }

        /// <summary>
        /// Create a data set to add to a generic RDLC report
        /// </summary>
        /// <param name="fieldList">Collection of strings to use for field data items</param>
        /// <param name="dataSetName">Name of returned data set</param>
        /// <param name="dataSourceName">Name of data source for data set</param>
        /// <param name="commandText">SQL code for query</param>
        /// <returns></returns>
        public static DataSetType CreateDataSet(List<string> fieldList, string dataSetName, string dataSourceName, string commandText)
        {
            DataSetType dataSet = new DataSetType();
            // The suffix is always added, so a name of "Orders" yields a data set called
            // "OrdersDataSet".
            dataSet.Name = dataSetName + "DataSet";
            // The query comes before the fields; ReplaceQueryObjects keeps this order by inserting
            // its query at index 0.
            dataSet.Items = new object[] { CreateQuery(dataSourceName, commandText), createFields(fieldList) };
            return dataSet;
        }

        /// <summary>
        /// Create a data set object to add to a generic RDLC report
        /// </summary>
        /// <param name="dataSetList">List of data sets</param>
        /// <returns></returns>
        public static DataSetsType CreateDataSets(List<DataSetType> dataSetList)
        {
            DataSetsType dataSetsObj = new DataSetsType();
            dataSetsObj.DataSet = dataSetList.ToArray();
            return dataSetsObj;
        }

        /// <summary>
        /// Create data source to add to a generic RDLC report
        /// </summary>
        /// <param name="dataSourceName">Name of returned data source</param>
        /// <returns></returns>
        public static DataSourceType CreateDataSource(string dataSourceName)
        {
            DataSourceType dataSource = new DataSourceType();
            dataSource.Name = dataSourceName;
            dataSource.Items = new object[] { createConnectionProperties() };
            return dataSource;
        }

        /// <summary>
        /// Create a data sources object to add to a generic RDLC report
        /// </summary>
        /// <param name="dataSourceList">List of data sources</param>
        /// <returns></returns>
        public static DataSourcesType CreateDataSources(List<DataSourceType> dataSourceList)
        {
            // An empty list gives null rather than an empty DataSources object, so callers must
            // not dereference the result without checking.
            if (dataSourceList.Count < 1)
            {
                return null;
            }
            DataSourcesType dataSourcesObj = new DataSourcesType();
            dataSourcesObj.DataSource = dataSourceList.ToArray();
            return dataSourcesObj;
        }

        private static ConnectionPropertiesType createConnectionProperties()
        {
            ConnectionPropertiesType connectionProperties = new ConnectionPropertiesType();
            // The connect string and data provider are written as empty elements, one value for
            // each of the two choices below.
            connectionProperties.Items = new object[] { "", "" };
            connectionProperties.ItemsElementName = new ConnectionPropertiesTypeChoice[] { ConnectionPropertiesTypeChoice.ConnectString, ConnectionPropertiesTypeChoice.DataProvider };
            return connectionProperties;
        }

        /// <summary>
        /// Create a body object to add to a generic RDLC report
        /// </summary>
        /// <param name="reportItems">Items to be printed in the body (ie. a table)</param>
        /// <param name="height">Height of body</param>
        /// <returns></returns>
        public static BodyType CreateBody(ReportItemsType reportItems, string height)
        {
            BodyType body = new BodyType();
            body.Items = new object[] { reportItems, height };
            body.ItemsElementName = new BodyTypeChoice[] { BodyTypeChoice.ReportItems, BodyTypeChoice.Height };
            return body;
        }

        private static ReportItemsType createReportItems(List<ReportItemsType> itemsList)
        {
            ReportItemsType reportItemsList = new ReportItemsType();
            reportItemsList.Items = itemsList.ToArray();
            return reportItemsList;
        }

        /// <summary>
        /// Create a rectangle that exists solely to print a page break on Crystal Reports reports
        /// </summary>
        /// <param name="name"></param>
        /// <param name="top"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static RectangleType CreatePageBreakRectangle(string name, string top, string width)
        {
            RectangleType pageBreakRect = new RectangleType();
            pageBreakRect.Name = name;
            // A zero-height rectangle takes no space on the page; its only effect is the page
            // break at its start.
            pageBreakRect.Items = new object[] { top, width, RdlcReportOperations.GetInchesStr(0.0f), true };
            pageBreakRect.ItemsElementName = new RectangleTypeChoice[] { RectangleTypeChoice.Top, RectangleTypeChoice.Width, RectangleTypeChoice.Height, RectangleTypeChoice.PageBreakAtStart };
            return pageBreakRect;
        }

        /// <summary>
        /// Create a page footer object to add to a generic RDLC report
        /// </summary>
        /// <param name="pageWidth">Width of page</param>
        /// <returns></returns>
        public static PageHeaderFooterType CreatePageFooter(string pageWidth)
        {
            PageHeaderFooterType pageFooterObj = new PageHeaderFooterType();
            // The footer height equals the report margin offset, 0.25 inches, the same height as
            // the page number text box inside it.
            pageFooterObj.Items = new object[] { RdlcReportOperations.ReportMarginOffsetString, true, true, createPageFooterTextBox(pageWidth) };
            pageFooterObj.ItemsElementName = new PageHeaderFooterTypeChoice[] { PageHeaderFooterTypeChoice.Height, PageHeaderFooterTypeChoice.PrintOnFirstPage, PageHeaderFooterTypeChoice.PrintOnLastPage, PageHeaderFooterTypeChoice.ReportItems };
            return pageFooterObj;
        }

        /// <summary>
        /// Create a page header object to add to a generic RDLC report
        /// </summary>
        /// <returns></returns>
        public static PageHeaderFooterType CreatePageHeader()
        {
            PageHeaderFooterType pageHeaderObj = new PageHeaderFooterType();
            pageHeaderObj.Items = new object[] { RdlcReportOperations.ReportMarginOffsetString, true, true };
            pageHeaderObj.ItemsElementName = new PageHeaderFooterTypeChoice[] { PageHeaderFooterTypeChoice.Height, PageHeaderFooterTypeChoice.PrintOnFirstPage, PageHeaderFooterTypeChoice.PrintOnLastPage };
            return pageHeaderObj;
        }

        private static ReportItemsType createPageFooterTextBox(string pageWidth)
        {
            TextboxType textbox = new TextboxType();
            float width = RdlcReportOperations.RemoveInches(pageWidth);
            // The text box is 2 inches wide and starts 2.5 inches before the page width, leaving
            // 0.5 inches on the right; for "8.5in" it starts at 6in and ends at 8in.
            float left = width - 2.5f;
            // The value is a report expression evaluated at render time, giving text such as "3 of
            // 10".
            textbox.Items = new object[] { RdlcReportOperations.ReportMarginOffsetString, "=Globals.PageNumber & \" of \" & Globals.TotalPages", RdlcReportOperations.GetInchesStr(0.0f), RdlcReportOperations.GetInchesStr(left), RdlcReportOperations.GetInchesStr(2.0f), true, pageFooterStyle() };
            textbox.ItemsElementName = new TextBoxTypeChoice[] { TextBoxTypeChoice.Height, TextBoxTypeChoice.Value, TextBoxTypeChoice.Top, TextBoxTypeChoice.Left, TextBoxTypeChoice.Width, TextBoxTypeChoice.CanShrink, TextBoxTypeChoice.Style };
            textbox.Name = "TextBox_PageNumber";
            ReportItemsType reportItems = new ReportItemsType();
            reportItems.Items = new object[] { textbox };
            return reportItems;
        }

        private static StyleType pageFooterStyle()
        {
            StyleType style = new StyleType();
            style.Items = new object[] { "Right" };
            style.ItemsElementName = new StyleTypeChoice[] { StyleTypeChoice.TextAlign };
            return style;
        }
    }
}
