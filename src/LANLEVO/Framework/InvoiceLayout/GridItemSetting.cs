/*
 * Dialog for editing a grid item's border, fill, position, size, title and row settings and its
 * column list. The caller sets the scalar values through properties backed by the form's controls
 * before showing the dialog and reads them back afterwards. The fill color is kept apart from its
 * transparency, so the color survives being made transparent. The column collection is edited in
 * place. Every add, delete, move or edit sets ColumnsChanged and rebuilds the list view through
 * FillColumns, which keeps list rows in the same order as the collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.Controls;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 表格设置界面
    /// </summary>
    internal class GridItemSetting : Setting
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
        /// <summary>
        /// 列集合(调用方传入的复制品,在此直接编辑)
        /// </summary>
        private GridItemColumnCollection _columns;
        /// <summary>
        /// 列是否被修改
        /// </summary>
        private bool _columnsChanged = false;
        #endregion 变量

        #region 属性
        /// <summary>
        /// 表格X坐标
        /// </summary>
        public float ShapeLocationX
        {
            // X is in millimetres per the unit label, with one decimal, from -1.0 to 999.9 as set
            // on numlocationX in InitializeComponent.
            get { return Convert.ToSingle(this.numlocationX.Value); }
            set { SetValue(this.numlocationX, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 表格Y坐标
        /// </summary>
        public float ShapeLocationY
        {
            get { return Convert.ToSingle(this.numlocationY.Value); }
            set { SetValue(this.numlocationY, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 表格宽
        /// </summary>
        public float ShapeWidth
        {
            // Width runs from 0 to 999.9 mm in steps of 0.1 and starts at 50.
            get { return Convert.ToSingle(this.numWidth.Value); }
            set { SetValue(this.numWidth, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 表格高
        /// </summary>
        public float ShapeHeight
        {
            get { return Convert.ToSingle(this.numHeight.Value); }
            set { SetValue(this.numHeight, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 边框颜色(Color.Transparent为无边框)
        /// </summary>
        public Color LineColor
        {
            // The label's back color is the stored value, so Transparent, meaning no border,
            // round-trips through it.
            get { return this.lblLineColor.BackColor; }
            set { this.lblLineColor.BackColor = value; }
        }

        /// <summary>
        /// 填充颜色
        /// </summary>
        public Color FillColor
        {
            get { return this._fillColor; }
            set
            {
                // Kept while Transparent is true, so clearing Transparent brings it back.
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
            set { SetValue(this.numLineWidth, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 填充颜色是否透明
        /// </summary>
        public bool Transparent
        {
            get { return this._isTransparent; }
            set
            {
                // Toggling changes only what the swatch shows and what this property reports;
                // _fillColor is left as it was.
                this._isTransparent = value;
                this.SetFillColor();
            }
        }

        /// <summary>
        /// 是否显示标题
        /// </summary>
        public bool TitleVisible
        {
            get { return this.chkTitleVisible.Checked; }
            set { this.chkTitleVisible.Checked = value; }
        }

        /// <summary>
        /// 是否每页都显示标题
        /// </summary>
        public bool AlwaysTitleVisible
        {
            get { return this.chkAlwaysTitleVisible.Checked; }
            set { this.chkAlwaysTitleVisible.Checked = value; }
        }

        /// <summary>
        /// 行高
        /// </summary>
        public float RowsHeight
        {
            // Row height is at least 1 mm (numRowsHeight.Minimum) and starts at 6.
            get { return Convert.ToSingle(this.numRowsHeight.Value); }
            set { SetValue(this.numRowsHeight, Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// 显示行数
        /// </summary>
        public int RowsCount
        {
            // numRowsCount has no decimal places and allows 0 to 999 rows.
            get { return Convert.ToInt32(this.numRowsCount.Value); }
            set { SetValue(this.numRowsCount, value); }
        }

        /// <summary>
        /// 列集合
        /// </summary>
        public GridItemColumnCollection Columns
        {
            get { return this._columns; }
            set
            {
                this._columns = value;
                // Assigning a new collection replaces the list contents and leaves nothing
                // selected.
                this.FillColumns(-1);
            }
        }

        /// <summary>
        /// 列是否被修改(添加、删除、移动或编辑)
        /// </summary>
        public bool ColumnsChanged
        {
            get { return this._columnsChanged; }
        }

        /// <summary>
        /// 选中列的显示位置,未选中时为-1
        /// </summary>
        private int SelectedColumnIndex
        {
            // MultiSelect is off, so at most one index is selected; list rows match collection
            // positions because FillColumns adds them in collection order.
            get { return this.lvwColumns.SelectedIndices.Count == 0 ? -1 : this.lvwColumns.SelectedIndices[0]; }
        }
        #endregion 属性

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public GridItemSetting()
        {
            this.InitializeComponent();
        }
        #endregion 构造函数

        #region 私有方法
        /// <summary>
        /// 设置填充颜色的显示(透明时不显示颜色)
        /// </summary>
        private void SetFillColor()
        {
            // Transparent shows as the label's transparent back color, so the swatch looks empty
            // while _fillColor keeps the chosen color.
            this.lblFillColor.BackColor = this._isTransparent ? Color.Transparent : this._fillColor;
        }

        /// <summary>
        /// 按显示顺序列出各列,并选中指定位置的列
        /// </summary>
        /// <param name="selectedIndex">要选中的列的位置,-1为不选</param>
        private void FillColumns(int selectedIndex)
        {
            // BeginUpdate and EndUpdate suppress redraws while the list is rebuilt from scratch.
            this.lvwColumns.BeginUpdate();
            this.lvwColumns.Items.Clear();
            foreach (GridItemColumn column in this._columns)
            {
                // The width is shown with one decimal, so 25 appears as 25.0, with the decimal
                // separator of the current culture.
                this.lvwColumns.Items.Add(new ListViewItem(new string[] { column.Name, column.HeaderText, column.DataPropertyName, column.Width.ToString("0.0") }));
            }
            // Out-of-range indexes select nothing, including -1 and any index into an empty list.
            if (0 <= selectedIndex && selectedIndex < this.lvwColumns.Items.Count)
            {
                this.lvwColumns.Items[selectedIndex].Selected = true;
                this.lvwColumns.Items[selectedIndex].EnsureVisible();
            }
            this.lvwColumns.EndUpdate();
        }

        /// <summary>
        /// 把选中的列移动到相邻位置
        /// </summary>
        /// <param name="offset">-1为上移,1为下移</param>
        private void MoveColumn(int offset)
        {
            int index = this.SelectedColumnIndex;
            // With three columns, moving index 2 down gives 3, which equals Count, so nothing
            // happens; moving index 0 up gives -1 and is refused too.
            if (index < 0 || index + offset < 0 || this._columns.Count <= index + offset)
            {
                return;
            }
            // The copy has no grid item, so DisplayIndex's setter would do nothing; Move reorders.
            this._columns.Move(this._columns[index], index + offset);
            // ColumnsChanged is set only after a move has actually happened.
            this._columnsChanged = true;
            // Reselects the moved column at its new position, so repeated clicks keep moving the
            // same column.
            this.FillColumns(index + offset);
        }
        #endregion 私有方法

        #region 控件事件
        /// <summary>
        /// 点击【选择】时,改变边框颜色
        /// </summary>
        private void btnSelectLineColor_Click(object sender, EventArgs e)
        {
            // A transparent border opens the color dialog with Color.Empty rather than Transparent
            // as its starting color.
            this.colorDialog.Color = this.LineColor == Color.Transparent ? Color.Empty : this.LineColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.LineColor = this.colorDialog.Color;
            }
        }

        /// <summary>
        /// 点击【透明】时,设置无边框
        /// </summary>
        private void btnSelectLineTransparent_Click(object sender, EventArgs e)
        {
            this.LineColor = Color.Transparent;
        }

        /// <summary>
        /// 点击【选择】时,改变填充颜色
        /// </summary>
        private void btnSelectFillColor_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this._isTransparent ? Color.Empty : this._fillColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                // The field is set directly, and the Transparent setter then clears transparency
                // and refreshes the swatch once.
                this._fillColor = this.colorDialog.Color;
                this.Transparent = false;
            }
        }

        /// <summary>
        /// 点击【透明】时,设置不填充(保留填充颜色)
        /// </summary>
        private void btnFillTransparent_Click(object sender, EventArgs e)
        {
            // _fillColor is kept, so setting Transparent back to false shows the previous color
            // again.
            this.Transparent = true;
        }

        /// <summary>
        /// 点击【添加】,以输入的列名和数据字段在末尾添加列
        /// </summary>
        private void btnColumnAdd_Click(object sender, EventArgs e)
        {
            // An empty column name adds nothing, but the data field may be empty.
            if (this.txtColumnName.Text.Length == 0)
            {
                return;
            }
            // The header starts as the column name; the column dialog changes it.
            GridItemColumn column = new GridItemColumn(this.txtColumnName.Text, this.txtColumnName.Text);
            column.DataPropertyName = this.txtDataField.Text;
            this._columns.Add(column);
            this._columnsChanged = true;
            this.txtColumnName.Clear();
            this.txtDataField.Clear();
            // Selects the column just added, which is now the last one.
            this.FillColumns(this._columns.Count - 1);
        }

        /// <summary>
        /// 点击【删除】,删除选中的列
        /// </summary>
        private void btnColumnDelete_Click(object sender, EventArgs e)
        {
            int index = this.SelectedColumnIndex;
            if (index < 0)
            {
                return;
            }
            // Remove renumbers the display indexes of the remaining columns.
            this._columns.Remove(this._columns[index]);
            this._columnsChanged = true;
            // Keeps the selection at the same position or on the new last column: deleting index 2
            // of three selects index 1, and deleting the only column gives -1 and selects none.
            this.FillColumns(Math.Min(index, this._columns.Count - 1));
        }

        /// <summary>
        /// 点击【上移】
        /// </summary>
        private void btnColumnUp_Click(object sender, EventArgs e)
        {
            this.MoveColumn(-1);
        }

        /// <summary>
        /// 点击【下移】
        /// </summary>
        private void btnColumnDown_Click(object sender, EventArgs e)
        {
            this.MoveColumn(1);
        }

        /// <summary>
        /// 点击【编辑】或双击列,用表格列设置界面编辑选中的列
        /// </summary>
        private void btnColumnEdit_Click(object sender, EventArgs e)
        {
            int index = this.SelectedColumnIndex;
            if (index < 0)
            {
                return;
            }
            GridItemColumn column = this._columns[index];
            // The column is changed only on OK; cancelling leaves both the column and
            // ColumnsChanged untouched.
            using (GridItemColumnSetting dlg = new GridItemColumnSetting())
            {
                dlg.IsNew = false;
                dlg.IsDataBinding = column.IsDataBinding;
                dlg.ColName = column.Name;
                dlg.HeaderText = column.HeaderText;
                dlg.TextWidth = column.Width;
                dlg.TextFontHead = column.FontHead;
                dlg.TextColorHead = column.TextColorHead;
                dlg.TextAlignHead = column.TextAlignHead;
                dlg.TextAlignVerticalHead = column.TextAlignVerticalHead;
                dlg.LineSpaceHead = column.LineSpaceHead;
                dlg.CharacterSpaceHead = column.CharacterSpaceHead;
                dlg.CharacterCountHead = column.CharacterCountHead;
                dlg.WrapHead = column.WrapHead;
                dlg.TextFont = column.Font;
                dlg.TextColor = column.TextColor;
                dlg.TextPreview = column.DisplayValue;
                dlg.TextAlign = column.TextAlign;
                dlg.TextAlignVertical = column.TextAlignVertical;
                dlg.LineSpace = column.LineSpace;
                dlg.CharacterSpace = column.CharacterSpace;
                dlg.CharacterCount = column.CharacterCount;
                dlg.Wrap = column.Wrap;
                dlg.ItemStyle = column.ItemStyle;
                dlg.TextFormat = column.Format;
                dlg.Culture = column.Culture;
                dlg.DefaultValue = column.DefaultValue;
                // chkM and chkFixedRatio are read and written directly as controls of the dialog.
                dlg.chkM.Checked = column.PicMargin;
                dlg.chkFixedRatio.Checked = column.FixedRatio;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    column.Name = dlg.ColName;
                    column.HeaderText = dlg.HeaderText;
                    column.Width = dlg.TextWidth;
                    column.FontHead = dlg.TextFontHead;
                    column.TextColorHead = dlg.TextColorHead;
                    column.TextAlignHead = dlg.TextAlignHead;
                    column.TextAlignVerticalHead = dlg.TextAlignVerticalHead;
                    column.LineSpaceHead = dlg.LineSpaceHead;
                    column.CharacterSpaceHead = dlg.CharacterSpaceHead;
                    column.CharacterCountHead = dlg.CharacterCountHead;
                    column.WrapHead = dlg.WrapHead;
                    column.Font = dlg.TextFont;
                    column.TextColor = dlg.TextColor;
                    column.DisplayValue = dlg.TextPreview;
                    column.TextAlign = dlg.TextAlign;
                    column.TextAlignVertical = dlg.TextAlignVertical;
                    column.LineSpace = dlg.LineSpace;
                    column.CharacterSpace = dlg.CharacterSpace;
                    column.CharacterCount = dlg.CharacterCount;
                    column.Wrap = dlg.Wrap;
                    column.ItemStyle = dlg.ItemStyle;
                    column.Format = dlg.TextFormat;
                    column.Culture = dlg.Culture;
                    column.DefaultValue = dlg.DefaultValue;
                    // The dialog checks its hidden picture box for barcode columns.
                    column.PicColumn = dlg.chkPic.Checked;
                    column.PicMargin = dlg.chkM.Checked;
                    column.FixedRatio = dlg.chkFixedRatio.Checked;
                    this._columnsChanged = true;
                    // Redraws the list so that name, header, data field and width edits show,
                    // keeping the edited row selected.
                    this.FillColumns(index);
                }
            }
        }
        #endregion 控件事件

        #region 设计器生成的代码
        private Label lblLine;
        private Label lblLineColor;
        private Button btnSelectLineColor;
        private Button btnSelectLineTransparent;
        private Label lblLineWidth;
        /// <summary>
        /// The designer's decimal arrays below give numLineWidth a step of 0.1, a maximum of 999.9
        /// and a default of 1; the location fields also get a minimum of -1.
        /// </summary>
        private NumericUpDown numLineWidth;
        private Label lblLineWidthUnit;
        private Label lblFillColorName;
        private Label lblFillColor;
        private Button btnSelectFillColor;
        private Button btnFillTransparent;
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
        private CheckBox chkTitleVisible;
        private CheckBox chkAlwaysTitleVisible;
        private Label lblRowsHeight;
        private NumericUpDown numRowsHeight;
        private Label lblRowsHeightUnit;
        private Label lblRowsCount;
        private NumericUpDown numRowsCount;
        /// <summary>
        /// Double-clicking a row runs the same handler as the Edit button.
        /// </summary>
        private ListView lvwColumns;
        private ColumnHeader colName;
        private ColumnHeader colHeaderText;
        private ColumnHeader colDataField;
        private ColumnHeader colWidth;
        private Button btnColumnUp;
        private Button btnColumnDown;
        private Button btnColumnEdit;
        private Button btnColumnDelete;
        private Label lblColumnName;
        private TextBox txtColumnName;
        private Label lblDataField;
        private TextBox txtDataField;
        private Button btnColumnAdd;
        private ColorDialog colorDialog;
        /// <summary>
        /// btnOK carries DialogResult.OK and btnCancel is the form's CancelButton, so either one
        /// closes a modal ShowDialog with its result.
        /// </summary>
        private dkButton btnOK;
        private dkButton btnCancel;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLine = new Label();
            this.lblLineColor = new Label();
            this.btnSelectLineColor = new Button();
            this.btnSelectLineTransparent = new Button();
            this.lblLineWidth = new Label();
            this.numLineWidth = new NumericUpDown();
            this.lblLineWidthUnit = new Label();
            this.lblFillColorName = new Label();
            this.lblFillColor = new Label();
            this.btnSelectFillColor = new Button();
            this.btnFillTransparent = new Button();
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
            this.chkTitleVisible = new CheckBox();
            this.chkAlwaysTitleVisible = new CheckBox();
            this.lblRowsHeight = new Label();
            this.numRowsHeight = new NumericUpDown();
            this.lblRowsHeightUnit = new Label();
            this.lblRowsCount = new Label();
            this.numRowsCount = new NumericUpDown();
            this.lvwColumns = new ListView();
            this.colName = new ColumnHeader();
            this.colHeaderText = new ColumnHeader();
            this.colDataField = new ColumnHeader();
            this.colWidth = new ColumnHeader();
            this.btnColumnUp = new Button();
            this.btnColumnDown = new Button();
            this.btnColumnEdit = new Button();
            this.btnColumnDelete = new Button();
            this.lblColumnName = new Label();
            this.txtColumnName = new TextBox();
            this.lblDataField = new Label();
            this.txtDataField = new TextBox();
            this.btnColumnAdd = new Button();
            this.colorDialog = new ColorDialog();
            this.btnOK = new dkButton();
            this.btnCancel = new dkButton();
            ((ISupportInitialize)(this.numLineWidth)).BeginInit();
            ((ISupportInitialize)(this.numlocationX)).BeginInit();
            ((ISupportInitialize)(this.numlocationY)).BeginInit();
            ((ISupportInitialize)(this.numWidth)).BeginInit();
            ((ISupportInitialize)(this.numHeight)).BeginInit();
            ((ISupportInitialize)(this.numRowsHeight)).BeginInit();
            ((ISupportInitialize)(this.numRowsCount)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.Size = new Size(620, 298);
            // 
            // lblLine
            // 
            this.lblLine.AutoSize = true;
            this.lblLine.BackColor = Color.Transparent;
            this.lblLine.Location = new Point(12, 17);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new Size(17, 12);
            this.lblLine.TabIndex = 0;
            this.lblLine.Text = "线";
            // 
            // lblLineColor
            // 
            this.lblLineColor.BackColor = Color.Black;
            this.lblLineColor.BorderStyle = BorderStyle.FixedSingle;
            this.lblLineColor.Location = new Point(71, 15);
            this.lblLineColor.Name = "lblLineColor";
            this.lblLineColor.Size = new Size(91, 17);
            this.lblLineColor.TabIndex = 1;
            // 
            // btnSelectLineColor
            // 
            this.btnSelectLineColor.Location = new Point(168, 12);
            this.btnSelectLineColor.Name = "btnSelectLineColor";
            this.btnSelectLineColor.Size = new Size(53, 23);
            this.btnSelectLineColor.TabIndex = 2;
            this.btnSelectLineColor.Text = "选择";
            this.btnSelectLineColor.UseVisualStyleBackColor = true;
            this.btnSelectLineColor.Click += new EventHandler(this.btnSelectLineColor_Click);
            // 
            // btnSelectLineTransparent
            // 
            this.btnSelectLineTransparent.Location = new Point(227, 12);
            this.btnSelectLineTransparent.Name = "btnSelectLineTransparent";
            this.btnSelectLineTransparent.Size = new Size(53, 23);
            this.btnSelectLineTransparent.TabIndex = 3;
            this.btnSelectLineTransparent.Text = "透明";
            this.btnSelectLineTransparent.UseVisualStyleBackColor = true;
            this.btnSelectLineTransparent.Click += new EventHandler(this.btnSelectLineTransparent_Click);
            // 
            // lblLineWidth
            // 
            this.lblLineWidth.AutoSize = true;
            this.lblLineWidth.BackColor = Color.Transparent;
            this.lblLineWidth.Location = new Point(12, 46);
            this.lblLineWidth.Name = "lblLineWidth";
            this.lblLineWidth.Size = new Size(29, 12);
            this.lblLineWidth.TabIndex = 4;
            this.lblLineWidth.Text = "线宽";
            // 
            // numLineWidth
            // 
            this.numLineWidth.DecimalPlaces = 1;
            this.numLineWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numLineWidth.Location = new Point(71, 42);
            this.numLineWidth.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numLineWidth.Name = "numLineWidth";
            this.numLineWidth.Size = new Size(53, 21);
            this.numLineWidth.TabIndex = 5;
            this.numLineWidth.TextAlign = HorizontalAlignment.Right;
            this.numLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblLineWidthUnit
            // 
            this.lblLineWidthUnit.AutoSize = true;
            this.lblLineWidthUnit.BackColor = Color.Transparent;
            this.lblLineWidthUnit.Location = new Point(130, 46);
            this.lblLineWidthUnit.Name = "lblLineWidthUnit";
            this.lblLineWidthUnit.Size = new Size(17, 12);
            this.lblLineWidthUnit.TabIndex = 6;
            this.lblLineWidthUnit.Text = "mm";
            // 
            // lblFillColorName
            // 
            this.lblFillColorName.AutoSize = true;
            this.lblFillColorName.BackColor = Color.Transparent;
            this.lblFillColorName.Location = new Point(12, 75);
            this.lblFillColorName.Name = "lblFillColorName";
            this.lblFillColorName.Size = new Size(53, 12);
            this.lblFillColorName.TabIndex = 7;
            this.lblFillColorName.Text = "背景填充";
            // 
            // lblFillColor
            // 
            this.lblFillColor.BackColor = Color.Transparent;
            this.lblFillColor.BorderStyle = BorderStyle.FixedSingle;
            this.lblFillColor.Location = new Point(71, 73);
            this.lblFillColor.Name = "lblFillColor";
            this.lblFillColor.Size = new Size(91, 17);
            this.lblFillColor.TabIndex = 8;
            // 
            // btnSelectFillColor
            // 
            this.btnSelectFillColor.Location = new Point(168, 70);
            this.btnSelectFillColor.Name = "btnSelectFillColor";
            this.btnSelectFillColor.Size = new Size(53, 23);
            this.btnSelectFillColor.TabIndex = 9;
            this.btnSelectFillColor.Text = "选择";
            this.btnSelectFillColor.UseVisualStyleBackColor = true;
            this.btnSelectFillColor.Click += new EventHandler(this.btnSelectFillColor_Click);
            // 
            // btnFillTransparent
            // 
            this.btnFillTransparent.Location = new Point(227, 70);
            this.btnFillTransparent.Name = "btnFillTransparent";
            this.btnFillTransparent.Size = new Size(53, 23);
            this.btnFillTransparent.TabIndex = 10;
            this.btnFillTransparent.Text = "透明";
            this.btnFillTransparent.UseVisualStyleBackColor = true;
            this.btnFillTransparent.Click += new EventHandler(this.btnFillTransparent_Click);
            // 
            // lbllocation
            // 
            this.lbllocation.AutoSize = true;
            this.lbllocation.BackColor = Color.Transparent;
            this.lbllocation.Location = new Point(12, 108);
            this.lbllocation.Name = "lbllocation";
            this.lbllocation.Size = new Size(29, 12);
            this.lbllocation.TabIndex = 11;
            this.lbllocation.Text = "位置";
            // 
            // lbllocationX
            // 
            this.lbllocationX.AutoSize = true;
            this.lbllocationX.BackColor = Color.Transparent;
            this.lbllocationX.Location = new Point(69, 108);
            this.lbllocationX.Name = "lbllocationX";
            this.lbllocationX.Size = new Size(11, 12);
            this.lbllocationX.TabIndex = 12;
            this.lbllocationX.Text = "X";
            // 
            // numlocationX
            // 
            this.numlocationX.DecimalPlaces = 1;
            this.numlocationX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numlocationX.Location = new Point(86, 105);
            this.numlocationX.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numlocationX.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numlocationX.Name = "numlocationX";
            this.numlocationX.Size = new Size(53, 21);
            this.numlocationX.TabIndex = 13;
            this.numlocationX.TextAlign = HorizontalAlignment.Right;
            // 
            // lbllocationXUnit
            // 
            this.lbllocationXUnit.AutoSize = true;
            this.lbllocationXUnit.BackColor = Color.Transparent;
            this.lbllocationXUnit.Location = new Point(145, 108);
            this.lbllocationXUnit.Name = "lbllocationXUnit";
            this.lbllocationXUnit.Size = new Size(17, 12);
            this.lbllocationXUnit.TabIndex = 14;
            this.lbllocationXUnit.Text = "mm";
            // 
            // lbllocationY
            // 
            this.lbllocationY.AutoSize = true;
            this.lbllocationY.BackColor = Color.Transparent;
            this.lbllocationY.Location = new Point(190, 108);
            this.lbllocationY.Name = "lbllocationY";
            this.lbllocationY.Size = new Size(11, 12);
            this.lbllocationY.TabIndex = 15;
            this.lbllocationY.Text = "Y";
            // 
            // numlocationY
            // 
            this.numlocationY.DecimalPlaces = 1;
            this.numlocationY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numlocationY.Location = new Point(207, 105);
            this.numlocationY.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numlocationY.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numlocationY.Name = "numlocationY";
            this.numlocationY.Size = new Size(53, 21);
            this.numlocationY.TabIndex = 16;
            this.numlocationY.TextAlign = HorizontalAlignment.Right;
            // 
            // lbllocationYUnit
            // 
            this.lbllocationYUnit.AutoSize = true;
            this.lbllocationYUnit.BackColor = Color.Transparent;
            this.lbllocationYUnit.Location = new Point(266, 108);
            this.lbllocationYUnit.Name = "lbllocationYUnit";
            this.lbllocationYUnit.Size = new Size(17, 12);
            this.lbllocationYUnit.TabIndex = 17;
            this.lbllocationYUnit.Text = "mm";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.BackColor = Color.Transparent;
            this.lblSize.Location = new Point(12, 138);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(29, 12);
            this.lblSize.TabIndex = 18;
            this.lblSize.Text = "尺寸";
            // 
            // lblSizeWidth
            // 
            this.lblSizeWidth.AutoSize = true;
            this.lblSizeWidth.BackColor = Color.Transparent;
            this.lblSizeWidth.Location = new Point(63, 138);
            this.lblSizeWidth.Name = "lblSizeWidth";
            this.lblSizeWidth.Size = new Size(17, 12);
            this.lblSizeWidth.TabIndex = 19;
            this.lblSizeWidth.Text = "宽";
            // 
            // numWidth
            // 
            this.numWidth.DecimalPlaces = 1;
            this.numWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numWidth.Location = new Point(86, 135);
            this.numWidth.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new Size(53, 21);
            this.numWidth.TabIndex = 20;
            this.numWidth.TextAlign = HorizontalAlignment.Right;
            this.numWidth.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // lblSizeWidthUnit
            // 
            this.lblSizeWidthUnit.AutoSize = true;
            this.lblSizeWidthUnit.BackColor = Color.Transparent;
            this.lblSizeWidthUnit.Location = new Point(145, 138);
            this.lblSizeWidthUnit.Name = "lblSizeWidthUnit";
            this.lblSizeWidthUnit.Size = new Size(17, 12);
            this.lblSizeWidthUnit.TabIndex = 21;
            this.lblSizeWidthUnit.Text = "mm";
            // 
            // lblSizeHeight
            // 
            this.lblSizeHeight.AutoSize = true;
            this.lblSizeHeight.BackColor = Color.Transparent;
            this.lblSizeHeight.Location = new Point(184, 138);
            this.lblSizeHeight.Name = "lblSizeHeight";
            this.lblSizeHeight.Size = new Size(17, 12);
            this.lblSizeHeight.TabIndex = 22;
            this.lblSizeHeight.Text = "高";
            // 
            // numHeight
            // 
            this.numHeight.DecimalPlaces = 1;
            this.numHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numHeight.Location = new Point(207, 135);
            this.numHeight.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new Size(53, 21);
            this.numHeight.TabIndex = 23;
            this.numHeight.TextAlign = HorizontalAlignment.Right;
            this.numHeight.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // lblSizeHeightUnit
            // 
            this.lblSizeHeightUnit.AutoSize = true;
            this.lblSizeHeightUnit.BackColor = Color.Transparent;
            this.lblSizeHeightUnit.Location = new Point(266, 138);
            this.lblSizeHeightUnit.Name = "lblSizeHeightUnit";
            this.lblSizeHeightUnit.Size = new Size(17, 12);
            this.lblSizeHeightUnit.TabIndex = 24;
            this.lblSizeHeightUnit.Text = "mm";
            // 
            // chkTitleVisible
            // 
            this.chkTitleVisible.AutoSize = true;
            this.chkTitleVisible.BackColor = Color.Transparent;
            this.chkTitleVisible.Checked = true;
            this.chkTitleVisible.CheckState = CheckState.Checked;
            this.chkTitleVisible.Location = new Point(14, 170);
            this.chkTitleVisible.Name = "chkTitleVisible";
            this.chkTitleVisible.Size = new Size(72, 16);
            this.chkTitleVisible.TabIndex = 25;
            this.chkTitleVisible.Text = "显示标题";
            this.chkTitleVisible.UseVisualStyleBackColor = false;
            // 
            // chkAlwaysTitleVisible
            // 
            this.chkAlwaysTitleVisible.AutoSize = true;
            this.chkAlwaysTitleVisible.BackColor = Color.Transparent;
            this.chkAlwaysTitleVisible.Checked = true;
            this.chkAlwaysTitleVisible.CheckState = CheckState.Checked;
            this.chkAlwaysTitleVisible.Location = new Point(120, 170);
            this.chkAlwaysTitleVisible.Name = "chkAlwaysTitleVisible";
            this.chkAlwaysTitleVisible.Size = new Size(108, 16);
            this.chkAlwaysTitleVisible.TabIndex = 26;
            this.chkAlwaysTitleVisible.Text = "每页都显示标题";
            this.chkAlwaysTitleVisible.UseVisualStyleBackColor = false;
            // 
            // lblRowsHeight
            // 
            this.lblRowsHeight.AutoSize = true;
            this.lblRowsHeight.BackColor = Color.Transparent;
            this.lblRowsHeight.Location = new Point(12, 200);
            this.lblRowsHeight.Name = "lblRowsHeight";
            this.lblRowsHeight.Size = new Size(29, 12);
            this.lblRowsHeight.TabIndex = 27;
            this.lblRowsHeight.Text = "行高";
            // 
            // numRowsHeight
            // 
            this.numRowsHeight.DecimalPlaces = 1;
            this.numRowsHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numRowsHeight.Location = new Point(86, 197);
            this.numRowsHeight.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numRowsHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRowsHeight.Name = "numRowsHeight";
            this.numRowsHeight.Size = new Size(53, 21);
            this.numRowsHeight.TabIndex = 28;
            this.numRowsHeight.TextAlign = HorizontalAlignment.Right;
            this.numRowsHeight.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // lblRowsHeightUnit
            // 
            this.lblRowsHeightUnit.AutoSize = true;
            this.lblRowsHeightUnit.BackColor = Color.Transparent;
            this.lblRowsHeightUnit.Location = new Point(145, 200);
            this.lblRowsHeightUnit.Name = "lblRowsHeightUnit";
            this.lblRowsHeightUnit.Size = new Size(17, 12);
            this.lblRowsHeightUnit.TabIndex = 29;
            this.lblRowsHeightUnit.Text = "mm";
            // 
            // lblRowsCount
            // 
            this.lblRowsCount.AutoSize = true;
            this.lblRowsCount.BackColor = Color.Transparent;
            this.lblRowsCount.Location = new Point(172, 200);
            this.lblRowsCount.Name = "lblRowsCount";
            this.lblRowsCount.Size = new Size(29, 12);
            this.lblRowsCount.TabIndex = 30;
            this.lblRowsCount.Text = "行数";
            // 
            // numRowsCount
            // 
            this.numRowsCount.Location = new Point(207, 197);
            this.numRowsCount.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numRowsCount.Name = "numRowsCount";
            this.numRowsCount.Size = new Size(53, 21);
            this.numRowsCount.TabIndex = 31;
            this.numRowsCount.TextAlign = HorizontalAlignment.Right;
            // 
            // lvwColumns
            // 
            this.lvwColumns.Columns.AddRange(new ColumnHeader[] { this.colName, this.colHeaderText, this.colDataField, this.colWidth });
            this.lvwColumns.FullRowSelect = true;
            this.lvwColumns.GridLines = true;
            this.lvwColumns.HideSelection = false;
            this.lvwColumns.Location = new Point(300, 12);
            this.lvwColumns.MultiSelect = false;
            this.lvwColumns.Name = "lvwColumns";
            this.lvwColumns.Size = new Size(308, 180);
            this.lvwColumns.TabIndex = 32;
            this.lvwColumns.UseCompatibleStateImageBehavior = false;
            this.lvwColumns.View = View.Details;
            this.lvwColumns.DoubleClick += new EventHandler(this.btnColumnEdit_Click);
            // 
            // colName
            // 
            this.colName.Text = "列名";
            this.colName.Width = 70;
            // 
            // colHeaderText
            // 
            this.colHeaderText.Text = "标题";
            this.colHeaderText.Width = 80;
            // 
            // colDataField
            // 
            this.colDataField.Text = "数据字段";
            this.colDataField.Width = 80;
            // 
            // colWidth
            // 
            this.colWidth.Text = "列宽";
            this.colWidth.TextAlign = HorizontalAlignment.Right;
            this.colWidth.Width = 50;
            // 
            // btnColumnUp
            // 
            this.btnColumnUp.Location = new Point(300, 198);
            this.btnColumnUp.Name = "btnColumnUp";
            this.btnColumnUp.Size = new Size(53, 23);
            this.btnColumnUp.TabIndex = 33;
            this.btnColumnUp.Text = "上移";
            this.btnColumnUp.UseVisualStyleBackColor = true;
            this.btnColumnUp.Click += new EventHandler(this.btnColumnUp_Click);
            // 
            // btnColumnDown
            // 
            this.btnColumnDown.Location = new Point(359, 198);
            this.btnColumnDown.Name = "btnColumnDown";
            this.btnColumnDown.Size = new Size(53, 23);
            this.btnColumnDown.TabIndex = 34;
            this.btnColumnDown.Text = "下移";
            this.btnColumnDown.UseVisualStyleBackColor = true;
            this.btnColumnDown.Click += new EventHandler(this.btnColumnDown_Click);
            // 
            // btnColumnEdit
            // 
            this.btnColumnEdit.Location = new Point(418, 198);
            this.btnColumnEdit.Name = "btnColumnEdit";
            this.btnColumnEdit.Size = new Size(53, 23);
            this.btnColumnEdit.TabIndex = 35;
            this.btnColumnEdit.Text = "编辑...";
            this.btnColumnEdit.UseVisualStyleBackColor = true;
            this.btnColumnEdit.Click += new EventHandler(this.btnColumnEdit_Click);
            // 
            // btnColumnDelete
            // 
            this.btnColumnDelete.Location = new Point(477, 198);
            this.btnColumnDelete.Name = "btnColumnDelete";
            this.btnColumnDelete.Size = new Size(53, 23);
            this.btnColumnDelete.TabIndex = 36;
            this.btnColumnDelete.Text = "删除";
            this.btnColumnDelete.UseVisualStyleBackColor = true;
            this.btnColumnDelete.Click += new EventHandler(this.btnColumnDelete_Click);
            // 
            // lblColumnName
            // 
            this.lblColumnName.AutoSize = true;
            this.lblColumnName.BackColor = Color.Transparent;
            this.lblColumnName.Location = new Point(298, 235);
            this.lblColumnName.Name = "lblColumnName";
            this.lblColumnName.Size = new Size(29, 12);
            this.lblColumnName.TabIndex = 37;
            this.lblColumnName.Text = "列名";
            // 
            // txtColumnName
            // 
            this.txtColumnName.Location = new Point(333, 231);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.Size = new Size(80, 21);
            this.txtColumnName.TabIndex = 38;
            // 
            // lblDataField
            // 
            this.lblDataField.AutoSize = true;
            this.lblDataField.BackColor = Color.Transparent;
            this.lblDataField.Location = new Point(419, 235);
            this.lblDataField.Name = "lblDataField";
            this.lblDataField.Size = new Size(53, 12);
            this.lblDataField.TabIndex = 39;
            this.lblDataField.Text = "数据字段";
            // 
            // txtDataField
            // 
            this.txtDataField.Location = new Point(478, 231);
            this.txtDataField.Name = "txtDataField";
            this.txtDataField.Size = new Size(80, 21);
            this.txtDataField.TabIndex = 40;
            // 
            // btnColumnAdd
            // 
            this.btnColumnAdd.Location = new Point(564, 230);
            this.btnColumnAdd.Name = "btnColumnAdd";
            this.btnColumnAdd.Size = new Size(44, 23);
            this.btnColumnAdd.TabIndex = 41;
            this.btnColumnAdd.Text = "添加";
            this.btnColumnAdd.UseVisualStyleBackColor = true;
            this.btnColumnAdd.Click += new EventHandler(this.btnColumnAdd_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new Point(432, 262);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 33);
            this.btnOK.TabIndex = 42;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new Point(523, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 33);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // GridItemSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(620, 320);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblLineColor);
            this.Controls.Add(this.btnSelectLineColor);
            this.Controls.Add(this.btnSelectLineTransparent);
            this.Controls.Add(this.lblLineWidth);
            this.Controls.Add(this.numLineWidth);
            this.Controls.Add(this.lblLineWidthUnit);
            this.Controls.Add(this.lblFillColorName);
            this.Controls.Add(this.lblFillColor);
            this.Controls.Add(this.btnSelectFillColor);
            this.Controls.Add(this.btnFillTransparent);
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
            this.Controls.Add(this.chkTitleVisible);
            this.Controls.Add(this.chkAlwaysTitleVisible);
            this.Controls.Add(this.lblRowsHeight);
            this.Controls.Add(this.numRowsHeight);
            this.Controls.Add(this.lblRowsHeightUnit);
            this.Controls.Add(this.lblRowsCount);
            this.Controls.Add(this.numRowsCount);
            this.Controls.Add(this.lvwColumns);
            this.Controls.Add(this.btnColumnUp);
            this.Controls.Add(this.btnColumnDown);
            this.Controls.Add(this.btnColumnEdit);
            this.Controls.Add(this.btnColumnDelete);
            this.Controls.Add(this.lblColumnName);
            this.Controls.Add(this.txtColumnName);
            this.Controls.Add(this.lblDataField);
            this.Controls.Add(this.txtDataField);
            this.Controls.Add(this.btnColumnAdd);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "GridItemSetting";
            this.Text = "表格设置";
            // The background panel goes to the back so the controls above it stay visible.
            this.Controls.SetChildIndex(this.pnlBack, this.Controls.Count - 1);
            ((ISupportInitialize)(this.numLineWidth)).EndInit();
            ((ISupportInitialize)(this.numlocationX)).EndInit();
            ((ISupportInitialize)(this.numlocationY)).EndInit();
            ((ISupportInitialize)(this.numWidth)).EndInit();
            ((ISupportInitialize)(this.numHeight)).EndInit();
            ((ISupportInitialize)(this.numRowsHeight)).EndInit();
            ((ISupportInitialize)(this.numRowsCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 设计器生成的代码
    }
}
