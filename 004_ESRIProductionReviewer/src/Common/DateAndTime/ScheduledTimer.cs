using System;

using ESRI.Production.Reviewer.Logging;
using System.Globalization;
using System.Timers;

namespace ESRI.Production.Reviewer.Common.DateAndTime
{
	/// <summary>
	/// Fires ScheduledTimeEvent at a start time and, if an interval was given, again at each later
	/// interval. Checks the clock every PulseRateMs, so a firing can lag the set time by up to that
	/// period.
	/// </summary>
	public class ScheduledTimer : DisposableObject
	{
    public delegate void ScheduledTimeHandler(object revTimer, EventArgs e);

    private DateTime mStart;
    private DateTime mNextInterval;
    private bool mbInterval;
    private bool mbStartImmediately;
    private bool mbShowTimerMessages;

    private ValidateDateAndTimeFormat mCheckStartTime ;
    private ValidateDateAndTimeFormat mCheckInterval ;
    
    private int mWakeUpPeriod=10000;      // every 10 seconds
    private System.Timers.Timer mTimer ;
    private System.Timers.Timer mNowTimer ;

    public event ScheduledTimeHandler ScheduledTimeEvent;

    public ScheduledTimer()
    {
      // Seconds are dropped so start times compare at whole-minute precision.
      mStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);
      mCheckStartTime = new ValidateDateAndTimeFormat();
      mCheckInterval = new ValidateDateAndTimeFormat();
      mbStartImmediately = true;
      mbShowTimerMessages = false;
    }

