/*
 * Edits one shape's border color and width, fill color or no fill, position and size in a modal
 * dialog, keeping most values in its own controls rather than in fields. The numeric properties
 * read NumericUpDown values and clamp on write, and the colors are shown as a small inner label
 * laid over a slightly larger border label. Fill color lives in a field with a separate
 * transparency flag, and SetFillColor repaints from both whenever either changes. Line mode
 * disables the fill controls, allows negative width and height and forbids a zero-by-zero size, so
 * callers should set Line before the size properties, show the dialog, then read the properties
 * back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.Controls;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 图形设置界面
    /// </summary>
    internal class GraphicsItemSetting : Setting
    {
        #region 变量
        /// <summary>
        /// 填充颜色是否透明
        /// </summary>
        private bool _isTransparent = false;
        /// <summary>
        /// 填充颜色
        /// </summary>
        private Color _fillColor = Color.Black;
        #endregion 变量

        #region 属性
        /// <summary>
        /// 图形X坐标
        /// </summary>
        public float ShapeLocationX
        {
            // The control stores a decimal with one decimal place, so a value such as 0.1 comes
            // back as the nearest float rather than exactly.
            get { return Convert.ToSingle(this.numlocationX.Value); }
            set
            {
                // Convert.ToDecimal throws OverflowException for a NaN or infinite float, so such
                // input never reaches the control.
                decimal decValue = Convert.ToDecimal(value);
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
                // so out-of-range input is pinned to the nearest bound instead of failing.
                if (decValue < this.numlocationX.Minimum)
                {
                    decValue = this.numlocationX.Minimum;
                }
                else if (decValue > this.numlocationX.Maximum)
                {
                    decValue = this.numlocationX.Maximum;
                }
                this.numlocationX.Value = decValue;
            }
        }

        /// <summary>
        /// 图形Y坐标
        /// </summary>
        public float ShapeLocationY
        {
            get { return Convert.ToSingle(this.numlocationY.Value); }
            set
            {
                // Same clamping as ShapeLocationX, against this control's own bounds.
                decimal decValue = Convert.ToDecimal(value);
                if (decValue < this.numlocationY.Minimum)
                {
                    decValue = this.numlocationY.Minimum;
                }
                else if (decValue > this.numlocationY.Maximum)
                {
                    decValue = this.numlocationY.Maximum;
                }
                this.numlocationY.Value = decValue;
            }
        }

        /// <summary>
        /// 图形宽
        /// </summary>
        public float ShapeWidth
        {
            get { return Convert.ToSingle(this.numWidth.Value); }
            set
            {
                decimal decValue = Convert.ToDecimal(value);
                // numWidth's Minimum is left at the control's default of 0 unless Line has been
                // set to true, so ShapeWidth = -5 becomes 0 for a shape but stays -5 for a line.
                if (decValue < this.numWidth.Minimum)
                {
                    decValue = this.numWidth.Minimum;
                }
                else if (decValue > this.numWidth.Maximum)
                {
                    decValue = this.numWidth.Maximum;
                }
                this.numWidth.Value = decValue;
            }
        }

        /// <summary>
        /// 图形高
        /// </summary>
        public float ShapeHeight
        {
            get { return Convert.ToSingle(this.numHeight.Value); }
            set
            {
                // Same order rule as width: set Line = true first, or a negative height is raised
                // to 0 here.
                decimal decValue = Convert.ToDecimal(value);
                if (decValue < this.numHeight.Minimum)
                {
                    decValue = this.numHeight.Minimum;
                }
                else if (decValue > this.numHeight.Maximum)
                {
                    decValue = this.numHeight.Maximum;
                }
                this.numHeight.Value = decValue;
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color LineColor
        {
            // After the border Transparent button this returns Color.Transparent, which is the
            // only way the border's transparency reaches the caller.
            get { return this.lblLineColor.BackColor; }
            set
            {
                this.lblLineColor.BackColor = value;
                // The border label sits behind the inner swatch, so a white color gets a black
                // border to keep the swatch visible against the form.
                if (this.lblLineColor.BackColor != Color.White)
                {
                    this.lblLineBColor.BackColor = this.lblLineColor.BackColor;
                }
                else
                {
                    this.lblLineBColor.BackColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// 填充颜色
        /// </summary>
        public Color FillColor
        {
            get { return this._fillColor; }
            set
            {
                // The color is kept even while Transparent is true, so clearing Transparent later
                // shows this color again.
                this._fillColor = value;
                this.SetFillColor();
            }
        }

        /// <summary>
        /// 边框宽度
        /// </summary>
        public float LineWidth
        {
            get { return Convert.ToSingle(this.numLineWidth.Value); }
            set
            {
                // numLineWidth has no Minimum set, so a negative width is raised to the control's
                // default minimum of 0.
                decimal decValue = Convert.ToDecimal(value);
                if (decValue < this.numLineWidth.Minimum)
                {
                    decValue = this.numLineWidth.Minimum;
                }
                else if (decValue > this.numLineWidth.Maximum)
                {
                    decValue = this.numLineWidth.Maximum;
                }
                this.numLineWidth.Value = decValue;
            }
        }

        /// <summary>
        /// 填充颜色是否透明
        /// </summary>
        public bool Transparent
        {
            get { return this._isTransparent; }
            set
            {
                this._isTransparent = value;
                this.SetFillColor();
            }
        }

        /// <summary>
        /// 是否直线
        /// </summary>
        public bool Line
        {
            // Line mode is read back from the enabled state of the fill button, which the setter
            // below keeps in step.
            get { return !this.btnSelectFillColor.Enabled; }
            set
            {
                this.txtFillColor.Enabled = !value;
                this.lblFillColor.Enabled = !value;
                this.lblFillBColor.Enabled = !value;
                this.btnSelectFillColor.Enabled = !value;
                this.btnFillTransparent.Enabled = !value;
                // Only the true case changes size limits and attaches handlers; setting false only
                // re-enables the fill controls.
                if (value)
                {
                    // A line can run up or left from its start point, so for example a width of
                    // -20 with height 0 is accepted here.
                    this.numWidth.Minimum = -999.9M;
                    this.numHeight.Minimum = -999.9M;
                    // From here on, width and height may not both be 0, which keeps a line from
                    // collapsing to a point. Each handler is attached once.
                    this.numHeight.Validating -= new CancelEventHandler(numHeight_Validating);
                    this.numWidth.Validating -= new CancelEventHandler(numWidth_Validating);
                    this.numHeight.Validating += new CancelEventHandler(numHeight_Validating);
                    this.numWidth.Validating += new CancelEventHandler(numWidth_Validating);
                }
            }
        }
        #endregion 属性

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public GraphicsItemSetting()
        {
            // Every property reads or writes controls created here, so no property may be touched
            // before this call.
            this.InitializeComponent();
        }
        #endregion 构造函数

        #region 私有方法
        /// <summary>
        /// 设置填充颜色
        /// </summary>
        private void SetFillColor()
        {
            // The transparent branch ignores _fillColor without clearing it.
            if (this._isTransparent)
            {
                this.lblFillColor.BackColor = Color.Empty;
                this.lblFillBColor.BackColor = Color.Empty;
            }
            else
            {
                this.lblFillColor.BackColor = this._fillColor;
                // Same white-on-white rule as LineColor: a white fill gets a black border label.
                if (this._fillColor != Color.White)
                {
                    this.lblFillBColor.BackColor = this._fillColor;
                }
                else
                {
                    this.lblFillBColor.BackColor = Color.Black;
                }
            }
        }
        #endregion 私有方法

        #region 控件事件
        /// <summary>
        /// 点击【选择】时，改变边框颜色
        /// </summary>
        /// <param name="sender">点击对象</param>
        /// <param name="e">事件参数</param>
        private void btnSelectLineColor_Click(object sender, EventArgs e)
        {
            // A transparent border opens the dialog with no preselected color instead of passing
            // Color.Transparent.
            this.colorDialog.Color = this.lblLineColor.BackColor == Color.Transparent ? Color.Empty : this.lblLineColor.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                // Goes through the LineColor setter so the border label is updated together with
                // the swatch.
                this.LineColor = this.colorDialog.Color;
            }
        }

        /// <summary>
        /// 点击【选择】时，改变填充颜色
        /// </summary>
        /// <param name="sender">点击对象</param>
        /// <param name="e">事件参数</param>
        private void btnSelectFillColor_Click(object sender, EventArgs e)
        {
            // While transparent, the stored fill color is not offered as the starting color.
            this.colorDialog.Color = this._isTransparent ? Color.Empty : this._fillColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                // The field is written before Transparent is cleared, because clearing it triggers
                // SetFillColor, which paints from the field.
                this._fillColor = this.colorDialog.Color;
                this.Transparent = false;
            }
        }

        /// <summary>
        /// 点击【透明】时，设置边框透明
        /// </summary>
        /// <param name="sender">点击对象</param>
        /// <param name="e">事件参数</param>
        private void btnSelectLineTransparent_Click(object sender, EventArgs e)
        {
            // Both labels become Color.Transparent directly, with no flag; picking a border color
            // later simply replaces them through LineColor.
            this.lblLineColor.BackColor = Color.Transparent;
            this.lblLineBColor.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 图形设置为不填充
        /// </summary>
        /// <param name="sender">点击对象</param>
        /// <param name="e">事件参数</param>
        private void btnFillTransparent_Click(object sender, EventArgs e)
        {
            // Only the flag changes, so the last chosen fill color is kept and returns if the user
            // picks a color again.
            this.Transparent = true;
        }

        /// <summary>
        /// 图形宽发生变化
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void numWidth_Validating(object sender, CancelEventArgs e)
        {
            // Runs only in line mode; if leaving the width box would leave both sizes at 0, width
            // is nudged to 0.1, e.g. 0 by 0 becomes 0.1 by 0.
            if (this.numHeight.Value == 0 && this.numWidth.Value == 0)
            {
                this.numWidth.Value = 0.1M;
            }
        }

        /// <summary>
        /// 图形高发生变化
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void numHeight_Validating(object sender, CancelEventArgs e)
        {
            // Mirror of the width check: leaving the height box with both at 0 sets height to 0.1.
            if (this.numHeight.Value == 0 && this.numWidth.Value == 0)
            {
                this.numHeight.Value = 0.1M;
            }
        }
        #endregion 控件事件

        #region 设计器生成的代码
        private Label lblLine;
        private TextBox txtLineColor;
        private NumericUpDown numlocationX;
        private NumericUpDown numlocationY;
        private NumericUpDown numHeight;
        private NumericUpDown numWidth;
        private Label label18;
        private Label label16;
        private Label lblSizeHeightUnit;
        private Label lblSizeWidthUnit;
        private Label lbllocationX;
        private Label lbllocationY;
        private Label lblSizeHeight;
        private Button btnSelectLineColor;
        /// <summary>
        /// One dialog serves both border and fill; each click handler sets its Color before showing
        /// it.
        /// </summary>
        private ColorDialog colorDialog;
        private Label lblSizeWidth;
        private Label lblFillColorName;
        private TextBox txtFillColor;
        private Button btnSelectFillColor;
        private Button btnFillTransparent;
        private ToolTip toolTip;
        private Label lblFillBColor;
        private Label lblFillColor;
        private Label lblLineBColor;
        private Label lblLineUnit;
        private NumericUpDown numLineWidth;
        private Button btnSelectLineTransparent;
        private Label lblSize;
        private Label lbllocation;
        private Label lblLineColor;
        /// <summary>
        /// Designer setup gives this button DialogResult.Cancel, so clicking it closes a modal
        /// ShowDialog with Cancel.
        /// </summary>
        private dkButton btnCancel;
        /// <summary>
        /// Gives DialogResult.OK, closing the dialog while the controls still hold the edited
        /// values for the properties to read.
        /// </summary>
        private dkButton btnOK;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container, which owns the tooltip, is disposed here; the
            // controls are released by the base class through the form's control collection.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphicsItemSetting));
            this.lblLine = new Label();
            this.txtLineColor = new TextBox();
            this.numlocationX = new NumericUpDown();
            this.numlocationY = new NumericUpDown();
            this.numHeight = new NumericUpDown();
            this.numWidth = new NumericUpDown();
            this.label18 = new Label();
            this.label16 = new Label();
            this.lblSizeHeightUnit = new Label();
            this.lblSizeWidthUnit = new Label();
            this.lbllocationX = new Label();
            this.lbllocationY = new Label();
            this.lblSizeHeight = new Label();
            this.btnSelectLineColor = new Button();
            this.colorDialog = new ColorDialog();
            this.lblSizeWidth = new Label();
            this.lblFillColorName = new Label();
            this.txtFillColor = new TextBox();
            this.btnSelectFillColor = new Button();
            this.btnFillTransparent = new Button();
            this.toolTip = new ToolTip(this.components);
            this.lblFillBColor = new Label();
            this.lblFillColor = new Label();
            this.lblLineBColor = new Label();
            this.lblLineUnit = new Label();
            this.numLineWidth = new NumericUpDown();
            this.btnSelectLineTransparent = new Button();
            this.lblSize = new Label();
            this.lbllocation = new Label();
            this.lblLineColor = new Label();
            this.btnCancel = new dkButton();
            this.btnOK = new dkButton();
            ((ISupportInitialize)(this.numlocationX)).BeginInit();
            ((ISupportInitialize)(this.numlocationY)).BeginInit();
            ((ISupportInitialize)(this.numHeight)).BeginInit();
            ((ISupportInitialize)(this.numWidth)).BeginInit();
            ((ISupportInitialize)(this.numLineWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.Size = new Size(301, 235);
            // 
            // lblLine
            // 
            this.lblLine.AutoSize = true;
            this.lblLine.BackColor = Color.Transparent;
            this.lblLine.Location = new Point(48, 21);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new Size(17, 12);
            this.lblLine.TabIndex = 0;
            this.lblLine.Text = "线";
            // 
            // txtLineColor
            // 
            this.txtLineColor.BackColor = SystemColors.Window;
            this.txtLineColor.Enabled = false;
            this.txtLineColor.Location = new Point(71, 17);
            this.txtLineColor.Name = "txtLineColor";
            this.txtLineColor.Size = new Size(91, 21);
            this.txtLineColor.TabIndex = 1;
            this.txtLineColor.TabStop = false;
            // 
            // numlocationX
            // 
            this.numlocationX.DecimalPlaces = 1;
            this.numlocationX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numlocationX.Location = new Point(86, 111);
            this.numlocationX.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numlocationX.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numlocationX.Name = "numlocationX";
            this.numlocationX.Size = new Size(53, 21);
            this.numlocationX.TabIndex = 15;
            this.numlocationX.TextAlign = HorizontalAlignment.Right;
            this.numlocationX.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // numlocationY
            // 
            this.numlocationY.DecimalPlaces = 1;
            this.numlocationY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numlocationY.Location = new Point(207, 111);
            this.numlocationY.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numlocationY.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numlocationY.Name = "numlocationY";
            this.numlocationY.Size = new Size(53, 21);
            this.numlocationY.TabIndex = 18;
            this.numlocationY.TextAlign = HorizontalAlignment.Right;
            this.numlocationY.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // numHeight
            // 
            this.numHeight.DecimalPlaces = 1;
            this.numHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numHeight.Location = new Point(207, 150);
            this.numHeight.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new Size(53, 21);
            this.numHeight.TabIndex = 24;
            this.numHeight.TextAlign = HorizontalAlignment.Right;
            this.numHeight.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // numWidth
            // 
            this.numWidth.DecimalPlaces = 1;
            this.numWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numWidth.Location = new Point(86, 150);
            this.numWidth.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new Size(53, 21);
            this.numWidth.TabIndex = 21;
            this.numWidth.TextAlign = HorizontalAlignment.Right;
            this.numWidth.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = Color.Transparent;
            this.label18.Location = new Point(266, 114);
            this.label18.Name = "label18";
            this.label18.Size = new Size(17, 12);
            this.label18.TabIndex = 19;
            this.label18.Text = "mm";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = Color.Transparent;
            this.label16.Location = new Point(145, 114);
            this.label16.Name = "label16";
            this.label16.Size = new Size(17, 12);
            this.label16.TabIndex = 16;
            this.label16.Text = "mm";
            // 
            // lblSizeHeightUnit
            // 
            this.lblSizeHeightUnit.AutoSize = true;
            this.lblSizeHeightUnit.BackColor = Color.Transparent;
            this.lblSizeHeightUnit.Location = new Point(266, 153);
            this.lblSizeHeightUnit.Name = "lblSizeHeightUnit";
            this.lblSizeHeightUnit.Size = new Size(17, 12);
            this.lblSizeHeightUnit.TabIndex = 25;
            this.lblSizeHeightUnit.Text = "mm";
            // 
            // lblSizeWidthUnit
            // 
            this.lblSizeWidthUnit.AutoSize = true;
            this.lblSizeWidthUnit.BackColor = Color.Transparent;
            this.lblSizeWidthUnit.Location = new Point(145, 153);
            this.lblSizeWidthUnit.Name = "lblSizeWidthUnit";
            this.lblSizeWidthUnit.Size = new Size(17, 12);
            this.lblSizeWidthUnit.TabIndex = 22;
            this.lblSizeWidthUnit.Text = "mm";
            // 
            // lbllocationX
            // 
            this.lbllocationX.AutoSize = true;
            this.lbllocationX.BackColor = Color.Transparent;
            this.lbllocationX.Location = new Point(69, 114);
            this.lbllocationX.Name = "lbllocationX";
            this.lbllocationX.Size = new Size(11, 12);
            this.lbllocationX.TabIndex = 14;
            this.lbllocationX.Text = "X";
            // 
            // lbllocationY
            // 
            this.lbllocationY.AutoSize = true;
            this.lbllocationY.BackColor = Color.Transparent;
            this.lbllocationY.Location = new Point(190, 114);
            this.lbllocationY.Name = "lbllocationY";
            this.lbllocationY.Size = new Size(11, 12);
            this.lbllocationY.TabIndex = 17;
            this.lbllocationY.Text = "Y";
            // 
            // lblSizeHeight
            // 
            this.lblSizeHeight.AutoSize = true;
            this.lblSizeHeight.BackColor = Color.Transparent;
            this.lblSizeHeight.Location = new Point(184, 153);
            this.lblSizeHeight.Name = "lblSizeHeight";
            this.lblSizeHeight.Size = new Size(17, 12);
            this.lblSizeHeight.TabIndex = 23;
            this.lblSizeHeight.Text = "高";
            // 
            // btnSelectLineColor
            // 
            this.btnSelectLineColor.Location = new Point(168, 15);
            this.btnSelectLineColor.Name = "btnSelectLineColor";
            this.btnSelectLineColor.Size = new Size(53, 23);
            this.btnSelectLineColor.TabIndex = 3;
            this.btnSelectLineColor.Text = "选择";
            this.btnSelectLineColor.UseVisualStyleBackColor = true;
            this.btnSelectLineColor.Click += new EventHandler(this.btnSelectLineColor_Click);
            // 
            // lblSizeWidth
            // 
            this.lblSizeWidth.AutoSize = true;
            this.lblSizeWidth.BackColor = Color.Transparent;
            this.lblSizeWidth.Location = new Point(63, 153);
            this.lblSizeWidth.Name = "lblSizeWidth";
            this.lblSizeWidth.Size = new Size(17, 12);
            this.lblSizeWidth.TabIndex = 20;
            this.lblSizeWidth.Text = "宽";
            // 
            // lblFillColorName
            // 
            this.lblFillColorName.AutoSize = true;
            this.lblFillColorName.BackColor = Color.Transparent;
            this.lblFillColorName.Location = new Point(12, 73);
            this.lblFillColorName.Name = "lblFillColorName";
            this.lblFillColorName.Size = new Size(53, 12);
            this.lblFillColorName.TabIndex = 8;
            this.lblFillColorName.Text = "背景填充";
            // 
            // txtFillColor
            // 
            this.txtFillColor.BackColor = SystemColors.Window;
            this.txtFillColor.Enabled = false;
            this.txtFillColor.Location = new Point(71, 70);
            this.txtFillColor.Name = "txtFillColor";
            this.txtFillColor.Size = new Size(91, 21);
            this.txtFillColor.TabIndex = 9;
            this.txtFillColor.TabStop = false;
            // 
            // btnSelectFillColor
            // 
            this.btnSelectFillColor.Location = new Point(168, 68);
            this.btnSelectFillColor.Name = "btnSelectFillColor";
            this.btnSelectFillColor.Size = new Size(53, 23);
            this.btnSelectFillColor.TabIndex = 12;
            this.btnSelectFillColor.Text = "选择";
            this.btnSelectFillColor.UseVisualStyleBackColor = true;
            this.btnSelectFillColor.Click += new EventHandler(this.btnSelectFillColor_Click);
            // 
            // btnFillTransparent
            // 
            this.btnFillTransparent.Location = new Point(227, 68);
            this.btnFillTransparent.Name = "btnFillTransparent";
            this.btnFillTransparent.Size = new Size(53, 23);
            this.btnFillTransparent.TabIndex = 13;
            this.btnFillTransparent.Text = "透明";
            this.btnFillTransparent.UseVisualStyleBackColor = true;
            this.btnFillTransparent.Click += new EventHandler(this.btnFillTransparent_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 500;
            // 
            // lblFillBColor
            // 
            this.lblFillBColor.BackColor = Color.Black;
            this.lblFillBColor.Location = new Point(76, 74);
            this.lblFillBColor.Name = "lblFillBColor";
            this.lblFillBColor.Size = new Size(81, 13);
            this.lblFillBColor.TabIndex = 11;
            // 
            // lblFillColor
            // 
            this.lblFillColor.BackColor = Color.White;
            this.lblFillColor.Location = new Point(78, 76);
            this.lblFillColor.Name = "lblFillColor";
            this.lblFillColor.Size = new Size(77, 9);
            this.lblFillColor.TabIndex = 10;
            // 
            // lblLineBColor
            // 
            this.lblLineBColor.BackColor = Color.Black;
            this.lblLineBColor.Location = new Point(76, 21);
            this.lblLineBColor.Name = "lblLineBColor";
            this.lblLineBColor.Size = new Size(79, 13);
            this.lblLineBColor.TabIndex = 2;
            // 
            // lblLineUnit
            // 
            this.lblLineUnit.AutoSize = true;
            this.lblLineUnit.BackColor = Color.Transparent;
            this.lblLineUnit.Location = new Point(130, 48);
            this.lblLineUnit.Name = "lblLineUnit";
            this.lblLineUnit.Size = new Size(17, 12);
            this.lblLineUnit.TabIndex = 6;
            this.lblLineUnit.Text = "mm";
            // 
            // numLineWidth
            // 
            this.numLineWidth.DecimalPlaces = 1;
            this.numLineWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numLineWidth.Location = new Point(71, 43);
            this.numLineWidth.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numLineWidth.Name = "numLineWidth";
            this.numLineWidth.Size = new Size(53, 21);
            this.numLineWidth.TabIndex = 5;
            this.numLineWidth.TextAlign = HorizontalAlignment.Right;
            this.numLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnSelectLineTransparent
            // 
            this.btnSelectLineTransparent.Location = new Point(227, 15);
            this.btnSelectLineTransparent.Name = "btnSelectLineTransparent";
            this.btnSelectLineTransparent.Size = new Size(53, 23);
            this.btnSelectLineTransparent.TabIndex = 4;
            this.btnSelectLineTransparent.Text = "透明";
            this.btnSelectLineTransparent.UseVisualStyleBackColor = true;
            this.btnSelectLineTransparent.Click += new EventHandler(this.btnSelectLineTransparent_Click);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.BackColor = Color.Transparent;
            this.lblSize.Location = new Point(12, 153);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(29, 12);
            this.lblSize.TabIndex = 29;
            this.lblSize.Text = "尺寸";
            // 
            // lbllocation
            // 
            this.lbllocation.AutoSize = true;
            this.lbllocation.BackColor = Color.Transparent;
            this.lbllocation.Location = new Point(12, 114);
            this.lbllocation.Name = "lbllocation";
            this.lbllocation.Size = new Size(29, 12);
            this.lbllocation.TabIndex = 28;
            this.lbllocation.Text = "位置";
            // 
            // lblLineColor
            // 
            this.lblLineColor.BackColor = Color.White;
            this.lblLineColor.Location = new Point(78, 23);
            this.lblLineColor.Name = "lblLineColor";
            this.lblLineColor.Size = new Size(75, 9);
            this.lblLineColor.TabIndex = 30;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new Point(204, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 33);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new Point(113, 196);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 33);
            this.btnOK.TabIndex = 31;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // GraphicsItemSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(301, 257);
            this.Controls.Add(this.lblLineColor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lbllocation);
            this.Controls.Add(this.btnSelectLineTransparent);
            this.Controls.Add(this.numLineWidth);
            this.Controls.Add(this.lblLineBColor);
            this.Controls.Add(this.lblFillColor);
            this.Controls.Add(this.lblFillBColor);
            this.Controls.Add(this.txtFillColor);
            this.Controls.Add(this.btnFillTransparent);
            this.Controls.Add(this.btnSelectFillColor);
            this.Controls.Add(this.txtLineColor);
            this.Controls.Add(this.numlocationX);
            this.Controls.Add(this.numlocationY);
            this.Controls.Add(this.numHeight);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.lblLineUnit);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.lblSizeHeightUnit);
            this.Controls.Add(this.lblSizeWidthUnit);
            this.Controls.Add(this.lbllocationX);
            this.Controls.Add(this.lbllocationY);
            this.Controls.Add(this.lblSizeHeight);
            this.Controls.Add(this.btnSelectLineColor);
            this.Controls.Add(this.lblSizeWidth);
            this.Controls.Add(this.lblFillColorName);
            this.Controls.Add(this.lblLine);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GraphicsItemSetting";
            this.ShowIcon = true;
            this.Text = "图形设置";
            this.Controls.SetChildIndex(this.pnlBack, 0);
            this.Controls.SetChildIndex(this.lblLine, 0);
            this.Controls.SetChildIndex(this.lblFillColorName, 0);
            this.Controls.SetChildIndex(this.lblSizeWidth, 0);
            this.Controls.SetChildIndex(this.btnSelectLineColor, 0);
            this.Controls.SetChildIndex(this.lblSizeHeight, 0);
            this.Controls.SetChildIndex(this.lbllocationY, 0);
            this.Controls.SetChildIndex(this.lbllocationX, 0);
            this.Controls.SetChildIndex(this.lblSizeWidthUnit, 0);
            this.Controls.SetChildIndex(this.lblSizeHeightUnit, 0);
            this.Controls.SetChildIndex(this.label16, 0);
            this.Controls.SetChildIndex(this.label18, 0);
            this.Controls.SetChildIndex(this.lblLineUnit, 0);
            this.Controls.SetChildIndex(this.numWidth, 0);
            this.Controls.SetChildIndex(this.numHeight, 0);
            this.Controls.SetChildIndex(this.numlocationY, 0);
            this.Controls.SetChildIndex(this.numlocationX, 0);
            this.Controls.SetChildIndex(this.txtLineColor, 0);
            this.Controls.SetChildIndex(this.btnSelectFillColor, 0);
            this.Controls.SetChildIndex(this.btnFillTransparent, 0);
            this.Controls.SetChildIndex(this.txtFillColor, 0);
            this.Controls.SetChildIndex(this.lblFillBColor, 0);
            this.Controls.SetChildIndex(this.lblFillColor, 0);
            this.Controls.SetChildIndex(this.lblLineBColor, 0);
            this.Controls.SetChildIndex(this.numLineWidth, 0);
            this.Controls.SetChildIndex(this.btnSelectLineTransparent, 0);
            this.Controls.SetChildIndex(this.lbllocation, 0);
            this.Controls.SetChildIndex(this.lblSize, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblLineColor, 0);
            ((ISupportInitialize)(this.numlocationX)).EndInit();
            ((ISupportInitialize)(this.numlocationY)).EndInit();
            ((ISupportInitialize)(this.numHeight)).EndInit();
            ((ISupportInitialize)(this.numWidth)).EndInit();
            ((ISupportInitialize)(this.numLineWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 设计器生成的代码
    }
}
