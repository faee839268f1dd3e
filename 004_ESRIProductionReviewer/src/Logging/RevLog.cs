using System;
using System.IO;
using System.Diagnostics; //for eventlog
using System.Messaging;       //for MSMQ
using System.Runtime.InteropServices;
using System.Reflection;      //for Assembly
using ESRI.Production.Reviewer;
using ESRI.Production.Reviewer.Engine;
using ESRI.Production.Reviewer.ServiceResources;

namespace ESRI.Production.Reviewer.Logging
{
  /// <summary>
  /// Base logger
  /// This should serve as the base class for any loggers created
  /// This class is Thread Safe
  /// </summary>
  public class BaseLogger
  {
    /// <summary>
    /// Static, so turning tracing off affects every logger in the process at once.
    /// </summary>
    private static bool mbTracing = true;
    /// <summary>
    /// Also static and shared; it decides whether LogException output includes the exception type,
    /// source and stack trace.
    /// </summary>
    private static bool mbFullDebugOnLog = false;
    protected string msLabel = "";

    /// <summary>
    /// Constructor that determines the name of the calling assembly to label logging entries
    /// </summary>
    public BaseLogger()
    {
      // GetCallingAssembly is evaluated inside this constructor, so the label is the assembly of
      // the code that constructed the logger. For a subclass constructor that is usually the
      // subclass's own assembly.
      msLabel = Assembly.GetCallingAssembly().FullName;
      int pos = msLabel.IndexOf(",");
      // FullName is "Name, Version=..., Culture=..., PublicKeyToken=...", so this keeps only the
      // simple name. It assumes a comma is present; without one, Substring(0, -1) throws.
      msLabel = msLabel.Substring(0,pos);
    }

    /// <summary>
    /// Constructor that takes a label of the caller to label logging entries
    /// </summary>
    /// <param name="label"></param>
    public BaseLogger(string label)
    {
      msLabel = label;
    }

    /// <summary>
    /// Turns the tracing on and off; can also be measured away down below to measure performance, if necessary
    /// </summary>
    public static bool TraceMessagesEnabled
    {
      get {
        return mbTracing;
      }
      set {
        mbTracing = value;
      }
    }

    /// <summary>
    /// Static property to set a flag that gives full debug when LogException is called during release builds
    /// </summary>
    public static bool FullDebugForLogExceptions
    {
      get {
        return mbFullDebugOnLog;
      }
      set {
        mbFullDebugOnLog = value;
      }
    }

    /// <summary>
    /// Overrides can decide for their underlying protocols, if they want to enable writing
    /// </summary>
    public virtual bool CanWrite
    {
      get {
        return true;
      }
    }

    /// <summary>
    /// The name of the creating object used to label trace entries
    /// </summary>
    public string Label
    {
      get {return msLabel;}
      set {msLabel = value;}
    }

    /// <summary>
    /// Standard message tracing
    /// </summary>
    /// <param name="message"></param>
    public virtual void Trace(string message)
    {
      // The empty label makes PrepareMessage fall back to msLabel.
      Trace(message, "");
    }

    /// <summary>
    /// Overridable to provide tracing
    /// </summary>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public virtual void Trace(string message, string label)
    {
    }

    /// <summary>
    /// Standard exception tracing
    /// </summary>
    /// <param name="ex"></param>
    public virtual void Trace(System.Exception ex)
    {
      Trace(ex, "", "");
    }

    /// <summary>
    /// Standard exception tracing
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    public virtual void Trace(System.Exception ex, string message)
    {
      Trace(ex, message, "");
    }

    /// <summary>
    /// Overridable to log exceptions - base class wraps this into a string with a line break
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public virtual void Trace(System.Exception ex, string message, string label)
    {
      // Exception tracing is dropped entirely when tracing is off, before any string work is done.
      if (!TraceMessagesEnabled)
      {
        return;
      }
      // Traces always carry full debug detail, whatever FullDebugForLogExceptions is set to.
      message = WriteInnerExToOuterEx(ex, message, true);
      Trace(message, label);
    }

