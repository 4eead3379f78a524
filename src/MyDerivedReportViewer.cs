using System.Threading;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace ReportGenerator
{
	public class MyDerivedReportViewer : ReportViewer
	{
		/// <summary>
		/// Pumps window messages until the viewer's report has the given number of pages.
		/// </summary>
		public void WaitForPageCountTotal(int pageCountTotal)
		{
			while (this.LocalReport.GetTotalPages() < pageCountTotal)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
