/*
 * Shows a reviewer service batch-job status XML file in a read-only grid and lets the user open
 * the engine log and a chosen server log with their associated programs. On Load, the log and
 * status paths come from the supplied RevServiceConfig, and the newest server log is preselected.
 * SwitchOverStatusFile then validates the status file and starts a CheckFileChange monitor on it.
 * Each change event marks the grid dirty and reloads it into a fresh DataSet, with grid work
 * marshalled to the UI thread through Invoke. Closing the form releases the monitor and the
 * DataSet.
 */
namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using ESRI.Production.Reviewer.Configuration;
    using ESRI.Production.Reviewer.Common;
    using ESRI.Production.Reviewer.Common.FileNotification;
    using ESRI.Production.Reviewer.WinCommon.Forms;
    using ESRI.Production.Reviewer.ReviewerServiceController.Properties;

    /// <summary>
    /// Form used to display status
    /// </summary>
    public class frmStatus : WinBaseForm
    {
        #region Private Data Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnShowEngine;
        private System.Windows.Forms.Button btnShowServiceJob;
        private System.Windows.Forms.DataGridView dgStatus;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox edtStatusFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbServerLogFile;
        private System.Windows.Forms.TextBox edtEngineLogFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Owned by the form: the ServiceConfiguration setter disposes any previous instance, and
        /// Load creates a default one if none was assigned.
        /// </summary>
        private RevServiceConfig mServiceConfig;
        /// <summary>
        /// Watches the current status file; SwitchOverStatusFile replaces it and FormClosing
        /// disposes it.
        /// </summary>
        private CheckFileChange mStatusFileChanged;
        /// <summary>
        /// True after a file change until a reload succeeds; writes go through the sync lock, reads
        /// in RefreshGrid and dgStatus_KeyUp do not.
        /// </summary>
        private bool mbGridIsDirty;

        /// <summary>
        /// Data source bound to dgStatus, rebuilt from the XML on every reload.
        /// </summary>
        private DataSet mdsStatus;
        /// <summary>
        /// Static, so one lock is shared by every frmStatus instance.
        /// </summary>
        private static readonly object sync = new object();

        #endregion

        #region Construction

        /// <summary>
        /// Construction
        /// </summary>
        public frmStatus()
            : base()
        {
            InitializeComponent();

            // Left null so frmStatus_Load can tell that no configuration was assigned before the
            // form was shown.
            mServiceConfig = null;
        }
        #endregion

        #region Public Properties

        internal ESRI.Production.Reviewer.Configuration.RevServiceConfig ServiceConfiguration
        {
            get
            {
                return mServiceConfig;
            }
            // Assigning a new configuration disposes the one the form held before, so callers hand
            // ownership to the form.
            set
            {
                // trash the old Service configuration
                if (mServiceConfig != null)
                {
                    mServiceConfig.Dispose();
                    mServiceConfig = null;
                }
                mServiceConfig = value;
            }
        }

        #endregion

        #region Private Event Handlers
        private void frmStatus_Load(object sender, EventArgs e)
        {
            // Must be assigned before Load; otherwise a default configuration is built and a
            // warning is shown.
            if (mServiceConfig == null)
            {
                // no configuration was supplied, so just provide defaults.
                mServiceConfig = new RevServiceConfig();

                MessageBox.Show(this,
                    Resources.ErrorLoadingConfiguration,
                    Resources.ErrorLoadingConfigurationCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            // When the configuration is not initialized, every path field stays empty and no
            // monitor starts, so the grid stays blank.
            if (mServiceConfig.HasBeenInitialized)
            {
                // Populate Engine log widget
                edtEngineLogFile.Text = Path.Combine(mServiceConfig.RevEngineLogFolder, "PLTSReViewerBatch.log");

                // Populate the Server log file list
                string sCurrentServerLogFile = Utilities.LoadFilesFromFolder(mServiceConfig.RevServiceLogFolder, Utilities.DefaultServerLogFileBase, "log", this.cmbServerLogFile, true);

                // Set up the status file widget
                edtStatusFile.Text = Path.Combine(mServiceConfig.RevServiceLogFolder, Utilities.RevServiceJobStatusFile);

                // Select server log file for most recent log
                string sServerLogFilePath = Path.Combine(mServiceConfig.RevServiceLogFolder, Utilities.DefaultServerLogFile);
                // Prefers the default server log name; if neither candidate is in the list, the
                // selection is left unchanged.
                if (this.cmbServerLogFile.Items.IndexOf(sServerLogFilePath) >= 0)
                {
                    this.cmbServerLogFile.SelectedIndex = this.cmbServerLogFile.Items.IndexOf(sServerLogFilePath);
                }
                else if (this.cmbServerLogFile.Items.IndexOf(sCurrentServerLogFile) >= 0)
                {
                    this.cmbServerLogFile.SelectedIndex = this.cmbServerLogFile.Items.IndexOf(sCurrentServerLogFile);
                }

                // update monitors
                SwitchOverStatusFile(edtStatusFile.Text, false);
            }
        }

        /// <summary>
        /// internally used to restore the form
        /// </summary>
        internal void RestoreForm()
        {
            // Brings back a hidden or minimized form, for callers outside the form.
            if (!Visible)
            {
                Visible = true;
            }

            if (this.WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();
        }


        private void btnShowEngine_Click(object sender, EventArgs e)
        {
            // "Show Review Status" button for the engine
            if (edtEngineLogFile.Text.Length > 0)
            {
                // An empty path does nothing, a missing file shows a warning, and an existing one
                // is opened by the shell with its associated program.
                if (System.IO.File.Exists(edtEngineLogFile.Text))
                {
                    System.Diagnostics.Process.Start(edtEngineLogFile.Text);
                }
                else
                {
                    MessageBox.Show(string.Format(Resources.EngineLogFileError, edtEngineLogFile.Text),
                                Resources.EngineLogFileErrorCaption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Show the click events for the server's Log file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowServiceJob_Click(object sender, EventArgs e)
        {
            String sLogXMLFile = "";

            if (cmbServerLogFile.Text.Length > 0)
            {
                // Replace .log with .xml
                sLogXMLFile = cmbServerLogFile.Text.Replace(".log", ".xml");
                // Check if the file exists
                if (System.IO.File.Exists(sLogXMLFile))
                {
                    System.Diagnostics.Process.Start(sLogXMLFile);
                }
                else
                {
                    System.Diagnostics.Process.Start(cmbServerLogFile.Text);
                }
            }
        }

        private void edtEngineLogFile_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks each typed character as handled so the path text cannot be edited by typing.
            e.Handled = true;
        }

        private void edtStatusFile_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }
        private void cmbServerLogFile_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The grid methods marshal themselves through Invoke when required, so this handler can be
        /// raised off the UI thread.
        /// </summary>
        private void mStatusFileChanged_FileChangeEvent(object sender, FileSystemEventArgs e)
        {
            MarkGridAsNeedingRefresh();
            RefreshGrid();
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Reloads only when a change has been flagged, then clears the flag.
        /// </summary>
        private void RefreshGrid()
        {
            if (mbGridIsDirty)
            {
                SourceBatchJobStatusDataGrid();
                ClearGridRefreshFlag();
            }
        }

        private void SwitchOverStatusFile(string fileName, bool showMessage)
        {
            // On an invalid file this returns early and keeps whatever monitor was already
            // running.
            if (!Utilities.ValidateXMLFile(fileName, true))
            {
                if (showMessage)
                {
                    MessageBox.Show(this, "The file '" + fileName + "' is not a valid Status file. Please select another file.",
                            "File Cannot Be Opened", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    SetErrorProvider(true, edtStatusFile, Resources.ErrorProviderBatchJobStatusMessage);
                }
                return;
            }

            // trash the old file change monitors
            if (mStatusFileChanged != null)
            {
                // The old monitor is disposed first so only one file watcher feeds change events
                // into the form.
                mStatusFileChanged.Dispose();
                mStatusFileChanged = null;
            }

            // create and set up new file change monitors for the new file
            mStatusFileChanged = new CheckFileChange(fileName);

            // plug in event sinks
            mStatusFileChanged.FileChangeEvent += new CheckFileChange.FileChangeHandler(mStatusFileChanged_FileChangeEvent);

            // starts the monitoring for the specified file
            mStatusFileChanged.StartMonitoring();

            // update grids with new status file
            SourceBatchJobStatusDataGrid();
        }
        private void SourceBatchJobStatusDataGrid()
        {
            // Off the UI thread, the call is re-run on the grid's thread and this invocation
            // returns.
            if (this.dgStatus.InvokeRequired)
            {
                this.dgStatus.Invoke(new MethodInvoker(SourceBatchJobStatusDataGrid));
                return;
            }

            // The grid is unbound before validation, so an invalid or unreadable file leaves it
            // empty.
            ClearBatchJobStatusGrid();

            // Reads the path from edtStatusFile, not from the fileName passed to
            // SwitchOverStatusFile; Load passes that same text.
            if(Utilities.ValidateXMLFile(edtStatusFile.Text, true))
            {
                // Unbinding before disposing the old DataSet keeps the grid from holding a
                // disposed source.
                dgStatus.DataSource = null;

                if(mdsStatus != null)
                {
                    mdsStatus.Dispose();
                    mdsStatus = null;
                }

                // create new DataSet and source the dgStatus to it 
                mdsStatus = new DataSet();
                try
                {
                    // ReadSchema applies any inline schema; only the first table is bound, and
                    // each header takes its column's Caption, which defaults to the column name.
                    mdsStatus.ReadXml(edtStatusFile.Text, XmlReadMode.ReadSchema);

                    this.dgStatus.AutoGenerateColumns = true;
                    this.dgStatus.DataSource = mdsStatus;
                    this.dgStatus.DataMember = mdsStatus.Tables[0].TableName;
                    this.dgStatus.AllowUserToAddRows = false;
                    this.dgStatus.AllowUserToDeleteRows = false;
                    this.dgStatus.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
                    foreach (DataGridViewColumn dgColumn in dgStatus.Columns)
                    {
                        dgColumn.HeaderText = mdsStatus.Tables[0].Columns[dgColumn.Name].Caption;
                    }

                    // The flag is cleared only when loading succeeds; the empty catch leaves the
                    // grid unbound and the flag set, so F5 can retry.
                    ClearGridRefreshFlag();
                }
                catch(Exception)
                {

                }
            }
        }
        private void dgStatus_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after each bind, sizing columns to the cells currently displayed.
            this.dgStatus.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        private void ClearBatchJobStatusGrid()
        {
            // Same thread-marshalling pattern as SourceBatchJobStatusDataGrid.
            if (this.dgStatus.InvokeRequired)
            {
                this.dgStatus.Invoke(new MethodInvoker(ClearBatchJobStatusGrid));
                return;
            }

            dgStatus.DataSource = null;
            dgStatus.DataMember = "";
        }

        /// <summary>
        /// sets the flag internally specifying grid needs to be refreshed
        /// </summary>
        private void MarkGridAsNeedingRefresh()
        {
            lock (sync)
            {
                mbGridIsDirty = true;
            }
        }

        /// <summary>
        /// clears the flag specifying grid needs to be refreshed
        /// </summary>
        private void ClearGridRefreshFlag()
        {
            lock (sync)
            {
                mbGridIsDirty = false;
            }
        }

        private void dgStatus_KeyUp(object sender, KeyEventArgs e)
        {
            // F5 reloads only while the dirty flag is set, for example after a change-triggered
            // reload failed; the finally block restores the cursor even if the reload throws.
            if ((e.KeyCode == Keys.F5) &&
                (mbGridIsDirty))
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    SourceBatchJobStatusDataGrid();
                    ClearGridRefreshFlag();
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Displays an error icon to the right of a user interface (UI) element, sets up to display a ToolTip
        /// when the mouse hovers over the error icon, and sets the accessible name of the error icon
        /// </summary>
        /// <param name="setProvider">(bool) true to show error icon, false to hide</param>
        /// <param name="ctl">(Control) the control to show the error icon next to</param>
        /// <param name="msg">(string) the text to display when hovering over the error icon</param>
        private void SetErrorProvider(bool setProvider, Control ctl, string msg)
        {
            // Set the ErrorProvider's error to a non-empty string if we want it to show an icon
            if (setProvider)
            {
                // A non-empty message shows the icon with the message as its tooltip; null removes
                // the icon.
                errorProvider1.SetError(ctl, msg);
            }
            else // String.Empty or null errors mean the control doesn't get an error icon
            {
                errorProvider1.SetError(ctl, null);
            }
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Exceptions during cleanup are ignored so closing still goes ahead; the service
        /// configuration is not disposed here.
        /// </summary>
        private void frmStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // cleanup Service Controller
            if (mStatusFileChanged != null)
            {
                try
                {
                    mStatusFileChanged.Dispose();
                    mStatusFileChanged = null;
                }
                catch (Exception) { }
            }

            if (mdsStatus != null)
            {
                try
                {
                    mdsStatus.Dispose();
                    mdsStatus = null;
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// disposes the managed resources 
        /// </summary>
        /// <param name="disposing">(bool) to determine the resources to dispose</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created errorProvider1 and toolTip1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStatus));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label3 = new System.Windows.Forms.Label();
            this.btnShowEngine = new System.Windows.Forms.Button();
            this.btnShowServiceJob = new System.Windows.Forms.Button();
            this.dgStatus = new System.Windows.Forms.DataGridView();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmbServerLogFile = new System.Windows.Forms.ComboBox();
            this.edtStatusFile = new System.Windows.Forms.TextBox();
            this.edtEngineLogFile = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnShowEngine
            // 
            resources.ApplyResources(this.btnShowEngine, "btnShowEngine");
            this.btnShowEngine.Name = "btnShowEngine";
            this.toolTip1.SetToolTip(this.btnShowEngine, resources.GetString("btnShowEngine.ToolTip"));
            this.btnShowEngine.UseVisualStyleBackColor = true;
            this.btnShowEngine.Click += new System.EventHandler(this.btnShowEngine_Click);
            // 
            // btnShowServiceJob
            // 
            resources.ApplyResources(this.btnShowServiceJob, "btnShowServiceJob");
            this.btnShowServiceJob.Name = "btnShowServiceJob";
            this.toolTip1.SetToolTip(this.btnShowServiceJob, resources.GetString("btnShowServiceJob.ToolTip"));
            this.btnShowServiceJob.UseVisualStyleBackColor = true;
            this.btnShowServiceJob.Click += new System.EventHandler(this.btnShowServiceJob_Click);
            // 
            // dgStatus
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            this.dgStatus.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgStatus, "dgStatus");
            this.dgStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgStatus.MultiSelect = false;
            this.dgStatus.Name = "dgStatus";
            this.dgStatus.ReadOnly = true;
            this.dgStatus.RowHeadersVisible = false;
            this.dgStatus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgStatus.StandardTab = true;
            this.toolTip1.SetToolTip(this.dgStatus, resources.GetString("dgStatus.ToolTip"));
            this.dgStatus.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgStatus_DataBindingComplete);
            this.dgStatus.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgStatus_KeyUp);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // cmbServerLogFile
            // 
            resources.ApplyResources(this.cmbServerLogFile, "cmbServerLogFile");
            this.cmbServerLogFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServerLogFile.FormattingEnabled = true;
            this.cmbServerLogFile.Name = "cmbServerLogFile";
            this.toolTip1.SetToolTip(this.cmbServerLogFile, resources.GetString("cmbServerLogFile.ToolTip"));
            // 
            // edtStatusFile
            // 
            resources.ApplyResources(this.edtStatusFile, "edtStatusFile");
            this.edtStatusFile.Name = "edtStatusFile";
            this.toolTip1.SetToolTip(this.edtStatusFile, resources.GetString("edtStatusFile.ToolTip"));
            this.edtStatusFile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtStatusFile_KeyPress);
            // 
            // edtEngineLogFile
            // 
            resources.ApplyResources(this.edtEngineLogFile, "edtEngineLogFile");
            this.edtEngineLogFile.BackColor = System.Drawing.SystemColors.Window;
            this.edtEngineLogFile.Name = "edtEngineLogFile";
            this.toolTip1.SetToolTip(this.edtEngineLogFile, resources.GetString("edtEngineLogFile.ToolTip"));
            this.edtEngineLogFile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtEngineLogFile_KeyPress);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cmbServerLogFile);
            this.groupBox1.Controls.Add(this.edtEngineLogFile);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnShowServiceJob);
            this.groupBox1.Controls.Add(this.btnShowEngine);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // frmStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.edtStatusFile);
            this.Controls.Add(this.dgStatus);
            this.Controls.Add(this.label3);
            this.Name = "frmStatus";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.frmStatus_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmStatus_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
