/*
 * Wraps a COM-creatable configure command that can stand for several commands at once. Through
 * ICommandSubType, a subtype number selects which variant the getters and OnClick describe. It can
 * be given context in two ways, from a plain IUnknown or from a product library, through
 * ICommandInitialize. ISupportErrorInfo reports which interfaces supply rich error information.
 * Every member is an extern InternalCall forwarded to the COM object, which holds the selected
 * subtype and the library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Desktop{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("FC58BD59-BB17-4F85-9A0B-1FD0D182A5AB")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ProductLibraryConfigureCommandClass : ProductLibraryConfigureCommand, ESRI.ArcGIS.SystemUI.ICommand, ESRI.ArcGIS.SystemUI.ICommandSubType, ICommandInitialize, IPNMenuCommand, ISupportErrorInfo 
	{

		#region ICommand Members

		public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		
		public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)][return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] get; }
		
		public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();
		#endregion
		#region ICommandSubType Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSubType([In] int SubType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetCount();
		#endregion
		#region ICommandInitialize Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.IUnknown)] object pUnknown);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
		#region ISupportErrorInfo Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
		#endregion
	}
}
