/*
 * Managed handle for a COM coclass whose one method runs in the native object; ComSourceInterfaces
 * lets managed code subscribe to its IPMEditingEvents callbacks through IPMEditingEvents_Event.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{

	[Guid("4182B48D-39BB-4D78-A6CE-4AC3C4242D50")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	[ComSourceInterfaces(typeof(IPMEditingEvents))]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PMEditingEventManagerClass : PMEditingEventManager, IPMEditingEventManager, IPMEditingEvents_Event
	{
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void FireUpdateTabSelectionChange();
	}
}
