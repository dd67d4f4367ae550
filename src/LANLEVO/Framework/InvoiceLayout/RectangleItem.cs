using System;
using Microsoft.VisualBasic.PowerPacks;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout {
    /// <summary>
    /// 矩形項目を表すクラスです。
    /// </summary>
    [Serializable()]
    public class RectangleItem : GraphicsItem {
        /// <summary>
        /// RectangleItemクラスの新しいインスタンスを初期化します。
        /// </summary>
        internal RectangleItem()
            : this(null) {
        }

        /// <summary>
        /// RectangleItemクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="box">InvoiceLayoutコントロール</param>
        internal RectangleItem(LayoutBox box)
            : base(box, ItemType.Rectangle) {
        }
    }
}
