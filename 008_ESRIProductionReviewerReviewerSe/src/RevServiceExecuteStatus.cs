using System;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;

using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using ESRI.Production.Reviewer.ServiceResources;

namespace ESRI.Production.Reviewer.ReviewerService
{
    /// <summary>
    /// Provides container for user to specify how execute status of the 
    /// engine execution should be managed.
    /// </summary>
    public class RevServiceExecuteStatus : DisposableObject
    {
        #region class private members

        static readonly object sync = new object();

        static readonly string msOutputFileName = "RevServiceJobStatus.xml";
        static readonly string msRevServiceJobDataSetName = "RevServiceJobStatus";
        static readonly string msRevServiceJobTableName = "RevServiceJob";

        string msOutputFolder = "";
        string msOutputFilePath = "";
        bool mbClearStatusOnInitialization = false;
        bool mbSaveOnUpdate;

        DataSet mdsRevServiceJobs;
        XmlWriterSettings settingsXML;

        #endregion

        #region ctors

        /// <summary>
        /// Construct a RevServiceExecuteStatus.
        /// Use parameterized ctor if the current status
        /// is to be cleared on initialization. 
        /// </summary>
        public RevServiceExecuteStatus()
        {
            // Set up the defaults for writing the output 
            settingsXML = new XmlWriterSettings();
            settingsXML.OmitXmlDeclaration = false;
            // The writer owns the FileStream it is given, so SaveAs closes the file by closing
            // only the writer.
            settingsXML.CloseOutput = true;
            settingsXML.Encoding = Encoding.UTF8;
            settingsXML.Indent = true;
            settingsXML.IndentChars = "   ";
            settingsXML.NewLineHandling = NewLineHandling.None;

            // Default to use the application folder
            mbClearStatusOnInitialization = false;
            // Initialize must still be called to build the path and the table, since nothing here
            // creates the DataSet.
            msOutputFolder = IntrinsicInformation.AppPath;
        }

        /// <summary>
        /// Construct a RevServiceExecuteStatus, 
        /// clearing any previous execution status on initialization if
        /// deleteFileIfExists = true.
        /// </summary>
        /// <param name="deleteFileIfExists">
        /// Clear any previous status, backing up a file with execution status
        /// to remove records in current file.
        /// </param>
        public RevServiceExecuteStatus(bool deleteFileIfExists) : this()
        {
            mbClearStatusOnInitialization = deleteFileIfExists;
        }

        #endregion

        #region public members

        /// <summary>
        /// Get or Set the output folder where file with
        /// execution status will be written.
        /// Default is the application folder.
        /// 
        /// If OutputFolder is changed, Initialize needs to be called again.
        /// </summary>
        public string OutputFolder
        {
            get { return msOutputFolder; }
            set { msOutputFolder = value; }
        }

        /// <summary>
        /// Make the output file path, notifying output folder
        /// has been changed, then clear or possibly preseve the 
        /// executed status if any. Must be called after setting
        /// output folder, if non-default is required.
        /// </summary>
        public void Initialize()
        {
            // The path is fixed only here, so Save and Clear keep using the old folder until
            // Initialize is called again after OutputFolder changes.
            msOutputFilePath = Path.Combine(msOutputFolder, msOutputFileName);

            // Get rid of any status from previous executions, if desired
            if (mbClearStatusOnInitialization)
                Clear();
            else
            {
                // Make sure we have a dataset and one table (it was not cleared)
                MakeRevServiceJobDataTable();
                // Read in rows from previous execution from file if file exists
                if (  File.Exists(msOutputFilePath) )
                    FillRevServiceJobDataTableFromFile(msOutputFilePath);
            }

            // When status was cleared, or no file existed yet, an empty file carrying the schema
            // is written so that clients always find one at the output path.
            if ( ! File.Exists(msOutputFilePath) )
                SaveAs(msOutputFilePath);
        }

        /// <summary>
        /// Get the DataSet containing ave of the ReviewerService
        /// job execution statuses, and be used by clients to access,
        /// update, or save the executed status in it. Do not make
        /// any schema changes to this object, but only update the 
        /// contained DataTable, using SaveAs, and ClearStatus
        /// methods.
        /// </summary>
        public DataSet RevServiceJobStatus 
        {
            get { return mdsRevServiceJobs; }
        }

        /// <summary>
        /// Get the string name of the primary DataTable that holds
        /// the engine execution status.
        /// </summary>
        public string RevServiceJobTableName 
        {
            get { return msRevServiceJobTableName; }
        }

