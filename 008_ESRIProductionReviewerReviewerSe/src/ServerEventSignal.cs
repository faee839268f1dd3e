using System.ServiceProcess;


using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.ServiceResources;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;


namespace ESRI.Production.Reviewer.ReviewerService
{
    /// <summary>
    /// The numeric values are explicit so that each signal keeps its code; None sits last at 3
    /// rather than at zero.
    /// </summary>
    public enum ServerEventSignal
    {
        ShutDown = 0,
        DebugShowConfig = 1,
        RunServiceJobNow = 2,
        None = 3
    }
}
