using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ESRI.Production.Reviewer.RevCore;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Reviewer;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.ReviewerServiceController.Properties;
using ESRI.Production.Engine;

namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    /// <summary>
    /// The message types to send relative to job monitoring.
    /// </summary>
    public enum MessageType { Info = 1, Warning = 2, Error = 3 }

    /// <summary>
    /// Controls who nofifies subscriber of the message.
    /// </summary>
    public enum NotificationTypeEnum { NotifySender, NotifyReader }

    /// <summary>
    /// Static helper holder; the private constructor prevents instances.
    /// </summary>
    class Utilities
    {
        // Local constants
        public static readonly string[] DefaultLicenseCodes = { "engine", "Basic", "Standard", "Advanced" };

        // Constants for preferences dialog
        public static readonly string[] msIntervals = { "Daily", "Weekly", "Monthly" };
        /// <summary>
        /// Must keep the same order as msIntervals so that one index maps a localized label to its
        /// stored name.
        /// </summary>
        public static readonly string[] LocalizedIntervals = { Resources.ServiceJobDaily, Resources.ServiceJobWeekly, Resources.ServiceJobMonthly };
        public static readonly string[] msServerLogFormats = { "xml", "csv" };

        // Constants for file selection dialogs
        public const string BatchJobFileSuffix = ".rbj";
        public const string ServiceJobFileSuffix = ".xml";

        // Default log is stored in the executable directory
        public const string DefaultServerLogFile = "revserver.xml";
        public const string DefaultServerLogFileBase = "revserver";
        public const string RevServiceJobStatusFile = "RevServiceJobStatus.xml";
        public const string PLTSReviewerBatchFile = "PLTSReviewerBatch.log";

        /// <summary>
        /// Hide constructor to prevent instantiation.
        /// </summary>
        private Utilities()
        {
        }


        /// <summary>
        /// Format an IRevCheck to display its details in a single line.
        /// </summary>
        /// <param name="ipRevCheck"></param>
        /// <returns></returns>
        public static string RevCheckToString(IRevCheck ipRevCheck)
        {
            return CommonUtil.SafeGetString(ipRevCheck.Name);
        }

        /// <summary>
        /// Determine if a given session is within a workspace
        /// </summary>
        /// <param name="ipWks">The geodatabase</param>
        /// <param name="sSession">The versioned view session</param>
        /// <returns></returns>
        public static bool SessionInWorkspace(IWorkspace ipWks, string sSession)
        {

            ReviewerSessionManager lSessionMgr = new ReviewerSessionManager();

            Dictionary<int, string> scanSessions = lSessionMgr.SessionsFromWorkspace(ipWks);
            foreach(KeyValuePair<int, string> keyValuePair in scanSessions)
            {
                // Comparison ignores case; the first matching session name returns true. The
                // session ids used as keys are not consulted.
                if (keyValuePair.Value.ToLower().CompareTo(sSession.ToLower()) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public static string GetShortWorkspaceLabel(IWorkspace ipWks)
        {
            string sLabel = "";
            // A null workspace gives an empty label. File-system workspaces show only the last
            // path segment, and other types show the full PathName.
            if (ipWks == null) sLabel = "";
            else if (ipWks.Type == esriWorkspaceType.esriFileSystemWorkspace)
                sLabel = System.IO.Path.GetFileName(ipWks.PathName);
            else
                sLabel = ipWks.PathName;

            return sLabel;
        }

        /// <summary>
        /// Determine if a given file exists and has a .xml extension.
        /// </summary>
        /// <param name="sFile"></param>
        /// <param name="bCheckExists"></param>
        /// <returns></returns>
        public static bool ValidateXMLFile(string sFile, bool bCheckExists)
        {
            return Utilities.ValidateFile(sFile, bCheckExists, ServiceJobFileSuffix);
        }


        /// <summary>
        /// Determine if a given file exists and has the given extension.
        /// </summary>
        /// <param name="sFile"></param>
        /// <param name="bCheckExists"></param>
        /// <param name="fileSuffix"></param>
        /// <returns></returns>
        public static bool ValidateFile(string sFile, bool bCheckExists, string fileSuffix)
        {
            // A null sFile throws here instead of returning false.
            if (sFile.Length == 0) return false;
            string sFolder = Path.GetDirectoryName(sFile);
            // A bare file name has no folder part, so the folder check is skipped and the name is
            // resolved against the current directory.
            if (sFolder != null && sFolder.Length > 0)
            {
                if (!Directory.Exists(sFolder)) return false;
            }

            // With bCheckExists false, a missing file still passes as long as its folder exists
            // and its extension matches, which allows choosing a file that is about to be created.
            if (!File.Exists(sFile))
                if (bCheckExists) return false;

            if (!Path.HasExtension(sFile)) return false;
            string sExt = Path.GetExtension(sFile);

            // Only the file's extension is lowercased, so fileSuffix must already be lowercase.
            // For example, "JOB.RBJ" matches ".rbj", but nothing matches ".RBJ".
            return (sExt.ToLower().CompareTo(fileSuffix) == 0);
        }


        /// <summary>
        /// Show the files in a folder in a combo box
        /// </summary>
        /// <param name="sFolder"></param>
        /// <param name="sFileName"></param>
        /// <param name="sFileExt"></param>
        /// <param name="cmb"></param>
        /// <param name="bIncludePath"></param>
        /// <returns>The newest file by creation time</returns>
        public static string LoadFilesFromFolder(string sFolder, string sFileName, string sFileExt, ComboBox cmb, bool bIncludePath)
        {
            cmb.Items.Clear();
            // Starting point for finding the newest file. Files created on or before this date are
            // still listed but are never returned, so the result can be empty even when the combo
            // box has items. Parsing this string depends on the current culture.
            DateTime newestCreationTime = DateTime.Parse("01/01/1999");
            string sFile = "";
            DirectoryInfo di = new DirectoryInfo(sFolder);
            FileInfo[] fis = di.GetFiles();
            foreach (FileInfo fi in fis)
            {
                bool bAdd = true;
                // An empty sFileName or sFileExt turns off that filter. Both tests ignore case,
                // and the extension test is a plain suffix match, so "log" also matches "catalog".
                if (sFileName.Length > 0)
                    bAdd = fi.Name.ToLower().StartsWith(sFileName.ToLower());

                if (bAdd && sFileExt.Length > 0)
                    bAdd = fi.Name.ToLower().EndsWith(sFileExt.ToLower());

                if (bAdd)
                {
                    DateTime t;
                    // Strictly greater, so when two files have the same creation time, the one
                    // enumerated first is kept.
                    if ((t = fi.CreationTime) > newestCreationTime)
                    {
                        newestCreationTime = t;
                        sFile = fi.FullName;
                    }

                    if (bIncludePath)
                        cmb.Items.Add(fi.FullName);
                    else
                        cmb.Items.Add(fi.Name);
                }
            }
            return sFile;
        }

    }
}
