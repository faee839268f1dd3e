/*
 * Wraps a COM-creatable product library browser whose single call, DoModal, shows it as a modal
 * window over a given owner window handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.Production.Desktop{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("D096FD94-C26F-4328-9FEF-309ECD7C4BBD")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ProductLibraryBrowserClass : ProductLibraryBrowser, IProductLibraryBrowser 
	{

		#region IProductLibraryBrowser Members
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DoModal([In, ComAliasName("stdole.OLE_HANDLE")] int hWnd);
		#endregion
	}
}
