/*
 * Lets .NET code create and call six COM classes from the production desktop library through
 * managed proxy types. Each class is marked ComImport with a class identifier, so creating it with
 * new asks COM for that object. Each extern InternalCall method has no managed body; the runtime
 * forwards the call to the matching method on the COM object's interface. Five classes follow the
 * ArcGIS ICommand shape and add menu interfaces for product, series or class nodes, and the last
 * wraps a dialog set up with an application reference.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// TypeLibType value 2 is the creatable flag, and ClassInterface value 0 is
    /// ClassInterfaceType.None, so no extra class interface is generated and callers reach members
    /// only through the interfaces listed here. Because the type is ComImport, every method must
    /// stay extern; C# rejects a method body in such a class.
    /// </summary>
    [TypeLibType((short) 2)]
    [ClassInterface((short) 0)]
    [ComImport]
    [Guid("CFAED414-9F9A-443C-B825-7A885B9E2F69")]
    public class CheckInCommandClass : ICheckInCommand, CheckInCommand, ICommand, IProductBatchCommand, IPNMenuCommand, IPNProductNodeMenuCommand
    {
        /// <summary>
        /// Methods with a get_ prefix are COM property getters exposed as plain methods. The BStr
        /// return marshalling copies the native string into a managed string, and the marshaller
        /// then releases the native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Name();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Caption();

        /// <summary>
        /// The hook is marshalled as an IDispatch pointer rather than a typed interface, so the
        /// call carries only an automation reference to whatever host object is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Enabled();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Message();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tooltip();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Category();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_HelpFile();

        /// <summary>
        /// The bitmap comes back as a 32-bit integer. ComAliasName records that the type library
        /// treats it as an OLE_HANDLE, so the value is a handle and not a managed image; callers
        /// must turn it into an image themselves.
        /// </summary>
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Bitmap();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContextID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Checked();

        /// <summary>
        /// Takes a whole product collection. By contrast, the Initialize overloads below take
        /// either one product with its library, or the library alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeBatchCommand([In, MarshalAs(UnmanagedType.Interface)] IPCatProductCollection pPCatProductColl);

        /// <summary>
        /// The two Initialize overloads share a name, and C# chooses between them by argument
        /// count, so Initialize(library) and Initialize(product, library) bind to different
        /// interface methods. Each argument is marshalled as an interface pointer, so a null
        /// argument reaches the COM side as a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IPCatProduct pPCatProduct, [In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);
    }

    /// <summary>
    /// Has the same command members as the check-in class above, but implements the series-node
    /// menu interface instead of the product-node and batch interfaces. For that reason it has no
    /// InitializeBatchCommand.
    /// </summary>
    [TypeLibType((short) 2)]
    [ClassInterface((short) 0)]
    [ComImport]
    [Guid("34CF0060-CA84-4FE8-BB19-B83F2A1FB8DC")]
    public class CheckInSeriesTemplateCommandClass : ICheckInSeriesTemplateCommand, CheckInSeriesTemplateCommand, ICommand, IPNMenuCommand, IPNSeriesNodeMenuCommand
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Name();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Caption();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Enabled();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Message();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tooltip();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Category();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_HelpFile();

        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Bitmap();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContextID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Checked();

        /// <summary>
        /// The two-argument overload pairs a series with the library, where the product-node
        /// classes pair a single product with the library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IPCatSeries pPCatSeries, [In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);
    }

    /// <summary>
    /// Targets class nodes through IPNClassNodeMenuCommand. Like the series classes, it has no
    /// batch initializer.
    /// </summary>
    [TypeLibType((short) 2)]
    [ComImport]
    [ClassInterface((short) 0)]
    [Guid("1F33C557-96FE-4746-9929-F13DBC41C207")]
    public class CheckOutClassTemplateCommandClass : ICheckOutClassTemplateCommand, CheckOutClassTemplateCommand, ICommand, IPNClassNodeMenuCommand, IPNMenuCommand
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Name();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Caption();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Enabled();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Message();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tooltip();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Category();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_HelpFile();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        public virtual extern int get_Bitmap();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContextID();

        /// <summary>
        /// The two-argument overload here takes a class object with the library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IPCatClass pPCatClass, [In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);

        /// <summary>
        /// get_Checked is declared after the Initialize overloads in this class but before them in
        /// the others. The order does not matter, because each extern method is matched to an
        /// interface method by name and signature, not by its position in the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Checked();
    }

    /// <summary>
    /// Implements the same interface set as the check-in product command, including
    /// IProductBatchCommand, so code written against those interfaces can take either class.
    /// </summary>
    [TypeLibType((short) 2)]
    [ClassInterface((short) 0)]
    [ComImport]
    [Guid("E5DBE9C6-D14A-4F2A-8D59-4445D3EF974A")]
    public class CheckOutCommandClass : ICheckOutCommand, CheckOutCommand, ICommand, IProductBatchCommand, IPNMenuCommand, IPNProductNodeMenuCommand
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Name();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Caption();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Enabled();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Message();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tooltip();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Category();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_HelpFile();

        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Bitmap();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContextID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Checked();

        /// <summary>
        /// As in the check-in class, the collection initializer is a separate entry point from the
        /// single-product Initialize overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeBatchCommand([In, MarshalAs(UnmanagedType.Interface)] IPCatProductCollection pPCatProductColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IPCatProduct pPCatProduct, [In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);
    }

    /// <summary>
    /// The series-node counterpart of the check-out product command, with the same interface set as
    /// the series check-in class. The different attribute order has no effect on behaviour.
    /// </summary>
    [Guid("3BA48157-B384-431A-B69C-DE2FB75FF73B")]
    [ClassInterface((short) 0)]
    [TypeLibType((short) 2)]
    [ComImport]
    public class CheckOutSeriesTemplateCommandClass : ICheckOutSeriesTemplateCommand, CheckOutSeriesTemplateCommand,
                                                 ICommand, IPNMenuCommand, IPNSeriesNodeMenuCommand
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Name();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Caption();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Enabled();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Message();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tooltip();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Category();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_HelpFile();

        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Bitmap();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContextID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Checked();

        /// <summary>
        /// Here the MarshalAs and In attributes are written in the other order, which changes
        /// nothing. The series and library still travel as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In] IPCatSeries pPCatSeries,
                                              [MarshalAs(UnmanagedType.Interface), In] IProductLibrary ipProductLibrary);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In] IProductLibrary ipProductLibrary);
    }

    /// <summary>
    /// Implements only its own dialog interface and coclass interface, not ICommand, so it cannot
    /// be placed on a toolbar or menu as a command.
    /// </summary>
    [Guid("E66C994C-7E51-49DF-9C16-2A01AF4375C5")]
    [ClassInterface((short) 0)]
    [TypeLibType((short) 2)]
    [ComImport]
    public class ChooseWriteLocationDialogClass : IChooseWriteLocationDialog, ChooseWriteLocationDialog
    {
        /// <summary>
        /// The application reference is passed as an interface pointer; this is the dialog's only
        /// declared method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] AppRef ipApp);
    }
}
