/*
 * Prepares a workspace to hold reviewer sessions for one job and then opens or creates the session
 * that later work uses. InitializeWorkspaceForSessions must come first. It stores the session
 * workspace and can wipe the existing session tables and dataset with the geoprocessing
 * Delete_management tool. It then finds, upgrades or creates the admin workspace through
 * RevSessionManagerClass. SetActiveSession relies on both stored workspaces to find a session by
 * name or to create one. WorkspaceContainsSessions and SessionsFromWorkspace answer queries about
 * any workspace passed in, and the job ID and run number only tag log entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Engine;
using ESRI.Production.Reviewer.RevCore.GDB;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.ServiceResources;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// Class to manage session work for a single job.
    /// </summary>
    public class ReviewerSessionManager: Common.DisposableObject
    {
        /// <summary>
        /// Externally accessible Session workspace (PLTS)
        /// </summary>
        public IWorkspace SessionWorkspace
        {
            get { return mipSessionWorkspace; }
        }

        /// <summary>
        /// Externally accessible PLTS Administration workspace
        /// </summary>
        public IWorkspace AdminWorkspace
        {
            // Null until InitializeWorkspaceForSessions finds existing reviewer tables or creates
            // them; when this class creates them it is the same object as SessionWorkspace.
            get { return mipAdminWorkspace; }
        }

        /// <summary>
        /// Externally accessible active session
        /// </summary>
        public IRevSession ActiveSession
        {
            // Set only by SetActiveSession; null when no session matched and creation was skipped
            // or failed.
            get { return mipRevActiveSession; }
        }

        /// <summary>
        /// Defaults to true; when false, a workspace without reviewer tables is neither upgraded
        /// nor given admin tables, so initialization returns false for it.
        /// </summary>
        public bool InitNewWorkspaces
        {
            get { return mbInitNewWorkspace; }
            set { mbInitNewWorkspace = value; }
        }

        public ReviewerSessionManager() : base() { }
        public ReviewerSessionManager(int jobID, int jobRunNumber) : this()
        {
            mJobID = jobID;
            mJobRun = jobRunNumber;
        }

        /// <summary>
        /// Returns true only when an admin workspace is known at the end; errorStringOnCreate
        /// collects upgrade errors and the schema mismatch message for the caller.
        /// </summary>
        public bool InitializeWorkspaceForSessions(IWorkspace ipWks, bool deleteExisting, out string errorStringOnCreate)
        {
            // The admin workspace is cleared here so that a failed call does not leave the
            // previous workspace's admin reference in place.
            mipSessionWorkspace = ipWks;
            mipAdminWorkspace = null;
            errorStringOnCreate = "";

            //== Attempt to delete any existing session tables and associated datasets
            //==   When deleting existing sessions, always delete the session tables and datasets
            if (deleteExisting)
            {
                bool tablesDeleted = false;
                bool datasetsDeleted = false;
                // Tables are deleted before the dataset, and the dataset is only attempted when
                // table deletion succeeded; either failure stops initialization. The found flags
                // only choose which message is logged.
                bool success = DeleteSessionTables(ipWks, out tablesDeleted);
                if (success)
                {
                    success = DeleteSessionDataset(ipWks, out datasetsDeleted);
                }
                if (!success)
                {
                    ServerLogging.Log(String.Format("{0}\r\n", Resources.SessionWksReinitError));
                    return false;
                }
                else
                {
                    if (tablesDeleted || datasetsDeleted)
                    {
                        ServerLogging.Log(String.Format("{0}\r\n", Resources.SessionWksReinitMsg));
                    }
                    else
                    {
                        ServerLogging.Log(String.Format("{0}\r\n", Resources.SessionWksReinitNoContentMsg));
                    }
                }
            }

            //== Otherwise we can assume we are adding new tables. So, first check the 
            //== status of the requested workspace.
            IRevSessionManager pMgr = new RevSessionManagerClass();
            try
            {
                //== If we find the audit workspace, use it.
                if (pMgr.WorkspaceContainsRevTables(mipSessionWorkspace, true))
                {
                    // When reviewer tables already exist, the admin workspace is read from the
                    // session workspace and no version checks or upgrade run.
                    mipAdminWorkspace = pMgr.GetAdminWorkspace(mipSessionWorkspace);
                }
                else
                {
                    // For example, version "0" with InitNewWorkspaces set triggers an upgrade to
                    // "10.1", whereas "10.0" skips the upgrade and fails the check below.
                    string reviewerVersion = pMgr.GetReviewerWorkspaceVersion(mipSessionWorkspace);

                    // If the reviewer tables are found in the geodatabase the version will not be "0"
                    if (InitNewWorkspaces && reviewerVersion.Equals("0", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Attempt to upgrade the workspace to a 10.1 schema
                        IPLTSProcessingErrorCollection results = pMgr.UpgradeReviewerWorkspace(mipSessionWorkspace,
                                                                                               "", 
                                                                                               "10.1",
                                                                                               null,
                                                                                               ((IRevUtils) new RevUtilsClass()).ReviewerSpatialReference);
                        // Upgrade errors do not end the method; they are gathered as numbered
                        // lines such as "[0] first message" and "[1] second message", and the
                        // re-read version decides the outcome.
                        if (results.ErrorCount > 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            IEnumBSTR iter = results.Errors;
                            iter.Reset();
                            String sResult = iter.Next();
                            int ii = 0;
                            while (sResult != null)
                            {
                                sb.Append("[" + ii++ + "] " + sResult + "\r\n");
                                sResult = iter.Next();
                            }
                            iter = null;
                            errorStringOnCreate = sb.ToString();
                        }

                        // Recheck version
                        reviewerVersion = pMgr.GetReviewerWorkspaceVersion(mipSessionWorkspace);
                    }

                    // Verify the version is what is expected
                    if (!reviewerVersion.Equals("10.1", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The schema message is appended after any upgrade errors, so the caller
                        // sees both.
                        errorStringOnCreate += string.Format(Resources.InvalidReviewerSchema, reviewerVersion);
                        return false;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // After either exception the admin workspace stays null, so the creation block
                // below still runs when InitNewWorkspaces is true.
                ServerLogging.Log(Resources.SessionAccessAdminWksError, mJobID, mJobRun, ex, LoggerSeverityLevel.Error);
                //== If we are creating a new workspace, we expect to get this.
                mipAdminWorkspace = null;
            }
            catch (COMException ex)
            {
                ServerLogging.Log(Resources.SessionAccessAdminWks2Error, mJobID, mJobRun, ex, LoggerSeverityLevel.Error);
                //== Not sure if we should get this exception.
                mipAdminWorkspace = null;
            }

            //== If this is a new workspace, create the tables we need.
            if ((mipAdminWorkspace == null) && InitNewWorkspaces)
            {
                // The session workspace is made its own admin workspace. This path is also reached
                // after the exceptions above, not only for workspaces without reviewer tables.
                try
                {
                    pMgr.SetAdminWorkspace(mipSessionWorkspace, mipSessionWorkspace, null, null);
                }
                catch (COMException ex)
                {
                    ServerLogging.Log(string.Format(Resources.SessionCannotSetAdminWksError, System.IO.Path.GetFileName(mipSessionWorkspace.PathName)), mJobID, mJobRun, ex, LoggerSeverityLevel.Error);
                    return false;
                }
                mipAdminWorkspace = mipSessionWorkspace;
            }

            pMgr = null;

            return (mipAdminWorkspace != null);
        }
        /// <summary>
        /// A new geoprocessor is created for each call and handed to the internal routine.
        /// </summary>
        public bool DeleteSessionDataset(IWorkspace ipWks, out bool datasetFound)
        {
            datasetFound = false;
            return InternalDeleteSessionDataset(ipWks, new GeoProcessorClass(), out datasetFound);
        }
        /// <summary>
        /// For each name in mRevSessionDatasets, a missing dataset is logged and skipped, while a
        /// found one is deleted with Delete_management. If that fails, each feature class inside is
        /// deleted on its own, falling back to removing its rows. The first failure already sets
        /// hasError, so the method returns false even when every fallback succeeds.
        /// </summary>
        private bool InternalDeleteSessionDataset(IWorkspace ipWks, IGeoProcessor gp, out bool datasetFound)
        {
            bool hasError = false;
            datasetFound = false;
            // The flag is passed on as is to the dataset lookup.
            bool bIsRemoteDatabase = ipWks.Type == esriWorkspaceType.esriRemoteDatabaseWorkspace;

            try
            {
                for (int i = 0; i < mRevSessionDatasets.Length; ++i)
                {
                    IDataset iDs = GDBUtilities.GetDatasetFromWorkspace(ipWks, mRevSessionDatasets[i], bIsRemoteDatabase);
                    if (iDs == null)
                    {
                        ServerLogging.Log(String.Format(Resources.EraseTableDoesNotExist, mRevSessionDatasets[i]));
                        continue;
                    }

                    datasetFound = true;

                    IVariantArray parameters = new VarArrayClass();

                    // The first parameter is the tables to be deleted
                    parameters.Add(ipWks.PathName + "\\" + iDs.BrowseName);

                    // Number of input variables
                    parameters.Add("#");

                    try
                    {
                        gp.Execute("Delete_management", parameters, null);

                        for (int j = 0; j < gp.MessageCount; j++)
                        {
                            ServerLogging.Log(gp.GetMessage(j));
                        }
                    }
                    catch (Exception exGP)
                    {
                        hasError = true;
                        for (int j = 0; j < gp.MessageCount; j++)
                        {
                            ServerLogging.Log(gp.GetMessage(j));
                        }
                        ServerLogging.Log(String.Format(Resources.EraseTableError, iDs.BrowseName, exGP.Message));

                        // Attempt to delete the files
                        IFeatureClassContainer featClassContainer = iDs as IFeatureClassContainer;
                        // Fallback: each feature class in the dataset gets its own
                        // Delete_management call with its catalog path.
                        if (featClassContainer.ClassCount > 0)
                        {
                            IEnumFeatureClass enumFeatClass = featClassContainer.Classes;
                            enumFeatClass.Reset();
                            IFeatureClass fclass = enumFeatClass.Next();
                            while (fclass != null)
                            {
                                parameters = new VarArrayClass();

                                // The first parameter is the tables to be deleted
                                parameters.Add(GDBUtilities.ConstructCatalogPathForGP(fclass as ITable));

                                // Number of input variables
                                parameters.Add("#");

                                try
                                {
                                    gp.Execute("Delete_management", parameters, null);

                                    for (int j = 0; j < gp.MessageCount; j++)
                                    {
                                        ServerLogging.Log(gp.GetMessage(j));
                                    }
                                }
                                catch (Exception exGPTbl)
                                {
                                    for (int j = 0; j < gp.MessageCount; j++)
                                    {
                                        ServerLogging.Log(gp.GetMessage(j));
                                    }
                                    ServerLogging.Log(String.Format(Resources.EraseTableError, ((IDataset)fclass).BrowseName, exGPTbl.Message));

                                    // Attempt to delete the records
                                    try
                                    {
                                        ((ITable)fclass).DeleteSearchedRows(null);
                                    }
                                    catch
                                    {
                                        ServerLogging.Log(String.Format(Resources.EraseCannotDeleteRowsError, ((IDataset)fclass).BrowseName));
                                    }

                                }
                                fclass = enumFeatClass.Next();
                            }
                            enumFeatClass = null;
                        }
                        featClassContainer = null;
                    }
                    iDs = null;
                }
            }
            catch (COMException ex)
            {
                PLTSLogger.Trace(ex, "Com exception on edit: ");
                hasError = true;
            }
            catch (Exception ex)
            {
                PLTSLogger.Trace(ex, "System exception on edit: ");
                hasError = true;
            }
            finally
            {
                // On any error the geoprocessor's messages are written out once more after the
                // summary line.
                if (hasError)
                {
                    ServerLogging.Log(String.Format("{0}\r\n", Resources.SessionDeleteError));
                    for (int i = 0; i < gp.MessageCount; i++)
                    {
                        ServerLogging.Log(gp.GetMessage(i));
                    }
                }
            }

            return !hasError;
        }
        /// <summary>
        /// Walks the fixed list of session table names and looks each one up by its plain name. On
        /// a remote database it falls back to the owner-qualified name, and any lookup exception
        /// counts as the table being missing. Missing tables are logged and skipped. A found table
        /// is deleted with Delete_management; if that fails, its rows are deleted instead. hasError
        /// is set only when both the tool and the row deletion fail, so unlike the dataset routine
        /// a successful fallback still counts as success.
        /// </summary>
        public bool DeleteSessionTables(IWorkspace ipWks, out bool tablesFound)
        {
            bool hasError = false;
            tablesFound = false;

            IFeatureWorkspace ipFWks = (IFeatureWorkspace)ipWks;
            bool bIsRemoteDatabase = ipWks.Type == esriWorkspaceType.esriRemoteDatabaseWorkspace;
            IGeoProcessor gp = new GeoProcessorClass();

            try
            {
                // OverwriteOutput is set before any tool runs and stays set for the whole loop.
                gp.OverwriteOutput = true;
                IRevSessionManager pMgr = new RevSessionManagerClass();
                IWorkspace2 pWks2 = ipWks as IWorkspace2;

                for (int i = 0; i < mRevSessionTables.Length; ++i)
                {
                    ITable ipTab = null;

                    try
                    {
                        if (pWks2.get_NameExists(esriDatasetType.esriDTTable, mRevSessionTables[i]))
                        {
                            ipTab = ipFWks.OpenTable(mRevSessionTables[i]);
                        }
                        else if (bIsRemoteDatabase)
                        {
                            // Attempt to qualify with the owner. Datasets may or may not be qualified as owner.<table name>
                            // depending on the version of pltsbuilder/geoprep that created the gdb.
                            string qualifiedName = GDBUtilities.DatasetName_GetQualifiedName(ipWks, mRevSessionTables[i]);
                            if (pWks2.get_NameExists(esriDatasetType.esriDTTable, qualifiedName))
                            {
                                ipTab = ipFWks.OpenTable(qualifiedName);
                            }
                        }
                    }
                    catch
                    {
                        ipTab = null;
                    }
                    // Both a missing name and a failed open end here and do not set hasError.
                    if (ipTab == null)
                    {
                        ServerLogging.Log(String.Format(Resources.EraseTableDoesNotExist, mRevSessionTables[i]));
                        continue;
                    }

                    // Set as soon as any one table is found, so a single match is enough to log
                    // the "reinitialized" message.
                    tablesFound = true;

                    IVariantArray parameters = new VarArrayClass();

                    // The first parameter is the tables to be deleted
                    parameters.Add(GDBUtilities.ConstructCatalogPathForGP(ipTab));

                    // Number of input variables
                    parameters.Add("#");

                    try
                    {
                        gp.Execute("Delete_management", parameters, null);

                        for (int j = 0; j < gp.MessageCount; j++)
                        {
                            ServerLogging.Log(gp.GetMessage(j));
                        }
                    }
                    catch (Exception exGP)
                    {
                        for (int j = 0; j < gp.MessageCount; j++)
                        {
                            ServerLogging.Log(gp.GetMessage(j));
                        }
                        ServerLogging.Log(String.Format(Resources.EraseTableError, ((IDataset)ipTab).BrowseName, exGP.Message));

                        // Attempt to delete the records
                        try
                        {
                            // With a null filter every row is deleted, which leaves an empty table
                            // in place of a dropped one.
                            ipTab.DeleteSearchedRows(null);
                        }
                        catch
                        {
                            ServerLogging.Log(String.Format(Resources.EraseCannotDeleteRowsError, mRevSessionTables[i]));
                            // Only a failure of the row deletion as well counts as an error for
                            // this table; the loop continues with the next name.
                            hasError = true;
                        }

                    }

                    ipTab = null;
                }
            }
            catch (COMException ex)
            {
                PLTSLogger.Trace(ex, "Com exception on edit: ");
                hasError = true;
            }
            catch (Exception ex)
            {
                PLTSLogger.Trace(ex, "System exception on edit: ");
                hasError = true;
            }
            finally
            {
                ipFWks = null;

                // Geoprocessor messages are replayed only when the method is about to report
                // failure.
                if (hasError)
                {
                    ServerLogging.Log(String.Format("{0}\r\n", Resources.SessionDeleteError));
                    for (int i = 0; i < gp.MessageCount; i++)
                    {
                        ServerLogging.Log(gp.GetMessage(i));
                    }
                }

                gp = null;
            }

            return !hasError;
        }

        // Tests to see it the workspace contains a session type admin workspace
        public bool WorkspaceContainsSessions(IWorkspace ipWks)
        {
            // Both exception types are turned into false, so a missing, offline or corrupted admin
            // workspace reads as "no sessions".
            IRevSessionManager pMgr = new RevSessionManagerClass();
            bool retVal = false;
            try
            {
                retVal = pMgr.WorkspaceContainsSessions(ipWks);
            }
            catch (NullReferenceException ex)
            {
                //== If there is not a admin workspace, we should get here.
                PLTSLogger.Trace(ex, "Exception accessing admin workspace - may not contain sessions ");
                retVal = false;
            }
            catch (COMException ex)
            {
                //== If the admin workspace is no longer on disk, or corrupted we could get here.
                PLTSLogger.Trace(ex, "Exception accessing admin workspace - may not exist or could be offline? ");
                retVal = false;
            }

            pMgr = null;

            return retVal;
        }

        // Returns a dictionary of session names and Ids in the workspace...or an empty dictionary
        public Dictionary<int, string> SessionsFromWorkspace(IWorkspace ipWks)
        {
            //== If this workspace doesn't have a session workspace, return an empty list
            Dictionary<int, string> sessionList = new Dictionary<int, string>();
            // The wrapper above is used, so a workspace whose admin workspace cannot be reached
            // returns an empty dictionary without logging an error.
            if (!WorkspaceContainsSessions(ipWks))
            {
                return sessionList;
            }

            IRevSessionManager pMgr = null;
            IRevSessionNameEnum pEnumSessNames = null;
            IRevSessionName pSessName = null;

            try
            {
                pMgr = new RevSessionManagerClass();
                pMgr.WorkspaceContainsRevTables(ipWks, true);
                pEnumSessNames = pMgr.GetRevSessionNames(ipWks);
                pEnumSessNames.Reset();
                pSessName = pEnumSessNames.Next();
                while (pSessName != null)
                {
                    // A duplicate ID makes Add throw; the catch below logs it and the entries
                    // added so far are kept.
                    sessionList.Add(pSessName.ID, pSessName.Name);
                    pSessName = pEnumSessNames.Next();
                }
                pEnumSessNames = null;
            }
            catch (Exception e)
            {
                ServerLogging.Log(Resources.SessionAccessError, mJobID, mJobRun, e, LoggerSeverityLevel.Error);
            }

            //== In the interests of consistency, reorder the list by id
            Dictionary<int, string> orderedList = new Dictionary<int, string>();
            // The result is rebuilt by inserting keys in ascending order; for example, IDs read as
            // 5, 2, 9 are inserted as 2, 5, 9.
            List<int> k = new List<int>(sessionList.Keys);
            k.Sort();
            foreach (int index in k)
            {
                orderedList.Add(index, sessionList[index]);
            }

            return orderedList;
        }

        // Sets up a new session or accesses an existing session in the session workspace...
        // Returns null if we could not find or access the requested session.
        public IRevSession SetActiveSession(string sessionName)
        {
            // Uses an empty version string and creates the session if none by that name exists.
            return SetActiveSession(sessionName, String.Empty, true);
        }

        /// <summary>
        /// Clears the active session and looks for an existing session in the stored session
        /// workspace. Names are compared after lowercasing both sides, so "Session 1" matches
        /// "SESSION 1", and the first match is opened. If nothing matched and createSession is
        /// true, a new session is created with both stored workspaces; otherwise null is returned.
        /// </summary>
        public IRevSession SetActiveSession(string sessionName, string sessionVersion, bool createSession)
        {
            IRevSessionManager pMgr = new RevSessionManagerClass();
            mipRevActiveSession = null;

            //== If we have a session workspace, search for the requested session
            if (pMgr.WorkspaceContainsSessions(mipSessionWorkspace))
            {
                try
                {
                    IRevSessionNameEnum pEnumSessNames = pMgr.GetRevSessionNames(mipSessionWorkspace);
                    pEnumSessNames.Reset();
                    IRevSessionName pSessName = pEnumSessNames.Next();
                    while (pSessName != null)
                    {
                        if (pSessName.Name.ToLower().CompareTo(sessionName.ToLower()) == 0)
                        {
                            mipRevActiveSession = pSessName.Open();
                            ServerLogging.Log(string.Format(Resources.SessionSetActiveMsg, sessionName), mJobID, mJobRun);
                            break;
                        }
                        pSessName = pEnumSessNames.Next();
                    }
                    pEnumSessNames = null;
                }
                catch (Exception e)
                {
                    ServerLogging.Log(Resources.SessionAccessError, mJobID, mJobRun, e, LoggerSeverityLevel.Error);
                }
            }

            if (mipRevActiveSession == null && createSession)
            {
                //== Otherwise, setup a new session
                string userName = "";
                try
                {
                    // The session owner comes from the workspace's USERNAME connection property;
                    // if reading it throws, the Windows user name is used instead.
                    userName = (string)mipSessionWorkspace.ConnectionProperties.GetProperty("USERNAME");
                }
                catch
                {
                    userName = IntrinsicInformation.WindowsUserName;
                }

                try
                {
                    mipRevActiveSession = pMgr.NewRevSession(mipSessionWorkspace,
                        mipAdminWorkspace,
                        sessionVersion,
                        userName,
                        null,
                        null);

                    // The new session is linked to the table GUI properties of the default
                    // template, and the properties object is disposed once its ID is copied.
                    RevTableProperties revTabProps = RevManageTableGUIProperties.Instance.GetTableGUIProperties(mipRevActiveSession,
                        Common.CommonDefs.DefaultTemplateId);
                    mipRevActiveSession.RevTablePropertiesID = revTabProps.TablePropertiesID;
                    revTabProps.Dispose(); revTabProps = null;

                    // The name is assigned after creation, so if creation throws the name is never
                    // set and the active session is null.
                    mipRevActiveSession.SessionName = sessionName;

                    ServerLogging.Log(string.Format(Resources.SessionCreatedMsg, sessionName), mJobID, mJobRun);
                }
                catch (COMException ex)
                {
                    ServerLogging.Log(Resources.SessionCreatedError, mJobID, mJobRun, ex, LoggerSeverityLevel.Error);
                    mipRevActiveSession = null;
                }
            }

            pMgr = null;

            return mipRevActiveSession;
        }

        // Primarily used in debugging to look at the various "switches".
        public override string ToString()
        {
            StringBuilder sbConfig = new StringBuilder();

            sbConfig.Append("ReviewerSessionManager Configuration\r\n===============\r\n");

            sbConfig.Append("  Session Workspace: ");
            if (mipSessionWorkspace != null)
            {
                sbConfig.Append(mipSessionWorkspace.PathName + "\r\n");
            }
            else
            {
                sbConfig.Append("<null>\r\n");
            }

            sbConfig.Append("  Admin Workspace: ");
            if (mipAdminWorkspace != null)
            {
                sbConfig.Append(mipAdminWorkspace.PathName + "\r\n");
            }
            else
            {
                sbConfig.Append("<null>\r\n");
            }

            if (mipRevActiveSession != null)
            {
                sbConfig.Append("  Active Session (" + mipRevActiveSession.SessionName + "): ");
                sbConfig.Append(RevUtilities.RevSessionToString(mipRevActiveSession));
            }
            else
            {
                sbConfig.Append("  Active Session <null>\r\n");
            }

            return sbConfig.ToString();
        }

        /// <summary>
        /// SessionTables collection
        /// </summary>
        static readonly string[] mRevSessionTables = new string[] { "GDB_REVSESSIONTABLE", "GDB_REVADMINLOCATION", "REVADMINCUSTOMFIELDS", 
            "REVADMINDESCRIPTIONS", "REVBATCHRUNTABLE", "REVCHECKRUNTABLE", "REVTABLECONFIG", "REVTABLEGUIPROPERTIES", "REVTABLELOCATION", "REVTABLEMAIN",
            "REVBATCHJOBSUMMARY", "REVTABLEBATCHJOBSUMMARY"};

        /// <summary>
        /// Dataset names removed by InternalDeleteSessionDataset; the session table names above are
        /// removed by DeleteSessionTables in list order.
        /// </summary>
        static readonly string[] mRevSessionDatasets = new string[] { "REVDATASET" };

        private IWorkspace mipSessionWorkspace = null;
        private IWorkspace mipAdminWorkspace = null;
        private IRevSession mipRevActiveSession = null;
        /// <summary>
        /// -1 and 0 remain when the default constructor is used; they only tag log entries.
        /// </summary>
        private int mJobID = -1;
        private int mJobRun = 0;
        private bool mbInitNewWorkspace = true;
    
        #region COM Plumbing
        /// <summary>
        /// Only clears the three references on an explicit dispose; no COM release is made here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !mbIsDisposed)
            {
                mipAdminWorkspace = null;
                mipRevActiveSession = null;
                mipSessionWorkspace = null;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
