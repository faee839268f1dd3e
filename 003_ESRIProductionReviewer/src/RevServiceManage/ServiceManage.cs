using System;
using System.Text;
using ESRI.Production.Reviewer.Common;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;

namespace ESRI.Production.Reviewer.RevServiceManage
{
	/// <summary>
	/// Controls a service and reads its properties.
	/// </summary>
	public class ServiceManage : DisposableObject, ESRI.Production.Reviewer.RevCore.RevInterfaces.IRevServiceProperties 
	{
        public delegate void ServiceStatusUpdateHandler(object sender, ServiceManageEvent se);
        public event ServiceStatusUpdateHandler ServiceStatusUpdateEvent;

        private string msServiceName = "";
        private string msServiceNotificationFile = "";
        private string msServiceLogFolder = "";
        private string msServiceConfigFile = "";
        private string msServiceAppConfigFile = "";

        private ServiceController mController = null;
        private CommonDefs.ServiceConfigurationState mServiceConfigState;
        /// <summary>
        /// Set when the last InitializeRevServiceProperties got the service's reply.
        /// </summary>
        private bool mbServiceAnswered = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceName">Name of the service this class is associated with</param>
        public ServiceManage(string serviceName)
        {
            msServiceName = serviceName;
        }

        /// <summary>
        /// Initialize
        /// Sets up the controller object that will keep track of the
        /// service. Should only be called once.
        /// </summary>
        public void Initialize()
        {

            // A second call is ignored while a controller exists, so the name cannot be changed by
            // reinitialising.
            if (mController == null)
            {
                try
                {
                    mController = new ServiceController(msServiceName);
                    // Reading DisplayName forces a lookup of the service; the constructor alone
                    // does not check that the name exists. A missing service throws here, and the
                    // controller is reset to null so later calls become no-ops.
                    string s = mController.DisplayName;
                }
                catch (System.ArgumentException)
                {
                    mController = null;
                    throw;
                }
                catch (System.InvalidOperationException)
                {
                    mController = null;
                    throw;
                }
                catch (System.NotImplementedException)
                {
                    // No service manager to ask (Mono): the service is treated as absent and the
                    // caller goes on with the TCP query.
                    mController = null;
                }
            }

        }

        /// <summary>
        /// Start this service.
        /// </summary>
        public void Start()
        {

            if (mController == null)
                return;

            // StopPending counts as stopped, so Start may be issued while the service is still
            // stopping. The status is the one cached at the last Refresh, not queried live.
            if (!ServiceStopped)
                return;

            mController.Start();

            // Start waits up to 100 seconds for Running, Stop only 10 for Stopped. If the wait
            // expires, WaitForStatus throws and the status event is not raised.
            mController.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, new System.TimeSpan(0, 0, 100));

            OnServiceStatusUpdate();
        }

        /// <summary>
        /// Stop this service
        /// </summary>
        public void Stop()
        {

            if (mController == null)
                return;

            // StartPending and ContinuePending count as running, so Stop may be sent to a service
            // that has not finished starting.
            if (!ServiceRunning)
                return;

            mController.Stop();

            mController.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, new System.TimeSpan(0, 0, 10));

