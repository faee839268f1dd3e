using System;
using System.IO;
using System.Xml.Serialization;
using System.Messaging;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Diagnostics;
using System.Runtime.InteropServices;

using ESRI.Production.Reviewer;
using ESRI.Production.Reviewer.ServiceResources;

namespace ESRI.Production.Reviewer.Logging
{
  /// <summary>
  /// Server Logging uses the PLTSLogger as the backend class
  /// </summary>
  static public class ServerLogging
  {
    /// <summary>
    /// One lock guards the log file name and all file appends within the process. Other processes
    /// writing to the same folder are not coordinated.
    /// </summary>
    private static readonly object sync = new object();
    static private string mLogFolder = "";
    static private string mLogFileName = "";

    [DllImport("kernel32", EntryPoint = "GetConsoleWindow")]
    private static extern IntPtr GetConsoleWindow();

    [DllImport("user32", EntryPoint = "IsWindowVisible")]
    private static extern bool IsWindowVisible(IntPtr hwnd);
    

    static private bool mbWriteToLogger = false;
    static private bool mbIsInitialized = false;
    static private bool mbConsoleIsEnabled = false;
    /// <summary>
    /// Kept as given by the caller. The comparison in InitializeForService is case-sensitive, so
    /// "XML" passes the setter but skips the header file.
    /// </summary>
    static private string mOutputFormat = "xml";

    /// <summary>
    /// Static property
    /// </summary>
    static public string OutputFormat
    {
      get
      {
        return mOutputFormat;
      }

      set
      {
        // Null, empty or unrecognised values are ignored, and the previous format stays in force.
        if (value == null || value.Length == 0)
        {
          return;
        }

        string lowerFormat = value.ToLower();
        if (lowerFormat == "csv" || lowerFormat == "xml")
        {
          // The original casing is stored, even though the check above ignores case.
          mOutputFormat = value;
        }
      }
    }

    /// <summary>
    /// Sends the logging to a Log event
    /// </summary>
    static public bool WriteToDebugLogger
    {
      get
      {
        return mbWriteToLogger;
      }

      set
      {
        mbWriteToLogger = value;
      }
    }
    
    /// <summary>
    /// Initialize must be called. If the log folder is bad, the logging is setup to output to a detached console
    /// </summary>
    static public bool Initialized
    {
      get
      {
        return mbIsInitialized;
      }
    }

    /// <summary>
    /// Determine if the calling application requested the console mode
    /// </summary>
    static public bool ConsoleIsEnabled
    {
      get
      {
        return mbConsoleIsEnabled;
      }
    }

    /// <summary>
    /// Initializes the controller based on the calling application
    /// </summary>
    /// <returns></returns>
    static public bool InitializeForConsole()
    {
      // Reset first, so a hidden or missing console leaves logging off until a service
      // initialization succeeds.
      mbIsInitialized = false;
      IntPtr windowHandle = GetConsoleWindow();
      // A process with a console window that is hidden, as under a service host, is not treated as
      // console mode.
      mbConsoleIsEnabled = (windowHandle != IntPtr.Zero && IsWindowVisible(windowHandle));
      if (mbConsoleIsEnabled)
      {
          mbIsInitialized = true;
          // In console mode, writing to the debug logger is also turned on. WriteContent returns
          // before it is used, so file logging is skipped entirely in this mode.
          mbWriteToLogger = true;
      }
      return mbConsoleIsEnabled;
    }

    /// <summary>
    /// Validates the parameters to determine program output
    /// </summary>
    /// <param name="logFolder"></param>
    /// <param name="format"></param>
    static public void InitializeForService(string logFolder, string format, bool writeToDebugLogger)
    {
      mbIsInitialized = false;
      OutputFormat = format;
      mbWriteToLogger = writeToDebugLogger;

      // A missing or nonexistent folder leaves logging uninitialized. After that, Log calls are
      // silently ignored and report writes return an empty string.
      if (logFolder == null || logFolder.Length == 0)
      {
        return;
      }

      if (!Directory.Exists(logFolder))
      {
        return;
      }

      lock (sync)
      {
        mLogFolder = logFolder;
        // The name is stamped to the second. Two initializations within the same second reuse the
        // same base name, and the header file is overwritten.
        mLogFileName = "revserver" + DateTime.Now.ToString(".yyyy.MM.dd-HHmmss"); 
        // For xml, initialization succeeds only if the header file can be written. For csv, no
        // header file is needed.
        mbIsInitialized = (OutputFormat == "xml") ? WriteHeaderFile() : true;
      }
    }

