namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>コントロールの移動先を表します。</summary>
    public enum MovingPosition
    {
        /// <summary>最前面</summary>
        Foremost,
        /// <summary>最背面</summary>
        Aftermost,
        /// <summary>前面へ移動</summary>
        Front,
        /// <summary>背面へ移動</summary>
        Back
    }
}
