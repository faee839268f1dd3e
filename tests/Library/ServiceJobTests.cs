/*
 * Checks RevServiceJobFactory and RevServiceJob on job configurations built in memory. The factory
 * refuses a configuration that was never read or set. Load reports why a job cannot run, Execute
 * then refuses to run it, and the validation report says why a batch job was left out.
 */
using System.IO;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using Xunit;

namespace ReviewerTests.Library
{
    public class ServiceJobTests
    {
        /// <summary>
        /// Sets the fields directly with no file behind them; each batch job path becomes a plain
        /// file entry.
        /// </summary>
        private static RevServiceJobConfig JobConfig(string workspace, string session, params string[] batchJobs)
        {
            RevServiceJobConfig config = new RevServiceJobConfig();
            config.Workspace = workspace;
            config.Session = session;
            foreach (string batchJob in batchJobs)
            {
                config.BatchJobFiles.Add(new FileBatchJobConfigEntry(batchJob));
            }
            return config;
        }

        [Fact]
        public void JobIsMadeOnlyFromAConfigurationThatWasReadOrSet()
        {
            // Both a null configuration and a fresh one that was never read or given values give
            // null instead of a job.
            Assert.Null(RevServiceJobFactory.CreateServiceJob(null, 1, 1));
            Assert.Null(RevServiceJobFactory.CreateServiceJobNoExec(new RevServiceJobConfig()));
        }

        [Fact]
        public void RunJobThatCannotOpenItsWorkspaceFailsLoadWithTheReasonAndIsNotRun()
        {
            string folder = TestSupport.NewFolder();
            using (RevServiceJob job = RevServiceJobFactory.CreateServiceJob(JobConfig(Path.Combine(folder, "missing.gdb"), "S", "a.rbj"), 1, 2))
            {
                // A new job starts as NotRun before Load.
                Assert.Equal(revServiceJobStatus.revSJSStatusNotRun, job.CurrentExecutionStatus.JobStatus);
                Assert.False(job.Load(true));
                // The expected text comes from the resource with the workspace path filled in, so
                // the test follows the resource wording.
                string reason = string.Format(Resources.RevJobCreateWksOpenError, Path.Combine(folder, "missing.gdb"));
                Assert.Equal(reason, job.CurrentExecutionStatus.StatusMessage);
                // After a failed Load, Execute returns false, the status stays NotRun and the
                // summary from ToString gives the not-executed text with the same reason.
                Assert.False(job.Execute(folder));
                Assert.Equal(revServiceJobStatus.revSJSStatusNotRun, job.CurrentExecutionStatus.JobStatus);
                Assert.Contains(string.Format(Resources.JobSummaryJobNotExecuted, reason), job.ToString());
            }
        }

        [Fact]
        public void RunJobWithoutASessionFailsLoad()
        {
            using (RevServiceJob job = RevServiceJobFactory.CreateServiceJob(JobConfig("", "S1"), 1, 1))
            {
                Assert.False(job.Load(false));
                // This resource marks its value with %1%, which is replaced directly rather than
                // through string.Format.
                Assert.Equal(Resources.RevJobCreateSetSessionError.Replace("%1%", "S1"), job.CurrentExecutionStatus.StatusMessage);
            }
        }

        [Fact]
        public void ValidationReportTellsWhyABatchJobWasLeftOut()
        {
            string folder = TestSupport.NewFolder();
            string missing = Path.Combine(folder, "gone.rbj");
            using (RevServiceJob job = RevServiceJobFactory.CreateServiceJobNoExec(JobConfig("", "", missing)))
            {
                // Load succeeds even though the only batch job file is missing: the file is
                // dropped, leaving the merged job empty.
                Assert.True(job.Load(true));
                Assert.Equal(0, job.MergeBatchJob.MergedBatchJob.Count);
                // Only the detailed report (true) gives the missing-file reason; the short one
                // leaves it out.
                Assert.Contains(string.Format(Resources.BatchJobFileDoesNotExistError, missing), job.ValidationReport(true));
                Assert.DoesNotContain(string.Format(Resources.BatchJobFileDoesNotExistError, missing), job.ValidationReport(false));
                // A job made without execution returns false from Execute.
                Assert.False(job.Execute(null));
            }
        }
    }
}
