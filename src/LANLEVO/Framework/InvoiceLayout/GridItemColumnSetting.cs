/*
 * Runs a settings dialog for one grid column of an invoice layout. Header text and body text each
 * get their own font, color, alignment, line spacing, character spacing, per-line character count
 * and wrap setting; the column also gets a width, an initial value and a display format. Callers
 * set the public properties before showing the form: most of them read and write controls
 * directly, while alignments, style, format, culture and initial value wait in fields that
 * GridItemColumnSetting_Shown pushes onto the radio buttons and combo boxes. The _isInit flag
 * stays true until Shown finishes, so the alignment, count and font handlers ignore events raised
 * while values load. After that, a positive character count locks its side to left alignment and
 * derives its spacing, and picking a format reclassifies the column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Brisalin.LANLEVO.Framework.Controls;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    internal partial class GridItemColumnSetting : Setting
    {
        /// <summary>
        /// Column kind, rewritten by ddlTextFormat_SelectedIndexChanged whenever the format
        /// selection changes; Barcode is the one kind that an empty selection never replaces, and
        /// Shown restores it after its own selections.
        /// </summary>
        private ItemStyle _itemStyle= ItemStyle.Text;
        /// <summary>
        /// Initial value handed in by the caller; it reaches the combo only in Shown, and only for
        /// a column that is neither new nor unbound.
        /// </summary>
        private string _defaultValue= string.Empty;
        /// <summary>
        /// Format key matched against the format table in Shown: the Format column for date and
        /// text columns, FormatName for sign columns.
        /// </summary>
        private string _textFormat = string.Empty;
        /// <summary>
        /// Culture of the selected date format; it is emptied for every non-date selection, and an
        /// empty value matches any culture in the Shown lookup.
        /// </summary>
        private string _culture = string.Empty;
        /// <summary>
        /// Header and body alignments are plain fields: Shown copies them onto the radio buttons,
        /// and the radio handlers copy the user's choices back.
        /// </summary>
        private TextAlignment _textAlignHead;
        private TextAlignment _textAlignVerticalHead;
        private TextAlignment _textAlign;
        private TextAlignment _textAlignVertical;
        /// <summary>
        /// True from construction until Shown completes; while it is set, the alignment, count and
        /// font handlers return at once, so loading values triggers no recalculation.
        /// </summary>
        private bool _isInit = true;
        private bool _isNew;

        /// <summary>
        /// Private copies of the shared format and initial-value tables, so the row filter set in
        /// Shown and the combo bindings change only this dialog's data.
        /// </summary>
        private DataTable _sysFormat;
        private DataTable _sysDefaultValue;

        /// <summary>
        /// InitializeDDL must follow InitializeComponent because it binds the combos the designer
        /// creates. The default width then goes through TextWidth, so it is clamped to the width
        /// spinner's range.
        /// </summary>
        public GridItemColumnSetting()
        {
            InitializeComponent();
            InitializeDDL();

            this.TextWidth = LayoutCommon.DefaultTextItemSizeWidth;
        }

        /// <summary>
        /// Like most properties here, it reads and writes the control directly, so after the dialog
        /// closes the getter returns the user's edit.
        /// </summary>
        public Boolean WrapHead
        {
            get
            {
                return ckbWrapHead.Checked;
            }
            set
            {
                ckbWrapHead.Checked = value;
            }
        }

        /// <summary>
        /// The header font lives on the header text box; assigning a different font raises its
        /// FontChanged event, which recomputes header character spacing once _isInit is false.
        /// </summary>
        public Font TextFontHead
        {
            get
            {
                return txtHeaderText.Font;
            }
            set
            {
                txtHeaderText.Font = value;
            }
        }

        /// <summary>
        /// The header color is the header text box's ForeColor, which btnSelectColorHead_Click also
        /// changes.
        /// </summary>
        public Color TextColorHead
        {
            get
            {
                return txtHeaderText.ForeColor;
            }
            set
            {
                txtHeaderText.ForeColor = value;
            }
        }

        /// <summary>
        /// Only stored here; GridItemColumnSetting_Shown selects the matching radio button, and
        /// rbtnTextAlignmentHead_CheckedChanged writes later choices back.
        /// </summary>
        public TextAlignment TextAlignHead
        {
            get
            {
                return this._textAlignHead;
            }
            set
            {
                this._textAlignHead = value;
            }
        }

        /// <summary>
        /// Shown maps any value other than top, bottom or center onto the top button.
        /// </summary>
        public TextAlignment TextAlignVerticalHead
        {
            get
            {
                return this._textAlignVerticalHead;
            }
            set
            {
                if (this._textAlignVerticalHead != value)
                {
                    this._textAlignVerticalHead = value;                    
                }
            }
        }

        /// <summary>
        /// The setter clamps before assigning because NumericUpDown.Value throws
        /// ArgumentOutOfRangeException outside Minimum..Maximum. For example, with a range of
        /// -10..10 a value of 12.5 is stored as 10.
        /// </summary>
        public Single LineSpaceHead
        {
            get
            {
                return Convert.ToSingle(this.numLineSpaceHead.Value);
            }
            set
            {
                // Convert.ToDecimal throws OverflowException for NaN or infinity, so such input
                // fails here, before the clamp is reached.
                decimal dValue = Convert.ToDecimal(value);
                if(dValue < this.numLineSpaceHead.Minimum)
                {
                    dValue = this.numLineSpaceHead.Minimum;
                }
                else if(this.numLineSpaceHead.Maximum < dValue)
                {
                    dValue = this.numLineSpaceHead.Maximum;
                }
                this.numLineSpaceHead.Value = dValue;
            }
        }

        /// <summary>
        /// Same clamp as LineSpaceHead; while a header character count is positive, this value is
        /// overwritten by the derived spacing.
        /// </summary>
        public Single CharacterSpaceHead
        {
            get
            {
                return Convert.ToSingle(this.numCharSpaceHead.Value);
            }
            set
            {
                decimal dValue = Convert.ToDecimal(value);
                if (dValue < this.numCharSpaceHead.Minimum)
                {
                    dValue = this.numCharSpaceHead.Minimum;
                }
                else if (this.numCharSpaceHead.Maximum < dValue)
                {
                    dValue = this.numCharSpaceHead.Maximum;
                }
                this.numCharSpaceHead.Value = dValue;
            }
        }

        /// <summary>
        /// A positive count locks header alignment to left once the form is shown; zero leaves it
        /// free.
        /// </summary>
        public int CharacterCountHead
        {
            get
            {
                // Convert.ToInt32 on a decimal rounds to the nearest integer, but the spinner has
                // no decimal places, so the value is already whole.
                return Convert.ToInt32(this.numCharCountHead.Value);
            }
            set
            {
                decimal dValue = Convert.ToDecimal(value);
                if (dValue < this.numCharCountHead.Minimum)
                {
                    dValue = this.numCharCountHead.Minimum;
                }
                else if (this.numCharCountHead.Maximum < dValue)
                {
                    dValue = this.numCharCountHead.Maximum;
                }
                this.numCharCountHead.Value = dValue;
            }
        }

               /// <summary>
               /// The body-text properties that follow mirror the header ones, bound to ckbWrap,
               /// txtPreview and the body spinners in the same way.
               /// </summary>
               public Boolean Wrap
        {
            get
            {
                return ckbWrap.Checked;
            }
            set
            {
                ckbWrap.Checked = value;
            }
        }

        /// <summary>
        /// Setting a different font raises txtPreview's FontChanged, which re-derives body
        /// character spacing after initialization.
        /// </summary>
        public Font TextFont
        {
            get
            {
                return txtPreview.Font;
            }
            set
            {
                txtPreview.Font = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return txtPreview.ForeColor;
            }
            set
            {
                txtPreview.ForeColor = value;
            }
        }

        /// <summary>
        /// Sample text in the preview box, separate from the header text.
        /// </summary>
        public String TextPreview
        {
            get
            {
                return txtPreview.Text;
            }
            set
            {
                txtPreview.Text = value;
            }
        }

        public TextAlignment TextAlign
        {
            get
            {
                return this._textAlign;
            }
            set
            {
                this._textAlign = value;
            }
        }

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
        /// Clamped to numLineSpace's range, as in LineSpaceHead.
        /// </summary>
        public Single LineSpace
        {
            get
            {
                return Convert.ToSingle(this.numLineSpace.Value);
            }
            set
            {
                decimal dValue = Convert.ToDecimal(value);
                if (dValue < this.numLineSpace.Minimum)
                {
                    dValue = this.numLineSpace.Minimum;
                }
                else if (this.numLineSpace.Maximum < dValue)
                {
                    dValue = this.numLineSpace.Maximum;
                }
                this.numLineSpace.Value = dValue;
            }
        }

        /// <summary>
        /// Overwritten by the derived value while a body count is positive, since the spinner is
        /// then locked.
        /// </summary>
        public Single CharacterSpace
        {
            get
            {
                return Convert.ToSingle(this.numCharSpace.Value);
            }
            set
            {
                decimal dValue = Convert.ToDecimal(value);
                if (dValue < this.numCharSpace.Minimum)
                {
                    dValue = this.numCharSpace.Minimum;
                }
                else if (this.numCharSpace.Maximum < dValue)
                {
                    dValue = this.numCharSpace.Maximum;
                }
                this.numCharSpace.Value = dValue;
            }
        }
        
        /// <summary>
        /// Width shared by the header and body spacing calculations. A change raises
        /// numWidth.ValueChanged, which is wired to numCharCount_ValueChanged, so both spacings are
        /// re-derived. If Minimum is 1, a width of 0.5 is stored as 1.
        /// </summary>
        public Single TextWidth
        {
            get
            {
                return Convert.ToSingle(this.numWidth.Value);
            }
            set
            {
                decimal dValue = Convert.ToDecimal(value);
                if (dValue < this.numWidth.Minimum)
                {
                    dValue = this.numWidth.Minimum;
                }
                else if (this.numWidth.Maximum < dValue)
                {
                    dValue = this.numWidth.Maximum;
                }
                this.numWidth.Value = dValue;
            }
        }
               
        /// <summary>
        /// Clamped like the others. A value of zero leaves body alignment free; a positive value
        /// forces left alignment and a derived spacing.
        /// </summary>
        public int CharacterCount
        {
            get
            {
                return Convert.ToInt32(this.numCharCount.Value);
            }
            set
            {
                decimal dValue = Convert.ToDecimal(value);
                if (dValue < this.numCharCount.Minimum)
                {
                    dValue = this.numCharCount.Minimum;
                }
                else if (this.numCharCount.Maximum < dValue)
                {
                    dValue = this.numCharCount.Maximum;
                }
                this.numCharCount.Value = dValue;
            }
        }

        /// <summary>
        /// The getter reads whatever the combo shows. The setter only stores a pending value that
        /// Shown copies into the combo for bound, existing columns, so a value set after Shown is
        /// not displayed.
        /// </summary>
        public String DefaultValue
        {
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
        /// Null or empty input is ignored, and the previous format is kept.
        /// </summary>
        public String TextFormat
        {
            get
            {
                return this._textFormat;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._textFormat = value;
                }
            }
        }

        /// <summary>
        /// Set together with TextFormat for date columns; Shown matches rows against both.
        /// </summary>
        public String Culture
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

        /// <summary>
        /// Returns the style as last classified, which can differ from what the caller set once a
        /// format selection has fired.
        /// </summary>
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
        /// Together with IsDataBinding, decides in Shown whether the combos start at their first
        /// row or at the stored format and initial value.
        /// </summary>
        public Boolean IsNew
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
        /// Kept in a text box the designer leaves hidden, disabled and read-only, so the value
        /// passes through unchanged.
        /// </summary>
        public String ColName
        {
            get
            {
                return this.txtColName.Text;
            }
            set
            {
                this.txtColName.Text = value;
            }
        }

        public String HeaderText
        {
            get
            {
                return this.txtHeaderText.Text;
            }
            set
            {
                this.txtHeaderText.Text = value;
            }
        }

        /// <summary>
        /// The getter reports only the initial-value combo's Enabled state; the setter enables or
        /// disables both combos together.
        /// </summary>
        public Boolean IsDataBinding
        {
            get
            {
                return this.ddlDefaultValue.Enabled;
            }
            set
            {
                this.ddlDefaultValue.Enabled = value;
                this.ddlTextFormat.Enabled = value;
            }
        }

        /// <summary>
        /// Loads caller-set state into the controls in a fixed order: picture options, header and
        /// body character counts, the format filter, radio selections, then the combos. The finally
        /// block clears _isInit even if a step throws, so the handlers work afterwards.
        /// </summary>
        private void GridItemColumnSetting_Shown(object sender, EventArgs e)
        {
            try
            {
                // Only barcode columns show the two extra picture options, and chkPic is checked
                // for them so chkPic_CheckedChanged enables those options.
                if (this._itemStyle == ItemStyle.Barcode)
                {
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
                //初始化部分属性
                if (this._textAlignHead == TextAlignment.Evenness)
                {
                    // Evenness alignment has no fixed count or spacing, so both spinners are
                    // zeroed and locked; numCharCount_ValueChanged does not react because _isInit
                    // is still true.
                    this.numCharSpaceHead.Enabled = false;
                    this.numCharSpaceHead.Value = 0;
                    this.numCharCountHead.Enabled = false;
                    this.numCharCountHead.Value = 0;
                }
                else if (0 < this.numCharCountHead.Value)
                {
                    // A positive header count forces left alignment and locks the alignment group
                    // and the spacing spinner. The spacing is then computed by
                    // LayoutCommon.EqualityChars from column width, count and font; a result above
                    // Maximum becomes Maximum before being passed to LayoutCommon.Truncate with
                    // the spinner's DecimalPlaces.
                    this.rbtnLeftHead.Checked = true;
                    this._textAlignHead = TextAlignment.LeftOrTop;
                    this.grbTextAlignmentHead.Enabled = false;
                    this.numCharSpaceHead.Enabled = false;
                    Decimal dCharSpace = LayoutCommon.EqualityChars(this.numWidth.Value, this.numCharCountHead.Value, this.txtHeaderText.Font);
                    if (dCharSpace < this.numCharSpaceHead.Minimum)
                    {
                        dCharSpace = this.numCharSpaceHead.Minimum;
                    }
                    else if (this.numCharSpaceHead.Maximum < dCharSpace)
                    {
                        dCharSpace = this.numCharSpaceHead.Maximum;
                    }
                    this.numCharSpaceHead.Value = LayoutCommon.Truncate(dCharSpace, this.numCharSpaceHead.DecimalPlaces);
                }

                // The body side gets the same treatment, using txtPreview's font and the body
                // spinners.
                if (this._textAlign == TextAlignment.Evenness)
                {
                    this.numCharSpace.Enabled = false;
                    this.numCharSpace.Value = 0;
                    this.numCharCount.Enabled = false;
                    this.numCharCount.Value = 0;                    
                }
                else if (0 < this.numCharCount.Value)
                {
                    this.rbtnLeft.Checked = true;
                    this._textAlign = TextAlignment.LeftOrTop;
                    this.grbTextAlignment.Enabled = false;
                    this.numCharSpace.Enabled = false;
                    Decimal dCharSpace = LayoutCommon.EqualityChars(this.numWidth.Value, this.numCharCount.Value,this.txtPreview.Font);
                    if (dCharSpace < this.numCharSpace.Minimum)
                    {
                        dCharSpace = this.numCharSpace.Minimum;
                    }
                    else if (this.numCharSpace.Maximum < dCharSpace)
                    {
                        dCharSpace = this.numCharSpace.Maximum;
                    }
                    this.numCharSpace.Value = LayoutCommon.Truncate(dCharSpace,this.numCharSpace.DecimalPlaces);
                }

                //过滤日期格式和签名格式
                // A new filter resets the combo's selection, and its handler would overwrite the
                // style, format and culture the lookup below matches on: they are kept across it.
                ItemStyle itemStyle = this._itemStyle;
                string textFormat = this._textFormat;
                string culture = this._culture;
                // Date columns see only rows whose SignDispNo is 0, and sign columns only rows
                // whose DateDispNo is 0; every other style sees the whole table.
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

                //设置显示文本
                if (this.grbTextAlignmentHead.Enabled)
                {
                    // Radio handlers skip while _isInit is true, so both the radio button and the
                    // text box alignment are set explicitly here. A disabled group was already
                    // forced to left above.
                    switch (this._textAlignHead)
                    {
                        case TextAlignment.LeftOrTop:
                            this.rbtnLeftHead.Checked = true;
                            this.txtHeaderText.TextAlign = HorizontalAlignment.Left;
                            break;
                        case TextAlignment.RightOrBottom:
                            this.rbtnRightHead.Checked = true;
                            this.txtHeaderText.TextAlign = HorizontalAlignment.Right;
                            break;
                        case TextAlignment.Center:
                            this.rbtnCenterHead.Checked = true;
                            this.txtHeaderText.TextAlign = HorizontalAlignment.Center;
                            break;
                        // Evenness previews as left-aligned in the text box.
                        case TextAlignment.Evenness:
                            this.rbtnEvennessHead.Checked = true;
                            this.txtHeaderText.TextAlign = HorizontalAlignment.Left;
                            break;
                    }
                }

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

                if (this.grbTextAlignmentVHead.Enabled)
                {
                    // Any value outside the three vertical cases falls back to top.
                    switch (this._textAlignVerticalHead)
                    {
                        case TextAlignment.LeftOrTop:
                            this.rbtnTopHead.Checked = true;
                            break;
                        case TextAlignment.RightOrBottom:
                            this.rbtnBottomHead.Checked = true;
                            break;
                        case TextAlignment.Center:
                            this.rbtnCenterVHead.Checked = true;
                            break;
                        default:
                            this.rbtnTopHead.Checked = true;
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
                        default:
                            this.rbtnTop.Checked = true;
                            break;
                    }
                }

                // New or unbound columns start on the first row of each combo. Selecting the first
                // format row runs ddlTextFormat_SelectedIndexChanged, which classifies the column
                // from that row.
                if (this.IsNew || !this.IsDataBinding)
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
                        DataRow[] drs;

                        // Date formats are found by format text and culture, and the first
                        // matching row's FormatID becomes the selection because FormatID is the
                        // bound value member. An empty stored culture makes the culture test true
                        // for every row; when no row matches, the selection is not touched.
                        if (this._itemStyle == ItemStyle.Date)
                        {
                            // Both values go through TextItemSetting.EscapeFilterValue before
                            // being placed inside the quoted filter expression.
                            drs = this._sysFormat.Select(string.Format("Format = '{0}' AND ('{1}' = '' OR Culture = '{1}') AND DateDispNo <> 0", TextItemSetting.EscapeFilterValue(this._textFormat), TextItemSetting.EscapeFilterValue(this._culture)));
                            if (drs != null && 0 < drs.Length)
                            {
                                this.ddlTextFormat.SelectedValue = drs[0]["FormatID"];
                            }
                        }
                        else if (this._itemStyle == ItemStyle.Sign)
                        {
                            // Sign columns store FormatName, so the value member is switched to
                            // that column before selecting; the switch stays in effect for the
                            // rest of the dialog.
                            this.ddlTextFormat.ValueMember = "FormatName";
                            this.ddlTextFormat.SelectedValue = this._textFormat;
                        }
                        else
                        {
                            // Text columns store the Format column, so the value member is
                            // switched to Format for this lookup.
                            this.ddlTextFormat.ValueMember = "Format";
                            this.ddlTextFormat.SelectedValue = this._textFormat;
                        }
                    }

                    // The stored initial value is written as free text, so it shows even when no
                    // table row has that name.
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
        /// Seeds the shared color dialog with the current body color; only OK changes the preview
        /// color.
        /// </summary>
        private void btnSelectColor_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.txtPreview.ForeColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtPreview.ForeColor = this.colorDialog.Color;
            }
        }

        /// <summary>
        /// Header twin, seeded from and writing to the header text box.
        /// </summary>
        private void btnSelectColorHead_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.txtHeaderText.ForeColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtHeaderText.ForeColor = this.colorDialog.Color;
            }
        }

        /// <summary>
        /// Runs on every format selection change, including those caused by binding, filtering and
        /// Shown, and is not gated by _isInit. It rewrites style, format and culture from the
        /// selected row.
        /// </summary>
        private void ddlTextFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Culture is cleared first, so only a date row leaves one set.
            this._culture = string.Empty;
            //判断选择的是什么类型（日期，文本，签名）
            DataRowView drv = this.ddlTextFormat.SelectedItem as DataRowView;
            if (drv != null)
            {
                // A non-zero DateDispNo is checked before SignDispNo. For example, a row with
                // DateDispNo 2 and SignDispNo 0 yields Date with that row's Format and Culture.
                if (Convert.ToInt32(drv["DateDispNo"]) != 0)
                {
                    this._itemStyle = ItemStyle.Date;
                    this._textFormat = drv["Format"].ToString();
                    this._culture = drv["Culture"].ToString();
                }
                else if (Convert.ToInt32(drv["SignDispNo"]) != 0)
                {
                    this._itemStyle = ItemStyle.Sign;
                    this._textFormat = drv["FormatName"].ToString();
                }
                else
                {
                    this._itemStyle = ItemStyle.Text;
                    this._textFormat = drv["Format"].ToString();                    
                }
            }
            else
            {
                // No selected row, such as after a filter empties the list, makes the column
                // Other, except that a barcode column keeps its style.
                if (this._itemStyle != ItemStyle.Barcode)
                {
                    this._itemStyle = ItemStyle.Other;
                }
            }
        }

        /// <summary>
        /// Shared by all seven body radio buttons, horizontal and vertical. A RadioButton raises
        /// CheckedChanged both for the button losing the check and for the one gaining it, so the
        /// handler rebuilds both alignments from the whole group rather than from the sender;
        /// running twice gives the same result.
        /// </summary>
        private void rbtnTextAlignment_CheckedChanged(object sender, EventArgs e)
        {
            if (_isInit) { return;}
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
                // Fallback when no vertical button is checked.
                this._textAlignVertical = TextAlignment.LeftOrTop;
            }

            // Zeroing the count raises numCharCount_ValueChanged, which with a count of 0
            // re-enables the alignment group but leaves spacing locked because Evenness is
            // checked.
            if (this.rbtnEvenness.Checked)
            {
                this.numCharSpace.Enabled = false;
                this.numCharSpace.Value = 0;
                this.numCharCount.Enabled = false;
                this.numCharCount.Value = 0;
            }
            else
            {
                this.numCharSpace.Enabled = true;
                this.numCharCount.Enabled = true;
            }
        }

        /// <summary>
        /// Header twin of rbtnTextAlignment_CheckedChanged, working on the header radios, text box
        /// and spinners.
        /// </summary>
        private void rbtnTextAlignmentHead_CheckedChanged(object sender, EventArgs e)
        {
            if (_isInit) { return; }
            if (this.rbtnLeftHead.Checked)
            {
                this.txtHeaderText.TextAlign = HorizontalAlignment.Left;
                this._textAlignHead = TextAlignment.LeftOrTop;
            }
            else if (this.rbtnRightHead.Checked)
            {
                this.txtHeaderText.TextAlign = HorizontalAlignment.Right;
                this._textAlignHead = TextAlignment.RightOrBottom;
            }
            else if (this.rbtnCenterHead.Checked)
            {
                this.txtHeaderText.TextAlign = HorizontalAlignment.Center;
                this._textAlignHead = TextAlignment.Center;
            }
            else
            {
                this.txtHeaderText.TextAlign = HorizontalAlignment.Left;
                this._textAlignHead = TextAlignment.Evenness;
            }

            if (this.rbtnTopHead.Checked)
            {
                this._textAlignVerticalHead = TextAlignment.LeftOrTop;
            }
            else if (this.rbtnBottomHead.Checked)
            {
                this._textAlignVerticalHead = TextAlignment.RightOrBottom;
            }
            else if (this.rbtnCenterVHead.Checked)
            {
                this._textAlignVerticalHead = TextAlignment.Center;
            }
            else
            {
                this._textAlignVerticalHead = TextAlignment.LeftOrTop;
            }

            if (this.rbtnEvennessHead.Checked)
            {
                this.numCharSpaceHead.Enabled = false;
                this.numCharSpaceHead.Value = 0;
                this.numCharCountHead.Enabled = false;
                this.numCharCountHead.Value = 0;
            }
            else
            {
                this.numCharSpaceHead.Enabled = true;
                this.numCharCountHead.Enabled = true;
            }
           
        }

        /// <summary>
        /// Wired to both count spinners and the width spinner, so a change in any of them
        /// re-derives body and header state together; each side is decided by its own count.
        /// </summary>
        private void numCharCount_ValueChanged(object sender, EventArgs e)
        {
            if (_isInit) { return;}
            if (0 < this.numCharCount.Value)
            {
                // Checking Left first matters: it can raise rbtnTextAlignment_CheckedChanged,
                // which re-enables the spacing spinner, so the spinner is disabled only
                // afterwards.
                this.rbtnLeft.Checked = true;
                this.grbTextAlignment.Enabled = false;
                this.numCharSpace.Enabled = false;
                Decimal dCharSpace = LayoutCommon.EqualityChars(this.numWidth.Value, this.numCharCount.Value, this.txtPreview.Font);
                if (dCharSpace < this.numCharSpace.Minimum)
                {
                    dCharSpace = this.numCharSpace.Minimum;
                }
                else if (this.numCharSpace.Maximum < dCharSpace)
                {
                    dCharSpace = this.numCharSpace.Maximum;
                }
                this.numCharSpace.Value = LayoutCommon.Truncate(dCharSpace, this.numCharSpace.DecimalPlaces);
            }
            else
            {
                // A count of 0 unlocks alignment; spacing becomes editable again unless Evenness
                // is chosen, which keeps it locked at 0.
                this.grbTextAlignment.Enabled = true;
                if (!this.rbtnEvenness.Checked)
                {
                    this.numCharSpace.Enabled = true;
                }
            }

            if (0 < this.numCharCountHead.Value)
            {
                // Same order for the header: the left radio first, then the locks, since the
                // header radio handler also re-enables spacing.
                this.rbtnLeftHead.Checked = true;
                this.grbTextAlignmentHead.Enabled = false;
                this.numCharSpaceHead.Enabled = false;
                Decimal dCharSpace = LayoutCommon.EqualityChars(this.numWidth.Value, this.numCharCountHead.Value, this.txtHeaderText.Font);
                if (dCharSpace < this.numCharSpaceHead.Minimum)
                {
                    dCharSpace = this.numCharSpaceHead.Minimum;
                }
                else if (this.numCharSpaceHead.Maximum < dCharSpace)
                {
                    dCharSpace = this.numCharSpaceHead.Maximum;
                }
                this.numCharSpaceHead.Value = LayoutCommon.Truncate(dCharSpace, this.numCharSpaceHead.DecimalPlaces);
            }
            else
            {
                this.grbTextAlignmentHead.Enabled = true;
                if (!this.rbtnEvennessHead.Checked)
                {
                    this.numCharSpaceHead.Enabled = true;
                }
            }
        }

        /// <summary>
        /// A font change alters the derived body spacing only when a count is fixed; with a count
        /// of 0, the user's spacing is left alone.
        /// </summary>
        private void txtPreview_FontChanged(object sender, EventArgs e)
        {
            if (_isInit) { return; }
            if (0 < this.numCharCount.Value)
            {
                Decimal dCharSpace = LayoutCommon.EqualityChars(this.numWidth.Value, this.numCharCount.Value, this.txtPreview.Font);
                if (dCharSpace < this.numCharSpace.Minimum)
                {
                    dCharSpace = this.numCharSpace.Minimum;
                }
                else if (this.numCharSpace.Maximum < dCharSpace)
                {
                    dCharSpace = this.numCharSpace.Maximum;
                }
                this.numCharSpace.Value = LayoutCommon.Truncate(dCharSpace, this.numCharSpace.DecimalPlaces);
            }
        }

        /// <summary>
        /// Header twin, using the header count, the header font and the shared width.
        /// </summary>
        private void txtHeaderText_FontChanged(object sender, EventArgs e)
        {
            if (_isInit) { return; }
            if (0 < this.numCharCountHead.Value)
            {
                Decimal dCharSpace = LayoutCommon.EqualityChars(this.numWidth.Value, this.numCharCountHead.Value, this.txtHeaderText.Font);
                if (dCharSpace < this.numCharSpaceHead.Minimum)
                {
                    dCharSpace = this.numCharSpaceHead.Minimum;
                }
                else if (this.numCharSpaceHead.Maximum < dCharSpace)
                {
                    dCharSpace = this.numCharSpaceHead.Maximum;
                }
                this.numCharSpaceHead.Value = LayoutCommon.Truncate(dCharSpace, this.numCharSpaceHead.DecimalPlaces);
            }
        }

        /// <summary>
        /// The font dialog is shared with the header button, so it is seeded with the body font
        /// each time. Assigning through TextFont raises FontChanged and re-derives spacing.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            this.fontDialog.Font = this.TextFont;
            if (this.fontDialog.ShowDialog() == DialogResult.OK)
            {
                this.TextFont = this.fontDialog.Font;
            }
        }

        /// <summary>
        /// Same flow for the header font, through TextFontHead.
        /// </summary>
        private void btnFontHead_Click(object sender, EventArgs e)
        {
            this.fontDialog.Font = this.TextFontHead;
            if (this.fontDialog.ShowDialog() == DialogResult.OK)
            {
                this.TextFontHead = this.fontDialog.Font;
            }
        }

        // 初始化下拉菜单
        private void InitializeDDL()
        {
            // Copy gives this dialog its own tables, so the RowFilter set in Shown does not touch
            // the shared LayoutCommon tables.
            this._sysFormat = LayoutCommon.SYSFormat.Copy();
            this._sysDefaultValue = LayoutCommon.SYSDefaultValue.Copy();

            // Display and value both use InitialValueName, so SelectedValue and Text carry the
            // same name.
            this.ddlDefaultValue.DisplayMember = "InitialValueName";
            this.ddlDefaultValue.ValueMember = "InitialValueName";
            this.ddlDefaultValue.DataSource = this._sysDefaultValue;

            // Formats display by name but are valued by FormatID; Shown switches the value member
            // for sign and text lookups.
            this.ddlTextFormat.DisplayMember = "FormatName";
            this.ddlTextFormat.ValueMember = "FormatID";
            this.ddlTextFormat.DataSource = this._sysFormat;
        }

        /// <summary>
        /// The two picture options are usable only while chkPic is checked; Shown checks it for
        /// barcode columns.
        /// </summary>
        private void chkPic_CheckedChanged(object sender, EventArgs e)
        {
            this.chkM.Enabled = this.chkPic.Checked;
            this.chkFixedRatio.Enabled = this.chkPic.Checked;
        }

        private void ckbWrapHead_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
