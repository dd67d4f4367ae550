namespace Brisalin.LANLEVO.Framework.DKResources
{
    /// <summary>
    /// 画面标题
    /// </summary>
    public static class FormTitles
    {
        /// <summary>
        /// 票据打印预览画面
        /// </summary>
        public const string TITLE_LANLEVO_INVOIVEPREVIEW = "票据打印预览";
    }
}
