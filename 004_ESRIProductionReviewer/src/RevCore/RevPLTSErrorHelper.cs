using System.Collections.Generic;

using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Engine;
using ESRI.Production.Reviewer.Logging;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// The updater library's error helper (part 002), which also writes the errors and warnings
    /// it copied out of the collection to a log.
    /// </summary>
    public class RevPLTSErrorHelper : ESRI.Production.Reviewer.RevUpdateCore.RevPLTSErrorHelper
    {
        public RevPLTSErrorHelper(IPLTSProcessingErrorCollection ipErrorCollection)
            : base(ipErrorCollection)
        {
        }

        /// <summary>
        /// Writes each error (with the fatal error first, if any) to the server log, or to the
        /// framework log when writeToServerLog is false.
        /// </summary>
        public void LogErrors(bool writeToServerLog)
        {
            List<string> errors = Errors;
            if (HasFatalError)
            {
                errors.Insert(0, FatalErrorMessage);
            }
            foreach (string e in errors)
            {
                Write(e, writeToServerLog, LoggerSeverityLevel.Error);
            }
        }

        public void LogWarnings(bool writeToServerLog)
        {
            foreach (string w in Warnings)
            {
                Write(w, writeToServerLog, LoggerSeverityLevel.Warning);
            }
        }

        private static void Write(string msg, bool writeToServerLog, LoggerSeverityLevel level)
        {
            if (writeToServerLog)
            {
                ServerLogging.Log(msg, level);
            }
            else
            {
                PLTSLogger.Log(msg);
            }
        }
    }
}
