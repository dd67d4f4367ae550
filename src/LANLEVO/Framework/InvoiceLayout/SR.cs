namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 本地化字符串。没有资源表,返回键本身。
    /// </summary>
    internal static class SR
    {
        public static string GetString(string name)
        {
            return name;
        }
    }
}
