/*
 * Declares the COM contract for a property page form. The form is loaded from an object, writes
 * edits back with Apply, and reports or sets a dirty state. It also shows or hides its window and
 * accepts a page site and a property sheet helper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;

namespace ESRI.Production.Desktop
{
	[Guid("DD7FC60E-19DF-417A-B6E5-C9DCCF36CFFD"),
	ComImport(), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPropertyPageForm
	{
		/// <summary>
		/// The object arrives as a VARIANT, so a COM object or a plain value can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([MarshalAs(UnmanagedType.Struct), In] object pUnknown);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Apply([MarshalAs(UnmanagedType.Struct), In] object pUnknown);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPageSite([MarshalAs(UnmanagedType.Interface), In] IComPropertyPageSite pPageSite);

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetClean();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDirty();

		/// <summary>
		/// DispId 1610678278 is six above 1610678272, which matches WindowHandle's place after the
		/// six methods declared before it.
		/// </summary>
		[DispId(1610678278)]
		int WindowHandle { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowPage();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void HidePage();

		/// <summary>
		/// Passing the helper here lets the page reach IPropertySheetHelper to subscribe to or
		/// publish property changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPropertySheetHelper([MarshalAs(UnmanagedType.Interface), In] IPropertySheetHelper ipPropertySheetHelper);
	}
}