    /// <summary>
    /// Throws ArgumentException when the text fails the date pattern. A time with no date part is
    /// not accepted by the pattern, since Date is required outside the "now" keyword.
    /// </summary>
    public ScheduledTimer(string startDateAndTime) 
    {
      PLTSLogger.Log("Initializing RevTime with start time of '" + startDateAndTime + "'");

      if ( !ValidateDateAndTimeFormat.IsValidDate(startDateAndTime) )
      {
        throw new ArgumentException("This is either an invalid date or one that is not in a " +
          "supported format '" + startDateAndTime + "'");
      }
      mCheckStartTime = new ValidateDateAndTimeFormat();
      mCheckStartTime.InitForDateAndTime(startDateAndTime);
      // init the interval checker
      mCheckInterval = new ValidateDateAndTimeFormat();
      int nHour = 0;
      int nMinute = 0;
      DateTime dtNow =  new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 
        DateTime.Now.Hour, DateTime.Now.Minute, 0);
      if ( mCheckStartTime.UseNow )
      {
        mStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour,
          DateTime.Now.Minute, 0);
        mbStartImmediately = true;
      }
      else
      {
        if ( mCheckStartTime.HasTime )
        {
          nHour = mCheckStartTime.Hour;
          nMinute = mCheckStartTime.Minute;
          // Converts 12-hour input to 24-hour: "1:30 pm" gives 13:30, "12:15 am" gives 0:15,
          // "12:15 pm" stays 12:15. Without am/pm the hour is taken as 24-hour.
          if ( mCheckStartTime.AmOrPm.Length > 0   )
          {
            // ok to have a time even if day is not specified 
            // but in that case, the day will be TODAY
            if ( mCheckStartTime.AmOrPm.ToLower() == "pm" )
            {
              if (nHour >= 1 && nHour <=11 )
                nHour += 12;
            }
            else
            {   // midnight will be be a.m.
              if (nHour == 12)
                nHour = 0;
            }
          }
        }
        else
        {
          // A date with no time starts at the current hour and minute on that date.
          nHour = DateTime.Now.Hour;
          nMinute = DateTime.Now.Minute;
        }
        // Hour "24" passes the pattern but makes this constructor throw
        // ArgumentOutOfRangeException, as do impossible dates such as 2/31.
        mStart = new DateTime(mCheckStartTime.Year, mCheckStartTime.Month, mCheckStartTime.Day, 
          nHour, nMinute, 0);
      }
      // make sure start time and now to not equal or that strt time is not past.
      // they must be different, otherwise the timer will never fire
      if  ( mStart  < dtNow )
      {
        PLTSLogger.Log("Start time is already past. Defaulting to 'Now'...");
        mStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, 
          DateTime.Now.Minute, 0);
        mbStartImmediately = true;
      }
    
    }

    /// <summary>
    /// The interval must match the interval pattern or ArgumentException is thrown. An interval of
    /// 0:00 leaves HasInterval false, so the timer fires only once.
    /// </summary>
    public ScheduledTimer(string startDateAndTime, string interval)   : this(startDateAndTime)
    {
      // now, check the interval.
      if ( !ValidateDateAndTimeFormat.IsValidInterval(interval) )
      {
        throw new ArgumentException("This is either an invalid interval or one that is not in a " +
          "supported format '" + interval + "'");
      }
      mCheckInterval.InitForInterval(interval);
      mbInterval = SetNextStartTime();
    }

    public DateTime StartDateAndTime
    {
      get {   return mStart; }
    }

    public bool HasInterval
    {
      get {  return mbInterval; }
    }

    public DateTime NextInterval
    {
      get { return mNextInterval; }
    }
    /// <summary>
    /// Zero when there is no interval; otherwise the gap between the current start and the next
    /// one, e.g. 1 day for "d".
    /// </summary>
    public TimeSpan IntervalPeriod
    {
      get 
      { 
        if ( !mbInterval )
          return TimeSpan.Zero;
        return mNextInterval.Subtract(mStart);
      }
     }

    public int PulseRateMs
    {
      get { return mWakeUpPeriod; }
    }
    public bool TimerEnabled
    {
      get
            { 
                return (mTimer != null && mTimer.Enabled);
            }
    }

    public bool ShowTimerMessages
    {
        get { return mbShowTimerMessages; }
        set { mbShowTimerMessages = value; }
    }
    
    /// <summary>
    /// Replaces any running timer. When starting immediately, the start is advanced one interval
    /// first so the pulse check does not fire it a second time right away, and a one-second timer
    /// fires the first event.
    /// </summary>
    public void StartTimer()
    {
      PLTSLogger.Trace("[" +  DateTime.Now.ToString("T") +"] StartTimer" );
      StopTimer();

      mTimer = new System.Timers.Timer(mWakeUpPeriod);
      mTimer.Elapsed += new ElapsedEventHandler(TimerElapsedEvent);

      // Start it immediately and then go back to the timer
      if (mbStartImmediately)
      {
          // if we are starting immediately, increment the date now so that the task is not repeated
          // the same day.
          if (mbInterval)
          {
              mStart = mNextInterval;
              SetNextStartTime();
              PLTSLogger.Trace("Next start time: '" + mStart.ToString() + "'");
          }

          // After this, we are checking the start time vs current time and tht's
          // going to be exact to the second. Doing it this way, and waiting for
          // this to fire first, we will make sure the start time is strictly the time
          // that we specify.
          mNowTimer = new System.Timers.Timer(1000);         // one second
          mNowTimer.Enabled = true;
          mNowTimer.Elapsed += new  ElapsedEventHandler(mNowTimer_Elapsed);
          mNowTimer.Start();

          // One-time runs never start the pulse timer; the one-second timer fires the single
          // event.
          if (!mbInterval)
          {
              PLTSLogger.Trace("No interval specified. Timer stopped.");
              return;     // one time event
          }
      }
      else
      {
          mTimer.Start();
      }
    }

    // this is really only fired once at the time that we start the event.
    // It will not fire at other times.
    private void mNowTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
      // make sure this timer doesn't fire again. This should only
      // fire once at the time we start the service
      if (mNowTimer != null)
      {
        try
        {
          mNowTimer.Stop();
        }
        catch  {;}
      }
      mNowTimer= null;
      try
      {
          OnScheduledTimeEvent();
      }
      catch ( Exception ex )
      {
          PLTSLogger.Trace(ex, "Exception from OnStartTimeEvent:");
      }
      finally
      {
          if (mbInterval && mTimer != null)
              mTimer.Start();
      }
    }

    /// <summary>
    /// Runs on a thread-pool thread. The start time is advanced before the handler runs, so a slow
    /// handler does not trigger the same slot again.
    /// </summary>
    private void TimerElapsedEvent(object sender, ElapsedEventArgs e)
    {
        if (mbShowTimerMessages)
            PLTSLogger.Trace("[" +  DateTime.Now.ToString("T") + "] Timer event. Checking start time [" + mStart.ToString("T") + "]...");
      // see if we've gone past our start time
      if (e.SignalTime >= mStart)
      {
        if (mbInterval)
        {
          if (mbShowTimerMessages)
            PLTSLogger.Trace("Check the interval and reset the start time...");
          mStart = mNextInterval;
          SetNextStartTime();
            PLTSLogger.Trace("Next start time: '" + mStart.ToString() + "'");
        }
        else
        {
          // Sets mTimer to null, so the later Enabled toggles are skipped and the one-time event
          // is not repeated.
          StopTimer();
        }  

        if (mbShowTimerMessages)
          PLTSLogger.Trace("Start time has passed. Let the service know...");
        // stop the timer while we take care of the event that fired
        try
        {
          if ( mTimer != null )
                {
            // Disables pulses while the handler runs, so handlers are not reentered; they resume
            // in finally even when the handler throws.
            mTimer.Enabled=false;     
                }
          OnScheduledTimeEvent();
        }
        catch (Exception ex)
        {
          PLTSLogger.Trace(ex, "Exception from OnStartTimeEvent:");
        }
        finally
        {
                if ( mTimer != null )
                {
            mTimer.Enabled=true;
                }
        }
      } 
      else
      {
        if (mbShowTimerMessages)
          PLTSLogger.Trace("Start time has not been reached. Waiting...");
      }
    }

    public void StopTimer()
    {
      PLTSLogger.Trace("Stopping the timer");
      if (mTimer != null)
        mTimer.Stop();
        mTimer = null;
    }
    /// <summary>
    /// Computes mNextInterval from mStart. Returns false when there is no usable interval, for
    /// example 0:00 or a ByDay letter that is not d, w or m. An "h:mm" interval adds h*60+m
    /// minutes, so "1:30" gives 90 minutes.
    /// </summary>
    private bool SetNextStartTime()
    {
      int nH = 0;
      int nM = 0;
      bool bHasTime = false;
      if (mCheckInterval.HasTime)
      {
        nH = mCheckInterval.Hour;
        nM = mCheckInterval.Minute;
        if (nH == 0 && nM == 0)
        {
          PLTSLogger.Log("The interval is specified as 0 and will be ignored.");
          return false;
        }
        mNextInterval = mStart.AddMinutes(nH * 60 + nM);
        bHasTime = true;
      }
      else if (mCheckInterval.Daily)
      {
        mNextInterval = mStart.AddDays(1);
        bHasTime = true;
      }
      else if ( mCheckInterval.Weekly )
      {
        mNextInterval = mStart.AddDays(7);
        bHasTime = true;
      }
      else if ( mCheckInterval.Monthly )
      {
        GregorianCalendar gc = new GregorianCalendar();
        // Month arithmetic clamps to the last valid day, so Jan 31 becomes Feb 28 or 29, and later
        // months keep the clamped day.
        mNextInterval = gc.AddMonths(mStart, 1);
        bHasTime = true;
      }

        return (bHasTime);
      }
    
    protected virtual void OnScheduledTimeEvent()
    {
      if (ScheduledTimeEvent != null)
      {
        this.ScheduledTimeEvent(this, EventArgs.Empty);
      }
    }

    public override string ToString()
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      string sInterval = "<none>";

      if (mbInterval)
      {
        if (mCheckInterval.Daily)
          sInterval = @"<Daily>";
        else if (mCheckInterval.Weekly)
          sInterval = @"<Weekly>";
        else if (mCheckInterval.Monthly)
          sInterval = @"<Monthly>";
        else
            sInterval = mCheckInterval.MatchedString;
      }
      sb.Append(string.Format("\tInitial start time:\t{0}\r\n\tInterval duration:\t{1}\r\n\tCurrent start time:\t{2}\r\n",
          mCheckStartTime.MatchedString, 
          sInterval,
          mStart.ToString()));
      
      if (mbInterval)
      {
          sb.Append(string.Format("\tNext start time:\t{0}\r\n", 
            mNextInterval.ToString()));
      }
      sb.Append("\tTimer Enabled: " + this.TimerEnabled + "\r\n");
      return sb.ToString();
    }

    protected override void Dispose(bool disposing)
    {
      if (!(this.mbIsDisposed))
      {
        if (disposing)
        {
          this.StopTimer();
		    }
      }
      base.Dispose(disposing);
    }
  }
}