    /// <summary>
    /// Standard logging(WriteEntry) of messages
    /// </summary>
    /// <param name="message"></param>
    public virtual void Log(string message)
    {
      Log(message, "");
    }

    /// <summary>
    /// Overridable for logging (WriteEntry)
    /// This should be over-ridden so the day/time of the entry is added at the core loop,
    /// rather than having every specific logger do it.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public virtual void Log(string message, string label)
    {
    }

    /// <summary>
    /// Standard Logging of an exception. This method will cause the release config
    /// to show no values for System.Exception.HelpLink; System.Exception.Source; System.Exception.StackTrace
    /// </summary>
    /// <param name="ex"></param>
    public virtual void LogException(System.Exception ex)
    {
        LogException(ex, "", "");
    }

    /// <summary>
    /// Standard logging of an exception with a message.
    /// </summary>
    /// <param name="ex">System.Exception</param>
    /// <param name="message">custom message</param>
    public virtual void LogException(System.Exception ex, string message)
    {
        LogException(ex, message, "");
    }

    /// <summary>
    /// Standard logging of an exception with a message and label. 
    /// The message is placed before the exceptions
    /// </summary>
    /// <param name="ex">System.Exception</param>
    /// <param name="message">custom message</param>
    /// <param name="label">label under which to log the message</param>
    public virtual void LogException(System.Exception ex, string message, string label)
    {
      // Unlike Trace, this path runs even when tracing is disabled, and full detail depends on the
      // static flag.
      message = WriteInnerExToOuterEx(ex, message, mbFullDebugOnLog);
      Log(message, label);
    }

    /// <summary>
    /// returns the prepared message
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    public virtual string PrepareMessage(string message)
    {
      return PrepareMessage(message, "");
    }

    /// <summary>
    /// returns the prepared message
    /// </summary>
    /// <param name="message"></param>
    /// <param name="label"></param>
    /// <returns></returns>
    public virtual string PrepareMessage(string message, string label)
    {
      if (message == null)
      {
        message = "";
      }

      if ((label != null) && (label.Length > 0))
      {
    	// A non-empty label replaces msLabel for this entry instead of being added to it. "G"
    	// formats the time in the current culture, so entries can look different on machines with
    	// different locale settings.
    	return label + " " + DateTime.Now.ToString("G") + " " + message;
      }

      return msLabel + " " + DateTime.Now.ToString("G") + " " + message;
    }

    /// <summary>
    /// Recursive method converts an exception with inner exceptions into a human readable string. If the writing
    /// is to a release builds, the String.Format method is used to avoid advanced string processing in non-debug code
    /// </summary>
    /// <param name="ex">System.Exception</param>
    /// <param name="message">Message to insert before the ending the recursion.</param>
    /// <returns>A string including the inner exceptions.</returns>
    public virtual string WriteInnerExToOuterEx(System.Exception ex, string message)
    {
      return WriteInnerExToOuterEx(ex, message, mbFullDebugOnLog);
    }

    /// <summary>
    ///  Recursive method converts an exception with inner exceptions into a human readable string. If the writing
    /// is to a release builds, the String.Format method is used to avoid advanced string processing in non-debug code
    /// </summary>
    /// <param name="ex">System.Exception</param>
    /// <param name="message">Message to insert before the ending the recursion.</param>
    /// <param name="fullDebug">Set true for output from exceptions during a release build</param>
    /// <returns>A string including the inner exceptions.  </returns>
    public virtual string WriteInnerExToOuterEx(System.Exception ex, string message, bool fullDebug)
    {
      if (message == null)
      {
        message = "";
      }

      // This null check ends the recursion once the innermost exception has been appended.
      if (ex == null)
      {
        return message;
      }
      string addition = ex.Message;
      string dbgAdd = "";
      
      if (fullDebug)
      {
        dbgAdd = "\r\n" + ", [" + ex.GetType().Name + "]" + ", Source:\t" + ex.Source + ", StackTrace:\t" + ex.StackTrace;
      }
      // Each exception's text is appended to the previous one with no separator. For example,
      // "load failed" with inner "disk" gives "load faileddisk".
      message += String.Format("{0}{1}", addition, dbgAdd);
      return WriteInnerExToOuterEx(ex.InnerException, message, fullDebug);
    }

