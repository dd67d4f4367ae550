/*
 * Draws a bordered data grid on a layout page and works out how many pages its data rows need.
 * Setters store the new value, recompute the page count when the value affects paging (title
 * flags, display row count, data table) and report the change to the owner. DrawGridItem clips and
 * fills the area, then calls DrawGridColumnItem to draw header and cell text or images and to
 * shrink the rectangle to the area used, then draws the grid lines over that area. Cell values
 * come from ResetTextValue, which in preview reads the table row chosen by GetRowIndexByPageNum
 * and lets the owner reformat it, falling back to FormatDataValue. SetTotalPageNum and
 * GetRowIndexByPageNum apply the same paging rule: the title row takes one display row on every
 * page, or only on page 1.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 表示一个网格的元素。
    /// </summary>
    [Serializable]
    public class GridItem : GraphicsItem
    {
        /// <summary>
        /// Column definitions in drawing order, left to right; the settings dialog can replace the
        /// whole collection.
        /// </summary>
        private GridItemColumnCollection _gridItemColumns;
        private string _gridDataMember;
        /// <summary>
        /// _rowsHeight is the unscaled row height; _rowsHeightDraw is recomputed as _rowsHeight *
        /// zoom on each draw and is shared by DrawGridItem and DrawGridColumnItem.
        /// </summary>
        private float _rowsHeight;
        private float _rowsHeightDraw;
        private bool _titleVisible = true;
        private bool _alwaysTitleVisible = true;
        /// <summary>
        /// Rows per page, counting the title row whenever the title is drawn on that page; it
        /// drives both the drawn row lines and the page count.
        /// </summary>
        private int _displayRowCount;
        /// <summary>
        /// These values are not serialized: after deserializing, the data table must be set again,
        /// and the indexes and page count keep their default zero until Init or a paging setter
        /// runs.
        /// </summary>
        [NonSerialized]
        private int _displayRowIndex;
        [NonSerialized]
        private int _printRowIndex;
        [NonSerialized]
        private int _totalPageNum;
        [NonSerialized]
        private DataTable _gridSource;

        /// <summary>
        /// 获取或者设置Grid的显示的数据内容源的DataMember。
        /// </summary>
        public string GridDataMember
        {
            get { return _gridDataMember; }
            set
            {
                if (_gridDataMember != value)
                {
                    _gridDataMember = value;
                    if (_owner != null)
                        _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                }
            }
        }

        /// <summary>
        /// 表示Gird是否显示标题。
        /// </summary>
        public bool TitleVisible
        {
            get { return _titleVisible; }
            set
            {
                if (_titleVisible != value)
                {
                    _titleVisible = value;
                    this.SetTotalPageNum(); //重新计算页号
                    if (_owner != null)
                        _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                }
            }
        }

        /// <summary>
        /// 表示是否总是显示Grid的标题。
        /// </summary>
        public bool AlwaysTitleVisible
        {
            get { return _alwaysTitleVisible; }
            set
            {
                if (_alwaysTitleVisible != value)
                {
                    _alwaysTitleVisible = value;
                    this.SetTotalPageNum(); //重新计算页号
                    if (_owner != null)
                        _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                }
            }
        }

        /// <summary>
        /// 获取或者设置Grid的行高度。
        /// </summary>
        public float RowsHeight
        {
            get { return _rowsHeight; }
            set
            {
                if (_rowsHeight != value)
                {
                    _rowsHeight = value;
                    if (_owner != null)
                        _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                }
            }
        }

        /// <summary>
        /// 获取或者设置Grid的显示的行数量。
        /// </summary>
        public int DisplayRowCount
        {
            get { return _displayRowCount; }
            set
            {
                if (_displayRowCount != value)
                {
                    _displayRowCount = value;
                    this.SetTotalPageNum(); //重新计算页号
                    if (_owner != null)
                        _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                }
            }
        }

        /// <summary>
        /// 表示显示数据内容起始的行索引。
        /// </summary>
        public int DisplayRowIndex
        {
            get { return _displayRowIndex; }
        }

        internal int PrintRowIndex
        {
            get { return _printRowIndex; }
        }

        /// <summary>
        /// 获取或者设置Gird的自定义列集合。
        /// </summary>
        public GridItemColumnCollection Columns
        {
            get { return _gridItemColumns; }
            internal set
            {
                if (_gridItemColumns != value)
                {
                    _gridItemColumns = value;
                    if (_owner != null)
                        _owner.SetItemChangedArgs(this, ItemChangeType.Modified, "Columns");
                }
            }
        }

        /// <summary>
        /// Setting a different table recomputes the page count, because the number of data rows
        /// decides how many pages the grid needs.
        /// </summary>
        public DataTable GridSource
        {
            get { return _gridSource; }
            set
            {
                if (_gridSource != value)
                {
                    _gridSource = value;
                    this.SetTotalPageNum(); //重新计算页号
                    if (_owner != null)
                        _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                }
            }
        }

        /// <summary>
        /// 获取或设置总页数。
        /// </summary>
        public int TotalPageNum
        {
            get { return _totalPageNum; }
            private set { _totalPageNum = value; }
        }

        /// <summary>
        /// 为<see cref="GridItem"/>类的新实例初始化。
        /// </summary>
        internal GridItem()
            : this(null)
        { }

        /// <summary>
        /// 为<see cref="GridItem"/>类的新实例初始化。
        /// </summary>
        /// <param name="box">布局框。</param>
        internal GridItem(LayoutBox box)
            : base(box, ItemType.Grid)
        {
            this._width = LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_WIDTH;
            this._height = LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_HEIGHT;
            // Both row indexes start at -1, the same value Init resets them to.
            this._displayRowIndex = -1;
            this._printRowIndex = -1;
            this._rowsHeight = LayoutCommon.DefaultTextItemSizeHeight;
            this._rowsHeightDraw = LayoutCommon.DefaultTextItemSizeHeight;
            this._gridItemColumns = new GridItemColumnCollection(this);
        }

        /// <summary>
        /// 显示元素属性的模态对话框。
        /// </summary>
        /// <returns></returns>
        protected override DialogResult ShowItemPropertyDialogInner()
        {
            using (GridItemSetting dlg = new GridItemSetting())
            {
                dlg.ShapeLocationX = this.Left;
                dlg.ShapeLocationY = this.Top;
                dlg.ShapeWidth = this.Width;
                dlg.ShapeHeight = this.Height;
                dlg.LineColor = this.LineColor;
                dlg.FillColor = this.FillColor;
                dlg.LineWidth = this.LineWidth;
                dlg.Transparent = this.Transparent;
                dlg.TitleVisible = this.TitleVisible;
                dlg.AlwaysTitleVisible = this.AlwaysTitleVisible;
                dlg.RowsHeight = this.RowsHeight;
                dlg.RowsCount = this.DisplayRowCount;
                // The dialog edits a copy of the columns, so cancelling leaves the live collection
                // untouched; on OK the copy replaces it only when the dialog reports a change.
                dlg.Columns = this.Columns.CopyTo();

                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.Left = dlg.ShapeLocationX;
                    this.Top = dlg.ShapeLocationY;
                    this.Width = dlg.ShapeWidth;
                    this.Height = dlg.ShapeHeight;
                    this.LineColor = dlg.LineColor;
                    this.FillColor = dlg.FillColor;
                    this.LineWidth = dlg.LineWidth;
                    this.Transparent = dlg.Transparent;
                    this.TitleVisible = dlg.TitleVisible;
                    this.AlwaysTitleVisible = dlg.AlwaysTitleVisible;
                    // Each setter that sees a changed value notifies the owner, and
                    // DisplayRowCount also recomputes the page count.
                    this.DisplayRowCount = dlg.RowsCount;
                    this.RowsHeight = dlg.RowsHeight;
                    if (dlg.ColumnsChanged)
                    {
                        // The copied collection is pointed back at this grid before it becomes the
                        // live collection.
                        dlg.Columns.GridItem = this;
                        this.Columns = dlg.Columns;
                    }

                    // The frame and draw-time properties are refreshed only after every dialog
                    // value has been applied, and the owner is then marked dirty.
                    this.ResetItemFrame();
                    this.SetDrawProperty();
                    this.Owner.Dirty = true;
                }
                return result;
            }
        }

        /// <summary>
        /// 初始化<see cref="GraphicsItem"/>。
        /// </summary>
        /// <param name="box">布局框。</param>
        /// <param name="isNewID">是否为新的ID。</param>
        /// <returns></returns>
        internal override bool Init(LayoutBox box, bool isNewID)
        {
            // The row indexes are reset before the base initialization runs, whatever its result.
            _displayRowIndex = -1;
            _printRowIndex = -1;
            bool result = base.Init(box, isNewID);
            // Only when the base initialization succeeds and a new ID was asked for does each
            // column also get a fresh ID from the box, just as the item itself does.
            if (result)
            {
                if (isNewID)//粘贴子子对象也要重新更新ID
                    foreach (GridItemColumn item in this._gridItemColumns)
                        item.ID = box.NewItemID;
            }
            return result;
        }

        /// <summary>
        /// 在屏幕客户区重绘元素。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnPaint(object sender, PaintEventArgs e)
        {
            //缩放比例
            float zoom = GetZoom();
            RectangleF rectangle = new RectangleF();
            rectangle.X = Left * zoom;
            rectangle.Y = Top * zoom;
            rectangle.Width = Width * zoom;
            rectangle.Height = Height * zoom;

            // Without an owner the grid draws as page 1, so a title row set for the first page
            // only still appears.
            int currentPageNum = _owner == null ? 1 : this._owner.CurrentPageNum;
            DrawGridItem(e.Graphics, rectangle, zoom, currentPageNum);
        }

        internal void DrawGridItem(Graphics graphics, RectangleF rectangle, float zoom, int pageNum)
        {
            // The container keeps the PageUnit and clip changes local to this drawing;
            // EndContainer restores the caller's graphics state.
            GraphicsContainer container = graphics.BeginContainer();
            graphics.PageUnit = GraphicsUnit.Millimeter;
            //遮罩绘制区域
            graphics.SetClip(rectangle, CombineMode.Intersect);
            //填充绘制区域
            if (!this._isTransparent && this._fillColor != Color.Transparent)
                using (SolidBrush brush = new SolidBrush(_fillColor))
                    graphics.FillRectangle(brush, rectangle);
            //本地行高
            _rowsHeightDraw = _rowsHeight * zoom;
            //本地线宽
            _lineWidthDraw = _lineWidth * zoom;
            //绘制网格列元素
            DrawGridColumnItem(graphics, zoom, pageNum, ref rectangle);
            //绘制边框线
            if (_lineWidthDraw > 0 && _lineColor != Color.Transparent && rectangle != RectangleF.Empty)
            {
                // By this point DrawGridColumnItem has shrunk the rectangle to the area its cells
                // used, so the lines follow the content instead of the item frame. Lines are
                // offset by half the line width so that they sit inside the edge.
                float offset = _lineWidthDraw / 2f;
                //TopLeft -> TopRight
                PointF pt1 = new PointF(rectangle.Left, rectangle.Top + offset);
                PointF pt2 = new PointF(rectangle.Right, pt1.Y);
                //绘制第1条横线
                LayoutUtility.DrawLine(graphics, GraphicsUnit.Millimeter, pt1, pt2, _lineColor, _lineWidthDraw);
                if (_displayRowCount > 0)
                {
                    for (int index = 0; index < _displayRowCount; index++)
                    {
                        if (_titleVisible && index == 0)
                        {
                            //定义为标题行但是没有显示
                            if (_alwaysTitleVisible || pageNum == 1)
                            {
                                //绘制第2条横线
                                pt1.Y += _rowsHeightDraw + _lineWidthDraw;
                            }
                            else
                            {
                                pt1.Y += _rowsHeightDraw + _lineWidthDraw;
                            }
                        }
                        else
                        {
                            //绘制第2条横线
                            pt1.Y += _rowsHeightDraw + _lineWidthDraw;
                        }
                        pt2.Y = pt1.Y;
                        LayoutUtility.DrawLine(graphics, GraphicsUnit.Millimeter, pt1, pt2, _lineColor, _lineWidthDraw);
                    }
                }
                else
                {
                    // When the row count is not positive, only a closing line along the bottom
                    // edge is drawn.
                    pt1.Y = rectangle.Bottom - offset;
                    pt2.Y = pt1.Y;
                    //绘制末尾横线
                    LayoutUtility.DrawLine(graphics, GraphicsUnit.Millimeter, pt1, pt2, _lineColor, _lineWidthDraw);
                }

                //Left -> Bottomleft
                pt1 = new PointF(rectangle.Left + offset, rectangle.Top);
                pt2 = new PointF(pt1.X, rectangle.Bottom);
                //绘制第1条竖线
                LayoutUtility.DrawLine(graphics, GraphicsUnit.Millimeter, pt1, pt2, _lineColor, _lineWidthDraw);
                // After the left edge line, one vertical line follows each column at its zoomed
                // width plus line width, the step used for cell left positions; each line runs the
                // full height of the shrunk rectangle.
                if (_gridItemColumns.Count > 0)
                {
                    for (int index = 0; index < _gridItemColumns.Count; index++)
                    {
                        //绘制第2条竖线
                        pt1.X += _gridItemColumns[index].Width * zoom + _lineWidthDraw;
                        pt2.X = pt1.X;
                        LayoutUtility.DrawLine(graphics, GraphicsUnit.Millimeter, pt1, pt2, _lineColor, _lineWidthDraw);
                    }
                }
                else
                {
                    pt1.X = rectangle.Right - offset;
                    pt2.X = pt1.X;
                    //绘制末尾竖线
                    LayoutUtility.DrawLine(graphics, GraphicsUnit.Millimeter, pt1, pt2, _lineColor, _lineWidthDraw);
                }

            }
            //绘制边框线（end）
            graphics.EndContainer(container);
        }

        /// <summary>
        /// Lays out cells left to right and top to bottom. Each column advances by its width and
        /// each row by its height, plus one line width in both directions, so that the grid lines
        /// fit between cells. On return, the ref rectangle is resized to the width of the first
        /// drawn row and the height of the rows drawn.
        /// </summary>
        private void DrawGridColumnItem(Graphics graphics, float zoom, int pageNum, ref RectangleF rectangle)
        {
            int rowIndex = 0;
            // With no columns or no display rows, nothing is drawn, and the Empty rectangle makes
            // the caller skip the border lines.
            if (_gridItemColumns.Count == 0 || _displayRowCount == 0)
            {
                rectangle = RectangleF.Empty;
                return;
            }
            float left = rectangle.Left + _lineWidthDraw;
            float top = rectangle.Top + _lineWidthDraw;
            // The pad is negative, so Inflate shrinks the text rectangle by the zoomed margin on
            // every side, while the layout rectangle loses one margin of height only. Example with
            // a 20 by 5 cell and a margin of 1: text area 18 by 3, layout area 20 by 4.
            float pad = 0F - LayoutConsts.TEXT_MARGIN * zoom;
            // totalWidth holds the absolute right edge reached by the first row drawn, header or
            // data, and becomes the rectangle width at the end.
            bool firstRowDrawn = false;//表示第一行已绘制
            float totalWidth = 0;
            foreach (GridItemColumn item in this._gridItemColumns)
            {
                // The draw-time fonts, widths and spacings are recomputed on every paint from the
                // unscaled values, so a change of zoom takes effect on the next draw. The previous
                // paint's fonts are released first.
                if (item.FontDraw != null)
                    item.FontDraw.Dispose();
                if (item.FontHeadDraw != null)
                    item.FontHeadDraw.Dispose();
                item.FontDraw = new Font(item.Font.FontFamily, item.Font.Size * zoom, item.Font.Style);
                item.WidthDraw = item.Width * zoom;
                item.CharacterSpaceDraw = item.CharacterSpace * zoom;
                item.LineSpaceDraw = item.LineSpace * zoom;
                item.FontHeadDraw = new Font(item.FontHead.FontFamily, item.FontHead.Size * zoom, item.FontHead.Style);
                item.CharacterSpaceHeadDraw = item.CharacterSpaceHead * zoom;
                item.LineSpaceHeadDraw = item.LineSpaceHead * zoom;
            }
            //显示标题
            if (this._titleVisible)
            {
                //定义为标题行但是没有显示
                if (this._alwaysTitleVisible || pageNum == 1)
                {
                    // The header row is drawn on every page when AlwaysTitleVisible is set,
                    // otherwise only on page 1. It uses row slot 0, so it counts against
                    // DisplayRowCount.
                    foreach (GridItemColumn item in this._gridItemColumns)
                    {
                        RectangleF layoutRect = new RectangleF();
                        layoutRect.X = left;
                        layoutRect.Y = top;
                        layoutRect.Width = item.WidthDraw;
                        layoutRect.Height = _rowsHeightDraw;
                        RectangleF textRect = layoutRect;
                        textRect.Inflate(pad, pad);
                        layoutRect.Height += pad;
                        LayoutUtility.DrawText(graphics, GraphicsUnit.Millimeter, layoutRect, textRect, item.HeaderText,
                            item.FontHeadDraw, item.TextColorHead, item.LineSpaceHeadDraw, item.CharacterSpaceHeadDraw,
                            item.CharacterCountHead, item.TextAlignHead, item.TextAlignVerticalHead, item.WrapHead, item.ClipHead, false);
                        left += item.WidthDraw + _lineWidthDraw;
                        // Columns that would start at or past the right edge are skipped; the clip
                        // already cuts the partly visible one.
                        if (left >= rectangle.Right)
                            break;
                    }
                    totalWidth = left;
                    firstRowDrawn = true;
                    top += _rowsHeightDraw + _lineWidthDraw;
                    rowIndex++;
                    // When the only display row is the title, the rectangle is sized to the header
                    // and no data rows are drawn.
                    if (this._displayRowCount == 1)//如果只有一行，并且这一行就是标题行，那么就只有标题行了
                    {
                        rectangle.Width = left - rectangle.Left;
                        rectangle.Height = top - rectangle.Top;
                        return;
                    }
                }
            }
            //显示数据
            int dataRowIndex = Math.Max(this.GetRowIndexByPageNum(pageNum), 0);
            // Data rows start at the index GetRowIndexByPageNum gives for this page, clamped to 0.
            // Example with five display rows and a title on every page: page 2 starts at data row
            // 4. Rows are drawn until the row count is reached or the next row would start below
            // the frame.
            if (top < rectangle.Bottom)
            {
                for (; rowIndex < _displayRowCount; rowIndex++)
                {
                    left = rectangle.Left + _lineWidthDraw;
                    foreach (GridItemColumn item in this._gridItemColumns)
                    {
                        // With a table but no row at this index, the first row still advances left
                        // column by column so that a width can be measured. Once a row has been
                        // drawn, the rest of the row is skipped. In both cases top still moves on,
                        // so blank rows keep their space and their lines.
                        if (this._gridSource != null)
                        {
                            if (this._gridSource.Rows.Count == 0 || dataRowIndex >= this._gridSource.Rows.Count)
                            {
                                if (firstRowDrawn) break;
                                left += item.WidthDraw + _lineWidthDraw;
                                continue;
                            }
                        }
                        RectangleF layoutRect = new RectangleF();
                        layoutRect.X = left;
                        layoutRect.Y = top;
                        layoutRect.Width = item.WidthDraw;
                        layoutRect.Height = _rowsHeightDraw;
                        RectangleF textRect = layoutRect;
                        textRect.Inflate(pad, pad);
                        layoutRect.Height += pad;
                        //Draw Grid
                        if (item.PicColumn)//图片列
                        {
                            // Image cells use the value from ResetTextValue; if it is not an
                            // Image, the cell is left empty.
                            Image image = ResetTextValue(dataRowIndex, item) as Image;
                            if (image != null)
                            {
                                // PicMargin places the image inside the margin-inset text area
                                // instead of the full cell.
                                RectangleF imageRect = item.PicMargin ? textRect : layoutRect;
                                //图片保持比率
                                if (item.FixedRatio)
                                {
                                    // Keeping the ratio fits the image to the limiting side and
                                    // centres it on the other. Example: a 200 by 100 image (ratio
                                    // 2) in a 20 by 5 cell (ratio 4) is drawn 10 by 5, with x
                                    // offset 5.
                                    float imageRatio = (float)image.Width / image.Height;
                                    float imageRectRatio = imageRect.Width / imageRect.Height;
                                    RectangleF resultRect = RectangleF.Empty;
                                    if (imageRatio > imageRectRatio)
                                    {
                                        resultRect.Width = imageRect.Width;
                                        resultRect.Height = imageRect.Width / imageRatio;
                                        resultRect.X = imageRect.X;
                                        resultRect.Y = (imageRect.Height - resultRect.Height) / 2 + imageRect.Y;
                                    }
                                    else
                                    {
                                        resultRect.Width = imageRect.Height * imageRatio;
                                        resultRect.Height = imageRect.Height;
                                        resultRect.X = (imageRect.Width - resultRect.Width) / 2 + imageRect.X;
                                        resultRect.Y = imageRect.Y;
                                    }
                                    imageRect = resultRect;
                                }
                                LayoutUtility.DrawImage(graphics, GraphicsUnit.Millimeter, imageRect, image);
                                // A MemoryStream in Tag marks an image that ResetTextValue decoded
                                // from bytes, so it is disposed here after drawing; images
                                // supplied by the owner are left alone.
                                if (image.Tag is MemoryStream)
                                    image.Dispose();
                            }
                        }
                        else
                        {
                            string textValue = this.ResetTextValue(dataRowIndex, item).ToString();
                            LayoutUtility.DrawText(graphics, GraphicsUnit.Millimeter, layoutRect, textRect, textValue,
                                item.FontDraw, item.TextColor, item.LineSpaceDraw, item.CharacterSpaceDraw,
                                item.CharacterCount, item.TextAlign, item.TextAlignVertical, item.Wrap, item.Clip, false);
                        }

                        left += item.WidthDraw + _lineWidthDraw;
                        if (left >= rectangle.Right)
                            break;
                    }
                    // Without a title row, the first data row fixes the measured width.
                    if (!firstRowDrawn)
                    {
                        totalWidth = left;
                        firstRowDrawn = true;
                    }
                    top += _rowsHeightDraw + _lineWidthDraw;
                    dataRowIndex++;
                    // Drawing stops once the next row would start at or below the bottom of the
                    // frame.
                    if (top >= rectangle.Bottom)
                        break;
                }
            }

            // The width of the first drawn row is used if there is one; otherwise the left
            // position reached by the last pass is used.
            rectangle.Width = (firstRowDrawn ? totalWidth : left) - rectangle.Left;
            rectangle.Height = top - rectangle.Top;
        }

        /// <summary>
        /// Returns null for a null or DBNull value. Date columns are formatted only when the
        /// value's string parses as a date; an unparsable value keeps its plain string.
        /// </summary>
        private string FormatDataValue(object dataValue, GridItemColumn gridColumn)
        {
            string strValue = null;
            if (dataValue != null && dataValue != DBNull.Value)
            {
                if (gridColumn.ItemStyle == ItemStyle.Date)
                {
                    strValue = dataValue.ToString();
                    DateTime dateValue;
                    if (DateTime.TryParse(strValue, out dateValue))
                    {
                        // Date format choice, in order: no format gives the default layout format;
                        // the Japanese culture constant uses its own culture object; a format
                        // containing the month abbreviation pattern is upper-cased, with or
                        // without a named culture; any other format uses the named culture or the
                        // current one.
                        if (String.IsNullOrEmpty(gridColumn.Format))
                        {
                            strValue = dateValue.ToString(LayoutConsts.DATETIME_FORMAT);
                        }
                        else if (LayoutConsts.CULTUREINFO_JP.Equals(gridColumn.Culture))
                        {
                            strValue = dateValue.ToString(gridColumn.Format, LayoutCommon.CultureInfoJP);
                        }
                        //月份缩写格式转换为大写
                        else if (gridColumn.Format.Contains(LayoutConsts.DATETIME_FORMAT_MMM))
                        {
                            if (String.IsNullOrEmpty(gridColumn.Culture))
                            {
                                strValue = dateValue.ToString(gridColumn.Format).ToUpper();
                            }
                            else
                            {
                                strValue = dateValue.ToString(gridColumn.Format, System.Globalization.CultureInfo.CreateSpecificCulture(gridColumn.Culture)).ToUpper();

                            }
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(gridColumn.Culture))
                            {
                                strValue = dateValue.ToString(gridColumn.Format);
                            }
                            else
                            {
                                strValue = dateValue.ToString(gridColumn.Format, System.Globalization.CultureInfo.CreateSpecificCulture(gridColumn.Culture));
                            }
                        }

                    }
                }
                //试算表不用反记号
                else if (gridColumn.ItemStyle == ItemStyle.Sign)
                {
                    // For Sign columns, a non-empty format string replaces the value's text
                    // entirely.
                    if (String.IsNullOrEmpty(gridColumn.Format))
                    {
                        strValue = dataValue.ToString();
                    }
                    else
                    {
                        strValue = gridColumn.Format;
                    }
                }
                else
                {
                    strValue = dataValue.ToString();
                }
            }
            return strValue;
        }
        //获取文本内容的真实值
        private object ResetTextValue(int index, GridItemColumn gridColumn)
        {
            // Value order: with no owner, the column's DisplayValue; in preview, the bound table
            // value; in any other mode, DisplayValue passed through the owner's formatting hook.
            if (_owner == null)
                return gridColumn.DisplayValue;

            if (_owner.LayoutMode == LayoutMode.Preview)
            {
                // Unbound columns show DisplayValue even in preview.
                if (gridColumn.IsDataBinding)
                {
                    // A missing column, an empty table or an index past the last row gives an
                    // empty string, which draws a blank cell.
                    if (_gridSource != null && _gridSource.Columns.Contains(gridColumn.DataPropertyName) &&
                        _gridSource.Rows.Count > 0 && index < _gridSource.Rows.Count)
                    {
                        //取出当前值
                        object dataValue = _gridSource.Rows[index][gridColumn.DataPropertyName];
                        //调用Owner的事件来获取自定义的值和格式
                        object customFormatValue = this.Owner.SetItemValueFormattingArgs(this, dataValue, gridColumn.Format);
                        // Picture columns accept an Image from the owner's hook, or raw bytes from
                        // the table; any other value is returned as it is and draws nothing.
                        if (gridColumn.PicColumn)//图片列
                        {
                            if (customFormatValue != null && customFormatValue is Image)
                                return customFormatValue;
                            // Picture columns accept an Image from the owner or raw bytes from the
                            // table, which are decoded into an Image. Its stream is kept in Tag,
                            // which tells the drawing code to dispose the image once drawn.
                            if (dataValue != null && dataValue is byte[])
                            {
                                MemoryStream ms = new MemoryStream(dataValue as byte[]);
                                Image image = Image.FromStream(ms);
                                image.Tag = ms;
                                return image;
                            }
                            return dataValue;
                        }
                        // For text columns the owner's custom value wins, then the formatted table
                        // value, then the column's DefaultValue when the cell is null or DBNull.
                        if (customFormatValue != null)
                            return customFormatValue.ToString();
                        if (dataValue != null && dataValue != DBNull.Value)
                            return FormatDataValue(dataValue, gridColumn);
                        return gridColumn.DefaultValue;
                    }
                    return "";
                }
                else
                {
                    return gridColumn.DisplayValue;
                }
            }

            //设计模式下获取显示内容的自定义格式
            object customValue = _owner.SetItemValueFormattingArgs(this, gridColumn.DisplayValue, gridColumn.Format);
            return customValue == null ? gridColumn.DisplayValue : customValue.ToString();
        }

        #region 内部方法
        /// <summary>
        /// Grids have no shape properties to scale, so this override does nothing.
        /// </summary>
        internal override void SetShapeProperty(float zoom) { }

        //设置总页数
        private void SetTotalPageNum()
        {
            // Every path ends by asking the owner to recompute its own page count.
            int rowCount = _displayRowCount;
            //不存在数据或是行数为0或是列数为0则当前页总是1
            if (_gridSource == null || _gridSource.Rows.Count == 0 || rowCount < 1)
            {
                _totalPageNum = 1;
                if (_owner != null)
                    _owner.SetTotalPageNum();
                return;
            }
            // With a title on every page, each page holds one data row fewer; with a title on page
            // 1 only, the title is counted as one extra row. Example with 12 data rows and 5
            // display rows: a title on every page gives 12/4 = 3 pages; a title on page 1 only
            // gives 13/5, rounded up to 3; no title gives 12/5, rounded up to 3.
            int gridRowCount = _gridSource.Rows.Count;
            //显示标题
            if (this._titleVisible)
            {
                //显示多页都是标题
                if (_alwaysTitleVisible)
                {
                    rowCount -= 1;
                }
                else
                {
                    //仅首页显示标题
                    gridRowCount += 1;
                }
            }

            //显示行数为1且每页都显示标题时没有数据行
            if (rowCount == 0)
            {
                _totalPageNum = 1;
                if (_owner != null)
                    _owner.SetTotalPageNum();
                return;
            }
            // Ceiling division: the quotient, plus one page when rows remain over.
            _totalPageNum = gridRowCount / rowCount + (gridRowCount % rowCount == 0 ? 0 : 1);
            if (_owner != null)
                _owner.SetTotalPageNum();
        }
        #endregion 内部方法

        /// <summary>
        /// 通过页号获取显示行开始索引
        /// </summary>
        /// <param name="pageNum">页号</param>
        /// <returns>显示行开始索引</returns>
        public int GetRowIndexByPageNum(int pageNum)
        {
            // Page 1, or any lower number, always starts at row 0.
            if (pageNum <= 1)
                return 0;
            // A page past the computed total returns pageNum times the row count. Example with 3
            // pages and 5 rows: page 4 gives 20.
            if (pageNum > _totalPageNum)
                return pageNum * _displayRowCount;
            if (this._titleVisible)
            {
                if (this._alwaysTitleVisible)
                {
                    // Each page shows DisplayRowCount - 1 data rows. Example with 5 display rows:
                    // page 3 starts at row 8.
                    return (pageNum - 1) * (_displayRowCount - 1);
                }
                else
                {
                    // Page 1 loses one slot to the title, and later pages show DisplayRowCount
                    // data rows. Example with 5 display rows: page 2 starts at row 4 and page 3 at
                    // row 9.
                    return (pageNum - 1) * _displayRowCount - 1;
                }
            }
            else
            {
                // With no title, every page shows DisplayRowCount data rows.
                return (pageNum - 1) * _displayRowCount;
            }
        }
    }
}
