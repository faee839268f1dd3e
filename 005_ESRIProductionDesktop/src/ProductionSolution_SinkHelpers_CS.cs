/*
 * Event sink classes that each implement one event interface and pass every callback they declare
 * on to a matching public delegate field. A callback does nothing when its field is null, so
 * callers subscribe by assigning a delegate and unsubscribe by setting it back to null. Each class
 * also carries an int cookie field that the code here only ever sets to 0. Three of the classes
 * declare no callbacks at all and hold only that cookie.
 */
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.Production.Engine;
using ESRI.Production;
using ESRI.ArcGIS.Catalog;


namespace ESRI.Production.Desktop
{
	/// <summary>
	/// ClassInterfaceType.None stops a class interface from being generated, so COM clients reach
	/// the object only through the event interface it implements, and FHidden marks the type as
	/// hidden in the type library.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
 	public sealed class IComPropertySheetEvents_SinkHelper: IComPropertySheetEvents
	{
		/// <summary>
		/// Called by OnApply when it is set; null means nobody is listening and OnApply returns
		/// without doing anything.
		/// </summary>
		public IComPropertySheetEvents_OnApplyEventHandler m_OnApplyDelegate;
		/// <summary>
		/// Cookie slot; this class only sets it, in the constructor, to 0.
		/// </summary>
		public int m_dwCookie;
		public void OnApply()
		{
			// The field is read once into a local so the null check and the call use the same
			// delegate, even if another thread clears the field between them.
			IComPropertySheetEvents_OnApplyEventHandler onApplyHandler = m_OnApplyDelegate;
			if (onApplyHandler != null)
			{
				onApplyHandler();
			}
		}
		///<summary>Creates a new instance of the IComPropertySheetEvents_SinkHelper class</summary>
		internal IComPropertySheetEvents_SinkHelper()	
		{
			// Both assignments repeat the default field values (0 and null), so a new sink
			// forwards nothing until a delegate is assigned.
			m_dwCookie = 0;
			m_OnApplyDelegate = null;
		}
	}
	/// <summary>
	/// The class declares no callback methods and no delegate fields; it holds only the cookie.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
 	public sealed class IProductionPageLayoutEvents_SinkHelper: IProductionPageLayoutEvents
	{
		public int m_dwCookie;
		///<summary>Creates a new instance of the IProductionPageLayoutEvents_SinkHelper class</summary>
		internal IProductionPageLayoutEvents_SinkHelper()	
		{
			m_dwCookie = 0;
		}
	}
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
 	public sealed class IPMEditingEvents_SinkHelper: IPMEditingEvents
	{
		/// <summary>
		/// OnUpdateTabSelectionChange invokes this delegate; while it is null, the event is
		/// dropped.
		/// </summary>
		public IPMEditingEvents_OnUpdateTabSelectionChangeEventHandler m_OnUpdateTabSelectionChangeDelegate;
		public int m_dwCookie;
		public void OnUpdateTabSelectionChange()
		{
			// The local copy guards the call against the field being set to null after the check.
			IPMEditingEvents_OnUpdateTabSelectionChangeEventHandler onUpdateTabSelectionChangeHandler = m_OnUpdateTabSelectionChangeDelegate;
			if (onUpdateTabSelectionChangeHandler != null)
			{
				onUpdateTabSelectionChangeHandler();
			}
		}
		///<summary>Creates a new instance of the IPMEditingEvents_SinkHelper class</summary>
		internal IPMEditingEvents_SinkHelper()	
		{
			// A new sink starts with cookie 0 and no subscriber.
			m_dwCookie = 0;
			m_OnUpdateTabSelectionChangeDelegate = null;
		}
	}
	/// <summary>
	/// Like the page layout sink, this one declares only a cookie field and forwards nothing.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
 	public sealed class IProductionMapEvents_SinkHelper: IProductionMapEvents
	{
		public int m_dwCookie;
		///<summary>Creates a new instance of the IProductionMapEvents_SinkHelper class</summary>
		internal IProductionMapEvents_SinkHelper()	
		{
			m_dwCookie = 0;
		}
	}
	/// <summary>
	/// The attribute order differs from the other classes but has no effect; the class again holds
	/// only a cookie.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
 	public sealed class IProductionDocumentEvents_SinkHelper: IProductionDocumentEvents
	{
		public int m_dwCookie;
		///<summary>Creates a new instance of the IProductionDocumentEvents_SinkHelper class</summary>
		internal IProductionDocumentEvents_SinkHelper()	
		{
			m_dwCookie = 0;
		}
	}
	/// <summary>
	/// Fourteen delegate fields pair one-to-one with the fourteen callback methods below, so each
	/// edit event can be subscribed to independently, and any callback whose field is null is
	/// ignored.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
 	public sealed class IEditEvents_SinkHelper: ESRI.ArcGIS.Editor.IEditEvents
	{
		/// <summary>
		/// The fields are public so owning code assigns handlers directly; assigning replaces any
		/// previous handler rather than adding to it.
		/// </summary>
		public IEditEvents_OnSelectionChangedEventHandler m_OnSelectionChangedDelegate;
		public IEditEvents_OnCurrentLayerChangedEventHandler m_OnCurrentLayerChangedDelegate;
		public IEditEvents_OnCurrentTaskChangedEventHandler m_OnCurrentTaskChangedDelegate;
		public IEditEvents_OnSketchModifiedEventHandler m_OnSketchModifiedDelegate;
		public IEditEvents_OnSketchFinishedEventHandler m_OnSketchFinishedDelegate;
		public IEditEvents_AfterDrawSketchEventHandler m_AfterDrawSketchDelegate;
		public IEditEvents_OnStartEditingEventHandler m_OnStartEditingDelegate;
		public IEditEvents_OnStopEditingEventHandler m_OnStopEditingDelegate;
		public IEditEvents_OnConflictsDetectedEventHandler m_OnConflictsDetectedDelegate;
		public IEditEvents_OnUndoEventHandler m_OnUndoDelegate;
		public IEditEvents_OnRedoEventHandler m_OnRedoDelegate;
		public IEditEvents_OnCreateFeatureEventHandler m_OnCreateFeatureDelegate;
		public IEditEvents_OnChangeFeatureEventHandler m_OnChangeFeatureDelegate;
		public IEditEvents_OnDeleteFeatureEventHandler m_OnDeleteFeatureDelegate;
		public int m_dwCookie;
		public void OnSelectionChanged()
		{
			IEditEvents_OnSelectionChangedEventHandler onSelectionChangedHandler = m_OnSelectionChangedDelegate;
			if (onSelectionChangedHandler != null)
			{
				onSelectionChangedHandler();
			}
		}
		public void OnCurrentLayerChanged()
		{
			IEditEvents_OnCurrentLayerChangedEventHandler onCurrentLayerChangedHandler = m_OnCurrentLayerChangedDelegate;
			if (onCurrentLayerChangedHandler != null)
			{
				onCurrentLayerChangedHandler();
			}
		}
		public void OnCurrentTaskChanged()
		{
			IEditEvents_OnCurrentTaskChangedEventHandler onCurrentTaskChangedHandler = m_OnCurrentTaskChangedDelegate;
			if (onCurrentTaskChangedHandler != null)
			{
				onCurrentTaskChangedHandler();
			}
		}
		public void OnSketchModified()
		{
			IEditEvents_OnSketchModifiedEventHandler onSketchModifiedHandler = m_OnSketchModifiedDelegate;
			if (onSketchModifiedHandler != null)
			{
				onSketchModifiedHandler();
			}
		}
		public void OnSketchFinished()
		{
			IEditEvents_OnSketchFinishedEventHandler onSketchFinishedHandler = m_OnSketchFinishedDelegate;
			if (onSketchFinishedHandler != null)
			{
				onSketchFinishedHandler();
			}
		}
		/// <summary>
		/// The display object is passed to the handler exactly as received, with no check of its
		/// own.
		/// </summary>
		public void AfterDrawSketch(ESRI.ArcGIS.Display.IDisplay display)
		{
			IEditEvents_AfterDrawSketchEventHandler afterDrawSketchHandler = m_AfterDrawSketchDelegate;
			if (afterDrawSketchHandler != null)
			{
				afterDrawSketchHandler(display);
			}
		}
		public void OnStartEditing()
		{
			IEditEvents_OnStartEditingEventHandler onStartEditingHandler = m_OnStartEditingDelegate;
			if (onStartEditingHandler != null)
			{
				onStartEditingHandler();
			}
		}
		/// <summary>
		/// The save flag is passed through unchanged, so the handler sees the same value the editor
		/// raised.
		/// </summary>
		public void OnStopEditing(bool save)
		{
			IEditEvents_OnStopEditingEventHandler onStopEditingHandler = m_OnStopEditingDelegate;
			if (onStopEditingHandler != null)
			{
				onStopEditingHandler(save);
			}
		}
		public void OnConflictsDetected()
		{
			IEditEvents_OnConflictsDetectedEventHandler onConflictsDetectedHandler = m_OnConflictsDetectedDelegate;
			if (onConflictsDetectedHandler != null)
			{
				onConflictsDetectedHandler();
			}
		}
		public void OnUndo()
		{
			IEditEvents_OnUndoEventHandler onUndoHandler = m_OnUndoDelegate;
			if (onUndoHandler != null)
			{
				onUndoHandler();
			}
		}
		public void OnRedo()
		{
			IEditEvents_OnRedoEventHandler onRedoHandler = m_OnRedoDelegate;
			if (onRedoHandler != null)
			{
				onRedoHandler();
			}
		}
		/// <summary>
		/// Only the delegate is checked for null; obj is forwarded as given, even if it is null.
		/// </summary>
		public void OnCreateFeature(ESRI.ArcGIS.Geodatabase.IObject obj)
		{
			IEditEvents_OnCreateFeatureEventHandler onCreateFeatureHandler = m_OnCreateFeatureDelegate;
			if (onCreateFeatureHandler != null)
			{
				onCreateFeatureHandler(obj);
			}
		}
		/// <summary>
		/// Same pattern as OnCreateFeature: the changed object goes straight to the handler.
		/// </summary>
		public void OnChangeFeature(ESRI.ArcGIS.Geodatabase.IObject obj)
		{
			IEditEvents_OnChangeFeatureEventHandler onChangeFeatureHandler = m_OnChangeFeatureDelegate;
			if (onChangeFeatureHandler != null)
			{
				onChangeFeatureHandler(obj);
			}
		}
		/// <summary>
		/// The deleted object is handed to the handler, if any, before this method returns.
		/// </summary>
		public void OnDeleteFeature(ESRI.ArcGIS.Geodatabase.IObject obj)
		{
			IEditEvents_OnDeleteFeatureEventHandler onDeleteFeatureHandler = m_OnDeleteFeatureDelegate;
			if (onDeleteFeatureHandler != null)
			{
				onDeleteFeatureHandler(obj);
			}
		}
		///<summary>Creates a new instance of the IEditEvents_SinkHelper class</summary>
		internal IEditEvents_SinkHelper()	
		{
			// Cookie and all fourteen delegates start cleared, so no edit event reaches any
			// handler until its field is set.
			m_dwCookie = 0;
			m_OnSelectionChangedDelegate = null;
			m_OnCurrentLayerChangedDelegate = null;
			m_OnCurrentTaskChangedDelegate = null;
			m_OnSketchModifiedDelegate = null;
			m_OnSketchFinishedDelegate = null;
			m_AfterDrawSketchDelegate = null;
			m_OnStartEditingDelegate = null;
			m_OnStopEditingDelegate = null;
			m_OnConflictsDetectedDelegate = null;
			m_OnUndoDelegate = null;
			m_OnRedoDelegate = null;
			m_OnCreateFeatureDelegate = null;
			m_OnChangeFeatureDelegate = null;
			m_OnDeleteFeatureDelegate = null;
		}
	}
}
