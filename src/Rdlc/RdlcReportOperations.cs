using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace ReportGenerator.Rdlc
{
    /// <summary>
    /// Helper class for generating RDLC reports
    /// </summary>
    public static class RdlcReportOperations
    {
        /// <summary>
        /// Predicate that will return true if an object is a QueryType object
        /// </summary>
        /// <param name="item">RDLC file {Report} object</param>
        /// <returns></returns>
        public static bool IsQueryObject(object item)
        {
            return (item is QueryType);
        }
        /// <summary>
        /// Replace the Query objects of existing data sets within an RDLC report
        /// </summary>
        /// <param name="report">RDLC report</param>
        /// <param name="queryObj">Query object</param>
        public static void ReplaceQueryObjects(Report report, QueryType queryObj)
        {
            for (int i = 0; i < report.Items.Length; i++)
            {
                if (report.Items[i] is DataSetsType)
                {
                    DataSetsType queryTypes = report.Items[i] as DataSetsType;
                    for (int j = 0; j < queryTypes.DataSet.Length; j++)
                    {
                        // Every query in the data set is removed, so a data set that had none
                        // still receives the new one, and one with several ends with exactly one.
                        List<object> objectItems = queryTypes.DataSet[j].Items.ToList<object>();
                        objectItems.RemoveAll(IsQueryObject); //Delete existing objects that are queries
                        // The same query object instance is shared by every data set in the
                        // report.
                        objectItems.Insert(0, queryObj); //Add the new query object
                        queryTypes.DataSet[j].Items = objectItems.ToArray(); //Save changes
                    }
                }
            }
        }
        /// <summary>
        /// Retrieve all the data sets within an RDLC report
        /// </summary>
        /// <param name="report">RDLC report object</param>
        /// <returns></returns>
        public static DataSetType[] RetrieveDataSets(Report report)
        {
            List<DataSetType> dataSets = new List<DataSetType>();
            for (int i = 0; i < report.Items.Length; i++)
            {
                if (report.Items[i] is DataSetsType)
                {
                    DataSetsType dataSetsObj = report.Items[i] as DataSetsType;
                    // Only the first DataSets element is read; if the report has none, an empty
                    // array is returned.
                    dataSets = dataSetsObj.DataSet.ToList<DataSetType>();
                    break;
                }
            }
            return dataSets.ToArray();
        }

        /// <summary>
        /// Predicate that will return true if an item is a fields object
        /// </summary>
        /// <param name="item">RDLC file {Report} object</param>
        /// <returns></returns>
        public static bool IsFieldsType(object item)
        {
            return (item is FieldsType);
        }

        /// <summary>
        /// Replace the fields of a data set with fields built from the columns of a table
        /// </summary>
        /// <param name="table">Table whose columns become fields</param>
        /// <param name="dataSet">Data set to add fields to</param>
        public static void AddFieldsFromTable(DataTable table, DataSetType dataSet)
        {
            List<object> objectItems = dataSet.Items.ToList<object>();
            // All existing Fields elements are dropped, so the columns of the table become the
            // only fields.
            objectItems.RemoveAll(IsFieldsType);

            List<string> columnNames = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                columnNames.Add(column.ColumnName);
            }

            FieldsType fields_obj = CreateFields(columnNames);
            objectItems.Add(fields_obj);
            
            dataSet.Items = objectItems.ToArray();
        }

        /// <summary>
        /// Create fields from a list of column names, tailored for use in report headers
        /// </summary>
        /// <param name="columnNames"></param>
        /// <returns></returns>
        public static FieldsType CreateFields(List<string> columnNames)
        {
            FieldsType fieldsObj = new FieldsType();
            fieldsObj.Field = new FieldType[columnNames.Count];
            for (int i = 0; i < columnNames.Count; i++)
            {
                fieldsObj.Field[i] = createField(columnNames[i]);
                // Names that differ only in non-letters filter to the same field name; an extra
                // character keeps each one unique.
                while (fieldsObj.Field.Take(i).Any(field => field.Name == fieldsObj.Field[i].Name))
                {
                    fieldsObj.Field[i].Name = AppendExtraCharToTag(fieldsObj.Field[i].Name);
                }
            }
            return fieldsObj;
        }

        private static FieldType createField(string name)
        {
            FieldType fieldObj = new FieldType();
            // Every non-letter in the name becomes "x" before "_Header" is appended, while the
            // data field keeps the column name unchanged; "Qty 2" becomes field "Qtyxx_Header"
            // bound to "Qty 2".
            fieldObj.Name = FilterTagName(name) + "_Header"; //Append _Header to avoid name conflicts
            fieldObj.Items = new object[] { name };
            fieldObj.ItemsElementName = new DataFieldPropertiesType[] { DataFieldPropertiesType.DataField };
            return fieldObj;
        }

        /// <summary>
        /// Get the report items within an RDLC report if they exist, else create them
        /// </summary>
        /// <param name="report">RDLC report object</param>
        /// <returns></returns>
        public static ReportItemsType GetReportItems(Report report)
        {
            BodyType bodyObj = GetBody(report);
            ReportItemsType reportItemsObj = (ReportItemsType)FindItemInArray(bodyObj.Items, typeof(ReportItemsType));
            if (reportItemsObj == null)
            {
                 reportItemsObj = new ReportItemsType();
                 // A new ReportItems element is appended to the end of Items, with its element
                 // name appended to the end of ItemsElementName, so the two parallel arrays stay
                 // aligned.
                 bodyObj.Items = AddObjectToList(bodyObj.Items, reportItemsObj).ToArray();
                 if (bodyObj.ItemsElementName != null)
                 {
                     List<BodyTypeChoice> list = bodyObj.ItemsElementName.ToList<BodyTypeChoice>();
                     list.Add(BodyTypeChoice.ReportItems);
                     bodyObj.ItemsElementName = list.ToArray();
                 }
                 else
                 {
                     bodyObj.ItemsElementName = new BodyTypeChoice[] { BodyTypeChoice.ReportItems };
                 }
            }
            return reportItemsObj;
        }

        /// <summary>
        /// Get the body section of an RDLC report if it exists, else create it
        /// </summary>
        /// <param name="report">RDLC report object</param>
        /// <returns></returns>
        public static BodyType GetBody(Report report)
        {
            BodyType bodyObj = (BodyType)FindItemInArray(report.Items, typeof(BodyType));
            if (bodyObj == null)
            {
                bodyObj = new BodyType();
                // The body is appended to Items and its element name to ItemsElementName in
                // matching positions so that serialization pairs them correctly.
                report.Items = AddObjectToList(report.Items, bodyObj).ToArray();
                if (report.ItemsElementName != null)
                {
                    List<ReportType> list = report.ItemsElementName.ToList<ReportType>();
                    list.Add(ReportType.Body);
                    report.ItemsElementName = list.ToArray();
                }
                else
                {
                    report.ItemsElementName = new ReportType[] { ReportType.Body };
                }
            }
            return bodyObj;
        }

        /// <summary>
        /// Get embedded images section of an RDLC report if it exists, else create it
        /// </summary>
        /// <param name="report">RDLC report object</param>
        /// <returns></returns>
        public static EmbeddedImagesType GetEmbeddedImages(Report report)
        {
            EmbeddedImagesType embeddedImagesObj = (EmbeddedImagesType)FindItemInArray(report.Items, typeof(EmbeddedImagesType));
            if (embeddedImagesObj == null)
            {
                 embeddedImagesObj = new EmbeddedImagesType();
                 // The new section is appended to Items with its choice appended to
                 // ItemsElementName in step so that both arrays stay the same length.
                 report.Items = AddObjectToList(report.Items, embeddedImagesObj).ToArray();
                 if (report.ItemsElementName != null)
                 {
                     List<ReportType> list = report.ItemsElementName.ToList<ReportType>();
                     list.Add(ReportType.EmbeddedImages);
                     report.ItemsElementName = list.ToArray();
                 }
                 else
                 {
                     report.ItemsElementName = new ReportType[] { ReportType.EmbeddedImages };
                 }
            }
            return embeddedImagesObj;
        }

        /// <summary>
        /// Create an embedded image object
        /// </summary>
        /// <param name="name"></param>
        /// <param name="ImageData"></param>
        /// <param name="MIMEType"></param>
        /// <returns></returns>
        public static EmbeddedImageType CreateEmbeddedImage(string name, string ImageData, string MIMEType)
        {
            EmbeddedImageType embeddedImageObj = new EmbeddedImageType();
            embeddedImageObj.Name = name;
            embeddedImageObj.Items = new object[] { "image/" + MIMEType, ImageData };
            embeddedImageObj.ItemsElementName = new EmbeddedImageTypeChoice[] { EmbeddedImageTypeChoice.MIMEType, EmbeddedImageTypeChoice.ImageData };
            return embeddedImageObj;
        }

        /// <summary>
        /// Add an embedded image to an RDLC report
        /// </summary>
        /// <param name="report">RDLC report</param>
        /// <param name="embeddedImage">Image object</param>
        public static void AddEmbeddedImage(Report report, EmbeddedImageType embeddedImage)
        {
            EmbeddedImagesType embeddedImages = GetEmbeddedImages(report);
            // A newly created EmbeddedImages section has a null EmbeddedImage array, which starts
            // an empty list.
            List<EmbeddedImageType> embeddedImageList = (embeddedImages.EmbeddedImage ?? new EmbeddedImageType[0]).ToList<EmbeddedImageType>();
            embeddedImageList.Add(embeddedImage);
            embeddedImages.EmbeddedImage = embeddedImageList.ToArray();
        }

        /// <summary>
        /// Find the first object in an object array of a specified type
        /// </summary>
        /// <param name="items">Object array</param>
        /// <param name="type">Type to search for</param>
        /// <returns></returns>
        public static object FindItemInArray(object[] items, Type type)
        {
            if (items == null)
            {
                return null;
            }
            else
            {
                object obj = null;
                foreach (object item in items)
                {
                    // The type must match exactly; subclasses of the requested type are not found.
                    // A null entry in the array throws here.
                    if (item.GetType() == type)
                    {
                        obj = item;
                        break;
                    }
                }
                return obj;
            }
        }

        /// <summary>
        /// Add an object to an object array
        /// </summary>
        /// <param name="objectArray"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static List<object> AddObjectToList(object[] objectArray, object obj)
        {
            List<object> objList;
            if (objectArray == null)
            {
                objList = new List<object>();
            }
            else
            {
                objList = objectArray.ToList<object>();
            }
            objList.Add(obj);
            return objList;
        }
        /// <summary>
        /// Replace an object in an object array
        /// </summary>
        /// <param name="objectArray"></param>
        /// <param name="objToReplace"></param>
        /// <param name="newObj"></param>
        /// <returns></returns>
        public static object[] ReplaceItemInArray(object[] objectArray, object objToReplace, object newObj)
        {
            List<object> objList = objectArray.ToList<object>();
            // Only the first occurrence by Equals is replaced, at its original index; if the
            // object is absent, the original array is returned unchanged.
            if (objList.Contains(objToReplace))
            {
                int objIndex = objList.IndexOf(objToReplace);
                objList.Remove(objToReplace);
                objList.Insert(objIndex, newObj);
                return objList.ToArray();
            }
            else
            {
                return objectArray;
            }
        }
        /// <summary>
        /// Replace illegal characters in a tag name
        /// </summary>
        /// <param name="originalName"></param>
        /// <returns></returns>
        public static string FilterTagName(string originalName)
        {
            // Digits, spaces and underscores are all replaced too, so "A_1" becomes "Axx".
            return Regex.Replace(originalName, "[^a-zA-Z]", "x");
        }
        /// <summary>
        /// Append an extra character to the end of a field name
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static string AppendExtraCharToTag(string tagName)
        {
            return tagName + "x";
        }
        /// <summary>
        /// Remove the inches tag from an RDLC dimension string
        /// </summary>
        /// <param name="reportDimension"></param>
        /// <returns></returns>
        public static float RemoveInches(string reportDimension)
        {
            try
            {
                // Any parse failure, including a null argument, is reported as 0 instead of an
                // exception, so a bad dimension cannot be told apart from zero.
                return float.Parse(reportDimension.Replace("in", ""), CultureInfo.InvariantCulture.NumberFormat);
            }
            catch
            {
                return 0.0f;
            }
        }
        /// <summary>
        /// Remove the inches tag from an RDLC dimension object
        /// </summary>
        /// <param name="reportDimension"></param>
        /// <returns></returns>
        public static float RemoveInches(object reportDimension)
        {
            // A dimension in another unit, such as "5cm", throws instead of reading as 0.
            return float.Parse(reportDimension.ToString().Replace("in", ""), CultureInfo.InvariantCulture.NumberFormat);
        }
        /// <summary>
        /// Remove the pt tag from a RDLC dimension object
        /// </summary>
        /// <param name="pointString"></param>
        /// <returns></returns>
        public static int RemovePt(object pointString)
        {
            try
            {
                // Fractions are cut off: "10.5pt" gives 10.
                return (int)float.Parse(pointString.ToString().Replace("pt", ""), CultureInfo.InvariantCulture.NumberFormat);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Get and RDLC dimension string in pt from a float
        /// </summary>
        /// <param name="inches"></param>
        /// <returns></returns>
        public static string GetPtStr(float inches)
        {
            // The value is formatted as given and labelled "pt", with no conversion from inches.
            return inches.ToString(CultureInfo.InvariantCulture.NumberFormat) + "pt";
        }
        /// <summary>
        /// Get and RDLC dimension string in inches from a float
        /// </summary>
        /// <param name="inches"></param>
        /// <returns></returns>
        public static string GetInchesStr(float inches)
        {
            return inches.ToString(CultureInfo.InvariantCulture.NumberFormat) + "in";
        }
        /// <summary>
        /// Get a number to invariant culture
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string GetNumber(object number)
        {
            if (number is string)
            {
                number = RemoveInches(number);
            }
            // A string first becomes a float through RemoveInches; any other boxed value must
            // already be a float, or the cast throws.
            return ((float)number).ToString(CultureInfo.InvariantCulture.NumberFormat);
        }
        /// <summary>
        /// Convert inches measurements of space to pixels
        /// </summary>
        /// <param name="inches"></param>
        /// <returns></returns>
        public static int InchesToPixels(float inches)
        {
            // Horizontal DPI is used for both width and height; at 96 DPI, 2.5 inches gives 240
            // pixels.
            return (int)Math.Round(inches * SystemDPI);
        }
        //Get the current system DPI
        private static float getSystemDPI(bool isWidth)
        {
            // The DPI comes from a temporary form's graphics context.
            Form form = new Form();
            Graphics graphics = form.CreateGraphics();
            float dpi;
            if (isWidth)
            {
                dpi = graphics.DpiX;
            }
            else
            {
                dpi = graphics.DpiY;
            }
            graphics.Dispose();
            form.Dispose();
            return dpi;
        }
        //Resize the font so it can fit within the dimensions of its text box
        public static void FitFontToTextBox(TextboxType textBox)
        {
            // Width, Height, Style and Value must all be present, because a missing choice gives
            // index -1 and Items[-1] throws.
            int widthIndex = Array.IndexOf(textBox.ItemsElementName, TextBoxTypeChoice.Width);
            int width = InchesToPixels(RemoveInches(textBox.Items[widthIndex]));     
            int heightIndex = Array.IndexOf(textBox.ItemsElementName, TextBoxTypeChoice.Height);
            int height = InchesToPixels(RemoveInches(textBox.Items[heightIndex]));
            int styleIndex = Array.IndexOf(textBox.ItemsElementName, TextBoxTypeChoice.Style);
            StyleType styleType = (StyleType)textBox.Items[styleIndex];
            int valueIndex = Array.IndexOf(textBox.ItemsElementName, TextBoxTypeChoice.Value);
            string text = textBox.Items[valueIndex].ToString();
            // Without a FontSize entry the text is measured at RDL's default size, 10pt.
            int textSize = 10;
            string textFont = "";
            FontStyle fontStyle = FontStyle.Regular;
            object fontSize = null;
            //Setup Font
            for (int i = 0; i < styleType.ItemsElementName.Length; i++)
            {
                if (styleType.ItemsElementName[i] == StyleTypeChoice.FontSize)
                {
                    textSize = RemovePt(styleType.Items[i]);
                    fontSize = styleType.Items[i];
                }
                else if (styleType.ItemsElementName[i] == StyleTypeChoice.FontStyle)
                {
                    // RDL's "Normal" is FontStyle.Regular; any other text must match a
                    // System.Drawing.FontStyle name, such as "Italic", or Enum.Parse throws.
                    fontStyle = styleType.Items[i].ToString() == "Normal" ? FontStyle.Regular : (FontStyle)Enum.Parse(typeof(FontStyle), styleType.Items[i].ToString());
                }
                else if (styleType.ItemsElementName[i] == StyleTypeChoice.FontFamily)
                {
                    textFont = styleType.Items[i].ToString();
                }
            }
            //Reduce font size until text fits within textbox
            Font font;
            Size size;
            bool isCorrectFontSize = true;
            do
            {
                font = new Font(textFont, textSize, fontStyle);
                size = TextRenderer.MeasureText(text, font);
                font.Dispose();
                // Each step reduces the size by one point, down to 1pt for text that never fits.
                // The original size entry is rewritten only when a reduction happened, and the
                // replacement is found by reference to the original size object.
                if ((width < size.Width || height < size.Height) && textSize > 1)
                {
                    isCorrectFontSize = false;
                    textSize--;
                }
                else
                {
                    if (!isCorrectFontSize)
                    {
                        // If no FontSize entry existed, fontSize is null and ReplaceItemInArray
                        // finds no match, so the style is left unchanged.
                        styleType.Items = RdlcReportOperations.ReplaceItemInArray(styleType.Items, fontSize, textSize.ToString(CultureInfo.InvariantCulture.NumberFormat) + "pt");
                    }
                    isCorrectFontSize = true;
                }
            }
            while (!isCorrectFontSize);
        }
        /// <summary>
        /// Static fields initialize in textual order, but REPORT_MARGIN_OFFSET is a const and is
        /// inlined, so it is already 0.25 here.
        /// </summary>
        public static readonly String ReportMarginOffsetString = GetInchesStr(REPORT_MARGIN_OFFSET);
        /// <summary>
        /// DPI is read once when the class is first used and is not refreshed if the display
        /// settings change later.
        /// </summary>
        public static readonly float SystemDPI = getSystemDPI(true);
        public static readonly float SystemDPI_X = SystemDPI;
        public static readonly float SystemDPI_Y = getSystemDPI(false);
        public const float REPORT_MARGIN_OFFSET = 0.25f;
    }
}
