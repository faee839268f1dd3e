/*
 * Runs a single RevService under the Windows service host after trying to bind the ArcGIS runtime
 * to the Desktop product.
 */
using System;
using System.ServiceProcess;
using ESRI.ArcGIS;
using ESRI.Production.Reviewer.ReviewerServiceLibrary;

namespace ESRI.Production.Reviewer.ReviewerService
{
 static class Program
 {
  /// <summary>
  /// The main entry point for the application.
  /// </summary>
  [STAThread]
  static void Main()
  {
   ServiceBase[] ServicesToRun;
   bool runTheThread = true;
   ServicesToRun = new ServiceBase[]
													{
															new RevService(runTheThread)
													};

   // A failed bind is only written to the console, and the service still starts.
   if (!RuntimeManager.Bind(ProductCode.Desktop))
   {
    System.Console.WriteLine("Could not bind to Desktop");
   }

   ServiceBase.Run(ServicesToRun);
  }
 }
}
