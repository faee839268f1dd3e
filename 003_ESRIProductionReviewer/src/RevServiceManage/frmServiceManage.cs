/*
 * Manages one Windows service, "RevService", through a ServiceManage controller and shows it as a
 * single row in the list view. On load the form creates the controller, subscribes to its status
 * updates, adds the row and starts a 5-second timer. The timer polls until the service reports a
 * notification file path, then attaches a RevProcessNotification reader and stops itself. Status
 * and notification events may arrive off the UI thread, so UpdateItemInfo and
 * UpdateServerNotification re-invoke themselves on it. Toolbar buttons call Start, Stop and
 * Restart, and menu items send custom commands or show service paths.
 */
using System;
using System.Windows.Forms;

using ESRI.Production.Reviewer.RevCore;

using System.ServiceProcess;
using ESRI.Production.Reviewer.ReviewerServiceControllerLibrary.RevServiceManage;

namespace ESRI.Production.Reviewer.RevServiceManage
{
    public partial class frmServiceManage : Form
    {
        /// <summary>
        /// Shared lock for the timer callback. System.Timers.Timer raises Elapsed on thread-pool
        /// threads, so two callbacks can overlap and must not both create a notification reader.
        /// </summary>
        readonly static object sync = new object();

        /// <summary>
        /// Stays null if the ServiceManage constructor throws; in that case load returns before
        /// adding a list row or starting the timer.
        /// </summary>
        ServiceManage mController = null;
        RevProcessNotification mRevNotification = null;

        static readonly string ServiceName = "RevService";
        /// <summary>
        /// Polling timer that is stopped and set to null once a notification reader exists.
        /// </summary>
        System.Timers.Timer mTimer = null;

        public frmServiceManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All four menu items share this handler, and the clicked item is matched by its Name.
        /// Only InvalidOperationException is caught and shown as a command error; other exceptions
        /// propagate.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem m = (ToolStripMenuItem)sender;
            
