/*
 * Extends the engine dialog interface for a dialog that hosts one COM property page. COM interop
 * interfaces do not share vtable slots with their .NET base, so the inherited members are declared
 * again here with new. The native vtable is matched by order, so members must not be reordered.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;

namespace ESRI.Production.Desktop
{
	
	[Guid("6D77453A-0BF3-44F4-B023-3CC81890497F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	ComImport(), TypeLibType((short)(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible))]
	public interface IPropertyPageDialog : ESRI.Production.Engine.IDialog
	{
		[DispId(1610678272)]
		new bool WasCanceled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Hwnd is the parent window handle, passed as a 32-bit OLE_HANDLE.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void DoModal([In, ComAliasName("stdole.OLE_HANDLE")] int Hwnd);
		[DispId(1610678274)]
		string DialogText { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void DoModeless();
		/// <summary>
		/// PropertyPage's DispId starts a new range, apart from the members numbered from
		/// 1610678272.
		/// </summary>
		[DispId(1610743808)]
		IComPropertyPage PropertyPage { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
	}
}
