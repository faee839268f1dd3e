/*
 * Tallies the validation results of the checks in one batch job and renders them as a text report.
 * AddCheckStatus is called once per validated check: it bumps one counter according to that
 * check's last result and collects its messages. The file flags are set from outside while the
 * batch job is opened. ToString reports the first file flag that is set, else an abort, else the
 * counts, and then lists any collected messages.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

using ESRI.Production.Engine;

namespace ESRI.Production.Reviewer.RevCore
{
    public class RevBatchJobValidationStatusEntry
    {
        public string BatchJobName = "";        
        public int CountChecksGood = 0;
        public int CountChecksError = 0;
        public int CountChecksWarning = 0;        
        public string LastCheckValidated = "";
        public bool ProcessAbort = false;
        public bool FileNotFound = false;
        public bool FileNotLoaded = false;
        public bool FileWrongVersion = false;

        private List<string> mlstMessages = null;

        /// <summary>
        /// The message list is created here, so AddCheckStatus and ToString can use it without a
        /// null check.
        /// </summary>
        public RevBatchJobValidationStatusEntry(string batchJobName)
        {
            this.BatchJobName = batchJobName;
            mlstMessages = new List<string>();
        }

        public int TotalCheckCount
        {
            // A fatal result is counted under errors, so checks that caused an abort are included
            // in this sum.
            get { return CountChecksGood + CountChecksError + CountChecksWarning; }
        }

        public int CheckNumberOnAbort
        {
            // Returns -1 when no abort happened. Otherwise it returns the total count, which
            // already includes the fatal check. For example, three good checks and then a fatal
            // one give 4.
            get { return (!ProcessAbort) ? -1 : TotalCheckCount; }
        }

        public void AddCheckStatus(RevCheckValidate checkValidate)
        {
            LastCheckValidated = checkValidate.LastCheckName;
            
            // A result outside these four cases changes no counter, but the check name and
            // messages are still recorded.
            switch (checkValidate.LastValidation)
            {
                case RevCheckValidationStatusEnum.statusOk:
                    CountChecksGood++;
                    break;
                case RevCheckValidationStatusEnum.statusFailed:
                    CountChecksError++;
                    break;
                case RevCheckValidationStatusEnum.statusWarning:
                    CountChecksWarning++;
                    break;
                case RevCheckValidationStatusEnum.statusFatal:
                    CountChecksError++;
                    ProcessAbort = true;
                    break;  
            }
            
            // At most one kind of message is kept per check: the fatal message alone, else every
            // error, else every warning. Warnings are dropped whenever errors exist.
            if (checkValidate.PLTSErrors == null)
                return;

            if (checkValidate.PLTSErrors.HasFatalError)
            {
                mlstMessages.Add(checkValidate.PLTSErrors.FatalErrorMessage);
            }
            else if (checkValidate.PLTSErrors.HasErrors)
            {
                foreach (string str in checkValidate.PLTSErrors.Errors)
                {
                    mlstMessages.Add(str);
                }
            }
            else if (checkValidate.PLTSErrors.HasWarnings)
            {
                foreach (string str in checkValidate.PLTSErrors.Warnings)
                {
                    mlstMessages.Add(str);
                }
            }
        }

        /// <summary>
        /// The flags are tested in a fixed order, so only the first one that is set is reported.
        /// The counts appear only when no file flag is set and no abort happened.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // File name for matching requirements
            sb.Append("Batch Job '" + BatchJobName + "'\r\n   Status: ");
            
            // Errors start
            if (FileNotFound)
            {
                sb.Append("File Not Found");
            }
            else if (FileNotLoaded)
            {
                sb.Append("File Not Loaded");
            }
            else if (FileWrongVersion)
            {
                sb.Append("Previous Version or Invalid Format");
            }
            else if (ProcessAbort)
            {
                sb.Append("Check[" + TotalCheckCount + "] '" + LastCheckValidated + "' caused a process abort");
            }
            else
            {
                // General statistics
                sb.Append(string.Format("Total checks {0} (Good {1}, Error {2}, Warning {3})",
                                    TotalCheckCount,
                                    CountChecksGood,
                                    CountChecksError,
                                    CountChecksWarning));
            }

            if (mlstMessages.Count > 0)
            {
                sb.Append("\r\n   Details:\r\n");
                // Messages are numbered from zero, in the order they were added.
                int count = 0;
                foreach (string message in mlstMessages)
                {
                    sb.Append(string.Format("    Message[{0}]: {1}\r\n", count++, message));
                }
            }
            return sb.ToString();
        }
    }
}
