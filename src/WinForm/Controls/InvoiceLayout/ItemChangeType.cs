namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>明細項目の作業種別を表します。</summary>
    public enum ItemChangeType : int
    {
        /// <summary>作業なし</summary>
        Unchanged,
        /// <summary>追加</summary>
        Added,
        /// <summary>削除</summary>
        Deleted,
        /// <summary>変更</summary>
        Modified,
        /// <summary>移動</summary>
        Moved
    }
}
