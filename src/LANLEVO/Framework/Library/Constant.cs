namespace Brisalin.LANLEVO.Framework.Library
{
    /// <summary>
    /// 常量
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// 业务类型
        /// </summary>
        public static class LetterMarket
        {
            /// <summary>
            /// 独贴(业务类型代码的基数)
            /// </summary>
            public const int DuTie = 1;
        }
    }
}
