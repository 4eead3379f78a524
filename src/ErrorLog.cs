/*
 * Appends one error line to a log file, creating its missing folder first; failures are swallowed,
 * so callers never see an exception.
 */
using System;
using System.IO;

namespace ReportGenerator
{
	public static class ErrorLog
	{
		public static void LogError(string fileName, string errorToLog)
		{
			var directoryPath = Path.GetDirectoryName(fileName);
			// A bare file name yields an empty directory, so folder creation is skipped.
			if (!string.IsNullOrEmpty(directoryPath) && Directory.Exists(directoryPath) == false)
			{
				try { Directory.CreateDirectory(directoryPath); }
				catch (Exception) { return; }
			}
			try
			{
				if (File.Exists(fileName) == false)
				{
					var fileStream = new FileStream(fileName, FileMode.Create);
					fileStream.Close();
				}
				var sw = File.AppendText(fileName);
				sw.WriteLine(errorToLog);
				sw.Close();
			}
			catch (Exception) {	}
		} 
	}
}
