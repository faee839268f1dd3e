/*
 * Removes review sessions and the rows recorded under them from a geodatabase workspace. One of
 * the two public initializers must succeed first. Each one chooses where progress goes (console or
 * step progressor) and calls ConstructCache, which opens the nine tables into m_dictRevTables and,
 * on remote databases, checks the connected user's privileges. Until then both delete methods
 * return at once. DeleteSessionByName turns a name into an ID for DeleteSessionByID, which expands
 * the IDs, rebuilds the cache for each session's version and deletes dependent rows before the
 * session row. Failures are kept per session ID and read back through HasErrors and ErrorMessage.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Version;
using System;
using System.Collections.Generic;
using System.Text;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using System.IO;
using ESRI.Production.Reviewer.RevCore.GDB;
using System.Runtime.InteropServices;

namespace ESRI.Production.Reviewer.RevCore.Utilities
{
    /// <summary>
    /// Keeps one workspace and its table cache across calls, so a single initialization serves many
    /// delete calls; only the error lists are reset at the start of each DeleteSessionByID call.
    /// </summary>
    public class RevDeleteSession : ESRI.Production.Reviewer.Common.DisposableObject
    {
        /// <summary>
        /// These names are the keys of m_dictRevTables and, on remote databases, the substrings
        /// searched for in dataset names. REVDATASET is never a key: it names the feature dataset
        /// holding the point, line and polygon feature classes, which is why nine tables, not ten,
        /// make a complete cache.
        /// </summary>
        private const string SessionTable = "GDB_REVSESSIONTABLE";
        private const string ReviewerTable = "REVTABLEMAIN";
        private const string PolylineTable = "REVTABLELINE";
        private const string PolygonTable = "REVTABLEPOLY";
        private const string PointTable = "REVTABLEPOINT";
        private const string LocationTable = "REVTABLELOCATION";
        private const string ConfigTable = "REVTABLECONFIG";
        private const string RevDataset = "REVDATASET";
        private const string CheckRunTable = "REVCHECKRUNTABLE";
        private const string BatchRunTable = "REVBATCHRUNTABLE";

        /// <summary>
        /// Filled only by ConstructCache; a complete cache has exactly nine entries.
        /// DeleteSessionByID indexes it directly, so a key missing after a failed rebuild throws
        /// KeyNotFoundException at the point of use.
        /// </summary>
        private IDictionary<string, ITable> m_dictRevTables;
        /// <summary>
        /// Starts as the workspace given at initialization, but ConstructCache replaces it with a
        /// version's workspace when a session names a version; later cache builds, edit sessions
        /// and deletes then run against that version.
        /// </summary>
        private IWorkspace m_ipWorkspace;
        /// <summary>
        /// True only when a visible console window was found during console initialization; it
        /// routes UpdateProgress and WriteProgressMessage to the console instead of the step
        /// progressor.
        /// </summary>
        private bool m_bInitializedForConsole;
        /// <summary>
        /// Keyed by session ID; an ID whose list stays empty was deleted without error. Cleared by
        /// Initialize and at the start of each DeleteSessionByID call, so it reports only the
        /// latest run.
        /// </summary>
        private IDictionary<int, IList<string>> m_dictDeleteErrors;
        /// <summary>
        /// Becomes true only after a complete cache build; both delete methods return without
        /// action while it is false.
        /// </summary>
        private bool m_bIsInitialized = false;

        /// <summary>
        /// May be null; every use checks for null first.
        /// </summary>
        private IStepProgressor m_ipStepProgressor;

        /// <summary>
        /// Native console lookups, used only by InitializeForConsole to decide whether console
        /// progress output is shown.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Auto)]
        static extern IntPtr GetConsoleWindow();

        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern bool IsWindowVisible(IntPtr hwnd);

        /// <summary>
        /// Only creates the empty collections; nothing can be deleted until an initializer
        /// succeeds.
        /// </summary>
        public RevDeleteSession()
        {

            m_dictDeleteErrors = new Dictionary<int, IList<string>>();
            m_dictRevTables = new Dictionary<string, ITable>();

        }

        /// <summary>
        /// Shared tail of both public initializers, which set the output mode first so that the
        /// initialization message reaches the right place. Clearing the cache before ConstructCache
        /// forces a full rebuild for the current workspace, because an empty cache never passes the
        /// reuse check.
        /// </summary>
        private bool Initialize(IWorkspace ipWorkspace, out string strMessage)
        {
            m_bIsInitialized = false;
            strMessage = "";

            if (null == ipWorkspace) { strMessage = "ipWorkspace is null."; return false;}

            m_dictDeleteErrors.Clear();
            m_dictRevTables.Clear();
            m_ipWorkspace = ipWorkspace;

            WriteProgressMessage("Initialization...");

            if (!ConstructCache("", out strMessage)) { return false; }

            m_bIsInitialized = true;

            return m_bIsInitialized;
        }

        /// <summary>
        /// Requires a non-null workspace; the progressor may be null, in which case progress is not
        /// shown. Console output is switched off so progress goes to the progressor.
        /// </summary>
        public bool InitializeForGUI(IWorkspace ipWorkspace, IStepProgressor ipStepProgressor, out string strMessage)
        {
            m_bIsInitialized = false;

            if (null == ipWorkspace) { strMessage = "ipWorkspace is null."; return false; }

            m_bInitializedForConsole = false;
            m_ipStepProgressor = ipStepProgressor;

            return this.Initialize(ipWorkspace, out strMessage);
        }

        /// <summary>
        /// Opens the workspace from its path string; a failed open reports only the path's file
        /// name. Console progress is turned on only when the process has a console window that is
        /// visible.
        /// </summary>
        public bool InitializeForConsole(string strWorkspace, out string strMessage)
        {
            m_bIsInitialized = false;

            if (string.IsNullOrEmpty(strWorkspace)) { strMessage = "strWorkspace is empty."; return false; }

            IWorkspace ipWorkspace = GDBWorkspaceConnection.GetWorkspace(strWorkspace);
            if (null == ipWorkspace)
            {
                strMessage = string.Format(Resources.RevJobCreateWksOpenError, Path.GetFileName(strWorkspace));
                return false;
            }

            // Errors from the native calls are ignored, leaving m_bInitializedForConsole at its
            // previous value.
            try
            {
                IntPtr handle = RevDeleteSession.GetConsoleWindow();
                m_bInitializedForConsole = (handle != IntPtr.Zero && RevDeleteSession.IsWindowVisible(handle));
            }
            catch { }

            return this.Initialize(ipWorkspace, out strMessage);
        }

        /// <summary>
        /// Finds the first session row whose SESSIONNAME matches and deletes it through
        /// DeleteSessionByID. Unlike the ID path, a failed lookup is thrown as an exception rather
        /// than recorded in the error lists.
        /// </summary>
        public void DeleteSessionByName(string strSessionName)
        {
            if (!m_bIsInitialized) { return; }
            if (string.IsNullOrEmpty(strSessionName)) { return; }

            ITable ipSessionTable = m_dictRevTables[SessionTable];

            IQueryFilter ipQueryFilter = new QueryFilterClass();
            // Single quotes are doubled so the name stays one SQL string literal, e.g. O'Hara
            // becomes 'O''Hara'.
            ipQueryFilter.WhereClause = "SESSIONNAME = '" + strSessionName.Replace("'", "''") + "'";

            // -1 stays as the not-found marker when no row matches or the SESSIONID field is
            // absent; both cases end in the exception below.
            int iSessionID = -1;

            try
            {
                ICursor ipCursor = ipSessionTable.Search(ipQueryFilter, true);
                IRow ipRow = ipCursor.NextRow();
                int iSessionIDIndex = ipCursor.FindField("SESSIONID");
                if ((null != ipRow) && (-1 < iSessionIDIndex))
                {
                    // The value is cast to int; a SESSIONID of another type throws here and is
                    // rethrown with the field name.
                    iSessionID = (int)ipRow.get_Value(iSessionIDIndex);
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.DeleteSessionFieldError, "SESSIONID").Replace("%1", strSessionName) + " " + e.Message);
            }

            if (-1 == iSessionID)
            {
                throw new Exception(string.Format(Resources.DeleteSessionInvalidSession, strSessionName));
            }

            // The ID goes back through getSessionIDs as text; a negative SESSIONID would be read
            // there as a range with an empty start and delete nothing.
            DeleteSessionByID(iSessionID.ToString());

        }

        /// <summary>
        /// Accepts one ID, a comma list or a range, and handles each session on its own. Failures
        /// in the guarded steps are recorded under the session's ID and the loop moves on, while a
        /// failure to start an edit session is thrown and ends the call. Within a session, rows
        /// linked to its reviewer records go first, then batch runs, check runs and reviewer rows,
        /// and the session row last.
        /// </summary>
        public void DeleteSessionByID(string strSessionID)
        {
            if (!m_bIsInitialized) { return; }
            if (string.IsNullOrEmpty(strSessionID)) { return; }

            m_dictDeleteErrors.Clear();

            IList<int> completeSessionIDList = getSessionIDs(strSessionID);

            ITable ipSessionTable = m_dictRevTables[SessionTable];
            ITable ipReviewerTable = null;

            int iTotalProgress;
            int iProgress;

            foreach (int iID in completeSessionIDList)
            {
                // Each ID gets its error list up front so later steps can append without checking;
                // an ID listed twice in the input reaches Add twice, which throws
                // ArgumentException.
                m_dictDeleteErrors.Add(iID, new List<string>());

                IList<string> sqlStringList = new List<string>();

                IQueryFilter ipQueryFilter = new QueryFilterClass();
                // The same SESSIONID filter is reused below for the reviewer, check run and
                // session tables.
                ipQueryFilter.WhereClause = "SESSIONID = " + iID.ToString();

                string strSessionName = "";

                ICursor ipCursor = null;
                try
                {
                    ipCursor = ipSessionTable.Search(ipQueryFilter, true);
                    IRow ipSessionRow = ipCursor.NextRow();
                    int iVersionFieldIndex;

                    if (null == ipSessionRow)
                    {
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionInvalidSession, iID.ToString()));
                        continue;
                    }

                    // When the session row has a VERSIONNAME field, the cache is rebuilt for that
                    // version, which also swaps m_ipWorkspace; consecutive sessions in the same
                    // version reuse the cache. A null value becomes an empty name, which keeps
                    // whatever workspace m_ipWorkspace holds.
                    iVersionFieldIndex = ipCursor.FindField("VERSIONNAME");
                    if (-1 < iVersionFieldIndex)
                    {
                        object obj = ipSessionRow.get_Value(iVersionFieldIndex);
                        if (null == obj) { obj = ""; }

                        string strErrorMessage;
                        if (!this.ConstructCache(obj.ToString().Trim(), out strErrorMessage))
                        {
                            // A failed rebuild skips only this session; the remaining IDs are
                            // still processed.
                            m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionNoVersionedTables, obj.ToString()).Replace("%1", iID.ToString()) + " " + strErrorMessage);
                            continue;
                        }
                    }

                    int iSessionNameFieldIndex = ipCursor.FindField("SESSIONNAME");
                    if (-1 < iSessionNameFieldIndex)
                    {
                        object obj = ipSessionRow.get_Value(iSessionNameFieldIndex);
                        if (null != obj)
                        {
                            strSessionName = obj.ToString();
                        }
                    }

                }
                catch (Exception e)
                {
                    m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionInvalidSession, iID.ToString()) + " " + e.Message);
                    continue;
                }
                finally
                {
                    ipCursor = null;
                }

                string strIDString = iID.ToString();
                if (!string.IsNullOrEmpty(strSessionName)) { strIDString += " : " + strSessionName; }
                // Shows "ID : name", or just the ID when the name is empty.
                WriteProgressMessage(string.Format(Resources.DeleteSessionSessionToDelete, strIDString));

                IWorkspaceEdit ipWorkspaceEdit = m_ipWorkspace as IWorkspaceEdit;
                // bStartedEditing records whether this method opened the edit session, and only
                // then does it stop, save or abort it below. When the caller already has an edit
                // session open, the deletes join it and are neither saved nor rolled back here.
                bool bStartedEditing = !ipWorkspaceEdit.IsBeingEdited();
                if (bStartedEditing)
                {
                    try 
                    {
                        ipWorkspaceEdit.StartEditing(true);
                        ipWorkspaceEdit.StartEditOperation();
                    }catch(Exception e)
                    {
                        // Ends the whole call; later IDs are not processed.
                        throw new Exception(string.Format(Resources.DeleteSessionErrorEditing, m_ipWorkspace.PathName) + " " + e.Message);
                    }
                }

                ipReviewerTable = m_dictRevTables[ReviewerTable];

                try
                {
                    ipCursor = ipReviewerTable.Search(ipQueryFilter, true);
                }
                catch (Exception e)
                {
                    m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorGettingRecords, ReviewerTable) + " " + e.Message);
                    // Unwinds only an edit session this method began, then moves on to the next
                    // ID.
                    if (bStartedEditing && ((IWorkspaceEdit2)ipWorkspaceEdit).IsInEditOperation) { ipWorkspaceEdit.AbortEditOperation(); }
                    if (bStartedEditing && ipWorkspaceEdit.IsBeingEdited()) { ipWorkspaceEdit.StopEditing(false); }
                    continue;
                }

                // Each RECORDID of the session's reviewer rows goes into "LINKID IN (...)"
                // clauses, because the dependent tables refer to reviewer rows through LINKID. The
                // prefix is 11 characters long, so a length of 11 means no ID has been written
                // yet. The IDs are written unquoted.
                int iRecordIdIndex = -1;
                iRecordIdIndex = ipCursor.FindField("RECORDID");

                StringBuilder strBuilder = new StringBuilder(1000);
                strBuilder.Append(@"LINKID IN (");

                int iRecordCount = 0;
                int iBatchRecordCount = 0;

                IRow ipRow = ipCursor.NextRow();
                while (null != ipRow)
                {
                    iBatchRecordCount++; iRecordCount++;
                    object oObj = ipRow.get_Value(iRecordIdIndex);

                    // The first clause holds 999 IDs: the 1000th row closes it and opens the next
                    // clause with its own ID after resetting the counter to 0, so later clauses
                    // hold 1000. Example: 2500 rows give clauses of 999, 1000 and 501 IDs.
                    if (iBatchRecordCount < 1000)
                    {
                        if (11 == strBuilder.Length)
                        {
                            strBuilder.Append(oObj.ToString());
                        }
                        else
                        {
                            strBuilder.Append("," + oObj.ToString());
                        }

                    }
                    else
                    {
                        iBatchRecordCount = 0;
                        strBuilder.Append(")");
                        sqlStringList.Add(strBuilder.ToString());
                        strBuilder = null;
                        strBuilder = new StringBuilder(1000);
                        strBuilder.Append(@"LINKID IN (");
                        strBuilder.Append(oObj.ToString());
                    }

                    ipRow = ipCursor.NextRow();

                }
                ipCursor = null;

                // With no reviewer rows only the prefix remains and no clause is added, so the
                // batch loop below does nothing.
                if (11 < strBuilder.Length)
                {
                    strBuilder.Append(")");
                    sqlStringList.Add(strBuilder.ToString());
                }
                strBuilder = null;



                // Five table deletes per clause plus one each for check runs, reviewer rows and
                // the session row; three clauses give 5*3+3 = 18. The +3 also keeps the total
                // above zero for the division in UpdateProgress.
                iTotalProgress = ((5 * sqlStringList.Count) + 3);
                iProgress = 0;

                // The range is reset for each session, so a GUI bar restarts with every ID.
                if (null != m_ipStepProgressor)
                {
                    m_ipStepProgressor.MinRange = iProgress;
                    m_ipStepProgressor.MaxRange = iTotalProgress;
                    m_ipStepProgressor.StepValue = 1;
                }

                bool bErrorInDelete = false;

                // For each clause the five dependent tables are cleared in a fixed order, and
                // RowCount first skips DeleteSearchedRows when nothing matches. The first failure
                // records which table failed and breaks out, leaving later tables and clauses
                // untouched.
                foreach (string strSQLString in sqlStringList)
                {

                    UpdateProgress(iTotalProgress, iProgress);

                    IQueryFilter ipLoopQueryFilter = new QueryFilterClass();
                    ipLoopQueryFilter.WhereClause = strSQLString;

                    ITable ipTable = m_dictRevTables[ConfigTable];

                    try
                    {
                        if (0 < ipTable.RowCount(ipLoopQueryFilter))
                        {
                            ipTable.DeleteSearchedRows(ipLoopQueryFilter);
                        }

                        iProgress++;
                        UpdateProgress(iTotalProgress, iProgress);
                    }
                    catch (Exception e)
                    {
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorOnDelete, ConfigTable) + " " + e.Message);
                        bErrorInDelete = true;
                        break;
                    }

                    ipTable = m_dictRevTables[LocationTable];
                    try
                    {
                        if (0 < ipTable.RowCount(ipLoopQueryFilter))
                        {
                            ipTable.DeleteSearchedRows(ipLoopQueryFilter);
                        }

                        iProgress++;
                        UpdateProgress(iTotalProgress, iProgress);
                    }
                    catch (Exception e)
                    {
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorOnDelete, LocationTable) + " " + e.Message);
                        bErrorInDelete = true;
                        break;
                    }

                    ipTable = m_dictRevTables[PointTable];
                    try
                    {
                        if (0 < ipTable.RowCount(ipLoopQueryFilter))
                        {
                            ipTable.DeleteSearchedRows(ipLoopQueryFilter);
                        }

                        iProgress++;
                        UpdateProgress(iTotalProgress, iProgress);
                    }
                    catch (Exception e)
                    {
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorOnDelete, PointTable) + " " + e.Message);
                        bErrorInDelete = true;
                        break;
                    }



                    ipTable = m_dictRevTables[PolylineTable];

                    try
                    {
                        if (0 < ipTable.RowCount(ipLoopQueryFilter))
                        {
                            ipTable.DeleteSearchedRows(ipLoopQueryFilter);
                        }

                        iProgress++;
                        UpdateProgress(iTotalProgress, iProgress);
                    }
                    catch (Exception e)
                    {
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorOnDelete, PolylineTable) + " " + e.Message);
                        bErrorInDelete = true;
                        break;
                    }

                    ipTable = m_dictRevTables[PolygonTable];
                    try
                    {
                        if (0 < ipTable.RowCount(ipLoopQueryFilter))
                        {
                            ipTable.DeleteSearchedRows(ipLoopQueryFilter);
                        }

                        iProgress++;
                        UpdateProgress(iTotalProgress, iProgress);
                    }
                    catch (Exception e)
                    {
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorOnDelete, PolygonTable) + " " + e.Message);
                        bErrorInDelete = true;
                        break;
                    }
                }

                // A failed clause abandons the whole session: if this method began the edit
                // session, the deletes already made for this ID are aborted and discarded, and a
                // failure header is put first in its error list. Batch run, check run, reviewer
                // and session rows are not touched.
                if (bErrorInDelete)
                {
                    if (bStartedEditing && ((IWorkspaceEdit2)ipWorkspaceEdit).IsInEditOperation) { ipWorkspaceEdit.AbortEditOperation(); }
                    if (bStartedEditing && ipWorkspaceEdit.IsBeingEdited()) { ipWorkspaceEdit.StopEditing(false); }
                    m_dictDeleteErrors[iID].Insert(0, string.Format(Resources.DeleteSessionFailed, iID.ToString()));
                    continue;
                }

                // The session's check run rows carry BATCHRUNID values. The distinct values are
                // gathered as strings, with the dictionary used as a set, and the batch run rows
                // whose GLOBALID is in that set are deleted before the check runs themselves.
                ITable ipCheckRunTable = m_dictRevTables[CheckRunTable];
                ITable ipBatchRunTable = m_dictRevTables[BatchRunTable];
                if (0 < ipCheckRunTable.RowCount(ipQueryFilter))
                {
                    Dictionary<string, string> batchGlobalIdDictionary = new Dictionary<string, string>();

                    try
                    {
                        int iBatchRunIDField = ipCheckRunTable.FindField("BATCHRUNID");
                        ICursor ipCheckRunCursor = ipCheckRunTable.Search(ipQueryFilter, true);
                        IRow ipCheckRunRow = ipCheckRunCursor.NextRow();
                        object obj;
                        while (null != ipCheckRunRow)
                        {
                            obj = ipCheckRunRow.get_Value(iBatchRunIDField);
                            if (null != obj)
                            {
                                if (!batchGlobalIdDictionary.ContainsKey(obj.ToString()))
                                {
                                    batchGlobalIdDictionary.Add(obj.ToString(), null);
                                }
                            }
                            ipCheckRunRow = ipCheckRunCursor.NextRow();
                        }
                        ipCheckRunRow = null;
                        ipCheckRunCursor = null;

                        if (0 < batchGlobalIdDictionary.Count)
                        {
                            StringBuilder batchRunQryBuilder = new StringBuilder();

                            int iBRCounter = 0;
                            foreach (String sID in batchGlobalIdDictionary.Keys)
                            {
                                iBRCounter++;
                                if (0 == batchRunQryBuilder.Length)
                                {
                                    // GLOBALID values are quoted as text, unlike the LINKID
                                    // clauses.
                                    batchRunQryBuilder.Append(@"GLOBALID IN ('" + sID + "'");
                                }
                                else
                                {
                                    batchRunQryBuilder.Append(@",'" + sID + "'");
                                }

                                // A clause is sent and the builder emptied after every 1000th ID;
                                // e.g. 2300 IDs are deleted in groups of 1000, 1000 and 300.
                                if (0 == (iBRCounter % 1000))
                                {
                                    batchRunQryBuilder.Append(@")");
                                    IQueryFilter batchRunQueryFilter = new QueryFilterClass();
                                    batchRunQueryFilter.WhereClause = batchRunQryBuilder.ToString();
                                    ipBatchRunTable.DeleteSearchedRows(batchRunQueryFilter);
                                    batchRunQryBuilder.Length = 0;
                                }

                            }

                            if (0 < batchRunQryBuilder.Length)
                            {
                                batchRunQryBuilder.Append(")");
                                IQueryFilter batchRunQueryFilter = new QueryFilterClass();
                                batchRunQueryFilter.WhereClause = batchRunQryBuilder.ToString();
                                ipBatchRunTable.DeleteSearchedRows(batchRunQueryFilter);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A batch run failure is recorded but the check run delete is still
                        // attempted; either failure keeps the session row from being deleted
                        // below.
                        bErrorInDelete = true;
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorOnDelete, BatchRunTable) + " " + e.Message);
                    }

                    try
                    {
                        ipCheckRunTable.DeleteSearchedRows(ipQueryFilter);
                        iProgress++;
                        UpdateProgress(iTotalProgress, iProgress);
                    }
                    catch (Exception e)
                    {
                        bErrorInDelete = true;
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorOnDelete, CheckRunTable) + " " + e.Message);
                    }
                }

                // Reviewer rows are deleted only if the earlier scan found any; this step runs
                // even after a check run failure.
                if (0 < iRecordCount)
                {
                    try
                    {
                        ipReviewerTable.DeleteSearchedRows(ipQueryFilter);
                        iProgress++;
                        UpdateProgress(iTotalProgress, iProgress);
                    }
                    catch (Exception e)
                    {
                        bErrorInDelete = true;
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorOnDelete, ReviewerTable) + " " + e.Message);
                    }
                }

                // The session row is removed only when every earlier step succeeded, so a session
                // with errors keeps its row.
                if (!bErrorInDelete)
                {
                    try
                    {
                        m_dictRevTables[SessionTable].DeleteSearchedRows(ipQueryFilter);
                        iProgress++;
                        UpdateProgress(iTotalProgress, iProgress);
                    }
                    catch (Exception e)
                    {
                        bErrorInDelete = true;
                        m_dictDeleteErrors[iID].Add(string.Format(Resources.DeleteSessionErrorOnDelete, SessionTable) + " " + e.Message);
                    }
                }

                // Both branches act only on an edit session this method began: errors abort it and
                // stop without saving, success stops the operation and saves. Under a caller's
                // edit session nothing is saved or discarded here.
                if (bErrorInDelete)
                {
                    if (bStartedEditing && ((IWorkspaceEdit2)ipWorkspaceEdit).IsInEditOperation) { ipWorkspaceEdit.AbortEditOperation(); }
                    if (bStartedEditing && ipWorkspaceEdit.IsBeingEdited()) { ipWorkspaceEdit.StopEditing(false); }
                    m_dictDeleteErrors[iID].Insert(0, string.Format(Resources.DeleteSessionFailed, iID.ToString()));
                }
                else
                {
                    if (bStartedEditing && ((IWorkspaceEdit2)ipWorkspaceEdit).IsInEditOperation) { ipWorkspaceEdit.StopEditOperation(); }
                    if (bStartedEditing && ipWorkspaceEdit.IsBeingEdited()) { ipWorkspaceEdit.StopEditing(true); }
                }

            }

            // Clears the progress message once all IDs are done.
            WriteProgressMessage("");
        }

        /// <summary>
        /// True when any session from the latest DeleteSessionByID call has at least one message.
        /// Failures that DeleteSessionByName throws before reaching DeleteSessionByID are not
        /// recorded here.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool bErrors = false;
                foreach (KeyValuePair<int, IList<string>> kvp in m_dictDeleteErrors)
                {
                    if (0 < kvp.Value.Count)
                    {
                        bErrors = true;
                        break;
                    }
                }
                return bErrors;
            }
        }

        /// <summary>
        /// Builds one block per session that has messages: a header line with its ID, then each
        /// message on its own tab-indented line, every line ending in CRLF. Returns an empty string
        /// when there are none; a failure header, when present, is the first message of its block.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();
                foreach (KeyValuePair<int, IList<string>> kvp in m_dictDeleteErrors)
                {
                    if (0 < kvp.Value.Count)
                    {
                        strBuilder.Append("Error(s) deleting session (ID = " + kvp.Key + ")\r\n");
                        foreach (String strMessage in kvp.Value)
                        {
                            strBuilder.Append("\t" + strMessage + "\r\n");
                        }
                    }
                }
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Version name of the last successful cache build; it starts as "-1" so that the first
        /// build is not skipped. The reuse check also requires a non-empty cache.
        /// </summary>
        private string m_strLastVersion = "-1";
        /// <summary>
        /// Opens the nine tables for the given version into m_dictRevTables. It returns false with
        /// a message if any table is missing or, on remote databases, if the connected user lacks
        /// privileges. An unchanged version with a non-empty cache returns true at once.
        /// </summary>
        private bool ConstructCache(string strVersion, out string strMessage)
        {
            strMessage = "";
            if (null == m_ipWorkspace)
            {
                strMessage = "Workspace is null";
                return false;
            }

            if ((m_strLastVersion.Trim() == strVersion.Trim()) && (0 < m_dictRevTables.Count))
            {
                return true;
            }

            // Cleared before the rebuild, so any failure return below leaves an empty or partial
            // cache.
            m_dictRevTables.Clear();

            // Only remote database workspaces take the scanning branch with its version and
            // privilege checks; other workspace types open tables by exact name.
            bool isGeodatabase = (esriWorkspaceType.esriRemoteDatabaseWorkspace == m_ipWorkspace.Type);
            if (isGeodatabase)
            {

                IEnumDatasetName datasetEnum;
                string connUser = "";
                // The connected user name appears only in error messages; it stays empty when the
                // workspace does not expose it.
                if (m_ipWorkspace is IDatabaseConnectionInfo)
                {
                    connUser = ((IDatabaseConnectionInfo)m_ipWorkspace).ConnectedUser;
                }

                // A named version must exist and be either public or owned by the connected user;
                // any other version is refused before any table is opened. FindVersion errors are
                // swallowed and reported as a missing version.
                if ((m_ipWorkspace is IVersionedWorkspace) && (!string.IsNullOrEmpty(strVersion)))
                {
                    IVersion ipVersion = null;
                    try
                    {
                        ipVersion = ((IVersionedWorkspace)m_ipWorkspace).FindVersion(strVersion);
                    }
                    catch
                    {
                    }
                    if (null == ipVersion)
                    {
                        strMessage = string.Format(Resources.DeleteSessionNoWorkspaceVersion, strVersion);
                        return false;
                    }

                    if (esriVersionAccess.esriVersionAccessPublic != ipVersion.Access && !ipVersion.VersionInfo.IsOwner())
                    {
                        strMessage = string.Format(Resources.DeleteSessionNoEditPermForVersion, connUser, strVersion);
                        return false;
                    }

                    // From here m_ipWorkspace is the version itself, so the tables opened below
                    // and the edit session later started by DeleteSessionByID belong to that
                    // version.
                    m_ipWorkspace = ipVersion as IWorkspace;
                    datasetEnum = m_ipWorkspace.get_DatasetNames(esriDatasetType.esriDTAny);

                }
                else
                {
                    datasetEnum = m_ipWorkspace.get_DatasetNames(esriDatasetType.esriDTAny);
                }

                datasetEnum.Reset();
                IDatasetName datasetName = datasetEnum.Next();

                while (null != datasetName)
                {
                    string name = datasetName.Name;

                    // Contains instead of equality lets names that carry a qualifier prefix match.
                    // Only the first dataset matching each key is kept, and the table keys must be
                    // plain tables.
                    if (name.Contains(SessionTable) && (esriDatasetType.esriDTTable == datasetName.Type))
                    {
                        if (!m_dictRevTables.ContainsKey(SessionTable))
                        {
                            m_dictRevTables.Add(SessionTable, ((IName)datasetName).Open() as ITable);
                        }
                    }
                    else if (name.Contains(ReviewerTable) && (esriDatasetType.esriDTTable == datasetName.Type))
                    {
                        if (!m_dictRevTables.ContainsKey(ReviewerTable))
                        {
                            m_dictRevTables.Add(ReviewerTable, ((IName)datasetName).Open() as ITable);
                        }
                    }
                    else if (name.Contains(CheckRunTable) && (esriDatasetType.esriDTTable == datasetName.Type))
                    {
                        if (!m_dictRevTables.ContainsKey(CheckRunTable))
                        {
                            m_dictRevTables.Add(CheckRunTable, ((IName)datasetName).Open() as ITable);
                        }
                    }
                    else if (name.Contains(BatchRunTable) && (esriDatasetType.esriDTTable == datasetName.Type))
                    {
                        if (!m_dictRevTables.ContainsKey(BatchRunTable))
                        {
                            m_dictRevTables.Add(BatchRunTable, ((IName)datasetName).Open() as ITable);
                        }
                    }
                    else if (name.Contains(RevDataset) && (esriDatasetType.esriDTFeatureDataset == datasetName.Type))
                    {
                        // The point, polyline and polygon feature classes are looked for only
                        // inside feature datasets whose name contains REVDATASET, and they must be
                        // feature classes.
                        IEnumDatasetName subEnum = datasetName.SubsetNames;
                        subEnum.Reset();
                        IDatasetName subName = subEnum.Next();
                        while (null != subName)
                        {
                            string subname = subName.Name;

                            if (subname.Contains(PointTable) && (esriDatasetType.esriDTFeatureClass == subName.Type))
                            {
                                if (!m_dictRevTables.ContainsKey(PointTable))
                                {
                                    m_dictRevTables.Add(PointTable, ((IName)subName).Open() as ITable);
                                }
                            }
                            else if (subname.Contains(PolylineTable) && (esriDatasetType.esriDTFeatureClass == subName.Type))
                            {
                                if (!m_dictRevTables.ContainsKey(PolylineTable))
                                {
                                    m_dictRevTables.Add(PolylineTable, ((IName)subName).Open() as ITable);
                                }
                            }
                            else if (subname.Contains(PolygonTable) && (esriDatasetType.esriDTFeatureClass == subName.Type))
                            {
                                if (!m_dictRevTables.ContainsKey(PolygonTable))
                                {
                                    m_dictRevTables.Add(PolygonTable, ((IName)subName).Open() as ITable);
                                }
                            }

                            subName = subEnum.Next();
                        }

                    }
                    else if (name.Contains(LocationTable) && (esriDatasetType.esriDTTable == datasetName.Type))
                    {
                        if (!m_dictRevTables.ContainsKey(LocationTable))
                        {
                            m_dictRevTables.Add(LocationTable, ((IName)datasetName).Open() as ITable);
                        }
                    }
                    else if (name.Contains(ConfigTable) && (esriDatasetType.esriDTTable == datasetName.Type))
                    {
                        if (!m_dictRevTables.ContainsKey(ConfigTable))
                        {
                            m_dictRevTables.Add(ConfigTable, ((IName)datasetName).Open() as ITable);
                        }
                    }

                    datasetName = datasetEnum.Next();
                }

                // If the scan missed the session table, its name is derived from the reviewer
                // table's qualifier by keeping everything up to and including the last dot:
                // A.B.REVTABLEMAIN gives A.B.GDB_REVSESSIONTABLE. Without a dot the bare name is
                // used.
                if (!m_dictRevTables.ContainsKey(SessionTable))
                {
                    if (m_dictRevTables.ContainsKey(ReviewerTable))
                    {
                        string strReviewerTableName = ((IDataset)m_dictRevTables[ReviewerTable]).Name;
                        string strSessionTableName = "";
                        int lastIndexOfDot = strReviewerTableName.LastIndexOf(@".");

                        if (-1 < lastIndexOfDot)
                        { strSessionTableName = strReviewerTableName.Substring(0, lastIndexOfDot + 1) + SessionTable; }
                        else
                        { strSessionTableName = SessionTable; }

                        ITable ipSessionTable = ((IFeatureWorkspace)m_ipWorkspace).OpenTable(strSessionTableName);
                        if (null != ipSessionTable)
                        {
                            m_dictRevTables.Add(SessionTable, ipSessionTable);
                        }
                    }
                }

                // The session and reviewer tables need both select and delete privileges, the
                // others only delete. The first table lacking them ends the build with a message
                // naming the user and the table.
                foreach (KeyValuePair<string, ITable> kvp in m_dictRevTables)
                {
                    datasetName = (kvp.Value as IDataset).FullName as IDatasetName;
                    if (null != datasetName)
                    {
                        if ((kvp.Key == SessionTable) || (kvp.Key == ReviewerTable))
                        {
                            if (HasPrivilege(datasetName, esriSQLPrivilege.esriSelectPriv) && HasPrivilege(datasetName, esriSQLPrivilege.esriDeletePriv))
                            {
                                continue;
                            }
                            strMessage = string.Format(Resources.DeleteSessionNoDelSelPrivilege, connUser, datasetName.Name);
                            return false;
                        }
                        else
                        {
                            if (HasPrivilege(datasetName, esriSQLPrivilege.esriDeletePriv))
                            {
                                continue;
                            }
                            strMessage = string.Format(Resources.DeleteSessionNoDelPrivilege, connUser, datasetName.Name);
                            return false;
                        }
                    }
                }

            }
            else
            {
                // Each table is opened by its exact name. Messages for tables that come back null
                // accumulate, and the first exception stops the remaining opens and appends its
                // message.
                IFeatureWorkspace ipFeatureWorkspace = m_ipWorkspace as IFeatureWorkspace;

                ITable ipTable = null;
                try
                {
                    ipTable = ipFeatureWorkspace.OpenTable(SessionTable);
                    if (null == ipTable)
                    {
                        strMessage += string.Format(Resources.DeleteSessionNoTable, SessionTable, m_ipWorkspace.PathName) + "\r\n";
                    }
                    else
                    {
                        m_dictRevTables.Add(SessionTable, ipTable);
                    }

                    ipTable = null;
                    ipTable = ipFeatureWorkspace.OpenTable(ReviewerTable);
                    if (null == ipTable)
                    {
                        strMessage += string.Format(Resources.DeleteSessionNoTable, ReviewerTable, m_ipWorkspace.PathName) + "\r\n";
                    }
                    else
                    {
                        m_dictRevTables.Add(ReviewerTable, ipTable);
                    }
                    ipTable = null;

                    ipTable = ipFeatureWorkspace.OpenTable(CheckRunTable);
                    if (null == ipTable)
                    {
                        strMessage += string.Format(Resources.DeleteSessionNoTable, CheckRunTable, m_ipWorkspace.PathName) + "\r\n";
                    }
                    else
                    {
                        m_dictRevTables.Add(CheckRunTable, ipTable);
                    }
                    ipTable = null;

                    ipTable = ipFeatureWorkspace.OpenTable(BatchRunTable);
                    if (null == ipTable)
                    {
                        strMessage += string.Format(Resources.DeleteSessionNoTable, BatchRunTable, m_ipWorkspace.PathName) + "\r\n";
                    }
                    else
                    {
                        m_dictRevTables.Add(BatchRunTable, ipTable);
                    }
                    ipTable = null;

                    ipTable = ipFeatureWorkspace.OpenTable(PointTable);
                    if (null == ipTable)
                    {
                        strMessage += string.Format(Resources.DeleteSessionNoTable, PointTable, m_ipWorkspace.PathName) + "\r\n";
                    }
                    else
                    {
                        m_dictRevTables.Add(PointTable, ipTable);
                    }
                    ipTable = null;

                    ipTable = ipFeatureWorkspace.OpenTable(PolylineTable);
                    if (null == ipTable)
                    {
                        strMessage += string.Format(Resources.DeleteSessionNoTable, PolylineTable, m_ipWorkspace.PathName) + "\r\n";
                    }
                    else
                    {
                        m_dictRevTables.Add(PolylineTable, ipTable);
                    }
                    ipTable = null;

                    ipTable = ipFeatureWorkspace.OpenTable(PolygonTable);
                    if (null == ipTable)
                    {
                        strMessage += string.Format(Resources.DeleteSessionNoTable, PolygonTable, m_ipWorkspace.PathName) + "\r\n";
                    }
                    else
                    {
                        m_dictRevTables.Add(PolygonTable, ipTable);
                    }
                    ipTable = null;

                    ipTable = ipFeatureWorkspace.OpenTable(LocationTable);
                    if (null == ipTable)
                    {
                        strMessage += string.Format(Resources.DeleteSessionNoTable, LocationTable, m_ipWorkspace.PathName) + "\r\n";
                    }
                    else
                    {
                        m_dictRevTables.Add(LocationTable, ipTable);
                    }
                    ipTable = null;

                    ipTable = ipFeatureWorkspace.OpenTable(ConfigTable);
                    if (null == ipTable)
                    {
                        strMessage += string.Format(Resources.DeleteSessionNoTable, ConfigTable, m_ipWorkspace.PathName) + "\r\n";
                    }
                    else
                    {
                        m_dictRevTables.Add(ConfigTable, ipTable);
                    }
                }
                catch (Exception e)
                {
                    strMessage += e.Message + "\r\n";
                }
            }

            // Any count other than nine fails. The message is replaced by one listing the missing
            // keys, comma separated in getMissingTables order, so messages gathered above are
            // discarded.
            if (9 != m_dictRevTables.Count)
            {
                IList<string> missingTables = getMissingTables(m_dictRevTables.Keys);
                string missingTablesList = "";
                foreach (string strMissingTableName in missingTables)
                {
                    if (0 == missingTablesList.Length)
                    {
                        missingTablesList = strMissingTableName;
                    }
                    else
                    {
                        missingTablesList = missingTablesList + "," + strMissingTableName;
                    }
                }
                strMessage = string.Format(Resources.DeleteSessionNoTable, missingTablesList, m_ipWorkspace.PathName) + "\r\n";
                return false;
            }

            // Recorded only on success, so a failed build is attempted again on the next call.
            m_strLastVersion = strVersion;

            return true;
        }

        /// <summary>
        /// Turns the ID text into a list in one of three forms. A comma list ("3,x,7" gives 3 and
        /// 7) drops unparsable entries, an inclusive range ("4-7" gives 4,5,6,7; "7-4" gives none)
        /// expands, and anything else is read as one number. Commas win over dashes, so "1-3,5"
        /// yields only 5. A leading minus reads as a range with an empty start, so "-5" yields
        /// nothing, as does any unparsable form.
        /// </summary>
        private IList<int> getSessionIDs(string strSessionID)
        {
            IList<int> retVal = new List<int>();

            if (string.IsNullOrEmpty(strSessionID)) { return retVal; }

            if (-1 < strSessionID.IndexOf(","))
            {
                string[] strIDArray = strSessionID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string strID in strIDArray)
                {
                    int iID;
                    if (int.TryParse(strID, out iID))
                    {
                        retVal.Add(iID);
                    }
                }
            }
            else if (-1 < strSessionID.IndexOf("-"))
            {
                string strID1 = strSessionID.Substring(0, strSessionID.IndexOf("-"));
                string strID2 = strSessionID.Substring(strSessionID.IndexOf("-") + 1);

                int iID1;
                int iID2;
                if (!int.TryParse(strID1, out iID1)) { return retVal; }
                if (!int.TryParse(strID2, out iID2)) { return retVal; }

                for (int i = iID1; i <= iID2; i++)
                {
                    retVal.Add(i);
                }
            }
            else
            {
                int iID;
                if (!int.TryParse(strSessionID, out iID)) { return retVal; }
                retVal.Add(iID);
            }

            return retVal;
        }

        /// <summary>
        /// Console mode writes iProgress/iTotal rounded to a whole percent (7 of 18 shows about
        /// 39%) and moves the cursor back, so the next value overwrites it. GUI mode ignores both
        /// numbers and steps the progressor once by the StepValue that DeleteSessionByID set.
        /// </summary>
        private void UpdateProgress(int iTotal, int iProgress)
        {
            if (m_bInitializedForConsole)
            {
                double dPercentage = (double)iProgress / (double)iTotal;
                int iLeft = Console.CursorLeft;
                int iTop = Console.CursorTop;
                Console.Write(dPercentage.ToString("P0"));
                Console.SetCursorPosition(iLeft, iTop);
            }
            else
            {
                if (null != m_ipStepProgressor)
                {
                    m_ipStepProgressor.Step();
                }
            }
        }

        /// <summary>
        /// In console mode the cursor moves down one line when the buffer has room, keeping its
        /// column, so the message does not overwrite the percentage; positioning errors are
        /// ignored. In GUI mode the text becomes the progressor's message.
        /// </summary>
        private void WriteProgressMessage(string strMessage)
        {
            if (m_bInitializedForConsole)
            {
                int iLeft = Console.CursorLeft;
                int iTop = Console.CursorTop;
                if ((iTop + 1) < Console.BufferHeight) { iTop += 1; }
                try
                {
                    Console.SetCursorPosition(iLeft, iTop);
                }
                catch { }
                Console.WriteLine(strMessage);
            }
            else
            {
                if (null != m_ipStepProgressor)
                {
                    m_ipStepProgressor.Message = strMessage;
                }
            }
        }

        /// <summary>
        /// Starts from all nine names and removes each one found in the collection; a null or empty
        /// collection returns all nine. Used only to build the missing-table message.
        /// </summary>
        private IList<String> getMissingTables(ICollection<string> tableCollection)
        {
            IList<String> returnList = new List<string>();

            returnList.Add(SessionTable);
            returnList.Add(ReviewerTable);
            returnList.Add(PointTable);
            returnList.Add(PolylineTable);
            returnList.Add(PolygonTable);
            returnList.Add(LocationTable);
            returnList.Add(ConfigTable);
            returnList.Add(CheckRunTable);
            returnList.Add(BatchRunTable);

            if (null == tableCollection || 0 == tableCollection.Count) { return returnList; }

            foreach (String strName in tableCollection)
            {
                if (returnList.Contains(strName))
                {
                    returnList.Remove(strName);
                }
            }

            return returnList;
        }

        /// <summary>
        /// The privilege must be present in the dataset's SQL privilege mask: masking with
        /// ePrivilege gives back ePrivilege only when every one of its bits is set. A dataset name
        /// without ISQLPrivilege counts as lacking the privilege, which fails the cache build.
        /// </summary>
        private bool HasPrivilege(IDatasetName ipDatasetName, esriSQLPrivilege ePrivilege)
        {

            if (null == ipDatasetName) { throw new NullReferenceException("ipDatasetName is null"); }

            bool bHasPriv = false;
            if (ipDatasetName is ISQLPrivilege)
            {
                int iPrivilegeValue = ((ISQLPrivilege)ipDatasetName).SQLPrivileges;

                if ((int)ePrivilege == ((int)ePrivilege & iPrivilegeValue))
                {
                    bHasPriv = true;
                }
            }

            return bHasPriv;
        }

        /// <summary>
        /// On explicit disposal, drops the workspace reference and empties and releases both
        /// dictionaries; mbIsDisposed, tested first, comes from the base class, whose Dispose is
        /// always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.mbIsDisposed)
            {
                if (disposing)
                {
                    m_ipWorkspace = null;
                    if (null != m_dictRevTables) { m_dictRevTables.Clear(); }
                    m_dictRevTables = null;
                    if (null != m_dictDeleteErrors) { m_dictDeleteErrors.Clear(); }
                    m_dictDeleteErrors = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
