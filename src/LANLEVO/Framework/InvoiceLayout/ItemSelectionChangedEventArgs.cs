using System;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 为<see cref="LayoutBox.ItemSelectionChanged"/>事件提供数据。
    /// </summary>
    public class ItemSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 选择状态改变的元素
        /// </summary>
        public LayoutItem Item { get; internal set; }

        /// <summary>
        /// 元素是否被选中
        /// </summary>
        public bool IsSelected { get; internal set; }

        /// <summary>
        /// 元素ID
        /// </summary>
        public int ItemID { get; internal set; }
    }
}