    /// <summary>
    /// Applies the WriteInnerExToOuterEx method and outputs the exceptions in the reverse order
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    /// <param name="fullDebug"></param>
    /// <returns></returns>
    public virtual string WriteInnerExToOuterEx2(System.Exception ex, string message, bool fullDebug)
    {
      if (ex == null)
      {
        return "";
      }

      // The inner chain is rendered first, so that text comes before this exception's own message
      // in the result.
      message = WriteInnerExToOuterEx(ex.InnerException, message, fullDebug);
      if (message.Length > 0)
      {
        message += "\r\n";
      }

      string addition = ex.Message;
      string dbgAdd = "";
      if (fullDebug)
      {
        dbgAdd = "\r\n" + ", [" + ex.GetType().Name + "]" + ", Source:\t" + ex.Source + ", StackTrace:\t" + ex.StackTrace;
      }
      return message += String.Format("{0}{1}", addition, dbgAdd);
    }
  }

  /// <summary>
  /// A static class which contains methods to help with event logger application
  /// </summary>
  static public class EventLogger
  {
    /// <summary>
    /// A single EventLog instance is shared across threads; its Source is set lazily on the first
    /// write.
    /// </summary>
    static private EventLog appLog = new EventLog();

    /// <summary>
    /// An EventLog Information type
    /// </summary>
    /// <param name="msg">Argument to the eventlog WriteEntry event</param>
    /// <param name="evtType">Event type such as Information, Warning, Error</param>
    static private void WriteEntry(string msg, EventLogEntryType evtType)
    {
      // While a debugger is attached, nothing reaches the event log, so messages routed here are
      // lost during debugging.
      if (Debugger.IsAttached)
      {
        return;
      }
      if (appLog.Source == null ||
        appLog.Source.Length == 0)
      {
        // Writing under a new source generally needs rights to register it, and any failure is
        // swallowed by the empty catch below.
        appLog.Source = "RevService";
        appLog.Log = "Application";
      }

      try
      {
        // Every failure is swallowed, so logging can never throw back into the caller.
        appLog.WriteEntry(msg, evtType);
      }
      catch
      {
      }
    }

    /// <summary>
    /// For being applicatio wide logger - priviledges required 
    /// Information  Error Warning  FailureAudit   SuccessAudit
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    static public void WriteApplicationEntry(string msg, EventLogEntryType evtType)
    {
      WriteEntry(msg, evtType);
    }

    /// <summary>
    /// For being application wide logger - priviledges required - writes as information in the debugger window
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    static public void WriteApplicationEntry(string msg)
    {
      WriteEntry(msg, EventLogEntryType.Information);
    }

  }

  /// <summary>
  /// New logger added. If the destination cannot be opened, it writes to the event logger.
  /// </summary>
  public class MSMQLogger : BaseLogger
  {
    /// <summary>
    /// The default queue name to use
    /// </summary>
    public const string msDEFAULTQUEUENAME = ".\\Private$\\PLTS";
    /// <summary>
    /// SendMessage compares with "&gt;", so the queue is bypassed only after six consecutive
    /// failures, not five.
    /// </summary>
    private static readonly int MaxAttempts = 5;
    private string msQueue = "";
    private MessageQueue mMessageQueue = null;
    /// <summary>
    /// This counter belongs to the instance while the lock is static. It is reset only by a
    /// successful send, so once the limit is passed, this instance never tries the queue again.
    /// </summary>
    private int numTries = 0;
    private static readonly object sync = new object();

