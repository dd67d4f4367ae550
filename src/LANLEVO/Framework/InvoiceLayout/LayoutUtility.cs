/*
 * Draws layout items with GDI+: lines, ellipses, rectangles, images and multi-line text, plus a
 * PowerPacks shape chosen by item type. Each public Draw method has two overloads, one taking the
 * Graphics' current PageUnit and one taking an explicit unit. The explicit-unit overload sets that
 * unit inside a graphics container, so the caller's unit and clip come back when the container
 * ends. Text is split on newlines and laid out one character at a time into rows, honouring
 * wrapping, a fixed per-row character count, spacing and alignment. The rows are then shifted
 * vertically and drawn cell by cell through a MeasureString/DrawString pair that works around
 * libgdiplus on Mono.
 */
namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Text;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using Microsoft.VisualBasic.PowerPacks;

    /// <summary>
    /// Stateless helpers; the only shared state is the lazily built screen Graphics used for Mono
    /// text measurement.
    /// </summary>
    internal static class LayoutUtility
    {
        /// <summary>
        /// libgdiplus (Mono) ignores the PageUnit for text and cannot measure on a printer page:
        /// there text is measured on a screen bitmap, in pixels, and drawn in the surface's own
        /// units, pixels on the screen and points on a printer page (a Graphics whose DpiX is the
        /// printer's). These two convert from and to millimetres; elsewhere they call through.
        /// </summary>
        private static readonly Graphics _screen = Type.GetType("Mono.Runtime") == null ? null : Graphics.FromImage(new Bitmap(1, 1));

        internal static SizeF MeasureString(Graphics graphics, string text, Font font)
        {
            // Off Mono, or for any unit other than millimetres, GDI+ measures directly on the
            // target surface.
            if (_screen == null || graphics.PageUnit != GraphicsUnit.Millimeter)
            {
                return graphics.MeasureString(text, font, PointF.Empty, LayoutCommon.StringFormatHorizontal);
            }
            // Mono path: measure in screen pixels, then convert each side to millimetres as pixels
            // / DPI * MILLIMETER_PER_INCH. For example, 96 pixels at 96 DPI is one inch, that is
            // MILLIMETER_PER_INCH millimetres.
            SizeF size = _screen.MeasureString(text, font, PointF.Empty, LayoutCommon.StringFormatHorizontal);
            return new SizeF(size.Width * LayoutConsts.MILLIMETER_PER_INCH / _screen.DpiX, size.Height * LayoutConsts.MILLIMETER_PER_INCH / _screen.DpiY);
        }

        /// <summary>
        /// Draws one string into a millimetre rectangle; MeasureString must use the same path, or
        /// cell sizes and drawn glyphs disagree.
        /// </summary>
        private static void DrawString(Graphics graphics, string text, Font font, Brush brush, RectangleF rectangle)
        {
            if (_screen == null || graphics.PageUnit != GraphicsUnit.Millimeter)
            {
                graphics.DrawString(text, font, brush, rectangle, LayoutCommon.StringFormatHorizontal);
                return;
            }
            // A surface whose horizontal DPI differs from the screen bitmap's is treated as a
            // printer page.
            bool printer = graphics.DpiX != _screen.DpiX;
            // Scale is surface units per millimetre: screen pixels per millimetre on screen,
            // points per millimetre on a printer page.
            float scale = (printer ? LayoutConsts.POINT_PER_INCH : _screen.DpiX) / LayoutConsts.MILLIMETER_PER_INCH;
            // Switch to pixels so the scaled rectangle below is taken in the surface's own units;
            // the unit is set back to millimetres afterwards.
            graphics.PageUnit = GraphicsUnit.Pixel;
            // A printer page also takes the font's pixel size as points: the font is scaled back.
            Font drawFont = printer ? new Font(font.FontFamily, font.SizeInPoints * LayoutConsts.POINT_PER_INCH / _screen.DpiX, font.Style, GraphicsUnit.Point) : font;
            // Each coordinate of the millimetre rectangle is multiplied by the scale, e.g. X = 10
            // mm becomes 10 * scale surface units.
            graphics.DrawString(text, drawFont, brush, new RectangleF(rectangle.X * scale, rectangle.Y * scale, rectangle.Width * scale, rectangle.Height * scale), LayoutCommon.StringFormatHorizontal);
            if (printer)
            {
                // Only the font built here for the printer case is disposed; the caller's font is
                // left alone.
                drawFont.Dispose();
            }
            // The method is reached only with a millimetre PageUnit, so restoring millimetres
            // returns the surface to its entry state.
            graphics.PageUnit = GraphicsUnit.Millimeter;
        }

        /// <summary>
        /// Returns a PowerPacks shape for an item; the default branch means a shape is returned for
        /// every ItemType, never null.
        /// </summary>
        public static Shape GetNewShape(LayoutItem item)
        {
            Shape shape = null;
            // Ellipse and Rectangle get a solid black border. Every other type, including Image
            // and Grid through default, gets a transparent custom-dash border, so its shape stays
            // invisible.
            switch (item.ItemType)
            {
                case ItemType.Ellipse:
                    shape = new OvalShape()
                    {
                        SelectionColor = Color.Transparent,
                        BorderStyle = DashStyle.Solid,
                        BorderColor = Color.Black,
                    };
                    break;

                case ItemType.Rectangle:
                    shape = new RectangleShape()
                    {
                        SelectionColor = Color.Transparent,
                        BorderStyle = DashStyle.Solid,
                        BorderColor = Color.Black,
                    };
                    break;

                case ItemType.Text:
                case ItemType.PageNum:
                default:
                    shape = new RectangleShape()
                    {
                        SelectionColor = Color.Transparent,
                        BorderStyle = DashStyle.Custom,
                        BorderColor = Color.Transparent,
                    };
                    break;
            }
            return shape;
        }

        /// <summary>
        /// Draws in the unit the Graphics already uses.
        /// </summary>
        public static void DrawLine(Graphics graphics, PointF startPoint, PointF endPoint, Color lineColor, float lineWidth)
        {
            DrawLine(graphics, graphics.PageUnit, startPoint, endPoint, lineColor, lineWidth);
        }

        /// <summary>
        /// Draws a straight antialiased line in the given unit, with its width raised to at least
        /// one pixel.
        /// </summary>
        public static void DrawLine(Graphics graphics, GraphicsUnit unit, PointF startPoint, PointF endPoint, Color lineColor, float lineWidth)
        {
            // A zero width or a zero-length line draws nothing.
            if ((lineWidth == 0) || startPoint.Equals(endPoint)) return;

            // The container scopes the PageUnit change; EndContainer in the finally block restores
            // the caller's unit even if drawing throws.
            var gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;

            var smoothingMode = graphics.SmoothingMode;
            try
            {
                // simulate the single line width to draw the line
                using (var pen = new Pen(lineColor))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // A width below one pixel, converted to millimetres, is raised to one pixel so
                    // hairlines stay visible.
                    pen.Width = Math.Max(LayoutCommon.PixelToMillimeter(1), lineWidth);
                    graphics.DrawLine(pen, startPoint, endPoint);
                }
            }
            finally
            {
                // SmoothingMode is restored explicitly before the container ends, so the caller
                // sees its own mode either way.
                graphics.SmoothingMode = smoothingMode;
                graphics.EndContainer(gContainer);
            }
        }

        /// <summary>
        /// Draws in the unit the Graphics already uses.
        /// </summary>
        public static void DrawEllipse(Graphics graphics, RectangleF rectangle, Color lineColor, Color fillColor, float lineWidth, bool isTransparent)
        {
            DrawEllipse(graphics, graphics.PageUnit, rectangle, lineColor, fillColor, lineWidth, isTransparent);
        }

        /// <summary>
        /// Fills and outlines an ellipse; a rectangle with a zero side is drawn as a one-pixel line
        /// instead of an ellipse.
        /// </summary>
        public static void DrawEllipse(Graphics graphics, GraphicsUnit unit, RectangleF rectangle, Color lineColor, Color fillColor, float lineWidth, bool isTransparent)
        {
            // A negative size draws nothing; a zero size is still allowed and handled by the
            // border branches.
            if ((rectangle.Width < 0) || (rectangle.Height < 0)) return;

            var gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;

            var smoothingMode = graphics.SmoothingMode;
            try
            {
                // draw ellipse
                if ((!isTransparent) && (rectangle.Width > 0) && (rectangle.Height > 0))
                {
                    // Fill runs only for an opaque ellipse with both sides positive, so a
                    // degenerate rectangle is never filled.
                    graphics.SmoothingMode = SmoothingMode.Default;
                    using (var fillBrush = new SolidBrush(fillColor))
                        graphics.FillEllipse(fillBrush, rectangle);
                }

                // draw ellipse border
                if (lineWidth != 0)
                {
                    // The one-pixel width in millimetres is the floor for every border pen below.
                    float pixelWidth = LayoutCommon.PixelToMillimeter(1);
                    using (var pen = new Pen(lineColor))
                    {
                        // Zero height with positive width draws a single-pixel horizontal line
                        // along the top edge instead of a flat ellipse.
                        if ((rectangle.Width > 0) && (rectangle.Height == 0)) // simulate the horizontal line border
                        {
                            pen.Width = pixelWidth;
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Top);
                        }
                        else if ((rectangle.Width == 0) && (rectangle.Height > 0)) // simulate the vertical line border
                        {
                            pen.Width = pixelWidth;
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Left, rectangle.Bottom);
                        }
                        else // simulate the single line width to draw the ellipse border
                        {
                            // The pen is capped at half the smaller side so the border cannot
                            // overrun the shape. For example, a 4 x 10 box with lineWidth 3 gets
                            // min(2, 3) = 2; a 0 x 0 box lands here and gets the one-pixel floor.
                            float penWidth = Math.Min(rectangle.Width, rectangle.Height) / 2;
                            penWidth = Math.Min(penWidth, lineWidth);
                            pen.Width = Math.Max(pixelWidth, penWidth);
                            graphics.SmoothingMode = SmoothingMode.Default;
                            graphics.DrawEllipse(pen, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
                        }
                    }
                }
            }
            finally
            {
                graphics.SmoothingMode = smoothingMode;
                graphics.EndContainer(gContainer);
            }
        }

        /// <summary>
        /// Draws in the unit the Graphics already uses.
        /// </summary>
        public static void DrawRectangle(Graphics graphics, RectangleF rectangle, Color lineColor, Color fillColor, float lineWidth, bool isTransparent)
        {
            DrawRectangle(graphics, graphics.PageUnit, rectangle, lineColor, fillColor, lineWidth, isTransparent);
        }

        /// <summary>
        /// Same steps as DrawEllipse, but fills and outlines a rectangle.
        /// </summary>
        public static void DrawRectangle(Graphics graphics, GraphicsUnit unit, RectangleF rectangle, Color lineColor, Color fillColor, float lineWidth, bool isTransparent)
        {
            // A negative size draws nothing; zero sizes fall through to the line-border cases.
            if ((rectangle.Width < 0) || (rectangle.Height < 0)) return;

            var gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;

            var smoothingMode = graphics.SmoothingMode;
            try
            {
                // draw rectangle
                if ((!isTransparent) && (rectangle.Width > 0) && (rectangle.Height > 0))
                {
                    // Fill runs only for an opaque rectangle with both sides positive.
                    graphics.SmoothingMode = SmoothingMode.Default;
                    using (var fillBrush = new SolidBrush(fillColor))
                        graphics.FillRectangle(fillBrush, rectangle);
                }

                // draw rectangle border
                if (lineWidth != 0)
                {
                    // The one-pixel width in millimetres is the floor for every border pen below.
                    float pixelWidth = LayoutCommon.PixelToMillimeter(1);
                    using (var pen = new Pen(lineColor))
                    {
                        // A zero-height rectangle becomes a one-pixel line along its top edge.
                        if ((rectangle.Width > 0) && (rectangle.Height == 0)) // simulate the horizontal line border
                        {
                            pen.Width = pixelWidth;
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Top);
                        }
                        else if ((rectangle.Width == 0) && (rectangle.Height > 0)) // simulate the vertical line border
                        {
                            pen.Width = pixelWidth;
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Left, rectangle.Bottom);
                        }
                        else // simulate the single line width to draw the rectangle border
                        {
                            // The pen is capped at half the smaller side, e.g. a 6 x 20 box with
                            // lineWidth 5 gets min(3, 5) = 3, and never drops below one pixel.
                            float penWidth = Math.Min(rectangle.Width, rectangle.Height) / 2;
                            penWidth = Math.Min(penWidth, lineWidth);
                            pen.Width = Math.Max(pixelWidth, penWidth);
                            graphics.SmoothingMode = SmoothingMode.Default;
                            graphics.DrawRectangle(pen, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
                        }
                    }
                }
            }
            finally
            {
                graphics.SmoothingMode = smoothingMode;
                graphics.EndContainer(gContainer);
            }
        }

        /// <summary>
        /// Draws in the unit the Graphics already uses.
        /// </summary>
        public static void DrawImage(Graphics graphics, RectangleF rectangle, Image image)
        {
            DrawImage(graphics, graphics.PageUnit, rectangle, image);
        }

        /// <summary>
        /// Stretches the image to the rectangle in the given unit.
        /// </summary>
        public static void DrawImage(Graphics graphics, GraphicsUnit unit, RectangleF rectangle, Image image)
        {
            // A null image or a negative size draws nothing.
            if ((image == null) || (rectangle.Width < 0) || (rectangle.Height < 0)) return;

            var gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;

            // There is no try block here, so EndContainer is skipped if DrawImage throws.
            graphics.DrawImage(image, rectangle);
            graphics.EndContainer(gContainer);
        }

        /// <summary>
        /// Draws in the unit the Graphics already uses.
        /// </summary>
        public static void DrawText(Graphics graphics, RectangleF rectangleM, RectangleF rectangle, string context, Font font, Color foreColor,
            float lineSpace, float charSpace, int charCount, TextAlignment alignment, TextAlignment alignmentVertical, bool wrap, bool clip, bool selected)
        {
            DrawText(graphics, graphics.PageUnit, rectangleM, rectangle, context, font, foreColor, lineSpace, charSpace, charCount, alignment, alignmentVertical, wrap, clip, selected);
        }

        /// <summary>
        /// rectangleM bounds what is visible through the clip; rectangle drives the layout of the
        /// characters.
        /// </summary>
        public static void DrawText(Graphics graphics, GraphicsUnit unit, RectangleF rectangleM, RectangleF rectangle, string context, Font font, Color foreColor,
            float lineSpace, float charSpace, int charCount, TextAlignment alignment, TextAlignment alignmentVertical, bool wrap, bool clip, bool selected)
        {
            clip = false;
            selected = false;
            // Null or empty text, or a rectangle without positive width and height, draws nothing.
            if (string.IsNullOrEmpty(context) || (rectangle.Width <= 0) || (rectangle.Height <= 0)) return;

            var gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;
            // Intersecting keeps any clip the caller already set; the container restores the
            // previous clip when it ends.
            graphics.SetClip(rectangleM, CombineMode.Intersect);

            // Environment.NewLine is used as a regex pattern and contains no special characters,
            // so this is a literal split. A lone line feed on a platform whose newline is CR LF is
            // not a break.
            string[] lines = System.Text.RegularExpressions.Regex.Split(context, Environment.NewLine);
            using (var textBrush = new SolidBrush(foreColor))
                DrawString(graphics, lines, font, textBrush, lineSpace, charSpace, charCount, rectangle, alignment, alignmentVertical, wrap, clip, selected);

            graphics.EndContainer(gContainer);
        }

        /// <summary>
        /// Lays out every character as its own cell, grouped into rows, then shifts all rows
        /// vertically and draws each cell. Rows are stored only when closed by a wrap, by the end
        /// of a source line or by vertical overflow.
        /// </summary>
        private static void DrawString(Graphics graphics, string[] lines, Font font, SolidBrush textBrush, float lineSpace, float charSpace, int charCount, RectangleF rectangle, TextAlignment alignment, TextAlignment alignmentVertical, bool wrap, bool clip, bool selected)
        {
            bool isBreakPointH = false;
            bool isBreakPointV = false;
            bool isLineEnd = false;
            bool isFirst = true;
            bool isChangeLine = true;
            // The size of a full-width reference glyph sets the height of every cell and the row
            // step, and sets the width when a per-row character count is fixed.
            SizeF charSize = MeasureString(graphics, "全", font);

            float x = rectangle.Left;
            float y = rectangle.Top;
            float currentTop = rectangle.Top;
            float chineseWidth = charSize.Width;
            float chineseHeight = charSize.Height;
            List<TextRectangleF> textRectangleFs = new List<TextRectangleF>();
            List<TextRectangleF[]> textRectangleFsList = new List<TextRectangleF[]>();

            // A positive charCount re-splits every source line into chunks of that many
            // characters, e.g. ABCDE with 2 gives AB, CD, E. An empty source line produces no
            // chunk and is dropped.
            if (0 < charCount)
            {
                StringBuilder textTemp = new StringBuilder();
                List<string> tmpLines = new List<string>();
                foreach (string text in lines)
                {
                    char[] chars = text.ToCharArray();
                    for (int i = 0; i < chars.Length; i = i + charCount)
                    {
                        int endIndex = i + charCount;
                        if (endIndex <= chars.Length)
                        {
                            for (int j = i; j < endIndex; j++)
                            { textTemp.Append(chars[j]); }
                        }
                        else
                        {
                            for (int j = i; j < chars.Length; j++)
                            { textTemp.Append(chars[j]); }
                        }
                        tmpLines.Add(textTemp.ToString());
                        textTemp.Length = 0;
                    }
                }
                // From here on, each chunk is treated as a source line.
                lines = tmpLines.ToArray();
                // One character per row is spread evenly. Longer rows are left-aligned, with a gap
                // that fills the width exactly.
                if (charCount == 1)
                {
                    alignment = TextAlignment.Evenness;
                }
                else
                {
                    alignment = TextAlignment.LeftOrTop;
                    // Gap = (width - reference width * count) / (count - 1). For example, width
                    // 50, reference width 5 and count 4 give (50 - 20) / 3 = 10.
                    charSpace = ((rectangle.Width - chineseWidth * charCount) / (charCount - 1));
                }
            }
            // A half-width space is given the width of a digit zero.
            SizeF numSize = MeasureString(graphics, "0", font);
            for (int i = 0; i < lines.Length; i++)
            {
                isLineEnd = false;
                int j = 0;
                int textLength = lines[i].Length;
                char[] texts = lines[i].ToCharArray();
                // Each pass of this loop builds one visual row starting at character j; a wrap
                // leaves j on the character that did not fit, and the next pass starts there.
                while (true)
                {
                    isFirst = true;
                    isBreakPointH = false;
                    x = rectangle.Left;
                    float charLeft = rectangle.Left;
                    // The loop ends when every character of the source line has been placed.
                    if (j >= textLength) break;
                    for (int t = j; t < textLength; t++)
                    {
                        TextRectangleF textRectangleF = new TextRectangleF();
                        textRectangleF.Text = texts[t].ToString();
                        SizeF sizeF;
                        // With a fixed count every cell has the reference size, so rows stay on a
                        // grid.
                        if (0 < charCount)
                        {
                            sizeF = charSize;
                        }
                        else if (' '.Equals(texts[t]))
                        {
                            // A space gets the digit's width but the reference height.
                            sizeF = numSize;
                            sizeF.Height = charSize.Height;
                        }
                        else if ('　'.Equals(texts[t]))
                        {
                            // A full-width space takes the reference size.
                            sizeF = charSize;
                        }
                        else
                        {
                            // Other characters are measured one by one, but their height is forced
                            // to the reference height so every cell in a row is equally tall.
                            sizeF = MeasureString(graphics, textRectangleF.Text, font);
                            sizeF.Height = charSize.Height;
                        }
                        // Only the first character of a row checks the vertical limit, so a row is
                        // accepted or rejected as a whole.
                        if (isFirst)
                        {
                            // After the first row, y sits one lineSpace above the next row's top,
                            // hence the added lineSpace. With clip, the row's full height must
                            // also fit.
                            float currentHeight = y;
                            if (!isChangeLine)
                            {
                                currentHeight = currentHeight + lineSpace;
                            }
                            if (clip)
                            {
                                currentHeight = currentHeight + sizeF.Height;
                            }
                            // Example: Top 0, Bottom 10, height 4, lineSpace 1. Rows start at 0
                            // and 5, and a third at 10 still passes because 10 is not below 10.
                            // With clip it needs 14 and stops.
                            if (rectangle.Bottom < currentHeight)
                            {
                                isBreakPointV = true;
                                break;
                            }
                            else
                            {
                                // This overflow check is made only without a fixed count, because
                                // a fixed count already sizes its rows to the width.
                                if (0 == charCount)
                                {
                                    if (rectangle.Right < x)
                                    {

                                        if (wrap)
                                        {
                                            isBreakPointH = true;
                                            break;
                                        }
                                        if (clip)
                                        {
                                            isLineEnd = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (0 == charCount)
                            {
                                // currentWidth is the right edge the next character would reach:
                                // the current end x, plus the gap, plus its width.
                                float currentWidth = x + charSpace + sizeF.Width;
                                if (wrap)
                                {
                                    // When wrapping and the next character would pass the right
                                    // edge, the row is aligned here and closed, and the character
                                    // starts the next row.
                                    if (rectangle.Right < currentWidth)
                                    {
                                        float newX = 0;
                                        if (alignment == TextAlignment.RightOrBottom)
                                        {
                                            // Right alignment moves every cell by the free space
                                            // Right - x; for example, a row ending at 40 in a box
                                            // ending at 50 moves 10.
                                            newX = rectangle.Right - x;
                                            if (0 < newX)
                                            {
                                                foreach (TextRectangleF item in textRectangleFs)
                                                {
                                                    item.RectangleX = (item.RectangleF.X + newX);
                                                }
                                            }
                                        }
                                        else if (alignment == TextAlignment.Center)
                                        {
                                            // Center moves every cell by half the free space.
                                            newX = (rectangle.Right - x) / 2;
                                            if (0 < newX)
                                            {
                                                foreach (TextRectangleF item in textRectangleFs)
                                                {
                                                    item.RectangleX = (item.RectangleF.X + newX);
                                                }
                                            }
                                        }
                                        else if (alignment == TextAlignment.Evenness)
                                        {
                                            if (1 < textRectangleFs.Count)
                                            {
                                                // Evenness spreads the free space over the gaps
                                                // between cells: 4 cells ending at 44 with Right 50
                                                // give a step of 2, moving them by 0, 2, 4 and 6.
                                                newX = (rectangle.Right - x) / (textRectangleFs.Count - 1);
                                                if (0 < newX)
                                                {
                                                    for (int k = 0; k < textRectangleFs.Count; k++)
                                                    {
                                                        textRectangleFs[k].RectangleX = (textRectangleFs[k].RectangleX + newX * k);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A single cell is centred by half the free space.
                                                textRectangleFs[0].RectangleX = (textRectangleFs[0].RectangleX + (rectangle.Right - x) / 2);
                                            }
                                        }
                                        // The row is closed below; the outer loop starts a new row
                                        // at the character that did not fit.
                                        isBreakPointH = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // Without wrapping, only left and even alignment stop at the
                                    // edge. Right and center keep placing cells past it and let
                                    // SetStringAlignmentH move and trim them.
                                    if (alignment == TextAlignment.LeftOrTop || alignment == TextAlignment.Evenness)
                                    {
                                        if (clip)
                                        {
                                            // With clip, a character must end inside the box to be
                                            // placed.
                                            if (rectangle.Right < currentWidth)
                                            {
                                                isLineEnd = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // Without clip, a character is placed while its left
                                            // edge still lies inside the box, so the last one may
                                            // stick out.
                                            if (rectangle.Right < (x + charSpace))
                                            {
                                                isLineEnd = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // charLeft holds the character's left edge and currentTop the top of the
                        // current visual line; x only tracks the right end for overflow checks.
                        textRectangleF.RectangleF = new RectangleF(charLeft, currentTop, sizeF.Width, sizeF.Height);
                        textRectangleFs.Add(textRectangleF);

                        if (isLineEnd)
                        {
                            break;
                        }
                        else
                        {
                            // The first cell adds only its width and later cells add gap plus
                            // width, so x is always the right edge of the last placed cell.
                            if (isFirst)
                            {
                                x = x + sizeF.Width;
                                isFirst = false;
                            }
                            else
                            {
                                x = x + charSpace + sizeF.Width;
                            }
                            // The gap is added after every character, so charLeft stays one gap ahead
                            // of x from the second character onward.
                            charLeft = charLeft + sizeF.Width + charSpace;
                            j++;
                        }
                    }
                    // A vertical overflow or a cut line ends this source line; any remaining
                    // characters are dropped.
                    if (isBreakPointV || isLineEnd)
                    {
                        break;
                    }
                    // Rows closed by a wrap were already aligned above, so they are stored without
                    // calling SetStringAlignmentH.
                    if (isBreakPointH)
                    {
                        // The first row advances y by the height alone and later rows add
                        // lineSpace too. This keeps y + lineSpace equal to currentTop, which the
                        // vertical check relies on.
                        if (isChangeLine)
                        {
                            y = y + chineseHeight;
                            isChangeLine = false;
                        }
                        else
                        {
                            y = y + lineSpace + chineseHeight;
                        }
                        // currentTop steps by height plus lineSpace and gives the top of the next
                        // row's cells.
                        currentTop = currentTop + chineseHeight + lineSpace;
                        if (textRectangleFs.Count > 0)
                        {
                            TextRectangleF[] trfs = new TextRectangleF[textRectangleFs.Count];
                            for (int k = 0; k < textRectangleFs.Count; k++)
                            {
                                trfs[k] = textRectangleFs[k];
                            }
                            textRectangleFs.Clear();
                            textRectangleFsList.Add(trfs);
                        }
                    }
                }
                // An empty source line places no cells but still passes the vertical check, then
                // takes a row's height below, so blank lines keep their spacing.
                if (0 == textLength)
                {
                    float currentHeight = y;
                    if (!isChangeLine)
                    {
                        currentHeight = currentHeight + lineSpace;
                    }
                    if (clip)
                    {
                        currentHeight = currentHeight + chineseHeight;
                    }
                    if (rectangle.Bottom < currentHeight)
                    {
                        isBreakPointV = true;
                        break;
                    }
                }
                // Every source line that survives the vertical check closes its current row here.
                isLineEnd = true;
                if (isBreakPointV)
                {
                    break;
                }
                if (isLineEnd)
                {
                    // The same y step as for a wrap, so a blank or final row keeps the spacing
                    // rule.
                    if (isChangeLine)
                    {
                        y = y + chineseHeight;
                        isChangeLine = false;
                    }
                    else
                    {
                        y = y + lineSpace + chineseHeight;
                    }
                    // The next source line starts one row height plus lineSpace lower.
                    currentTop = currentTop + chineseHeight + lineSpace;
                    if (textRectangleFs.Count > 0)
                    {
                        // The last row of a source line is aligned here, where trimming for the
                        // non-wrap cases can also drop cells.
                        SetStringAlignmentH(textRectangleFs, rectangle, alignment, wrap, clip);

                        TextRectangleF[] trfs = new TextRectangleF[textRectangleFs.Count];
                        for (int k = 0; k < textRectangleFs.Count; k++)
                        {
                            trfs[k] = textRectangleFs[k];
                        }
                        textRectangleFs.Clear();
                        textRectangleFsList.Add(trfs);
                    }
                }

            }
            // Cells still pending when vertical overflow stopped layout are aligned and kept as a
            // final row.
            if (isBreakPointV && textRectangleFs.Count > 0)
            {
                SetStringAlignmentH(textRectangleFs, rectangle, alignment, wrap, clip);
                TextRectangleF[] trfs = new TextRectangleF[textRectangleFs.Count];
                for (int k = 0; k < textRectangleFs.Count; k++)
                {
                    trfs[k] = textRectangleFs[k];
                }
                textRectangleFs.Clear();
                textRectangleFsList.Add(trfs);
            }
            float newY = 0;
            // Text made only of line breaks stores no line and draws nothing.
            if (alignmentVertical == TextAlignment.RightOrBottom && textRectangleFsList.Count > 0)
            {

                // The bottom of the first cell of the last stored line gives the text block
                // height.
                float lastBottom = textRectangleFsList[textRectangleFsList.Count - 1][0].RectangleF.Bottom;
                // For example, Bottom 60 and a last row ending at 45 move every row down 15; a
                // negative gap is clamped to 0, so overflowing text stays top-anchored.
                newY = rectangle.Bottom - lastBottom;
                if (newY < 0)
                {
                    newY = 0;
                }
                // Each cell is moved, then drawn on its own at its own rectangle.
                foreach (TextRectangleF[] row in textRectangleFsList)
                {
                    foreach (TextRectangleF cell in row)
                    {
                        cell.RectangleY = (cell.RectangleF.Y + newY);
                        DrawString(graphics, cell.Text, font, textBrush, cell.RectangleF);
                    }
                }
            }
            else if (alignmentVertical == TextAlignment.Center && textRectangleFsList.Count > 0)
            {
                float lastBottom = textRectangleFsList[textRectangleFsList.Count - 1][0].RectangleF.Bottom;
                // Half the free space centres the block from the top of the box to the last row's
                // bottom; for example, Bottom 60 and last bottom 40 give 10.
                newY = (rectangle.Bottom - lastBottom) / 2;
                if (newY < 0)
                {
                    newY = 0;
                }
                foreach (TextRectangleF[] row in textRectangleFsList)
                {
                    foreach (TextRectangleF cell in row)
                    {
                        cell.RectangleY = (cell.RectangleF.Y + newY);
                        DrawString(graphics, cell.Text, font, textBrush, cell.RectangleF);
                    }
                }
            }
            else
            {
                // Top alignment draws the rows at their laid-out positions.
                foreach (TextRectangleF[] row in textRectangleFsList)
                {
                    foreach (TextRectangleF cell in row)
                    {
                        DrawString(graphics, cell.Text, font, textBrush, cell.RectangleF);
                    }
                }
            }

        }

        /// <summary>
        /// Aligns one finished row horizontally and, without wrapping, trims the cells that end up
        /// outside the box. The callers pass only non-empty lists, and the last cell's right edge
        /// gives the row's end.
        /// </summary>
        private static void SetStringAlignmentH(List<TextRectangleF> textRectangleFs, RectangleF rectangleF, TextAlignment alignment, bool wrap, bool clip)
        {
            float newX = 0;
            float lastRight;
            lastRight = textRectangleFs[textRectangleFs.Count - 1].RectangleF.Right;
            if (alignment == TextAlignment.RightOrBottom)
            {
                // Right alignment moves the row so it ends at the box's right edge.
                newX = rectangleF.Right - lastRight;
                // With wrapping, the row only ever moves right; a row that already overflows stays
                // put.
                if (wrap)
                {
                    if (0 < newX)
                    {
                        foreach (TextRectangleF item in textRectangleFs)
                        {
                            item.RectangleX += newX;
                        }
                    }
                }
                else
                {
                    // Without wrapping the shift may be negative, moving a too-long row left so
                    // its end meets the right edge. Cells pushed past the left edge are then
                    // dropped.
                    if (clip)
                    {
                        // Cells are ordered by X, so the ones left of the box form a prefix, and
                        // RemoveRange(0, count) removes exactly them.
                        int count = 0;
                        foreach (TextRectangleF item in textRectangleFs)
                        {
                            item.RectangleX += newX;
                            if (item.RectangleX < rectangleF.Left)
                            {
                                count++;
                            }
                        }
                        if (count > 0)
                        {
                            textRectangleFs.RemoveRange(0, count);
                        }
                    }
                    else
                    {
                        // Without clip, only cells lying wholly left of the box are dropped; a
                        // cell straddling the edge is kept.
                        int count = 0;
                        foreach (TextRectangleF item in textRectangleFs)
                        {
                            item.RectangleX += newX;
                            if (item.RectangleF.Right < rectangleF.Left)
                            {
                                count++;
                            }
                        }
                        if (count > 0)
                        {
                            textRectangleFs.RemoveRange(0, count);
                        }
                    }
                }
            }
            else if (alignment == TextAlignment.Center)
            {
                // Center moves the row by half the free space; a negative value moves an
                // overflowing row left so it sticks out on both sides.
                newX = (rectangleF.Right - lastRight) / 2;
                if (wrap)
                {
                    if (0 < newX)
                    {
                        foreach (TextRectangleF item in textRectangleFs)
                        {
                            item.RectangleX += newX;
                        }
                    }
                }
                else
                {
                    if (clip)
                    {
                        // With clip, cells starting left of the box are counted as the head, and
                        // cells ending past its right are counted as the tail from their first
                        // index.
                        int index = -1;
                        int countFirst = 0;
                        int indexLast = -1;
                        int countLast = 0;
                        foreach (TextRectangleF item in textRectangleFs)
                        {
                            index++;
                            item.RectangleX += newX;
                            if (item.RectangleX < rectangleF.Left)
                            {
                                countFirst++;
                            }
                            else if (rectangleF.Right < item.RectangleF.Right)
                            {
                                if (indexLast < 0)
                                {
                                    indexLast = index;
                                }
                                countLast++;
                            }
                        }
                        // The tail is removed first so that indexLast still points at the right
                        // cells; removing the head first would shift those indices.
                        if (countLast > 0)
                        {
                            textRectangleFs.RemoveRange(indexLast, countLast);
                        }
                        if (countFirst > 0)
                        {
                            textRectangleFs.RemoveRange(0, countFirst);
                        }
                    }
                    else
                    {
                        // Without clip, only cells wholly outside either edge are counted for
                        // removal.
                        int index = -1;
                        int countFirst = 0;
                        int indexLast = -1;
                        int countLast = 0;
                        foreach (TextRectangleF item in textRectangleFs)
                        {
                            index++;
                            item.RectangleX += newX;
                            if (item.RectangleF.Right < rectangleF.Left)
                            {
                                countFirst++;
                            }
                            else if (rectangleF.Right < item.RectangleX)
                            {
                                if (indexLast < 0)
                                {
                                    indexLast = index;
                                }
                                countLast++;
                            }
                        }
                        if (countLast > 0)
                        {
                            textRectangleFs.RemoveRange(indexLast, countLast);
                        }
                        if (countFirst > 0)
                        {
                            textRectangleFs.RemoveRange(0, countFirst);
                        }
                    }
                }
            }
            else if (alignment == TextAlignment.Evenness)
            {
                // Evenness moves cell i by i steps so the last cell ends at the right edge. For
                // example, 3 cells ending at 40 with Right 50 move by 0, 5 and 10; no spread is
                // made when the row is already full.
                if (1 < textRectangleFs.Count)
                {
                    newX = (rectangleF.Right - lastRight) / (textRectangleFs.Count - 1);
                    if (0 < newX)
                    {
                        for (int i = 0; i < textRectangleFs.Count; i++)
                        {
                            textRectangleFs[i].RectangleX = (textRectangleFs[i].RectangleX + newX * i);
                        }
                    }
                }
                else
                {
                    // A single cell is centred in the free space instead.
                    textRectangleFs[0].RectangleX = (textRectangleFs[0].RectangleX + (rectangleF.Right - lastRight) / 2);
                }
            }
        }

    }
}
