using Brisalin.LANLEVO.Framework.InvoiceLayout;
namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>明細項目が選択されたときに発生するイベントを処理するメソッドを表します。</summary>
    public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);
}