    /// <summary>
    /// Outputs larger informational messages to file using the ServerLogging.OutputFormat
    /// </summary>
    /// <param name="data"></param>
    static public void Log(ServerLoggingEntry entry)
    {
      WriteContent(entry);
    }

    /// <summary>
    /// Outputs larger informational messages to file using the ServerLogging.OutputFormat
    /// </summary>
    /// <param name="data"></param>
    static public void Log(string data)
    {
      // A job ID of -1 marks an entry that is not tied to a job; ToString then leaves the job
      // columns empty.
      Log(data, -1, 0);
    }

    /// <summary>
    /// Outputs larger informational messages to file using the ServerLogging.OutputFormat
    /// This message accepts jobID and jobRunNumber for the job message.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="jobID"></param>
    /// <param name="jobRunNumber"></param>
    static public void Log(string data, int jobID, int jobRunNumber)
    {
      WriteContent(new ServerLoggingEntry(data, jobID, jobRunNumber));
    }

    /// <summary>
    /// Outputs larger informational messages to file using the ServerLogging.OutputFormat
    /// </summary>
    /// <param name="data"></param>
    static public void Log(string data, LoggerSeverityLevel level)
    {
      Log(data, -1, 0, level);
    }

    /// <summary>
    /// Outputs larger informational messages to file using the ServerLogging.OutputFormat
    /// This message accepts jobID and jobRunNumber for the job message.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="jobID"></param>
    /// <param name="jobRunNumber"></param>
    static public void Log(string data, int jobID, int jobRunNumber, LoggerSeverityLevel level)
    {
      WriteContent(new ServerLoggingEntry(data, jobID, jobRunNumber, level));
    }

    /// <summary>
    /// Useful for logging Exceptions by adding some information before the exception message such as:
    /// Unhandled exception occured while PersistMonitor state was failed.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="jobID"></param>
    /// <param name="jobRunNumber"></param>
    /// <param name="ex"></param>
    static public void Log(string data, System.Exception ex)
    {
      Log(data, -1, 0, ex, LoggerSeverityLevel.Error);
    }

    /// <summary>
    /// Useful for logging Exceptions by adding some information before the exception message such as:
    /// Unhandled exception occured while PersistMonitor state was failed.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="jobID"></param>
    /// <param name="jobRunNumber"></param>
    /// <param name="ex"></param>
    static public void Log(string data, int jobID, int jobRunNumber, System.Exception ex)
    {
      Log(data, jobID, jobRunNumber, ex, LoggerSeverityLevel.Error);
    }
    
    /// <summary>
    /// Useful for logging Exceptions by adding some information before the exception message such as:
    /// Unhandled exception occured while PersistMonitor state was failed.
    /// </summary>
    /// <param name="data"></param>
    static public void Log(string data, System.Exception ex, LoggerSeverityLevel level)
    {
      Log(data, -1, 0, ex, level);
    }

    /// <summary>
    /// Useful for logging Exceptions by adding some information before the exception message such as:
    /// Unhandled exception occured while PersistMonitor state was failed.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="jobID"></param>
    /// <param name="jobRunNumber"></param>
    /// <param name="ex"></param>
    static public void Log(string data, int jobID, int jobRunNumber, System.Exception ex, LoggerSeverityLevel level)
    {
      WriteContent(new ServerLoggingEntry(data, jobID, jobRunNumber, ex, level));
    }

    /// <summary>
    /// Writes the initial header, if XML our logerror.XML file. If this level fails (e.g. lack of permission)
    /// </summary>
    static private bool WriteHeaderFile()
    {
      bool bOk = false;
      string fileName = Path.Combine(mLogFolder, mLogFileName + ".xml");
      try
      {
        using (StreamWriter sw = new StreamWriter(fileName, false))
        {
          // The header declares an external entity pointing at the .log file. Entries are appended
          // there as bare fragments, and an XML reader that resolves external entities sees them
          // inside a single Log root element.
          string s = String.Format("<?xml version=\"1.0\" encoding=\"utf-8\" ?><!DOCTYPE Log [<!ENTITY data SYSTEM \"{0}\">]><Log>&data;</Log>",
            mLogFileName + ".log");
          sw.WriteLine(s);
          bOk = true;
        }
      }
      catch(IOException iox)
      {
        PLTSLogger.LogException(iox, "IO Exception writing log header file " + fileName);
      }
      catch(System.Exception sx)
      {
        PLTSLogger.LogException(sx, "System Exception writing log header file " + fileName);
      }
      return bOk;
    }
    
