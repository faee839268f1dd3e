using System;
using System.IO;
using System.Text;
using System.Threading;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Common.DateAndTime;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.RevCore.Licensing;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using ESRI.Production.Reviewer.ServiceResources;

namespace ESRI.Production.Reviewer.ReviewerService
{
	/// <summary>
	/// This class object has all the functionality to execute a job scheduled to run.
	/// It runs the job on the configured schedule.
	/// </summary>
	public class RevServiceJobExec : DisposableObject
	{
		#region Public:- RevServiceJobExec event handling signatures

		/// <summary>
		/// Listeners receive the executor itself as the sender, along with the job id and the run
		/// number at the time of raising.
		/// </summary>
		public delegate void StartJobExecHandler(Object revScheduler, RevServiceJobExecEventArgs e);
		public event StartJobExecHandler StartJobExecEvent;

		public delegate void StartJobExecAbortedHandler(Object revScheduler, RevServiceJobExecEventArgs e);
		public event StartJobExecAbortedHandler StartJobExecAbortedEvent;

		#endregion

		#region Member Variables

		/// <summary>
		/// The lock is static, so all executors share it; it only guards writes of the busy flag,
		/// and JobExecIsBusy reads the flag without it.
		/// </summary>
		private static readonly object sync = new object();
		private ScheduledTimer mRevTimer = null;
		private RevServiceJobConfig mpJobConfig = null;
		private int mJobId = -1, mJobRunNumber = 0;

		private RevLicenseManager mRevLicMgr = null;
		private bool mbDoRunServiceJob = true;								// debug flag for running job
		private static readonly string RevEngineFileName = @"PLTSReViewerBatch.log";
		private string msRevEngineLogFile = null;

		// Thread...
		private ManualResetEvent EventJobBusy = new ManualResetEvent(false);
		private bool mbEventJobBusy = false;

		// timer display ...
		private static bool mbShowTimerMessages = false;
		private static bool mbDisableTimer = false;

		// timer computation
		private static readonly TimeSpan MaxWaitTime = new TimeSpan(24, 0, 0);			// max wait interval of one day!

		#endregion

		#region Constructor

		public RevServiceJobExec(RevServiceJobConfig revJobConfig,
															string revEngineLogFolder,
															int jobId,
															RevLicenseManager revLicMgr)
		{
			mpJobConfig = revJobConfig;
			mJobId = jobId;
			mRevLicMgr = revLicMgr;
			SetRevEngineLogFile(revEngineLogFolder);
			// A new executor counts as busy until InitializeScheduler builds a timer, so a stray
			// timer event before then is refused as still busy.
			SetSelfBusy();
		}

		#endregion

		#region Multi-Thread Methods

		public void SetSelfReady()
		{
			lock (RevServiceJobExec.sync)
			{
				mbEventJobBusy = false;
			}
		}

		public void SetSelfBusy()
		{
			lock (RevServiceJobExec.sync)
			{
				mbEventJobBusy = true;
			}
		}

		#endregion

		#region Public Properties and Methods

		public bool JobExecIsReady
		{
			get { return !(JobExecIsBusy); }
		}

		public bool JobExecIsBusy
		{
			get { return mbEventJobBusy; }
		}

		public static bool ShowTimerMessages
		{
			get { return mbShowTimerMessages; }
			set { mbShowTimerMessages = value; }
		}

		public static bool DisableTimer
		{
			get { return mbDisableTimer; }
			set { mbDisableTimer = value; }
		}

		/// <summary>
		/// With an interval, the previous start is derived as next start minus one interval, e.g.
		/// next 14:00 with a 60-minute interval gives 13:00; with no timer it is DateTime.MinValue.
		/// </summary>
		public DateTime PreviousStartTime
		{
			get
			{
				if (mRevTimer != null)
				{
					if (mRevTimer.HasInterval)
						return mRevTimer.StartDateAndTime.Subtract(mRevTimer.IntervalPeriod);
					else
						return mRevTimer.StartDateAndTime;
				}
				else
					return new DateTime();
			}
		}

