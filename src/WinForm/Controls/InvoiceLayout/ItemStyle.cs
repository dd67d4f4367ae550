namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>明細要素のスタイルを表します。</summary>
    public enum ItemStyle
    {
        /// <summary>その他</summary>
        Other,
        /// <summary>文字帳票</summary>
        Text,
        /// <summary>日付</summary>
        Date,
        /// <summary>担当者印章</summary>
        Sign,
        /// <summary>総件数</summary>
        TotalText,
        /// <summary>バーコード</summary>
        Barcode,
        /// <summary>QRコード</summary>
        QRCode
    }
}