            OnServiceStatusUpdate();
        }
        /// <summary>
        /// Restart this service
        /// </summary>
        public void Restart()
        {
            // Start does nothing unless the cached status reads stopped. It relies on Stop's wait
            // having updated that status; if the service was already stopped, Stop returns early
            // and Start still runs.
            this.Stop();
            this.Start();

        }
        /// <summary>
        /// Refresh the status of this service.
        /// </summary>
        public void Refresh()
        {
            // update the status
            if (mController != null)
                mController.Refresh();
        }

        /// <summary>
        /// Execute a custom command.
        /// </summary>
        /// <param name="cmd">The custom command to execute.</param>
        public void ExecuteCommand(ServiceCustomCommands cmd)
        {

            if (mController == null)
                return;

            // The enum value is passed as the service control code; codes from 128 to 255 are the
            // range Windows reserves for service-defined commands.
            mController.ExecuteCommand((int)cmd);
        }

        protected virtual void OnServiceStatusUpdate()
        {
            if (ServiceStatusUpdateEvent != null)
            {
                // The status string is the ServiceControllerStatus name, for example "Running",
                // taken from the controller's cached state.
                ServiceStatusUpdateEvent(this, new ServiceManageEvent(ServiceStatus));
            }
        }

        /// <summary>
        /// State of service configuration file. Update with call to InitializeRevServiceProperties.
        /// </summary>
        public CommonDefs.ServiceConfigurationState ServiceConfigFileState
        {
            get
            {
                return mServiceConfigState;
            }
        }

        /// <summary>
        /// Determine is the service is running.
        /// IMPORTANT: Call Refresh to update the status of the service. 
        /// </summary>
        public bool ServiceRunning
        {
            get
            {
                // Without a service manager the service runs when it answered the TCP query.
                if (mController == null)
                    return mbServiceAnswered;

                // Paused and PausePending count as neither running nor stopped, so both Start and
                // Stop do nothing in those states.
                return mController.Status == System.ServiceProcess.ServiceControllerStatus.Running ||
                    mController.Status == System.ServiceProcess.ServiceControllerStatus.StartPending ||
                    mController.Status == System.ServiceProcess.ServiceControllerStatus.ContinuePending;
            }

        }

        /// <summary>
        /// Determine if the service is stopped.
        /// IMPORTANT: Call Refresh to update the status of the service. 
        /// </summary>
        public bool ServiceStopped
        {
            get
            {
                if (mController == null)
                    return false;

                return mController.Status == System.ServiceProcess.ServiceControllerStatus.Stopped ||
                    mController.Status == System.ServiceProcess.ServiceControllerStatus.StopPending;
            }

        }

        /// <summary>
        /// Get the name of the service
        /// </summary>
        public string ServiceName
        {
            get { return msServiceName; }
        }

        /// <summary>
        /// Get a description of the service
        /// </summary>
        public string ServiceDescription
        {
            get
            {
                if (mController == null)
                    return "";
                return mController.DisplayName;
            }

        }

        /// <summary>
        /// The status of the service
        /// IMPORTANT: Call Refresh to update the status of the service. 
        /// </summary>
        public string ServiceStatus
        {
            get
            {
                if (mController == null)
                    return "";
                // Status is cached by ServiceController until Refresh is called.
                return mController.Status.ToString();
            }

        }

        /// <summary>
        /// Name of the file used for notification to the service
        /// </summary>
        public string ServiceNotificationFile
        {
            get { return msServiceNotificationFile; }
        }

        /// <summary>
        /// Folder which contains the log files
        /// </summary>
        public string ServiceLogFolder
        {
            get { return msServiceLogFolder; }
        }

        /// <summary>
        /// Name of config file for jobs attribute of this service
        /// </summary>
        public string ServiceConfigFile
        {
            get { return msServiceConfigFile; }
        }

        /// <summary>
        /// Name, including path, of config file for this service
        /// </summary>
        public string ServiceAppConfigFile
        {
            get { return msServiceAppConfigFile ; }
        }

        /// <summary>
        /// Initializes Rev service properties such as NotificationFile,
        /// ConfigFile etc.
        /// </summary>
        public void InitializeRevServiceProperties()
        {
            // The three paths are cleared up front so a failed or empty reply leaves them empty
            // rather than stale. The app config file and config state are not cleared here and
            // keep their previous values.
            msServiceNotificationFile = "";
            msServiceLogFolder = "";
            msServiceConfigFile = "";
            mbServiceAnswered = false;
            try
            {
                Int32 port = CommonDefs.DefaultPortNumber;
                IPAddress ip = IPAddress.Parse("127.0.0.1");

                IPEndPoint ipEnd = new IPEndPoint(ip, port);

                using (TcpClient tcpClient = new TcpClient())
                {
                    tcpClient.Connect(ip, port);
                    // Return if not connected
                    if (!tcpClient.Connected)
                        return;
                    // Check for service control managment...
                    Byte[] data = System.Text.Encoding.ASCII.GetBytes("REVSERVICECONTROL");
                    using (NetworkStream ns = tcpClient.GetStream())
                    {
                        ns.Write(data, 0, data.Length);
                        // String to store the response ASCII representation.
                        Byte[] buffer = new Byte[1024];
                        String responseData = String.Empty;
                        // A single Read returns whatever bytes have arrived so far, up to 1024; a
                        // reply split across packets or longer than the buffer is parsed from its
                        // first part only.
                        Int32 bytesRead = ns.Read(buffer, 0, buffer.Length);
                        responseData = System.Text.Encoding.ASCII.GetString(buffer, 0, bytesRead);

                        if (responseData.Length > 0)
                        {
                            // Data should have log folder, notification file, service config file, app config file and config state
                            // in that order seperated by ';'
                            string[] separatingChars = { ";" };
                            string[] fields = responseData.Split(separatingChars,StringSplitOptions.None);
                            // check count
                            if (fields.Length == 5)
                            {
                                msServiceLogFolder = fields[0];
                                msServiceNotificationFile = fields[1];
                                msServiceConfigFile = fields[2];
                                msServiceAppConfigFile = fields[3];
                                mbServiceAnswered = true;
                                try
                                {
                                    // Parsing ignores case, and a numeric string also parses even
                                    // when it matches no named member. Anything unparsable falls
                                    // back to csAllOk.
                                    mServiceConfigState = (CommonDefs.ServiceConfigurationState)(Enum.Parse(typeof(CommonDefs.ServiceConfigurationState), fields[4], true));
                                }
                                catch (Exception)
                                {
                                    mServiceConfigState = CommonDefs.ServiceConfigurationState.csAllOk;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    // Only the reference is dropped here; the ServiceController itself is not
                    // disposed in this method.
                    mController = null;
                }
            }
            base.Dispose(disposing);
        }
	}
    public class ServiceManageEvent : EventArgs
    {
        private string statusString = "";
        public ServiceManageEvent(string statusNew)
        {
            statusString = statusNew;
        }
        public string StatusMessage
        {
            get { return statusString; }
        }
    }
    /// <summary>
    /// Defines valid custom commands.
    /// </summary>
    public enum ServiceCustomCommands : int
    {
        ServerDumpConfig = 129,

        ToggleLogServerPulse = 130,

        RunServiceJobNow = 131,

        ClearServiceJobStatus = 132
    }
}
