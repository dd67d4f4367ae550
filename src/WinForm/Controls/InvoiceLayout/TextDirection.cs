namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>文字の方向を表します。</summary>
    public enum TextDirection
    {
        /// <summary>横方向。</summary>
        Horizontal,
        /// <summary>縦方向。</summary>
        Vertical
    }
}
