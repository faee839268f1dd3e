namespace ESRI.Production.Reviewer.ReviewerService
{
    /// <summary>
    /// RevServiceCustomCmds lists the custom commands the service responds to,
    /// such as writing configuration information to the event log (129).
    /// </summary>
    public enum RevServiceCustomCmds
    {
        /// <summary>
        /// Values start at 129 because Windows reserves custom service command codes below 128 for
        /// the system.
        /// </summary>
        ServerDumpConfig = 129,
        ToggleLogServerPulse = 130,
        RunServiceJobNow = 131,
        ClearServiceJobStatus = 132,
    }


}
