/*
 * Declares the COM interface of the desktop reviewer extension. It exposes shared objects: the
 * application, the engine extension, table GUI properties, a scratch feature dataset, zoom
 * utilities, the location error viewer and the current batch job. Three of these can also be
 * replaced through setters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
	
	[Guid("3FCB51EC-0E63-4917-B598-F1EB8B286844"),
	ComImport(), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRevExtension
	{
		/// <summary>
		/// DispIds serve only late-bound callers; this IUnknown interface is called by vtable slot,
		/// so declaration order, not DispId, fixes the binding.
		/// </summary>
		[DispId(1610678272)]
		AppRef Application { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1610678273)]
		IRevEngineExtension RevEngineExtension { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// A property with both accessors takes two slots, which is why the DispIds skip 1610678275
		/// after this one and 1610678279 after LocationErrorViewer.
		/// </summary>
		[DispId(1610678274)]
		IRevTableGUIProperties RevTableGUIProperties { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]
			[param: MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(1610678276)]
		IFeatureDataset ScratchDataset { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1610678277)]
		IRevDesktopZoomUtils ZoomUtils { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1610678278)]
		IRevLocationErrViewer LocationErrorViewer { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]
			[param: MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(1610678280)]
		IRevBatchJob CurrentBatchJob { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]
			[param: MarshalAs(UnmanagedType.Interface)] set; }
	}
}
