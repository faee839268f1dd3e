/*
 * Runs one configured review job in two steps. Load opens the configured workspace and session
 * through RevSessionHelper and merges the configured batch job files into one batch job,
 * validating each check when asked. For a job that will run, Load also adds the session's default
 * checks. Execute then runs the merged job on that session, passes the results to
 * RevServiceJobRecordHelper to write, and keeps the part of the engine log written during the run.
 * Every outcome (reasons, messages, timings, validation counts, diagnostics) goes into one
 * RevServiceJobStatusEntry, which ToString and ValidationReport read back. Execute refuses to run
 * unless the last Load succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Engine;

using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.RevCore.Utilities;
using ESRI.Production.Reviewer.ServiceResources;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// One service job: its batch jobs merged into one and run on its session, with the results
    /// written to the session and the outcome kept in its status entry.
    /// </summary>
    public class RevServiceJob : DisposableObject
    {
        // Logging information
        private RevServiceJobConfig mRevConfig = null;
        /// <summary>
        /// Made once in the constructor and never replaced. Load clears only its StatusMessage and
        /// Messages, so JobStatus, StartTime and Elapsed carry over from an earlier run.
        /// </summary>
        private RevServiceJobStatusEntry mStatus = null;

        // Other details
        private string msRevServiceJobFileName = "";
        /// <summary>
        /// Load sets this from the helper even when opening fails. It stays as it was (null on a
        /// first Load) when the configuration names no workspace, and it is kept after the helper
        /// that opened it is disposed.
        /// </summary>
        private IRevSession mipActiveSession = null;
        /// <summary>
        /// Passed to the merged batch job's Execute as its changed-only flag, and reported as the
        /// filter line in ToString.
        /// </summary>
        private bool mbCheckChangedOnly = false;
        /// <summary>
        /// The factory passes -1 for a job that only validates. This value tags the ServerLogging
        /// entries and the check validator.
        /// </summary>
        private int mJobId = -1; //soe log job id
        /// <summary>
        /// The factory passes 0 for a job that only validates. This value is printed as the run
        /// number in ToString.
        /// </summary>
        private int mRun = -1; //soe log run
        /// <summary>
        /// When set, Load does not require a session and adds no default checks, and Execute
        /// refuses to run.
        /// </summary>
        private bool mbValidationOnlyMode = false;
        /// <summary>
        /// Given to the check validator. Its inverse is the second argument of
        /// WriteErrorsToReviewer.
        /// </summary>
        private bool mbWriteToConsole = false;

        // Misc
        private bool mbInitialized = false;
        /// <summary>
        /// When set, Execute stores a diagnostics snapshot before the run and another after it, in
        /// its finally block, so a failed run also gets the second one.
        /// </summary>
        private bool mbCollectDiagnostics = false;
        /// <summary>
        /// Reset at the start of each Load and set only when default checks are added. ToString
        /// reports it.
        /// </summary>
        private int mDefaultCheckCount = 0;

        /// <summary>
        /// Owned by this job. Disposed when a later Load replaces it and in Dispose.
        /// </summary>
        private RevMergeBatchJobs mMergeBatchJobs = null;
        private string msBatchJobProcessRecord = "";

        // The engine log file name when a folder is given for it.
        private static readonly string msRevEngineFileName = "PLTSReViewerBatch.log";
        /// <summary>
        /// Appended to the reason in the summary when the job did not run or was aborted.
        /// </summary>
        private static readonly string msServerLogHint = " (check the server log for details)";

        /// <summary>
        /// Only the config path and the changed-only flag are copied here. The workspace, session,
        /// version and batch job list are read from mRevConfig each time they are used.
        /// </summary>
        internal RevServiceJob(RevServiceJobConfig config, int jobId, int run, bool validationOnly)
        {
            mRevConfig = config;
            mJobId = jobId;
            mRun = run;
            mbValidationOnlyMode = validationOnly;
            msRevServiceJobFileName = config.ConfigFilePath;
            mbCheckChangedOnly = config.CheckChangedOnly;
            mStatus = new RevServiceJobStatusEntry();
        }

        public int JobId
        {
            get { return mJobId; }
        }

        public int RunNumber
        {
            get { return mRun; }
        }

        public string RevServiceJobFileName
        {
            get { return msRevServiceJobFileName; }
        }

        /// <summary>
        /// Null until a Load opens a session, and null again after Dispose.
        /// </summary>
        public IRevSession JobSession
        {
            get { return mipActiveSession; }
        }

        public RevServiceJobStatusEntry CurrentExecutionStatus
        {
            get { return mStatus; }
        }

        /// <summary>
        /// The merge of the job's batch jobs, valid after Load.
        /// </summary>
        public RevMergeBatchJobs MergeBatchJob
        {
            get { return mMergeBatchJobs; }
        }

        public bool WriteToConsole
        {
            get { return mbWriteToConsole; }
            set { mbWriteToConsole = value; }
        }

        public bool CollectDiagnostics
        {
            get { return mbCollectDiagnostics; }
            set { mbCollectDiagnostics = value; }
        }

        public string BatchJobProcessRecord
        {
            get { return msBatchJobProcessRecord; }
            set { msBatchJobProcessRecord = value; }
        }

        /// <summary>
        /// Opens the workspace and session the configuration names, merges the batch jobs
        /// (validating each check when validateChecks is set) and, for a job that runs, adds the
        /// session's default checks. Returns false with the reason in the status message.
        /// </summary>
        public bool Load(bool validateChecks)
        {
            // Clears the outcome of any earlier Load, so a repeated Load starts from no reason and
            // no messages.
            mbInitialized = false;
            mDefaultCheckCount = 0;
            mStatus.StatusMessage = "";
            mStatus.Messages.Clear();

            // An empty workspace opens nothing. A run then fails on the null-session check below,
            // unless an earlier Load left a session.
            if (mRevConfig.Workspace.Length > 0)
            {
                using (RevSessionHelper helper = new RevSessionHelper(mRevConfig.Workspace, mRevConfig.Session, mRevConfig.SessionVersion))
                {
                    bool opened = helper.Initialize(false, false);
                    // Taken before the success test, so mipActiveSession holds whatever the helper
                    // produced even on failure.
                    mipActiveSession = helper.ReviewerSession;
                    if (!opened)
                    {
                        mStatus.StatusMessage = helper.LastMessage.Trim();
                        return false;
                    }
                }
            }

            // A run writes its results to a session.
            if (!mbValidationOnlyMode && mipActiveSession == null)
            {
                // %1% in the resource text is replaced with the configured session name.
                mStatus.StatusMessage = Resources.RevJobCreateSetSessionError.Replace("%1%", mRevConfig.Session);
                return false;
            }

            // Releases the merge of any earlier Load before a new one replaces it.
            if (mMergeBatchJobs != null)
            {
                mMergeBatchJobs.Dispose();
            }
            mMergeBatchJobs = new RevMergeBatchJobs();
            RevCheckValidate validator = null;
            try
            {
                // No validator means Merge receives null, and checks are merged without
                // validation.
                if (validateChecks)
                {
                    validator = new RevCheckValidate(mJobId, mRun);
                    validator.WriteToConsole = mbWriteToConsole;
                }
                mMergeBatchJobs.Merge(mRevConfig.BatchJobFiles, validator);
            }
            catch (Exception ex)
            {
                // A check that aborts the validation drops the whole merge.
                mStatus.StatusMessage = ex.Message;
                // The exception's message is both the reason returned to the caller and the server
                // log entry, tagged with job and run.
                ServerLogging.Log(ex.Message, mJobId, mRun, LoggerSeverityLevel.Error);
                return false;
            }
            finally
            {
                if (validator != null)
                {
                    // Runs on every path, including the early return in the catch, so the
                    // validator is always disposed.
                    validator.Dispose();
                }
            }
            // Adds the merge's messages, in their order, to the list cleared at the start of Load.
            mStatus.Messages.AddRange(mMergeBatchJobs.StatusMessages);
            // Recomputes the validation summary from the new merge.
            UpdateValidationStats();

            if (!mbValidationOnlyMode)
            {
                if (mRevConfig.RunDefaultChecksFromSession)
                {
                    // Default checks go into the merged job itself, so the empty test below counts
                    // them.
                    mDefaultCheckCount = AddDefaultChecks(mMergeBatchJobs.MergedBatchJob);
                }
                // Checked after the defaults are added, so a job whose batch jobs hold no checks
                // still runs when the session supplies some. A validation-only job may end with
                // none.
                if (mMergeBatchJobs.MergedBatchJob.Count == 0)
                {
                    mStatus.StatusMessage = string.Format(Resources.BatchJobValidateNoChecksWarning, BatchJobNames);
                    return false;
                }
            }

            // The only place that allows Execute to run.
            mbInitialized = true;
            return true;
        }

        /// <summary>
        /// Runs the merged batch job on the session and writes its results there. engineLog is the
        /// engine's log file, or the folder for it, or null for none.
        /// </summary>
        public bool Execute(string engineLog)
        {
            // A validation-only job is refused here even after a successful Load.
            if (!mbInitialized || mbValidationOnlyMode)
            {
                // A failed load keeps its reason.
                if (mStatus.StatusMessage.Length == 0)
                {
                    // Fills in a generic reason only when Load left none.
                    mStatus.StatusMessage = string.Format(Resources.JobStatusMsgJobPrepError, BatchJobNames);
                }
                return false;
            }

            // If engineLog is an existing folder, the log is the file msRevEngineFileName inside
            // it: folder D gives D\PLTSReViewerBatch.log. Any other value is used as the file path
            // as it is.
            string logFile = engineLog;
            if (!string.IsNullOrEmpty(engineLog) && Directory.Exists(engineLog))
            {
                logFile = Path.Combine(engineLog, msRevEngineFileName);
            }
            // Remembers the log's current length so that only text added during this run is read
            // later. For a 5000-byte log, reading starts at byte 5000. It is 0 when there is no
            // log.
            long logStart = (!string.IsNullOrEmpty(logFile) && File.Exists(logFile)) ? new FileInfo(logFile).Length : 0;

            // Replaces the entry's creation time with the true start of the run.
            mStatus.StartTime = DateTime.Now;
            if (mbCollectDiagnostics)
            {
                mStatus.CollectDiagnostics("Before Execution");
            }
            ServerLogging.Log(string.Format(Resources.RevJobExecJobStartedMsg, BatchJobNames), mJobId, mRun);
            try
            {
                // The session was checked for null in Load, and mbInitialized guarantees that
                // check passed.
                IRevResultEnum results = mMergeBatchJobs.MergedBatchJob.Execute(mipActiveSession, mbCheckChangedOnly, logFile);
                // The helper receives this job and is disposed as soon as the results are written.
                using (RevServiceJobRecordHelper recordHelper = new RevServiceJobRecordHelper(this))
                {
                    // On a failed write the helper sets the status and its message.
                    if (recordHelper.WriteErrorsToReviewer(results, !mbWriteToConsole))
                    {
                        // Ok is set only when the write succeeds.
                        mStatus.JobStatus = revServiceJobStatus.revSJSOk;
                        mStatus.StatusMessage = string.Format(Resources.JobStatusMsgSuccess, BatchJobNames);
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // COM failures get the ArcObjects error text with the exception's own message
                // appended.
                mStatus.JobStatus = revServiceJobStatus.revSJSError;
                mStatus.StatusMessage = string.Format(Resources.RevJobExecArcObjectsError, BatchJobNames) + " " + ex.Message;
                ServerLogging.Log(mStatus.StatusMessage, mJobId, mRun, ex, LoggerSeverityLevel.Error);
            }
            catch (Exception ex)
            {
                // Any other exception is reported with its type name and message in the resource
                // text.
                mStatus.JobStatus = revServiceJobStatus.revSJSError;
                mStatus.StatusMessage = string.Format(Resources.RevJobExecSystemError, BatchJobNames, ex.GetType().Name, ex.Message);
                ServerLogging.Log(mStatus.StatusMessage, mJobId, mRun, ex, LoggerSeverityLevel.Error);
            }
            finally
            {
                // Measured in the finally block so failed runs also record how long they took.
                mStatus.Elapsed = DateTime.Now - mStatus.StartTime;
                // Reads only what was written after logStart.
                mStatus.EngineStatusMessage = ReadEngineOutput(logFile, logStart);
                if (mbCollectDiagnostics)
                {
                    mStatus.CollectDiagnostics("After Execution");
                }
            }
            // True only when this run set revSJSOk.
            return mStatus.JobStatus == revServiceJobStatus.revSJSOk;
        }

        /// <summary>
        /// Sums the validation of the merged batch jobs into the status's validation message.
        /// </summary>
        public void UpdateValidationStats()
        {
            // A job with no merge, or a merge with no entries, gets an empty validation message.
            List<RevBatchJobValidationStatusEntry> entries = (mMergeBatchJobs != null) ? mMergeBatchJobs.MergedValidationStatus : null;
            int good = 0, error = 0, warning = 0;
            if (entries == null || entries.Count == 0)
            {
                mStatus.ValidationStatusMessage = "";
                return;
            }
            foreach (RevBatchJobValidationStatusEntry entry in entries)
            {
                // Totals the check counts across all batch job entries.
                good += entry.CountChecksGood;
                error += entry.CountChecksError;
                warning += entry.CountChecksWarning;
            }
            // Two entries with 10 good, 1 error and 2 warnings give "2 <batch jobs>, <checks
            // validated> 13 (Good 10, Error 1, Warning 2)"; the total is good + error + warning.
            mStatus.ValidationStatusMessage = string.Format("{0} {1}, {2} {3} (Good {4}, Error {5}, Warning {6})",
                entries.Count, Resources.JobSummaryBatchJobs, Resources.JobSummaryChecksValidated, good + error + warning,
                good, error, warning);
        }

        /// <summary>
        /// The load's reason for failing and its messages (when includeMessages is set), then the
        /// validation report of each batch job merged.
        /// </summary>
        public string ValidationReport(bool includeMessages)
        {
            StringBuilder sb = new StringBuilder();
            if (includeMessages)
            {
                // An empty reason adds no blank line.
                if (mStatus.StatusMessage.Length > 0)
                {
                    sb.Append(mStatus.StatusMessage + "\r\n");
                }
                foreach (string message in mStatus.Messages)
                {
                    sb.Append(message + "\r\n");
                }
            }
            // For each merged batch job, adds a title line followed by that entry's own text.
            if (mMergeBatchJobs != null && mMergeBatchJobs.MergedValidationStatus != null)
            {
                foreach (RevBatchJobValidationStatusEntry entry in mMergeBatchJobs.MergedValidationStatus)
                {
                    sb.Append(string.Format(Resources.ValidationReportTitle, entry.BatchJobName) + "\r\n");
                    sb.Append(entry.ToString() + "\r\n");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The job summary: what the job is, the validation of its checks and the outcome of its run.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The title uses the config file path, or the batch job names when there is no path.
            sb.Append(string.Format(Resources.JobSummaryTitle, (msRevServiceJobFileName.Length > 0) ? msRevServiceJobFileName : BatchJobNames) + "\r\n");
            if (msRevServiceJobFileName.Length > 0)
            {
                sb.Append(" " + Resources.JobSummaryServiceJob + " " + msRevServiceJobFileName + "\r\n");
            }
            sb.Append(" " + Resources.JobSummaryRunNumber + " " + mRun + "\r\n");
            // An empty workspace or session name is shown as the resource's null text.
            sb.Append(" " + Resources.JobSummaryWorkspace + " " + ((mRevConfig.Workspace.Length > 0) ? mRevConfig.Workspace : Resources.JobSummaryWorkspaceNull) + "\r\n");
            sb.Append(" " + Resources.JobSummarySessionName + " " + ((mRevConfig.Session.Length > 0) ? mRevConfig.Session : Resources.JobSummarySessionNameNull) + "\r\n");
            // Counts the configured batch job files, not the merged ones, together with the
            // default checks added by the last Load.
            sb.Append(" " + mRevConfig.BatchJobFiles.Count + " " + Resources.JobSummaryBatchJobs + ", " + mDefaultCheckCount + " " + Resources.JobSummaryDefaultChecks + "\r\n");
            sb.Append(" " + (mbCheckChangedOnly ? Resources.JobSummaryChangeOnlyFilter : Resources.JobSummaryNoFilter) + "\r\n\r\n");

            sb.Append(Resources.JobSummaryCheckValidationSummary + "\r\n");
            // Recomputes, and so overwrites, the status's validation message before printing it.
            UpdateValidationStats();
            if (mStatus.ValidationStatusMessage.Length > 0)
            {
                sb.Append(" " + mStatus.ValidationStatusMessage + "\r\n");
            }
            // Includes any default checks added to the merged job.
            if (mMergeBatchJobs != null && mMergeBatchJobs.MergedBatchJob != null)
            {
                sb.Append(" " + Resources.JobSummaryTotalChecks + " " + mMergeBatchJobs.MergedBatchJob.Count + "\r\n");
            }
            foreach (string message in mStatus.Messages)
            {
                sb.Append(" " + message + "\r\n");
            }
            // Passes false because the reason and messages are already listed above.
            sb.Append(ValidationReport(false) + "\r\n");

            sb.Append(Resources.JobSummaryExecutionSummary + "\r\n");
            // Without a run, the summary shows only the reason, which is usually the one left by
            // Load or Execute.
            if (mStatus.JobStatus == revServiceJobStatus.revSJSStatusNotRun)
            {
                sb.Append(" " + string.Format(Resources.JobSummaryJobNotExecuted, mStatus.StatusMessage) + msServerLogHint + "\r\n");
            }
            else
            {
                sb.Append(" " + Resources.JobSummaryExecutionStarted + " " + IntrinsicInformation.TimeStamp(mStatus.StartTime) + "\r\n");
                sb.Append(" " + Resources.JobSummaryExecutionDuration + " " + mStatus.Elapsed + "\r\n");
                // Shows the entry's found and written counts.
                sb.Append(" " + Resources.JobSummaryExecutionResults + ": " + mStatus.EngineTotalCount + " found, " + mStatus.EngineErrorCount + " written\r\n");
                if (mStatus.JobStatus == revServiceJobStatus.revSJSOk)
                {
                    sb.Append(" " + Resources.JobSummaryExecutionCompleted + "\r\n");
                }
                else
                {
                    sb.Append(" " + Resources.JobSummaryExecutionAborted + " " + mStatus.StatusMessage + msServerLogHint + "\r\n");
                }
            }
            // Engine log text, when any was captured, is appended last.
            if (mStatus.EngineStatusMessage.Length > 0)
            {
                sb.Append(Resources.JobSummaryRevEngineOutput + "\r\n" + mStatus.EngineStatusMessage + "\r\n");
            }
            return sb.ToString();
        }

        // The names of the job's batch jobs, for the messages.
        private string BatchJobNames
        {
            get
            {
                // Joined with ", ": files A and B give "A, B". No files give "".
                List<string> names = new List<string>();
                foreach (BatchJobConfigEntry entry in mRevConfig.BatchJobFiles)
                {
                    names.Add(entry.BatchJobName);
                }
                return string.Join(", ", names.ToArray());
            }
        }

        // Adds the session's default checks to the merged batch job under their groups.
        private int AddDefaultChecks(IRevBatchJob ipMergedJob)
        {
            int count = 0;
            // Built for the merged job's registered resource and the active session. A null
            // default job adds nothing and returns 0.
            IRevBatchJob defaults = RevBatchJobHelper.CreateDefaultBatchJob(ipMergedJob.RegisteredResource, mipActiveSession);
            if (defaults == null)
            {
                return count;
            }
            IEnumBSTR groups = null;
            defaults.Groups(out groups);
            groups.Reset();
            // The loop stops at the first null or empty group name.
            for (string group = groups.Next(); !string.IsNullOrEmpty(group); group = groups.Next())
            {
                ISet checks = defaults.GetCheckGroup(group);
                checks.Reset();
                // Reads exactly Count items through Next. Items that are not IRevCheck are skipped
                // and not counted.
                for (int i = 0; i < checks.Count; i++)
                {
                    IRevCheck check = checks.Next() as IRevCheck;
                    if (check != null)
                    {
                        // Each default check keeps the group name it had in the default job.
                        ipMergedJob.Add(group, check);
                        count++;
                    }
                }
            }
            return count;
        }

        // What the engine wrote to its log during this run.
        private static string ReadEngineOutput(string logFile, long from)
        {
            // No log, or a log path that does not exist, gives an empty string.
            if (string.IsNullOrEmpty(logFile) || !File.Exists(logFile))
            {
                return "";
            }
            try
            {
                // FileShare.ReadWrite lets the file open while another handle still holds it open
                // for writing.
                using (FileStream fs = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Math.Min keeps the seek inside the file. A log shorter than the start offset
                    // is read from its end and yields "".
                    fs.Seek(Math.Min(from, fs.Length), SeekOrigin.Begin);
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        return sr.ReadToEnd().Trim();
                    }
                }
            }
            catch (IOException ex)
            {
                // Only IOException is caught here. It is traced and gives an empty output.
                PLTSLogger.Trace(ex, "Unable to read the engine log " + logFile);
                return "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            // mbIsDisposed comes from the base class and makes a second Dispose do nothing here.
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    if (mMergeBatchJobs != null)
                    {
                        mMergeBatchJobs.Dispose();
                        mMergeBatchJobs = null;
                    }
                    // The session and config are only dropped, not disposed, by this job.
                    mipActiveSession = null;
                    mRevConfig = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
