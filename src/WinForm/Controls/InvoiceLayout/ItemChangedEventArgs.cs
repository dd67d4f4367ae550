using Brisalin.LANLEVO.Framework.InvoiceLayout;
namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>明細項目が変更されたときに発生するイベントを処理するメソッドを表します。</summary>
    public delegate void ItemChangedEventHandler(object sender, ItemChangedEventArgs e);
}
