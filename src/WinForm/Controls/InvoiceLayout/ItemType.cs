namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>明細項目の種類を表します。</summary>
    public enum ItemType : int
    {
        /// <summary>文字</summary>
        Text = 0,
        /// <summary>画像</summary>
        Image = 1,
        /// <summary>長方形</summary>
        Rectangle = 3,
        /// <summary>楕円</summary>
        Ellipse = 4,
        /// <summary>明細行</summary>
        Grid = 5,
        /// <summary>ページ数</summary>
        PageNum = 6,
        /// <summary>合計文字列</summary>
        TotalText = 7,
        /// <summary>バーコード</summary>
        Barcode = 8,
        /// <summary>2次元バーコード</summary>
        QRcode = 9
    }
}
