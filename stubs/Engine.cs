// Plain stand-in of the GIS host's ESRI.Production.Engine types (batch jobs, checks, sessions, table writers,
// product library), written from the project's callers. Batch jobs, sets and error collections hold what is
// put in them; sessions and batch-job runs are those of ReviewerSessions.cs and ReviewerChecks.cs (file
// workspaces); there is no product library behind them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.Production.Engine
{
    public enum reviewerResultsContext { rrcRevCheck = 0, rrcBatchJob = 1 }
    public enum reviewerWriteDuplicatesOptions { reviewerWDOAllowDuplicates = 0, reviewerWDONoDuplicates = 1, reviewerWDONoSessionDuplicates = 2 }
    public enum reviewerDataReviewMethod { reviewerMethodNone = 0, reviewerMethodDefault = 1 }
    public enum productionWorkspaceVersionStatus { pwvsUpToDate = 0, pwvsOutOfDate = 1, pwvsNotProductionWorkspace = 2, productionWorkspaceVersionStatusCurrent = pwvsUpToDate }

    public interface IPLTSProcessingErrorCollection
    {
        bool IsFatalError { get; }
        string FatalError { get; }
        bool IsProcessAbort { get; }
        int ErrorCount { get; }
        int WarningCount { get; }
        IEnumBSTR Errors { get; }
        IEnumBSTR Warnings { get; }
        void AddError(string error);
        void AddWarning(string warning);
        void SetFatalError(string error, bool processAbort);
    }
    public class PLTSProcessingErrorCollectionClass : IPLTSProcessingErrorCollection
    {
        private readonly List<string> mErrors = new List<string>();
        private readonly List<string> mWarnings = new List<string>();
        private string mFatal;
        public bool IsFatalError { get { return mFatal != null; } }
        public string FatalError { get { return mFatal ?? ""; } }
        public bool IsProcessAbort { get; private set; }
        public int ErrorCount { get { return mErrors.Count; } }
        public int WarningCount { get { return mWarnings.Count; } }
        public IEnumBSTR Errors { get { return new EnumBSTRClass(mErrors); } }
        public IEnumBSTR Warnings { get { return new EnumBSTRClass(mWarnings); } }
        public void AddError(string error) { mErrors.Add(error); }
        public void AddWarning(string warning) { mWarnings.Add(warning); }
        public void SetFatalError(string error, bool processAbort) { mFatal = error; IsProcessAbort = processAbort; }
    }

    public interface IResourceRegistry
    {
        void ExportIntoOtherRegistry(IResourceRegistry otherRegistry);
    }
    public class ResourceRegistryClass : IResourceRegistry
    {
        /// <summary>
        /// Copies nothing into the other registry in this stub, whereas the Reviewer engine exports
        /// its registered resources into it.
        /// </summary>
        public void ExportIntoOtherRegistry(IResourceRegistry otherRegistry) { }
    }

    public interface IRevCheckConfig { }
    public interface IRevCheck
    {
        string Name { get; set; }
        string Description { get; set; }
        string Category { get; set; }
        string HelpFile { get; set; }
        IRevCheckConfig Config { get; set; }
        IPLTSProcessingErrorCollection ValidateConfig(IRevCheckConfig config);
    }

    public interface IRevResource
    {
        int ResourceType { get; }
    }
    public interface IRevResourceName
    {
        string Name { get; }
    }
    public interface IRevResourceCollection
    {
        object ResourceToValidate { get; }
        IEnumBSTR SecondaryResourceKeys { get; }
        object GetSecondaryResource(string key);
    }
    public interface ICheckConfigHelper
    {
        IRevResourceCollection GetResourcesFromCheckConfig(IRevCheckConfig config);
    }
    /// <summary>A table check's configuration names its table as the resource; other configurations name none.</summary>
    public class CheckConfigHelperClass : ICheckConfigHelper
    {
        public IRevResourceCollection GetResourcesFromCheckConfig(IRevCheckConfig config)
        {
            RevTableCheckConfig table = config as RevTableCheckConfig;
            return table == null ? null : new RevTableResource(table, table.TableName);
        }
    }

    public interface IRevBatchJobInfo
    {
        string BatchJobName { get; set; }
        string CreatedBy { get; set; }
        string CreationDate { get; set; }
        string LastEditDate { get; set; }
        string LastEditedBy { get; set; }
    }
    public class RevBatchJobInfoClass : IRevBatchJobInfo
    {
        public RevBatchJobInfoClass() { BatchJobName = CreatedBy = CreationDate = LastEditDate = LastEditedBy = ""; }
        public string BatchJobName { get; set; }
        public string CreatedBy { get; set; }
        public string CreationDate { get; set; }
        public string LastEditDate { get; set; }
        public string LastEditedBy { get; set; }
    }

    public interface IBatchJobInfoEnum
    {
        int Count { get; }
        void Append(IRevBatchJobInfo info);
        void Reset();
        IRevBatchJobInfo Next();
    }
    public class BatchJobInfoEnumClass : IBatchJobInfoEnum
    {
        private readonly List<IRevBatchJobInfo> mItems = new List<IRevBatchJobInfo>();
        private int mPos;
        public int Count { get { return mItems.Count; } }
        public void Append(IRevBatchJobInfo info) { mItems.Add(info); }
        public void Reset() { mPos = 0; }
        public IRevBatchJobInfo Next() { return mPos < mItems.Count ? mItems[mPos++] : null; }
    }

    public interface IRevResultEnum
    {
        int Count { get; }
        void Reset();
        object Next();
    }
    public class RevResultEnumClass : IRevResultEnum
    {
        private readonly List<object> mItems = new List<object>();
        private int mPos;
        public int Count { get { return mItems.Count; } }
        public void Add(object result) { mItems.Add(result); }
        public void Reset() { mPos = 0; }
        public object Next() { return mPos < mItems.Count ? mItems[mPos++] : null; }
    }

    public interface IRevBatchJob
    {
        IRevBatchJobInfo Info { get; set; }
        IResourceRegistry RegisteredResource { get; set; }
        int Count { get; }
        void Groups(out IEnumBSTR groups);
        ISet GetCheckGroup(string group);
        void Add(string group, IRevCheck check);
        /// <summary>
        /// Runs the job's checks on the session (only on changed features when changedOnly is set),
        /// writing the engine's log to logFile when one is given, and gives their results.
        /// The host has no call for this in the project's files: RevServiceJob.Execute calls it.
        /// </summary>
        IRevResultEnum Execute(IRevSession session, bool changedOnly, string logFile);
    }
    /// <summary>A batch job: groups of checks in the order they were added.</summary>
    public class RevBatchJobClass : IRevBatchJob, IRevBatchJobLoadError
    {
        private readonly List<string> mGroupNames = new List<string>();
        private readonly Dictionary<string, SetClass> mGroups = new Dictionary<string, SetClass>();
        private int mCount;
        public RevBatchJobClass() { Info = new RevBatchJobInfoClass(); RegisteredResource = new ResourceRegistryClass(); }
        public IRevBatchJobInfo Info { get; set; }
        public IResourceRegistry RegisteredResource { get; set; }
        /// <summary>What the job's checks find wrong when validated (stubs/Updater.cs).</summary>
        public IPLTSProcessingErrorCollection LoadingErrors { get { return RevBatchJobLoadErrors.Of(this); } }
        public int Count { get { return mCount; } }
        public void Groups(out IEnumBSTR groups) { groups = new EnumBSTRClass(mGroupNames); }
        public ISet GetCheckGroup(string group)
        {
            SetClass set;
            return mGroups.TryGetValue(group, out set) ? set : new SetClass();
        }
        public void Add(string group, IRevCheck check)
        {
            if (!mGroups.ContainsKey(group)) { mGroupNames.Add(group); mGroups[group] = new SetClass(); }
            mGroups[group].Add(check);
            mCount++;
        }
        /// <summary>Runs the table checks (ReviewerChecks.cs): one result per row each check selects. File
        /// workspaces keep no edit history, so changedOnly selects the same rows.</summary>
        public virtual IRevResultEnum Execute(IRevSession session, bool changedOnly, string logFile)
        {
            return RevBatchJobFile.Run(this, session, logFile);
        }
    }

    public interface IRevTableWriter
    {
        string Name { get; }
        string GUID { get; }
        IPLTSProcessingErrorCollection WriteErrorsToErrorTable(IRevResultEnum results, IRevSession session, object trackCancel, out int numWritten);
    }
    public interface IRevTableWriter2 : IRevTableWriter
    {
        IPLTSProcessingErrorCollection WriteResults(IRevResultEnum results, IRevSession session, reviewerResultsContext context,
            bool writeBatchSummary, bool writeCheckSummary, object trackCancel, out int numWritten);
    }

    /// <summary>The session's results table as an edit session sees it.</summary>
    public interface IRevTable
    {
        bool BeingEdited { get; }
        bool InEditOperation { get; }
        void StopEditOperation();
        void AbortEditOperation();
        void StopEditing(bool saveEdits);
    }

    public interface IRevErrorCustomField
    {
        IField Field { get; }
    }
    public interface IRevCustomFieldEnum
    {
        void Reset();
        IRevErrorCustomField Next();
    }
    public interface IRevSelectionSet
    {
        void SetEmpty();
    }

    public interface IRevSession
    {
        int SessionID { get; }
        string SessionName { get; set; }
        string UserName { get; }
        string Version { get; }
        bool ContinueIfCheckFails { get; }
        bool ContinueOnDefaultFailure { get; }
        bool CreateGeometryError { get; }
        object CustomFields { get; }
        IStringArray DefaultCheckTypes { get; }
        IWorkspace ReviewerAdminTableWorkspace { get; }
        IWorkspace ReviewerTableWorkspace { get; }
        int RevTablePropertiesID { get; set; }
        IRevTableWriter TableWriter { get; }
        IRevTable RevTable { get; }
        reviewerWriteDuplicatesOptions WriteDuplicates { get; }
    }
    public interface IRevSessionName
    {
        int ID { get; }
        string Name { get; }
        IRevSession Open();
    }
    public interface IRevSessionNameEnum
    {
        void Reset();
        IRevSessionName Next();
    }
    public interface IRevSessionManager
    {
        bool WorkspaceContainsRevTables(IWorkspace workspace, bool checkAdmin);
        bool WorkspaceContainsSessions(IWorkspace workspace);
        IWorkspace GetAdminWorkspace(IWorkspace workspace);
        void SetAdminWorkspace(IWorkspace workspace, IWorkspace adminWorkspace, object reserved1, object reserved2);
        string GetReviewerWorkspaceVersion(IWorkspace workspace);
        IPLTSProcessingErrorCollection UpgradeReviewerWorkspace(IWorkspace workspace, string fromVersion, string toVersion, object trackCancel, object spatialReference);
        IRevSessionNameEnum GetRevSessionNames(IWorkspace workspace);
        IRevSession NewRevSession(IWorkspace workspace, IWorkspace adminWorkspace, string versionName, string userName, object reserved1, object reserved2);
    }
    /// <summary>Session management over a workspace's Reviewer tables (ReviewerSessions.cs).</summary>
    public class RevSessionManagerClass : IRevSessionManager
    {
        public bool WorkspaceContainsRevTables(IWorkspace workspace, bool checkAdmin)
        {
            return RevSessionStore.HasAllTables(workspace) && (!checkAdmin || RevSessionStore.Admin(workspace) != null);
        }
        public bool WorkspaceContainsSessions(IWorkspace workspace)
        {
            return RevSessionStore.StoreOf(workspace).FindTable(RevSessionStore.SessionTable) != null;
        }
        public IWorkspace GetAdminWorkspace(IWorkspace workspace) { return RevSessionStore.Admin(workspace); }
        public void SetAdminWorkspace(IWorkspace workspace, IWorkspace adminWorkspace, object reserved1, object reserved2)
        {
            RevSessionStore.SetAdmin(workspace, adminWorkspace);
        }
        public string GetReviewerWorkspaceVersion(IWorkspace workspace) { return RevSessionStore.Version(workspace); }
        /// <summary>Makes the Reviewer tables (ReviewerSessions.cs) and records toVersion.</summary>
        public IPLTSProcessingErrorCollection UpgradeReviewerWorkspace(IWorkspace workspace, string fromVersion, string toVersion, object trackCancel, object spatialReference)
        {
            // In this stub fromVersion, trackCancel and spatialReference are ignored, and the
            // collection returned is always empty, so a caller never sees upgrade errors; the
            // engine reports upgrade failures in this collection.
            IPLTSProcessingErrorCollection errors = new PLTSProcessingErrorCollectionClass();
            RevSessionStore.Upgrade(workspace, toVersion);
            return errors;
        }
        public IRevSessionNameEnum GetRevSessionNames(IWorkspace workspace) { return new RevSessionNameEnum(RevSessionStore.Sessions(workspace)); }
        public IRevSession NewRevSession(IWorkspace workspace, IWorkspace adminWorkspace, string versionName, string userName, object reserved1, object reserved2)
        {
            return RevSessionStore.NewSession(workspace, versionName, userName);
        }
    }

    public interface IRevAdminTableManager
    {
        IStringArray GetAllTableGUIProperties(IWorkspace adminWorkspace, out IStringArray ids);
        IPropertySet GetTableGUIProperties(IWorkspace adminWorkspace, int id);
        IStringArray GetDescriptionStrings(IWorkspace adminWorkspace, reviewerDescriptionType descriptionType);
    }
    [ComImport, Guid("0A6D4D0E-5C43-4C7B-9B0E-3B1F7A2E6C51"), CoClass(typeof(RevAdminTableManagerClass))]
    public interface RevAdminTableManager : IRevAdminTableManager { }
    public enum reviewerDescriptionType { rvExplanationDescription = 0 }
    public class RevAdminTableManagerClass : RevAdminTableManager
    {
        /// <summary>
        /// Both arrays come back empty here whatever the admin workspace holds; the engine lists
        /// the table GUI properties stored in that workspace.
        /// </summary>
        public IStringArray GetAllTableGUIProperties(IWorkspace adminWorkspace, out IStringArray ids)
        {
            ids = new StrArrayClass();
            return new StrArrayClass();
        }
        /// <summary>
        /// Likewise an empty property set for any id here, not the stored properties of that table.
        /// </summary>
        public IPropertySet GetTableGUIProperties(IWorkspace adminWorkspace, int id) { return new PropertySetClass(); }

        /// <summary>The DESCRIPTION of each row of the admin workspace's REVADMINDESCRIPTIONS whose
        /// DESCRIPTIONTYPE is the type asked for (0: explanation), in row order.</summary>
        public IStringArray GetDescriptionStrings(IWorkspace adminWorkspace, reviewerDescriptionType descriptionType)
        {
            IStringArray strings = new StrArrayClass();
            ICursor cursor = ((IFeatureWorkspace)adminWorkspace).OpenTable("REVADMINDESCRIPTIONS").Search(null, false);
            int type = cursor.FindField("DESCRIPTIONTYPE"), text = cursor.FindField("DESCRIPTION");
            for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow())
            {
                object value = row.get_Value(type);
                if (!(value is DBNull) && Convert.ToInt32(value) == (int)descriptionType) strings.Add(Convert.ToString(row.get_Value(text)));
            }
            return strings;
        }
    }

    public interface IProductEnvironment { }
    public interface IProductLibrary { }
    public interface IProductionDatabase : IProductEnvironment { }
    public interface ICKBModelVersion { }
    public interface IBSTRArray
    {
        int Count { get; }
        string GetString(int index);
    }
    public interface IProductionAppInitialize
    {
        void Initialize(object reserved, IGPMessages messages);
        void Shutdown();
    }
    public class ProductionAppInitializeClass : IProductionAppInitialize
    {
        /// <summary>
        /// Does nothing and writes no messages in this stub, whereas the engine sets up the
        /// production environment here.
        /// </summary>
        public void Initialize(object reserved, IGPMessages messages) { }
        public void Shutdown() { }
    }
    public interface IProductLibraryWorkspaceFactory
    {
        bool IsProductLibraryWorkspace(IWorkspace workspace, string owner);
        productionWorkspaceVersionStatus IsUpToDate(IWorkspace workspace, string owner);
        IBSTRArray GetProductLibraryWorkspaceOwners(IWorkspace workspace);
        IProductLibrary OpenFromWorkspace(IWorkspace workspace, string owner);
    }
    /// <summary>The stand-in knows no product library workspace.</summary>
    public class ProductLibraryWorkspaceFactoryClass : IProductLibraryWorkspaceFactory
    {
        public bool IsProductLibraryWorkspace(IWorkspace workspace, string owner) { return false; }
        public productionWorkspaceVersionStatus IsUpToDate(IWorkspace workspace, string owner) { return productionWorkspaceVersionStatus.pwvsNotProductionWorkspace; }
        /// <summary>
        /// Null here rather than an array of owners, so a caller that reads Count on the result
        /// gets a NullReferenceException.
        /// </summary>
        public IBSTRArray GetProductLibraryWorkspaceOwners(IWorkspace workspace) { return null; }
        public IProductLibrary OpenFromWorkspace(IWorkspace workspace, string owner) { throw new COMException("Not a product library workspace"); }
    }
    public interface IProductionDatabaseWorkspaceFactory
    {
        bool IsProductionDatabaseWorkspace(IWorkspace workspace);
        productionWorkspaceVersionStatus IsUpToDate(IWorkspace workspace, string owner);
        IBSTRArray GetProductionDatabaseWorkspaceOwners(IWorkspace workspace);
        IProductionDatabase OpenFromWorkspace(IWorkspace workspace, string owner);
    }
    /// <summary>The stand-in knows no production database workspace.</summary>
    public class ProductionDatabaseWorkspaceFactoryClass : IProductionDatabaseWorkspaceFactory
    {
        public bool IsProductionDatabaseWorkspace(IWorkspace workspace) { return false; }
        public productionWorkspaceVersionStatus IsUpToDate(IWorkspace workspace, string owner) { return productionWorkspaceVersionStatus.pwvsNotProductionWorkspace; }
        /// <summary>
        /// Null here as well, rather than an array of owners.
        /// </summary>
        public IBSTRArray GetProductionDatabaseWorkspaceOwners(IWorkspace workspace) { return null; }
        public IProductionDatabase OpenFromWorkspace(IWorkspace workspace, string owner) { throw new COMException("Not a production database workspace"); }
    }
    public static class ProductionDatabaseEngineUtilities
    {
        /// <summary>
        /// Always null in this stub, whereas the engine gives the database's active model version
        /// id.
        /// </summary>
        public static UID ProductionDatabase_GetActiveModelVersionID(IProductionDatabase productionDatabase) { return null; }
    }
    public static class ProductLibraryEngineUtilities
    {
        /// <summary>
        /// Always null here, so no model version is ever found through this stub.
        /// </summary>
        public static ICKBModelVersion ProductLibrary_GetCKBModelVersionById(IProductLibrary productLibrary, UID modelVersionId) { return null; }
    }

    public interface IRevUtils
    {
        object ReviewerSpatialReference { get; }
        IRevBatchJob GetDefaultBatchJob(IResourceRegistry registry, IStringArray checkTypes);
        IWorkspace GetWorkspaceFromFile(string path);
    }
    public interface IPLReviewerUtilities
    {
        IRevBatchJob GetBatchJobFromProductLibrary(IProductEnvironment environment, ICKBModelVersion modelVersion, string batchJobType, string batchJobName);
        void UpdateBatchJobResource(IRevBatchJob batchJob, IWorkspace workspace);
    }
    public interface RevUtils : IRevUtils { }
    public class RevUtilsClass : RevUtils, IPLReviewerUtilities
    {
        /// <summary>
        /// Null here rather than the spatial reference the engine uses for Reviewer tables.
        /// </summary>
        public object ReviewerSpatialReference { get { return null; } }
        /// <summary>A job named for the default checks, with a table check for each check type.</summary>
        public IRevBatchJob GetDefaultBatchJob(IResourceRegistry registry, IStringArray checkTypes)
        {
            IRevBatchJob job = new RevBatchJobClass();
            job.Info.BatchJobName = "DefaultChecks";
            if (registry != null) job.RegisteredResource = registry;
            RevBatchJobFile.AddDefaultChecks(job, checkTypes);
            return job;
        }
        /// <summary>
        /// Opens nothing in this stub: every path throws, unlike the engine, which opens the
        /// workspace stored at the path.
        /// </summary>
        public IWorkspace GetWorkspaceFromFile(string path) { throw new COMException("Cannot open workspace '" + path + "'"); }
        public IRevBatchJob GetBatchJobFromProductLibrary(IProductEnvironment environment, ICKBModelVersion modelVersion, string batchJobType, string batchJobName)
        {
            throw new COMException("No product library");
        }
        /// <summary>
        /// Leaves the batch job unchanged here, whereas the engine points the job's resources at
        /// the given workspace.
        /// </summary>
        public void UpdateBatchJobResource(IRevBatchJob batchJob, IWorkspace workspace) { }
    }

    /// <summary>The host's error reporting: messages go to the trace listeners.</summary>
    public static class ExceptionHandler
    {
        public static void WriteMessage(string label, string message)
        {
            System.Diagnostics.Trace.WriteLine(label + ": " + message);
        }
        public static void HandleException(string label, string source, string message, string stackTrace)
        {
            System.Diagnostics.Trace.WriteLine(label + ": " + source + ": " + message + "\r\n" + stackTrace);
        }
        public static void HandleException(string message, Exception exception)
        {
            System.Diagnostics.Trace.WriteLine(message + ": " + exception);
        }
    }
}
