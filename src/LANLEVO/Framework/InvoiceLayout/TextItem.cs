/*
 * Models one text item on an invoice layout. It stores the serialized text settings, derives
 * zoom-scaled draw values from them, and works out the string or image to paint. Each public
 * setter turns null strings into empty ones, ignores unchanged values, and reports
 * ItemChangeType.Modified to the owner when there is one. SetDrawProperty and SetRectangleF
 * convert the stored millimetre values into scaled draw fields. DrawTextItem reads those fields
 * after ResetTextValue has chosen what to show. Init rebuilds the draw font and clears binding
 * state; these fields are non-serialized and come back empty after deserialization.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 文本项
    /// </summary>
    [Serializable]
    public class TextItem : LayoutItem, IBoundItem
    {
        /// <summary>
        /// 文本项字符串数据源列名
        /// </summary>
        private string _dataMember;

        /// <summary>
        /// 文本显示字符串
        /// </summary>
        private string _displayValue;

        /// <summary>
        /// 文本项数据格式
        /// 可以是 TextDataFormatType or Type
        /// </summary>
        private object _formatType;

        /// <summary>
        /// 文本项数据格式化字符串或文本项数据格式化字符串的ID值
        /// </summary>
        private string _format;

        /// <summary>
        /// 文本显示字体
        /// </summary>
        private Font _font;

        /// <summary>
        /// 文本加下划线
        /// </summary>
        private bool _isUnderline;

        /// <summary>
        /// 文本加删除线
        /// </summary>
        private bool _isStrikeout;

        /// <summary>
        /// 文本项内容为多行时，在区域内显示的状态。
        /// </summary>
        private bool _wrap;

        /// <summary>
        /// 文本项内容超出区域时，剪切区域
        /// </summary>
        private bool _clip;

        /// <summary>
        /// 文本颜色
        /// </summary>
        private Color _textColor;

        /// <summary>
        /// 文本的水平对齐方式
        /// </summary>
        private TextAlignment _textAlign;

        /// <summary>
        /// 文本的垂直对齐方式
        /// </summary>
        private TextAlignment _textAlignVertical;

        /// <summary>
        /// 文本显示的字符间距
        /// </summary>
        private float _characterSpace;

        /// <summary>
        /// 换行时的行间距
        /// </summary>
        private float _lineSpace;

        /// <summary>
        /// 显示字符个数(为0时，不使用)
        /// </summary>
        private int _characterCount;

        /// <summary>
        /// 文本项数据源列为空时的默认值
        /// </summary>
        private string _defaultValue;

        /// <summary>
        /// 数据格式本地化标识(当_formatType=TextDataFormatType.DateTime时，使用)
        /// 留空为当前默认设置
        /// </summary>
        private string _culture;

        /// <summary>
        /// Generated name: "Free" followed by the item ID. The constructor, and Init when it makes
        /// a new ID, also copy it into _textItemName.
        /// </summary>
        private string _defaultItemName;
        private string _textItemName;

        /// <summary>
        /// 文本项样式(日期，签名，其它)
        /// </summary>      
        private ItemStyle _itemStyle;

        /// <summary>
        /// 价格单位
        /// </summary>
        private string _itemSample;//序列号（如：RMB￥ $ フ等）

        /// <summary>
        /// 把值转换位文本项(当数据源列值有效时，使用)
        /// </summary>
        [NonSerialized]
        private string _text;

        /// <summary>
        /// 用于打印图纸时，数据源列对应的数据。
        /// </summary>
        [NonSerialized]
        private object _dataValue;

        /// <summary>
        /// 用于打印的数据
        /// </summary>
        [NonSerialized]
        private object _printDataValue;

        /// <summary>
        /// 用于图纸数据绑定，数据源列对应的类
        /// </summary>
        [NonSerialized]
        private DataBoundField _boundField;

        /// <summary>
        /// 用于打印图纸数据绑定，数据源列对应的类
        /// </summary>
        [NonSerialized]
        private DataBoundField _printBoundField;

        /// <summary>
        /// 用于客户端(绘画工具上使用)的绘画实际使用的字体。
        /// </summary>
        [NonSerialized]
        private Font _fontDraw;

        /// <summary>
        /// 用于客户端(绘画工具上使用)的绘画行间距。
        /// </summary>
        [NonSerialized]
        private float _lineSpaceDraw;

        /// <summary>
        /// 用于客户端(绘画工具上使用)的绘画字符间距。
        /// </summary>
        [NonSerialized]
        private float _characterSpaceDraw;

        /// <summary>
        /// 用于客户端(绘画工具上使用)的绘画区域
        /// 该区域在实际区域上下左右各缩小0.5mm
        /// </summary>
        [NonSerialized]
        protected RectangleF _marginRectangleFDraw;

        /// <summary>
        /// The TravelDocItemID setter sets _isDataBinding from this value. A positive ID means
        /// bound; zero or a negative ID means not bound.
        /// </summary>
        private int _travelDocItemID;
        private int _itemRefClass;

        /// <summary>
        /// Kept in step with TravelDocItemID by that setter. It is also handed to the property
        /// dialog and can be set directly through IsDataBinding.
        /// </summary>
        private bool _isDataBinding;

        /// <summary>
        /// 文本项字符串数据源列名
        /// </summary>
        public string DataMember
        {
            get { return _dataMember; }

            set
            {
                // Null becomes empty, so the Equals call below always runs on a non-null string
                // and the stored name is never null.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                // Only a real change triggers the refresh and notification. Setting the same
                // column name twice does nothing.
                if (!value.Equals(this._dataMember))
                {
                    this._dataMember = value;
                    if (base.Owner != null)
                    {
                        // In preview mode the owner is first asked to refresh this item's binding,
                        // then the change is reported. In other modes only the change is reported.
                        if (base.Owner.LayoutMode == LayoutMode.Preview)
                        {
                            base.Owner.RefreshTextItemBound(this);
                        }

                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 文本显示字符串
        /// </summary>
        public string DisplayValue
        {
            get { return _displayValue; }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                // Same normalize, compare and notify steps as DataMember, but with no preview
                // refresh.
                if (!value.Equals(_displayValue))
                {
                    _displayValue = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 文本项数据格式
        /// </summary>
        public object FormatType
        {
            get
            {
                return _formatType;
            }
            set
            {
                // Unlike the string setters, this one accepts null and notifies on every
                // assignment, even when the value is unchanged.
                this._formatType = value;
                if (base.Owner != null)
                {
                    base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                }
            }
        }

        /// <summary>
        /// 文本项数据格式化字符串或文本项数据格式化字符串的ID值
        /// </summary>
        public string Format
        {
            get { return _format; }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (!value.Equals(_format))
                {
                    _format = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 文本显示字体
        /// </summary>
        public Font Font
        {
            get
            {
                return _font;
            }
            set
            {
                // Compares against the current font, which the constructor and Init keep non-null.
                // Assigning an equal font does nothing.
                if (!this._font.Equals(value))
                {
                    this._font = value;
                    // Underline and strikeout are saved in their own fields and masked out of the
                    // draw font, which keeps only Bold and Italic. For example, Bold|Underline
                    // gives a draw font that is Bold only.
                    this._isUnderline = this._font.Underline;
                    this._isStrikeout = this._font.Strikeout;
                    // The draw size is the point size times the factor from GetZoom. For example,
                    // a 10 pt font with factor 1.5 draws at 15 pt.
                    float zoom = base.GetZoom();
                    this._fontDraw = new Font(this._font.FontFamily, this._font.Size * zoom, this._font.Style & (FontStyle.Bold | FontStyle.Italic));
                    
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 文本项内容为多行时，在区域内显示的状态。
        /// </summary>
        public bool Wrap
        {
            get
            {
                return _wrap;
            }

            set
            {
                if (_wrap != value)
                {
                    _wrap = value;
                    // Clip is always the opposite of Wrap: wrapped text is not clipped, and
                    // unwrapped text is clipped to the area.
                    _clip = !_wrap;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 文本项内容超出区域时，剪切区域
        /// </summary>
        internal bool Clip
        {
            get
            {
                // Recomputed from _wrap on every read, so the stored _clip can never disagree with
                // Wrap, even after loading.
                _clip = !_wrap;
                return _clip;
            }
        }

        /// <summary>
        /// 文本颜色
        /// </summary>
        public Color TextColor
        {
            get
            {
                return _textColor;
            }

            set
            {
                if (!this._textColor.Equals(value))
                {
                    this._textColor = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 文本的水平对齐方式
        /// </summary>
        public TextAlignment TextAlign
        {
            get { return _textAlign; }

            set
            {
                if (_textAlign != value)
                {
                    _textAlign = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 文本的垂直对齐方式
        /// </summary>
        public TextAlignment TextAlignVertical
        {
            get { return _textAlignVertical; }
            set
            {
                if (_textAlignVertical != value)
                {
                    _textAlignVertical = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 文本显示的字符间距
        /// </summary>
        public float CharacterSpace
        {
            get { return _characterSpace; }

            set
            {
                // Only the stored value changes here. The scaled _characterSpaceDraw is updated by
                // SetDrawProperty or SetRectangleF.
                if (_characterSpace != value)
                {
                    _characterSpace = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 换行时的行间距(为0时，使用默认)
        /// </summary>
        public float LineSpace
        {
            get { return _lineSpace; }

            set
            {
                // Only the stored value changes here. _lineSpaceDraw is rescaled the next time
                // SetDrawProperty runs.
                if (_lineSpace != value)
                {
                    _lineSpace = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 显示字符个数(为0时，不使用)
        /// </summary>
        public int CharacterCount
        {
            get { return _characterCount; }
            set
            {
                // Zero means no fixed count. At 1 or more, SetDrawProperty and SetRectangleF leave
                // _characterSpaceDraw unchanged.
                if (_characterCount != value)
                {
                    _characterCount = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 文本项数据源列为空时的默认值
        /// </summary>
        public string DefaultValue
        {
            get { return _defaultValue; }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (!value.Equals(_defaultValue))
                {
                    _defaultValue = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 数据格式本地化标识(当_formatType=TextDataFormatType.DateTime时，使用)
        /// 留空为当前默认设置
        /// </summary>
        public string Culture
        {
            get { return _culture; }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                // An empty culture makes FormatDataValue format dates with the current thread
                // culture. A non-empty one is passed to CultureInfo.CreateSpecificCulture.
                if (!value.Equals(_culture))
                {
                    _culture = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 项目名称(供用户参考)
        /// </summary>
        public string TextItemName
        {
            get { return _textItemName; }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (!value.Equals(_textItemName))
                {
                    _textItemName = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 默认项目名称
        /// </summary>
        public string DefaultItemName
        {
            get { return _defaultItemName; }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (!value.Equals(_defaultItemName))
                {
                    _defaultItemName = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 用于订单显示。
        /// </summary>
        internal object DataValue
        {
            get { return _dataValue; }

            set
            {
                // Assigns when the reference differs or when Equals reports a difference. Data
                // values are runtime-only, so no change notification is raised.
                if ((value != _dataValue)
                    || ((value != null) && (!value.Equals(_dataValue))))
                {
                    _dataValue = value;
                }
            }
        }

        /// <summary>
        /// 用于打印的数据
        /// </summary>
        internal object PrintDataValue
        {
            get { return _printDataValue; }

            set
            {
                // Same assignment rule as DataValue, and likewise with no owner notification.
                if ((value != _printDataValue)
                    || ((value != null) && (!value.Equals(_printDataValue))))
                {
                    _printDataValue = value;
                }
            }
        }

        /// <summary>
        /// Setting this directly bypasses TravelDocItemID and does not notify the owner. The next
        /// TravelDocItemID assignment overwrites it.
        /// </summary>
        internal bool IsDataBinding
        {
            get { return _isDataBinding; }
            set { _isDataBinding = value; }
        }

        /// <summary>
        /// 用于订单绑定。
        /// </summary>
        internal DataBoundField BoundField
        {
            // OnPaint passes this value's IsDataBound to DrawTextItem. That flag decides whether
            // preview shows the bound value or an empty string.
            get { return _boundField; }

            set { _boundField = value; }
        }

        /// <summary>
        /// 用于打印绑定。
        /// </summary>
        internal DataBoundField PrintBoundField
        {
            get { return _printBoundField; }

            set { _printBoundField = value; }
        }

        /// <summary>
        /// 用于客户端(绘画工具上使用)的绘画实际使用的字体。
        /// </summary>
        internal Font FontDraw
        {
            // Written by the constructor, the Font setter, Init and SetDrawProperty. DrawTextItem
            // and TotalTextItem.OnPaint read it when drawing text.
            get { return _fontDraw; }
        }

        /// <summary>
        /// 用于客户端(绘画工具上使用)的绘画字符间距。
        /// </summary>
        internal float CharacterSpaceDraw
        {
            get { return _characterSpaceDraw; }
        }

        /// <summary>
        /// 用于客户端(绘画工具上使用)的绘画行间距。
        /// </summary>
        internal float LineSpaceDraw
        {
            get { return _lineSpaceDraw; }
        }

        public int TravelDocItemID
        {
            get { return _travelDocItemID; }
            set
            {
                if (this._travelDocItemID != value)
                {
                    _travelDocItemID = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
                // The binding flag is refreshed on every assignment, even when the ID is
                // unchanged. For example, 5 sets it to true; 0 or -1 sets it to false.
                if (0 < this._travelDocItemID)
                {
                    _isDataBinding = true;
                }
                else
                {
                    _isDataBinding = false;
                }
            }
        }

        public int ItemRefClass
        {
            get { return _itemRefClass; }
            set
            {
                if (value != this._itemRefClass)
                {
                    _itemRefClass = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        public ItemStyle ItemStyle
        {
            get { return _itemStyle; }
            set
            {
                if (value != this._itemStyle)
                {
                    _itemStyle = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        public string ItemSample
        {
            get { return _itemSample; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (!value.Equals(_itemSample))
                {
                    _itemSample = value;
                    if (base.Owner != null)
                    {
                        base.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// When set, ResetTextValue returns an Image for a bound byte array, and DrawTextItem draws
        /// images instead of text.
        /// </summary>
        public bool PicColumn { get; set; }
        /// <summary>
        /// Selects the image area in DrawTextItem. True uses the inner margin rectangle; false uses
        /// the full item rectangle.
        /// </summary>
        public bool PicMargin { get; set; }
        /// <summary>
        /// When set, DrawTextItem keeps the image's aspect ratio and centres it inside the chosen
        /// area instead of stretching it.
        /// </summary>
        public bool FixedRatio { get; set; }


        /// <summary>
        /// 构造文本项实例。
        /// </summary>
        internal TextItem()
            : this(null)
        {
        }

        /// <summary>
        /// 构造文本项实例。
        /// </summary>
        /// <param name="box">文本项所属的图形容器</param>
        internal TextItem(LayoutBox box)
            : this(box, ItemType.Text)
        {
        }

        /// <summary>
        /// 构造文本项实例。
        /// </summary>
        /// <param name="box">文本项所属的图形容器</param>
        /// <param name="itemType">项的类型</param>
        internal TextItem(LayoutBox box, ItemType itemType)
            : base(box, itemType)
        {
            // 设定默认值
            this._width = LayoutCommon.DefaultTextItemSizeWidth;
            this._height = LayoutCommon.DefaultTextItemSizeHeight;

            this._displayValue = string.Empty;
            this._format = string.Empty;
            this._defaultValue = string.Empty;

            this._font = LayoutCommon.DefaultItemFont;
            this._fontDraw = LayoutCommon.DefaultItemFont;

            this._textColor = Color.Black;
            this._textAlign = TextAlignment.LeftOrTop;
            this._characterSpace = 0.0f;
            this._lineSpace = 0.0f;
            this._characterCount = 0;
            _dataValue = null;

            this._text = string.Empty;
            _itemRefClass = 0;
            _itemStyle = ItemStyle.Other;

            _isDataBinding = false;
           
            // Both bindings start unbound with index -1. Init resets them the same way.
            this._boundField = default(DataBoundField);
            this._boundField.IsDataBound = false;
            this._boundField.BoundFieldIndex = -1;
            this._printBoundField = default(DataBoundField);
            this._printBoundField.IsDataBound = false;
            this._printBoundField.BoundFieldIndex = -1;
            
            // For example, an item whose base.ID is 12 gets the name "Free12". The user-visible
            // name starts out as this default.
            this._defaultItemName = "Free" + base.ID.ToString();
            this._textItemName = this._defaultItemName;
        }


        /// <summary>
        /// Turns a non-null bound value into text according to ItemStyle. Date values are parsed
        /// and reformatted. A Sign item shows its Format string instead of the value when a Format
        /// is set. Every other style uses ToString. Null and DBNull give null.
        /// </summary>
        private string FormatDataValue(object value)
        {
            string result = null;
            if (null != value && value != DBNull.Value)
            {
                // Parsing works from the value's string form, so both DateTime values and date
                // strings are accepted. If parsing fails, the plain string is returned unchanged.
                if (_itemStyle == ItemStyle.Date)
                {
                    result = value.ToString();
                    DateTime dateValue;
                    if (DateTime.TryParse(result, out dateValue))
                    {
                        // Branch order matters. An empty Format uses the fixed DATETIME_FORMAT.
                        // The Japanese culture check comes before the DATETIME_FORMAT_MMM check,
                        // so a Japanese format is never upper-cased.
                        if (string.IsNullOrEmpty(this._format))
                        {
                            result = dateValue.ToString(LayoutConsts.DATETIME_FORMAT);
                        }
                        else if (LayoutConsts.CULTUREINFO_JP.Equals(this._culture))
                        {
                            result = dateValue.ToString(this._format, LayoutCommon.CultureInfoJP);
                        }
                        else if (this._format.Contains(LayoutConsts.DATETIME_FORMAT_MMM))
                        {
                            // When the format contains DATETIME_FORMAT_MMM, the whole formatted
                            // result is upper-cased, with or without a culture.
                            if (string.IsNullOrEmpty(this._culture))
                            {
                                result = dateValue.ToString(this._format).ToUpper();
                            }
                            else
                            {
                                result = dateValue.ToString(this._format, System.Globalization.CultureInfo.CreateSpecificCulture(this._culture)).ToUpper();
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(this._culture))
                            {
                                result = dateValue.ToString(this._format);
                            }
                            else
                            {
                                result = dateValue.ToString(this._format, System.Globalization.CultureInfo.CreateSpecificCulture(this._culture));
                            }
                        }
                    }
                }
                else if (_itemStyle == ItemStyle.Sign)
                {
                    // A Sign item with a Format shows that fixed text for any non-null value. The
                    // value itself is ignored.
                    if (string.IsNullOrEmpty(this._format))
                    {
                        result = value.ToString();
                    }
                    else
                    {
                        result = this._format;
                    }
                }
                else
                {
                    result = value.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// 通过订单数据等信息，动态计算显示的值。
        /// </summary>
        internal object ResetTextValue(object value, bool isDataBound)
        {
            // With no owner there is no layout mode or formatting hook, so the stored DisplayValue
            // is returned.
            if (base.Owner == null)
            {
                return this._displayValue;
            }

            // Preview shows data from the bound column. Every other mode shows DisplayValue,
            // passed through the owner's formatting hook.
            if (base.Owner.LayoutMode == LayoutMode.Preview)
            {
                // With no DataMember the item is a fixed label, so it shows DisplayValue even in
                // preview.
                if (!string.IsNullOrEmpty(this._dataMember))
                {
                    // When the binding reports no data, the item shows an empty string, not
                    // DefaultValue.
                    if (isDataBound)
                    {
                        // The owner's formatting hook runs first. In text mode, a non-null result
                        // from it takes priority over FormatDataValue.
                        object formattedValue = base.Owner.SetItemValueFormattingArgs(this, value, this._format);

                        // Image mode returns an Image from the hook or from a byte array. Any
                        // other value is returned raw, and DrawTextItem then draws it as text.
                        if (PicColumn)
                        {
                            if (null != formattedValue && formattedValue is Image)
                            {
                                return formattedValue;
                            }
                            // Byte arrays are decoded as images. The stream stays open because the
                            // image needs its source stream while it is in use; it is kept in Tag,
                            // which tells DrawTextItem to dispose the image once drawn.
                            if (null != value && value is byte[])
                            {
                                var ms = new System.IO.MemoryStream(value as byte[]);
                                Image image = Image.FromStream(ms);
                                image.Tag = ms;
                                return image;
                            }
                            return value;
                        }
                        else
                        {
                            if (null != formattedValue)
                            {
                                return formattedValue.ToString();
                            }

                            // Text fallback order: hook result, then FormatDataValue for a real
                            // value, then DefaultValue for null or DBNull.
                            if (null != value && value != DBNull.Value)
                            {
                                return FormatDataValue(value);
                            }

                            return this._defaultValue;
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return this._displayValue;
                }
            }
            else
            {
                // Outside preview the hook receives DisplayValue instead of data, so the design
                // view can still show formatted text.
                object formattedValue = base.Owner.SetItemValueFormattingArgs(this, this._displayValue, this._format);
                if (null != formattedValue)
                {
                    return formattedValue.ToString();
                }
                else
                {
                    return this._displayValue;
                }
            }
        }


        /// <summary>
        /// 显示项属性对话框。
        /// </summary>
        /// <returns>对话框返回值。</returns>
        protected override DialogResult ShowItemPropertyDialogInner()
        {
            // The dialog is filled from the current properties. Only an OK result copies the
            // values back through the setters, and each setter notifies the owner if its value
            // changed.
            using (TextItemSetting dlg = new TextItemSetting())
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

                // The ratio and margin options start enabled only when PicColumn is already on as
                // the dialog opens.
                dlg.chkFixedRatio.Checked = FixedRatio;
                dlg.chkM.Checked = PicMargin;
                dlg.chkPic.Checked = PicColumn;
                dlg.chkFixedRatio.Enabled = PicColumn;
                dlg.chkM.Enabled = PicColumn;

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

                    // The picture flags are auto-properties, so assigning them raises no change
                    // notification. Setting Dirty below still marks the layout as changed.
                    FixedRatio = dlg.chkFixedRatio.Checked;
                    PicMargin = dlg.chkM.Checked;
                    PicColumn = dlg.chkPic.Checked;


                    // The frame is rebuilt first and the draw fields second. Setters such as
                    // LineSpace and CharacterSpace do not update their scaled copies themselves.
                    this.ResetItemFrame();
                    this.SetDrawProperty();

                    // Marks the owning layout as modified once, after all fields have been
                    // written.
                    base.Owner.Dirty = true;
                }

                return result;
            }
        }


        /// <summary>
        /// 通过文本项所属的容器图形和是否为图形作成新ID，初始化文本项。
        /// </summary>
        /// <param name="box">文本项所属的图形容器</param>
        /// <param name="isNewID">如果为True，作成新ID</param>
        /// <returns></returns>
        internal override bool Init(LayoutBox box, bool isNewID)
        {
            // _fontDraw is non-serialized, so after loading it is null. It is rebuilt from _font
            // at unscaled size, and SetDrawProperty applies the zoom.
            if (null == this._fontDraw)
            {
                if (null == this._font)
                {
                    this._font = LayoutCommon.DefaultItemFont;
                    this._fontDraw = LayoutCommon.DefaultItemFont;
                }
                else
                {
                    // Underline and Strikeout are removed from the draw style, as in the Font
                    // setter.
                    this._fontDraw = new Font(this._font.FontFamily, this._font.Size, this._font.Style & (FontStyle.Bold | FontStyle.Italic));
                }
            }
            // Both bindings are cleared on every Init, whether or not a new ID is made.
            this._boundField.IsDataBound = false;
            this._boundField.BoundFieldIndex = -1;
            this._printBoundField.IsDataBound = false;
            this._printBoundField.BoundFieldIndex = -1;
            bool result = base.Init(box, isNewID);

            // A new ID regenerates the default name and also overwrites any name the user gave in
            // TextItemName.
            if (isNewID)
            {
                this._defaultItemName = "Free" + base.ID.ToString();
                this._textItemName = this._defaultItemName;
            }

            return result;
        }


        /// <summary>
        /// 通过容器图形当前的缩放比例，设定当前文本项绘画属性。
        /// </summary>
        /// <returns>容器图形当前的缩放比例。</returns>
        internal override float SetDrawProperty()
        {
            // The base call sets the shared frame and returns the zoom factor that scales every
            // draw value below.
            float zoom = base.SetDrawProperty();

            // Keeps the current draw style, so the Bold/Italic mask carries over. For example, a 9
            // pt font at zoom 2 draws at 18 pt.
            this._fontDraw = new Font(this._font.FontFamily, this._font.Size * zoom, this._fontDraw.Style);

            this._lineSpaceDraw = this._lineSpace * zoom;

            // When CharacterCount is 1 or more, _characterSpaceDraw keeps its previous value.
            if (this._characterCount < 1)
            {
                this._characterSpaceDraw = this._characterSpace * zoom;
            }

            // The inner rectangle shrinks each side by TEXT_MARGIN before scaling. For example,
            // with Left 10, Width 40, a margin of 0.5 and zoom 2, X is 21 and the width is 78.
            this._marginRectangleFDraw = new RectangleF(
                (this.Left + LayoutConsts.TEXT_MARGIN) * zoom,
                (this.Top + LayoutConsts.TEXT_MARGIN) * zoom,
                (this.Width - LayoutConsts.TEXT_MARGIN - LayoutConsts.TEXT_MARGIN) * zoom,
                (this.Height - LayoutConsts.TEXT_MARGIN - LayoutConsts.TEXT_MARGIN) * zoom);

            return zoom;
        }


        /// <summary>
        /// 通过容器图形当前的缩放比例、当前文本项坐标和区域计算客户端坐标。
        /// </summary>
        /// <returns>容器图形当前的缩放比例。</returns>
        internal override float SetRectangleF()
        {
            // Recomputes only the position-dependent draw values. Unlike SetDrawProperty, it
            // leaves the draw font and line spacing as they are.
            float zoom = base.SetRectangleF();

            if (this._characterCount < 1)
            {
                this._characterSpaceDraw = _characterSpace * zoom;
            }

            // Same formula as in SetDrawProperty, so both paths leave _marginRectangleFDraw
            // matching the current frame and zoom.
            this._marginRectangleFDraw = new RectangleF(
                (this.Left + LayoutConsts.TEXT_MARGIN) * zoom,
                (this.Top + LayoutConsts.TEXT_MARGIN) * zoom,
                (this.Width - LayoutConsts.TEXT_MARGIN - LayoutConsts.TEXT_MARGIN) * zoom,
                (this.Height - LayoutConsts.TEXT_MARGIN - LayoutConsts.TEXT_MARGIN) * zoom);

            return zoom;
        }


        /// <summary>
        /// 客户端重绘事件
        /// 绘出文本项。
        /// </summary>
        /// <param name="sender">此参数未使用。</param>
        /// <param name="e">事件参数。</param>
        protected override void OnPaint(Object sender, PaintEventArgs e)
        {
            // Draws the on-screen value and binding. The full frame is the outer rectangle and the
            // margin rectangle is the inner one.
            DrawTextItem(_dataValue, _boundField, e.Graphics, this.RectangleFDraw, _marginRectangleFDraw);
        }

        /// <summary>
        /// 绘出文本项。
        /// </summary>
        internal void DrawTextItem(object value, DataBoundField dataBoundField, Graphics graphics, RectangleF rectangleM, RectangleF rectangle)
        {
            // A null result, such as a null raw value in image mode, draws nothing.
            object textValue = ResetTextValue(value, dataBoundField.IsDataBound);
            if (null == textValue)
            {
                return;
            }

            if (PicColumn && textValue is Image)
            {
                var img = textValue as Image;
                if (null != img)
                {
                    var imageRect = PicMargin ? rectangle : rectangleM;
                    if (FixedRatio)
                    {
                        // Fits the image inside the area at its own aspect ratio. For example, a
                        // 200x100 image (ratio 2) in a 40x40 area becomes 40x20, shifted down by
                        // 10.
                        var imageRatio = img.Width / (float)img.Height;
                        var imageRectRatio = imageRect.Width / imageRect.Height;
                        var resultRect = RectangleF.Empty;
                        // An image wider than the area fills the width and is centred vertically.
                        // Otherwise it fills the height and is centred horizontally.
                        if (imageRatio > imageRectRatio)
                        {
                            resultRect.Width = imageRect.Width;
                            resultRect.Height = imageRect.Width / imageRatio;
                            resultRect.X = imageRect.X;
                            resultRect.Y = ((imageRect.Height - resultRect.Height) / 2) + imageRect.Y;
                        }
                        else
                        {
                            resultRect.Width = imageRect.Height * imageRatio;
                            resultRect.Height = imageRect.Height;
                            resultRect.X = ((imageRect.Width - resultRect.Width) / 2) + imageRect.X;
                            resultRect.Y = imageRect.Y;
                        }

                        imageRect = resultRect;
                    }

                    LayoutUtility.DrawImage(graphics, System.Drawing.GraphicsUnit.Millimeter, imageRect, img);
                    // Only images decoded from byte arrays carry their MemoryStream in Tag, so
                    // only those are disposed after this draw. Images returned by the formatting
                    // hook are not disposed here.
                    if (img.Tag is System.IO.MemoryStream)
                    {
                        img.Dispose();
                    }
                }
            }
            else
            {
                // Text uses the scaled font and spacings, so SetDrawProperty must run after any
                // change to font size, spacing or zoom for the drawing to match.
                LayoutUtility.DrawText(graphics, System.Drawing.GraphicsUnit.Millimeter,
               rectangleM, rectangle, textValue.ToString(), this._fontDraw, this._textColor,
               this._lineSpaceDraw, this._characterSpaceDraw, this._characterCount,
               this._textAlign, this._textAlignVertical, this._wrap, this.Clip, this.Selected);
            }
        }
    }
}
