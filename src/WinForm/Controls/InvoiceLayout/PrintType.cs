namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>印刷方式を表します。</summary>
    public enum PrintType
    {
        /// <summary>テスト印刷を行う。</summary>
        PrintTest,
        /// <summary>通常印刷を行う。</summary>
        Print,
        /// <summary>配分印刷を行う。</summary>
        AllocationPrint,
        /// <summary>印刷プレビューを行う。</summary>
        PrintPreview,
        /// <summary>配分印刷プレビューを行う。</summary>
        AllocationPrintPreview,
    }
}
