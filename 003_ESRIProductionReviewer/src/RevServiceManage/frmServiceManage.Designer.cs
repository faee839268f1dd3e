namespace ESRI.Production.Reviewer.RevServiceManage
{
    partial class frmServiceManage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServiceManage));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.Play = new System.Windows.Forms.ToolStripButton();
            this.Stop = new System.Windows.Forms.ToolStripButton();
            this.Restart = new System.Windows.Forms.ToolStripButton();
            this.CustomCommands = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuServiceProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpoolConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearJobStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRunServiceJobNow = new System.Windows.Forms.ToolStripMenuItem();
            this.lvServiceInfo = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chDesc = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.lblStatus = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Play,
            this.Stop,
            this.Restart,
            this.CustomCommands});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // Play
            // 
            this.Play.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Play.Image = global::ESRI.Production.Reviewer.ReviewerServiceControllerLibrary.RevServiceManage.ResourceString.PlayHS;
            resources.ApplyResources(this.Play, "Play");
            this.Play.Name = "Play";
            this.Play.Click += new System.EventHandler(this.Play_Click);
            // 
            // Stop
            // 
            this.Stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Stop.Image = global::ESRI.Production.Reviewer.ReviewerServiceControllerLibrary.RevServiceManage.ResourceString.StopHS;
            resources.ApplyResources(this.Stop, "Stop");
            this.Stop.Name = "Stop";
            this.Stop.Click += new System.EventHandler(this.Stop_Click);
            // 
            // Restart
            // 
            this.Restart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Restart.Image = global::ESRI.Production.Reviewer.ReviewerServiceControllerLibrary.RevServiceManage.ResourceString.RestartHS;
            resources.ApplyResources(this.Restart, "Restart");
            this.Restart.Name = "Restart";
            this.Restart.Click += new System.EventHandler(this.Restart_Click);
            // 
            // CustomCommands
            // 
            this.CustomCommands.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomCommands.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuServiceProperties,
            this.mnuSpoolConfiguration,
            this.mnuClearJobStatus,
            this.mnuRunServiceJobNow});
            this.CustomCommands.Image = global::ESRI.Production.Reviewer.ReviewerServiceControllerLibrary.RevServiceManage.ResourceString.triangle;
            resources.ApplyResources(this.CustomCommands, "CustomCommands");
            this.CustomCommands.Name = "CustomCommands";
            // 
            // mnuServiceProperties
            // 
            this.mnuServiceProperties.Name = "mnuServiceProperties";
            resources.ApplyResources(this.mnuServiceProperties, "mnuServiceProperties");
            this.mnuServiceProperties.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mnuSpoolConfiguration
            // 
            this.mnuSpoolConfiguration.Name = "mnuSpoolConfiguration";
            resources.ApplyResources(this.mnuSpoolConfiguration, "mnuSpoolConfiguration");
            this.mnuSpoolConfiguration.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mnuClearJobStatus
            // 
            this.mnuClearJobStatus.Name = "mnuClearJobStatus";
            resources.ApplyResources(this.mnuClearJobStatus, "mnuClearJobStatus");
            this.mnuClearJobStatus.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mnuRunServiceJobNow
            // 
            this.mnuRunServiceJobNow.Name = "mnuRunServiceJobNow";
            resources.ApplyResources(this.mnuRunServiceJobNow, "mnuRunServiceJobNow");
            this.mnuRunServiceJobNow.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // lvServiceInfo
            // 
            resources.ApplyResources(this.lvServiceInfo, "lvServiceInfo");
            this.lvServiceInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chDesc,
            this.chStatus});
            this.lvServiceInfo.Name = "lvServiceInfo";
            this.lvServiceInfo.UseCompatibleStateImageBehavior = false;
            this.lvServiceInfo.View = System.Windows.Forms.View.Details;
            this.lvServiceInfo.SelectedIndexChanged += new System.EventHandler(this.lvServiceInfo_SelectedIndexChanged);
            // 
            // chName
            // 
            resources.ApplyResources(this.chName, "chName");
            // 
            // chDesc
            // 
            resources.ApplyResources(this.chDesc, "chDesc");
            // 
            // chStatus
            // 
            resources.ApplyResources(this.chStatus, "chStatus");
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // frmServiceManage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lvServiceInfo);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmServiceManage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.frmServiceControl_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton Play;
        private System.Windows.Forms.ToolStripButton Stop;
        private System.Windows.Forms.ToolStripButton Restart;
        private System.Windows.Forms.ToolStripDropDownButton CustomCommands;
        private System.Windows.Forms.ToolStripMenuItem mnuServiceProperties;
        private System.Windows.Forms.ToolStripMenuItem mnuSpoolConfiguration;
        private System.Windows.Forms.ToolStripMenuItem mnuClearJobStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuRunServiceJobNow;
        private System.Windows.Forms.ListView lvServiceInfo;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chDesc;
        private System.Windows.Forms.ColumnHeader chStatus;
    }
}
