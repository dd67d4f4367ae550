namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 可绑定数据的元素
    /// </summary>
    public interface IBoundItem
    {
    }
}
