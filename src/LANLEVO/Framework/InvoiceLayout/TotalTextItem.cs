/*
 * Extends the text item for a total field. In preview, every page except the last shows a fixed
 * replacement string with its own font, colour and alignment, while the last page shows the normal
 * bound text. Init and SetDrawProperty keep the replacement draw font in step with the base draw
 * values. The property dialog edits both sets of settings together.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 合计页使用的文本项
    /// </summary>
    [Serializable]
    public class TotalTextItem : TextItem, IBoundItem
    {
        /// <summary>
        /// 总页数为1时，替代显示的固定字符串。
        /// </summary>
        private string _notTotalValue;

        /// <summary>
        /// 总页数为1时，替代显示的固定字符串的字体。
        /// </summary>
        private Font _notTotalFont;

        /// <summary>
        /// 总页数为1时，替代显示的固定字符串的颜色。
        /// </summary>
        private Color _notTotalColor;

        /// <summary>
        /// 总页数为1时，替代显示的固定字符串的水平对齐方式。
        /// </summary>
        private TextAlignment _notTotalAlign;

        /// <summary>
        /// 总页数为1时，替代显示的固定字符串的垂直对齐方式。
        /// </summary>
        private TextAlignment _notTotalAlignVertical;

        /// <summary>
        /// 总页数为1时，替代显示的固定字符串的字体。
        /// 用于客户端(绘画工具上使用)的绘画实际使用的字体。
        /// </summary>
        [NonSerialized]
        private Font _notTotalFontDraw;


        /// <summary>
        /// 总页数为1时，替代显示的固定字符串。
        /// </summary>
        public string NotTotalValue
        {
            get { return _notTotalValue; }

            // Stored as given, without the null-to-empty step or owner notification that the other
            // settings use.
            set { _notTotalValue = value; }
        }

        /// <summary>
        /// 总页数为1时，替代显示的固定字符串的字体。
        /// </summary>
        public Font NotTotalFont
        {
            get { return _notTotalFont; }

            set
            {
                // Same precondition as TextItem.Font: the constructor and Init keep _notTotalFont
                // non-null.
                if (!this._notTotalFont.Equals(value))
                {
                    this._notTotalFont = value;
                    // With no owner the draw font keeps the point size until SetDrawProperty
                    // recomputes it.
                    float zoom = 1.0f;
                    if (base.Owner != null)
                    {
                        // Owner.Zoom is a percentage. For example, 150 gives a factor of 1.5.
                        zoom = base.Owner.Zoom / 100.0f;
                    }
                    // A zero or negative factor leaves the previous draw font in place.
                    if (0 < zoom)
                    {
                        this._notTotalFontDraw = new Font(this._notTotalFont.FontFamily, this._notTotalFont.Size * zoom, this._notTotalFont.Style & (FontStyle.Bold | FontStyle.Italic));
                    }

                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 总页数为1时，替代显示的固定字符串的颜色。
        /// </summary>
        public Color NotTotalColor
        {
            get { return _notTotalColor; }

            set
            {
                if (!_notTotalColor.Equals(value))
                {
                    _notTotalColor = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 总页数为1时，替代显示的固定字符串的水平对齐方式。
        /// </summary>
        public TextAlignment NotTotalAlign
        {
            get { return _notTotalAlign; }

            set
            {
                if (_notTotalAlign != value)
                {
                    _notTotalAlign = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 总页数为1时，替代显示的固定字符串的垂直对齐方式。
        /// </summary>
        public TextAlignment NotTotalAlignVertical
        {
            get { return _notTotalAlignVertical; }

            set
            {
                if (_notTotalAlignVertical != value)
                {
                    _notTotalAlignVertical = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 用于客户端(绘画工具上使用)的绘画实际使用的字体。
        /// </summary>
        internal Font NotTotalFontDraw
        {
            get { return _notTotalFontDraw; }
        }


        /// <summary>
        /// 构造合计页使用的文本项。
        /// </summary>
        internal TotalTextItem()
            : this(null)
        {
        }

        /// <summary>
        /// 构造合计页使用的文本项。
        /// </summary>
        /// <param name="box">合计页使用的文本项所属的图形容器</param>
        internal TotalTextItem(LayoutBox box)
            : base(box, ItemType.TotalText)
        {
            // 设定默认值
            this._width = LayoutCommon.DefaultTextItemSizeWidth;
            this._height = LayoutCommon.DefaultTextItemSizeHeight;

            this._notTotalValue = string.Empty;
            this._notTotalFont = LayoutCommon.DefaultItemFont;
            this._notTotalFontDraw = LayoutCommon.DefaultItemFont;
            this._notTotalColor = Color.Black;
            // Vertical alignment is not set here, so it starts at the enum's default value.
            this._notTotalAlign = TextAlignment.LeftOrTop;
        }

        /// <summary>
        /// Mirrors the TextItem dialog with the replacement-text settings added. The picture
        /// options are not shown or copied.
        /// </summary>
        protected override DialogResult ShowItemPropertyDialogInner()
        {
            using (TotalTextItemSetting dlg = new TotalTextItemSetting())
            {
                dlg.IsNew = false;
                dlg.IsDataBinding = this.IsDataBinding;
                dlg.TextLocationX = this.Left;
                dlg.TextLocationY = this.Top;
                dlg.TextWidth = this.Width;
                dlg.TextHeight = this.Height;
                dlg.Culture = this.Culture;
                dlg.LineSpace = this.LineSpace;
                dlg.CharacterSpace = this.CharacterSpace;
                dlg.CharacterCount = this.CharacterCount;
                dlg.TextAlign = this.TextAlign;
                dlg.TextAlignVertical = this.TextAlignVertical;
                dlg.TextPreview = this.DisplayValue;
                dlg.TextColor = this.TextColor;
                dlg.ItemStyle = this.ItemStyle;
                dlg.ItemName = this.TextItemName;
                dlg.TextFormat = this.Format;
                dlg.TextFont = this.Font;
                dlg.Wrap = this.Wrap;
                dlg.DefaultValue = this.DefaultValue;
                dlg.NotTotalFont = this.NotTotalFont;
                dlg.NotTotalColor = this.NotTotalColor;
                dlg.NotTotalValue = this.NotTotalValue;
                dlg.NotTotalAlign = this.NotTotalAlign;
                dlg.NotTotalAlignVertical = this.NotTotalAlignVertical;

                DialogResult result = dlg.ShowDialog();
                if (DialogResult.OK == result)
                {
                    this.Left = dlg.TextLocationX;
                    this.Top = dlg.TextLocationY;
                    this.Width = dlg.TextWidth;
                    this.Height = dlg.TextHeight;
                    this.LineSpace = dlg.LineSpace;
                    this.CharacterSpace = dlg.CharacterSpace;
                    this.CharacterCount = dlg.CharacterCount;
                    this.Font = dlg.TextFont;
                    this.Wrap = dlg.Wrap;
                    this.TextAlign = dlg.TextAlign;
                    this.TextAlignVertical = dlg.TextAlignVertical;
                    this.TextColor = dlg.TextColor;
                    this.DisplayValue = dlg.TextPreview;
                    this.ItemStyle = dlg.ItemStyle;
                    this.TextItemName = dlg.ItemName;
                    this.Format = dlg.TextFormat;
                    this.Culture = dlg.Culture;
                    this.DefaultValue = dlg.DefaultValue;
                    // NotTotalValue is assigned without notification, so setting Dirty below is
                    // what records a change to it.
                    this.NotTotalFont = dlg.NotTotalFont;
                    this.NotTotalColor = dlg.NotTotalColor;
                    this.NotTotalValue = dlg.NotTotalValue;
                    this.NotTotalAlign = dlg.NotTotalAlign;
                    this.NotTotalAlignVertical = dlg.NotTotalAlignVertical;
                    
                    // Rebuilds the frame, then the draw values for both fonts.
                    this.ResetItemFrame();
                    this.SetDrawProperty();

                    base.Owner.Dirty = true;
                }

                return result;
            }
        }


        /// <summary>
        /// 通过合计页使用的文本项所属的容器图形和是否为图形作成新ID，初始化合计页使用的文本项。
        /// </summary>
        /// <param name="box">合计页使用的文本项所属的图形容器</param>
        /// <param name="isNewID">如果为True，作成新ID</param>
        /// <returns></returns>
        internal override bool Init(LayoutBox box, bool isNewID)
        {
            // The replacement draw font is non-serialized. It is restored here at unscaled size
            // before the base restores its own font and finishes initialization.
            if (null == this._notTotalFontDraw)
            {
                if (null == this._notTotalFont)
                {
                    this._notTotalFont = LayoutCommon.DefaultItemFont;
                    this._notTotalFontDraw = LayoutCommon.DefaultItemFont;
                }
                else
                {
                    this._notTotalFontDraw = new Font(this._notTotalFont.FontFamily, this._notTotalFont.Size, this._notTotalFont.Style & (FontStyle.Bold | FontStyle.Italic));
                }
            }

            return base.Init(box, isNewID);
        }


        /// <summary>
        /// 通过容器图形当前的缩放比例，设定当前文本项绘画属性。
        /// </summary>
        /// <returns>容器图形当前的缩放比例。</returns>
        internal override float SetDrawProperty()
        {
            // The base scales the main draw values first. The replacement font is then scaled by
            // the same factor and keeps its current draw style.
            float zoom = base.SetDrawProperty();

            if (0 < zoom)
            {
                this._notTotalFontDraw = new Font(this._notTotalFont.FontFamily, this._notTotalFont.Size * zoom, this._notTotalFontDraw.Style);
            }

            return zoom;
        }


        /// <summary>
        /// 通过容器图形当前的缩放比例、当前文本项坐标和区域计算客户端坐标。
        /// </summary>
        /// <returns>容器图形当前的缩放比例。</returns>
        internal override float SetRectangleF()
        {
            // Nothing extra to compute. The base recomputes the margin rectangle shared with this
            // item.
            return base.SetRectangleF();
        }


        /// <summary>
        /// 客户端重绘事件
        /// 绘出文本项。
        /// </summary>
        /// <param name="sender">此参数未使用。</param>
        /// <param name="e">事件参数。</param>
        protected override void OnPaint(Object sender, PaintEventArgs e)
        {
            // Only in preview, and only on a page that is not the last, does the fixed replacement
            // show. With no owner, in other modes, or on the last page, the bound text is drawn.
            if ((null != _owner) && (_owner.LayoutMode == LayoutMode.Preview)
                && (_owner.CurrentPageNum != _owner.TotalPageNum))
            {
                LayoutUtility.DrawText(e.Graphics, GraphicsUnit.Millimeter, this.RectangleFDraw, _marginRectangleFDraw,
                    this.NotTotalValue, this.NotTotalFontDraw, this.NotTotalColor,
                    this.LineSpaceDraw, this.CharacterSpaceDraw, this.CharacterCount, this.NotTotalAlign,
                    this.NotTotalAlignVertical, this.Wrap, this.Clip, base.Selected);
            }
            else
            {
                // The as-cast turns any non-string result, such as an Image, into null before
                // drawing. This path never draws images.
                string dataText = ResetTextValue(this.DataValue, this.BoundField.IsDataBound) as string;

                // Uses the base item's scaled font, spacing and alignment, with the same outer and
                // margin rectangles as TextItem.OnPaint.
                LayoutUtility.DrawText(e.Graphics, GraphicsUnit.Millimeter, this.RectangleFDraw, _marginRectangleFDraw,
                dataText, this.FontDraw, this.TextColor,
                this.LineSpaceDraw, this.CharacterSpaceDraw, this.CharacterCount, this.TextAlign,
                this.TextAlignVertical, this.Wrap, this.Clip, base.Selected);
            }
        }
    }
}
