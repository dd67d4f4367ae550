/*
 * Dialog for an image item's position and size in millimetres, with the file name and a zoomed
 * preview shown read-only. A caller fills the properties, shows the dialog and reads the values
 * back, while OK and Cancel set the dialog result. While the fixed-ratio box is checked, the width
 * and height boxes are linked through a stored height-to-width ratio. The _isSizing flag stops the
 * two ValueChanged handlers from feeding each other and turns the linking off while the caller
 * sets a size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.Controls;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 图片设置界面
    /// </summary>
    internal class ImageItemSetting : Setting
    {
        #region 变量
        /// <summary>
        /// 高宽比(长宽比固定时,改变宽或高按此比例改变另一边)
        /// </summary>
        private decimal _ratio = 1M;
        /// <summary>
        /// 正在设置尺寸(此时不按比例联动)
        /// </summary>
        private bool _isSizing = false;
        #endregion 变量

        #region 属性
        /// <summary>
        /// 图片X坐标
        /// </summary>
        public float ImageLocationX
        {
            // The boxes hold decimals, which are converted to float for the caller and back to
            // decimal on set.
            get { return Convert.ToSingle(this.numlocationX.Value); }
            set { SetValue(this.numlocationX, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 图片Y坐标
        /// </summary>
        public float ImageLocationY
        {
            get { return Convert.ToSingle(this.numlocationY.Value); }
            set { SetValue(this.numlocationY, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 图片宽
        /// </summary>
        public float ImageWidth
        {
            get { return Convert.ToSingle(this.numWidth.Value); }
            set
            {
                // A size set by the caller does not move the other side; it sets the ratio kept
                // from then on.
                this._isSizing = true;
                SetValue(this.numWidth, Convert.ToDecimal(value));
                this._isSizing = false;
                // The boxes' minimum of 1 keeps this division from dividing by zero; a caller
                // setting width and then height ends with the ratio of the final pair.
                this._ratio = this.numHeight.Value / this.numWidth.Value;
            }
        }

        /// <summary>
        /// 图片高
        /// </summary>
        public float ImageHeight
        {
            get { return Convert.ToSingle(this.numHeight.Value); }
            set
            {
                // As in the width setter, the flag keeps numHeight_ValueChanged from moving the
                // width away from the caller's value.
                this._isSizing = true;
                SetValue(this.numHeight, Convert.ToDecimal(value));
                this._isSizing = false;
                this._ratio = this.numHeight.Value / this.numWidth.Value;
            }
        }

        /// <summary>
        /// 长宽比固定
        /// </summary>
        public bool SideRatioFixed
        {
            get { return this.chkSideRatioFixed.Checked; }
            set { this.chkSideRatioFixed.Checked = value; }
        }

        /// <summary>
        /// 图片文件名(只显示)
        /// </summary>
        public string FileName
        {
            get { return this.txtFileName.Text; }
            set { this.txtFileName.Text = value; }
        }

        /// <summary>
        /// 图片(只显示)
        /// </summary>
        public Image Image
        {
            get { return this.picImage.Image; }
            set { this.picImage.Image = value; }
        }
        #endregion 属性

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ImageItemSetting()
        {
            this.InitializeComponent();
        }
        #endregion 构造函数

        #region 控件事件
        /// <summary>
        /// 图片宽发生变化时,长宽比固定则按比例改变高
        /// </summary>
        private void numWidth_ValueChanged(object sender, EventArgs e)
        {
            // The flag is set during the caller's setters and during this handler's own change to
            // the height, so a linked change never echoes back and recomputes the width from a
            // rounded height.
            if (!this._isSizing && this.chkSideRatioFixed.Checked)
            {
                this._isSizing = true;
                // The result is rounded to the box's decimal places, so a ratio of 0.75 and a
                // width of 50 give a height of 37.5. The ratio itself is not recomputed here, so
                // rounding does not build up over repeated edits.
                decimal height = Math.Round(this.numWidth.Value * this._ratio, this.numHeight.DecimalPlaces);
                SetValue(this.numHeight, height);
                this._isSizing = false;
            }
        }

        /// <summary>
        /// 图片高发生变化时,长宽比固定则按比例改变宽
        /// </summary>
        private void numHeight_ValueChanged(object sender, EventArgs e)
        {
            if (!this._isSizing && this.chkSideRatioFixed.Checked)
            {
                this._isSizing = true;
                // This is the inverse of the width case: a ratio of 0.75 and a height of 20 give
                // 26.666…, rounded to 26.7.
                decimal width = Math.Round(this.numHeight.Value / this._ratio, this.numWidth.DecimalPlaces);
                SetValue(this.numWidth, width);
                this._isSizing = false;
            }
        }

        /// <summary>
        /// 选中长宽比固定时,记住当前的比例
        /// </summary>
        private void chkSideRatioFixed_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking the box captures the ratio, so user edits made while it is unchecked
            // leave the ratio stale until it is checked again. The designer checks the box before
            // this handler is attached, so the starting ratio is the field's 1, which matches the
            // default size of 50 by 50.
            if (this.chkSideRatioFixed.Checked)
            {
                this._ratio = this.numHeight.Value / this.numWidth.Value;
            }
        }
        #endregion 控件事件

        #region 设计器生成的代码
        private Label lblFileName;
        private TextBox txtFileName;
        private PictureBox picImage;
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
        private CheckBox chkSideRatioFixed;
        private dkButton btnOK;
        private dkButton btnCancel;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFileName = new Label();
            this.txtFileName = new TextBox();
            this.picImage = new PictureBox();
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
            this.chkSideRatioFixed = new CheckBox();
            this.btnOK = new dkButton();
            this.btnCancel = new dkButton();
            ((ISupportInitialize)(this.picImage)).BeginInit();
            ((ISupportInitialize)(this.numlocationX)).BeginInit();
            ((ISupportInitialize)(this.numlocationY)).BeginInit();
            ((ISupportInitialize)(this.numWidth)).BeginInit();
            ((ISupportInitialize)(this.numHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.Size = new Size(301, 300);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.BackColor = Color.Transparent;
            this.lblFileName.Location = new Point(12, 15);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new Size(29, 12);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "文件";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new Point(71, 12);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new Size(212, 21);
            this.txtFileName.TabIndex = 1;
            this.txtFileName.TabStop = false;
            // 
            // picImage
            // 
            this.picImage.BorderStyle = BorderStyle.FixedSingle;
            this.picImage.Location = new Point(71, 39);
            this.picImage.Name = "picImage";
            this.picImage.Size = new Size(212, 120);
            this.picImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.picImage.TabIndex = 2;
            this.picImage.TabStop = false;
            // 
            // lbllocation
            // 
            this.lbllocation.AutoSize = true;
            this.lbllocation.BackColor = Color.Transparent;
            this.lbllocation.Location = new Point(12, 174);
            this.lbllocation.Name = "lbllocation";
            this.lbllocation.Size = new Size(29, 12);
            this.lbllocation.TabIndex = 3;
            this.lbllocation.Text = "位置";
            // 
            // lbllocationX
            // 
            this.lbllocationX.AutoSize = true;
            this.lbllocationX.BackColor = Color.Transparent;
            this.lbllocationX.Location = new Point(69, 174);
            this.lbllocationX.Name = "lbllocationX";
            this.lbllocationX.Size = new Size(11, 12);
            this.lbllocationX.TabIndex = 4;
            this.lbllocationX.Text = "X";
            // 
            // numlocationX
            // 
            this.numlocationX.DecimalPlaces = 1;
            this.numlocationX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numlocationX.Location = new Point(86, 171);
            this.numlocationX.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numlocationX.Name = "numlocationX";
            this.numlocationX.Size = new Size(53, 21);
            this.numlocationX.TabIndex = 5;
            this.numlocationX.TextAlign = HorizontalAlignment.Right;
            // 
            // lbllocationXUnit
            // 
            this.lbllocationXUnit.AutoSize = true;
            this.lbllocationXUnit.BackColor = Color.Transparent;
            this.lbllocationXUnit.Location = new Point(145, 174);
            this.lbllocationXUnit.Name = "lbllocationXUnit";
            this.lbllocationXUnit.Size = new Size(17, 12);
            this.lbllocationXUnit.TabIndex = 6;
            this.lbllocationXUnit.Text = "mm";
            // 
            // lbllocationY
            // 
            this.lbllocationY.AutoSize = true;
            this.lbllocationY.BackColor = Color.Transparent;
            this.lbllocationY.Location = new Point(190, 174);
            this.lbllocationY.Name = "lbllocationY";
            this.lbllocationY.Size = new Size(11, 12);
            this.lbllocationY.TabIndex = 7;
            this.lbllocationY.Text = "Y";
            // 
            // numlocationY
            // 
            this.numlocationY.DecimalPlaces = 1;
            this.numlocationY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numlocationY.Location = new Point(207, 171);
            this.numlocationY.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numlocationY.Name = "numlocationY";
            this.numlocationY.Size = new Size(53, 21);
            this.numlocationY.TabIndex = 8;
            this.numlocationY.TextAlign = HorizontalAlignment.Right;
            // 
            // lbllocationYUnit
            // 
            this.lbllocationYUnit.AutoSize = true;
            this.lbllocationYUnit.BackColor = Color.Transparent;
            this.lbllocationYUnit.Location = new Point(266, 174);
            this.lbllocationYUnit.Name = "lbllocationYUnit";
            this.lbllocationYUnit.Size = new Size(17, 12);
            this.lbllocationYUnit.TabIndex = 9;
            this.lbllocationYUnit.Text = "mm";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.BackColor = Color.Transparent;
            this.lblSize.Location = new Point(12, 204);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(29, 12);
            this.lblSize.TabIndex = 10;
            this.lblSize.Text = "尺寸";
            // 
            // lblSizeWidth
            // 
            this.lblSizeWidth.AutoSize = true;
            this.lblSizeWidth.BackColor = Color.Transparent;
            this.lblSizeWidth.Location = new Point(63, 204);
            this.lblSizeWidth.Name = "lblSizeWidth";
            this.lblSizeWidth.Size = new Size(17, 12);
            this.lblSizeWidth.TabIndex = 11;
            this.lblSizeWidth.Text = "宽";
            // 
            // numWidth
            // 
            this.numWidth.DecimalPlaces = 1;
            this.numWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numWidth.Location = new Point(86, 201);
            this.numWidth.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new Size(53, 21);
            this.numWidth.TabIndex = 12;
            this.numWidth.TextAlign = HorizontalAlignment.Right;
            this.numWidth.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.numWidth.ValueChanged += new EventHandler(this.numWidth_ValueChanged);
            // 
            // lblSizeWidthUnit
            // 
            this.lblSizeWidthUnit.AutoSize = true;
            this.lblSizeWidthUnit.BackColor = Color.Transparent;
            this.lblSizeWidthUnit.Location = new Point(145, 204);
            this.lblSizeWidthUnit.Name = "lblSizeWidthUnit";
            this.lblSizeWidthUnit.Size = new Size(17, 12);
            this.lblSizeWidthUnit.TabIndex = 13;
            this.lblSizeWidthUnit.Text = "mm";
            // 
            // lblSizeHeight
            // 
            this.lblSizeHeight.AutoSize = true;
            this.lblSizeHeight.BackColor = Color.Transparent;
            this.lblSizeHeight.Location = new Point(184, 204);
            this.lblSizeHeight.Name = "lblSizeHeight";
            this.lblSizeHeight.Size = new Size(17, 12);
            this.lblSizeHeight.TabIndex = 14;
            this.lblSizeHeight.Text = "高";
            // 
            // numHeight
            // 
            this.numHeight.DecimalPlaces = 1;
            this.numHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numHeight.Location = new Point(207, 201);
            this.numHeight.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new Size(53, 21);
            this.numHeight.TabIndex = 15;
            this.numHeight.TextAlign = HorizontalAlignment.Right;
            this.numHeight.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.numHeight.ValueChanged += new EventHandler(this.numHeight_ValueChanged);
            // 
            // lblSizeHeightUnit
            // 
            this.lblSizeHeightUnit.AutoSize = true;
            this.lblSizeHeightUnit.BackColor = Color.Transparent;
            this.lblSizeHeightUnit.Location = new Point(266, 204);
            this.lblSizeHeightUnit.Name = "lblSizeHeightUnit";
            this.lblSizeHeightUnit.Size = new Size(17, 12);
            this.lblSizeHeightUnit.TabIndex = 16;
            this.lblSizeHeightUnit.Text = "mm";
            // 
            // chkSideRatioFixed
            // 
            this.chkSideRatioFixed.AutoSize = true;
            this.chkSideRatioFixed.BackColor = Color.Transparent;
            this.chkSideRatioFixed.Checked = true;
            this.chkSideRatioFixed.CheckState = CheckState.Checked;
            this.chkSideRatioFixed.Location = new Point(86, 230);
            this.chkSideRatioFixed.Name = "chkSideRatioFixed";
            this.chkSideRatioFixed.Size = new Size(84, 16);
            this.chkSideRatioFixed.TabIndex = 17;
            this.chkSideRatioFixed.Text = "长宽比固定";
            this.chkSideRatioFixed.UseVisualStyleBackColor = false;
            this.chkSideRatioFixed.CheckedChanged += new EventHandler(this.chkSideRatioFixed_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new Point(113, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 33);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new Point(204, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 33);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ImageItemSetting
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(301, 322);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.picImage);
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
            this.Controls.Add(this.chkSideRatioFixed);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "ImageItemSetting";
            this.Text = "图片设置";
            // The background panel goes to the back so the controls above it stay visible.
            this.Controls.SetChildIndex(this.pnlBack, this.Controls.Count - 1);
            ((ISupportInitialize)(this.picImage)).EndInit();
            ((ISupportInitialize)(this.numlocationX)).EndInit();
            ((ISupportInitialize)(this.numlocationY)).EndInit();
            ((ISupportInitialize)(this.numWidth)).EndInit();
            ((ISupportInitialize)(this.numHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 设计器生成的代码
    }
}
