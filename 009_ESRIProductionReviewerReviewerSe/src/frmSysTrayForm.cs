/*
 * Runs as a hidden form that owns a tray icon and its context menu for watching a service named
 * RevService and opening the dialogs that configure and monitor it. On load it wires the menu,
 * creates a ServiceManage controller and starts a 5-second timer. Each tick refreshes the
 * controller until the service reports a notification file; then the form subscribes to
 * notifications, loads the service configuration, enables the menus and stops polling. Each dialog
 * field holds at most one open instance and is cleared by that dialog's FormClosing handler. A
 * second WinForms timer hides a balloon tip that is still visible after the configured duration.
 */
namespace ESRI.Production.Reviewer.ReviewerServiceController
{
  using System;
  using System.Threading;
  using System.Windows.Forms;
  using System.Timers;
  using ESRI.Production.Reviewer.Configuration;
  using ESRI.Production.Reviewer.Common;
  using ESRI.Production.Reviewer.Logging;
  using ESRI.Production.Reviewer.WinCommon;
  using ESRI.Production.Reviewer.WinCommon.Forms;
  using ESRI.Production.Reviewer.WinCommon.Components;
  using ESRI.Production.Reviewer.RevServiceManage;

  public partial class frmSysTrayForm : WinBaseForm
  {
    #region Private Members
    private SysTray mSysTray;
    /// <summary>
    /// Indexes into imageList1, whose keys are set in InitializeComponent: 2 is the tray icon, and
    /// 3 to 6 are the menu item icons.
    /// </summary>
    private const int mSysTrayIconIndex = 2;
    private const int mControllerIconIndex = 3;
    private const int mServiceJobIconIndex = 4;
    private const int mStatusIconIndex = 5;
    private const int mServiceIconIndex = 6;
    /// <summary>
    /// Milliseconds a balloon stays up before timerBalloonTip hides it; the constructor replaces
    /// this default from application settings.
    /// </summary>
    private int mSysTrayBalloonDuration = 2500;
    private System.Timers.Timer mTimer;
    /// <summary>
    /// False only while a balloon is showing; hide, timeout and click set it back to true, so the
    /// balloon timer does not hide a balloon that is already gone.
    /// </summary>
    private bool mbBalloonWasCancelled;
    /// <summary>
    /// Set from RevServiceConfig.Initialize; once true, a later Load returns at once.
    /// </summary>
    private bool mbInitialized;
    private RevServiceConfig mRevServiceConfig;
    /// <summary>
    /// Stays null until the service reports a notification file. While it is null, each tick keeps
    /// trying the setup, and a double-click on the tray icon only shows a balloon.
    /// </summary>
    private RevProcessNotification mRevNotification;
    private ServiceManage mController;
    /// <summary>
    /// Each dialog field is null when that dialog is not open; it is set when a menu opens the
    /// dialog and reset by the matching FormClosing handler.
    /// </summary>
    private frmServiceController mServiceDialog;
    private frmServiceJobs mServiceJobDialog;
    private frmStatus mStatusDialog;
    private frmServiceManage mManageDialog;
    #endregion
    #region Constructor/Initialization

    public frmSysTrayForm()
    {
      InitializeComponent();
      mSysTrayBalloonDuration = Properties.Settings.Default.SysTrayBalloonDurationMs;
      //initialize/clear configuration
      mServiceDialog = null;
      mServiceJobDialog = null;
      mStatusDialog = null;
      mManageDialog = null;
      mRevServiceConfig = null;
      mRevNotification = null;
    }

    private void frmSysTrayForm_Load(object sender, EventArgs e)
    {
      // Returns early once the service configuration has initialized, so menu handlers and the
      // timer are not added a second time.
      if (mbInitialized)
      {
        return;
      }
      mnuItemShowController.IconIndex = mControllerIconIndex;
      mnuItemServiceJobs.IconIndex = mServiceJobIconIndex;
      mnuItemStatus.IconIndex = mStatusIconIndex;
      mnuItemService.IconIndex = mServiceIconIndex;
      mnuItemShowController.Click += new EventHandler(mnuItemShowController_Click);
      mnuItemServiceJobs.Click += new EventHandler(mnuItemServiceJobs_Click);
      mnuItemStatus.Click += new EventHandler(mnuItemStatus_Click);
      mnuItemService.Click += new EventHandler(mnuItemService_Click);
      mnuItemExit.Click += new EventHandler(mnuItemExit_Click);
      mController = new ESRI.Production.Reviewer.RevServiceManage.ServiceManage("RevService");
      try
      {
        // If Initialize fails, the error is ignored, and the timer and tray icon below are still
        // set up.
        mController.Initialize();
      }
      catch (Exception)
      {
      }
      mTimer = null;
      // Polls the service every 5 seconds; Elapsed is raised on the UI thread through
      // SynchronizingObject, and mTimer_Elapsed is also serialized by a lock.
      mTimer = new System.Timers.Timer(5000.0);
      mTimer.SynchronizingObject = this;
      mTimer.Elapsed += new ElapsedEventHandler(this.mTimer_Elapsed);

      mTimer.Start();
      // Elapsed is marshalled to this UI thread, so the first tick cannot run before Load finishes
      // and mSysTray exists.
      ConfigureForSysTray();
    }
    #endregion