    /// <summary>
    /// Constructor that uses the default queue name. The queue is created if it is not present.
    /// </summary>
    public MSMQLogger()
    {
        msQueue = msDEFAULTQUEUENAME;
        createQueue();
    }

    /// <summary>
    /// Constructor with the queue passed in. The queue is created if it is not present.
    /// </summary>
    /// <param name="sQueueName"></param>
    public MSMQLogger(string sQueueName)
    {
      msQueue = sQueueName;
      createQueue();
    }

    /// <summary>
    /// Constructor with the queue passed in and a label for the output. The queue is created if it is not present.
    /// </summary>
    /// <param name="sQueueName"></param>
    /// <param name="label"></param>
    public MSMQLogger(string sQueueName, string label) : base(label)
    {
      msQueue = sQueueName;
      createQueue();
    }

    /// <summary>
    /// Name of the Queue
    /// </summary>
    public string QueueName
    {
      get {
        return msQueue;
      }
    }

    /// <summary>
    /// Readonly. Overrides to see if the system will write
    /// </summary>
    public override bool CanWrite
    {
      get {
        // CanWrite is false when createQueue could not create or open the queue; then every
        // message goes to the event log instead.
        return !(null == mMessageQueue);
      }
    }

    /// <summary>
    /// Method for tracing information
    /// </summary>
    /// <param name="message"></param>
    public override void Trace(string message)
    {
      Trace(message, "");
    }

    /// <summary>
    /// Method for tracing information
    /// </summary>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public override void Trace(string message, string label)
    {
      if (!BaseLogger.TraceMessagesEnabled)
      {
        return;
      }
      // Messages sent to the queue are stamped and end with CRLF. The queue message label is
      // msLabel, not the per-call label, which only appears inside the text.
      SendMessage(PrepareMessage(message, label) + "\r\n");
    }

    /// <summary>
    /// Standard exception tracing
    /// </summary>
    /// <param name="ex"></param>
    public override void Trace(System.Exception ex)
    {
      Trace(ex, "", "");
    }

    /// <summary>
    /// Standard exception tracing
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    public override void Trace(System.Exception ex, string message)
    {
      Trace(ex, message, "");
    }

    /// <summary>
    /// MSMQLogger specific method for Trace, since messages can be lost - this message is special for Exceptions
    /// so the full stop of the exception can be traced.
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public override void Trace(System.Exception ex, string message, string label)
    {
      if (!BaseLogger.TraceMessagesEnabled)
      {
        return;
      }
      // Same rule as the base class: exception traces always include type, source and stack,
      // because queued messages may be the only record left.
      message = WriteInnerExToOuterEx(ex, message, true);
      Trace(message, label);
    }

    /// <summary>
    /// Standard logging(WriteEntry) of messages
    /// </summary>
    /// <param name="message"></param>
    public override void Log(string message)
    {
      Log(message, "");
    }

    /// <summary>
    /// Method for general log messages
    /// </summary>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public override void Log(string message, string label)
    {
        SendMessage(PrepareMessage(message, label) + "\r\n");
    }

    /// <summary>
    /// Standard exception logging
    /// </summary>
    /// <param name="ex"></param>
    public override void LogException(System.Exception ex)
    {
        LogException(ex, "", "");
    }

    /// <summary>
    /// Standard exceptio logging with a message
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    public override void LogException(System.Exception ex, string message)
    {
        LogException(ex, message, "");
    }

    /// <summary>
    /// Standard exceptio logging with a message and a label
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public override void LogException(System.Exception ex, string message, string label)
    {
      try
      {
        message = WriteInnerExToOuterEx(ex, message, BaseLogger.FullDebugForLogExceptions);
      }
      catch (Exception nested)
      {
        // If formatting itself throws, both the nested and the original exception are written with
        // ToString so neither is lost. This assumes ex is not null.
        message = "Note: Exception on WriteInnerExToOuterEx: " + nested.ToString() + "\r\nOriginal - " + ex.ToString();
      }
      Log(message, label);
    }

