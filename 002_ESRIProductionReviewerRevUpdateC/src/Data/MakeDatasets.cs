/*
 * Builds and fills an in-memory ADO.NET DataSet with three tables: workspaces and their batch jobs
 * for an update run, and batch-job/workspace pairs for a conversion run. Init must run first,
 * because every table property reads through the DataSet, which stays null until
 * ConstructDataTables creates it. MakeDataRelates then links batchjobs.wid to workspaces.wid. The
 * Populate methods copy what a RevBatchJobProcessing instance holds into rows. The Clear methods
 * empty the same tables and set their rowid seed back, so the object can be refilled for another
 * run. Calling Init again discards the old DataSet and builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Reviewer.RevUpdateCore.Workspace;
using ESRI.Production.Reviewer.RevUpdateCore.BatchJobProcessing;

namespace ESRI.Production.Reviewer.RevUpdateCore.Data
{
    public class MakeDatasets : DisposableObject
    {
        /// <summary>
        /// Null until Init runs; each later Init replaces it rather than reusing it.
        /// </summary>
        private DataSet mdsBatchJobData = null;

        public MakeDatasets()
        {
        }

        public void Init()
        {
            // The tables must be inside the DataSet before the relation can be made, so these two
            // calls cannot be swapped.
            ConstructDataTables();
            MakeDataRelates();
        }

        public DataSet BatchJobDataSet
        {
            get
            {
                return mdsBatchJobData;
            }
        }

        /// <summary>
        /// These three accessors look their table up by name on every call. They throw
        /// NullReferenceException before Init, and after a repeated Init they return the new
        /// tables.
        /// </summary>
        public DataTable WorkspacesForUpdate
        {
            get
            {
                return BatchJobDataSet.Tables["workspaces"];
            }
        }

        public DataTable BatchJobsForUpdate
        {
            get
            {
                return BatchJobDataSet.Tables["batchjobs"];
            }
        }

        public DataTable BatchJobsForConversion
        {
            get
            {
                return BatchJobDataSet.Tables["batchjobs_conversion"];
            }
        }

        /// <summary>
        /// For each workspace in WorksUpdateInfo, adds one workspaces row and then one batchjobs
        /// row for each batch id listed for it; rowid is filled by auto-increment. A WorkspaceID
        /// seen twice breaks the unique constraint on wid and throws ConstraintException.
        /// </summary>
        public void PopulateDataForUpdate(RevBatchJobProcessing procBatchJobs)
        {
            DataRow row;

            foreach (KeyValuePair<string, GDBWorkspaceInfo> kvworks in procBatchJobs.WorksUpdateInfo)
            {
                row = WorkspacesForUpdate.NewRow();
                row["wid"] = kvworks.Value.WorkspaceID;
                row["workspace"] = kvworks.Value.DisplayName;
                // The enum is stored as its integer value because isvalid is an Int32 column.
                row["isvalid"] = (int)kvworks.Value.IsValid;
                WorkspacesForUpdate.Rows.Add(row);
                DataRow batchRow;
                RevBatchJobItem batchJobItem;
                foreach (string batchid in kvworks.Value.BatchJobs)
                {
                    batchRow = BatchJobsForUpdate.NewRow();
                    // Name, version and folder come from the processing object's lookup by id,
                    // while wid comes from the enclosing workspace and not from the item.
                    batchJobItem = procBatchJobs.GetBatchJobItem(batchid);
                    batchRow["batchid"] = batchJobItem.BatchJobID;
                    batchRow["wid"] = kvworks.Value.WorkspaceID;
                    batchRow["batchjob"] = batchJobItem.BatchJobName;
                    batchRow["version"] = batchJobItem.Version;
                    batchRow["folder"] = batchJobItem.Folder;
                    BatchJobsForUpdate.Rows.Add(batchRow);
                }
            }
        }

        /// <summary>
        /// Runs in two passes so rows for workspaces whose status is not ValidateError come before
        /// those that are ValidateError; rowid then follows that order.
        /// </summary>
        public void PopulateDataForConv(RevBatchJobProcessing procBatchJobs)
        {
            // For example, in a freshly built table with job A over wids 1 and 2, job B over wid
            // 2, and wid 2 in ValidateError, this pass adds A/1 as rowid 1, and the next pass adds
            // A/2 and B/2 as rowids 2 and 3.
            foreach (KeyValuePair<string, RevBatchJobItem> kvbatch in procBatchJobs.BatchJobItems)
            {
                List<int> l = kvbatch.Value.WorkspaceIDS;
                foreach (int wid in l)
                {
                    // A wid listed by several batch jobs gives several rows, because this table
                    // has no relation and no uniqueness on batchid or wid.
                    GDBWorkspaceInfo wsInfo = procBatchJobs.GetWorkspaceConversionInfo(wid);
                    if (wsInfo.IsValid != WorkspaceIsValid.ValidateError)
                    {
                        DataRow batchRow = BatchJobsForConversion.NewRow();
                        batchRow["batchid"] = kvbatch.Value.BatchJobID;
                        batchRow["wid"] = wid;
                        batchRow["batchjob"] = kvbatch.Value.BatchJob;
                        batchRow["workspace"] = wsInfo.DisplayName;
                        batchRow["version"] = wsInfo.Version;
                        batchRow["isvalid"] = (int)wsInfo.IsValid;
                        BatchJobsForConversion.Rows.Add(batchRow);
                    }
                }
            }

            // Builds rows the same way as the first pass but with the test inverted, so the pairs
            // skipped above are added here.
            foreach (KeyValuePair<string, RevBatchJobItem> kvbatch in procBatchJobs.BatchJobItems)
            {
                List<int> l = kvbatch.Value.WorkspaceIDS;
                foreach (int wid in l)
                {
                    GDBWorkspaceInfo wsInfo = procBatchJobs.GetWorkspaceConversionInfo(wid);
                    if (wsInfo.IsValid == WorkspaceIsValid.ValidateError)
                    {
                        DataRow batchRow = BatchJobsForConversion.NewRow();
                        batchRow["batchid"] = kvbatch.Value.BatchJobID;
                        batchRow["wid"] = wid;
                        batchRow["batchjob"] = kvbatch.Value.BatchJob;
                        batchRow["workspace"] = wsInfo.DisplayName;
                        batchRow["version"] = wsInfo.Version;
                        batchRow["isvalid"] = (int)wsInfo.IsValid;
                        BatchJobsForConversion.Rows.Add(batchRow);
                    }
                }
            }
        }

        /// <summary>
        /// Batch job rows are removed before workspace rows, so no child row is left pointing at a
        /// removed workspace. The null checks make this do nothing before Init. Workspaces has no
        /// rowid column, so only batchjobs gets its seed set back.
        /// </summary>
        public void ClearDataForUpdate()
        {
            if (mdsBatchJobData != null && BatchJobsForUpdate != null && WorkspacesForUpdate != null)
            {
                BatchJobsForUpdate.Rows.Clear();
                BatchJobsForUpdate.Columns["rowid"].AutoIncrementSeed = 1;
                WorkspacesForUpdate.Rows.Clear();
            }
        }

        /// <summary>
        /// Does nothing before Init; otherwise it empties the conversion table and sets its rowid
        /// seed back to 1.
        /// </summary>
        public void ClearDataForConversion()
        {
            if (mdsBatchJobData != null && BatchJobsForConversion != null)
            {
                BatchJobsForConversion.Rows.Clear();
                BatchJobsForConversion.Columns["rowid"].AutoIncrementSeed = 1;
            }
        }

        #region Private Methods
        /// <summary>
        /// Builds three new tables, dismantles any DataSet left by an earlier Init, and puts the
        /// new tables into a fresh DataSet named batchjobdata. String columns default to empty and
        /// isvalid defaults to ValidateOK when a row leaves them unset.
        /// </summary>
        private void ConstructDataTables()
        {
            DataTable workspaces = new DataTable("workspaces");
            DataColumn dc;

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "wid";
            dc.Caption = "Workspace Id ";
            // wid is the parent key of works_to_rbj, so each workspace id may occur only once in
            // this table.
            dc.Unique = true;
            workspaces.Columns.Add(dc);


            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "workspace";
            dc.Caption = "Workspace ";
            dc.DefaultValue = "";
            workspaces.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "isvalid";
            dc.Caption = "Valid ";
            dc.DefaultValue = (int)WorkspaceIsValid.ValidateOK;
            workspaces.Columns.Add(dc);

            DataTable batchJobs = new DataTable("batchjobs");
            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "rowid";
            dc.Caption = "RowId ";
            dc.Unique = true;
            // rowid is filled automatically from the seed in steps of one, so the Populate methods
            // never set it.
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = 1;
            batchJobs.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "batchid";
            dc.Caption = "Batch Job Id ";
            batchJobs.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "wid";
            dc.Caption = "Workspace Id ";
            batchJobs.Columns.Add(dc);


            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "batchjob";
            dc.Caption = "Batch Job ";
            dc.DefaultValue = "";
            batchJobs.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "version";
            dc.Caption = "Version ";
            dc.DefaultValue = "";
            batchJobs.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "folder";
            dc.Caption = "Folder ";
            dc.DefaultValue = "";
            batchJobs.Columns.Add(dc);

            // No relation ties this table to workspaces, so its wid values are not checked against
            // any other table.
            DataTable batchJobConv = new DataTable("batchjobs_conversion");
            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "rowid";
            dc.Caption = "RowId ";
            dc.Unique = true;
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = 1;
            batchJobConv.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "batchid";
            dc.Caption = "Batch Job Id ";
            batchJobConv.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "wid";
            dc.Caption = "Workspace Id ";
            batchJobConv.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "batchjob";
            dc.Caption = "Batch Job ";
            dc.DefaultValue = "";
            batchJobConv.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "workspace";
            dc.Caption = "Current Workspace ";
            dc.DefaultValue = "";
            batchJobConv.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "version";
            dc.Caption = "Version ";
            dc.DefaultValue = "";
            batchJobConv.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "isvalid";
            dc.Caption = "Valid ";
            dc.DefaultValue = (int)WorkspaceIsValid.ValidateOK;
            batchJobConv.Columns.Add(dc);

            // Runs only on a repeated Init. Constraints are switched off and relations removed
            // first, and then each table's rows and constraints are cleared, because a DataSet
            // will not remove tables still joined by relations or foreign keys. Failures while
            // clearing constraints are ignored.
            if (mdsBatchJobData != null)
            {
                mdsBatchJobData.EnforceConstraints = false;
                mdsBatchJobData.Relations.Clear();
                if (BatchJobsForUpdate != null)
                {
                    BatchJobsForUpdate.Rows.Clear();   // clears foreign key values.
                    try
                    {
                        BatchJobsForUpdate.Constraints.Clear();
                    }
                    catch
                    {
                    }
                }
                if (WorkspacesForUpdate != null)
                {
                    WorkspacesForUpdate.Rows.Clear();   // clears primary key values.
                    try
                    {
                        WorkspacesForUpdate.Constraints.Clear();
                    }
                    catch
                    {
                    }
                }
                if (BatchJobsForConversion != null)
                {
                    BatchJobsForConversion.Rows.Clear();   // clears foreign key values.
                    try
                    {
                        BatchJobsForConversion.Constraints.Clear();
                    }
                    catch
                    {
                    }
                }
                mdsBatchJobData.Tables.Clear();
                mdsBatchJobData = null;
            }

            // The new table objects were never part of the old DataSet, and a DataTable may belong
            // to only one DataSet, so adding them here cannot clash.
            mdsBatchJobData = new DataSet("batchjobdata");
            mdsBatchJobData.Tables.Add(workspaces);
            mdsBatchJobData.Tables.Add(batchJobs);
            mdsBatchJobData.Tables.Add(batchJobConv);
        }

        /// <summary>
        /// The Contains check stops a second call on the same DataSet from throwing on the
        /// duplicate relation name. Creating the relation also adds a foreign key from
        /// batchjobs.wid to workspaces.wid, which is why PopulateDataForUpdate adds each workspace
        /// before its batch jobs.
        /// </summary>
        private void MakeDataRelates()
        {
            DataRelation relation = null;
            if (mdsBatchJobData.Relations.Contains("works_to_rbj") == false)
            {
                relation = new DataRelation("works_to_rbj", WorkspacesForUpdate.Columns["wid"], BatchJobsForUpdate.Columns["wid"]);
                mdsBatchJobData.Relations.Add(relation);
            }
        }

        #endregion
    }
}
