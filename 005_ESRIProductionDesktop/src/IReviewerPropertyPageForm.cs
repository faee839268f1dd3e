using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Manages property page form fields.
    /// </summary>
    [ComImport]
    [Guid("7BC2E642-4D05-4A9A-97E5-03A499FF1A44")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IReviewerPropertyPageForm : IPropertyPageForm
    {
        /// <summary>
        /// Manages the Settings Page Form fields.
        /// </summary>
        /// <param name="pUnknown">A pointer to a COM object from a single item in the property pages' ISet. By default, this is the ISet's first item. When working with rule properties, this is the rule SQL expression and is of type esriGeodatabaseRules.ISQLSyntax.</param>
        void Initialize([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In] object pUnknown);

        /// <summary>
        /// Manages the Settings Page Form fields.
        /// </summary>
        /// <param name="pUnknown">A pointer to a COM object from a single item in the property pages' ISet. By default, this is the ISet's first item. When working with rule properties, this is the rule SQL expression and is of type esriGeodatabaseRules.ISQLSyntax.</param>
        void Apply([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In] object pUnknown);

        /// <summary>
        /// Installs the Windows Form in the property page site.
        /// </summary>
        /// <param name="pPageSite">The property page site.</param>
        void SetPageSite([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] IComPropertyPageSite pPageSite);

        /// <summary>
        /// Indicates whether or not the page on the property page Windows Form is in a "dirty" state.
        /// </summary>
        /// <returns>A <b>true</b> if the page on the Windows Form is dirty, and <b>false</b> if not.</returns>
        bool IsDirty();

        /// <summary>
        /// Provides the "clean" state to the property page form fields, indicating the form page has been fully applied.
        /// </summary>
        void SetClean();

        /// <summary>
        /// Provides the "dirty" state to the property page form fields, indicating the form page has not been fully applied or changes have occurred.
        /// </summary>
        void SetDirty();
        /// <summary>
        /// A handle to the window of the Windows Form on the active settings page.
        /// </summary>
        int WindowHandle { get; }

        /// <summary>
        /// Sets form visibility to on.
        /// </summary>
        void ShowPage();

        /// <summary>
        /// Sets form visibility to off.
        /// </summary>
        void HidePage();

        /// <summary>
        /// Sets the property sheet helper.
        /// </summary>
        /// <param name="ipPropertySheetHelper">A pointer to the property sheet helper.</param>
        void SetPropertySheetHelper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPropertySheetHelper ipPropertySheetHelper);

        /// <summary>
        /// Returns the check configuration.
        /// </summary>
        /// <returns>The check configuration.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.Production.Engine.IRevCheckConfig GetRevCheckConfig();

        /// <summary>
        /// Prepares the check configuration.
        /// </summary>
        /// <param name="ipRevCheckConfig">The configuration.</param>
        void ParseRevCheckConfig([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IRevCheckConfig ipRevCheckConfig);

        /// <summary>
        /// Indicates whether or not the current form has a valid configuration.
        /// </summary>
        /// <returns>A <b>true</b> if the form has a valid configuration, and <b>false</b> if not.</returns>
        bool IsValidConfig();
    }
}
