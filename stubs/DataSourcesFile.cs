// Plain stand-in of the GIS host's ESRI.ArcGIS.DataSourcesFile types, written from the project's callers.
namespace ESRI.ArcGIS.DataSourcesFile
{
    /// <summary>Coverage workspaces: the stand-in knows none.</summary>
    public class ArcInfoWorkspaceFactoryClass : ESRI.ArcGIS.DataSourcesGDB.WorkspaceFactoryBase { }
}
