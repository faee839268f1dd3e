// Plain stand-in of the GIS host's ESRI.ArcGIS.Geodatabase types, written from the project's callers.
// Interfaces only where the project receives the objects; the workspace behaviour comes with a file workspace.
using System;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// This stub declares only some of the library's dataset types, so code that uses any other
    /// member of esriDatasetType will not build against it.
    /// </summary>
    public enum esriDatasetType { esriDTAny = 1, esriDTContainer = 2, esriDTGeo = 3, esriDTFeatureDataset = 4, esriDTFeatureClass = 5, esriDTTable = 10, esriDTRelationshipClass = 11 }
    public enum esriWorkspaceType { esriFileSystemWorkspace = 0, esriLocalDatabaseWorkspace = 1, esriRemoteDatabaseWorkspace = 2 }
    public enum esriDomainType { esriDTRange = 1, esriDTCodedValue = 2 }
    public enum esriSQLPrivilege { esriSelectPriv = 1, esriUpdatePriv = 2, esriInsertPriv = 4, esriDeletePriv = 8 }
    public enum esriVersionAccess { esriVersionAccessPrivate = 0, esriVersionAccessPublic = 1, esriVersionAccessProtected = 2 }

    public interface IWorkspace
    {
        string PathName { get; }
        esriWorkspaceType Type { get; }
        IPropertySet ConnectionProperties { get; }
        IEnumDatasetName get_DatasetNames(esriDatasetType datasetType);
        IEnumDataset get_Datasets(esriDatasetType datasetType);
    }
    public interface IWorkspace2 : IWorkspace
    {
        bool get_NameExists(esriDatasetType type, string name);
    }
    public interface IWorkspaceFactory
    {
        IWorkspace Open(IPropertySet connectionProperties, int hWnd);
        IWorkspace OpenFromFile(string fileName, int hWnd);
        IWorkspaceName Create(string parentDirectory, string name, IPropertySet connectionProperties, int hWnd);
    }
    public interface IWorkspaceFactory2 : IWorkspaceFactory
    {
        bool IsWorkspace(string fileName);
    }
    public interface IWorkspaceName
    {
        string PathName { get; }
        IPropertySet ConnectionProperties { get; }
    }
    public interface IWorkspaceEdit
    {
        void StartEditing(bool withUndoRedo);
        void StopEditing(bool saveEdits);
        bool IsBeingEdited();
        void StartEditOperation();
        void StopEditOperation();
        void AbortEditOperation();
    }
    public interface IWorkspaceEdit2 : IWorkspaceEdit
    {
        bool IsInEditOperation { get; }
    }
    public interface IFeatureWorkspace
    {
        ITable OpenTable(string name);
        IFeatureClass OpenFeatureClass(string name);
        IRelationshipClass OpenRelationshipClass(string name);
    }
    public interface IDatabaseConnectionInfo
    {
        string ConnectedDatabase { get; }
        string ConnectedUser { get; }
    }
    public interface ISQLSyntax
    {
        void ParseTableName(string fullName, out string dbName, out string ownerName, out string tableName);
        string QualifyTableName(string dbName, string ownerName, string tableName);
    }
    public interface ISQLPrivilege
    {
        int SQLPrivileges { get; }
    }

    public interface IDataset
    {
        string Name { get; }
        string BrowseName { get; }
        IName FullName { get; }
        IWorkspace Workspace { get; }
        esriDatasetType Type { get; }
    }
    public interface IDatasetName
    {
        string Name { get; }
        esriDatasetType Type { get; }
        IWorkspaceName WorkspaceName { get; }
        IEnumDatasetName SubsetNames { get; }
    }
    public interface IEnumDatasetName
    {
        void Reset();
        IDatasetName Next();
    }
    public interface IEnumDataset
    {
        void Reset();
        IDataset Next();
    }
    public interface IFeatureDataset : IDataset { }
    public interface IFeatureClassContainer
    {
        int ClassCount { get; }
        IEnumFeatureClass Classes { get; }
    }
    public interface IEnumFeatureClass
    {
        void Reset();
        IFeatureClass Next();
    }

    public interface IField
    {
        string Name { get; }
        string AliasName { get; }
        IDomain Domain { get; }
    }
    public interface IFields
    {
        IField get_Field(int index);
        int FindField(string name);
        int FindFieldByAliasName(string name);
    }
    public interface IDomain
    {
        string Name { get; }
        esriDomainType Type { get; }
    }
    public interface ICodedValueDomain
    {
        int CodeCount { get; }
        object get_Value(int index);
        string get_Name(int index);
    }
    public interface ISubtypes
    {
        bool HasSubtype { get; }
        string SubtypeFieldName { get; }
        string get_SubtypeName(int subtypeCode);
    }

    public interface IQueryFilter
    {
        string WhereClause { get; set; }
    }
    public class QueryFilterClass : IQueryFilter
    {
        public QueryFilterClass() { WhereClause = ""; }
        public string WhereClause { get; set; }
    }
    public interface ICursor
    {
        IRow NextRow();
        int FindField(string name);
        IFields Fields { get; }
    }
    public interface ITable
    {
        IFields Fields { get; }
        int FindField(string name);
        ICursor Search(IQueryFilter queryFilter, bool recycling);
        int RowCount(IQueryFilter queryFilter);
        void DeleteSearchedRows(IQueryFilter queryFilter);
    }
    public interface IRow
    {
        ITable Table { get; }
        object get_Value(int index);
    }
    public interface IFeatureClass : ITable
    {
        string AliasName { get; }
        ESRI.ArcGIS.Geometry.esriGeometryType ShapeType { get; }
        IFeatureDataset FeatureDataset { get; }
    }
    public interface IFeature : IRow { }

    public interface IVersionInfo
    {
        string VersionName { get; }
        bool IsOwner();
    }
    public interface IEnumVersionInfo
    {
        void Reset();
        IVersionInfo Next();
    }
    public interface IVersion
    {
        string VersionName { get; }
        IVersionInfo VersionInfo { get; }
        esriVersionAccess Access { get; }
    }
    public interface IVersionedWorkspace
    {
        IVersion DefaultVersion { get; }
        IVersion FindVersion(string name);
        IEnumVersionInfo Versions { get; }
    }

    public interface IGPMessages
    {
        int Count { get; }
    }
    public class GPMessagesClass : IGPMessages
    {
        /// <summary>
        /// Count is fixed at 0 in this stub, which has no way to hold messages. The library's
        /// GPMessages counts the geoprocessing messages it holds.
        /// </summary>
        public int Count { get { return 0; } }
    }
}
