using System;
using System.Windows.Forms;

namespace ESRI.Production.Reviewer.WinCommon.Forms
{
    /// <summary>
    /// Base form of the controller's windows: a form the tray keeps alive and brings back on
    /// request.
    /// </summary>
    public class WinBaseForm : Form
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public WinBaseForm() : base()
        {
        }

        /// <summary>
        /// Shows the form again, out of the minimized state, in front of the other windows.
        /// </summary>
        public void RestoreForm()
        {
            if (!Visible)
                Visible = true;
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            BringToFront();
            Activate();
        }
    }
}