    /// <summary>
    /// Writes the input data to the file or console depending on config
    /// </summary>
    /// <param name="data"></param>
    static private void WriteContent(ServerLoggingEntry sle)
    {
      // Entries are dropped silently until one of the Initialize methods succeeds.
      if (!mbIsInitialized)
        return;

      // Console mode overrides the configured format.
      string content = sle.ToString(mbConsoleIsEnabled ? "console" : mOutputFormat);

      if (mbConsoleIsEnabled)
      {
        PLTSLogger.WriteLine(content);
        return;
      }

      string name = mLogFileName + ".log";
      string fileName = Path.Combine(mLogFolder, name);

      try
      {
        if (mbWriteToLogger)
        {
          // Mirroring to PLTSLogger happens before the file write, so it still occurs when the
          // file write fails.
          PLTSLogger.Log(content);
        }
        
        lock (sync)
        {
          // The file is opened and closed for each entry under the lock, so concurrent threads
          // append whole lines instead of interleaved text.
          using (StreamWriter sw = new StreamWriter(fileName, true))
          {
            sw.WriteLine(content);
          }
        }
      }
      catch (IOException iox)
      {
        PLTSLogger.LogException(iox, "IO Exception writing data '" + content + "' to logfile " + fileName);
      }
      catch(System.Exception sx)
      {
        PLTSLogger.LogException(sx, "System Exception writing data '" + content + "' to logfile " + fileName);
      }
    }

    /// <summary>
    /// Writes the content to the jobreport file
    /// </summary>
    /// <param name="data"></param>
    static public string WriteDataToReportFile(string data, int jobID)
    {
      if (!Initialized)
      {
        return "";
      }

      if (data == null)
      {
        return "";
      }

      // The job ID and a per-second timestamp make up the name, and the file is opened with append
      // false. A second report for the same job within one second overwrites the first.
      string name = "jobreport" + jobID.ToString() + DateTime.Now.ToString(".yyyy.MM.dd-HHmmss");
      string fileName = Path.Combine(mLogFolder, name + ".txt");

      lock (sync)
      {
        try
        {
          // The report text is also traced, which routes through PLTSLogger to the event log.
          PLTSLogger.Trace("\r\n" + data);
          lock (sync)
          {
            using (StreamWriter sw = new StreamWriter(fileName, false))
            {
              sw.Write(data);
            }
          }
        }
        catch (IOException iox)
        {
          PLTSLogger.LogException(iox, "IO Exception writing data '" + data + "' to reportfile " + fileName);
          // An empty return value tells the caller that no report file was written.
          fileName = "";
        }
        catch (System.Exception sx)
        {
          PLTSLogger.LogException(sx, "System Exception writing data '" + data + "' to reportfile " + fileName);
          fileName = "";
        }
      }
      return fileName;
    }
  }


  /// <summary>
  /// ServerLoggingEntry designed to supply enough information for the JobPersistentMonitor
  /// </summary>
  public class ServerLoggingEntry
  {
    /// <summary>
    /// Host and account are captured once per process, the first time the type is used. The
    /// timestamp is taken when each entry is created.
    /// </summary>
    static private readonly string mHost = IntrinsicInformation.HostName;
    static private readonly string mAccount = IntrinsicInformation.WindowsUserName;
    private string timestamp = IntrinsicInformation.TimeStamp();

    private string mLogMessage = "";
    private int mJobID = -1;
    private LoggerSeverityLevel mLevel;
    private int mJobRun = 0;

    /// <summary>
    /// Simple overload that makes JobID and RunNumber -1 and 0 respectively
    /// </summary>
    /// <param name="msg"></param>
    public ServerLoggingEntry(string msg) 
      : this(msg, -1, 0)
    {  }

