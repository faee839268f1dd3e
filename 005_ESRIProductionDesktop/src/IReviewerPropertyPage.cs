using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Represents a property page in a Windows Form.
    /// </summary>
    [ComImport]
    [Guid("23F90CE6-C3E9-49B7-BE90-4F45C3E61735")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReviewerPropertyPage : IComPropertyPage
    {
        /// <summary>
        /// A descriptive title specific to a particular property page.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Identifies the priority of the page.
        /// </summary>
        int Priority { get; set; }

        /// <summary>
        /// The width of the property page.
        /// </summary>
        int Width { get; }

        /// <summary>
        /// The height of the property page.
        /// </summary>
        int Height { get; }

        /// <summary>
        /// The parent to a property page session.
        /// </summary>
        IComPropertyPageSite PageSite { set; }

        /// <summary>
        /// Indicates whether or not input changes have been made to the page.
        /// </summary>
        bool IsPageDirty { get; }

        /// <summary>
        /// Path to a custom help file.
        /// </summary>
        string HelpFile { get; }

        /// <summary>
        /// Provides the ability to retrieve the page content help via the context ID. 
        /// </summary>
        /// <param name="controlID">A ControlID.</param>
        /// <returns>The context ID.</returns>
        [System.Runtime.CompilerServices.IndexerName("HelpContextID")]
        int this[[In] int controlID] { get; }

        /// <summary>
        /// Activates the current properties page.
        /// </summary>
        /// <returns>The window handle of the current property page.</returns>
        [return: System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        int Activate();

        /// <summary>
        /// Deactivates the current properties page.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Indicates whether or not the property page applies to the objects from the current properties page site.
        /// </summary>
        /// <param name="objects">The objects being applied to this page.</param>
        /// <returns>A <b>true</b> if the property page applies to the objects, and <b>false</b> if not.</returns>
        bool Applies([In, MarshalAs(UnmanagedType.Interface)] ISet objects);

        /// <summary>
        /// Applies the changed property page settings to the objects represented by the property page sites.
        /// </summary>
        /// <param name="objects">The objects being applied to this page.</param>
        void SetObjects([In, MarshalAs(UnmanagedType.Interface)] ISet objects);

        /// <summary>
        /// Called only when needed.
        /// </summary>
        void Show();

        /// <summary>
        /// Called when the Property window is being removed from visibility.
        /// </summary>
        void Hide();

        /// <summary>
        /// Applies the changed property page settings to the objects represented by the property page sites.
        /// </summary>
        void Apply();

        /// <summary>
        /// Closes the current page via the invoke method.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Indicates whether or not the page has a valid configuration.
        /// </summary>
        /// <returns>A <b>true</b> if the configuration is valid, and <b>false</b> if not.</returns>
        bool IsValidConfig();
    }
}
