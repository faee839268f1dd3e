using System;
using System.Collections.Generic;

using ESRI.Production.Reviewer.ServiceResources;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// Status of one service job run: when it started, how long it took, its outcome, the
    /// messages of its load and run, the result counts and the diagnostics snapshots.
    /// </summary>
    public class RevServiceJobStatusEntry
    {
        /// <summary>
        /// The time the job was made until Execute starts it, then the time of the run.
        /// </summary>
        public DateTime StartTime = DateTime.Now;
        public TimeSpan Elapsed = TimeSpan.Zero;
        public revServiceJobStatus JobStatus = revServiceJobStatus.revSJSStatusNotRun;
        public string StatusMessage = "";
        public string ValidationStatusMessage = "";
        public string EngineStatusMessage = "";
        public int EngineTotalCount = 0;
        public int EngineErrorCount = 0;

        private List<string> mlstMessages = new List<string>();
        private Dictionary<string, Dictionary<string, string>> mDiagnostics = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Messages of the load (batch jobs that could not be opened, ...), in the order they came.
        /// </summary>
        public List<string> Messages
        {
            get { return mlstMessages; }
        }

        /// <summary>
        /// The diagnostics snapshots by label.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Diagnostics
        {
            get { return mDiagnostics; }
        }

        /// <summary>
        /// Takes a snapshot of the process diagnostics under label; a second snapshot under the
        /// same label replaces the first.
        /// </summary>
        public void CollectDiagnostics(string label)
        {
            mDiagnostics[label] = IntrinsicInformation.CollectDiagnostics();
        }
    }
}
