// Plain stand-in of the GIS host's ESRI.Production.Reviewer.Engine types, written from the project's callers.
using System.IO;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Engine;

namespace ESRI.Production.Reviewer.Engine
{
    /// <summary>Opens and saves batch-job files (the XML of ReviewerChecks.cs); a failure is in LastError.</summary>
    public class RevBatchJobUtil
    {
        public bool ErrorOnLastOperation { get; private set; }
        public string LastError { get; private set; }

        public IRevBatchJob Open(string fileName, bool readOnly)
        {
            return Open(fileName, "", null, null);
        }

        /// <summary>Reads the file; with a workspace, its checks look at that workspace.</summary>
        public IRevBatchJob Open(string fileName, string password, IWorkspace workspace, IPLTSProcessingErrorCollection errors)
        {
            ErrorOnLastOperation = false;
            LastError = "";
            try
            {
                IRevBatchJob job = RevBatchJobFile.Read(fileName);
                foreach (System.Collections.Generic.KeyValuePair<string, IRevCheck> check in RevBatchJobFile.Checks(job))
                {
                    if (workspace != null && check.Value.Config is RevTableCheckConfig) ((RevTableCheckConfig)check.Value.Config).WorkspacePath = workspace.PathName;
                }
                return job;
            }
            catch (System.Exception ex)
            {
                ErrorOnLastOperation = true;
                LastError = File.Exists(fileName) ? "Cannot read batch job file '" + fileName + "': " + ex.Message : "Batch job file not found: '" + fileName + "'";
                return null;
            }
        }

        /// <summary>Writes the batch job to the file its name gives.</summary>
        public void Save(IRevBatchJob batchJob)
        {
            RevBatchJobFile.Write(batchJob);
        }
    }
}
