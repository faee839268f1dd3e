// Plain stand-in of the GIS host's types that only the tray controller (part 009) names, written
// from its callers: its Program imports the configuration file handler and uses nothing of it.
namespace ESRI.Production.Solution.Engine.Interop
{
    public interface IConfigFileHandler { }
    public class ConfigFileHandlerClass : IConfigFileHandler { }
}

namespace ESRI.Production.Engine
{
    /// <summary>The product's installation folders ResourceUtilities.GetDirectoryPath knows.</summary>
    public enum productionDirectoryPath { RevHome }
}
