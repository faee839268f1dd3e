/*
 * Writes a service configuration to an XML file and merges key/value pairs into a .NET application
 * configuration file. WriteConfigurationToFile wraps the text from
 * RevServiceConfig.WriteConfigString in a root element, parses it, and saves it indented by two
 * spaces. UpdateAppConfigFile finds the app config when no path is given, opens it through
 * ConfigurationManager, replaces or adds each appSettings key, and saves. Both methods report
 * failure by throwing. Parse errors carry a line and position, and open or save errors carry the
 * current Windows account name.
 */
namespace ESRI.Production.Reviewer.ReviewerServiceController
{
  using System;
  using System.Configuration;
  using System.Xml;
  using System.IO;
  using System.Collections.Generic;
  using System.Security.Principal;

  using ESRI.ArcGIS.esriSystem;
  using ESRI.Production.Engine;
  using ESRI.Production.Reviewer.Configuration;
  using ESRI.Production.Reviewer.Logging;
  using ESRI.Production.Reviewer.Common;
  class ConfigFileHelper
  {

    public void WriteConfigurationToFile(RevServiceConfig config, string sFileName)
    {
      try
      {          
        XmlDocument xmlDoc = new XmlDocument();                      
        // With XmlResolver set to null, the parser does not fetch external resources referenced by
        // the generated text.
        xmlDoc.XmlResolver = null;
        // Wraps the fragment in BaseConfigFile.RootNode so the document has one root; for root R
        // and fragment F the text is <R>, a newline, F, a newline, then </R>.
        string xmlString = "<" + BaseConfigFile.RootNode + ">\r\n" + config.WriteConfigString() + "\r\n</" + BaseConfigFile.RootNode + ">";
        xmlDoc.LoadXml(xmlString);
        
        // Creating the writer creates or overwrites sFileName before anything is saved.
        XmlTextWriter xmlW = new XmlTextWriter(sFileName, null);

        xmlW.Formatting = Formatting.Indented;
        xmlW.Indentation = 2;
        try
        {
          xmlDoc.Save(xmlW);
          xmlW.Flush();
        }
        catch (Exception ex)
        {
          // A save failure is rethrown with the file name; the original exception survives only as
          // its message text.
          throw new ApplicationException("There was an exception writing to '" + sFileName + "': " + ex.Message);
        }
        finally
        {
          // The writer is closed on success and failure alike, so the file handle is released.
          xmlW.Close();
          xmlW = null;
        }
      }
      catch (XmlException ex)
      {
        // Malformed text from WriteConfigString fails in LoadXml and is reported here with its
        // line and position.
        string sError = "The following parse error was encountered: " + "\r\n" + "Line " + ex.LineNumber.ToString() + ", Pos: " + ex.LinePosition.ToString() + ", " + ex.Message + "\r\n" + ex.StackTrace;
        throw new ApplicationException("Error writing content : " + sError);
      }
      catch
      {
        // Everything else, including the ApplicationException from the save step, passes through
        // unchanged.
        throw;
      }
    }

    public void UpdateAppConfigFile(Dictionary < string,string> appSettings, string sAppConfigFile)
    {
      // With no path given, the service executable under the RevHome directory is tried first,
      // then the same name beside this program; if neither exists the method throws.
      if (string.IsNullOrEmpty(sAppConfigFile))
      {
        sAppConfigFile = System.IO.Path.Combine(ResourceUtilities.GetDirectoryPath(productionDirectoryPath.RevHome), CommonDefs.ServiceExecutable);
        if (!File.Exists(sAppConfigFile))
        {
          sAppConfigFile = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, CommonDefs.ServiceExecutable);
          if (!File.Exists(sAppConfigFile))
          {
            throw new FileNotFoundException("Unable to find service configuration file");
          }
        }
      }
      System.Configuration.Configuration configFile = null;
      // The null check on appSettings comes after the path search, so a missing file is reported
      // before a null dictionary.
      if (appSettings == null)
        throw new NullReferenceException("Object null reference Dictionary<string,string> appSettings in ConfigFileHelper.UpdateAppConfigFile");
      try
      {
        // OpenExeConfiguration takes the executable path and appends .config itself, so a trailing
        // .config is cut off first, in any letter case; "Svc.exe.config" becomes "Svc.exe".
        if (sAppConfigFile.EndsWith(".config", System.StringComparison.CurrentCultureIgnoreCase))
        {
          sAppConfigFile = sAppConfigFile.Substring(0, sAppConfigFile.LastIndexOf(".config", System.StringComparison.CurrentCultureIgnoreCase));
        }
        configFile = ConfigurationManager.OpenExeConfiguration(sAppConfigFile);
      }
      catch (ConfigurationErrorsException)
      {
        WindowsIdentity user = WindowsIdentity.GetCurrent();
        string sOwner = user.Name;
        // The resource message is filled with the .config file name and the name of the current
        // Windows account.
        throw new Exception(string.Format(Properties.Resources.OpenAppConfigFileFailed, sAppConfigFile + ".config", sOwner));
      }
      foreach (string key in appSettings.Keys)
      {
        // Each key is removed before it is added, so an existing value is replaced; keys in the
        // file but absent from appSettings stay as they were.
        if (configFile.AppSettings.Settings[key] != null)
          configFile.AppSettings.Settings.Remove(key);
        configFile.AppSettings.Settings.Add(key, appSettings[key]);
      }
      // When the appSettings section is locked, nothing is saved and the method throws, so none of
      // the edits above reach the file.
      if (!configFile.AppSettings.SectionInformation.IsLocked)
      {
        try
        {
          configFile.Save();
        }
        catch (ConfigurationErrorsException)
        {
          WindowsIdentity user = WindowsIdentity.GetCurrent();
          string sOwner = user.Name;
          throw new Exception(string.Format(Properties.Resources.SaveAppConfigFileFailed, sAppConfigFile + ".config", sOwner));
        }
      }
      else
        throw new Exception("App.config file section is locked.  Unable to save app.config file");
    }
  }
}
