/*
 * Holds shared constants and two small helpers. The enum maps the alias names onto its first two
 * members. The string and number defaults name the service, console, log, queue, data folder and
 * registry key. CommonUtil turns nullable strings and objects into display text, and backs up a
 * file by copying it beside itself under a timestamped name and then deleting the original.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace ESRI.Production.Reviewer.Common
{
  [System.Runtime.InteropServices.ComVisible(false)]
  public class CommonDefs
  {
    public enum ServiceConfigurationState
    {
      // The names the service sends (ToString) and the controller reads; declared first so that
      // ToString gives them rather than their aliases.
      NotConfigured,
      Configured,
      /// <summary>
      /// Invalid, Valid and csAllOk share values with the first two members, so a value parsed or
      /// compared as Valid is equal to Configured.
      /// </summary>
      Invalid = NotConfigured,
      Valid = Configured,
      csAllOk = Configured
    }
    //common defines
    public const string DefaultServiceLabel= "RevService";
    public const string DefaultConsoleLabel = "RevConsole";
    public const string AppConfigFileTag ="RevServiceConfigFilePath";
    public const string DefaultName ="Data Reviewer Service";
    public const string DefaultConsoleName = "Data Reviewer Program";
    public const string DefaultProductName = "Data Reviewer";

    /// <summary>
    /// DefaultLabel is writable, but the readonly fields below are computed from it once, in
    /// declaration order, during static initialization. Assigning DefaultLabel later leaves
    /// EventLog, EventSource, DefaultDataPath, ConfigRegKey and DefaultSessionName unchanged.
    /// </summary>
    public static string DefaultLabel=DefaultServiceLabel;
    public static readonly string EventLog=DefaultLabel+"Log";
    public static readonly string ReviewerLogFile = @"ESRI\PLTS\PLTSReViewerBatch.log";
    public static readonly string EventSource=DefaultLabel+"Src";
    public static readonly string DefaultQueueName=@".\private$\PLTS";
    public static readonly string DefaultDataPath= @"ESRI\PLTS\" + DefaultLabel;
    public static readonly string ConfigRegKey=@"SOFTWARE\PLTS\"+DefaultLabel;
    public static readonly string RevExtensionGUID="{4d8c99bc-5096-406c-b48a-0581399add77}";
    public static readonly string RevExtensionName="Data Reviewer";
    public static readonly string DefaultSessionName = DefaultLabel + "Session";
    public static readonly string NewTemplateName = "New RevServiceTemplate";
    public static readonly int DefaultTemplateId = 1;
    public static readonly int DefaultNewTemplateId = -1;
    public static readonly string RevCheckCATID = "{8fb77dd4-0288-4692-ba9d-3e7e045df663}";
    public static readonly string RevDefaultCheckCategory = "Default Checks";
    public static int DefaultPortNumber=51562;
    public static readonly string ServiceExecutable = "ReviewerService.exe";

  }

  public class CommonUtil
  {
    private CommonUtil()
    {
    }

    /// <summary>
    /// Null becomes the empty string; any other value comes back as is.
    /// </summary>
    static public string SafeGetString(string val)
    {
      if (val == null)
            return "";
      return val;
    }

    /// <summary>
    /// Null gives "" and DBNull gives "&lt;null&gt;", so callers can tell a missing object from a
    /// database null. Any other value goes through its type's converter when that converter can
    /// produce a string, for example the int 5 gives "5"; otherwise it falls back to ToString.
    /// </summary>
    static public string SafeGetValue(object objval)
    {
      if (objval == null)
        return "";      // return an empty string
      
      // using dataprovider, empty strings are represented by DBNull objects
      if (objval is System.DBNull)
        return "<null>";

      // else, call the child object and do the best conversion we can
      string sRet = "";

      TypeConverter tc = TypeDescriptor.GetConverter(objval.GetType());
      if (tc != null)
      {
        if (tc.CanConvertTo(typeof(string)))
              sRet = tc.ConvertTo(objval, typeof(string)) as string;
        else
              sRet = objval.ToString();  
      }
      else
            sRet = objval.ToString();
      return sRet;
    }
    /// <summary>
    /// Returns "" when the file does not exist; otherwise returns the backup path.
    /// </summary>
    static public string BackupFile(string fileToBackup)
    {
      if (!File.Exists(fileToBackup))
        return "";

      // The stamp comes from the file's creation time, not the current time. A file "app.xml"
      // becomes "app" + ".yyyy.MM.dd-HHmmss" + ".xml" in the same folder.
      string stimestamp = File.GetCreationTime(fileToBackup).ToString(".yyyy.MM.dd-HHmmss"); ;
      string fileName=Path.GetFileNameWithoutExtension(fileToBackup);
      fileName += stimestamp + Path.GetExtension(fileToBackup);
      string fileDir=Path.GetDirectoryName(fileToBackup);
      fileName=Path.Combine(fileDir,fileName);

      // Overwrite is on, so an earlier backup with the same stamp is replaced. A failed copy
      // throws before the original is touched.
      File.Copy(fileToBackup, fileName, true);

      // A failed delete is swallowed, so the original can remain while the backup path is still
      // returned.
      try
      {
        File.Delete(fileToBackup);
      }
      catch
      {
      }
      return fileName;
    }
  }

}
