using System;
using System.Configuration;


namespace ESRI.Production.Reviewer.Configuration
{
    /// <summary>
    /// Enum for vaibale to write in the batchjob config.
    /// </summary>
    public enum revserviceBatchjobConfigEntry
    {
        /// <summary>
        /// Marks a batch job entry given as a file.
        /// </summary>
        revserviceBCEFile,
        revserviceBCEProductLibrary
    }
}