    /// <summary>
    /// Writes the message to the queue if there is one
    /// No exceptions are generated..
    /// </summary>
    /// <param name="message"></param>
    private void SendMessage(string message)
    {
      // Past the retry limit, or when there is no queue, the message is sent to the event log as
      // Information, so it is not dropped.
      if (!CanWrite || numTries > MaxAttempts)
      {
        EventLogger.WriteApplicationEntry(message);
        return;
      }

      try
      {
        lock(sync)
        {
            // Sends are serialized across all MSMQLogger instances by the static lock.
            mMessageQueue.Send(message, msLabel);
            numTries = 0;
        }
      }
      catch (System.Exception ex)
      {
        EventLogger.WriteApplicationEntry(WriteInnerExToOuterEx(ex, "Exception writing to queue '" + msQueue + "'"), EventLogEntryType.Error);
        // The original text is still written to the event log after the error entry, so the
        // message survives even though the queue failed.
        EventLogger.WriteApplicationEntry(message);
        ++numTries;
      }
    }

    /// <summary>
    /// Check the existance of standard queue, if this fails - exception!
    /// </summary>
    private void createQueue()
    {
      // Cleared first, so a failure in either step below leaves CanWrite false.
      mMessageQueue = null;

      try
      {
        // Exists and Create need MSMQ installed and the rights to do so; any failure here ends
        // setup without opening the queue.
        if (!MessageQueue.Exists(msQueue))
        {
          MessageQueue.Create(msQueue);
        }
      }
      catch (System.Exception ex)
      {
        EventLogger.WriteApplicationEntry(WriteInnerExToOuterEx(ex, "Cannot create the queue '" + msQueue + "'"), EventLogEntryType.Error);
        return;
      }

      try
      {
        // The constructor does not open a connection. Some queue errors therefore show up only on
        // the first Send, where SendMessage's retry count handles them.
        mMessageQueue = new MessageQueue(msQueue);
      }
      catch (System.Exception ex)
      {
        mMessageQueue = null;
        EventLogger.WriteApplicationEntry(WriteInnerExToOuterEx(ex, "Cannot connect to the queue '" + msQueue + "'"), EventLogEntryType.Error);
      }
    }
  }

  /// <summary>
  /// Logger that writes through the production engine's exception handler.
  /// </summary>
  public class PLTSFrameworkLogger : BaseLogger
  {
      /// <summary>
      /// Default constructor.
      /// </summary>
      public PLTSFrameworkLogger()
      {
      }

    /// <summary>
    /// Standard logging(WriteEntry) of messages
    /// </summary>
    /// <param name="message"></param>
    public override void Log(string message)
    {
      Log(message, "");
    }

    /// <summary>
    /// Simple log message
    /// </summary>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public override void Log(string message, string label)
    {
      if (message == null)
      {
        message = "";
      }

      if (label != null && label.Length > 0)
      {
        // The instance label is passed as the source and the per-call label is added to the text.
        ESRI.Production.Engine.ExceptionHandler.WriteMessage(base.msLabel, label + ": " + message);
      }
      else
      {
        ESRI.Production.Engine.ExceptionHandler.WriteMessage(base.msLabel, message);
      }
    }

    /// <summary>
    /// Standard exception logging
    /// </summary>
    /// <param name="ex"></param>
    public override void LogException(System.Exception ex)
    {
        LogException(ex, "");
    }

    /// <summary>
    /// Standard exceptio logging with a message
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    public override void LogException(System.Exception ex, string message)
    {
        LogException(ex, message, "");
    }

    /// <summary>
    /// Standard exceptio logging with a message and a label
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public override void LogException(System.Exception ex, string message, string label)
    {
      if (label == null || label.Length == 0)
      {
        // An empty label falls back to the instance label, which is the calling assembly's simple
        // name when the default constructor was used.
        label = msLabel;
      }
      string fullOut = WriteInnerExToOuterEx(ex, message, BaseLogger.FullDebugForLogExceptions);
      // ex is dereferenced for Source and StackTrace, so a null exception throws here.
      ESRI.Production.Engine.ExceptionHandler.HandleException(label, ex.Source, fullOut, ex.StackTrace);
    }

  }

