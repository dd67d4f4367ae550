namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>コントロールの整列タイプを表します。</summary>
    public enum ArrangeType
    {
        /// <summary>左揃え</summary>
        Left,
        /// <summary>右揃え</summary>
        Right,
        /// <summary>横方向中央揃え</summary>
        HorizontalCenter,
        /// <summary>上揃え</summary>
        Top,
        /// <summary>下揃え</summary>
        Bottom,
        /// <summary>縦方向中央揃え</summary>
        VerticalCenter,
        /// <summary>横均等割付</summary>
        LeftRight,
        /// <summary>縦均等割付</summary>
        TopBottom
    }
}
