using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;
using ESRI.Production.Engine;


namespace ESRI.Production.Desktop
{
	/// <summary>
	/// ComImport coclass for the database configuration command; also implements ICommandSubType,
	/// so one registration may show up as several menu entries.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1C3E7BAD-F627-40A1-9649-2473D69D3A96")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ProductionDBConfigureCommandClass : ProductionDBConfigureCommand, ICommand, ICommandSubType, ICommandInitialize, IPNMenuCommand, ISupportErrorInfo
	{
		/// <summary>
		/// These getters follow the ICommand vtable order; reordering or changing types would break
		/// calls from the native host.
		/// </summary>
		public virtual extern bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern bool Checked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Caption is a BSTR converted to a managed string on return.
		/// </summary>
		public virtual extern string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Tooltip
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Message
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string HelpFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// HelpContextID pairs with HelpFile; both come from the native object unchanged.
		/// </summary>
		public virtual extern int HelpContextID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// OLE_HANDLE for the command image, exposed as int; do not treat it as a numeric value.
		/// </summary>
		public virtual extern int Bitmap
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
			get;
		}

		/// <summary>
		/// Category strings are returned as BSTR and converted by the interop layer.
		/// </summary>
		public virtual extern string Category
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Occurs when this command is created.
		/// </summary>
		/// <param name="Hook">Instance of the application.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In] [MarshalAs(UnmanagedType.IDispatch)] object Hook);

		/// <summary>
		/// Occurs when this command is clicked.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();

		#region ICommandSubType Members

		/// <summary>
		/// Occurs when the wizard needs the SubType based on the selected index from GetCount.
		/// </summary>
		/// <param name="SubType">Index of the wizard set by the container.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSubType([In] int SubType);

		/// <summary>
		/// Gets the number of wizards defined by the command.
		/// </summary>
		/// <returns>The number of wizards defined by the command.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetCount();

		#endregion

		#region ICommandInitialize Members

		/// <summary>
		/// Initialize the command.
		/// </summary>
		/// <param name="pUnknown">The object that owns this command.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In] [MarshalAs(UnmanagedType.IUnknown)] object pUnknown);

		/// <summary>
		/// Initializes necessary parameters for the command.
		/// </summary>
		/// <param name="ipProductLibrary">Instance of the product library.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In] [MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);

		#endregion

		/// <summary>
		/// ISupportErrorInfo lets COM callers ask whether an interface reports rich error
		/// information; the Guid is passed by reference to match the native signature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
	}
}
