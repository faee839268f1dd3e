/*
 * Exposes a table's display and review settings as typed properties over an ArcObjects property
 * set, with each property bound to one named entry. Getters read the entry and cast it. Any
 * exception, such as a missing key or a value of another type, is swallowed and a default is
 * returned instead: "", 0.0, false, null or CommonDefs.DefaultNewTemplateId. Setters write
 * straight into the same set; string setters store null as "", and the two double setters drop
 * negative values. The grid feature class is kept as a workspace name plus a class name and
 * reopened on every read, while edit mode and the current selection live only in fields outside
 * the set.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Engine;
using ESRI.Production.Reviewer.Common;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// The constructor keeps the caller's property set by reference, so writes through this class
    /// are visible to whoever else holds that set.
    /// </summary>
    public class RevTableProperties : DisposableObject
    {
        //
        //  Constructor
        //
        public RevTableProperties(IPropertySet ipTableProps)
        {

            mipProps = ipTableProps;

            // A null argument gets a new empty set, so mipProps is non-null for every getter and
            // setter until Dispose.
            if (mipProps == null)
            {
                mipProps = new PropertySetClass();
            }
        }


        //
        //  Properties
        //
        public string DefinitionQuery
        {
            get
            {
                string sW = "";
                try
                {
                    // The cast throws when the key is absent or holds a non-string, and the catch
                    // then leaves "" as the result.
                    sW = (string)mipProps.GetProperty("DefinitionQuery");
                }
                catch { }
                return sW;
            }
            set
            {
                // Null is stored as "", so the getter never hands back null for a key it wrote.
                if (value == null)
                {
                    value = "";
                }

                mipProps.SetProperty("DefinitionQuery", value);
            }
        }

        public bool EditMode
        {
            get
            {
                return mbEditMode;
            }
            set
            {
                mbEditMode = value;
            }
        }

        public double ZoomOutFactor
        {
            get
            {
                double dW = 0.0;
                try
                {
                    // An unboxing cast needs the stored object to be exactly a boxed double; a
                    // boxed int such as 2 throws and reads as 0.0.
                    dW = (double)mipProps.GetProperty("ZoomOutFactor");
                }
                catch { }
                return dW;
            }
            set
            {
                // A negative value is ignored and the earlier value stays; for example, -1.0
                // changes nothing, while 0.0 is stored.
                if (value >= 0.0)
                {
                    mipProps.SetProperty("ZoomOutFactor", value);
                }
            }
        }

        public bool WordWrap
        {
            get
            {
                bool bW = false;
                try
                {
                    // An absent or non-bool entry reads as false.
                    bW = (bool)mipProps.GetProperty("WordWrap");
                }
                catch { }
                return bW;
            }
            set
            {
                mipProps.SetProperty("WordWrap", value);
            }
        }

        public double WorkingScale
        {
            get
            {
                double dW = 0.0;
                try
                {
                    dW = (double)mipProps.GetProperty("WorkingScale");
                }
                catch { }
                return dW;
            }
            set
            {
                // Same rule as ZoomOutFactor: only zero or positive scales are stored.
                if (value >= 0.0)
                {
                    mipProps.SetProperty("WorkingScale", value);
                }
            }
        }

        public ESRI.ArcGIS.Geodatabase.IFeatureClass GridFeatureClass
        {
            get
            {
                ESRI.ArcGIS.Geodatabase.IFeatureClass retVal = null;
                string sFName = "";

                // GridWS holds a workspace name object and GridFC a class name, both written by
                // the setter below; any failure in this block yields null.
                try
                {
                    //
                    //  Get the Workspace
                    //
                    IWorkspaceName ipWN = mipProps.GetProperty("GridWS") as IWorkspaceName;

                    //
                    //  Get the FC Name
                    //

                    sFName = (string)mipProps.GetProperty("GridFC");

                    //
                    //  Get the FC itself.  Note: releasing the workspace after
                    //  opening will not release it, so set it to null
                    //

                    if (ipWN != null)
                    {
                        // Opening the name connects to the workspace again on every read of this
                        // property.
                        ESRI.ArcGIS.Geodatabase.IWorkspace ipWS =
                            ((IName)ipWN).Open() as IWorkspace;

                        if (sFName != null && sFName.Length > 0)
                        {
                            retVal = ((IFeatureWorkspace)ipWS).OpenFeatureClass(sFName);
                            // Only polygon classes are accepted; a point or line class read back
                            // from the stored names returns null.
                            if (retVal.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                            {
                                retVal = null;
                            }
                        }
                    }
                }
                catch
                {
                }

                return retVal;
            }
            set
            {
                if (value == null)
                {
                    // Clearing both entries makes the getter return null, because the workspace
                    // name reads back as null.
                    mipProps.SetProperty("GridWS", null);
                    mipProps.SetProperty("GridFC", "");
                }
                else
                {
                    ESRI.ArcGIS.Geodatabase.IDataset ipDS = value as ESRI.ArcGIS.Geodatabase.IDataset;
                    ESRI.ArcGIS.Geodatabase.IDataset ipDSWS = ipDS.Workspace as ESRI.ArcGIS.Geodatabase.IDataset;
                    // The workspace's FullName name object is stored, not the open workspace; if
                    // it is null nothing is written and the earlier grid entries stay.
                    if (ipDSWS.FullName != null)
                    {
                        mipProps.SetProperty("GridWS", ipDSWS.FullName);
                        mipProps.SetProperty("GridFC", ipDS.Name);
                        ipDS = null;
                        ipDSWS = null;
                    }
                }
            }
        }

        public string GridFieldName
        {
            get
            {
                string sW = "";
                try
                {
                    // Same read-and-default pattern as DefinitionQuery, under the key GridField.
                    sW = (string)mipProps.GetProperty("GridField");
                }
                catch { }
                return sW;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }

                mipProps.SetProperty("GridField", value);
            }
        }

        public IRevSelectionSet CurrentSelection
        {
            get
            {
                return mipCurrentSelection;
            }
            set
            {
                // The old selection is emptied before replacement; with a null value that emptied
                // selection stays current, since the field is only reassigned for non-null values.
                if (mipCurrentSelection != null)
                {
                    mipCurrentSelection.SetEmpty();
                }
                if (value != null)
                {
                    mipCurrentSelection = null;
                    mipCurrentSelection = value;
                }
            }
        }

        public string TablePropertiesName
        {
            get
            {
                string sW = "";
                try
                {
                    sW = (string)mipProps.GetProperty("Name");
                }
                catch { }
                return sW;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }

                mipProps.SetProperty("Name", value);
            }
        }

        public int TablePropertiesID
        {
            get
            {
                // The default covers both a missing entry and a stored value that is not a boxed
                // int.
                int retVal = CommonDefs.DefaultNewTemplateId;
                try
                {
                    retVal = (int)mipProps.GetProperty("ID");
                }
                catch
                {
                    retVal = CommonDefs.DefaultNewTemplateId;
                }

                return retVal;
            }
            set
            {
                mipProps.SetProperty("ID", value);
            }
        }

        public reviewerDataReviewMethod ReviewMethod
        {
            get
            {
                reviewerDataReviewMethod retVal = default(reviewerDataReviewMethod);
                try
                {
                    // The setter stores the enum as int, and unboxing a boxed int to the enum type
                    // succeeds; a missing entry gives the enum's zero value.
                    retVal = (reviewerDataReviewMethod)mipProps.GetProperty("ReviewerMethod");
                }
                catch { }

                return retVal;
            }
            set
            {
                mipProps.SetProperty("ReviewerMethod", (int)value);
            }
        }

        public IStringArray ExcludedFieldNames
        {
            get
            {
                IStringArray retVal = null;
                try
                {
                    // The array object itself is stored and returned, so callers share one
                    // instance with the property set.
                    retVal = (IStringArray)mipProps.GetProperty("ExcludedFieldNames");
                }
                catch { }
                return retVal;
            }
            set
            {
                mipProps.SetProperty("ExcludedFieldNames", value);
            }
        }

        public string PrimaryUserDefinedField
        {
            get
            {
                string sW = "";
                try
                {
                    sW = (string)mipProps.GetProperty("PrimaryUserField");

                }
                catch { }
                return sW;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }

                mipProps.SetProperty("PrimaryUserField", value);
            }
        }

        public IPropertySet TableGUIProperties
        {
            get
            {
                return mipProps;
            }
            set
            {
                // Null is ignored so mipProps stays non-null; a new set replaces every set-backed
                // value at once, while EditMode and CurrentSelection stay as they were.
                if (value != null)
                {
                    mipProps = value;
                }
            }
        }

        public override string ToString()
        {
            // Formatting is delegated to RevUtilities, which receives this whole object.
            return RevUtilities.RevTableGUIPropertiesToString(this);
        }

        //
        //  Free and managed and unmanaged resources.
        //
        protected override void Dispose(bool disposing)
        {
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    // This goes through the setter, clearing GridWS and GridFC in the possibly
                    // shared property set; it must run before mipProps is nulled, or the setter
                    // would hit a null reference.
                    GridFeatureClass = null;
                    mipProps = null;
                    mipCurrentSelection = null;
                }
            }

            //  Always call the base.
            //
            base.Dispose(disposing);
        }

        //
        //  Private members
        //
        private IPropertySet mipProps = null;
        private bool mbEditMode = false;

        private IRevSelectionSet mipCurrentSelection = null;
    }
}
