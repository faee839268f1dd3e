using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;




namespace ESRI.Production.Reviewer.WinCommon.Components
{
	/// <summary>
	/// Extention of ContextMenu to support Icons for each item
	/// </summary>
	public class IconContextMenu : ContextMenu
	{
        /// <summary>
        /// Reference to the menu image list
        /// </summary>
        private System.Windows.Forms.ImageList  imgList;

        /// <summary>
        /// Public access assigned image list - MUST be set, not done internally
        /// </summary>
        public System.Windows.Forms.ImageList   IconImageList
        {
            // Nothing in this class fills the list, so it stays null until a caller assigns one
            // here.
            get {return imgList;}
            // Stores the caller's reference, so later changes to that ImageList are seen through
            // this property.
            set {imgList = value;}
        }
        
        /// <summary>
        /// Class constructor
        /// </summary>
        public IconContextMenu() : base()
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
        public IconContextMenu(IconMenuItem[] items) : base(items)
        {
            // base(items) has already added the items to MenuItems. The image list starts null
            // here, as in the parameterless constructor.
            imgList = null;
        }
	}
}
