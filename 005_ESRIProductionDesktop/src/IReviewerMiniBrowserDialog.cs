using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Manages the minibrowser dialog.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AE856DE6-EEA3-4E84-96E5-7FA5A64E8B58")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IReviewerMiniBrowserDialog
    {
        /// <summary>
        /// Opens the minibrowser dialog.
        /// </summary>
        /// <param name="ipApp">The application reference.</param>
        /// <param name="lngHwnd">The handle to the parent window (ArcMap or ArcCatalog).</param>
        void ShowDialog([In, MarshalAs(UnmanagedType.Interface)] AppRef ipApp, [In] int lngHwnd);

        /// <summary>
        /// Initializes the minibrowser dialog by populating it with errors from a Reviewer session.
        /// </summary>
        /// <param name="ipRevErrors">The error enum from a Reviewer session.</param>
        /// <param name="ipApp">The application reference.</param>
        void InitializeError([In, MarshalAs(UnmanagedType.Interface)] IRevResultEnum ipRevErrors, [In, MarshalAs(UnmanagedType.Interface)] AppRef ipApp);

        /// <summary>
        /// Set the application reference.
        /// </summary>
        /// <param name="ipApp">The application reference.</param>
        void InitializeSelectionSet([In, MarshalAs(UnmanagedType.Interface)] AppRef ipApp);
    }
}
