/*
 * Console entry point that binds to the ArcGIS Desktop runtime, installs Ctrl+C/Ctrl+Break and
 * unhandled-exception handlers, sets up logging, and stops early if OneAppRunning.Check reports
 * another instance. Otherwise it parses the arguments into a RevServiceConfig and hands it to
 * ExecuteTheJob. ExecuteTheJob checks out a license, takes the first entry of RevServiceJobs, and
 * runs exactly one action chosen by the config flags in a fixed priority order: validate, merge,
 * list, create content, erase, delete session, and otherwise execute. Both key handlers end the
 * process through ConsoleShutDown, which calls Environment.Exit(1). ConfigEntry is a field holder
 * for parsed options, with every string defaulting to empty and every flag to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security.Permissions;
using ESRI.ArcGIS;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.RevCore.Licensing;
using ESRI.Production.Reviewer.RevCore.Utilities;

using ESRI.Production.Reviewer.ServiceResources;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Common.Handlers;

namespace ESRI.Production.Reviewer.ReviewerConsole
{
    /// <summary>
    /// Static console host; its state lives in the libraries it calls, and the two native imports
    /// below only decide whether console tracing is shown.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Check to see if the console was started from the working folder or perhaps double-clicked on in Windows Explorer.
        /// </summary>
        [DllImport("kernel32")]
        static extern IntPtr GetConsoleWindow();

        /// <summary>
        /// Paired with GetConsoleWindow in Main so that tracing is enabled only when a console
        /// window both exists and is visible.
        /// </summary>
        [DllImport("user32")]
        static extern bool IsWindowVisible(IntPtr hwnd);

        /// <summary>
        /// Runs the main thread in a single-threaded apartment, so the COM objects that the ArcGIS
        /// libraries create on it live in that apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // A failed bind is only reported here and does not stop the run; later ArcGIS calls
            // are still attempted and fail inside the try blocks further down.
            bool boundLibraries = RuntimeManager.Bind(ProductCode.Desktop);
            if (!boundLibraries)
            {
                System.Console.WriteLine("Could not bind to Desktop");
            }
            // The time is captured before any setup so that the start banner shows when the
            // program began rather than when logging became ready.
            DateTime currentTime = DateTime.Now;
            System.Console.CancelKeyPress += new ConsoleCancelEventHandler(Console_CancelKeyPress);

            // Add the event handler for handling non-UI thread exceptions to the event.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Program_UnhandledException);
            // Logging is set up before the single-instance check because a failed check is
            // reported through ServerLogging.
            ServerLogging.InitializeForConsole();
            // Output goes to the debug logger only while a debugger is attached.
            ServerLogging.WriteToDebugLogger = (Debugger.IsAttached);

            // Assume that the app is valid to continue and run because
            // the OneAppRunning is the only flag.
            bool oneAppCheckPassed = OneAppRunning.Check();
            // When another instance is detected, the message is logged and Main returns without
            // reading the arguments or touching a license.
            if (!oneAppCheckPassed)
            {
                ServerLogging.Log(Resources.ConsoleOnlyOneAppRunningError);
            }
            else
            {
                try
                {
                    IntPtr ptr = GetConsoleWindow();
                    // If console was started from the command prompt then enable showing of exceptions and tracing.
                    // In this case when the console was started by executing a batch file then stack traces are on.
                    PLTSLogger.ConsoleIsEnabled = (ptr != IntPtr.Zero) && IsWindowVisible(ptr);

                    string startMsg = "[" + IntrinsicInformation.TimeStamp(currentTime) + "] Data Reviewer Program " + IntrinsicInformation.AppVersion + "\r\nRuns or Analyzes Data Reviewer Batch Jobs\r\n";

                    Console.WriteLine();

                    // The banner goes to both the console writer and the trace, so it shows on
                    // screen and in the trace log alike.
                    PLTSLogger.WriteLine(startMsg);
                    PLTSLogger.Trace(startMsg);
                    PLTSLogger.Trace("ConsoleIsEnabled: " + PLTSLogger.ConsoleIsEnabled);

                    try
                    {
                        RevConfigFromCommandLine cmdLine = new RevConfigFromCommandLine(args);

                        // When the command line does not yield a runnable configuration, only a
                        // blank line is written and no license is checked out.
                        if (cmdLine.ProcessCommandLine())
                        {
                            ExecuteTheJob(cmdLine.ProcessConfig);
                        }
                        else
                        {
                            Console.Write("\r\n");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception and the severity are passed as format arguments to the
                        // resource string, so only the placeholders in that resource decide what
                        // is printed.
                        Console.WriteLine(Resources.GeneralExceptionError, ex, LoggerSeverityLevel.Error);
                        Console.WriteLine(ex.Message);
                        Console.WriteLine(Resources.GeneralProcessNotRunWarning, LoggerSeverityLevel.Warning);
                    }
                }
                catch (Exception exx)
                {
                    // This outer catch also covers failures in window detection and in the banner
                    // writes, and prints the exception chain flattened by WriteInnerExToOuterEx.
                    Console.WriteLine("Exception :" + PLTSLogger.WriteInnerExToOuterEx(exx, ""));
                }
            }
        }

        /// <summary>
        /// Main Program Function that opens the configured batch job or creates one using the configured data.
        /// </summary>
        /// <param name="serviceConfig">Service config.</param>
        public static void ExecuteTheJob(RevServiceConfig serviceConfig)
        {
            // These application codes and the default extension codes go to the license manager as
            // the candidates it may check out.
            string[] appCodes = new string[] { "Standard", "Advanced", "Basic" };
            // The using block releases the license on every path out of this method, including the
            // early returns below.
            using (RevLicenseManager licenseManager = new RevLicenseManager(appCodes, RevLicenseManager.DefaultExtensionCodes))
            {

                    // Checkout sits outside the inner try, so a checkout failure reaches the catch
                    // in Main instead of the job-error handler.
                    licenseManager.CheckoutLicense();

                    // Only the first job is used; an empty job list throws here, also outside the
                    // inner try, so Main's catch reports it.
                    RevServiceJobConfig jobConfig = serviceConfig.RevServiceJobs[0];

                    try
                    {
                        // The else-if chain sets the priority when several flags are set, so
                        // ValidateJobsOnly plus MergeBatchJobContent runs only validation, and
                        // EraseContent alone reaches its own branch only when CreateContentOnly is
                        // false.
                        if (serviceConfig.ValidateJobsOnly)
                        {
                            Console.WriteLine("\r\n");
                            // The NoExec factory builds the job without running it; a null job is
                            // skipped and nothing but the blank line is printed.
                            using (RevServiceJob job = RevServiceJobFactory.CreateServiceJobNoExec(jobConfig))
                            {
                                if (null != job)
                                {
                                    job.WriteToConsole = true;
                                    // The validation report is printed whatever Load returns, so
                                    // load problems show up in the report itself.
                                    job.Load(true);
                                    Console.Write("\r\n" + job.ValidationReport(true) + "\r\n");
                                }
                            }
                        }
                        else if (serviceConfig.MergeBatchJobContent)
                        {
                            Console.WriteLine("\r\n");
                            using (RevServiceJob job = RevServiceJobFactory.CreateServiceJobNoExec(jobConfig))
                            {
                                if (null != job)
                                {
                                    job.WriteToConsole = true;
                                    // Load is called with false here and with true in the validate
                                    // and execute branches.
                                    if (job.Load(false))
                                    {
                                        // An empty merge result is reported and nothing is saved.
                                        if (job.MergeBatchJob.MergedBatchJob.Count <= 0)
                                        {
                                            Console.WriteLine(Resources.ConsoleMergedBatchNoChecks);
                                        }
                                        else
                                        {
                                            string outputFile = serviceConfig.MergeContentOutputFile;
                                            // The merged job's name is set to the output path
                                            // before saving, and the same path appears in the
                                            // saved message.
                                            job.MergeBatchJob.MergedBatchJob.Info.BatchJobName = outputFile;
                                            Engine.RevBatchJobUtil batchUtil = new Engine.RevBatchJobUtil();
                                            batchUtil.Save(job.MergeBatchJob.MergedBatchJob);
                                            Console.WriteLine(string.Format(Resources.BatchJobSavedMsg, outputFile));
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine("\r\nMerge failed.\r\n");
                                    }
                                }
                            }
                        }
                        else if (serviceConfig.ListBatchJobContent)
                        {
                            // Batch job files take precedence; the workspace is read for sessions
                            // only when no files were given.
                            if (jobConfig.BatchJobFiles.Count > 0)
                            {
                                Console.Write(RevBatchJobHelper.ListContent(jobConfig.BatchJobFiles));
                            }
                            else
                            {
                                using (RevSessionHelper helper = new RevSessionHelper(jobConfig.Workspace))
                                {
                                    if (helper.Initialize(false, false))
                                    {
                                        // Sessions come back as id-to-name pairs; an empty
                                        // dictionary gets its own message instead of an empty
                                        // table.
                                        System.Collections.Generic.Dictionary<int, string> sessions = helper.SessionsFromWorkspace();
                                        if (sessions.Count == 0)
                                        {
                                            Console.Write(Resources.ConsoleNoSessionInfoFoundMsg + "\r\n");
                                        }
                                        else
                                        {
                                            Console.Write("Sessions for '" + jobConfig.Workspace + "'\r\n\r\n");
                                            // The underlines are 6 and 25 characters wide to head
                                            // the columns below; the id column is left-aligned to
                                            // width 6, so id 3 named "S1" prints as "3      S1".
                                            Console.Write(new string('=', 6) + " " + new string('=', 25) + "\r\n");
                                            foreach (System.Collections.Generic.KeyValuePair<int, string> kp in sessions)
                                            {
                                                Console.Write(string.Format("{0,-6} {1}\r\n", kp.Key.ToString(), kp.Value));
                                            }
                                            Console.Write("\r\n");
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine(helper.LastMessage + "\r\n");
                                    }
                                }
                            }
                        }
                        else if (serviceConfig.CreateContentOnly)
                        {
                            // This helper also gets the session name and version, unlike the list
                            // and erase helpers, which get only the workspace.
                            using (RevSessionHelper helper = new RevSessionHelper(jobConfig.Workspace, jobConfig.Session, jobConfig.SessionVersion))
                            {
                                // The erase flag is passed through, so a create request also
                                // erases content when EraseContent is set.
                                if (helper.Initialize(true, serviceConfig.EraseContent))
                                {
                                    // The helper's session name is replaced only when a non-empty
                                    // session name was given.
                                    if (jobConfig.Session.Length > 0)
                                    {
                                        helper.ReviewerSession.SessionName = jobConfig.Session;
                                    }
                                    // Even on success the helper may leave a message, which is
                                    // printed before the success text.
                                    if (helper.LastMessage.Length > 0)
                                    {
                                        Console.WriteLine(helper.LastMessage);
                                    }
                                    Console.WriteLine(Resources.ConsoleCreateContentWksAndSessionMsg);
                                }
                                else
                                {
                                    Console.WriteLine(Resources.ConsoleCreateContentWksAndSessionFailedError);
                                    Console.WriteLine(helper.LastMessage);
                                }
                            }
                        }
                        else if (serviceConfig.EraseContent)
                        {
                            using (RevSessionHelper helper = new RevSessionHelper(jobConfig.Workspace))
                            {
                                // Erase is called without a separate success check; its outcome is
                                // reported only through LastMessage.
                                helper.Erase();
                                Console.WriteLine(helper.LastMessage + "\r\n");
                            }
                        }
                        else if (serviceConfig.DeleteSession)
                        {
                            using (RevDeleteSession deleteSession = new RevDeleteSession())
                            {
                                string message = "";
                                // When initialization fails, message receives the reason and no
                                // deletion is attempted.
                                if (deleteSession.InitializeForConsole(jobConfig.Workspace, out message))
                                {
                                    Console.WriteLine(Resources.DeleteSessionBegin + "\r\n");

                                    // A null or empty session name makes the session ID the key;
                                    // otherwise the name wins even if an ID was also given.
                                    if ( string.IsNullOrEmpty(jobConfig.Session) ) 
                                    { 
                                        deleteSession.DeleteSessionByID(jobConfig.SessionID);
                                    }
                                    else
                                    {
                                        deleteSession.DeleteSessionByName(jobConfig.Session);
                                    }
                                    // Errors are read from the HasErrors flag after the call, not
                                    // from an exception.
                                    if (deleteSession.HasErrors)
                                    {
                                        Console.WriteLine(deleteSession.ErrorMessage + "\r\n");
                                    }
                                    else
                                    {
                                        Console.WriteLine(Resources.DeleteSessionSuccessful + "\r\n");
                                    }
                                }
                                else
                                {
                                    Console.WriteLine(message + "\r\n");
                                }
                            }
                        }
                        else // Execute the job.
                        {
                            // The check runs over the whole service config, and the return still
                            // releases the license through the using block.
                            if (Configuration.Utilities.HasUnsupportedJobs(serviceConfig))
                            {
                                Console.WriteLine("\r\n" + Resources.ProductClassNotSupported);
                                return;
                            }
                            // Unlike the other branches, this uses the factory that builds an
                            // executable job.
                            using (RevServiceJob job = RevServiceJobFactory.CreateServiceJob(jobConfig, 0, 0))
                            {
                                if (null != job)
                                {
                                    job.WriteToConsole = true;
                                    // Execute runs only after a successful load, but the job
                                    // summary is printed either way, so a load failure still
                                    // produces output.
                                    if (job.Load(true))
                                    {
                                        PLTSLogger.Trace("\r\n" + Resources.RevJobExecJobStartedMsg + "\r\n");
                                        job.Execute(serviceConfig.RevEngineLogFolder);
                                    }
                                    string msg = job.ToString();
                                    // The pointer to the server log is dropped because the console
                                    // run prints its own output.
                                    msg = msg.Replace("(check the server log for details)", " ");
                                    Console.WriteLine("\r\n" + msg);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Job failures are logged with the exception and echoed to the console,
                        // then the method returns and the license is released.
                        PLTSLogger.LogException(ex, Resources.JobExecCmdError);
                        Console.WriteLine(Resources.JobExecCmdError);
                        Console.WriteLine(ex.Message);
                        return;
                    }
            }
        }

        /// <summary>
        /// Handles exceptions that are not caught.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">UnhandledExceptionEventArgs.</param>
        static void Program_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be any object, so only its runtime type name goes into this
            // line.
            string exMessage = "UnhandledException Handler: Exception Type " + e.ExceptionObject.GetType().ToString();

            Console.WriteLine(exMessage);

            // When ExceptionObject is not an Exception, the as cast passes null to LogException.
            PLTSLogger.LogException(e.ExceptionObject as Exception);

            // This handler only reports; the runtime still ends the process after an unhandled
            // exception.
            Console.WriteLine(Resources.ServerFatalError);
            Console.WriteLine(string.Format(Resources.ConsoleProgramEndedMsg, IntrinsicInformation.TimeStamp()));
        }

        /// <summary>
        /// Control+C Handler
        /// </summary>
        /// <remarks> only handles control+c and control+break.</remarks>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">ConsoleCancelEventArgs.</param>
        static void Console_CancelKeyPress(object sender, ConsoleCancelEventArgs e)
        {
            Thread t;
            // No Cancel is set for Ctrl+Break because that key cannot be cancelled, and the
            // process exits through ConsoleShutDown.
            if (e.SpecialKey == ConsoleSpecialKey.ControlBreak)
            {
                Console.WriteLine(string.Format(Resources.ConsoleCtrlBreakMsg, IntrinsicInformation.TimeStamp()));
                // Shutdown runs on a new thread and the handler joins it, so the handler does not
                // return before Environment.Exit ends the process.
                t = new Thread(new ThreadStart(ConsoleShutDown));
                t.Start();
                t.Join();
            }
            else if (e.SpecialKey == ConsoleSpecialKey.ControlC)
            {
                // Environment.Exit in ConsoleShutDown forces the exit.
                e.Cancel = true;
                // The timestamped message is printed before shutdown starts, so the key press
                // shows in the console output.
                Console.WriteLine(string.Format(Resources.ConsoleCtrlCMsg, IntrinsicInformation.TimeStamp()));
                t = new Thread(new ThreadStart(ConsoleShutDown));
                t.Start();
                t.Join();
            }
        }

        /// <summary>
        /// Called when Ctrl-Break or Ctrl-C is entered.
        /// </summary>
        static void ConsoleShutDown()
        {
            // The end message is printed before exiting, and the exit code is 1 whichever key
            // triggered it.
            Console.WriteLine(string.Format(Resources.ConsoleProgramEndedMsg, IntrinsicInformation.TimeStamp()));
            Environment.Exit(1);
        }
    }

    /// <summary>
    /// Configuration Entry.
    /// </summary>
    public class ConfigEntry
    {
        public string ConfigFilePathName = "";
        public string WorkspaceName = "";
        public string SessionName = "";
        public string SessionVersion = "";
        public string ProductionDatabase = "";
        public string ProductionDatabaseVersion = "";
        /// <summary>
        /// Unlike the other collections and values, this list is created here, so callers can add
        /// batch job entries without a null check.
        /// </summary>
        public List<BatchJobConfigEntry> mBatchJobs = new List<BatchJobConfigEntry>();
        public string ServiceJobPath = "";
        public string OutputBatchFilePathName = "";
        public bool ListContent = false;
        public bool MergeContent = false;
        public bool ValidateContent = false;
        public bool CreateContent = false;
        public bool EraseContent = false;
        public bool ExecuteContent = false;
        public bool DoNotIncludeDefaultChecks = false;
        public bool CheckChangedOnly = false;
        /// <summary>
        /// InvalidParam and HasNoParams start false; only HasNoParams is set in the shown code, by
        /// the constructor.
        /// </summary>
        public bool InvalidParam = false;
        public bool HasNoParams = false;
        public bool Delete = false;
        public string SessionID = "";
        public string ProductLibrary = "";
        public string BatchJobType = "";

        /// <summary>
        /// Configuration entry.
        /// </summary>
        /// <param name="countParam">How many parameters are there ...</param>
        public ConfigEntry(int countParam)
        {
            // HasNoParams is true only when zero parameters are counted; any positive count leaves
            // it false.
            HasNoParams = (countParam == 0);
        }
    }
}
