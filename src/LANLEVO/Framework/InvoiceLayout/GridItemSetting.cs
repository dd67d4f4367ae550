using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 表格设置界面
    /// </summary>
    /// <remarks>
    /// The frame, fill, position and size part is the graphics dialog itself, so the eight shape
    /// properties keep their meaning there; this class adds the title, row and column settings to
    /// the right of and below it.
    /// </remarks>
    internal class GridItemSetting : GraphicsItemSetting
    {
        #region 变量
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
            get { return Convert.ToSingle(this.numRowsHeight.Value); }
            // NumericUpDown.Value throws outside Minimum..Maximum, so the value is clamped first.
            set { this.numRowsHeight.Value = Math.Max(this.numRowsHeight.Minimum, Math.Min(this.numRowsHeight.Maximum, Convert.ToDecimal(value))); }
        }

        /// <summary>
        /// 显示行数
        /// </summary>
        public int RowsCount
        {
            get { return Convert.ToInt32(this.numRowsCount.Value); }
            set { this.numRowsCount.Value = Math.Max(this.numRowsCount.Minimum, Math.Min(this.numRowsCount.Maximum, value)); }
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
        /// 按显示顺序列出各列,并选中指定位置的列
        /// </summary>
        /// <param name="selectedIndex">要选中的列的位置,-1为不选</param>
        private void FillColumns(int selectedIndex)
        {
            this.lvwColumns.BeginUpdate();
            this.lvwColumns.Items.Clear();
            foreach (GridItemColumn column in this._columns)
            {
                this.lvwColumns.Items.Add(new ListViewItem(new string[] { column.Name, column.HeaderText, column.DataPropertyName, column.Width.ToString("0.0") }));
            }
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
            if (index < 0 || index + offset < 0 || this._columns.Count <= index + offset)
            {
                return;
            }
            // The copy has no grid item, so DisplayIndex's setter would do nothing; Move reorders.
            this._columns.Move(this._columns[index], index + offset);
            this._columnsChanged = true;
            this.FillColumns(index + offset);
        }
        #endregion 私有方法

        #region 控件事件
        /// <summary>
        /// 点击【添加】,以输入的列名和数据字段在末尾添加列
        /// </summary>
        private void btnColumnAdd_Click(object sender, EventArgs e)
        {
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
            this._columns.Remove(this._columns[index]);
            this._columnsChanged = true;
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
                    this.FillColumns(index);
                }
            }
        }
        #endregion 控件事件

        #region 设计器生成的代码
        private CheckBox chkTitleVisible;
        private CheckBox chkAlwaysTitleVisible;
        private Label lblRowsHeight;
        private NumericUpDown numRowsHeight;
        private Label lblRowsHeightUnit;
        private Label lblRowsCount;
        private NumericUpDown numRowsCount;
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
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
            ((ISupportInitialize)(this.numRowsHeight)).BeginInit();
            ((ISupportInitialize)(this.numRowsCount)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.Size = new Size(620, 308);
            // 
            // chkTitleVisible
            // 
            this.chkTitleVisible.AutoSize = true;
            this.chkTitleVisible.BackColor = Color.Transparent;
            this.chkTitleVisible.Checked = true;
            this.chkTitleVisible.CheckState = CheckState.Checked;
            this.chkTitleVisible.Location = new Point(14, 188);
            this.chkTitleVisible.Name = "chkTitleVisible";
            this.chkTitleVisible.Size = new Size(72, 16);
            this.chkTitleVisible.TabIndex = 32;
            this.chkTitleVisible.Text = "显示标题";
            this.chkTitleVisible.UseVisualStyleBackColor = false;
            // 
            // chkAlwaysTitleVisible
            // 
            this.chkAlwaysTitleVisible.AutoSize = true;
            this.chkAlwaysTitleVisible.BackColor = Color.Transparent;
            this.chkAlwaysTitleVisible.Checked = true;
            this.chkAlwaysTitleVisible.CheckState = CheckState.Checked;
            this.chkAlwaysTitleVisible.Location = new Point(120, 188);
            this.chkAlwaysTitleVisible.Name = "chkAlwaysTitleVisible";
            this.chkAlwaysTitleVisible.Size = new Size(108, 16);
            this.chkAlwaysTitleVisible.TabIndex = 33;
            this.chkAlwaysTitleVisible.Text = "每页都显示标题";
            this.chkAlwaysTitleVisible.UseVisualStyleBackColor = false;
            // 
            // lblRowsHeight
            // 
            this.lblRowsHeight.AutoSize = true;
            this.lblRowsHeight.BackColor = Color.Transparent;
            this.lblRowsHeight.Location = new Point(12, 219);
            this.lblRowsHeight.Name = "lblRowsHeight";
            this.lblRowsHeight.Size = new Size(29, 12);
            this.lblRowsHeight.TabIndex = 34;
            this.lblRowsHeight.Text = "行高";
            // 
            // numRowsHeight
            // 
            this.numRowsHeight.DecimalPlaces = 1;
            this.numRowsHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numRowsHeight.Location = new Point(86, 216);
            this.numRowsHeight.Maximum = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numRowsHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRowsHeight.Name = "numRowsHeight";
            this.numRowsHeight.Size = new Size(53, 21);
            this.numRowsHeight.TabIndex = 35;
            this.numRowsHeight.TextAlign = HorizontalAlignment.Right;
            this.numRowsHeight.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // lblRowsHeightUnit
            // 
            this.lblRowsHeightUnit.AutoSize = true;
            this.lblRowsHeightUnit.BackColor = Color.Transparent;
            this.lblRowsHeightUnit.Location = new Point(145, 219);
            this.lblRowsHeightUnit.Name = "lblRowsHeightUnit";
            this.lblRowsHeightUnit.Size = new Size(17, 12);
            this.lblRowsHeightUnit.TabIndex = 36;
            this.lblRowsHeightUnit.Text = "mm";
            // 
            // lblRowsCount
            // 
            this.lblRowsCount.AutoSize = true;
            this.lblRowsCount.BackColor = Color.Transparent;
            this.lblRowsCount.Location = new Point(172, 219);
            this.lblRowsCount.Name = "lblRowsCount";
            this.lblRowsCount.Size = new Size(29, 12);
            this.lblRowsCount.TabIndex = 37;
            this.lblRowsCount.Text = "行数";
            // 
            // numRowsCount
            // 
            this.numRowsCount.Location = new Point(207, 216);
            this.numRowsCount.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numRowsCount.Name = "numRowsCount";
            this.numRowsCount.Size = new Size(53, 21);
            this.numRowsCount.TabIndex = 38;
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
            this.lvwColumns.TabIndex = 39;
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
            this.btnColumnUp.TabIndex = 40;
            this.btnColumnUp.Text = "上移";
            this.btnColumnUp.UseVisualStyleBackColor = true;
            this.btnColumnUp.Click += new EventHandler(this.btnColumnUp_Click);
            // 
            // btnColumnDown
            // 
            this.btnColumnDown.Location = new Point(359, 198);
            this.btnColumnDown.Name = "btnColumnDown";
            this.btnColumnDown.Size = new Size(53, 23);
            this.btnColumnDown.TabIndex = 41;
            this.btnColumnDown.Text = "下移";
            this.btnColumnDown.UseVisualStyleBackColor = true;
            this.btnColumnDown.Click += new EventHandler(this.btnColumnDown_Click);
            // 
            // btnColumnEdit
            // 
            this.btnColumnEdit.Location = new Point(418, 198);
            this.btnColumnEdit.Name = "btnColumnEdit";
            this.btnColumnEdit.Size = new Size(53, 23);
            this.btnColumnEdit.TabIndex = 42;
            this.btnColumnEdit.Text = "编辑...";
            this.btnColumnEdit.UseVisualStyleBackColor = true;
            this.btnColumnEdit.Click += new EventHandler(this.btnColumnEdit_Click);
            // 
            // btnColumnDelete
            // 
            this.btnColumnDelete.Location = new Point(477, 198);
            this.btnColumnDelete.Name = "btnColumnDelete";
            this.btnColumnDelete.Size = new Size(53, 23);
            this.btnColumnDelete.TabIndex = 43;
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
            this.lblColumnName.TabIndex = 44;
            this.lblColumnName.Text = "列名";
            // 
            // txtColumnName
            // 
            this.txtColumnName.Location = new Point(333, 231);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.Size = new Size(80, 21);
            this.txtColumnName.TabIndex = 45;
            // 
            // lblDataField
            // 
            this.lblDataField.AutoSize = true;
            this.lblDataField.BackColor = Color.Transparent;
            this.lblDataField.Location = new Point(419, 235);
            this.lblDataField.Name = "lblDataField";
            this.lblDataField.Size = new Size(53, 12);
            this.lblDataField.TabIndex = 46;
            this.lblDataField.Text = "数据字段";
            // 
            // txtDataField
            // 
            this.txtDataField.Location = new Point(478, 231);
            this.txtDataField.Name = "txtDataField";
            this.txtDataField.Size = new Size(80, 21);
            this.txtDataField.TabIndex = 47;
            // 
            // btnColumnAdd
            // 
            this.btnColumnAdd.Location = new Point(564, 230);
            this.btnColumnAdd.Name = "btnColumnAdd";
            this.btnColumnAdd.Size = new Size(44, 23);
            this.btnColumnAdd.TabIndex = 48;
            this.btnColumnAdd.Text = "添加";
            this.btnColumnAdd.UseVisualStyleBackColor = true;
            this.btnColumnAdd.Click += new EventHandler(this.btnColumnAdd_Click);
            // 
            // GridItemSetting
            // 
            // The graphics dialog's OK and Cancel are anchored bottom right, so they follow the
            // larger client size.
            this.ClientSize = new Size(620, 330);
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
            this.Name = "GridItemSetting";
            this.Text = "表格设置";
            // The background panel goes to the back so the controls above it stay visible.
            this.Controls.SetChildIndex(this.pnlBack, this.Controls.Count - 1);
            ((ISupportInitialize)(this.numRowsHeight)).EndInit();
            ((ISupportInitialize)(this.numRowsCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 设计器生成的代码
    }
}
