/*
 * A layout item that prints a page-number caption built from a format string containing two
 * placeholder tokens. Setting Format also derives a design-time DisplayValue with both tokens
 * replaced by 1. In Preview mode the Text and PrintText getters substitute the owner's current or
 * print page number and its total page count. The model Font is kept apart from a zoomed draw
 * font: Init creates the draw font if it is missing, and the Font setter and SetDrawProperty
 * rebuild it at the owner's zoom. SetDrawProperty and SetRectangleF recompute an inner margin
 * rectangle used for painting.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 页码
    /// </summary>
    [Serializable]
    public class PageNumItem : LayoutItem
    {
        #region 属性区域

        /// <summary>
        /// Written only by the Format setter and the constructor; it has no setter of its own.
        /// </summary>
        private string _displayValue;
        /// <summary>
        /// 设计界面显示
        /// </summary>
        public string DisplayValue
        {
            get { return _displayValue; }
        }

        private string _format;
        /// <summary>
        /// 文字类型
        /// </summary>
        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                // The comparison runs after null is folded to empty, so null and "" are the same
                // format.
                if (!value.Equals(_format))
                {
                    _format = value;
                    if (string.IsNullOrEmpty(_format))
                    {
                        _displayValue = "";
                    }
                    else
                    {
                        // Both tokens become 1 for the design view; with the default format this
                        // gives "1/1".
                        _displayValue = _format.Replace("&[页码]", "1").Replace("&[总页数]", "1");
                    }

                    if (Owner != null)
                    {
                        Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        private Font _font;

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get
            {
                return _font;
            }
            set
            {
                // Font.Equals compares attributes, so assigning an equal font is ignored and the
                // draw font is not rebuilt.
                if (!(_font.Equals(value)))
                {
                    _font = value;

                    // Zoom is a percentage: an owner at 150 gives 1.5, so a 10pt font draws at
                    // 15pt. Without an owner the factor stays 1.
                    float zoom = 1;
                    if (Owner != null)
                    {
                        zoom = Owner.Zoom / 100f;
                    }
                    // If the factor is 0 or less, the previous draw font is kept.
                    if (0 < zoom)
                    {
                        // Only Bold and Italic carry into the draw font, so Bold with Underline
                        // becomes plain Bold when drawn.
                        _fontDraw = new Font(_font.FontFamily, _font.Size * zoom, _font.Style & (FontStyle.Bold | FontStyle.Italic));
                    }

                    if (Owner != null)
                    {
                        Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        private Color _textColor;
        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                // Color.Equals also compares the colour's name state, so a named colour and the
                // same ARGB value count as different.
                if (!(_textColor.Equals(value)))
                {
                    _textColor = value;
                    if (Owner != null)
                    {
                        Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        private TextAlignment _textAlign;
        /// <summary>
        /// 对齐方式
        /// </summary>
        public TextAlignment TextAlign
        {
            get
            {
                return _textAlign;
            }
            set
            {
                if (_textAlign != value)
                {
                    _textAlign = value;
                    if (Owner != null)
                    {
                        Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        private TextAlignment _textAlignVertical;
        /// <summary>
        /// 竖向对齐方式
        /// </summary>
        public TextAlignment TextAlignVertical
        {
            get
            {
                return _textAlignVertical;
            }
            set
            {
                if (_textAlignVertical != value)
                {
                    _textAlignVertical = value;
                    if (Owner != null)
                    {
                        Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        #endregion

        #region 序列化属性

        /// <summary>
        /// Not serialized, so a deserialized item has no draw font until Init rebuilds it.
        /// </summary>
        [NonSerialized]
        private Font _fontDraw;
        /// <summary>
        /// Read-only outside the class; only Init, the Font setter and SetDrawProperty replace it.
        /// </summary>
        internal Font FontDraw
        {
            get
            {
                return _fontDraw;
            }
        }

        /// <summary>
        /// 打印边距绘制矩形
        /// </summary>
        [NonSerialized]
        protected RectangleF _marginRectangleFDraw;

        #endregion


        #region 实例属性区域

        /// <summary>
        /// 用于打印的文字
        /// </summary>
        internal string Text
        {
            get
            {
                // Without an owner there is no layout mode or page count, so the design value is
                // returned.
                if (Owner == null)
                {
                    return _displayValue;
                }

                // Only Preview mode substitutes real numbers; every other mode shows the design
                // value.
                if (Owner.LayoutMode == LayoutMode.Preview)
                {
                    //描述为空直接返回
                    //空白处理
                    if (string.IsNullOrEmpty(_format))
                    {
                        return "";
                    }

                    // The first token takes CurrentPageNum and the second TotalPageNum; with the
                    // default format, page 3 of 5 reads "3/5".
                    return _format.Replace("&[页码]", Owner.CurrentPageNum.ToString()).Replace("&[总页数]",
                                                                                         Owner.TotalPageNum.ToString());
                }
                else
                {
                    return _displayValue;
                }
            }
        }

        /// <summary>
        /// 用于打印的文字
        /// </summary>
        internal string PrintText
        {
            get
            {
                if (Owner == null)
                {
                    return _displayValue;
                }

                if (Owner.LayoutMode == LayoutMode.Preview)
                {
                    //描述为空直接返回
                    //空白处理
                    if (string.IsNullOrEmpty(_format))
                    {
                        return "";
                    }

                    // Same as Text except that the first token takes PrintPageNum instead of
                    // CurrentPageNum.
                    return _format.Replace("&[页码]", Owner.PrintPageNum.ToString()).Replace("&[总页数]",
                                                                                         Owner.TotalPageNum.ToString());
                }
                else
                {
                    return _displayValue;
                }
            }
        }



        #endregion


        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        internal PageNumItem() : this(null)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="box">挂机盒子</param>
        internal PageNumItem(LayoutBox box)
            : base(box, ItemType.PageNum)
        {
            // Size starts at the default text item width and height.
            _width = LayoutCommon.DefaultTextItemSizeWidth;
            _height = LayoutCommon.DefaultTextItemSizeHeight;
            _displayValue = string.Empty;
            _format = string.Empty;
            _font = LayoutCommon.DefaultItemFont;
            _textColor = System.Drawing.Color.Black;

            // Replaces the empty values above with the default format and its matching design
            // text, the same "1/1" the Format setter would derive.
            _format = "&[页码]/&[总页数]";
            _displayValue = "1/1";
        }

        #endregion


        #region 密封方法区域

        /// <summary>
        /// 显示子项属性对话框
        /// </summary>
        /// <returns>是否需要更新布局数据</returns>
        protected override DialogResult ShowItemPropertyDialogInner()
        {
            // The using block disposes the dialog whether or not the user confirms.
            using (PageNumItemSetting dlg = new PageNumItemSetting())
            {
                dlg.TextLocationX = Left;
                dlg.TextLocationY = Top;
                dlg.TextWidth = Width;
                dlg.TextHeight = Height;
                dlg.TextAlign = TextAlign;
                dlg.TextAlignVertical = TextAlignVertical;
                dlg.TextColor = TextColor;
                dlg.TextFormat = Format;
                dlg.TextFont = Font;

                DialogResult dlgResult = dlg.ShowDialog();
                // Only an OK result writes values back, and each setter notifies the owner on its
                // own when its value differs. Cancel leaves the item unchanged and still returns
                // the result.
                if (dlgResult == DialogResult.OK)
                {
                    Left = dlg.TextLocationX;
                    Top = dlg.TextLocationY;
                    Width = dlg.TextWidth;
                    Height = dlg.TextHeight;
                    // Font is applied before SetDrawProperty below, which rebuilds the draw font
                    // from it at the current zoom.
                    Font = dlg.TextFont;
                    TextAlign = dlg.TextAlign;
                    TextAlignVertical = dlg.TextAlignVertical;
                    TextColor = dlg.TextColor;
                    Format = dlg.TextFormat;

                    // After all properties are applied, the frame and drawing geometry are rebuilt
                    // and the layout is marked dirty.
                    ResetItemFrame();
                    SetDrawProperty();
                    Owner.Dirty = true;
                }

                return dlgResult;
            }
        }

        #endregion


        #region 内部方法区域

        internal override bool Init(LayoutBox box, bool isNewID)
        {
            // A deserialized item arrives without a draw font, so one is built here at unscaled
            // size, keeping only Bold and Italic from the model font.
            if (_fontDraw == null)
            {
                if (_font == null)
                {
                    // Without a model font, both the model font and the draw font fall back to the
                    // default item font.
                    _font = LayoutCommon.DefaultItemFont;
                    _fontDraw = LayoutCommon.DefaultItemFont;
                }
                else
                {
                    _fontDraw = new Font(_font.FontFamily, _font.Size, _font.Style & (FontStyle.Bold | FontStyle.Italic));
                }
            }

            return base.Init(box, isNewID);
        }

        /// <summary>
        /// 设置显示变量
        /// </summary>
        /// <returns></returns>
        internal override float SetDrawProperty()
        {
            float zoom = base.SetDrawProperty();
            // The draw font is the model font scaled by zoom. For example, a 10pt font at zoom 2
            // draws at 20pt. It reuses the draw font's style, so _fontDraw must already exist,
            // which Init ensures.
            _fontDraw = new Font(_font.FontFamily, _font.Size * zoom, _fontDraw.Style);

            //打印边距,避免在lblID边框双线
            _marginRectangleFDraw = new RectangleF();
            // The text area is the item rectangle shrunk by TEXT_MARGIN on each side and then
            // scaled: Left 10 and Width 40 at zoom 2 give X = (10 + TEXT_MARGIN) * 2 and Width =
            // (40 - 2 * TEXT_MARGIN) * 2.
            _marginRectangleFDraw.X = (Left + LayoutConsts.TEXT_MARGIN) * zoom;
            _marginRectangleFDraw.Y = (Top + LayoutConsts.TEXT_MARGIN) * zoom;
            _marginRectangleFDraw.Width = (Width - LayoutConsts.TEXT_MARGIN - LayoutConsts.TEXT_MARGIN) * zoom;
            _marginRectangleFDraw.Height = (Height - LayoutConsts.TEXT_MARGIN - LayoutConsts.TEXT_MARGIN) * zoom;

            return zoom;
        }

        /// <summary>
        /// 设置矩形F,改变大小时用
        /// </summary>
        /// <returns></returns>
        internal override float SetRectangleF()
        {
            // Recomputes only the margin rectangle and leaves the draw font as it was; it uses the
            // same formulas as SetDrawProperty, so both paths produce the same text area.
            float zoom = base.SetRectangleF();

            //打印边距,避免在lblID边框双线
            _marginRectangleFDraw = new RectangleF();
            _marginRectangleFDraw.X = (Left + LayoutConsts.TEXT_MARGIN) * zoom;
            _marginRectangleFDraw.Y = (Top + LayoutConsts.TEXT_MARGIN) * zoom;
            _marginRectangleFDraw.Width = (Width - LayoutConsts.TEXT_MARGIN - LayoutConsts.TEXT_MARGIN) * zoom;
            _marginRectangleFDraw.Height = (Height - LayoutConsts.TEXT_MARGIN - LayoutConsts.TEXT_MARGIN) * zoom;
            return zoom;
        }

        /// <summary>
        /// 控件绘图响应函数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(object sender, PaintEventArgs e)
        {
            //绘字符串
            LayoutUtility.DrawText(e.Graphics, GraphicsUnit.Millimeter, RectangleFDraw, _marginRectangleFDraw, Text, _fontDraw, _textColor, 0, 0, 0, _textAlign, _textAlignVertical, false, false, Selected);
        }

        #endregion

    }
}
