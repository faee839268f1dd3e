using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ESRI.Production.Reviewer.ReviewerServiceController
{
  partial class frmSysTrayForm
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysTrayForm));
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.timerBalloonTip = new System.Windows.Forms.Timer(this.components);
      this.mnuContext = new ESRI.Production.Reviewer.WinCommon.Components.IconContextMenu();
      this.mnuItemServiceJobs = new ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem();
      this.mnuItemShowController = new ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem();
      this.menuItem2 = new ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem();
      this.mnuItemStatus = new ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem();
      this.mnuItemService = new ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem();
      this.mnuItem3 = new ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem();
      this.mnuItemExit = new ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem();
      this.SuspendLayout();

      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "ControllerIcon.ico");
      this.imageList1.Images.SetKeyName(1, "ArcWebAccount.bmp");
      this.imageList1.Images.SetKeyName(2, "ServiceController.ico");
      this.imageList1.Images.SetKeyName(3, "ServiceConfig.ico");
      this.imageList1.Images.SetKeyName(4, "ServiceJobs.ICO");
      this.imageList1.Images.SetKeyName(5, "Status.ico");
      this.imageList1.Images.SetKeyName(6, "Service.ico");
      // 
      // timerBalloonTip
      // 
      this.timerBalloonTip.Tick += new System.EventHandler(this.timerBalloonTip_Tick);
      // 
      // mnuContext
      // 
      this.mnuContext.IconImageList = this.imageList1;
      this.mnuContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuItemServiceJobs,
            this.mnuItemShowController,
            this.menuItem2,
            this.mnuItemStatus,
            this.mnuItemService,
            this.mnuItem3,
            this.mnuItemExit});
      // 
      // mnuItemServiceJobs
      // 
      this.mnuItemServiceJobs.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
      this.mnuItemServiceJobs.IconIndex = -1;
      this.mnuItemServiceJobs.Index = 0;
      this.mnuItemServiceJobs.OwnerDraw = true;
      this.mnuItemServiceJobs.Tag = "";
      resources.ApplyResources(this.mnuItemServiceJobs, "mnuItemServiceJobs");
      // 
      // mnuItemShowController
      // 
      this.mnuItemShowController.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
      this.mnuItemShowController.IconIndex = -1;
      this.mnuItemShowController.Index = 1;
      this.mnuItemShowController.OwnerDraw = true;
      this.mnuItemShowController.Tag = "";
      resources.ApplyResources(this.mnuItemShowController, "mnuItemShowController");
      // 
      // menuItem2
      // 
      this.menuItem2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
      this.menuItem2.IconIndex = -1;
      this.menuItem2.Index = 2;
      this.menuItem2.OwnerDraw = true;
      this.menuItem2.Tag = "";
      resources.ApplyResources(this.menuItem2, "menuItem2");
      // 
      // mnuItemStatus
      // 
      this.mnuItemStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
      this.mnuItemStatus.IconIndex = -1;
      this.mnuItemStatus.Index = 3;
      this.mnuItemStatus.OwnerDraw = true;
      this.mnuItemStatus.Tag = "";
      resources.ApplyResources(this.mnuItemStatus, "mnuItemStatus");
      // 
      // mnuItemService
      // 
      this.mnuItemService.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
      this.mnuItemService.IconIndex = -1;
      this.mnuItemService.Index = 4;
      this.mnuItemService.OwnerDraw = true;
      this.mnuItemService.Tag = "";
      resources.ApplyResources(this.mnuItemService, "mnuItemService");
      // 
      // mnuItem3
      // 
      this.mnuItem3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
      this.mnuItem3.IconIndex = -1;
      this.mnuItem3.Index = 5;
      this.mnuItem3.OwnerDraw = true;
      this.mnuItem3.Tag = "";
      resources.ApplyResources(this.mnuItem3, "mnuItem3");
      // 
      // mnuItemExit
      // 
      this.mnuItemExit.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
      this.mnuItemExit.IconIndex = -1;
      this.mnuItemExit.Index = 6;
      this.mnuItemExit.OwnerDraw = true;
      this.mnuItemExit.Tag = "";
      resources.ApplyResources(this.mnuItemExit, "mnuItemExit");
      // 
      // frmSysTrayForm
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "frmSysTrayForm";
      this.ShowInTaskbar = false;
      this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
      this.Load += new System.EventHandler(this.frmSysTrayForm_Load);
      this.Shown += new EventHandler(this.frmSysTrayForm_Shown);
      this.ResumeLayout(false);
    }
    private ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem mnuItem3;
    private ESRI.Production.Reviewer.WinCommon.Components.IconContextMenu mnuContext;
    private ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem mnuItemService;
    private ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem mnuItemStatus;
    private ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem mnuItemServiceJobs;
    private ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem mnuItemExit;
    private ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem menuItem2;
    private ESRI.Production.Reviewer.WinCommon.Components.IconMenuItem mnuItemShowController;
    private ImageList imageList1;
    private System.Windows.Forms.Timer timerBalloonTip;
    #endregion
  }
}
