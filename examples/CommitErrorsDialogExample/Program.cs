using System;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Desktop;
using ESRI.Production.Engine;

namespace CommitErrorsDialogExample
{
    /// <summary>Does the desktop's part: shows the commit errors dialog in the first Reviewer session
    /// of the workspace given as argument and prints what the user chose.</summary>
    public static class Program
    {
        /// <summary>The id the dialog finds the Reviewer extension by.</summary>
        public const string RevExtensionID = "{4d8c99bc-5096-406c-b48a-0581399add77}";

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: CommitErrorsDialogExample.exe <workspace.gdb>");
                return;
            }
            IRevCommitErrorDialog dialog = new RevCommitErrorDialog();
            dialog.Initialize(MakeApplication(args[0]));
            dialog.DoModal(0);
            Console.WriteLine("Cancelled: " + dialog.Cancelled);
            Console.WriteLine("CommitString: " + dialog.CommitString);
            Console.WriteLine("Severity: " + dialog.Severity);
            Console.WriteLine("Notes: " + dialog.Notes);
        }

        /// <summary>The application with the Reviewer extension started in the workspace's first session.</summary>
        public static AppRef MakeApplication(string workspacePath)
        {
            IWorkspace workspace = new FileGDBWorkspaceFactoryClass().OpenFromFile(workspacePath, 0);
            IRevSessionNameEnum names = new RevSessionManagerClass().GetRevSessionNames(workspace);
            names.Reset();
            IRevSessionName name = names.Next();
            if (name == null) throw new ArgumentException("No Reviewer session in " + workspacePath);
            AppRefClass application = new AppRefClass();
            application.AddExtension(RevExtensionID, new RevExtension(application, new RevEngineExtensionClass(name.Open())));
            return application;
        }
    }

    /// <summary>The desktop's Reviewer extension, over the engine extension it was started with.</summary>
    public class RevExtension : IExtension, IRevExtension
    {
        public RevExtension(AppRef application, IRevEngineExtension engineExtension)
        {
            Application = application;
            RevEngineExtension = engineExtension;
        }

        public AppRef Application { get; private set; }
        public IRevEngineExtension RevEngineExtension { get; private set; }
        public IRevTableGUIProperties RevTableGUIProperties { get; set; }
        public IFeatureDataset ScratchDataset { get { return null; } }
        public IRevDesktopZoomUtils ZoomUtils { get { return null; } }
        public IRevLocationErrViewer LocationErrorViewer { get; set; }
        public IRevBatchJob CurrentBatchJob { get; set; }
        public void Startup(ref object initializationData) { }
        public void Shutdown() { }
    }
}
