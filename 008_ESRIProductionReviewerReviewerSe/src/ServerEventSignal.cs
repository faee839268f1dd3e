using System.ServiceProcess;


using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.ServiceResources;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;


namespace ESRI.Production.Reviewer.ReviewerService
{
    /// <summary>
    /// The numeric values are explicit so that each signal keeps its code; None sits at 3
    /// rather than at zero, and Timeout (no signal came in the wait) follows it.
    /// </summary>
    public enum ServerEventSignal
    {
        Shutdown = 0,
        Control = 1,
        RunServiceJobNow = 2,
        None = 3,
        Timeout = 4
    }
}
