using System;
using System.Text;
using System.Collections.Generic;

using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Engine;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Logging;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// Copies the error and warning strings out of the collection once, at construction, so later
    /// changes to the collection are not reflected in Errors or Warnings.
    /// </summary>
    public class RevPLTSErrorHelper : DisposableObject
    {
        private IPLTSProcessingErrorCollection mipErrorCollection = null;
        List<string> mpErrors = new List<string>();
        List<string> mpWarnings = new List<string>();

        #region Public Methods
        /// <summary>
        /// A null collection is rejected here, so the properties below can dereference it until
        /// Dispose clears it.
        /// </summary>
        public RevPLTSErrorHelper(IPLTSProcessingErrorCollection ipErrorCollection)
        {
            if (ipErrorCollection == null)
            {
                throw new ArgumentNullException("IPLTSProcessingErrorCollection argument cannot be null.");
            }
            
            mipErrorCollection = ipErrorCollection;
            Initialize();
        }

        public Boolean HasErrors
        {
            get
            {
                return (mpErrors.Count > 0);
            }
        }

        /// <summary>
        /// Returns a copy, so callers can change the list without touching the helper's state.
        /// </summary>
        public List<string> Errors
        {
            get
            {
                return new List<string>(mpErrors);
            }
        }

        public Boolean HasFatalError
        {
            get
            {
                return mipErrorCollection.IsFatalError;
            }
        }

        public string FatalErrorMessage
        {
            get
            {
                string msg = "";
                if (HasFatalError)
                {
                    msg = mipErrorCollection.FatalError;
                }
                return msg;
            }
        }
        public Boolean ProcessAbort
        {
            get
            {
                return mipErrorCollection.IsProcessAbort;
            }
        }

        public Boolean HasWarnings
        {
            get
            {
                return (mpWarnings.Count > 0);
            }
        }

        public List<string> Warnings
        {
            get
            {
                return new List<string>(mpWarnings);
            }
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
            foreach (string w in mpWarnings)
            {
                Write(w, writeToServerLog, LoggerSeverityLevel.Warning);
            }
        }
        #endregion

        #region Private Methods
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

        /// <summary>
        /// Both enumerations are reset before reading and end when Next returns null; an empty
        /// collection leaves both lists empty.
        /// </summary>
        private void Initialize()
        {
            
            IEnumBSTR eErrors = mipErrorCollection.Errors;
            eErrors.Reset();
            string sErr;
            sErr = eErrors.Next();
            while (sErr != null)
            {
                mpErrors.Add(sErr);
                sErr = eErrors.Next();
            }
            eErrors = null;

            IEnumBSTR eWarnings;
            eWarnings = mipErrorCollection.Warnings;
            eWarnings.Reset();
            sErr = eWarnings.Next();
            while (sErr != null)
            {
                mpWarnings.Add(sErr);
                sErr = eWarnings.Next();
            }
        }

        /// <summary>
        /// Example output: "prefix IsFatalError: False, IsProcessAbort: False, ErrorCount: 2,
        /// WarningCount: 0, Errors: [0] a, [1] b". Errors and warnings are numbered from zero
        /// separately.
        /// </summary>
        public string ToString(string prefix)
        {
            StringBuilder sb = new StringBuilder();
            if (prefix != null && prefix.Length > 0)
            {
                sb.Append(prefix + " ");
            }

            // This check only matters after Dispose, since the constructor never stores null.
            if (mipErrorCollection == null)
            {

                sb.Append("_null_");
                return sb.ToString();
            }

            sb.Append("IsFatalError: " + this.HasFatalError + ", ");
            sb.Append("IsProcessAbort: " + this.ProcessAbort + ", ");
            sb.Append("ErrorCount: " + mpErrors.Count + ", ");
            sb.Append("WarningCount: " + mpWarnings.Count);
            int i = 0;
            string comma = "";

            if (this.HasFatalError)
            {
                sb.Append(", Fatal Error: " + this.FatalErrorMessage);
            }

            if (this.HasErrors)
            {
                sb.Append(", Errors: ");
                foreach (string e in mpErrors)
                {
                    sb.Append(comma + "[" + i++ + "] " + e);
                    comma = ", ";
                }
            }

            i = 0;
            comma = "";
            if (HasWarnings)
            {
                sb.Append(", Warnings: ");
                foreach (string w in mpWarnings)
                {
                    sb.Append(comma + "[" + i ++ + "] " + w);
                    comma = ", ";
                }
            }

            return sb.ToString();
        }
        public override string ToString()
        {
            return this.ToString("Batch Job Processing Errors:");
        }
        /// <summary>
        /// After disposal the lists and collection are null, so the Has and list properties would
        /// throw; only ToString guards for it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.mbIsDisposed)
            {
                if (disposing)
                {
                    this.mpErrors.Clear();
                    this.mpErrors = null;
                    this.mpWarnings.Clear();
                    this.mpWarnings = null;
                    this.mipErrorCollection = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
