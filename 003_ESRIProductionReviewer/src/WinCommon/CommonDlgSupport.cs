using System;
using System.Windows.Forms;

namespace ESRI.Production.Reviewer.WinCommon
{
    /// <summary>
    /// Common Win Form System dialogs such as file open/save
    /// </summary>
    public class CommonDlgSupport
    {
        /// <summary>
        /// Shared by OpenFile and SaveFile, so a folder picked in either becomes the start folder
        /// of the next dialog. It is set to the picked file's folder:
        /// "C:\data\run.xml" gives "C:\data".
        /// </summary>
        public static string	msInitialFolder;
        /// <summary>
        /// Used only when the caller passes a null or empty filter. It must be in the "Text|*.ext"
        /// form the Filter property accepts, or setting it throws.
        /// </summary>
        public static string	msFileFilter;
        /// <summary>
        /// Cleared at the start of each call, so it holds "" after a cancel or an empty pick.
        /// </summary>
        public static string	msPickedFile;

        /// <summary>
        /// Class Constructor
        /// </summary>
        public CommonDlgSupport()
        {
        }

        /// <summary>
        /// Method to open a file dialog
        /// </summary>
        /// <param name="owner">System referemce to owner common fialog - use null for none</param>
        /// <param name="title">Used to set file dialog title</param>
        /// <param name="fileFilter">String filter of filespecs separated by comma(s) - single quotes are *</param>
        /// <returns>Full path filename to selected file, "" if cancelled or selected none</returns>
        public static string OpenFile( IWin32Window owner, string title, string fileFilter )
        {
            // Local instance of the open file dialog
            OpenFileDialog  ofd = new OpenFileDialog();

            // Inherit properties and statics
            ofd.Title               = title;
            // Puts the process current directory back after the dialog closes; the next start
            // folder comes from msInitialFolder instead.
            ofd.RestoreDirectory    = true;
            ofd.InitialDirectory    = msInitialFolder;
            ofd.Filter              = msFileFilter;

            // Overide passed file filter
            if ((fileFilter != null)  &&  (fileFilter.Length > 0))
                ofd.Filter = fileFilter;

            // clear the class static save for confirm
            msPickedFile = "";
            
            // Show the Open Dialog, check for cancel
            DialogResult dr;
            if (owner != null)
                dr = ofd.ShowDialog( owner );
            else
                dr = ofd.ShowDialog( );

            // A cancel returns before msInitialFolder is touched, so the remembered folder is
            // kept.
            if (dr ==  DialogResult.Cancel)
                return "";

            // An OK with no file name also returns "", after telling the user, and leaves
            // msInitialFolder unchanged.
            if (ofd.FileName.Length <= 0)
            {
                MessageBox.Show("No file selected", title, MessageBoxButtons.OK);
                return "";
            }

            // save the results in the static for confirmation
            msPickedFile = ofd.FileName;

            // save the picked folder to start the next dialog in the correct directory
            msInitialFolder = System.IO.Path.GetDirectoryName(ofd.FileName);

            //free the dialog
            ofd = null;

            // return the file path to work on
            return msPickedFile;
        }


        /// <summary>
        /// Method to open a save file dialog
        /// </summary>
        /// <param name="owner">System referemce to owner common fialog - use null for none</param>
        /// <param name="title">Used to set file dialog title</param>
        /// <param name="fileFilter">String filter of filespecs separated by comma(s) - single quotes are *</param>
        /// <returns>Full path filename to selected file, "" if cancelled or selected none</returns>
        public static string SaveFile( IWin32Window owner, string title, string fileFilter )
        {
            // Local instance of the save file dialog
            SaveFileDialog  sfd = new SaveFileDialog();

            // Inherit properties and statics
            sfd.Title               = title;
            sfd.RestoreDirectory    = true;
            sfd.InitialDirectory    = msInitialFolder;
            sfd.Filter              = msFileFilter;

            // Overide passed file filter
            if ((fileFilter != null)  &&  (fileFilter.Length > 0))
                sfd.Filter = fileFilter;

            // clear the class static save for confirm
            msPickedFile = "";
            
            // Show the Save Dialog, check for cancel
            DialogResult dr;
            if (owner != null)
                dr = sfd.ShowDialog( owner );
            else
                dr = sfd.ShowDialog();

            // Same rule as in OpenFile: a cancel returns "" and keeps the remembered folder.
            if (dr ==  DialogResult.Cancel)
                return "";

            if (sfd.FileName.Length <= 0)
            {
                MessageBox.Show("No file selected", title, MessageBoxButtons.OK);
                return "";
            }

            // save the results in the static for confirmation
            msPickedFile = sfd.FileName;

            // save the picked folder to start the next dialog in the correct directory
            msInitialFolder = System.IO.Path.GetDirectoryName(sfd.FileName);

            //free the dialog
            sfd = null;

            // return the file path to work on
            return msPickedFile;
        }
    }
}
