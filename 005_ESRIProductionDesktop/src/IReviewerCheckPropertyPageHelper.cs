using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Represents an object that can supply a custom UI used to configure parameter values for a check on a reviewer batch job.
    /// </summary>
    [ComImport]
    [Guid("B2F8792A-B4DD-44E5-BF8D-CC1CA487945D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IReviewerCheckPropertyPageHelper
    {
        /// <summary>
        /// Initializes the interface object.
        /// </summary>
        /// <param name="ipUnknown">An interface representing the configuration on the check being edited (IReviewerConfigCheckItem).</param>
        void Initialize([In, MarshalAs(UnmanagedType.IUnknown)] object ipUnknown);

        /// <summary>
        /// Applies the parameter values to the configuration.
        /// </summary>
        /// <param name="ipUnknown">An interface representing the configuration on the check being edited (IReviewerConfigCheckItem).</param>
        void Apply([In, MarshalAs(UnmanagedType.IUnknown)] object ipUnknown);

        /// <summary>
        /// Indicates whether or not the configuration interface is ready to continue.
        /// </summary>
        /// <returns>Whether or not the editor is finished validating the editor before continuing.</returns>
        bool FormValidate();
    }
}
