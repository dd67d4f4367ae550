/*
 * LayoutCommon converts invoice layout measurements between hundredths of an inch, millimeters,
 * points and pixels, and holds drawing objects that the layout code shares. Pixel conversions use
 * the horizontal DPI of a Graphics created from a hidden Control. The static constructor runs
 * once, on first use of the class. It builds the brush, dotted pen, string format, default font
 * and Japanese culture, sizes the default text item by measuring a full-width character, and loads
 * two DataTables from embedded XML resources. For zoom arguments, an int is read as a percentage,
 * a double as a factor, and a non-positive zoom yields zero.
 */
namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    internal static class LayoutCommon
    {
        /// <summary>
        /// Used only to obtain a Graphics in the static constructor, whose DPI feeds every pixel
        /// conversion that takes no explicit dpi.
        /// </summary>
        private static readonly Control _control = new Control();
        /// <summary>
        /// PageUnit is set to Millimeter in the static constructor, so measuring and drawing
        /// through this Graphics work in millimeters.
        /// </summary>
        private static readonly Graphics _graphics;
        private static readonly Font _defaultItemFont;
        private static readonly SolidBrush _selectedBrush;
        private static readonly Pen _greenDotPen;
        private static readonly StringFormat _stringFormatHorizontal;
        /// <summary>
        /// Field initializers run before the static constructor body, so these zeros are replaced
        /// there.
        /// </summary>
        private static readonly float _defaultTextItemSizeWidth = 0f;
        private static readonly float _defaultTextItemSizeHeight = 0f;
        private static readonly CultureInfo _cultureInfoJP;
        /// <summary>
        /// Both tables are public, mutable and shared process-wide; the static constructor fills
        /// them from embedded XML.
        /// </summary>
        public static DataTable SYSFormat = new DataTable("SYSFormat");
        public static DataTable SYSDefaultValue = new DataTable("SYSDefaultValue");

        /// <summary>
        /// Any exception thrown here, such as a failed resource read, surfaces as a
        /// TypeInitializationException on every later use of the class.
        /// </summary>
        static LayoutCommon()
        {
            _graphics = _control.CreateGraphics();
            _graphics.PageUnit = GraphicsUnit.Millimeter;
            _selectedBrush = new SolidBrush(Color.LightGray);
            _greenDotPen = new Pen(Color.Green, 1f);
            _greenDotPen.DashStyle = DashStyle.Dot;
            _cultureInfoJP = new CultureInfo("ja-JP");
            _cultureInfoJP.DateTimeFormat.Calendar = new JapaneseCalendar();
            _stringFormatHorizontal = new StringFormat(StringFormat.GenericTypographic);
            _stringFormatHorizontal.Alignment = StringAlignment.Center;
            _stringFormatHorizontal.LineAlignment = StringAlignment.Center;
            // The later assignment wins, so text is centered horizontally and aligned to the top.
            _stringFormatHorizontal.LineAlignment = StringAlignment.Near;
            // NoWrap keeps the text on one line, NoClip lets it draw past the layout rectangle,
            // and FitBlackBox lets glyphs overhang it.
            _stringFormatHorizontal.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            _defaultItemFont = new Font("宋体", LayoutConsts.ITEM_FONT_EMSIZE_DEFAULT);
            // Rounds the measured height up to 0.1 mm, e.g. 3.42 becomes ceiling(34.2)=35, then
            // 3.5, giving a default item height of 4.5.
            float fontHeight = Convert.ToSingle(Math.Ceiling((double) (GetMaxSizeF(_defaultItemFont).Height * 10f)) / 10.0);
            _defaultTextItemSizeHeight = 1f + fontHeight;
            _defaultTextItemSizeWidth = 40f;
            Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Brisalin.LANLEVO.Framework.InvoiceLayout.Resources.SYSFormat.xml");
            SYSFormat.ReadXml(manifestResourceStream);
            Stream stream2 = Assembly.GetExecutingAssembly().GetManifestResourceStream("Brisalin.LANLEVO.Framework.InvoiceLayout.Resources.SYSDefaultValue.xml");
            SYSDefaultValue.ReadXml(stream2);
        }

        /// <summary>
        /// Hundredths of an inch: 50 gives half of MILLIMETER_PER_INCH.
        /// </summary>
        public static float Inch100ToMillimeter(int inch100)
        {
            return (inch100 * LayoutConsts.MILLIMETER_PER_INCH) / 100f;
        }

        public static float Inch100ToMillimeter(float inch100)
        {
            return (inch100 * LayoutConsts.MILLIMETER_PER_INCH) / 100f;
        }

        /// <summary>
        /// Dividing by POINT_PER_INCH gives inches, which are then scaled to millimeters.
        /// </summary>
        public static float PointToMillimeter(float point)
        {
            return (point / LayoutConsts.POINT_PER_INCH) * LayoutConsts.MILLIMETER_PER_INCH;
        }

        /// <summary>
        /// Computed in decimal; Math.Round on a decimal rounds midpoints to even, so 2.5 pixels
        /// becomes 2.
        /// </summary>
        public static int PointToPixel(float point)
        {
            decimal ret = (Convert.ToDecimal(point) / Convert.ToDecimal(LayoutConsts.POINT_PER_INCH)) * Convert.ToDecimal(DPI);
            return Convert.ToInt32(Math.Round(ret, 0));
        }

        /// <summary>
        /// The float is widened to double for Math.Round, which also rounds midpoints to even.
        /// </summary>
        public static int MillimeterToInch100(float mm)
        {
            float ret = (mm / LayoutConsts.MILLIMETER_PER_INCH) * 100f;
            return Convert.ToInt32(Math.Round(ret, 0));
        }

        public static float MillimeterToInch100Single(float mm)
        {
            return (mm / LayoutConsts.MILLIMETER_PER_INCH) * 100f;
        }

        public static int MillimeterToPixel(float mm)
        {
            decimal ret = (Convert.ToDecimal(mm) / Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH)) * Convert.ToDecimal(DPI);
            return Convert.ToInt32(Math.Round(ret, 0));
        }

        /// <summary>
        /// Zoom is a percentage: 150 scales by 1.5, and rounding happens only after dividing by
        /// 100.
        /// </summary>
        public static int MillimeterToPixel(float mm, int paperZoom)
        {
            if (0 < paperZoom)
            {
                decimal ret = ((Convert.ToDecimal(mm) / Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH)) * Convert.ToDecimal(DPI)) * Convert.ToDecimal(paperZoom);
                return Convert.ToInt32(Math.Round(ret / 100M, 0));
            }
            return 0;
        }

        /// <summary>
        /// Zoom is a plain factor here, so 1.5 means 150%.
        /// </summary>
        public static int MillimeterToPixel(float mm, double paperZoom)
        {
            if (0.0 < paperZoom)
            {
                decimal ret = (Convert.ToDecimal(mm) / Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH)) * Convert.ToDecimal(DPI);
                return Convert.ToInt32(Math.Round(ret * Convert.ToDecimal(paperZoom), 0));
            }
            return 0;
        }

        /// <summary>
        /// Same as the int-zoom MillimeterToPixel but unrounded, keeping fractional pixels.
        /// </summary>
        public static float MillimeterToPixelSingle(float mm, int paperZoom)
        {
            if (0 < paperZoom)
            {
                decimal ret = ((Convert.ToDecimal(mm) / Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH)) * Convert.ToDecimal(DPI)) * Convert.ToDecimal(paperZoom);
                return Convert.ToSingle(ret / 100M);
            }
            return 0f;
        }

        /// <summary>
        /// Inverse of MillimeterToPixel(float), using the same DPI.
        /// </summary>
        public static float PixelToMillimeter(int pixel)
        {
            decimal ret = (Convert.ToDecimal(pixel) * Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH)) / Convert.ToDecimal(DPI);
            return Convert.ToSingle(ret);
        }

        /// <summary>
        /// Zoom percent: dividing by zoom and multiplying by 100 undoes the scaling of
        /// MillimeterToPixel(float, int).
        /// </summary>
        public static float PixelToMillimeter(int pixel, int paperZoom)
        {
            if (0 < paperZoom)
            {
                decimal ret = ((Convert.ToDecimal(pixel) * Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH)) / Convert.ToDecimal(DPI)) / Convert.ToDecimal(paperZoom);
                return Convert.ToSingle(ret * 100M);
            }
            return 0f;
        }

        /// <summary>
        /// Takes the dpi explicitly, for a device whose resolution differs from the screen
        /// Graphics.
        /// </summary>
        public static float PixelToMillimeter(int pixel, int paperZoom, float dpi)
        {
            if (0 < paperZoom)
            {
                decimal ret = ((Convert.ToDecimal(pixel) * Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH)) / Convert.ToDecimal(dpi)) / Convert.ToDecimal(paperZoom);
                return Convert.ToSingle(ret * 100M);
            }
            return 0f;
        }

        /// <summary>
        /// Inverse of MillimeterToPixel(float, double); zoom is a factor.
        /// </summary>
        public static float PixelToMillimeter(int pixel, double paperZoom)
        {
            if (0.0 < paperZoom)
            {
                decimal ret = ((Convert.ToDecimal(pixel) * Convert.ToDecimal(LayoutConsts.MILLIMETER_PER_INCH)) / Convert.ToDecimal(DPI)) / Convert.ToDecimal(paperZoom);
                return Convert.ToSingle(ret);
            }
            return 0f;
        }

        public static float Truncate(float value, int digits)
        {
            double scale = Math.Pow(10.0, digits);
            // Cuts toward zero, so -1.239 at 2 digits gives -1.23. In decimal, so 1.15 stays 1.15
            // and does not lose a unit to its binary value.
            return Convert.ToSingle(Math.Truncate((decimal) value * (decimal) scale) / (decimal) scale);
        }

        /// <summary>
        /// Example: 1.239M at 2 digits gives 123.9, truncated to 123, then 1.23; a very large scale
        /// can overflow decimal and throw.
        /// </summary>
        public static decimal Truncate(decimal value, int digits)
        {
            decimal scale = (decimal) Math.Pow(10.0, digits);
            return (Math.Truncate(value * scale) / scale);
        }

        /// <summary>
        /// A single full-width character serves as the widest glyph when sizing text items.
        /// </summary>
        public static SizeF GetMaxSizeF(Font font)
        {
            return LayoutUtility.MeasureString(_graphics, "全", font);
        }

        /// <summary>
        /// Returns the gap between glyphs that spreads charCount characters across width: for width
        /// 50, TEXT_MARGIN 1, glyph width 4 and 5 characters, (50-1-1-4)/4-4 gives 7. One or fewer
        /// characters gives 0, and a result may be negative.
        /// </summary>
        public static float EqualityChars(float width, int charCount, Font font)
        {
            SizeF maxSizeF = GetMaxSizeF(font);
            double length = (1 < charCount) ? (((((width - LayoutConsts.TEXT_MARGIN) - LayoutConsts.TEXT_MARGIN) - maxSizeF.Width) / ((float) (charCount - 1))) - maxSizeF.Width) : 0.0;
            return (float) length;
        }

        /// <summary>
        /// Subtracts a fixed 1 instead of two margins; decrementing charCount changes only the
        /// local copy. For width 50, glyph width 4 and 5 characters, (50-1-4)/4-4 gives 7.25. A
        /// single character returns the space left after one glyph, and negatives are clamped to 0.
        /// </summary>
        public static decimal EqualityChars(decimal width, decimal charCount, Font font)
        {
            SizeF maxSizeF = GetMaxSizeF(font);
            decimal length = (1M < charCount) ? ((((width - Convert.ToDecimal(1f)) - Convert.ToDecimal(maxSizeF.Width)) / --charCount) - Convert.ToDecimal(maxSizeF.Width)) : ((width - Convert.ToDecimal(1f)) - Convert.ToDecimal(maxSizeF.Width));
            if (length < 0M)
            {
                length = 0M;
            }
            return length;
        }

        public static Graphics ControlGraphics
        {
            get
            {
                return _graphics;
            }
        }

        /// <summary>
        /// Only DpiX is read, so the same resolution is applied to both axes.
        /// </summary>
        public static float DPI
        {
            get
            {
                return _graphics.DpiX;
            }
        }

        /// <summary>
        /// Returns a clone so callers can change or dispose their copy without affecting the shared
        /// font.
        /// </summary>
        public static Font DefaultItemFont
        {
            get
            {
                return (Font) _defaultItemFont.Clone();
            }
        }

        /// <summary>
        /// Returns the shared instance; disposing it would break every later use. The same holds
        /// for GreenDotPen and StringFormatHorizontal.
        /// </summary>
        public static SolidBrush SelectedBrush
        {
            get
            {
                return _selectedBrush;
            }
        }

        public static Pen GreenDotPen
        {
            get
            {
                return _greenDotPen;
            }
        }

        public static StringFormat StringFormatHorizontal
        {
            get
            {
                return _stringFormatHorizontal;
            }
        }

        public static float DefaultTextItemSizeWidth
        {
            get
            {
                return _defaultTextItemSizeWidth;
            }
        }

        public static float DefaultTextItemSizeHeight
        {
            get
            {
                return _defaultTextItemSizeHeight;
            }
        }

        /// <summary>
        /// Formats dates with JapaneseCalendar, so years are counted by era instead of Gregorian
        /// year.
        /// </summary>
        public static CultureInfo CultureInfoJP
        {
            get
            {
                return _cultureInfoJP;
            }
        }
    }
}
