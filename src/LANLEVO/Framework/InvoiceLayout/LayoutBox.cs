/*
 * Hosts an editable page layout of items (text, barcode, image, rectangle, ellipse, grid, page
 * number, total text) on a zoomable paper surface, and saves, loads and prints it. LayoutMode
 * decides the behaviour: Edit attaches the mouse and key handlers for rubber-band selection,
 * dragging, clipboard and reordering; Preview binds text items to a screen data binding and a
 * separate print binding; Display does neither. Paper size is kept in millimetres and turned into
 * pixels with _zoom. Layouts are serialized with BinaryFormatter, optionally through Rijndael.
 * Printing sets _printType; BeginPrint then resets offsets and counters, and each PrintPage call
 * draws the items for one page, record, copy or set of allocation cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 编辑和显示数据版纸的窗体控件
    /// </summary>
    public class LayoutBox : UserControl
    {
        #region Private Variables

        #region Const
        /// <summary>
        /// 新建Item文字定形
        /// </summary>
        internal const string ITEMNAME_FIX = "Free";
        /// <summary>
        /// When true, WriteLayout writes the serialized layout through a Rijndael encryptor and
        /// ReadLayout reads it through the matching decryptor, both built from KEY and IV. A layout
        /// must be read with the same setting it was written with, or deserialization fails on
        /// bytes in the wrong form. The field has the same name as the CryptoStream type. In
        /// ReadLayout and WriteLayout, the bare name inside an if test means this field, while "new
        /// CryptoStream" means the type.
        /// </summary>
        [Description("获取或设置是否加密保存、读取流")]
        [Category("LayoutBox")]
        [DefaultValue(true)]
        public bool CryptoStream = true;

        #endregion

        #region Private constant
        /// <summary>
        /// Rijndael key shared by ReadLayout and WriteLayout. It is 32 bytes long, and any change
        /// to its contents makes layouts that were encrypted before the change unreadable.
        /// </summary>
        private static readonly byte[] KEY = new byte[32];
        /// <summary>
        /// Initialization vector paired with KEY. Its 16 bytes match the Rijndael block size that
        /// Rijndael.Create uses by default, and reader and writer must use the same value.
        /// </summary>
        private static readonly byte[] IV = new byte[16];
        #endregion

        #region UI Controls
        private IContainer components;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem tsmiCut;
        private ToolStripMenuItem tsmiCopy;
        private ToolStripMenuItem tsmiPaste;
        private ToolStripMenuItem tsmiDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiProperties;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmiAllSelect;
        private ToolStripMenuItem tsmiArrange;
        private ToolStripMenuItem tsmiOrder;
        private ToolStripMenuItem tsmiZoom;
        private ToolStripMenuItem tsmiPaperSize;
        private ToolStripMenuItem tsmiBackgroundImage;
        private ToolStripMenuItem tsmiLeft;
        private ToolStripMenuItem tsmiRight;
        private ToolStripMenuItem tsmiHorizontalCenter;
        private ToolStripMenuItem tsmiTop;
        private ToolStripMenuItem tsmiBottom;
        private ToolStripMenuItem tsmiVerticalCenter;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tsmiZoom500;
        private ToolStripMenuItem tsmiZoom200;
        private ToolStripMenuItem tsmiZoom100;
        private ToolStripMenuItem tsmiZoom75;
        private ToolStripMenuItem tsmiZoom50;
        private ToolStripMenuItem tsmiZoom33;
        private ToolStripMenuItem tsmiZoom25;
        private ToolStripMenuItem tsmiZoom10;
        private ToolStripMenuItem tsmiZoomWhole;
        private ContextMenuStrip contextMenuArrange;
        private ContextMenuStrip contextMenuZoom;
        private ContextMenuStrip contextMenuOrder;
        private ToolStripMenuItem tsmiForemost;
        private ToolStripMenuItem tsmiFront;
        private ToolStripMenuItem tsmiBack;
        private ToolStripMenuItem tsmiAftermost;
        /// <summary>
        /// White page surface. ChangePaperSize sets its pixel size from the paper size in
        /// millimetres and _zoom. It hosts the ShapeContainer that holds item shapes and the
        /// ItemFrame controls of selected items, and AdjustPaperArea computes its position inside
        /// paperBox.
        /// </summary>
        private PaperArea paperArea;
        /// <summary>
        /// Grey auto-scrolling host that fills the control. When it resizes, PaperBox_SizeChanged
        /// either refits the zoom or recentres the paper.
        /// </summary>
        private PaperBox paperBox;
        /// <summary>
        /// Zero-size label that AdjustPaperArea moves to the paper's bottom-right corner. As a
        /// child of the auto-scrolling paperBox, its location reaches the far corner of the page,
        /// so the scroll range covers the whole paper.
        /// </summary>
        private Label lblRightBottomPoint;
        private PrintDialog printDialog;
        private PrintDocument printDocument;
        private OpenFileDialog openFileDialog;
        /// <summary>
        /// Hidden zero-size label at the top-left of paperBox. AdjustPaperAreaTop and
        /// AdjustPaperAreaLeft measure from its Top and Left, which shift as paperBox scrolls, so
        /// the paper is always placed relative to the scrolled origin.
        /// </summary>
        private Label lblLeftTopPoint;

        #endregion UI Controls

        #region Private Control Property
        /// <summary>
        /// 保存一个值，指示布局是否改变
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// 更新的计数器
        /// </summary>
        private short _updateCount;
        /// <summary>
        /// 新建的Item的ID编号
        /// </summary>
        private int _newItemID;
        /// <summary>
        /// 绑定数据源
        /// </summary>
        private LayoutBoxDataBinding _dataBinding;
        /// <summary>
        /// 数据源
        /// </summary>
        private Object _dataSource;
        /// <summary>
        /// 数据成员
        /// </summary>
        private String _dataMember;
        #endregion

        #region Private Property
        /// <summary>
        /// 绑定数据源
        /// </summary>
        private LayoutBoxPrintDataBinding _printDataBinding;
        /// <summary>
        /// 打印用数据源
        /// </summary>
        private Object _printDataSource;
        /// <summary>
        /// 打印用数据成员
        /// </summary>
        private String _printDataMember;
        /// <summary>
        /// 排序比较器
        /// </summary>
        private Comparison<LayoutItem> _comparisonItems;
        /// <summary>
        /// 储存Item集合
        /// </summary>
        private List<LayoutItem> _items;
        /// <summary>
        /// 被选中的Item集合
        /// </summary>
        private List<LayoutItem> _selectedItems;
        /// <summary>
        /// LayoutBox的设定模式
        /// </summary>
        private LayoutMode _layoutMode;
        /// <summary>
        /// 缩放类型
        /// </summary>
        private ZoomType _zoomType;
        /// <summary>
        /// 缩放比例
        /// </summary>
        private int _zoom;
        /// <summary>
        /// 纸张高度
        /// </summary>
        private float _paperHeight;
        /// <summary>
        /// 纸张宽度
        /// </summary>
        private float _paperWidth;
        /// <summary>
        /// 剪贴板的格式
        /// </summary>
        private DataFormats.Format _clipboardFormat;
        /// <summary>
        /// 背景图片模板名
        /// </summary>
        private string _backgroundImageName;
        /// <summary>
        /// 在纸张上是否按下了鼠标
        /// </summary>
        private bool _isMouseDownInPaperArea;
        /// <summary>
        /// 在纸张上是否移动了鼠标
        /// </summary>
        private bool _isMouseMoveInPaperArea;
        /// <summary>
        /// 鼠标选择矩形
        /// </summary>
        private Rectangle _mouseRect;
        /// <summary>
        /// 鼠标按下时，X（绝对）坐标
        /// </summary>
        private int _startX;
        /// <summary>
        /// 鼠标按下时，Y（绝对）坐标
        /// </summary>
        private int _startY;
        /// <summary>
        /// 鼠标移动时，X（绝对）坐标
        /// </summary>
        private int _mouseMoveX;
        /// <summary>
        /// 鼠标移动时，Y（绝对）坐标
        /// </summary>
        private int _mouseMoveY;
        /// <summary>
        /// 是否按下左键
        /// </summary>
        private bool _isMouseDown;
        /// <summary>
        /// 已按下左键的情况下，是否移动鼠标
        /// </summary>
        private bool _isMouseMove;
        /// <summary>
        /// Bounds of each selected item's shape, captured when the mouse goes down on the shape
        /// container. The array is index-parallel to _selectedItems. Every drag position is
        /// computed as these bounds plus the mouse offset from _startX and _startY, so positions
        /// are always measured from the press point rather than from the previous move.
        /// </summary>
        private Rectangle[] _downRectangles;
        /// <summary>
        /// Current ghost rectangle for each selected item during a drag, with the same indexes as
        /// _downRectangles. ResizeToRectangle erases the old rectangle and draws the new one.
        /// MouseUp passes each rectangle to DragHandler and then sets the array back to null.
        /// </summary>
        private Rectangle[] _moveRectangles;
        /// <summary>
        /// 是否按下Shift键
        /// </summary>
        private bool _isShiftDown;
        /// <summary>
        /// 是否按下Ctrl键
        /// </summary>
        private bool _isCtrlDown;
        /// <summary>
        /// 是否在打印时显示打印区域虚线
        /// </summary>
        private bool _isPrintAreaVisible;
        /// <summary>
        /// 打印背景
        /// </summary>
        private bool _isPrintBackground;
        /// <summary>
        /// 是否横向
        /// </summary>
        private bool _landscape;
        /// <summary>
        /// 打印时设定的水平偏移
        /// </summary>
        private float _printOffsetX;
        /// <summary>
        /// 打印时设定的垂直偏移
        /// </summary>
        private float _printOffsetY;
        /// <summary>
        /// 打印份数
        /// </summary>
        private int _numberOfCopies = 1;
        /// <summary>
        /// 打印预览
        /// </summary>
        private PrintPreviewDialogEx printPreviewDialogEx;
        /// <summary>
        /// 分配打印跳过的位置个数
        /// </summary>
        private int _allocationSkipCount;
        /// <summary>
        /// 分配打印时，纸张纵向个数
        /// </summary>
        private int _allocationNumX = 1;
        /// <summary>
        /// 分配打印时，纸张横向个数
        /// </summary>
        private int _allocationNumY = 1;
        /// <summary>
        /// 分配打印时上下间隔
        /// </summary>
        private float _allocationVerticalSpace;
        /// <summary>
        /// 分配打印时左右间隔
        /// </summary>
        private float _allocationHorizontalSpace;
        /// <summary>
        /// 分配打印时左侧余白
        /// </summary>
        private float _marginLeft;
        /// <summary>
        /// 分配打印时右侧余白
        /// </summary>
        private float _marginRight;
        /// <summary>
        /// 分配打印时上侧余白
        /// </summary>
        private float _marginTop;
        /// <summary>
        /// 分配打印时下侧余白
        /// </summary>
        private float _marginBottom;
        /// <summary>
        /// 打印类型(一般，分配)
        /// </summary>
        private PrintType _printType;
        /// <summary>
        /// 打印数据总数
        /// </summary>
        private Int32 _printDataTotal;
        /// <summary>
        /// 打印数据位置
        /// </summary>
        private int _printDataPosition = -1;
        /// <summary>
        /// 打印已经做的份数
        /// </summary>
        private int _printDataCopies = -1;
        /// <summary>
        /// 分配打印时纸面总个数
        /// </summary>
        private int _allocationNum;
        /// <summary>
        /// 打印处理状态
        /// </summary>
        private System.Drawing.Printing.PrintAction _printAction;
        /// <summary>
        /// 打印的范围
        /// </summary>
        private RectangleF _rectangleFPrintArea;
        /// <summary>
        /// 实际的打印纸张水平偏移
        /// </summary>
        private float _allOffsetX;
        /// <summary>
        /// 实际的打印纸张垂直偏移
        /// </summary>
        private float _allOffsetY;
        /// <summary>
        /// 打印机设定的偏移量――水平
        /// </summary>
        private float _printerOffsetX;
        /// <summary>
        /// 打印机设定的偏移量――垂直
        /// </summary>
        private float _printerOffsetY;
        /// <summary>
        /// 最大Item左边
        /// </summary>
        private int _maxItemLeft;
        /// <summary>
        /// 最大Item上边
        /// </summary>
        private int _maxItemTop;
        /// <summary>
        /// 最大Item宽度
        /// </summary>
        private int _maxItemWidth;
        /// <summary>
        /// 最大Item高度
        /// </summary>
        private int _maxItemHeight;
        /// <summary>
        /// 最小Item宽度
        /// </summary>
        private int _minItemWidth;
        /// <summary>
        /// 最小Item高度
        /// </summary>
        private int _minItemHeight;
        /// <summary>
        /// 粘贴计数
        /// </summary>
        private int _pasteCount;
        /// <summary>
        /// 最后添加的Item的范围
        /// </summary>
        private RectangleF _lastItemRF = RectangleF.Empty;
        /// <summary>
        /// 当前显示的页码
        /// </summary>
        private int _currentPageNum = 1;
        /// <summary>
        /// 打印中的页码
        /// </summary>
        private int _printPageNum = 1;
        /// <summary>
        /// 总页数
        /// </summary>
        private int _totalPageNum = 1;
        /// <summary>
        /// 表格数据源
        /// </summary>
        private DataSet _gridDataSet;
        #endregion

        #region Native Method

        /// <summary>
        /// Win32 message call used only by BeginUpdateInternal and EndUpdateInternal. They send the
        /// same message with wParam 0 when an update batch starts and -1 when it ends.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

        #endregion

        #region delegate
        /// <summary>
        /// 添加、删除Item时的处理
        /// </summary>
        /// <param name="sender">LayoutBox事件句柄</param>
        /// <param name="e">LayoutItem参数</param>
        public delegate void UserChangedItemEventHandler(object sender, ItemChangedEventArgs e);
        #endregion

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Disposes the component container, which owns the context menus created in
        /// InitializeComponent, only on an explicit dispose and only if it was created, then lets
        /// the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the main context menu with its three drop-downs (alignment, ordering, zoom), the
        /// print, preview-source and file dialogs, and places paperArea and two marker labels
        /// inside paperBox. Each zoom entry's Tag holds its percentage as text, with "0" meaning
        /// fit the whole page; tsmiZoom_Click parses it. Cut, Copy, Paste, Delete, Properties,
        /// Select all, Arrange, Order, Paper size and Background start disabled. Selection changes,
        /// LayoutMode and InitializeLayoutBox turn them on later.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LayoutBox));
            this.contextMenu = new ContextMenuStrip(this.components);
            this.tsmiCut = new ToolStripMenuItem();
            this.tsmiCopy = new ToolStripMenuItem();
            this.tsmiPaste = new ToolStripMenuItem();
            this.tsmiDelete = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsmiProperties = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsmiAllSelect = new ToolStripMenuItem();
            this.tsmiArrange = new ToolStripMenuItem();
            this.contextMenuArrange = new ContextMenuStrip(this.components);
            this.tsmiTop = new ToolStripMenuItem();
            this.tsmiBottom = new ToolStripMenuItem();
            this.tsmiVerticalCenter = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tsmiLeft = new ToolStripMenuItem();
            this.tsmiRight = new ToolStripMenuItem();
            this.tsmiHorizontalCenter = new ToolStripMenuItem();
            this.tsmiOrder = new ToolStripMenuItem();
            this.contextMenuOrder = new ContextMenuStrip(this.components);
            this.tsmiForemost = new ToolStripMenuItem();
            this.tsmiFront = new ToolStripMenuItem();
            this.tsmiBack = new ToolStripMenuItem();
            this.tsmiAftermost = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsmiZoom = new ToolStripMenuItem();
            this.contextMenuZoom = new ContextMenuStrip(this.components);
            this.tsmiZoom500 = new ToolStripMenuItem();
            this.tsmiZoom200 = new ToolStripMenuItem();
            this.tsmiZoom100 = new ToolStripMenuItem();
            this.tsmiZoom75 = new ToolStripMenuItem();
            this.tsmiZoom50 = new ToolStripMenuItem();
            this.tsmiZoom33 = new ToolStripMenuItem();
            this.tsmiZoom25 = new ToolStripMenuItem();
            this.tsmiZoom10 = new ToolStripMenuItem();
            this.tsmiZoomWhole = new ToolStripMenuItem();
            this.tsmiPaperSize = new ToolStripMenuItem();
            this.tsmiBackgroundImage = new ToolStripMenuItem();
            this.printDialog = new PrintDialog();
            this.printDocument = new PrintDocument();
            this.openFileDialog = new OpenFileDialog();
            this.paperBox = new PaperBox();
            this.lblLeftTopPoint = new Label();
            this.lblRightBottomPoint = new Label();
            this.paperArea = new PaperArea();
            this.contextMenu.SuspendLayout();
            this.contextMenuArrange.SuspendLayout();
            this.contextMenuOrder.SuspendLayout();
            this.contextMenuZoom.SuspendLayout();
            this.paperBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.BackColor = Color.White;
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiPaste,
            this.tsmiDelete,
            this.toolStripSeparator1,
            this.tsmiProperties,
            this.toolStripSeparator2,
            this.tsmiAllSelect,
            this.tsmiArrange,
            this.tsmiOrder,
            this.toolStripSeparator3,
            this.tsmiZoom,
            this.tsmiPaperSize,
            this.tsmiBackgroundImage});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.RenderMode = ToolStripRenderMode.System;
            this.contextMenu.ShowImageMargin = false;
            this.contextMenu.Size = new Size(161, 264);
            this.contextMenu.Opening += new CancelEventHandler(this.contextMenu_Opening);
            this.contextMenu.Closing += new ToolStripDropDownClosingEventHandler(this.contextMenu_Closing);
            // 
            // tsmiCut
            // 
            this.tsmiCut.Enabled = false;
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.ShortcutKeys = ((Keys)((Keys.Control | Keys.X)));
            this.tsmiCut.Size = new Size(160, 22);
            this.tsmiCut.Text = "剪切(&T)";
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Enabled = false;
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.ShortcutKeys = ((Keys)((Keys.Control | Keys.C)));
            this.tsmiCopy.Size = new Size(160, 22);
            this.tsmiCopy.Text = "复制(&C)";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Enabled = false;
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.ShortcutKeys = ((Keys)((Keys.Control | Keys.V)));
            this.tsmiPaste.Size = new Size(160, 22);
            this.tsmiPaste.Text = "粘贴(&P)";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Enabled = false;
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.ShortcutKeyDisplayString = "Delete";
            this.tsmiDelete.ShortcutKeys = Keys.Delete;
            this.tsmiDelete.Size = new Size(160, 22);
            this.tsmiDelete.Text = "删除(&L)";
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(157, 6);
            // 
            // tsmiProperties
            // 
            this.tsmiProperties.Enabled = false;
            this.tsmiProperties.Name = "tsmiProperties";
            this.tsmiProperties.Size = new Size(160, 22);
            this.tsmiProperties.Text = "属性(&Y)...";
            this.tsmiProperties.Click += new System.EventHandler(this.tsmiProperties_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(157, 6);
            // 
            // tsmiAllSelect
            // 
            this.tsmiAllSelect.Enabled = false;
            this.tsmiAllSelect.Name = "tsmiAllSelect";
            this.tsmiAllSelect.ShortcutKeyDisplayString = "";
            this.tsmiAllSelect.ShortcutKeys = ((Keys)((Keys.Control | Keys.A)));
            this.tsmiAllSelect.Size = new Size(160, 22);
            this.tsmiAllSelect.Text = "全部选择(&A)";
            this.tsmiAllSelect.Click += new System.EventHandler(this.tsmiAllSelect_Click);
            // 
            // tsmiArrange
            // 
            this.tsmiArrange.DropDown = this.contextMenuArrange;
            this.tsmiArrange.Enabled = false;
            this.tsmiArrange.Name = "tsmiArrange";
            this.tsmiArrange.Size = new Size(160, 22);
            this.tsmiArrange.Text = "对齐(&Q)";
            // 
            // contextMenuArrange
            // 
            this.contextMenuArrange.BackColor = Color.White;
            this.contextMenuArrange.Items.AddRange(new ToolStripItem[] {
            this.tsmiTop,
            this.tsmiBottom,
            this.tsmiVerticalCenter,
            this.toolStripSeparator4,
            this.tsmiLeft,
            this.tsmiRight,
            this.tsmiHorizontalCenter});
            this.contextMenuArrange.Name = "contextMenuOrder";
            this.contextMenuArrange.OwnerItem = this.tsmiArrange;
            this.contextMenuArrange.RenderMode = ToolStripRenderMode.System;
            this.contextMenuArrange.ShowImageMargin = false;
            this.contextMenuArrange.Size = new Size(117, 142);
            this.contextMenuArrange.Opening += new CancelEventHandler(this.contextMenuArrange_Opening);
            // 
            // tsmiTop
            // 
            this.tsmiTop.Name = "tsmiTop";
            this.tsmiTop.Size = new Size(116, 22);
            this.tsmiTop.Tag = "4";
            this.tsmiTop.Text = "顶端对齐(&T)";
            this.tsmiTop.Click += new System.EventHandler(this.tsmiTop_Click);
            // 
            // tsmiBottom
            // 
            this.tsmiBottom.Name = "tsmiBottom";
            this.tsmiBottom.Size = new Size(116, 22);
            this.tsmiBottom.Tag = "5";
            this.tsmiBottom.Text = "底端对齐(&B)";
            this.tsmiBottom.Click += new System.EventHandler(this.tsmiBottom_Click);
            // 
            // tsmiVerticalCenter
            // 
            this.tsmiVerticalCenter.Name = "tsmiVerticalCenter";
            this.tsmiVerticalCenter.Size = new Size(116, 22);
            this.tsmiVerticalCenter.Tag = "6";
            this.tsmiVerticalCenter.Text = "垂直居中对齐(&H)";
            this.tsmiVerticalCenter.Click += new System.EventHandler(this.tsmiVerticalCenter_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(113, 6);
            // 
            // tsmiLeft
            // 
            this.tsmiLeft.Name = "tsmiLeft";
            this.tsmiLeft.Size = new Size(116, 22);
            this.tsmiLeft.Tag = "2";
            this.tsmiLeft.Text = "左侧对齐(&L)";
            this.tsmiLeft.Click += new System.EventHandler(this.tsmiLeft_Click);
            // 
            // tsmiRight
            // 
            this.tsmiRight.Name = "tsmiRight";
            this.tsmiRight.Size = new Size(116, 22);
            this.tsmiRight.Tag = "1";
            this.tsmiRight.Text = "右侧对齐(&R)";
            this.tsmiRight.Click += new System.EventHandler(this.tsmiRight_Click);
            // 
            // tsmiHorizontalCenter
            // 
            this.tsmiHorizontalCenter.Name = "tsmiHorizontalCenter";
            this.tsmiHorizontalCenter.Size = new Size(116, 22);
            this.tsmiHorizontalCenter.Tag = "3";
            this.tsmiHorizontalCenter.Text = "水平居中对齐(&V)";
            this.tsmiHorizontalCenter.Click += new System.EventHandler(this.tsmiHorizontalCenter_Click);
            // 
            // tsmiOrder
            // 
            this.tsmiOrder.DropDown = this.contextMenuOrder;
            this.tsmiOrder.Enabled = false;
            this.tsmiOrder.Name = "tsmiOrder";
            this.tsmiOrder.ShortcutKeyDisplayString = "";
            this.tsmiOrder.Size = new Size(160, 22);
            this.tsmiOrder.Text = "排序(&D)";
            // 
            // contextMenuOrder
            // 
            this.contextMenuOrder.BackColor = Color.White;
            this.contextMenuOrder.Items.AddRange(new ToolStripItem[] {
            this.tsmiForemost,
            this.tsmiFront,
            this.tsmiBack,
            this.tsmiAftermost});
            this.contextMenuOrder.Name = "contextMenuOrder";
            this.contextMenuOrder.OwnerItem = this.tsmiOrder;
            this.contextMenuOrder.RenderMode = ToolStripRenderMode.System;
            this.contextMenuOrder.ShowImageMargin = false;
            this.contextMenuOrder.Size = new Size(116, 92);
            this.contextMenuOrder.Opening += new CancelEventHandler(this.contextMenuOrder_Opening);
            // 
            // tsmiForemost
            // 
            this.tsmiForemost.Name = "tsmiForemost";
            this.tsmiForemost.Size = new Size(115, 22);
            this.tsmiForemost.Tag = "1";
            this.tsmiForemost.Text = "置于顶层(&T)";
            this.tsmiForemost.Click += new System.EventHandler(this.tsmiForemost_Click);
            // 
            // tsmiFront
            // 
            this.tsmiFront.Name = "tsmiFront";
            this.tsmiFront.Size = new Size(115, 22);
            this.tsmiFront.Tag = "3";
            this.tsmiFront.Text = "上移一层(&F)";
            this.tsmiFront.Click += new System.EventHandler(this.tsmiFront_Click);
            // 
            // tsmiBack
            // 
            this.tsmiBack.Name = "tsmiBack";
            this.tsmiBack.Size = new Size(115, 22);
            this.tsmiBack.Tag = "4";
            this.tsmiBack.Text = "下移一层(&R)";
            this.tsmiBack.Click += new System.EventHandler(this.tsmiBack_Click);
            // 
            // tsmiAftermost
            // 
            this.tsmiAftermost.Name = "tsmiAftermost";
            this.tsmiAftermost.Size = new Size(115, 22);
            this.tsmiAftermost.Tag = "2";
            this.tsmiAftermost.Text = "置于底层(&B)";
            this.tsmiAftermost.Click += new System.EventHandler(this.tsmiAftermost_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(157, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // tsmiZoom
            // 
            this.tsmiZoom.DropDown = this.contextMenuZoom;
            this.tsmiZoom.Name = "tsmiZoom";
            this.tsmiZoom.Size = new Size(160, 22);
            this.tsmiZoom.Text = "显示比例(&G)";
            // 
            // contextMenuZoom
            // 
            this.contextMenuZoom.BackColor = Color.White;
            this.contextMenuZoom.Items.AddRange(new ToolStripItem[] {
            this.tsmiZoom500,
            this.tsmiZoom200,
            this.tsmiZoom100,
            this.tsmiZoom75,
            this.tsmiZoom50,
            this.tsmiZoom33,
            this.tsmiZoom25,
            this.tsmiZoom10,
            this.tsmiZoomWhole});
            this.contextMenuZoom.Name = "contextMenuZoom";
            this.contextMenuZoom.OwnerItem = this.tsmiZoom;
            this.contextMenuZoom.RenderMode = ToolStripRenderMode.System;
            this.contextMenuZoom.ShowCheckMargin = true;
            this.contextMenuZoom.ShowImageMargin = false;
            this.contextMenuZoom.Size = new Size(140, 202);
            this.contextMenuZoom.Opening += new CancelEventHandler(this.contextMenuZoom_Opening);
            // 
            // tsmiZoom500
            // 
            this.tsmiZoom500.CheckOnClick = true;
            this.tsmiZoom500.Name = "tsmiZoom500";
            this.tsmiZoom500.Size = new Size(139, 22);
            this.tsmiZoom500.Tag = "500";
            this.tsmiZoom500.Text = "500%(&1)";
            this.tsmiZoom500.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // tsmiZoom200
            // 
            this.tsmiZoom200.CheckOnClick = true;
            this.tsmiZoom200.Name = "tsmiZoom200";
            this.tsmiZoom200.Size = new Size(139, 22);
            this.tsmiZoom200.Tag = "200";
            this.tsmiZoom200.Text = "200%(&2)";
            this.tsmiZoom200.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // tsmiZoom100
            // 
            this.tsmiZoom100.CheckOnClick = true;
            this.tsmiZoom100.Name = "tsmiZoom100";
            this.tsmiZoom100.Size = new Size(139, 22);
            this.tsmiZoom100.Tag = "100";
            this.tsmiZoom100.Text = "100%(&3)";
            this.tsmiZoom100.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // tsmiZoom75
            // 
            this.tsmiZoom75.CheckOnClick = true;
            this.tsmiZoom75.Name = "tsmiZoom75";
            this.tsmiZoom75.Size = new Size(139, 22);
            this.tsmiZoom75.Tag = "75";
            this.tsmiZoom75.Text = "75%(&4)";
            this.tsmiZoom75.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // tsmiZoom50
            // 
            this.tsmiZoom50.CheckOnClick = true;
            this.tsmiZoom50.Name = "tsmiZoom50";
            this.tsmiZoom50.Size = new Size(139, 22);
            this.tsmiZoom50.Tag = "50";
            this.tsmiZoom50.Text = "50%(&5)";
            this.tsmiZoom50.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // tsmiZoom33
            // 
            this.tsmiZoom33.CheckOnClick = true;
            this.tsmiZoom33.Name = "tsmiZoom33";
            this.tsmiZoom33.Size = new Size(139, 22);
            this.tsmiZoom33.Tag = "33";
            this.tsmiZoom33.Text = "33%(&6)";
            this.tsmiZoom33.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // tsmiZoom25
            // 
            this.tsmiZoom25.CheckOnClick = true;
            this.tsmiZoom25.Name = "tsmiZoom25";
            this.tsmiZoom25.Size = new Size(139, 22);
            this.tsmiZoom25.Tag = "25";
            this.tsmiZoom25.Text = "25%(&7)";
            this.tsmiZoom25.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // tsmiZoom10
            // 
            this.tsmiZoom10.CheckOnClick = true;
            this.tsmiZoom10.Name = "tsmiZoom10";
            this.tsmiZoom10.Size = new Size(139, 22);
            this.tsmiZoom10.Tag = "10";
            this.tsmiZoom10.Text = "10%(&8)";
            this.tsmiZoom10.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // tsmiZoomWhole
            // 
            this.tsmiZoomWhole.CheckOnClick = true;
            this.tsmiZoomWhole.Name = "tsmiZoomWhole";
            this.tsmiZoomWhole.Size = new Size(139, 22);
            this.tsmiZoomWhole.Tag = "0";
            this.tsmiZoomWhole.Text = "全部显示(&9)";
            this.tsmiZoomWhole.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // tsmiPaperSize
            // 
            this.tsmiPaperSize.Enabled = false;
            this.tsmiPaperSize.Name = "tsmiPaperSize";
            this.tsmiPaperSize.Size = new Size(160, 22);
            this.tsmiPaperSize.Text = "纸张大小(&E)...";
            this.tsmiPaperSize.Click += new System.EventHandler(this.tsmiPaperSize_Click);
            // 
            // tsmiBackgroundImage
            // 
            this.tsmiBackgroundImage.Enabled = false;
            this.tsmiBackgroundImage.Name = "tsmiBackgroundImage";
            this.tsmiBackgroundImage.Size = new Size(160, 22);
            this.tsmiBackgroundImage.Text = "背景图片(&B)...";
            this.tsmiBackgroundImage.Click += new System.EventHandler(this.tsmiBackgroundImage_Click);
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            this.printDialog.ShowHelp = true;
            this.printDialog.UseEXDialog = true;
            // 
            // printDocument
            // 
            this.printDocument.DocumentName = "LayoutDocument";
            this.printDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            this.printDocument.BeginPrint += new PrintEventHandler(this.printDocument_BeginPrint);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Title = "增加图片";
            // 
            // paperBox
            // 
            this.paperBox.AutoScroll = true;
            this.paperBox.AutoScrollMargin = new Size(4, 4);
            this.paperBox.BackColor = Color.FromArgb(128, 128, 128);
            this.paperBox.Controls.Add(this.lblLeftTopPoint);
            this.paperBox.Controls.Add(this.lblRightBottomPoint);
            this.paperBox.Controls.Add(this.paperArea);
            this.paperBox.Dock = DockStyle.Fill;
            this.paperBox.Location = new Point(0, 0);
            this.paperBox.Name = "paperBox";
            this.paperBox.Size = new Size(440, 605);
            this.paperBox.TabIndex = 0;
            this.paperBox.SizeChanged += new System.EventHandler(this.PaperBox_SizeChanged);
            // 
            // lblLeftTopPoint
            // 
            this.lblLeftTopPoint.Location = new Point(0, 0);
            this.lblLeftTopPoint.Name = "lblLeftTopPoint";
            this.lblLeftTopPoint.Size = new Size(0, 0);
            this.lblLeftTopPoint.TabIndex = 1;
            this.lblLeftTopPoint.Visible = false;
            // 
            // lblRightBottomPoint
            // 
            this.lblRightBottomPoint.Location = new Point(0, 0);
            this.lblRightBottomPoint.Name = "lblRightBottomPoint";
            this.lblRightBottomPoint.Size = new Size(0, 0);
            this.lblRightBottomPoint.TabIndex = 2;
            this.lblLeftTopPoint.Enabled = false;
            // 
            // paperArea
            // 
            this.paperArea.BackColor = Color.White;
            this.paperArea.BackgroundImageLayout = ImageLayout.Zoom;
            this.paperArea.ContextMenuStrip = this.contextMenu;
            this.paperArea.Location = new Point(4, 4);
            this.paperArea.Name = "paperArea";
            this.paperArea.Size = new Size(794, 1123);
            this.paperArea.TabIndex = 0;
            // 
            // LayoutBox
            // 
            this.Controls.Add(this.paperBox);
            this.Name = "LayoutBox";
            this.Size = new Size(440, 605);
            this.contextMenu.ResumeLayout(false);
            this.contextMenuArrange.ResumeLayout(false);
            this.contextMenuOrder.ResumeLayout(false);
            this.contextMenuZoom.ResumeLayout(false);
            this.paperBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 初始化LayoutBox控件
        /// </summary>
        public LayoutBox()
        {
            // InitializeComponent must run first, because InitializeLayoutBox sets the file dialog
            // filter, enables Paste and sizes paperArea, and all of these are created there.
            InitializeComponent();
            InitializeLayoutBox();
            // The preview dialog is created here and shares printDocument. Previews therefore run
            // the same BeginPrint and PrintPage handlers as real printing, and the handlers tell
            // the two apart by PrintAction.
            this.printPreviewDialogEx = new PrintPreviewDialogEx();
            this.printPreviewDialogEx.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialogEx.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialogEx.ClientSize = new Size(400, 300);
            this.printPreviewDialogEx.Document = this.printDocument;
            this.printPreviewDialogEx.Enabled = true;
            this.printPreviewDialogEx.Name = "printPreviewDialogEx";
            this.printPreviewDialogEx.Visible = false;
        }

        #endregion

        #region public Property

        /// <summary>
        /// 获取一个值，指示是否正在变更Item的选择状态
        /// </summary>
        public bool ItemSelectionChanging
        {
            // True only while a selection method or the rubber-band MouseUp handler is changing
            // item Selected states, so code reacting to single-item changes can tell that a batch
            // is under way. UserSelectionChanged is raised after this drops back to false.
            get;
            private set;
        }

        /// <summary>
        /// 新建的表格Item
        /// </summary>
        public GridItem OneGridItem
        {
            // The single grid item of the layout, if there is one. NewItem refuses a second grid
            // while this is set, ReadLayout sets it from the loaded items, and SetItemChangedArgs
            // clears it when the grid is deleted.
            get;
            private set;
        }

        [Browsable(false)]
        internal Control PaperArea
        {
            get
            {
                return paperArea;
            }
        }

        /// <summary>
        /// 获取Item绑定的ShapeContainer
        /// </summary>
        [Browsable(false)]
        internal ShapeContainer ItemShapeContainer
        {
            get
            {
                return paperArea.ShapeContainer;
            }
        }

        /// <summary>
        /// 获取Item绑定的ShapeCollection
        /// </summary>
        [Browsable(false)]
        internal ShapeCollection ItemShapes
        {
            get
            {
                // The shapes of all items. The ordering methods move shapes inside this
                // collection, and SortItemsWithChildIndex reads their indexes back to order
                // _items.
                return paperArea.ShapeContainer.Shapes;
            }
        }

        /// <summary>
        /// 获取加法计算Item的ID
        /// </summary>
        [Browsable(false)]
        internal int NewItemID
        {
            get
            {
                // The lock makes the read and the increment one step for callers of this getter.
                // With _newItemID at 5, a call returns 5 and leaves 6. NewTextItem, NewBarcodeItem
                // and NewTotalTextItem read the field directly for default names and do not
                // advance it.
                lock (this)
                {
                    return _newItemID++;
                }
            }
        }

        /// <summary>
        /// 获取或设置数据源
        /// </summary>
        [Category("LayoutBox")]
        [Browsable(true)]
        [Description(" 获取或设置数据源")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [AttributeProvider(typeof(IListSource))]
        [DefaultValue(null)]
        public Object DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                // A new source takes effect at once only in Preview mode. In other modes it is
                // stored, and the LayoutMode setter applies it through SetDataSource and
                // SetDataMember when the box next switches to Preview.
                if (value != _dataSource)
                {
                    _dataSource = value;
                    if (_layoutMode == LayoutMode.Preview)
                    {
                        SetDataSource();
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置被用作模块的基表中的数据源名称。
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取或设置被用作模块的基表中的数据源名称")]
        [DefaultValue("")]
        public String DataMember
        {
            get
            {
                return _dataMember;
            }
            set
            {
                // Null is stored as the empty string, so the Equals call below never runs on null
                // and an unset member always reads back as empty.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }
                if (!value.Equals(_dataMember))
                {
                    _dataMember = value;
                    if (_layoutMode == LayoutMode.Preview)
                    {
                        SetDataMember();
                    }
                }
            }
        }

        /// <summary>
        /// 获取数据绑定源，从外部刷新数据源
        /// </summary>
        [Category("LayoutBox")]
        [Browsable(false)]
        [Description("获取数据绑定源，从外部刷新数据源")]
        [DefaultValue(null)]
        public BindingSource BindingSource
        {
            get
            {
                // Returns the screen binding's BindingSource only in Preview mode and only once a
                // binding exists. Callers get null in Display and Edit modes, and after
                // SetDataSource has dropped the binding for a null source.
                if (_layoutMode == LayoutMode.Preview && _dataBinding != null)
                {
                    return _dataBinding.BindingSource;
                }
                return null;
            }
        }
        /// <summary>
        /// 获取LayoutBox的全部Item集合
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取LayoutBox的全部Item集合")]
        [Browsable(false)]
        public List<LayoutItem> Items
        {
            get
            {
                // Returns the live list, not a copy. After a reorder it is sorted with
                // SortItemsWithChildIndex. Adding or removing items directly on this list runs
                // none of the selection, dirty-flag or change-event code that DeletetItem and
                // NewItem run.
                return _items;
            }
        }

        /// <summary>
        /// 获取剪贴板的内容
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取剪贴板的内容")]
        public DataFormats.Format ClipboardFormat
        {
            get
            {
                // The format name differs for each instance and each loaded layout, because
                // InitializeLayoutBox, ReadLayout and ClearLayoutBox build it from the LayoutItem
                // type name plus a new Guid. Items copied before a layout is loaded therefore
                // cannot be pasted after it.
                return _clipboardFormat;
            }
        }

        /// <summary>
        /// 获取LayoutBox的选择状态的Item集合
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取LayoutBox的选择状态的Item集合")]
        [Browsable(false)]
        public List<LayoutItem> SelectedItems
        {
            get
            {
                // Live list of the selected items. It is re-sorted with the item comparison after
                // every addition. The ordering methods and the drag arrays index into it and
                // depend on that order.
                return _selectedItems;
            }
        }

        /// <summary>
        /// 获取或设置LayoutBox的编辑模式
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取或设置LayoutBox的编辑模式")]
        [DefaultValue(LayoutMode.Display)]
        public LayoutMode LayoutMode
        {
            get
            {
                return _layoutMode;
            }
            set
            {
                // Setting the current mode again does nothing, so the handlers below are never
                // attached twice.
                if (_layoutMode != value)
                {
                    // The selection must be cleared before the mode changes, because
                    // ClearSelection does nothing outside Edit mode; if it ran afterwards, item
                    // frames would stay on the paper.
                    if (_layoutMode == LayoutMode.Edit)
                    {
                        ClearSelection();
                    }
                    _layoutMode = value;
                    if (_layoutMode == LayoutMode.Edit)
                    {
                        tsmiAllSelect.Enabled = true;
                        tsmiBackgroundImage.Enabled = true;
                        tsmiPaperSize.Enabled = true;
                        // Edit mode wires the paper's rubber-band handlers and the shape
                        // container's drag and key handlers. The branch below removes the same
                        // delegates, so a box that leaves Edit stops reacting to drags and
                        // modifier keys.
                        paperArea.Click += new EventHandler(this.paperArea_Click);
                        paperArea.MouseDown += new MouseEventHandler(this.paperArea_MouseDown);
                        paperArea.MouseMove += new MouseEventHandler(this.paperArea_MouseMove);
                        paperArea.MouseUp += new MouseEventHandler(this.paperArea_MouseUp);
                        this.paperArea.ShapeContainer.KeyDown += new KeyEventHandler(this.RectTracker_KeyDown);
                        this.paperArea.ShapeContainer.KeyUp += new KeyEventHandler(this.RectTracker_KeyUp);
                        this.paperArea.ShapeContainer.MouseDown += new MouseEventHandler(this.RectTracker_MouseDown);
                        this.paperArea.ShapeContainer.MouseMove += new MouseEventHandler(this.RectTracker_MouseMove);
                        this.paperArea.ShapeContainer.MouseUp += new MouseEventHandler(this.RectTracker_MouseUp);
                        this.paperArea.ShapeContainer.LostFocus += new EventHandler(this.RectTracker_LostFocus);
                    }
                    else
                    {
                        tsmiAllSelect.Enabled = false;
                        tsmiBackgroundImage.Enabled = false;
                        tsmiPaperSize.Enabled = false;
                        paperArea.Click -= new EventHandler(this.paperArea_Click);
                        paperArea.MouseDown -= new MouseEventHandler(this.paperArea_MouseDown);
                        paperArea.MouseMove -= new MouseEventHandler(this.paperArea_MouseMove);
                        paperArea.MouseUp -= new MouseEventHandler(this.paperArea_MouseUp);
                        this.paperArea.ShapeContainer.KeyDown -= new KeyEventHandler(this.RectTracker_KeyDown);
                        this.paperArea.ShapeContainer.KeyUp -= new KeyEventHandler(this.RectTracker_KeyUp);
                        this.paperArea.ShapeContainer.MouseDown -= new MouseEventHandler(this.RectTracker_MouseDown);
                        this.paperArea.ShapeContainer.MouseMove -= new MouseEventHandler(this.RectTracker_MouseMove);
                        this.paperArea.ShapeContainer.MouseUp -= new MouseEventHandler(this.RectTracker_MouseUp);
                        this.paperArea.ShapeContainer.LostFocus -= new EventHandler(this.RectTracker_LostFocus);
                        // Entering Preview pushes all four stored data settings into the screen
                        // and print bindings. This covers values that were assigned while the box
                        // was in another mode.
                        if (_layoutMode == LayoutMode.Preview)
                        {
                            SetDataSource();
                            SetDataMember();
                            SetPrintDataSource();
                            SetPrintDataMember();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置LayoutBox的缩放模式
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取或设置LayoutBox的缩放模式")]
        [DefaultValue(ZoomType.Specify)]
        public ZoomType ZoomType
        {
            get
            {
                return _zoomType;
            }
            set
            {
                // Whole fits the page to the control and turns scrolling off. Any other type turns
                // scrolling back on and redraws the paper and items at the stored _zoom.
                if (_zoomType != value)
                {
                    _zoomType = value;
                    if (value != ZoomType.Whole)
                    {
                        paperBox.AutoScroll = true;
                        ChangePaperSize();
                        ZoomAllItems();
                    }
                    else
                    {
                        paperBox.AutoScroll = false;
                        InitializeZoom();
                    }
                    // ZoomChanged is raised on every type change. Zoom raises it as well when only
                    // the percentage changes in Specify mode.
                    if (ZoomChanged != null)
                    {
                        ZoomChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置LayoutBox的缩放比例
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取或设置LayoutBox的缩放比例")]
        [DefaultValue(100)]
        public int Zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                // Negative values and the current value are ignored; zero is accepted.
                if (0 <= value && _zoom != value)
                {
                    _zoom = value;
                    // In Specify mode the new percentage is applied at once. From Whole mode the
                    // value is already stored in _zoom, and switching ZoomType to Specify resizes
                    // the paper and items with it and raises ZoomChanged.
                    if (_zoomType == ZoomType.Specify)
                    {
                        ChangePaperSize();
                        ZoomAllItems();
                        if (ZoomChanged != null)
                        {
                            ZoomChanged(this, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        this.ZoomType = ZoomType.Specify;
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置纸张的高
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取或设置纸张的高")]
        [DefaultValue(297f)]
        public float PaperHeight
        {
            get
            {
                return _paperHeight;
            }
            set
            {
                // Outside Edit mode the assignment is dropped without notice. In Edit mode it goes
                // through SetPaperAreaSize, which can still refuse it when the value is out of
                // range or an item would end up off the paper.
                if (_layoutMode != LayoutMode.Edit)
                {
                    return;
                }
                SetPaperAreaSize(_paperWidth, value);
            }
        }

        /// <summary>
        /// 获取或设置纸张的宽
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取或设置纸张的宽")]
        [DefaultValue(210f)]
        public float PaperWidth
        {
            get
            {
                return _paperWidth;
            }
            set
            {
                // Same rules as PaperHeight: dropped outside Edit mode, then validated by
                // SetPaperAreaSize together with the current height.
                if (_layoutMode != LayoutMode.Edit)
                {
                    return;
                }
                SetPaperAreaSize(value, _paperHeight);
            }
        }

        /// <summary>
        /// 获取纸张的背景图片名
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取或设置纸张的背景图片")]
        [DefaultValue("")]
        public string BackgroundImageName
        {
            get
            {
                return _backgroundImageName;
            }
        }

        /// <summary>
        /// 获取或设置纸张的背景图片
        /// </summary>
        [DefaultValue(null)]
        [Category("LayoutBox")]
        [Description("获取或设置纸张的背景图片")]
        public override Image BackgroundImage
        {
            get
            {
                return paperArea.BackgroundImage;
            }
            set
            {
                // An image assigned directly has no template name, so the name is cleared.
                // ShowBackgroundSettingDialog is the path that sets image and name together, and
                // WriteLayout saves both.
                paperArea.BackgroundImage = value;
                _backgroundImageName = string.Empty;
            }
        }

        /// <summary>
        /// 获取一个值，指示布局是否改变
        /// </summary>
        [Browsable(false)]
        public bool Dirty
        {
            get
            {
                return _isDirty;
            }
            internal set
            {
                // Code outside the assembly can only read Dirty. AcceptChange is the public way to
                // clear it.
                SetDirty(value);
            }
        }

        /// <summary>
        /// 获取或设置打印数据源
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置打印数据源")]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [AttributeProvider(typeof(IListSource))]
        [DefaultValue(null)]
        public Object PrintDataSource
        {
            get
            {
                return _printDataSource;
            }
            set
            {
                // Like DataSource, the value takes effect at once only in Preview mode; otherwise
                // it waits until LayoutMode becomes Preview.
                if (value != _printDataSource)
                {
                    _printDataSource = value;
                    if (_layoutMode == LayoutMode.Preview)
                    {
                        SetPrintDataSource();
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置打印数据源成员
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置打印数据源")]
        [DefaultValue("")]
        public String PrintDataMember
        {
            get
            {
                return _printDataMember;
            }
            set
            {
                // Null becomes the empty string for the same reason as in DataMember.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }
                if (!value.Equals(_printDataMember))
                {
                    _printDataMember = value;
                    if (_layoutMode == LayoutMode.Preview)
                    {
                        SetPrintDataMember();
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置是否用绿色虚线标识出打印区域
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置是否用绿色虚线标识出打印区域")]
        [DefaultValue(true)]
        public bool PrintAreaVisible
        {
            get
            {
                return _isPrintAreaVisible;
            }
            set
            {
                // Written straight into _isDirty rather than through SetDirty. WriteLayout saves
                // the value, and it decides whether PrintPage draws the printable-area frame.
                if (_isPrintAreaVisible != value)
                {
                    _isPrintAreaVisible = value;
                    _isDirty = true;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否打印背景
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置一个值，该值指示是否打印背景")]
        [DefaultValue(false)]
        public bool PrintBackground
        {
            get
            {
                return _isPrintBackground;
            }
            set
            {
                if (_isPrintBackground != value)
                {
                    // Saved with the layout. When true, PrintPage calls PrintBackgroundImage under
                    // the items of each page or allocation cell.
                    _isPrintBackground = value;
                    _isDirty = true;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否在横向或纵向的纸张时打印页面
        /// <para>打印横向的页面为true；否则为false。默认是由打印机决定。</para>
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置一个值，该值指示是否在横向或纵向的纸张时打印页面\r\n打印横向的页面为true；否则为false。默认是由打印机决定。")]
        [DefaultValue(false)]
        public bool Landscape
        {
            get
            {
                return _landscape;
            }
            set
            {
                // Stored in two places: in the document's default page settings for the printer,
                // and in _landscape, which CheckPrintSetting and BeginPrint read to swap the
                // paper's width and height and the sides of the printable area.
                printDocument.DefaultPageSettings.Landscape = value;
                _landscape = value;
            }
        }

        /// <summary>
        /// 获取或设置打印纸张的大小
        /// </summary>
        [Category("LayoutBox")]
        [Description("获取或设置打印纸张的大小")]
        [DefaultValue(null)]
        [Browsable(false)]
        [AmbientValue(typeof(Size), "0, 0")]
        public PaperSize PaperSize
        {
            get
            {
                // Paper size of the printer's default page settings. CheckPrintSetting refuses to
                // print when it is null, and converts it from hundredths of an inch to whole
                // millimetres for the allocation fit check.
                return printDocument.PrinterSettings.DefaultPageSettings.PaperSize;
            }
            set
            {
                printDocument.PrinterSettings.DefaultPageSettings.PaperSize = value;
            }
        }

        /// <summary>
        /// Defines a reusable object that sends output to a printer, when printing from a Windows Forms application
        /// </summary>
        [Category("打印相关")]
        [Description("Defines a reusable object that sends output to a printer, when printing from a Windows Forms application")]
        [Browsable(false)]
        public PrintDocument PrintDocument
        {
            get
            {
                return printDocument;
            }
        }
        /// <summary>
        /// 获取或设置打印机的配置信息
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置打印机的配置信息")]
        [DefaultValue(null)]
        [Browsable(false)]
        public PrinterSettings PrinterSettings
        {
            get
            {
                return printDocument.PrinterSettings;
            }
            set
            {
                // Replacing the settings object also reloads _landscape from it, so the
                // orientation used by the offset and allocation code follows the new printer
                // settings.
                printDocument.PrinterSettings = value;
                _landscape = printDocument.PrinterSettings.DefaultPageSettings.Landscape;
            }
        }

        /// <summary>
        /// 获取或设置水平方向打印偏移
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置水平方向打印偏移")]
        [DefaultValue(0f)]
        public float PrintOffsetX
        {
            get
            {
                return _printOffsetX;
            }
            set
            {
                // Horizontal shift in millimetres, since PrintPage draws in millimetre units.
                // BeginPrint combines it with the printer margin into _allOffsetX, which is added
                // to every item's X.
                _printOffsetX = value;
            }
        }

        /// <summary>
        /// 获取或设置垂直方向打印偏移
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置垂直方向打印偏移")]
        [DefaultValue(0f)]
        public float PrintOffsetY
        {
            get
            {
                return _printOffsetY;
            }
            set
            {
                // Vertical counterpart of PrintOffsetX, combined into _allOffsetY.
                _printOffsetY = value;
            }
        }

        /// <summary>
        /// 获取或设置分配打印时，水平方向的分配数
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置分配打印时，水平方向的分配数")]
        [DefaultValue(1)]
        public int AllocationNumX
        {
            get
            {
                return _allocationNumX;
            }
            set
            {
                // Zero and negative counts fall back to 1, so the column arithmetic in PrintPage
                // (index % _allocationNumX and index / _allocationNumX) never divides by zero.
                if (0 < value)
                {
                    _allocationNumX = value;
                }
                else
                {
                    _allocationNumX = 1;
                }
            }
        }

        /// <summary>
        /// 获取或设置分配打印时，垂直方向的分配数
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置分配打印时，垂直方向的分配数")]
        [DefaultValue(1)]
        public int AllocationNumY
        {
            get
            {
                return _allocationNumY;
            }
            set
            {
                // Non-positive counts fall back to 1. BeginPrint multiplies this value by
                // AllocationNumX to get the number of cells per sheet.
                if (0 < value)
                {
                    _allocationNumY = value;
                }
                else
                {
                    _allocationNumY = 1;
                }
            }
        }

        /// <summary>
        /// 获取或设置分配打印时，左侧余白（mm）
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置分配打印时，左侧余白（mm）")]
        [DefaultValue(0f)]
        public float MarginLeft
        {
            get
            {
                return _marginLeft;
            }
            set
            {
                // Margins are stored as given, without clamping. CheckPrintSetting subtracts them
                // from the sheet size, and PrintPage adds MarginLeft to each cell's X offset.
                _marginLeft = value;
            }
        }

        /// <summary>
        /// 获取或设置分配打印时，右侧余白（mm）
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置分配打印时，右侧余白（mm）")]
        [DefaultValue(0f)]
        public float MarginRight
        {
            get
            {
                return _marginRight;
            }
            set
            {
                // MarginRight is used only by the fit check in CheckPrintSetting; cells are placed
                // from the left margin.
                _marginRight = value;
            }
        }

        /// <summary>
        /// 获取或设置分配打印时，上侧余白（mm）
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置分配打印时，上侧余白（mm）")]
        [DefaultValue(0f)]
        public float MarginTop
        {
            get
            {
                return _marginTop;
            }
            set
            {
                // MarginTop is added to each cell's Y offset in PrintPage, and both vertical
                // margins take part in the fit check.
                _marginTop = value;
            }
        }

        /// <summary>
        /// 获取或设置分配打印时，下侧余白（mm）
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置分配打印时，下侧余白（mm）")]
        [DefaultValue(0f)]
        public float MarginBottom
        {
            get
            {
                return _marginBottom;
            }
            set
            {
                // MarginBottom is used only by the fit check in CheckPrintSetting.
                _marginBottom = value;
            }
        }

        /// <summary>
        /// 获取或设置分配打印时，上下间隔（mm）
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置分配打印时，上下间隔（mm）")]
        [DefaultValue(0f)]
        public float AllocationVirticalSpace
        {
            get
            {
                return _allocationVerticalSpace;
            }
            set
            {
                // Negative gaps are clamped to zero. The gap lies only between rows, which is why
                // CheckPrintSetting adds one gap back before subtracting one gap per row.
                if (value < 0)
                {
                    _allocationVerticalSpace = 0;
                }
                else
                {
                    _allocationVerticalSpace = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置分配打印时，左右间隔（mm）
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置分配打印时，左右间隔（mm）")]
        [DefaultValue(0f)]
        public float AllocationHorizontalSpace
        {
            get
            {
                return _allocationHorizontalSpace;
            }
            set
            {
                // Horizontal counterpart, clamped at zero and placed only between columns.
                if (value < 0)
                {
                    _allocationHorizontalSpace = 0;
                }
                else
                {
                    _allocationHorizontalSpace = value;
                }
            }
        }
        
        /// <summary>
        /// 获取或设置打印份数
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置打印份数")]
        [DefaultValue(1)]
        public int NumberOfCopies
        {
            get
            {
                return _numberOfCopies;
            }
            set
            {
                // Non-positive counts become 1. CheckPrintSetting still refuses counts above
                // short.MaxValue, because BeginPrint casts the count to short for the printer.
                if (0 < value)
                {
                    _numberOfCopies = value;
                }
                else
                {
                    _numberOfCopies = 1;
                }
            }
        }
        /// <summary>
        /// 获取或设置分配打印时，开头跳过的位置数
        /// </summary>
        [Category("打印相关")]
        [Description("获取或设置分配打印时，开头跳过的位置数")]
        [DefaultValue(0)]
        public int AllocationSkipCount
        {
            get
            {
                return _allocationSkipCount;
            }
            set
            {
                // Negative values become 0. BeginPrint adds this count to _printDataTotal, and
                // PrintPage leaves that many leading cells blank, carrying on to later sheets if
                // the count exceeds the cells per sheet.
                if (0 < value)
                {
                    _allocationSkipCount = value;
                }
                else
                {
                    _allocationSkipCount = 0;
                }
            }
        }
        /// <summary>
        /// 获取最大Item左边
        /// </summary>
        [Browsable(false)]
        internal int MaxItemLeft
        {
            get
            {
                // Pixel limit at the current zoom for an item's left edge, recomputed by
                // InitItemZoom. DragHandler drops any move beyond it, and the other Max and Min
                // limits below work the same way for top, width and height.
                return _maxItemLeft;
            }
        }

        /// <summary>
        /// 获取最大Item上边
        /// </summary>
        [Browsable(false)]
        internal int MaxItemTop
        {
            get
            {
                return _maxItemTop;
            }
        }

        /// <summary>
        /// 获取最大Item宽度
        /// </summary>
        [Browsable(false)]
        internal int MaxItemWidth
        {
            get
            {
                return _maxItemWidth;
            }
        }

        /// <summary>
        /// 获取最大Item高度
        /// </summary>
        [Browsable(false)]
        internal int MaxItemHeight
        {
            get
            {
                return _maxItemHeight;
            }
        }

        /// <summary>
        /// 获取最小Item宽度
        /// </summary>
        [Browsable(false)]
        internal int MinItemWidth
        {
            get
            {
                return _minItemWidth;
            }
        }

        /// <summary>
        /// 获取最小Item高度
        /// </summary>
        [Browsable(false)]
        internal int MinItemHeight
        {
            get
            {
                return _minItemHeight;
            }
        }
        #endregion

        #region public Methods
        /// <summary>
        /// 读取布局模板
        /// </summary>
        public bool ReadLayout(byte[] bytes)
        {
            MemoryStream stream = null;
            // A null or empty array gives a null stream, which ReadLayout(Stream) treats as a
            // request to clear to a blank layout, and it reports success.
            if (bytes != null && 0 < bytes.Length)
            {
                stream = new MemoryStream(bytes);
                stream.Position = 0;
            }
            return ReadLayout(stream);
        }

        /// <summary>
        /// 保存布局模板
        /// </summary>
        public byte[] WriteLayout()
        {
            MemoryStream stream = new MemoryStream();

            // Returns the serialized bytes, or null if the stream overload reports failure. In
            // this code that overload returns true unless an exception escapes it.
            if (WriteLayout(stream))
                return stream.ToArray();
            else
                return null;
        }

        /// <summary>
        /// 读取布局模板
        /// </summary>
        public bool ReadLayout(Stream stream)
        {
            // A null stream resets the box to a blank 210 x 297 mm layout through ClearLayoutBox.
            if (stream == null)
            {
                ClearLayoutBox();
                return true;
            }
            // Anything this box put on the clipboard under the old format is overwritten with
            // null, and then a new Guid-based format is made, so items from the previous layout
            // can no longer be pasted into the new one.
            if (Clipboard.ContainsData(_clipboardFormat.Name))
            {
                CopyToClipboard(_clipboardFormat.Name, null);
            }
            _clipboardFormat = DataFormats.GetFormat(typeof(LayoutItem).FullName + "{" + Guid.NewGuid().ToString() + "}");
            _lastItemRF = RectangleF.Empty;
            _mouseRect = Rectangle.Empty;
            // Every existing item loses its frame and its selection and is disposed before the
            // list is cleared; the new items come only from the stream.
            SetDirty(false);
            _selectedItems.Clear();
            foreach (LayoutItem item in _items)
            {
                if (item.Frame != null)
                {
                    item.Frame.Dispose();
                    item.Frame = null;
                }
                item.Selected = false;
                item.Dispose();
            }
            _items.Clear();
            OneGridItem = null;
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Types named in the stream are resolved through LayoutFileBinder, and the root
                // object is cast to PropertyOfLayoutBox. A stream whose root is any other type
                // fails that cast with an exception instead of returning false.
                formatter.Binder = new LayoutFileBinder();
                PropertyOfLayoutBox plb;
                if (CryptoStream)
                {
                    Rijndael rijndael = Rijndael.Create();
                    // The decryptor must use the same KEY and IV as the encryptor in WriteLayout.
                    // Data written with CryptoStream off cannot be read with it on, and the
                    // reverse.
                    CryptoStream cryptoStream = new CryptoStream(stream, rijndael.CreateDecryptor(KEY, IV), CryptoStreamMode.Read);
                    plb = (PropertyOfLayoutBox)formatter.Deserialize(cryptoStream);
                }
                else
                {
                    plb = (PropertyOfLayoutBox)formatter.Deserialize(stream);
                }
                _lastItemRF = plb.LastItemRF;
                // Restores the ID counter saved by WriteLayout, so items created after loading
                // continue the numbering where the saved layout stopped.
                _newItemID = plb.NewItemID;
                _paperHeight = plb.PaperHeight;
                _paperWidth = plb.PaperWidth;
                // The paper size has changed, so the surface is resized at the current zoom, or in
                // Whole mode the fitting zoom is recomputed.
                if (_zoomType != ZoomType.Whole)
                {
                    ChangePaperSize();
                }
                else
                {
                    InitializeZoom();
                }
                paperArea.BackgroundImage = plb.BackgroundImage;
                _backgroundImageName = plb.BackgroundImageName;
                _isPrintBackground = plb.PrintBackground;
                _isPrintAreaVisible = plb.PrintAreaVisible;
                ArrayList items = plb.Items;
                if (items != null && 0 < items.Count)
                {
                    // Each loaded item is initialized against this box with false, where new and
                    // pasted items pass true. The last grid found becomes OneGridItem.
                    foreach (LayoutItem item in items)
                    {
                        item.Init(this, false);
                        if (item.ItemType == ItemType.Grid)
                        {
                            OneGridItem = item as GridItem;
                        }
                    }
                }
                // Focus moves to the paper, and text items are rebound if a screen data binding
                // already exists.
                paperArea.Select();
                RefreshItemsBound();
                return true;
            }
        }

        /// <summary>
        /// 保存布局模板
        /// </summary>
        /// <param name="stream">流</param>
        /// <returns>保存结果</returns>
        public bool WriteLayout(Stream stream)
        {
            // Snapshot of everything a layout holds: ID counter, last-item rectangle, paper size,
            // background image and name, the two print flags and a copy of the item list. Zoom,
            // mode, data sources and printer settings are not included.
            PropertyOfLayoutBox plb = new PropertyOfLayoutBox();
            plb.LastItemRF = this._lastItemRF;
            plb.NewItemID = this._newItemID;
            plb.PaperHeight = _paperHeight;
            plb.PaperWidth = this._paperWidth;
            plb.BackgroundImage = paperArea.BackgroundImage;
            plb.BackgroundImageName = _backgroundImageName;
            plb.PrintBackground = _isPrintBackground;
            plb.PrintAreaVisible = _isPrintAreaVisible;
            plb.Items = new ArrayList(_items);
            BinaryFormatter formatter = new BinaryFormatter();
            // When writing through the encryptor, FlushFinalBlock writes the last padded block.
            // Without it the output would be cut short and could not be decrypted.
            if (CryptoStream)
            {
                Rijndael rijndael = Rijndael.Create();
                CryptoStream cryptoStream = new CryptoStream(stream, rijndael.CreateEncryptor(KEY, IV), CryptoStreamMode.Write);
                formatter.Serialize(cryptoStream, plb);
                cryptoStream.FlushFinalBlock();
            }
            else
            {
                formatter.Serialize(stream, plb);
            }
            return true;
        }
        /// <summary>
        /// 新建一个LayoutItem
        /// </summary>
        /// <param name="itemType">Item的类型</param>
        /// <param name="isShowDialog">是否弹出Item属性设定画面</param>
        /// <returns>新建的Item</returns>
        public LayoutItem NewItem(ItemType itemType, bool isShowDialog)
        {
            // Items are created only in Edit mode. Null means the mode was wrong, the type is
            // unknown, a grid already exists, or the user cancelled a dialog.
            if (this._layoutMode != LayoutMode.Edit)
            {
                return null;
            }

            LayoutItem item = null;
            switch (itemType)
            {
                case ItemType.Text:
                    item = this.NewTextItem(isShowDialog);
                    break;
                case ItemType.Image:
                    item = this.NewImageItem(isShowDialog);
                    break;
                case ItemType.Rectangle:
                    item = this.NewRectangleItem(isShowDialog);
                    break;
                case ItemType.Ellipse:
                    item = this.NewEllipseItem(isShowDialog);
                    break;
                case ItemType.Grid:
                    // A layout holds at most one grid, so the request is refused while OneGridItem
                    // is set.
                    if (OneGridItem != null)
                    {
                        return null;
                    }
                    item = this.NewGridItem(isShowDialog);
                    OneGridItem = item as GridItem;
                    break;
                case ItemType.PageNum:
                    item = this.NewPageNumItem(isShowDialog);
                    break;
                case ItemType.TotalText:
                    item = this.NewTotalTextItem(isShowDialog);
                    break;
                case ItemType.Barcode:
                    item = NewBarcodeItem(isShowDialog);
                    break;
                default:
                    return null;
            }
            if (item != null)
            {
                // _lastItemRF tracks the newest item's position and height but keeps the widest
                // width seen: after items 40 and 25 wide, Width stays 40. It is saved with the
                // layout.
                _lastItemRF.X = item.Left;
                _lastItemRF.Y = item.Top;
                if (_lastItemRF.Width < item.Width)
                {
                    _lastItemRF.Width = item.Width;
                }
                _lastItemRF.Height = item.Height;

                // The Added change notice is sent here. Unlike PasteItem, NewItem does not raise
                // UserAddedItem.
                this._isDirty = true;
                this.SetItemChangedArgs(item, ItemChangeType.Added);
            }
            return item;
        }

        /// <summary>
        /// 通过ID编号查找Item
        /// </summary>
        /// <param name="itemID">Itemのid编号</param>
        /// <returns>需要查找的Item。如果为null则没找到</returns>
        public LayoutItem GetItem(int itemID)
        {
            // Linear search that returns the first item with a matching ID, or null.
            foreach (LayoutItem item in _items)
            {
                if (item.ID == itemID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过Item种类查找全部符合条件的Item
        /// </summary>
        /// <param name="itemType">Item种类</param>
        /// <returns>需要查找的Item数组。如果为null则没找到</returns>
        public LayoutItem[] GetItems(ItemType itemType)
        {
            // FindAll gives an empty list when nothing matches, so callers get an empty array,
            // never null.
            Predicate<LayoutItem> match = (LayoutItem item) =>
            {
                if (item.ItemType != itemType)
                {
                    return false;
                }
                return true;
            };
            return _items.FindAll(match).ToArray();
        }

        /// <summary>
        /// 设定LayoutBox中index项目的选择状态
        /// </summary>
        /// <param name="index">项目的索引</param>
        /// <param name="value">设定值 - true：选择 - false：不选择</param>
        public void SelectItem(int index, bool value)
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            // Out-of-range indexes are ignored. This path adds the item to the selection or
            // removes it without touching other items.
            if (index < 0 || index >= this.Items.Count)
            {
                return;
            }
            LayoutItem item = _items[index];
            this.SelectItemMultiple(item, value);
        }

        /// <summary>
        /// 设定LayoutBox中Indexes[]项目的选择状态 - 单选方式时用
        /// </summary>
        /// <param name="indexes">项目的索引数组</param>
        /// <param name="value">设定值 - true：选择 - false：不选择</param>
        public void SelectItems(int[] indexes, bool value)
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            List<LayoutItem> itemList = new List<LayoutItem>();
            // Invalid indexes are skipped. If none is valid nothing changes, not even the
            // deselection of other items that SelectItemsSingle would do.
            foreach (int index in indexes)
            {
                if (0 <= index && this.Items.Count > index)
                {
                    itemList.Add(this.Items[index]);
                }
            }
            if (0 < itemList.Count)
            {
                this.SelectItemsSingle(itemList.ToArray(), value);
            }
        }

        /// <summary>
        /// 设定LayoutBox中item项目的选择状态 - 单选方式时用
        /// </summary>
        /// <param name="item">LayoutItem项目</param>
        /// <param name="value">设定值 - true：选择 - false：不选择</param>
        public void SelectItemSingle(LayoutItem item, bool value)
        {
            if (_layoutMode != LayoutMode.Edit || item == null)
            {
                return;
            }
            bool isChanging = false;

            this.ItemSelectionChanging = true;
            // Selecting drops every other selected item first, disposing its frame and reporting
            // each deselection. Deselecting leaves the other items alone.
            if (value == true && 0 < _selectedItems.Count)
            {
                LayoutItem[] selectedItems = _selectedItems.ToArray();
                foreach (LayoutItem selectedItem in selectedItems)
                {
                    if (item != null && item.ID != selectedItem.ID)
                    {
                        isChanging = true;
                        selectedItem.Selected = false;
                        _selectedItems.Remove(selectedItem);
                        if (selectedItem.Frame != null)
                        {
                            selectedItem.Frame.Dispose();
                            selectedItem.Frame = null;
                        }
                        this.SetItemSelectionChangedArgs(selectedItem, false);
                    }
                }
            }

            // Frames are created or removed only when the state actually changes, so selecting an
            // item that is already selected only deselects the others.
            if (value != item.Selected)
            {
                if (value == true)
                {
                    item.Frame = new ItemFrame(item);
                    item.Selected = true;
                    _selectedItems.Add(item);
                    // Re-sorting after each addition keeps _selectedItems in shape order, which
                    // the ordering methods and the drag arrays rely on.
                    _selectedItems.Sort(_comparisonItems);
                    this.paperArea.Controls.Add(item.Frame);
                    item.Frame.BringToFront();
                }
                else
                {
                    item.Selected = false;
                    _selectedItems.Remove(item);
                    if (item.Frame != null)
                    {
                        item.Frame.Dispose();
                        item.Frame = null;
                    }
                }
                isChanging = true;
                this.SetItemSelectionChangedArgs(item, value);
            }
            this.ItemSelectionChanging = false;
            // At most one UserSelectionChanged per call, raised after ItemSelectionChanging is
            // reset and only if something changed.
            if (isChanging && UserSelectionChanged != null)
            {
                UserSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 设定LayoutBox中项目的选择状态 - 单选方式时用
        /// </summary>
        /// <param name="items">LayoutItem项目索引</param>
        /// <param name="value">设定值 - true：选择 - false：不选择</param>
        public void SelectItemsSingle(LayoutItem[] items, bool value)
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            if (items == null || items.Length <= 0)
            {
                return;
            }
            bool isChanging = false;

            this.ItemSelectionChanging = true;
            // With value true, selected items outside the new set are dropped first. With value
            // false, only the given items are deselected.
            if (value == true && 0 < _selectedItems.Count)
            {
                LayoutItem[] allItems = _selectedItems.ToArray();
                foreach (LayoutItem selectedItem in allItems)
                {
                    // Only the items that are not among the new ones are deselected, each once.
                    if (selectedItem != null && Array.TrueForAll(items, newItem => newItem == null || newItem.ID != selectedItem.ID))
                    {
                        isChanging = true;
                        selectedItem.Selected = false;
                        _selectedItems.Remove(selectedItem);
                        if (selectedItem.Frame != null)
                        {
                            selectedItem.Frame.Dispose();
                            selectedItem.Frame = null;
                        }
                        this.SetItemSelectionChangedArgs(selectedItem, false);
                    }
                }
            }

            // Each given item then goes through the shared helper, which skips nulls and items
            // already in the requested state.
            foreach (LayoutItem item in items)
            {
                this.SelectItemMultiple(item, value, ref isChanging);
            }
            this.ItemSelectionChanging = false;
            if (isChanging && UserSelectionChanged != null)
            {
                UserSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 设定LayoutBox中项目的选择状态 - 多选方式时用
        /// </summary>
        /// <param name="item">LayoutItem项目</param>
        /// <param name="value">设定值 - true：选择 - false：不选择</param>
        public void SelectItemMultiple(LayoutItem item, bool value)
        {
            // Single-item wrapper around the shared helper. It brackets the helper with
            // ItemSelectionChanging and raises at most one UserSelectionChanged.
            bool isChanging = false;

            this.ItemSelectionChanging = true;
            this.SelectItemMultiple(item, value, ref isChanging);
            this.ItemSelectionChanging = false;
            if (isChanging && UserSelectionChanged != null)
            {
                UserSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 设定LayoutBox中项目的选择状态 - 多选方式时用
        /// </summary>
        /// <param name="item">LayoutItem项目</param>
        /// <param name="value">设定值 - true：选择 - false：不选择</param>
        /// <param name="isChanging">SelectionChanging事件单次触发判定</param>
        private void SelectItemMultiple(LayoutItem item, bool value, ref bool isChanging)
        {
            // Shared by all selection paths. It does nothing outside Edit mode, for null, or when
            // the state already matches; otherwise it sets isChanging so the caller raises one
            // event for the whole batch.
            if (_layoutMode != LayoutMode.Edit || item == null)
            {
                return;
            }
            if (value != item.Selected)
            {
                if (value == true)
                {
                    // A new ItemFrame is created for each selection, added to the paper's controls
                    // and brought to the front. It is disposed again on deselection.
                    item.Frame = new ItemFrame(item);
                    item.Selected = true;
                    _selectedItems.Add(item);
                    _selectedItems.Sort(this._comparisonItems);
                    this.paperArea.Controls.Add(item.Frame);
                    item.Frame.BringToFront();
                }
                else
                {
                    item.Selected = false;
                    _selectedItems.Remove(item);
                    if (item.Frame != null)
                    {
                        item.Frame.Dispose();
                        item.Frame = null;
                    }
                }
                isChanging = true;
                this.SetItemSelectionChangedArgs(item, value);
            }
        }

        /// <summary>
        /// 设定LayoutBox中项目的选择状态 - 多选方式时用
        /// </summary>
        /// <param name="items">LayoutItem项目索引</param>
        /// <param name="value">设定值 - true：选择 - false：不选择</param>
        public void SelectItemsMultiple(LayoutItem[] items, bool value)
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            if (items == null || items.Length <= 0)
            {
                return;
            }
            bool isChanging = false;
            this.ItemSelectionChanging = true;
            // Adds to or removes from the selection without affecting items outside the array.
            // Select all and multi-item paste use this.
            foreach (LayoutItem item in items)
            {
                this.SelectItemMultiple(item, value, ref isChanging);
            }
            this.ItemSelectionChanging = false;
            if (isChanging && UserSelectionChanged != null)
            {
                UserSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 清楚LayoutBox中选中状态的Item
        /// </summary>
        public void ClearSelection()
        {
            // Works only in Edit mode, which is why the LayoutMode setter clears the selection
            // before leaving Edit.
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            bool isChanging = false;
            this.ItemSelectionChanging = true;
            if (0 < _selectedItems.Count)
            {
                // Iterates over a copy, because items are removed from _selectedItems inside the
                // loop.
                LayoutItem[] allItems = _selectedItems.ToArray();
                foreach (LayoutItem item in allItems)
                {
                    if (item != null)
                    {
                        isChanging = true;
                        item.Selected = false;
                        _selectedItems.Remove(item);
                        if (item.Frame != null)
                        {
                            item.Frame.Dispose();
                            item.Frame = null;
                        }
                        this.SetItemSelectionChangedArgs(item, false);
                    }
                }
            }
            this.ItemSelectionChanging = false;
            if (isChanging && UserSelectionChanged != null)
            {
                UserSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 剪切选中的LayoutItem
        /// </summary>
        public void CutItem()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            // Resetting the paste count makes the first paste after this cut land one step below
            // the original positions.
            _pasteCount = 0;
            if (0 < _selectedItems.Count)
            {
                // The selection is copied into an ArrayList and stored under this box's format
                // before the items are deleted and marked dirty.
                CopyToClipboard(_clipboardFormat.Name, new ArrayList(_selectedItems));
                DeleteItem();
                _isDirty = true;
            }
        }

        /// <summary>
        /// 粘贴选中的LayoutItem
        /// </summary>
        public void PasteItem()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            // GetFromClipboard returns null when nothing is stored under this box's format. That
            // also resets the paste count.
            object copiedData = GetFromClipboard(_clipboardFormat.Name);
            if (copiedData == null)
            {
                _pasteCount = 0;
                return;
            }
            ArrayList copyItems = copiedData as ArrayList;
            if (copyItems == null || copyItems.Count <= 0)
            {
                _pasteCount = 0;
                return;
            }
            List<LayoutItem> layoutItems = new List<LayoutItem>();
            // The count grows by one per paste, and each copy moves down by (height + 2) times the
            // count. An item at Top 10 that is 20 high lands at 32 on the first paste and at 54 on
            // the second.
            _pasteCount++;
            foreach (LayoutItem copyItem in copyItems)
            {
                if (copyItem != null)
                {
                    // Grid items are skipped, because a layout allows only one grid.
                    if (copyItem is GridItem)
                    {
                        continue;
                    }
                    TextItem textItem = null;
                    string dataMember = null;
                    string defaultItemName = null;
                    string textItemName = null;
                    // Text and total-text items keep their data member and both names across Init:
                    // the values are read before Init and written back after it.
                    if (copyItem.ItemType == ItemType.Text || copyItem.ItemType == ItemType.TotalText)
                    {
                        textItem = copyItem as TextItem;
                        if (textItem != null)
                        {
                            dataMember = textItem.DataMember;
                            defaultItemName = textItem.DefaultItemName;
                            textItemName = textItem.TextItemName;
                        }
                    }
                    // Pasted items go through the same Init(this, true) as newly created items.
                    copyItem.Init(this, true);
                    if (textItem != null)
                    {
                        textItem.DataMember = dataMember;
                        textItem.DefaultItemName = defaultItemName;
                        textItem.TextItemName = textItemName;
                    }
                    int newTop = copyItem.ShapeBounds.Top + (copyItem.ShapeBounds.Height + 2) * _pasteCount;
                    copyItem.MoveItem(copyItem.ShapeBounds.Left, newTop);
                    _isDirty = true;
                    layoutItems.Add(copyItem);
                    // 
                    // 添加事件
                    // 
                    if (UserAddedItem != null)
                    {
                        // Pasted items raise UserAddedItem as well as the Added notice sent by
                        // SetItemChangedArgs.
                        ItemChangedEventArgs UserChangedItemEventArgs = new ItemChangedEventArgs();
                        UserChangedItemEventArgs.Item = copyItem;
                        UserChangedItemEventArgs.ChangedType = ItemChangeType.Added;
                        UserChangedItemEventArgs.ItemID = copyItem.ID;
                        UserAddedItem(this, UserChangedItemEventArgs);
                    }
                    this.SetItemChangedArgs(copyItem, ItemChangeType.Added);
                }
            }
            // A single pasted item replaces the selection through SelectItemSingle. Several items
            // first clear the selection and are then selected together.
            if (1 == layoutItems.Count)
            {
                this.SelectItemSingle(layoutItems[0], true);
            }
            else if (1 < layoutItems.Count)
            {
                this.ClearSelection();
                this.SelectItemsMultiple(layoutItems.ToArray(), true);
            }
        }

        /// <summary>
        /// 复制选中的LayoutItem
        /// </summary>
        public void CopyItem()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            _pasteCount = 0;
            if (0 < _selectedItems.Count)
            {
                CopyToClipboard(_clipboardFormat.Name, new ArrayList(_selectedItems));
            }
        }

        /// <summary>
        /// 删除选中的LayoutItem
        /// </summary>
        public void DeleteItem()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            if (0 < _selectedItems.Count)
            {
                // Iterates over a copy, because DeletetItem removes each item from _selectedItems.
                LayoutItem[] removeItems = _selectedItems.ToArray();
                foreach (LayoutItem item in removeItems)
                {
                    // The event arguments are filled before DeletetItem disposes the item, so the
                    // ID and reference come from the live item. UserDeletedItem is raised after
                    // removal.
                    ItemChangedEventArgs UserChangedItemEventArgs = new ItemChangedEventArgs();
                    UserChangedItemEventArgs.Item = item;
                    UserChangedItemEventArgs.ChangedType = ItemChangeType.Deleted;
                    UserChangedItemEventArgs.ItemID = item.ID;
                    DeletetItem(item);
                    if (UserDeletedItem != null)
                    {
                        UserDeletedItem(this, UserChangedItemEventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// 删除选中的LayoutItem
        /// </summary>
        /// <param name="itemID">Item的ID编号</param>
        public void DeletetItem(int itemID)
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            // An unknown ID gives null, which the overload below ignores.
            LayoutItem item = GetItem(itemID);
            DeletetItem(item);
        }

        /// <summary>
        /// 删除选中的LayoutItem
        /// </summary>
        /// <param name="item">删除的Item</param>
        public void DeletetItem(LayoutItem item)
        {
            if (_layoutMode != LayoutMode.Edit || item == null)
            {
                return;
            }
            // A selected item is deselected first (frame disposed, deselection reported), so no
            // frame outlives its item.
            if (item.Selected)
            {
                item.Selected = false;
                _selectedItems.Remove(item);
                if (item.Frame != null)
                {
                    item.Frame.Dispose();
                    item.Frame = null;
                }
                this.SetItemSelectionChangedArgs(item, false);
            }
            _items.Remove(item);
            item.Dispose();
            _isDirty = true;
            // The Deleted notice also clears OneGridItem when this item is the grid, which lets
            // NewItem create a grid again.
            this.SetItemChangedArgs(item, ItemChangeType.Deleted);
        }

        /// <summary>
        /// 刷新选中的LayoutItem
        /// </summary>
        public void RefreshItems()
        {
            // Only Preview mode pushes the current record's values into text items; other modes do
            // nothing.
            if (this.LayoutMode == LayoutMode.Preview)
            {
                RefreshItemsCurrentPositionValue();
            }
        }

        /// <summary>
        /// 对齐选中的Items
        /// </summary>
        /// <param name="arrangeType">对齐的类型</param>
        public void ArrangeItem(ArrangeType arrangeType)
        {
            // Alignment needs at least two selected items; with fewer, this method and each
            // Arrange method do nothing.
            if (_layoutMode != LayoutMode.Edit || _selectedItems.Count < 2)
            {
                return;
            }
            switch (arrangeType)
            {
                case ArrangeType.Left:
                    ArrangeItemsLeft();
                    break;
                case ArrangeType.Right:
                    ArrangeItemsRight();
                    break;
                case ArrangeType.HorizontalCenter:
                    ArrangeItemsHorizontalCenter();
                    break;
                case ArrangeType.Top:
                    ArrangeItemsTop();
                    break;
                case ArrangeType.Bottom:
                    ArrangeItemsBottom();
                    break;
                case ArrangeType.VerticalCenter:
                    ArrangeItemsVerticalCenter();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 对齐选中Item的顶侧
        /// </summary>
        public void ArrangeItemsTop()
        {
            if (_layoutMode != LayoutMode.Edit || _selectedItems.Count < 2)
            {
                return;
            }
            // Starts from the paper height, keeps the smallest Top found, then moves every
            // selected item to it: tops 12 and 30 both become 12.
            float topValue = this.paperArea.Height;
            foreach (LayoutItem item in _selectedItems)
            {
                topValue = Math.Min(item.Top, topValue);
            }
            foreach (LayoutItem item in _selectedItems)
            {
                item.Top = topValue;
            }
            _isDirty = true;
        }

        /// <summary>
        /// 对齐选中Item的底侧
        /// </summary>
        public void ArrangeItemsBottom()
        {
            if (_layoutMode != LayoutMode.Edit || _selectedItems.Count < 2)
            {
                return;
            }
            // Finds the largest Bottom and sets each Top so the item's bottom meets it. With
            // bottoms 40 and 55, an item 10 high gets Top 45.
            float bottomValue = 0f;
            foreach (LayoutItem item in _selectedItems)
            {
                bottomValue = Math.Max(item.Bottom, bottomValue);
            }
            foreach (LayoutItem item in _selectedItems)
            {
                item.Top = bottomValue - item.Height;
            }
            _isDirty = true;
        }

        /// <summary>
        /// 对齐选中Item的左侧
        /// </summary>
        public void ArrangeItemsLeft()
        {
            if (_layoutMode != LayoutMode.Edit || _selectedItems.Count < 2)
            {
                return;
            }
            // Same as ArrangeItemsTop on the horizontal axis: the smallest Left wins.
            float leftValue = this.paperArea.Width;
            foreach (LayoutItem item in _selectedItems)
            {
                leftValue = Math.Min(item.Left, leftValue);
            }
            foreach (LayoutItem item in _selectedItems)
            {
                item.Left = leftValue;
            }
            _isDirty = true;
        }

        /// <summary>
        /// 对齐选中Item的右侧
        /// </summary>
        public void ArrangeItemsRight()
        {
            if (_layoutMode != LayoutMode.Edit || _selectedItems.Count < 2)
            {
                return;
            }
            // Right edges meet at the largest Right. With that Right at 100, an item 20 wide gets
            // Left 80.
            float rightValue = 0f;
            foreach (LayoutItem item in _selectedItems)
            {
                rightValue = Math.Max(item.Right, rightValue);
            }
            foreach (LayoutItem item in _selectedItems)
            {
                item.Left = rightValue - item.Width;
            }
            _isDirty = true;
        }

        /// <summary>
        /// 对齐选中Item垂直方向中心
        /// </summary>
        public void ArrangeItemsVerticalCenter()
        {
             if (_layoutMode != LayoutMode.Edit || _selectedItems.Count < 2)
            {
                return;
            }
           
            float topValue = this.paperArea.Height;
            float bottomValue = 0f;
            foreach (LayoutItem item in _selectedItems)
            {
                topValue = Math.Min(item.Top, topValue);
                bottomValue = Math.Max(item.Bottom, bottomValue);

            }
            // Centre of the span that covers all selected items. Tops from 10 and bottoms to 50
            // give 30, and an item 10 high gets Top 25.
            float verticalCenterValue = (topValue + bottomValue) / 2f;
            foreach (LayoutItem item in _selectedItems)
            {
                item.Top = verticalCenterValue - item.Height / 2f;
            }
            _isDirty = true;
        }

        /// <summary>
        /// 对齐选中Item水平方向中心
        /// </summary>
        public void ArrangeItemsHorizontalCenter()
        {
            if (_layoutMode != LayoutMode.Edit || _selectedItems.Count < 2)
            {
                return;
            }

            float leftValue = this.paperArea.Width;
            float rightValue = 0f;
            foreach (LayoutItem item in _selectedItems)
            {
                leftValue = Math.Min(item.Left, leftValue);
                rightValue = Math.Max(item.Right, rightValue);
            }
            // Centre of the combined horizontal span. Each item's Left becomes that centre minus
            // half its width.
            float horizontalCenterValue = (leftValue + rightValue) / 2f;
            foreach (LayoutItem item in _selectedItems)
            {
                item.Left = horizontalCenterValue - item.Width / 2f;
            }
            _isDirty = true;
        }

        /// <summary>
        /// 改变选中Item的先后顺序
        /// </summary>
        /// <param name="position">改变Item的方向（top，bottom，front，back）</param>
        public void ChangeItemOrder(MovingPosition position)
        {
            // Reordering does nothing outside Edit mode or with an empty selection; each ordering
            // method checks the mode again.
            if (_layoutMode != LayoutMode.Edit || _selectedItems.Count == 0)
            {
                return;
            }
            switch (position)
            {
                case MovingPosition.Foremost:
                    this.ChangeItemsOrderForemost();
                    break;
                case MovingPosition.Aftermost:
                    this.ChangeItemsOrderAftermost();
                    break;
                case MovingPosition.Front:
                    this.ChangeItemsOrderFront();
                    break;
                case MovingPosition.Back:
                    this.ChangeItemsOrderBack();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 置于顶层
        /// </summary>
        public void ChangeItemsOrderForemost()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            int count = this._selectedItems.Count;
            if (0 < count)
            {
                // Each selected shape is moved to child index 0 in turn. _items is then re-sorted
                // with SortItemsWithChildIndex, which lists higher child indexes first, so these
                // items move to the end of _items.
                foreach (LayoutItem item in this._selectedItems)
                {
                    this.paperArea.ShapeContainer.Shapes.SetChildIndex(item.Shape, 0);
                }
                this.paperArea.ShapeContainer.Refresh();
                this._items.Sort(this._comparisonItems);
                this._isDirty = true;
            }
        }

        /// <summary>
        /// 上移一层
        /// </summary>
        public void ChangeItemsOrderFront()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            int count = this._selectedItems.Count;
            if (0 < count)
            {
                // _selectedItems lists higher child indexes first, so its last element has the
                // smallest index. The target is one below that, clamped to 0, and every selected
                // shape is moved to it.
                int index = this.paperArea.ShapeContainer.Shapes.GetChildIndex(this._selectedItems[count - 1].Shape) - 1;
                if (index < 0)
                {
                    index = 0;
                }
                foreach (LayoutItem item in this._selectedItems)
                {
                    this.paperArea.ShapeContainer.Shapes.SetChildIndex(item.Shape, index);
                }
                this.paperArea.ShapeContainer.Refresh();
                this._items.Sort(this._comparisonItems);
                this._isDirty = true;
            }
        }

        /// <summary>
        /// 下移一层
        /// </summary>
        public void ChangeItemsOrderBack()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            int count = this._selectedItems.Count;
            if (0 < count)
            {
                // The first selected item has the largest child index. The target is one past it,
                // and the selection is moved there from its last element to its first.
                int index = this.paperArea.ShapeContainer.Shapes.GetChildIndex(this._selectedItems[0].Shape) + 1;
                for (int i = count - 1; 0 <= i; i--)
                {
                    this.paperArea.ShapeContainer.Shapes.SetChildIndex(this._selectedItems[i].Shape, index);
                }
                this.paperArea.ShapeContainer.Refresh();
                this._items.Sort(this._comparisonItems);
                this._isDirty = true;
            }
        }

        /// <summary>
        /// 置于底层
        /// </summary>
        public void ChangeItemsOrderAftermost()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            int count = this._selectedItems.Count;
            if (0 < count)
            {
                for (int i = count - 1; 0 <= i; i--)
                {
                    // Each selected shape, from last to first, gets int.MaxValue as its child
                    // index. _items is then re-sorted to match the new shape order.
                    this.paperArea.ShapeContainer.Shapes.SetChildIndex(this._selectedItems[i].Shape, int.MaxValue);
                }
                this.paperArea.ShapeContainer.Refresh();
                this._items.Sort(this._comparisonItems);
                this._isDirty = true;
            }
        }

        /// <summary>
        /// 设置Dirty为假
        /// </summary>
        public void AcceptChange()
        {
            // Only clears the flag; nothing is saved.
            this._isDirty = false;
        }

        /// <summary>
        /// 显示背景设定画面
        /// </summary>
        public DialogResult ShowBackgroundSettingDialog()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return DialogResult.None;
            }
            // The dialog receives this box. On OK, both the image and its template name are taken
            // from the dialog and the layout is marked dirty.
            using (BackgroundSetting frm = new BackgroundSetting(this))
            {
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    _backgroundImageName = frm.BackgroundImageName;
                    paperArea.BackgroundImage = frm.BackgroundImage;
                    _isDirty = true;
                }
                return result;
            }
        }

        /// <summary>
        /// 显示纸张设定画面
        /// </summary>
        public DialogResult ShowPaperPropertyDialog()
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return DialogResult.None;
            }
            using (PaperAreaSetting frm = new PaperAreaSetting())
            {
                // The dialog starts from the current size. On OK, the result still goes through
                // the range and item checks in SetPaperAreaSize.
                frm.PaperWidth = _paperWidth;
                frm.PaperHeight = _paperHeight;
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    SetPaperAreaSize(frm.PaperWidth, frm.PaperHeight);
                }
                return result;
            }
        }

        /// <summary>
        /// 显示Item属性设定画面
        /// </summary>
        public DialogResult ShowItemPropertyDialog()
        {
            // The property dialog opens only when exactly one item is selected.
            if (_layoutMode != LayoutMode.Edit || _selectedItems.Count != 1)
            {
                return DialogResult.None;
            }
            LayoutItem item = _selectedItems[0];
            if (item != null)
            {
                return item.ShowItemPropertyDialog();
            }
            return DialogResult.None;
        }

        /// <summary>
        /// 开始打印测试
        /// </summary>
        public void PrintTest()
        {
            if (this._layoutMode != LayoutMode.Edit)
            {
                return;
            }
            // _printType is set before CheckPrintSetting, because that check and both print
            // handlers branch on it.
            this._printType = PrintType.PrintTest;
            if (CheckPrintSetting())
            {
                DialogResult dr = printDialog.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    // The printer chosen in the dialog is copied into the document's settings and
                    // checked again before printing.
                    printDocument.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                    if (printDocument.PrinterSettings.IsValid)
                    {
                        printDocument.Print();
                    }
                    else
                    {
                        MessageBox.Show(string.Format("打印机名({0}/{1})不正确。", printDocument.PrinterSettings.PrinterName, printDialog.PrinterSettings.PrinterName), "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }
        /// <summary>
        /// 打印测试预览
        /// </summary>
        public void PrintTestP()
        {
            // Previews the test page. Unlike PrintTest, it runs in any mode.
            this._printType = PrintType.PrintTest;
            if (CheckPrintSetting())
            {
                printPreviewDialogEx.WindowState = FormWindowState.Maximized;
                printPreviewDialogEx.PrintPreviewControl.Columns = 1;
                printPreviewDialogEx.PrintPreviewControl.Rows = 1;
                printPreviewDialogEx.PrintPreviewControl.StartPage = 0;
                printPreviewDialogEx.ShowDialog();
            }
        }
        /// <summary>
        /// 开始打印
        /// </summary>
        public void Print()
        {
            if (this._layoutMode != LayoutMode.Preview)
            {
                return;
            }
            // Normal printing requires Preview mode, the mode in which the LayoutMode setter has
            // set up the print binding.
            this._printType = PrintType.Print;
            if (CheckPrintSetting())
            {
                printDocument.Print();
            }
        }

        /// <summary>
        /// 开始分配打印
        /// </summary>
        public void AllocationPrint()
        {
            if (this._layoutMode != LayoutMode.Preview)
            {
                return;
            }
            // Allocation printing places the layout several times on one sheet, in a grid of
            // AllocationNumX by AllocationNumY cells.
            this._printType = PrintType.AllocationPrint;
            if (CheckPrintSetting())
            {
                printDocument.Print();
            }
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        public void PrintPreview()
        {
            if (this._layoutMode != LayoutMode.Preview)
            {
                return;
            }
            this._printType = PrintType.PrintPreview;
            if (CheckPrintSetting())
            {
                // Opens maximized, showing one page at a time from the first page. The dialog
                // drives printDocument with PrintAction PrintToPreview.
                printPreviewDialogEx.WindowState = FormWindowState.Maximized;
                printPreviewDialogEx.PrintPreviewControl.Columns = 1;
                printPreviewDialogEx.PrintPreviewControl.Rows = 1;
                printPreviewDialogEx.PrintPreviewControl.StartPage = 0;
                printPreviewDialogEx.ShowDialog();
            }
        }

        /// <summary>
        /// 分配打印预览
        /// </summary>
        public void AllocationPrintPreview()
        {
            if (this._layoutMode != LayoutMode.Preview)
            {
                return;
            }
            this._printType = PrintType.AllocationPrintPreview;
            if (CheckPrintSetting())
            {
                printPreviewDialogEx.WindowState = FormWindowState.Maximized;
                printPreviewDialogEx.PrintPreviewControl.Columns = 1;
                printPreviewDialogEx.PrintPreviewControl.Rows = 1;
                printPreviewDialogEx.PrintPreviewControl.StartPage = 0;
                printPreviewDialogEx.ShowDialog();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 新建条形码
        /// </summary>
        /// <param name="isShowDialog">是否弹出画面</param>
        /// <returns>新建Item</returns>
        private LayoutItem NewBarcodeItem(bool isShowDialog)
        {
            // A barcode is a TextItem with ItemStyle.Barcode. Unlike plain text, it also sets
            // PicColumn, PicMargin and FixedRatio.
            TextItem newItem = new TextItem(null);
            newItem.IsNew = true;
            PointF location = GetNewItemLocation(LayoutCommon.DefaultTextItemSizeWidth, LayoutCommon.DefaultTextItemSizeHeight);
            if (isShowDialog)
            {
                using (TextItemSetting setting = new TextItemSetting())
                {
                    setting.IsNew = true;
                    setting.IsDataBinding = false;
                    setting.TextFont = newItem.Font;
                    setting.TextLocationX = location.X;
                    setting.TextLocationY = location.Y;
                    setting.ItemStyle = ItemStyle.Barcode;
                    // The suggested name uses the current counter value without consuming it.
                    setting.ItemName = ITEMNAME_FIX + _newItemID;
                    DialogResult result = setting.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Init is called only after the dialog returns OK, so a cancelled dialog
                        // returns null with the item never initialized. The item stays IsNew while
                        // its properties are copied, and SetItemChangedArgs and
                        // SetItemSelectionChangedArgs raise no events for IsNew items.
                        newItem.Init(this, true);
                        newItem.IsDataBinding = false;//绑定状态
                        newItem.Left = setting.TextLocationX;
                        newItem.Top = setting.TextLocationY;
                        newItem.Width = setting.TextWidth;
                        newItem.Height = setting.TextHeight;
                        newItem.LineSpace = setting.LineSpace;
                        newItem.CharacterSpace = setting.CharacterSpace;
                        newItem.CharacterCount = setting.CharacterCount;
                        newItem.Font = setting.TextFont;
                        newItem.Wrap = setting.Wrap;
                        newItem.TextColor = setting.TextColor;
                        newItem.TextAlign = setting.TextAlign;
                        newItem.TextAlignVertical = setting.TextAlignVertical;
                        newItem.DisplayValue = setting.TextPreview;
                        newItem.ItemStyle = setting.ItemStyle;
                        newItem.TextItemName = setting.ItemName;
                        newItem.Format = setting.TextFormat;
                        newItem.Culture = setting.Culture;
                        newItem.DefaultValue = setting.DefaultValue;
                        newItem.IsNew = false;
                        newItem.PicColumn = true;
                        newItem.PicMargin=setting.chkM.Checked;
                        newItem.FixedRatio = setting.chkFixedRatio.Checked;
                        newItem.SetDrawProperty();
                        return newItem;
                    }
                    return null;
                }
            }
            // Without a dialog, the barcode is placed at the default location with margin and
            // fixed ratio turned on.
            newItem.Init(this, true);
            newItem.Left = location.X;
            newItem.Top = location.Y;
            newItem.IsNew = false;
            newItem.ItemStyle = ItemStyle.Barcode;
            newItem.PicColumn = true;
            newItem.PicMargin = true;
            newItem.FixedRatio = true;
            newItem.SetDrawProperty();
            return newItem;
        }
        
        /// <summary>
        /// 新建文字Item
        /// </summary>
        /// <param name="isShowDialog">是否弹出画面</param>
        /// <returns>新建
        /// Item</returns>
        private LayoutItem NewTextItem(bool isShowDialog)
        {
            TextItem newItem = new TextItem(null);
            newItem.IsNew = true;
            // New text items are placed by GetNewItemLocation: the default spot, moved into the
            // visible part of the paper.
            PointF location = GetNewItemLocation(LayoutCommon.DefaultTextItemSizeWidth, LayoutCommon.DefaultTextItemSizeHeight);
            if (isShowDialog)
            {
                using (TextItemSetting setting = new TextItemSetting())
                {
                    setting.IsNew = true;
                    setting.IsDataBinding = false;
                    setting.TextFont = newItem.Font;
                    setting.TextLocationX = location.X;
                    setting.TextLocationY = location.Y;
                    setting.ItemStyle = ItemStyle.Other;
                    setting.ItemName =ITEMNAME_FIX+ _newItemID;
                    DialogResult result = setting.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        newItem.Init(this, true);
                        newItem.IsDataBinding = false;//绑定状态
                        newItem.Left = setting.TextLocationX;
                        newItem.Top = setting.TextLocationY;
                        newItem.Width = setting.TextWidth;
                        newItem.Height = setting.TextHeight;
                        newItem.LineSpace = setting.LineSpace;
                        newItem.CharacterSpace = setting.CharacterSpace;
                        newItem.CharacterCount = setting.CharacterCount;
                        newItem.Font = setting.TextFont;
                        newItem.Wrap = setting.Wrap;
                        newItem.TextColor = setting.TextColor;
                        newItem.TextAlign = setting.TextAlign;
                        newItem.TextAlignVertical = setting.TextAlignVertical;
                        newItem.DisplayValue = setting.TextPreview;
                        newItem.ItemStyle = setting.ItemStyle;
                        newItem.TextItemName = setting.ItemName;
                        newItem.Format = setting.TextFormat;
                        newItem.Culture = setting.Culture;
                        newItem.DefaultValue = setting.DefaultValue;
                        newItem.IsNew = false;
                        newItem.SetDrawProperty();
                        return newItem;
                    }
                    return null;
                }
            }
            else
            {
                newItem.Init(this, true);
                newItem.Left = location.X;
                newItem.Top = location.Y;
                newItem.IsNew = false;
                newItem.SetDrawProperty();
                return newItem;
            }
        }

        /// <summary>
        /// 新建图片Item
        /// </summary>
        /// <param name="isShowDialog">是否弹出画面</param>
        /// <returns>新建Item</returns>
        private LayoutItem NewImageItem(bool isShowDialog)
        {
            ImageItem newItem = new ImageItem(null);
            newItem.IsNew = true;
            // A file must be chosen first; cancelling the file dialog returns null before anything
            // else happens.
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
                DialogResult result;
                // Files above the size limit trigger a prompt. Yes abandons the item; No carries
                // on with the large file.
                if (LayoutConsts.FILE_DIALOG_IMAGE_MAX_SIZE < fileInfo.Length)
                {
                    result = MessageBox.Show("图片太大，影响显示和打印速度，请准备200KByte以下的图片。", "LayoutBox", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        return null;
                    }
                }
                Image image = null;
                float width = 50f, height = 50f;
                if (0 < fileInfo.Length)
                {
                    Stream sr = null;

                    try
                    {
                        // The file is opened with broad sharing. The image is saved into a
                        // MemoryStream and reloaded from it, so the final Image no longer depends
                        // on the file stream that the finally block closes.
                        sr = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete);
                        image = Image.FromStream(sr);
                        MemoryStream imageStream = new MemoryStream();
                        image.Save(imageStream, image.RawFormat);
                        image.Dispose();
                        image = Image.FromStream(imageStream);
                    }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Dispose();
                        }
                    }
                    // The pixel size is converted to millimetres using the zoom and the image's
                    // own resolution.
                    width = LayoutCommon.PixelToMillimeter(image.Width, _zoom, image.HorizontalResolution);
                    height = LayoutCommon.PixelToMillimeter(image.Height, _zoom, image.VerticalResolution);
                }
                else
                {
                    // Empty files are rejected with a message.
                    MessageBox.Show("不能设置大小为0的图片。", "LayoutBox", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return null;
                }
                PointF location = GetNewItemLocation(width, height);
                if (isShowDialog)
                {
                    using (ImageItemSetting setting = new ImageItemSetting())
                    {
                        setting.ImageLocationX = location.X;
                        setting.ImageLocationY = location.Y;
                        setting.ImageWidth = width;
                        setting.ImageHeight = height;
                        result = setting.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            newItem.Init(this, true);
                            newItem.Width = setting.ImageWidth;
                            newItem.Height = setting.ImageHeight;
                            newItem.Left = setting.ImageLocationX;
                            newItem.Top = setting.ImageLocationY;
                            newItem.SideRatioFixed = setting.SideRatioFixed;
                            newItem.Image = image;
                            newItem.FileName = openFileDialog.FileName;
                            newItem.IsNew = false;
                            newItem.SetDrawProperty();
                            return newItem;
                        }
                        else
                        {
                            // A cancelled property dialog disposes the loaded image and returns
                            // null.
                            if (image != null)
                            {
                                image.Dispose();
                            }
                            return null;
                        }
                    }
                }
                else
                {
                    // Without a dialog, width and height are clamped between ITEM_SIZE_MIN and
                    // their maximums, and the aspect ratio is locked.
                    if (width < LayoutConsts.ITEM_SIZE_MIN)
                    {
                        width = LayoutConsts.ITEM_SIZE_MIN;
                    }
                    else if (LayoutConsts.ITEM_SIZE_WIDTH_MAX < width)
                    {
                        width = LayoutConsts.ITEM_SIZE_WIDTH_MAX;
                    }
                    if (height < LayoutConsts.ITEM_SIZE_MIN)
                    {
                        height = LayoutConsts.ITEM_SIZE_MIN;
                    }
                    else if (LayoutConsts.ITEM_SIZE_HEIGHT_MAX < height)
                    {
                        height = LayoutConsts.ITEM_SIZE_HEIGHT_MAX;
                    }
                    newItem.Init(this, true);
                    newItem.Left = location.X;
                    newItem.Top = location.Y;
                    newItem.Width = width;
                    newItem.Height = height;
                    newItem.Image = image;
                    newItem.FileName = openFileDialog.FileName;
                    newItem.SideRatioFixed = true;
                    newItem.IsNew = false;
                    newItem.SetDrawProperty();
                    return newItem;
                }
            }
            return null;
        }

        /// <summary>
        /// 新建矩形Item
        /// </summary>
        /// <param name="isShowDialog">是否弹出画面</param>
        /// <returns>新建Item</returns>
        private LayoutItem NewRectangleItem(bool isShowDialog)
        {
            RectangleItem newItem = new RectangleItem(null);
            newItem.IsNew = true;
            // Shapes start at the default shape size, and the dialog is filled from the new item's
            // own default colors, line width and transparency.
            PointF location = GetNewItemLocation(LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_WIDTH, LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_HEIGHT);
            if (isShowDialog)
            {
                using (GraphicsItemSetting setting = new GraphicsItemSetting())
                {
                    setting.ShapeLocationX = location.X;
                    setting.ShapeLocationY = location.Y;
                    setting.ShapeWidth = newItem.Width;
                    setting.ShapeHeight = newItem.Height;
                    setting.LineColor = newItem.LineColor;
                    setting.FillColor = newItem.FillColor;
                    setting.LineWidth = newItem.LineWidth;
                    setting.Transparent = newItem.Transparent;//绑定透明
                    DialogResult result = setting.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        newItem.Init(this, true);
                        newItem.Left = setting.ShapeLocationX;
                        newItem.Top = setting.ShapeLocationY;
                        newItem.Width = setting.ShapeWidth;
                        newItem.Height = setting.ShapeHeight;
                        newItem.LineColor = setting.LineColor;
                        newItem.FillColor = setting.FillColor;
                        newItem.LineWidth = setting.LineWidth;
                        newItem.Transparent = setting.Transparent;
                        newItem.IsNew = false;
                        newItem.SetDrawProperty();
                        return newItem;
                    }
                    return null;
                }
            }
            else
            {
                newItem.Init(this, true);
                newItem.Left = location.X;
                newItem.Top = location.Y;
                newItem.IsNew = false;
                newItem.SetDrawProperty();
                return newItem;
            }
        }

        /// <summary>
        /// 新建椭圆Item
        /// </summary>
        /// <param name="isShowDialog">是否弹出画面</param>
        /// <returns>新建Item</returns>
        private LayoutItem NewEllipseItem(bool isShowDialog)
        {
            EllipseItem newItem = new EllipseItem(null);
            newItem.IsNew = true;
            // Same flow as NewRectangleItem with an ellipse; only OK in the dialog initializes the
            // item.
            PointF location = GetNewItemLocation(LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_WIDTH, LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_HEIGHT);
            if (isShowDialog)
            {
                using (GraphicsItemSetting setting = new GraphicsItemSetting())
                {
                    setting.ShapeLocationX = location.X;
                    setting.ShapeLocationY = location.Y;
                    setting.ShapeWidth = newItem.Width;
                    setting.ShapeHeight = newItem.Height;
                    setting.LineColor = newItem.LineColor;
                    setting.FillColor = newItem.FillColor;
                    setting.LineWidth = newItem.LineWidth;
                    setting.Transparent = newItem.Transparent;//绑定透明
                    DialogResult result = setting.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        newItem.Init(this, true);
                        newItem.Left = setting.ShapeLocationX;
                        newItem.Top = setting.ShapeLocationY;
                        newItem.Width = setting.ShapeWidth;
                        newItem.Height = setting.ShapeHeight;
                        newItem.LineColor = setting.LineColor;
                        newItem.FillColor = setting.FillColor;
                        newItem.LineWidth = setting.LineWidth;
                        newItem.Transparent = setting.Transparent;
                        newItem.IsNew = false;
                        newItem.SetDrawProperty();
                        return newItem;
                    }
                    return null;
                }
            }
            newItem.Init(this, true);
            newItem.Left = location.X;
            newItem.Top = location.Y;
            newItem.IsNew = false;
            newItem.SetDrawProperty();
            return newItem;
        }
        /// <summary>
        /// 新建表格Item
        /// </summary>
        /// <param name="isShowDialog">是否弹出画面</param>
        /// <returns>新建Item</returns>
        private LayoutItem NewGridItem(bool isShowDialog)
        {
            GridItem newItem = new GridItem(null);
            newItem.IsNew = true;
            PointF location = GetNewItemLocation(LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_WIDTH, LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_HEIGHT);
            if (isShowDialog)
            {
                using (GridItemSetting setting = new GridItemSetting())
                {
                    setting.ShapeLocationX = location.X;
                    setting.ShapeLocationY = location.Y;
                    setting.ShapeWidth = newItem.Width;
                    setting.ShapeHeight = newItem.Height;
                    setting.LineColor = newItem.LineColor;
                    setting.FillColor = newItem.FillColor;
                    setting.LineWidth = newItem.LineWidth;
                    setting.Transparent = newItem.Transparent;//绑定透明
                    setting.TitleVisible = newItem.TitleVisible;
                    setting.AlwaysTitleVisible = newItem.AlwaysTitleVisible;
                    setting.RowsHeight = newItem.RowsHeight;
                    setting.RowsCount = newItem.DisplayRowCount;
                    // The dialog edits a copy of the columns. Only if it reports a change is that
                    // copy attached to the new grid and assigned to it.
                    setting.Columns = newItem.Columns.CopyTo();
                    DialogResult result = setting.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        newItem.Init(this, true);
                        newItem.Left = setting.ShapeLocationX;
                        newItem.Top = setting.ShapeLocationY;
                        newItem.Width = setting.ShapeWidth;
                        newItem.Height = setting.ShapeHeight;
                        newItem.LineColor = setting.LineColor;
                        newItem.FillColor = setting.FillColor;
                        newItem.LineWidth = setting.LineWidth;
                        newItem.Transparent = setting.Transparent;
                        newItem.TitleVisible = setting.TitleVisible;
                        newItem.AlwaysTitleVisible = setting.AlwaysTitleVisible;
                        newItem.DisplayRowCount = setting.RowsCount;
                        newItem.RowsHeight = setting.RowsHeight;
                        if (setting.ColumnsChanged)
                        {
                            setting.Columns.GridItem = newItem;
                            newItem.Columns = setting.Columns;
                        }
                        newItem.IsNew = false;
                        newItem.SetDrawProperty();
                        return newItem;
                    }
                    return null;
                }
            }
            else
            {
                newItem.Init(this, true);
                newItem.Left = location.X;
                newItem.Top = location.Y;
                newItem.IsNew = false;
                newItem.SetDrawProperty();
                return newItem;
            }
        }

        /// <summary>
        /// 新建多页页码Item
        /// </summary>
        /// <param name="isShowDialog">是否弹出画面</param>
        /// <returns>新建Item</returns>
        private LayoutItem NewPageNumItem(bool isShowDialog)
        {
            // Page number item. Its dialog covers position, size, alignment, color, format and
            // font, and no data binding.
            PageNumItem newItem = new PageNumItem(null);
            newItem.IsNew = true;
            PointF location = GetNewItemLocation(50.0f, 50.0f);
            if (isShowDialog)
            {
                using (PageNumItemSetting setting = new PageNumItemSetting())
                {
                    setting.TextLocationX = location.X;
                    setting.TextLocationY = location.Y;
                    setting.TextWidth = newItem.Width;
                    setting.TextHeight = newItem.Height;
                    setting.TextAlign = newItem.TextAlign;
                    setting.TextAlignVertical = newItem.TextAlignVertical;
                    setting.TextColor = newItem.TextColor;
                    setting.TextFormat = newItem.Format;
                    setting.TextFont = newItem.Font;
                    DialogResult result = setting.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        newItem.Init(this, true);
                        newItem.Left = setting.TextLocationX;
                        newItem.Top = setting.TextLocationY;
                        newItem.Width = setting.TextWidth;
                        newItem.Height = setting.TextHeight;
                        newItem.Font = setting.TextFont;
                        newItem.TextAlign = setting.TextAlign;
                        newItem.TextAlignVertical = setting.TextAlignVertical;
                        newItem.TextColor = setting.TextColor;
                        newItem.Format = setting.TextFormat;
                        newItem.IsNew = false;
                        newItem.SetDrawProperty();
                        return newItem;
                    }
                    return null;
                }
            }
            else
            {
                newItem.Init(this, true);
                newItem.Left = location.X;
                newItem.Top = location.Y;
                newItem.IsNew = false;
                newItem.SetDrawProperty();
                return newItem;
            }
        }

        /// <summary>
        /// 新建多页总数Item
        /// </summary>
        /// <param name="isShowDialog">是否弹出画面</param>
        /// <returns>新建Item</returns>
        private LayoutItem NewTotalTextItem(bool isShowDialog)
        {
            // Total-text item. It adds the NotTotal settings that DrawTotalTextItem uses on every
            // page except the last.
            TotalTextItem newItem = new TotalTextItem(null);
            newItem.IsNew = true;
            PointF location = GetNewItemLocation(LayoutCommon.DefaultTextItemSizeWidth, LayoutCommon.DefaultTextItemSizeHeight);
            if (isShowDialog)
            {
                using (TotalTextItemSetting setting = new TotalTextItemSetting())
                {
                    setting.IsNew = true;
                    setting.IsDataBinding = false;
                    setting.TextFont = newItem.Font;
                    setting.TextLocationX = location.X;
                    setting.TextLocationY = location.Y;
                    setting.ItemStyle = ItemStyle.Other;
                    setting.ItemName = ITEMNAME_FIX + _newItemID;
                    setting.NotTotalFont = newItem.NotTotalFont;
                    setting.NotTotalColor = newItem.NotTotalColor;
                    setting.NotTotalValue = newItem.NotTotalValue;
                    setting.NotTotalAlign = newItem.NotTotalAlign;
                    setting.NotTotalAlignVertical = newItem.NotTotalAlignVertical;
                    DialogResult result = setting.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        newItem.Init(this, true);
                        newItem.IsDataBinding = false;//绑定状态
                        newItem.Left = setting.TextLocationX;
                        newItem.Top = setting.TextLocationY;
                        newItem.Width = setting.TextWidth;
                        newItem.Height = setting.TextHeight;
                        newItem.LineSpace = setting.LineSpace;
                        newItem.CharacterSpace = setting.CharacterSpace;
                        newItem.CharacterCount = setting.CharacterCount;
                        newItem.Font = setting.TextFont;
                        newItem.Wrap = setting.Wrap;
                        newItem.TextColor = setting.TextColor;
                        newItem.TextAlign = setting.TextAlign;
                        newItem.TextAlignVertical = setting.TextAlignVertical;
                        newItem.DisplayValue = setting.TextPreview;
                        newItem.ItemStyle = setting.ItemStyle;
                        newItem.TextItemName = setting.ItemName;
                        newItem.Format = setting.TextFormat;
                        newItem.Culture = setting.Culture;
                        newItem.DefaultValue = setting.DefaultValue;
                        newItem.NotTotalFont = setting.NotTotalFont;
                        newItem.NotTotalColor = setting.NotTotalColor;
                        newItem.NotTotalValue = setting.NotTotalValue;
                        newItem.NotTotalAlign = setting.NotTotalAlign;
                        newItem.NotTotalAlignVertical = setting.NotTotalAlignVertical;
                        newItem.IsNew = false;
                        newItem.SetDrawProperty();
                        return newItem;
                    }
                    return null;
                }
            }
            else
            {
                newItem.Init(this, true);
                newItem.Left = location.X;
                newItem.Top = location.Y;
                newItem.IsNew = false;
                newItem.SetDrawProperty();
                return newItem;
            }
        }
        
        /// <summary>
        /// 初始化布局板
        /// </summary>
        private void ClearLayoutBox()
        {
            // Same teardown as ReadLayout, then everything returns to defaults: IDs from 1, 210 x
            // 297 mm paper, no background, print-area frame on, background printing off.
            if (Clipboard.ContainsData(_clipboardFormat.Name))
            {
                CopyToClipboard(_clipboardFormat.Name, null);
            }
            _clipboardFormat = DataFormats.GetFormat(typeof(LayoutItem).FullName + "{" + Guid.NewGuid().ToString() + "}");
            _lastItemRF = RectangleF.Empty;
            _mouseRect = Rectangle.Empty;
            SetDirty(false);
            _selectedItems.Clear();
            foreach (LayoutItem item in _items)
            {
                if (item.Frame != null)
                {
                    item.Frame.Dispose();
                    item.Frame = null;
                }
                item.Selected = false;
                item.Dispose();
            }
            _items.Clear();
            OneGridItem = null;
            _updateCount = 0;
            _newItemID = 1;
            _paperHeight = 297;
            _paperWidth = 210;
            _backgroundImageName = string.Empty;
            paperArea.BackgroundImage = null;
            _isPrintAreaVisible = true;
            _isPrintBackground = false;
            if (_zoomType != ZoomType.Whole)
            {
                ChangePaperSize();
            }
            else
            {
                InitializeZoom();
            }
        }

        /// <summary>
        /// 初始化LayoutBox控件
        /// </summary>
        private void InitializeLayoutBox()
        {
            openFileDialog.Filter = LayoutConsts.FILE_DIALOG_IMAGE_FILTER;
            openFileDialog.FilterIndex = 6;
            // The image dialog starts in the user's Pictures folder, or on the desktop if that
            // folder does not exist.
            string mediaPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            if (Directory.Exists(mediaPath))
            {
                openFileDialog.InitialDirectory = mediaPath;
            }
            else
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            // The comparison used to keep both _items and _selectedItems in shape order.
            _comparisonItems = new Comparison<LayoutItem>(SortItemsWithChildIndex);
            // The Guid gives each box, and each layout loaded into it, its own clipboard format
            // name.
            _clipboardFormat = DataFormats.GetFormat(typeof(LayoutItem).FullName + "{" + Guid.NewGuid().ToString() + "}");
            // Paste is enabled here; contextMenu_Opening then sets its real state each time the
            // menu opens.
            tsmiPaste.Enabled = true;
            _lastItemRF = RectangleF.Empty;
            _mouseRect = Rectangle.Empty;
            _updateCount = 0;
            _newItemID = 1;
            _dataMember = string.Empty;
            _printDataMember = string.Empty;
            _layoutMode = LayoutMode.Display;
            _paperHeight = 297;
            _paperWidth = 210;
            _zoom = 100;
            _backgroundImageName = string.Empty;
            _isDirty = false;
            _isPrintAreaVisible = true;
            _isPrintBackground = false;
            _selectedItems = new List<LayoutItem>();
            _items = new List<LayoutItem>();
            // ZoomType is written to the field, so the setter's refit and ZoomChanged do not run
            // during construction. ChangePaperSize and InitItemZoom then size the paper and the
            // item limits for 100%.
            _zoomType = ZoomType.Specify;
            ChangePaperSize();
            InitItemZoom();
        }

        /// <summary>
        /// 返回添加Item的坐标
        /// </summary>
        /// <param name="itemWidth">须要添加Item的宽度</param>
        /// <param name="itemHeight">须要添加Item的高度</param>
        /// <returns>须要添加Item的位置坐标</returns>
        private PointF GetNewItemLocation(float itemWidth, float itemHeight)
        {
            // Starts from the default offset and adds any part of the paper that is scrolled out
            // of view. If the paper's Left is -120 px, X grows by those 120 px converted to
            // millimetres at the current zoom, so the new item appears in view.
            PointF offset = new PointF(LayoutConsts.ITEM_LOCATION_DEF, LayoutConsts.ITEM_LOCATION_DEF);
            if (paperArea.Left < 0)
            {
                offset.X += LayoutCommon.PixelToMillimeter(Math.Abs(paperArea.Left), _zoom);
            }
            if (paperArea.Top < 0)
            {
                offset.Y += LayoutCommon.PixelToMillimeter(Math.Abs(paperArea.Top), _zoom);
            }
            return offset;
        }

        /// <summary>
        /// 复制到剪贴板
        /// </summary>
        /// <param name="format">剪贴板格式</param>
        /// <param name="items">保存的LayoutItem</param>
        private void CopyToClipboard(string format, object items)
        {
            DataObject dataObject = new DataObject();
            // With autoConvert false, the data is stored only under this format. With copy false,
            // SetDataObject does not keep it on the clipboard after the application exits.
            dataObject.SetData(format, false, items);
            Clipboard.SetDataObject(dataObject, false);
        }

        /// <summary>
        /// 返回剪贴板内的Item
        /// </summary>
        /// <param name="format">剪贴板格式</param>
        /// <returns>剪贴板内的Item</returns>
        private object GetFromClipboard(string format)
        {
            // Returns null when nothing is stored under the format.
            if (Clipboard.ContainsData(format))
            {
                return Clipboard.GetData(format);
            }
            return null;
        }

        /// <summary>
        /// 设置背景纸面的大小
        /// </summary>
        /// <param name="paperWidth">纸张宽度</param>
        /// <param name="paperHeight">纸张高度</param>
        public void SetPaperAreaSize(float paperWidth, float paperHeight)
        {
            // Width and height must lie between PAPER_SIZE_MIN and PAPER_SIZE_MAX; values outside
            // that range are dropped without a message.
            if (paperWidth < LayoutConsts.PAPER_SIZE_MIN || LayoutConsts.PAPER_SIZE_MAX < paperWidth)
            {
                return;
            }
            if (paperHeight < LayoutConsts.PAPER_SIZE_MIN || LayoutConsts.PAPER_SIZE_MAX < paperHeight)
            {
                return;
            }
            if (_paperHeight != paperHeight || _paperWidth != paperWidth)
            {
                // Shrinking is refused if any item would reach past the new edge. A width of 100
                // with an item at Left 90 and Width 20 gives 110 > 100, so a message is shown and
                // nothing changes.
                foreach (LayoutItem item in _items)
                {
                    if (paperHeight < item.Top + item.Height || paperWidth < item.Left + item.Width)
                    {
                        MessageBox.Show("在纸张范围外有Item，请设置纸张大小包含所有Item", "LayoutBox", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                _paperHeight = paperHeight;
                _paperWidth = paperWidth;
                if (_zoomType != ZoomType.Whole)
                {
                    ChangePaperSize();
                }
                else
                {
                    InitializeZoom();
                }
                // After a change the event is raised and the layout is marked dirty; an equal size
                // does nothing.
                if (PaperSizeChanged != null)
                {
                    PaperSizeChanged(this, EventArgs.Empty);
                }
                _isDirty = true;
            }
        }

        /// <summary>
        /// 重新设定Item的大小
        /// </summary>
        private void ZoomAllItems()
        {
            // The pixel limits are refreshed first, then each item's shape is placed and sized
            // again from its stored values at the new zoom.
            InitItemZoom();
            if (0 < _items.Count)
            {
                foreach (LayoutItem item in _items)
                {
                    item.ResetShapeLocationAndSize(false);
                    item.SetDrawProperty();
                }
            }
        }

        /// <summary>
        /// 初始化缩放比例
        /// </summary>
        private void InitializeZoom()
        {
            // Fit-to-window zoom. The page size in pixels is compared with the control minus two
            // margins on each axis, and the smaller percentage, truncated, is used: 80.7 for
            // height and 65.3 for width give 65.
            int height = LayoutCommon.MillimeterToPixel(_paperHeight);
            int width = LayoutCommon.MillimeterToPixel(_paperWidth);
            int clientHeight = this.Height - LayoutConsts.LAYOUT_MARGIN - LayoutConsts.LAYOUT_MARGIN;
            int clientWidth = this.Width - LayoutConsts.LAYOUT_MARGIN - LayoutConsts.LAYOUT_MARGIN;
            double heightZoom = 100.0 * clientHeight / height;
            double widthZoom = 100.0 * clientWidth / width;
            int zoomValue = Convert.ToInt32(Math.Truncate(Math.Min(heightZoom, widthZoom)));
            // A control smaller than its two margins gives a negative value, which is clamped to
            // 0.
            if (zoomValue < 0)
            {
                _zoom = 0;
            }
            else
            {
                _zoom = zoomValue;
            }
            ChangePaperSize();
            ZoomAllItems();
        }

        /// <summary>
        /// 改变纸张的大小
        /// </summary>
        private void ChangePaperSize()
        {
            // The paper size in millimetres becomes pixels at _zoom before the paper is
            // repositioned.
            int width = LayoutCommon.MillimeterToPixel(_paperWidth, _zoom);
            int height = LayoutCommon.MillimeterToPixel(_paperHeight, _zoom);
            paperArea.Size = new Size(width, height);
            AdjustPaperArea();
        }

        /// <summary>
        /// 初始化Item的大小
        /// </summary>
        private void InitItemZoom()
        {
            // Limits that DragHandler uses, converted to pixels at the current zoom. They must be
            // recomputed after every zoom change, which ZoomAllItems does.
            this._maxItemLeft = LayoutCommon.MillimeterToPixel(LayoutConsts.ITEM_LOCATION_MAX, _zoom);
            this._maxItemTop = LayoutCommon.MillimeterToPixel(LayoutConsts.ITEM_LOCATION_MAX, _zoom);
            this._maxItemWidth = LayoutCommon.MillimeterToPixel(LayoutConsts.ITEM_SIZE_WIDTH_MAX, _zoom);
            this._maxItemHeight = LayoutCommon.MillimeterToPixel(LayoutConsts.ITEM_SIZE_HEIGHT_MAX, _zoom);
            this._minItemWidth = LayoutCommon.MillimeterToPixel(LayoutConsts.ITEM_SIZE_MIN, _zoom);
            this._minItemHeight = LayoutCommon.MillimeterToPixel(LayoutConsts.ITEM_SIZE_MIN, _zoom);
        }

        /// <summary>
        /// 调整纸面
        /// </summary>
        private void AdjustPaperArea()
        {
            int top = AdjustPaperAreaTop();
            int left = AdjustPaperAreaLeft();
            paperArea.Location = new Point(left, top);
            // The corner label follows the paper, so paperBox's scroll area reaches the paper's
            // bottom-right.
            lblRightBottomPoint.Location = new Point(paperArea.Right, paperArea.Bottom);
        }

        /// <summary>
        /// 调整纸面－Top
        /// </summary>
        private int AdjustPaperAreaTop()
        {
            // Space left after the paper and two margins. If positive, the paper is centred in it;
            // otherwise it sits one margin from the top. With client 1000, paper 800 and margin 4,
            // the leftover is 192, so Top is the anchor + 4 + 96.
            int top = paperBox.ClientSize.Height - paperArea.Height - LayoutConsts.LAYOUT_MARGIN - LayoutConsts.LAYOUT_MARGIN;
            if (0 < top)
            {
                return lblLeftTopPoint.Top + LayoutConsts.LAYOUT_MARGIN + (top / 2);
            }
            else
            {
                return lblLeftTopPoint.Top + LayoutConsts.LAYOUT_MARGIN;
            }
        }

        /// <summary>
        /// 调整纸面－Left
        /// </summary>
        private int AdjustPaperAreaLeft()
        {
            // Horizontal counterpart of AdjustPaperAreaTop: centred when there is room, otherwise
            // one margin from the anchor's Left.
            int left = paperBox.ClientSize.Width - paperArea.Width - LayoutConsts.LAYOUT_MARGIN - LayoutConsts.LAYOUT_MARGIN;
            if (0 < left)
            {
                return lblLeftTopPoint.Left + LayoutConsts.LAYOUT_MARGIN + (left / 2);
            }
            else
            {
                return lblLeftTopPoint.Left + LayoutConsts.LAYOUT_MARGIN;
            }
        }

        /// <summary>
        /// 设置Dirty状态
        /// </summary>
        /// <param name="value">设置的值</param>
        private void SetDirty(bool value)
        {
            // The single dirty setter, used by ReadLayout, ClearLayoutBox and the Dirty property;
            // many other methods write _isDirty directly.
            _isDirty = value;
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning the current display location keeps the scroll position unchanged when a
            // child control gets focus, instead of scrolling that control into view.
            return DisplayRectangle.Location;
        }

        /// <summary>
        /// Items排序比较器
        /// </summary>
        /// <param name="itemX">目标Item</param>
        /// <param name="itemY">比较Item</param>
        /// <returns>排列顺序</returns>
        private int SortItemsWithChildIndex(LayoutItem itemX, LayoutItem itemY)
        {
            try
            {
                // Orders items by their shape's child index, highest first. Indexes 2 and 5 give 5
                // - 2 = 3, so the item at index 5 sorts before the other. Any exception during the
                // lookup counts as equal.
                int indexX = paperArea.ShapeContainer.Shapes.GetChildIndex(itemX.Shape);
                int indexY = paperArea.ShapeContainer.Shapes.GetChildIndex(itemY.Shape);
                return indexY - indexX;
            }
            catch
            {
                return 0;
            }
        }

        private void ResizeToRectangle(Point p)
        {
            // XOR drawing: drawing the new rectangle and then the old one a second time erases the
            // old frame and leaves the new one. On the first call the old rectangle has zero size.
            Rectangle oldRect = _mouseRect;
            this._mouseRect.Width = p.X - _mouseRect.Left;
            this._mouseRect.Height = p.Y - _mouseRect.Top;
            DrawReversibleFrame(_mouseRect);
            DrawReversibleFrame(oldRect);
        }

        internal void DrawReversibleFrame(Rectangle rect)
        {
            // The rectangle is given in paper coordinates and converted to screen coordinates.
            // ControlPaint.DrawReversibleFrame inverts screen pixels, so drawing the same
            // rectangle twice removes it.
            ControlPaint.DrawReversibleFrame(paperArea.RectangleToScreen(rect), Color.Black, FrameStyle.Dashed);
        }

        /// <summary>
        /// 选择Item后，处理ToolStripMenuItem的Enable
        /// </summary>
        private void SetTSMIOnSelectionChanged()
        {
            // Cut, copy, delete and order depend on whether anything is selected; Properties needs
            // exactly one item and Arrange two or more.
            if (0 < _selectedItems.Count)
            {
                tsmiCut.Enabled = true;
                tsmiCopy.Enabled = true;
                tsmiDelete.Enabled = true;
                tsmiOrder.Enabled = true;
                if (_selectedItems.Count == 1)
                {
                    tsmiProperties.Enabled = true;
                    tsmiArrange.Enabled = false;
                }
                else
                {
                    tsmiProperties.Enabled = false;
                    tsmiArrange.Enabled = true;
                }
            }
            else
            {
                tsmiCut.Enabled = false;
                tsmiCopy.Enabled = false;
                tsmiDelete.Enabled = false;
                tsmiProperties.Enabled = false;
                tsmiArrange.Enabled = false;
                tsmiOrder.Enabled = false;
            }
        }

        private void ResizeToRectangle(Point p, int index)
        {
            Rectangle movedRect = _moveRectangles[index];
            // With Shift held, the move follows only the axis with the larger mouse travel. Moving
            // 30 px right and 5 px down shifts the ghost 30 px right and keeps its original Y. The
            // size never changes.
            if (_isShiftDown)
            {
                if (Math.Abs(p.X - _startX) < Math.Abs(p.Y - _startY))
                {
                    movedRect.X = _downRectangles[index].Left;
                    movedRect.Y = _downRectangles[index].Top + (p.Y - _startY);
                }
                else
                {
                    movedRect.X = _downRectangles[index].Left + (p.X - _startX);
                    movedRect.Y = _downRectangles[index].Top;
                }
                movedRect.Width = _downRectangles[index].Width;
                movedRect.Height = _downRectangles[index].Height;
            }
            else if (_isCtrlDown)
            {
                // Ctrl and no modifier both move by the full mouse offset from the press point.
                movedRect.X = _downRectangles[index].Left + (p.X - _startX);
                movedRect.Y = _downRectangles[index].Top + (p.Y - _startY);
                movedRect.Width = _downRectangles[index].Width;
                movedRect.Height = _downRectangles[index].Height;
            }
            else
            {
                movedRect.X = _downRectangles[index].Left + (p.X - _startX);
                movedRect.Y = _downRectangles[index].Top + (p.Y - _startY);
                movedRect.Width = _downRectangles[index].Width;
                movedRect.Height = _downRectangles[index].Height;
            }
            // The old ghost is erased and the new one drawn through the lock-aware overload, then
            // stored for the next move.
            DrawReversibleFrame(_selectedItems[index].ItemLockType, _moveRectangles[index], movedRect);
            this._moveRectangles[index] = movedRect;
        }

        private void DrawReversibleFrame(ItemLock itemLock, Rectangle? rectOriginal, Rectangle? rectCurrent)
        {
            // Items locked in both location and size get no ghost frame.
            if (itemLock == ItemLock.LockLocationAndSize)
            {
                return;
            }
            if (rectCurrent.HasValue)
            {
                Rectangle rect = rectCurrent.Value;
                // The frame is drawn one pixel larger than the bounds on the right and bottom.
                rect.Width += 1;
                rect.Height += 1;
                DrawReversibleFrame(rect);
            }
            // The previous frame is erased only once the mouse has moved, since no ghost exists
            // before that.
            if (rectOriginal.HasValue && _isMouseMove)
            {
                Rectangle rect = rectOriginal.Value;
                rect.Width += 1;
                rect.Height += 1;
                DrawReversibleFrame(rect);
            }
        }

        private void DragHandler(LayoutItem item, Rectangle rect)
        {
            // Items locked in both location and size are never moved by a drag.
            if (item.ItemLockType == ItemLock.LockLocationAndSize)
            {
                return;
            }
            int newtop = 0;
            int newleft = 0;
            int newwidth = 0;
            int newheight = 0;
            // A negative width means the rectangle extends to the left, so Right is the real left
            // edge: Left 50 and Width -20 give left 30 and width 20. Heights are handled the same
            // way.
            if (rect.Width < 0)
            {
                newleft = rect.Right;
                newwidth += -rect.Width;
            }
            else
            {
                newleft = rect.Left;
                newwidth = rect.Width;
            }
            if (rect.Height < 0)
            {
                newtop = rect.Bottom;
                newheight += -rect.Height;
            }
            else
            {
                newtop = rect.Top;
                newheight = rect.Height;
            }
            // The whole move is dropped if the new box goes past the pixel limits from
            // InitItemZoom or starts outside the paper; the item then stays where it was.
            if (//リサイズ後のサイズが限界値を超えた場合は処理を行わない
                newleft < 0 || _maxItemLeft < newleft ||
                newtop < 0 || _maxItemTop < newtop ||
                newwidth < _minItemWidth || _maxItemWidth < newwidth ||
                newheight < _minItemHeight || _maxItemHeight < newheight ||
                paperArea.Width - 1 < newleft || paperArea.Height - 1 < newtop
                )
            {
                return;
            }
            // Position and then size are applied, the selection frame follows, and the Dirty
            // setter marks the change.
            item.MoveItem(newleft, newtop);
            item.ChangeItemSize(newwidth, newheight);
            item.ResetItemFrame();
            this.Dirty = true;
        }

        #region Data Bind

        /// <summary>
        /// 設定數據源
        /// </summary>
        private void SetDataSource()
        {
            // The first call creates the binding and connects it. Later calls keep the member only
            // if the binding still recognises it for the new source.
            if (_dataBinding == null)
            {
                _dataBinding = new LayoutBoxDataBinding(this);
                _dataBinding.SetDataConnection(_dataSource, _dataMember);
            }
            else
            {
                if (!_dataBinding.ContainsDataMember(_dataSource))
                {
                    _dataMember = string.Empty;
                }
                _dataBinding.SetDataConnection(_dataSource, _dataMember);
                // A null source drops the binding, so RefreshItemsBound below returns at once.
                if (_dataSource == null)
                {
                    _dataBinding = null;
                }
            }
            RefreshItemsBound();
        }

        /// <summary>
        /// 設定數據成員
        /// </summary>
        private void SetDataMember()
        {
            // Creates the binding if needed, reconnects it with both stored values and then
            // rebinds the text items.
            if (_dataBinding == null)
            {
                _dataBinding = new LayoutBoxDataBinding(this);
            }
            _dataBinding.SetDataConnection(_dataSource, _dataMember);
            RefreshItemsBound();
        }

        /// <summary>
        /// 設定打印用數據源
        /// </summary>
        private void SetPrintDataSource()
        {
            // Print-side copy of SetDataSource working on _printDataBinding, the binding whose
            // BindingSource PrintPage steps through. Screen data and print data are bound
            // separately.
            if (_printDataBinding == null)
            {
                _printDataBinding = new LayoutBoxPrintDataBinding(this);
                _printDataBinding.SetDataConnection(_printDataSource, _printDataMember);
            }
            else
            {
                if (!_printDataBinding.ContainsDataMember(_printDataSource))
                {
                    _printDataMember = string.Empty;
                }
                _printDataBinding.SetDataConnection(_printDataSource, _printDataMember);
                if (_printDataSource == null)
                {
                    _printDataBinding = null;
                }
            }
            RefreshItemsPrintBound();
        }

        /// <summary>
        /// 設定打印用數據成員
        /// </summary>
        private void SetPrintDataMember()
        {
            // Print-side copy of SetDataMember.
            if (_printDataBinding == null)
            {
                _printDataBinding = new LayoutBoxPrintDataBinding(this);
            }
            _printDataBinding.SetDataConnection(_printDataSource, _printDataMember);
            RefreshItemsPrintBound();
        }

        /// <summary>
        /// Nested update counter: only the first Begin sends the message, and only the matching
        /// last End sends the closing one. Nothing happens before the window handle exists.
        /// </summary>
        private void BeginUpdateInternal()
        {
            if (this.IsHandleCreated)
            {
                if (_updateCount == 0)
                {
                    SendMessage(new HandleRef(this, this.Handle), 11, 0, 0);
                }
                _updateCount++;
            }
        }

        private void EndUpdateInternal()
        {
            // Extra End calls are ignored.
            if (_updateCount <= 0)
            {
                return;
            }
            _updateCount--;
            if (_updateCount == 0)
            {
                SendMessage(new HandleRef(this, this.Handle), 11, -1, 0);
            }
        }

        /// <summary>
        /// 刷新Items
        /// </summary>
        private void RefreshItemsCurrentPositionValue()
        {
            // Redraw is suspended only while the control is visible. The finally block resumes and
            // invalidates even when the method returns early because no binding exists.
            bool wasVisible = this.Visible;
            if (wasVisible)
            {
                this.BeginUpdateInternal();
            }
            try
            {
                if (_dataBinding == null)
                {
                    return;
                }
                foreach (LayoutItem item in _items)
                {
                    // Only text and total-text items receive the current record's value.
                    if (item.ItemType == ItemType.Text || item.ItemType == ItemType.TotalText)
                    {
                        if (_dataBinding != null)
                        {
                            _dataBinding.BoundDataValueToTextItem(item as TextItem);
                        }
                    }
                }
            }
            finally
            {
                if (wasVisible)
                {
                    this.EndUpdateInternal();
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Same pattern as RefreshItemsCurrentPositionValue but calls BoundFieldToTextItem.
        /// ReadLayout, SetDataSource and SetDataMember call it.
        /// </summary>
        internal void RefreshItemsBound()
        {
            bool wasVisible = this.Visible;
            if (wasVisible)
            {
                this.BeginUpdateInternal();
            }
            try
            {
                if (_dataBinding == null)
                {
                    return;
                }
                foreach (LayoutItem item in _items)
                {
                    if (item.ItemType == ItemType.Text || item.ItemType == ItemType.TotalText)
                    {
                        if (_dataBinding != null)
                        {
                            _dataBinding.BoundFieldToTextItem(item as TextItem);
                        }
                    }
                }
            }
            finally
            {
                if (wasVisible)
                {
                    this.EndUpdateInternal();
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// One-item version of RefreshItemsBound for a single text item, with the same redraw
        /// bracketing.
        /// </summary>
        internal void RefreshTextItemBound(TextItem textItem)
        {
            bool wasVisible = this.Visible;
            if (wasVisible)
            {
                this.BeginUpdateInternal();
            }
            try
            {
                if (_dataBinding != null)
                {
                    _dataBinding.BoundFieldToTextItem(textItem);
                }
            }
            finally
            {
                if (wasVisible)
                {
                    this.EndUpdateInternal();
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Print-binding counterpart of RefreshItemsCurrentPositionValue, pushing print data values
        /// into text and total-text items.
        /// </summary>
        internal void RefreshItemsCurrentPositionPrintValue()
        {
            bool wasVisible = this.Visible;
            if (wasVisible)
            {
                this.BeginUpdateInternal();
            }
            try
            {
                if (_printDataBinding == null)
                {
                    return;
                }
                foreach (LayoutItem item in _items)
                {
                    if (item.ItemType == ItemType.Text || item.ItemType == ItemType.TotalText)
                    {
                        if (_printDataBinding != null)
                        {
                            _printDataBinding.BoundPrintDataValueToTextItem(item as TextItem);
                        }
                    }
                }
            }
            finally
            {
                if (wasVisible)
                {
                    this.EndUpdateInternal();
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Print-binding counterpart of RefreshItemsBound. SetPrintDataSource and
        /// SetPrintDataMember call it.
        /// </summary>
        internal void RefreshItemsPrintBound()
        {
            bool wasVisible = this.Visible;
            if (wasVisible)
            {
                this.BeginUpdateInternal();
            }
            try
            {
                if (_printDataBinding == null)
                {
                    return;
                }
                foreach (LayoutItem item in _items)
                {
                    if (item.ItemType == ItemType.Text || item.ItemType == ItemType.TotalText)
                    {
                        if (_printDataBinding != null)
                        {
                            _printDataBinding.BoundPrintFieldToTextItem(item as TextItem);
                        }
                    }
                }
            }
            finally
            {
                if (wasVisible)
                {
                    this.EndUpdateInternal();
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// One-item print-binding version, used for a single text item.
        /// </summary>
        internal void RefreshTextItemPrintBound(TextItem textItem)
        {
            bool wasVisible = this.Visible;
            if (wasVisible)
            {
                this.BeginUpdateInternal();
            }
            try
            {
                if (_printDataBinding != null)
                {
                    _printDataBinding.BoundPrintFieldToTextItem(textItem);
                }
            }
            finally
            {
                if (wasVisible)
                {
                    this.EndUpdateInternal();
                    Invalidate(true);
                }
            }
        }

        #endregion

        /// <summary>
        /// 检查打印设定
        /// </summary>
        private bool CheckPrintSetting()
        {
            // The checks run in order and stop at the first failure with a message: a printer
            // installed, settings present, paper size set, a valid printer name, and a copy count
            // that fits in a short.
            if (PrinterSettings.InstalledPrinters.Count < 1)
            {
                MessageBox.Show("请安装打印机驱动程序。", "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (this.PrinterSettings == null || this.PrinterSettings.DefaultPageSettings == null)
            {
                MessageBox.Show("请设置打印机。", "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (this.PaperSize == null)
            {
                MessageBox.Show("请设置打印纸张大小。", "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (!printDocument.PrinterSettings.IsValid)
            {
                MessageBox.Show(string.Format("打印机名称（{0}/{1}）不正确。", printDocument.PrinterSettings.PrinterName, printDialog.PrinterSettings.PrinterName), "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (short.MaxValue < _numberOfCopies)
            {
                MessageBox.Show(string.Format("此打印机一次可以打印的最大份数是{0}，不能打印{1}份。", short.MaxValue, _numberOfCopies), "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            // Normal printing also checks the printer's own copy limit. Allocation printing
            // instead checks that the cells fit on the sheet.
            if (this._printType == PrintType.Print || this._printType == PrintType.PrintPreview)
            {
                if (PrinterSettings.MaximumCopies < _numberOfCopies)
                {
                    MessageBox.Show(string.Format("此打印机一次可以打印的最大份数是{0}，不能打印{1}份。", PrinterSettings.MaximumCopies, _numberOfCopies), "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            else if (this._printType == PrintType.AllocationPrint || this._printType == PrintType.AllocationPrintPreview)
            {
                float paperWidthInitial = 0f;
                float paperHeightInitial = 0f;
                float remainingWidth = 0f;
                float remainingHeight = 0f;
                // The sheet size is converted to whole millimetres and swapped in landscape. One
                // gap is added back because n cells have only n-1 gaps. A 210 mm sheet with 10 mm
                // margins, a 5 mm gap and two columns 95 mm wide leaves 210 + 5 - 20 - 200 = -5,
                // so printing is refused.
                if (_landscape)
                {
                    paperWidthInitial = (float)Math.Round(LayoutCommon.Inch100ToMillimeter(PaperSize.Height), 0);
                    paperHeightInitial = (float)Math.Round(LayoutCommon.Inch100ToMillimeter(PaperSize.Width), 0);
                    remainingWidth = paperWidthInitial + _allocationHorizontalSpace - _marginLeft - _marginRight - (_allocationHorizontalSpace + _paperWidth) * _allocationNumX;
                    remainingHeight = paperHeightInitial + _allocationVerticalSpace - _marginTop - _marginBottom - (_allocationVerticalSpace + _paperHeight) * _allocationNumY;
                }
                else
                {
                    paperWidthInitial = (float)Math.Round(LayoutCommon.Inch100ToMillimeter(PaperSize.Width), 0);
                    paperHeightInitial = (float)Math.Round(LayoutCommon.Inch100ToMillimeter(PaperSize.Height), 0);
                    remainingWidth = paperWidthInitial + _allocationHorizontalSpace - _marginLeft - _marginRight - (_allocationHorizontalSpace + _paperWidth) * _allocationNumX;
                    remainingHeight = paperHeightInitial + _allocationVerticalSpace - _marginTop - _marginBottom - (_allocationVerticalSpace + _paperHeight) * _allocationNumY;
                }
                // The message depends on which axis is short: both, only width, or only height.
                if (remainingWidth < 0f && remainingHeight < 0f)
                {
                    MessageBox.Show("设置值大于纸张尺寸。请检查纸张横纵个数，间距，和余白。", "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else if (remainingWidth < 0)
                {
                    MessageBox.Show(string.Format("分配的纸张宽度不能打印{0}列，请确认。", _allocationNumX), "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else if (remainingHeight < 0)
                {
                    MessageBox.Show(string.Format("分配的纸张高度不能打印{0}行，请确认。", _allocationNumY), "打印失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 打印背景图片
        /// </summary>
        private void PrintBackgroundImage(Graphics graphics)
        {
            // The image keeps its aspect ratio, is fitted to the paper and centred on the other
            // axis. A 2:1 image on 210 x 297 mm paper is drawn 210 x 105 mm at Y = (297 - 105) / 2
            // = 96 plus the current offset.
            if (BackgroundImage != null)
            {
                float imageRatio = ((float)BackgroundImage.Width / (float)BackgroundImage.Height);//原始图像宽高比
                float paperRatio = PaperWidth / PaperHeight;//纸张宽高比
                RectangleF imageLocation = RectangleF.Empty;
                if (imageRatio > paperRatio)
                {
                    imageLocation.Width = PaperWidth;//改变后图像的宽

                    imageLocation.Height = PaperWidth / imageRatio;//改变后图像的高
                    imageLocation.X = _allOffsetX;
                    imageLocation.Y = (PaperHeight - imageLocation.Height) / 2f + _allOffsetY;
                }
                else
                {
                    imageLocation.Width = PaperHeight * imageRatio;
                    imageLocation.Height = PaperHeight;
                    imageLocation.X = (PaperWidth - imageLocation.Width) / 2f + _allOffsetX;
                    imageLocation.Y = _allOffsetY;
                }
                graphics.DrawImage(BackgroundImage, imageLocation);
            }
        }
        /// <summary>
        /// 打印文字Item
        /// </summary>
        private void DrawTextItem(Graphics graphics, TextItem textItem)
        {
            // The item rectangle is shifted by the current page or cell offset. The alignment
            // rectangle is inset 0.5 mm on every side, the drawing rectangle loses 0.5 mm of
            // height, and the text comes from the print binding values.
            RectangleF rect = new RectangleF(_allOffsetX + textItem.Left, _allOffsetY + textItem.Top, textItem.Width, textItem.Height);
            RectangleF rAlign = rect;
            rAlign.Inflate(-0.5f, -0.5f);
            rect.Height -= 0.5f;
            textItem.DrawTextItem(textItem.PrintDataValue, textItem.PrintBoundField, graphics, rect, rAlign);
        }
        /// <summary>
        /// 打印图片Item
        /// </summary>
        private void DrawImageItem(Graphics graphics, ImageItem imageItem)
        {
            // Image drawn into the item rectangle at the current offset.
            RectangleF rect = new RectangleF(_allOffsetX + imageItem.Left, _allOffsetY + imageItem.Top, imageItem.Width, imageItem.Height);
            LayoutUtility.DrawImage(graphics, rect, imageItem.Image);
        }
        /// <summary>
        /// 打印矩形Item
        /// </summary>
        private void DrawRectangleItem(Graphics graphics, RectangleItem rectangleItem)
        {
            RectangleF rect = new RectangleF(_allOffsetX + rectangleItem.Left, _allOffsetY + rectangleItem.Top, rectangleItem.Width, rectangleItem.Height);
            LayoutUtility.DrawRectangle(graphics, rect, rectangleItem.LineColor, rectangleItem.FillColor, rectangleItem.LineWidth, rectangleItem.Transparent);
        }
        /// <summary>
        /// 打印椭圆Item
        /// </summary>
        private void DrawEllipseItem(Graphics graphics, EllipseItem ellipseItem)
        {
            RectangleF rect = new RectangleF(_allOffsetX + ellipseItem.Left, _allOffsetY + ellipseItem.Top, ellipseItem.Width, ellipseItem.Height);
            LayoutUtility.DrawEllipse(graphics, rect, ellipseItem.LineColor, ellipseItem.FillColor, ellipseItem.LineWidth, ellipseItem.Transparent);
        }
        /// <summary>
        /// 打印表格Item
        /// </summary>
        private void DrawGridItem(Graphics graphics, GridItem gridItem)
        {
            RectangleF rect = new RectangleF(_allOffsetX + gridItem.Left, _allOffsetY + gridItem.Top, gridItem.Width, gridItem.Height);
            // The grid draws its rows for the page given by _printPageNum.
            gridItem.DrawGridItem(graphics, rect, 1, _printPageNum);
        }
        /// <summary>
        /// 打印多页页码Item
        /// </summary>
        private void DrawPageNumItem(Graphics graphics, PageNumItem pageNumItem)
        {
            RectangleF rect = new RectangleF(_allOffsetX + pageNumItem.Left, _allOffsetY + pageNumItem.Top, pageNumItem.Width, pageNumItem.Height);
            RectangleF rAlign = rect;
            rAlign.Inflate(-0.5f, -0.5f);
            rect.Height -= 0.5f;
            // The page number text comes from PrintText, drawn with no line spacing, character
            // spacing or wrapping.
            LayoutUtility.DrawText(graphics, rect, rAlign, pageNumItem.PrintText, pageNumItem.Font, pageNumItem.TextColor
                , 0f, 0f, 0, pageNumItem.TextAlign, pageNumItem.TextAlignVertical, false, false, false);
        }
        /// <summary>
        /// 打印多页总数Item
        /// </summary>
        private void DrawTotalTextItem(Graphics graphics, TotalTextItem totalTextItem)
        {
            RectangleF rect = new RectangleF(_allOffsetX + totalTextItem.Left, _allOffsetY + totalTextItem.Top, totalTextItem.Width, totalTextItem.Height);
            RectangleF rAlign = rect;
            rAlign.Inflate(-0.5f, -0.5f);
            rect.Height -= 0.5f;
            // Pages before the last show the "not total" text with its own font, color and
            // alignment. Only the last page shows the computed total.
            if (this.PrintPageNum != this.TotalPageNum)
            {
                LayoutUtility.DrawText(graphics, rect, rAlign, totalTextItem.NotTotalValue, totalTextItem.NotTotalFont
                    , totalTextItem.NotTotalColor, totalTextItem.LineSpace, totalTextItem.CharacterSpace, totalTextItem.CharacterCount
                    , totalTextItem.NotTotalAlign, totalTextItem.NotTotalAlignVertical, totalTextItem.Wrap
                   , totalTextItem.Clip, false);
            }
            else
            {
                string text = totalTextItem.ResetTextValue(totalTextItem.PrintDataValue, totalTextItem.PrintBoundField.IsDataBound) as string;
                LayoutUtility.DrawText(graphics, rect, rAlign, text, totalTextItem.Font, totalTextItem.TextColor
                    , totalTextItem.LineSpace, totalTextItem.CharacterSpace, totalTextItem.CharacterCount
                    , totalTextItem.TextAlign, totalTextItem.TextAlignVertical, totalTextItem.Wrap
                   , totalTextItem.Clip, false);
            }
        }
        /// <summary>
        /// 发出添加或者删除Item的事件
        /// </summary>
        /// <param name="layoutItem">添加或者删除的Item</param>
        /// <param name="itemChangeType">添加或者删除</param>
        internal void SetItemChangedArgs(LayoutItem layoutItem, ItemChangeType itemChangeType)
        {
            // Events are skipped for items still marked IsNew. The dirty flag is set here only
            // together with the event.
            if (this.ItemChanged != null && !layoutItem.IsNew)
            {
                ItemChangedEventArgs itemChangedArgs = new ItemChangedEventArgs();
                itemChangedArgs.Item = layoutItem;
                itemChangedArgs.ChangedType = itemChangeType;
                itemChangedArgs.ItemID = layoutItem.ID;
                _isDirty = true;
                ItemChanged(this, itemChangedArgs);
            }
            // Added or changed items have their shape refreshed; a deleted grid frees the one-grid
            // slot instead.
            if (itemChangeType != ItemChangeType.Deleted)
            {
                layoutItem.Shape.Refresh();
            }
            else
            {
                if (layoutItem.ItemType == ItemType.Grid)
                {
                    this.OneGridItem = null;
                }
            }
        }
        /// <summary>
        /// 发出添加或者删除Item的事件
        /// </summary>
        /// <param name="layoutItem">添加或者删除的Item</param>
        /// <param name="itemChangeType">添加或者删除</param>
        /// <param name="property">添加或者删除时设定的属性</param>
        internal void SetItemChangedArgs(LayoutItem layoutItem, ItemChangeType itemChangeType, string property)
        {
            // Same as the overload above, plus the name of the property that changed.
            if (this.ItemChanged != null && !layoutItem.IsNew)
            {
                ItemChangedEventArgs itemChangedArgs = new ItemChangedEventArgs();
                itemChangedArgs.Item = layoutItem;
                itemChangedArgs.ChangedType = itemChangeType;
                itemChangedArgs.ItemID = layoutItem.ID;
                itemChangedArgs.Property = property;
                _isDirty = true;
                ItemChanged(this, itemChangedArgs);
            }
            if (itemChangeType != ItemChangeType.Deleted)
            {
                layoutItem.Shape.Refresh();
            }
            else
            {
                if (layoutItem.ItemType == ItemType.Grid)
                {
                    this.OneGridItem = null;
                }
            }
        }
        /// <summary>
        /// 发出选择变更Item的事件
        /// </summary>
        /// <param name="layoutItem">LayoutItem对象</param>
        /// <param name="isSelect">是否选择</param>
        internal void SetItemSelectionChangedArgs(LayoutItem layoutItem, bool isSelect)
        {
            // Menu states are updated on every selection change, even for new items that raise no
            // event.
            this.SetTSMIOnSelectionChanged();
            if (this.ItemSelectionChanged != null && !layoutItem.IsNew)
            {
                ItemSelectionChangedEventArgs itemSelectionChangedArgs = new ItemSelectionChangedEventArgs();
                itemSelectionChangedArgs.Item = layoutItem;
                itemSelectionChangedArgs.IsSelected = isSelect;
                itemSelectionChangedArgs.ItemID = layoutItem.ID;
                this.ItemSelectionChanged(this, itemSelectionChangedArgs);
            }
        }
        /// <summary>
        /// 发出更新显示值的事件
        /// </summary>
        /// <param name="layoutItem">更新的Item</param>
        /// <param name="value">显示值</param>
        /// <param name="format">显示格式</param>
        /// <returns>显示值</returns>
        internal object SetItemValueFormattingArgs(LayoutItem layoutItem, object value, string format)
        {
            // Lets a handler supply the displayed value. Returns its Result, or null when no
            // handler is attached or the item is still new.
            if (ItemValueFormatting != null && !layoutItem.IsNew)
            {
                ItemValueFormattingEventArgs args = new ItemValueFormattingEventArgs();
                args.Item = layoutItem;
                args.ItemID = layoutItem.ID;
                args.Value = value;
                args.Format = format;
                ItemValueFormatting(this, args);
                return args.Result;
            }
            return null;
        }

        #endregion

        #region Event Handlers

        private void PaperBox_SizeChanged(object sender, EventArgs e)
        {
            // In Whole mode a resize recomputes the fitting zoom; otherwise the paper is only
            // recentred.
            if (_zoomType == ZoomType.Whole)
            {
                InitializeZoom();
            }
            else
            {
                AdjustPaperArea();
            }
        }

        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Paste is enabled only while data in this box's format is on the clipboard.
            tsmiPaste.Enabled = Clipboard.ContainsData(_clipboardFormat.Name);
        }

        private void contextMenuArrange_Opening(object sender, CancelEventArgs e)
        {
            // A submenu refuses to open when its parent entry is disabled.
            e.Cancel = !tsmiArrange.Enabled;
        }

        private void contextMenuOrder_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = !tsmiOrder.Enabled;
        }

        private void contextMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Paste is turned back on when the menu closes, so its Ctrl+V shortcut stays usable.
            // PasteItem itself returns when the clipboard holds nothing for this box.
            tsmiPaste.Enabled = true;
        }

        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }

        private void tsmiProperties_Click(object sender, EventArgs e)
        {
            ShowItemPropertyDialog();
        }

        private void tsmiAllSelect_Click(object sender, EventArgs e)
        {
            // Select all goes through SelectItemsMultiple, so it works only in Edit mode and
            // raises one UserSelectionChanged.
            SelectItemsMultiple(_items.ToArray(), true);
        }

        private void tsmiPaperSize_Click(object sender, EventArgs e)
        {
            ShowPaperPropertyDialog();
        }

        private void tsmiBackgroundImage_Click(object sender, EventArgs e)
        {
            ShowBackgroundSettingDialog();
        }

        private void contextMenuZoom_Opening(object sender, CancelEventArgs e)
        {
            tsmiZoom500.Checked = false;
            tsmiZoom200.Checked = false;
            tsmiZoom100.Checked = false;
            tsmiZoom75.Checked = false;
            tsmiZoom50.Checked = false;
            tsmiZoom33.Checked = false;
            tsmiZoom25.Checked = false;
            tsmiZoom10.Checked = false;
            tsmiZoomWhole.Checked = false;
            // Only the eight fixed percentages have their own check mark. Any other zoom,
            // including fitted values such as 65, checks the whole-page entry, even in Specify
            // mode.
            switch (_zoom)
            {
                case 500:
                    tsmiZoom500.Checked = true;
                    break;
                case 200:
                    tsmiZoom200.Checked = true;
                    break;
                case 100:
                    tsmiZoom100.Checked = true;
                    break;
                case 75:
                    tsmiZoom75.Checked = true;
                    break;
                case 50:
                    tsmiZoom50.Checked = true;
                    break;
                case 33:
                    tsmiZoom33.Checked = true;
                    break;
                case 25:
                    tsmiZoom25.Checked = true;
                    break;
                case 10:
                    tsmiZoom10.Checked = true;
                    break;
                default:
                    tsmiZoomWhole.Checked = true;
                    break;
            }
        }

        private void tsmiZoom_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }
            // The Tag holds the percentage as text, and 0 selects fit-to-page.
            int zoom = Convert.ToInt32(menuItem.Tag);
            if (zoom > 0)
            {
                Zoom = zoom;
            }
            else
            {
                this.ZoomType = ZoomType.Whole;
            }
        }

        private void tsmiForemost_Click(object sender, EventArgs e)
        {
            ChangeItemsOrderForemost();
        }

        private void tsmiFront_Click(object sender, EventArgs e)
        {
            ChangeItemsOrderFront();
        }

        private void tsmiBack_Click(object sender, EventArgs e)
        {
            ChangeItemsOrderBack();
        }

        private void tsmiAftermost_Click(object sender, EventArgs e)
        {
            ChangeItemsOrderAftermost();
        }

        private void tsmiTop_Click(object sender, EventArgs e)
        {
            ArrangeItemsTop();
        }

        private void tsmiBottom_Click(object sender, EventArgs e)
        {
            ArrangeItemsBottom();
        }

        private void tsmiVerticalCenter_Click(object sender, EventArgs e)
        {
            ArrangeItemsVerticalCenter();
        }

        private void tsmiRight_Click(object sender, EventArgs e)
        {
            ArrangeItemsRight();
        }

        private void tsmiLeft_Click(object sender, EventArgs e)
        {
            ArrangeItemsLeft();
        }

        private void tsmiHorizontalCenter_Click(object sender, EventArgs e)
        {
            ArrangeItemsHorizontalCenter();
        }

        private void tsmiCut_Click(object sender, EventArgs e)
        {
            CutItem();
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            CopyItem();
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            PasteItem();
        }

        private void RectTracker_LostFocus(object sender, EventArgs e)
        {
            // Losing focus during a drag erases the ghost frames and cancels the drag without
            // moving anything.
            if (_moveRectangles != null && _isMouseMove)
            {
                int count = _moveRectangles.Length;
                for (int i = 0; i < count; i++)
                {
                    DrawReversibleFrame(_selectedItems[i].ItemLockType, _moveRectangles[i], null);
                }
                _isMouseDown = false;
                _isMouseMove = false;
                _moveRectangles = null;
            }
        }

        private void RectTracker_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the first Shift or Ctrl press counts, because the flags ignore repeats; any
            // other key returns at once.
            if (e.KeyCode == Keys.ShiftKey && !_isShiftDown)
            {
                _isShiftDown = true;
            }
            else if (e.KeyCode == Keys.ControlKey && !_isCtrlDown)
            {
                _isCtrlDown = true;
            }
            else
            {
                return;
            }
            // During a drag the ghosts are redrawn at the last mouse position, so the new
            // constraint shows without moving the mouse.
            if (_isMouseMove)
            {
                int count = _moveRectangles.Length;
                for (int i = 0; i < count; i++)
                {
                    ResizeToRectangle(new Point(_mouseMoveX, _mouseMoveY), i);
                }
            }
        }

        private void RectTracker_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Shift or Ctrl redraws the ghosts the same way.
            if (e.KeyCode == Keys.ShiftKey)
            {
                _isShiftDown = false;
            }
            else if (e.KeyCode == Keys.ControlKey)
            {
                _isCtrlDown = false;
            }
            else
            {
                return;
            }
            if (_isMouseMove)
            {
                int count = _moveRectangles.Length;
                for (int i = 0; i < count; i++)
                {
                    ResizeToRectangle(new Point(_mouseMoveX, _mouseMoveY), i);
                }
            }
        }

        private void RectTracker_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A drag starts only inside the shape container and records the bounds of every
                // selected item; with nothing selected the arrays are empty.
                if (ItemShapeContainer.ClientRectangle.Contains(e.Location))
                {
                    _startX = e.X;
                    _startY = e.Y;
                    _mouseMoveX = e.X;
                    _mouseMoveY = e.Y;
                    int count = _selectedItems.Count;
                    _downRectangles = new Rectangle[count];
                    _moveRectangles = new Rectangle[count];
                    for (int i = 0; i < count; i++)
                    {
                        _downRectangles[i] = _selectedItems[i].ShapeBounds;
                        _moveRectangles[i] = _downRectangles[i];
                    }
                    _isMouseDown = true;
                    Cursor.Current = Cursors.SizeAll;
                }
            }
        }

        private void RectTracker_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _isMouseDown)
            {
                Cursor.Current = Cursors.SizeAll;
                int x = e.X;
                int y = e.Y;
                // Redraws only when the pointer really moved. The first move sets _isMouseMove,
                // which DrawReversibleFrame requires before it erases anything.
                if (_mouseMoveX != x || _mouseMoveY != y)
                {
                    int count = _moveRectangles.Length;
                    for (int i = 0; i < count; i++)
                    {
                        ResizeToRectangle(new Point(x, y), i);
                    }
                    _isMouseMove = true;
                    _mouseMoveX = x;
                    _mouseMoveY = y;
                }
            }
        }

        private void RectTracker_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _isMouseDown)
            {
                // Ghosts are erased and each item is moved through DragHandler; a click without
                // movement changes nothing.
                if (_isMouseMove)
                {
                    this.Capture = false;
                    int count = _moveRectangles.Length;
                    for (int i = 0; i < count; i++)
                    {
                        DrawReversibleFrame(_selectedItems[i].ItemLockType, _moveRectangles[i], null);
                        DragHandler(_selectedItems[i], _moveRectangles[i]);
                    }
                }
                _isMouseDown = false;
                _isMouseMove = false;
                _moveRectangles = null;
            }
        }

        private void paperArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _layoutMode == LayoutMode.Edit)
            {
                // The first move after a press anchors the rubber band at the current pointer
                // position, not at the press point; later moves stretch it.
                if (_isMouseDownInPaperArea)
                {
                    _mouseRect.X = e.X;
                    _mouseRect.Y = e.Y;
                    _isMouseDownInPaperArea = false;
                    _isMouseMoveInPaperArea = true;
                }
                else if (_isMouseMoveInPaperArea)
                {
                    ResizeToRectangle(e.Location);
                }
            }
        }

        private void paperArea_MouseUp(object sender, MouseEventArgs e)
        {
            if (_layoutMode != LayoutMode.Edit || e.Button != MouseButtons.Left)
            {
                return;
            }
            if (_isMouseMoveInPaperArea)
            {
                this.Capture = false;
                DrawReversibleFrame(_mouseRect);
                bool isChanging = false;
                if (Items.Count > 0)
                {
                    // A negative side means the band was dragged up or left, so its origin becomes
                    // the release point and its size positive. Anchored at Y 100 and released at Y
                    // 60, the band gets Y 60 and Height 40.
                    if (_mouseRect.Height <= 0 || _mouseRect.Width <= 0)
                    {
                        if (_mouseRect.Height <= 0 && _mouseRect.Width > 0)
                        {
                            _mouseRect.Y = e.Y;
                            _mouseRect.Height = Math.Abs(_mouseRect.Height);
                        }
                        else if (_mouseRect.Height > 0 && _mouseRect.Width <= 0)
                        {
                            _mouseRect.X = e.X;
                            _mouseRect.Width = Math.Abs(_mouseRect.Width);
                        }
                        else if (_mouseRect.Height <= 0 && _mouseRect.Width <= 0)
                        {
                            _mouseRect.X = e.X;
                            _mouseRect.Y = e.Y;
                            _mouseRect.Height = Math.Abs(_mouseRect.Height);
                            _mouseRect.Width = Math.Abs(_mouseRect.Width);
                        }
                    }
                    this.ItemSelectionChanging = true;
                    // Modifiers must match exactly: Ctrl toggles every item inside the band, Shift
                    // adds them, and no modifier makes the band the whole selection.
                    if (Control.ModifierKeys == Keys.Control)
                    {
                        foreach (LayoutItem item in _items)
                        {
                            if (item.BoundsContainsBy(_mouseRect))
                            {
                                SelectItemMultiple(item, !item.Selected, ref isChanging);
                            }
                        }
                    }
                    else if (Control.ModifierKeys == Keys.Shift)
                    {
                        foreach (LayoutItem item in _items)
                        {
                            if (item.BoundsContainsBy(_mouseRect))
                            {
                                SelectItemMultiple(item, true, ref isChanging);
                            }
                        }
                    }
                    else
                    {
                        foreach (LayoutItem item in _items)
                        {
                            if (item.BoundsContainsBy(_mouseRect))
                            {
                                SelectItemMultiple(item, true, ref isChanging);
                            }
                            else
                            {
                                SelectItemMultiple(item, false, ref isChanging);
                            }
                        }
                    }
                }
                // One UserSelectionChanged for the whole band, after which the band is reset.
                this.ItemSelectionChanging = false;
                if (isChanging && UserSelectionChanged != null)
                {
                    UserSelectionChanged(this, EventArgs.Empty);
                }
                _isMouseMoveInPaperArea = false;
                _mouseRect = Rectangle.Empty;
            }
        }

        private void paperArea_MouseDown(object sender, MouseEventArgs e)
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Arms the rubber band; the following MouseMove anchors it.
                _isMouseDownInPaperArea = true;
                _isMouseMoveInPaperArea = false;
            }
        }

        private void paperArea_Click(object sender, EventArgs e)
        {
            if (_layoutMode != LayoutMode.Edit)
            {
                return;
            }
            // A click with Ctrl or Shift keeps the selection so it can be extended; a plain click
            // clears it and focuses the paper.
            if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift)
            {
                return;
            }
            ClearSelection();
            paperArea.Focus();
        }

        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // With a page range, the job is cancelled when ToPage is 0 or FromPage is beyond the
            // page count.
            if (PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                if (PrinterSettings.ToPage == 0 || TotalPageNum < PrinterSettings.FromPage)
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (_numberOfCopies < 1 || !CheckPrintSetting())
            {
                e.Cancel = true;
                return;
            }
            // In preview the printer's unprintable margin is ignored. On paper it is subtracted,
            // so layout millimetres are measured from the sheet edge. In landscape the horizontal
            // margin is paper height minus printable bottom, and the vertical margin is the
            // printable left.
            _printAction = e.PrintAction;
            if (_printAction == PrintAction.PrintToPreview)
            {
                _printerOffsetX = 0f;
                _printerOffsetY = 0f;
                _allOffsetX = _printOffsetX;
                _allOffsetY = _printOffsetY;
            }
            else
            {
                if (_landscape)
                {
                    _printerOffsetX = LayoutCommon.Inch100ToMillimeter(PrinterSettings.DefaultPageSettings.PaperSize.Height - PrinterSettings.DefaultPageSettings.PrintableArea.Bottom);
                    _printerOffsetY = LayoutCommon.Inch100ToMillimeter(PrinterSettings.DefaultPageSettings.PrintableArea.Left);
                }
                else
                {
                    _printerOffsetX = LayoutCommon.Inch100ToMillimeter(PrinterSettings.DefaultPageSettings.PrintableArea.Left);
                    _printerOffsetY = LayoutCommon.Inch100ToMillimeter(PrinterSettings.DefaultPageSettings.PrintableArea.Top);
                }
                _allOffsetX = _printOffsetX - _printerOffsetX;
                _allOffsetY = _printOffsetY - _printerOffsetY;
            }
            // Cleared so that PrintPage computes the print-area frame once per job; the page
            // counter restarts at 1.
            _rectangleFPrintArea = RectangleF.Empty;
            _printPageNum = 1;
            if (_printType == PrintType.PrintTest)
            {
                return;
            }
            if (_printType == PrintType.Print || _printType == PrintType.PrintPreview)
            {
                // The total counts one output per record per copy: 3 records and 2 copies make 6.
                // With no data it is just the copy count.
                if (_printDataBinding != null && _printDataBinding.BindingSource != null && 0 < _printDataBinding.BindingSource.Count)
                {
                    _printDataBinding.BindingSource.MoveFirst();
                    _printDataTotal = _printDataBinding.BindingSource.Count * _numberOfCopies;
                }
                else
                {
                    _printDataTotal = _numberOfCopies;
                }
                _printDataPosition = 0;
                _printDataCopies = 0;
                // Real printing passes the copy count to the printer and prints each record once.
                // Preview uses Copies 1 and repeats each record itself.
                if (_printAction == PrintAction.PrintToPrinter)
                {
                    printDocument.PrinterSettings.Copies = (short)_numberOfCopies;
                }
                else
                {
                    printDocument.PrinterSettings.Copies = 1;
                }
            }
            else if (_printType == PrintType.AllocationPrint || _printType == PrintType.AllocationPrintPreview)
            {
                if (_printDataBinding != null && _printDataBinding.BindingSource != null && 0 < _printDataBinding.BindingSource.Count)
                {
                    _printDataBinding.BindingSource.MoveFirst();
                    _printDataTotal = _printDataBinding.BindingSource.Count * _numberOfCopies;
                }
                else
                {
                    _printDataTotal = _numberOfCopies;
                }
                _printDataPosition = 0;
                _printDataCopies = 0;
                // Cells per sheet are X times Y, and the skipped leading cells are added to the
                // total: 3 records, 2 copies and 1 skip give 7 positions.
                _allocationNum = _allocationNumY * _allocationNumX;
                _printDataTotal += _allocationSkipCount;
                printDocument.PrinterSettings.Copies = 1;
            }
            else
            {
                printDocument.PrinterSettings.Copies = 1;
            }
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Without a page range every page is drawn.
            if (PrinterSettings.PrintRange != PrintRange.SomePages)
            {
                PrintPage(e);
                return;
            }
            bool isInRange = false;
            do
            {
                // Pages before FromPage are skipped by advancing the same counters PrintPage
                // would, with Cancel set, until a page in range comes up; once past ToPage the job
                // ends.
                if (_printPageNum < PrinterSettings.FromPage)
                {
                    isInRange = false;
                }
                else if (PrinterSettings.ToPage < _printPageNum)
                {
                    e.HasMorePages = false;
                    e.Cancel = true;
                    return;
                }
                else
                {
                    isInRange = true;
                }
                if (isInRange)
                {
                    e.Cancel = false;
                    PrintPage(e);
                    // After drawing, the counter has moved on, so a counter one past ToPage means
                    // the last requested page was drawn.
                    if (_printPageNum - 1 == PrinterSettings.ToPage)
                    {
                        e.HasMorePages = false;
                    }
                }
                else
                {
                    e.Cancel = true;
                    if (_printType == PrintType.PrintTest)
                    {
                        e.HasMorePages = false;
                        return;
                    }
                    if (_printType == PrintType.Print || _printType == PrintType.PrintPreview)
                    {
                        // Skipping mirrors PrintPage's own advance: the next grid page, otherwise
                        // the next record on paper, or the next position and copy in preview.
                        if (_printPageNum < TotalPageNum)
                        {
                            _printPageNum++;
                            e.HasMorePages = true;
                        }
                        else if (_printAction == PrintAction.PrintToPrinter)
                        {
                            if (_printDataBinding != null && _printDataBinding.BindingSource != null && 0 < _printDataBinding.BindingSource.Count)
                            {
                                if (_printDataBinding.BindingSource.Position + 1 < _printDataBinding.BindingSource.Count)
                                {
                                    _printDataBinding.BindingSource.MoveNext();
                                    _printPageNum = 1;
                                    e.HasMorePages = true;
                                }
                                else
                                {
                                    e.HasMorePages = false;
                                    return;
                                }
                            }
                            else
                            {
                                e.HasMorePages = false;
                                return;
                            }
                        }
                        else
                        {
                            _printDataPosition++;
                            if (_printDataPosition < _printDataTotal)
                            {
                                _printPageNum = 1;
                                e.HasMorePages = true;
                                _printDataCopies++;
                                if (_printDataCopies < _numberOfCopies)
                                {
                                    return;
                                }
                                _printDataCopies = 0;
                            }
                            else
                            {
                                e.HasMorePages = false;
                                return;
                            }
                            if (_printDataBinding != null && _printDataBinding.BindingSource != null && 0 < _printDataBinding.BindingSource.Count)
                            {
                                if (_printDataBinding.BindingSource.Position + 1 < _printDataBinding.BindingSource.Count)
                                {
                                    _printDataBinding.BindingSource.MoveNext();
                                }
                                else
                                {
                                    _printDataBinding.BindingSource.MoveFirst();
                                }
                            }
                        }
                    }
                    else if (_printType == PrintType.AllocationPrint || _printType == PrintType.AllocationPrintPreview)
                    {
                        // Allocation skipping walks through the sheet's cells the same way
                        // PrintPage does, without drawing.
                        for (int i = 0; i < _allocationNum; i++)
                        {
                            if (_printDataPosition < _allocationSkipCount)
                            {
                                _printDataPosition++;
                                e.HasMorePages = true;
                            }
                            else if (_printPageNum < TotalPageNum)
                            {
                                _printPageNum++;
                            }
                            else
                            {
                                _printDataPosition++;
                                if (_printDataPosition < _printDataTotal)
                                {
                                    _printPageNum = 1;
                                    e.HasMorePages = true;
                                    _printDataCopies++;
                                    if (_printDataCopies < _numberOfCopies)
                                    {
                                        continue;
                                    }
                                    _printDataCopies = 0;
                                }
                                else
                                {
                                    e.HasMorePages = false;
                                    break;
                                }
                                if (_printDataBinding != null && _printDataBinding.BindingSource != null && 1 < _printDataBinding.BindingSource.Count)
                                {
                                    if (_printDataBinding.BindingSource.Position + 1 < _printDataBinding.BindingSource.Count)
                                    {
                                        _printDataBinding.BindingSource.MoveNext();
                                    }
                                    else
                                    {
                                        _printDataBinding.BindingSource.MoveFirst();
                                    }
                                }
                            }
                        }
                        if (e.HasMorePages && _printDataPosition < _printDataTotal)
                        {
                            e.HasMorePages = true;
                        }
                        else
                        {
                            e.HasMorePages = false;
                            return;
                        }
                    }
                    else
                    {
                        e.HasMorePages = false;
                        return;
                    }
                }
            } while (!isInRange);
        }

        /// <summary>
        /// 打印一页
        /// </summary>
        private void PrintPage(PrintPageEventArgs e)
        {
            // All item drawing uses millimetres.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            // The printable-area frame is computed once per job from hundredths of an inch times
            // DPI, which gives pixels for the switch to Pixel units before the frame is drawn.
            // Landscape swaps the sides.
            if (_isPrintAreaVisible && _rectangleFPrintArea.IsEmpty)
            {
                PageSettings pageSettings = PrinterSettings.DefaultPageSettings;
                if (_landscape)
                {
                    _rectangleFPrintArea = new RectangleF(
                        (pageSettings.PaperSize.Height - pageSettings.PrintableArea.Bottom) / 100f * e.Graphics.DpiY,
                        pageSettings.PrintableArea.Left / 100f * e.Graphics.DpiX,
                        pageSettings.PrintableArea.Height / 100f * e.Graphics.DpiY,
                        pageSettings.PrintableArea.Width / 100f * e.Graphics.DpiX);
                }
                else
                {
                    _rectangleFPrintArea = new RectangleF(
                        pageSettings.PrintableArea.Left / 100f * e.Graphics.DpiX,
                        pageSettings.PrintableArea.Top / 100f * e.Graphics.DpiY,
                        pageSettings.PrintableArea.Width / 100f * e.Graphics.DpiX,
                        pageSettings.PrintableArea.Height / 100f * e.Graphics.DpiY);
                }
            }
            if (_printType == PrintType.PrintTest)
            {
                // Drawing is clipped to the layout's paper rectangle at the current offset, so
                // anything past the edge is cut off.
                RectangleF clip = new RectangleF(_allOffsetX, _allOffsetY, _paperWidth, _paperHeight);
                e.Graphics.SetClip(clip);
                if (_isPrintBackground)
                {
                    PrintBackgroundImage(e.Graphics);
                }
                foreach (LayoutItem item in _items)
                {
                    switch (item.ItemType)
                    {
                        case ItemType.Text:
                            DrawTextItem(e.Graphics, (TextItem)item);
                            break;
                        case ItemType.Image:
                            DrawImageItem(e.Graphics, (ImageItem)item);
                            break;
                        case ItemType.Rectangle:
                            DrawRectangleItem(e.Graphics, (RectangleItem)item);
                            break;
                        case ItemType.Ellipse:
                            DrawEllipseItem(e.Graphics, (EllipseItem)item);
                            break;
                        case ItemType.Grid:
                            DrawGridItem(e.Graphics, (GridItem)item);
                            break;
                        case ItemType.PageNum:
                            DrawPageNumItem(e.Graphics, (PageNumItem)item);
                            break;
                        case ItemType.TotalText:
                            DrawTotalTextItem(e.Graphics, (TotalTextItem)item);
                            break;
                    }
                }
                // The green dotted frame is drawn in pixels after the items, with the clip
                // removed.
                if (_isPrintAreaVisible)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Pixel;
                    e.Graphics.ResetClip();
                    e.Graphics.DrawRectangle(LayoutCommon.GreenDotPen, _rectangleFPrintArea.X, _rectangleFPrintArea.Y, _rectangleFPrintArea.Width, _rectangleFPrintArea.Height);
                }
                // A test print is always one page.
                e.HasMorePages = false;
                return;
            }
            if (_printType == PrintType.Print || _printType == PrintType.PrintPreview)
            {
                RectangleF clip = new RectangleF(_allOffsetX, _allOffsetY, _paperWidth, _paperHeight);
                e.Graphics.SetClip(clip);
                if (_isPrintBackground)
                {
                    PrintBackgroundImage(e.Graphics);
                }
                foreach (LayoutItem item in _items)
                {
                    switch (item.ItemType)
                    {
                        case ItemType.Text:
                            DrawTextItem(e.Graphics, (TextItem)item);
                            break;
                        case ItemType.Image:
                            DrawImageItem(e.Graphics, (ImageItem)item);
                            break;
                        case ItemType.Rectangle:
                            DrawRectangleItem(e.Graphics, (RectangleItem)item);
                            break;
                        case ItemType.Ellipse:
                            DrawEllipseItem(e.Graphics, (EllipseItem)item);
                            break;
                        case ItemType.Grid:
                            DrawGridItem(e.Graphics, (GridItem)item);
                            break;
                        case ItemType.PageNum:
                            DrawPageNumItem(e.Graphics, (PageNumItem)item);
                            break;
                        case ItemType.TotalText:
                            DrawTotalTextItem(e.Graphics, (TotalTextItem)item);
                            break;
                    }
                }
                if (_isPrintAreaVisible)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Pixel;
                    e.Graphics.ResetClip();
                    e.Graphics.DrawRectangle(LayoutCommon.GreenDotPen, _rectangleFPrintArea.X, _rectangleFPrintArea.Y, _rectangleFPrintArea.Width, _rectangleFPrintArea.Height);
                }
                // All grid pages of the current record come first: while _printPageNum is below
                // TotalPageNum, the next page of the same record follows.
                if (_printPageNum < TotalPageNum)
                {
                    _printPageNum++;
                    e.HasMorePages = true;
                    return;
                }
                // On paper, each record prints once (the printer handles copies) and the job ends
                // after the last record.
                if (_printAction == PrintAction.PrintToPrinter)
                {
                    if (_printDataBinding != null && _printDataBinding.BindingSource != null && 0 < _printDataBinding.BindingSource.Count)
                    {
                        if (_printDataBinding.BindingSource.Position + 1 < _printDataBinding.BindingSource.Count)
                        {
                            _printDataBinding.BindingSource.MoveNext();
                            _printPageNum = 1;
                            e.HasMorePages = true;
                            return;
                        }
                        e.HasMorePages = false;
                        return;
                    }
                    e.HasMorePages = false;
                    return;
                }
                // In preview, each record repeats for the copy count before the next one. With 2
                // copies, positions 0 and 1 show record 1 and positions 2 and 3 show record 2.
                // MoveFirst wraps after the last record, and the total ends the job.
                _printDataPosition++;
                if (_printDataPosition < _printDataTotal)
                {
                    _printPageNum = 1;
                    e.HasMorePages = true;
                    _printDataCopies++;
                    if (_printDataCopies < _numberOfCopies)
                    {
                        return;
                    }
                    _printDataCopies = 0;
                }
                else
                {
                    e.HasMorePages = false;
                    return;
                }
                if (_printDataBinding != null && _printDataBinding.BindingSource != null && 0 < _printDataBinding.BindingSource.Count)
                {
                    if (_printDataBinding.BindingSource.Position + 1 < _printDataBinding.BindingSource.Count)
                    {
                        _printDataBinding.BindingSource.MoveNext();
                    }
                    else
                    {
                        _printDataBinding.BindingSource.MoveFirst();
                    }
                }
            }
            else if (_printType == PrintType.AllocationPrint || _printType == PrintType.AllocationPrintPreview)
            {
                // Allocation: each sheet walks its cells row by row. Skipped cells stay blank; the
                // others get the layout drawn at an offset built from the margins, cell size and
                // gaps, minus the printer margin.
                e.Graphics.SetClip(RectangleF.Empty);
                int index = -1;
                for (int i = 0; i < _allocationNum; i++)
                {
                    index++;
                    if (_printDataPosition < _allocationSkipCount)
                    {
                        _printDataPosition++;
                        e.HasMorePages = true;
                    }
                    else
                    {
                        // The cell column is index % X and the row is index / X: with 2 columns,
                        // cell 3 is column 1, row 1.
                        _allOffsetX = _marginLeft + index % _allocationNumX * (_paperWidth + _allocationHorizontalSpace) - _printerOffsetX;
                        _allOffsetY = _marginTop + index / _allocationNumX * (_paperHeight + _allocationVerticalSpace) - _printerOffsetY;
                        RectangleF clip = new RectangleF(_allOffsetX, _allOffsetY, _paperWidth, _paperHeight);
                        e.Graphics.SetClip(clip);
                        if (_isPrintBackground)
                        {
                            PrintBackgroundImage(e.Graphics);
                        }
                        foreach (LayoutItem item in _items)
                        {
                            switch (item.ItemType)
                            {
                                case ItemType.Text:
                                    DrawTextItem(e.Graphics, (TextItem)item);
                                    break;
                                case ItemType.Image:
                                    DrawImageItem(e.Graphics, (ImageItem)item);
                                    break;
                                case ItemType.Rectangle:
                                    DrawRectangleItem(e.Graphics, (RectangleItem)item);
                                    break;
                                case ItemType.Ellipse:
                                    DrawEllipseItem(e.Graphics, (EllipseItem)item);
                                    break;
                                case ItemType.Grid:
                                    DrawGridItem(e.Graphics, (GridItem)item);
                                    break;
                                case ItemType.PageNum:
                                    DrawPageNumItem(e.Graphics, (PageNumItem)item);
                                    break;
                                case ItemType.TotalText:
                                    DrawTotalTextItem(e.Graphics, (TotalTextItem)item);
                                    break;
                            }
                        }
                        // A multi-page grid fills the next cell with its next page before the
                        // record advances.
                        if (_printPageNum < TotalPageNum)
                        {
                            _printPageNum++;
                        }
                        else
                        {
                            _printDataPosition++;
                            if (_printDataPosition < _printDataTotal)
                            {
                                _printPageNum = 1;
                                e.HasMorePages = true;
                                _printDataCopies++;
                                if (_printDataCopies < _numberOfCopies)
                                {
                                    continue;
                                }
                                _printDataCopies = 0;
                            }
                            else
                            {
                                e.HasMorePages = false;
                                break;
                            }
                            // Records advance only when there are at least two.
                            if (_printDataBinding != null && _printDataBinding.BindingSource != null && 1 < _printDataBinding.BindingSource.Count)
                            {
                                if (_printDataBinding.BindingSource.Position + 1 < _printDataBinding.BindingSource.Count)
                                {
                                    _printDataBinding.BindingSource.MoveNext();
                                }
                                else
                                {
                                    _printDataBinding.BindingSource.MoveFirst();
                                }
                            }
                        }
                    }
                }
                if (_isPrintAreaVisible)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Pixel;
                    e.Graphics.ResetClip();
                    e.Graphics.DrawRectangle(LayoutCommon.GreenDotPen, _rectangleFPrintArea.X, _rectangleFPrintArea.Y, _rectangleFPrintArea.Width, _rectangleFPrintArea.Height);
                }
                // Another sheet follows only while positions remain.
                if (e.HasMorePages && _printDataPosition < _printDataTotal)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    e.HasMorePages = false;
                }
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        #endregion

        #region Event delegate

        /// <summary>
        /// 当纸张大小发生变化时发生
        /// </summary>
        [Category("LayoutBox")]
        [Description("当纸张大小发生变化时发生")]
        public event EventHandler PaperSizeChanged;

        /// <summary>
        /// 当显示比例发生变化时发生
        /// </summary>
        [Category("LayoutBox")]
        [Description("当显示比例发生变化时发生")]
        public event EventHandler ZoomChanged;

        /// <summary>
        /// 当Item属性发生变化时发生
        /// </summary>
        [Category("LayoutBox")]
        [Description("当Item属性发生变化时发生")]
        public event ItemChangedEventHandler ItemChanged;

        /// <summary>
        /// 当Item被选择时发生
        /// </summary>
        [Category("LayoutBox")]
        [Description("当Item被选择时发生")]
        public event ItemSelectionChangedEventHandler ItemSelectionChanged;

        /// <summary>
        /// 当数据被绑定到Item时发生
        /// </summary>
        [Category("LayoutBox")]
        [Description("当数据被绑定到Item时发生")]
        public event ItemValueFormattingEventHandler ItemValueFormatting;

        /// <summary>
        /// 当添加Item时发生
        /// </summary>
        [Category("LayoutBox")]
        [Description("当添加Item时发生")]
        public event UserChangedItemEventHandler UserAddedItem;

        /// <summary>
        /// 当删除Item时发生
        /// </summary>
        [Category("LayoutBox")]
        [Description("当删除Item时发生")]
        public event UserChangedItemEventHandler UserDeletedItem;

        /// <summary>
        /// 当Item被选择时发生
        /// </summary>
        [Category("LayoutBox")]
        [Description("当Item被选择时发生")]
        public event EventHandler UserSelectionChanged;

        #endregion
        /// <summary>
        /// 当前显示的页码
        /// </summary>
        [Browsable(false)]
        public int CurrentPageNum
        {
            get
            {
                return _currentPageNum;
            }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        [Browsable(false)]
        public int TotalPageNum
        {
            get
            {
                return _totalPageNum;
            }
        }
        /// <summary>
        /// 打印中的页码
        /// </summary>
        internal int PrintPageNum
        {
            get
            {
                return _printPageNum;
            }
        }
        /// <summary>
        /// 根据表格Item重新计算总页数
        /// </summary>
        internal void SetTotalPageNum()
        {
            // The page count is the largest TotalPageNum among the grid items and at least 1. Page
            // number items are refreshed only when the count changes.
            LayoutItem[] items = this.GetItems(ItemType.Grid);

            int totalPageNum = 1;
            foreach (LayoutItem item in items)
            {
                GridItem gridItem = (GridItem)item;
                totalPageNum = Math.Max(totalPageNum, gridItem.TotalPageNum);
            }
            if (totalPageNum != _totalPageNum)
            {
                _totalPageNum = totalPageNum;
                LayoutItem[] pageNumItems = this.GetItems(ItemType.PageNum);
                foreach (LayoutItem item in pageNumItems)
                {
                    PageNumItem pageItem = (PageNumItem)item;
                    pageItem.Refresh();
                }
            }
        }
        /// <summary>
        /// 设置当前显示的页码
        /// </summary>
        /// <param name="pageNum">页码</param>
        public void SetPageNum(int pageNum)
        {
            // Clamped to the range 1 to TotalPageNum, so 5 with 3 pages shows page 3. Grid, page
            // number and total-text items are refreshed only on a change.
            if (pageNum < 1)
            {
                pageNum = 1;
            }
            if (pageNum > _totalPageNum)
            {
                pageNum = _totalPageNum;
            }
            if (pageNum != _currentPageNum)
            {
                _currentPageNum = pageNum;
                LayoutItem[] gridItems = this.GetItems(ItemType.Grid);
                foreach (LayoutItem item in gridItems)
                {
                    GridItem gridItem = (GridItem)item;
                    gridItem.Refresh();
                }
                LayoutItem[] pageNumItems = this.GetItems(ItemType.PageNum);
                foreach (LayoutItem item in pageNumItems)
                {
                    PageNumItem pageItem = (PageNumItem)item;
                    pageItem.Refresh();
                }
                LayoutItem[] pageTotalItems = this.GetItems(ItemType.TotalText);
                foreach (LayoutItem item in pageTotalItems)
                {
                    TotalTextItem pageItem = (TotalTextItem)item;
                    pageItem.Refresh();
                }
            }
        }
        /// <summary>
        /// 获取或设置表格数据源
        /// </summary>
        [Browsable(false)]
        public DataSet GridDataSource
        {
            get
            {
                return _gridDataSet;
            }
            set
            {
                // Each grid gets the table named by its GridDataMember, or null when the set is
                // null, has no tables or lacks that table.
                if (value != _gridDataSet)
                {
                    _gridDataSet = value;
                    LayoutItem[] items = this.GetItems(ItemType.Grid);
                    if (items != null && 0 < items.Length)
                    {
                        if (_gridDataSet == null || _gridDataSet.Tables.Count == 0)
                        {
                            foreach (LayoutItem item in items)
                            {
                                GridItem gItem = (GridItem)item;
                                gItem.GridSource = null;
                            }
                        }
                        else
                        {
                            foreach (LayoutItem item in items)
                            {
                                GridItem gItem = (GridItem)item;
                                if (_gridDataSet.Tables.Contains(gItem.GridDataMember))
                                {
                                    gItem.GridSource = _gridDataSet.Tables[gItem.GridDataMember];
                                }
                                else
                                {
                                    gItem.GridSource = null;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
