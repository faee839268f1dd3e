using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Represents a Reviewer error selection dialog.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C16306CA-5846-42EA-85D2-B50E96E18F0F")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IRevSelectionDialog : IDialog
    {
        /// <summary>
        /// Indicates whether or not the dialog was discarded (either by closing the dialog or clicking Cancel).
        /// </summary>
        bool WasCanceled { get; }

        /// <summary>
        /// Populates the dialog and shows it as a modal window in the center of the parent window.
        /// </summary>
        /// <param name="Hwnd">Window handle to the parent window.</param>
        void DoModal([ComAliasName("stdole.OLE_HANDLE"), In] int Hwnd);

        /// <summary>
        /// Sets and returns the text for the Dialog Title.
        /// </summary>
        string DialogText { set; get; }

        /// <summary>
        /// Shows the dialog as modeless window.
        /// </summary>       
        void DoModeless();

        /// <summary>
        /// Provides a handle to the filter set from the FilterSet property dialog.
        /// </summary>
        IRevResourceFilterSet FilterSet { get; }

        /// <summary>
        /// Provides a handle to the user interface selection options.
        /// </summary>
        reviewerFeaturesSelection UserSelection { get; }

        /// <summary>
        /// Provides a handle to the current active data frame extent.
        /// </summary>
        IEnvelope CurrentExtent { get; }

        /// <summary>
        /// Initializes the Reviewer error management dialog.
        /// </summary>
        /// <param name="ipResources">Contains the Reviewer resources.</param>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] IRevResourceCollection ipResources);
    }
}
