/*
 * Carries one progress message for a batch job processing event: the constructor sets the text
 * once, and Message reads it back unchanged.
 */
using System;

namespace ESRI.Production.Reviewer.RevUpdateCore.BatchJobProcessing
{
    /// <summary>
    /// The progress message of a RevBatchJobProcessingEvent.
    /// </summary>
    public class RevBatchJobProcessingEventArgs : EventArgs
    {
        private string msMessage;

        public RevBatchJobProcessingEventArgs(string msg)
        {
            msMessage = msg;
        }

        public string Message
        {
            get { return msMessage; }
        }
    }
}
