using System;
using System.Drawing;
using System.Windows.Forms;

namespace ESRI.Production.Reviewer.WinCommon.Components
{
    /// <summary>
    /// Owner-drawn menu item that draws its text and the icon IconIndex of the image list of the
    /// menu that holds it (IconContextMenu or IconMainMenu).
    /// </summary>
    public class IconMenuItem : MenuItem
    {
        private const int IconWidth = 16;
        private const int Margin = 4;
        private Font mFont;
        private int miIconIndex;

        /// <summary>
        /// Class constructor
        /// </summary>
        public IconMenuItem() : this("", null, -1)
        {
        }

        /// <summary>
        /// Class constructor: text, click handler and index of the icon in the menu's image list
        /// (-1 for none).
        /// </summary>
        public IconMenuItem(string text, EventHandler onClick, int iconIndex) : base(text, onClick)
        {
            miIconIndex = iconIndex;
            mFont = SystemInformation.MenuFont;
            OwnerDraw = true;
        }

        /// <summary>
        /// Font of the item text
        /// </summary>
        public Font Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        /// <summary>
        /// Index of the icon in the parent menu's image list, -1 for none
        /// </summary>
        public int IconIndex
        {
            get { return miIconIndex; }
            set { miIconIndex = value; }
        }

        private bool IsSeparator
        {
            get { return Text == "-"; }
        }

        /// <summary>
        /// The image list of the menu this item belongs to, null when it has none.
        /// </summary>
        private ImageList MenuImageList
        {
            get
            {
                Menu parent = GetContextMenu();
                if (parent == null)
                    parent = GetMainMenu();
                if (parent is IconContextMenu)
                    return ((IconContextMenu)parent).IconImageList;
                if (parent is IconMainMenu)
                    return ((IconMainMenu)parent).IconImageList;
                return null;
            }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (IsSeparator)
            {
                e.ItemHeight = Margin * 2;
                e.ItemWidth = IconWidth;
            }
            else
            {
                SizeF size = e.Graphics.MeasureString(Text.Replace("&", ""), mFont);
                e.ItemHeight = Math.Max(IconWidth, (int)size.Height) + Margin;
                e.ItemWidth = IconWidth + Margin * 3 + (int)size.Width;
            }
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Menu, e.Bounds);
            if (IsSeparator)
            {
                int y = e.Bounds.Top + e.Bounds.Height / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, e.Bounds.Left + Margin, y, e.Bounds.Right - Margin, y);
                return;
            }
            ImageList images = MenuImageList;
            if (images != null && miIconIndex >= 0 && miIconIndex < images.Images.Count)
                images.Draw(e.Graphics, e.Bounds.Left + Margin, e.Bounds.Top + (e.Bounds.Height - IconWidth) / 2, IconWidth, IconWidth, miIconIndex);

            Brush textBrush = !Enabled ? SystemBrushes.GrayText : (selected ? SystemBrushes.HighlightText : SystemBrushes.MenuText);
            using (StringFormat sf = new StringFormat())
            {
                sf.LineAlignment = StringAlignment.Center;
                sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                RectangleF textBounds = new RectangleF(e.Bounds.Left + IconWidth + Margin * 2, e.Bounds.Top, e.Bounds.Width - IconWidth - Margin * 2, e.Bounds.Height);
                e.Graphics.DrawString(Text, mFont, textBrush, textBounds, sf);
            }
            base.OnDrawItem(e);
        }
    }
}
