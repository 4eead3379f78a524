/*
 * Converts a report described with the ReportGenerator.ZenlelixReports types into an Rdlc.Report,
 * mapping each text box, image, table and style to its Rdlc counterpart. The body is built first,
 * and building it has side effects: table items parse their CSV Data into DataTables stored in
 * GridTables, and image items record their file paths in _images. Only after that are data
 * sources, data sets and embedded images derived from that shared state, so that order of steps
 * must be kept. Rdlc objects hold values in Items and their kinds in ItemsElementName, matched by
 * index, so each addition goes to both lists in the same order. Element names are made unique
 * through per-kind dictionaries which, like GridTables, are never cleared and so persist across
 * calls on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;
using ReportGenerator.ZenlelixReports;
using ReportCallerTest;
using System.Data;
using ReportGenerator.Rdlc;
namespace ReportGenerator.ZenlelixReports
{
    /// <summary>
    /// Holds per-conversion state (the name dictionaries, GridTables and _reportName), so an
    /// instance accumulates everything from every report converted with it.
    /// </summary>
    public class ZenlelixSingleReportCreator
    {
        public const string TABLE_DATA = "Data";
        /// <summary>
        /// Set by CreateRDLCReport and prefixed onto every table name in buildItem(TableType), so
        /// tables from different reports get distinct names.
        /// </summary>
        private string _reportName = "";
        /// <summary>
        /// Entry point; it must run before the private builders, because they read _reportName.
        /// </summary>
        public Rdlc.Report CreateRDLCReport(ReportType report, ZenlelixReportFormatWrapper reports) {
            _reportName = report.Name;
            return buildRdlcFromZenlelixReport(report, reports);
        }
        /// <summary>
        /// Keeps the two lists in step: a null item adds neither an entry nor its kind, so an
        /// optional section such as EmbeddedImages drops out entirely rather than leaving a kind
        /// without a value.
        /// </summary>
        private void addToReportList(object itemToAdd, Rdlc.ReportType reportType, List<object> itemsList, List<Rdlc.ReportType> reportTypeList) {
            if (itemToAdd != null) {
                itemsList.Add (itemToAdd);
                reportTypeList.Add(reportType);
            }
        }
        private Rdlc.Report buildRdlcFromZenlelixReport(ReportType report,ZenlelixReportFormatWrapper reports) {
            Rdlc.Report newReport = new Rdlc.Report();
            // Built first because converting the report items fills GridTables and _images, which
            // buildDataSources, buildDataSets and addEmbeddedImages below read.
            Rdlc.BodyType bodyTypes = buildZenlelixReportBody(report, newReport, reports.GetPageHeight());
            Rdlc.DataSourcesType dataSources = buildDataSources();

            List<object> itemsList = new List<object>();
            List<Rdlc.ReportType> reportTypeList = new List<Rdlc.ReportType>();

            // Width and PageWidth both take the page width value.
            addToReportList(reports.GetPageWidth(), Rdlc.ReportType.Width, itemsList, reportTypeList);
            addToReportList(reports.GetPageWidth(), Rdlc.ReportType.PageWidth, itemsList, reportTypeList);
            addToReportList(reports.GetPageHeight(), Rdlc.ReportType.PageHeight, itemsList, reportTypeList);
            addToReportList(bodyTypes, Rdlc.ReportType.Body, itemsList, reportTypeList);

            // Data sets are added only together with data sources; they refer to the same
            // "FileDataSource_" + table name.
            if (dataSources != null) {
                addToReportList(dataSources, Rdlc.ReportType.DataSources, itemsList, reportTypeList);
                addToReportList(buildDataSets(),Rdlc.ReportType.DataSets, itemsList, reportTypeList);
            }
            // The result is null when there are no images, and addToReportList then skips the
            // EmbeddedImages section.
            addToReportList(addEmbeddedImages(newReport,_images), Rdlc.ReportType.EmbeddedImages, itemsList, reportTypeList);

            // Items and ItemsElementName come from the two lists filled together, so index i of
            // one describes index i of the other.
            newReport.Items = itemsList.ToArray();
            newReport.ItemsElementName = reportTypeList.ToArray();
            return newReport;
        }

        /// <summary>
        /// Turns each entry of images (key = unique image name, value = file path) into an embedded
        /// image whose name matches the Value that buildItem(ImageType) wrote into the image
        /// element. Entries are appended to any images the report already holds.
        /// </summary>
        private Rdlc.EmbeddedImagesType addEmbeddedImages(Rdlc.Report rdlcReport,Dictionary<string,string> images) {
            Rdlc.EmbeddedImagesType embeddedImages = RdlcReportOperations.GetEmbeddedImages(rdlcReport);
            List<Rdlc.EmbeddedImageType> eis;
            if (embeddedImages.EmbeddedImage == null)
                eis = new List<Rdlc.EmbeddedImageType>();
            else
                eis = embeddedImages.EmbeddedImage.ToList ();
            foreach (KeyValuePair<string,string> image in images) {
                // A missing file still produces an embedded image under its name, with empty data
                // and "png" as its type, so the image element's reference still resolves to an
                // entry.
                if (!File.Exists(image.Value)) {
                    eis.Add(RdlcReportOperations.CreateEmbeddedImage(image.Key,"","png"));
                }else{
                    FileKeeperSingleton.FileList.Add(image.Value);
                    // The file is decoded and re-saved in its own RawFormat, so the bytes are
                    // those of the decoded image in its original format rather than a raw copy of
                    // the file.
                    Bitmap bitmap = new Bitmap(image.Value);
                    byte[] bitmapBytes;
                    using (MemoryStream ms = new MemoryStream()) {
                        bitmap.Save(ms, bitmap.RawFormat);
                        bitmapBytes = ms.ToArray();
                    }
                    bitmap.Dispose();
                    // GetExtension returns the extension with its leading dot, which is removed
                    // here, e.g. "logo.jpeg" gives "jpeg"; a file without one gives "".
                    string extension = Path.GetExtension(image.Value).TrimStart('.');
                    // The Base64 text of those bytes becomes the embedded image data; the
                    // extension, without its dot, is passed as the type.
                    string fileContentBase64 = Convert.ToBase64String(bitmapBytes);
                    eis.Add(RdlcReportOperations.CreateEmbeddedImage(image.Key, fileContentBase64, extension));
                }
            }
            embeddedImages.EmbeddedImage = eis.ToArray ();
            // An empty list is treated as "no embedded images" so the caller omits the section.
            if (eis.Count == 0)
                return null;
            return embeddedImages;
        }

        /// <summary>
        /// Filled by parseCSVData, one DataTable per table item with data, and read by
        /// buildDataSources and buildDataSets. Each table's TableName is the final Rdlc table name.
        /// </summary>
        public DataSet GridTables = new DataSet ();
        /// <summary>
        /// Creates one data source per table in GridTables, named "FileDataSource_" + TableName;
        /// buildDataSets must use the same naming so each data set points at its source.
        /// </summary>
        private Rdlc.DataSourcesType buildDataSources() {
            List<Rdlc.DataSourceType> dataSources = new List<Rdlc.DataSourceType>();
            foreach (DataTable dataTable in GridTables.Tables) {
                dataSources.Add(RdlcReportItemsCreator.CreateDataSource("FileDataSource_" + dataTable.TableName));
            }
            return RdlcReportItemsCreator.CreateDataSources(dataSources);
        }

        /// <summary>
        /// Creates one data set per table in GridTables, named after the table, listing its column
        /// names in column order and linked to the matching "FileDataSource_" source.
        /// </summary>
        private Rdlc.DataSetsType buildDataSets() {
            List<Rdlc.DataSetType> dataSets = new List<Rdlc.DataSetType>();
            foreach (DataTable dataTable in GridTables.Tables) {
                List<string> columnNames = new List<string>();
                for (int i = 0; i < dataTable.Columns.Count; i++) {
                    columnNames.Add(dataTable.Columns[i].ColumnName);
                }
                dataSets.Add(RdlcReportItemsCreator.CreateDataSet(columnNames,dataTable.TableName,"FileDataSource_"+dataTable.TableName,""));
            }
            return RdlcReportItemsCreator.CreateDataSets (dataSets);
        }

        /// <summary>
        /// Maps unique image name to the image's file path; read by addEmbeddedImages and by the
        /// MIME type lookup in buildItem(ImageType).
        /// </summary>
        Dictionary<string, string> _images = new Dictionary<string, string>();
        /// <summary>
        /// Holds the text box names already used, so generateNonDuplicateTagName can keep them
        /// unique.
        /// </summary>
        Dictionary<string,string> _textBoxes = new Dictionary<string, string> ();
        /// <summary>
        /// Holds the table names already used, before _reportName is prefixed.
        /// </summary>
        Dictionary<string,string> _dataTables  = new Dictionary<string, string>();
        /// <summary>
        /// Builds the body as Height, then ReportItems when the report has items, then the first
        /// top-level style when one exists, adding each kind to bodyTypeList as its value is
        /// placed.
        /// </summary>
        private Rdlc.BodyType buildZenlelixReportBody(ReportType zenlelixReport, Rdlc.Report rdlcReport,string bodyHeight) {
            Rdlc.BodyType body = RdlcReportOperations.GetBody(rdlcReport);
            // The body is the page height less half an inch; for example, a page height of 11
            // inches gives a body height of 10.5 inches.
            float heightInFloat = RdlcReportOperations.RemoveInches(bodyHeight);
            heightInFloat -= 0.5f;
            bodyHeight = RdlcReportOperations.GetInchesStr (heightInFloat);
            // Appends the height after any items the body already has; its Height kind is added to
            // bodyTypeList below at the matching position.
            body.Items = RdlcReportOperations.AddObjectToList(body.Items,bodyHeight).ToArray();
            List<Rdlc.BodyTypeChoice> bodyTypeList;
            if (body.ItemsElementName != null)
                bodyTypeList = body.ItemsElementName.ToList();
            else
                bodyTypeList = new List<Rdlc.BodyTypeChoice>();
            bodyTypeList.Add(Rdlc.BodyTypeChoice.Height);
            // Returns null only when the source report has no Items; an empty array still adds a
            // ReportItems entry.
            object[] reportItemsArray = getReportItems(zenlelixReport);
            if (reportItemsArray != null) {
                Rdlc.ReportItemsType reportItems = RdlcReportOperations.GetReportItems(rdlcReport);
                bodyTypeList.Add(Rdlc.BodyTypeChoice.ReportItems);
                // Called with ref because it may replace reportItemsArray with a shorter copy, and
                // that shortened array is the one stored in reportItems.Items.
                removeStyleAndAddToBody(body, bodyTypeList, ref reportItemsArray);
                reportItems.Items = reportItemsArray;
            }
            body.ItemsElementName = bodyTypeList.ToArray();
            return body;
        }

        /// <summary>
        /// Moves the first Rdlc.StyleType found among the converted top-level items into the body's
        /// own style and removes it from the items array. Because of the break, any later styles
        /// stay among the report items.
        /// </summary>
        private void removeStyleAndAddToBody(Rdlc.BodyType body, List<Rdlc.BodyTypeChoice> bodyTypeList, ref object[] reportItemsArray) {
            foreach (object item in reportItemsArray) {
                if (item is Rdlc.StyleType) {
                    body.Items = RdlcReportOperations.AddObjectToList(body.Items, item).ToArray();
                    bodyTypeList.Add(Rdlc.BodyTypeChoice.Style);
                    // The array is rebuilt from a list copy because the foreach loop is over the
                    // old array; the loop ends right after, so the enumeration never sees the
                    // change.
                    List<object> tempItems = reportItemsArray.ToList();
                    tempItems.Remove(item);
                    reportItemsArray = tempItems.ToArray();
                    break;
                }
            }
        }

        /// <summary>
        /// Converts each source item in order and silently drops those that convert to null:
        /// unknown kinds and tables without data.
        /// </summary>
        private object[] getReportItems(ReportType report) {
            if (report.Items == null)
                return null;
            List<object> rdlcItems = new List<object>();
            foreach (object item in report.Items) {
                object rdlcItem = buildItemFromObject(item);
                if (rdlcItem != null)
                    rdlcItems.Add(rdlcItem);
            }
            return rdlcItems.ToArray();
        }

        /// <summary>
        /// Dispatches on the runtime type; a top-level style is converted here and later moved to
        /// the body by removeStyleAndAddToBody.
        /// </summary>
        private object buildItemFromObject(object item) {
            if (item is TextboxType)
                return buildItem(item as TextboxType);
            if (item is ImageType)
                return buildItem(item as ImageType);
            if (item is TableType)
                return buildItem(item as TableType);
            if (item is StyleType)
                return zenlelixStyleToRdlc((StyleType)item);
            return null;
        }

        /// <summary>
        /// Converts a text box, mapping each kind and rewriting Style, Top and Left values; the Top
        /// and Left adjustments are the same as those applied to images and tables.
        /// </summary>
        private object buildItem(TextboxType textBox) {
            Rdlc.TextboxType rdlcTextBox = new Rdlc.TextboxType();
            // The Rdlc text box takes the source's Items array itself, not a copy, so replacing
            // entries below also changes the source text box; the loop assumes Items is at least
            // as long as ItemsElementName.
            rdlcTextBox.Items = textBox.Items;
            rdlcTextBox.ItemsElementName = new Rdlc.TextBoxTypeChoice [textBox.ItemsElementName.Length];
            for (int i = 0; i < textBox.ItemsElementName.Length; i++) {
                TextBoxTypeChoice choice = textBox.ItemsElementName[i];
                rdlcTextBox.ItemsElementName[i]=zenlelixToRdlcTextBoxTypeChoice(choice);
                if (choice == ZenlelixReports.TextBoxTypeChoice.Style)
                    rdlcTextBox.Items[i] = zenlelixStyleToRdlc((StyleType)rdlcTextBox.Items[i]);
                // Top moves up a quarter inch and is clamped at zero; see offsetTopPosition.
                if (choice == ZenlelixReports.TextBoxTypeChoice.Top)
                    rdlcTextBox.Items[i] = offsetTopPosition(RdlcReportOperations.GetNumber(rdlcTextBox.Items[i]));
                if (choice == ZenlelixReports.TextBoxTypeChoice.Left)
                    rdlcTextBox.Items[i] = testLeftPosition(RdlcReportOperations.GetNumber(rdlcTextBox.Items[i]));
            }
            // Both the key and the value start as the source name; the returned key, after
            // filtering and any extra characters needed for uniqueness, becomes the element name.
            rdlcTextBox.Name = generateNonDuplicateTagName(_textBoxes, textBox.Name, textBox.Name);
            RdlcReportOperations.FitFontToTextBox(rdlcTextBox);
            return rdlcTextBox;
        }
        /// <summary>
        /// Filters key, then retries Dictionary.Add until it succeeds, appending an extra character
        /// after each failure; a duplicate key makes Add throw. The stored value stays as passed,
        /// and the key that finally succeeded is returned.
        /// </summary>
        private string generateNonDuplicateTagName(Dictionary<string,string> nameDictionary, string key, string value) {
            key = RdlcReportOperations.FilterTagName(key);
            bool successful = false;
            while (!successful) {
                try {
                    nameDictionary.Add(key, value);
                    successful = true;
                } catch (Exception e) {
                    key = RdlcReportOperations.AppendExtraCharToTag(key);
                }
            }
            return key;
        }

        /// <summary>
        /// Copies a style entry by entry; kinds map by name, and only BorderStyle values are
        /// converted to the Rdlc border type. Every other value is passed through as the same
        /// object.
        /// </summary>
        private Rdlc.StyleType zenlelixStyleToRdlc(StyleType zenlelixStyle) {
            Rdlc.StyleType newStyle = new Rdlc.StyleType();
            List<object> items = new List<object>();
            List<Rdlc.StyleTypeChoice> choices = new List<Rdlc.StyleTypeChoice>();
            // The loop runs over Items and indexes ItemsElementName with the same i, so both
            // arrays must have the same length.
            for (int i = 0; i < zenlelixStyle.Items.Length; i++) {
                StyleTypeChoice choice = zenlelixStyle.ItemsElementName[i];
                choices.Add(zenlelixStyleTypeChoiceToRdlc(choice));
                if (choice==StyleTypeChoice.BorderStyle) {
                    items.Add(zenlelixBorderColorStyleWidthTypeToRdlc((BorderColorStyleWidthType)zenlelixStyle.Items[i]));
                }else{
                    items.Add(zenlelixStyle.Items[i]);
                }
            }
            newStyle.Items = items.ToArray();
            newStyle.ItemsElementName = choices.ToArray();
            return newStyle;
        }

        /// <summary>
        /// The Items array is shared with the source; only the kinds are translated, one for one.
        /// </summary>
        private Rdlc.BorderColorStyleWidthType zenlelixBorderColorStyleWidthTypeToRdlc(BorderColorStyleWidthType type) {
            Rdlc.BorderColorStyleWidthType newType = new Rdlc.BorderColorStyleWidthType();
            newType.Items = type.Items;
            List<Rdlc.BorderColorStyleWidthTypeChoice> choices = new List<Rdlc.BorderColorStyleWidthTypeChoice>();
            for (int i = 0; i < type.ItemsElementName.Length; i++) {
                choices.Add(zenlelixBorderColorStyleWidthTypeChoiceToRdlc(type.ItemsElementName[i]));
            }
            newType.ItemsElementName = choices.ToArray();
            return newType;
        }

        private Rdlc.BorderColorStyleWidthTypeChoice zenlelixBorderColorStyleWidthTypeChoiceToRdlc(BorderColorStyleWidthTypeChoice choice) {
            switch (choice) {
                    
                case BorderColorStyleWidthTypeChoice.Default:
                    return ReportGenerator.Rdlc.BorderColorStyleWidthTypeChoice.Default;
                case BorderColorStyleWidthTypeChoice.Bottom:
                    return ReportGenerator.Rdlc.BorderColorStyleWidthTypeChoice.Bottom;
                case BorderColorStyleWidthTypeChoice.Left:
                    return ReportGenerator.Rdlc.BorderColorStyleWidthTypeChoice.Left;
                case BorderColorStyleWidthTypeChoice.Right:
                    return ReportGenerator.Rdlc.BorderColorStyleWidthTypeChoice.Right;
                case BorderColorStyleWidthTypeChoice.Top:
                    return ReportGenerator.Rdlc.BorderColorStyleWidthTypeChoice.Top;
                
            }
            // Any source kind outside the five handled cases maps to Item.
            return ReportGenerator.Rdlc.BorderColorStyleWidthTypeChoice.Item;
        }

        /// <summary>
        /// One-to-one mapping by matching names; any kind not listed falls through to Item.
        /// </summary>
        private Rdlc.StyleTypeChoice zenlelixStyleTypeChoiceToRdlc(StyleTypeChoice choice) {
            switch (choice) {
                case StyleTypeChoice.BackgroundColor:
                    return Rdlc.StyleTypeChoice.BackgroundColor;
                case StyleTypeChoice.BackgroundGradientEndColor:
                    return Rdlc.StyleTypeChoice.BackgroundGradientEndColor;
                case StyleTypeChoice.BackgroundGradientType:
                    return Rdlc.StyleTypeChoice.BackgroundGradientType;
                case StyleTypeChoice.BorderColor:
                    return Rdlc.StyleTypeChoice.BorderColor;
                case StyleTypeChoice.BorderStyle:
                    return Rdlc.StyleTypeChoice.BorderStyle;
                case StyleTypeChoice.BorderWidth:
                    return Rdlc.StyleTypeChoice.BorderWidth;
                case StyleTypeChoice.Calendar:
                    return Rdlc.StyleTypeChoice.Calendar;
                case StyleTypeChoice.Color:
                    return Rdlc.StyleTypeChoice.Color;
                case StyleTypeChoice.Direction:
                    return Rdlc.StyleTypeChoice.Direction;
                case StyleTypeChoice.FontFamily:
                    return Rdlc.StyleTypeChoice.FontFamily;
                case StyleTypeChoice.FontSize:
                    return Rdlc.StyleTypeChoice.FontSize;
                case StyleTypeChoice.FontStyle:
                    return Rdlc.StyleTypeChoice.FontStyle;
                case StyleTypeChoice.FontWeight:
                    return Rdlc.StyleTypeChoice.FontWeight;
                case StyleTypeChoice.Format:
                    return Rdlc.StyleTypeChoice.Format;
                case StyleTypeChoice.Language:
                    return Rdlc.StyleTypeChoice.Language;
                case StyleTypeChoice.LineHeight:
                    return Rdlc.StyleTypeChoice.LineHeight;
                case StyleTypeChoice.NumeralLanguage:
                    return Rdlc.StyleTypeChoice.NumeralLanguage;
                case StyleTypeChoice.NumeralVariant:
                    return Rdlc.StyleTypeChoice.NumeralVariant;
                case StyleTypeChoice.PaddingBottom:
                    return Rdlc.StyleTypeChoice.PaddingBottom;
                case StyleTypeChoice.PaddingLeft:
                    return Rdlc.StyleTypeChoice.PaddingLeft;
                case StyleTypeChoice.PaddingRight:
                    return Rdlc.StyleTypeChoice.PaddingRight;
                case StyleTypeChoice.PaddingTop:
                    return Rdlc.StyleTypeChoice.PaddingTop;
                case StyleTypeChoice.TextAlign:
                    return Rdlc.StyleTypeChoice.TextAlign;
                case StyleTypeChoice.TextDecoration:
                    return Rdlc.StyleTypeChoice.TextDecoration;
                case StyleTypeChoice.UnicodeBiDi:
                    return Rdlc.StyleTypeChoice.UnicodeBiDi;
                case StyleTypeChoice.VerticalAlign:
                    return Rdlc.StyleTypeChoice.VerticalAlign;
                case StyleTypeChoice.WritingMode:
                    return Rdlc.StyleTypeChoice.WritingMode;
                default:
                    return Rdlc.StyleTypeChoice.Item;
            }
        }

        /// <summary>
        /// Same-name mapping for text box kinds, with Item for anything unlisted.
        /// </summary>
        private Rdlc.TextBoxTypeChoice zenlelixToRdlcTextBoxTypeChoice(TextBoxTypeChoice choice) {
            switch (choice) {
                case ZenlelixReports.TextBoxTypeChoice.Height:
                    return Rdlc.TextBoxTypeChoice.Height; 
                case ZenlelixReports.TextBoxTypeChoice.Left:
                    return Rdlc.TextBoxTypeChoice.Left; 
                case ZenlelixReports.TextBoxTypeChoice.Style:
                    return Rdlc.TextBoxTypeChoice.Style; 
                case ZenlelixReports.TextBoxTypeChoice.Top :
                    return Rdlc.TextBoxTypeChoice.Top; 
                case ZenlelixReports.TextBoxTypeChoice.Value:
                    return Rdlc.TextBoxTypeChoice.Value; 
                case ZenlelixReports.TextBoxTypeChoice.Width:
                    return Rdlc.TextBoxTypeChoice.Width; 
                case ZenlelixReports.TextBoxTypeChoice.ZIndex:
                    return Rdlc.TextBoxTypeChoice.ZIndex; 
                default:
                    return Rdlc.TextBoxTypeChoice.Item;
            }
        }

        /// <summary>
        /// Converts an image; it shares the source Items array, then appends MIMEType, Source =
        /// Embedded and Sizing = Fit, adding their kinds in the same order.
        /// </summary>
        private object buildItem(ImageType image) {
            Rdlc.ImageType rdlcImage = new Rdlc.ImageType();
            rdlcImage.Items = image.Items;
            rdlcImage.ItemsElementName = new Rdlc.ImageTypeChoice [image.ItemsElementName.Length];
            for (int i = 0; i < image.ItemsElementName.Length; i++) {
                rdlcImage.ItemsElementName[i] = zenlelixToRdlcImageTypeChoice(image.ItemsElementName[i]);
                // The Value (the image file path) is recorded in _images under a unique name, and
                // the image element then holds that name, which is how it is matched to the
                // embedded image built later from _images.
                if (rdlcImage.ItemsElementName[i] == Rdlc.ImageTypeChoice.Value) {
                    // This also renames the source image, and that name is what the element gets
                    // at the end; without a Value entry the original name is kept.
                    image.Name = generateNonDuplicateTagName(_images,image.Name,image.Items[i].ToString());
                        rdlcImage.Items[i] = image.Name;
                }
                if (rdlcImage.ItemsElementName[i] == Rdlc.ImageTypeChoice.Top)
                    rdlcImage.Items[i] = offsetTopPosition(RdlcReportOperations.GetNumber(rdlcImage.Items[i]));
                if (rdlcImage.ItemsElementName[i] == Rdlc.ImageTypeChoice.Left)
                    rdlcImage.Items[i] = testLeftPosition(RdlcReportOperations.GetNumber(rdlcImage.Items[i]));
            }
            // The MIME type comes from the extension of the last path enumerated in _images; for
            // example, "logo.png" gives "image/png". A path with no extension, or an empty
            // _images, makes the lookup throw, leaving just "image/".
            string mimeType = "image/";
            try {
                mimeType += Path.GetExtension(_images.Last().Value).Remove(0, 1);
            } catch {
                //sometimes there is error for invalid mimeType
            }
            rdlcImage.Items = RdlcReportOperations.AddObjectToList(rdlcImage.Items, mimeType).ToArray();
            rdlcImage.Items = RdlcReportOperations.AddObjectToList(rdlcImage.Items, Rdlc.ImageTypeSource.Embedded).ToArray();
            rdlcImage.Items = RdlcReportOperations.AddObjectToList(rdlcImage.Items, Rdlc.ImageTypeSizing.Fit).ToArray();

            // The three appended kinds must follow the same order as the three values appended to
            // Items just above.
            var newImageChoices = rdlcImage.ItemsElementName.ToList();
            newImageChoices.Add(Rdlc.ImageTypeChoice.MIMEType);
            newImageChoices.Add(Rdlc.ImageTypeChoice.Source);
            newImageChoices.Add(Rdlc.ImageTypeChoice.Sizing);
            rdlcImage.ItemsElementName = newImageChoices.ToArray();
            rdlcImage.Name = image.Name;
            return rdlcImage;
        }

        private Rdlc.ImageTypeChoice zenlelixToRdlcImageTypeChoice(ImageTypeChoice choice) {
            switch (choice) {
                case ImageTypeChoice.Height:
                    return Rdlc.ImageTypeChoice.Height;
                case ImageTypeChoice.Left:
                    return Rdlc.ImageTypeChoice.Left;
                case ImageTypeChoice.Sizing:
                    return Rdlc.ImageTypeChoice.Sizing;
                case ImageTypeChoice.Top:
                    return Rdlc.ImageTypeChoice.Top;
                case ImageTypeChoice.Value:
                    return Rdlc.ImageTypeChoice.Value;
                case ImageTypeChoice.Width:
                    return Rdlc.ImageTypeChoice.Width;
                case ImageTypeChoice.ZIndex:
                    return Rdlc.ImageTypeChoice.ZIndex;
                default:
                    return Rdlc.ImageTypeChoice.Item;
            }
        }

        /// <summary>
        /// Converts a table by reading its position and size and its CSV Data, then handing them to
        /// RdlcTableCreator. The Rdlc table built in this method only carries the translated kinds
        /// and the name, and is not itself returned.
        /// </summary>
        private object buildItem(TableType table) {
            Rdlc.TableType newTable = new Rdlc.TableType();
            // The Items array is shared with the source.
            newTable.Items = table.Items;
            newTable.ItemsElementName = new Rdlc.TableTypeChoice [table.ItemsElementName.Length];
            // The final name is _reportName followed by the unique filtered table name; it also
            // becomes the DataTable name and so the data set name.
            newTable.Name = _reportName + generateNonDuplicateTagName(_dataTables, table.Name, table.Name);
            string newTop = "";
            string newLeft = "";
            string newWidth = "";
            string newHeight = "";
            for (int i = 0; i < table.ItemsElementName.Length; i++) {
                newTable.ItemsElementName[i] = zenlelixToRdlcTableTypeChoice(table.ItemsElementName[i]);

                // Top gets the usual quarter-inch offset and Left the clamp at zero; Width and
                // Height pass through as plain numbers.
                if (newTable.ItemsElementName[i] == Rdlc.TableTypeChoice.Top)
                    newTop = offsetTopPosition(RdlcReportOperations.GetNumber(newTable.Items[i]));
                else if (newTable.ItemsElementName[i] == Rdlc.TableTypeChoice.Left) {
                    newLeft = RdlcReportOperations.GetNumber(newTable.Items[i]);
                    newLeft = testLeftPosition(newLeft);
                } else if (newTable.ItemsElementName[i] == Rdlc.TableTypeChoice.Width) {
                    newWidth = RdlcReportOperations.GetNumber(newTable.Items[i]);
                } else if (newTable.ItemsElementName[i] == Rdlc.TableTypeChoice.Height) {
                    newHeight = RdlcReportOperations.GetNumber(newTable.Items[i]);
                }
            }
            //gets the data from the grid
            Rdlc.ReportDataTable reportDataTable = getGridData(newTable.Items,newTable.Name);
            // A table without non-blank Data yields null and is dropped by getReportItems.
            if (reportDataTable != null) {
                RdlcTableCreator tableCreator = new RdlcTableCreator(reportDataTable);
                return tableCreator.CreateTable(newTop, newLeft, newWidth, newHeight);
            }
            return null;
        }

        private Rdlc.TableTypeChoice zenlelixToRdlcTableTypeChoice(ZenlelixReports.TableTypeChoice choice) {
            switch (choice) {
                // A source Data kind maps to DataSetName.
                case ZenlelixReports.TableTypeChoice.Data:
                    return Rdlc.TableTypeChoice.DataSetName;
                case ZenlelixReports.TableTypeChoice.Height:
                    return Rdlc.TableTypeChoice.Height;
                case ZenlelixReports.TableTypeChoice.Left:
                    return Rdlc.TableTypeChoice.Left;
                case ZenlelixReports.TableTypeChoice.Style:
                    return Rdlc.TableTypeChoice.Style;
                case ZenlelixReports.TableTypeChoice.Top:
                    return Rdlc.TableTypeChoice.Top;
                case ZenlelixReports.TableTypeChoice.Width:
                    return Rdlc.TableTypeChoice.Width;
                case ZenlelixReports.TableTypeChoice.ZIndex:
                    return Rdlc.TableTypeChoice.ZIndex;
                default:
                    return Rdlc.TableTypeChoice.Item;
            }
        }

        /// <summary>
        /// If several Data items are present, the last one with a non-blank value wins. Without one,
        /// null is returned and the table is omitted.
        /// </summary>
        private Rdlc.ReportDataTable getGridData(object[] dataItems,string tableName) {
            // Each non-blank Data value is parsed, which also adds a DataTable to GridTables.
            Rdlc.ReportDataTable table = null;
            foreach (object item in dataItems) {
                if (item is ZenlelixReports.DataType) {
                    DataType gridData = item as DataType;
                    if (!string.IsNullOrWhiteSpace(gridData.Value)) {
                        table = parseCSVData(tableName,gridData.Value);
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Moves a position up by 0.25 inch and never below zero; for example, 1.0 gives 0.75, and
        /// 0.1 gives 0.
        /// </summary>
        private string offsetTopPosition(string topPosition) {
            float top = RdlcReportOperations.RemoveInches(topPosition);
            top -= 0.25f;
            if (top < 0)
                top = 0;
            return RdlcReportOperations.GetInchesStr(top);
        }

        /// <summary>
        /// Only clamps negative values to zero; positive values are just reformatted through
        /// GetInchesStr.
        /// </summary>
        private string testLeftPosition(string leftPosition) {
            float left = RdlcReportOperations.RemoveInches(leftPosition);
            if (left < 0)
                left = 0;
            return RdlcReportOperations.GetInchesStr(left);
        }

        /// <summary>
        /// Parses CSV text whose first non-empty line is the header; every cell is stored as a
        /// string column. It also adds the DataTable to GridTables and returns it with per-column
        /// presentation attributes keyed by the column's internal name.
        /// </summary>
        private Rdlc.ReportDataTable parseCSVData(string tableName, string data) {
            const string NEW_LINE_SPLIT_PATTERN = "\r\n|\n";
            // Splits only on commas that are followed by an even number of quotes up to the end of
            // the line, that is, commas outside quoted fields; for example, a,"b,c",d gives a,
            // "b,c" and d.
            const string COMMA_SPLIT_TABLE_PATTERN = @",(?=(?:[^""]*""[^""]*"")*(?![^""]*""))";
            Regex rgx = new Regex(NEW_LINE_SPLIT_PATTERN, RegexOptions.CultureInvariant);
            string[] rows = rgx.Split(data);
            List<string> rowList = rows.ToList();
            // Only lines that are exactly empty are removed; a line of spaces stays and becomes a
            // row. Since the caller passes only non-blank text, at least one line remains, so
            // rows[0] exists.
            rowList.RemoveAll(blankMatch);
            rows = rowList.ToArray();
            Regex rgx1 = new Regex(COMMA_SPLIT_TABLE_PATTERN, RegexOptions.CultureInvariant);

            DataTable dataTable = new DataTable(tableName);
            Dictionary<int, string> columnIndex = new Dictionary<int, string>();

            string[] columns = rgx1.Split(rows[0]);

            Dictionary<string, Rdlc.ColumnPresentationAttributes> columnPresentationNames = new Dictionary<string, Rdlc.ColumnPresentationAttributes>();

            for (int i = 0; i < columns.Length; i++) {
                // The internal name is taken from the raw header, quotes included, with every
                // non-letter replaced by x; for example, "Unit Price" in quotes becomes
                // xUnitxPricex, while the text shown is the unquoted Unit Price.
                string strippedColumnName = Regex.Replace(columns[i], "[^a-zA-Z]", "x", RegexOptions.CultureInvariant);
                // Surrounding quotes are stripped only for display; quotes inside the text are
                // left unchanged.
                if (columns[i].StartsWith("\"") && columns[i].EndsWith("\"")) {
                    columns[i] = columns[i].Remove(columns[i].Length - 1, 1).Remove(0, 1);
                }
                int longestString = getLongestStringLengthInString(columns[i]);
                // A repeated internal name makes Add throw, and the catch then stores the column
                // under a numbered name from addNumberToDuplicateValue.
                try {
                    columnPresentationNames.Add(strippedColumnName, new ReportGenerator.Rdlc.ColumnPresentationAttributes(columns[i], 0, longestString));

                } catch (Exception e) {
                    strippedColumnName = addNumberToDuplicateValue(strippedColumnName, columnPresentationNames);
                    columnPresentationNames.Add(strippedColumnName, new ReportGenerator.Rdlc.ColumnPresentationAttributes(columns[i], 0, longestString));
                }
                columnIndex.Add(i, strippedColumnName);
                dataTable.Columns.Add(new DataColumn(strippedColumnName, typeof(string)));
            }
            // Data starts at row 1; a row with fewer fields than the header leaves its remaining
            // columns unset (DBNull).
            for (int i = 1; i < rows.Length; i++) {
                DataRow newRow = dataTable.NewRow();
                string rowData = rows[i];
                string[] columnData = rgx1.Split(rowData);

                for (int c = 0; c < columnData.Length && c < columns.Length; c++) {
                    // Cells are matched to columns by position, using the header's column order;
                    // fields past the last column, such as after a trailing comma, are dropped.
                    string columnPresentationName = columnIndex[c];
                    
                    string dataItem = columnData[c];
                    // The length check keeps a lone quote character as data, since it both starts
                    // and ends with a quote.
                    if (dataItem.Length>1 && dataItem.StartsWith("\"") && dataItem.EndsWith("\"")) {
                        dataItem = dataItem.Remove(dataItem.Length - 1, 1).Remove(0, 1);
                    }
                    newRow[c] = dataItem;
                    Rdlc.ColumnPresentationAttributes atts;
                    // Widens the column's ColumnMaxTextWidth to the longest cell text seen. The
                    // value is written back to the dictionary because TryGetValue would hand out a
                    // copy if the type were a struct.
                    if (columnPresentationNames.TryGetValue(columnPresentationName, out atts)) {
                        if (atts.ColumnMaxTextWidth < dataItem.Length) {
                            atts.ColumnMaxTextWidth = dataItem.Length;
                            columnPresentationNames[columnPresentationName] = atts;
                        }
                    }
                }
                dataTable.Rows.Add(newRow);
            }
            // Registering the table here is what makes buildDataSources and buildDataSets emit a
            // source and a data set for it.
            GridTables.Tables.Add(dataTable);
            return new Rdlc.ReportDataTable(dataTable, columnPresentationNames);
        }

        /// <summary>
        /// Finds the existing keys that contain value, takes the last one in alphanumeric order,
        /// and increments the number after its last underscore, or appends "_1" when there is none.
        /// For example, with A already present, a second A gives A_1; a third finds A and A_1,
        /// takes A_1 and gives A_2.
        /// </summary>
        private string addNumberToDuplicateValue(string value,Dictionary<string,Rdlc.ColumnPresentationAttributes> columnPresentationNames) {
            List<string> uniqueValues = new List<string>();
            foreach (string key in columnPresentationNames.Keys) {
                if (key.Contains(value))
                    uniqueValues.Add(key);
            }
            uniqueValues.Sort(new AlphanumComparatorFast());
            value = uniqueValues.Last();
            
            int previousNumberIndex;
            int previousNumber;
            string outString;
            try {
                // With no underscore, the index is 0, so the whole name is parsed as a number;
                // that fails for letter-only names and falls into the catch.
                previousNumberIndex = value.LastIndexOf("_") + 1;
                previousNumber = int.Parse(value.Remove(0, previousNumberIndex));
                outString = value.Remove(previousNumberIndex - 1) + "_" + ++previousNumber;
            } catch {
                outString = value + "_" + 1;
            }
            return outString;
        }

        /// <summary>
        /// Matches only the exact empty string, so whitespace-only lines are not treated as blank.
        /// </summary>
        private static bool blankMatch(string str) {
            return str.Equals("");
        }
        /// <summary>
        /// gets the larger of the number of whitespace-delimited words in a string and the length of its longest word
        /// </summary>
        private static int getLongestStringLengthInString(string aString) {
            // For example, "Unit Price" gives two words with a longest length of 5, so 5; "a b c"
            // gives three words of length 1, so 3. Leading or trailing whitespace adds an empty
            // piece that raises the word count.
            int count = 0;
            List<string> strings = new List<string>();
            Regex rgx1 = new Regex(@"\s+", RegexOptions.CultureInvariant);
            strings.AddRange(rgx1.Split(aString));
            count = strings.Count;
            foreach (string str in strings) {
                if (str.Length > count)
                    count = str.Length;
            }
            return count;
        }
    }
}
