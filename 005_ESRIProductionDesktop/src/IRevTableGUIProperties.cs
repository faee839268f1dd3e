using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Provides access to properties that control the Table window user interface.
    /// </summary>
    [ComImport]
    [Guid("713261A5-75CF-4F9B-9815-BF821F3E82F2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IRevTableGUIProperties
    {
        /// <summary>
        /// The current grid feature class.
        /// </summary>
        IFeatureClass GridFeatureClass { get; set; }

        /// <summary>
        /// The SQL statement originally applied to the current grid feature class.
        /// </summary>
        string DefinitionQuery { get; set; }

        /// <summary>
        /// Indicates whether or not the Table window is in edit mode.
        /// </summary>
        bool EditMode { get; set; }

        /// <summary>
        /// Identifies the map scale at which the Reviewer errors should be zoomed to.
        /// </summary>
        double WorkingScale { get; set; }

        /// <summary>
        /// The zoom and editing parameters when navigating to individual errors.
        /// </summary>
        double ZoomOutFactor { get; set; }

        /// <summary>
        /// Indicates whether or not to enable wordwrap in the Notes fields.
        /// </summary>
        bool WordWrap { get; set; }

        /// <summary>
        /// The series of Reviewer errors.
        /// </summary>
        IRevSelectionSet CurrentSelection { get; set; }

        /// <summary>
        /// The name of field in the primary table of the display for individual table row identification. 
        /// </summary>
        string TablePropertiesName { get; set; }

        /// <summary>
        /// The index of field in the primary table of the display for individual table row identification. 
        /// </summary>
        int TablePropertiesID { get; set; }

        /// <summary>
        /// The Reviewer review method.
        /// </summary>
        reviewerDataReviewMethod ReviewMethod { get; set; }
      
        /// <summary>
        /// A <see cref="IStringArray">collection</see> of database object names that should not be displayed in the Table window
        /// </summary>
        IStringArray ExcludedFieldNames { get; set; }

        /// <summary>
        /// A <see cref="IPropertySet">property set</see> of Table window properties.
        /// </summary>
        IPropertySet TableGUIProperties { get; set; }

        /// <summary>
        /// The field name of the primary feature class on the index feature class.
        /// </summary>
        string PrimaryUserDefinedField { get; set; }

        /// <summary>
        /// The name of the field on the grid feature class.
        /// </summary>
        string GridFieldName { get; set; }

        /// <summary>
        /// The number of observers on this instance.
        /// </summary>
        int NumberObservers { get; }
    }
}
