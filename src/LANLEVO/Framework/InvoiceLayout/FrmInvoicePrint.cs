/*
 * Shows a preview of an invoice rendered through a stored layout and prints it. On load it fetches
 * the layout bytes by _invoiceLayoutID and the print data by _invoiceID and _businessType from
 * InvoiceManagerLogic, then hands both to the LayoutBox and shows page 1. The toolbar pages
 * through the preview and edits page and printer settings on the LayoutBox's PrintDocument. It
 * also prints, then records the print asynchronously and closes. One shared form is kept in a
 * static field, which is cleared on closing, and the three ID/type properties must be set before
 * Load runs because Load reads them.
 */
#region using

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BaseControls = Brisalin.LANLEVO.Framework.Controls;
using BaseBusinessLogic = Brisalin.LANLEVO.Framework.BusinessLogic;
using BaseDKResources = Brisalin.LANLEVO.Framework.DKResources;
using BaseLibrary = Brisalin.LANLEVO.Framework.Library;

#endregion

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
  /// <summary>
  /// 票据打印页面
  /// </summary>
  public class FrmInvoicePrint : BaseControls.FormBaseA
  {
    #region private members

    private IContainer components;
    private ToolStrip tsrToolBar;
    private ToolStripButton tsbtnPrint;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton tsbtnFirst;
    private ToolStripButton tsbtnPrevious;
    private ToolStripButton tsbtnNext;
    private ToolStripButton tsbtnLast;
    private LayoutBox lbxPrint;
    private CheckBox cbxBackground;
    private PrintDialog printDialog;
    private ToolStripButton tsbtnPrinterSetting;
    private ToolStripButton tsbtnPageSetting;
    private PageSetupDialog pageSetupDialog;
    /// <summary>
    /// Shared form returned by Instance; FrmInvoicePrint_FormClosing sets it back to null so the
    /// next Instance call builds a fresh form.
    /// </summary>
    private static FrmInvoicePrint _instance;
    private String _businessType;
    private int _invoiceLayoutID;
    private int _invoiceID;

    #endregion

    #region protected members

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region initialize
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInvoicePrint));
      this.tsrToolBar = new System.Windows.Forms.ToolStrip();
      this.tsbtnPrinterSetting = new System.Windows.Forms.ToolStripButton();
      this.tsbtnPrint = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbtnFirst = new System.Windows.Forms.ToolStripButton();
      this.tsbtnPrevious = new System.Windows.Forms.ToolStripButton();
      this.tsbtnNext = new System.Windows.Forms.ToolStripButton();
      this.tsbtnLast = new System.Windows.Forms.ToolStripButton();
      this.cbxBackground = new System.Windows.Forms.CheckBox();
      this.printDialog = new System.Windows.Forms.PrintDialog();
      this.lbxPrint = new Brisalin.LANLEVO.Framework.InvoiceLayout.LayoutBox();
      this.tsbtnPageSetting = new System.Windows.Forms.ToolStripButton();
      this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
      this.tsrToolBar.SuspendLayout();
      this.SuspendLayout();
      // 
      // tsrToolBar
      // 
      this.tsrToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnPageSetting,
            this.tsbtnPrinterSetting,
            this.tsbtnPrint,
            this.toolStripSeparator1,
            this.tsbtnFirst,
            this.tsbtnPrevious,
            this.tsbtnNext,
            this.tsbtnLast});
      this.tsrToolBar.Location = new System.Drawing.Point(0, 0);
      this.tsrToolBar.Name = "tsrToolBar";
      this.tsrToolBar.Size = new System.Drawing.Size(951, 28);
      this.tsrToolBar.TabIndex = 1;
      this.tsrToolBar.Text = "toolStrip1";
      // 
      // tsbtnPrinterSetting
      // 
      this.tsbtnPrinterSetting.AutoSize = false;
      this.tsbtnPrinterSetting.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.tsbtnPrinterSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbtnPrinterSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnPrinterSetting.Name = "tsbtnPrinterSetting";
      this.tsbtnPrinterSetting.Size = new System.Drawing.Size(90, 25);
      this.tsbtnPrinterSetting.Text = "打印机设置(&R)";
      this.tsbtnPrinterSetting.Click += new System.EventHandler(this.tsbtnPrinterSetting_Click);
      // 
      // tsbtnPrint
      // 
      this.tsbtnPrint.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.tsbtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnPrint.Name = "tsbtnPrint";
      this.tsbtnPrint.Size = new System.Drawing.Size(51, 25);
      this.tsbtnPrint.Text = "打印(&P)";
      this.tsbtnPrint.Click += new System.EventHandler(this.tsbtnPrint_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 28);
      // 
      // tsbtnFirst
      // 
      this.tsbtnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbtnFirst.Image = global::Brisalin.LANLEVO.Framework.InvoiceLayout.Properties.Resources.first;
      this.tsbtnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnFirst.Name = "tsbtnFirst";
      this.tsbtnFirst.Size = new System.Drawing.Size(23, 25);
      this.tsbtnFirst.Text = "移动到第一页";
      this.tsbtnFirst.Click += new System.EventHandler(this.tsbtnFirst_Click);
      // 
      // tsbtnPrevious
      // 
      this.tsbtnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbtnPrevious.Image = global::Brisalin.LANLEVO.Framework.InvoiceLayout.Properties.Resources.previous;
      this.tsbtnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnPrevious.Name = "tsbtnPrevious";
      this.tsbtnPrevious.Size = new System.Drawing.Size(23, 25);
      this.tsbtnPrevious.Text = "移动到前一页";
      this.tsbtnPrevious.Click += new System.EventHandler(this.tsbtnPrevious_Click);
      // 
      // tsbtnNext
      // 
      this.tsbtnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbtnNext.Image = global::Brisalin.LANLEVO.Framework.InvoiceLayout.Properties.Resources.next;
      this.tsbtnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnNext.Name = "tsbtnNext";
      this.tsbtnNext.Size = new System.Drawing.Size(23, 25);
      this.tsbtnNext.Text = "移动到下一页";
      this.tsbtnNext.Click += new System.EventHandler(this.tsbtnNext_Click);
      // 
      // tsbtnLast
      // 
      this.tsbtnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbtnLast.Image = global::Brisalin.LANLEVO.Framework.InvoiceLayout.Properties.Resources.last;
      this.tsbtnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnLast.Name = "tsbtnLast";
      this.tsbtnLast.Size = new System.Drawing.Size(23, 25);
      this.tsbtnLast.Text = "移动到最后一页";
      this.tsbtnLast.Click += new System.EventHandler(this.tsbtnLast_Click);
      // 
      // cbxBackground
      // 
      this.cbxBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cbxBackground.AutoSize = true;
      this.cbxBackground.BackColor = System.Drawing.Color.Transparent;
      this.cbxBackground.Location = new System.Drawing.Point(0, 474);
      this.cbxBackground.Name = "cbxBackground";
      this.cbxBackground.Size = new System.Drawing.Size(72, 16);
      this.cbxBackground.TabIndex = 4;
      this.cbxBackground.Text = "打印背景";
      this.cbxBackground.UseVisualStyleBackColor = false;
      // 
      // printDialog
      // 
      this.printDialog.AllowPrintToFile = false;
      this.printDialog.ShowNetwork = false;
      // 
      // lbxPrint
      // 
      this.lbxPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lbxPrint.GridDataSource = null;
      this.lbxPrint.Location = new System.Drawing.Point(0, 28);
      this.lbxPrint.Name = "lbxPrint";
      this.lbxPrint.PaperSize = ((System.Drawing.Printing.PaperSize)(resources.GetObject("lbxPrint.PaperSize")));
      this.lbxPrint.Size = new System.Drawing.Size(951, 440);
      this.lbxPrint.TabIndex = 2;
      // 
      // tsbtnPageSetting
      // 
      this.tsbtnPageSetting.AutoSize = false;
      this.tsbtnPageSetting.Font = new System.Drawing.Font("宋体", 9F);
      this.tsbtnPageSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbtnPageSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnPageSetting.Name = "tsbtnPageSetting";
      this.tsbtnPageSetting.Size = new System.Drawing.Size(80, 25);
      this.tsbtnPageSetting.Text = "页面设置(&G)";
      this.tsbtnPageSetting.ToolTipText = "新建用户";
      this.tsbtnPageSetting.Click += new System.EventHandler(this.tsbtnPageSetting_Click);
      // 
      // pageSetupDialog
      // 
      this.pageSetupDialog.AllowMargins = false;
      this.pageSetupDialog.ShowNetwork = false;
      // 
      // FrmInvoicePrint
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(951, 515);
      this.Controls.Add(this.cbxBackground);
      this.Controls.Add(this.lbxPrint);
      this.Controls.Add(this.tsrToolBar);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FrmInvoicePrint";
      this.StatusStripVisible = true;
      this.Text = "";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.FrmInvoicePrint_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInvoicePrint_FormClosing);
      this.Controls.SetChildIndex(this.tsrToolBar, 0);
      this.Controls.SetChildIndex(this.lbxPrint, 0);
      this.Controls.SetChildIndex(this.cbxBackground, 0);
      this.tsrToolBar.ResumeLayout(false);
      this.tsrToolBar.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    #region Public Members
    /// <summary>
    /// Key passed to GetInvoiceData to fetch the layout; it is read only during Load, so changing
    /// it afterwards does not reload the preview.
    /// </summary>
    public int InvoiceLayoutID
    {
      get
      {
        return _invoiceLayoutID;
      }
      set
      {
        _invoiceLayoutID = value;
      }
    }

    /// <summary>
    /// Passed to both the print-data query and UpdatePrintTimes, and compared in LoadInvoiceData to
    /// decide whether a barcode image is added.
    /// </summary>
    public string BusinessType
    {
      get
      {
        return _businessType;
      }
      set
      {
        _businessType = value;
      }
    }

    /// <summary>
    /// Invoice key for the print-data query and for UpdatePrintTimes.
    /// </summary>
    public int InvoiceID
    {
      get
      {
        return _invoiceID;
      }
      set
      {
        _invoiceID = value;
      }
    }

    #endregion


    #region Constructors

    public FrmInvoicePrint()
    {
      InitializeComponent();
      // 设置标题
      this.Text = BaseDKResources.FormTitles.TITLE_LANLEVO_INVOIVEPREVIEW;

      // The page setup dialog edits the LayoutBox's own PrintDocument settings, so the orientation
      // chosen there is what tsbtnPrint_Click later reads as Landscape.
      this.pageSetupDialog.Document = lbxPrint.PrintDocument;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// 单子打印唯一实例
    /// </summary>
    /// <returns></returns>
    public static FrmInvoicePrint Instance()
    {
      // A new form is created only when none exists or the previous one has closed; otherwise the
      // existing form, with its earlier property values, is returned.
      if (_instance == null)
      {
        _instance = new FrmInvoicePrint();
      }
      return _instance;
    }

    #endregion
    
    #region Event functions

    private void FrmInvoicePrint_Load(object sender, EventArgs e)
    {
      try
      {
        // Layout is read before data so the data binding works against the loaded layout; any
        // exception from either step lands in the catch below and leaves the form open with
        // whatever was loaded.
        LoadInvoiceLayout();
        LoadInvoiceData();

        lbxPrint.SetPageNum(1);

        SetMoveButtonEnable();
      }
      catch (Exception ex)
      {
        BaseBusinessLogic.ExceptionManager.HandleEventException(this.ToString(), MethodInfo.GetCurrentMethod().Name, this.Text, ex);
      }
    }

    private void tsbtnPageSetting_Click(object sender, EventArgs e)
    {
      try
      {
        pageSetupDialog.ShowDialog();
      }
      catch (Exception ex)
      {
        BaseBusinessLogic.ExceptionManager.HandleEventException(this.ToString(), MethodInfo.GetCurrentMethod().Name, this.Text, ex);
      }
    }

    /// <summary>
    /// 打印机设置
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsbtnPrinterSetting_Click(object sender, EventArgs e)
    {
      try
      {
        // Lets the user choose a page range; only printer name, range and from/to pages are copied
        // back, so other dialog choices such as copies are not applied (copies are forced to 1 at
        // print time).
        this.printDialog.AllowSomePages = true;
        if (this.printDialog.ShowDialog() == DialogResult.OK)
        {
          lbxPrint.PrintDocument.PrinterSettings.PrinterName = this.printDialog.PrinterSettings.PrinterName;
          lbxPrint.PrintDocument.PrinterSettings.PrintRange = this.printDialog.PrinterSettings.PrintRange;
          lbxPrint.PrintDocument.PrinterSettings.FromPage = this.printDialog.PrinterSettings.FromPage;
          lbxPrint.PrintDocument.PrinterSettings.ToPage = this.printDialog.PrinterSettings.ToPage;
        }
      }
      catch (Exception ex)
      {
        BaseBusinessLogic.ExceptionManager.HandleEventException(this.ToString(), MethodInfo.GetCurrentMethod().Name, this.Text, ex);
      }
    }

    /// <summary>
    /// 打印
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsbtnPrint_Click(object sender, EventArgs e)
    {
      try
      {
        // Disabled first so a second click cannot start another print while this one runs. It is
        // re-enabled only when printing fails, because the form closes once printing completes.
        this.tsbtnPrint.Enabled = false;

        // DataSource was set to a DataSet in LoadInvoiceData; a copy is handed to the print side
        // so printing does not share the preview's data.
        DataSet ds = this.lbxPrint.DataSource as DataSet;
        this.lbxPrint.PrintDataSource = ds.Copy();
        this.lbxPrint.PrintDataMember = this.lbxPrint.DataMember;
        this.lbxPrint.PrintAreaVisible = true;
        this.lbxPrint.PrintBackground = this.cbxBackground.Checked;
        this.lbxPrint.PrintAreaVisible = false;

        this.lbxPrint.Landscape = this.pageSetupDialog.PageSettings.Landscape;

        // Printing starts at zero offset regardless of earlier values.
        this.lbxPrint.PrintOffsetX = 0;
        this.lbxPrint.PrintOffsetY = 0;

        this.lbxPrint.NumberOfCopies = 1;
        this.lbxPrint.Print();

        // Print times are recorded only when the data has at least one table; UpdatePrintTimes
        // runs through DoAsync and its result is converted to int, where 0 means success and any
        // other value shows the error message.
        if (ds.Tables.Count >= 1)
        {
          int result = Convert.ToInt32(DoAsync(new BaseControls.AsyncMethod(this.UpdatePrintTimes)));

          if (result != 0)
          {
            MessageBox.Show("更新打印数据时出现错误。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
          else
          {
            MessageBox.Show("打印完成", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }

        // The form closes with OK whether or not the print-time update succeeded.
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      catch (Exception ex)
      {
        this.tsbtnPrint.Enabled = true;
        BaseBusinessLogic.ExceptionManager.HandleEventException(this.ToString(), MethodInfo.GetCurrentMethod().Name, this.Text, ex);
      }
    }

    private void tsbtnFirst_Click(object sender, EventArgs e)
    {
      try
      {
        this.lbxPrint.SetPageNum(1);

        SetMoveButtonEnable();

      }
      catch (Exception ex)
      {
        BaseBusinessLogic.ExceptionManager.HandleEventException(this.ToString(), MethodInfo.GetCurrentMethod().Name, this.Text, ex);
      }
    }

    private void tsbtnPrevious_Click(object sender, EventArgs e)
    {
      try
      {
        // No clamping here; SetMoveButtonEnable keeps Previous disabled on page 1 and Next
        // disabled on the last page, so the page number stays in range.
        this.lbxPrint.SetPageNum(lbxPrint.CurrentPageNum - 1);

        SetMoveButtonEnable();

      }
      catch (Exception ex)
      {
        BaseBusinessLogic.ExceptionManager.HandleEventException(this.ToString(), MethodInfo.GetCurrentMethod().Name, this.Text, ex);
      }
    }

    private void tsbtnNext_Click(object sender, EventArgs e)
    {
      try
      {
        this.lbxPrint.SetPageNum(lbxPrint.CurrentPageNum + 1);

        SetMoveButtonEnable();
      }
      catch (Exception ex)
      {
        BaseBusinessLogic.ExceptionManager.HandleEventException(this.ToString(), MethodInfo.GetCurrentMethod().Name, this.Text, ex);
      }
    }

    private void tsbtnLast_Click(object sender, EventArgs e)
    {
      try
      {
        this.lbxPrint.SetPageNum(lbxPrint.TotalPageNum);

        SetMoveButtonEnable();
      }
      catch (Exception ex)
      {
        BaseBusinessLogic.ExceptionManager.HandleEventException(this.ToString(), MethodInfo.GetCurrentMethod().Name, this.Text, ex);
      }
    }

    /// <summary>
    /// Clearing the static instance here is what lets Instance create a new form after this one is
    /// gone.
    /// </summary>
    private void FrmInvoicePrint_FormClosing(object sender, FormClosingEventArgs e)
    {
      _instance = null;
    }

    #endregion

    #region Private methods

    /// <summary>
    /// 设置工具条上的翻页按钮的可用性
    /// </summary>
    private void SetMoveButtonEnable()
    {
      // 第一页按钮
      this.tsbtnFirst.Enabled = lbxPrint.CurrentPageNum != 1;
      // 前一页
      this.tsbtnPrevious.Enabled = lbxPrint.CurrentPageNum != 1;

      // 后一页
      this.tsbtnNext.Enabled = lbxPrint.CurrentPageNum != lbxPrint.TotalPageNum;
      // 末页
      this.tsbtnLast.Enabled = lbxPrint.CurrentPageNum != lbxPrint.TotalPageNum;
    }

    /// <summary>
    /// 载入打印格式分页
    /// </summary>
    private void LoadInvoiceLayout()
    {
      try
      {
        // The layout is taken from the first row of the first table, column InvoiceLayoutData, and
        // only when the result has more than one table.
        DataSet ds = (DataSet)this.GetInvoiceData();

        if (ds != null && ds.Tables.Count > 1)
        {
          byte[] layoutData = ds.Tables[0].Rows[0]["InvoiceLayoutData"] as byte[];
          if (layoutData != null)
          {
            // Preview mode is switched on only when ReadLayout reports success; LoadInvoiceData
            // sets it again afterwards anyway.
            if (lbxPrint.ReadLayout(layoutData))
            {
              this.lbxPrint.LayoutMode = LayoutMode.Preview;
            }
          }
        }

      }
      catch (Exception ex)
      {
        // Rethrown so FrmInvoicePrint_Load's handler reports it.
        throw ex;
      }

    }

    /// <summary>
    /// 载入表格数据
    /// </summary>
    private void LoadInvoiceData()
    {
      try
      {
        // Works on a copy so the Barcode column added below never changes the print data itself.
        DataSet ds = ((DataSet)GetInvoicePrintData()).Copy();

        // The Code 39 barcode of InvoiceNo is added only for the business type whose string equals
        // DuTie + 25 and only when the data has more than one table; it goes into a new Image
        // column on the first row of the first table.
        if (BusinessType == (BaseLibrary.Constant.LetterMarket.DuTie + 25).ToString()
          && ds.Tables.Count > 1)
        {
          string invoiceNo = ds.Tables[0].Rows[0]["InvoiceNo"].ToString();
          ds.Tables[0].Columns.Add("Barcode", typeof(Image));
          ds.Tables[0].Rows[0]["Barcode"] = BaseLibrary.Utility.GetCode39Image(invoiceNo);
        }

        this.lbxPrint.DataSource = ds;
        // "Data" and "DataDetail" are the table names expected in the DataSet returned by
        // GetInvoicePrintData; the grid part is bound only when the layout contains a grid item.
        this.lbxPrint.DataMember = "Data";
        this.lbxPrint.LayoutMode = LayoutMode.Preview;
        if (lbxPrint.OneGridItem != null)
        {
          this.lbxPrint.OneGridItem.GridDataMember = "DataDetail";
        }

        this.lbxPrint.GridDataSource = ds;

      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// 获取打印数据
    /// </summary>
    /// <returns></returns>
    private object GetInvoicePrintData()
    {
      try
      {
        // Returned as object; LoadInvoiceData casts it to DataSet and copies it.
        return BaseBusinessLogic.InvoiceManagerLogic.Instance.GetInvoicePrintData(this._invoiceID, this._businessType);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// 获取票据打印格式
    /// </summary>
    /// <returns></returns>
    private object GetInvoiceData()
    {
      try
      {
        // Returned as object; LoadInvoiceLayout casts it to DataSet and reads the layout bytes
        // from it.
        return BaseBusinessLogic.InvoiceManagerLogic.Instance.GetInvoiceData(this._invoiceLayoutID);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    private object UpdatePrintTimes()
    {
      try
      {
        // Result is converted to int by tsbtnPrint_Click, which treats 0 as success.
        return BaseBusinessLogic.InvoiceManagerLogic.Instance.UpdatePrintTimes(this._invoiceID, this._businessType, this._invoiceLayoutID);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    #endregion
  }

  /// <summary>
  /// Category attribute whose displayed category name is the result of SR.GetString on the given
  /// key instead of the key itself.
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  internal sealed class SRCategoryAttribute : CategoryAttribute
  {
    public SRCategoryAttribute(string category) : base(category)
    {
    }

    protected override string GetLocalizedString(string value)
    {
      return SR.GetString(value);
    }
  }
}