		/// <summary>
		/// Returns DateTime.MinValue when no scheduler has been built.
		/// </summary>
		public DateTime NextStartTime
		{
			get
			{
				if (mRevTimer != null)
					return mRevTimer.StartDateAndTime;
				else
					return new DateTime();
			}
		}

		public RevServiceJobConfig CurrentJobConfig
		{
			get { return mpJobConfig; }
		}

		public int JobId
		{
			get { return mJobId; }
		}

		public int JobRunNumber
		{
			get { return mJobRunNumber; }
		}

		public bool DoRunServiceJob
		{
			get { return mbDoRunServiceJob; }
			set { mbDoRunServiceJob = value; }
		}

		public RevLicenseManager RevLicenseManager
		{
			get { return mRevLicMgr; }
			set { mRevLicMgr = value; }
		}

		// Initializes the scheduler for a workflow job...
		public bool InitializeScheduler()
		{
			// Initialize the timer
			Shutdown();
			// Run numbers restart at zero whenever the scheduler is initialized again.
			mJobRunNumber = 0;
			try
			{
				Refresh(false);
				SetSelfReady();
			}

			catch (ArgumentException ae)
			{
				// If there is a config error, we must stop service execution
				ServerLogging.Log(Resources.RevJobExecConfigError,
																							mJobId, mJobRunNumber, ae,
																							LoggerSeverityLevel.Error);
				// A configuration error is logged and then rethrown so that the caller stops the
				// service instead of running without a schedule.
				throw;
			}

			return (mRevTimer != null);
		}

		/// <summary>
		/// Does nothing until InitializeScheduler has built a timer; when the timer is disabled the
		/// flag is stored but nothing is scheduled.
		/// </summary>
		public void Start(bool doRunJob)
		{
			if (mRevTimer == null)
				return;

			DoRunServiceJob = doRunJob;
			if (!mbDisableTimer)
				mRevTimer.StartTimer();
		}

		public void Stop()
		{
			if (mRevTimer == null)
				return;
			mRevTimer.StopTimer();
		}

		public void Shutdown()
		{
			if (mRevTimer != null)
			{
				mRevTimer.Dispose();
				mRevTimer = null;
			}
		}

		/// <summary>
		/// Rebuilds the scheduler based on the configuration
		/// </summary>
		/// <param name="restart"></param>
		private void Refresh(bool restart)
		{
			// Any existing timer is disposed first so that a rebuild never leaves two timers
			// raising events for the same job.
			Shutdown();

			// Get the configuration
			string sInterval = mpJobConfig.Interval;
			string sStart = mpJobConfig.StartTime;

			// allow for no-interval scheduler
			if (sInterval.Length > 0 && sStart.Length > 0)
				mRevTimer = new ScheduledTimer(sStart, sInterval);
			else if (sStart.Length > 0)
				mRevTimer = new ScheduledTimer(sStart);
			else
				mRevTimer = new ScheduledTimer();

			if (mRevTimer != null)
			{
				// Wire up timer event - you need a handler who's signature is:  void SomeMethod(object, EventArgs)
				// The C# Event Routing Handler matches a method by matching the object sender and EventArgs signatures
				mRevTimer.ScheduledTimeEvent += new ScheduledTimer.ScheduledTimeHandler(mRevTimer_ScheduledTimeEvent);

				// show timer messages
				mRevTimer.ShowTimerMessages = RevServiceJobExec.mbShowTimerMessages;
			}

			// A restart keeps whichever run mode the previous Start call set.
			if (restart)
				Start(DoRunServiceJob);
		}

		// Sets the engine log file path and backs up an existing log file
		private void SetRevEngineLogFile(string folder)
		{
			// With an empty or missing folder the engine log path stays null, and that null is
			// what ExecuteTheJob passes to Execute.
			msRevEngineLogFile = null;
			if (folder == null || folder.Length == 0)
				return;

			if (System.IO.Directory.Exists(folder))
			{
				msRevEngineLogFile = System.IO.Path.Combine(folder, RevEngineFileName);
				if (System.IO.File.Exists(msRevEngineLogFile))
				{
					try
					{
						// An existing engine log is backed up before the new run writes over it;
						// an IO failure is only traced and does not stop construction.
						CommonUtil.BackupFile(msRevEngineLogFile);
					}
					catch (System.IO.IOException ioe)
					{
						PLTSLogger.Trace(ioe, "Unable to save existing engine status file: ");
					}
				}
			}
		}

