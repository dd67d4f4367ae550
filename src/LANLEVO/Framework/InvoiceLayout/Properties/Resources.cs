namespace Brisalin.LANLEVO.Framework.InvoiceLayout.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// 强类型资源类(Resources.resx):打印页面工具栏的翻页图片。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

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
        /// 资源查找所用的区域性。
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// 第一页。
        /// </summary>
        internal static Bitmap first
        {
            get { return (Bitmap)ResourceManager.GetObject("first", resourceCulture); }
        }

        /// <summary>
        /// 前一页。
        /// </summary>
        internal static Bitmap previous
        {
            get { return (Bitmap)ResourceManager.GetObject("previous", resourceCulture); }
        }

        /// <summary>
        /// 下一页。
        /// </summary>
        internal static Bitmap next
        {
            get { return (Bitmap)ResourceManager.GetObject("next", resourceCulture); }
        }

        /// <summary>
        /// 最后一页。
        /// </summary>
        internal static Bitmap last
        {
            get { return (Bitmap)ResourceManager.GetObject("last", resourceCulture); }
        }
    }
}
