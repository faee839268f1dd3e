/*
 * Writes a job's check results into the Reviewer table and records the outcome on the job's
 * execution status. WriteErrorsToReviewer takes the table writer from the job session and uses the
 * IRevTableWriter2 call when that interface is present. It then closes any open edit operation and
 * edit session on the session's Reviewer table, saving only when nothing failed. It returns false
 * after COM failures, edit-closing failures, or writer-reported errors or warnings, setting an
 * error-on-records status. Otherwise it logs how many records were written and returns true.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using E = ESRI.Production.Engine;
using A = ESRI.ArcGIS.esriSystem;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.Common;
using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// Holds the job until Dispose clears it; methods called after Dispose have no job to use.
    /// </summary>
    public class RevServiceJobRecordHelper : DisposableObject
    {
        private RevServiceJob mTheJob;

        public RevServiceJobRecordHelper(RevServiceJob theJob)
        {
            this.mTheJob = theJob;
        }

        public bool WriteErrorsToReviewer(ESRI.Production.Engine.IRevResultEnum ipRevErrorEnum, bool writeToServerLog)
        {
            // A count below 1 changes only the log text; the write still runs with the empty
            // enumeration.
            if (ipRevErrorEnum.Count < 1)
            {
                PLTSLogger.Trace("No errors to write for session '" + this.mTheJob.JobSession.SessionName + "' for job [" + this.mTheJob.JobId + "]");
            }
            else
            {
                PLTSLogger.Trace("There are " + ipRevErrorEnum.Count + " errors to write for job [" + this.mTheJob.JobId + "]");
            }
            E.IRevTableWriter pRevWriter = this.mTheJob.JobSession.TableWriter;
            E.IPLTSProcessingErrorCollection pErrors = null;
            bool errorsOccurred = false;

            int numWritten = 0;
            try
            {
                // The total is set before writing, so it is recorded even when the write fails;
                // EngineErrorCount is set only after a successful write.
                this.mTheJob.CurrentExecutionStatus.EngineTotalCount = ipRevErrorEnum.Count;
                PLTSLogger.Trace("Writing reported errors...");
                if (pRevWriter != null)
                {
                    if (pRevWriter is E.IRevTableWriter2)
                    {
                        // Both writer calls report the number of rows written through numWritten
                        // and return a collection of processing errors and warnings.
                        pErrors = (pRevWriter as E.IRevTableWriter2).WriteResults(ipRevErrorEnum, this.mTheJob.JobSession, E.reviewerResultsContext.rrcRevCheck, true, true, null, out numWritten);
                    }
                    else
                    {
                        pErrors = pRevWriter.WriteErrorsToErrorTable(ipRevErrorEnum, this.mTheJob.JobSession, null, out numWritten);
                    }
                }
                else
                {
                    // A missing writer is thrown as a COMException so it goes through the same
                    // catch and status update as an ArcObjects failure.
                    throw new System.Runtime.InteropServices.COMException("Unable to get TableWriter");
                }

                this.mTheJob.CurrentExecutionStatus.EngineErrorCount = numWritten;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Only COMException is caught; other exceptions leave the method, but the finally
                // block still closes editing first.
                PLTSLogger.Trace(ex, "Arcobjects exception saving revcheck errors to the Reviewer table");
                this.mTheJob.CurrentExecutionStatus.JobStatus = revServiceJobStatus.revSJSErrorOnRecords;
                this.mTheJob.CurrentExecutionStatus.StatusMessage = Resources.JobStatusMsgWritingError;
                errorsOccurred = true;
            }
            finally
            {
                // Runs in finally so the table is not left in an edit session whatever happens. On
                // failure the edit operation is aborted and edits are not saved.
                if (this.mTheJob.JobSession.RevTable.BeingEdited)
                {
                    if (this.mTheJob.JobSession.RevTable.InEditOperation)
                    {
                        try
                        {
                            if (errorsOccurred)
                            {
                                this.mTheJob.JobSession.RevTable.AbortEditOperation();
                            }
                            else
                            {
                                this.mTheJob.JobSession.RevTable.StopEditOperation();
                            }
                        }
                        catch
                        {
                            errorsOccurred = true;
                            PLTSLogger.Trace("Arcobjects exception stopping (or aborting) the edit operation");
                        }
                    }
                    try
                    {
                        // A failure here counts as a write failure, so the method returns false.
                        this.mTheJob.JobSession.RevTable.StopEditing(!errorsOccurred);
                    }
                    catch
                    {
                        errorsOccurred = true;
                        this.mTheJob.CurrentExecutionStatus.JobStatus = revServiceJobStatus.revSJSErrorOnRecords;
                        this.mTheJob.CurrentExecutionStatus.StatusMessage = Resources.JobStatusMsgWritingError;
                        PLTSLogger.Trace("Arcobjects exception stopping the edit session");
                    }
                }
                pRevWriter = null;
            }

            // Returns before pErrors is looked at, so a failed write reports only the
            // writing-error status.
            if (errorsOccurred)
            {
                return false;
            }

            if (pErrors != null)
            {
                // there were aggregate warnings and errors
                // reported to the errors collection:
                if ((pErrors.ErrorCount > 0) || (pErrors.WarningCount > 0))
                {
                    ServerLogging.Log(Resources.RevJobExecWriteToRevTableError);
                    using (RevPLTSErrorHelper pltsErrorHelper = new RevPLTSErrorHelper(pErrors))
                    {
                        pltsErrorHelper.LogErrors(writeToServerLog);
                        pltsErrorHelper.LogWarnings(writeToServerLog);
                    }
                    this.mTheJob.CurrentExecutionStatus.JobStatus = revServiceJobStatus.revSJSErrorOnRecords;
                    this.mTheJob.CurrentExecutionStatus.StatusMessage = Resources.JobStatusMsgProcessingErrors;
                    errorsOccurred = true;
                    pErrors = null;
                    return false;
                }
            }

            if (numWritten > 0)
            {
                // If fewer rows were written than results were given, e.g. 8 of 10, the
                // duplicate-records message is logged with "8" and "10".
                if (numWritten != ipRevErrorEnum.Count)
                {
                    ESRI.Production.Reviewer.Logging.ServerLogging.Log(string.Format(ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.RevJobExecDuplicateRecordsMsg, numWritten.ToString(), ipRevErrorEnum.Count.ToString()), this.mTheJob.JobId, this.mTheJob.RunNumber);
                }
                else
                {
                    ESRI.Production.Reviewer.Logging.ServerLogging.Log(String.Format(ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.RevJobExecNewRecordsWrittenMsg, numWritten.ToString()), this.mTheJob.JobId, this.mTheJob.RunNumber);
                }
            }
            else
            {
                // Nothing written is logged as zero new records.
                ESRI.Production.Reviewer.Logging.ServerLogging.Log(String.Format(ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.RevJobExecNewRecordsWrittenMsg, "0"), this.mTheJob.JobId, this.mTheJob.RunNumber);
            }

            pErrors = null;

            // Every failure has already returned false, so this point always returns true.
            return !errorsOccurred;
        }

        /// <summary>
        /// Serializes the object to XML with the ArcObjects XMLSerializer and stores that string on
        /// the job's BatchJobProcessRecord as a side effect. It then puts the string in a property
        /// set under the key "String" and persists that set into a new memory blob stream, which it
        /// returns to the caller.
        /// </summary>
        private A.IMemoryBlobStream SerializeToMemoryBlobStream(A.IXMLSerialize ipXMLSerialize)
        {
            //serialization of transform objects
            A.IXMLSerializer pSerializer = new A.XMLSerializerClass();
            string strXml = pSerializer.SaveToString(ipXMLSerialize, null, null);

            mTheJob.BatchJobProcessRecord = strXml;

            //construction of the property set object to hold the tranformsetting object XML
            A.IPropertySet pPropSet = new A.PropertySetClass();
            pPropSet.SetProperty("String", strXml);

            A.IPersistStream pPersistStream = (A.IPersistStream)pPropSet;
            A.IMemoryBlobStream xmlStream = new A.MemoryBlobStreamClass();
            pPersistStream.Save((A.IStream)xmlStream, 0);

            pPropSet = null;
            pPersistStream = null;

            return xmlStream;
        }

        protected override void Dispose(bool disposing)
        {
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    // Drops only the reference to the job; the job itself is not disposed here.
                    mTheJob = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