            try
            {
                if (m.Name.CompareTo("mnuClearJobStatus") == 0)
                    mController.ExecuteCommand(ServiceCustomCommands.ClearServiceJobStatus);
                else if (m.Name.CompareTo("mnuRunServiceJobNow") == 0)
                    mController.ExecuteCommand(ServiceCustomCommands.RunServiceJobNow);
                else if (m.Name.CompareTo("mnuServiceProperties") == 0)
                {
                    // An empty notification file path is treated as properties not available, and
                    // an error box is shown instead of the three paths.
                    if (mController.ServiceNotificationFile.Length > 0)
                    {
                        string sMessage = String.Format("Service Log Folder:\t\t{0}\r\nService Notification File:\t{1}\r\nService Configuration File:\t{2}\r\n", 
                            mController.ServiceLogFolder, 
                            mController.ServiceNotificationFile, 
                            mController.ServiceConfigFile);

                        MessageBox.Show(sMessage, ResourceString.RevServicePropsCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        MessageBox.Show(ResourceString.RevServicePropsNotAvailable, ResourceString.RevServicePropsCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                }
                else if (m.Name.CompareTo("mnuSpoolConfiguration") == 0)
                    mController.ExecuteCommand(ServiceCustomCommands.ServerDumpConfig);
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(String.Format(ResourceString.RevServiceCommandExecError, ex.Message), ResourceString.RevServiceCommandExecCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the status label, then builds and initializes the controller. Either
        /// ArgumentException or InvalidOperationException produces the same "service not found"
        /// message and label text.
        /// </summary>
        private void frmServiceControl_Load(object sender, EventArgs e)
        {
            lblStatus.Text = "";

            try
            {
                mController = new ServiceManage(ServiceName);
                mController.Initialize();
                mController.ServiceStatusUpdateEvent += new ServiceManage.ServiceStatusUpdateHandler(mController_ServiceStatusUpdateEvent);

                mTimer = null;
                // 5000 ms, so the first poll happens 5 seconds after load.
                mTimer = new System.Timers.Timer(5000);
                mTimer.Elapsed += new System.Timers.ElapsedEventHandler(mTimer_Elapsed);
                mTimer.Start();
            }
            catch (ArgumentException)
            {
                MessageBox.Show(ResourceString.RevServiceNotFound, ResourceString.RevServiceNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Text = ResourceString.RevServiceNotFoundCaption;
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(ResourceString.RevServiceNotFound, ResourceString.RevServiceNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Text = ResourceString.RevServiceNotFoundCaption;
            }

            // Skips adding a row when the controller was never constructed.
            if (mController == null)
                return;

            ListViewItem item = new ListViewItem();
            item.Text = mController.ServiceName;
            item.SubItems.Add(mController.ServiceDescription);
            item.SubItems.Add(mController.ServiceStatus);
            lvServiceInfo.Items.Add(item);
            // Selecting the row raises SelectedIndexChanged, which runs RefreshToolbar so the
            // buttons match the current service state.
            item.Selected = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread. Under the lock, it only acts while no reader exists.
        /// InitializeRevServiceProperties is called on each tick until the notification path
        /// becomes non-empty. The reader is then created, the label is filled, and the timer is
        /// stopped and cleared. Ticks already queued find the reader set and do nothing.
        /// </summary>
        private void mTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (sync)
           {
                if (mRevNotification == null)
                {
                    mController.InitializeRevServiceProperties();
                    if (mController.ServiceNotificationFile.Length > 0)
                    {
                        mRevNotification = new RevProcessNotification(mController.ServiceNotificationFile, NotificationTypeEnum.Single);
                        mRevNotification.NotificationReadEvent += new RevProcessNotification.NotificationReadHandler(mRevNotification_NotificationReadEvent);
                        UpdateServerNotification();

                        if (mTimer != null)
                            mTimer.Stop();
                        mTimer = null;
                    }
                }
            }
        }

        /// <summary>
        /// May be raised off the UI thread; UpdateItemInfo handles the marshalling.
        /// </summary>
        void mController_ServiceStatusUpdateEvent(object sender, ServiceManageEvent se)
        {
            UpdateItemInfo();
        }

        void mRevNotification_NotificationReadEvent(object sender, NotificationReadEventArgs e)
        {
            UpdateServerNotification();
        }

        /// <summary>
        /// When called from another thread, it re-runs itself on the label's thread through a
        /// synchronous Invoke and returns, so the body always runs on the UI thread. It prefers the
        /// cached LastMessage and calls ReadMessage only when that is empty. The text passed to
        /// sLastMsg is the message type, a colon and the message; for example, type T and message
        /// "done" give "T: done".
        /// </summary>
        void UpdateServerNotification()
        {
            if (lblStatus.InvokeRequired)
            {
                lblStatus.Invoke(new MethodInvoker(UpdateServerNotification));
                return;
            }

            if (mRevNotification != null)
            {
                string sMessage = "";

                if (mRevNotification.LastMessage.Length > 0)
                    sMessage = mRevNotification.LastMessage;
                else
                    sMessage = mRevNotification.ReadMessage();

                lblStatus.Text = String.Format(ResourceString.sLastMsg, mRevNotification.LastMessageType.ToString() + ": " + sMessage);
            }
            else
                lblStatus.Text = "";
        }

        /// <summary>
        /// Marshals to the UI thread like UpdateServerNotification. Row 0 is the only row, and
        /// sub-item 2 is the third column, the status column.
        /// </summary>
        void UpdateItemInfo()
        {
            if (lvServiceInfo.InvokeRequired)
            {
                lvServiceInfo.Invoke(new MethodInvoker(UpdateItemInfo));
                return;
            }

            if (lvServiceInfo.Items.Count > 0)
                lvServiceInfo.Items[0].SubItems[2].Text = mController.ServiceStatus;

            RefreshToolbar();
        }

        /// <summary>
        /// Disables everything first, then enables by state. When running, Stop, Restart and the
        /// custom-command menu are enabled. When stopped, only Play is enabled. Any other state
        /// reported by the controller leaves all four disabled.
        /// </summary>
        void RefreshToolbar()
        {
            Play.Enabled = false;
            Stop.Enabled = false;
            Restart.Enabled = false;
            CustomCommands.Enabled = false;

            if (mController.ServiceRunning)
            {
                Stop.Enabled = true;
                Restart.Enabled = true;
                CustomCommands.Enabled = true;
            }
            else if (mController.ServiceStopped)
                    Play.Enabled = true;
        }

        /// <summary>
        /// System.ServiceProcess.TimeoutException is caught before the general Exception so
        /// timeouts get their own message. Other failures show the error text, plus the inner
        /// exception message when present. The toolbar is not refreshed here; button states change
        /// when ServiceStatusUpdateEvent calls UpdateItemInfo.
        /// </summary>
        private void Play_Click(object sender, EventArgs e)
        {
            try
            {
                mController.Start();
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                MessageBox.Show(ResourceString.RevServiceStartTimeoutError, ResourceString.RevServiceStartTimeoutCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ResourceString.RevServiceStartError + Environment.NewLine + 
                    ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : ""), 
                    ResourceString.RevServiceStartErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same error handling as Play_Click, using the stop messages.
        /// </summary>
        private void Stop_Click(object sender, EventArgs e)
        {
            try
            {
                mController.Stop();
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                MessageBox.Show(ResourceString.RevServiceStopTimeoutError, ResourceString.RevServiceStopTimeoutCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ResourceString.RevServiceStopError + Environment.NewLine +
                    ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : ""),
                    ResourceString.RevServiceStopErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
           
        }

        /// <summary>
        /// Same error handling as Play_Click, using the restart messages.
        /// </summary>
        private void Restart_Click(object sender, EventArgs e)
        {
            try
            {
                mController.Restart();
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                MessageBox.Show(ResourceString.RevServiceRestartTimeoutError, ResourceString.RevServiceRestartTimeoutCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ResourceString.RevServiceRestartError + Environment.NewLine +
                    ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : ""),
                    ResourceString.RevServiceRestartErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the toolbar in step with the selected row.
        /// </summary>
        private void lvServiceInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshToolbar();
        }

        /// <summary>
        /// Releases the controller and the notification reader, then stops the timer. Each field is
        /// set to null, so a second Dispose call skips them. Designer components are disposed last,
        /// before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mController != null)
                {
                    mController.Dispose();
                    mController = null;
                }
                if (mRevNotification != null)
                {
                    mRevNotification.Dispose();
                    mRevNotification = null;
                }
                if (mTimer != null)
                {
                    mTimer.Stop();
                    mTimer = null;
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
