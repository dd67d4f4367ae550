using System.Drawing;
using ZXing;

namespace Brisalin.LANLEVO.Framework.Library
{
    /// <summary>
    /// 共通方法
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 生成 Code 39 条形码图像(下方带文字)
        /// </summary>
        public static Image GetCode39Image(string text)
        {
            return new BarcodeWriter { Format = BarcodeFormat.CODE_39 }.Write(text);
        }
    }
}
