/*
 * Lets a user pick a geodatabase workspace in a modal catalog dialog owned by a given window
 * handle, opens it, and remembers the last one opened successfully. Open returns the workspace or
 * null. LastWorkspace keeps the earlier result when a later browse is cancelled or fails, and
 * Dispose drops that reference.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using System.Runtime.InteropServices;
using ESRI.Production.Reviewer.Utilities;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.DataCommon;

namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    public class GDBBrowseForWorkspace : ESRI.Production.Reviewer.Common.DisposableObject
    {
        /// <summary>
        /// Set only by a successful Open, so it still holds the earlier workspace after a cancel or
        /// a failed open.
        /// </summary>
        private ESRI.ArcGIS.Geodatabase.IWorkspace mipLastWks = null;
        private IntPtr mParentHandle = IntPtr.Zero;

        public GDBBrowseForWorkspace(IntPtr parentHandle)
        {
            mParentHandle = parentHandle;
        }
        public ESRI.ArcGIS.Geodatabase.IWorkspace LastWorkspace{
            get{return mipLastWks;}
        }
        public ESRI.ArcGIS.Geodatabase.IWorkspace Open(string dialogTitle)
        {
            IGxDialog pGxDlg = new GxDialogClass();
            ESRI.ArcGIS.Catalog.IEnumGxObject pEnumObj = null;

            pGxDlg.ObjectFilter = new GxFilterWorkspacesClass();
            pGxDlg.Title = dialogTitle;

            // A cancelled dialog, or one that returns no selection, yields null without touching
            // the remembered workspace.
            if (!pGxDlg.DoModalOpen(mParentHandle.ToInt32(), out pEnumObj) || pEnumObj == null)
                return null;

            // Only the first selected object is opened; any further selections are ignored.
            IGxObject pGxObject = pEnumObj.Next();
            ESRI.ArcGIS.Geodatabase.IWorkspace pWks = null;

            if (pGxObject != null)
            {
                 try
                {
                    ESRI.ArcGIS.esriSystem.IName name = pGxObject.InternalObjectName;
                    // If the opened name is not a workspace, the cast gives null, which is
                    // returned and not remembered.
                    pWks = name.Open() as ESRI.ArcGIS.Geodatabase.IWorkspace;
                }
                catch(COMException ex)
                {
                    // A COM failure while opening is logged and turned into a null result instead
                    // of propagating.
                    PLTSLogger.Trace(ex,"Arcobjects exception:");
                    pWks = null;
                }
                finally
                {
                    if (pWks != null)
                    {
                        this.mipLastWks = pWks;
                    }
                }
                
            }
            return pWks;
        }
	    protected override void Dispose(bool disposing)
		{
			// If you need thread safety, use a lock around these  
			// operations, as well as in your methods that use the resource.
			// finished with object
			if (disposing)
			{
				if (!this.mbIsDisposed)
				{
					// Clean up any managed resources, including wrapped object ref.
					this.mipLastWks = null;
				}
			}
			base.Dispose(disposing);
		}

    }
}
