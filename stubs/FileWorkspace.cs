// Stand-in of the host's file workspace objects (workspace, table, row, cursor, fields, names),
// plain and written from the project's callers, over the SQLite store of FileGdb.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A file workspace: a folder whose tables are in its SQLite database.</summary>
    public class FileWorkspace : IWorkspace, IWorkspace2, IFeatureWorkspace, IWorkspaceEdit2, IDataset, IWorkspaceName, IName, IXMLSerialize
    {
        internal readonly FileGdb Store;
        private readonly IPropertySet mProperties = new PropertySetClass();
        private bool mInEditOperation;

        public FileWorkspace(string path)
        {
            Store = FileGdb.Open(path);
            PathName = path;
            mProperties.SetProperty("DATABASE", path);
        }

        public string PathName { get; private set; }
        public esriWorkspaceType Type { get { return esriWorkspaceType.esriLocalDatabaseWorkspace; } }
        public IPropertySet ConnectionProperties { get { return mProperties; } }

        public IEnumDatasetName get_DatasetNames(esriDatasetType datasetType)
        {
            List<IDatasetName> names = new List<IDatasetName>();
            foreach (IDataset table in Tables(datasetType)) names.Add((IDatasetName)table);
            return new FileEnum<IDatasetName>(names);
        }

        public IEnumDataset get_Datasets(esriDatasetType datasetType)
        {
            return new FileEnum<IDataset>(Tables(datasetType));
        }

        private List<IDataset> Tables(esriDatasetType datasetType)
        {
            List<IDataset> tables = new List<IDataset>();
            if (datasetType == esriDatasetType.esriDTAny || datasetType == esriDatasetType.esriDTTable)
            {
                foreach (string name in Store.TableNames()) tables.Add(new FileTable(this, name));
            }
            if (datasetType == esriDatasetType.esriDTAny || datasetType == esriDatasetType.esriDTFeatureDataset)
            {
                foreach (string name in Store.FeatureDatasets().Keys) tables.Add(new FileFeatureDataset(this, name));
            }
            return tables;
        }

        /// <summary>
        /// The type argument is ignored here: any table of that name counts, whatever type is asked
        /// for, while ArcObjects checks the name among datasets of the given type.
        /// </summary>
        public bool get_NameExists(esriDatasetType type, string name)
        {
            return Store.FindTable(name) != null;
        }

        /// <summary>Opens a table by name (any case); a missing table throws as the host does.</summary>
        public ITable OpenTable(string name)
        {
            string table = Store.FindTable(name);
            if (table == null) throw new COMException("Table '" + name + "' not found in " + PathName);
            return new FileTable(this, table);
        }

        public IFeatureClass OpenFeatureClass(string name)
        {
            return (IFeatureClass)OpenTable(name);
        }

        /// <summary>A relationship class is the table relating its two sides (stubs/Updater.cs); a missing one throws.</summary>
        public IRelationshipClass OpenRelationshipClass(string name) { return new FileRelationshipClass(OpenTable(name)); }

        // Editing is one SQLite transaction: StopEditing(true) commits it, StopEditing(false) rolls it back.
        public void StartEditing(bool withUndoRedo) { Store.StartEditing(); }
        public void StopEditing(bool saveEdits) { mInEditOperation = false; Store.StopEditing(saveEdits); }
        public bool IsBeingEdited() { return Store.IsBeingEdited; }
        public void StartEditOperation() { mInEditOperation = true; }
        public void StopEditOperation() { mInEditOperation = false; }
        /// <summary>
        /// Aborting only clears the flag in this stub. Edits made since StartEditOperation stay in
        /// the open SQLite transaction until StopEditing, unlike ArcObjects, where aborting an edit
        /// operation rolls those edits back.
        /// </summary>
        public void AbortEditOperation() { mInEditOperation = false; }
        public bool IsInEditOperation { get { return mInEditOperation; } }

        public string Name { get { return System.IO.Path.GetFileName(PathName.TrimEnd('/', '\\')); } }
        public string BrowseName { get { return Name; } }
        public IName FullName { get { return this; } }
        public string NameString { get { return PathName; } }
        public IWorkspace Workspace { get { return this; } }
        esriDatasetType IDataset.Type { get { return esriDatasetType.esriDTContainer; } }
        public object Open() { return this; }
    }

    /// <summary>A table of a file workspace; its rows are the SQLite table's rows.</summary>
    public class FileTable : IFeatureClass, IDataset, IDatasetName, IName
    {
        private readonly FileWorkspace mWorkspace;

        internal FileTable(FileWorkspace workspace, string name)
        {
            mWorkspace = workspace;
            Name = name;
        }

        internal FileGdb Store { get { return mWorkspace.Store; } }

        public string Name { get; private set; }
        public string BrowseName { get { return Name; } }
        public string AliasName { get { return Name; } }
        public IName FullName { get { return this; } }
        public string NameString { get { return Name; } }
        public IWorkspace Workspace { get { return mWorkspace; } }
        public IWorkspaceName WorkspaceName { get { return mWorkspace; } }
        public IEnumDatasetName SubsetNames { get { return new FileEnum<IDatasetName>(new List<IDatasetName>()); } }
        public esriDatasetType Type { get { return esriDatasetType.esriDTTable; } }
        /// <summary>
        /// These are fixed values in this stub. Every table reports a null geometry type and no
        /// feature dataset, even one listed in a dataset. ArcObjects gives a feature class's real
        /// shape type and its containing dataset.
        /// </summary>
        public ESRI.ArcGIS.Geometry.esriGeometryType ShapeType { get { return ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryNull; } }
        public IFeatureDataset FeatureDataset { get { return null; } }
        public object Open() { return this; }

        public IFields Fields { get { return new FileFields(Store.Columns(Name)); } }
        public int FindField(string name) { return Fields.FindField(name); }

        /// <summary>
        /// The recycling flag is ignored, and all selected rows are read at once. Each NextRow call
        /// then builds a new FileRow. In ArcObjects, a recycling cursor hands back the same row
        /// object on every call.
        /// </summary>
        public ICursor Search(IQueryFilter queryFilter, bool recycling)
        {
            return new FileCursor(this, Fields, Store.Select(Name, WhereOf(queryFilter)));
        }

        public int RowCount(IQueryFilter queryFilter) { return Store.Count(Name, WhereOf(queryFilter)); }

        public void DeleteSearchedRows(IQueryFilter queryFilter) { Store.Delete(Name, WhereOf(queryFilter)); }

        private static string WhereOf(IQueryFilter queryFilter)
        {
            return queryFilter == null ? "" : queryFilter.WhereClause;
        }
    }

    /// <summary>A feature dataset: a named group of the workspace's tables.</summary>
    public class FileFeatureDataset : IFeatureDataset, IFeatureClassContainer
    {
        private readonly FileWorkspace mWorkspace;
        internal FileFeatureDataset(FileWorkspace workspace, string name) { mWorkspace = workspace; Name = name; }
        public string Name { get; private set; }
        public string BrowseName { get { return Name; } }
        public IName FullName { get { return mWorkspace; } }
        public IWorkspace Workspace { get { return mWorkspace; } }
        public esriDatasetType Type { get { return esriDatasetType.esriDTFeatureDataset; } }
        public int ClassCount { get { return mWorkspace.Store.FeatureDatasets()[Name].Count; } }
        public IEnumFeatureClass Classes
        {
            get
            {
                List<IFeatureClass> classes = new List<IFeatureClass>();
                foreach (string table in mWorkspace.Store.FeatureDatasets()[Name]) classes.Add(mWorkspace.OpenFeatureClass(table));
                return new FileEnum<IFeatureClass>(classes);
            }
        }
    }

    /// <summary>The rows a search selected, read one after the other.</summary>
    public class FileCursor : ICursor
    {
        private readonly FileTable mTable;
        private readonly List<KeyValuePair<int, object[]>> mRows;
        private int mPos;

        internal FileCursor(FileTable table, IFields fields, List<KeyValuePair<int, object[]>> rows)
        {
            mTable = table;
            Fields = fields;
            mRows = rows;
        }

        public IFields Fields { get; private set; }
        public int FindField(string name) { return Fields.FindField(name); }

        public IRow NextRow()
        {
            if (mPos >= mRows.Count) return null;
            KeyValuePair<int, object[]> row = mRows[mPos++];
            return new FileRow(mTable, row.Key, row.Value);
        }
    }

    /// <summary>One row: values by field index.</summary>
    public class FileRow : IFeature
    {
        private readonly FileTable mTable;
        private readonly object[] mValues;

        internal FileRow(FileTable table, int oid, object[] values)
        {
            mTable = table;
            OID = oid;
            mValues = values;
        }

        public int OID { get; private set; }
        public ITable Table { get { return mTable; } }
        public object get_Value(int index) { return mValues[index]; }
    }

    public class FileFields : IFields
    {
        private readonly List<string> mNames;
        internal FileFields(List<string> names) { mNames = names; }
        public IField get_Field(int index) { return new FileField(mNames[index]); }
        public int FindField(string name)
        {
            return mNames.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        }
        public int FindFieldByAliasName(string name) { return FindField(name); }
    }

    public class FileField : IField
    {
        internal FileField(string name) { Name = name; }
        public string Name { get; private set; }
        public string AliasName { get { return Name; } }
        /// <summary>
        /// Always null in this stub. ArcObjects returns the domain assigned to the field, if one is
        /// set.
        /// </summary>
        public IDomain Domain { get { return null; } }
    }

    /// <summary>Enumerates the items it was given; Next gives null at the end.</summary>
    public class FileEnum<T> : IEnumDatasetName, IEnumDataset, IEnumFeatureClass where T : class
    {
        private readonly List<T> mItems;
        private int mPos;
        internal FileEnum(IEnumerable<T> items) { mItems = new List<T>(items); }
        public void Reset() { mPos = 0; }
        public T NextItem() { return mPos < mItems.Count ? mItems[mPos++] : null; }
        IDatasetName IEnumDatasetName.Next() { return NextItem() as IDatasetName; }
        IDataset IEnumDataset.Next() { return NextItem() as IDataset; }
        IFeatureClass IEnumFeatureClass.Next() { return NextItem() as IFeatureClass; }
    }
}

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>Opens a file workspace: an existing folder whose name ends .gdb.</summary>
    public partial class FileGDBWorkspaceFactoryClass
    {
        public override ESRI.ArcGIS.Geodatabase.IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            if (!IsWorkspace(fileName)) return base.OpenFromFile(fileName, hWnd);
            return new ESRI.ArcGIS.Geodatabase.FileWorkspace(fileName);
        }

        public override bool IsWorkspace(string fileName)
        {
            // Only the folder's name and existence are checked here, not its contents.
            return fileName.TrimEnd('/', '\\').EndsWith(".gdb", System.StringComparison.OrdinalIgnoreCase) && System.IO.Directory.Exists(fileName);
        }
    }
}
