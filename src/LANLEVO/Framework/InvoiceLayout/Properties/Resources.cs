namespace Brisalin.LANLEVO.Framework.InvoiceLayout.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 强类型资源类(Resources.resx):打印页面工具栏的翻页图片。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// 此类使用的缓存 ResourceManager 实例。
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Brisalin.LANLEVO.Framework.InvoiceLayout.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 第一页。
        /// </summary>
        internal static Bitmap first
        {
            get { return (Bitmap)ResourceManager.GetObject("first"); }
        }

        /// <summary>
        /// 前一页。
        /// </summary>
        internal static Bitmap previous
        {
            get { return (Bitmap)ResourceManager.GetObject("previous"); }
        }

        /// <summary>
        /// 下一页。
        /// </summary>
        internal static Bitmap next
        {
            get { return (Bitmap)ResourceManager.GetObject("next"); }
        }

        /// <summary>
        /// 最后一页。
        /// </summary>
        internal static Bitmap last
        {
            get { return (Bitmap)ResourceManager.GetObject("last"); }
        }
    }
}
