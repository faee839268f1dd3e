namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    partial class frmServiceController
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.lblConfigFile = new System.Windows.Forms.Label();
            this.txtConfigFile = new System.Windows.Forms.TextBox();
            this.lblServiceLogFolder = new System.Windows.Forms.Label();
            this.txtServiceLogFolder = new System.Windows.Forms.TextBox();
            this.btnServiceLogFolder = new System.Windows.Forms.Button();
            this.lblEngineLogFolder = new System.Windows.Forms.Label();
            this.txtEngineLogFolder = new System.Windows.Forms.TextBox();
            this.btnEngineLogFolder = new System.Windows.Forms.Button();
            this.lblLogFormat = new System.Windows.Forms.Label();
            this.cmbLogFormat = new System.Windows.Forms.ComboBox();
            this.lblDateTimeFormat = new System.Windows.Forms.Label();
            this.txtDateTimeFormat = new System.Windows.Forms.TextBox();
            this.lblPulseRate = new System.Windows.Forms.Label();
            this.numPulseRate = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new System.Windows.Forms.Label();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.lblLicenseCode = new System.Windows.Forms.Label();
            this.cmbLicenseCode = new System.Windows.Forms.ComboBox();
            this.lblExtensionCode = new System.Windows.Forms.Label();
            this.txtExtensionCode = new System.Windows.Forms.TextBox();
            this.lblServiceJobs = new System.Windows.Forms.Label();
            this.lstServiceJobs = new System.Windows.Forms.ListBox();
            this.btnAddJob = new System.Windows.Forms.Button();
            this.btnRemoveJob = new System.Windows.Forms.Button();
            this.btnEditJob = new System.Windows.Forms.Button();
            this.btnNewJob = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Size = new System.Drawing.Size(560, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuNew, this.mnuOpen, this.mnuSave, this.mnuSaveAs, this.mnuClose });
            this.mnuFile.Text = "&File";
            // 
            // mnuNew
            // 
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Text = "&Open...";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Text = "Save &As...";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Text = "&Close";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // lblConfigFile
            // 
            this.lblConfigFile.AutoSize = true;
            this.lblConfigFile.Location = new System.Drawing.Point(12, 37);
            this.lblConfigFile.Text = "Configuration file:";
            this.lblConfigFile.Name = "lblConfigFile";
            // 
            // txtConfigFile
            // 
            this.txtConfigFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtConfigFile.ReadOnly = true;
            this.txtConfigFile.Size = new System.Drawing.Size(398, 20);
            this.txtConfigFile.Location = new System.Drawing.Point(150, 34);
            this.txtConfigFile.TabIndex = 1;
            this.txtConfigFile.Name = "txtConfigFile";
            // 
            // lblServiceLogFolder
            // 
            this.lblServiceLogFolder.AutoSize = true;
            this.lblServiceLogFolder.Location = new System.Drawing.Point(12, 65);
            this.lblServiceLogFolder.Text = "Service log folder:";
            this.lblServiceLogFolder.Name = "lblServiceLogFolder";
            // 
            // txtServiceLogFolder
            // 
            this.txtServiceLogFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtServiceLogFolder.Size = new System.Drawing.Size(360, 20);
            this.txtServiceLogFolder.Location = new System.Drawing.Point(150, 62);
            this.txtServiceLogFolder.TabIndex = 2;
            this.txtServiceLogFolder.Name = "txtServiceLogFolder";
            // 
            // btnServiceLogFolder
            // 
            this.btnServiceLogFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnServiceLogFolder.Location = new System.Drawing.Point(516, 61);
            this.btnServiceLogFolder.Size = new System.Drawing.Size(32, 23);
            this.btnServiceLogFolder.TabIndex = 3;
            this.btnServiceLogFolder.Text = "...";
            this.btnServiceLogFolder.Name = "btnServiceLogFolder";
            this.btnServiceLogFolder.Click += new System.EventHandler(this.btnServiceLogFolder_Click);
            // 
            // lblEngineLogFolder
            // 
            this.lblEngineLogFolder.AutoSize = true;
            this.lblEngineLogFolder.Location = new System.Drawing.Point(12, 93);
            this.lblEngineLogFolder.Text = "Engine log folder:";
            this.lblEngineLogFolder.Name = "lblEngineLogFolder";
            // 
            // txtEngineLogFolder
            // 
            this.txtEngineLogFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtEngineLogFolder.Size = new System.Drawing.Size(360, 20);
            this.txtEngineLogFolder.Location = new System.Drawing.Point(150, 90);
            this.txtEngineLogFolder.TabIndex = 4;
            this.txtEngineLogFolder.Name = "txtEngineLogFolder";
            // 
            // btnEngineLogFolder
            // 
            this.btnEngineLogFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnEngineLogFolder.Location = new System.Drawing.Point(516, 89);
            this.btnEngineLogFolder.Size = new System.Drawing.Size(32, 23);
            this.btnEngineLogFolder.TabIndex = 5;
            this.btnEngineLogFolder.Text = "...";
            this.btnEngineLogFolder.Name = "btnEngineLogFolder";
            this.btnEngineLogFolder.Click += new System.EventHandler(this.btnEngineLogFolder_Click);
            // 
            // lblLogFormat
            // 
            this.lblLogFormat.AutoSize = true;
            this.lblLogFormat.Location = new System.Drawing.Point(12, 121);
            this.lblLogFormat.Text = "Server log format:";
            this.lblLogFormat.Name = "lblLogFormat";
            // 
            // cmbLogFormat
            // 
            this.cmbLogFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogFormat.Size = new System.Drawing.Size(120, 21);
            this.cmbLogFormat.Location = new System.Drawing.Point(150, 118);
            this.cmbLogFormat.TabIndex = 6;
            this.cmbLogFormat.Name = "cmbLogFormat";
            // 
            // lblDateTimeFormat
            // 
            this.lblDateTimeFormat.AutoSize = true;
            this.lblDateTimeFormat.Location = new System.Drawing.Point(12, 149);
            this.lblDateTimeFormat.Text = "Date format:";
            this.lblDateTimeFormat.Name = "lblDateTimeFormat";
            // 
            // txtDateTimeFormat
            // 
            this.txtDateTimeFormat.Size = new System.Drawing.Size(200, 20);
            this.txtDateTimeFormat.Location = new System.Drawing.Point(150, 146);
            this.txtDateTimeFormat.TabIndex = 7;
            this.txtDateTimeFormat.Name = "txtDateTimeFormat";
            // 
            // lblPulseRate
            // 
            this.lblPulseRate.AutoSize = true;
            this.lblPulseRate.Location = new System.Drawing.Point(12, 177);
            this.lblPulseRate.Text = "Pulse rate (ms):";
            this.lblPulseRate.Name = "lblPulseRate";
            // 
            // numPulseRate
            // 
            this.numPulseRate.Increment = new decimal(new int[] { 500, 0, 0, 0 });
            this.numPulseRate.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.numPulseRate.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numPulseRate.Size = new System.Drawing.Size(120, 20);
            this.numPulseRate.Location = new System.Drawing.Point(150, 174);
            this.numPulseRate.TabIndex = 8;
            this.numPulseRate.Name = "numPulseRate";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(12, 205);
            this.lblPort.Text = "Port:";
            this.lblPort.Name = "lblPort";
            // 
            // numPort
            // 
            this.numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPort.Size = new System.Drawing.Size(120, 20);
            this.numPort.Location = new System.Drawing.Point(150, 202);
            this.numPort.TabIndex = 9;
            this.numPort.Name = "numPort";
            // 
            // lblLicenseCode
            // 
            this.lblLicenseCode.AutoSize = true;
            this.lblLicenseCode.Location = new System.Drawing.Point(12, 233);
            this.lblLicenseCode.Text = "Licence code:";
            this.lblLicenseCode.Name = "lblLicenseCode";
            // 
            // cmbLicenseCode
            // 
            this.cmbLicenseCode.Size = new System.Drawing.Size(200, 21);
            this.cmbLicenseCode.Location = new System.Drawing.Point(150, 230);
            this.cmbLicenseCode.TabIndex = 10;
            this.cmbLicenseCode.Name = "cmbLicenseCode";
            // 
            // lblExtensionCode
            // 
            this.lblExtensionCode.AutoSize = true;
            this.lblExtensionCode.Location = new System.Drawing.Point(12, 261);
            this.lblExtensionCode.Text = "Extension code:";
            this.lblExtensionCode.Name = "lblExtensionCode";
            // 
            // txtExtensionCode
            // 
            this.txtExtensionCode.Size = new System.Drawing.Size(200, 20);
            this.txtExtensionCode.Location = new System.Drawing.Point(150, 258);
            this.txtExtensionCode.TabIndex = 11;
            this.txtExtensionCode.Name = "txtExtensionCode";
            // 
            // lblServiceJobs
            // 
            this.lblServiceJobs.AutoSize = true;
            this.lblServiceJobs.Location = new System.Drawing.Point(12, 286);
            this.lblServiceJobs.Text = "Service jobs:";
            this.lblServiceJobs.Name = "lblServiceJobs";
            // 
            // lstServiceJobs
            // 
            this.lstServiceJobs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstServiceJobs.HorizontalScrollbar = true;
            this.lstServiceJobs.Location = new System.Drawing.Point(12, 304);
            this.lstServiceJobs.Size = new System.Drawing.Size(440, 120);
            this.lstServiceJobs.TabIndex = 12;
            this.lstServiceJobs.Name = "lstServiceJobs";
            this.lstServiceJobs.DoubleClick += new System.EventHandler(this.btnEditJob_Click);
            // 
            // btnAddJob
            // 
            this.btnAddJob.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddJob.Location = new System.Drawing.Point(462, 304);
            this.btnAddJob.Size = new System.Drawing.Size(86, 23);
            this.btnAddJob.TabIndex = 13;
            this.btnAddJob.Text = ESRI.Production.Reviewer.ReviewerServiceController.Properties.Resources.AddServiceJob;
            this.btnAddJob.Name = "btnAddJob";
            this.btnAddJob.Click += new System.EventHandler(this.btnAddJob_Click);
            // 
            // btnRemoveJob
            // 
            this.btnRemoveJob.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRemoveJob.Location = new System.Drawing.Point(462, 333);
            this.btnRemoveJob.Size = new System.Drawing.Size(86, 23);
            this.btnRemoveJob.TabIndex = 14;
            this.btnRemoveJob.Text = "Remove";
            this.btnRemoveJob.Name = "btnRemoveJob";
            this.btnRemoveJob.Click += new System.EventHandler(this.btnRemoveJob_Click);
            // 
            // btnEditJob
            // 
            this.btnEditJob.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnEditJob.Location = new System.Drawing.Point(462, 362);
            this.btnEditJob.Size = new System.Drawing.Size(86, 23);
            this.btnEditJob.TabIndex = 15;
            this.btnEditJob.Text = "Edit";
            this.btnEditJob.Name = "btnEditJob";
            this.btnEditJob.Click += new System.EventHandler(this.btnEditJob_Click);
            // 
            // btnNewJob
            // 
            this.btnNewJob.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnNewJob.Location = new System.Drawing.Point(462, 391);
            this.btnNewJob.Size = new System.Drawing.Size(86, 23);
            this.btnNewJob.TabIndex = 16;
            this.btnNewJob.Text = ESRI.Production.Reviewer.ReviewerServiceController.Properties.Resources.EditNewServiceJob;
            this.btnNewJob.Name = "btnNewJob";
            this.btnNewJob.Click += new System.EventHandler(this.btnNewJob_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(392, 434);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 30;
            this.btnSave.Text = "Save";
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(473, 434);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 31;
            this.btnClose.Text = "Close";
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // toolTip1
            // 
            this.toolTip1.SetToolTip(this.lstServiceJobs, ESRI.Production.Reviewer.ReviewerServiceController.Properties.Resources.SelectServiceJob);
            // 
            // frmServiceController
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 469);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(480, 440);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure Service";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmServiceController_FormClosed);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.lblConfigFile);
            this.Controls.Add(this.txtConfigFile);
            this.Controls.Add(this.lblServiceLogFolder);
            this.Controls.Add(this.txtServiceLogFolder);
            this.Controls.Add(this.btnServiceLogFolder);
            this.Controls.Add(this.lblEngineLogFolder);
            this.Controls.Add(this.txtEngineLogFolder);
            this.Controls.Add(this.btnEngineLogFolder);
            this.Controls.Add(this.lblLogFormat);
            this.Controls.Add(this.cmbLogFormat);
            this.Controls.Add(this.lblDateTimeFormat);
            this.Controls.Add(this.txtDateTimeFormat);
            this.Controls.Add(this.lblPulseRate);
            this.Controls.Add(this.numPulseRate);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.lblLicenseCode);
            this.Controls.Add(this.cmbLicenseCode);
            this.Controls.Add(this.lblExtensionCode);
            this.Controls.Add(this.txtExtensionCode);
            this.Controls.Add(this.lblServiceJobs);
            this.Controls.Add(this.lstServiceJobs);
            this.Controls.Add(this.btnAddJob);
            this.Controls.Add(this.btnRemoveJob);
            this.Controls.Add(this.btnEditJob);
            this.Controls.Add(this.btnNewJob);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Name = "frmServiceController";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.Label lblConfigFile;
        private System.Windows.Forms.TextBox txtConfigFile;
        private System.Windows.Forms.Label lblServiceLogFolder;
        private System.Windows.Forms.TextBox txtServiceLogFolder;
        private System.Windows.Forms.Button btnServiceLogFolder;
        private System.Windows.Forms.Label lblEngineLogFolder;
        private System.Windows.Forms.TextBox txtEngineLogFolder;
        private System.Windows.Forms.Button btnEngineLogFolder;
        private System.Windows.Forms.Label lblLogFormat;
        private System.Windows.Forms.ComboBox cmbLogFormat;
        private System.Windows.Forms.Label lblDateTimeFormat;
        private System.Windows.Forms.TextBox txtDateTimeFormat;
        private System.Windows.Forms.Label lblPulseRate;
        private System.Windows.Forms.NumericUpDown numPulseRate;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.Label lblLicenseCode;
        private System.Windows.Forms.ComboBox cmbLicenseCode;
        private System.Windows.Forms.Label lblExtensionCode;
        private System.Windows.Forms.TextBox txtExtensionCode;
        private System.Windows.Forms.Label lblServiceJobs;
        private System.Windows.Forms.ListBox lstServiceJobs;
        private System.Windows.Forms.Button btnAddJob;
        private System.Windows.Forms.Button btnRemoveJob;
        private System.Windows.Forms.Button btnEditJob;
        private System.Windows.Forms.Button btnNewJob;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
