/*
 * Builds small report definitions as XML, deserializes them and converts them into RDLC reports
 * through the format wrapper and the single-report creator, then checks the data tables, text
 * boxes, fonts and embedded images that result. The convert helper puts the given items into one
 * report named R on a fixed 8.5 by 11 inch page. It returns the RDLC report and also hands back
 * the creator, whose GridTables holds the tables built from CSV data. The item and fontSize
 * helpers read one value out of the RDLC choice arrays by looking up its element name first.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ReportGenerator.Rdlc;
using ReportGenerator.ZenlelixReports;
using Xunit;

namespace ReportGenerator.Tests
{
	public class ConversionTests
	{
		private static Report convert(string reportItems, out ZenlelixSingleReportCreator creator)
		{
			string xml = "<Zenlelix_Reports><PageWidth>8.5in</PageWidth><PageHeight>11in</PageHeight><Report Name=\"R\">" + reportItems + "</Report></Zenlelix_Reports>";
			Zenlelix_Reports reports = (Zenlelix_Reports)new XmlSerializer(typeof(Zenlelix_Reports)).Deserialize(new StringReader(xml));
			ZenlelixReportFormatWrapper wrapper = new ZenlelixReportFormatWrapper(reports);
			creator = new ZenlelixSingleReportCreator();
			return creator.CreateRDLCReport(wrapper.GetAllReports()[0], wrapper);
		}

		[Fact]
		public void CsvDataKeepsQuotedCommasDropsBlankLinesAndNumbersRepeatedColumns()
		{
			// Twelve identical Name columns followed by a quoted header holding a space and a
			// dollar sign, so both the numbering of repeats and the renaming of odd characters are
			// exercised.
			string header = string.Join(",", Enumerable.Repeat("Name", 12)) + ",\"Unit $\"";
			ZenlelixSingleReportCreator creator;
			// The data mixes LF and CRLF endings, has two blank lines before the last row and ends
			// in a newline; only the two real rows are expected to survive.
			convert("<Table Name=\"T\"><Top>1in</Top><Left>1in</Left><Data>" + header + "\n\"a, b\",2\r\n\n\nc,4\n</Data></Table>", out creator);

			DataTable table = creator.GridTables.Tables.Cast<DataTable>().Single();
			// The expected table name is the report name R followed by the table name T.
			Assert.Equal("RT", table.TableName);
			string[] columns = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
			// Repeats are numbered from the second one: Name, Name_1, Name_2 and so on up to
			// Name_11 at index 11.
			Assert.Equal(new[] { "Name", "Name_1", "Name_2" }, columns.Take(3));
			Assert.Equal("Name_11", columns[11]);
			// The expected name has an x for each character of the quoted header that is not a
			// letter: the two quotes, the space and the dollar sign.
			Assert.Equal("xUnitxxx", columns[12]);
			Assert.Equal(2, table.Rows.Count);
			// A comma inside quotes stays part of the field rather than splitting it.
			Assert.Equal("a, b", table.Rows[0][0]);
			Assert.Equal("4", table.Rows[1][1]);
		}

		[Fact]
		public void TextBoxesGetUniqueNamesRaisedTopsAndNoNegativeLeft()
		{
			string style = "<Style><FontFamily>DejaVu Sans</FontFamily><FontSize>10pt</FontSize></Style>";
			ZenlelixSingleReportCreator creator;
			// Two boxes share the name Title and a third has a space and a digit in its name; the
			// first box's left is negative and the second box's top is near the page top.
			Report report = convert(
				"<Textbox Name=\"Title\"><Value>A</Value><Top>1in</Top><Left>-1in</Left><Width>2in</Width><Height>0.5in</Height>" + style + "</Textbox>" +
				"<Textbox Name=\"Title\"><Value>B</Value><Top>0.1in</Top><Left>2in</Left><Width>2in</Width><Height>0.5in</Height>" + style + "</Textbox>" +
				"<Textbox Name=\"Total 1\"><Value>C</Value><Top>2in</Top><Left>0in</Left><Width>2in</Width><Height>0.5in</Height>" + style + "</Textbox>", out creator);

			Rdlc.TextboxType[] boxes = RdlcReportOperations.GetReportItems(report).Items.Cast<Rdlc.TextboxType>().ToArray();
			// The duplicate gets an x appended, and in Total 1 the space and the digit each become
			// an x.
			Assert.Equal(new[] { "Title", "Titlex", "Totalxx" }, boxes.Select(b => b.Name));
			// Tops are expected 0.25in higher than given and never below zero, so 1in gives 0.75in
			// and 0.1in gives 0in; the left of -1in becomes 0in.
			Assert.Equal("0.75in", item(boxes[0], Rdlc.TextBoxTypeChoice.Top));
			Assert.Equal("0in", item(boxes[0], Rdlc.TextBoxTypeChoice.Left));
			Assert.Equal("0in", item(boxes[1], Rdlc.TextBoxTypeChoice.Top));
			Assert.Equal("2in", item(boxes[1], Rdlc.TextBoxTypeChoice.Left));
		}

		[Fact]
		public void TextBoxFontsFitWithoutASizeWithFractionsNormalStyleAndTextThatNeverFits()
		{
			// Width fills {0} and extra style elements fill {1}; the three boxes have no font
			// size, a fractional size with Normal style, and a width too narrow for any text.
			string box = "<Textbox Name=\"B\"><Value>Some text</Value><Top>1in</Top><Left>1in</Left><Width>{0}</Width><Height>0.5in</Height><Style><FontFamily>DejaVu Sans</FontFamily>{1}</Style></Textbox>";
			ZenlelixSingleReportCreator creator;
			Report report = convert(
				string.Format(box, "2in", "") +
				string.Format(box, "2in", "<FontSize>10.5pt</FontSize><FontStyle>Normal</FontStyle>") +
				string.Format(box, "0.01in", "<FontSize>10pt</FontSize>"), out creator);

			Rdlc.TextboxType[] boxes = RdlcReportOperations.GetReportItems(report).Items.Cast<Rdlc.TextboxType>().ToArray();
			// A box without a font size must still be converted.
			Assert.Equal(3, boxes.Length);
			Assert.Equal("10.5pt", fontSize(boxes[1]));
			// Text that cannot fit even at the smallest size is expected to end at 1pt.
			Assert.Equal("1pt", fontSize(boxes[2]));
		}

		[Fact]
		public void BlankTableDataLeavesTheTableOutAndAnImageFileWithoutExtensionIsEmbedded()
		{
			// Renames the sample logo.png to logo so that the image file has no extension.
			string image = Path.Combine(Ui.CopySamples(), "logo");
			File.Move(image + ".png", image);
			FileKeeperSingleton keeper = FileKeeperSingleton.Instance;
			ZenlelixSingleReportCreator creator;
			Report report = convert(
				"<Table Name=\"T\"><Top>1in</Top><Left>1in</Left><Width>4in</Width><Height>1in</Height><Data><![CDATA[\n\n]]></Data></Table>" +
				"<Image Name=\"L\"><Value>" + image + "</Value><Top>1in</Top><Left>1in</Left><Width>1in</Width><Height>1in</Height></Image>", out creator);

			// Table data that holds only newlines must produce no data table at all.
			Assert.Empty(creator.GridTables.Tables);
			// Only the image is expected among the report items, so the blank table was left out
			// entirely.
			Assert.IsType<Rdlc.ImageType>(RdlcReportOperations.GetReportItems(report).Items.Single());
			// The single embedded image's second item must be a non-empty string.
			Assert.NotEmpty((string)RdlcReportOperations.GetEmbeddedImages(report).EmbeddedImage.Single().Items[1]);
		}

		[Fact]
		public void OperationsAddTheFirstEmbeddedImageAndKeepFieldNamesApart()
		{
			Report report = new Report();
			// The report starts without any embedded images, so adding one must create the
			// collection holding it.
			RdlcReportOperations.AddEmbeddedImage(report, RdlcReportOperations.CreateEmbeddedImage("L", "", "png"));
			Assert.Equal("L", RdlcReportOperations.GetEmbeddedImages(report).EmbeddedImage.Single().Name);

			// These names differ only in spaces, digits and a dash, yet must give three distinct
			// field names.
			FieldsType fields = RdlcReportOperations.CreateFields(new System.Collections.Generic.List<string> { "Qty 1", "Qty 2", "Qty-3" });
			Assert.Equal(3, fields.Field.Select(f => f.Name).Distinct().Count());
		}

		private static object fontSize(Rdlc.TextboxType box)
		{
			Rdlc.StyleType style = (Rdlc.StyleType)item(box, Rdlc.TextBoxTypeChoice.Style);
			// The style's items and their element names are parallel arrays; if FontSize is
			// absent, IndexOf gives -1 and the indexer throws.
			return style.Items[System.Array.IndexOf(style.ItemsElementName, Rdlc.StyleTypeChoice.FontSize)];
		}

		private static object item(Rdlc.TextboxType box, Rdlc.TextBoxTypeChoice choice)
		{
			return box.Items[System.Array.IndexOf(box.ItemsElementName, choice)];
		}
	}
}
