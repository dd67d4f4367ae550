namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>文字の配置を表します。</summary>
    public enum TextAlignment
    {
        /// <summary>文字列を左揃えまたは上揃えで配置。</summary>
        LeftOrTop,
        /// <summary>文字列を右揃えまたは下揃えで配置。</summary>
        RightOrBottom,
        /// <summary>文字列を中央揃えで配置。</summary>
        Center,
        /// <summary>文字列を均等割付。</summary>
        Evenness
    }
}
