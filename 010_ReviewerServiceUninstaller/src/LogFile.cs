/*
 * Writes one line per call to a log file whose path is set beforehand through the static property;
 * while that path is empty, each write does nothing.
 */
using System;
using System.IO; 

namespace ReviewerServiceUninstaller
{
	public static class LogFile
	{
		private static string sLogFile = "";
		public static string SetLogFile
		{
			get { return sLogFile; }
			set { sLogFile = value;	}
		}

		public static void WriteLogEntry(string data, bool appendData)
		{
			// Any error opening or writing the file is caught and dropped, so a logging failure
			// never reaches the caller.
			try
			{
				if (!string.IsNullOrEmpty(sLogFile))
				{
					using (StreamWriter stream = new StreamWriter(sLogFile, appendData))
					{
						stream.WriteLine(data);
					}
				}
			}
			catch (Exception)
			{				
			}
		}



	}
}