        /// <summary>
        /// Get the DataTable within DataSet containing the 
        /// data that represents job execution status.
        /// </summary>
        public DataTable RevServiceJobDataTable
        {
            get 
            {
                if (mdsRevServiceJobs.Tables.Contains(msRevServiceJobTableName))
                     return mdsRevServiceJobs.Tables[msRevServiceJobTableName];
                else
                    return null;
            }
        }

        /// <summary>
        /// Saves to output file when execution status
        /// is updated in table. Adds the overheaad of file IO,
        /// so only needs to used if client needs to see
        /// updates to engine execution, as they happen.
        /// </summary>
        public bool SaveOnUpdate
        {
            get { return mbSaveOnUpdate; }
            set { mbSaveOnUpdate = value; }
        }

        /// <summary>
        /// Persist the current DataSet, maintaining a status
        /// of all Revserivce engine execution at the output folder.
        /// </summary>
        public void Save()
        {
            SaveAs(msOutputFilePath);
        }

        /// <summary>
        ///  Write out the existing execute status to the provided full path.
        /// </summary>
        /// <param name="xmlFileForOutput"></param>
        public void SaveAs(string xmlFileForOutput)
        {
            // Before Initialize has built the DataSet there is nothing to write, and the call
            // returns quietly.
            if (mdsRevServiceJobs == null)
                return;

            // The lock is static, so writes and reads of the status file are serialized across
            // every instance in the process, not just this one.
            lock (sync)
            {
                FileStream fstream = null;
                XmlWriter xwriter = null;
                try
                {
                    // FileMode.Create truncates any existing file, so each save rewrites the whole
                    // status, while FileShare.Read still lets readers open it during the write.
                    fstream = new FileStream(xmlFileForOutput, FileMode.Create, FileAccess.Write, FileShare.Read);
                    xwriter = XmlTextWriter.Create(fstream, settingsXML);
                    // WriteSchema embeds the column types and the rowid auto-increment settings in
                    // the file, so the file describes itself to clients that read it.
                    mdsRevServiceJobs.WriteXml(xwriter, XmlWriteMode.WriteSchema);
                }

                finally
                {
                    if (xwriter != null)
                    {
                        // Because CloseOutput is set, closing the writer also closes the file
                        // stream; if the writer could not be created, the stream is not closed in
                        // this block.
                        xwriter.Close();
                        xwriter = null;
                    }
                }
            }



        }

        /// <summary>
        /// Remove any status in the default output file, 
        /// clearing out the table in the DataSet, and 
        /// backing up the default output file. This new version
        /// does not delete the python output file... it has to be the engine routines
        /// responsibility to clear that out since not all use script files
        /// anymore.
        /// </summary>
        public void Clear()
        {
            // Replace table in data set with a new one, with same schema only
            MakeRevServiceJobDataTable();

            // Back up the output file at the default location. 
            if (File.Exists(msOutputFilePath))
                    CommonUtil.BackupFile(msOutputFilePath);
        }


