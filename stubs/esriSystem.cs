// Plain stand-in of the GIS host's ESRI.ArcGIS.esriSystem types, written from the project's callers.
// The licence initializer always refuses: no product or extension is available here.
// Property sets, arrays, sets and enumerators hold what is put in them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    public enum esriLicenseProductCode
    {
        esriLicenseProductCodeEngine = 10, esriLicenseProductCodeEngineGeoDB = 20, esriLicenseProductCodeArcServer = 30,
        esriLicenseProductCodeBasic = 40, esriLicenseProductCodeStandard = 50, esriLicenseProductCodeAdvanced = 60
    }

    public enum esriLicenseExtensionCode
    {
        esriLicenseExtensionCodeDataReviewer = 46
    }

    public enum esriLicenseStatus
    {
        esriLicenseAvailable = 10, esriLicenseNotLicensed = 20, esriLicenseUnavailable = 30, esriLicenseFailure = 40,
        esriLicenseAlreadyInitialized = 50, esriLicenseNotInitialized = 60, esriLicenseCheckedOut = 70, esriLicenseCheckedIn = 80
    }

    public interface IAoInitialize
    {
        esriLicenseStatus IsProductCodeAvailable(esriLicenseProductCode productCode);
        esriLicenseStatus IsExtensionCodeAvailable(esriLicenseProductCode productCode, esriLicenseExtensionCode extensionCode);
        esriLicenseStatus Initialize(esriLicenseProductCode productCode);
        esriLicenseStatus CheckOutExtension(esriLicenseExtensionCode extensionCode);
        esriLicenseStatus CheckInExtension(esriLicenseExtensionCode extensionCode);
        void Shutdown();
    }

    /// <summary>The licence initializer: no licence is available to the stand-in, so every request is refused.</summary>
    public class AoInitializeClass : IAoInitialize
    {
        /// <summary>
        /// Unlike the host's AoInitialize, which reports what the licence manager actually grants,
        /// this answers esriLicenseUnavailable whatever product or extension code is passed, so
        /// callers always take their no-licence path.
        /// </summary>
        public esriLicenseStatus IsProductCodeAvailable(esriLicenseProductCode productCode) { return esriLicenseStatus.esriLicenseUnavailable; }
        public esriLicenseStatus IsExtensionCodeAvailable(esriLicenseProductCode productCode, esriLicenseExtensionCode extensionCode) { return esriLicenseStatus.esriLicenseUnavailable; }
        public esriLicenseStatus Initialize(esriLicenseProductCode productCode) { return esriLicenseStatus.esriLicenseUnavailable; }
        public esriLicenseStatus CheckOutExtension(esriLicenseExtensionCode extensionCode) { return esriLicenseStatus.esriLicenseUnavailable; }
        /// <summary>
        /// Checking in gives esriLicenseNotInitialized here, where the host gives
        /// esriLicenseCheckedIn after a successful checkout.
        /// </summary>
        public esriLicenseStatus CheckInExtension(esriLicenseExtensionCode extensionCode) { return esriLicenseStatus.esriLicenseNotInitialized; }
        /// <summary>
        /// Empty body: the host's Shutdown releases the licences it initialized, and this stub has
        /// none to release.
        /// </summary>
        public void Shutdown() { }
    }

    public interface IName
    {
        string NameString { get; }
        object Open();
    }

    public interface IPropertySet
    {
        int Count { get; }
        void SetProperty(string name, object value);
        object GetProperty(string name);
        void GetAllProperties(out object names, out object values);
        void RemoveProperty(string name);
    }

    public interface IStream { }
    public interface IPersistStream
    {
        void Save(IStream stream, int clearDirty);
    }
    public interface IMemoryBlobStream : IStream
    {
        object Data { get; }
    }
    public class MemoryBlobStreamClass : IMemoryBlobStream
    {
        internal object mData;
        /// <summary>
        /// Holds the two-element object array that PropertySetClass.Save puts there, not the byte
        /// array that the host's memory blob stream gives.
        /// </summary>
        public object Data { get { return mData; } }
    }

    /// <summary>Names and values in the order they were first set; an unknown name throws as the host does.</summary>
    public class PropertySetClass : IPropertySet2, IPersistStream
    {
        private readonly List<string> mNames = new List<string>();
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public int Count { get { return mNames.Count; } }
        public void SetProperty(string name, object value)
        {
            if (!mValues.ContainsKey(name)) mNames.Add(name);
            mValues[name] = value;
        }
        public object GetProperty(string name)
        {
            object value;
            if (!mValues.TryGetValue(name, out value)) throw new COMException("Property not found: " + name);
            return value;
        }
        public void GetAllProperties(out object names, out object values)
        {
            List<object> vals = new List<object>();
            foreach (string n in mNames) vals.Add(mValues[n]);
            names = mNames.ToArray();
            values = vals.ToArray();
        }
        public void RemoveProperty(string name)
        {
            foreach (string n in mNames.ToArray()) if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) mNames.Remove(n);
            mValues.Remove(name);
        }
        /// <summary>
        /// Only a MemoryBlobStreamClass receives anything, and it gets the names and values arrays
        /// rather than the host's binary form. Any other stream is left untouched, and clearDirty
        /// is ignored.
        /// </summary>
        public void Save(IStream stream, int clearDirty)
        {
            MemoryBlobStreamClass blob = stream as MemoryBlobStreamClass;
            if (blob != null) { object n, v; GetAllProperties(out n, out v); blob.mData = new object[] { n, v }; }
        }
    }

    public interface IEnumBSTR
    {
        void Reset();
        string Next();
    }

    /// <summary>Enumerates the strings it was given; Next gives null at the end.</summary>
    public class EnumBSTRClass : IEnumBSTR
    {
        private readonly List<string> mItems;
        private int mPos;
        public EnumBSTRClass(IEnumerable<string> items) { mItems = new List<string>(items); }
        public void Reset() { mPos = 0; }
        public string Next() { return mPos < mItems.Count ? mItems[mPos++] : null; }
    }

    public interface IStringArray
    {
        int Count { get; }
        string get_Element(int index);
        void Add(string value);
    }
    public class StrArrayClass : IStringArray
    {
        private readonly List<string> mItems = new List<string>();
        public int Count { get { return mItems.Count; } }
        public string get_Element(int index) { return mItems[index]; }
        public void Add(string value) { mItems.Add(value); }
    }

    public interface IVariantArray
    {
        int Count { get; }
        object get_Element(int index);
        void Add(object value);
    }
    public class VarArrayClass : IVariantArray
    {
        private readonly List<object> mItems = new List<object>();
        public int Count { get { return mItems.Count; } }
        public object get_Element(int index) { return mItems[index]; }
        public void Add(object value) { mItems.Add(value); }
    }

    public interface ISet
    {
        int Count { get; }
        void Add(object unk);
        void Reset();
        object Next();
    }
    public class SetClass : ISet
    {
        private readonly List<object> mItems = new List<object>();
        private int mPos;
        public int Count { get { return mItems.Count; } }
        public void Add(object unk) { mItems.Add(unk); }
        public void Reset() { mPos = 0; }
        public object Next() { return mPos < mItems.Count ? mItems[mPos++] : null; }
    }

    public interface UID
    {
        object Value { get; set; }
    }
    public class UIDClass : UID
    {
        /// <summary>
        /// Any value is accepted here, whereas the host's UID rejects a string that is neither a
        /// GUID nor a registered ProgID.
        /// </summary>
        public object Value { get; set; }
    }

    public interface IXMLSerialize { }
    public interface IXMLSerializer
    {
        string SaveToString(object obj, object environment, object flags);
        object LoadFromString(string xml, object environment, object flags);
    }
    /// <summary>Writes workspace names and persisted dataset names as XML (stubs/Updater.cs); any other object as its text form.</summary>
    public class XMLSerializerClass : IXMLSerializer
    {
        public string SaveToString(object obj, object environment, object flags) { return obj == null ? "" : ESRI.ArcGIS.Geodatabase.NameXml.Save(obj) ?? obj.ToString(); }
        /// <summary>Reads a workspace name or a persisted relationship-class name (stubs/Updater.cs).</summary>
        public object LoadFromString(string xml, object environment, object flags) { return ESRI.ArcGIS.Geodatabase.NameXml.Load(xml); }
    }

    public interface IStepProgressor
    {
        int MinRange { get; set; }
        int MaxRange { get; set; }
        int StepValue { get; set; }
        int Position { get; set; }
        string Message { get; set; }
        void Step();
    }
}