		// Timer has fired
		private void mRevTimer_ScheduledTimeEvent(object revTimer, EventArgs e)
		{
			PLTSLogger.Trace("mRevTimer_ScheduledTimeEvent: " + IntrinsicInformation.TimeStamp());
			// This counter is static, so it counts timer firings across every executor.
			RevTimerFireCount++;
			if (RevServerController.ServerShutdown)
			{
				Shutdown();
				return;
			}

			if (mRevLicMgr == null)
			{
				PLTSLogger.Trace("Code error - the license manager in mRevTimer_ScheduledTimeEvent is null!");
				return;
			}
			int run = this.JobRunNumber;		// the number of times this service job has been initiated

			try
			{
				// A firing that arrives while the previous run is still going is skipped rather
				// than queued; the logs label it with the run number it would have received.
				if (JobExecIsBusy)
				{
					// The thread needed to execute this job is still running!
					if (mbShowTimerMessages)
					{
						ServerLogging.Log(string.Format(Resources.RevJobExecCurrentEventMsg, IntrinsicInformation.TimeStamp()), mJobId, run+1);
						ServerLogging.Log(Resources.RevJobExecStillBusyWarning,
															mJobId, run+1, LoggerSeverityLevel.Warning);
					}

					// event listners use this event info to log information if needed
					OnStartJobExecAbortedEvent();
				}
				else
				{
					// Busy is set before any work starts and is cleared in the finally block, so
					// an exception from the job cannot leave the executor locked as busy.
					SetSelfBusy();			// this object and its thread are now busy
					if (mbShowTimerMessages)
						ServerLogging.Log(string.Format(Resources.RevJobExecCurrentEventMsg, IntrinsicInformation.TimeStamp()), mJobId, run);

					try
					{
						// event listners use this event info to log information if needed
						OnStartJobExecEvent();

						// main execution of the job happens in this method...
						this.ExecuteTheJob(run);
					}
					catch (Exception ex)
					{
						// don't let the service crash because of an execution exception.  Log information.
						ServerLogging.Log(Resources.RevJobExecError + "  " +
																	Resources.RevServiceStackTrace + ex.StackTrace, mJobId, run, ex);
					}
					finally
					{
						// notify listeners of next job if timer is running
						if (mRevTimer != null)
						{
							if (mRevTimer.HasInterval)
							{
								if (mbShowTimerMessages)
									ServerLogging.Log(string.Format(Resources.RevJobExecNextEventMsg,
										IntrinsicInformation.TimeStamp(mRevTimer.StartDateAndTime)), mJobId, run);
							}
						}
						SetSelfReady();				// now our view is clear....
					}
				}
			}
			finally
			{
				// The run number advances on every firing, skipped ones included, so run numbers
				// can have gaps between jobs that actually executed.
				mJobRunNumber++;				// number of runs through this class has been executed
				System.GC.Collect();
			}
		}

