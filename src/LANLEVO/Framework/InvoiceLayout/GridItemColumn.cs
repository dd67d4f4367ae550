/*
 * Holds the settings of one column in a grid layout item: body text style, a separate header
 * style, width, display order, data binding name, format, default value, picture options and
 * non-serialized draw-time values. Most public setters work the same way. A setter ignores a value
 * equal to the current one and stores a new one. When the column is attached to a GridItem that
 * has an Owner, the setter also calls Owner.SetItemChangedArgs with ItemChangeType.Modified so the
 * layout learns of the edit. DisplayIndex is the one setter that reaches across columns: it shifts
 * its neighbours through DisplayIndexInternal and then asks the collection to reorder. CopyTo
 * builds a detached copy with cloned fonts.
 */
using System;
using System.Drawing;
using System.ComponentModel;


namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 表格子项列
    /// </summary>
    [Serializable]
    public class GridItemColumn
    {
        #region 内部区域

        #region 属性区域

        /// <summary>
        /// Starts at -1 and can only be changed from inside the assembly, through the internal
        /// setter or CopyTo; changing it sends no change notification to the owner.
        /// </summary>
        private int _id = -1;
        /// <summary>
        /// 列ID(唯一标识)
        /// </summary>
        public int ID
        {
            get
            {
                return _id;
            }
            internal set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Internal state slot with a plain get and set; unlike the public style properties it
        /// never compares values or reports a change to the owner.
        /// </summary>
        private GridColumnState _columnState;
        internal GridColumnState ColumnState
        {
            get
            {
                return _columnState;
            }
            set
            {
                _columnState = value;
            }
        }

        /// <summary>
        /// Assigned by the constructor; the setter below stores any value, null included, without
        /// comparing it or notifying the owner.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// 列名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        private string _headerText = string.Empty;
        /// <summary>
        /// 列标题
        /// </summary>
        public string HeaderText
        {
            get
            {
                return _headerText;
            }
            set
            {
                // Uses string inequality by value, so assigning the same text twice raises only
                // one notification, and null and empty count as different values.
                if (_headerText != value)
                {
                    _headerText = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Starts at -1; the public constructor does not change it, so a position comes from
        /// DisplayIndexInternal, this setter or CopyTo.
        /// </summary>
        private int _displayIndex = -1;
        /// <summary>
        /// 显示顺序
        /// </summary>
        public int DisplayIndex
        {
            get
            {
                return _displayIndex;
            }
            // Moves this column within the order of its GridItem's columns. Columns between the
            // old and new index are shifted by one toward the vacated slot, so the indexes stay a
            // sequence without gaps. Setting the current value does nothing. Neighbours are
            // addressed as Columns[i], so the collection's positional indexer has to line up with
            // display indexes for the shift to reach the right columns.
            set
            {
                //将当前列置于指定值之前的索引位置。
                if (_displayIndex < value)
                {
                    //大于指定值的往前挪动位置
                    if (_gridItem != null)
                    {
                        // This writes through DisplayIndexInternal so the shifted columns do not
                        // rerun this setter. For example, moving index 1 to 3 decrements positions
                        // 2 and 3, then this column takes 3.
                        for (int i = _displayIndex + 1; i <= value; i++)
                        {
                            _gridItem.Columns[i].DisplayIndexInternal -= 1;
                        }

                        // This column's index is assigned after the loop and before
                        // UpdateColumnsOrder, so the collection reorders with every column already
                        // holding its final index.
                        _displayIndex = value;
                        _gridItem.Columns.UpdateColumnsOrder();
                        if (_gridItem.Owner != null)
                        {
                            _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                        }
                    }
                }
                else if (_displayIndex > value)
                {
                    if (_gridItem != null)
                    {
                        // Moving toward the front, for example from 3 to 1: the columns at 1 and 2
                        // are each pushed back by one, then this column takes 1. The loop stops
                        // before the old index, so this column itself is not incremented.
                        for (int i = value; i < _displayIndex; i++)
                        {
                            _gridItem.Columns[i].DisplayIndexInternal += 1;
                        }

                        _displayIndex = value;
                        _gridItem.Columns.UpdateColumnsOrder();
                        if (_gridItem.Owner != null)
                        {
                            _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raw access to the display index with no shifting, reordering or notification;
        /// DisplayIndex uses it to move neighbouring columns without re-entering its own setter.
        /// </summary>
        internal int DisplayIndexInternal
        {
            get
            {
                return _displayIndex;
            }
            set
            {
                _displayIndex = value;
            }
        }


        private float _width;
        /// <summary>
        /// 宽度
        /// </summary>
        public float Width
        {
            get
            {
                return _width;
            }
            set
            {
                // Exact float comparison: any difference, however small, counts as a change and
                // notifies the owner. The constructor starts the value at
                // LayoutCommon.DefaultTextItemSizeWidth.
                if (_width != value)
                {
                    _width = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Null after the public constructor, so IsDataBinding starts false until a non-empty name
        /// is assigned.
        /// </summary>
        private string _dataPropertyName;
        /// <summary>
        /// 属性列
        /// </summary>
        public string DataPropertyName
        {
            get
            {
                return _dataPropertyName;
            }
            set
            {
                if (!(value.Equals(_dataPropertyName)))
                {
                    _dataPropertyName = value;
                    // Keeps the flag in step with the name, so IsDataBinding is true exactly when
                    // a non-empty property name is set; for example "Amount" gives true and ""
                    // gives false.
                    _isDataBinding = !string.IsNullOrEmpty(_dataPropertyName);

                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        private bool _isDataBinding;

        /// <summary>
        /// Read-only view of the binding flag; the flag is changed only by the DataPropertyName
        /// setter and carried over by CopyTo.
        /// </summary>
        internal bool IsDataBinding
        {
            get
            {
                return _isDataBinding;
            }
        }

        private string _displayValue;
        /// <summary>
        /// 显示数值
        /// </summary>
        public string DisplayValue
        {
            get
            {
                return _displayValue;
            }
            set
            {
                // Null is folded into string.Empty before the comparison, so assigning null to a
                // column whose value is already empty counts as no change and sends no
                // notification.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (!value.Equals(_displayValue))
                {
                    _displayValue = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }


        private ItemStyle _itemStyle;
        /// <summary>
        /// 项目关键字
        /// </summary>
        public ItemStyle ItemStyle
        {
            set
            {
                // Compared with != against the stored style; the constructor defaults it to
                // ItemStyle.Other.
                if (value != _itemStyle)
                {
                    _itemStyle = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
            get
            {
                return _itemStyle;
            }
        }

        private string _format;
        /// <summary>
        /// 格式化
        /// </summary>
        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                // Same normalisation as DisplayValue: null becomes string.Empty, so a format set
                // through this property is never stored as null.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                if (!value.Equals(_format))
                {
                    _format = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Body font, set by the constructor to LayoutCommon.DefaultItemFont; the two flags beside
        /// it are refreshed from its Underline and Strikeout each time the font changes.
        /// </summary>
        private Font _font;
        private bool _isUnderline;
        private bool _isStrikeout;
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
                // Uses Font.Equals, which compares font attributes, so a different Font instance
                // with the same family, size and style is treated as the same value and is not
                // stored.
                if (!(_font.Equals(value)))
                {
                    _font = value;
                    _isUnderline = _font.Underline;
                    _isStrikeout = _font.Strikeout;

                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// _clip is kept as the inverse of _wrap: the Wrap setter sets it and the Clip getter
        /// recomputes it.
        /// </summary>
        private bool _wrap;
        private bool _clip;
        /// <summary>
        /// 是否自动折行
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
                    _clip = !_wrap;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 是否超出部分需要截取
        /// </summary>
        internal bool Clip
        {
            get
            {
                // Recomputed on every read, so Clip stays the inverse of Wrap even when _clip was
                // never written, as in a CopyTo copy, which does not copy _clip.
                _clip = !_wrap;
                return _clip;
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
                // Color.Equals compares the colour's name state as well as its ARGB value, so
                // Color.Black and Color.FromArgb(255, 0, 0, 0) are unequal, and switching between
                // them stores the new value and notifies.
                if (!(_textColor.Equals(value)))
                {
                    _textColor = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// The public constructor overrides this initializer with LeftOrTop, so new body cells
        /// start left or top aligned while header cells keep Center.
        /// </summary>
        private TextAlignment _textAlign = TextAlignment.Center;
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
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// No initializer and not set by the constructor, so the vertical alignment starts at the
        /// enum's default value.
        /// </summary>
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
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Also left at the enum's default value by the constructor; it is copied as is by CopyTo.
        /// </summary>
        private TextDirection _textDirection;
        /// <summary>
        /// 文字方向
        /// </summary>
        public TextDirection TextDirection
        {
            get
            {
                return _textDirection;
            }
            set
            {
                if (_textDirection != value)
                {
                    _textDirection = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Set to 0 by the constructor. The non-serialized CharacterSpaceDraw field is separate,
        /// and this setter does not update it.
        /// </summary>
        private float _characterSpace;
        /// <summary>
        /// 竖向文字 纵向间距
        /// </summary>
        public float CharacterSpace
        {
            get
            {
                return _characterSpace;
            }
            set
            {
                if (_characterSpace != value)
                {
                    _characterSpace = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Set to 0 by the constructor. LineSpaceDraw is a separate field that this setter leaves
        /// unchanged.
        /// </summary>
        private float _lineSpace;
        /// <summary>
        /// 竖向文字 横向间距
        /// </summary>
        public float LineSpace
        {
            get
            {
                return _lineSpace;
            }
            set
            {
                if (_lineSpace != value)
                {
                    _lineSpace = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Integer count with no range check: zero and negative values are stored as given, and
        /// only an actual change notifies.
        /// </summary>
        private int _characterCount;
        /// <summary>
        /// 竖向文字 单列字数
        /// </summary>
        public int CharacterCount
        {
            get
            {
                return _characterCount;
            }
            set
            {
                if (_characterCount != value)
                {
                    _characterCount = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }


        /// <summary>
        /// Header font and its underline and strikeout flags, parallel to _font and its flags for
        /// the body text.
        /// </summary>
        private Font _fontHead;
        private bool _isUnderlineHead;
        private bool _isStrikeoutHead;
        /// <summary>
        /// 字体
        /// </summary>
        public Font FontHead
        {
            get
            {
                // Lazy default: a column made by the private constructor has no header font. The
                // first read installs LayoutCommon.DefaultItemFont and with it resets the header
                // colour to black and the alignment to centre, overwriting any values already set
                // for those two.
                if (_fontHead == null)
                {
                    _fontHead = LayoutCommon.DefaultItemFont;

                    _textColorHead = System.Drawing.Color.Black;
                    _textAlignHead = TextAlignment.Center;
                }
                return _fontHead;
            }
            set
            {
                // Same fallback as the getter, so the Equals call below always has a font to
                // compare against.
                if (_fontHead == null)
                {
                    _fontHead = LayoutCommon.DefaultItemFont;

                    _textColorHead = System.Drawing.Color.Black;
                    _textAlignHead = TextAlignment.Center;
                }

                if (!(_fontHead.Equals(value)))
                {
                    _fontHead = value;
                    _isUnderlineHead = _fontHead.Underline;
                    _isStrikeoutHead = _fontHead.Strikeout;

                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Header counterpart of _wrap and _clip; ClipHead likewise derives the inverse of
        /// WrapHead.
        /// </summary>
        private bool _wrapHead;
        private bool _clipHead;
        /// <summary>
        /// 是否自动折行
        /// </summary>
        public bool WrapHead
        {
            get
            {
                return _wrapHead;
            }
            set
            {
                if (_wrapHead != value)
                {
                    _wrapHead = value;
                    _clipHead = !_wrapHead;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 是否超出部分需要截取
        /// </summary>
        internal bool ClipHead
        {
            get
            {
                // Derived from _wrapHead on each read, so a false WrapHead gives true here whether
                // or not _clipHead was ever assigned.
                _clipHead = !_wrapHead;
                return _clipHead;
            }
        }

        /// <summary>
        /// Black by default, both from the constructor and from the FontHead fallback.
        /// </summary>
        private Color _textColorHead;
        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color TextColorHead
        {
            get
            {
                return _textColorHead;
            }
            set
            {
                if (!(_textColorHead.Equals(value)))
                {
                    _textColorHead = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        private TextAlignment _textAlignHead = TextAlignment.Center;
        /// <summary>
        /// 对齐方式
        /// </summary>
        public TextAlignment TextAlignHead
        {
            get
            {
                return _textAlignHead;
            }
            set
            {
                if (_textAlignHead != value)
                {
                    _textAlignHead = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Not set by the constructor, so it starts at the enum's default value, like its body
        /// counterpart.
        /// </summary>
        private TextAlignment _textAlignVerticalHead;
        /// <summary>
        /// 竖向对齐方式
        /// </summary>
        public TextAlignment TextAlignVerticalHead
        {
            get
            {
                return _textAlignVerticalHead;
            }
            set
            {
                if (_textAlignVerticalHead != value)
                {
                    _textAlignVerticalHead = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        private TextDirection _textDirectionHead;
        /// <summary>
        /// 文字方向
        /// </summary>
        public TextDirection TextDirectionHead
        {
            get
            {
                return _textDirectionHead;
            }
            set
            {
                if (_textDirectionHead != value)
                {
                    _textDirectionHead = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// CharacterSpaceHead, LineSpaceHead and CharacterCountHead are zeroed by the constructor,
        /// and each notifies only on an actual change.
        /// </summary>
        private float _characterSpaceHead;
        /// <summary>
        /// 竖向文字 字体横向间距
        /// </summary>
        public float CharacterSpaceHead
        {
            get
            {
                return _characterSpaceHead;
            }
            set
            {
                if (_characterSpaceHead != value)
                {
                    _characterSpaceHead = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        private float _lineSpaceHead;
        /// <summary>
        /// 竖向文字 字体纵向间距
        /// </summary>
        public float LineSpaceHead
        {
            get
            {
                return _lineSpaceHead;
            }
            set
            {
                if (_lineSpaceHead != value)
                {
                    _lineSpaceHead = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        private int _characterCountHead;
        /// <summary>
        /// 竖向文字 单列字数
        /// </summary>
        public int CharacterCountHead
        {
            get
            {
                return _characterCountHead;
            }
            set
            {
                if (_characterCountHead != value)
                {
                    _characterCountHead = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        private string _defaultValue;
        /// <summary>
        /// 默认值,当编辑值定义赋值,未定义,设计界面使用
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                // The constructor stores string.Empty, so clearing the value later with null or ""
                // is treated as no change.
                if (!value.Equals(_defaultValue))
                {
                    _defaultValue = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }

            }
        }

        private string _culture;
        /// <summary>
        /// 文化信息
        /// </summary>
        public string Culture
        {
            get
            {
                return _culture;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                // _culture is null after the public constructor, so the first assignment, even of
                // null or "", counts as a change because "" does not equal null.
                if (!value.Equals(_culture))
                {
                    _culture = value;
                    if (_gridItem != null && _gridItem.Owner != null)
                    {
                        _gridItem.Owner.SetItemChangedArgs(_gridItem, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// Back-reference to the owning grid item, set internally when the column is attached.
        /// While it is null, the style setters store values without notifying anyone.
        /// </summary>
        private GridItem _gridItem;
        /// <summary>
        /// 所属表格子项
        /// </summary>
        public GridItem GridItem
        {
            get
            {
                return _gridItem;
            }
            internal set
            {
                _gridItem = value;
            }
        }

        /// <summary>
        /// The containing collection as recorded by the internal setter; DisplayIndex does not read
        /// it and goes through GridItem.Columns instead.
        /// </summary>
        private GridItemColumnCollection _gridColumns;
        /// <summary>
        /// 所属列集合
        /// </summary>
        public GridItemColumnCollection Columns
        {
            get
            {
                return _gridColumns;
            }
            internal set
            {
                _gridColumns = value;
            }
        }

        /// <summary>
        /// 图片打印离中间距
        /// </summary>
        public bool PicMargin { get; set; }
        /// <summary>
        /// 图片是否固定比例
        /// </summary>
        public bool FixedRatio { get; set; }



        #endregion

        #region 序列化属性区域

        #region 通用列内部属性

        /// <summary>
        /// 显示宽度
        /// </summary>
        [NonSerialized]
        public float WidthDraw;
        /// <summary>
        /// 主表字体绘制值
        /// </summary>
        [NonSerialized]
        public Font FontDraw;

        /// <summary>
        /// 竖向文字 字体横向间距 绘画值 1/7
        /// </summary>
        [NonSerialized]
        public float CharacterSpaceDraw;

        /// <summary>
        /// 竖向文字 字体纵向间距 绘画值 1/7
        /// </summary>
        [NonSerialized]
        public float LineSpaceDraw;

        /// <summary>
        /// 表头字体绘制值
        /// </summary>
        [NonSerialized]
        public Font FontHeadDraw;

        /// <summary>
        /// 竖向文字 字体横向间距 绘画值 1/7
        /// </summary>
        [NonSerialized]
        public float CharacterSpaceHeadDraw;

        /// <summary>
        /// 竖向文字 字体纵向间距 绘画值 1/7
        /// </summary>
        [NonSerialized]
        public float LineSpaceHeadDraw;

        #endregion


        /// <summary>
        /// 图片绘制列
        /// </summary>
        public bool PicColumn { get; set; }

        #endregion

        #endregion


        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public GridItemColumn(string name, string headerText)
        {
            _name = name;
            _headerText = headerText;
            // Header defaults are a font from LayoutCommon.DefaultItemFont, black text and centred
            // alignment, with vertical-text spacing at zero.
            _fontHead = LayoutCommon.DefaultItemFont;

            _textColorHead = System.Drawing.Color.Black;
            _textAlignHead = TextAlignment.Center;

            _characterSpaceHead = 0;
            _lineSpaceHead = 0;
            _characterCountHead = 0;

            // Body defaults are a font from LayoutCommon.DefaultItemFont, the default text item
            // width, empty display value, format and default value, black text and LeftOrTop
            // alignment. DataPropertyName, Culture and the draw-time fields are left unset.
            _font = LayoutCommon.DefaultItemFont;
            _width = LayoutCommon.DefaultTextItemSizeWidth;
            _displayValue = string.Empty;
            _format = string.Empty;
            _defaultValue = string.Empty;
            _textColor = System.Drawing.Color.Black;
            _textAlign = TextAlignment.LeftOrTop;

            _characterSpace = 0;
            _lineSpace = 0;
            _characterCount = 0;
            _itemStyle = Brisalin.LANLEVO.Framework.InvoiceLayout.ItemStyle.Other;
        }

        /// <summary>
        /// Leaves every field at its initializer or type default; CopyTo uses it and then assigns
        /// the fields itself.
        /// </summary>
        private GridItemColumn()
        {
        }

        #endregion


        #region 公共方法区域

        /// <summary>
        /// 复制列
        /// </summary>
        /// <returns>新列</returns>
        public virtual GridItemColumn CopyTo()
        {
            // Copies field by field rather than through the setters, so no change notifications
            // are raised and no neighbouring display indexes are shifted.
            GridItemColumn gridCol = new GridItemColumn();
            // The copy keeps the same ID and display index as the source column.
            gridCol._id = _id;
            gridCol._name = _name;
            gridCol._headerText = _headerText;
            gridCol._displayIndex = _displayIndex;
            gridCol._width = _width;
            gridCol._dataPropertyName = _dataPropertyName;
            gridCol._isDataBinding = _isDataBinding;
            // Both fonts are cloned, so the copy and the source do not share Font instances. This
            // needs _fontHead and _font to be non-null, which holds for a column from the public
            // constructor.
            gridCol._fontHead = (Font)_fontHead.Clone();
            gridCol._wrapHead = _wrapHead;
            gridCol._isUnderlineHead = _isUnderlineHead;
            gridCol._isStrikeoutHead = _isStrikeoutHead;
            gridCol._textColorHead = _textColorHead;
            gridCol._textAlignHead = _textAlignHead;
            gridCol._textAlignVerticalHead = _textAlignVerticalHead;
            gridCol._textDirectionHead = _textDirectionHead;
            gridCol._characterSpaceHead = _characterSpaceHead;
            gridCol._lineSpaceHead = _lineSpaceHead;
            gridCol._characterCountHead = _characterCountHead;
            gridCol._font = (Font)_font.Clone();
            gridCol._wrap = _wrap;
            gridCol._displayValue = _displayValue;
            gridCol._format = _format;
            gridCol._isUnderline = _isUnderline;
            gridCol._isStrikeout = _isStrikeout;
            gridCol._defaultValue = _defaultValue;
            gridCol._textColor = _textColor;
            gridCol._textAlign = _textAlign;
            gridCol._textAlignVertical = _textAlignVertical;
            gridCol._textDirection = _textDirection;
            gridCol._characterSpace = _characterSpace;
            gridCol._lineSpace = _lineSpace;
            gridCol._characterCount = _characterCount;
            // GridItem, Columns, ColumnState, the clip flags and the draw-time fields are not
            // copied, so the new column is detached and its setters stay silent until it is
            // attached.
            gridCol._itemStyle = _itemStyle;
            gridCol._culture = _culture;
            gridCol.PicMargin = PicMargin;
            gridCol.FixedRatio = FixedRatio;
            gridCol.PicColumn = PicColumn;

            return gridCol;
        }



        #endregion

    }
}
