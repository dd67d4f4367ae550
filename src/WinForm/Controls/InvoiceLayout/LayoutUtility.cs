/*
 * Creates PowerPacks shapes for layout items and paints lines, ellipses, rectangles, images and
 * text onto a GDI+ Graphics. Each drawing routine comes as a pair: the short overload passes the
 * Graphics' current PageUnit to the overload that takes an explicit unit, and that overload does
 * its work between BeginContainer and EndContainer so the changed unit does not carry over to the
 * caller. Text takes the longest path. DrawText clips to the outer rectangle and splits the string
 * into lines. DrawString then measures each character, places it in its own cell row by row, and
 * aligns each row horizontally, either inline while wrapping or through SetStringAlignmentH. Last,
 * it shifts all rows vertically and draws each cell on its own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.PowerPacks;
using DashStyle = System.Drawing.Drawing2D.DashStyle;
using LineShape = Microsoft.VisualBasic.PowerPacks.LineShape;

namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>
    /// 打印布局工具
    /// </summary>
    internal static class LayoutUtility
    {
        #region View
        /// <summary>
        /// 生成新的Shape
        /// </summary>
        /// <param name="item">元素对象</param>
        /// <returns>Shape</returns>
        public static Shape GetNewShape(LayoutItem item)
        {
            // Every branch assigns a new shape, so the result is not null. All three variants get
            // a transparent SelectionColor.
            Shape shape = null;
            switch (item.ItemType)
            {
                case ItemType.Ellipse:
                    OvalShape oval = new OvalShape();
                    oval.SelectionColor = Color.Transparent;
                    oval.BorderStyle = DashStyle.Solid;
                    oval.BorderColor = Color.Black;
                    shape = oval;
                    break;
                case ItemType.Rectangle:
                    RectangleShape rectangle = new RectangleShape();
                    rectangle.SelectionColor = Color.Transparent;
                    rectangle.BorderStyle = DashStyle.Solid;
                    rectangle.BorderColor = Color.Black;
                    shape = rectangle;
                    break;
                // Any item type other than Ellipse or Rectangle gets a RectangleShape with a
                // Custom dash style and a transparent border. Such a shape shows no outline of its
                // own, and its content is left to the Draw* methods below.
                default:
                    RectangleShape defaultRectangle = new RectangleShape();
                    defaultRectangle.SelectionColor = Color.Transparent;
                    defaultRectangle.BorderStyle = DashStyle.Custom;
                    defaultRectangle.BorderColor = Color.Transparent;
                    shape = defaultRectangle;
                    break;
            }
            return shape;
        }
        #endregion

        #region 绘图
        #region 线条
        /// <summary>
        /// 绘制线条
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="startPoint">起始位置</param>
        /// <param name="endPoint">结束位置</param>
        /// <param name="lineColor">线条颜色</param>
        /// <param name="lineWidth">线条宽度</param>
        public static void DrawLine(Graphics graphics, PointF startPoint, PointF endPoint, Color lineColor,
            float lineWidth)
        {
            // Passing graphics.PageUnit keeps the caller's current unit, so the coordinates are
            // read in whatever unit the Graphics already uses.
            DrawLine(graphics, graphics.PageUnit, startPoint, endPoint, lineColor, lineWidth);
        }

        /// <summary>
        /// 绘制线条
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="unit">单位</param>
        /// <param name="startPoint">起始位置</param>
        /// <param name="endPoint">结束位置</param>
        /// <param name="lineColor">线条颜色</param>
        /// <param name="lineWidth">线条宽度</param>
        public static void DrawLine(Graphics graphics, GraphicsUnit unit, PointF startPoint, PointF endPoint, Color lineColor,
            float lineWidth)
        {
            // A zero width, or a line whose start and end are the same point, draws nothing. A
            // negative width is not caught here and falls through to the width floor below.
            if (lineWidth == 0 || (startPoint.X == endPoint.X && startPoint.Y == endPoint.Y))
                return;

            // The container is opened before PageUnit is changed, so EndContainer in the finally
            // block puts the caller's unit back even if drawing throws.
            GraphicsContainer gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;
            SmoothingMode prevSmoothingMode = graphics.SmoothingMode;
            try
            {
                using (Pen pen = new Pen(lineColor))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // The pen is never thinner than LayoutCommon.PixelToMillimeter(1). A requested
                    // width below that floor, including a negative one, is raised to it, so thin
                    // lines stay visible.
                    pen.Width = Math.Max(LayoutCommon.PixelToMillimeter(1), lineWidth);
                    graphics.DrawLine(pen, startPoint, endPoint);
                }
            }
            finally
            {
                // The smoothing mode is put back before the container is closed, so the order is:
                // restore the mode, then end the container.
                graphics.SmoothingMode = prevSmoothingMode;
                graphics.EndContainer(gContainer);
            }
        }
        #endregion

        #region 椭圆
        /// <summary>
        /// 绘制椭圆
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="rectangle">位置和大小</param>
        /// <param name="lineColor">线条颜色</param>
        /// <param name="fillColor">填充颜色</param>
        /// <param name="lineWidth">线条宽度</param>
        /// <param name="isTransparent">背景是否透明</param>
        public static void DrawEllipse(Graphics graphics, RectangleF rectangle, Color lineColor,
            Color fillColor, float lineWidth, bool isTransparent)
        {
            // Same pattern as DrawLine: the unit is taken from the Graphics so that callers
            // without an explicit unit keep the current one.
            DrawEllipse(graphics, graphics.PageUnit, rectangle, lineColor, fillColor, lineWidth, isTransparent);
        }

        /// <summary>
        /// 绘制椭圆
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="unit">单位</param>
        /// <param name="rectangle">位置和大小</param>
        /// <param name="lineColor">线条颜色</param>
        /// <param name="fillColor">填充颜色</param>
        /// <param name="lineWidth">线条宽度</param>
        /// <param name="isTransparent">背景是否透明</param>
        public static void DrawEllipse(Graphics graphics, GraphicsUnit unit, RectangleF rectangle, Color lineColor,
            Color fillColor, float lineWidth, bool isTransparent)
        {
            // Only negative sizes are rejected. A zero width or height is allowed, because the
            // outline below turns such a rectangle into a straight line.
            if (rectangle.Width < 0 || rectangle.Height < 0)
                return;

            // Everything from here runs inside a container, so PageUnit and SmoothingMode go back
            // to the caller's values in the finally block.
            GraphicsContainer gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;
            SmoothingMode prevSmoothingMode = graphics.SmoothingMode;
            try
            {
                // The fill is drawn before the outline so that the border paints over the fill's
                // edge. A zero-area rectangle skips the fill, and so does a transparent
                // background.
                if (!isTransparent && rectangle.Width > 0 && rectangle.Height > 0)
                {
                    graphics.SmoothingMode = SmoothingMode.Default;
                    using (Brush brush = new SolidBrush(fillColor))
                    {
                        graphics.FillEllipse(brush, rectangle);
                    }
                }
                // A line width of exactly zero means no border at all. Any other value, including
                // a negative one, reaches the pen-width logic below, where it is raised to at
                // least the floor.
                if (lineWidth != 0)
                {
                    float minLineWidth = LayoutCommon.PixelToMillimeter(1);
                    using (Pen pen = new Pen(lineColor))
                    {
                        // A flat ellipse (height 0) is drawn as a horizontal line along its top at
                        // the minimum pen width, because an ellipse of zero height would not
                        // render.
                        if (rectangle.Width > 0 && rectangle.Height == 0)
                        {
                            pen.Width = minLineWidth;
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Top);
                        }
                        else if (rectangle.Width == 0 && rectangle.Height > 0)
                        {
                            // A zero-width ellipse is drawn as a vertical line down its left edge,
                            // at the same minimum width and with anti-aliasing.
                            pen.Width = minLineWidth;
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Left, rectangle.Bottom);
                        }
                        else
                        {
                            // The border is capped at half the shorter side. Example: a 10 x 4
                            // rectangle with lineWidth 3 gives min(10, 4) / 2 = 2, then min(2, 3)
                            // = 2, then max(floor, 2) = 2. When both sides are 0, the cap is 0 and
                            // the pen falls back to the floor.
                            float tmpLineWidth = Math.Min(rectangle.Width, rectangle.Height) / 2;
                            tmpLineWidth = Math.Min(tmpLineWidth, lineWidth);

                            pen.Width = Math.Max(minLineWidth, tmpLineWidth);
                            // Filled shapes and their borders are drawn with Default smoothing,
                            // while the degenerate line cases above use AntiAlias.
                            graphics.SmoothingMode = SmoothingMode.Default;
                            graphics.DrawEllipse(pen, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
                        }
                    }
                }
            }
            finally
            {
                // Restores the caller's smoothing mode whichever of the three outline branches
                // ran, or when none did.
                graphics.SmoothingMode = prevSmoothingMode;
                graphics.EndContainer(gContainer);
            }
        }
        #endregion 

        #region 矩形
        /// <summary>
        /// 绘制矩形
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="rectangle">位置和大小</param>
        /// <param name="lineColor">线条颜色</param>
        /// <param name="fillColor">填充颜色</param>
        /// <param name="lineWidth">线条宽度</param>
        /// <param name="isTransparent">背景是否透明</param>
        public static void DrawRectangle(Graphics graphics, RectangleF rectangle, Color lineColor,
            Color fillColor, float lineWidth, bool isTransparent)
        {
            // Delegates with the Graphics' current unit, exactly like the ellipse and line
            // overloads.
            DrawRectangle(graphics, graphics.PageUnit, rectangle, lineColor, fillColor, lineWidth, isTransparent);
        }

        /// <summary>
        /// 绘制矩形
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="unit">单位</param>
        /// <param name="rectangle">位置和大小</param>
        /// <param name="lineColor">线条颜色</param>
        /// <param name="fillColor">填充颜色</param>
        /// <param name="lineWidth">线条宽度</param>
        /// <param name="isTransparent">背景是否透明</param>
        public static void DrawRectangle(Graphics graphics, GraphicsUnit unit, RectangleF rectangle, Color lineColor,
            Color fillColor, float lineWidth, bool isTransparent)
        {
            // Negative sizes draw nothing. A zero width or height falls through and is drawn as a
            // single line by the branches below.
            if (rectangle.Width < 0 || rectangle.Height < 0)
                return;

            GraphicsContainer gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;
            SmoothingMode prevSmoothingMode = graphics.SmoothingMode;
            try
            {
                // The fill comes first so that the border drawn afterwards covers its edge. An
                // empty or transparent rectangle is not filled.
                if (!isTransparent && rectangle.Width > 0 && rectangle.Height > 0)
                {
                    graphics.SmoothingMode = SmoothingMode.Default;
                    using (Brush brush = new SolidBrush(fillColor))
                    {
                        graphics.FillRectangle(brush, rectangle);
                    }
                }
                if (lineWidth != 0)
                {
                    float minLineWidth = LayoutCommon.PixelToMillimeter(1);
                    using (Pen pen = new Pen(lineColor))
                    {
                        // A zero-height rectangle is drawn as a horizontal line at the minimum
                        // width. A zero-width rectangle, in the next branch, is drawn as a
                        // vertical line.
                        if (rectangle.Width > 0 && rectangle.Height == 0)
                        {
                            pen.Width = minLineWidth;
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Top);
                        }
                        else if (rectangle.Width == 0 && rectangle.Height > 0)
                        {
                            pen.Width = minLineWidth;
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Left, rectangle.Bottom);
                        }
                        else
                        {
                            // Same cap as the ellipse. Example: 6 x 20 with lineWidth 5 gives
                            // min(6, 20) / 2 = 3, then min(3, 5) = 3, so the pen is 3 wide unless
                            // the floor is larger.
                            float tmpLineWidth = Math.Min(rectangle.Width, rectangle.Height) / 2;
                            tmpLineWidth = Math.Min(tmpLineWidth, lineWidth);

                            pen.Width = Math.Max(minLineWidth, tmpLineWidth);
                            graphics.SmoothingMode = SmoothingMode.Default;
                            graphics.DrawRectangle(pen, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
                        }
                    }
                }
            }
            finally
            {
                graphics.SmoothingMode = prevSmoothingMode;
                graphics.EndContainer(gContainer);
            }
        }
        #endregion 

        #region 图片
        /// <summary>
        /// 绘制图片
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="rectangle">位置和大小</param>
        /// <param name="image">图片</param>
        public static void DrawImage(Graphics graphics, RectangleF rectangle, Image image)
        {
            // Forwards with the Graphics' current unit, so the rectangle is read in that unit.
            DrawImage(graphics, graphics.PageUnit, rectangle, image);
        }

        /// <summary>
        /// 绘制图片
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="unit">单位</param>
        /// <param name="rectangle">位置和大小</param>
        /// <param name="image">图片</param>
        public static void DrawImage(Graphics graphics, GraphicsUnit unit, RectangleF rectangle, Image image)
        {
            // A null image, or a rectangle with a negative side, draws nothing. A zero-sized
            // rectangle is passed through to Graphics.DrawImage.
            if (image == null || rectangle.Width < 0 || rectangle.Height < 0)
                return;

            // Only PageUnit is changed here, and the image is scaled to fill the rectangle as
            // given.
            GraphicsContainer gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;
            graphics.DrawImage(image, rectangle);
            graphics.EndContainer(gContainer);
        }
        #endregion 

        #region 文字
        /// <summary>
        /// 绘制字符串
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="rectangleM">位置和大小(边框)</param>
        /// <param name="rectangle">位置和大小(内边距内)</param>
        /// <param name="context">文本</param>
        /// <param name="font">字体</param>
        /// <param name="foreColor">文字颜色</param>
        /// <param name="lineSpace">行间距</param>
        /// <param name="charSpace">文字间距</param>
        /// <param name="charCount">文字个数</param>
        /// <param name="alignment">横向对齐方式</param>
        /// <param name="alignmentVertical">纵向对齐方式</param>
        /// <param name="wrap">自动换行</param>
        /// <param name="clip">裁剪文字</param>
        /// <param name="selected">被选中</param>
        public static void DrawText(Graphics graphics, RectangleF rectangleM, RectangleF rectangle, string context,
            Font font, Color foreColor, float lineSpace, float charSpace, int charCount,
            TextAlignment alignment, TextAlignment alignmentVertical, bool wrap, bool clip, bool selected)
        {
            // Forwards with the Graphics' current unit, and all layout values are read in that
            // unit.
            DrawText(graphics, graphics.PageUnit, rectangleM, rectangle, context,
                font, foreColor, lineSpace, charSpace, charCount,
                alignment, alignmentVertical, wrap, clip, selected);
        }

        /// <summary>
        /// 绘制字符串
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="unit">单位</param>
        /// <param name="rectangleM">位置和大小(边框)</param>
        /// <param name="rectangle">位置和大小(内边距内)</param>
        /// <param name="context">文本</param>
        /// <param name="font">字体</param>
        /// <param name="foreColor">文字颜色</param>
        /// <param name="lineSpace">行间距</param>
        /// <param name="charSpace">文字间距</param>
        /// <param name="charCount">文字个数</param>
        /// <param name="alignment">横向对齐方式</param>
        /// <param name="alignmentVertical">纵向对齐方式</param>
        /// <param name="wrap">自动换行</param>
        /// <param name="clip">裁剪文字</param>
        /// <param name="selected">被选中</param>
        public static void DrawText(Graphics graphics, GraphicsUnit unit, RectangleF rectangleM, RectangleF rectangle, string context,
            Font font, Color foreColor, float lineSpace, float charSpace, int charCount,
            TextAlignment alignment, TextAlignment alignmentVertical, bool wrap, bool clip, bool selected)
        {
            clip = false;
            selected = false;
            // No text, or a text area with no positive width and height, draws nothing. The outer
            // rectangleM is not checked.
            if (string.IsNullOrEmpty(context) || rectangle.Width <= 0 || rectangle.Height <= 0)
                return;

            GraphicsContainer gContainer = graphics.BeginContainer();
            graphics.PageUnit = unit;
            // Drawing is clipped to the outer rectangle rectangleM, intersected with any clip the
            // caller already set. Glyphs laid out past the inner rectangle are therefore cut at
            // the border and not at the padding.
            graphics.SetClip(rectangleM, CombineMode.Intersect);

            // Hard line breaks are found by using Environment.NewLine as a regex pattern. Each
            // piece becomes one source line, and DrawString may wrap it further.
            string[] lines = Regex.Split(context, Environment.NewLine);
            using (SolidBrush textBrush = new SolidBrush(foreColor))
            {
                // The brush lives only for the layout-and-draw call. The container is closed
                // afterwards, which drops the clip region and the unit change.
                DrawString(graphics, lines, font, textBrush, lineSpace, charSpace, charCount, rectangle,
                    alignment, alignmentVertical, wrap, clip, selected);
            }
            graphics.EndContainer(gContainer);
        }

        /// <summary>
        /// 绘制字符串
        /// </summary>
        /// <param name="graphics">绘图容器</param>
        /// <param name="lines">每行文本</param>
        /// <param name="font">字体</param>
        /// <param name="textBrush">文本笔刷</param>
        /// <param name="charSpace">文字间距</param>
        /// <param name="charCount">文字个数</param>
        /// <param name="rectangle">位置和大小</param>
        /// <param name="alignment">横向对齐方式</param>
        /// <param name="alignmentVertical">纵向对齐方式</param>
        /// <param name="wrap">自动换行</param>
        /// <param name="clip">裁剪文字</param>
        /// <param name="selected">被选中</param>
        private static void DrawString(Graphics graphics, string[] lines, Font font, SolidBrush textBrush,
            float lineSpace, float charSpace, int charCount,
            RectangleF rectangle, TextAlignment alignment, TextAlignment alignmentVertical, bool wrap, bool clip, bool selected)
        {
            //文本单位尺寸
            SizeF textSize = graphics.MeasureString("全", font, PointF.Empty, LayoutCommon.StringFormatHorizontal);
            // A positive charCount switches to a fixed grid. Every source line is cut into chunks
            // of charCount characters, every cell gets the size of the measured "全" glyph, and the
            // spacing is stretched so that each chunk fills the width. A charCount of 0 or less
            // keeps the source lines and measures each character.
            if (0 < charCount)
            {
                StringBuilder textStr = new StringBuilder();
                List<string> tmpLines = new List<string>();
                foreach (string line in lines)
                {
                    char[] chs = line.ToCharArray();
                    int startIndex = 0;
                    // Example: "ABCDEFG" with charCount 3 gives "ABC", "DEF", "G". An empty source
                    // line never enters this loop and adds no chunk, so blank lines disappear in
                    // grid mode.
                    while (startIndex < chs.Length)
                    {
                        int endIndex = startIndex + charCount;
                        if (endIndex <= chs.Length)
                        {
                            for (int k = startIndex; k < endIndex; k++)
                            {
                                textStr.Append(chs[k]);
                            }
                        }
                        else
                        {
                            for (int k = startIndex; k < chs.Length; k++)
                            {
                                textStr.Append(chs[k]);
                            }
                        }
                        tmpLines.Add(textStr.ToString());
                        // The builder is emptied after each chunk so that the next chunk starts
                        // fresh. Without this reset, chunks would pile up into one another.
                        textStr.Length = 0;
                        startIndex = endIndex;
                    }
                }
                // From here on, the chunks replace the original lines, so the layout below sees
                // one chunk per source line.
                lines = tmpLines.ToArray();

                // With one character per row, the rows have no gaps to spread. Evenness alignment
                // instead centers each single cell in SetStringAlignmentH.
                if (charCount == 1)
                {
                    alignment = TextAlignment.Evenness;
                }
                else
                {
                    alignment = TextAlignment.LeftOrTop;
                    // The gap makes charCount fixed-width cells span the whole width. Example:
                    // width 50, cell width 5, charCount 4 gives (50 - 20) / 3 = 10. When the
                    // rectangle is too narrow, the gap is negative and the cells overlap.
                    charSpace = (rectangle.Width - textSize.Width * charCount) / (charCount - 1);
                }
            }

            // An ASCII space is given the width of "0" below. MeasureString with this format may
            // not give a usable width for a bare space.
            SizeF zeroSize = graphics.MeasureString("0", font, PointF.Empty, LayoutCommon.StringFormatHorizontal);

            // isLeftTop marks the first character of a row. isNextLine requests a wrap to a new
            // row. isLineEnd ends the current source line. isBreak stops all layout because of
            // vertical overflow. newLine stays true until the first row has been counted.
            bool isLeftTop = false;
            bool isNextLine = false;
            bool isLineEnd = false;
            bool newLine = true;
            bool isBreak = false;
            // currentTop is the top of the row being laid out, and usedBottom tracks the consumed
            // height used for the bottom-overflow test. currentTop advances by height plus lineSpace
            // for every row, while usedBottom adds lineSpace only after the first row, so it stays
            // one lineSpace behind currentTop.
            float currentTop = rectangle.Top;
            float currentBottom = rectangle.Top + textSize.Height;
            float charLeft = rectangle.Left;
            float usedBottom = rectangle.Top;
            float rowRight = rectangle.Left;

            // textRectangleFs gathers the cells of the row being built. textRectangleFsList holds
            // finished rows as arrays, in top-to-bottom order, for the vertical pass and the draw
            // pass at the end.
            List<TextRectangleF> textRectangleFs = new List<TextRectangleF>();
            List<TextRectangleF[]> textRectangleFsList = new List<TextRectangleF[]>();

            // One pass per source line or chunk. A line may produce several rows when it wraps, or
            // none when vertical space runs out.
            for (int j = 0; j < lines.Length; j++)
            {
                isLineEnd = false;
                // i is the index of the next character of this line to place. It persists across
                // rows, so a wrapped row resumes where the previous one stopped.
                int i = 0;
                int max = lines[j].Length;
                char[] chars = lines[j].ToCharArray();
                while (true)
                {
                    // Each iteration of this loop builds one row. Both x-trackers restart at the
                    // left edge, and the next character is treated as the row's first.
                    isLeftTop = true;
                    isNextLine = false;
                    rowRight = rectangle.Left;
                    charLeft = rectangle.Left;

                    if (i < max)
                    {
                        // k and i advance together. Breaking before the increment leaves i on the
                        // character that did not fit, so that character is retried on the next
                        // row.
                        for (int k = i; k < max; k++, i++)
                        {
                            TextRectangleF textRectangle = new TextRectangleF();
                            textRectangle.Text = chars[k].ToString();

                            SizeF tmpSize;
                            // In grid mode, every cell uses the "全" size. Otherwise the width is
                            // measured for each character, while the height is forced to the "全"
                            // height, so all cells in a row share one top and one height.
                            if (0 < charCount)
                            {
                                tmpSize = textSize;
                            }
                            else
                            {
                                // An ASCII space takes the width of "0".
                                if (' '.Equals(chars[k]))
                                {
                                    tmpSize = zeroSize;
                                    tmpSize.Height = textSize.Height;
                                }
                                else if ('　'.Equals(chars[k]))
                                {
                                    // The full-width space takes the "全" size.
                                    tmpSize = textSize;
                                }
                                else
                                {
                                    // Any other character is measured on its own, and its height
                                    // is overwritten so that the rows stay uniform.
                                    tmpSize = graphics.MeasureString(textRectangle.Text, font, PointF.Empty, LayoutCommon.StringFormatHorizontal);
                                    tmpSize.Height = textSize.Height;
                                }
                            }

                            #region 判定
                            // Only the first character of a row checks the vertical room. If that
                            // character fits, the whole row is accepted.
                            if (isLeftTop)
                            {
                                #region 纵向判定
                                // Example with bottom 20, row height 8 and lineSpace 2: rows start
                                // at 0, 10 and 20, and a fourth row is refused because 30 > 20.
                                // Without clip, only the row's top must fit, so the third row lies
                                // wholly below the edge and is cut away by the clip region.
                                float nextTop = usedBottom;
                                if (!newLine)
                                {
                                    nextTop += lineSpace;
                                }
                                // With clip, the row's full height must fit. In the example above,
                                // the third row needs 28 > 20 and is refused.
                                if (clip)
                                {
                                    nextTop += tmpSize.Height;
                                }

                                // Vertical overflow stops every remaining line, not just this one.
                                // The partly built row is still finished after the outer loop.
                                if (rectangle.Bottom < nextTop)
                                {
                                    isBreak = true;
                                    break;
                                }
                                #endregion

                                if (0 == charCount)
                                {
                                    #region 横向判定
                                    // charLeft is reset to the left edge at each row start, so this
                                    // test is true only when that edge already lies past the right
                                    // edge.
                                    if (rectangle.Right < charLeft)
                                    {
                                        // When the row's first character already starts beyond the
                                        // right edge, wrapping moves it to a new row. Clipping
                                        // ends the line. With neither flag, the character is
                                        // placed anyway.
                                        if (wrap)
                                        {
                                            isNextLine = true;
                                            break;
                                        }
                                        else if (clip)
                                        {
                                            isLineEnd = true;
                                            break;
                                        }
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                if (0 == charCount)
                                {
                                    #region 横向判定
                                    // rowRight is the right edge of the cells placed so far.
                                    // Adding the spacing and this character's width gives the edge
                                    // the row would reach.
                                    float nextRight = rowRight + charSpace + tmpSize.Width;
                                    if (wrap)
                                    {
                                        // When the next character would cross the right edge, the
                                        // current row is aligned here and pushed, and the
                                        // character moves to the next row. Only the final row of a
                                        // source line goes through SetStringAlignmentH.
                                        if (rectangle.Right < nextRight)
                                        {
                                            #region 对齐
                                            float margin = 0f;
                                            if (TextAlignment.RightOrBottom == alignment)
                                            {
                                                // Right alignment moves every cell by the free
                                                // space. Example: right edge 100, rowRight 92 gives
                                                // 8, so each cell moves 8 to the right.
                                                margin = rectangle.Right - rowRight;
                                                if (0 < margin)
                                                {
                                                    foreach (TextRectangleF t in textRectangleFs)
                                                    {
                                                        t.RectangleX = t.RectangleF.X + margin;
                                                    }
                                                }
                                            }
                                            else if (TextAlignment.Center == alignment)
                                            {
                                                // Center alignment moves the cells by half the free
                                                // space. With the same numbers, each cell moves 4.
                                                margin = (rectangle.Right - rowRight) / 2;
                                                if (0 < margin)
                                                {
                                                    foreach (TextRectangleF t in textRectangleFs)
                                                    {
                                                        t.RectangleX = t.RectangleF.X + margin;
                                                    }
                                                }
                                            }
                                            else if (TextAlignment.Evenness == alignment)
                                            {
                                                // Evenness spreads the free space over the gaps.
                                                // Example: free space 20 with 5 cells gives 20 / 4 =
                                                // 5, so cell n moves 5n and the last cell ends at
                                                // the right edge.
                                                if (1 < textRectangleFs.Count)
                                                {
                                                    margin = (rectangle.Right - rowRight) / (textRectangleFs.Count - 1);
                                                    if (0 < margin)
                                                    {
                                                        for (int n = 0; n < textRectangleFs.Count; n++)
                                                        {
                                                            textRectangleFs[n].RectangleX += margin * n;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // This branch runs only after at least one cell has
                                                    // been placed in the row, so index 0 exists. A
                                                    // single cell is centered in the free space.
                                                    textRectangleFs[0].RectangleX += (rectangle.Right - rowRight) / 2;
                                                }
                                            }

                                            #endregion
                                            // Wrapping leaves i on the character that did not fit,
                                            // so the outer loop places it first on the new row.
                                            isNextLine = true;
                                            break;
                                        }
                                    }
                                    else if (TextAlignment.LeftOrTop == alignment || TextAlignment.Evenness == alignment)
                                    {
                                        // Without wrap, left and even alignment stop the line at
                                        // the first overflow. With clip, any character crossing
                                        // the right edge ends the line. Without clip, the line
                                        // ends once the row edge plus spacing has passed the right
                                        // edge.
                                        if (clip)
                                        {
                                            if (rectangle.Right < nextRight)
                                            {
                                                isLineEnd = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // Without clip, a character that only starts past the
                                            // previous edge is still allowed. Characters keep
                                            // being placed until the row itself has passed the
                                            // edge.
                                            if (rectangle.Right < rowRight + charSpace)
                                            {
                                                isLineEnd = true;
                                                break;
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                            #endregion

                            // The cell is placed at the running x position and at the current row
                            // top. Alignment later shifts only its X, and the vertical pass shifts
                            // its Y.
                            textRectangle.RectangleF = new RectangleF(charLeft, currentTop, tmpSize.Width, tmpSize.Height);

                            textRectangleFs.Add(textRectangle);

                            // When isLineEnd was just set, the cell that crossed the edge has
                            // still been added before the loop stops. The rest of this line is
                            // dropped, and the clip region trims the crossing cell.
                            if (isLineEnd)
                            {
                                break;
                            }
                            else if (isLeftTop)
                            {
                                // The first cell adds no spacing before it, so rowRight stays the
                                // true extent of the row. Spacing is added only between cells.
                                rowRight += tmpSize.Width;
                                isLeftTop = false;
                            }
                            else
                            {
                                rowRight = rowRight + charSpace + tmpSize.Width;
                            }
                            // charLeft advances by width plus spacing for every character, while
                            // rowRight adds no spacing after the first. rowRight is therefore the
                            // true right edge of the row used for overflow and alignment.
                            charLeft = charLeft + tmpSize.Width + charSpace;
                        }

                        // Vertical overflow found at a row start skips the row bookkeeping below.
                        // The outer loops exit in turn.
                        if (isBreak)
                        {
                            break;
                        }

                        if (isLineEnd)
                        {
                            break;
                        }

                        // A wrap counts the finished row's height, plus lineSpace after the first
                        // row, and moves the row top down before the next row starts.
                        if (isNextLine)
                        {
                            if (newLine)
                            {
                                usedBottom += textSize.Height;
                                newLine = false;
                            }
                            else
                            {
                                usedBottom = usedBottom + lineSpace + textSize.Height;
                            }

                            currentTop = currentTop + textSize.Height + lineSpace;
                            currentBottom = currentTop + textSize.Height;

                            // The row is copied into its own array before the list is cleared. The
                            // list is then reused for the next row, so later rows cannot change
                            // this one.
                            if (0 < textRectangleFs.Count)
                            {
                                TextRectangleF[] trfs = new TextRectangleF[textRectangleFs.Count];
                                for (int t = 0; t < textRectangleFs.Count; t++)
                                {
                                    trfs[t] = textRectangleFs[t];
                                }
                                textRectangleFs.Clear();
                                textRectangleFsList.Add(trfs);
                            }
                        }
                    }
                    else
                    {
                        // An empty line has no characters to trigger the first-character check, so
                        // the vertical room is tested here instead. Even a blank line takes up a
                        // row, or stops the layout when there is no room.
                        if (0 == max)
                        {
                            float nextTop = usedBottom;
                            if (!newLine)
                            {
                                nextTop += lineSpace;
                            }
                            if (clip)
                            {
                                nextTop += textSize.Height;
                            }


                            if (rectangle.Bottom < nextTop)
                            {
                                isBreak = true;
                                break;
                            }
                        }
                        // Reached when the line's characters are used up, or when the line is
                        // empty. Either way, this ends the source line, and the row is finished
                        // below.
                        isLineEnd = true;
                        break;
                    }

                }

                // isBreak is never reset, so vertical overflow in any line ends the whole layout
                // here.
                if (isBreak)
                {
                    break;
                }
                else if (isLineEnd)
                {
                    // The first row adds only its height to usedBottom, and later rows also add
                    // lineSpace. This keeps usedBottom in step with the vertical test above.
                    if (newLine)
                    {
                        usedBottom += textSize.Height;
                        newLine = false;
                    }
                    else
                    {
                        usedBottom = usedBottom + lineSpace + textSize.Height;
                    }

                    currentTop = currentTop + textSize.Height + lineSpace;
                    currentBottom = currentTop + textSize.Height;


                    if (0 < textRectangleFs.Count)
                    {
                        // Only the last row of each source line is aligned here. Rows that wrapped
                        // were aligned inline. In a non-wrap mode, this call may also drop cells
                        // that fall outside the edges.
                        SetStringAlignmentH(textRectangleFs, rectangle, alignment, wrap, clip);

                        TextRectangleF[] trfs = new TextRectangleF[textRectangleFs.Count];
                        for (int t = 0; t < textRectangleFs.Count; t++)
                        {
                            trfs[t] = textRectangleFs[t];
                        }
                        textRectangleFs.Clear();
                        textRectangleFsList.Add(trfs);
                    }
                }

            }

            // When layout stopped on vertical overflow, the cells of a half-built row are still
            // aligned and kept, so they are drawn rather than lost.
            if (isBreak)
            {
                if (0 < textRectangleFs.Count)
                {
                    SetStringAlignmentH(textRectangleFs, rectangle, alignment, wrap, clip);

                    TextRectangleF[] trfs = new TextRectangleF[textRectangleFs.Count];
                    for (int t = 0; t < textRectangleFs.Count; t++)
                    {
                        trfs[t] = textRectangleFs[t];
                    }
                    textRectangleFs.Clear();
                    textRectangleFsList.Add(trfs);
                }
            }


            // Top and LeftOrTop vertical alignment, and the case where no rows exist, keep an
            // offset of zero. Rows are then drawn where they were laid out.
            float marginV = 0f;
            // When no row was produced, for example when every line was empty, nothing is drawn.
            if (alignmentVertical == TextAlignment.RightOrBottom && textRectangleFsList.Count > 0)
            {
                // Vertical alignment measures from the bottom of the first cell of the last row.
                // A negative gap is clamped to 0, so overflowing text stays top-aligned
                // instead of moving up.
                float lastBottom = textRectangleFsList[textRectangleFsList.Count - 1][0].RectangleF.Bottom;
                marginV = rectangle.Bottom - lastBottom;
                if (marginV < 0) marginV = 0;
                // All rows move by the same offset, and each cell is drawn as its own
                // single-character string in its cell rectangle. That is why the spacing and
                // alignment computed above take effect.
                foreach (TextRectangleF[] row in textRectangleFsList)
                {
                    foreach (TextRectangleF cell in row)
                    {
                        cell.RectangleY += marginV;
                        graphics.DrawString(cell.Text, font, textBrush, cell.RectangleF, LayoutCommon.StringFormatHorizontal);
                    }
                }
            }
            else if (alignmentVertical == TextAlignment.Center && textRectangleFsList.Count > 0)
            {
                // Example: the last row ends at 60 and the bottom is 100, so each cell moves down
                // (100 - 60) / 2 = 20.
                float lastBottom = textRectangleFsList[textRectangleFsList.Count - 1][0].RectangleF.Bottom;
                marginV = (rectangle.Bottom - lastBottom) / 2;
                if (marginV < 0) marginV = 0;
                foreach (TextRectangleF[] row in textRectangleFsList)
                {
                    foreach (TextRectangleF cell in row)
                    {
                        cell.RectangleY += marginV;
                        graphics.DrawString(cell.Text, font, textBrush, cell.RectangleF, LayoutCommon.StringFormatHorizontal);
                    }
                }
            }
            else
            {
                // Without a vertical offset, cells are drawn exactly where the layout put them.
                foreach (TextRectangleF[] row in textRectangleFsList)
                {
                    foreach (TextRectangleF cell in row)
                    {
                        graphics.DrawString(cell.Text, font, textBrush, cell.RectangleF, LayoutCommon.StringFormatHorizontal);
                    }
                }
            }
        }

        /// <summary>
        /// Shifts one finished row horizontally to the requested alignment. In non-wrap modes, it
        /// also removes cells pushed outside the rectangle. The list must be non-empty and ordered
        /// left to right, which both callers ensure. LeftOrTop, and any other value not tested
        /// here, leave the row as laid out.
        /// </summary>
        private static void SetStringAlignmentH(List<TextRectangleF> textRectangleFs, RectangleF rectangleF,
            TextAlignment alignment, bool wrap, bool clip)
        {
            float margin =0f; 
            // The last cell's right edge is the row's extent. Every shift below is computed from
            // the gap between it and the rectangle's right edge.
            float lastRight = textRectangleFs[textRectangleFs.Count - 1].RectangleF.Right;
            if (alignment == TextAlignment.RightOrBottom)
            {
                margin = rectangleF.Right - lastRight;
                // When wrapping, the row already fits, so it moves right only when there is free
                // space. A negative gap is ignored.
                if (wrap)
                {
                    if (0 < margin)
                    {
                        foreach (TextRectangleF t in textRectangleFs)
                        {
                            t.RectangleX += margin;
                        }
                    }
                }
                else
                {
                    // Without wrap, the shift is applied even when negative, so an overlong row
                    // ends at the right edge. Example: lastRight 120 with right edge 100 moves
                    // every cell 20 to the left. With clip, a cell whose left edge is then past
                    // the left border is dropped.
                    if (clip)
                    {
                        int removeTo = 0;
                        foreach (TextRectangleF t in textRectangleFs)
                        {
                            t.RectangleX += margin;
                            if (t.RectangleX < rectangleF.Left)
                            {
                                removeTo++;
                            }
                        }
                        if (removeTo > 0)
                        {
                            textRectangleFs.RemoveRange(0, removeTo);
                        }
                    }
                    else
                    {
                        // Without clip, only cells lying wholly left of the border are dropped. A
                        // cell that straddles the left edge is kept, and the clip region trims it.
                        int removeTo = 0;
                        foreach (TextRectangleF t in textRectangleFs)
                        {
                            t.RectangleX += margin;
                            if (t.RectangleF.Right < rectangleF.Left)
                            {
                                removeTo++;
                            }
                        }
                        if (removeTo > 0)
                        {
                            textRectangleFs.RemoveRange(0, removeTo);
                        }
                    }
                }
            }
            else if (alignment == TextAlignment.Center)
            {
                // Center moves the row by half the gap. Example: lastRight 80 with right edge 100
                // moves each cell 10.
                margin = (rectangleF.Right - lastRight) / 2;
                if (wrap)
                {
                    if (0 < margin)
                    {
                        foreach (TextRectangleF t in textRectangleFs)
                        {
                            t.RectangleX += margin;
                        }
                    }
                }
                else
                {
                    if (clip)
                    {
                        // indexLast records the index of the first cell overflowing on the right,
                        // and countLast counts the cells from there. Because cells are ordered, they
                        // form one run at the end.
                        int index = -1;
                        int countFirst = 0;
                        int indexLast = -1;
                        int countLast = 0;
                        foreach (TextRectangleF t in textRectangleFs)
                        {
                            index++;
                            t.RectangleX += margin;
                            if (t.RectangleX < rectangleF.Left)
                            {
                                countFirst++;
                            }
                            else if (rectangleF.Right < t.RectangleF.Right)
                            {
                                if (indexLast < 0)
                                {
                                    indexLast = index;
                                }
                                countLast++;
                            }
                        }
                        // The right-side run is removed before the front cells, so that indexLast
                        // still points at the right place. Removing the front first would shift the
                        // indexes.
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
                        // Same as the clip case, except that a cell is dropped only when it lies
                        // wholly outside an edge. Cells straddling either border are kept, and the
                        // clip region trims them.
                        int index = -1;
                        int countFirst = 0;
                        int indexLast = -1;
                        int countLast = 0;
                        foreach (TextRectangleF t in textRectangleFs)
                        {
                            index++;
                            t.RectangleX += margin;
                            if (t.RectangleF.Right < rectangleF.Left)
                            {
                                countFirst++;
                            }
                            else if (rectangleF.Right < t.RectangleX)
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
                // With several cells and free space, the space is shared among the gaps, so the
                // last cell ends at the right edge. A row that already overflows is left as it is.
                if (1 < textRectangleFs.Count)
                {
                    margin = (rectangleF.Right - lastRight) / (textRectangleFs.Count - 1);
                    if (margin > 0)
                    {
                        for (int i = 0; i < textRectangleFs.Count; i++)
                        {
                            textRectangleFs[i].RectangleX += margin * i;
                        }
                    }
                }
                else
                {
                    // A single cell is centered. Unlike the multi-cell case, this shift is applied
                    // even when negative.
                    textRectangleFs[0].RectangleX += (rectangleF.Right - lastRight) / 2;
                }
            }
        }
        #endregion 
        #endregion
    }
}
