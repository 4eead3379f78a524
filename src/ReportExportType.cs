namespace ReportGenerator
{
	/// <summary>
	/// The formats MainForm renders a report into.
	/// </summary>
	public enum ReportExportType
	{
		Excel,
		PDF,
		Image
	}
}
