namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    using System;

    public enum AllocationDirection
    {
        Horizontal,
        Vertical,
    }

    /// <summary>
    /// 元素排列方式。
    /// </summary>
    public enum ArrangeType
    {
        /// <summary>
        /// 左对齐。
        /// </summary>
        Left,

        /// <summary>
        /// 右对齐。
        /// </summary>
        Right,

        /// <summary>
        /// 水平居中。
        /// </summary>
        HorizontalCenter,

        /// <summary>
        /// 上对齐。
        /// </summary>
        Top,

        /// <summary>
        /// 下对齐。
        /// </summary>
        Bottom,

        /// <summary>
        /// 垂直居中。
        /// </summary>
        VerticalCenter,

        /// <summary>
        /// 水平等间距。
        /// </summary>
        LeftRight,

        /// <summary>
        /// 垂直等间距。
        /// </summary>
        TopBottom,
    }

    /// <summary>
    /// Describes how an element is bound to a data field: whether it is bound, the field's index,
    /// and the converter for its value.
    /// </summary>
    internal struct DataBoundField
    {
        public bool IsDataBound;
        public int BoundFieldIndex;
        public System.ComponentModel.TypeConverter BoundFieldConverter;
        public Type ValueType; // 值类型。
    }

    internal enum GridColumnState
    {
        Detached,
        Unchanged,
        Added,
        Deleted,
        Modified
    }

    /// <summary>
    /// ItemChanged 表示 Layout 对象元素的改变类型。
    /// </summary>
    public enum ItemChangeType
    {
        Unchanged,
        Added,
        Deleted,
        Modified,
        Moved,
    }

    public delegate void ItemChangedEventHandler(object sender, ItemChangedEventArgs e);

    internal enum ItemLock
    {
        None,
        LockSize,
        LockLocationAndSize
    }

    public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);

    /// <summary>
    /// 元素样式，主要用于标识特殊文本类型。
    /// </summary>
    public enum ItemStyle
    {
        /// <summary>
        /// 其他类型。
        /// </summary>
        Other,

        /// <summary>
        /// 文本。
        /// </summary>
        Text,

        /// <summary>
        /// 日期。
        /// </summary>
        Date,

        /// <summary>
        /// 签章。
        /// </summary>
        Sign,

        /// <summary>
        /// 展示总金额。
        /// </summary>
        TotalText,
        /// <summary>
        /// 条形码。
        /// </summary>
        Barcode,

    }

    /// <summary>
    /// Values are stored explicitly, and 2 is not used, so numbers kept in saved templates continue
    /// to map to the same types.
    /// </summary>
    public enum ItemType
    {
        Text = 0,   // Text
        Image = 1,   // Image
        Rectangle = 3,
        Ellipse = 4,   // Ellipse
        Grid = 5,   // Grid
        PageNum = 6,
        TotalText = 7,
        Barcode = 8,
    }

    public delegate void ItemValueFormattingEventHandler(object sender, ItemValueFormattingEventArgs e);

}
