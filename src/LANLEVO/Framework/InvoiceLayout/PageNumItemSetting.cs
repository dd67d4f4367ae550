/*
 * Dialog for editing a page-number element: position and size in millimetres, horizontal and
 * vertical alignment, font, colour and a format text with page placeholders. All properties except
 * the two alignments read and write the controls directly, so the controls hold the state. The
 * alignments live in fields that the property setters and the radio CheckedChanged handlers keep
 * in step with the checked radio. The OK and Cancel buttons carry the dialog results, and the
 * values are read back from the properties after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.Controls;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 页码设置界面
    /// </summary>
    internal class PageNumItemSetting : Setting
    {
        #region 变量
        /// <summary>
        /// 水平对齐方式
        /// </summary>
        private TextAlignment _textAlign;
        /// <summary>
        /// 垂直对齐方式
        /// </summary>
        private TextAlignment _textAlignVertical;
        #endregion 变量

        #region 属性
        /// <summary>
        /// X坐标
        /// </summary>
        public float TextLocationX
        {
            // The X and Y boxes allow 0 to 999.9 in steps of 0.1, showing one decimal place; range
            // handling on set is left to SetValue.
            get { return Convert.ToSingle(this.numlocationX.Value); }
            set { SetValue(this.numlocationX, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// Y坐标
        /// </summary>
        public float TextLocationY
        {
            get { return Convert.ToSingle(this.numlocationY.Value); }
            set { SetValue(this.numlocationY, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 宽
        /// </summary>
        public float TextWidth
        {
            // Width and height allow 1 to 999.9, starting at 40 and 6.
            get { return Convert.ToSingle(this.numWidth.Value); }
            set { SetValue(this.numWidth, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 高
        /// </summary>
        public float TextHeight
        {
            get { return Convert.ToSingle(this.numHeight.Value); }
            set { SetValue(this.numHeight, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 水平对齐方式
        /// </summary>
        public TextAlignment TextAlign
        {
            get { return this._textAlign; }
            set
            {
                // Each radio's Tag holds its alignment; checking it writes the field back through
                // rbtnTextAlign_CheckedChanged.
                this._textAlign = value;
                // Every child of the group is cast to RadioButton, so adding any other control
                // type to the group throws InvalidCastException here.
                foreach (RadioButton rbtn in this.grbTextAlignment.Controls)
                {
                    // Tag holds a boxed TextAlignment, so Equals compares enum values. Unchecked
                    // radios still raise CheckedChanged, but their handler ignores them.
                    rbtn.Checked = value.Equals(rbtn.Tag);
                }
            }
        }

        /// <summary>
        /// 垂直对齐方式
        /// </summary>
        public TextAlignment TextAlignVertical
        {
            get { return this._textAlignVertical; }
            set
            {
                // A value with no radio (Evenness) is kept as it is until a radio is chosen.
                this._textAlignVertical = value;
                foreach (RadioButton rbtn in this.grbTextAlignmentV.Controls)
                {
                    rbtn.Checked = value.Equals(rbtn.Tag);
                }
            }
        }

        /// <summary>
        /// 文字颜色(格式文本框的前景色)
        /// </summary>
        public Color TextColor
        {
            // Colour and font are kept on the format box itself, so the format text shows them
            // directly.
            get { return this.txtFormat.ForeColor; }
            set { this.txtFormat.ForeColor = value; }
        }

        /// <summary>
        /// 字体(格式文本框的字体;设为null时取默认字体,所以不会返回null)
        /// </summary>
        public Font TextFont
        {
            get { return this.txtFormat.Font; }
            set { this.txtFormat.Font = value; }
        }

        /// <summary>
        /// 文字格式(&amp;[页码]、&amp;[总页数]替换为页码、总页数)
        /// </summary>
        public string TextFormat
        {
            // Returned exactly as typed, placeholders included, and it may span lines because the
            // box is multiline.
            get { return this.txtFormat.Text; }
            set { this.txtFormat.Text = value; }
        }
        #endregion 属性

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PageNumItemSetting()
        {
            // Must run before any property is used, since every property touches controls created
            // here.
            this.InitializeComponent();
        }
        #endregion 构造函数

        #region 控件事件
        /// <summary>
        /// 水平对齐选择变化
        /// </summary>
        private void rbtnTextAlign_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbtn = (RadioButton)sender;
            // CheckedChanged fires for both the radio being unchecked and the one being checked.
            // Only the checked one writes, so the field ends on the new choice whatever the event
            // order.
            if (rbtn.Checked)
            {
                this._textAlign = (TextAlignment)rbtn.Tag;
            }
        }

        /// <summary>
        /// 垂直对齐选择变化
        /// </summary>
        private void rbtnTextAlignVertical_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbtn = (RadioButton)sender;
            if (rbtn.Checked)
            {
                this._textAlignVertical = (TextAlignment)rbtn.Tag;
            }
        }

        /// <summary>
        /// 点击【字体】
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current font; on Cancel nothing is assigned, so the font
            // stays as it was.
            this.fontDialog.Font = this.TextFont;
            if (this.fontDialog.ShowDialog() == DialogResult.OK)
            {
                this.TextFont = this.fontDialog.Font;
            }
        }

        /// <summary>
        /// 点击【颜色】
        /// </summary>
        private void btnSelectColor_Click(object sender, EventArgs e)
        {
            // Same pattern as btnFont_Click: start from the current colour and apply only on OK.
            this.colorDialog.Color = this.TextColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.TextColor = this.colorDialog.Color;
            }
        }

        /// <summary>
        /// 点击【页码】【总页数】时,在光标处插入按钮Tag中的占位符
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            // The text box keeps its caret while the button has focus, so SelectedText replaces
            // the selection (or inserts at the caret) where the user left it.
            this.txtFormat.SelectedText = (string)((Button)sender).Tag;
            // Focus returns to the format box with the caret after the inserted placeholder, so a
            // second click inserts after the first.
            this.txtFormat.Focus();
        }
        #endregion 控件事件

        #region 设计器生成的代码
        private Label lbllocation;
        private Label lbllocationX;
        private NumericUpDown numlocationX;
        private Label lbllocationXUnit;
        private Label lbllocationY;
        private NumericUpDown numlocationY;
        private Label lbllocationYUnit;
        private Label lblSize;
        private Label lblSizeWidth;
        private NumericUpDown numWidth;
        private Label lblSizeWidthUnit;
        private Label lblSizeHeight;
        private NumericUpDown numHeight;
        private Label lblSizeHeightUnit;
        /// <summary>
        /// Both groups are enumerated by the alignment setters, so they must hold only the
        /// alignment radios.
        /// </summary>
        private GroupBox grbTextAlignment;
        private RadioButton rbtnLeft;
        private RadioButton rbtnCenter;
        private RadioButton rbtnRight;
        private RadioButton rbtnEvenness;
        private GroupBox grbTextAlignmentV;
        private RadioButton rbtnTop;
        private RadioButton rbtnCenterV;
        private RadioButton rbtnBottom;
        private Button btnFont;
        private Button btnSelectColor;
        private Label lblTextFormat;
        /// <summary>
        /// The Tag of each insert button holds the placeholder text that btnInsert_Click pastes.
        /// </summary>
        private Button btnPageNum;
        private Button btnTotalPage;
        private TextBox txtFormat;
        private FontDialog fontDialog;
        private ColorDialog colorDialog;
        /// <summary>
        /// These are the form's AcceptButton and CancelButton, so Enter and Esc close the form with
        /// the matching DialogResult.
        /// </summary>
        private dkButton btnOK;
        private dkButton btnCancel;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.lbllocation = new Label();
            this.lbllocationX = new Label();
            this.numlocationX = new NumericUpDown();
            this.lbllocationXUnit = new Label();
            this.lbllocationY = new Label();
            this.numlocationY = new NumericUpDown();
            this.lbllocationYUnit = new Label();
            this.lblSize = new Label();
            this.lblSizeWidth = new Label();
            this.numWidth = new NumericUpDown();
            this.lblSizeWidthUnit = new Label();
            this.lblSizeHeight = new Label();
            this.numHeight = new NumericUpDown();
            this.lblSizeHeightUnit = new Label();
            this.grbTextAlignment = new GroupBox();
            this.rbtnLeft = new RadioButton();
            this.rbtnCenter = new RadioButton();
            this.rbtnRight = new RadioButton();
            this.rbtnEvenness = new RadioButton();
            this.grbTextAlignmentV = new GroupBox();
            this.rbtnTop = new RadioButton();
            this.rbtnCenterV = new RadioButton();
            this.rbtnBottom = new RadioButton();
            this.btnFont = new Button();
            this.btnSelectColor = new Button();
            this.lblTextFormat = new Label();
            this.btnPageNum = new Button();
            this.btnTotalPage = new Button();
            this.txtFormat = new TextBox();
            this.fontDialog = new FontDialog();
            this.colorDialog = new ColorDialog();
            this.btnOK = new dkButton();
            this.btnCancel = new dkButton();
            ((ISupportInitialize)(this.numlocationX)).BeginInit();
            ((ISupportInitialize)(this.numlocationY)).BeginInit();
            ((ISupportInitialize)(this.numWidth)).BeginInit();
            ((ISupportInitialize)(this.numHeight)).BeginInit();
            this.grbTextAlignment.SuspendLayout();
            this.grbTextAlignmentV.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.Size = new Size(312, 336);
            // 
            // lbllocation
            // 
            this.lbllocation.AutoSize = true;
            this.lbllocation.BackColor = Color.Transparent;
            this.lbllocation.Location = new Point(12, 15);
            this.lbllocation.Name = "lbllocation";
            this.lbllocation.Size = new Size(29, 12);
            this.lbllocation.TabIndex = 0;
            this.lbllocation.Text = "位置";
            // 
            // lbllocationX
            // 
            this.lbllocationX.AutoSize = true;
            this.lbllocationX.BackColor = Color.Transparent;
            this.lbllocationX.Location = new Point(69, 15);
            this.lbllocationX.Name = "lbllocationX";
            this.lbllocationX.Size = new Size(11, 12);
            this.lbllocationX.TabIndex = 1;
            this.lbllocationX.Text = "X";
            // 
            // numlocationX
            // 
            this.numlocationX.DecimalPlaces = 1;
            this.numlocationX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numlocationX.Location = new Point(86, 12);
            this.numlocationX.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numlocationX.Name = "numlocationX";
            this.numlocationX.Size = new Size(53, 21);
            this.numlocationX.TabIndex = 2;
            this.numlocationX.TextAlign = HorizontalAlignment.Right;
            // 
            // lbllocationXUnit
            // 
            this.lbllocationXUnit.AutoSize = true;
            this.lbllocationXUnit.BackColor = Color.Transparent;
            this.lbllocationXUnit.Location = new Point(145, 15);
            this.lbllocationXUnit.Name = "lbllocationXUnit";
            this.lbllocationXUnit.Size = new Size(17, 12);
            this.lbllocationXUnit.TabIndex = 3;
            this.lbllocationXUnit.Text = "mm";
            // 
            // lbllocationY
            // 
            this.lbllocationY.AutoSize = true;
            this.lbllocationY.BackColor = Color.Transparent;
            this.lbllocationY.Location = new Point(190, 15);
            this.lbllocationY.Name = "lbllocationY";
            this.lbllocationY.Size = new Size(11, 12);
            this.lbllocationY.TabIndex = 4;
            this.lbllocationY.Text = "Y";
            // 
            // numlocationY
            // 
            this.numlocationY.DecimalPlaces = 1;
            this.numlocationY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numlocationY.Location = new Point(207, 12);
            this.numlocationY.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numlocationY.Name = "numlocationY";
            this.numlocationY.Size = new Size(53, 21);
            this.numlocationY.TabIndex = 5;
            this.numlocationY.TextAlign = HorizontalAlignment.Right;
            // 
            // lbllocationYUnit
            // 
            this.lbllocationYUnit.AutoSize = true;
            this.lbllocationYUnit.BackColor = Color.Transparent;
            this.lbllocationYUnit.Location = new Point(266, 15);
            this.lbllocationYUnit.Name = "lbllocationYUnit";
            this.lbllocationYUnit.Size = new Size(17, 12);
            this.lbllocationYUnit.TabIndex = 6;
            this.lbllocationYUnit.Text = "mm";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.BackColor = Color.Transparent;
            this.lblSize.Location = new Point(12, 45);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(29, 12);
            this.lblSize.TabIndex = 7;
            this.lblSize.Text = "尺寸";
            // 
            // lblSizeWidth
            // 
            this.lblSizeWidth.AutoSize = true;
            this.lblSizeWidth.BackColor = Color.Transparent;
            this.lblSizeWidth.Location = new Point(63, 45);
            this.lblSizeWidth.Name = "lblSizeWidth";
            this.lblSizeWidth.Size = new Size(17, 12);
            this.lblSizeWidth.TabIndex = 8;
            this.lblSizeWidth.Text = "宽";
            // 
            // numWidth
            // 
            this.numWidth.DecimalPlaces = 1;
            this.numWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numWidth.Location = new Point(86, 42);
            this.numWidth.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new Size(53, 21);
            this.numWidth.TabIndex = 9;
            this.numWidth.TextAlign = HorizontalAlignment.Right;
            this.numWidth.Value = new decimal(new int[] { 40, 0, 0, 0 });
            // 
            // lblSizeWidthUnit
            // 
            this.lblSizeWidthUnit.AutoSize = true;
            this.lblSizeWidthUnit.BackColor = Color.Transparent;
            this.lblSizeWidthUnit.Location = new Point(145, 45);
            this.lblSizeWidthUnit.Name = "lblSizeWidthUnit";
            this.lblSizeWidthUnit.Size = new Size(17, 12);
            this.lblSizeWidthUnit.TabIndex = 10;
            this.lblSizeWidthUnit.Text = "mm";
            // 
            // lblSizeHeight
            // 
            this.lblSizeHeight.AutoSize = true;
            this.lblSizeHeight.BackColor = Color.Transparent;
            this.lblSizeHeight.Location = new Point(184, 45);
            this.lblSizeHeight.Name = "lblSizeHeight";
            this.lblSizeHeight.Size = new Size(17, 12);
            this.lblSizeHeight.TabIndex = 11;
            this.lblSizeHeight.Text = "高";
            // 
            // numHeight
            // 
            this.numHeight.DecimalPlaces = 1;
            this.numHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numHeight.Location = new Point(207, 42);
            this.numHeight.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new Size(53, 21);
            this.numHeight.TabIndex = 12;
            this.numHeight.TextAlign = HorizontalAlignment.Right;
            this.numHeight.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // lblSizeHeightUnit
            // 
            this.lblSizeHeightUnit.AutoSize = true;
            this.lblSizeHeightUnit.BackColor = Color.Transparent;
            this.lblSizeHeightUnit.Location = new Point(266, 45);
            this.lblSizeHeightUnit.Name = "lblSizeHeightUnit";
            this.lblSizeHeightUnit.Size = new Size(17, 12);
            this.lblSizeHeightUnit.TabIndex = 13;
            this.lblSizeHeightUnit.Text = "mm";
            // 
            // grbTextAlignment
            // 
            this.grbTextAlignment.Controls.Add(this.rbtnLeft);
            this.grbTextAlignment.Controls.Add(this.rbtnCenter);
            this.grbTextAlignment.Controls.Add(this.rbtnRight);
            this.grbTextAlignment.Controls.Add(this.rbtnEvenness);
            this.grbTextAlignment.Location = new Point(12, 72);
            this.grbTextAlignment.Name = "grbTextAlignment";
            this.grbTextAlignment.Size = new Size(140, 111);
            this.grbTextAlignment.TabIndex = 14;
            this.grbTextAlignment.TabStop = false;
            this.grbTextAlignment.Text = "水平对齐";
            // 
            // rbtnLeft
            // 
            this.rbtnLeft.AutoSize = true;
            this.rbtnLeft.Checked = true;
            this.rbtnLeft.Location = new Point(12, 20);
            this.rbtnLeft.Name = "rbtnLeft";
            this.rbtnLeft.Size = new Size(59, 16);
            this.rbtnLeft.TabIndex = 0;
            this.rbtnLeft.TabStop = true;
            this.rbtnLeft.Tag = TextAlignment.LeftOrTop;
            this.rbtnLeft.Text = "左对齐";
            this.rbtnLeft.CheckedChanged += new EventHandler(this.rbtnTextAlign_CheckedChanged);
            // 
            // rbtnCenter
            // 
            this.rbtnCenter.AutoSize = true;
            this.rbtnCenter.Location = new Point(12, 42);
            this.rbtnCenter.Name = "rbtnCenter";
            this.rbtnCenter.Size = new Size(71, 16);
            this.rbtnCenter.TabIndex = 1;
            this.rbtnCenter.Tag = TextAlignment.Center;
            this.rbtnCenter.Text = "居中对齐";
            this.rbtnCenter.CheckedChanged += new EventHandler(this.rbtnTextAlign_CheckedChanged);
            // 
            // rbtnRight
            // 
            this.rbtnRight.AutoSize = true;
            this.rbtnRight.Location = new Point(12, 64);
            this.rbtnRight.Name = "rbtnRight";
            this.rbtnRight.Size = new Size(59, 16);
            this.rbtnRight.TabIndex = 2;
            this.rbtnRight.Tag = TextAlignment.RightOrBottom;
            this.rbtnRight.Text = "右对齐";
            this.rbtnRight.CheckedChanged += new EventHandler(this.rbtnTextAlign_CheckedChanged);
            // 
            // rbtnEvenness
            // 
            this.rbtnEvenness.AutoSize = true;
            this.rbtnEvenness.Location = new Point(12, 86);
            this.rbtnEvenness.Name = "rbtnEvenness";
            this.rbtnEvenness.Size = new Size(71, 16);
            this.rbtnEvenness.TabIndex = 3;
            this.rbtnEvenness.Tag = TextAlignment.Evenness;
            this.rbtnEvenness.Text = "两端对齐";
            this.rbtnEvenness.CheckedChanged += new EventHandler(this.rbtnTextAlign_CheckedChanged);
            // 
            // grbTextAlignmentV
            // 
            this.grbTextAlignmentV.Controls.Add(this.rbtnTop);
            this.grbTextAlignmentV.Controls.Add(this.rbtnCenterV);
            this.grbTextAlignmentV.Controls.Add(this.rbtnBottom);
            this.grbTextAlignmentV.Location = new Point(160, 72);
            this.grbTextAlignmentV.Name = "grbTextAlignmentV";
            this.grbTextAlignmentV.Size = new Size(140, 111);
            this.grbTextAlignmentV.TabIndex = 15;
            this.grbTextAlignmentV.TabStop = false;
            this.grbTextAlignmentV.Text = "垂直对齐";
            // 
            // rbtnTop
            // 
            this.rbtnTop.AutoSize = true;
            this.rbtnTop.Checked = true;
            this.rbtnTop.Location = new Point(12, 20);
            this.rbtnTop.Name = "rbtnTop";
            this.rbtnTop.Size = new Size(71, 16);
            this.rbtnTop.TabIndex = 0;
            this.rbtnTop.TabStop = true;
            this.rbtnTop.Tag = TextAlignment.LeftOrTop;
            this.rbtnTop.Text = "顶端对齐";
            this.rbtnTop.CheckedChanged += new EventHandler(this.rbtnTextAlignVertical_CheckedChanged);
            // 
            // rbtnCenterV
            // 
            this.rbtnCenterV.AutoSize = true;
            this.rbtnCenterV.Location = new Point(12, 42);
            this.rbtnCenterV.Name = "rbtnCenterV";
            this.rbtnCenterV.Size = new Size(71, 16);
            this.rbtnCenterV.TabIndex = 1;
            this.rbtnCenterV.Tag = TextAlignment.Center;
            this.rbtnCenterV.Text = "垂直居中";
            this.rbtnCenterV.CheckedChanged += new EventHandler(this.rbtnTextAlignVertical_CheckedChanged);
            // 
            // rbtnBottom
            // 
            this.rbtnBottom.AutoSize = true;
            this.rbtnBottom.Location = new Point(12, 64);
            this.rbtnBottom.Name = "rbtnBottom";
            this.rbtnBottom.Size = new Size(71, 16);
            this.rbtnBottom.TabIndex = 2;
            this.rbtnBottom.Tag = TextAlignment.RightOrBottom;
            this.rbtnBottom.Text = "底端对齐";
            this.rbtnBottom.CheckedChanged += new EventHandler(this.rbtnTextAlignVertical_CheckedChanged);
            // 
            // btnFont
            // 
            this.btnFont.Location = new Point(12, 192);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new Size(68, 23);
            this.btnFont.TabIndex = 16;
            this.btnFont.Text = "字体...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new EventHandler(this.btnFont_Click);
            // 
            // btnSelectColor
            // 
            this.btnSelectColor.Location = new Point(86, 192);
            this.btnSelectColor.Name = "btnSelectColor";
            this.btnSelectColor.Size = new Size(68, 23);
            this.btnSelectColor.TabIndex = 17;
            this.btnSelectColor.Text = "颜色...";
            this.btnSelectColor.UseVisualStyleBackColor = true;
            this.btnSelectColor.Click += new EventHandler(this.btnSelectColor_Click);
            // 
            // lblTextFormat
            // 
            this.lblTextFormat.AutoSize = true;
            this.lblTextFormat.BackColor = Color.Transparent;
            this.lblTextFormat.Location = new Point(12, 229);
            this.lblTextFormat.Name = "lblTextFormat";
            this.lblTextFormat.Size = new Size(29, 12);
            this.lblTextFormat.TabIndex = 18;
            this.lblTextFormat.Text = "格式";
            // 
            // btnPageNum
            // 
            this.btnPageNum.Location = new Point(86, 224);
            this.btnPageNum.Name = "btnPageNum";
            this.btnPageNum.Size = new Size(68, 23);
            this.btnPageNum.TabIndex = 19;
            this.btnPageNum.Tag = "&[页码]";
            this.btnPageNum.Text = "页码";
            this.btnPageNum.UseVisualStyleBackColor = true;
            this.btnPageNum.Click += new EventHandler(this.btnInsert_Click);
            // 
            // btnTotalPage
            // 
            this.btnTotalPage.Location = new Point(160, 224);
            this.btnTotalPage.Name = "btnTotalPage";
            this.btnTotalPage.Size = new Size(68, 23);
            this.btnTotalPage.TabIndex = 20;
            this.btnTotalPage.Tag = "&[总页数]";
            this.btnTotalPage.Text = "总页数";
            this.btnTotalPage.UseVisualStyleBackColor = true;
            this.btnTotalPage.Click += new EventHandler(this.btnInsert_Click);
            // 
            // txtFormat
            // 
            this.txtFormat.Location = new Point(12, 253);
            this.txtFormat.Multiline = true;
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.Size = new Size(288, 40);
            this.txtFormat.TabIndex = 21;
            // 
            // fontDialog
            // 
            this.fontDialog.ShowEffects = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new Point(124, 300);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 33);
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new Point(215, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 33);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PageNumItemSetting
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(312, 358);
            this.Controls.Add(this.lbllocation);
            this.Controls.Add(this.lbllocationX);
            this.Controls.Add(this.numlocationX);
            this.Controls.Add(this.lbllocationXUnit);
            this.Controls.Add(this.lbllocationY);
            this.Controls.Add(this.numlocationY);
            this.Controls.Add(this.lbllocationYUnit);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblSizeWidth);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.lblSizeWidthUnit);
            this.Controls.Add(this.lblSizeHeight);
            this.Controls.Add(this.numHeight);
            this.Controls.Add(this.lblSizeHeightUnit);
            this.Controls.Add(this.grbTextAlignment);
            this.Controls.Add(this.grbTextAlignmentV);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.btnSelectColor);
            this.Controls.Add(this.lblTextFormat);
            this.Controls.Add(this.btnPageNum);
            this.Controls.Add(this.btnTotalPage);
            this.Controls.Add(this.txtFormat);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "PageNumItemSetting";
            this.Text = "页码设置";
            // The background panel goes to the back so the controls above it stay visible.
            this.Controls.SetChildIndex(this.pnlBack, this.Controls.Count - 1);
            ((ISupportInitialize)(this.numlocationX)).EndInit();
            ((ISupportInitialize)(this.numlocationY)).EndInit();
            ((ISupportInitialize)(this.numWidth)).EndInit();
            ((ISupportInitialize)(this.numHeight)).EndInit();
            this.grbTextAlignment.ResumeLayout(false);
            this.grbTextAlignment.PerformLayout();
            this.grbTextAlignmentV.ResumeLayout(false);
            this.grbTextAlignmentV.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 设计器生成的代码
    }
}
