using System;
using System.Collections.Generic;
using System.Text;
using ESRI.Production.Engine;

using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.ServiceResources;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// Static helpers for building, opening and listing batch jobs; none of them keeps state
    /// between calls.
    /// </summary>
    public static class RevBatchJobHelper
    {
        /// <summary>
        /// <para>Create a new batch job resource</para>
        /// </summary>
        /// <param name="batchJobName">The name of the batch job.</param>
        /// <param name="ipRegistry">
        /// An instance of a resoure registry to be configured, if null a
        /// new one is created and assigned to the batch job.
        /// </param>
        /// <returns>Instance of the new batch job</returns>
        public static IRevBatchJob CreateBatchJob(string batchJobName, IResourceRegistry ipRegistry)
        {
            // The job starts with no checks; callers add groups and checks after it is returned.
            IRevBatchJob job = new RevBatchJobClass();
            
            // Provide needed info
            IRevBatchJobInfo jobInfo = new RevBatchJobInfoClass();
            jobInfo.BatchJobName = batchJobName;
            jobInfo.CreatedBy = IntrinsicInformation.WindowsUserName;
            // Creation and last edit are stamped from two separate reads of the clock, so they can
            // differ slightly.
            jobInfo.CreationDate = IntrinsicInformation.TimeStamp(DateTime.Now);
            jobInfo.LastEditDate = IntrinsicInformation.TimeStamp(DateTime.Now);
            jobInfo.LastEditedBy = IntrinsicInformation.WindowsUserName;
            job.Info = jobInfo;
            // With a null registry the job keeps whatever resource registry it was created with.
            if (ipRegistry != null)
            {
                job.RegisteredResource = ipRegistry;
            }

            // Return batch job
            return job;
        }

        /// <summary>
        /// <para>Create and open a Batch Job rule file</para>
        /// </summary>
        /// <param name="batchJobEntry">The configured batch job to open.</param>
        /// <param name="status">Status entry updated with the open result.</param>
        /// <param name="statusMsg">Message describing why the batch job could not be used.</param>
        /// <returns>The opened batch job, or null if it cannot be used</returns>
        public static IRevBatchJob OpenBatchJob(BatchJobConfigEntry batchJobEntry,
                                                RevBatchJobValidationStatusEntry status,                                                
                                                out string statusMsg)
        {
            // The out message stays empty only when a usable job is returned.
            statusMsg = "";

            // Validate the file exists and can be loaded
            if ((batchJobEntry.ConfigEntryType == revserviceBatchjobConfigEntry.revserviceBCEFile) && 
                (!System.IO.File.Exists(batchJobEntry.BatchJobFile)))
            {
                statusMsg = string.Format(Resources.BatchJobFileDoesNotExistError, batchJobEntry.BatchJobFile);
                status.FileNotFound = true;
                return null;
            }

            IRevBatchJob ipBatchJob = null;
            try
            {
                // Open batch job
                ipBatchJob = batchJobEntry.GetBatchJob();
            }
            catch (Exception ex)
            {
                statusMsg = string.Format(Resources.BatchJobOpenError, batchJobEntry.BatchJobFile) + ", " + ex.Message;
                status.FileNotLoaded = true;
                return null;
            }

            // An empty batch job name is taken as a file from a previous version or in an invalid
            // format.
            if (ipBatchJob.Info.BatchJobName.Length == 0)
            {
                statusMsg = string.Format(Resources.BatchJobValidatePreviousVersionWarning, batchJobEntry.BatchJobName);
                status.FileWrongVersion = true;
                return null;
            }
            else if (ipBatchJob.Count == 0)
            {
                statusMsg = string.Format(Resources.BatchJobValidateNoChecksWarning, batchJobEntry.BatchJobName);
                return null;
            }
            return ipBatchJob;         
        }

        /// <summary>
        /// The check types offered come from the session's default check types.
        /// </summary>
        public static IRevBatchJob CreateDefaultBatchJob(IResourceRegistry ipRegistry, IRevSession ipSession)
        {
            RevUtils utilities = new RevUtilsClass();
            return utilities.GetDefaultBatchJob(ipRegistry, ipSession.DefaultCheckTypes);
        }

        /// <summary>
        /// Each entry is opened again here, so a file that fails to open still lists its name
        /// followed by the failure message.
        /// </summary>
        public static string ListContent(List<BatchJobConfigEntry> lstBatchJobEntries)
        {
            StringBuilder sb = new StringBuilder();
            // Leading blank lines set the listing apart from any text before it.
            sb.Append("\r\n\r\n");
            string status; 
            RevBatchJobValidationStatusEntry entry;
            foreach (BatchJobConfigEntry batchJobEntry in lstBatchJobEntries) 
            {
                status = "";
                entry = new RevBatchJobValidationStatusEntry(batchJobEntry.BatchJobName);
                sb.Append(RevUtilities.RevBatchJobToString(OpenBatchJob(batchJobEntry, entry, out status), 
                                                         batchJobEntry.BatchJobName));
                sb.Append(status);
            }
            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
