namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    partial class frmServiceJobs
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
            this.lblWorkspace = new System.Windows.Forms.Label();
            this.txtWorkspace = new System.Windows.Forms.TextBox();
            this.btnBrowseWorkspace = new System.Windows.Forms.Button();
            this.lblSession = new System.Windows.Forms.Label();
            this.cmbSession = new System.Windows.Forms.ComboBox();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.txtStartTime = new System.Windows.Forms.TextBox();
            this.rbInterval = new System.Windows.Forms.RadioButton();
            this.cmbInterval = new System.Windows.Forms.ComboBox();
            this.rbOtherInterval = new System.Windows.Forms.RadioButton();
            this.txtOtherInterval = new System.Windows.Forms.TextBox();
            this.chkCheckChangedOnly = new System.Windows.Forms.CheckBox();
            this.chkRunDefaultChecks = new System.Windows.Forms.CheckBox();
            this.lblBatchJobs = new System.Windows.Forms.Label();
            this.tvBatchJobs = new System.Windows.Forms.TreeView();
            this.btnAddBatchJob = new System.Windows.Forms.Button();
            this.btnRemoveBatchJob = new System.Windows.Forms.Button();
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
            // lblWorkspace
            // 
            this.lblWorkspace.AutoSize = true;
            this.lblWorkspace.Location = new System.Drawing.Point(12, 37);
            this.lblWorkspace.Text = "Workspace:";
            this.lblWorkspace.Name = "lblWorkspace";
            // 
            // txtWorkspace
            // 
            this.txtWorkspace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtWorkspace.Location = new System.Drawing.Point(130, 34);
            this.txtWorkspace.Size = new System.Drawing.Size(380, 20);
            this.txtWorkspace.TabIndex = 1;
            this.txtWorkspace.Name = "txtWorkspace";
            this.txtWorkspace.Validated += new System.EventHandler(this.txtWorkspace_Validated);
            // 
            // btnBrowseWorkspace
            // 
            this.btnBrowseWorkspace.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnBrowseWorkspace.Location = new System.Drawing.Point(516, 33);
            this.btnBrowseWorkspace.Size = new System.Drawing.Size(32, 23);
            this.btnBrowseWorkspace.TabIndex = 2;
            this.btnBrowseWorkspace.Text = "...";
            this.btnBrowseWorkspace.Name = "btnBrowseWorkspace";
            this.btnBrowseWorkspace.Click += new System.EventHandler(this.btnBrowseWorkspace_Click);
            // 
            // lblSession
            // 
            this.lblSession.AutoSize = true;
            this.lblSession.Location = new System.Drawing.Point(12, 65);
            this.lblSession.Text = "Session:";
            this.lblSession.Name = "lblSession";
            // 
            // cmbSession
            // 
            this.cmbSession.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbSession.Location = new System.Drawing.Point(130, 62);
            this.cmbSession.Size = new System.Drawing.Size(418, 21);
            this.cmbSession.TabIndex = 3;
            this.cmbSession.Name = "cmbSession";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(12, 93);
            this.lblStartTime.Text = "Start time:";
            this.lblStartTime.Name = "lblStartTime";
            // 
            // txtStartTime
            // 
            this.txtStartTime.Location = new System.Drawing.Point(130, 90);
            this.txtStartTime.Size = new System.Drawing.Size(160, 20);
            this.txtStartTime.TabIndex = 4;
            this.txtStartTime.Name = "txtStartTime";
            // 
            // rbInterval
            // 
            this.rbInterval.AutoSize = true;
            this.rbInterval.Location = new System.Drawing.Point(12, 120);
            this.rbInterval.TabIndex = 5;
            this.rbInterval.Text = "Interval:";
            this.rbInterval.Name = "rbInterval";
            this.rbInterval.CheckedChanged += new System.EventHandler(this.rbInterval_CheckedChanged);
            // 
            // cmbInterval
            // 
            this.cmbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterval.Location = new System.Drawing.Point(130, 118);
            this.cmbInterval.Size = new System.Drawing.Size(160, 21);
            this.cmbInterval.TabIndex = 6;
            this.cmbInterval.Name = "cmbInterval";
            // 
            // rbOtherInterval
            // 
            this.rbOtherInterval.AutoSize = true;
            this.rbOtherInterval.Location = new System.Drawing.Point(12, 148);
            this.rbOtherInterval.TabIndex = 7;
            this.rbOtherInterval.Text = "Other (h:mm):";
            this.rbOtherInterval.Name = "rbOtherInterval";
            this.rbOtherInterval.CheckedChanged += new System.EventHandler(this.rbInterval_CheckedChanged);
            // 
            // txtOtherInterval
            // 
            this.txtOtherInterval.Location = new System.Drawing.Point(130, 146);
            this.txtOtherInterval.Size = new System.Drawing.Size(160, 20);
            this.txtOtherInterval.TabIndex = 8;
            this.txtOtherInterval.Name = "txtOtherInterval";
            // 
            // chkCheckChangedOnly
            // 
            this.chkCheckChangedOnly.AutoSize = true;
            this.chkCheckChangedOnly.Location = new System.Drawing.Point(12, 174);
            this.chkCheckChangedOnly.TabIndex = 9;
            this.chkCheckChangedOnly.Text = "Check changed features only";
            this.chkCheckChangedOnly.Name = "chkCheckChangedOnly";
            // 
            // chkRunDefaultChecks
            // 
            this.chkRunDefaultChecks.AutoSize = true;
            this.chkRunDefaultChecks.Location = new System.Drawing.Point(280, 174);
            this.chkRunDefaultChecks.TabIndex = 10;
            this.chkRunDefaultChecks.Text = "Run default checks from session";
            this.chkRunDefaultChecks.Name = "chkRunDefaultChecks";
            // 
            // lblBatchJobs
            // 
            this.lblBatchJobs.AutoSize = true;
            this.lblBatchJobs.Location = new System.Drawing.Point(12, 202);
            this.lblBatchJobs.Text = ESRI.Production.Reviewer.ReviewerServiceController.Properties.Resources.BatchJobs;
            this.lblBatchJobs.Name = "lblBatchJobs";
            // 
            // tvBatchJobs
            // 
            this.tvBatchJobs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tvBatchJobs.CheckBoxes = true;
            this.tvBatchJobs.HideSelection = false;
            this.tvBatchJobs.Location = new System.Drawing.Point(12, 220);
            this.tvBatchJobs.Size = new System.Drawing.Size(440, 220);
            this.tvBatchJobs.TabIndex = 11;
            this.tvBatchJobs.Name = "tvBatchJobs";
            this.tvBatchJobs.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvBatchJobs_AfterCheck);
            // 
            // btnAddBatchJob
            // 
            this.btnAddBatchJob.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddBatchJob.Location = new System.Drawing.Point(462, 220);
            this.btnAddBatchJob.Size = new System.Drawing.Size(86, 23);
            this.btnAddBatchJob.TabIndex = 12;
            this.btnAddBatchJob.Text = ESRI.Production.Reviewer.ReviewerServiceController.Properties.Resources.AddBatchJob;
            this.btnAddBatchJob.Name = "btnAddBatchJob";
            this.btnAddBatchJob.Click += new System.EventHandler(this.btnAddBatchJob_Click);
            // 
            // btnRemoveBatchJob
            // 
            this.btnRemoveBatchJob.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRemoveBatchJob.Location = new System.Drawing.Point(462, 249);
            this.btnRemoveBatchJob.Size = new System.Drawing.Size(86, 23);
            this.btnRemoveBatchJob.TabIndex = 13;
            this.btnRemoveBatchJob.Text = "Remove";
            this.btnRemoveBatchJob.Name = "btnRemoveBatchJob";
            this.btnRemoveBatchJob.Click += new System.EventHandler(this.btnRemoveBatchJob_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(392, 450);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(473, 450);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 15;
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
            this.toolTip1.SetToolTip(this.btnBrowseWorkspace, ESRI.Production.Reviewer.ReviewerServiceController.Properties.Resources.SelectWorkspace);
            this.toolTip1.SetToolTip(this.btnAddBatchJob, ESRI.Production.Reviewer.ReviewerServiceController.Properties.Resources.SelectBatchJob);
            // 
            // frmServiceJobs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 485);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(480, 420);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Service Job";
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.lblWorkspace);
            this.Controls.Add(this.txtWorkspace);
            this.Controls.Add(this.btnBrowseWorkspace);
            this.Controls.Add(this.lblSession);
            this.Controls.Add(this.cmbSession);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.txtStartTime);
            this.Controls.Add(this.rbInterval);
            this.Controls.Add(this.cmbInterval);
            this.Controls.Add(this.rbOtherInterval);
            this.Controls.Add(this.txtOtherInterval);
            this.Controls.Add(this.chkCheckChangedOnly);
            this.Controls.Add(this.chkRunDefaultChecks);
            this.Controls.Add(this.lblBatchJobs);
            this.Controls.Add(this.tvBatchJobs);
            this.Controls.Add(this.btnAddBatchJob);
            this.Controls.Add(this.btnRemoveBatchJob);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Name = "frmServiceJobs";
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
        private System.Windows.Forms.Label lblWorkspace;
        private System.Windows.Forms.TextBox txtWorkspace;
        private System.Windows.Forms.Button btnBrowseWorkspace;
        private System.Windows.Forms.Label lblSession;
        private System.Windows.Forms.ComboBox cmbSession;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.TextBox txtStartTime;
        private System.Windows.Forms.RadioButton rbInterval;
        private System.Windows.Forms.ComboBox cmbInterval;
        private System.Windows.Forms.RadioButton rbOtherInterval;
        private System.Windows.Forms.TextBox txtOtherInterval;
        private System.Windows.Forms.CheckBox chkCheckChangedOnly;
        private System.Windows.Forms.CheckBox chkRunDefaultChecks;
        private System.Windows.Forms.Label lblBatchJobs;
        private System.Windows.Forms.TreeView tvBatchJobs;
        private System.Windows.Forms.Button btnAddBatchJob;
        private System.Windows.Forms.Button btnRemoveBatchJob;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
