namespace ESRI.Production.Reviewer.Logging
{
    /// <summary>
    /// Logger severity level.
    /// </summary>
    public enum LoggerSeverityLevel
    {
        /// <summary>
        /// Normal.
        /// </summary>
        Normal,
        /// <summary>
        /// Warning.
        /// </summary>
        Warning,
        /// <summary>
        /// Error.
        /// </summary>
        Error,
    };
}
