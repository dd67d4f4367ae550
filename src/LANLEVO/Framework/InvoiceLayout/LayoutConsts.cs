namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 发票布局定义使用常数
    /// </summary>
    internal static class LayoutConsts
    {
        /// <summary>
        /// 1インチ(1英寸)は25.4[mm]
        /// ( 1inch = 25.4mm)
        /// </summary>
        public const float MILLIMETER_PER_INCH = 25.4f;

        /// <summary>
        /// 1インチ(1英寸)は72[ポイント]
        /// ( 1inch = 72point )
        /// </summary>
        public const float POINT_PER_INCH = 72.0f;

        /// <summary>
        /// 画像压缩数值
        /// </summary>
        public const long QUALITY_VALUE = 20;

        /// <summary>
        /// 图片文件打开对话框 Filter
        /// </summary>
        public const string FILE_DIALOG_IMAGE_FILTER = "BMP(*.bmp)|*.bmp|GIF(*.gif)|*.gif|JPEG(*.jpg,*.jpeg,*.jpe)|*.jpg;*.jpeg;*.jpe|PNG(*.png)|*.png|TIFF(*.tif,*.tiff)|*.tif;*.tiff|全部图片|*.bmp;*.gif;*.jpg;*.jpeg;*.jpe;*.png;*.tif;*.tiff";

        /// <summary>
        /// 图片的最大容量
        /// </summary>
        public const int FILE_DIALOG_IMAGE_MAX_SIZE = 1024 * 200;

        /// <summary>
        /// 布局画面空白
        /// </summary>
        public const int LAYOUT_MARGIN = 4;

        /// <summary>
        /// 要素の配置位置　最大数値 999.9[mm]
        /// </summary>
        public const float ITEM_LOCATION_MAX = 999.9f;

        /// <summary>
        /// 要素の配置位置　初期値 10[mm]
        /// </summary>
        public const float ITEM_LOCATION_DEF = 10.0f;

        /// <summary>
        /// 要素の配置位置　最小値 0[mm]
        /// </summary>
        public const float ITEM_LOCATION_MIN = 0.0f;

        /// <summary>
        /// 要素のサイズ　最大数値 999.9[mm]
        /// </summary>
        public const float ITEM_SIZE_WIDTH_MAX = 999.9f;

        /// <summary>
        /// 要素のサイズ(高さ)　最大数値 999.9[mm]
        /// </summary>
        public const float ITEM_SIZE_HEIGHT_MAX = 999.9f;

        /// <summary>
        /// 要素のサイズ　最小値 1[mm]
        /// </summary>
        public const float ITEM_SIZE_MIN = 1.0f;

        /// <summary>
        /// 帳票の大きさ　最大数値 420[mm]
        /// </summary>
        public const float PAPER_SIZE_MAX = 420.0f;

        /// <summary>
        /// 帳票の大きさ　最小数値 50[mm]
        /// </summary>
        public const float PAPER_SIZE_MIN = 50.0f;

        /// <summary>
        /// テキストコントロールの余白 0.5[mm]
        /// </summary>
        public const float TEXT_MARGIN = 0.5f;

        /// <summary>
        /// 直線要素初期サイズ 幅[mm]
        /// </summary>
        public const float SHAPE_ITEM_SIZE_DEFAULT_WIDTH = 50.0f;

        /// <summary>
        /// 直線要素初期サイズ 高さ[mm]
        /// </summary>
        public const float SHAPE_ITEM_SIZE_DEFAULT_HEIGHT = 50.0f;

        /// <summary>
        /// 日文文化信息
        /// </summary>
        public const string CULTUREINFO_JP = "ja-JP";

        /// <summary>
        /// 英文文化信息
        /// </summary>
        public const string CULTUREINFO_US = "en-US";

        /// <summary>
        /// 半角空格字符
        /// </summary>
        public const char SPACE_HALFSHAPE_CHAR = ' ';

        /// <summary>
        /// 半角空格字符字串
        /// </summary>
        public const string SPACE_HALFSHAPE_TEXT = " ";

        /// <summary>
        /// 全角空格字符
        /// </summary>
        public const char SPACE_FULLSHAPE_CHAR = '　';

        /// <summary>
        /// 全角空格字符字串
        /// </summary>
        public const string SPACE_FULLSHAPE_TEXT = "　";

        /// <summary>
        /// 半角字符
        /// </summary>
        public const char HALFSHAPE_CHAR = '0';

        /// <summary>
        /// 半角字符字串
        /// </summary>
        public const string HALFSHAPE_TEXT = "0";

        /// <summary>
        /// 全角字符
        /// </summary>
        public const char FULLSHAPE_CHAR = '全';

        /// <summary>
        /// 全角字符字串
        /// </summary>
        public const string FULLSHAPE_TEXT = "全";

        /// <summary>
        /// 要素默认字体 宋体
        /// </summary>
        public const string ITEM_FONT_FAMILYNAME_DEFAULT = "宋体";

        /// <summary>
        /// 要素默认字号 10[point]
        /// </summary>
        public const float ITEM_FONT_EMSIZE_DEFAULT = 10.0f;

        /// <summary>
        /// 默认日期格式
        /// </summary>
        public const string DATETIME_FORMAT = "yyyy/MM/dd";

        /// <summary>
        /// DateTime.ToString MMMの書式
        /// </summary>
        public const string DATETIME_FORMAT_MMM = "MMM";
    }

    /// <summary>
    /// 文字配置(テキスト)
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>
        /// 左揃え、上揃え(レイアウトの位置より)
        /// </summary>
        LeftOrTop = 0,
        /// <summary>
        /// 右揃え、下揃え(レイアウトの位置より)
        /// </summary>
        RightOrBottom = 1,
        /// <summary>
        /// センタリング
        /// </summary>
        Center = 2,
        /// <summary>
        /// 均等配置
        /// </summary>
        Evenness = 3,
    }

    /// <summary>
    /// 文字の方向(テキスト)
    /// </summary>
    public enum TextDirection
    {
        /// <summary>
        /// 横書き
        /// </summary>
        Horizontal = 0,
        /// <summary>
        /// 縦書き
        /// </summary>
        Vertical = 1,
    }

    /// <summary>
    /// 要素の階層移動
    /// </summary>
    public enum MovingPosition
    {
        /// <summary>
        /// 最前面へ　最上位階へ移動
        /// </summary>
        Foremost = 0,

        /// <summary>
        /// 最背面へ　最下位階へ移動
        /// </summary>
        Aftermost = 1,

        /// <summary>
        /// 前面へ 一つ上の階層へ移動
        /// </summary>
        Front = 2,

        /// <summary>
        /// 背面へ 一つ下の階層へ移動
        /// </summary>
        Back = 3,
    }

    /// <summary>
    /// 排版方式
    /// Print offset
    /// </summary>
    public enum PrintOffset
    {
        /// <summary>
        /// 左揃え
        /// </summary>
        Left = 0,

        /// <summary>
        /// 右揃え
        /// </summary>
        Right = 1,

        /// <summary>
        /// 中央
        /// </summary>
        Center = 2,
    }

    /// <summary>
    /// 個別発行モード
    /// </summary>
    internal enum PrintType
    {
        /// <summary>
        /// 印刷テスト
        /// </summary>
        PrintTest = 0,

        /// <summary>
        /// 個別印刷
        /// </summary>
        Print = 1,

        /// <summary>
        /// 引当情報を使用した個別印刷
        /// </summary>
        AllocationPrint = 2,

        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        PrintPreview = 3,

        /// <summary>
        /// 引当情報を使用した印刷プレビュー
        /// </summary>
        AllocationPrintPreview = 4,
    }

    /// <summary>
    /// 布局模式
    /// レイアウトモード
    /// layout mode
    /// </summary>
    public enum LayoutMode
    {
        /// <summary>
        /// 表示モード
        /// </summary>
        Display = 0,
        /// <summary>
        /// 編集モード
        /// </summary>
        Edit = 1,
        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        Preview = 2,
    }

    /// <summary>
    /// 縮尺
    /// </summary>
    public enum ZoomType
    {
        /// <summary>
        /// 全体
        /// </summary>
        Whole = 0,

        /// <summary>
        /// 指定
        /// </summary>
        Specify = 1,
    }
}
