using System;
using System.Windows.Forms;
using ESRI.Production.Reviewer.ReviewerServiceLibrary;
using System.ServiceProcess;
using System.Resources;
using System.Configuration.Install;
using ESRI.Production.Reviewer.WinCommon.Forms;

namespace ESRI.Production.Reviewer.WinCommon.Forms
{
    /// <summary>
    /// Options to control the appearance of the system tray balloon.
    /// </summary>
    [Flags]
    public enum NotifyIconBalloonIconFlags
    {
        /// <summary>
        /// No icon.
        /// </summary>
        NIIF_NONE = 0,
        /// <summary>
        /// An information icon.
        /// </summary>
        NIIF_INFO = 0x1,
        /// <summary>
        /// A warning icon.
        /// </summary>
        NIIF_WARNING = 0x2,
        /// <summary>
        /// An error icon.
        /// </summary>
        NIIF_ERROR = 0x3,
        /// <summary>
        /// Keeps the balloon silent. This bit lies outside the icon values 0 to 3, so it can be
        /// OR-ed with one of them; the icon values are not separate bits, since 3 equals 1 | 2.
        /// </summary>
        NIIF_NOSOUND = 0x10,
    }
}
