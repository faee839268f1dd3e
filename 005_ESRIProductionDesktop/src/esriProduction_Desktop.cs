/*
 * Declares managed wrappers for COM classes so .NET code can create these desktop production
 * components and call them. Each class is marked ComImport with a fixed Guid, so `new` asks COM to
 * create an object of that class id. Every member is extern with InternalCall and the Runtime code
 * type, so the runtime forwards each call to the matching COM interface and no managed body runs.
 * The command classes share the ICommand surface of read-only properties plus OnCreate and
 * OnClick, and most add Initialize overloads that take a product library; the extension class
 * exposes engine services and database lookups.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.Production.Desktop
{
	/// <summary>
	/// Creatable COM class for a command shown on product nodes. Its Guid is the class id COM uses
	/// on instantiation, so changing it binds to a different registered class or to none.
	/// ClassInterfaceType.None means the class exposes no interface of its own, so late-bound
	/// callers reach members only through the listed interfaces. Its second Initialize overload
	/// takes an IPCatProduct, which matches the product-node menu interface it implements.
	/// </summary>
	[ComImport]
	[Guid("0E6FCA9E-4624-4371-A49A-F8DFC2797086")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ImplementInstancesCommandClass : ImplementInstancesCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNProductNodeMenuCommand, ESRI.Production.Desktop.IImplementInstancesCommand
	{
		#region Properties

		/// <summary>
		/// Read-only getters with no managed body; each read is forwarded to the COM object, so the
		/// value can change between reads and should not be cached on the assumption that it stays
		/// fixed.
		/// </summary>
		public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		/// <summary>
		/// The COM side returns a BSTR, and the marshaler turns it into a managed string, so the
		/// text comes back as a new .NET string on each read.
		/// </summary>
		public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Tooltip { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Message { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		/// <summary>
		/// Plain int returned by value from the COM getter; no conversion is applied on the managed
		/// side.
		/// </summary>
		public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		/// <summary>
		/// The ComAliasName marks this int as an OLE_HANDLE, so it carries a handle value for the
		/// image rather than a managed object.
		/// </summary>
		public virtual extern int Bitmap { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Category { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		#endregion
		#region Methods
		/// <summary>
		/// The hook is marshaled as IDispatch, so the argument passed here must be a COM-visible
		/// object that supports IDispatch, or marshaling fails before the call reaches the command.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnClick();

		/// <summary>
		/// One-argument overload that hands over only the product library; which overload runs is
		/// chosen by C# overload resolution from the argument count and types.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		/// <summary>
		/// Two-argument overload that pairs a catalog product with the library; both are marshaled
		/// as COM interfaces, so each must be an object that implements the named interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatProduct pPCatProduct, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}

	/// <summary>
	/// Creatable COM class for a command shown on instance nodes. It has the same ICommand surface
	/// as the product-node command, but its context-taking Initialize receives an IPCatInstance, in
	/// line with the instance-node menu interface it implements.
	/// </summary>
	[ComImport]
	[Guid("DD951CFE-2F9A-4CE4-8364-F730ED0966F2")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class InstancePropertiesCommandClass : InstancePropertiesCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, ESRI.Production.Desktop.IInstancePropertiesCommand, IPNInstanceNodeMenuCommand
	{
		#region Properties

		public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		/// <summary>
		/// Like Enabled, this getter is forwarded to COM on every read and has no setter in this
		/// wrapper.
		/// </summary>
		public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Tooltip { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Message { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		/// <summary>
		/// Handle value typed as OLE_HANDLE and passed through as an int, the same as in the other
		/// command classes.
		/// </summary>
		public virtual extern int Bitmap { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Category { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		#endregion
		#region Methods
		/// <summary>
		/// Receives the hook as IDispatch, the same as in the other commands.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnClick();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		/// <summary>
		/// Instance-specific overload: the first argument is an IPCatInstance rather than a
		/// product, so callers must pass the catalog object type that matches this command.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatInstance pPCatInstance, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}

	/// <summary>
	/// Creatable COM class with a single operation. DefaultMember("Execute") makes Execute the
	/// default member for late-bound callers that invoke the object without naming a member.
	/// </summary>
	[ComImport]
	[Guid("037AE031-FD3C-4199-A92B-3BD3F4C0F2D3")]
	[ClassInterface(ClassInterfaceType.None)]
	[DefaultMember("Execute")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class MBRCalculatorLiteClass : MBRCalculatorLite, ESRI.Production.Desktop.IMBRCalculatorLite
	{
		#region Methods
		/// <summary>
		/// Takes no arguments and returns nothing, so this wrapper offers no way to pass input to
		/// the call or read its result.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Execute();
		#endregion
	}

	/// <summary>
	/// Creatable COM class for a command shown on generic nodes. Its context-taking Initialize
	/// accepts an IPCatEntry, which matches the generic-node menu interface, instead of a product
	/// or an instance.
	/// </summary>
	[ComImport]
	[Guid("EF7EBE3D-5E32-4BFF-8076-117387B1499E")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ManageFilesCommandClass : ManageFilesCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNGenericNodeMenuCommand, ESRI.Production.Desktop.IManageFilesCommand
	{
		#region Properties

		/// <summary>
		/// Getter forwarded to the COM object on every read; the wrapper declares no setter.
		/// </summary>
		public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Tooltip { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Message { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		/// <summary>
		/// Int returned straight from the COM getter, with no marshaling attribute because an int
		/// needs no conversion.
		/// </summary>
		public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern int Bitmap { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Category { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		#endregion
		#region Methods
		/// <summary>
		/// The hook must support IDispatch, because it is marshaled that way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnClick();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		/// <summary>
		/// Generic-entry overload: it pairs an IPCatEntry with the library, so any catalog entry
		/// that implements IPCatEntry can be passed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatEntry pPCatEntry, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}

	/// <summary>
	/// Creatable COM class for a single-instance command. It implements the instance-node menu
	/// interface, so its Initialize takes an IPCatInstance; the similarly named plural class takes
	/// an IPCatProduct instead, so the two are not interchangeable at the call site.
	/// </summary>
	[ComImport]
	[Guid("B8FCBE11-E51F-4534-94D6-F093337E12F3")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ImplementInstanceCommandClass : ImplementInstanceCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNInstanceNodeMenuCommand, ESRI.Production.Desktop.IImplementInstanceCommand
	{
        #region Properties
		/// <summary>
		/// Forwarded getter with no setter, like the matching property on every command class in
		/// this namespace.
		/// </summary>
		public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Tooltip { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Message { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		/// <summary>
		/// OLE_HANDLE-typed handle value carried as an int.
		/// </summary>
		public virtual extern int Bitmap { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

		public virtual extern string Category { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		#endregion

		#region Methods
		/// <summary>
		/// The hook is marshaled as IDispatch before the call is forwarded.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnClick();

		/// <summary>
		/// Library-only overload, with the same shape as in the other node commands.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		/// <summary>
		/// Takes the catalog instance plus the library, which is the same signature as the
		/// instance-properties command.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatInstance pPCatInstance, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}

    /// <summary>
    /// Creatable COM class that implements only ICommand, so it has no Initialize overloads. From
    /// the managed side, OnCreate is the only entry point shown here that passes it any context.
    /// </summary>
    [ComImport]
    [Guid("60A20C34-3AF2-445F-8CFC-E2E77D11D9FE")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MxPropertiesCommandClass : MxPropertiesCommand, ESRI.ArcGIS.SystemUI.ICommand
    {

        #region Properties

        /// <summary>
        /// Getter forwarded to COM on every read.
        /// </summary>
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern string Tooltip { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern string Message { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Handle value aliased as OLE_HANDLE and returned as an int.
        /// </summary>
        public virtual extern int Bitmap { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern string Category { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        #endregion
        #region Methods

        /// <summary>
        /// Its only input is the hook, marshaled as IDispatch, so anything this command needs from
        /// the host has to come through this argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

        /// <summary>
        /// Parameterless call that is forwarded to the COM object's OnClick.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void OnClick();
        #endregion
    }

    /// <summary>
    /// Creatable COM class that implements both its own extension interface and the engine
    /// framework-extension interface. From managed code it offers read-only access to engine
    /// services and three ways to look up a production database.
    /// </summary>
    [ComImport]
    [Guid("000014B2-C64B-4B53-885F-3F27F660AD8B")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MxPropertiesExtensionClass : MxPropertiesExtension, IMxPropertiesExtension, ESRI.Production.Engine.IFrameworkExtension
    {
        #region Properties

        /// <summary>
        /// Each getter returns a COM interface marshaled as Interface, so callers get a
        /// runtime-callable wrapper over the object the COM side hands back.
        /// </summary>
        public virtual extern ESRI.Production.Engine.IProductLibrary ProductLibrary { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// The DataRepository property is typed as IProductionDatabase, the same interface that the
        /// three lookup methods below return.
        /// </summary>
        public virtual extern ESRI.Production.Engine.IProductionDatabase DataRepository { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern ESRI.Production.Engine.IProductionDataManager ProductionDataManager { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Read-only like the other properties here; the wrapper declares no setters, so these
        /// services cannot be replaced through this class.
        /// </summary>
        public virtual extern ESRI.Production.Engine.IProductionAppProperties ApplicationProperties { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        #endregion
        #region Methods
        /// <summary>
        /// Lookup keyed by an IName for a workspace rather than an opened workspace, so the caller
        /// passes the name object and the result comes back as an IProductionDatabase interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ESRI.Production.Engine.IProductionDatabase GetProductionDatabaseByWorkspaceName([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IName ipWorkspaceName);

        /// <summary>
        /// Lookup keyed by an opened IWorkspace; the argument is marshaled as a COM interface, so
        /// it must be an object that implements IWorkspace.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ESRI.Production.Engine.IProductionDatabase GetProductionDatabaseByWorkspace([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IWorkspace ipWorkspace);

        /// <summary>
        /// Lookup by workspace plus an owner string; the string is marshaled as a BSTR, so the
        /// managed string is converted before the call crosses into COM.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ESRI.Production.Engine.IProductionDatabase GetProductionDatabaseByWorkspaceAndOwner([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IWorkspace ipWorkspace, [In, MarshalAs(UnmanagedType.BStr)] string strOwner);
		#endregion
    }

}
