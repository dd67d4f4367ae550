/*
 * Holds a layout box's printable items, background image, print flags and paper size in plain
 * public fields, and its Serializable attribute lets them be serialized as one object graph, so
 * every object in Items must be serializable too.
 */
using System;
using System.Drawing;
using System.Collections;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 这个结构用于缓存所有的打印项目（控件）
    /// </summary>
    [Serializable()]
    class PropertyOfLayoutBox
    {

        /// <summary>
        /// 根据当前的LayoutBox里面的Items生成，用于保存当前的LayoutBox的打印项目（控件）
        /// </summary>
        public ArrayList Items;
        public Image BackgroundImage;
        public string BackgroundImageName;
        public bool PrintAreaVisible;
        public bool PrintBackground;
        public RectangleF LastItemRF;
        public int NewItemID;
        public float PaperHeight;
        public float PaperWidth;

    }
}