		// do the main execution here...
		public void ExecuteTheJob(int jobRunNumber)
		{
			RevService.UpdateServerDiagnostics(this.JobId, jobRunNumber, "Begin Execute");
			// The wrapper is disposed at the end of the using block, which checks the licence back
			// in on every exit path, including the early returns on shutdown.
			using (new RevLicenseWrapper(mRevLicMgr, JobId, jobRunNumber))
			{
				RevService.UpdateServerDiagnostics(this.JobId, jobRunNumber, "License Acquired");

				RevCore.RevServiceJob aRevJob = null;
				// Shutdown is checked again after the licence checkout because a checkout can take
				// long enough for a shutdown request to arrive.
				if (RevServerController.ServerShutdown)
				{
					Shutdown();
					return;
				}

				try
				{
					// create the job
					aRevJob = RevServiceJobFactory.CreateServiceJob(this.mpJobConfig, this.JobId, jobRunNumber);
					if (aRevJob != null)
					{
						aRevJob.WriteToConsole = false;
						if (aRevJob.Load(true))
						{
							RevService.UpdateServerDiagnostics(this.JobId, jobRunNumber, "Job Loaded");
							if (RevServerController.ServerShutdown)
							{
								Shutdown();
								return;
							}

							// execute the job
							try
							{
								aRevJob.CollectDiagnostics = RevService.CollectStatistics;
								if (this.DoRunServiceJob)
									aRevJob.Execute(msRevEngineLogFile);
								else
								{
									// When DoRunServiceJob is false the job is not executed; the
									// thread sleeps for 100 seconds to mimic a run and records a
									// status message instead.
									Thread.Sleep(100000);

									PLTSLogger.Trace("Done (Simulate) Executing the job...");
									aRevJob.CurrentExecutionStatus.StatusMessage = "dorunservicejob is false";
									if (aRevJob.CollectDiagnostics)
										aRevJob.CurrentExecutionStatus.CollectDiagnostics("After Execution Simulation");
								}
							}
							catch (Exception ejob)
							{
								PLTSLogger.LogException(ejob, "Exception executing the job:");
								ServerLogging.Log(Resources.RevJobExecError + "  " +
																			Resources.RevServiceStackTrace + ejob.StackTrace, mJobId, jobRunNumber, ejob);
							}
						}
						else
							OnStartJobExecAbortedEvent();
					}
					else
						OnStartJobExecAbortedEvent();
				}
				catch (Exception eOuter)
				{
					PLTSLogger.LogException(eOuter, "Exception executing the job:");
					ServerLogging.Log(Resources.RevJobCreateError, mJobId, jobRunNumber, eOuter);
					// This return still runs the finally block below, so the job's status is
					// recorded and the job is disposed even when creation or loading throws.
					return;
				}
				finally
				{
					// release the job no matter what
					if (RevServerController.ServerShutdown)
					{
						Shutdown();
					}
					else if (aRevJob != null)
					{
						RevService.UpdateServiceExecuteStatus(aRevJob);
						RevService.UpdateServerDiagnostics(aRevJob);
						ServerLogging.Log(aRevJob.ToString(), mJobId, jobRunNumber);
						aRevJob.Dispose();
						aRevJob = null;
					}
					else
						ServerLogging.Log(Resources.RevJobCreateFailedError, mJobId, jobRunNumber, LoggerSeverityLevel.Error);
					
					RevService.UpdateServerDiagnostics(this.JobId, jobRunNumber, "After ExecuteTheJob");
				}
				PLTSLogger.Trace("RevLicenseManager null: " + (mRevLicMgr == null));
			}
		}

		// Computes the time to wait for the Timer event to complete
		private TimeSpan ComputeWaitInterval()
		{
			TimeSpan result = new TimeSpan();
			// The wait is half the interval, e.g. a 60-minute interval gives 30 minutes, except
			// that a 1-minute interval gives 30 seconds because half of it would truncate to zero
			// whole minutes. The result is held between one timer pulse and 24 hours.
			if ((int)mRevTimer.IntervalPeriod.TotalMinutes == 1)
				result = new TimeSpan(0, 0, 30);
			else
			{
				int nMins = (int)(mRevTimer.IntervalPeriod.TotalMinutes * 0.5);
				result = new TimeSpan(0, nMins, 0);
			}

			// Its silly to wait for a very short timer event
			if (result.TotalMilliseconds < mRevTimer.PulseRateMs)
				result = new TimeSpan(0, 0, 0, 0, mRevTimer.PulseRateMs);
			else if (result > MaxWaitTime)
				result = MaxWaitTime;

			return result;
		}

		/// <summary>
		/// Raised when a job execution starts.
		/// </summary>
		protected virtual void OnStartJobExecEvent()
		{
			// The start event is suppressed while the timer is disabled, but the aborted event is
			// not.
			if ((this.StartJobExecEvent != null) && (!RevServiceJobExec.mbDisableTimer))
				this.StartJobExecEvent(this, new RevServiceJobExecEventArgs(JobId, JobRunNumber));
		}

