using Brisalin.LANLEVO.Framework.InvoiceLayout;
namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>明細項目の静的な表示書式設定が行われるときに発生するイベントを処理するメソッドを表します。</summary>
    public delegate void ItemValueFormattingEventHandler(object sender, ItemValueFormattingEventArgs e);
}
