using System.Diagnostics;
using System.IO;

namespace ESRI.Production.Reviewer.Common.Handlers
{
  public static class OneAppRunning
  {
    /// <summary>
    /// True when at most one process shares this executable's file name, counting this one. Two
    /// copies run from different folders still count as duplicates.
    /// </summary>
    public static bool Check()
    {
        // Checks if another instance of our program is running
        // MainModule is the executable
        string currentModuleName = Process.GetCurrentProcess().MainModule.ModuleName;
        string currentProcessName = Path.GetFileNameWithoutExtension(currentModuleName);
        Process[] processes = Process.GetProcessesByName(currentProcessName);
        return (processes.Length <= 1);
    }
  }
}
