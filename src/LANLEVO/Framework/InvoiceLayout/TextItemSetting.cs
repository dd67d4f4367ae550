/*
 * Backs a dialog that edits one text item of an invoice layout: position, size, spacing,
 * alignment, font, colour, wrapping, default value and display format. Callers set the public
 * properties before showing the form; most of them read and write the controls directly, while
 * alignment, format, culture, style and default value live in fields that TextItemSetting_Shown
 * pushes into the controls. Until that Shown handler finishes, _isInit makes the alignment,
 * character-count and font handlers return early, so seeding values cannot trigger cascades. A
 * positive characters-per-line count forces left alignment and a computed character spacing, and
 * justified (Evenness) alignment forces spacing and count to zero.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 文本项目设置。
    /// </summary>
    internal partial class TextItemSetting : Setting
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because InitializeDDL binds combos that it creates.
        /// The width and height setters run while _isInit is still true, so the width's
        /// ValueChanged handler does not recompute spacing yet.
        /// </summary>
        public TextItemSetting()
        {
            InitializeComponent();
            InitializeDDL();
            this.TextWidth = LayoutCommon.DefaultTextItemSizeWidth;
            this.TextHeight = LayoutCommon.DefaultTextItemSizeHeight; 
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Barcode items show the extra picture options in Shown; the format handler overwrites
        /// this field from the selected format row.
        /// </summary>
        private ItemStyle _itemStyle = ItemStyle.Text;
        private string _defaultValue = string.Empty;
        /// <summary>
        /// Holds the row's Format column for Date and Text items but its FormatName column for Sign
        /// items, matching how Shown looks the selection back up.
        /// </summary>
        private string _textFormat = string.Empty;
        private string _culture = string.Empty;

        private TextAlignment _textAlign;
        private TextAlignment _textAlignVertical;

        /// <summary>
        /// 是否初始化中。
        /// </summary>
        private bool _isInit = true;

        /// <summary>
        /// 是否为新建模式。
        /// </summary>
        private bool _isNew;

        /// <summary>
        /// 是否为DataBinding项目。
        /// </summary>
        private bool _isDataBinding;

        /// <summary>
        /// Private copies of the shared LayoutCommon tables, so the RowFilter set in Shown affects
        /// only this dialog's view.
        /// </summary>
        private DataTable _sysFormat;
        private DataTable _sysDefaultValue;

        #endregion

        /// <summary>
        /// 自动换行。
        /// </summary>
        public bool Wrap
        {
            get
            {
                return this.ckbWrap.Checked;
            }
            set
            {
                this.ckbWrap.Checked = value;
            }
        }

        /// <summary>
        /// 文本字体。
        /// </summary>
        public Font TextFont
        {
            // This is the preview box's font, so the font dialog and TextFont share one value, and
            // changing it fires txtPreview_FontChanged.
            get
            {
                return this.txtPreview.Font;
            }

            set
            {
                this.txtPreview.Font = value;
            }
        }

        /// <summary>
        /// 文本颜色。
        /// </summary>
        public Color TextColor
        {
            get
            {
                return this.txtPreview.ForeColor;
            }

            set
            {
                this.txtPreview.ForeColor = value;
            }
        }

        /// <summary>
        /// 示例。
        /// </summary>
        public string TextPreview
        {
            get
            {
                return this.txtPreview.Text;
            }
            set
            {
                this.txtPreview.Text = value;
            }
        }

        /// <summary>
        /// 水平对齐方式。
        /// </summary>
        public TextAlignment TextAlign
        {
            get
            {
                return this._textAlign;
            }
            set
            {
                // Only the field changes; the radio buttons and preview alignment follow this
                // value when Shown runs.
                if (this._textAlign != value)
                {
                    this._textAlign = value;
                }
            }
        }

        /// <summary>
        /// 垂直对齐方式。
        /// </summary>
        public TextAlignment TextAlignVertical
        {
            get
            {
                return this._textAlignVertical;
            }
            set
            {
                if (this._textAlignVertical != value)
                {
                    this._textAlignVertical = value;
                }
            }
        }

        /// <summary>
        /// 行距。
        /// </summary>
        public float LineSpace 
        {
            get
            {
                return Convert.ToSingle(this.numLineSpace.Value);
            }

            set
            {
                // NumericUpDown.Value throws for values outside Minimum..Maximum, so this setter
                // and the other numeric setters clamp first instead of failing.
                decimal d = Convert.ToDecimal(value);

                if (d < this.numLineSpace.Minimum)
                {
                    d = this.numLineSpace.Minimum;
                }
                else if (this.numLineSpace.Maximum < d)
                {
                    d = this.numLineSpace.Maximum;
                }

                this.numLineSpace.Value = d;
            }
        }

        /// <summary>
        /// 字符间隔。
        /// </summary>
        public float CharacterSpace
        {
            get
            {
                return Convert.ToSingle(this.numCharSpace.Value);
            }

            set
            {
                decimal d = Convert.ToDecimal(value);

                if (d < this.numCharSpace.Minimum)
                {
                    d = this.numCharSpace.Minimum;
                }
                else if (this.numCharSpace.Maximum < d)
                {
                    d = this.numCharSpace.Maximum;
                }

                this.numCharSpace.Value = d;
            }
        }

        /// <summary>
        /// Y坐标绝对位置。
        /// </summary>
        public float TextLocationY
        {
            get
            {
                return Convert.ToSingle(this.numLoctionY.Value);
            }

            set
            {
                decimal d = Convert.ToDecimal(value);

                if (d < this.numLoctionY.Minimum)
                {
                    d = this.numLoctionY.Minimum;
                }
                else if (this.numLoctionY.Maximum < d)
                {
                    d = this.numLoctionY.Maximum;
                }

                this.numLoctionY.Value = d;
            }
        }

        /// <summary>
        /// X坐标绝对位置。
        /// </summary>
        public float TextLocationX
        {
            get
            {
                return Convert.ToSingle(this.numLoctionX.Value);
            }

            set
            {
                decimal d = Convert.ToDecimal(value);

                if (d < this.numLoctionX.Minimum)
                {
                    d = this.numLoctionX.Minimum;
                }
                else if (this.numLoctionX.Maximum < d)
                {
                    d = this.numLoctionX.Maximum;
                }

                this.numLoctionX.Value = d;
            }
        }

        /// <summary>
        /// 宽。
        /// </summary>
        public float TextWidth
        {
            get
            {
                return Convert.ToSingle(this.numWidth.Value);
            }

            set
            {
                // Clamped to the designer range of 1 to 999.9 mm, so for example 0.5 becomes 1 and
                // 1200 becomes 999.9.
                decimal d = Convert.ToDecimal(value);

                if (d < this.numWidth.Minimum)
                {
                    d = this.numWidth.Minimum;
                }
                else if (this.numWidth.Maximum < d)
                {
                    d = this.numWidth.Maximum;
                }

                this.numWidth.Value = d;
            }
        }

        /// <summary>
        /// 高。
        /// </summary>
        public float TextHeight
        {
            get
            {
                return Convert.ToSingle(this.numHeight.Value);
            }

            set
            {
                decimal d = Convert.ToDecimal(value);

                if (d < this.numHeight.Minimum)
                {
                    d = this.numHeight.Minimum;
                }
                else if (this.numHeight.Maximum < d)
                {
                    d = this.numHeight.Maximum;
                }

                this.numHeight.Value = d;
            }
        }

        /// <summary>
        /// 单行文字数。
        /// </summary>
        public int CharacterCount
        {
            get
            {
                return Convert.ToInt32(this.numCharCount.Value);
            }

            set
            {
                // Count is clamped to 0..99, so 150 is stored as 99; zero means no fixed count.
                decimal d = Convert.ToDecimal(value);

                if (d < this.numCharCount.Minimum)
                {
                    d = this.numCharCount.Minimum;
                }
                else if (this.numCharCount.Maximum < d)
                {
                    d = this.numCharCount.Maximum;
                }

                this.numCharCount.Value = d;
            }
        }

        /// <summary>
        /// 初始值。
        /// </summary>
        public string DefaultValue
        {
            // Reads the combo's current text, while the setter only stores the value; Shown copies
            // that stored value into the combo only when editing an existing data-bound item.
            get
            {
                return this.ddlDefaultValue.Text;
            }
            set
            {
                this._defaultValue = value;
            }
        }

        /// <summary>
        /// 格式。
        /// </summary>
        public string TextFormat
        {
            get
            {
                return this._textFormat;
            }
            set
            {
                this._textFormat = value;
            }
        }

        public string Culture
        {
            get
            {
                return this._culture;
            }

            set
            {
                this._culture = value;
            }
        }

        public ItemStyle ItemStyle
        {
            get
            {
                return this._itemStyle;
            }
            set
            {
                this._itemStyle = value;
            }
        }

        /// <summary>
        /// 是否为新建模式。
        /// </summary>
        public bool IsNew
        {
            get
            {
                return this._isNew;
            }
            set
            {
                this._isNew = value;
            }
        }

        /// <summary>
        /// 是否DataBinding项目。
        /// </summary>
        public bool IsDataBinding
        {
            get
            {
                return this._isDataBinding;
            }
            set
            {
                // Unbound items cannot choose a default value or format, so both combos are
                // disabled together with the flag.
                this._isDataBinding = value;
                this.ddlDefaultValue.Enabled = value;
                this.ddlTextFormat.Enabled = value;
            }
        }

        /// <summary>
        /// 项目名称。
        /// </summary>
        public string ItemName
        {
            get
            {
                return this.txtItemName.Text;
            }
            set
            {
                this.txtItemName.Text = value;
            }
        }

        /// <summary>
        /// DropDownList初始化:初始值、格式。
        /// </summary>
        private void InitializeDDL()
        {
            // DataTable.Copy duplicates schema and rows, so filtering and selection here leave
            // LayoutCommon's tables untouched.
            this._sysFormat = LayoutCommon.SYSFormat.Copy();
            this._sysDefaultValue = LayoutCommon.SYSDefaultValue.Copy();

            this.ddlDefaultValue.DisplayMember = "InitialValueName";
            // Display and value are the same column, so the default value is handled purely as
            // display text.
            this.ddlDefaultValue.ValueMember = "InitialValueName";
            this.ddlDefaultValue.DataSource = this._sysDefaultValue;

            this.ddlTextFormat.DisplayMember = "FormatName";
            // FormatID is the key the Date lookup in Shown assigns to SelectedValue; Shown
            // switches this member for Sign and Text items.
            this.ddlTextFormat.ValueMember = "FormatID";
            this.ddlTextFormat.DataSource = this._sysFormat;
        }

        /// <summary>
        /// 筛选表达式中的字符串值转义。
        /// </summary>
        internal static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted DataTable filter literal,
            // for example O'Neil becomes O''Neil; null becomes an empty literal.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 显示完成。
        /// </summary>
        private void TextItemSetting_Shown(object sender, EventArgs e)
        {
            try
            {
                // Kept because the format selections below run the format handler, which resets
                // _itemStyle from the chosen row.
                ItemStyle itemStyle = this._itemStyle;
                if (this._itemStyle == ItemStyle.Barcode)
                {
                    // Checking chkPic runs chkPic_CheckedChanged, which enables the margin and
                    // fixed-ratio boxes shown alongside it.
                    this.chkPic.Checked = true;
                    this.chkM.Visible = true;
                    this.chkFixedRatio.Visible = true;
                }
                else
                {
                    this.chkPic.Checked = false;
                    this.chkM.Visible = false;
                    this.chkFixedRatio.Visible = false;
                }

                if (this._textAlign == TextAlignment.Evenness)
                {
                    // Justified text spreads characters across the width, so a fixed spacing or
                    // per-line count does not apply; the count handler returns early here because
                    // _isInit is still set.
                    this.numCharSpace.Enabled = false;
                    this.numCharSpace.Value = 0;

                    this.numCharCount.Enabled = false;
                    this.numCharCount.Value = 0;
                }
                else if (0 < this.numCharCount.Value)
                {
                    // A fixed count forces left alignment and a computed spacing. The radio
                    // handler returns early while _isInit is set, so _textAlign is set here.
                    this.rbtnLeft.Checked = true;
                    this._textAlign = TextAlignment.LeftOrTop;

                    this.grbTextAlignment.Enabled = false;

                    this.numCharSpace.Enabled = false;

                    // Spacing is derived from the box width, the count and the preview font, then
                    // clamped to the spacing box's range and cut to its one decimal place.
                    decimal d = LayoutCommon.EqualityChars(this.numWidth.Value, this.numCharCount.Value, this.txtPreview.Font);

                    if (d < this.numCharSpace.Minimum)
                    {
                        d = this.numCharSpace.Minimum;
                    }
                    else if (this.numCharSpace.Maximum < d)
                    {
                        d = this.numCharSpace.Maximum;
                    }

                    this.numCharSpace.Value =  LayoutCommon.Truncate(d, this.numCharSpace.DecimalPlaces);
                }

                // RowFilter acts on DefaultView, which is what the combo shows. Date items list
                // only rows with SignDispNo 0, and Sign items only rows with DateDispNo 0. A new
                // filter resets the combo's selection, and its handler would overwrite the style,
                // format and culture the lookup below matches on: they are kept across it.
                string textFormat = this._textFormat;
                string culture = this._culture;
                if (this._sysFormat != null)
                {
                    if (this._itemStyle == ItemStyle.Date)
                    {
                        this._sysFormat.DefaultView.RowFilter = "SignDispNo = 0";
                    }
                    else if (this._itemStyle == ItemStyle.Sign)
                    {
                        this._sysFormat.DefaultView.RowFilter = "DateDispNo = 0";
                    }
                    else
                    {
                        this._sysFormat.DefaultView.RowFilter = string.Empty;
                    }
                }
                this._itemStyle = itemStyle;
                this._textFormat = textFormat;
                this._culture = culture;

                // Skipped when a fixed count disabled the group above, because left alignment was
                // already forced there.
                if (this.grbTextAlignment.Enabled)
                {
                    switch (this._textAlign)
                    {
                        case TextAlignment.LeftOrTop:
                            this.rbtnLeft.Checked = true;
                            this.txtPreview.TextAlign = HorizontalAlignment.Left;
                            break;
                        case TextAlignment.RightOrBottom:
                            this.rbtnRight.Checked = true;
                            this.txtPreview.TextAlign = HorizontalAlignment.Right;
                            break;
                        case TextAlignment.Center:
                            this.rbtnCenter.Checked = true;
                            this.txtPreview.TextAlign = HorizontalAlignment.Center;
                            break;
                        case TextAlignment.Evenness:
                            this.rbtnEvenness.Checked = true;
                            this.txtPreview.TextAlign = HorizontalAlignment.Left;
                            break;
                    }
                }

                if (this.grbTextAlignmentV.Enabled)
                {
                    switch (this._textAlignVertical)
                    {
                        case TextAlignment.LeftOrTop:
                            this.rbtnTop.Checked = true;
                            break;
                        case TextAlignment.RightOrBottom:
                            this.rbtnBottom.Checked = true;
                            break;
                        case TextAlignment.Center:
                            this.rbtnCenterV.Checked = true;
                            break;
                        // Any unrecognised vertical value falls back to top alignment.
                        default:
                            this.rbtnTop.Checked = true;
                            break;
                    }
                }

                // New or unbound items start on the first format and first default value;
                // selecting index 0 runs the format handler, which derives style, format and
                // culture from that first row.
                if (this._isNew || !this._isDataBinding)
                {
                    if (this._sysFormat != null)
                    {
                        this.ddlTextFormat.SelectedIndex = 0;
                    }

                    if (this._sysDefaultValue != null)
                    {
                        this.ddlDefaultValue.SelectedIndex = 0;
                    }
                }
                else
                {
                    if (this._sysFormat != null)
                    {
                        if (this._itemStyle == ItemStyle.Date)
                        {
                            // Matches the stored format among date rows; an empty culture matches
                            // any row, otherwise the culture must match too, and the first
                            // matching row's FormatID becomes the selection.
                            DataRow[] drs =  this._sysFormat.Select(
                                string.Format("Format = '{0}' AND ('{1}' = '' OR Culture = '{1}') AND DateDispNo <> 0",
                                EscapeFilterValue(_textFormat),
                                EscapeFilterValue(_culture)));
                            if (drs != null && 0 < drs.Length)
                            {
                                this.ddlTextFormat.SelectedValue = drs[0]["FormatID"];
                            }
                        }
                        else if (this._itemStyle == ItemStyle.Sign)
                        {
                            // Sign items store FormatName as their format, so the combo is keyed
                            // on that column before selecting.
                            this.ddlTextFormat.ValueMember = "FormatName";
                            this.ddlTextFormat.SelectedValue = this._textFormat;
                        }
                        else
                        {
                            // Text items store the Format column, so the combo is keyed on it; if
                            // no row matches, the selection is left unchanged.
                            this.ddlTextFormat.ValueMember = "Format";
                            this.ddlTextFormat.SelectedValue = this._textFormat;
                        }
                    }

                    // The combo text is set directly, so a default value not among the listed rows
                    // still appears.
                    this.ddlDefaultValue.Text = this._defaultValue;
                }

                // Selecting a format above sets the style from its row; a barcode stays a barcode.
                if (itemStyle == ItemStyle.Barcode)
                {
                    this._itemStyle = itemStyle;
                }
            }
            finally
            {
                this._isInit = false;
            }
        }

        /// <summary>
        /// 选择颜色按钮。
        /// </summary>
        private void btnSelectColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current preview colour; cancelling leaves the colour
            // unchanged.
            this.colorDialog.Color = this.txtPreview.ForeColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtPreview.ForeColor = this.colorDialog.Color;
            }
        }

        /// <summary>
        /// 格式选择发生改变。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ddlTextFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first because only date rows carry a culture; Sign and Text selections end
            // with an empty culture.
            this._culture = string.Empty;

            DataRowView dr = this.ddlTextFormat.SelectedItem as DataRowView;

            if (dr != null)
            {
                // A row's DateDispNo is checked before its SignDispNo, so a row with both non-zero
                // counts as a date.
                if (Convert.ToInt32(dr["DateDispNo"]) != 0) //日期格式
                {
                    this._itemStyle = ItemStyle.Date;
                    this._textFormat = dr["Format"].ToString();
                    this._culture = dr["Culture"].ToString();
                }
                else if (Convert.ToInt32(dr["SignDispNo"]) != 0) //签订日格式
                {
                    this._itemStyle = ItemStyle.Sign;
                    this._textFormat = dr["FormatName"].ToString();
                }
                else
                {
                    this._itemStyle = ItemStyle.Text;
                    this._textFormat = dr["Format"].ToString();
                }
            }
            else if (this._itemStyle != ItemStyle.Barcode)
            {
                // With no selected row, non-barcode items become Other, while a barcode keeps its
                // style.
                this._itemStyle = ItemStyle.Other;
            }
        }

        /// <summary>
        /// Every radio button in both alignment groups uses this handler, and it fires for both the
        /// button being cleared and the one being checked, so it re-reads both groups each time.
        /// </summary>
        private void rbtnTextAlignment_CheckedChanged(object sender, EventArgs e)
        {
            if (this._isInit)
            {
                return;
            }

            if (this.rbtnLeft.Checked)
            {
                this.txtPreview.TextAlign = HorizontalAlignment.Left;
                this._textAlign = TextAlignment.LeftOrTop;
            }
            else if (this.rbtnRight.Checked)
            {
                this.txtPreview.TextAlign = HorizontalAlignment.Right;
                this._textAlign = TextAlignment.RightOrBottom;
            }
            else if (this.rbtnCenter.Checked)
            {
                this.txtPreview.TextAlign = HorizontalAlignment.Center;
                this._textAlign = TextAlignment.Center;
            }
            else
            {
                // No horizontal button checked other than justified remains, so the fallback
                // stores Evenness.
                this.txtPreview.TextAlign = HorizontalAlignment.Left;
                this._textAlign = TextAlignment.Evenness;
            }

            if (this.rbtnTop.Checked)
            {
                this._textAlignVertical = TextAlignment.LeftOrTop;
            }
            else if (this.rbtnBottom.Checked)
            {
                this._textAlignVertical = TextAlignment.RightOrBottom;
            }
            else if (this.rbtnCenterV.Checked)
            {
                this._textAlignVertical = TextAlignment.Center;
            }
            else
            {
                // Falls back to top when no vertical button is checked.
                this._textAlignVertical = TextAlignment.LeftOrTop;
            }

            if (this.rbtnEvenness.Checked)
            {
                this.numCharSpace.Enabled = false;
                this.numCharSpace.Value = 0;

                this.numCharCount.Enabled = false;
                // Zeroing the count runs numCharCount_ValueChanged if the value changed; it
                // re-enables the horizontal group but leaves spacing disabled because justified is
                // checked.
                this.numCharCount.Value = 0;
            }
            else
            {
                // Leaving justified makes spacing and count editable again.
                this.numCharSpace.Enabled = true;

                this.numCharCount.Enabled = true;
            }
        }

        /// <summary>
        /// The designer wires both the count box and the width box to this handler, because the
        /// computed spacing depends on both.
        /// </summary>
        private void numCharCount_ValueChanged(object sender, EventArgs e)
        {
            if (this._isInit)
            {
                return;
            }

            if (0 < this.numCharCount.Value)
            {
                // Checking left can run the radio handler, which re-enables the spacing box, so
                // spacing is disabled after this line, not before.
                this.rbtnLeft.Checked = true;

                this.grbTextAlignment.Enabled = false;

                this.numCharSpace.Enabled = false;

                // Example path: with the count above zero, a new width or count gives a new
                // spacing from EqualityChars, clamped and cut to one decimal place like the
                // setters.
                decimal d = LayoutCommon.EqualityChars(this.numWidth.Value, this.numCharCount.Value, this.txtPreview.Font);

                if (d < this.numCharSpace.Minimum)
                {
                    d = this.numCharSpace.Minimum;
                }
                else if (this.numCharSpace.Maximum < d)
                {
                    d = this.numCharSpace.Maximum;
                }
                this.numCharSpace.Value = LayoutCommon.Truncate(d , this.numCharSpace.DecimalPlaces);

            }
            else
            {
                // Count back to zero frees the alignment choice; spacing stays locked while
                // justified is checked.
                this.grbTextAlignment.Enabled = true;

                if (!this.rbtnEvenness.Checked)
                {
                    this.numCharSpace.Enabled = true;
                }
            }
        }

        private void txtPreview_FontChanged(object sender, EventArgs e)
        {
            if (this._isInit)
            {
                return;
            }

            // The font is an input to the spacing calculation, so a fixed count requires
            // recomputing it whenever the preview font changes.
            if (0 < this.numCharCount.Value)
            {
                decimal d = LayoutCommon.EqualityChars(this.numWidth.Value, this.numCharCount.Value, this.txtPreview.Font);

                if (d < this.numCharSpace.Minimum)
                {
                    d = this.numCharSpace.Minimum;
                }
                else if (this.numCharSpace.Maximum < d)
                {
                    d = this.numCharSpace.Maximum;
                }
                this.numCharSpace.Value = LayoutCommon.Truncate(d , this.numCharSpace.DecimalPlaces);
            }
        }

        /// <summary>
        /// 字体按钮。
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            this.fontDialog.Font = this.TextFont;
            if (this.fontDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting TextFont changes the preview font, which fires txtPreview_FontChanged
                // and refreshes the computed spacing.
                this.TextFont = this.fontDialog.Font;
            }
        }

        private void chkPic_CheckedChanged(object sender, EventArgs e)
        {
            // The margin and fixed-ratio options are editable only while chkPic is checked.
            this.chkM.Enabled = this.chkPic.Checked;
            this.chkFixedRatio.Enabled = this.chkPic.Checked;
        }
    }
}
