/*
 * Drives the tray controller form and its dialogs against a service object started in this
 * process, and also checks the job editor, the configuration dialog and file validation on their
 * own. Each test gets its own temp folder as the current directory, a free loopback port written
 * into the shared default port, a batch job and a service job file, and a timer that answers
 * message boxes. Get and Call reach private members by reflection, and Pump runs the message loop
 * until a condition holds or ten seconds pass, so that UI updates and file events can arrive. The
 * helpers need a fixed order: start the service, then the tray, then Poll so the tray discovers
 * the service. Dispose stops the service through its OnStop and restores the port and directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.ReviewerService;
using ESRI.Production.Reviewer.ReviewerServiceController;
using ESRI.Production.Reviewer.ReviewerServiceController.Properties;
using ESRI.Production.Reviewer.ReviewerServiceControllerLibrary.RevServiceManage;
using ESRI.Production.Reviewer.RevServiceManage;
using ESRI.Production.Reviewer.WinCommon.Forms;
using Xunit;
using Utilities = ESRI.Production.Reviewer.ReviewerServiceController.Utilities;

namespace ReviewerTests.Tray
{
    /// <summary>
    /// The tray controller (009 on 003) as its Main starts it, against the service (008) started
    /// in-process on a free port of this machine. No service manager exists here: the tray finds
    /// the service over TCP. Menu items are clicked; the tray's 5 s poll is run by calling it.
    /// </summary>
    public class TrayTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test works in its own
        /// empty folder.
        /// </summary>
        private readonly string dir = TestSupport.NewFolder();
        /// <summary>
        /// The current directory and DefaultPortNumber are shared by the whole process, so both are
        /// saved here and put back in Dispose.
        /// </summary>
        private readonly string savedDir = Environment.CurrentDirectory;
        private readonly int savedPort = CommonDefs.DefaultPortNumber;
        private readonly string logs, engine, jobFile;
        /// <summary>
        /// Captions of the message boxes the answer timer closed, in the order they were shown, so
        /// a test can tell which prompts appeared.
        /// </summary>
        private readonly List<string> answered = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while messages are pumped, that is inside a modal
        /// message box, DoEvents or Pump, which is the only time a box needs answering.
        /// </summary>
        private System.Windows.Forms.Timer answerTimer;
        /// <summary>
        /// These stay null in tests that never start them, which is why Dispose checks them.
        /// </summary>
        private RevService service;
        private frmSysTrayForm tray;

        public TrayTests()
        {
            // Log and engine folders are full paths because the service config and the assertions
            // compare them as text.
            logs = Directory.CreateDirectory(Path.Combine(dir, "logs")).FullName;
            engine = Directory.CreateDirectory(Path.Combine(dir, "engine")).FullName;
            jobFile = Path.Combine(dir, "job.xml");
            // From here until Dispose, relative paths resolve inside this test's folder.
            Environment.CurrentDirectory = dir;
            // Binding to port 0 lets the operating system choose a free port. Its number is read
            // and the listener is stopped again so the service can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            CommonDefs.DefaultPortNumber = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Started before any form opens, so a prompt raised later is answered Yes instead of
            // leaving the test waiting.
            AnswerDialogs(DialogResult.Yes);
            // Three checks on table ROADS of W.gdb: two in group Roads and one in Water. The
            // editor tests expect the tree to show the groups Roads and Water in that order, with
            // two checks under Roads.
            File.WriteAllText(Path.Combine(dir, "roads.rbj"), "<RevBatchJob><Info><Name>roads</Name></Info>" + Check("Unnamed", "Roads") + Check("No lanes", "Roads") + Check("Dry", "Water") + "</RevBatchJob>");
            // Service job with workspace W.gdb, start time "now", interval "d" (the editor shows
            // it as daily) and the batch job above.
            File.WriteAllText(jobFile, "<reviewerconfig><revservicejob>\r\n<add key=\"workspace\" value=\"" + Path.Combine(dir, "W.gdb") + "\" />\r\n" +
                "<add key=\"starttime\" value=\"now\" />\r\n<add key=\"interval\" value=\"d\" />\r\n<add key=\"batchjobfile\" value=\"" + Path.Combine(dir, "roads.rbj") + "\" />\r\n</revservicejob></reviewerconfig>");
        }

        /// <summary>
        /// Builds a minimal RevCheck element. Name and group are joined in without escaping, so
        /// they must not contain XML markup characters.
        /// </summary>
        private static string Check(string name, string group)
        {
            return "<RevCheck><Name>" + name + "</Name><Group>" + group + "</Group><WorkspaceName><PathName>W.gdb</PathName></WorkspaceName><Table>ROADS</Table></RevCheck>";
        }

        /// <summary>
        /// OnStart and OnStop are not public, so the service is stopped by reflection, just as
        /// StartService starts it.
        /// </summary>
        public void Dispose()
        {
            if (answerTimer != null)
                answerTimer.Dispose();
            if (tray != null && !tray.IsDisposed)
                tray.Dispose();
            if (service != null)
                typeof(RevService).GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
            CommonDefs.DefaultPortNumber = savedPort;
            Environment.CurrentDirectory = savedDir;
        }

        // ---- the jobs --------------------------------------------------------------------------

        [Fact]
        public void StartShowsTheTrayIconWithItsTooltipAndHidesTheForm()
        {
            // StartTray has already waited for the form to hide, so these checks see the settled
            // icon.
            StartTray();
            NotifyIcon icon = Icon();
            Assert.True(icon.Visible);
            Assert.NotNull(icon.Icon);
            Assert.Equal("Data Reviewer Service Controller", icon.Text);
            Assert.False(tray.Visible);
        }

        [Fact]
        public void DiscoveryReadsTheServiceAndLoadsItsConfiguration()
        {
            StartService(true);
            StartTray();
            // The Status item is disabled first, so finding it enabled afterwards shows that
            // discovery switched it on.
            Get<MenuItem>(tray, "mnuItemStatus").Enabled = false;
            Poll();
            RevServiceConfig config = Get<RevServiceConfig>(tray, "mRevServiceConfig");
            Assert.Equal(logs, config.RevServiceLogFolder);
            Assert.Equal(jobFile, config.RevServiceJobs[0].ConfigFilePath);
            Assert.True(Get<MenuItem>(tray, "mnuItemStatus").Enabled);
            // After a successful discovery the tray is expected to have dropped its poll timer.
            Assert.Null(Get<object>(tray, "mTimer"));
        }

        [Fact]
        public void DiscoveryOfAServiceNotConfiguredShowsTheInvalidConfigurationBalloon()
        {
            // With false, no revservice.config.xml is written, so the service runs without a
            // configuration.
            StartService(false);
            StartTray();
            Poll();
            Assert.Equal(Resources.InvalidServiceConfiguration, Icon().BalloonTipText);
            // Only the configure item stays usable, so a configuration can still be made.
            Assert.False(Get<MenuItem>(tray, "mnuItemStatus").Enabled);
            Assert.True(Get<MenuItem>(tray, "mnuItemShowController").Enabled);
            Assert.Null(Get<object>(tray, "mRevServiceConfig"));
        }

        [Fact]
        public void ANotificationOfTheServiceShowsAsABalloonWithItsType()
        {
            StartDiscovered();
            // The notification travels through a file, so the balloon changes only after events
            // are pumped. Pump waits for it.
            Notify("Job done", MessageType.Error);
            Assert.True(Pump(() => Icon().BalloonTipText == "Job done"));
            Assert.Equal(ToolTipIcon.Error, Icon().BalloonTipIcon);
            Assert.EndsWith("RevService", Icon().BalloonTipTitle);
        }

        [Fact]
        public void DoubleClickSaysNotRunningThenOpensConfigureService()
        {
            StartService(true);
            StartTray();
            // Before any poll the tray has not found the service and is expected to report it as
            // not running.
            Call(tray, "mSysTray_DoubleClick", null, EventArgs.Empty);
            Assert.Equal(Resources.ServiceNotRunning, Icon().BalloonTipText);
            // One poll discovers the service, so the same double-click now opens the configuration
            // dialog.
            Poll();
            Call(tray, "mSysTray_DoubleClick", null, EventArgs.Empty);
            frmServiceController dialog = Get<frmServiceController>(tray, "mServiceDialog");
            Assert.True(dialog.Visible);
            // The dialog must share the tray's own configuration object, not a copy.
            Assert.Same(Get<RevServiceConfig>(tray, "mRevServiceConfig"), dialog.ServiceConfiguration);
            Assert.Equal(logs, Get<TextBox>(dialog, "txtServiceLogFolder").Text);
        }

        [Fact]
        public void ServiceJobsEditsTheFirstJobSavesAndReopens()
        {
            StartDiscovered();
            // OpenFromMenu returns the form the tray keeps in mServiceJobDialog, which is the same
            // field when the editor is opened again below.
            frmServiceJobs editor = OpenFromMenu<frmServiceJobs>("mnuItemServiceJobs", "mServiceJobDialog");
            // The editor caption is expected to end with the path of the service job it edits.
            Assert.EndsWith(" - " + jobFile, editor.Text);
            Assert.Equal(Path.Combine(dir, "W.gdb"), Get<TextBox>(editor, "txtWorkspace").Text);
            Assert.Equal(Resources.ServiceJobDaily, Get<ComboBox>(editor, "cmbInterval").Text);
            TreeNode batchJob = Get<TreeView>(editor, "tvBatchJobs").Nodes[0];
            Assert.Equal(new[] { "Roads", "Water" }, new[] { batchJob.Nodes[0].Text, batchJob.Nodes[1].Text });
            Assert.Equal("Primary resource: W.gdb\\ROADS (10)", batchJob.Nodes[0].Nodes[0].Nodes[0].Text);
            Get<CheckBox>(editor, "chkCheckChangedOnly").Checked = true;
            // Index 1 of the interval list is weekly; after saving and reopening it is expected to
            // read back as "w" in the tray's configuration.
            Get<ComboBox>(editor, "cmbInterval").SelectedIndex = 1;
            // Save goes to the same job file the tray loaded, so reopening shows the saved values.
            Assert.True(editor.SaveJob(jobFile));
            editor.Close();

            editor = OpenFromMenu<frmServiceJobs>("mnuItemServiceJobs", "mServiceJobDialog");
            Assert.True(Get<CheckBox>(editor, "chkCheckChangedOnly").Checked);
            Assert.Equal(Resources.ServiceJobWeekly, Get<ComboBox>(editor, "cmbInterval").Text);
            Assert.Equal("w", Get<RevServiceConfig>(tray, "mRevServiceConfig").RevServiceJobs[0].Interval);
        }

        [Fact]
        public void ConfigureServiceSavesPromptsRestartAndSavesAsTheDefault()
        {
            StartDiscovered();
            frmServiceController dialog = OpenFromMenu<frmServiceController>("mnuItemShowController", "mServiceDialog");
            string appConfig = Path.Combine(dir, "ReviewerService.exe.config");
            // A minimal app config, with an empty exe named beside it, gives the dialog a file
            // where it can record the default configuration path.
            File.WriteAllText(appConfig, "<?xml version=\"1.0\"?><configuration><appSettings /></configuration>");
            File.WriteAllText(Path.Combine(dir, "ReviewerService.exe"), "");
            dialog.ServiceAppConfigFile = appConfig;
            Get<TextBox>(dialog, "txtDateTimeFormat").Text = "yyyy-MM-dd HH:mm";
            RevServiceConfig before = dialog.ServiceConfiguration;
            // The job editor is opened first, so the check below can show that it receives the
            // configuration that the save creates.
            frmServiceJobs editor = OpenFromMenu<frmServiceJobs>("mnuItemServiceJobs", "mServiceJobDialog");

            // Saving with false is expected to raise exactly one prompt, the restart question,
            // which the timer answers Yes.
            Assert.True(dialog.SaveConfiguration(before.ConfigFilePath, false));
            Assert.Equal(new[] { Resources.RevServiceRestartCaption }, answered);
            // Saving replaces the dialog's configuration object with a new one, and the open
            // editor is handed that new object.
            Assert.NotSame(before, dialog.ServiceConfiguration);
            Assert.Same(dialog.ServiceConfiguration, editor.ServiceConfiguration);
            Assert.Equal("yyyy-MM-dd HH:mm", dialog.ServiceConfiguration.DateTimeFormat);

            string other = Path.Combine(dir, "other.rscf");
            // Saving with true also asks whether to make the file the default. Yes writes its path
            // into the app config under RevServiceConfigFilePath.
            Assert.True(dialog.SaveConfiguration(other, true));
            Assert.Equal(Resources.RevServiceMakeDefaultCaption, answered[1]);
            Assert.Contains("key=\"RevServiceConfigFilePath\" value=\"" + other + "\"", File.ReadAllText(appConfig));
            // The file is read back through a separate RevServiceConfig, showing the saved file
            // holds the format and the job on its own.
            RevServiceConfig saved = new RevServiceConfig();
            saved.ConfigFilePath = other;
            Assert.True(saved.Initialize());
            Assert.Equal("yyyy-MM-dd HH:mm", saved.DateTimeFormat);
            Assert.Equal(jobFile, saved.RevServiceJobs[0].ConfigFilePath);
        }

        [Fact]
        public void StatusShowsTheStatusFileRefreshedOnChangeAndTheServerLogs()
        {
            StartDiscovered();
            frmStatus status = OpenFromMenu<frmStatus>("mnuItemStatus", "mStatusDialog");
            DataGridView grid = Get<DataGridView>(status, "dgStatus");
            // StartService waited for the first run's entry, so the grid starts with one row.
            Assert.True(Pump(() => grid.Rows.Count == 1));
            string file = Path.Combine(logs, "RevServiceJobStatus.xml");
            // One row is added through a DataSet that reads and writes the schema with the data,
            // keeping the file's layout. Rewriting the file should make the open status form
            // refresh to two rows.
            DataSet rows = new DataSet();
            rows.ReadXml(file, XmlReadMode.ReadSchema);
            DataRow row = rows.Tables[0].NewRow();
            row["run"] = 1;
            rows.Tables[0].Rows.Add(row);
            rows.WriteXml(file, XmlWriteMode.WriteSchema);
            Assert.True(Pump(() => grid.Rows.Count == 2));
            // The server log list is expected to offer a file whose name contains "revserver.".
            Assert.Contains("revserver.", (string)Get<ComboBox>(status, "cmbServerLogFile").SelectedItem);
            // The engine log is expected in the engine folder from the service config.
            Assert.Equal(Path.Combine(engine, "PLTSReViewerBatch.log"), Get<TextBox>(status, "edtEngineLogFile").Text);
        }

        [Fact]
        public void ServiceShowsTheServicesLastMessage()
        {
            StartDiscovered();
            // The message is sent before the dialog opens, so the dialog has to get it from the
            // service rather than from a live event.
            Notify("All checks run", MessageType.Warning);
            frmServiceManage manage = OpenFromMenu<frmServiceManage>("mnuItemService", "mManageDialog");
            // The dialog's timer handler is called directly instead of waiting for its timer; the
            // label should show the type and the text of the last message.
            Call(manage, "mTimer_Elapsed", null, null);
            Assert.Equal(string.Format(ResourceString.sLastMsg, "Warning: All checks run"), Get<Label>(manage, "lblStatus").Text);
        }

        [Fact]
        public void ExitClosesTheDialogsAndTheTray()
        {
            StartDiscovered();
            frmStatus status = OpenFromMenu<frmStatus>("mnuItemStatus", "mStatusDialog");
            // Exit is expected to dispose of any open dialog as well as the tray form itself.
            Get<MenuItem>(tray, "mnuItemExit").PerformClick();
            Assert.True(status.IsDisposed);
            Assert.True(tray.IsDisposed);
        }

        // ---- the rules -------------------------------------------------------------------------

        [Fact]
        public void CheckBoxesPropagateDownAndUpTheTree()
        {
            // The tree is batch job, then group (Roads, Water), then checks. Every node starts
            // checked once the job is added.
            frmServiceJobs editor = new frmServiceJobs();
            Assert.True(editor.AddBatchJob(Path.Combine(dir, "roads.rbj")));
            TreeNode job = Get<TreeView>(editor, "tvBatchJobs").Nodes[0], roads = job.Nodes[0], water = job.Nodes[1];
            Assert.True(roads.Nodes[1].Checked);
            // Unchecking the first Roads check leaves Roads checked, because its second check
            // still is. Unchecking the second clears Roads, but the job stays checked through
            // Water.
            Click(editor, roads.Nodes[0], false);
            Assert.True(roads.Checked);
            Click(editor, roads.Nodes[1], false);
            Assert.False(roads.Checked);
            Assert.True(job.Checked);
            // With Water cleared as well, no group is checked and the job clears too. Checking the
            // job then checks every node below it.
            Click(editor, water, false);
            Assert.False(job.Checked);
            Click(editor, job, true);
            Assert.True(roads.Nodes[1].Checked && water.Nodes[0].Checked);
            editor.Dispose();
        }

        [Fact]
        public void AServiceJobIsWrittenWithItsCheckedBatchJobsAndReadBack()
        {
            // A second batch job that differs only in its file name.
            File.Copy(Path.Combine(dir, "roads.rbj"), Path.Combine(dir, "rivers.rbj"));
            frmServiceJobs editor = new frmServiceJobs();
            Assert.True(editor.LoadJob(jobFile));
            // roads.rbj is already in the loaded job, so adding it again must fail; adding a file
            // that does not exist must fail too.
            Assert.False(editor.AddBatchJob(Path.Combine(dir, "roads.rbj")));
            Assert.True(editor.AddBatchJob(Path.Combine(dir, "rivers.rbj")));
            Assert.False(editor.AddBatchJob(Path.Combine(dir, "missing.rbj")));
            // Unchecking the first batch job (roads) leaves only rivers to be written.
            Click(editor, Get<TreeView>(editor, "tvBatchJobs").Nodes[0], false);
            Get<RadioButton>(editor, "rbOtherInterval").Checked = true;
            // A custom interval is written as typed and is expected back unchanged as "2:30".
            Get<TextBox>(editor, "txtOtherInterval").Text = "2:30";
            string copy = Path.Combine(dir, "copy.xml");
            Assert.True(editor.SaveJob(copy));
            editor.Dispose();

            RevServiceJobConfig read = new ServiceJobReader().ReadServiceJobFromFile(copy);
            Assert.Equal("2:30", read.Interval);
            Assert.Equal(Path.Combine(dir, "rivers.rbj"), read.BatchJobFiles[0].BatchJobFile);
            Assert.Single(read.BatchJobFiles);
        }

        [Fact]
        public void ServiceJobsOfAConfigurationAreAddedWrittenAndReadBack()
        {
            // Built without a tray, passing null, to test the dialog on its own.
            frmServiceController dialog = new frmServiceController(null);
            Assert.True(dialog.AddServiceJob(jobFile));
            Get<TextBox>(dialog, "txtServiceLogFolder").Text = logs;
            string file = Path.Combine(dir, "new.rscf");
            Assert.True(dialog.SaveConfiguration(file, false));
            Assert.True(dialog.OpenConfiguration(file));
            Assert.Equal(logs, dialog.ServiceConfiguration.RevServiceLogFolder);
            // The format is never set here, so "xml" is the value a new configuration is expected
            // to get.
            Assert.Equal("xml", dialog.ServiceConfiguration.ServerLogEntryFormat);
            Assert.Equal(new object[] { jobFile }, Get<ListBox>(dialog, "lstServiceJobs").Items.Cast<object>());
            dialog.Dispose();
        }

        [Fact]
        public void FilesAreValidatedByFolderExistenceAndSuffix()
        {
            string rbj = Path.Combine(dir, "roads.rbj");
            // The second argument requires the file to exist. new.rbj passes without it because
            // its folder exists, and fails with it. A path whose folder is missing fails either
            // way.
            Assert.True(Utilities.ValidateFile(rbj, true, Utilities.BatchJobFileSuffix));
            Assert.True(Utilities.ValidateFile(Path.Combine(dir, "new.rbj"), false, Utilities.BatchJobFileSuffix));
            Assert.False(Utilities.ValidateFile(Path.Combine(dir, "new.rbj"), true, Utilities.BatchJobFileSuffix));
            Assert.False(Utilities.ValidateFile(Path.Combine(dir, "nofolder", "a.rbj"), false, Utilities.BatchJobFileSuffix));
            // The XML validation is expected to reject the .rbj file.
            Assert.False(Utilities.ValidateXMLFile(rbj, true));
            File.Copy(rbj, Path.Combine(dir, "UPPER.RBJ"));
            // The suffix match ignores case: UPPER.RBJ is accepted. An empty path is rejected.
            Assert.True(Utilities.ValidateFile(Path.Combine(dir, "UPPER.RBJ"), true, Utilities.BatchJobFileSuffix));
            Assert.False(Utilities.ValidateFile("", false, Utilities.BatchJobFileSuffix));
        }

        // ---- helpers -----------------------------------------------------------------------------

        private void StartService(bool configured)
        {
            // The config names the two log folders, the free port chosen in the constructor, a
            // pulse rate of 1001 and the service job file.
            if (configured)
                File.WriteAllText(Path.Combine(dir, "revservice.config.xml"), "<reviewerconfig><revservice>\r\n" +
                    "<add key=\"revservicelogfolder\" value=\"" + logs + "\" />\r\n<add key=\"revenginelogfolder\" value=\"" + engine + "\" />\r\n" +
                    "<add key=\"serviceport\" value=\"" + CommonDefs.DefaultPortNumber + "\" />\r\n<add key=\"serverpulserate\" value=\"1001\" />\r\n" +
                    "<add key=\"revservicejob\" value=\"" + jobFile + "\" />\r\n</revservice></reviewerconfig>");
            service = new RevService(true);
            // OnStart takes the usual service arguments, here an empty array.
            typeof(RevService).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { new string[0] });
            if (configured)
                Assert.True(Pump(() => File.Exists(Path.Combine(logs, "RevServiceJobStatus.xml")) && TestSupport.ReadShared(Path.Combine(logs, "RevServiceJobStatus.xml")).Contains("<run>")));
        }

        private void StartTray()
        {
            tray = new frmSysTrayForm();
            // Show lets the form start up; the test then waits until the form hides itself.
            tray.Show();
            Assert.True(Pump(() => !tray.Visible));
        }

        private void StartDiscovered()
        {
            StartService(true);
            StartTray();
            Poll();
        }

        /// <summary>One poll of the tray's timer; the service answers within its pulse.</summary>
        private void Poll()
        {
            // Stands for one tick of the tray's poll timer; both handler arguments are null.
            Call(tray, "mTimer_Elapsed", null, null);
            // Lets queued UI work from the poll finish before the test asserts.
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks a tray menu item, then takes the form the tray keeps in the named field and waits
        /// until it is shown.
        /// </summary>
        private T OpenFromMenu<T>(string item, string field) where T : Form
        {
            Get<MenuItem>(tray, item).PerformClick();
            T form = Get<T>(tray, field);
            Assert.True(Pump(() => form.Visible));
            return form;
        }

        private void Notify(string message, MessageType type)
        {
            string file = Path.Combine(logs, "servicenotification.xml");
            // Writes the message as the sender side into servicenotification.xml in the log
            // folder. Disposing of the sender releases the file.
            using (RevProcessNotification sender = new RevProcessNotification(file, NotificationTypeEnum.NotifySender))
                sender.WriteMessage(message, type);
        }

        private NotifyIcon Icon()
        {
            // Pending messages are pumped first, so the icon's text and balloon reflect everything
            // queued so far.
            Application.DoEvents();
            return Get<NotifyIcon>(Get<SysTray>(tray, "mSysTray"), "mNotifyIcon");
        }

        /// <summary>A user's click on a tree node's check box.</summary>
        private static void Click(frmServiceJobs editor, TreeNode node, bool check)
        {
            // The handler is then called directly with ByMouse, so it runs as it would for a
            // user's mouse click.
            node.Checked = check;
            Call(editor, "tvBatchJobs_AfterCheck", null, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
        }

        /// <summary>Answers every message box shown, keeping their captions: a test fails, not hangs.</summary>
        private void AnswerDialogs(DialogResult answer)
        {
            answerTimer = new System.Windows.Forms.Timer();
            answerTimer.Interval = 50;
            answerTimer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Boxes are found by the type name of the runtime's message box form.
                    // DialogResult still None skips a box already answered but not yet closed, so
                    // its caption is recorded once.
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None)
                    {
                        answered.Add(f.Text);
                        // Setting DialogResult ends the modal box. The loop stops at one box per
                        // tick, leaving later boxes for the next tick 50 ms on.
                        f.DialogResult = answer;
                        break;
                    }
                }
            };
            answerTimer.Start();
        }

        private static bool Pump(Func<bool> condition)
        {
            // About ten seconds at most, pumping messages every 20 ms between checks.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The condition is tested once more, so a condition met at the deadline still counts.
            return condition();
        }

        private static T Get<T>(object o, string field)
        {
            // Walks up the base types because a private field declared in a base class is not
            // returned when asking for it on a derived type.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            // No type in the chain has the field.
            throw new MissingFieldException(field);
        }

        private static void Call(object o, string method, params object[] args)
        {
            // args are the handler's own arguments: Call(tray, "mSysTray_DoubleClick", null,
            // EventArgs.Empty) passes sender null and EventArgs.Empty. The lookup only covers
            // non-public instance methods visible on the runtime type.
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
