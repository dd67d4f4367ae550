namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>画像の表示方式を表します。</summary>
    public enum ZoomType
    {
        /// <summary>全体表示する。</summary>
        Whole,
        /// <summary>指定サイズで表示する。</summary>
        Specify
    };
}
