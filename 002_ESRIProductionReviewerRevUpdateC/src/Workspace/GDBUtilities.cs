/*
 * Provides helpers for picking geodatabase items in the Catalog dialog, finding tables and feature
 * datasets by name, creating coverage workspaces, and reading row values as display text. Each
 * browse method goes through one dialog routine that returns the first selected object, which the
 * caller then opens or casts. Name lookups ignore case and can compare unqualified names, which
 * are obtained by parsing each name through the workspace's ISQLSyntax. The table search also
 * walks recursively into feature datasets. Reading a value first converts the field value to a
 * string, then replaces subtype codes or coded-domain codes with their names.
 */
using System;
using System.Collections.Generic;

using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Reviewer.RevUpdateCore.Workspace
{
    #region Helper Functions
    public static partial class GDBUtilities
    {
        // Browse for an object
        public static IGxObject BrowseForObject(IntPtr hwnd, string strTitleBarText, string strButton, string strWorkspacePath, IGxObjectFilter ipFilter)
        {
            // The single filter is wrapped in a list and passed to the list overload.
            List<IGxObjectFilter> list = new List<IGxObjectFilter>();
            list.Add(ipFilter);
            return BrowseForObject(hwnd, strTitleBarText, strButton, strWorkspacePath, list);
        }

        /// <summary>
        /// Shows the modal Catalog dialog with the given filters and returns the first chosen
        /// object, or null when the user cancels.
        /// </summary>
        public static IGxObject BrowseForObject(IntPtr hwnd, string strTitleBarText, string strButton, string strWorkspacePath, List<IGxObjectFilter> filters)
        {
            IGxDialog pGxDlg = new GxDialogClass();
            IGxObjectFilterCollection pFilters = (IGxObjectFilterCollection)pGxDlg;
            foreach (IGxObjectFilter filter in filters)
            {
                // Passing false means that no filter is marked as the default.
                pFilters.AddFilter(filter, false);
            }
            pGxDlg.Title = strTitleBarText;
            pGxDlg.ButtonCaption = strButton;
            pGxDlg.StartingLocation = strWorkspacePath;

            IEnumGxObject pEnumObj = null;
            // DoModalOpen takes the window handle as a 32-bit int. A cancel returns false, which
            // gives null here.
            if (!pGxDlg.DoModalOpen(hwnd.ToInt32(), out pEnumObj) || pEnumObj == null)
                return null;
            // When several objects are selected, only the first one is returned.
            return pEnumObj.Next();
        }
        public static IWorkspace BrowseForWorkspace(IntPtr HWND, string strWorkspacePath)
        {
            // Pop the Catalog and filter for just workspaces
            IGxObject ipGxObject = BrowseForObject(HWND, "Select Workspace", "Select", strWorkspacePath, new GxFilterWorkspacesClass());

            // If we did not get a workspace back return
            if (ipGxObject == null)
                return null;

            IName ipName = null;

            // InternalObjectName is a name object; nothing connects until Open is called.
            ipName = ipGxObject.InternalObjectName;

            // If we have a name successfully retrieved, then get the workspace and return it
            if (ipName != null)
            {
                object pObj = null;
                try
                {
                    // Any open failure returns null, the same result as a cancel.
                    pObj = ipName.Open();
                }
                catch (System.Exception ex)
                {
                    return null;
                }
                // The as cast gives null when the opened object is not a workspace.
                return pObj as ESRI.ArcGIS.Geodatabase.IWorkspace;
            }

            return null;
        }

        public static IRelationshipClassName BrowseForRelationshipClassName(IntPtr HWND, string strWorkspacePath)
        {
            List<IGxObjectFilter> list = new List<IGxObjectFilter>();
            list.Add(new GxFilterRelationshipClassesClass());
            list.Add(new GxFilterRelationshipClassesClass());
            IGxObject ipGxObject = BrowseForObject(HWND, "Select Relationship Class", "Select", strWorkspacePath, list);

            // If we did not get an object back return
            if (ipGxObject == null)
                return null;

            IName ipName = null;

            ipName = ipGxObject.InternalObjectName;

            // The result is null when the selected object's name is not a relationship class name.
            return ipName as IRelationshipClassName;
        }

        /// <summary>
        /// Opens the dataset's workspace to reach ISQLSyntax, so each call can connect to the
        /// database. ParseTableName fills database, owner and table name; only the last part is
        /// used.
        /// </summary>
        private static string DatasetName_GetUnqualifiedName(IDatasetName ipDatasetName)
        {
            IName ipWksName = null;
            ipWksName = ipDatasetName.WorkspaceName as IName;
            ISQLSyntax ipSQLSyntax = null;
            ipSQLSyntax = ipWksName.Open() as ISQLSyntax;
            string dbName, owner, dsName;
            ipSQLSyntax.ParseTableName(ipDatasetName.Name, out dbName, out owner, out dsName);
            return dsName;
        }

        /// <summary>
        /// The dataset supplies only the workspace whose syntax rules parse datasetName, so
        /// datasetName need not be the dataset's own name.
        /// </summary>
        private static string DatasetName_GetUnqualifiedName(IDataset ipDataset, string datasetName)
        {
            return DatasetName_GetUnqualifiedName(ipDataset.Workspace, datasetName);
        }

        private static string DatasetName_GetUnqualifiedName(IWorkspace ipWks, string datasetName)
        {
            // The hard cast throws InvalidCastException if the workspace lacks ISQLSyntax. Of the
            // parsed parts, only the table part is returned, dropping any database and owner
            // prefix.
            ISQLSyntax ipSQLSyntax = (ISQLSyntax)ipWks;
            string dbName, owner, dsName;
            ipSQLSyntax.ParseTableName(datasetName, out dbName, out owner, out dsName);
            return dsName;
        }

        /// <summary>
        /// Collects every table or feature class whose name matches strName, searching feature
        /// datasets recursively. A null enumerator gives an empty list.
        /// </summary>
        private static List<IDatasetName> FindTablesWithName(IEnumDatasetName ipDatasetNames, string strName, bool useUnqualified)
        {
            List<IDatasetName> foundList = new List<IDatasetName>();
            if (ipDatasetNames == null) { return foundList; }

            // Reset makes the search start at the first entry even if the enumerator was read
            // before.
            ipDatasetNames.Reset();
            IDatasetName pDsName = ipDatasetNames.Next();

            // The search name is unqualified once, using the workspace of the first entry, so that
            // both sides are compared in the same form.
            if (useUnqualified && pDsName != null)
            {
                IName ipWksName = null;
                ipWksName = pDsName.WorkspaceName as IName;
                IWorkspace pWks = ipWksName.Open() as IWorkspace;
                strName = DatasetName_GetUnqualifiedName(pWks, strName);
            }

            string unqualifiedDSName = "";
            while (pDsName != null)
            {
                if (useUnqualified)
                {
                    // In unqualified mode this overload opens each entry's workspace to parse its
                    // name.
                    unqualifiedDSName = DatasetName_GetUnqualifiedName(pDsName);
                }
                else
                {
                    unqualifiedDSName = pDsName.Name;
                }
                // Both names are lowercased, so "Roads" matches "ROADS".
                if (unqualifiedDSName.ToLower().CompareTo(strName.ToLower()) == 0)
                {
                    // Only tables and feature classes are collected; an entry of another type with
                    // the same name is skipped.
                    if (pDsName.Type == esriDatasetType.esriDTTable || pDsName.Type == esriDatasetType.esriDTFeatureClass)
                    {
                        foundList.Add(pDsName);
                    }
                }
                // The contents of a feature dataset are searched by the recursive call, and its
                // matches are appended in the order found.
                if (pDsName.Type == esriDatasetType.esriDTFeatureDataset && pDsName.SubsetNames != null)
                {
                    List<IDatasetName> fcl = FindTablesWithName(pDsName.SubsetNames, strName, useUnqualified);
                    if (fcl.Count > 0)
                    {
                        foundList.AddRange(fcl);
                    }
                }
                pDsName = ipDatasetNames.Next();
            }

            return foundList;
        }

        // get a table in a workspace from its name
        public static ITable GetTableFromWorkspace(IWorkspace ipWorkspace, string tableName, bool useUnqualified)
        {
            // esriDTAny lists every top-level dataset, and FindTablesWithName descends into
            // feature datasets.
            List<IDatasetName> foundDsNameList = FindTablesWithName(ipWorkspace.get_DatasetNames(esriDatasetType.esriDTAny), tableName, useUnqualified);
            ITable pTbl = null;

            // The first match found is opened, whether top-level or nested; no match returns null.
            foreach(IDatasetName dsName in foundDsNameList)
            {
                if (dsName.Type == esriDatasetType.esriDTFeatureClass || dsName.Type == esriDatasetType.esriDTTable)
                {
                    pTbl = (ITable)((IName)dsName).Open();
                    break;
                }
            }
            return pTbl;
        }

        public static IDataset GetDatasetFromWorkspace(IWorkspace ipWorkspace, string dsName, bool useUnqualified)
        {
            // Only feature datasets are searched, never tables or feature classes.
            IEnumDataset ipEnumDataset = ipWorkspace.get_Datasets(esriDatasetType.esriDTFeatureDataset);
            IDataset ipDataset = null;
            IDataset foundDs = null;
            while ((ipDataset = ipEnumDataset.Next()) != null)
            {
                string unqualifiedDsName = "";
                if (useUnqualified)
                {
                    unqualifiedDsName = DatasetName_GetUnqualifiedName(ipDataset, ipDataset.Name);
                }
                else
                {
                    unqualifiedDsName = ipDataset.Name;
                }
                // The comparison ignores case, and dsName is compared as given.
                if (String.Compare(unqualifiedDsName, dsName, true) == 0)
                {
                    foundDs = ipDataset;
                    break;
                }
            }

            return foundDs;
        }

        public static ITable GetTableFromTable(ITable inputTable, string tableToGet)
        {
            if (inputTable == null) { return null; }
            // A null input table, or a null or empty name, gives null without touching the
            // workspace.
            if (tableToGet == null || tableToGet.Length == 0) { return null; }

            string dbName, owner, dsName;
            ISQLSyntax ipSQLSyntax = ((IDataset)inputTable).Workspace as ISQLSyntax;
            // Parsing the input table's own name yields the database and owner used to qualify the
            // target.
            ipSQLSyntax.ParseTableName(((IDataset)inputTable).Name, out dbName, out owner, out dsName);
            tableToGet = DatasetName_GetUnqualifiedName((IDataset)inputTable, tableToGet);
            // The target is reduced to its table part, then qualified with the input table's
            // database and owner, so it is looked up beside the input table. For example, with
            // input owner "gis", "roads" is qualified with "gis".
            tableToGet = ipSQLSyntax.QualifyTableName(dbName, owner, tableToGet);

            ITable ipTable = null;
            IFeatureWorkspace ipFeatureWorkspace = ((IDataset)inputTable).Workspace as IFeatureWorkspace;
            try
            {
                // Any failure, including a table that does not exist, returns null.
                ipTable = ipFeatureWorkspace.OpenTable(tableToGet);
            }
            catch (Exception ex)
            {
                ipTable = null;
            }
            return ipTable;
        }
        public static bool FolderIsCoverageWorkspace(string folder)
        {
            // A folder that does not exist gives false before any workspace factory is created.
            if (System.IO.Directory.Exists(folder) == false)
            {
                return false;
            }
            IWorkspaceFactory2 wsf = new ArcInfoWorkspaceFactoryClass();
            return wsf.IsWorkspace(folder);
        }


        // this function deletes an existing folder when overWrite is set
        // and creates a coverage workspace in its place
        public static bool CreateCoverageWorkspace(int hWnd, string folder, bool overWrite)
        {
            // An existing folder blocks creation unless overWrite is set; it is then deleted
            // recursively with all its contents.
            if (System.IO.Directory.Exists(folder))
            {
                if (overWrite == false) { return false; }

                try
                {
                    System.IO.Directory.Delete(folder, true);
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            IWorkspaceFactory2 wsFactory = new ArcInfoWorkspaceFactoryClass();
            IPropertySet pset = new PropertySetClass();

            pset.SetProperty("DATABASE", folder);
            string name = "";
            string parentfolder = "";
            // For example, "C:\data\cov" splits into the parent "C:\data" and the name "cov".
            int lastSlash = folder.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

            if (lastSlash < 0)
            {
                // With no separator, both the name and the parent are the whole folder string.
                name = folder;
                parentfolder = folder;
            }
            else
            {
                name = folder.Substring(lastSlash+1);
                parentfolder = folder.Substring(0, lastSlash);
            }

            bool ret = false;
            try
            {
                wsFactory.Create(parentfolder, name, pset, hWnd);
                // Success is confirmed by checking the new folder again, not only by the absence
                // of an exception.
                ret = FolderIsCoverageWorkspace(folder);
            }
            catch (Exception ex)
            {
                ret = false;
            }
            wsFactory = null;
            return ret;
        }

        internal static int FieldIndex(ITable ipTable, string sFldName)
        {
            int iFld = -1;
            // The field name is tried first, then the alias; -1 means that neither matched.
            if ((iFld = ipTable.Fields.FindField(sFldName)) < 0)
            {
                iFld = ipTable.Fields.FindFieldByAliasName(sFldName);
            }
            return iFld;
        }
        internal static bool HasField(ITable ipTable, string sFldName)
        {
            return FieldIndex(ipTable, sFldName) >= 0;
        }
        internal static string GetValue(IRow ipRow, string sFldName)
        {
            // Only the field name is searched here, not the alias as in FieldIndex. A missing
            // field throws, naming the feature class's alias when there is one.
            int fld = ipRow.Table.FindField(sFldName);
            if ( fld < 0 )
            {
                if (ipRow.Table is IFeatureClass)
                {
                    throw new ApplicationException("The field '" + sFldName + "' does not exist in " + ((IFeatureClass)ipRow.Table).AliasName);
                }
                throw new ApplicationException("The field '" + sFldName + "' does not exist");
            }
            return GetValue(ipRow, fld);
        }
        internal static string GetValue(IFeature ipFeat, string sFldName)
        {
            return GetValue((IRow)ipFeat, sFldName);
        }
        internal static string GetValue(IRow ipRow, int fieldIndex)
        {
            object fldVal = ipRow.get_Value(fieldIndex);
            // A database null becomes "", which TranslateValue then returns unchanged.
            if (fldVal is System.DBNull) { return ""; }

            string strVal = "";
            // The type's converter is used when it can produce a string; otherwise the code falls
            // back to ToString.
            System.ComponentModel.TypeConverter tc =
                System.ComponentModel.TypeDescriptor.GetConverter(fldVal.GetType());
            if (tc != null)
            {
                if (tc.CanConvertTo(typeof(System.String)))
                {
                    strVal = (System.String)tc.ConvertTo(fldVal, typeof(System.String));
                }
                else
                {
                    strVal = fldVal.ToString();
                }
            }
            else
            {
                strVal = fldVal.ToString();
            }

            // Translation works on the converted text, so codes are matched in their string form.
            return TranslateValue(ipRow.Table, ipRow.Table.Fields.get_Field(fieldIndex), strVal);
        }

        internal static string TranslateValue(ITable ipTable, IField ipField, string val)
        {
            string retVal = val;   // default to the passed in value
            if (retVal.Length == 0) { return retVal; }

            // evaluate subtypes first
            ISubtypes pSubtypes = ipTable as ISubtypes;
            string subtypeField = "";
            // Subtype and field names both pass through GetBaseName, so their prefixes are
            // stripped in the same way before the comparison.
            if (pSubtypes.HasSubtype) {subtypeField = GetBaseName(pSubtypes.SubtypeFieldName); }
            bool isSubtype = false;
            // The subtype field name is compared with the field's name, not its alias. The
            // comparison is case-sensitive.
            if (subtypeField.Length > 0 && subtypeField.CompareTo(GetBaseName(ipField.Name)) == 0)
            {
                // val must parse as an integer here; for example, "2" becomes the name of subtype
                // code 2, and non-numeric text throws FormatException.
                retVal = pSubtypes.get_SubtypeName(int.Parse(val));
                isSubtype = true;
            }
            // A subtype name wins, and the field's domain is then not consulted.
            if (isSubtype) { return retVal; }

            if (ipField.Domain != null && ipField.Domain.Type == esriDomainType.esriDTCodedValue)
            {
                ICodedValueDomain codedValueDomain = ipField.Domain as ICodedValueDomain;
                // The domain is scanned in order, comparing each code's string form with val. For
                // example, a code 3 named "Paved" turns "3" into "Paved"; with no match, val is
                // kept.
                for (int j = 0; j < codedValueDomain.CodeCount; j++)
                {
                    if (codedValueDomain.get_Value(j).ToString().CompareTo(val) == 0)
                    {
                        retVal = codedValueDomain.get_Name(j);
                        break;
                    }
                }
            }
            return retVal;
        }

        private static string GetBaseName(string name)
        {
            // Returns everything from the last dot on, dot included. For example,
            // "owner.tbl.STATUS" gives ".STATUS", and a name without a dot is returned whole.
            int lastDot = name.LastIndexOf(".");
            if (lastDot < 0)
            {
                return name;
            }
            return name.Substring(lastDot);
        }
    }
    #endregion
}
