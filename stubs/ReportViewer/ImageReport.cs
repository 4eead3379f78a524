// Stand-in for the report viewer's image renderer class, which no registry here serves. The
// project only creates it; the page images themselves come from LocalReport.Render("Image").
namespace Microsoft.ReportingServices.Rendering.ImageRenderer
{
	public class ImageReport
	{
	}
}
