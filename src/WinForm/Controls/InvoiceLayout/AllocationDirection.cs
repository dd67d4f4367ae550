namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>
    /// 配分印刷の分配方向を表します。
    /// </summary>
    public enum AllocationDirection
    {
        /// <summary>
        /// 横方向
        /// </summary>
        Horizontal,
        /// <summary>
        /// 縦方向
        /// </summary>
        Vertical,
    }
}
