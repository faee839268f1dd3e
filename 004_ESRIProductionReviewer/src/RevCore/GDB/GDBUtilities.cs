/*
 * Static helpers that find and open geodatabase tables, feature classes and datasets by name,
 * build catalog paths, create ArcInfo coverage workspaces and read row values as display text.
 * Name lookups can strip the database and owner parts through the workspace's ISQLSyntax, so both
 * sides are compared by their table part only. FindTablesWithName walks an enumeration of dataset
 * names and recurses into feature datasets, and GetTableFromWorkspace opens the first match. Row
 * values go from GetValue through a TypeConverter to a string, then through TranslateValue, which
 * replaces subtype codes and coded-domain codes with their names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.Production.Reviewer.Logging;

namespace ESRI.Production.Reviewer.RevCore.GDB
{
    static class GDBUtilities
    {
        /// <summary>
        /// Returns only the table part of a dataset name: it opens the name's workspace and has its
        /// SQL syntax split the name into database, owner and table. The workspace is opened on
        /// every call, so FindTablesWithName opens it once for each enumerated name.
        /// </summary>
        private static string DatasetName_GetUnqualifiedName(IDatasetName ipDatasetName)
        {
            IName ipWorkspaceName;
            ipWorkspaceName = (IName)ipDatasetName.WorkspaceName;
            ISQLSyntax ipSQLSyntax;
            ipSQLSyntax = (ISQLSyntax)ipWorkspaceName.Open();
            string strOwnerName;
            string strDBName;
            string strTableName;
            ipSQLSyntax.ParseTableName(ipDatasetName.Name, out strDBName, out strOwnerName, out strTableName);
            return strTableName;
        }

        /// <summary>
        /// Unqualifies a name by the rules of the given dataset's workspace; the name need not
        /// belong to that dataset, and GetTableFromTable uses this to strip a sibling table's name.
        /// </summary>
        private static string DatasetName_GetUnqualifiedName(IDataset ipDataset, String datasetName)
        {
            return DatasetName_GetUnqualifiedName(ipDataset.Workspace,datasetName); 
        }
        /// <summary>
        /// Casts the workspace directly to ISQLSyntax, so the workspace must implement it; the
        /// parsed database and owner parts are thrown away.
        /// </summary>
        private static string DatasetName_GetUnqualifiedName(IWorkspace ipWks, String datasetName)
        {
            ISQLSyntax ipSQLSyntax;
            ipSQLSyntax = (ISQLSyntax)ipWks;
            string strOwnerName;
            string strDBName;
            string strTableName;
            ipSQLSyntax.ParseTableName(datasetName, out strDBName, out strOwnerName, out strTableName);
            return strTableName;
        }
        /// <summary>
        /// Only remote database workspaces are qualified, with the connected database and user; any
        /// other workspace type gets the name back unchanged.
        /// </summary>
        public static string DatasetName_GetQualifiedName(IWorkspace ipWks, String datasetName)
        {
            if (ipWks.Type != esriWorkspaceType.esriRemoteDatabaseWorkspace)
            {
                return datasetName;
            }
            IDatabaseConnectionInfo ipDBConnInfo;
            ipDBConnInfo = (IDatabaseConnectionInfo)ipWks;
            // For example, connected database "gis" and user "editor" turn "Roads" into whatever
            // qualified form this workspace's syntax builds from those three parts.
            return ((ISQLSyntax)ipWks).QualifyTableName(ipDBConnInfo.ConnectedDatabase, ipDBConnInfo.ConnectedUser, datasetName);
        }

        /// <summary>
        /// Collects every table or feature class whose name matches strName, ignoring case, from
        /// the top-level names and, recursively, from each feature dataset's subset names; a null
        /// enumeration gives an empty list, not null.
        /// </summary>
        private static List<IDatasetName> FindTablesWithName(IEnumDatasetName ipDatasetNames, String strName, bool useUnqualified)
        {
            List<IDatasetName> dsNames = new List<IDatasetName>();
            if (ipDatasetNames == null)
            {
                return dsNames;
            }
            // Reset so that an enumeration that was reused or partly read is scanned from its
            // first name.
            ipDatasetNames.Reset();
            IDatasetName ipDatasetName;
            IName ipWorkspaceName;
            IWorkspace ipWorkspace;
            ipDatasetName = ipDatasetNames.Next();
            // strName is unqualified once, using the workspace of the first name in the
            // enumeration; an empty enumeration skips this step and the loop below then does
            // nothing.
            if (useUnqualified && ipDatasetName != null)
            {
                ipWorkspaceName = (IName)ipDatasetName.WorkspaceName;
                ipWorkspace = (IWorkspace)ipWorkspaceName.Open();
                strName = DatasetName_GetUnqualifiedName(ipWorkspace, strName);
            }
                        
            string tableName = "";            
            while (ipDatasetName != null)
            {
                if (useUnqualified)
                {
                    tableName = DatasetName_GetUnqualifiedName(ipDatasetName);
                }
                else
                {
                    tableName = ipDatasetName.Name;
                }
                // The match is case-insensitive because both sides are lower-cased; a matching
                // name of any other dataset type is skipped.
                if (tableName.ToLower().CompareTo(strName.ToLower()) == 0)
                {
                    if (ipDatasetName.Type == esriDatasetType.esriDTFeatureClass || ipDatasetName.Type == esriDatasetType.esriDTTable)
                    {
                        dsNames.Add(ipDatasetName);
                    }
                }
                // A feature dataset never matches itself. Its members are searched with the
                // already unqualified strName, and the hits are added at the container's place in
                // the enumeration order.
                if (ipDatasetName.Type == esriDatasetType.esriDTFeatureDataset)
                {
                    if (ipDatasetName.SubsetNames != null)
                    {
                        List<IDatasetName> subDsNames = FindTablesWithName(ipDatasetName.SubsetNames, strName, useUnqualified);
                        if (subDsNames.Count > 0)
                        {
                            dsNames.AddRange(subDsNames);
                        }
                    }
                }
                ipDatasetName = ipDatasetNames.Next();
            }
            return dsNames;
        }
        /// <summary>
        /// Opens the first table or feature class found under tableName, including classes inside
        /// feature datasets; returns null when nothing matches.
        /// </summary>
        internal static ITable GetTableFromWorkspace(IWorkspace ipWorkspace, String tableName, Boolean useUnqualified)
        {
            List<IDatasetName> foundNames = FindTablesWithName(ipWorkspace.get_DatasetNames(esriDatasetType.esriDTAny), tableName, useUnqualified);
            ITable ipTable = null;
            foreach (IDatasetName dsName in foundNames)
            {
                if (dsName.Type == esriDatasetType.esriDTTable || dsName.Type == esriDatasetType.esriDTFeatureClass)
                {
                    // The `as` cast leaves ipTable null if the opened object is not an ITable, and
                    // the loop still stops at this first match.
                    ipTable = ((IName)dsName).Open() as ITable;
                    break;
                }
            }
            return ipTable;
        }

        /// <summary>
        /// Returns the first dataset whose name equals dsName, ignoring case, or null. Unlike
        /// FindTablesWithName, it only walks the workspace's own dataset enumeration and does not
        /// descend into feature dataset members.
        /// </summary>
        internal static IDataset GetDatasetFromWorkspace(IWorkspace ipWorkspace, String dsName, Boolean useUnqualified)
        {

            IEnumDataset ipDS;
            IDataset ipCurrent;
            IDataset ipDataSetToReturn = null;

            ipDS = ipWorkspace.get_Datasets(esriDatasetType.esriDTAny);
            ipCurrent = ipDS.Next();
            while (ipCurrent != null)
            {
                string name = "";
                if (useUnqualified)
                {
                    // Each candidate is unqualified by its own workspace's syntax, but dsName is
                    // compared as given, so a qualified dsName does not match in this mode.
                    name = DatasetName_GetUnqualifiedName(ipCurrent, ipCurrent.Name);
                }
                else
                {
                    name = ipCurrent.Name;
                }
                if (String.Compare(name, dsName, true) == 0)
                {
                    ipDataSetToReturn = ipCurrent;
                    break;
                }
                ipCurrent = ipDS.Next();
            }

            return ipDataSetToReturn;
        }

        
        /// <summary>
        /// Opens a table with the same database and owner as inputTable but a different name.
        /// Returns null for a null input, a null or empty name, or a failed open.
        /// </summary>
        internal static ITable GetTableFromTable(ITable inputTable, String tableToGet)
        {
            if (inputTable == null)
            {
                return null; 
            }

            if(tableToGet == null || tableToGet.Length == 0)
            {
                return null;
            }

            //because the input table name is more than likely from DatabaseConnectionInfo.connecteduser
            //which is fully qualified with instance and database names, we have to strip down
            //to the unqualified name 
            string dbName;
            string ownerName;
            string tableName;
            ISQLSyntax ipSQLSyntax = (ISQLSyntax)((IDataset)inputTable).Workspace;
            // The database and owner parts of the input table's own name are kept so the requested
            // table can be requalified with them.
            ipSQLSyntax.ParseTableName(((IDataset)inputTable).Name, out dbName, out ownerName, out tableName);

            tableToGet = DatasetName_GetUnqualifiedName((IDataset)inputTable, tableToGet);

            // For example, if the input parses to database "gis", owner "editor" and table
            // "Roads", a request for "x.Rivers" is cut to "Rivers" and rebuilt from "gis",
            // "editor" and "Rivers", so any owner given in tableToGet is replaced.
            tableToGet = ipSQLSyntax.QualifyTableName(dbName, ownerName, tableToGet);
            
            ITable ipTable = null;
            
            IFeatureWorkspace ipFeatWks = (IFeatureWorkspace)((IDataset)inputTable).Workspace;
            try
            {
                // Any exception from OpenTable, such as a missing table, is logged under
                // "GetTableFromTable" and turned into a null result.
                ipTable = ipFeatWks.OpenTable(tableToGet);
            }
            catch (Exception e)
            {
                PLTSLogger.Trace(e, "GetTableFromTable");
                ipTable = null;
            }
            
            return ipTable;
        }

        /// <summary>
        /// A path that is not an existing directory returns false before the ArcInfo workspace
        /// factory is asked whether the folder holds a coverage workspace.
        /// </summary>
        internal static bool FolderIsCoverageWorkspace(string folder)
        { 
            if(!System.IO.Directory.Exists(folder))
            {
                return false;
            }
            IWorkspaceFactory2 fact = new ArcInfoWorkspaceFactoryClass() as IWorkspaceFactory2;
            return fact.IsWorkspace(folder);
        }
        /// <summary>
        /// Creates an empty ArcInfo coverage workspace at folder. An existing folder is deleted
        /// first, with all its contents, only when overWrite is true. Returns true only if the new
        /// folder is then recognised as a coverage workspace; hWnd is passed on to the factory's
        /// Create call.
        /// </summary>
        internal static bool CreateCoverageWorkspace(int hWnd, string folder, bool overWrite)
        {
            //If the folder already is  files, then it can't be written over 
            //to create a new coverage
            if(System.IO.Directory.Exists(folder))
            {
                if(!overWrite)
                {
                    return false; 
                }
                try
                {
                    // The delete is recursive; if it throws, the error is logged and false is
                    // returned before anything is created.
                    System.IO.Directory.Delete(folder, true);
                }
                catch(Exception e)
                {
                    PLTSLogger.Trace(e, "CreateCoverageWorkspace exception on delete '" + folder + "'");
                    return false; 
                }
            }

            IWorkspaceFactory ipWksFact;
            ipWksFact = new ArcInfoWorkspaceFactoryClass();
            PropertySetClass propSet = new PropertySetClass();
            propSet.SetProperty("DATABASE", folder);
            String buf = "";
            String parentFolder = "";
            // The path is split at its last directory separator into parent folder and workspace
            // name, e.g. "C:\data\cov1" gives parent "C:\data" and name "cov1".
            int lastIndex = folder.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            // With no separator, the parent and the name are both the whole string.
            if(lastIndex < 0)
            {
                buf = folder;
                parentFolder = folder;
            }
            else
            {
                buf = folder.Substring(lastIndex + 1);
                parentFolder = folder.Substring(0, lastIndex);
            }
            bool res = false;
            try
            {
                // Success is confirmed by checking the folder again, not from Create alone; any
                // exception is logged and gives false.
                ipWksFact.Create(parentFolder, buf, propSet, hWnd);
                res = FolderIsCoverageWorkspace(folder); 
            }
            catch(Exception e)
            {
                PLTSLogger.Trace(e, "CreateCoverageWorkspace exception on create '" + folder + "'");
                res = false; 
            }
            ipWksFact = null;
            return res; 
        }
        /// <summary>
        /// Builds a backslash-separated path from the workspace path, then the feature dataset name
        /// if the feature class sits in one, then the dataset name, e.g.
        /// "C:\data\city.gdb\Transport\Roads" or "C:\data\city.gdb\Parcels".
        /// </summary>
        public static string ConstructCatalogPathForGP(ITable ipTableOrFeatureClass)
        {
            IWorkspace ipWks = ((IDataset)ipTableOrFeatureClass).Workspace;
            String strPath;
            strPath = ipWks.PathName;
            strPath += "\\";
            //is it a feature class in its own featureclass ?
            IFeatureClass ipFC = ipTableOrFeatureClass as IFeatureClass;
            if (ipFC != null)
            {
                if (ipFC.FeatureDataset != null)
                {
                    strPath += ipFC.FeatureDataset.Name + "\\";
                }
            }
            strPath += ((IDataset)ipTableOrFeatureClass).Name;
            
            return strPath;
        }
        /// <summary>
        /// Looks up the real field name first and falls back to the alias name; returns -1 when
        /// neither matches.
        /// </summary>
        internal static int FieldIndex(ITable ipTable, string sFldName)
        {
            int idx = -1;
            if ((idx = ipTable.Fields.FindField(sFldName)) < 0)
            {
                idx = ipTable.Fields.FindFieldByAliasName(sFldName);
            }
            return idx;

        }
        internal static bool HasField(ITable ipTable, string sFldName)
        {
            return FieldIndex(ipTable, sFldName) >= 0;
        }
        /// <summary>
        /// Unlike FieldIndex, this matches only the real field name, not the alias, and throws
        /// ApplicationException instead of returning -1; for a feature class the message also names
        /// its alias.
        /// </summary>
        internal static string GetValue(IRow ipRow, string sFldName)
        {
            int idxFld;
            idxFld = ipRow.Table.FindField(sFldName);
            if(idxFld < 0)
            {
                if (ipRow.Table is IFeatureClass)
                {
                    throw new System.ApplicationException("The field '" + sFldName + "' does not exist in " + ((IFeatureClass)ipRow.Table).AliasName);
                }
                throw new System.ApplicationException("The field '" + sFldName + "' does not exist");
            }
            return GetValue(ipRow, idxFld);
        }
        /// <summary>
        /// Passes the feature to the row version, since a feature is a row.
        /// </summary>
        internal static string GetValue(IFeature ipFeat, string sFldName)
        {
            return GetValue((IRow)ipFeat, sFldName);
        }
        /// <summary>
        /// Reads a field as display text. DBNull becomes an empty string; other values go through
        /// their type's TypeConverter, or ToString when no string conversion exists, and then
        /// through TranslateValue.
        /// </summary>
        internal static string GetValue(IRow ipRow, int fieldIndex)
        {
            object oRes;
            string sRes;
            oRes = ipRow.get_Value(fieldIndex);
            if (oRes is System.DBNull)
            {
                return "";
            }
            System.ComponentModel.TypeConverter tc = TypeDescriptor.GetConverter(oRes.GetType());
            if (tc != null)
            {
                if (tc.CanConvertTo(typeof(System.String)))
                {
                    sRes = tc.ConvertTo(oRes, typeof(System.String)) as System.String;
                }
                else
                {
                    sRes = oRes.ToString();
                }
            }
            else
            {
                sRes = oRes.ToString();
            }
            return TranslateValue(ipRow.Table, ipRow.Table.Fields.get_Field(fieldIndex), sRes);
        }
        /// <summary>
        /// Turns a stored code into a readable name. If the field is the table's subtype field, the
        /// subtype name is returned; otherwise a coded-value domain on the field maps the code to
        /// its name. An empty value, or a code with no mapping, comes back unchanged.
        /// </summary>
        internal static string TranslateValue(ITable ipTable,IField ipField, string val)
        {
            string sVal = val;
            if (sVal.Length == 0)
            {
                return sVal;
            }
            //subtype names take precedence
            ISubtypes ipSubtypes = ipTable as ISubtypes;
            string subtypeFldName = "";
            // ipSubtypes comes from an `as` cast and is used without a null check, so the table is
            // expected to implement ISubtypes.
            if (ipSubtypes.HasSubtype)
            {
                subtypeFldName = GetBaseName(ipSubtypes.SubtypeFieldName);
            }
            bool foundValue = false;
            // Both names go through GetBaseName, so two names match when their last dotted part is
            // the same, e.g. "a.b.TYPE" and "c.TYPE" both give ".TYPE".
            if (subtypeFldName.Length > 0 && subtypeFldName.CompareTo(GetBaseName(ipField.Name)) == 0)
            {
                // The value must parse as an integer subtype code; int.Parse throws otherwise.
                sVal = ipSubtypes.get_SubtypeName(int.Parse(val));
                foundValue = true;
            }
            if (foundValue)
            {
                return sVal;
            }
            if (ipField.Domain != null)
            {
                if (ipField.Domain.Type == esriDomainType.esriDTCodedValue)
                {
                    ICodedValueDomain ipCodedValueDomain;
                    ipCodedValueDomain = (ICodedValueDomain)ipField.Domain;
                    for (int i = 0; i < ipCodedValueDomain.CodeCount; i++)
                    {
                        // Codes are compared as text, so val must be formatted the same way as the
                        // code's ToString; the first matching code wins, and if none matches the
                        // value is returned as is.
                        if (ipCodedValueDomain.get_Value(i).ToString().CompareTo(val) == 0)
                        {
                            sVal = ipCodedValueDomain.get_Name(i);
                            break;
                        }
                    }
                }
            }
            return sVal;
        }

        /// <summary>
        /// Returns the text from the last dot onward, dot included, e.g. "owner.Parcels.SUBTYPE"
        /// gives ".SUBTYPE"; a name with no dot is returned whole.
        /// </summary>
        private static string GetBaseName(string name)
        {
            int index = name.LastIndexOf("." );
            if(index < 0)
            {
                return name;
            }
            return name.Substring(index);  
        }
    }
}
