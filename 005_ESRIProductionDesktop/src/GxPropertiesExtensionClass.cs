/*
 * Wraps a native COM extension object, created from the class GUID, that hands out shared
 * production objects. Through read-only getters it exposes a product library, a data repository, a
 * data manager and application properties. It also offers three ways to look up a production
 * database: by workspace name, by workspace, or by workspace plus owner. No state is kept on the
 * managed side; each call returns whatever the native object provides.
 */
namespace ESRI.Production.Desktop
{
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Summary description for GxPropertiesExtensionClass.
/// </summary>
[Guid("F31256D9-90CB-4DF3-ADB8-AF7618C7E529")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport()]
public class GxPropertiesExtensionClass : GxPropertiesExtension, IGxPropertiesExtension, ESRI.Production.Engine.IFrameworkExtension
{
	/// <summary>
	/// Each getter returns an interface pointer wrapped for managed use, and none has a setter.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern ESRI.Production.Engine.IProductLibrary get_ProductLibrary();

	/// <summary>
	/// The data repository getter and the three lookup methods below all return the same
	/// IProductionDatabase interface type.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern ESRI.Production.Engine.IProductionDatabase get_DataRepository();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern ESRI.Production.Engine.IProductionDataManager get_ProductionDataManager();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern ESRI.Production.Engine.IProductionAppProperties get_ApplicationProperties();
      
	/// <summary>
	/// This lookup takes a workspace name rather than an open workspace, passed as an IName
	/// interface pointer.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern ESRI.Production.Engine.IProductionDatabase GetProductionDatabaseByWorkspaceName([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IName ipWorkspaceName);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern ESRI.Production.Engine.IProductionDatabase GetProductionDatabaseByWorkspace([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IWorkspace ipWorkspace);

	/// <summary>
	/// The owner is marshaled as a BSTR next to the workspace pointer. How a null or empty owner is
	/// treated is decided by the native object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern ESRI.Production.Engine.IProductionDatabase GetProductionDatabaseByWorkspaceAndOwner([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IWorkspace ipWorkspace, [In, MarshalAs(UnmanagedType.BStr)] string strOwner);
}
}
