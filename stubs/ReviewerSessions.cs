// Stand-in of the host's Reviewer session store, plain and written from the project's callers: the
// Reviewer tables live in the file workspace (FileGdb), a session is a row of GDB_REVSESSIONTABLE, and a
// session's table writer writes results as rows of REVTABLEMAIN, REVBATCHRUNTABLE and REVCHECKRUNTABLE; the
// tables REVTABLEPOINT, REVTABLELINE and REVTABLEPOLY form the feature dataset REVDATASET.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.Production.Engine
{
    /// <summary>The Reviewer tables of a workspace and the sessions kept in them.</summary>
    internal static class RevSessionStore
    {
        internal const string SchemaVersion = "10.1";
        internal const string SessionTable = "GDB_REVSESSIONTABLE";
        internal const string AdminTable = "GDB_REVADMINLOCATION";

        // Each Reviewer table and its columns (OBJECTID comes first in every table).
        private static readonly string[][] msTables = new string[][]
        {
            new[] { SessionTable, "SESSIONID INTEGER", "SESSIONNAME TEXT", "USERNAME TEXT", "VERSIONNAME TEXT", "CREATIONDATE TEXT", "TABLEPROPERTIESID INTEGER", "DEFAULTCHECKS TEXT" },
            new[] { AdminTable, "ADMINPATH TEXT", "SCHEMAVERSION TEXT" },
            new[] { "REVADMINCUSTOMFIELDS", "FIELDNAME TEXT" },
            new[] { "REVADMINDESCRIPTIONS", "DESCRIPTIONTYPE INTEGER", "DESCRIPTION TEXT" },
            new[] { "REVBATCHRUNTABLE", "GLOBALID TEXT", "SESSIONID INTEGER", "BATCHJOBNAME TEXT", "RUNDATE TEXT", "RECORDCOUNT INTEGER" },
            new[] { "REVCHECKRUNTABLE", "SESSIONID INTEGER", "BATCHRUNID TEXT", "CHECKNAME TEXT", "RECORDCOUNT INTEGER" },
            new[] { "REVTABLECONFIG", "LINKID INTEGER" },
            new[] { "REVTABLEGUIPROPERTIES", "NAME TEXT" },
            new[] { "REVTABLELOCATION", "LINKID INTEGER" },
            new[] { "REVTABLEMAIN", "RECORDID INTEGER", "SESSIONID INTEGER", "CHECKTITLE TEXT", "CATEGORY TEXT", "SUBTYPE TEXT", "ORIGINTABLE TEXT", "ORIGINOID INTEGER", "REVIEWSTATUS TEXT", "REVIEWDATE TEXT", "REVIEWTECHNICIAN TEXT" },
            new[] { "REVBATCHJOBSUMMARY", "BATCHJOBNAME TEXT" },
            new[] { "REVTABLEBATCHJOBSUMMARY", "BATCHJOBNAME TEXT" },
            new[] { "REVTABLEPOINT", "LINKID INTEGER" },
            new[] { "REVTABLELINE", "LINKID INTEGER" },
            new[] { "REVTABLEPOLY", "LINKID INTEGER" },
        };

        internal static FileGdb StoreOf(IWorkspace workspace)
        {
            FileWorkspace file = workspace as FileWorkspace;
            if (file == null) throw new COMException("Not a workspace of the stand-in: " + (workspace == null ? "null" : workspace.PathName));
            return file.Store;
        }

        internal static bool HasAllTables(IWorkspace workspace)
        {
            FileGdb store = StoreOf(workspace);
            foreach (string[] table in msTables)
            {
                if (store.FindTable(table[0]) == null) return false;
            }
            return true;
        }

        /// <summary>The schema version written by the upgrade, "0" when the workspace has none.</summary>
        internal static string Version(IWorkspace workspace)
        {
            FileGdb store = StoreOf(workspace);
            if (store.FindTable(AdminTable) == null) return "0";
            foreach (KeyValuePair<int, object[]> row in store.Select(AdminTable, "SCHEMAVERSION IS NOT NULL"))
            {
                return Convert.ToString(row.Value[store.Columns(AdminTable).IndexOf("SCHEMAVERSION")]);
            }
            return "0";
        }

        /// <summary>Makes the Reviewer tables that are missing and records the schema version.</summary>
        internal static void Upgrade(IWorkspace workspace, string toVersion)
        {
            FileGdb store = StoreOf(workspace);
            foreach (string[] table in msTables)
            {
                string[] columns = new string[table.Length - 1];
                Array.Copy(table, 1, columns, 0, columns.Length);
                store.CreateTable(table[0], columns);
            }
            foreach (string table in new[] { "REVTABLEPOINT", "REVTABLELINE", "REVTABLEPOLY" }) store.AddToFeatureDataset("REVDATASET", table);
            store.Delete(AdminTable, "");
            store.Insert(AdminTable, new Dictionary<string, object> { { "ADMINPATH", null }, { "SCHEMAVERSION", toVersion } });
        }

        internal static void SetAdmin(IWorkspace workspace, IWorkspace admin)
        {
            FileGdb store = StoreOf(workspace);
            if (store.FindTable(AdminTable) == null) throw new COMException("The workspace holds no Reviewer tables: " + workspace.PathName);
            store.Update(AdminTable, AdminRow(store), new Dictionary<string, object> { { "ADMINPATH", System.IO.Path.GetFullPath(admin.PathName) } });
        }

        /// <summary>The admin workspace recorded in the workspace, or null when none is.</summary>
        internal static IWorkspace Admin(IWorkspace workspace)
        {
            FileGdb store = StoreOf(workspace);
            if (store.FindTable(AdminTable) == null) return null;
            foreach (KeyValuePair<int, object[]> row in store.Select(AdminTable, "ADMINPATH IS NOT NULL"))
            {
                string path = Convert.ToString(row.Value[store.Columns(AdminTable).IndexOf("ADMINPATH")]);
                return path == workspace.PathName ? workspace : new FileWorkspace(path);
            }
            return null;
        }

        private static int AdminRow(FileGdb store)
        {
            foreach (KeyValuePair<int, object[]> row in store.Select(AdminTable, "")) return row.Key;
            return store.Insert(AdminTable, new Dictionary<string, object>());
        }

        internal static List<FileRevSession> Sessions(IWorkspace workspace)
        {
            FileGdb store = StoreOf(workspace);
            List<FileRevSession> sessions = new List<FileRevSession>();
            List<string> columns = store.Columns(SessionTable);
            foreach (KeyValuePair<int, object[]> row in store.Select(SessionTable, ""))
            {
                sessions.Add(new FileRevSession(workspace, row.Key, columns, row.Value));
            }
            return sessions;
        }

        /// <summary>A new session row: the next session id, named "Session N" until it is named.</summary>
        internal static FileRevSession NewSession(IWorkspace workspace, string version, string user)
        {
            FileGdb store = StoreOf(workspace);
            int id = 1;
            foreach (FileRevSession session in Sessions(workspace)) id = Math.Max(id, session.SessionID + 1);
            store.Insert(SessionTable, new Dictionary<string, object>
            {
                { "SESSIONID", id }, { "SESSIONNAME", "Session " + id }, { "USERNAME", user },
                { "VERSIONNAME", version ?? "" }, { "CREATIONDATE", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }
            });
            return Sessions(workspace).Find(s => s.SessionID == id);
        }
    }

    /// <summary>The name of one session (its ID and name) and the session it opens.</summary>
    public class RevSessionName : IRevSessionName
    {
        private readonly FileRevSession mSession;
        internal RevSessionName(FileRevSession session) { mSession = session; }
        public int ID { get { return mSession.SessionID; } }
        public string Name { get { return mSession.SessionName; } }
        public IRevSession Open() { return mSession; }
    }

    public class RevSessionNameEnum : IRevSessionNameEnum
    {
        private readonly List<FileRevSession> mSessions;
        private int mPos;
        internal RevSessionNameEnum(List<FileRevSession> sessions) { mSessions = sessions; }
        public void Reset() { mPos = 0; }
        public IRevSessionName Next() { return mPos < mSessions.Count ? new RevSessionName(mSessions[mPos++]) : null; }
    }

    /// <summary>A session: a row of GDB_REVSESSIONTABLE; setting its name or template writes the row.</summary>
    public class FileRevSession : IRevSession, IRevTable
    {
        private readonly IWorkspace mWorkspace;
        private readonly int mRow;
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal FileRevSession(IWorkspace workspace, int row, List<string> columns, object[] values)
        {
            mWorkspace = workspace;
            mRow = row;
            for (int i = 0; i < columns.Count; i++) mValues[columns[i]] = values[i] is DBNull ? null : values[i];
        }

        private string Text(string column) { return Convert.ToString(mValues[column]) ?? ""; }

        private void Write(string column, object value)
        {
            mValues[column] = value;
            RevSessionStore.StoreOf(mWorkspace).Update(RevSessionStore.SessionTable, mRow, new Dictionary<string, object> { { column, value } });
        }

        public int SessionID { get { return Convert.ToInt32(mValues["SESSIONID"]); } }
        public string SessionName { get { return Text("SESSIONNAME"); } set { Write("SESSIONNAME", value); } }
        public string UserName { get { return Text("USERNAME"); } }
        public string Version { get { return Text("VERSIONNAME"); } }
        /// <summary>
        /// These three run options are fixed in this stub, whatever the session row holds: a failed
        /// check never ends a run, and no geometry error is made. The Reviewer engine's session
        /// keeps these as settings of each session.
        /// </summary>
        public bool ContinueIfCheckFails { get { return true; } }
        public bool ContinueOnDefaultFailure { get { return true; } }
        public bool CreateGeometryError { get { return false; } }
        public object CustomFields { get { return new RevCustomFieldEnum(); } }

        /// <summary>The default checks the session lists (DEFAULTCHECKS: table names split by ';'),
        /// each as "workspace\table"; none by default.</summary>
        public IStringArray DefaultCheckTypes
        {
            get
            {
                IStringArray types = new StrArrayClass();
                foreach (string table in Text("DEFAULTCHECKS").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    types.Add(mWorkspace.PathName + "\\" + table.Trim());
                }
                return types;
            }
        }

        public IWorkspace ReviewerAdminTableWorkspace { get { return RevSessionStore.Admin(mWorkspace) ?? mWorkspace; } }
        public IWorkspace ReviewerTableWorkspace { get { return mWorkspace; } }
        public int RevTablePropertiesID
        {
            get { return mValues["TABLEPROPERTIESID"] == null ? -1 : Convert.ToInt32(mValues["TABLEPROPERTIESID"]); }
            set { Write("TABLEPROPERTIESID", value); }
        }
        public IRevTableWriter TableWriter { get { return new RevTableWriterClass(mWorkspace); } }
        public IRevTable RevTable { get { return this; } }
        /// <summary>
        /// This stub always allows duplicates, whatever was stored for the session. The engine's
        /// session gives its own duplicate setting.
        /// </summary>
        public reviewerWriteDuplicatesOptions WriteDuplicates { get { return reviewerWriteDuplicatesOptions.reviewerWDOAllowDuplicates; } }

        // The results table's edit state is the workspace's edit session.
        private IWorkspaceEdit2 Edit { get { return (IWorkspaceEdit2)mWorkspace; } }
        public bool BeingEdited { get { return Edit.IsBeingEdited(); } }
        public bool InEditOperation { get { return Edit.IsInEditOperation; } }
        public void StopEditOperation() { Edit.StopEditOperation(); }
        public void AbortEditOperation() { Edit.AbortEditOperation(); }
        public void StopEditing(bool saveEdits) { Edit.StopEditing(saveEdits); }
    }

    public class RevCustomFieldEnum : IRevCustomFieldEnum
    {
        public void Reset() { }
        /// <summary>
        /// Next gives null at once, so every enumeration of custom fields is empty here. The
        /// engine's enumerator walks the custom error fields set up for the session.
        /// </summary>
        public IRevErrorCustomField Next() { return null; }
    }

    /// <summary>Writes a run's results into the session's Reviewer tables inside an edit session,
    /// which the caller ends (StopEditing through the session's RevTable).</summary>
    public class RevTableWriterClass : IRevTableWriter2
    {
        private readonly IWorkspace mWorkspace;
        internal RevTableWriterClass(IWorkspace workspace) { mWorkspace = workspace; }

        public string Name { get { return "Reviewer table writer"; } }
        public string GUID { get { return "{00000000-0000-0000-0000-000000000000}"; } }

        public IPLTSProcessingErrorCollection WriteErrorsToErrorTable(IRevResultEnum results, IRevSession session, object trackCancel, out int numWritten)
        {
            return WriteResults(results, session, reviewerResultsContext.rrcRevCheck, true, true, trackCancel, out numWritten);
        }

        /// <summary>
        /// This stub ignores context and trackCancel, so a write cannot be cancelled partway. The
        /// engine's writer checks the cancel tracker it is given.
        /// </summary>
        public IPLTSProcessingErrorCollection WriteResults(IRevResultEnum results, IRevSession session, reviewerResultsContext context,
            bool writeBatchSummary, bool writeCheckSummary, object trackCancel, out int numWritten)
        {
            IPLTSProcessingErrorCollection errors = new PLTSProcessingErrorCollectionClass();
            FileGdb store = RevSessionStore.StoreOf(mWorkspace);
            IWorkspaceEdit edit = (IWorkspaceEdit)mWorkspace;
            if (!edit.IsBeingEdited()) edit.StartEditing(false);
            edit.StartEditOperation();

            numWritten = 0;
            string runId = "{" + Guid.NewGuid().ToString().ToUpper() + "}";
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Dictionary<string, int> perCheck = new Dictionary<string, int>();
            results.Reset();
            for (RevResultClass result = results.Next() as RevResultClass; result != null; result = results.Next() as RevResultClass)
            {
                int oid = store.Insert("REVTABLEMAIN", new Dictionary<string, object>
                {
                    { "SESSIONID", session.SessionID }, { "CHECKTITLE", result.CheckName }, { "CATEGORY", result.Category },
                    { "SUBTYPE", result.Group }, { "ORIGINTABLE", result.TableName }, { "ORIGINOID", result.ObjectID },
                    { "REVIEWSTATUS", result.Description }, { "REVIEWDATE", now }, { "REVIEWTECHNICIAN", session.UserName }
                });
                store.Update("REVTABLEMAIN", oid, new Dictionary<string, object> { { "RECORDID", oid } });
                store.Insert("REVTABLELOCATION", new Dictionary<string, object> { { "LINKID", oid } });
                int count;
                perCheck.TryGetValue(result.CheckName, out count);
                perCheck[result.CheckName] = count + 1;
                numWritten++;
            }
            if (writeBatchSummary)
            {
                store.Insert("REVBATCHRUNTABLE", new Dictionary<string, object>
                {
                    { "GLOBALID", runId }, { "SESSIONID", session.SessionID }, { "RUNDATE", now }, { "RECORDCOUNT", numWritten }
                });
            }
            if (writeCheckSummary)
            {
                foreach (KeyValuePair<string, int> check in perCheck)
                {
                    store.Insert("REVCHECKRUNTABLE", new Dictionary<string, object>
                    {
                        { "SESSIONID", session.SessionID }, { "BATCHRUNID", runId }, { "CHECKNAME", check.Key }, { "RECORDCOUNT", check.Value }
                    });
                }
            }
            return errors;
        }
    }
}
