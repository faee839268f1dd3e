using System;
using System.Drawing;
using System.Windows.Forms;

namespace ESRI.Production.Reviewer.WinCommon.Forms
{
    /// <summary>
    /// The owner form's icon in the system tray, with its menu, tooltip and balloon tips.
    /// Balloon calls may come from timer and file-watcher threads: they are passed on to the
    /// owner form's thread.
    /// </summary>
    public class SysTray : IDisposable
    {
        /// <summary>
        /// A balloon stays up at most this long unless hidden earlier.
        /// </summary>
        private const int BalloonTimeoutMs = 10000;
        /// <summary>
        /// The tray shows at most this many characters of the tooltip.
        /// </summary>
        private const int MaxToolTipLength = 63;

        private Form mOwner;
        private NotifyIcon mNotifyIcon;
        private ImageList mImageList;
        private int miIconIndex = -1;

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler DoubleClick;
        public event EventHandler BalloonClicked;
        public event EventHandler BalloonShow;
        public event EventHandler BalloonHide;
        public event EventHandler BalloonTimeOut;

        /// <summary>
        /// Class constructor: the icon belongs to the owner form and is hidden until
        /// ShowInSysTray is set.
        /// </summary>
        public SysTray(Form owner)
        {
            mOwner = owner;
            mNotifyIcon = new NotifyIcon();
            mNotifyIcon.MouseDown += delegate(object s, MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); };
            mNotifyIcon.MouseUp += delegate(object s, MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); };
            mNotifyIcon.DoubleClick += delegate(object s, EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); };
            mNotifyIcon.BalloonTipClicked += delegate(object s, EventArgs e) { if (BalloonClicked != null) BalloonClicked(this, e); };
            mNotifyIcon.BalloonTipShown += delegate(object s, EventArgs e) { if (BalloonShow != null) BalloonShow(this, e); };
            mNotifyIcon.BalloonTipClosed += delegate(object s, EventArgs e) { if (BalloonTimeOut != null) BalloonTimeOut(this, e); };
        }

        /// <summary>
        /// Image list holding the tray icon
        /// </summary>
        public ImageList IconImageList
        {
            get { return mImageList; }
            set { mImageList = value; UpdateIcon(); }
        }

        /// <summary>
        /// Index of the tray icon in IconImageList
        /// </summary>
        public int IconIndex
        {
            get { return miIconIndex; }
            set { miIconIndex = value; UpdateIcon(); }
        }

        /// <summary>
        /// Menu shown on a right click of the icon
        /// </summary>
        public ContextMenu Menu
        {
            get { return mNotifyIcon.ContextMenu; }
            set { mNotifyIcon.ContextMenu = value; }
        }

        public string ToolTipText
        {
            get { return mNotifyIcon.Text; }
            set
            {
                string s = value == null ? "" : value;
                mNotifyIcon.Text = s.Length > MaxToolTipLength ? s.Substring(0, MaxToolTipLength) : s;
            }
        }

        public bool ShowInSysTray
        {
            get { return mNotifyIcon.Visible; }
            set { mNotifyIcon.Visible = value; }
        }

        /// <summary>
        /// The owner form calls this with its new window handle; the NotifyIcon has a window of
        /// its own, so the handle is not kept.
        /// </summary>
        public void AssignHandle(IntPtr handle)
        {
        }

        /// <summary>
        /// Gives the focus to the owner form's window.
        /// </summary>
        public void SetFocus()
        {
            if (mOwner != null && mOwner.IsHandleCreated && !mOwner.IsDisposed)
                mOwner.Focus();
        }

        public void ShowBalloonTip(string text)
        {
            ShowBalloonTip(text, NotifyIconBalloonIconFlags.NIIF_INFO, mNotifyIcon.Text);
        }

        /// <summary>
        /// Shows a balloon with the icon of the message type: a type whose values are those of
        /// NotifyIconBalloonIconFlags (1 information, 2 warning, 3 error).
        /// </summary>
        public void ShowBalloonTip(string text, Enum messageType, string title)
        {
            if (RunOnOwnerThread(delegate { ShowBalloonTip(text, messageType, title); }))
                return;
            ToolTipIcon icon;
            switch ((NotifyIconBalloonIconFlags)(Convert.ToInt32(messageType) & 0x3))
            {
                case NotifyIconBalloonIconFlags.NIIF_ERROR: icon = ToolTipIcon.Error; break;
                case NotifyIconBalloonIconFlags.NIIF_WARNING: icon = ToolTipIcon.Warning; break;
                case NotifyIconBalloonIconFlags.NIIF_INFO: icon = ToolTipIcon.Info; break;
                default: icon = ToolTipIcon.None; break;
            }
            mNotifyIcon.BalloonTipIcon = icon;
            mNotifyIcon.BalloonTipTitle = title;
            mNotifyIcon.BalloonTipText = text;
            mNotifyIcon.ShowBalloonTip(BalloonTimeoutMs);
        }

        /// <summary>
        /// Takes down the balloon shown.
        /// </summary>
        public void HideBalloonTip()
        {
            if (RunOnOwnerThread(HideBalloonTip))
                return;
            if (mNotifyIcon.Visible)
            {
                mNotifyIcon.Visible = false;
                mNotifyIcon.Visible = true;
            }
            if (BalloonHide != null)
                BalloonHide(this, EventArgs.Empty);
        }

        /// <summary>
        /// Posts the call to the owner form's thread when made from another; true when posted.
        /// </summary>
        private bool RunOnOwnerThread(MethodInvoker call)
        {
            if (mOwner == null || mOwner.IsDisposed || !mOwner.IsHandleCreated || !mOwner.InvokeRequired)
                return false;
            mOwner.BeginInvoke(call);
            return true;
        }

        private void UpdateIcon()
        {
            if (mImageList == null || miIconIndex < 0 || miIconIndex >= mImageList.Images.Count)
                return;
            using (Bitmap bmp = new Bitmap(mImageList.Images[miIconIndex]))
                mNotifyIcon.Icon = Icon.FromHandle(bmp.GetHicon());
        }

        public void Dispose()
        {
            if (mNotifyIcon != null)
            {
                mNotifyIcon.Visible = false;
                mNotifyIcon.Dispose();
                mNotifyIcon = null;
            }
            mOwner = null;
        }
    }
}