		/// <summary>
		/// Raised when a job execution is aborted.
		/// </summary>
		protected virtual void OnStartJobExecAbortedEvent()
		{
			if (this.StartJobExecAbortedEvent != null)
				this.StartJobExecAbortedEvent(this, new RevServiceJobExecEventArgs(JobId, JobRunNumber));
		}

		#endregion

		#region Override ToString() Method

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("RevServiceJobExec\r\n================\r\n");
			sb.Append(" Job Id: " + JobId + "\r\n");
			sb.Append(" Job Run Number: " + JobRunNumber + "\r\n");
			sb.Append(" Job Config File: " + mpJobConfig.ConfigFilePath + "\r\n");
			sb.Append(" Rev License Manager: " + (mRevLicMgr != null) + "\r\n");
			sb.Append(" Time now: " + IntrinsicInformation.TimeStamp() + "\r\n");

			if (mRevTimer != null)
				sb.Append(" Scheduler: " + mRevTimer.ToString() + "\r\n");
			else
				sb.Append(" Scheduler: <null>\r\n");

			sb.Append(" DoRunServiceJob: " + DoRunServiceJob + "\r\n");
			string sMaxWaitTime = string.Format("{0,2:00}:{1,2:00}:{2,2:00} (hrs:min:sec)",
				RevServiceJobExec.MaxWaitTime.Hours, RevServiceJobExec.MaxWaitTime.Minutes, RevServiceJobExec.MaxWaitTime.Seconds);
			sb.Append(" MaxWaitTime: " + sMaxWaitTime + "\r\n");

			sb.Append("\r\n Class Settings:\r\n========================\r\n");
			sb.Append(" Disabled: " + RevServiceJobExec.mbDisableTimer + "\r\n");
			sb.Append(" ShowTimerMessages: " + RevServiceJobExec.mbShowTimerMessages + "\r\n");

			return sb.ToString();
		}

		#endregion

		#region IDisposable

		private static int RevTimerFireCount = 0;

		protected override void Dispose(bool disposing)
		{
			if (!this.mbIsDisposed)
			{
				if (disposing)
				{
					Shutdown();
					mRevLicMgr = null;
					mpJobConfig = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Private Class RevLicenseWrapper

		// create this object to checkout a license
		private class RevLicenseWrapper : DisposableObject
		{
			private RevLicenseManager mRevLicMgr = null;
			// The job identifies itself to the license manager
			private int mJobID = -1;
			private int mJobRunNumber = 0;

			public RevLicenseWrapper(RevLicenseManager revLicMgr, int jobID, int jobRunNumber)
			{
				mRevLicMgr = revLicMgr;
				mJobID = jobID;
				mJobRunNumber = jobRunNumber;
				// A failed checkout nulls the manager so that Dispose never checks in a licence
				// this wrapper does not hold. The constructor throws if revLicMgr is null.
				if (!mRevLicMgr.CheckoutLicense(mJobID, mJobRunNumber))
					mRevLicMgr = null;
			}

			protected override void Dispose(bool disposing)
			{
				if (!this.mbIsDisposed)
				{
					if (disposing)
					{
						if (mRevLicMgr != null)
						{
							// check in the license if we successfully checked it out
							mRevLicMgr.CheckinLicense(mJobID, mJobRunNumber);
							mRevLicMgr = null;
						}
					}
				}
				base.Dispose(disposing);
			}
		}
		#endregion
	}

	// This class contains data associated with job execution events
	public class RevServiceJobExecEventArgs : EventArgs
	{
		private int mJobId = -1;
		private int mJobRunNumber = 0;

		public RevServiceJobExecEventArgs(int jobId, int jobRunNumber)
		{
			mJobId = jobId;
			mJobRunNumber = jobRunNumber;
		}

		public int JobId
		{ get { return mJobId; } }

		public int JobRunNumber
		{ get { return mJobRunNumber; } }
	}
}