    #region Menu handlers
    private void mnuItemExit_Click(object sender, EventArgs e)
    {
      // Open dialogs close before this form; their FormClosing handlers set the fields back to
      // null as they close.
      if (mServiceDialog != null)
        mServiceDialog.Close();
      if (mServiceJobDialog != null)
        mServiceJobDialog.Close();
      if (mStatusDialog != null)
        mStatusDialog.Close();
      if (mManageDialog != null)
        mManageDialog.Close();
      try
      {
        mSysTray.SetFocus();
        this.Close();
      }
      catch (Exception ex)
      {
        // Errors while closing are logged, not shown to the user.
        PLTSLogger.LogException(ex, "Error on close:");
      }
    }
    private void mnuItemShowController_Click(object sender, EventArgs e)
    {
      ShowTheController();
    }
    #endregion

    #region mSysTray handlers
    private void mSysTray_DoubleClick(object sender, EventArgs e)
    {
      // The controller dialog opens only after the notification reader exists; before that, a
      // balloon says the service is not running.
      if (mRevNotification != null)
        ShowTheController();
      else
        mSysTray.ShowBalloonTip(Properties.Resources.ServiceNotRunning);
    }

    private void mnuItemServiceJobs_Click(object sender, EventArgs e)
    {
      Cursor current = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        if (mServiceJobDialog == null)
        {
          mServiceJobDialog = new frmServiceJobs();
          mServiceJobDialog.ServiceConfiguration = mRevServiceConfig;
          mServiceJobDialog.FormClosing += new FormClosingEventHandler(mServiceJobDialog_FormClosing);
          // With at least one service job configured, the first job's config file is opened
          // through EditJob; otherwise the dialog is shown empty. A second click restores the open
          // dialog instead of creating another.
          if (mRevServiceConfig != null && mRevServiceConfig.RevServiceJobs.Count > 0)
          {
            string sFile = mRevServiceConfig.RevServiceJobs[0].ConfigFilePath;
            mServiceJobDialog.EditJob(sFile);
          }
          else
            mServiceJobDialog.Show(this);
        }
        else
        {
          mServiceJobDialog.RestoreForm();
        }
      }
      finally
      {
        Cursor.Current = current;
      }
    }
    private void mnuItemStatus_Click(object sender, EventArgs e)
    {
      Cursor current = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        if (mStatusDialog == null)
        {
          mStatusDialog = new frmStatus();
          mStatusDialog.ServiceConfiguration = mRevServiceConfig;
          mStatusDialog.FormClosing += new FormClosingEventHandler(mStatusDialog_FormClosing);
          mStatusDialog.Show(this);
        }
        else
        {
          mStatusDialog.RestoreForm();
        }
      }
      finally
      {
        Cursor.Current = current;
      }
    }
    private void mnuItemService_Click(object sender, EventArgs e)
    {
      Cursor current = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        // Unlike the other menu items, a second click while the manage dialog is open does
        // nothing.
        if (mManageDialog == null)
        {
          mManageDialog = new frmServiceManage();
          mManageDialog.FormClosing += new FormClosingEventHandler(mManageDialog_FormClosing);
          mManageDialog.Show(this);
        }
      }
      finally
      {
        Cursor.Current = current;
      }
    }
    #endregion

    private void frmSysTrayForm_Shown(object sender, EventArgs e)
    {
      // Hides the form as soon as it appears, so only the tray icon is visible.
      this.Hide();
    }

    #region Private Helper Members
    private void ShowTheController()
    {
      Cursor current = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        if (mServiceDialog == null)
        {
          // Receives this form, the current configuration and the app config path that the
          // controller found.
          mServiceDialog = new frmServiceController(this);
          mServiceDialog.ServiceConfiguration = mRevServiceConfig;
          mServiceDialog.ServiceAppConfigFile = mController.ServiceAppConfigFile;
          mServiceDialog.FormClosing += new FormClosingEventHandler(mServiceDialog_FormClosing);
          mServiceDialog.Show(this);
        }
        else
        {
          mServiceDialog.RestoreForm();
        }
      }
      finally
      {
        Cursor.Current = current;
      }
    }

    void mRevNotification_NotificationReadEvent(object sender, NotificationReadEventArgs e)
    {
      // The balloon title joins the current local time in short date-and-time form with the
      // ServiceLabel setting.
      string sDate = "[" + DateTime.Now.ToString("g") + "]";
      mSysTray.ShowBalloonTip(e.Message, e.MessageType, sDate + "  " + ESRI.Production.Reviewer.ReviewerServiceController.Properties.Settings.Default.ServiceLabel);
    }

    private void ConfigureForSysTray()
    {
      // Any earlier tray icon is disposed before a new one is built, so repeated calls leave a
      // single icon.
      if (mSysTray != null)
        mSysTray.Dispose();
      mSysTray = null;
      mSysTray = new SysTray(this);
      mSysTray.IconImageList = imageList1;
      mSysTray.IconIndex = mSysTrayIconIndex;
      mSysTray.Menu = mnuContext;
      mSysTray.ToolTipText = Properties.Settings.Default.Tooltip;
      mSysTray.ShowInSysTray = true;
      mSysTray.MouseDown += new MouseEventHandler(mSysTray_MouseDown);
      mSysTray.MouseUp += new MouseEventHandler(mSysTray_MouseUp);
      mSysTray.DoubleClick += new EventHandler(mSysTray_DoubleClick);
      mSysTray.BalloonClicked += new EventHandler(mSysTray_BalloonClicked);
      mSysTray.BalloonHide += new EventHandler(mSysTray_BalloonHide);
      mSysTray.BalloonTimeOut += new EventHandler(mSysTray_BalloonTimeOut);
      mSysTray.BalloonShow += new EventHandler(mSysTray_BalloonShow);
      timerBalloonTip.Interval = mSysTrayBalloonDuration;
      timerBalloonTip.Enabled = false;
      // Starts as cancelled, so the balloon timer hides nothing until BalloonShow fires.
      mbBalloonWasCancelled = true;
    }
    protected override void OnHandleCreated(EventArgs e)
    {
      if (mSysTray != null)
      {
        // When the window handle is created after the tray icon exists, the icon is attached to
        // that handle and shown again.
        mSysTray.AssignHandle(base.Handle);
        mSysTray.ShowInSysTray = true;
      }
      base.OnHandleCreated(e);
    }

    void mSysTray_BalloonShow(object sender, EventArgs e)
    {
      mbBalloonWasCancelled = false;
      // Tick fires after mSysTrayBalloonDuration and hides the balloon unless a hide, timeout or
      // click has already set the cancelled flag.
      timerBalloonTip.Start();
    }

    void mSysTray_BalloonTimeOut(object sender, EventArgs e)
    {
      mbBalloonWasCancelled = true;
      timerBalloonTip.Stop();
    }

    void mSysTray_BalloonHide(object sender, EventArgs e)
    {
      mbBalloonWasCancelled = true;
      timerBalloonTip.Stop();
    }

    void mSysTray_BalloonClicked(object sender, EventArgs e)
    {
      mbBalloonWasCancelled = true;
      timerBalloonTip.Stop();
    }

    private void timerBalloonTip_Tick(object sender, EventArgs e)
    {
      if (!mbBalloonWasCancelled)
      {
        mSysTray.HideBalloonTip();
      }
      // Stopping here makes the timer fire once for each balloon.
      timerBalloonTip.Stop();
    }

    private void mServiceDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      mServiceDialog = null;
    }

    private void mServiceJobDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      mServiceJobDialog = null;
    }

    private void mStatusDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      mStatusDialog = null;
    }
    private void mManageDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      mManageDialog = null;
    }

    /// <summary>
    /// Static, so this lock is shared by every instance of the form.
    /// </summary>
    private static readonly object sync = new object();

    private void mTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
      lock (sync)
      {
        mController.Refresh();
        // Setup runs only while no notification reader exists. When the service reports a
        // notification file, the reader is subscribed, the configuration is loaded if a config
        // file is known, the menus are enabled and polling stops for good.
        if (mRevNotification == null)
        {
          mController.InitializeRevServiceProperties();
          if (mController.ServiceNotificationFile.Length > 0)
          {
            mRevNotification = new RevProcessNotification(mController.ServiceNotificationFile, NotificationTypeEnum.NotifyReader);
            mRevNotification.NotificationReadEvent += new RevProcessNotification.NotificationReadHandler(mRevNotification_NotificationReadEvent);
            if (mController.ServiceConfigFile.Length > 0)
            {
              mRevServiceConfig = new RevServiceConfig();
              mRevServiceConfig.ConfigFilePath = mController.ServiceConfigFile;
              mbInitialized = mRevServiceConfig.Initialize();
            }
            EnableMenuItems(true);
            if (mTimer != null)
              mTimer.Stop();
            // With the timer stopped and its field cleared, no further ticks occur, so the
            // stopped-service check below does not run again.
            mTimer = null;
          }
          else if (mController.ServiceConfigFileState == CommonDefs.ServiceConfigurationState.Invalid && mController.ServiceRunning)
          {
            mSysTray.ShowBalloonTip(Properties.Resources.InvalidServiceConfiguration);
            EnableMenuItems(false);
            mnuItemShowController.Enabled = true;
            mnuItemServiceJobs.Enabled = true;
          }
        }
        // Runs on every tick, including the one that just stopped the timer.
        if (mController.ServiceStopped)
        {
          mSysTray.ShowBalloonTip(Properties.Resources.ServiceNotRunning);
          EnableMenuItems(false);
        }

      }
    }

    internal void ReloadServiceConfiguration()
    {
      // Does nothing while the service is stopped; otherwise it restarts the service and reads its
      // configuration again before updating the open dialogs.
      if (mController.ServiceRunning)
      {
        mController.Restart();
        mController.InitializeRevServiceProperties();
        if (mRevServiceConfig != null)
        {
          // The previous configuration is disposed before the replacement is built, and the three
          // dialogs that take a configuration are then pointed at the new object.
          mRevServiceConfig.Dispose();
          mRevServiceConfig = null;
        }
        mRevServiceConfig = new RevServiceConfig();
        mRevServiceConfig.ConfigFilePath = mController.ServiceConfigFile;
        mbInitialized = mRevServiceConfig.Initialize();
        if (mServiceDialog != null)
          mServiceDialog.ServiceConfiguration = mRevServiceConfig;
        if (mServiceJobDialog != null)
          mServiceJobDialog.ServiceConfiguration = mRevServiceConfig;
        if (mStatusDialog != null)
          mStatusDialog.ServiceConfiguration = mRevServiceConfig;
      }
    }
    internal bool ServiceRunning
    {
      get
      {
        // Refreshes the controller before reading, so each get reflects the current service state.
        mController.Refresh();
        return mController.ServiceRunning;
      }
    }
    /// <summary>
    /// The Service and Exit items are never changed here, so they stay usable whatever the service
    /// state.
    /// </summary>
    private void EnableMenuItems(bool bEnable)
    {
      mnuItemShowController.Enabled = bEnable;
      mnuItemServiceJobs.Enabled = bEnable;
      mnuItemStatus.Enabled = bEnable;
    }
    #endregion

    void mSysTray_MouseDown(object sender, MouseEventArgs e)
    {
    }

    void mSysTray_MouseUp(object sender, MouseEventArgs e)
    {
    }

    // caller diposed the form
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Disposes the notification reader, the designer components, the controller dialog and the
        // tray icon, in that order.
        if (mRevNotification != null)
        {
          mRevNotification.Dispose();
          mRevNotification = null;
        }
        if (components != null)
        {
          // The balloon timer is stopped before the components container disposes it.
          if (timerBalloonTip != null)
            timerBalloonTip.Stop();
          components.Dispose();
        }
        if (mServiceDialog != null)
        {
          // Errors closing or disposing the controller dialog are ignored, so the tray icon is
          // still disposed.
          try
          {
            if (mServiceDialog.IsHandleCreated)
              mServiceDialog.Close();
            mServiceDialog.Dispose();
          }
          catch { }
          mServiceDialog = null;
        }
        if (mSysTray != null)
        {
          mSysTray.Dispose();
          mSysTray = null;
        }
      }
      base.Dispose(disposing);
    }
  }
}
