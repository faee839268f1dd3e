/*
 * Declares a COM dialog for reviewer metadata. Initialize takes a reviewer table row and the
 * application and returns a bool. ShowDialog displays the dialog against a parent window handle,
 * and DisposeForm is a separate call for tearing the form down.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
	[Guid("7821B80E-90A0-4076-BE06-3CC22F7A5E6D"),
	ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
	public interface IRevMetadataEditorDialog
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowDialog([MarshalAs(UnmanagedType.Interface), In] AppRef ipApp, [In] int lngHwnd);

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Initialize([MarshalAs(UnmanagedType.Interface), In] IRevTableRow ipRevTableRow, [MarshalAs(UnmanagedType.Interface), In] AppRef ipApp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DisposeForm();
	}
}
