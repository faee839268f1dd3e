// Plain stand-in of the GIS host's ESRI.Production.Solution.Engine namespace: the project imports it and
// uses nothing from it; a namespace exists only through a type.
namespace ESRI.Production.Solution.Engine
{
    public interface ISolutionEngineNamespace { }
}
