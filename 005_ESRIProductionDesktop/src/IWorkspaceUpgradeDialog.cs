using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Workspace upgrade Windows Form dialog.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4FC8028D-A31B-42ED-BBC2-20FA8CF5CCD9")]
    public interface IWorkspaceUpgradeDialog : IDialog
    {
        /// <summary>
        /// Indicates whether or not the dialog was canceled.
        /// </summary>
        bool WasCanceled { get; }

        /// <summary>
        /// Populates the dialog and shows it as modal window in the center of the parent window.
        /// </summary>
        /// <param name="Hwnd">Window handle to the parent window.</param>
        void DoModal([System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int Hwnd);

        /// <summary>
        /// Sets and returns the text for the <see cref="IDialog">Dialog</see>.
        /// </summary>
        string DialogText { set; get; }

        /// <summary>
        /// Shows the dialog as modeless window.
        /// </summary>
        void DoModeless();

        /// <summary>
        /// Initializes the interface.
        /// </summary>
        /// <param name="ipWorkspace">Workspace that needs to be updated.</param>
        /// <param name="DialogTitle">Title of the dialog. Defaults to a string resource describing the operation.</param>
        /// <param name="DialogDescription">Descriptive label located on the dialog.</param>
        /// <param name="vbKeywordEnabled">Indicates whether or not the Specify Release page should be shown.</param>
        void Initialize([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWorkspace ipWorkspace, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DialogTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DialogDescription, [System.Runtime.InteropServices.In] bool vbKeywordEnabled);

        /// <summary>
        /// A keyword that configures the given reviewer workspace for a specific release.
        /// </summary>
        string ConfigurationKeyword { get; }
    }
}
