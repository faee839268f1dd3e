namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ESRI.Production.Reviewer.Configuration;
    using ESRI.Production.Reviewer.WinCommon;
    using ESRI.Production.Reviewer.WinCommon.Forms;
    using ESRI.Production.Reviewer.ReviewerServiceController.Properties;

    /// <summary>
    /// Configure Service: edits a service configuration (folders, log and date formats, pulse
    /// rate, port, licence codes and the list of service-job files), opens and saves it, offers to
    /// make a saved file the service's default and, while the service runs, to restart it.
    /// </summary>
    public partial class frmServiceController : WinBaseForm
    {
        private frmSysTrayForm mSysTray;
        private RevServiceConfig mConfig;
        /// <summary>
        /// True when this form made mConfig (new or opened); the tray's configuration is shared
        /// and never disposed here.
        /// </summary>
        private bool mbOwnConfig;
        /// <summary>
        /// Configuration file the service runs with, as the tray gave it.
        /// </summary>
        private string msServiceConfigFile = "";
        private string msAppConfigFile = "";

        public frmServiceController(frmSysTrayForm sysTray)
        {
            InitializeComponent();
            mSysTray = sysTray;
            cmbLogFormat.Items.AddRange(Utilities.msServerLogFormats);
            cmbLicenseCode.Items.AddRange(Utilities.DefaultLicenseCodes);
            SetConfiguration(null, true);
        }

        /// <summary>
        /// The service's configuration from the tray; null (service not configured) gives an empty
        /// one.
        /// </summary>
        internal RevServiceConfig ServiceConfiguration
        {
            get { return mConfig; }
            set
            {
                SetConfiguration(value, false);
                msServiceConfigFile = mConfig.ConfigFilePath;
            }
        }

        /// <summary>
        /// The service's app config file, where "make default" writes the configuration path.
        /// </summary>
        internal string ServiceAppConfigFile
        {
            get { return msAppConfigFile; }
            set { msAppConfigFile = value == null ? "" : value; }
        }

        private void SetConfiguration(RevServiceConfig config, bool bOwn)
        {
            if (mConfig != null && mbOwnConfig && mConfig != config)
                mConfig.Dispose();
            mbOwnConfig = bOwn || config == null;
            mConfig = config == null ? new RevServiceConfig() : config;
            ShowConfiguration();
        }

        /// <summary>
        /// Configuration into the controls.
        /// </summary>
        private void ShowConfiguration()
        {
            errorProvider1.Clear();
            txtConfigFile.Text = mConfig.ConfigFilePath;
            txtServiceLogFolder.Text = mConfig.RevServiceLogFolder;
            txtEngineLogFolder.Text = mConfig.RevEngineLogFolder;
            cmbLogFormat.SelectedIndex = Math.Max(0, Array.IndexOf(Utilities.msServerLogFormats, mConfig.ServerLogEntryFormat.ToLower()));
            txtDateTimeFormat.Text = mConfig.DateTimeFormat;
            numPulseRate.Value = Math.Max(numPulseRate.Minimum, Math.Min(numPulseRate.Maximum, mConfig.ServerPulseRate));
            numPort.Value = Math.Max(numPort.Minimum, Math.Min(numPort.Maximum, mConfig.ServicePort));
            cmbLicenseCode.Text = mConfig.ESRILicenseCode;
            txtExtensionCode.Text = mConfig.ESRIExtensionCode;
            lstServiceJobs.Items.Clear();
            foreach (RevServiceJobConfig job in mConfig.RevServiceJobs)
                lstServiceJobs.Items.Add(job.ConfigFilePath);
        }

        /// <summary>
        /// Controls into the configuration; keys left empty that the file does not hold stay out.
        /// </summary>
        private void ApplyToConfiguration()
        {
            // A configuration read only in part holds its keys without being initialized: it is
            // marked initialized so that its keys are replaced, not added twice.
            mConfig.HasBeenInitialized = true;
            SetIfGiven("revservicelogfolder", txtServiceLogFolder.Text);
            SetIfGiven("revenginelogfolder", txtEngineLogFolder.Text);
            mConfig.ServerLogEntryFormat = cmbLogFormat.Text;
            SetIfGiven("datetimeformat", txtDateTimeFormat.Text);
            mConfig.ServerPulseRate = (int)numPulseRate.Value;
            mConfig.ServicePort = (int)numPort.Value;
            SetIfGiven("esrilicensecode", cmbLicenseCode.Text);
            SetIfGiven("esriextensioncode", txtExtensionCode.Text);
        }

        private void SetIfGiven(string sKey, string sValue)
        {
            if (sValue.Length > 0 || mConfig.HasProperty(sKey))
                mConfig.SetProperty(sKey, sValue);
        }

        /// <summary>
        /// Opens a configuration file; false, with a message, when it cannot be read.
        /// </summary>
        internal bool OpenConfiguration(string sFile)
        {
            RevServiceConfig config = new RevServiceConfig();
            config.ConfigFilePath = sFile;
            if (!config.Initialize())
            {
                errorProvider1.SetError(txtConfigFile, Resources.ErrorProviderConfigMessage);
                MessageBox.Show(this, Resources.ServiceConfigLoadError + "\r\n" + config.LastError, Resources.ServiceConfigLoadErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                config.Dispose();
                return false;
            }
            SetConfiguration(config, true);
            return true;
        }

        /// <summary>
        /// Writes the configuration to the file. Save As offers to make the file the service's
        /// default; when the file is the service's and the service runs, the user is asked to
        /// restart it.
        /// </summary>
        internal bool SaveConfiguration(string sFile, bool bOfferDefault)
        {
            ApplyToConfiguration();
            try
            {
                new ConfigFileHelper().WriteConfigurationToFile(mConfig, sFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Resources.ErrorSavingConfiguration + "\r\n" + ex.Message, Resources.ErrorSavingConfigurationCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Setting the path clears the initialized flag; the content is still the saved one.
            mConfig.ConfigFilePath = sFile;
            mConfig.HasBeenInitialized = true;
            txtConfigFile.Text = sFile;

            bool bServiceFile = string.Compare(sFile, msServiceConfigFile, true) == 0;
            if (bOfferDefault && !bServiceFile &&
                MessageBox.Show(this, Resources.RevServiceMakeDefault, Resources.RevServiceMakeDefaultCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                bServiceFile = MakeDefault(sFile);
            }
            if (bServiceFile && mSysTray != null && mSysTray.ServiceRunning &&
                MessageBox.Show(this, Resources.RevServiceRestartPrompt, Resources.RevServiceRestartCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    mSysTray.ReloadServiceConfiguration();
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                    MessageBox.Show(this, Resources.RevServiceRestartTimeoutError, Resources.RevServiceRestartTimeoutCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return true;
        }

        /// <summary>
        /// Names the file in the service's app config as its configuration.
        /// </summary>
        private bool MakeDefault(string sFile)
        {
            Dictionary<string, string> appSettings = new Dictionary<string, string>();
            appSettings.Add(Settings.Default.AppSettingsConfigFileTag, sFile);
            try
            {
                new ConfigFileHelper().UpdateAppConfigFile(appSettings, msAppConfigFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Resources.RevServiceErrorSavingConfig + "\r\n" + ex.Message, Resources.RevServiceErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            msServiceConfigFile = sFile;
            return true;
        }

        /// <summary>
        /// Adds a service-job file to the configuration; false, with a message, when it cannot be
        /// read or runs a product class.
        /// </summary>
        internal bool AddServiceJob(string sFile)
        {
            RevServiceJobConfig job = null;
            string sError = "";
            try
            {
                job = new ServiceJobReader().ReadServiceJobFromFile(sFile);
            }
            catch (Exception ex)
            {
                sError = ex.Message;
            }
            if (job == null)
            {
                MessageBox.Show(this, Resources.ServiceJobLoadError + "\r\n" + sError, Resources.ServiceJobLoadErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            mConfig.RevServiceJobs.Add(job);
            if (ESRI.Production.Reviewer.Configuration.Utilities.HasUnsupportedJobs(mConfig))
            {
                mConfig.RevServiceJobs.Remove(job);
                MessageBox.Show(this, Resources.ProductClassNotSupported, Resources.ServiceJobLoadErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            lstServiceJobs.Items.Add(sFile);
            return true;
        }

        /// <summary>
        /// Opens the job editor on a service-job file, or on a new job when the file is "".
        /// </summary>
        internal frmServiceJobs ShowJobEditor(string sFile)
        {
            frmServiceJobs jobEditor = null;
            try
            {
                jobEditor = new frmServiceJobs();
                jobEditor.ServiceConfiguration = mConfig;
                if (sFile.Length > 0)
                    jobEditor.EditJob(sFile);
                else
                    jobEditor.Show(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, (sFile.Length > 0 ? Resources.ErrorServiceJob : Resources.ErrorAddServiceJob) + "\r\n" + ex.Message, Resources.RevServiceErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return jobEditor;
        }

        private void btnEditJob_Click(object sender, EventArgs e)
        {
            if (lstServiceJobs.SelectedIndex < 0)
            {
                MessageBox.Show(this, Resources.ErrorSelectServiceJob, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ShowJobEditor((string)lstServiceJobs.SelectedItem);
        }

        private void btnNewJob_Click(object sender, EventArgs e)
        {
            ShowJobEditor("");
        }

        private void btnAddJob_Click(object sender, EventArgs e)
        {
            string sFile = CommonDlgSupport.OpenFile(this, Resources.AddServiceJob, Resources.DialogFilterForServiceJobs);
            if (sFile.Length > 0)
                AddServiceJob(sFile);
        }

        private void btnRemoveJob_Click(object sender, EventArgs e)
        {
            int i = lstServiceJobs.SelectedIndex;
            if (i < 0)
                return;
            mConfig.RevServiceJobs.RemoveAt(i);
            lstServiceJobs.Items.RemoveAt(i);
        }

        private void btnServiceLogFolder_Click(object sender, EventArgs e)
        {
            BrowseFolder(txtServiceLogFolder);
        }

        private void btnEngineLogFolder_Click(object sender, EventArgs e)
        {
            BrowseFolder(txtEngineLogFolder);
        }

        private void BrowseFolder(TextBox txt)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = txt.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    txt.Text = dlg.SelectedPath;
            }
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            SetConfiguration(null, true);
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            string sFile = CommonDlgSupport.OpenFile(this, Resources.SelectConfigFile, Resources.DialogFilterForServiceConfig);
            if (sFile.Length > 0)
                OpenConfiguration(sFile);
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            if (mConfig.ConfigFilePath.Length == 0)
                mnuSaveAs_Click(sender, e);
            else
                SaveConfiguration(mConfig.ConfigFilePath, false);
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            string sFile = CommonDlgSupport.SaveFile(this, Resources.SaveServiceConfigCaption, Resources.DialogFilterForServiceConfig);
            if (sFile.Length > 0)
                SaveConfiguration(sFile, true);
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmServiceController_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mbOwnConfig && mConfig != null)
                mConfig.Dispose();
            mConfig = null;
        }
    }
}
