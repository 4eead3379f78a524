// Stand-in for the report viewer's public types (Microsoft.Reporting.WinForms), which no
// registry here serves: the enums, delegates and event arguments that the project uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
	public enum ProcessingMode { Local, Remote }

	public enum DisplayMode { Normal, PrintLayout }

	// FullPage and PageWidth are 0 and 1: the toolbar casts its combo box index to this enum.
	public enum ZoomMode { FullPage, PageWidth, Percent }

	public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

	public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

	public delegate void PageNavigationEventHandler(object sender, PageNavigationEventArgs e);

	public delegate void ReportErrorEventHandler(object sender, ReportErrorEventArgs e);

	public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

	/// <summary>
	/// Warning has no members in this stub, unlike the library's Warning, which carries the code,
	/// message and severity of each processing warning.
	/// </summary>
	public class Warning
	{
	}

	public class RenderingCompleteEventArgs : EventArgs
	{
	}

	public class PageNavigationEventArgs : EventArgs
	{
		public PageNavigationEventArgs(int newPage)
		{
			NewPage = newPage;
		}

		public int NewPage { get; private set; }
	}

	public class ReportErrorEventArgs : EventArgs
	{
		public ReportErrorEventArgs(Exception exception)
		{
			Exception = exception;
		}

		public Exception Exception { get; private set; }
	}

	/// <summary>
	/// Value is a DataTable with a private setter in this stub; the library's ReportDataSource
	/// takes any object as its value and lets Name and Value be set.
	/// </summary>
	public class ReportDataSource
	{
		public ReportDataSource(string name, DataTable value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }
		public DataTable Value { get; private set; }
	}

	public class SubreportProcessingEventArgs : EventArgs
	{
		public SubreportProcessingEventArgs(string reportPath, IList<string> dataSourceNames)
		{
			ReportPath = reportPath;
			DataSourceNames = dataSourceNames;
			DataSources = new Collection<ReportDataSource>();
		}

		public string ReportPath { get; private set; }
		public IList<string> DataSourceNames { get; private set; }
		public IList<ReportDataSource> DataSources { get; private set; }
	}
}