    /// <summary>
    /// Overload that supplies more standard information about the entry to be output
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="jobID"></param>
    /// <param name="jobRunNumber"></param>
    public ServerLoggingEntry(string msg, int jobID, int jobRunNumber)
    {
      mLogMessage = msg;
      mJobID = jobID;
      mJobRun = jobRunNumber;
    }

    /// <summary>
    /// Overload that marks this entry as the level supplied
    /// </summary>
    /// <param name="msg"></param>
    public ServerLoggingEntry(string msg, LoggerSeverityLevel level)
      : this(msg, -1, 0, level)
    { }
    
    /// <summary>
    /// Overload that supplies more standard information about the entry to be output
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="jobID"></param>
    /// <param name="jobRunNumber"></param>
    public ServerLoggingEntry(string msg, int jobID, int jobRunNumber, LoggerSeverityLevel level)
    {
      mLogMessage = msg;
      mJobID = jobID;
      mJobRun = jobRunNumber;
      mLevel = level;
    }

    /// <summary>
    /// Overload that supplies more standard information about the entry to be output
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="jobID"></param>
    /// <param name="jobRunNumber"></param>
    public ServerLoggingEntry(string msg, System.Exception ex, LoggerSeverityLevel level)
      : this(msg, -1, 0, ex, level)
    {
    }

    /// <summary>
    /// Overload that supplies more standard information about the entry to be output
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="jobID"></param>
    /// <param name="jobRunNumber"></param>
    public ServerLoggingEntry(string msg, int jobID, int jobRunNumber, System.Exception ex, LoggerSeverityLevel level)
    {
      // Only ex.Message is kept, not inner exceptions or the stack trace. ex must not be null.
      mLogMessage = msg + " " + ex.Message;
      mJobID = jobID;
      mJobRun = jobRunNumber;
      mLevel = level;
    }

    /// <summary>
    /// The job ID if the content is for a job run.
    /// </summary>
    public int JobID
    {
      get
      {
        return mJobID;
      }

      set
      {
        mJobID = value;
      }
    }

    /// <summary>
    /// The job run number if the content is for a job run.
    /// </summary>
    public int JobRunNumber
    {
      get
      {
        return mJobRun;
      }

      set
      {
        mJobRun = value;
      }
    }

    /// <summary>
    /// Overloaded ToString to avoid code in the client.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return ToString("xml");
    }

    /// <summary>
    /// Overloaded ToString to avoid code in the client.
    /// </summary>
    /// <returns></returns>
    public string ToString(string format)
    {
      if (format == null || format.Length == 0)
        format = "xml";

      string s = "";
      if (String.Compare(format, "csv", true) == 0)
      {
        // -1 is the "no job" value. Any value of 0 or above is written with its run number.
        if (mJobID > -1)
        {
          // The message is wrapped in single quotes but not escaped, so commas or quotes inside
          // the message can split the CSV field.
          s = String.Format("{0},{1},{2},{3},{4},{5},'{6}'", timestamp, mHost, mAccount, mLevel.ToString(), mJobID, mJobRun, mLogMessage);
        }
        else
        {
          s = String.Format("{0},{1},{2},{3},,,'{4}'", timestamp, mHost, mAccount, mLevel.ToString(), mLogMessage);
        }
      }
      else if (String.Compare(format, "console", true) == 0)
      {
        s = timestamp + ", Level: " + mLevel.ToString() + ", Message: " + mLogMessage;
      }
      else
      {
        if (mJobID > -1)
        {
          // Inside CDATA the message needs no escaping unless it contains "]]>", which would end
          // the section early.
          s = String.Format("<entry time=\"{0}\" host=\"{1}\" user=\"{2}\" level=\"{3}\" jobid=\"{4}\" run=\"{5}\"><![CDATA[{6}]]></entry>", timestamp, mHost, mAccount, 
            mLevel.ToString(), mJobID, mJobRun, mLogMessage);
        }
        else
        {
          s = String.Format("<entry time=\"{0}\" host=\"{1}\" user=\"{2}\" level=\"{3}\" jobid=\"\" run=\"\"><![CDATA[{4}]]></entry>", timestamp, mHost, mAccount, mLevel.ToString(), mLogMessage);
        }
      }
      return s;
    }
  }
}