  /// <summary>
  /// Static class ESRI.Production.Reviewer.Logging.PLTSLogger
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public sealed class PLTSLogger
  {
    static private BaseLogger mpLogger;
    static private bool mbConsoleIsEnabled;

    private PLTSLogger()
    {
    }

    /// <summary>
    /// The static constructor fixes the backend to the event-log logger. There is no setter, so
    /// every PLTSLogger call in the process goes there.
    /// </summary>
    static PLTSLogger()
    {
      mpLogger = new RevServiceLogger();
    }

    /// <summary>
    /// Accessible CanWrite property
    /// </summary>
    static public bool CanWrite
    {
      get {
        return mpLogger.CanWrite;
      }
    }

    /// <summary>
    /// Turn on/off the call level Console Logging
    /// </summary>
    static public bool ConsoleIsEnabled
    {
      get {
        return mbConsoleIsEnabled;
      }

      set {
        mbConsoleIsEnabled = value;
      }
    }

    /// <summary>
    /// Accessible Trace method
    /// </summary>
    static public void Trace(string message)
        {
            mpLogger.Trace(message);
        }

    /// <summary>
    /// Accessible Trace method
    /// </summary>
    /// <param name="message"></param>
    /// <param name="label"></param>
    static public void Trace(string message, string label)
        {
      mpLogger.Trace(message, label);
    }

    /// <summary>
    /// Accessible Trace method
    /// </summary>
    static public void Trace(System.Exception ex)
    {
        mpLogger.Trace(ex);
    }

    /// <summary>
    /// Accessible Trace method
    /// </summary>
    static public void Trace(System.Exception ex, string message)
    {
        mpLogger.Trace(ex, message);
    }
    
    /// <summary>
    /// Accessible Trace method
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    /// <param name="label"></param>
    static public void Trace(System.Exception ex, string message, string label)
    {
      mpLogger.Trace(ex, message, label);
    }

    /// <summary>
    /// Accessible Log method
    /// </summary>
    static public void Log(string message)
        {
        mpLogger.Log(message);
        }

        /// <summary>
    /// Accessible Log method
    /// </summary>
    /// <param name="message"></param>
    /// <param name="label"></param>
    static public void Log(string message, string label)
    {
      mpLogger.Log(message, label);
    }

    /// <summary>
    /// Accessible WriteInnerExToOuterEx: the exception and its inner exceptions as one string
    /// </summary>
    static public string WriteInnerExToOuterEx(System.Exception ex)
    {
      return mpLogger.WriteInnerExToOuterEx(ex, "");
    }

    /// <summary>
    /// Accessible Exception Logging
    /// </summary>
    static public void LogException(System.Exception ex)
    {
      mpLogger.LogException(ex);
    }

    /// <summary>
    /// Accessible Exception Logging
    /// </summary>
    static public void LogException(System.Exception ex, string message)
    {
      mpLogger.LogException(ex, message);
    }

    /// <summary>
    /// Accessible Exception Logging
    /// </summary>
    static public void LogException(System.Exception ex, string message, string label)
    {
      mpLogger.LogException(ex, message, label);
    }

    /// <summary>
    /// Pseudo WriteLine that calls Console.WriteLine or Log(string) and appends a new line char on the Console method
    /// for pretty output from the ConsoleApp
    /// </summary>
    /// <param name="message"></param>
    static public void WriteLine(string message)
    {
      if (mbConsoleIsEnabled)
      {
        Console.WriteLine(message);
      }
      // Log is called whether or not the console is enabled, so console output is always copied to
      // the event log as well.
      Log(message);
    }

    /// <summary>
    /// Wrapper for Console.Write(msg) and Log(msg)
    /// </summary>
    /// <param name="message"></param>
    static public void Write(string message)
    {
      if (mbConsoleIsEnabled)
      {
        Console.Write(message);
      }
      // A lone "." is shown on the console but not logged, so progress dots do not each become an
      // event log entry.
      if (message != null && message != ".")
      {
        Log(message);
      }
    }

    /// <summary>
    /// Exception message reporter for the user with no message added. We decided only to use the 
    /// "Inner Exception Report" for all exception messages - and we first output to Trace & Console
    /// Then it will go to the log, so the user 
    /// can view it 
    /// </summary>
    /// <param name="ex"></param>
    static public void WriteException(System.Exception ex)
    {
      WriteException(ex, "");
    }

    /// <summary>
    /// Exception message reporter for the user when a message is added. We decided only to use the 
    /// "Inner Exceptino Report" for all exception messages - and we first output to Trace & Console
    /// Then it will go to the log, so the user 
    /// can view it
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    static public void WriteException(System.Exception ex, string message)
    {
      if (mbConsoleIsEnabled)
      {
        // Console output uses the logger's default detail flag, and the same exception is then
        // logged separately below.
        Console.Write(mpLogger.WriteInnerExToOuterEx(ex, message) + "\r\n");
      }

      LogException(ex, message);
    }

    /// <summary>
    /// Utility function
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    static public string WriteInnerExToOuterEx(System.Exception ex, string message)
    {
      return mpLogger.WriteInnerExToOuterEx(ex, message);
    }

    /// <summary>
    /// Utility function
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    /// <param name="fullDebug"></param>
    static public string WriteInnerExToOuterEx(System.Exception ex, string message, bool fullDebug)
    {
      return mpLogger.WriteInnerExToOuterEx(ex, message, fullDebug);
    }

  }


