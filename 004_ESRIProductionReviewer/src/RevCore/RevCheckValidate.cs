/*
 * Runs a check's own configuration validation and turns the result into one status value, writing
 * the messages either to the console or to the server log. Validate asks the check to validate its
 * config and wraps the returned errors in a RevPLTSErrorHelper. It classifies them as fatal,
 * failed, warning or ok, in that order of precedence. Between calls the instance keeps the last
 * status, the last check name and the error helper. The helper stays readable through PLTSErrors
 * until the next Validate or Dispose releases it.
 */
using System;
using ESRI.Production.Engine;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using System.Runtime.InteropServices;

namespace ESRI.Production.Reviewer.RevCore
{
    public class RevCheckValidate: Common.DisposableObject
    {
        public RevCheckValidate() : base() { }

        /// <summary>
        /// The job ID and run number are used only to tag ServerLogging entries; the default
        /// constructor leaves them at -1 and 0.
        /// </summary>
        public RevCheckValidate(int jobID, int jobRunNumber) : this()
        {
            mJobID = jobID;
            mJobRun = jobRunNumber;
        }

        /// <summary>
        /// Null before the first Validate, after ValidateConfig threw a COMException, and after
        /// Dispose.
        /// </summary>
        public RevPLTSErrorHelper PLTSErrors
        {
            get { return mpErrorHelper; }
        }

        public RevCheckValidationStatusEnum LastValidation
        {
            get { return mLastValidation; }
        }

        public string LastCheckName
        {
            get { return mLastCheckName; }
        }

        /// <summary>
        /// Defaults to false, so messages go to ServerLogging unless a caller switches output to
        /// the console.
        /// </summary>
        public bool WriteToConsole
        {
            get { return mbWriteToConsole; }
            set { mbWriteToConsole = value; }
        }

        public RevCheckValidationStatusEnum Validate(IRevCheck ipCheck, string batchJobName, bool logErrors)
        {
            // The status is reset and the previous helper disposed first, so a throwing
            // ValidateConfig cannot leave an earlier check's results behind.
            mLastValidation = RevCheckValidationStatusEnum.statusUnknown;
            if (mpErrorHelper != null)
            {
                mpErrorHelper.Dispose();
            }
            mpErrorHelper = null;
            // A null job name becomes an empty string before it is placed into the messages below.
            if (batchJobName == null)
                batchJobName = "";

            //== Validate the check configuration
            mLastCheckName = ipCheck.Name;

            try
            {
                mpErrorHelper = new RevPLTSErrorHelper(ipCheck.ValidateConfig(ipCheck.Config));
            }
            catch (COMException e)
            {
                if (WriteToConsole)
                {
                    // The resource text is formatted with the check name as {0}, then "%2%" is
                    // replaced with the job name; this failure is reported whether or not
                    // logErrors is set.
                    Console.WriteLine(string.Format(Resources.BatchJobValidateAOExceptionErr, ipCheck.Name).Replace("%2%", batchJobName));
                }
                else
                {
                    ServerLogging.Log(string.Format(Resources.BatchJobValidateAOExceptionErr, ipCheck.Name).Replace("%2%", batchJobName),
                        mJobID, mJobRun, e);
                }
                mLastValidation = RevCheckValidationStatusEnum.statusFailed;
                return mLastValidation;
            }

            // ProcessAbort wins over everything else; a helper that has both errors and warnings
            // ends as statusFailed and is logged only at error level.
            if (mpErrorHelper.ProcessAbort)
            {
                mLastValidation = RevCheckValidationStatusEnum.statusFatal;
                if (logErrors)
                {
                    if (WriteToConsole)
                    {
                        Console.WriteLine(string.Format(Resources.BatchJobCheckValidateFatalError, mLastCheckName, batchJobName));
                        // The helper renders its own messages, each preceded by a prefix built
                        // from the check name.
                        Console.WriteLine(mpErrorHelper.ToString(string.Format(Resources.BatchJobCheckErrorPrefixMsg, mLastCheckName)));
                    }
                    else
                    {
                        ServerLogging.Log(string.Format(Resources.BatchJobCheckValidateFatalError, mLastCheckName, batchJobName),
                            mJobID, mJobRun, LoggerSeverityLevel.Error);
                        ServerLogging.Log(mpErrorHelper.ToString(string.Format(Resources.BatchJobCheckErrorPrefixMsg, mLastCheckName)),
                            mJobID, mJobRun, LoggerSeverityLevel.Error);
                    }
                }
            }
            else if (mpErrorHelper.HasFatalError || mpErrorHelper.HasErrors)
            {
                mLastValidation = RevCheckValidationStatusEnum.statusFailed;
                if (logErrors)
                {
                    if (WriteToConsole)
                    {
                        Console.WriteLine(string.Format(Resources.BatchJobCheckValidateError, mLastCheckName));
                        Console.WriteLine(mpErrorHelper.ToString(string.Format(Resources.BatchJobCheckErrorPrefixMsg, mLastCheckName)));
                    }
                    else
                    {
                        ServerLogging.Log(string.Format(Resources.BatchJobCheckValidateError, mLastCheckName),
                            mJobID, mJobRun, LoggerSeverityLevel.Error);
                        ServerLogging.Log(mpErrorHelper.ToString(string.Format(Resources.BatchJobCheckErrorPrefixMsg, mLastCheckName)),
                            mJobID, mJobRun, LoggerSeverityLevel.Error);
                    }
                }
            }
            else if (mpErrorHelper.HasWarnings)
            {
                mLastValidation = RevCheckValidationStatusEnum.statusWarning;
                if (logErrors)
                {
                    if (WriteToConsole)
                    {
                        Console.WriteLine(string.Format(Resources.BatchJobCheckValidateWarning, mLastCheckName));
                        Console.WriteLine(mpErrorHelper.ToString(string.Format(Resources.BatchJobCheckErrorPrefixMsg, mLastCheckName)));
                    }
                    else
                    {
                        ServerLogging.Log(string.Format(Resources.BatchJobCheckValidateWarning, mLastCheckName),
                            mJobID, mJobRun, LoggerSeverityLevel.Warning);
                        ServerLogging.Log(mpErrorHelper.ToString(string.Format(Resources.BatchJobCheckErrorPrefixMsg, mLastCheckName)),
                            mJobID, mJobRun, LoggerSeverityLevel.Warning);
                    }
                }
            }
            else
            {
                // A clean validation logs nothing, even when logErrors is true.
                mLastValidation = RevCheckValidationStatusEnum.statusOk;
            }

            return mLastValidation;
        }

        int mJobID = -1;
        int mJobRun = 0;
        RevCheckValidationStatusEnum mLastValidation;
        RevPLTSErrorHelper mpErrorHelper = null;
        string mLastCheckName = "";
        bool mbWriteToConsole = false;

        #region COM Plumbing
        /// <summary>
        /// The helper is disposed only on an explicit dispose that has not already run; the base
        /// class call always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    if (mpErrorHelper != null)
                    {
                        mpErrorHelper.Dispose();
                        mpErrorHelper = null;
                    }
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
