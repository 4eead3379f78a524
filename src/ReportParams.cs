using Microsoft.Reporting.WinForms;

namespace ReportGenerator
{
	/// <summary>
	/// What the render thread of MainForm needs to render a report.
	/// </summary>
	public struct ReportParams
	{
		public string format;
		public string deviceInfo;
		public CreateStreamCallback createStream;
		public LocalReport localReport;
	}
}
