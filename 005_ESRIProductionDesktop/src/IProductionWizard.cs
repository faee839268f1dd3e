/*
 * Declares the COM interface that shows a native wizard for an application reference and returns
 * the result as a raw IUnknown object; calls bind by vtable slot, so member order matters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;

namespace ESRI.Production.Desktop
{
	[Guid("01A59765-03DD-4B73-A084-514A9506514C"), ComImport(),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
	public interface IProductionWizard
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object Show([In, MarshalAs(UnmanagedType.Interface)] AppRef ipApp);
	}
}
