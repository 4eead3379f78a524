// Stand-in for the report viewer's local report (Microsoft.Reporting.WinForms.LocalReport), which
// no registry here serves. It reads the RDL definitions it is given and lays them out plainly:
// a page for each page-break rectangle of the main report, holding the text boxes, the table
// headers and one line per data row of the subreports placed on it, and the page footer with its
// page-number expression. Processing happens once per loaded definition; renders reuse it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
	public class LocalReport
	{
		private static readonly XNamespace Rdl = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";

		private XDocument _mainDefinition;
		private readonly Dictionary<string, XDocument> _subreports = new Dictionary<string, XDocument>();
		private List<List<string[]>> _pages;

		public event SubreportProcessingEventHandler SubreportProcessing;

		/// <summary>Page size of the main report in inches.</summary>
		internal float PageWidth { get; private set; }
		internal float PageHeight { get; private set; }

		public void LoadReportDefinition(Stream report)
		{
			_mainDefinition = XDocument.Load(report);
			_pages = null;
		}

		public void LoadSubreportDefinition(string reportName, Stream report)
		{
			_subreports[reportName] = XDocument.Load(report);
			_pages = null;
		}

		/// <summary>The number of pages; 0 while no report definition is loaded.</summary>
		public int GetTotalPages()
		{
			return _mainDefinition == null ? 0 : Pages.Count;
		}

		/// <summary>The processed pages, each a list of lines, each line a list of cells.</summary>
		internal List<List<string[]>> Pages
		{
			get
			{
				lock (_subreports)
				{
					if (_pages == null)
					{
						_pages = process();
					}
					return _pages;
				}
			}
		}

		public byte[] Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
		{
			warnings = new Warning[0];
			// Only PageWidth and PageHeight are read from the device info here, so margins and
			// other settings are ignored, while ReportViewer honours them; a null deviceInfo makes
			// XElement.Parse throw, whereas ReportViewer falls back to its defaults.
			XElement info = XElement.Parse(deviceInfo);
			float width = inches((string)info.Element("PageWidth"), PageWidth);
			float height = inches((string)info.Element("PageHeight"), PageHeight);
			List<List<string[]>> pages = Pages;
			if (format == "PDF")
			{
				PageWriters.WritePdf(createStream("Report", "pdf", null, "application/pdf", false), pages, width, height);
			}
			else if (format == "Excel")
			{
				PageWriters.WriteSpreadsheet(createStream("Report", "xls", null, "application/vnd.ms-excel", false), pages);
			}
			else
			{
				// This stub renders any format other than PDF and Excel as EMF pages, unlike
				// ReportViewer, which rejects an unknown format name.
				for (int i = 0; i < pages.Count; i++)
				{
					PageWriters.WriteEmf(createStream("Report" + (i + 1), "emf", null, "image/emf", true), pages[i], width, height);
				}
			}
			return null;
		}

		private List<List<string[]>> process()
		{
			if (_mainDefinition == null)
			{
				throw new InvalidOperationException("The report definition has not been specified.");
			}
			XElement report = _mainDefinition.Root;
			PageWidth = inches((string)report.Element(Rdl + "PageWidth"), 8.5f);
			PageHeight = inches((string)report.Element(Rdl + "PageHeight"), 11f);

			List<List<string[]>> pages = new List<List<string[]>>();
			pages.Add(new List<string[]>());
			foreach (XElement item in bodyItems(report))
			{
				if (item.Name == Rdl + "Rectangle" && (string)item.Element(Rdl + "PageBreakAtStart") == "true")
				{
					pages.Add(new List<string[]>());
				}
				else if (item.Name == Rdl + "Subreport")
				{
					pages[pages.Count - 1].AddRange(processSubreport((string)item.Element(Rdl + "ReportName")));
				}
			}

			XElement footer = report.Element(Rdl + "PageFooter");
			for (int i = 0; i < pages.Count && footer != null; i++)
			{
				foreach (XElement textbox in footer.Descendants(Rdl + "Textbox"))
				{
					pages[i].Add(new string[] { evaluate((string)textbox.Element(Rdl + "Value"), null, i + 1, pages.Count) });
				}
			}
			return pages;
		}

		private List<string[]> processSubreport(string reportName)
		{
			XDocument definition;
			if (!_subreports.TryGetValue(reportName, out definition))
			{
				throw new InvalidOperationException("The definition of the subreport '" + reportName + "' has not been specified.");
			}
			List<string> dataSetNames = definition.Root.Descendants(Rdl + "DataSet").Select(d => (string)d.Attribute("Name")).ToList();
			SubreportProcessingEventArgs args = new SubreportProcessingEventArgs(reportName, dataSetNames);
			if (SubreportProcessing != null)
			{
				SubreportProcessing(this, args);
			}
			Dictionary<string, DataTable> data = new Dictionary<string, DataTable>();
			foreach (string name in dataSetNames)
			{
				ReportDataSource source = args.DataSources.FirstOrDefault(s => s.Name == name);
				if (source == null || source.Value == null)
				{
					throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + name + "'.");
				}
				data[name] = source.Value;
			}

			List<string[]> lines = new List<string[]>();
			foreach (XElement item in bodyItems(definition.Root))
			{
				if (item.Name == Rdl + "Textbox")
				{
					lines.Add(new string[] { evaluate((string)item.Element(Rdl + "Value"), null, 0, 0) });
				}
				else if (item.Name == Rdl + "Table")
				{
					foreach (XElement row in item.Element(Rdl + "Header").Descendants(Rdl + "TableRow"))
					{
						lines.Add(cells(row, null));
					}
					DataTable table = data[(string)item.Element(Rdl + "DataSetName")];
					foreach (DataRow dataRow in table.Rows)
					{
						foreach (XElement row in item.Element(Rdl + "Details").Descendants(Rdl + "TableRow"))
						{
							lines.Add(cells(row, dataRow));
						}
					}
				}
			}
			return lines;
		}

		private static IEnumerable<XElement> bodyItems(XElement report)
		{
			XElement items = report.Element(Rdl + "Body").Element(Rdl + "ReportItems");
			return items == null ? Enumerable.Empty<XElement>() : items.Elements();
		}

		private static string[] cells(XElement row, DataRow dataRow)
		{
			return row.Descendants(Rdl + "Textbox").Select(t => evaluate((string)t.Element(Rdl + "Value"), dataRow, 0, 0)).ToArray();
		}

		/// <summary>
		/// Evaluates the expressions the project writes: literals, =Fields!Name.Value,
		/// Globals.PageNumber and Globals.TotalPages, joined with &amp;.
		/// </summary>
		private static string evaluate(string value, DataRow row, int page, int totalPages)
		{
			if (value == null || !value.StartsWith("="))
			{
				return value ?? "";
			}
			string result = "";
			foreach (string part in value.Substring(1).Split('&').Select(p => p.Trim()))
			{
				if (part.Length > 1 && part.StartsWith("\"") && part.EndsWith("\""))
				{
					result += part.Substring(1, part.Length - 2);
				}
				else if (part.StartsWith("Fields!") && part.EndsWith(".Value") && row != null)
				{
					result += row[part.Substring(7, part.Length - 13)].ToString();
				}
				else if (part == "Globals.PageNumber")
				{
					result += page;
				}
				else if (part == "Globals.TotalPages")
				{
					result += totalPages;
				}
				else
				{
					// Anything not recognised, including the full Visual Basic expressions that
					// ReportViewer evaluates, is appended here as its raw text.
					result += part;
				}
			}
			return result;
		}

		private static float inches(string size, float defaultSize)
		{
			float value;
			if (size != null && float.TryParse(size.Replace("in", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value > 0)
			{
				return value;
			}
			return defaultSize;
		}
	}
}
