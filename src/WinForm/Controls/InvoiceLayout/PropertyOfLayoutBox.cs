/*
 * Serializable record of a layout box's settings: paper size, items, background image, print
 * flags, the last item's rectangle and the next item ID.
 */
using System;
using System.Drawing;
using System.Collections;
namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    [Serializable()]
    class PropertyOfLayoutBox
    {
        public int NewItemID;
        public float PaperHeight;
        public float PaperWidth;
        /// <summary>
        /// An untyped ArrayList, so the element types are not checked at compile time.
        /// </summary>
        public ArrayList Items;
        public Image BackgroundImage;
        public string BackgroundImageName;
        public bool PrintAreaVisible;
        public bool PrintBackground;
        public RectangleF LastItemRF;
    }
}
