namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>印刷オフセット位置を表します。</summary>
    public enum PrintOffset
    {
        /// <summary>印刷オフセットを指定した左位置から出力する。</summary>
        Left,
        /// <summary>印刷オフセットを指定した右位置から出力する。</summary>
        Right,
        /// <summary>印刷オフセットを指定した中央位置から出力する。</summary>
        Center
    }
}
