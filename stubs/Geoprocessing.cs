// Plain stand-in of the GIS host's ESRI.ArcGIS.Geoprocessing types, written from the project's callers.
// The stand-in's one tool is Delete_management of a table or feature dataset of a file workspace (catalog
// path "folder\name");
// any other tool fails and leaves the reason as its one message.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGeoProcessor
    {
        bool OverwriteOutput { get; set; }
        int MessageCount { get; }
        string GetMessage(int index);
        object Execute(string name, IVariantArray parameters, object trackCancel);
    }

    public class GeoProcessorClass : IGeoProcessor
    {
        private readonly List<string> mMessages = new List<string>();
        public bool OverwriteOutput { get; set; }
        public int MessageCount { get { return mMessages.Count; } }
        public string GetMessage(int index) { return mMessages[index]; }
        public object Execute(string name, IVariantArray parameters, object trackCancel)
        {
            mMessages.Clear();
            string table = null;
            ESRI.ArcGIS.Geodatabase.FileGdb store = null;
            if (name == "Delete_management" && parameters != null && parameters.Count > 0)
            {
                try { store = ESRI.ArcGIS.Geodatabase.FileGdb.FromCatalogPath(Convert.ToString(parameters.get_Element(0)), out table); }
                catch (COMException) { store = null; }
            }
            bool isDataset = store != null && store.FeatureDatasets().ContainsKey(table);
            if (store == null || (store.FindTable(table) == null && !isDataset))
            {
                mMessages.Add(store == null ? "Tool " + name + " is not available" : "Table " + table + " does not exist");
                throw new COMException(mMessages[0]);
            }
            if (isDataset) store.DropFeatureDataset(table); else store.DropTable(store.FindTable(table));
            mMessages.Add("Deleted " + parameters.get_Element(0));
            return null;
        }
    }
}
