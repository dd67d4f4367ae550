/*
 * A dialog for choosing a paper width and height in millimetres, either by picking a row from the
 * default printer's paper sizes or by typing into two numeric boxes. The constructor builds the
 * controls, then fills a table from PrinterSettings.PaperSizes, passing each size through
 * LayoutCommon.Inch100ToMillimeter and noting the first A4 row of 210×297. When the dialog is
 * shown it preselects that row unless a size was already set, and only after that does picking a
 * row copy its size into the boxes.
 */
namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Brisalin.LANLEVO.Framework.Controls;

    internal class PaperAreaSetting : Setting
    {
        /// <summary>
        /// Static, so it is shared by every instance; later constructor calls clear and refill it
        /// instead of adding the columns again.
        /// </summary>
        private static DataTable _paperSizes;
        private DataGridView dgrdPaperSize;
        private dkButton btnCancel;
        private dkButton btnOK;
        private Label label2;
        private Label label3;
        private NumericUpDown numerWidth;
        private Label label4;
        private NumericUpDown numerHeight;
        private Label label5;
        private ToolTip toolTip;
        private DataGridViewTextBoxColumn colSize;
        private DataGridViewTextBoxColumn colHeight;
        private DataGridViewTextBoxColumn colWidth;
        /// <summary>
        /// Set by either setter when it actually changes a box, so Shown leaves a caller-supplied
        /// size alone instead of selecting A4.
        /// </summary>
        private bool _isSizeChanged = false;
        /// <summary>
        /// Stays false until Shown, so selection events raised by data binding or by the A4
        /// preselect do not overwrite the boxes.
        /// </summary>
        private bool _allowChangeSize = false;
        private int _indexA4 = -1;
        private IContainer components = null;

        public PaperAreaSetting()
        {
            this.InitializeComponent();
            this.dgrdPaperSize.AutoGenerateColumns = false;
            this.InitializePaperSize();
        }

        private void dgrdPaperSize_Leave(object sender, EventArgs e)
        {
            this.dgrdPaperSize.ClearSelection();
        }

        private void dgrdPaperSize_SelectionChanged(object sender, EventArgs e)
        {
            // ClearSelection also raises this event with no selected rows, and that case must copy
            // nothing.
            if ((this.dgrdPaperSize.CurrentRow != null) && (this._allowChangeSize && (0 < this.dgrdPaperSize.SelectedRows.Count)))
            {
                this.PaperHeight = Convert.ToSingle(this.dgrdPaperSize.CurrentRow.Cells["colHeight"].Value);
                this.PaperWidth = Convert.ToSingle(this.dgrdPaperSize.CurrentRow.Cells["colWidth"].Value);
            }
        }

        private void InitializePaperSize()
        {
            if (_paperSizes == null)
            {
                _paperSizes = new DataTable();
                _paperSizes.TableName = "PaperSizes";
                _paperSizes.Columns.Add("SizeName", typeof(string));
                _paperSizes.Columns.Add("Width", typeof(float));
                _paperSizes.Columns.Add("Height", typeof(float));
            }
            else
            {
                _paperSizes.Clear();
            }
            // Matches the grid row index because the rows are added in order and the columns
            // cannot be sorted.
            int index = 0;
            foreach (System.Drawing.Printing.PaperSize size in new System.Drawing.Printing.PrintDocument().PrinterSettings.PaperSizes)
            {
                DataRow row = _paperSizes.NewRow();
                Single height = LayoutCommon.Inch100ToMillimeter((float) size.Height);
                Single width = LayoutCommon.Inch100ToMillimeter((float) size.Width);
                // A converted size of 210.06×296.93 shows as "A4  210mm×297mm" and is stored as
                // 210 and 297.
                row[0] = string.Format("{0}  {1:0}mm×{2:0}mm", size.PaperName, width, height);
                row[1] = Math.Round(width);
                row[2] = Math.Round(height);
                _paperSizes.Rows.Add(row);
                // The float column turns the rounded double back into a boxed float, so
                // 210f.Equals compares float with float; only the first matching row is kept.
                if (size.PaperName.StartsWith("A4") && 210f.Equals(row[1]) && 297f.Equals(row[2]) && (this._indexA4 < 0))
                {
                    this._indexA4 = index;
                }
                index++;
            }
            this.dgrdPaperSize.DataSource = _paperSizes;
        }

        private void PaperAreaSetting_Shown(object sender, EventArgs e)
        {
            // Without an A4 row, or with a size given by the caller, no row is shown as chosen.
            if (this._isSizeChanged || (this._indexA4 < 0))
            {
                this.dgrdPaperSize.ClearSelection();
            }
            else
            {
                this.dgrdPaperSize.Focus();
                this.dgrdPaperSize.Rows[this._indexA4].Selected = true;
                this.dgrdPaperSize.CurrentCell = this.dgrdPaperSize.Rows[this._indexA4].Cells[0];
            }
            // Enabled last, so the A4 preselect does not push values; the boxes already start at
            // 210 and 297.
            this._allowChangeSize = true;
        }

        [DefaultValue(297)]
        public float PaperHeight
        {
            get
            {
                return Convert.ToSingle(this.numerHeight.Value);
            }
            set
            {
                // Out-of-range values are clamped, not rejected: 5 becomes 10 and 500 becomes
                // 420.0. Setting the current value does not mark the size as changed.
                decimal height = Convert.ToDecimal(value);
                if (height < this.numerHeight.Minimum)
                {
                    height = this.numerHeight.Minimum;
                }
                else if (this.numerHeight.Maximum < height)
                {
                    height = this.numerHeight.Maximum;
                }
                if (this.numerHeight.Value != height)
                {
                    this._isSizeChanged = true;
                    this.numerHeight.Value = height;
                }
            }
        }

        [DefaultValue(210)]
        public float PaperWidth
        {
            get
            {
                return Convert.ToSingle(this.numerWidth.Value);
            }
            set
            {
                // Clamps the same way as PaperHeight.
                decimal width = Convert.ToDecimal(value);
                if (width < this.numerWidth.Minimum)
                {
                    width = this.numerWidth.Minimum;
                }
                else if (this.numerWidth.Maximum < width)
                {
                    width = this.numerWidth.Maximum;
                }
                if (this.numerWidth.Value != width)
                {
                    this._isSizeChanged = true;
                    this.numerWidth.Value = width;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The hidden colHeight and colWidth columns bind to the table's Height and Width, which
        /// SelectionChanged reads by name; both boxes range from 10 to 420.0 in steps of 0.1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PaperAreaSetting));
            this.dgrdPaperSize = new DataGridView();
            this.colSize = new DataGridViewTextBoxColumn();
            this.colHeight = new DataGridViewTextBoxColumn();
            this.colWidth = new DataGridViewTextBoxColumn();
            this.btnCancel = new dkButton();
            this.btnOK = new dkButton();
            this.label2 = new Label();
            this.label3 = new Label();
            this.numerWidth = new NumericUpDown();
            this.label4 = new Label();
            this.numerHeight = new NumericUpDown();
            this.label5 = new Label();
            this.toolTip = new ToolTip(this.components);
            ((ISupportInitialize) this.dgrdPaperSize).BeginInit();
            ((ISupportInitialize) this.numerWidth).BeginInit();
            ((ISupportInitialize) this.numerHeight).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.Size = new Size(304, 321);
            // 
            // dgrdPaperSize
            // 
            this.dgrdPaperSize.AllowUserToAddRows = false;
            this.dgrdPaperSize.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = Color.FromArgb(235, 235, 235);
            this.dgrdPaperSize.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgrdPaperSize.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgrdPaperSize.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.FromArgb(48, 58, 70);
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (134)));
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgrdPaperSize.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgrdPaperSize.ColumnHeadersHeight = 25;
            this.dgrdPaperSize.Columns.AddRange(new DataGridViewColumn[] { this.colSize, this.colHeight, this.colWidth });
            this.dgrdPaperSize.EnableHeadersVisualStyles = false;
            this.dgrdPaperSize.Location = new Point(12, 39);
            this.dgrdPaperSize.MultiSelect = false;
            this.dgrdPaperSize.Name = "dgrdPaperSize";
            this.dgrdPaperSize.ReadOnly = true;
            this.dgrdPaperSize.RowHeadersWidth = 45;
            rowsStyle.SelectionBackColor = Color.FromArgb(159, 39, 39);
            this.dgrdPaperSize.RowsDefaultCellStyle = rowsStyle;
            this.dgrdPaperSize.RowTemplate.Height = 21;
            this.dgrdPaperSize.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgrdPaperSize.Size = new Size(280, 240);
            this.dgrdPaperSize.TabIndex = 7;
            this.dgrdPaperSize.SelectionChanged += new EventHandler(this.dgrdPaperSize_SelectionChanged);
            this.dgrdPaperSize.Leave += new EventHandler(this.dgrdPaperSize_Leave);
            // 
            // colSize
            // 
            this.colSize.DataPropertyName = "SizeName";
            this.colSize.HeaderText = "纸张尺寸";
            this.colSize.Name = "colSize";
            this.colSize.ReadOnly = true;
            this.colSize.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colSize.Width = 200;
            // 
            // colHeight
            // 
            this.colHeight.DataPropertyName = "Height";
            this.colHeight.HeaderText = "Height";
            this.colHeight.Name = "colHeight";
            this.colHeight.ReadOnly = true;
            this.colHeight.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colHeight.Visible = false;
            // 
            // colWidth
            // 
            this.colWidth.DataPropertyName = "Width";
            this.colWidth.HeaderText = "Width";
            this.colWidth.Name = "colWidth";
            this.colWidth.ReadOnly = true;
            this.colWidth.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colWidth.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (134)));
            this.btnCancel.Location = new Point(207, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 33);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (134)));
            this.btnOK.Location = new Point(116, 285);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 33);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(106, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(17, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "mm";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(237, 15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(17, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "mm";
            // 
            // numerWidth
            // 
            this.numerWidth.DecimalPlaces = 1;
            this.numerWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numerWidth.Location = new Point(35, 12);
            this.numerWidth.Maximum = new decimal(new int[] { 4200, 0, 0, 65536 });
            this.numerWidth.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numerWidth.Name = "numerWidth";
            this.numerWidth.Size = new Size(65, 21);
            this.numerWidth.TabIndex = 1;
            this.numerWidth.TextAlign = HorizontalAlignment.Right;
            this.numerWidth.Value = new decimal(new int[] { 210, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(12, 15);
            this.label4.Name = "label4";
            this.label4.Size = new Size(17, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "宽";
            // 
            // numerHeight
            // 
            this.numerHeight.DecimalPlaces = 1;
            this.numerHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numerHeight.Location = new Point(166, 12);
            this.numerHeight.Maximum = new decimal(new int[] { 4200, 0, 0, 65536 });
            this.numerHeight.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numerHeight.Name = "numerHeight";
            this.numerHeight.Size = new Size(65, 21);
            this.numerHeight.TabIndex = 4;
            this.numerHeight.TextAlign = HorizontalAlignment.Right;
            this.numerHeight.Value = new decimal(new int[] { 297, 0, 0, 0 });
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(143, 15);
            this.label5.Name = "label5";
            this.label5.Size = new Size(17, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "高";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 500;
            // 
            // PaperAreaSetting
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(304, 343);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numerHeight);
            this.Controls.Add(this.numerWidth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dgrdPaperSize);
            this.Controls.Add(this.btnOK);
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(309, 158);
            this.Name = "PaperAreaSetting";
            this.ShowIcon = true;
            this.Text = "纸张尺寸设置";
            this.Shown += new EventHandler(this.PaperAreaSetting_Shown);
            this.Controls.SetChildIndex(this.pnlBack, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.dgrdPaperSize, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.numerWidth, 0);
            this.Controls.SetChildIndex(this.numerHeight, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            ((ISupportInitialize) this.dgrdPaperSize).EndInit();
            ((ISupportInitialize) this.numerWidth).EndInit();
            ((ISupportInitialize) this.numerHeight).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
