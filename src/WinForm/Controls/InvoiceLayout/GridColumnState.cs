namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>コントロールの状態を表します。</summary>
    internal enum GridColumnState
    {
        /// <summary>切り離し</summary>
        Detached,
        /// <summary>変更なし</summary>
        Unchanged,
        /// <summary>追加</summary>
        Added,
        /// <summary>削除</summary>
        Deleted,
        /// <summary>変更</summary>
        Modified
    }
}
