using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace ESRI.Production.Reviewer.ServiceResources
{
    /// <summary>
    /// Facts about the running program and its machine, and the time stamps written into the logs.
    /// </summary>
    public static class IntrinsicInformation
    {
        /// <summary>
        /// Format of every time stamp; the service sets it from its config. The default holds no
        /// comma, as time stamps go into csv logs.
        /// </summary>
        public static string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        public static string HostName
        {
            get { return Environment.MachineName; }
        }

        public static string WindowsUserName
        {
            get { return Environment.UserName; }
        }

        public static string TimeStamp()
        {
            return TimeStamp(DateTime.Now);
        }

        public static string TimeStamp(DateTime time)
        {
            return time.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        }

        private static Assembly AppAssembly
        {
            get { return Assembly.GetEntryAssembly() ?? typeof(IntrinsicInformation).Assembly; }
        }

        public static string AppVersion
        {
            get { return AppAssembly.GetName().Version.ToString(); }
        }

        /// <summary>The program's path (the service adds ".config" to it).</summary>
        public static string GetProcessName()
        {
            return AppAssembly.Location;
        }

        /// <summary>The program's folder: the default log folder.</summary>
        public static string AppPath
        {
            get { return Path.GetDirectoryName(GetProcessName()); }
        }

        public static string AppDataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }

        /// <summary>
        /// One sample of this process: cputime, mem, peakmem, handles, threads and sample_time.
        /// </summary>
        public static Dictionary<string, string> CollectDiagnostics()
        {
            Dictionary<string, string> diags = new Dictionary<string, string>();
            using (Process p = Process.GetCurrentProcess())
            {
                diags["cputime"] = p.TotalProcessorTime.ToString();
                diags["mem"] = p.WorkingSet64.ToString();
                diags["peakmem"] = p.PeakWorkingSet64.ToString();
                diags["handles"] = p.HandleCount.ToString();
                diags["threads"] = p.Threads.Count.ToString();
            }
            diags["sample_time"] = TimeStamp();
            return diags;
        }
    }
}
