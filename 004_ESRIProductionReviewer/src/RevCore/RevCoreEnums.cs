using System;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
	/// MessageType - Message Type.
	/// </summary>
	public enum MessageType
	{
		/// <summary>
		/// Info
		/// </summary>
		Info            =1,
		/// <summary>
		/// Warning
		/// </summary>
		Warning         =2,
		/// <summary>
		/// Error
		/// </summary>
		Error           =3,
		None            =0,
	}

    /// <summary>
	/// NotificationTypeEnum - NotificationType.
	/// </summary>
	public enum NotificationTypeEnum
	{
		/// <summary>
		/// NotifyWriter - Writer.
		/// </summary>
		NotifyWriter	=0,
		/// <summary>
		/// NotifyReader - Reader.
		/// </summary>
		NotifyReader    =1,
		// The service writes, a single reader reads.
		Service         =NotifyWriter,
		Single          =NotifyReader
	}


    /// <summary>
	/// RevCheckValidationStatusEnum - Validation status for the checks.
	/// </summary>
	public enum RevCheckValidationStatusEnum 
	{ 
		/// <summary>
		/// statusUnknown
		/// </summary>
        statusUnknown,
		/// <summary>
		/// statusOk
		/// </summary>
        statusOk,
		/// <summary>
		/// statusFailed
		/// </summary>
        statusFailed,
		/// <summary>
		/// statusWarning
		/// </summary>
        statusWarning,
		/// <summary>
		/// statusFatal
		/// </summary>
        statusFatal 
	}


    /// <summary>
	/// revServiceJobStatus - Holds the different statuses for thr job.
    /// </summary>
    public enum revServiceJobStatus
    { 
        /// <summary>
        /// revSJSOk
        /// </summary>
        revSJSOk,
        /// <summary>
        /// revSJSError
        /// </summary>
        revSJSError,
        /// <summary>
        /// revSJSErrorOnRecords
        /// </summary>
        revSJSErrorOnRecords,
        /// <summary>
        /// revSJSStatusNotRun
        /// </summary>
        revSJSStatusNotRun,
        // The names the service's status report reads.
        PYTHONSTATUS_SUCCEEDED = revSJSOk,
        PYTHONSTATUS_ERROR = revSJSError,
        PYTHONSTATUS_SUCCEEDEDERRORINFILEWRITE = revSJSErrorOnRecords,
        PYTHONSTATUS_NOTCOMPLETE = revSJSStatusNotRun,
    }
}
