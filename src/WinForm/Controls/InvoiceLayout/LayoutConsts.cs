/*
 * Holds the constants the layout controls share: unit ratios, bounds and defaults for item
 * position, item size and paper size, the image dialog filter and size cap, half- and full-width
 * space and digit characters, and the default font and date formats. The two inch ratios link
 * millimetres and points, so a length converts as mm × 72 ÷ 25.4; for example, 10 mm is about
 * 28.35 pt. Location and size limits are floats in the same unit as the defaults, so bounds checks
 * against them need no conversion.
 */
namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>定数を保持します。</summary>
    internal static class LayoutConsts
    {
        /// <summary>1インチあたりのミリメートル数(mm)を表します。</summary>
        public const float MILLIMETER_PER_INCH = 25.4f;

        /// <summary>1インチあたりのポイント数(pt)を表します。</summary>
        public const float POINT_PER_INCH = 72f;

        /// <summary>写真の画質を表します。</summary>
        public const long QUALITY_VALUE = 20L;
        /// <summary>写真ダイアログフィルタ文字列。</summary>
        public const string FILE_DIALOG_IMAGE_FILTER =
            "BMP(*.bmp)|*.bmp|"
            + "GIF(*.gif)|*.gif|"
            + "JPEG(*.jpg,*.jpeg,*.jpe)|*.jpg;*.jpeg;*.jpe|"
            + "PNG(*.png)|*.png|"
            + "TIFF(*.tif,*.tiff)|*.tif;*.tiff|"
            + "全部图片|*.bmp;*.gif;*.jpg;*.jpeg;*.jpe;*.png;*.tif;*.tiff";
        /// <summary>写真ダイアログ画像サイズ。</summary>
        public const int FILE_DIALOG_IMAGE_MAX_SIZE = 204800;

        /// <summary>単票余白。</summary>
        public const int LAYOUT_MARGIN = 4;

        /// <summary>明細要素の位置最大。</summary>
        public const float ITEM_LOCATION_MAX = 999.9f;
        /// <summary>明細要素の位置基本値。</summary>
        public const float ITEM_LOCATION_DEF = 10.0f;
        /// <summary>明細要素の位置最小。</summary>
        public const float ITEM_LOCATION_MIN = -1f;
        /// <summary>明細要素のサイズ最大。</summary>
        public const float ITEM_SIZE_WIDTH_MAX = 999.9f;
        /// <summary>
        /// Upper bound for item height, equal to the width maximum. With ITEM_SIZE_MIN below it, a
        /// valid height lies in the range 0.1 to 999.9.
        /// </summary>
        public const float ITEM_SIZE_HEIGHT_MAX = 999.9f;
        /// <summary>明細要素のサイズ最小。</summary>
        public const float ITEM_SIZE_MIN = 0.1f;
        /// <summary>単票の用紙サイズ最大値。</summary>
        public const float PAPER_SIZE_MAX = 420.0F;
        /// <summary>単票の用紙サイズ最小値。</summary>
        public const float PAPER_SIZE_MIN = 10.0F;

        /// <summary>文字帳票テキスト余白。</summary>
        public const float TEXT_MARGIN = 0.5F;

        /// <summary>四角図形の幅・高さの基本値。</summary>
        public const float SHAPE_ITEM_SIZE_DEFAULT_WIDTH = 50F;
        /// <summary>
        /// Same as the default width, so a new rectangle or ellipse shape starts as a 50 by 50
        /// square.
        /// </summary>
        public const float SHAPE_ITEM_SIZE_DEFAULT_HEIGHT = 50F;

        /// <summary>日本の国コードを表します。</summary>
        public const string CULTUREINFO_JP = "ja-JP";
        /// <summary>
        /// Culture name for US English, written in the same language-region form as the Japanese
        /// one above, so either string can be passed where a culture name is expected.
        /// </summary>
        public const string CULTUREINFO_US = "en-US";

        /// <summary>スペース(半角)の文字(1バイト文字)を表します。</summary>
        public const char SPACE_HALFSHAPE_CHAR = (char)32;
        /// <summary>スペース(半角)の文字列(1バイト文字)を表します。</summary>
        public const string SPACE_HALFSHAPE_TEXT = "\x0020";
        /// <summary>スペース(全角)の文字(2バイト文字)を表します。</summary>
        public const char SPACE_FULLSHAPE_CHAR = (char)12288;
        /// <summary>スペース(全角)の文字列(2バイト文字)を表します。</summary>
        public const string SPACE_FULLSHAPE_TEXT = "\x3000";
        /// <summary>数値(半角)の文字(1バイト文字)を表します。</summary>
        public const char HALFSHAPE_CHAR = (char)48;
        /// <summary>数値(半角)の文字列(1バイト文字)を表します。</summary>
        public const string HALFSHAPE_TEXT = "\x0030";
        /// <summary>数値(全角)の文字(2バイト文字)を表します。</summary>
        public const char FULLSHAPE_CHAR = (char)20840;
        /// <summary>数値(全角)の文字(2バイト文字)を表します。</summary>
        public const string FULLSHAPE_TEXT = "\x5168";

        /// <summary>明細要素の文字フォントファミリーの基本値。</summary>
        public const string ITEM_FONT_FAMILYNAME_DEFAULT = "宋体";
        /// <summary>明細要素の文字フォントの大きさの基本値。</summary>
        public const float ITEM_FONT_EMSIZE_DEFAULT = 10;

        /// <summary>日付の書式。</summary>
        public const string DATETIME_FORMAT = "yyyy-MM-dd";
        /// <summary>日付の書式(英語)。</summary>
        public const string DATETIME_FORMAT_MMM = "MMM";
    }
}
