/*
 * Combines the checks of several batch jobs into one new batch job, grouped by group name. Merge
 * first resets its results, then opens each configured job with RevBatchJobHelper.OpenBatchJob;
 * jobs that fail to open are skipped and only their message is recorded. The registry of the first
 * job that opens becomes the shared registry, and every later job's resources are exported into
 * it. When a validator is supplied, a check is kept only if it validates as statusOk, and a fatal
 * result aborts the whole merge. The kept checks are added to a new "MergedContent" job, and the
 * results stay readable through the properties until the next Merge or Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Engine;

using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.RevCore
{
    public class RevMergeBatchJobs: DisposableObject
    {
        // Logging information
        private RevServiceJobConfig mRevConfig = null;
        private RevServiceJobStatusEntry mStatus = null;

        // Other details
        private string msRevServiceJobFileName = "";
        private IRevSession mipActiveSession = null;
        private IWorkspace mipSessionWorkspace = null;
        private bool mbCheckChangedOnly = false;
        private int mJobId = -1; //soe log job id
        private int mRun = -1; //soe log run
        private bool mbValidationOnlyMode = false;
        private bool mbWriteToConsole = false;

        // Misc 
        private bool mbInitialized = false;

        /// <summary>
        /// These result fields are rebuilt on every Merge. After Clear(false), a fatal abort or
        /// Dispose, they are null.
        /// </summary>
        private IRevBatchJob mipMergedBatchJob = null;
        private List<RevBatchJobValidationStatusEntry> mlstBatchJobStatus = null;
        private IBatchJobInfoEnum mipBatchJobInfos = null;
        private List<string> mMergeStatus = null;
        private string msBatchJobProcessRecord = "";

        /// <summary>
        /// <para>Result of merging the batch jobs - valid only after Merge</para>
        /// </summary>
        public IRevBatchJob MergedBatchJob
        {
            get { return mipMergedBatchJob; }
        }

        public IBatchJobInfoEnum MergedBatchJobInfoEnum
        {
            get { return mipBatchJobInfos; }
        }

        /// <summary>
        /// <para>Status result of merging the batch job files - valid only after Merge</para>
        /// </summary>
        public List<RevBatchJobValidationStatusEntry> MergedValidationStatus
        {
            get { return mlstBatchJobStatus; }
        }

        public List<string> StatusMessages
        {
            get { return mMergeStatus; }
        }

        public RevMergeBatchJobs()
        {
        }

        public IRevBatchJob Merge(List<BatchJobConfigEntry> batchJobs)
        {
            // Passing no validator keeps every non-null check in every group.
            return Merge(batchJobs, null);
        }

        public IRevBatchJob Merge(List<BatchJobConfigEntry> batchJobs,
                                  RevCheckValidate pCheckValidate)
        {
            // Reset
            Clear(true);

            // Use the first batch job's registry to be the base registry and merge all
            // others into it.
            Dictionary<string, List<IRevCheck>> resultGrp = new Dictionary<string, List<IRevCheck>>();
            // Stays null if no job opens, in which case CreateBatchJob leaves the merged job's
            // registry unassigned.
            IResourceRegistry registry = null;
            foreach (BatchJobConfigEntry batchJobEntry in batchJobs)
            {
                // Make a new entry
                RevBatchJobValidationStatusEntry status = 
                    new RevBatchJobValidationStatusEntry(Path.GetFileNameWithoutExtension(batchJobEntry.BatchJobFile));

                // The status entry is named from the file name without its extension, not from the
                // configured job name.
                string statusMsg="";
                IRevBatchJob batchJob = RevBatchJobHelper.OpenBatchJob(batchJobEntry, status, out statusMsg);
                if (batchJob == null)
                {
                    // Cannot add this batch job to the merge file
                    mMergeStatus.Add(statusMsg);
                    // Because this skips the try/finally below, a job that fails to open gets no
                    // entry in MergedValidationStatus; only its message in StatusMessages records
                    // it.
                    continue;
                }                

                try
                {
                    // Merge the registry
                    if (registry == null)
                    {
                        // First time we are here so merge into there
                        registry = batchJob.RegisteredResource;
                    }
                    else
                    {
                        // Use to output the ids for the checks
                        batchJob.RegisteredResource.ExportIntoOtherRegistry(registry);
                        // After the export, the job is pointed at the shared registry so that its
                        // checks and the merged job use the same registry.
                        batchJob.RegisteredResource = registry;
                    }

                    IEnumBSTR groups = null;
                    batchJob.Groups(out groups);
                    groups.Reset();
                    // Group enumeration ends at the first null or empty name.
                    string group = groups.Next();

                    // Add "valid" checks into the merged batch job
                    while ((group != null) && (group.Length > 0))
                    {                        
                        List<IRevCheck> validChecks = new List<IRevCheck>();
                        ISet checks = batchJob.GetCheckGroup(group);
                        checks.Reset();
                        // Items are read by count with Next; any item that is not an IRevCheck is
                        // silently skipped.
                        for (int i = 0; i < checks.Count; i++)
                        {
                            IRevCheck check = checks.Next() as IRevCheck;
                            if (check != null)
                            {
                                if (pCheckValidate != null)
                                {
                                    // AddCheckStatus reads the validator's last result, so it must
                                    // be called right after Validate for the same check.
                                    RevCheckValidationStatusEnum checkStatus = pCheckValidate.Validate(check, batchJob.Info.BatchJobName, true);

                                    // Add to status (UI use)
                                    status.AddCheckStatus(pCheckValidate);

                                    // Checks that fail or only warn are left out of the merge.
                                    if (checkStatus == RevCheckValidationStatusEnum.statusOk)
                                    {
                                        validChecks.Add(check);
                                    }
                                    else if (checkStatus == RevCheckValidationStatusEnum.statusFatal)
                                    {
                                        // Clear the return 
                                        Clear(false);
                                        // Clear(false) runs before the throw, so the caller sees
                                        // null results and status lists rather than a partial
                                        // merge.
                                        throw new ApplicationException(string.Format(Resources.RevJobValidationAbortError,
                                                                                     batchJob.Info.BatchJobName));
                                    }
                                }
                                else
                                {
                                    validChecks.Add(check);
                                }
                            }
                        }

                        // Add valid checks to the merged batch job, ignores bad checks
                        if (validChecks.Count > 0)
                        {
                            // Info is appended once for each group that keeps at least one check,
                            // so a job with valid checks in two groups is appended twice.
                            mipBatchJobInfos.Append(batchJob.Info);

                            // Groups with the same name in different jobs are concatenated in job
                            // order. For example, job A's "Roads" group with 2 kept checks
                            // followed by job B's "Roads" group with 3 gives one list of 5.
                            if (resultGrp.ContainsKey(group))
                            {
                                List<IRevCheck> lst = resultGrp[group];
                                lst.AddRange(validChecks);

                                // Empty out the array we added
                                validChecks.Clear();
                            }
                            else
                            {
                                resultGrp.Add(group, validChecks);
                            }
                        }
                        group = groups.Next();
                    }
                }
                finally // catch-all (we want to add to status list no matter what)
                {
                    // The list is null only after a fatal abort has called Clear(false), so the
                    // status of the aborting job is not stored.
                    if (mlstBatchJobStatus != null)
                    {
                        mlstBatchJobStatus.Add(status);
                    }
                }
            }

            // Create a Merged Batch Job with the registry from the first batch job valid
            mipMergedBatchJob = RevBatchJobHelper.CreateBatchJob("MergedContent", registry);

            // Add the groups
            foreach (KeyValuePair<string, List<IRevCheck>> pair in resultGrp)
            {
                foreach (IRevCheck check in pair.Value)
                {
                    // Each kept check is re-added under its group name in the new job, which
                    // already holds the shared registry.
                    mipMergedBatchJob.Add(pair.Key, check);
                }
            }

            return mipMergedBatchJob;
        }

        /// <summary>
        /// Clear(true) sets up fresh empty result collections for a new merge. Clear(false) leaves
        /// everything null, so every result property returns null afterwards.
        /// </summary>
        private void Clear(bool reset)
        {
            // Non disposable objects
            if (mMergeStatus != null)
            {
                mMergeStatus.Clear();
                mMergeStatus   = null;
            }
            if (mlstBatchJobStatus != null)
            {
                mlstBatchJobStatus.Clear();
                mlstBatchJobStatus = null;
            }

            // The result objects
            mipBatchJobInfos = null;
            mipMergedBatchJob = null;

            if (reset)
            {
                mMergeStatus   = new List<string>();
                mlstBatchJobStatus = new List<RevBatchJobValidationStatusEntry>();
                mipBatchJobInfos = new BatchJobInfoEnumClass();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    // Disposing only drops the result references; no resource is released here
                    // directly.
                    Clear(false); 
                }
            }
            base.Dispose(disposing);
        }

    } //Class RevMergeBatchJobs
}
