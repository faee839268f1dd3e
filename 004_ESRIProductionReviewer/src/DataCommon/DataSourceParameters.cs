// The controller (009) imports these namespaces and uses nothing from them; a namespace exists only through a type.
namespace ESRI.Production.Reviewer.DataCommon
{
    public static class DataSourceParameters
    {
    }
}

namespace ESRI.Production.Reviewer.Utilities
{
    public static class ReviewerUtilities
    {
    }
}