        /// <summary>
        /// Add detailed engine execution status to the DataSet.
        /// The new row index is returned, which can be used to identify
        /// the file-based engine execution, and add more status info,
        /// such as engine output.
        /// </summary>
        /// <param name="revJob">Reviewer Service job with its current execution status.</param>
        /// <returns>Returns the row id of the new status row, or -1 if it could not be added.</returns>
        public int AddStatus(RevServiceJob revJob)
        {
            // Create a row with a record of a completed engine execution, 
            // setting default values for all fields.
            DataRow row = RevServiceJobDataTable.NewRow();
            // Every field gets a default first so that the row never holds DBNull, even when a
            // later value is skipped.
            row["jobid"] = 0;
            row["run"] = 0;
            row["filename"] = "";
            row["start"] = "";
            row["duration"] = "0";
            row["status"] = "";
            row["errors"] = "";
            row["notes"] = "";

            // Set any of the fields with known values.

            row["jobid"] = revJob.JobId;
            row["run"] = revJob.RunNumber;
            row["filename"] = revJob.RevServiceJobFileName;
            row["start"] = IntrinsicInformation.TimeStamp(revJob.CurrentExecutionStatus.StartTime);

            // The duration is only filled when the job succeeded.
            if ( revJob.CurrentExecutionStatus.JobStatus == revServiceJobStatus.PYTHONSTATUS_SUCCEEDED ||
                revJob.CurrentExecutionStatus.JobStatus == revServiceJobStatus.PYTHONSTATUS_SUCCEEDEDERRORINFILEWRITE )
            {
                TimeSpan elapsedTime = revJob.CurrentExecutionStatus.Elapsed;
                // Only the Hours part is used, so the whole days are dropped: a run of 1 day 2 h 3
                // min 4 s shows as "02:03:04 (hrs:min:sec)".
                string sDuration = string.Format("{0,2:00}:{1,2:00}:{2,2:00} (hrs:min:sec)",
                    elapsedTime.Hours, elapsedTime.Minutes, elapsedTime.Seconds);
                row["duration"] = sDuration;
            }

            switch (revJob.CurrentExecutionStatus.JobStatus)
            {
                case revServiceJobStatus.PYTHONSTATUS_SUCCEEDED:
                    row["status"] = Resources.CompletedJobStatusSuccess;
                    break;
                case revServiceJobStatus.PYTHONSTATUS_ERROR:
                    row["status"] = Resources.CompletedJobStatusError;
                    break;
                case revServiceJobStatus.PYTHONSTATUS_SUCCEEDEDERRORINFILEWRITE:
                    row["status"] = Resources.CompletedJobStatusWritingError;
                    break;
                case revServiceJobStatus.PYTHONSTATUS_NOTCOMPLETE:
                    row["status"] = Resources.CompletedJobStatusNotRun;
                    break;
                default:
                    // Any status value not listed above is recorded as the literal "Unknown"
                    // rather than a resource string.
                    row["status"] = "Unknown";
                    break;
            }

            // Create a summary status with error count, counting out of total count, appending to it
            // any validation status from the ReviewRecords step.

            string sErrors = String.Format(Resources.CompletedJobStatusTotalResults,
            revJob.CurrentExecutionStatus.EngineTotalCount,
            revJob.CurrentExecutionStatus.EngineErrorCount,
            (revJob.CurrentExecutionStatus.EngineTotalCount - revJob.CurrentExecutionStatus.EngineErrorCount));
            row["errors"] = sErrors;

            // Create a record initially with validation and execution comments as notes.
            revJob.UpdateValidationStats();
            // The notes join validation, execution and engine messages in that order with "; ",
            // leaving out any that are empty.
            string sStatus = "";
            if (revJob.CurrentExecutionStatus.ValidationStatusMessage.Length > 0)
            {
                sStatus = String.Format(Resources.CompletedJobStatusValidation,
                    revJob.CurrentExecutionStatus.ValidationStatusMessage);
            }
            if (revJob.CurrentExecutionStatus.StatusMessage.Length > 0)
            {
                if (sStatus.Length > 0)
                    sStatus += "; ";
                sStatus += String.Format(Resources.CompletedJobStatusExecution,
                    revJob.CurrentExecutionStatus.StatusMessage);
            }
            if (revJob.CurrentExecutionStatus.EngineStatusMessage.Length > 0)
            {
                if (sStatus.Length > 0)
                    sStatus += "; ";
                sStatus += String.Format(Resources.CompletedJobStatusEngineOutput,
                    revJob.CurrentExecutionStatus.EngineStatusMessage);
            }

            row["notes"] = sStatus;

            int newRowId = -1;
            // Add the row, get the new rowindex to return
            try
            {
                RevServiceJobDataTable.Rows.Add(row);
                // The rowid is read back only after Rows.Add, because the auto-increment value is
                // assigned when the row joins the table.
                newRowId = (int)row["rowid"];

                 // Write out file status immediately... not saving in memory
                if (SaveOnUpdate)
                    Save();

            }
            catch (Exception exP)
            {
                EventLogger.WriteApplicationEntry("Exception adding status row: " + exP.Message);
            }

            return newRowId;
        }


        #endregion

        #region private members

