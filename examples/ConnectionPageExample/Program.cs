using System;
using System.Windows.Forms;
using ESRI.Production.CustomSteps.Engine;

namespace ConnectionPageExample
{
    /// <summary>Shows the connection page as the first page of a set-up wizard.</summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            WMXConnectionInfo page = new WMXConnectionInfo();
            Application.Run(page);
            Console.WriteLine("Set-up ended: " + page.DialogResult);
        }
    }
}
