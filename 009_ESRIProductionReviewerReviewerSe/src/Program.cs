/*
 * Starts the tray application: it binds to the ArcGIS Desktop runtime, applies the configured UI
 * culture to the main thread, then runs the message loop for the system-tray form.
 */
using System;
using System.Windows.Forms;
using IConfigFileHandler = ESRI.Production.Solution.Engine.Interop.IConfigFileHandler;
using ConfigFileHandlerClass = ESRI.Production.Solution.Engine.Interop.ConfigFileHandlerClass;

namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!ESRI.ArcGIS.RuntimeManager.Bind(ESRI.ArcGIS.ProductCode.Desktop))
            {
                // Startup continues after this message even though the bind failed.
                MessageBox.Show("Could not bind to Desktop");

            }

            //Set thread culture for localization
            string sCulture = ESRI.Production.Engine.ResourceUtilities.GetCurrentUICulture();
            if (!string.IsNullOrEmpty(sCulture))
            {
                try
                {
                    // An unrecognized culture name throws here; the empty catch keeps the default
                    // UI culture.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(sCulture);
                }
                catch 
                {}
            }

            Application.Run(new frmSysTrayForm());
        }
    }
}
