using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ESRI.Production.Reviewer.WinCommon.Components
{
	/// <summary>
	/// Extension class to support menu icons
	/// </summary> 
	public class IconMainMenu : MainMenu
	{
        /// <summary>
        /// Reference to the menu image list
        /// </summary>
        private System.Windows.Forms.ImageList   imgList;

        /// <summary>
        /// Public access assigned image list - MUST be set, not done internally
        /// </summary>
        public System.Windows.Forms.ImageList     IconImageList
        {
            // The constructors leave this null, so it holds no list until a caller assigns one.
            get {return imgList;}
            // Keeps the caller's ImageList reference rather than a copy, so changes made to that
            // list show through here.
            set {imgList = value;}
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public IconMainMenu() : base()  
		{
			imgList = null;
		}
        /// <summary>
        /// Class constructor - accepts an array of special menu items.
        /// This arrangement is used to produce an array for this constructor:
        /// IconMenuItem[] items =
        ///         {
        ///			    new IconMenuItem("First", new EventHandler( onMenu1Select ), (int)MenuImages.conFullMenu ),
        ///			    new IconMenuItem("Second", new EventHandler( onMenu2Select ), (int)MenuImages.conReadOnly ),
        ///			    new IconMenuItem("Third", new EventHandler( onMenu3Select ), (int)MenuImages.conNoMenu ),
        ///			    new IconMenuItem("Fourth", new EventHandler( onMenu4Select ), (int)MenuImages.conNoSelect ),
        ///		    }
        /// </summary>
        /// <param name="items">a configured collection of Icon menu items</param>
		public IconMainMenu(IconMenuItem[] items) : base(items) 
		{
            // The base constructor has already added the items to MenuItems; only the image list
            // is left unset.
            imgList = null;
		}    
	}
}
