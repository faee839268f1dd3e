using System;
using System.Runtime.InteropServices;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Manages methods used for validation.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CBA7E60D-B645-4C56-8D0C-690DC8C2B94A")]
    public interface IVerifyPropertyPageForm
    {
        /// <summary>
        /// Validates the form.
        /// </summary>
        void ValidateForm();
    }
}
