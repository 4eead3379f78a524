// Stand-in for the report viewer's renderers, which no registry here serves: it writes the laid
// out pages as a minimal PDF, as a spreadsheet (SpreadsheetML, one row a line), or as one EMF
// picture a page holding the lines as text records and, drawn with a pen, as the outlines of
// their letters.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
	internal static class PageWriters
	{
		/// <summary>
		/// The margin is fixed at half an inch for PDF and EMF, instead of being taken from the
		/// report or the device info as ReportViewer does.
		/// </summary>
		internal const float Margin = 0.5f;
		internal const float FontSize = 10f;
		internal const float LineHeight = 14f;

		internal static string Line(string[] cells)
		{
			return string.Join("   ", cells);
		}

		public static void WritePdf(Stream stream, List<List<string[]>> pages, float width, float height)
		{
			Encoding latin1 = Encoding.GetEncoding(28591);
			List<long> offsets = new List<long>();
			MemoryStream pdf = new MemoryStream();
			Action<string> write = text => { byte[] bytes = latin1.GetBytes(text); pdf.Write(bytes, 0, bytes.Length); };
			Action<int, string> writeObject = (number, body) => { offsets.Add(pdf.Position); write(number + " 0 obj\n" + body + "\nendobj\n"); };

			write("%PDF-1.4\n");
			string kids = "";
			for (int i = 0; i < pages.Count; i++)
			{
				kids += (4 + 2 * i) + " 0 R ";
			}
			writeObject(1, "<< /Type /Catalog /Pages 2 0 R >>");
			writeObject(2, "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
			writeObject(3, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
			for (int i = 0; i < pages.Count; i++)
			{
				StringBuilder content = new StringBuilder();
				content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1} TL {2} {3} Td\n", FontSize, LineHeight, Margin * 72, (height - Margin) * 72 - FontSize);
				foreach (string[] line in pages[i])
				{
					// Each line becomes one run of Helvetica text at the left margin, without the
					// positions, fonts or styles of the report items that ReportViewer's PDF
					// renderer keeps.
					content.Append("(" + Line(line).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T*\n");
				}
				content.Append("ET");
				writeObject(4 + 2 * i, string.Format(CultureInfo.InvariantCulture,
					"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
					width * 72, height * 72, 5 + 2 * i));
				writeObject(5 + 2 * i, "<< /Length " + latin1.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
			}
			long xref = pdf.Position;
			write("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
			foreach (long offset in offsets)
			{
				write(offset.ToString("D10") + " 00000 n \n");
			}
			write("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			pdf.WriteTo(stream);
		}

		public static void WriteSpreadsheet(Stream stream, List<List<string[]>> pages)
		{
			const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.CloseOutput = false;
			using (XmlWriter writer = XmlWriter.Create(stream, settings))
			{
				writer.WriteStartDocument();
				writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				writer.WriteStartElement("Workbook", ss);
				writer.WriteAttributeString("xmlns", "ss", null, ss);
				writer.WriteStartElement("Worksheet", ss);
				writer.WriteAttributeString("Name", ss, "Report");
				writer.WriteStartElement("Table", ss);
				// Lines from every page go into the one worksheet, one row per line, as
				// SpreadsheetML XML under the xls extension, whereas ReportViewer's Excel renderer
				// writes a binary workbook.
				foreach (List<string[]> page in pages)
				{
					foreach (string[] line in page)
					{
						writer.WriteStartElement("Row", ss);
						foreach (string cell in line)
						{
							writer.WriteStartElement("Cell", ss);
							writer.WriteStartElement("Data", ss);
							writer.WriteAttributeString("Type", ss, "String");
							writer.WriteString(cell);
							writer.WriteEndElement();
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
				}
				writer.WriteEndDocument();
			}
		}

		/// <summary>
		/// A header record, a black pen (object 1), for each line an EMR_EXTTEXTOUTW record and its
		/// letters' flattened outlines as EMR_MOVETOEX and EMR_LINETO records, and the end record, in
		/// device units of a 96 dpi reference device the size of the page.
		/// </summary>
		public static void WriteEmf(Stream stream, List<string[]> page, float width, float height)
		{
			int pixelWidth = (int)(width * 96), pixelHeight = (int)(height * 96);
			List<byte[]> records = new List<byte[]>();
			records.Add(record(38, 1, 0, 1, 0, 0));
			records.Add(record(37, 1));
			int y = (int)(Margin * 96);
			foreach (string[] line in page)
			{
				string text = Line(line);
				int stringBytes = (text.Length * 2 + 3) / 4 * 4;
				MemoryStream record = new MemoryStream();
				BinaryWriter w = new BinaryWriter(record);
				w.Write(84); w.Write(76 + stringBytes + 4 * text.Length);
				writeRect(w, 0, 0, pixelWidth - 1, pixelHeight - 1);
				w.Write(1); w.Write(1f); w.Write(1f);
				w.Write((int)(Margin * 96)); w.Write(y);
				w.Write(text.Length); w.Write(76); w.Write(0);
				writeRect(w, 0, 0, -1, -1);
				w.Write(76 + stringBytes);
				w.Write(Encoding.Unicode.GetBytes(text));
				w.Write(new byte[stringBytes - text.Length * 2]);
				for (int i = 0; i < text.Length; i++)
				{
					w.Write(8);
				}
				records.Add(record.ToArray());
				// The picture holds only these text lines and their outlines, not the report's
				// boxes, table borders or images that ReportViewer's EMF renderer draws.
				addOutlines(records, text, new PointF(Margin * 96, y));
				y += (int)(LineHeight * 96 / 72);
			}

			int size = 88 + 20;
			foreach (byte[] record in records)
			{
				size += record.Length;
			}
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(1); writer.Write(88);
			writeRect(writer, 0, 0, pixelWidth - 1, pixelHeight - 1);
			writeRect(writer, 0, 0, (int)(width * 2540), (int)(height * 2540));
			writer.Write(0x464D4520); writer.Write(0x10000); writer.Write(size); writer.Write(records.Count + 2);
			writer.Write((short)2); writer.Write((short)0);
			writer.Write(0); writer.Write(0); writer.Write(0);
			writer.Write(pixelWidth); writer.Write(pixelHeight);
			writer.Write((int)(width * 25.4)); writer.Write((int)(height * 25.4));
			foreach (byte[] record in records)
			{
				writer.Write(record);
			}
			writer.Write(14); writer.Write(20); writer.Write(0); writer.Write(16); writer.Write(20);
			writer.Flush();
		}

		/// <summary>Each figure of the text's flattened outline, from its first point round to it again.</summary>
		private static void addOutlines(List<byte[]> records, string text, PointF origin)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddString(text, FontFamily.GenericSansSerif, 0, FontSize * 96 / 72, origin, StringFormat.GenericDefault);
				path.Flatten();
				if (path.PointCount == 0)
				{
					return;
				}
				PointF[] points = path.PathPoints;
				byte[] types = path.PathTypes;
				PointF first = points[0];
				for (int i = 0; i < points.Length; i++)
				{
					if ((types[i] & (byte)PathPointType.PathTypeMask) == (byte)PathPointType.Start)
					{
						first = points[i];
						records.Add(record(27, (int)points[i].X, (int)points[i].Y));
					}
					else
					{
						records.Add(record(54, (int)points[i].X, (int)points[i].Y));
					}
					if (i == points.Length - 1 || (types[i + 1] & (byte)PathPointType.PathTypeMask) == (byte)PathPointType.Start)
					{
						records.Add(record(54, (int)first.X, (int)first.Y));
					}
				}
			}
		}

		private static byte[] record(int type, params int[] values)
		{
			MemoryStream record = new MemoryStream();
			BinaryWriter w = new BinaryWriter(record);
			w.Write(type); w.Write(8 + 4 * values.Length);
			foreach (int value in values)
			{
				w.Write(value);
			}
			return record.ToArray();
		}

		private static void writeRect(BinaryWriter writer, int left, int top, int right, int bottom)
		{
			writer.Write(left); writer.Write(top); writer.Write(right); writer.Write(bottom);
		}
	}
}
