namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>明細要素のロック状態を表します。</summary>
    internal enum ItemLock
    {
        /// <summary>ロックなし</summary>
        None = 0,
        /// <summary>サイズ</summary>
        LockSize = 1,
        /// <summary>位置・サイズ</summary>
        LockLocationAndSize = 2
    }
}