        /// <summary>
        /// Create a data set for writing out service execution status
        /// </summary>
        private void MakeRevServiceJobDataTable()
        {
            DataTable table = new DataTable(msRevServiceJobTableName);

            // Define RowId column.
            DataColumn column;
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "rowid";
            column.Caption = Resources.JobStatusRecordIDColumn;
            // The rowid column is unique and auto-incremented from 1, so the first added row gets
            // id 1 and AddStatus can return it as the row's identity.
            column.Unique = true;
            column.AutoIncrement = true;
            column.AutoIncrementSeed = 1;
            table.Columns.Add(column);

            // Define elements of schema based on pairs of field names and captions
            string[] names = { "jobid", "run", "filename", "start", "duration","status","errors", "notes" };
            string[] captions = { Resources.JobStatusJobIDColumn, Resources.JobStatusRunColumn, Resources.JobStatusNameColumn, Resources.JobStatusStartColumn,
                Resources.JobStatusDurationColumn, Resources.JobStatusStatusColumn, Resources.JobStatusErrorColumn, Resources.JobStatusNotesColumn};

            for (int i = 0; i < names.Length; i++)
            {
                column = new DataColumn();
                // Only jobid and run are integers; start, duration, errors and all other fields
                // are kept as preformatted text.
                if ( names[i] == "jobid" || names[i] == "run")
                {
                    column.DataType = System.Type.GetType("System.Int32");
                }
                else
                {
                    column.DataType = System.Type.GetType("System.String");
                }

                column.ColumnName = names[i];
                column.Caption = captions[i];
                table.Columns.Add(column);
            }

            // If we have an existing dataset, clear it out first, removing
            // all constraints and rows, and prepare for schema change by
            // clearing original table.
            if (mdsRevServiceJobs != null )
            {
                // Constraints are switched off and relations dropped before the old table is
                // emptied, so clearing rows and constraints cannot throw for a violated or
                // dependent constraint.
                mdsRevServiceJobs.EnforceConstraints = false;
                mdsRevServiceJobs.Relations.Clear();
                if (RevServiceJobDataTable != null)
                    RevServiceJobDataTable.Rows.Clear();
                try
                {
                    // This runs even when the table lookup returned null, so it can throw; the
                    // exception is logged and the old DataSet is still discarded below.
                    RevServiceJobDataTable.Constraints.Clear();
                }
                catch (Exception exP)
                { 
                    PLTSLogger.LogException(exP, "Exception in MakeRevServiceJobDataTable:");
                }
                mdsRevServiceJobs.Tables.Clear();
                mdsRevServiceJobs = null;
            }

            // The new DataSet always holds exactly one table named RevServiceJob, which the
            // RevServiceJobDataTable property looks up by name and AddStatus relies on.
            mdsRevServiceJobs = new DataSet(msRevServiceJobDataSetName);
            mdsRevServiceJobs.Tables.Add(table);
        }

        /// <summary>
        /// Read in data rows from a file, in case we are still
        /// preserving status rows since we have just started 
        /// and do not want to clear rows.
        /// </summary>
        /// <param name="xmlFileName">Full path to file with saved results.</param>
        private void FillRevServiceJobDataTableFromFile(string xmlFileName)
        {
            lock (sync)
            {
                FileStream fstream = null;
                try
                {
                    // The file is opened read-only and shared, so a reader or writer elsewhere does
                    // not make it fail; the lock only guards against SaveAs calls in this process.
                    fstream = new FileStream(xmlFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // IgnoreSchema keeps the schema just built by MakeRevServiceJobDataTable and
                    // loads only the rows whose table and column names match it, so a file with an
                    // older or different layout cannot change the columns.
                    mdsRevServiceJobs.ReadXml(fstream, XmlReadMode.IgnoreSchema);
                }
                catch (Exception exP)
                {
                    // A missing, locked or malformed file is only logged, so Initialize carries on
                    // with an empty or partly filled table instead of failing.
                    PLTSLogger.LogException(exP, "Exception reading in previous rows:");
                }
                finally
                {
                    if (fstream != null)
                    {
                        fstream.Close();
                        fstream = null;
                    }
                }

            }

        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// The same teardown as in MakeRevServiceJobDataTable is used, but every failure is ignored
        /// so that Dispose never throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!mbIsDisposed)
            {
                if (disposing)
                {

                    try
                    {
                        if (mdsRevServiceJobs != null)
                        {
                            mdsRevServiceJobs.EnforceConstraints = false;
                            mdsRevServiceJobs.Relations.Clear();
                            if (RevServiceJobDataTable != null)
                                RevServiceJobDataTable.Rows.Clear();
                            try
                            {
                                RevServiceJobDataTable.Constraints.Clear();
                            }
                            catch
                            { }
                            mdsRevServiceJobs.Tables.Clear();
                            mdsRevServiceJobs = null;
                        }
                    }
                    catch
                    { }
                }

            }
            base.Dispose(disposing);
        }

        #endregion
    }




}
