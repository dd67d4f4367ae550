/*
 * Describes a pending change to a layout item: the kind of change, the item and its ID. Cancel
 * comes from CancelEventArgs. The setters are internal, so only this assembly can fill the values
 * in.
 */
using System.ComponentModel;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 改变单据版式前发生的事件的参数类。
    /// </summary>
    public class ItemChangingEventArgs : CancelEventArgs
    {
        private ItemChangeType _itemChangeType = ItemChangeType.Added;
        private LayoutItem _item = null;
        private int _itemID = 0;

        public ItemChangeType ChangeType
        {
            get { return _itemChangeType; }

            internal set { _itemChangeType = value; }
        }

        public LayoutItem Item
        {
            get { return _item; }

            internal set { _item = value; }
        }

        public int ItemID
        {
            get { return _itemID; }

            internal set { _itemID = value; }
        }
    }
}