  /// <summary>
  /// Reviewer Server's logger that writes to the application event log.
  /// </summary>
  class RevServiceLogger : BaseLogger
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public RevServiceLogger()
    {
    }

    /// <summary>
    /// Standard logging(WriteEntry) of messages
    /// </summary>
    /// <param name="message"></param>
    public override void Log(string message)
    {
      Log(message, "");
    }

    /// <summary>
    /// Simple log message
    /// </summary>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public override void Log(string message, string label)
    {
      if (message == null)
      {
        message = "";
      }

      if (label != null && label.Length > 0)
      {
        EventLogger.WriteApplicationEntry(label + ": " + message, EventLogEntryType.Information);
      }
      else
      {
        EventLogger.WriteApplicationEntry(message, EventLogEntryType.Information);
      }
    }

    /// <summary>
    /// Standard exception logging
    /// </summary>
    /// <param name="ex"></param>
    public override void LogException(System.Exception ex)
    {
      LogException(ex, "");
    }

    /// <summary>
    /// Standard exceptio logging with a message
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    public override void LogException(System.Exception ex, string message)
    {
      LogException(ex, message, "");
    }

    /// <summary>
    /// Standard exceptio logging with a message and a label
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="message"></param>
    /// <param name="label"></param>
    public override void LogException(System.Exception ex, string message, string label)
    {
      if (label == null || label.Length == 0)
      {
        label = msLabel;
      }
      // Label and exception source each get their own line above the message chain. An empty label
      // simply adds nothing.
      string labelLine = (label.Length > 0) ? label + ": " + "\r\n" : "";
      // ex is used without a null check here, so a null exception throws.
      string sourceLine = (ex.Source != null && ex.Source.Length > 0) ? "Source: " + ex.Source + "\r\n" : "";
      string fullOut = labelLine + sourceLine + WriteInnerExToOuterEx(ex, message, BaseLogger.FullDebugForLogExceptions);
      // Exceptions are written as Error entries, while plain Log calls are written as Information.
      EventLogger.WriteApplicationEntry(fullOut, EventLogEntryType.Error);
    }
  }
}
