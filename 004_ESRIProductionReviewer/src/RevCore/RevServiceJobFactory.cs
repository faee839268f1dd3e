using ESRI.Production.Reviewer.Configuration;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// Makes the service jobs; null when the configuration cannot make one.
    /// </summary>
    public static class RevServiceJobFactory
    {
        /// <summary>
        /// A job to run: jobId and run tag its log entries and status.
        /// </summary>
        public static RevServiceJob CreateServiceJob(RevServiceJobConfig config, int jobId, int run)
        {
            return CreateServiceJob(config, jobId, run, false);
        }

        /// <summary>
        /// A job that only loads (validates and merges its batch jobs) and never runs.
        /// </summary>
        public static RevServiceJob CreateServiceJobNoExec(RevServiceJobConfig config)
        {
            return CreateServiceJob(config, -1, 0, true);
        }

        private static RevServiceJob CreateServiceJob(RevServiceJobConfig config, int jobId, int run, bool validationOnly)
        {
            // A configuration that was never read or set holds no job.
            if (config == null || !config.HasBeenInitialized || config.BatchJobFiles == null)
            {
                return null;
            }
            return new RevServiceJob(config, jobId, run, validationOnly);
        }
    }
}
