/*
 * Holds a process-wide list of file paths that DeleteFiles removes from disk and then empties. The
 * static list is created by the private constructor, so it stays null until Instance is first
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ReportGenerator
{
	public class FileKeeperSingleton
	{
		private static volatile FileKeeperSingleton instance;
		private static object syncRoot = new Object();

		private FileKeeperSingleton()
		{ 
			FileList = new List<string>(); 
		}

		public static FileKeeperSingleton Instance
		{
			get
			{
				if (instance == null)
				{
					lock (syncRoot)
					{
						// Checked again under the lock so two threads that both saw null create
						// only one instance.
						if (instance == null)
						{
							instance = new FileKeeperSingleton();
						}
					}
				}

				return instance;
			}
		}

		public static List<string> FileList { get; private set; }

		/// <summary>
		///		Delete the files and clear the list
		/// </summary>
		public static void DeleteFiles()
		{
			foreach (string file in FileList)
			{
				if (File.Exists(file))
				{
					try { File.Delete(file); }
					catch (Exception) { }
				}
			}

			FileList.Clear();
		}
	}
}
