using System.Runtime.InteropServices;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Command object for upgrading a Production database.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("015F47DE-AB51-4AC9-9ADC-7B528E62075A")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IUpgradeProductionDatabaseCommand
    {
        /// <summary>
        /// Initializes the command with a pointer to a GP DataWorkspace.
        /// </summary>
        /// <param name="ipWorkspaceName">A pointer to a GP DataWorkspace.</param>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] IProductionDataWorkspace ipWorkspaceName);
    }
}
