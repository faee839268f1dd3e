/*
 * Runs a Windows service that loads a service configuration, builds job schedulers from it, and
 * keeps a background loop running. That loop waits for controller commands, runs a job on request
 * and answers status queries on a loopback TCP port. OnStart releases any objects left from an
 * earlier start, validates configuration, folders and logging, and then starts RunServiceProc on a
 * separate STA thread. If the configuration cannot be used, it starts InvalidConfigurationCycle
 * instead, which only answers status queries. Most state lives in static fields, so the static
 * update methods can reach the status and diagnostics writers from other code, and OnStop tears
 * those fields down after asking the controller to stop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Data;
using ESRI.Production.Engine;

using System.Threading;
using ESRI.Production.Reviewer.RevCore;
using System.Net;
using System.Net.Sockets;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using ESRI.Production.Reviewer.Configuration;
using System.Text;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Common.Security;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.ServiceResources;
using System.Globalization;

namespace ESRI.Production.Reviewer.ReviewerService
{
    /// <summary>
    /// Implements the service properties interface through the four Service... properties near the
    /// end; both loops send these paths back to TCP clients.
    /// </summary>
    public class RevService : ServiceBase, ESRI.Production.Reviewer.RevCore.RevInterfaces.IRevServiceProperties
    {
        #region Private members

        /// <summary>
        /// Lock object taken only by StopAllJobs while it disposes and drops the job list.
        /// </summary>
        private static readonly object sync = new object();
        private static RevServiceConfig mRevServiceConfig = null;
        /// <summary>
        /// While true, OnStart keeps at most one successfully initialized job, so the
        /// RunServiceJobNow branch, which always takes element 0, addresses that single job.
        /// </summary>
        private static bool LimitToOneJobOnly = true;
        /// <summary>
        /// Fallback wait per loop pass, used whenever the configured pulse rate is 1000 ms or less.
        /// </summary>
        private static readonly int ServerHeartBeatInMs = (5000);
        /// <summary>
        /// Created in OnStart and disposed in OnStop; while it is null, UpdateServiceExecuteStatus
        /// does nothing.
        /// </summary>
        static RevServiceExecuteStatus mUpdateServerStatus = null;
        /// <summary>
        /// Created only when the configuration asks for statistics; every diagnostics update checks
        /// it for null first.
        /// </summary>
        static RevServiceDiagnostics mServerStats = null;
        /// <summary>
        /// Job executors built from configuration; StopAllJobs disposes them and sets this back to
        /// null.
        /// </summary>
        static List<RevServiceJobExec> mListOfJobs = null;
        /// <summary>
        /// Toggled by the ToggleNoopCheckLogging custom command; while true, each loop timeout
        /// writes a time-stamped trace line.
        /// </summary>
        static bool LogServerPulses = false;
        /// <summary>
        /// One license manager handed to every job executor created in OnStart; it is disposed on
        /// restart and on stop.
        /// </summary>
        static RevCore.Licensing.RevLicenseManager RevLicMgr = null;
        /// <summary>
        /// Writes start, stop and job messages to a notification file in the service log folder;
        /// unlike most state here, this is an instance field.
        /// </summary>
        RevCore.RevProcessNotification mRevNotification = null;
        System.Timers.Timer mTestTimer = null;
        /// <summary>
        /// Counts ticks in mTestTimer_Elapsed; only zero versus non-zero matters.
        /// </summary>
        int cnt = 0;
        private System.ComponentModel.IContainer components;
        private System.Diagnostics.EventLogInstaller eventLogInstaller1;

        #region string constants
        /// <summary>
        /// Full path of the executable's .config file; the constructor fills it and
        /// ServiceAppConfigFile returns it unchanged.
        /// </summary>
        private static string msAppConfigFile = ""; 
        #endregion
        #endregion

        public RevService()
        {
            InitializeComponent();
            // The configuration is static, so clearing it here makes the path properties report
            // empty strings until OnStart loads a new one.
            mRevServiceConfig = null;

            try
            {
                // Asks the configuration system for the exe-level configuration of the running
                // process; on success its FilePath becomes the reported app config path.
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                msAppConfigFile = config.FilePath;
            }
            catch (System.Configuration.ConfigurationErrorsException ce)
            {
                // The fallback builds the name from the process name plus ".config" and records
                // the failure in the application event log.
                msAppConfigFile = IntrinsicInformation.GetProcessName() + ".config";
                EventLogger.WriteApplicationEntry(@"Error retrieving app.config file, defaulting to: " + msAppConfigFile + "\r\nDescription: \r\n" + ce.ToString());
            }            
        }

       
        #region Public Methods

        #region Service controller helpers

        /// <summary>
        /// When false, OnStart prepares everything but does not start the scheduler thread, leaving
        /// the caller to run RunServiceProc itself, as TestStartStop does.
        /// </summary>
        bool mbRunTheThread = true;
        /// <summary>
        /// Chains to the parameterless constructor first, so config path discovery still happens.
        /// </summary>
        public RevService(bool runTheThread) : this()
        {
            mbRunTheThread = runTheThread;
        }

        /// <summary>
        /// Static entry point for recording a job's status; ignored before OnStart has created the
        /// status writer and after OnStop has released it.
        /// </summary>
        public static void UpdateServiceExecuteStatus(RevServiceJob revJob)
        {
            if (mUpdateServerStatus != null)
            {
                mUpdateServerStatus.AddStatus(revJob);
            }
        }

        /// <summary>
        /// Forwards to the private helper, so callers without a job object can still add a labelled
        /// diagnostics entry.
        /// </summary>
        public static void UpdateServerDiagnostics(int jobId, int run, string label)
        {
            UpdateServerDiagnosticsInternal(jobId, run, label);
        }

        public static void UpdateServerDiagnostics(RevServiceJob theJob)
        {
            // Skips the entry both when statistics are off service-wide and when this job has not
            // asked for diagnostics.
            if (mServerStats == null || !theJob.CollectDiagnostics)
            {
                return;
            }
            mServerStats.AddStats(theJob);
        }

        /// <summary>
        /// Shared by both loops for the Initial StartUp, Duty Cycle and Server Shutdown markers,
        /// which pass 0 for job and run.
        /// </summary>
        private static void UpdateServerDiagnosticsInternal(int jobId, int run,  string label)
        {
            if (mServerStats != null)
            {
                mServerStats.AddStats(jobId, run, label);
            }
        }

        internal static bool CollectStatistics
        {
            get
            {
                // False before any configuration is loaded, as well as when collection is switched
                // off.
                return (mRevServiceConfig != null) && mRevServiceConfig.CollectStatistics;
            }
        }

        #endregion

        /// <summary>
        /// Runs OnStart and then the loop on the calling thread, so the call returns only once the
        /// loop sees a shutdown.
        /// </summary>
        public void TestStartStop()
        {
            // OnStart never reads its arguments, so an empty array is enough.
            OnStart(new string[0]);
            RunServiceProc();
        }

        #endregion

        void mTestTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The first tick dumps the configuration through the custom command path; every later
            // tick stops the service.
            if (cnt == 0)
            {
                OnCustomCommand((int)RevServerController.ServerCommand.DumpConfigSettings);
                cnt++;
            }
            else
            {
                OnStop();
            }
        }
        /// <summary>
        /// The Main Thread: This is where your service can do its work.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            // Takes the UI culture name from the engine settings; a name that CultureInfo rejects
            // is logged and the current culture is kept.
            string cultureName = ESRI.Production.Engine.ResourceUtilities.GetCurrentUICulture();
            if (!string.IsNullOrEmpty( cultureName))
            {
                try
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
                }
                catch (Exception ex)
                {
                    EventLogger.WriteApplicationEntry("Error setting CurrentUICulture to " + cultureName + ". " + ex.Message);
                }
            }

            // Clear anything left over from a previous start/stop
            if (mRevServiceConfig != null)
            {
                // These objects are static and outlive a stop, so a new start in the same process
                // must dispose them before replacing them.
                mRevServiceConfig.Dispose();
                mRevServiceConfig = null;
            }

            if (mUpdateServerStatus != null)
            {
                mUpdateServerStatus.Dispose();
                mUpdateServerStatus = null;
            }

            if (mServerStats != null)
            {
                mServerStats.Dispose();
                mServerStats = null;
            }

            if (mRevNotification != null)
            {
                mRevNotification.Dispose();
                mRevNotification = null;
            }

            // Disposes the previous executors before the license manager below, since each
            // executor was given that manager.
            StopAllJobs();

            if (RevLicMgr != null)
            {
                RevLicMgr.Dispose();
                RevLicMgr = null;
            }

            // Resets the controller before any loop thread can wait on it.
            RevServerController.ServerInitialize();


            mRevServiceConfig = new RevServiceConfig();
            // Names the setting that holds the path of the service configuration file.
            mRevServiceConfig.ConfigFileTagName = "RevServiceConfigFilePath";
            try
            {
                // Three failures lead to the same result: Initialize returning false, a job type
                // reported as unsupported, or an exception. Each is logged and switches to the
                // invalid configuration cycle, so the service keeps answering status queries with
                // NotConfigured.
                if (!mRevServiceConfig.Initialize())
                {
                    // With a known path the entry reports an initialization error for that file;
                    // without one it reports the file as missing.
                    if (!string.IsNullOrEmpty(mRevServiceConfig.ConfigFilePath))
                    {
                        EventLogger.WriteApplicationEntry(string.Format(Resources.ServiceConfigInitError, mRevServiceConfig.ConfigFilePath) + " " + mRevServiceConfig.LastError);
                    }
                    else
                    {
                        EventLogger.WriteApplicationEntry(Resources.ServiceConfigFileMissing + " " + mRevServiceConfig.LastError, EventLogEntryType.Error);
                    }
                    StartInvalidConfigurationCycle();
                    return;
                }

                if (ESRI.Production.Reviewer.Configuration.Utilities.HasUnsupportedJobs(mRevServiceConfig))
                {
                    EventLogger.WriteApplicationEntry(Resources.ProductClassNotSupported, EventLogEntryType.Error);
                    StartInvalidConfigurationCycle();
                    return;
                }
            }
            catch (System.Exception ex)
            {
                EventLogger.WriteApplicationEntry("Exception in RevServiceConfig.Initialize: " + ex.ToString(),EventLogEntryType.Error);
                StartInvalidConfigurationCycle();
                return;
            }

            // An empty format leaves the existing IntrinsicInformation format in place.
            if (mRevServiceConfig.DateTimeFormat.Length > 0)
            {
                IntrinsicInformation.DateTimeFormat = mRevServiceConfig.DateTimeFormat;
            }

            //Use service execution dir for the service log files, if none specified in the configuration
            if (mRevServiceConfig.RevServiceLogFolder.Length == 0)
            {
                mRevServiceConfig.RevServiceLogFolder = IntrinsicInformation.AppPath;
            }
            // Defaults the server log entry format to xml when none is configured.
            if (mRevServiceConfig.ServerLogEntryFormat.Length == 0)
            {
                mRevServiceConfig.ServerLogEntryFormat = "xml";
            }

            // Both log folders must exist and be writable. The failure is already in the event
            // log, and OnStart returns with no loop thread, so no status listener runs either.
            if (!CheckConfigFolders())
            {
                return;
            }


            // The last argument passes whether a debugger is attached to the logging setup.
            ServerLogging.InitializeForService(mRevServiceConfig.RevServiceLogFolder, mRevServiceConfig.ServerLogEntryFormat,
                System.Diagnostics.Debugger.IsAttached);
            // Success is read from ServerLogging.Initialized rather than from a return value.
            if (!ServerLogging.Initialized)
            {
                EventLogger.WriteApplicationEntry("Service logging initialization failed. The service  cannot start.");
                return;
            }

            try
            {
                // Status and diagnostics writers both output to the service log folder and get
                // SaveOnUpdate before Initialize is called; the constructor flag passes the
                // overwrite-on-startup setting.
                mUpdateServerStatus = new RevServiceExecuteStatus(mRevServiceConfig.OverwriteServerStatusOnStartup);
                mUpdateServerStatus.OutputFolder = mRevServiceConfig.RevServiceLogFolder;
                mUpdateServerStatus.SaveOnUpdate = true;
                mUpdateServerStatus.Initialize();

                if (mRevServiceConfig.CollectStatistics)
                {
                    mServerStats = new RevServiceDiagnostics(true);
                    mServerStats.OutputFolder = mRevServiceConfig.RevServiceLogFolder;
                    mServerStats.SaveOnUpdate = true;
                    mServerStats.Initialize();
                }
            }
            catch (System.Exception ex)
            {
                // A failure here ends startup without a loop thread, the same as a folder or
                // logging failure.
                EventLogger.WriteApplicationEntry("Service job status initialization failed. The service  cannot start. The error was: " + ex.Message);
                return;
            }

            // The notification file sits in the service log folder under the fixed name
            // RevProcessNotification.ServiceNotificationFile.
            mRevNotification = new RevProcessNotification(Path.Combine(mRevServiceConfig.RevServiceLogFolder, RevProcessNotification.ServiceNotificationFile), NotificationTypeEnum.Service);

            // Don't start the job scheduler thread if there is no job scheduler to run
            if (mRevServiceConfig.RevServiceJobs.Count == 0)
            {
                ServerLogging.Log(Resources.ConfigNoJobsDefinedError);
                // The condition is also written to the notification file as an error, and the
                // invalid cycle then answers status queries with NotConfigured.
                mRevNotification.WriteMessage(Resources.ConfigNoJobsDefinedError, MessageType.Error);
                StartInvalidConfigurationCycle();

                return;
            }

            mListOfJobs = new List<RevServiceJobExec>();
            RevLicMgr = new RevCore.Licensing.RevLicenseManager();
            string startMsg = "";
            bool isError = false;
            try
            {
               
                int i = 0;
                RevServiceJobExec revServiceJobExec;
                foreach (RevServiceJobConfig jobConfig in mRevServiceConfig.RevServiceJobs)
                {
                    // i++ runs before InitializeScheduler can fail, so each executor's index is
                    // its position in configuration order, counting skipped jobs; if job 0 fails,
                    // the kept executor gets index 1.
                    revServiceJobExec = new RevServiceJobExec(jobConfig, mRevServiceConfig.RevEngineLogFolder, i++, RevLicMgr);

                    try
                    {
                        // An ArgumentException from scheduler setup drops only this job: the
                        // exception text goes to the event log, and the server log message has its
                        // %1% token replaced by the job's configuration file path.
                        revServiceJobExec.InitializeScheduler();
                        mListOfJobs.Add(revServiceJobExec);
                    }
                    catch (System.ArgumentException ae)
                    {
                        EventLogger.WriteApplicationEntry(ae.ToString(), EventLogEntryType.Error);
                        ServerLogging.Log(Resources.ConfigServiceJobFileFormatError.Replace("%1%", jobConfig.ConfigFilePath));
                    }

                    // Checked after each attempt, so failing jobs are skipped until one succeeds;
                    // with two configured jobs where the first fails, the second is kept and the
                    // loop stops.
                    if (LimitToOneJobOnly && mListOfJobs.Count == 1)
                    {
                        break;
                    }
                }
               
                // Spin off the scheduler thread
                Thread jobSchedulerStartupThread = new Thread(RunServiceProc);
                // The loop thread runs in a single-threaded apartment and is given this thread's
                // UI culture, because a culture set on one thread does not carry over to a new
                // one.
                jobSchedulerStartupThread.SetApartmentState(ApartmentState.STA);

                jobSchedulerStartupThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                ServerLogging.Log(Resources.ServerStartedMsg);
                mRevNotification.WriteMessage(Resources.ServerStartedMsg);
                // With runTheThread false the thread object is built but never started.
                if (mbRunTheThread)
                    jobSchedulerStartupThread.Start();

            }
            catch (System.Exception ex)
            {
                isError = true;
                startMsg = ServiceName + " [" + ESRI.Production.Reviewer.ServiceResources.IntrinsicInformation.AppVersion + "] " + Resources.ServerStartupExceptionError + ", " + ex.Message;
                EventLogger.WriteApplicationEntry(startMsg, EventLogEntryType.Error);
                // Any other exception during job setup or thread start is written to the event log
                // and the controller is asked to stop.
                RevServerController.ServerStop();
            }
            finally
            {
                // The final message depends only on the job count. With at least one job it
                // reports a normal start, replacing any exception text built in the catch,
                // although isError stays as the catch set it. With no jobs the start is marked as
                // an error with the no-jobs message.
                if (mListOfJobs.Count > 0)
                {
                    startMsg = ServiceName + " [" + IntrinsicInformation.AppVersion + "] " + Resources.ServerStartedMsg;
                }
                else
                {
                    isError = true;
                    startMsg = ServiceName + " [" + IntrinsicInformation.AppVersion + "] " + Resources.ConfigNoJobsDefinedError;
                }
            }

            // The same message goes to the server log, the event log and the notification file,
            // and isError picks the error level in the last two.
            ServerLogging.Log(startMsg);
            EventLogger.WriteApplicationEntry(startMsg, isError ? EventLogEntryType.Error : EventLogEntryType.Information);
            mRevNotification.WriteMessage(startMsg, isError ? MessageType.Error : MessageType.None);
        }

        /// <summary>
        /// Stop this service.
        /// </summary>
        protected override void OnStop()
        {
            EventLogger.WriteApplicationEntry("OnStop [" + IntrinsicInformation.TimeStamp() + "]", EventLogEntryType.Information);

            // The controller is stopped before the jobs, status writer and configuration that the
            // loop thread reads are disposed.
            RevServerController.ServerStop();

            try
            {
                StopAllJobs();

                if (mUpdateServerStatus != null)
                {
                    mUpdateServerStatus.Dispose();
                    mUpdateServerStatus = null;
                }

                if (mRevServiceConfig != null)
                {
                    mRevServiceConfig.Dispose();
                    mRevServiceConfig = null;
                }

                if (mRevNotification != null)
                {
                    // The stopping message has to be written before the notification object is
                    // disposed.
                    mRevNotification.WriteMessage(Resources.ServerStoppingMsg);
                    mRevNotification.Dispose();
                    mRevNotification = null;
                }

                RevServerController.MsgWaitForServerReady(2000);
            }
            catch (System.Exception ex)
            {
                EventLogger.WriteApplicationEntry("OnStop exception: " + ex.ToString(), EventLogEntryType.Error);
                // After an exception the remaining references are dropped without being disposed,
                // so the next OnStart finds null and does not dispose them again.
                mUpdateServerStatus = null;
                mRevServiceConfig = null;
                mRevNotification = null;
            }
            finally
            {
                try
                {
                    // Placed in finally so the license manager is released even when the block
                    // above threw; its own errors are swallowed.
                    if (RevLicMgr != null)
                    {
                        RevLicMgr.Dispose();
                        RevLicMgr = null;
                    }
                }
                catch // Not essential to OnStop
                {
                }
            }
            ServerLogging.Log(Resources.ServerStoppedMsg);
        }

        protected override void OnCustomCommand(int command)
        {
            // Commands are ignored once the controller reports shutdown.
            if (RevServerController.ServerShutdown)
            {
                return;
            }
            switch (command)
            {
                case (int)RevServerController.ServerCommand.DumpConfigSettings:
                    // Dump and run-now requests are handed to the controller instead of being
                    // carried out on this thread.
                    RevServerController.ServerDumpConfig();
                    break;
                case (int)RevServerController.ServerCommand.RunServiceJobNow:
                    RevServerController.ServerRunServiceJobNow();
                    break;
                case (int)RevServerController.ServerCommand.ClearJobStatus:
                    // Clearing needs the status writer, which exists only after OnStart got past
                    // status initialization.
                    if (mUpdateServerStatus != null)
                    {
                        mUpdateServerStatus.Clear();
                    }
                    break;
                case (int)RevServerController.ServerCommand.ToggleNoopCheckLogging:
                    // A toggle, so sending the command twice restores the previous setting; the
                    // flag is static and both loops read it.
                    LogServerPulses = !LogServerPulses;                    
                    break;
                case (int)RevServerController.ServerCommand.ReloadSettings:
                    PLTSLogger.Trace("Not currently implemented");
                    break;

                default:
                    // Unknown command codes are traced and passed on to the base class.
                    PLTSLogger.Trace("Unsupported command >" + command + "<");
                    base.OnCustomCommand(command);
                    break;
            }
        }

        #region Private methods

        private void StopAllJobs()
        {
            // Does nothing when the list is null or empty, which is the case on a first OnStart.
            if (mListOfJobs != null && mListOfJobs.Count > 0)
            {
                lock (sync)
                {
                    foreach (RevServiceJobExec revServiceJobExec in mListOfJobs)
                    {
                        revServiceJobExec.Dispose();
                    }
                    mListOfJobs.Clear();
                    // The list is set to null, not just emptied, so the next OnStart builds a
                    // fresh one.
                    mListOfJobs = null;
                }
            }
        }
        /// <summary>
        /// Thread to allowed the scheduler to be initialized but doesn't prevent the
        /// service from installing
        /// </summary>
        private void RunServiceProc()
        {
            // Returns at once if shutdown was already requested, before any job is started.
            if (RevServerController.ServerShutdown)
            {
                return;
            }
            // Reports the server ready with no pending action before the jobs start.
            RevServerController.ServerSetSelfReady(ServerEventSignal.None);

            UpdateServerDiagnosticsInternal(0, 0, "Initial StartUp");

            foreach (RevServiceJobExec jobExec in mListOfJobs)
            {
                // Both handlers are attached before Start, and every executor is started with the
                // configuration's DoRunServiceJob value.
                jobExec.StartJobExecEvent += new RevServiceJobExec.StartJobExecHandler(jobExec_StartJobExecEvent);
                jobExec.StartJobExecAbortedEvent += new RevServiceJobExec.StartJobExecAbortedHandler(jobExec_StartJobExecAbortedEvent);
                PLTSLogger.Trace("RunServiceProc: start jobExec");
                jobExec.Start(mRevServiceConfig.DoRunServiceJob);
            }

            EndPoint svrEndPoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), mRevServiceConfig.ServicePort);

            TcpListener svrListen = null;
            try
            {
                // Binds to the loopback address only, on the configured port, so status queries
                // must come from the same machine.
                svrListen = new TcpListener(IPAddress.Parse("127.0.0.1"), mRevServiceConfig.ServicePort);
                svrListen.Start();
            }
            catch (System.ArgumentOutOfRangeException )
            {
                // A port outside the valid range or a socket error leaves svrListen null; the loop
                // still runs, but status queries go unanswered.
                ServerLogging.Log("Bad port number. Listener not started.", LoggerSeverityLevel.Error);
                svrListen = null;
            }
            catch (SocketException ex)
            {
                ServerLogging.Log("Unable to establish socket. Listener not started.", ex);
                svrListen = null;
            }
            
            RevServiceJobExec revJobExec;
            
            // Start of the current cleanup window checked in the Timeout branch.
            DateTime PreviousCleanupTime = DateTime.Now;
            while (!RevServerController.ServerShutdown)
            {
                // Wait on an event for a maximum amount of time
                int action = (int)ServerEventSignal.Timeout;
                // Wait on an event for a maximum amount of time
                try
                {
                    // Pulse rates of 1000 ms or less fall back to the heartbeat: a rate of 3000
                    // waits 3000 ms, a rate of 800 waits 5000 ms.
                    if (mRevServiceConfig.ServerPulseRate > 1000)
                    {
                        action = RevServerController.ServerWaitForCommand(mRevServiceConfig.ServerPulseRate);
                    }
                    else
                    {
                        action = RevServerController.ServerWaitForCommand(ServerHeartBeatInMs);
                    }

                    switch (action)
                    {
                        case (int)ServerEventSignal.Shutdown:
                            // Shutdown only logs and notifies; the loop itself ends through the
                            // ServerShutdown check in the while condition.
                            ServerLogging.Log(Resources.ServerRecievedShutdownMsg);
                            if (mRevNotification != null)
                            {
                                mRevNotification.WriteMessage(Resources.ServerStoppingMsg);
                            }
                            break;
                        case (int)ServerEventSignal.Control:
                            // Builds a text dump of the configuration, each scheduler and this
                            // thread's details, sends it to the trace and the server log, and then
                            // reports ready with the same action.
                            StringBuilder sb = new StringBuilder();
                            sb.Append("---------------------------------------\r\n");
                            sb.Append(mRevServiceConfig.ToString());
                            sb.Append("\r\nJob Schedulers:\r\n");
                            foreach (RevServiceJobExec rse in mListOfJobs)
                            {
                                sb.Append("  " + rse.ToString() + "\r\n");
                            }
                            sb.Append(ThreadInfo("RunServiceProc") + "\r\n");
                            PLTSLogger.Trace(sb.ToString());
                            ServerLogging.Log(sb.ToString());
                            RevServerController.ServerSetSelfReady((ServerEventSignal)action);
                            break;
                        case (int)ServerEventSignal.RunServiceJobNow:
                            // Only the first executor is run, with its current run number. An
                            // exception is traced without ending the loop, and readiness is
                            // signalled in either case.
                            if (mListOfJobs.Count == 0)
                            {
                                PLTSLogger.Trace("RunServiceJobNow Cmd: There are no service jobs to run...");
                            }
                            else
                            {
                                revJobExec = null;
                                try
                                {
                                    revJobExec = mListOfJobs[0];
                                    PLTSLogger.Trace("Calling revJobExec.ExecuteTheJob(" + revJobExec.JobRunNumber + ")...");
                                    revJobExec.ExecuteTheJob(revJobExec.JobRunNumber);
                                }
                                catch(Exception ex)
                                {
                                    PLTSLogger.Trace(ex, "Exception executing job: ");
                                }
                            }
                            RevServerController.ServerSetSelfReady((ServerEventSignal)action);
                            break;

                        case (int)ServerEventSignal.Timeout:

                            // Each timeout calls the controller's message pump, then runs the
                            // periodic cleanup check and serves at most one pending TCP client.
                            RevServerController.ServerMessagePump();

                            if(LogServerPulses)
                                PLTSLogger.Trace("Server pulse [" + IntrinsicInformation.TimeStamp() + "]");

                            DateTime curTime = DateTime.Now;
                            TimeSpan timeSpanInCleanupCycle = curTime.Subtract(PreviousCleanupTime);
                            // Compares the Minutes component of the elapsed span. With the 5000 ms
                            // heartbeat, the diagnostics entry and forced collection happen on the
                            // first timeout a full minute after the last one, about every 60 to 65
                            // seconds.
                            if (timeSpanInCleanupCycle.Minutes >= 1)
                            {
                                UpdateServerDiagnosticsInternal(0, 0, "Duty Cycle");
                                System.GC.Collect();
                                PreviousCleanupTime = DateTime.Now;
                            }

                            try
                            {
                                // Pending checks for a waiting client without blocking, so the
                                // loop never stalls here and accepts at most one connection per
                                // timeout.
                                if (svrListen != null && svrListen.Pending())
                                {
                                    using (TcpClient client = svrListen.AcceptTcpClient())
                                    {
                                        Byte[] bytes = new Byte[256];
                                        StringBuilder received = new StringBuilder();
                                        using (NetworkStream stream = client.GetStream())
                                        {
                                            int i;

                                            // Loop to receive all the data sent by the client.
                                            while (true)
                                            {
                                                // Reads in 256-byte pieces, decoding each as ASCII,
                                                // until no more data is waiting; the 17-character
                                                // request fits in one Read.
                                                i = stream.Read(bytes, 0, bytes.Length);
                                                received.AppendFormat("{0}", System.Text.Encoding.ASCII.GetString(bytes, 0, i));
                                                if (!stream.DataAvailable) break;
                                            }

                                            // Only the exact text REVSERVICECONTROL gets an
                                            // answer. The reply has five semicolon-separated
                                            // fields: log folder, notification file, service
                                            // config file, app config file and the state
                                            // Configured. Any other request is closed without a
                                            // reply.
                                            if (received.ToString().CompareTo("REVSERVICECONTROL") == 0)
                                            {
                                                string msg = string.Format("{0};{1};{2};{3};{4}",
                                                    ServiceLogFolder, ServiceNotificationFile, ServiceConfigFile, ServiceAppConfigFile, CommonDefs.ServiceConfigurationState.Configured.ToString());
                                                
                                                byte[] data = System.Text.Encoding.ASCII.GetBytes(msg);
                                                stream.Write(data, 0, data.Length);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // A failing client is logged and the loop keeps running.
                                PLTSLogger.Trace(ex, "Exception processing client");
                                ServerLogging.Log("Exception processing client connection: ", ex);
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception in any branch is logged to the server log, the event log and
                    // the trace. For actions other than Shutdown and Timeout, readiness is still
                    // signalled, as the normal Control and RunServiceJobNow branches do.
                    ServerLogging.Log(string.Format(Resources.ServerExecActionError, action.ToString()), ex);
                    EventLogger.WriteApplicationEntry(string.Format(Resources.ServerExecActionError, action.ToString()) + " " + ex.Message, EventLogEntryType.Error);
                    PLTSLogger.Trace(ex, "Exception executing action >" + action + "<:");
                    switch (action)
                    {
                        case ((int)ServerEventSignal.Shutdown):
                            break;
                        case ((int)ServerEventSignal.Timeout):
                            break;
                        default:
                            RevServerController.ServerSetSelfReady((ServerEventSignal)action);
                            break;
                    }
                }
            }
            // The listener is stopped once the loop ends, and errors from Stop are ignored.
            if (svrListen != null)
            {
                try
                {
                    svrListen.Stop();
                }
                catch
                {
                }
                svrListen = null;
            }
            // Adds the shutdown marker only if the diagnostics writer still exists.
            UpdateServerDiagnosticsInternal(0, 0,  "Server Shutdown");
        }

        private void StartInvalidConfigurationCycle()
        {
            // Runs on its own STA thread, so OnStart returns while this cycle keeps going.
            Thread invalidConfigThread = new Thread(InvalidConfigurationCycle);
            invalidConfigThread.SetApartmentState(ApartmentState.STA);
            invalidConfigThread.Start();
        }

        /// <summary>
        /// The same waiting loop as RunServiceProc, but with no jobs and only a Timeout branch; it
        /// replies NotConfigured to status queries.
        /// </summary>
        private void InvalidConfigurationCycle()
        {
            if (RevServerController.ServerShutdown)
            {
                return;
            }
            RevServerController.ServerSetSelfReady(ServerEventSignal.None);

            UpdateServerDiagnosticsInternal(0, 0, "Initial StartUp with invalid configuration");
            PLTSLogger.Write("Initial StartUp with invalid configuration");

            TcpListener svrListen = null;
            try
            {
                // The configuration object exists on every path that starts this cycle, so
                // ServicePort can be read; its value is whatever loading produced.
                svrListen = new TcpListener(IPAddress.Parse("127.0.0.1"), mRevServiceConfig.ServicePort);
                svrListen.Start();
            }
            catch (System.ArgumentOutOfRangeException)
            {
                PLTSLogger.Log("Bad port number. Listener not started. Service will shutdown.");
                svrListen = null;
                // Unlike the normal loop, a listener failure here calls ServerStop, because
                // answering status queries is this cycle's only work.
                RevServerController.ServerStop();
            }
            catch (System.Exception ex)
            {
                PLTSLogger.LogException(ex, "Unable to establish socket.  Listener not started.  Service will shutdown.");
                svrListen = null;
                RevServerController.ServerStop();
            }

            DateTime PreviousCleanupTime = DateTime.Now;
            while (!RevServerController.ServerShutdown)
            {
                // Wait on an event for a maximum amount of time
                int action = (int)ServerEventSignal.Timeout;
                // Wait on an event for a maximum amount of time
                try
                {
                    if (mRevServiceConfig.ServerPulseRate > 1000)
                    {
                        action = RevServerController.ServerWaitForCommand(mRevServiceConfig.ServerPulseRate);
                    }
                    else
                    {
                        action = RevServerController.ServerWaitForCommand(ServerHeartBeatInMs);
                    }
                    // Only Timeout is handled; any other signal falls through, and the loop waits
                    // again without signalling readiness.
                    switch (action)
                    {
                        case (int)ServerEventSignal.Timeout:

                            RevServerController.ServerMessagePump();

                            if (LogServerPulses)
                                PLTSLogger.Trace("Server pulse [" + IntrinsicInformation.TimeStamp() + "]");

                            DateTime curTime = DateTime.Now;
                            TimeSpan timeSpanInCleanupCycle = curTime.Subtract(PreviousCleanupTime);
                            if (timeSpanInCleanupCycle.Minutes >= 1)
                            {
                                UpdateServerDiagnosticsInternal(0, 0, "Duty Cycle");
                                System.GC.Collect();
                                PreviousCleanupTime = DateTime.Now;
                            }

                            try
                            {
                                if (svrListen != null && svrListen.Pending())
                                {
                                    using (TcpClient client = svrListen.AcceptTcpClient())
                                    {
                                        Byte[] bytes = new Byte[256];
                                        StringBuilder sb = new StringBuilder();
                                        using (NetworkStream stream = client.GetStream())
                                        {
                                            int i;

                                            // Loop to receive all the data sent by the client.
                                            while (true)
                                            {
                                                i = stream.Read(bytes, 0, bytes.Length);
                                                sb.AppendFormat("{0}", System.Text.Encoding.ASCII.GetString(bytes, 0, i));
                                                if (!stream.DataAvailable) break;
                                            }

                                            if (sb.ToString().CompareTo("REVSERVICECONTROL") == 0)
                                            {
                                                // Same reply layout as the normal loop, but with
                                                // NotConfigured as the last field, so a client can
                                                // tell the two loops apart.
                                                string msg = string.Format("{0};{1};{2};{3};{4}",
                                                    ServiceLogFolder, ServiceNotificationFile, ServiceConfigFile, ServiceAppConfigFile, CommonDefs.ServiceConfigurationState.NotConfigured.ToString());
                                                byte[] data = System.Text.Encoding.ASCII.GetBytes(msg);
                                                stream.Write(data, 0, data.Length);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                PLTSLogger.Trace(ex, "Exception processing client");
                            }

                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop continues.
                    PLTSLogger.LogException(ex, string.Format(Resources.ServerExecActionError, action.ToString()));
                    PLTSLogger.Trace(ex, "Exception executing action >" + action + "<:");
                }
            }
            if (svrListen != null)
            {
                try
                {
                    svrListen.Stop();
                }
                catch
                {
                }
                svrListen = null;
            }
            UpdateServerDiagnosticsInternal(0, 0, "Server Shutdown");
        }

        /// <summary>
        /// Checks the service log folder first and then the engine log folder. The first folder
        /// that is missing or unwritable, or that raises an exception, writes an event log entry
        /// and returns false.
        /// </summary>
        private bool CheckConfigFolders()
        {
            
            // The engine log folder gets no default in OnStart, so an empty setting fails
            // Directory.Exists and stops startup.
            string[] checkFolders = { mRevServiceConfig.RevServiceLogFolder, mRevServiceConfig.RevEngineLogFolder };
            DirectorySecurityInfo folderSecurityDetails = new DirectorySecurityInfo();
            for (int i = 0; i < checkFolders.Length; ++i)
            {
                try
                {
                    if (Directory.Exists(checkFolders[i]) == false)
                    {
                        EventLogger.WriteApplicationEntry("The folder '" + checkFolders[i] + "' specified in the configuration does not exist. The service cannot start.");
                        return false;
                    }

                    if (folderSecurityDetails.CheckWriteAccess(checkFolders[i]) == false)
                    {
                        EventLogger.WriteApplicationEntry("Service user '" + IntrinsicInformation.WindowsUserName + "' does not have write access to the folder '" + checkFolders[i] + "' specified in the configuration. The service cannot start.");
                        return false;
                    }
                }
                catch (UnauthorizedAccessException ua)
                {
                    EventLogger.WriteApplicationEntry("Service start failed. Cannot access folder '" + checkFolders[i] + "' specified in the configuration. Unauthorized access exception: " + ua.Message);
                    return false;
                }
                catch (System.Security.SecurityException se)
                {
                    EventLogger.WriteApplicationEntry("Service start failed. Cannot access folder '" + checkFolders[i] + "' specified in the configuration. Security exception: " + se.Message);
                    return false;
                }
                catch (System.Exception ex)
                {
                    EventLogger.WriteApplicationEntry("Service start failed. Cannot access folder '" + checkFolders[i] + "' specified in the configuration. Exception: " + ex.Message);
                    return false;
                }
            }
            return true;
        }

        void jobExec_StartJobExecEvent(object revScheduler, RevServiceJobExecEventArgs e)
        {
            // Raised by an executor when its job starts; records a started message in the
            // notification file.
            mRevNotification.WriteMessage(Resources.RevJobExecJobStartedMsg);
        }

        void jobExec_StartJobExecAbortedEvent(object revScheduler, RevServiceJobExecEventArgs e)
        {
            // Logs the abort with the job id and run number from the event arguments, and writes a
            // warning to the notification file.
            ServerLogging.Log(Resources.RevJobExecAbortedMsg, e.JobId, e.JobRunNumber);
            mRevNotification.WriteMessage(Resources.RevJobExecAbortedMsg, MessageType.Warning);
        }

        /// <summary>
        /// Describes the calling thread; the Control branch uses it to show the loop thread's id,
        /// state and apartment.
        /// </summary>
        string ThreadInfo(string label)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(label + "\r\n===================\r\n");
            sb.Append("\tThread Id: " + System.Threading.Thread.CurrentThread.ManagedThreadId + "\r\n");
            sb.Append("\tThread State: " + System.Threading.Thread.CurrentThread.ThreadState.ToString() + "\r\n");
            sb.Append("\tThread Appartment state: " + System.Threading.Thread.CurrentThread.GetApartmentState().ToString() + "\r\n");
            return sb.ToString();
        }

        #region IRevServiceProperties Members

        public string ServiceNotificationFile
        {
            get
            {
                // Returns an empty string before OnStart creates the notification object and after
                // OnStop disposes it; the two configuration-based properties below behave the same
                // way.
                if (mRevNotification == null)
                {
                    return "";
                }
                return mRevNotification.NotificationFile;
            }
        }

        public string ServiceLogFolder
        {
            get
            {
                if (mRevServiceConfig == null)
                {
                    return "";
                }
                return mRevServiceConfig.RevServiceLogFolder;
            }
        }

        public string ServiceConfigFile
        {
            get
            {
                if (mRevServiceConfig == null)
                {
                    return "";
                }
                return mRevServiceConfig.ConfigFilePath;
            }
        }
        public string ServiceAppConfigFile
        {
            get
            {
                return msAppConfigFile;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Releases only the designer components; the static job, status and license objects are
        /// released by OnStop.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the installer for the RevService event log source in the Application log and
        /// gives the service the same name.
        /// </summary>
        private void InitializeComponent()
        {
            this.eventLogInstaller1 = new System.Diagnostics.EventLogInstaller();
            this.eventLogInstaller1.CategoryResourceFile = null;
            this.eventLogInstaller1.Log = "Application";
            this.eventLogInstaller1.MessageResourceFile = null;
            this.eventLogInstaller1.ParameterResourceFile = null;
            this.eventLogInstaller1.Source = "RevService";
            this.ServiceName = "RevService";
        }
    }
}
