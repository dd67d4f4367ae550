/*
 * Holds process-wide drawing resources and unit conversions for the layout. On first use the
 * static constructor builds, from a hidden control, a Graphics in millimeter page units and a
 * shared brush, pen and string format. It also builds a Japanese culture with the Japanese
 * calendar, the default font and default text item size, and loads two embedded XML resources into
 * static DataTables. Conversions between hundredths of an inch, points, millimeters and pixels use
 * decimal arithmetic and the screen DPI of that Graphics. Zoom overloads take an int percentage or
 * a double factor. Shared drawing objects are handed out as they are; only the font is cloned.
 */
using System;
using System.Drawing;
using System.Data;
using System.Reflection;

namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    internal static class LayoutCommon
    {
        #region フィールド
        /// <summary>
        /// Never shown; kept in a field for as long as the Graphics created from it is used.
        /// </summary>
        private static readonly System.Windows.Forms.Control _control;
        /// <summary>
        /// Its page unit is millimeters, so MeasureString through it, and so GetMaxSizeF, returns
        /// millimeters.
        /// </summary>
        private static readonly Graphics _graphics;
        /// <summary>デフォルトDPI</summary>
        private static float _dpiX = -1;
        private static readonly Font _defaultItemFont;
        private static readonly SolidBrush _selectedBrush;
        private static readonly Pen _greenDotPen;
        private static readonly StringFormat _stringFormatHorizontal;
        /// <summary>
        /// Field initializers run before the static constructor body, so this 0 is always replaced
        /// there.
        /// </summary>
        private static readonly float _defaultTextItemSizeWidth = 0f;
        private static readonly float _defaultTextItemSizeHeight = 0f;
        private static readonly System.Globalization.CultureInfo _cultureInfoJP;
        #endregion

        #region プロパティ
        public static Graphics ControlGraphics { get { return _graphics; } }

        public static float DPI
        {
            get
            {
                // The static constructor already sets the field, so this only refills it if it
                // holds a negative value.
                if (_dpiX < 0)
                {
                    _dpiX = _graphics.DpiX;
                }
                return _dpiX;
            }
        }

        /// <summary>
        /// A fresh clone per call: the caller owns and disposes it, and the shared font is never
        /// changed or disposed through this property.
        /// </summary>
        public static Font DefaultItemFont { get { return (Font)_defaultItemFont.Clone(); } }

        /// <summary>
        /// This brush, the pen and the string format below are single shared instances, so callers
        /// must not dispose or modify them.
        /// </summary>
        public static SolidBrush SelectedBrush { get { return _selectedBrush; } }

        public static Pen GreenDotPen { get { return _greenDotPen; } }

        public static StringFormat StringFormatHorizontal { get { return _stringFormatHorizontal; } }

        /// <summary>
        /// Both default sizes are millimeters, fixed by the static constructor.
        /// </summary>
        public static float DefaultTextItemSizeWidth { get { return _defaultTextItemSizeWidth; } }

        public static float DefaultTextItemSizeHeight { get { return _defaultTextItemSizeHeight; } }

        public static System.Globalization.CultureInfo CultureInfoJP { get { return _cultureInfoJP; } }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// An exception anywhere in here makes every later use of the class throw
        /// TypeInitializationException.
        /// </summary>
        static LayoutCommon()
        {
            _control = new System.Windows.Forms.Control();
            // CreateGraphics gives the hidden control a window handle; the DPI read from it drives
            // every pixel conversion.
            _graphics = _control.CreateGraphics();
            _graphics.PageUnit = GraphicsUnit.Millimeter;
            _dpiX = _graphics.DpiX;
            _selectedBrush = new SolidBrush(Color.LightGray);
            _greenDotPen = new Pen(Color.Green);
            _greenDotPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // A newly created CultureInfo is writable, which allows the calendar swap; dates
            // formatted with it show Japanese era years.
            _cultureInfoJP = new System.Globalization.CultureInfo("ja-JP");
            _cultureInfoJP.DateTimeFormat.Calendar = new System.Globalization.JapaneseCalendar();
            // GenericTypographic drops the default padding, so measured sizes are tight around the
            // text.
            _stringFormatHorizontal = new StringFormat(StringFormat.GenericTypographic);
            _stringFormatHorizontal.Alignment = StringAlignment.Center;
            _stringFormatHorizontal.LineAlignment = StringAlignment.Center;
            _stringFormatHorizontal.LineAlignment = StringAlignment.Near;
            // NoWrap keeps text on one line, NoClip keeps overflow visible, FitBlackBox lets
            // glyphs overhang the layout box.
            _stringFormatHorizontal.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            _defaultItemFont = new Font("宋体", LayoutConsts.ITEM_FONT_EMSIZE_DEFAULT);
            // Needs _graphics and _stringFormatHorizontal set above, as GetMaxSizeF uses both. The
            // height is rounded up to 0.1 mm: 4.23 gives ceil(42.3) / 10 = 4.3, and the default
            // height becomes 5.3.
            var fontHeight = Convert.ToSingle(Math.Ceiling(LayoutCommon.GetMaxSizeF(_defaultItemFont).Height * 10f) / 10d);
            _defaultTextItemSizeHeight = 1f+fontHeight;
            _defaultTextItemSizeWidth = 40f;
            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Brisalin.WinForm.Controls.InvoiceLayout.Resources.SYSFormat.xml");
            SYSFormat.ReadXml(stream);
            var stream2 = Assembly.GetExecutingAssembly().GetManifestResourceStream("Brisalin.WinForm.Controls.InvoiceLayout.Resources.SYSDefaultValue.xml");
            SYSDefaultValue.ReadXml(stream2);
        }
        #endregion

        #region PUBLIC community
        /// <summary>
        /// Created by its initializer before the static constructor body runs, although it is
        /// declared after it, so ReadXml fills an existing table.
        /// </summary>
        public static System.Data.DataTable SYSFormat = new DataTable("SYSFormat");

        public static System.Data.DataTable SYSDefaultValue = new DataTable("SYSDefaultValue");
        #endregion
        #region 単位変換

        /// <summary>
        /// Hundredths of an inch: 100 gives exactly MILLIMETER_PER_INCH.
        /// </summary>
        public static float Inch100ToMillimeter(int inch100)
        {
            return inch100 * LayoutConsts.MILLIMETER_PER_INCH / 100f;
        }

        public static float Inch100ToMillimeter(float inch100)
        {
            return inch100 * LayoutConsts.MILLIMETER_PER_INCH / 100f;
        }

        /// <summary>
        /// Goes through inches: POINT_PER_INCH points give MILLIMETER_PER_INCH millimeters.
        /// </summary>
        public static float PointToMillimeter(float point)
        {
            return point / LayoutConsts.POINT_PER_INCH * LayoutConsts.MILLIMETER_PER_INCH;
        }

        /// <summary>
        /// Math.Round on decimal rounds halves to even: 2.5 px becomes 2 and 3.5 becomes 4.
        /// </summary>
        public static int PointToPixel(float point)
        {
            decimal ret = Convert.ToDecimal(point) / Convert.ToDecimal(LayoutConsts.POINT_PER_INCH) * Convert.ToDecimal(DPI);
            return Convert.ToInt32(Math.Round(ret, 0));
        }

        /// <summary>
        /// Rounded to whole hundredths, halves to even; MillimeterToInch100Single keeps the
        /// fraction.
        /// </summary>
        public static int MillimeterToInch100(float mm)
        {
            float ret = mm / LayoutConsts.MILLIMETER_PER_INCH * 100;
            return Convert.ToInt32(Math.Round(ret, 0));
        }

        public static float MillimeterToInch100Single(float mm)
        {
            return mm / LayoutConsts.MILLIMETER_PER_INCH * 100;
        }

        public static int MillimeterToPixel(float mm)
        {
            decimal ret = Convert.ToDecimal(mm) / Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH) * Convert.ToDecimal(DPI);
            return Convert.ToInt32(Math.Round(ret, 0));
        }

        /// <summary>
        /// The int zoom is a percentage: at 96 DPI one inch of millimeters at zoom 150 gives 96 *
        /// 150 / 100 = 144 px. Zoom of 0 or less returns 0.
        /// </summary>
        public static int MillimeterToPixel(float mm, int paperZoom)
        {
            if (0 < paperZoom)
            {
                decimal ret = Convert.ToDecimal(mm) / Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH) * Convert.ToDecimal(DPI) * Convert.ToDecimal(paperZoom) / 100;
                return Convert.ToInt32(Math.Round(ret, 0));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// The double zoom is a factor, so 1.5 here matches 150 in the int overload.
        /// </summary>
        public static int MillimeterToPixel(float mm, double paperZoom)
        {
            if (0d < paperZoom)
            {
                decimal ret = Convert.ToDecimal(mm) / Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH) * Convert.ToDecimal(DPI) * Convert.ToDecimal(paperZoom);
                return Convert.ToInt32(Math.Round(ret, 0));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same as the int-zoom MillimeterToPixel but keeps the fractional pixel.
        /// </summary>
        public static float MillimeterToPixelSingle(float mm, int paperZoom)
        {
            if (0 < paperZoom)
            {
                decimal ret = Convert.ToDecimal(mm) / Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH) * Convert.ToDecimal(DPI) * Convert.ToDecimal(paperZoom) / 100;
                return Convert.ToSingle(ret);
            }
            else
            {
                return 0f;
            }
        }

        public static float PixelToMillimeter(int pixel)
        {
            decimal ret = Convert.ToDecimal(pixel) * Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH) / Convert.ToDecimal(DPI);
            return Convert.ToSingle(ret);
        }

        /// <summary>
        /// Divides by the percentage and multiplies by 100: 144 px at zoom 150 and 96 DPI gives one
        /// inch in millimeters.
        /// </summary>
        public static float PixelToMillimeter(int pixel, int paperZoom)
        {
            if (0 < paperZoom)
            {
                decimal ret = Convert.ToDecimal(pixel) * Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH) / Convert.ToDecimal(DPI) / Convert.ToDecimal(paperZoom) * 100;
                return Convert.ToSingle(ret);
            }
            else
            {
                return 0f;
            }
        }

        /// <summary>
        /// Takes the DPI from the caller; a DPI of 0 throws DivideByZeroException in the decimal
        /// division.
        /// </summary>
        public static float PixelToMillimeter(int pixel, int paperZoom, float dpi)
        {
            if (0 < paperZoom)
            {
                decimal ret = Convert.ToDecimal(pixel) * Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH) / Convert.ToDecimal(dpi) / Convert.ToDecimal(paperZoom) * 100;
                return Convert.ToSingle(ret);
            }
            else
            {
                return 0f;
            }
        }

        /// <summary>
        /// Factor zoom: divides by paperZoom directly, with no * 100.
        /// </summary>
        public static float PixelToMillimeter(int pixel, double paperZoom)
        {
            if (0d < paperZoom)
            {
                decimal ret = Convert.ToDecimal(pixel) * Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH) / Convert.ToDecimal(DPI) / Convert.ToDecimal(paperZoom);
                return Convert.ToSingle(ret);
            }
            else
            {
                return 0f;
            }
        }

        /// <summary>指定した数を、指定した数のケタ数で切り捨て、その結果を返します。</summary>
        /// <param name="value">切り捨てする数</param>
        /// <param name="digits">切り捨てするケタ数</param>
        /// <returns>value を小数第 digits ケタ以下で切り捨てた数. </returns>
        public static float Truncate(float value, int digits)
        {
            // Negative digits cut left of the point: -1 gives scale 0.1, so 1239 becomes 1230. NaN
            // or infinity cannot convert to decimal and throw OverflowException.
            double scale = Math.Pow(10.0, digits);
            // Truncates toward zero: 1.239 with 2 digits gives 1.23, and -1.239 gives -1.23. In
            // decimal, so 1.15 stays 1.15 and does not lose a unit to its binary value.
            return Convert.ToSingle(Math.Truncate((decimal)value * (decimal)scale) / (decimal)scale);
        }

        /// <summary>指定した数を、指定した数のケタ数で切り捨て、その結果を返します。</summary>
        /// <param name="value">切り捨てする数</param>
        /// <param name="digits">切り捨てするケタ数</param>
        /// <returns>value を小数第 digits ケタ以下で切り捨てた数. </returns>
        public static decimal Truncate(decimal value, int digits)
        {
            // Digits above 28 give a scale outside the decimal range and the cast throws
            // OverflowException; a product value * scale outside that range throws too.
            decimal scale = (decimal)Math.Pow(10.0, digits);
            return Math.Truncate(value * scale) / scale;
        }
        #endregion

        public static SizeF GetMaxSizeF(Font font)
        {
            // One full-width character, measured in millimeters, is the character cell that sizing
            // and spacing use.
            return _graphics.MeasureString("全", font, PointF.Empty, _stringFormatHorizontal);
        }

        /// <summary>
        /// Gap that spreads charCount cells across width after a TEXT_MARGIN on each side: one cell
        /// plus charCount - 1 steps of gap and cell fill the rest. One character or fewer gives 0,
        /// and a negative gap is returned when the text does not fit.
        /// </summary>
        public static float EqualityChars(float width, int charCount, Font font)
        {
            System.Drawing.SizeF sizeM = LayoutCommon.GetMaxSizeF(font);
            double length;
            if (1 < charCount)
            {
                length = ((width - LayoutConsts.TEXT_MARGIN - LayoutConsts.TEXT_MARGIN - sizeM.Width) / (charCount - 1)) - sizeM.Width;
            }
            else
            {
                length = 0d;
            }
            return (float)length;
        }

        /// <summary>
        /// Uses a total margin of 1 instead of two TEXT_MARGIN values and clamps at 0. Width 50, 5
        /// characters, cell 4: (50 - 1 - 4) / 4 - 4 = 7.25; one character or fewer gives the space
        /// left after one cell, 50 - 1 - 4 = 45.
        /// </summary>
        public static decimal EqualityChars(decimal width, decimal charCount, Font font)
        {
            System.Drawing.SizeF sizeM = LayoutCommon.GetMaxSizeF(font);
            decimal length;
            if (decimal.One < charCount)
            {
                length = ((width - Convert.ToDecimal(1f) - Convert.ToDecimal(sizeM.Width)) / (charCount - decimal.One)) - Convert.ToDecimal(sizeM.Width);
            }
            else
            {
                length = width - Convert.ToDecimal(1f) - Convert.ToDecimal(sizeM.Width);
            }
            if (length < decimal.Zero)
            {
                length = decimal.Zero;
            }
            return length;
        }
    }
}
