/*
 * Runs RevService through its non-public OnStart, OnCustomCommand and OnStop by reflection, with
 * the working folder switched to a new folder where the config is written as
 * revservice.config.xml. Each test instance gets its own folder with logs and engine subfolders
 * and a free loopback port; Dispose stops a service still running and restores the working folder.
 * Results are read from what the service leaves behind: the server log, the status and diagnostics
 * XML, the notification file, and the listener's reply to REVSERVICECONTROL. The later tests drive
 * RevServiceExecuteStatus, RevServiceDiagnostics and RevServiceJobExec directly. Because the
 * service works on its own thread, checks poll through WaitFor.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.RevCore.Licensing;
using ESRI.Production.Reviewer.ReviewerService;
using ESRI.Production.Reviewer.RevCore.Utilities;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using Mono.Data.Sqlite;
using Xunit;

namespace ReviewerTests.Service
{
    /// <summary>
    /// The service as mono-service runs it: OnStart, the service thread, OnCustomCommand and OnStop
    /// of RevService, on a config file found where the program looks for it (the working folder).
    /// The licence stand-in refuses every checkout: each run logs that and goes on.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so savedDir holds the working folder
        /// from before the constructor changes it.
        /// </summary>
        private readonly string dir = TestSupport.NewFolder();
        private readonly string savedDir = Environment.CurrentDirectory;
        private readonly string logs, engine;
        /// <summary>
        /// The port is chosen once per instance and written into every config this instance builds.
        /// </summary>
        private readonly int port = FreePort();
        private RevService service;

        public ServiceTests()
        {
            logs = Directory.CreateDirectory(Path.Combine(dir, "logs")).FullName;
            engine = Directory.CreateDirectory(Path.Combine(dir, "engine")).FullName;
            // The working folder is process-wide; every test here depends on it, and Dispose puts
            // it back.
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // Stop sets service to null, so a test that has already stopped the service is not
            // stopped twice.
            if (service != null)
            {
                Stop();
            }
            Environment.CurrentDirectory = savedDir;
        }

        // ---- the jobs --------------------------------------------------------------------------

        [Fact]
        public void StartWithValidConfigWritesItsFilesAndListens()
        {
            // A start in 2099 keeps the job from running, so only the files written at startup are
            // checked.
            Start(Job(Future));
            string[] files = Directory.GetFiles(logs).Select(Path.GetFileName).ToArray();
            Assert.Contains(files, f => f.StartsWith("revserver.") && f.EndsWith(".xml"));
            Assert.Contains(files, f => f.StartsWith("revserver.") && f.EndsWith(".log"));
            Assert.Contains("RevServiceJobStatus.xml", files);
            Assert.Contains("RevServiceDiagnostics.xml", files);
            Assert.Contains("servicenotification.xml", files);
            Assert.Contains(Resources.ServerStartedMsg, ServerLog());
            // The reply is semicolon-separated: log folder, notification file path, config file
            // name, a value ending in .config, then the state.
            string[] fields = Query(port).Split(';');
            Assert.Equal(new[] { logs, Path.Combine(logs, "servicenotification.xml"), "revservice.config.xml" }, fields.Take(3));
            Assert.EndsWith(".config", fields[3]);
            Assert.Equal("Configured", fields[4]);
        }

        [Fact]
        public void ScheduledRunWritesStatusRowSummaryAndNotification()
        {
            // With now the job runs at once against the workspace; its status row is written when
            // the run ends.
            Start(Job("now", Workspace()));
            WaitFor(() => StatusRows().Length == 1);
            DataRow row = StatusRows()[0];
            // The first run of a job is numbered 0.
            Assert.Equal(0, row["run"]);
            Assert.Equal(Resources.CompletedJobStatusSuccess, row["status"]);
            Assert.EndsWith("(hrs:min:sec)", (string)row["duration"]);
            // the summary follows the status row
            WaitFor(() => ServerLog().Contains(string.Format(Resources.JobSummaryTitle, JobFile)));
            // Two of the four roads have no name, so the check finds two results and writes both
            // to REVTABLEMAIN.
            Assert.Contains("2 found, 2 written", ServerLog());
            Assert.Equal(2L, Sql("SELECT COUNT(*) FROM REVTABLEMAIN"));
            string notification = File.ReadAllText(Path.Combine(logs, "servicenotification.xml"));
            Assert.Contains(Resources.RevJobExecJobStartedMsg, notification);
            // every text shows its values or plain wording
            Assert.Equal("Total Results [2] Written [2] Not written [0]", row["errors"]);
            // Any {n} or %n% left in the texts would mean a placeholder was not filled in.
            Assert.DoesNotMatch(@"\{\d\}|%\d%", row["status"] + "" + row["notes"] + ServerLog() + notification);
        }

        [Fact]
        public void StopLogsReleasesThePortAndTheNextStartWorks()
        {
            Start(Job(Future));
            Stop();
            Assert.Contains(Resources.ServerStoppedMsg, ServerLog());
            // The next Start binds the same port, so the test waits until the old listener has let
            // it go.
            WaitFor(() => PortIsFree(port));
            Start(Job(Future));
            Assert.EndsWith(";Configured", Query(port));
        }

        [Fact]
        public void APortInUseLeavesTheServiceRunningWithoutItsListener()
        {
            // Holding the port before Start makes the service's bind fail; it logs that and still
            // starts and stops.
            TcpListener other = new TcpListener(IPAddress.Loopback, port);
            other.Start();
            try
            {
                Start(Job(Future));
                WaitFor(() => ServerLog().Contains("Listener not started."));
                Stop();
                Assert.Contains(Resources.ServerStoppedMsg, ServerLog());
            }
            finally
            {
                other.Stop();
            }
        }

        [Fact]
        public void InvalidConfigurationKeepsTheServiceUpAnsweringNotConfigured()
        {
            // missing config file (the service then listens on the default port); no jobs; a product-class job
            string pl = "<add key=\"batchjobfile\" value=\"x.rbj\" pl=\"lib\" type=\"t\" pc=\"class\" />";
            // The default port is a static value, so it is set to this test's port for the
            // missing-config case and restored in finally.
            int defaultPort = CommonDefs.DefaultPortNumber;
            CommonDefs.DefaultPortNumber = port;
            try
            {
                // null deletes the config file, Config("") gives a service with no jobs, and the
                // last case is a job whose entry has a pc attribute; each must answer
                // NotConfigured.
                foreach (string config in new[] { null, Config(""), Job("now", pl) })
                {
                    Start(config);
                    Assert.EndsWith(";NotConfigured", Query(port));
                    Stop();
                    WaitFor(() => PortIsFree(port));
                }
            }
            finally
            {
                CommonDefs.DefaultPortNumber = defaultPort;
            }
        }

        [Fact]
        public void CustomCommandsDumpTogglePulseRunAndClearStatus()
        {
            Start(Job(Future));
            Command(RevServiceCustomCmds.ServerDumpConfig);
            WaitFor(() => ServerLog().Contains("Job Schedulers:"));

            // LogServerPulses is a private static field, so it is read by reflection; the second
            // toggle restores it for later tests.
            FieldInfo pulses = typeof(RevService).GetField("LogServerPulses", BindingFlags.NonPublic | BindingFlags.Static);
            bool before = (bool)pulses.GetValue(null);
            Command(RevServiceCustomCmds.ToggleLogServerPulse);
            Assert.NotEqual(before, (bool)pulses.GetValue(null));
            Command(RevServiceCustomCmds.ToggleLogServerPulse);

            // The job starts in 2099, so a status row here can only come from the run-now command.
            Command(RevServiceCustomCmds.RunServiceJobNow);
            WaitFor(() => StatusRows().Length == 1);

            Command(RevServiceCustomCmds.ClearServiceJobStatus);
            // Clearing removes the status file but keeps its rows in a RevServiceJobStatus.*.xml
            // backup.
            Assert.False(File.Exists(Path.Combine(logs, "RevServiceJobStatus.xml")));
            string backup = Directory.GetFiles(logs, "RevServiceJobStatus.*.xml").Single();
            Assert.Single(ReadRows(backup));
        }

        // ---- the rules the jobs rest on ------------------------------------------------------------

        [Fact]
        public void StatusRowsGiveEachStatusItsTextAndDurationOnlyOnSuccess()
        {
            // SaveOnUpdate writes the file on each AddStatus, so the second object below can read
            // all four rows.
            RevServiceExecuteStatus status = new RevServiceExecuteStatus(true) { OutputFolder = logs, SaveOnUpdate = true };
            status.Initialize();
            revServiceJobStatus[] states = { revServiceJobStatus.PYTHONSTATUS_SUCCEEDED, revServiceJobStatus.PYTHONSTATUS_ERROR,
                revServiceJobStatus.PYTHONSTATUS_SUCCEEDEDERRORINFILEWRITE, revServiceJobStatus.PYTHONSTATUS_NOTCOMPLETE };
            foreach (revServiceJobStatus state in states)
            {
                // Each job is made with job id 3 and run 7, and gets the same times, counts and
                // messages; only the status differs.
                RevServiceJob job = RevServiceJobFactory.CreateServiceJob(JobConfig("now"), 3, 7);
                job.CurrentExecutionStatus.JobStatus = state;
                job.CurrentExecutionStatus.Elapsed = new TimeSpan(1, 2, 3, 4);
                job.CurrentExecutionStatus.EngineTotalCount = 5;
                job.CurrentExecutionStatus.EngineErrorCount = 4;
                job.CurrentExecutionStatus.StatusMessage = "ran";
                job.CurrentExecutionStatus.EngineStatusMessage = "engine";
                status.AddStatus(job);
            }
            DataRow[] rows = status.RevServiceJobDataTable.Select();
            Assert.Equal(new object[] { Resources.CompletedJobStatusSuccess, Resources.CompletedJobStatusError,
                Resources.CompletedJobStatusWritingError, Resources.CompletedJobStatusNotRun }, rows.Select(r => r["status"]));
            // Only the two succeeded states get a duration; 1 day 2:03:04 shows as 02:03:04, so
            // days are not shown.
            Assert.Equal(new object[] { "02:03:04 (hrs:min:sec)", "0", "02:03:04 (hrs:min:sec)", "0" }, rows.Select(r => r["duration"]));
            Assert.Equal(new object[] { 1, 3, 7 }, new[] { rows[0]["rowid"], rows[0]["jobid"], rows[0]["run"] });
            // With 5 found and an error count of 4, the third value is 5 − 4 = 1.
            Assert.Equal(string.Format(Resources.CompletedJobStatusTotalResults, 5, 4, 1), rows[0]["errors"]);
            Assert.Equal(string.Format(Resources.CompletedJobStatusExecution, "ran") + "; " + string.Format(Resources.CompletedJobStatusEngineOutput, "engine"), rows[0]["notes"]);
            // kept over a restart unless overwritten
            RevServiceExecuteStatus again = new RevServiceExecuteStatus(false) { OutputFolder = logs };
            again.Initialize();
            // Built with false, the status reads the file already there instead of replacing it,
            // giving back all four rows.
            Assert.Equal(4, again.RevServiceJobDataTable.Rows.Count);
        }

        [Fact]
        public void DiagnosticsRowsOnePerLabelAndPerJobSnapshot()
        {
            RevServiceDiagnostics diagnostics = new RevServiceDiagnostics(true) { OutputFolder = logs, SaveOnUpdate = true };
            diagnostics.Initialize();
            // One row comes from the given job id, run and label, then one row for each snapshot
            // the job collected, with the job's run number 6.
            diagnostics.AddStats(2, 5, "Begin Execute");
            RevServiceJob job = RevServiceJobFactory.CreateServiceJob(JobConfig("now"), 2, 6);
            job.CurrentExecutionStatus.CollectDiagnostics("Before Execution");
            job.CurrentExecutionStatus.CollectDiagnostics("After Execution");
            diagnostics.AddStats(job);
            DataRow[] rows = ReadRows(Path.Combine(logs, "RevServiceDiagnostics.xml"));
            Assert.Equal(new[] { "Begin Execute", "Before Execution", "After Execution" }, rows.Select(r => (string)r["label"]));
            Assert.Equal(new[] { "5", "6", "6" }, rows.Select(r => r["run"].ToString()));
            Assert.All(rows, r => Assert.NotEqual("", r["mem"]));
        }

        [Fact]
        public void BusyJobSkipsAFiringAndTheRunNumberStillAdvances()
        {
            RevServerController.ServerInitialize();
            using (RevLicenseManager licences = new RevLicenseManager())
            using (RevServiceJobExec exec = new RevServiceJobExec(JobConfig(Future), engine, 0, licences))
            {
                int started = 0, aborted = 0;
                exec.StartJobExecEvent += (s, e) => started++;
                exec.StartJobExecAbortedEvent += (s, e) => aborted++;
                Assert.True(exec.InitializeScheduler());
                // The private timer handler is called directly, so a firing happens without
                // waiting for the 2099 start.
                MethodInfo fire = typeof(RevServiceJobExec).GetMethod("mRevTimer_ScheduledTimeEvent", BindingFlags.NonPublic | BindingFlags.Instance);

                exec.SetSelfBusy();
                // While busy the firing is aborted, yet the run number still moves from 0 to 1.
                fire.Invoke(exec, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { 0, 1, 1 }, new[] { started, aborted, exec.JobRunNumber });

                exec.SetSelfReady();
                // Once ready, the firing starts the job and the run number goes on to 2.
                fire.Invoke(exec, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { 1, 2 }, new[] { started, exec.JobRunNumber });
                Assert.True(exec.JobExecIsReady);
            }
        }

        // ---- helpers -----------------------------------------------------------------------------

        private const string Future = "12/31/2099 23:00";

        /// <summary>
        /// Job rewrites this one file each time it is called.
        /// </summary>
        private string JobFile { get { return Path.Combine(dir, "job.xml"); } }

        // A job file (written beside the config) and the config naming it.
        private string Job(string start, string batchJobs = null)
        {
            // The root element here is configuration, and both the service and RevServiceJobConfig
            // read it.
            File.WriteAllText(JobFile, "<configuration><revservicejob>\r\n" +
                "<add key=\"starttime\" value=\"" + start + "\" />\r\n" +
                (batchJobs ?? "") + "</revservicejob></configuration>");
            return Config("<add key=\"revservicejob\" value=\"" + JobFile + "\" />");
        }

        // A workspace with a table of four roads (two unnamed), Reviewer content with session S1, and a
        // batch job checking for unnamed roads: the job file lines naming them.
        private string Workspace()
        {
            string wks = Directory.CreateDirectory(Path.Combine(dir, "W.gdb")).FullName;
            // The workspace folder must exist before this call; the SQLite file inside it is
            // created on first open.
            Sql("CREATE TABLE ROADS (OBJECTID INTEGER PRIMARY KEY, NAME TEXT);" +
                "INSERT INTO ROADS (NAME) VALUES ('Main'), (NULL), ('High'), (NULL);");
            using (RevSessionHelper helper = new RevSessionHelper(wks, "S1"))
                Assert.True(helper.Initialize(true, false));
            string rbj = Path.Combine(dir, "roads.rbj");
            File.WriteAllText(rbj, "<RevBatchJob><Info><Name>roads</Name></Info><RevCheck><Name>Unnamed roads</Name>" +
                "<Group>Roads</Group><WorkspaceName><PathName>" + wks + "</PathName></WorkspaceName><Table>ROADS</Table>" +
                "<WhereClause>NAME IS NULL</WhereClause></RevCheck></RevBatchJob>");
            // Returns the add lines that point the job at this workspace, session S1 and the new
            // batch job file.
            return "<add key=\"workspace\" value=\"" + wks + "\" />\r\n<add key=\"session\" value=\"S1\" />\r\n" +
                "<add key=\"batchjobfile\" value=\"" + rbj + "\" />\r\n";
        }

        private long Sql(string sql)
        {
            // Each call opens its own connection; DDL gives a null scalar, which Convert.ToInt64
            // turns into 0.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(dir, "W.gdb", "gdb.sqlite")))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        private string Config(string jobs)
        {
            // Every config uses this instance's log and engine folders and port, plus the fixed
            // settings listed.
            return "<configuration><revservice>\r\n" +
                "<add key=\"revservicelogfolder\" value=\"" + logs + "\" />\r\n" +
                "<add key=\"revenginelogfolder\" value=\"" + engine + "\" />\r\n" +
                "<add key=\"serviceport\" value=\"" + port + "\" />\r\n" +
                "<add key=\"serverpulserate\" value=\"1001\" />\r\n" +
                "<add key=\"collectstatistics\" value=\"true\" />\r\n" +
                "<add key=\"overwriteserverstatusonstartup\" value=\"true\" />\r\n" +
                jobs + "</revservice></configuration>";
        }

        private RevServiceJobConfig JobConfig(string start)
        {
            Job(start);
            // The job is read from the file Job wrote, so this tests the file path, not a
            // configuration built in memory.
            RevServiceJobConfig job = new RevServiceJobConfig(JobFile);
            Assert.True(job.Initialize());
            return job;
        }

        private void Start(string config)
        {
            string file = Path.Combine(dir, "revservice.config.xml");
            // A null config deletes the file so the service starts without one.
            if (config == null)
                File.Delete(file);
            else
                File.WriteAllText(file, config);
            service = new RevService(true);
            // OnStart takes the service arguments; an empty array gives it none.
            Invoke("OnStart", new object[] { new string[0] });
        }

        private void Stop()
        {
            Invoke("OnStop", null);
            service = null;
        }

        private void Command(RevServiceCustomCmds command)
        {
            Invoke("OnCustomCommand", new object[] { (int)command });
        }

        private void Invoke(string method, object[] args)
        {
            // The methods are non-public instance members; an exception they throw comes back
            // wrapped in TargetInvocationException.
            typeof(RevService).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, args);
        }

        private string ServerLog()
        {
            // The service keeps its log open, so the read goes through the shared-access helper.
            return TestSupport.ReadShared(Directory.GetFiles(logs, "revserver.*.log").Single());
        }

        private DataRow[] StatusRows()
        {
            string file = Path.Combine(logs, "RevServiceJobStatus.xml");
            return File.Exists(file) ? ReadRows(file) : new DataRow[0];
        }

        private static DataRow[] ReadRows(string file)
        {
            // the service may be rewriting the file, or not have written it yet (a run takes a while);
            // the read shares the file, as another process's would, so the service's write never fails
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    DataSet set = new DataSet();
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                        set.ReadXml(fs, XmlReadMode.ReadSchema);
                    return set.Tables[0].Select();
                }
                catch (Exception e)
                {
                    // Only IO and XML errors are retried; after 600 tries at 50 ms, about 30
                    // seconds, the last one is thrown.
                    if (!(e is IOException || e is System.Xml.XmlException) || attempt >= 600)
                        throw;
                    Thread.Sleep(50);
                }
            }
        }

        // The service thread opens its listener a moment after OnStart.
        private static string Query(int port)
        {
            TcpClient client = null;
            // Connecting is retried until the listener accepts; the lambda sets client once a
            // connection succeeds.
            WaitFor(() => { try { client = new TcpClient("127.0.0.1", port); return true; } catch (SocketException) { return false; } });
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                byte[] request = Encoding.ASCII.GetBytes("REVSERVICECONTROL");
                stream.Write(request, 0, request.Length);
                // A single Read takes the reply, so it must arrive in one piece within 2048 bytes
                // and 15 seconds.
                stream.ReadTimeout = 15000;
                byte[] reply = new byte[2048];
                int n = stream.Read(reply, 0, reply.Length);
                return Encoding.ASCII.GetString(reply, 0, n);
            }
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 100 ms and fails with timed out after 30 seconds.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(100);
            }
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the system pick a free port, which is released at once so the
            // service can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int free = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return free;
        }

        private static bool PortIsFree(int port)
        {
            try
            {
                // A port counts as free only if a new listener can bind it; a SocketException
                // means it is still taken.
                TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                listener.Stop();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
