/*
 * Exposes a creatable COM helper for reviewer check property pages through three extern stubs.
 * Initialize and Apply take the target object as a raw IUnknown pointer. FormValidate returns a
 * bool for whether the form's input passes.
 */
namespace ESRI.Production.Desktop
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    
    [Guid("2E35DF5C-0F35-4860-808F-A8E7DE821926")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ReviewerCheckPropertyPageHelperClass : ReviewerCheckPropertyPageHelper, IReviewerCheckPropertyPageHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.IUnknown), In()] object ipUnknown);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Apply([MarshalAs(UnmanagedType.IUnknown), In()] object ipUnknown);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool FormValidate();
    }
}
