namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>伝票の動作モードを表します。</summary>
    public enum LayoutMode
    {
        /// <summary>表示</summary>
        Display,
        /// <summary>編集</summary>
        Edit,
        /// <summary>印刷プレビュー</summary>
        Preview
    }
}
