/*
 * Watches a single file and raises FileChangeEvent when the system reports a Changed notification
 * for it. The constructor resolves the path, places a bare file name in the user's application
 * data folder, and builds a watcher filtered to that one name. Callers subscribe to
 * FileChangeEvent and then call StartMonitoring. Notifications flow from the watcher through
 * watcherFileChanged to OnFileChangeEvent, while creation notifications are only logged. Dispose
 * stops monitoring and drops the watcher.
 */
using System;
using System.IO;

using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Logging;
using System.Diagnostics;

namespace ESRI.Production.Reviewer.Common.FileNotification
{
  public class CheckFileChange : DisposableObject
  {
    #region Private members
    public delegate void FileChangeHandler(object RevCheckFileChange, FileSystemEventArgs e);


    private string msFileName="";
    private FileSystemWatcher watcher;
    public event FileChangeHandler FileChangeEvent;
    #endregion
    #region Constructors
    public CheckFileChange(string fileToCheck)
    {
      // A null or empty path is rejected before any watcher is built.
      if ( (fileToCheck  == null ) || (fileToCheck.Length == 0) )
      {
        throw new System.ArgumentException("A file to monitor must be specified");
      }
      // make sure we have a fully qualified path to the inifile.
      string sFileDir=Path.GetDirectoryName(fileToCheck);
      string sFileName=Path.GetFileName(fileToCheck);
      if ( sFileDir.Length == 0 )
      {
        // A bare name such as "rev.ini" has an empty directory part, so it is watched as rev.ini
        // under ApplicationData.
        sFileDir=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      }
      msFileName=Path.Combine(sFileDir, sFileName);

      PLTSLogger.Trace("Setting the FileSystemWatcher to '" + sFileDir + "\\" + sFileName);
      // The filter is the exact file name, so other files in the folder and, with subdirectories
      // off, files below it raise nothing.
      watcher = new FileSystemWatcher(sFileDir, sFileName);
      watcher.IncludeSubdirectories=false;
      InitializeTheMonitor();
    }
    #endregion
    #region Public properties
    public string PathWatched
    {
      get {  return msFileName; }
    }
    #endregion
    #region File Monitoring private methods
    private void InitializeTheMonitor()
    { 
      watcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.CreationTime;
      watcher.Changed += new FileSystemEventHandler(watcherFileChanged);

      // Creation is logged only and is not forwarded to FileChangeEvent subscribers.
      watcher.Created +=new FileSystemEventHandler(watcher_Created);
    }
    
    private void watcher_Created(object sender, FileSystemEventArgs e)
    {
        PLTSLogger.Trace("File creation on '" + e.FullPath + "'.");

      if (Directory.Exists(e.FullPath) )
      {
          PLTSLogger.Trace("A directory was created");
      }
      else
      {
            PLTSLogger.Trace("A file was created: '" + e.FullPath + "'");
      }
    }
    
    private void watcherFileChanged(object sender, FileSystemEventArgs e)
    {
      // Only Changed notifications reach subscribers; other change types that arrive here are
      // dropped.
      if (e.ChangeType == WatcherChangeTypes.Changed)
      {
        OnFileChangeEvent(e);
      }
    }

    #endregion
    #region public methods
    public void StartMonitoring()
    {
      // The watcher is built with raising disabled, so no event reaches subscribers until this is
      // called.
      watcher.EnableRaisingEvents=true;
    }

    public void StopMonitoring()
    {
      watcher.EnableRaisingEvents=false;
    }

    #endregion
    #region protected methods
    protected virtual void OnFileChangeEvent(FileSystemEventArgs fse)
    {
      if (FileChangeEvent != null)
      {
        this.FileChangeEvent(this, fse);
      }
    }

    #endregion
    #region IDisposable Members

    protected override void Dispose(bool disposing)
    {
      if (!(this.mbIsDisposed))
      {
        if (disposing)
        {
          // Dispose code
          this.StopMonitoring();
          this.watcher = null;
        }
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
