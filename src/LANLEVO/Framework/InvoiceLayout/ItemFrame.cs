/*
 * Draws a selection frame around a LayoutItem on its owner's canvas: eight square handles joined
 * by a dashed border. The control's window region is cut down to those shapes, so only they show
 * and take the mouse. A left-button press on a handle or border strip records which part was hit
 * and snapshots the bounds, ratio flag and lock of every item in the owner's SelectedItems. Each
 * mouse move, and each Shift or Ctrl change, recomputes one rectangle per selected item in
 * ResizeToRectangle and previews it through the owner's DrawReversibleFrame. On release the
 * previews are erased, and DragHandler checks each rectangle against the owner's limits before
 * moving and resizing its item. The per-drag arrays share their indices with SelectedItems, so the
 * selection has to stay the same from press to release.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// Keeps the control out of the designer toolbox. The only constructor takes the item to frame,
    /// so a frame is always built in code around an existing LayoutItem rather than dropped onto a
    /// form.
    /// </summary>
    [ToolboxItem(false)]
    internal class ItemFrame : UserControl
    {
        #region Fields

        /// <summary>
        /// Side length in pixels of each handle square. The frame is made exactly this much wider
        /// and taller than the item's ShapeBounds, so a handle centred on each corner of the shape
        /// fits inside the frame.
        /// </summary>
        private const int SQUARE_WIDTH = 7;
        /// <summary>
        /// Integer half of SQUARE_WIDTH: 7 / 2 rounds down to 3. The frame starts this many pixels
        /// left of and above the shape, which puts the shape's top-left corner at (3, 3) in frame
        /// coordinates, the centre of the top-left handle; the other 4 pixels of the extra width go
        /// on the right and bottom.
        /// </summary>
        private const int SQUARE_WIDTH_HALF = 3;

        /// <summary>
        /// Handle squares in frame client coordinates, filled by SetViewRectangle in the order
        /// top-left, top-right, bottom-left, bottom-right, top-middle, bottom-middle, left-middle,
        /// right-middle. Pointer maps each index to a hit place, and DrawFrame fills them all.
        /// </summary>
        private Rectangle[] _handlerRect;
        /// <summary>
        /// Copies of the handle squares made one pixel narrower and shorter, used only for
        /// outlines. A one-pixel pen draws a rectangle's right and bottom edges at X + Width and Y
        /// + Height, so outlining the full square would put those edges one pixel outside the
        /// filled area and the window region.
        /// </summary>
        private Rectangle[] _handlerDrawRect;
        /// <summary>
        /// One-pixel-thick strips joining neighbouring handles, two per side, split at the middle
        /// handle. They are added to the window region so the dashed border can show and be
        /// grabbed; Pointer treats a hit on any of them as a move. When the item is fully locked
        /// they are never filled and stay empty rectangles.
        /// </summary>
        private Rectangle[] _sideRect;
        /// <summary>
        /// The dashed border, inset by SQUARE_WIDTH_HALF on every side so its lines run over the
        /// side strips and through the handle centres, which puts it exactly on the item's
        /// ShapeBounds in frame coordinates.
        /// </summary>
        private Rectangle _sideDrawRect;
        private Rectangle _moveHandlerRect;

        /// <summary>
        /// Part of the frame matched by the last hit test. Pointer sets it on press and on plain
        /// mouse moves; during a drag it picks the resize formula and feeds the lock checks. It
        /// keeps its previous value when Pointer finds nothing without hitting one of its explicit
        /// reset paths.
        /// </summary>
        private HitDownSquare _currHitPlace;
        /// <summary>
        /// The item this frame was built for. Its ShapeBounds set the frame's position and size,
        /// and its Owner supplies the selection, the canvas drawing used for previews, the mouse
        /// capture and the limits checked in DragHandler.
        /// </summary>
        private LayoutItem _item;
        /// <summary>
        /// Lock state read from the item once, in the constructor. It decides which shapes enter
        /// the window region, how the handles are painted and what Pointer lets the user grab; this
        /// class does not read the item's lock again for the frame itself.
        /// </summary>
        private ItemLock _lock;

        //鼠标按下的水平坐标
        private int _startX;

        //鼠标按下的垂直坐标
        private int _startY;

        //鼠标拖拽的水平坐标
        private int _mouseMoveX;

        //鼠标拖拽的垂直坐标
        private int _mouseMoveY;

        //鼠标是否按下
        private bool _isMouseDown;

        //鼠标是否在画布区域拖拽
        private bool _isMouseMoveInPaperArea;

        //所有被布局子按下时的状态
        private Rectangle[] _downRectangles;

        //所有被布局子当前拖拽状态
        private Rectangle[] _moveRectangles;

        //所有被布局子长宽比是否固定
        private bool[] _sideRatioFixeds;

        //所有被布局子的锁定状态
        private ItemLock[] _itemLockTypes;
        /// <summary>
        /// Shift state, tracked from this control's own KeyDown and KeyUp. With it, resizes act on
        /// both opposite sides at once, keeping the centre of the pressed bounds, and moves are
        /// held to one axis.
        /// </summary>
        private bool _isShiftDown;
        /// <summary>
        /// Ctrl state, tracked from the same key events. With it, corner resizes keep the pressed
        /// height-to-width ratio, exactly as if every selected item had SideRatioFixed set.
        /// </summary>
        private bool _isCtrlDown;

        //一直拖动时是否再重绘
        private bool _isRealFollow;

        /// <summary>
        /// Designer component container, released in Dispose when it has been set.
        /// </summary>
        private IContainer components;

        #endregion

        #region Initialize

        /// <summary>
        /// Builds the frame for one item. The arrays are allocated before CreateFrame because
        /// SetViewRectangle fills them; CreateFrame reads the item's ShapeBounds, so a frame needs
        /// a non-null item to be constructed.
        /// </summary>
        public ItemFrame(LayoutItem item)
        {
            // Hooks the paint, mouse and key handlers and sets the transparent background and zero
            // margin before the paint styles below are applied.
            InitializeComponent();
            // The frame is skipped by Tab navigation. Its Shift and Ctrl tracking depends on key
            // events, which reach it only while it holds focus.
            this.TabStop = false;
            // ResizeRedraw repaints whenever CreateFrame changes Bounds. AllPaintingInWmPaint
            // together with OptimizedDoubleBuffer paints the handles and border in one buffered
            // pass instead of erasing the background first.
            this.SetStyle(
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer
                , true);

            // Eight entries each: one per handle square, one per outline copy and one per side
            // strip, matching the fixed loops and indices in SetViewRectangle and Pointer.
            _handlerRect = new Rectangle[8];
            _handlerDrawRect = new Rectangle[8];
            _sideRect = new Rectangle[8];

            _item = item;
            if (_item != null)
            {
                // The frame's own lock is copied once here and drives its shape and painting; a
                // drag instead uses the per-item locks captured at mouse down, one for each
                // selected item.
                _lock = _item.ItemLockType;
            }
            // Positions the frame over the item and builds its window region; this must follow the
            // array allocation above.
            CreateFrame();

            // A lost focus cancels a drag in progress without applying it; see
            // RectTracker_LostFocus.
            this.LostFocus += new System.EventHandler(RectTracker_LostFocus);
        }

        /// <summary>
        /// 失去焦点时，如果当前正在拖拽，
        /// 则抹除最后的拖拽痕迹
        /// </summary>
        private void RectTracker_LostFocus(object sender, System.EventArgs e)
        {
            // Acts only once a preview has been drawn, which is what the moved flag records; a
            // press without any movement has nothing on the canvas to remove.
            if (_moveRectangles != null && _isMouseMoveInPaperArea)
            {
                // In follow mode each step was applied to the items directly, so no reversible
                // trace exists to remove.
                if (!_isRealFollow)
                {
                    for (int i = 0, j = _moveRectangles.Length; i < j; i++)
                    {
                        // Passing only the original rectangle draws the last preview once more,
                        // which removes it. DrawReversibleFrame gives both draws the same
                        // one-pixel enlargement, so the two draws cover the same pixels.
                        DrawReversibleFrame(_itemLockTypes[i], _moveRectangles[i], null);
                    }
                }
                // The drag ends without DragHandler, so in preview mode every selected item keeps
                // the bounds it had before the press. Clearing _moveRectangles with the flags
                // tells KeyDown and KeyUp that no drag is running.
                _isMouseDown = false;
                _isMouseMoveInPaperArea = false;
                _moveRectangles = null;
            }
        }

        #endregion Initialize

        #region EventHandler

        /// <summary>
        /// Shift and Ctrl change the resize rule mid-drag, so a change re-runs ResizeToRectangle
        /// for every selected item at the last stored mouse position; the preview updates at once
        /// without waiting for a mouse move.
        /// </summary>
        private void RectTracker_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The !_isShiftDown test makes key auto-repeat, which raises KeyDown again while the
            // key is held, fall through to the return, so the preview is not recomputed on every
            // repeat.
            if (e.KeyCode == System.Windows.Forms.Keys.ShiftKey && !_isShiftDown)
            {
                _isShiftDown = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.ControlKey && !_isCtrlDown)
            {
                _isCtrlDown = true;
            }
            else
            {
                // Any other key, or a repeat of a modifier already down, leaves the drag as it is.
                return;
            }
            // _moveRectangles is set whenever this flag is true, since MouseUp and LostFocus clear
            // both at once; before the first movement there is no preview to refresh.
            if (_isMouseMoveInPaperArea)
            {
                for (int i = 0, j = _moveRectangles.Length; i < j; i++)
                {
                    // The stored move point is in the same coordinate space as the press point,
                    // frame or parent, so it can be passed back unchanged.
                    ResizeToRectangle(new Point(_mouseMoveX, _mouseMoveY), i);
                }
            }
        }
        /// <summary>
        /// Mirror of KeyDown: releasing Shift or Ctrl recomputes every preview under whichever
        /// modifiers remain.
        /// </summary>
        private void RectTracker_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The _isShiftDown test ignores a release that was never seen as a press, so the flag
            // only flips when it actually changes.
            if (e.KeyCode == System.Windows.Forms.Keys.ShiftKey && _isShiftDown)
            {
                _isShiftDown = false;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.ControlKey && _isCtrlDown)
            {
                _isCtrlDown = false;
            }
            else
            {
                return;
            }
            // Same refresh as in KeyDown, reusing the last stored mouse position.
            if (_isMouseMoveInPaperArea)
            {
                for (int i = 0, j = _moveRectangles.Length; i < j; i++)
                {
                    ResizeToRectangle(new Point(_mouseMoveX, _mouseMoveY), i);
                }
            }
        }

        /// <summary>
        /// Starts a drag only for the left button and only when Pointer finds a handle or strip.
        /// Pointer also sets _currHitPlace, which fixes the resize formula for the whole drag.
        /// </summary>
        private void RectTracker_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && Pointer(e.Location))
            {
                // In follow mode the point is taken in the parent's coordinates by adding Left and
                // Top, so later deltas stay correct even if the frame itself is moved while
                // dragging.
                if (_isRealFollow)
                {
                    _startX = e.X + this.Left;
                    _startY = e.Y + this.Top;
                    _mouseMoveX = _startX;
                    _mouseMoveY = _startY;
                }
                else
                {
                    // Otherwise the frame's own client coordinates are used; the frame stays in
                    // place during a preview drag, so deltas in its space equal deltas on the
                    // canvas.
                    _startX = e.X;
                    _startY = e.Y;
                    _mouseMoveX = e.X;
                    _mouseMoveY = e.Y;
                }

                // Every selected item is dragged together, not only the one under this frame. Each
                // array below uses the same index as SelectedItems, and DragHandler later reads
                // SelectedItems by that index.
                int length = _item.Owner.SelectedItems.Count;
                _downRectangles = new Rectangle[length];
                _moveRectangles = new Rectangle[length];
                _sideRatioFixeds = new bool[length];
                _itemLockTypes = new ItemLock[length];
                for (int i = 0; i < length; i++)
                {
                    // A null entry leaves zeroed defaults at its index. _isMouseDown becomes true
                    // only when at least one entry is non-null, so a selection with no items never
                    // starts a drag.
                    LayoutItem eachItem = _item.Owner.SelectedItems[i];
                    if (eachItem != null)
                    {
                        // The pressed ShapeBounds are the base for every later step.
                        // ResizeToRectangle always measures from here, never from the previous
                        // preview, so rounding does not accumulate over a long drag.
                        _downRectangles[i] = eachItem.ShapeBounds;
                        _moveRectangles[i] = _downRectangles[i];
                        // Captured per item: an item with a fixed side ratio keeps its proportions
                        // on corner drags even when Ctrl is not held.
                        _sideRatioFixeds[i] = eachItem.SideRatioFixed;
                        // The per-item lock decides later whether this item's preview is drawn and
                        // whether its change is applied.
                        _itemLockTypes[i] = eachItem.ItemLockType;
                        _isMouseDown = true;
                    }
                }
            }
        }

        /// <summary>
        /// While the button is held, each new position reworks every selected rectangle from its
        /// pressed bounds; otherwise the handler only hit-tests, which updates the cursor and
        /// _currHitPlace.
        /// </summary>
        private void RectTracker_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && _isMouseDown)
            {
                int nowX = e.X;
                int nowY = e.Y;
                if (_isRealFollow)
                {
                    // Same parent-space conversion as at press, so the delta in ResizeToRectangle
                    // compares like with like.
                    nowX = e.X + this.Left;
                    nowY = e.Y + this.Top;
                }
                // Events at the position already handled are skipped; the stored point is also
                // what KeyDown and KeyUp reuse.
                if (_mouseMoveX != nowX || _mouseMoveY != nowY)
                {
                    for (int i = 0, j = _moveRectangles.Length; i < j; i++)
                    {
                        ResizeToRectangle(new Point(nowX, nowY), i);
                    }
                    // Set only after the first loop: DrawReversibleFrame erases the old rectangle
                    // only while this flag is true, and on the first move the pressed bounds were
                    // never drawn, so drawing them would leave a trace instead of removing one.
                    _isMouseMoveInPaperArea = true;
                    _mouseMoveX = nowX;
                    _mouseMoveY = nowY;
                }
            }
            else
            {
                // Hover hit test; the result is not used, but it sets the cursor over handles and
                // strips.
                Pointer(e.Location);
            }
        }

        /// <summary>
        /// Ends a drag. Changes are applied only if the mouse actually moved; a click without
        /// movement leaves every item as it was.
        /// </summary>
        private void RectTracker_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && _isMouseDown)
            {
                // In follow mode each step was already applied as it happened, so only the flags
                // are reset.
                if (_isMouseMoveInPaperArea && !_isRealFollow)
                {
                    // Releases mouse capture on the owner control before the previews are removed
                    // and the changes applied.
                    _item.Owner.Capture = false;

                    int length = _moveRectangles.Length;
                    for (int i = 0; i < length; i++)
                    {
                        // Order matters: the last trace is erased first, while the canvas still
                        // matches what the preview was drawn over, and only then does DragHandler
                        // move and resize the item.
                        DrawReversibleFrame(_itemLockTypes[i], _moveRectangles[i], null);
                        DragHandler(i);
                    }
                }
                // Clearing these ends the drag for KeyDown, KeyUp and LostFocus, which all test
                // the moved flag.
                _isMouseDown = false;
                _isMouseMoveInPaperArea = false;
                _moveRectangles = null;
            }
        }

        /// <summary>
        /// All painting goes through DrawFrame; the window region set in CreateFrame clips it to
        /// the handles and strips.
        /// </summary>
        private void RectTracker_Paint(object sender, PaintEventArgs e)
        {
            DrawFrame(e.Graphics);
        }
        #endregion EventHandler

        /// <summary>
        /// Positions the frame over the item and rebuilds its shape. The frame reads ShapeBounds
        /// only here, so it follows a change of the item only when this runs again.
        /// </summary>
        public void CreateFrame()
        {
            Rectangle rect = _item.ShapeBounds;
            // Inflates ShapeBounds by 3 on the left and top and by 4 on the right and bottom.
            // Example: bounds (20, 10, 100, 50) give a frame at (17, 7) of 107 x 57, with the
            // shape's edges at frame x 3 and 103 and y 3 and 53, the centres of the corner
            // handles.
            rect.X -= SQUARE_WIDTH_HALF;
            rect.Y -= SQUARE_WIDTH_HALF;
            rect.Width += SQUARE_WIDTH;
            rect.Height += SQUARE_WIDTH;
            // Bounds must be set before the region is built, because SetViewRectangle lays out the
            // handles from this.Bounds.
            this.Bounds = rect;
            // The old region is kept aside and disposed only after the new one is assigned, so the
            // control never holds a disposed region.
            Region oldRegion = this.Region;
            // Region copies the path's shape when it is built, so the GraphicsPath can be disposed
            // right after.
            using (GraphicsPath path = SetViewRectangle())
                this.Region = new Region(path);
            if (oldRegion != null)
                oldRegion.Dispose();
            // Refresh repaints at once in the new shape; BringToFront raises the frame above its
            // sibling controls so the handles stay visible and take the mouse.
            this.Refresh();
            this.BringToFront();
        }

        /// <summary>
        /// 拖拽大小，上下左右缩放拖拽需要
        /// 根据当前鼠标相对上一次新的位置，并保持原有宽高比
        /// </summary>
        private void ResizeToRectangle(Point p, int index)
        {
            // Starts from the previous preview. Each branch below overwrites all four fields from
            // the pressed bounds; where no branch matches, such as HDS_NONE, the previous preview
            // is kept.
            var rect = _moveRectangles[index];
            // Ctrl, or the item's own SideRatioFixed, selects the ratio-keeping rules; the ratio
            // always comes from the pressed bounds, never from the current preview.
            if (_isCtrlDown || _sideRatioFixeds[index])
            {
                // Shift on top of the ratio rules adds centring, where each change is applied to
                // both opposite sides.
                if (_isShiftDown)
                {
                    #region ctrl&shift
                    // Deltas are measured from the press point in the coordinate space chosen at
                    // press, so they match for frame and parent coordinates alike.
                    int x = p.X - _startX;
                    int y = p.Y - _startY;
                    // A move keeps the pressed size, so the ratio plays no part; Shift only limits
                    // the move to one axis.
                    if (_currHitPlace == HitDownSquare.HDS_MOVE)
                    {
                        var absX = System.Math.Abs(x);
                        var absY = System.Math.Abs(y);
                        // The axis with the larger travel wins, and a tie moves horizontally.
                        // Example: x = 12, y = -30 moves the item 30 up and not sideways.
                        if (absX < absY)
                        {
                            rect.X = _downRectangles[index].Left;
                            rect.Y = _downRectangles[index].Top + y;
                        }
                        else
                        {
                            rect.X = _downRectangles[index].Left + x;
                            rect.Y = _downRectangles[index].Top;
                        }
                        rect.Width = _downRectangles[index].Width;
                        rect.Height = _downRectangles[index].Height;
                    }
                    else
                    {
                        // Pressed size, used as the region boundaries for the top-left handle,
                        // whose positive deltas shrink the shape.
                        int origWidth = _downRectangles[index].Width;
                        int origHeight = _downRectangles[index].Height;
                        // widthAsNeg and heightAsNeg are the negative press width and height. They
                        // serve as region boundaries for the right and bottom handles, whose deltas
                        // grow the shape at positive and shrink it at negative values.
                        int widthAsNeg = -origWidth;
                        int heightAsNeg = -origHeight;
                        // heightScaleWidth is height over width at press; for example 200 x 80 gives 0.4.
                        // With a zero press width it is infinite, and converting a product with it
                        // to int throws OverflowException.
                        double heightScaleWidth = 1d * _downRectangles[index].Height / _downRectangles[index].Width;
                        // In this branch each change is applied to both opposite sides, keeping
                        // the centre: Left + x with Width - 2x. Edge handles change one dimension
                        // only; corner handles tie the two through heightScaleWidth.
                        switch (_currHitPlace)
                        {
                            #region HDS_LEFTTOP
                            // The handle's delta moves the left and top edges and the opposite
                            // edges by the same amount the other way, giving width W - 2x and
                            // height H - 2y. At x = W / 2 the width reaches 0, and past it the
                            // width turns negative, which DragHandler reads as a mirrored
                            // rectangle. The regions below split the plane at 0 and W across and 0
                            // and H down.
                            case HitDownSquare.HDS_LEFTTOP:
                                // Region ①, both deltas outward: the larger growth drives the
                                // other.
                                if (x < 0 && y < 0)
                                {
                                    #region 以下①：鼠标处于左上外围时
                                    // With both values negative, x * ratio > y means y asks for
                                    // more growth than x, so x is rebuilt from y. Example for a
                                    // pressed 200 x 80 (ratio 0.4): x = -30, y = -20 gives -12 >
                                    // -20, so x = -50 and the preview is 300 x 120 around the same
                                    // centre.
                                    if (x * heightScaleWidth > y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下①：鼠标处于左上外围时
                                }
                                else if (0 <= x && x <= origWidth && y < 0)
                                {
                                    #region 以下②：截控点左上时
                                    // Region ②, only upward travel, so y drives and x follows.
                                    // Same 200 x 80: y = -10 gives x = -25 and a 250 x 100
                                    // preview.
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下②：截控点左上时
                                }
                                else if (origWidth < x && y < 0)
                                {
                                    #region 以下③：截控点右上时
                                    // Region ③: x is past the right edge, where W - 2x is already
                                    // negative. xx and yy measure the overshoot, and the larger
                                    // one drives. Example: x = 250, y = -10 gives xx = 50, yy =
                                    // 10; 20 is not below 10, so y = -20, giving width -300 and
                                    // height 120, a horizontally mirrored 300 x 120 with the same
                                    // centre.
                                    int xx = x - origWidth;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = origWidth + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下③：截控点右上时
                                }
                                else if (0 <= x && x <= origWidth && y == 0)
                                {
                                    #region 以下④：鼠标处于中点上方时
                                    // Region ④, sliding along the top edge within the width: the
                                    // pressed bounds come back as the preview.
                                    rect = _downRectangles[index];
                                    #endregion 以下④：鼠标处于中点上方时
                                }
                                else if (x < 0 && 0 <= y && y <= origHeight)
                                {
                                    #region 以下⑤：鼠标处于中点左侧时
                                    // Region ⑤, only leftward travel, so x drives y. Same 200 x
                                    // 80: x = -50 gives y = -20 and a 300 x 120 preview.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑤：鼠标处于中点左侧时
                                }
                                else if (x == 0 && 0 <= y && y <= origHeight)
                                {
                                    #region 以下⑥：鼠标处于中点下方时
                                    // Region ⑥, straight down along the left edge: the pressed
                                    // bounds are restored.
                                    rect = _downRectangles[index];
                                    #endregion 以下⑥：鼠标处于中点下方时
                                }
                                else if (0 < x && x < origWidth && 0 < y && y < origHeight)
                                {
                                    #region 以下⑦：鼠标处于控点内部时
                                    // Region ⑦, inside the pressed bounds: the shape shrinks. A
                                    // delta past the half-way point folds back to W - x, which
                                    // gives the same size magnitude as W - 2x without a negative
                                    // width. Example: x = 150 on a width of 200 becomes 50, so the
                                    // width is 100 instead of -100.
                                    if (x + x > origWidth)
                                    {
                                        x = origWidth - x;
                                    }
                                    if (y + y > origHeight)
                                    {
                                        y = origHeight - y;
                                    }
    
                                    // Both deltas are positive here. x * ratio > y means x would
                                    // shrink the height more than y does, so x is rebuilt from y
                                    // and the smaller shrink wins. Same 200 x 80: x = 30, y = 20
                                    // gives 12, not above 20, so y = 12 and the preview is 140 x
                                    // 56.
                                    if (x * heightScaleWidth > y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑦：鼠标处于控点内部时
                                }
                                else if (x == origWidth && 0 <= y && y <= origHeight)
                                {
                                    #region 以下⑧：鼠标处于中点右侧时
                                    // Region ⑧, on the right edge's column within the height: the
                                    // pressed bounds are restored.
                                    rect = _downRectangles[index];
                                    #endregion 以下⑧：鼠标处于中点右侧时
                                }
                                else if (origWidth < x && 0 <= y && y <= origHeight)
                                {
                                    #region 以下⑨：鼠标处于右中点位置时
                                    // Region ⑨, right of the pressed width with y within the
                                    // height: the horizontal overshoot drives y. Example: x = 250
                                    // gives y = -20, so width -300 and height 120, mirrored left
                                    // to right.
                                    y = Convert.ToInt32(System.Math.Round((origWidth - x) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑨：鼠标处于右中点位置时
                                }
                                else if (0 <= x && x <= origWidth && y == origHeight)
                                {
                                    #region 以下⑩：鼠标处于中点下方时
                                    // Region ⑩, along the bottom row within the width: the pressed
                                    // bounds are restored.
                                    rect = _downRectangles[index];
                                    #endregion 以下⑩：鼠标处于中点下方时
                                }
                                else if (x < 0 && origHeight < y)
                                {
                                    #region 以下⑾：截控点左下时
                                    // Region ⑾, left of and below the shape: the height H - 2y is
                                    // negative, so the preview mirrors vertically. Example: x =
                                    // -50, y = 100 gives xx = 50, yy = 20; 20 is not below 20, so
                                    // y = 100, giving width 300 and height -120.
                                    int xx = System.Math.Abs(x);
                                    int yy = y - origHeight;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = origHeight + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑾：截控点左下时
                                }
                                else if (0 <= x && x <= origWidth && origHeight < y)
                                {
                                    #region 以下⑿：截控点下方时
                                    // Region ⑿, below the shape within its width: the overshoot
                                    // past the bottom drives x. Example: y = 100 gives x = -50, so
                                    // width 300 and height -120.
                                    x = Convert.ToInt32(System.Math.Round((origHeight - y) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑿：截控点下方时
                                }
                                else if (origWidth < x && origHeight < y)
                                {
                                    #region 以下⒀：鼠标处于控点右下时
                                    // Region ⒀, right of and below the shape: this comparison uses
                                    // the raw deltas rather than the overshoot past W and H.
                                    // Example: x = 250, y = 150 gives 100 < 150, so x = 375, width
                                    // -550 and height -220, still at ratio 0.4.
                                    if (x * heightScaleWidth < y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⒀：鼠标处于控点右下时
                                }
                                break;
                            #endregion HDS_LEFTTOP
                            #region HDS_TOP
                            // Centred vertical resize. Example: y = -10 on a height of 80 raises
                            // the top by 10 and lowers the bottom by 10, giving height 100 with
                            // the same centre.
                            case HitDownSquare.HDS_TOP:
                                rect.X = _downRectangles[index].Left;
                                rect.Y = _downRectangles[index].Top + y;
                                rect.Width = _downRectangles[index].Width;
                                rect.Height = _downRectangles[index].Height - y - y;
                                break;
                            #endregion HDS_TOP
                            #region HDS_RIGHTTOP
                            // Mirror of the top-left rules in x: the right edge moves by x and the
                            // left edge by -x, so width is W + 2x and height H - 2y. widthAsNeg
                            // takes the place of W as the point where the width changes sign.
                            case HitDownSquare.HDS_RIGHTTOP:
                                if (x < widthAsNeg && y < 0)
                                {
                                    #region 以下①：鼠标处于上外围右侧时
                                    // Region ①, left of -W and above: xx is the overshoot past the
                                    // sign change of the width, compared with the upward travel.
                                    int xx = widthAsNeg - x;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = widthAsNeg - Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下①：鼠标处于上外围右侧时
                                }
                                else if (widthAsNeg <= x && x <= 0 && y < 0)
                                {
                                    #region 以下②：鼠标处于截控点左上时
                                    x = widthAsNeg + Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下②：鼠标处于截控点左上时
                                }
                                else if (0 < x && y < 0)
                                {
                                    #region 以下③：鼠标处于截控点右上方时
                                    // Region ③, outward to the right and up: the larger growth
                                    // drives. Same 200 x 80: x = 30, y = -20 gives xx * 0.4 = 12 <
                                    // 20, so x = 50 and the preview is 300 x 120.
                                    int xx = x;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下③：鼠标处于截控点右上方时
                                }
                                else if (widthAsNeg <= x && x <= 0 && y == 0)
                                {
                                    #region 以下④：鼠标处于中点上方时
                                    rect = _downRectangles[index];
                                    #endregion 以下④：鼠标处于中点上方时
                                }
                                else if (x < widthAsNeg && 0 <= y && y <= origHeight)
                                {
                                    #region 以下⑤：鼠标处于中点右侧时
                                    // Region ⑤, left of -W with y within the height: the overshoot
                                    // x + W drives y. Example: x = -250 gives y = -20, so width
                                    // -300 and height 120, mirrored left to right.
                                    y = Convert.ToInt32(System.Math.Round((x - widthAsNeg) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑤：鼠标处于中点右侧时
                                }
                                else if (x == widthAsNeg && 0 <= y && y <= origHeight)
                                {
                                    #region 以下⑥：鼠标处于中点右侧时
                                    rect = _downRectangles[index];
                                    #endregion 以下⑥：鼠标处于中点右侧时
                                }
                                else if (widthAsNeg < x && x < 0 && 0 < y && y < origHeight)
                                {
                                    #region 以下⑦：鼠标处于控点内部时
                                    // Region ⑦, inside: an x beyond -W / 2 folds to widthAsNeg -
                                    // x, so x = -150 on width 200 becomes -50 and gives width 100
                                    // rather than -100. Then the smaller shrink wins: x = -30, y =
                                    // 20 gives 12, not above 20, so y = 12 and the preview is 140
                                    // x 56.
                                    if (x + x < widthAsNeg)
                                    {
                                        x = widthAsNeg - x;
                                    }
                                    if (y + y > origHeight)
                                    {
                                        y = origHeight - y;
                                    }
                                    int xx = System.Math.Abs(x);
                                    int yy = y;
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑦：鼠标处于控点内部时
                                }
                                else if (x == 0 && 0 <= y && y <= origHeight)
                                {
                                    #region 以下⑧：鼠标处于中点下方时
                                    rect = _downRectangles[index];
                                    #endregion 以下⑧：鼠标处于中点下方时
                                }
                                else if (0 < x && 0 <= y && y <= origHeight)
                                {
                                    #region 以下⑨：鼠标处于控点右中方时
                                    // Region ⑨, outward to the right within the height: x drives y
                                    // = -x * ratio. Example: x = 50 gives y = -20 and a 300 x 120
                                    // preview.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑨：鼠标处于控点右中方时
                                }
                                else if (widthAsNeg <= x && x <= 0 && y == origHeight)
                                {
                                    #region 以下⑩：鼠标处于中点下方时
                                    rect = _downRectangles[index];
                                    #endregion 以下⑩：鼠标处于中点下方时
                                }
                                else if (x < widthAsNeg && origHeight < y)
                                {
                                    #region 以下⑾：鼠标处于下外围左侧时
                                    // Region ⑾, both past their sign changes: the overshoot past
                                    // -W is compared with the overshoot past the bottom.
                                    int xx = widthAsNeg - x;
                                    int yy = y - origHeight;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = widthAsNeg - Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = origHeight + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑾：鼠标处于下外围左侧时
                                }
                                else if (widthAsNeg <= x && x <= 0 && origHeight < y)
                                {
                                    #region 以下⑿：鼠标处于截控点下方时
                                    // Region ⑿, below the shape within the width: the overshoot
                                    // past the bottom drives a positive x. Example: y = 100 gives
                                    // x = 50, so width 300 and height -120.
                                    x = Convert.ToInt32(System.Math.Round((y - origHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⑿：鼠标处于截控点下方时
                                }
                                else if (0 < x && origHeight < y)
                                {
                                    #region 以下⒀：鼠标处于控点右下时
                                    // Region ⒀, right of and below the shape: x is compared with
                                    // the overshoot past the bottom. Example: x = 50, y = 100
                                    // gives xx = 50, yy = 20; 20 is not below 20, so y = 100,
                                    // giving width 300 and height -120.
                                    int xx = x;
                                    int yy = y - origHeight;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = origHeight + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height - y - y;
                                    #endregion 以下⒀：鼠标处于控点右下时
                                }
                                break;
                            #endregion HDS_RIGHTTOP
                            #region HDS_LEFT
                            // Centred horizontal resize. Example: x = -20 on a width of 200 moves
                            // the left edge 20 left and the right edge 20 right, giving width 240.
                            case HitDownSquare.HDS_LEFT:
                                rect.X = _downRectangles[index].Left + x;
                                rect.Y = _downRectangles[index].Top;
                                rect.Width = _downRectangles[index].Width - x - x;
                                rect.Height = _downRectangles[index].Height;
                                break;
                            #endregion HDS_LEFT
                            #region HDS_LEFTBOTTOM
                            // Mirror of the top-left rules in y: the bottom edge moves by y and
                            // the top edge by -y, so height is H + 2y, and heightAsNeg marks where
                            // the height changes sign.
                            case HitDownSquare.HDS_LEFTBOTTOM:
                                if (x < 0 && y < heightAsNeg)
                                {
                                    #region 以下①：鼠标处于下外围左侧时
                                    // Region ①, left of the shape and above -H: the leftward
                                    // travel is compared with the overshoot past the sign change
                                    // of the height.
                                    int xx = System.Math.Abs(x);
                                    int yy = heightAsNeg - y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = heightAsNeg - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下①：鼠标处于下外围左侧时
                                }
                                else if (0 <= x && x <= origWidth && y < heightAsNeg)
                                {
                                    #region 以下②：鼠标处于截控点左下时
                                    x = -Convert.ToInt32(System.Math.Round((heightAsNeg - y) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下②：鼠标处于截控点左下时
                                }
                                else if (origWidth < x && y < heightAsNeg)
                                {
                                    #region 以下③：鼠标处于截控点右下时
                                    int xx = x - origWidth;
                                    int yy = heightAsNeg - y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = origWidth + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = heightAsNeg - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下③：鼠标处于截控点右下时
                                }
                                else if (0 <= x && x <= origWidth && y == 0)
                                {
                                    #region 以下④：鼠标处于中点上方时
                                    // Region ④, sliding along the bottom row within the width: the
                                    // pressed bounds are restored.
                                    rect = _downRectangles[index];
                                    #endregion 以下④：鼠标处于中点上方时
                                }
                                else if (x < 0 && heightAsNeg <= y && y <= 0)
                                {
                                    #region 以下⑤：鼠标处于中点左侧时
                                    // Region ⑤, leftward with y between -H and 0: x drives y. Same
                                    // 200 x 80: x = -50 gives (x - W) * 0.4 = -100, so y = -80 +
                                    // 100 = 20, giving width 300 and height 120.
                                    y = heightAsNeg - Convert.ToInt32(System.Math.Round((x - origWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑤：鼠标处于中点左侧时
                                }
                                else if (x == 0 && heightAsNeg <= y && y <= 0)
                                {
                                    #region 以下⑥：鼠标处于中点下方时
                                    rect = _downRectangles[index];
                                    #endregion 以下⑥：鼠标处于中点下方时
                                }
                                else if (0 < x && x < origWidth && heightAsNeg < y && y < 0)
                                {
                                    #region 以下⑦：鼠标处于控点内部时
                                    // Region ⑦, inside: x past W / 2 folds to W - x and y past -H
                                    // / 2 folds to -H - y, keeping both sizes positive; then the
                                    // smaller shrink wins. Example: x = 50, y = -10 gives 20 > 10,
                                    // so x = 25 and the preview is 150 x 60.
                                    if (x + x > origWidth)
                                    {
                                        x = origWidth - x;
                                    }
                                    if (y + y < heightAsNeg)
                                    {
                                        y = heightAsNeg - y;
                                    }
                                    int xx = x;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑦：鼠标处于控点内部时
                                }
                                else if (x == origWidth && heightAsNeg <= y && y <= 0)
                                {
                                    #region 以下⑧：鼠标处于中点下方时
                                    rect = _downRectangles[index];
                                    #endregion 以下⑧：鼠标处于中点下方时
                                }
                                else if (origWidth < x && heightAsNeg <= y && y <= 0)
                                {
                                    #region 以下⑨：鼠标处于控点右中方时
                                    // Region ⑨, past the right edge with y between -H and 0: both
                                    // sides change sign. Example: x = 250 gives y = -100, so width
                                    // -300 and height -120, a mirrored 300 x 120.
                                    y = heightAsNeg - Convert.ToInt32(System.Math.Round((x - origWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑨：鼠标处于控点右中方时
                                }
                                else if (0 <= x && x <= origWidth && y == 0)
                                {
                                    #region 以下⑩：鼠标处于中点下方时
                                    rect = _downRectangles[index];
                                    #endregion 以下⑩：鼠标处于中点下方时
                                }
                                else if (x < 0 && 0 < y)
                                {
                                    #region 以下⑾：鼠标处于下外围左侧时
                                    // Region ⑾, outward to the left and down: the larger growth
                                    // drives. Example: x = -30, y = 20 gives 12 < 20, so x = -50
                                    // and the preview is 300 x 120.
                                    int xx = System.Math.Abs(x);
                                    int yy = y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑾：鼠标处于下外围左侧时
                                }
                                else if (0 <= x && x <= origWidth && 0 < y)
                                {
                                    #region 以下⑿：鼠标处于截控点下方时
                                    // Region ⑿, downward within the width: y drives x = -y /
                                    // ratio. Example: y = 10 gives x = -25 and a 250 x 100
                                    // preview.
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑿：鼠标处于截控点下方时
                                }
                                else if (origWidth < x && 0 < y)
                                {
                                    #region 以下⒀：鼠标处于控点右下时
                                    // Region ⒀, right of the width and down: the overshoot x - W
                                    // is compared with the downward travel.
                                    int xx = x - origWidth;
                                    int yy = y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = origWidth + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width - x - x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⒀：鼠标处于控点右下时
                                }
                                break;
                            #endregion HDS_LEFTBOTTOM
                            #region HDS_RIGHT
                            // Centred horizontal resize from the right. Example: x = 20 moves the
                            // right edge 20 right and the left edge 20 left, giving width 240.
                            case HitDownSquare.HDS_RIGHT:
                                rect.X = _downRectangles[index].Left - x;
                                rect.Y = _downRectangles[index].Top;
                                rect.Width = _downRectangles[index].Width + x + x;
                                rect.Height = _downRectangles[index].Height;
                                break;
                            #endregion HDS_RIGHT
                            #region HDS_BOTTOM
                            // Centred vertical resize from the bottom. Example: y = 10 on a height
                            // of 80 gives height 100 with the top raised by 10.
                            case HitDownSquare.HDS_BOTTOM:
                                rect.X = _downRectangles[index].Left;
                                rect.Y = _downRectangles[index].Top - y;
                                rect.Width = _downRectangles[index].Width;
                                rect.Height = _downRectangles[index].Height + y + y;
                                break;
                            #endregion HDS_BOTTOM
                            #region HDS_RIGHTBOTTOM
                            // Both far edges move by the deltas and both near edges by their
                            // negatives: width W + 2x and height H + 2y, with the centre kept.
                            case HitDownSquare.HDS_RIGHTBOTTOM:
                                if (x < widthAsNeg && y < heightAsNeg)
                                {
                                    #region 以下①：鼠标处于右下外围位置时
                                    // Region ①, both past their sign changes and negative: x *
                                    // ratio > y means y is the larger in magnitude, so x is
                                    // rebuilt from y. Example: x = -300, y = -200 gives -120 >
                                    // -200, so x = -500, width -800 and height -320, a mirrored
                                    // shape at ratio 0.4.
                                    if (x * heightScaleWidth > y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下①：鼠标处于右下外围位置时
                                }
                                else if (widthAsNeg <= x && x <= 0 && y < heightAsNeg)
                                {
                                    #region 以下②：鼠标处于截控点右下时
                                    x = Convert.ToInt32(System.Math.Round((heightAsNeg - y) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下②：鼠标处于截控点右下时
                                }
                                else if (0 < x && y < heightAsNeg)
                                {
                                    #region 以下③：鼠标处于截控点右上方时
                                    // Region ③, right of the shape and above -H: x is compared
                                    // with the overshoot past the sign change of the height.
                                    // Example: x = 50, y = -100 gives yy = 20; 20 is not below 20,
                                    // so y = -100, giving width 300 and height -120.
                                    int xx = x;
                                    int yy = heightAsNeg - y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = heightAsNeg - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下③：鼠标处于截控点右上方时
                                }
                                else if (widthAsNeg <= x && x <= 0 && y == heightAsNeg)
                                {
                                    #region 以下④：鼠标处于中点上方时
                                    rect = _downRectangles[index];
                                    #endregion 以下④：鼠标处于中点上方时
                                }
                                else if (x < widthAsNeg && heightAsNeg <= y && y <= 0)
                                {
                                    #region 以下⑤：鼠标处于中点右侧时
                                    // Region ⑤, left of -W with y between -H and 0: y = x * ratio.
                                    // Example: x = -250 gives y = -100, so width -300 and height
                                    // -120.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑤：鼠标处于中点右侧时
                                }
                                else if (x == widthAsNeg && heightAsNeg <= y && y <= 0)
                                {
                                    #region 以下⑥：鼠标处于中点右侧时
                                    rect = _downRectangles[index];
                                    #endregion 以下⑥：鼠标处于中点右侧时
                                }
                                else if (widthAsNeg < x && x < 0 && heightAsNeg < y && y < 0)
                                {
                                    #region 以下⑦：鼠标处于控点内部时
                                    // After folding, both deltas are negative, and x * heightScaleWidth < y
                                    // picks the smaller shrink. Example: x = -20, y = -20 gives
                                    // -8, which is not below -20, so y = -8 and the result is 160
                                    // x 64.
                                    if (x + x < widthAsNeg)
                                    {
                                        x = widthAsNeg - x;
                                    }
                                    if (y + y < heightAsNeg)
                                    {
                                        y = heightAsNeg - y;
                                    }
                                    if (x * heightScaleWidth < y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑦：鼠标处于控点内部时
                                }
                                else if (x == 0 && heightAsNeg <= y && y <= 0)
                                {
                                    #region 以下⑧：鼠标处于中点下方时
                                    rect = _downRectangles[index];
                                    #endregion 以下⑧：鼠标处于中点下方时
                                }
                                else if (0 < x && heightAsNeg <= y && y <= 0)
                                {
                                    #region 以下⑨：鼠标处于控点右中方时
                                    y = heightAsNeg - Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑨：鼠标处于控点右中方时
                                }
                                else if (widthAsNeg <= x && x <= 0 && y == 0)
                                {
                                    #region 以下⑩：鼠标处于中点下方时
                                    rect = _downRectangles[index];
                                    #endregion 以下⑩：鼠标处于中点下方时
                                }
                                else if (x < widthAsNeg && 0 < y)
                                {
                                    #region 以下⑾：鼠标处于右下外围位置时
                                    int xx = widthAsNeg - x;
                                    int yy = y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = widthAsNeg - Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑾：鼠标处于右下外围位置时
                                }
                                else if (widthAsNeg <= x && x <= 0 && 0 < y)
                                {
                                    #region 以下⑿：鼠标处于截控点下方时
                                    x = widthAsNeg - Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⑿：鼠标处于截控点下方时
                                }
                                else if (0 < x && 0 < y)
                                {
                                    #region 以下⒀：鼠标处于控点右下时
                                    // Region ⒀, outward on both axes: the larger growth drives.
                                    // Same 200 x 80: x = 30, y = 20 gives 12 < 20, so x = 50 and
                                    // the preview is 300 x 120.
                                    if (x * heightScaleWidth < y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
    
                                    rect.X = _downRectangles[index].Left - x;
                                    rect.Y = _downRectangles[index].Top - y;
                                    rect.Width = _downRectangles[index].Width + x + x;
                                    rect.Height = _downRectangles[index].Height + y + y;
                                    #endregion 以下⒀：鼠标处于控点右下时
                                }
                                break;
                                #endregion HDS_RIGHTBOTTOM
                        }
                    }
                    #endregion ctrl&shift
                }
                else
                {
                    #region ctrl
                    // Ctrl without Shift: deltas from the press point as before, but each change
                    // now moves one side only, with the opposite corner anchored.
                    int x = p.X - _startX;
                    int y = p.Y - _startY;

                    // The doubled sizes mark where a dragged edge, having crossed the anchored
                    // one, has formed a full mirrored copy of the pressed size. For the top-left
                    // handle, x = 2W gives width W - 2W = -W.
                    int origWidth = _downRectangles[index].Width;
                    int origHeight = _downRectangles[index].Height;
                    int origWidth2 = origWidth + origWidth;
                    int origHeight2 = origHeight + origHeight;
                    int widthAsNeg = -origWidth;
                    int widthAsNeg2 = -origWidth2;
                    int heightAsNeg = -origHeight;
                    int heightAsNeg2 = -origHeight2;
                    // Same ratio as in the centred branch, taken from the pressed bounds.
                    double heightScaleWidth = 1d * _downRectangles[index].Height / _downRectangles[index].Width;
                    if (_currHitPlace == HitDownSquare.HDS_MOVE)
                    {
                        // A move without Shift follows the mouse on both axes, size unchanged.
                        rect.X = _downRectangles[index].Left + x;
                        rect.Y = _downRectangles[index].Top + y;
                        rect.Width = _downRectangles[index].Width;
                        rect.Height = _downRectangles[index].Height;
                    }
                    else
                    {
                        switch (_currHitPlace)
                        {
                            #region HDS_LEFTTOP
                            // The bottom-right corner stays: width W - x and height H - y. The
                            // plane is cut at 0, W and 2W across and 0, H and 2H down, with a
                            // branch for each band or boundary line on both axes.
                            case HitDownSquare.HDS_LEFTTOP:
                                if (x < 0 && y < 0)
                                {
                                    // Both deltas outward: the larger growth wins. Pressed 200 x
                                    // 80 (ratio 0.4): x = -30, y = -20 gives -12 > -20, so x = -50
                                    // and the preview is 250 x 100, anchored at the old
                                    // bottom-right corner.
                                    if (x * heightScaleWidth > y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && y < 0)
                                {
                                    // Upward travel with x on the left edge's column: y drives x.
                                    // Example: y = -10 gives x = -25 and a 225 x 90 preview.
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (0 < x && x < origWidth && y < 0)
                                {
                                    // Same y-driven rule inside the width: y = -10 gives x = -25
                                    // whatever x was, so sideways travel here has no effect.
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth && y < 0)
                                {
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth < x && x < origWidth2 && y < 0)
                                {
                                    // Between W and 2W the width W - x is already negative, so x
                                    // is placed at 2W plus the growth implied by y. Example: y =
                                    // -10 gives x = 425, so width -225 and height 90, a mirrored
                                    // 225 x 90.
                                    x = origWidth2 - Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth2 && y < 0)
                                {
                                    x = origWidth2 - Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth2 < x && y < 0)
                                {
                                    // Beyond 2W the overshoot past the full mirrored width is
                                    // compared with the upward travel. Example: x = 450, y = -10
                                    // gives xx = 50, yy = 10; 20 is not below 10, so y = -20,
                                    // giving width -250 and height 100.
                                    int xx = x - origWidth2;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = origWidth2 + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < 0 && y == 0)
                                {
                                    // Pure leftward travel on the handle's row: y = x * ratio.
                                    // Example: x = -50 gives y = -20 and a 250 x 100 preview.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && y == 0)
                                {
                                    // On the handle's own row between its corner and the anchor
                                    // the pressed bounds are restored.
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && x < origWidth && y == 0)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (x == origWidth && y == 0)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (origWidth < x && x <= origWidth2 && y == 0)
                                {
                                    // Just past the right edge on the handle's row, x snaps to 2W,
                                    // giving the full pressed size mirrored: width 200 becomes
                                    // -200 while the height stays 80.
                                    x = origWidth2;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth2 && y == 0)
                                {
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth2 < x && y == 0)
                                {
                                    // Beyond 2W on the handle's row, the overshoot drives the
                                    // height upward to match.
                                    int xx = x - origWidth2;
                                    y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < 0 && 0 < y && y < origHeight)
                                {
                                    // Leftward with y inside the height: x drives y. Example: x =
                                    // -50 gives y = -20 and a 250 x 100 preview.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && 0 < y && y < origHeight)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && x < origWidth && 0 < y && y < origHeight)
                                {
                                    // Both inward: the smaller shrink wins. Example: x = 50, y =
                                    // 10 gives 20 > 10, so x = 25 and the preview is 175 x 70.
                                    if (x * heightScaleWidth > y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth && 0 < y && y < origHeight)
                                {
                                    // On the anchor's column the width would be 0, so y drives x
                                    // instead.
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth < x && x < origWidth2 && 0 < y && y < origHeight)
                                {
                                    // Mirrored horizontally and inside the height: xx = 2W - x is
                                    // the mirrored width's shortfall from full size, compared as
                                    // in the inward case. Example: x = 350, y = 10 gives 20 > 10,
                                    // so x = 375, width -175 and height 70.
                                    int xx = origWidth2 - x;
                                    int yy = y;
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = origWidth2 - Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth2 && 0 < y && y < origHeight)
                                {
                                    // On the 2W column the width is the full mirror, so y returns
                                    // to 0 and the height to H.
                                    y = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth2 < x && 0 < y && y < origHeight)
                                {
                                    // Beyond 2W with y inside the height: the overshoot drives the
                                    // height upward. Example: x = 450 gives y = -20, so width -250
                                    // and height 100.
                                    int xx = x - origWidth2;
                                    y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < 0 && y == origHeight)
                                {
                                    // On the anchor's row with x outward: x drives y, so x = -50
                                    // gives y = -20 and 250 x 100.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && y == origHeight)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && x < origWidth && y == origHeight)
                                {
                                    // On the anchor's row inside the width: x drives y. Example: x
                                    // = 50 gives y = 20, so 150 x 60.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth && y == origHeight)
                                {
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth < x && x < origWidth2 && y == origHeight)
                                {
                                    // Mirrored in width on the anchor's row: the shortfall 2W - x
                                    // drives y. Example: x = 350 gives y = 20, so width -150 and
                                    // height 60.
                                    int xx = origWidth2 - x;
                                    y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth2 && y == origHeight)
                                {
                                    // On the 2W column and the anchor's row, y returns to 0,
                                    // giving the full horizontal mirror.
                                    y = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth2 < x && y == origHeight)
                                {
                                    int xx = x - origWidth2;
                                    y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < 0 && origHeight < y && y < origHeight2)
                                {
                                    // Left of the shape with y between H and 2H: the height is
                                    // mirrored, and x pushes y further past 2H. Example: x = -50
                                    // gives y = 180, so width 250 and height -100.
                                    y = origHeight2 - Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && origHeight < y && y < origHeight2)
                                {
                                    // On the left edge's column with y between H and 2H, y snaps
                                    // to 2H: the full pressed height mirrored downward.
                                    y = origHeight2;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (0 < x && x < origWidth && origHeight < y && y < origHeight2)
                                {
                                    // Inside the width with the height mirrored: yy = 2H - y is
                                    // the mirrored height's shortfall. Example: x = 50, y = 150
                                    // gives yy = 10 and 20 > 10, so x = 25, width 175 and height
                                    // -70.
                                    int xx = x;
                                    int yy = origHeight2 - y;
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = origHeight2 - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth && origHeight < y && y < origHeight2)
                                {
                                    // On the anchor's column with the height mirrored: the
                                    // mirrored shortfall drives x.
                                    int yy = origHeight2 - y;
                                    x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth < x && x < origWidth2 && origHeight < y && y < origHeight2)
                                {
                                    // Both mirrored and both short of full size: the smaller
                                    // shortfall drives. Example: x = 350, y = 150 gives xx = 50,
                                    // yy = 10; 20 > 10, so x = 375, width -175 and height -70.
                                    int xx = origWidth2 - x;
                                    int yy = origHeight2 - y;
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = origWidth2 - Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = origHeight2 - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth2 && origHeight < y && y < origHeight2)
                                {
                                    // On the 2W column with y between H and 2H, y snaps to 2H:
                                    // both axes fully mirrored.
                                    y = origHeight2;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth2 < x && origHeight < y && y < origHeight2)
                                {
                                    int xx = x - origWidth2;
                                    // Beyond 2W with the height mirrored: the overshoot pushes y
                                    // past 2H. Example: x = 450 gives y = 180, so width -250 and
                                    // height -100.
                                    y = origHeight2 + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < 0 && y == origHeight2)
                                {
                                    // On the 2H row with x outward: y moves past 2H by the
                                    // x-derived amount.
                                    y = origHeight2 + Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && y == origHeight2)
                                {
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (0 < x && x < origWidth && y == origHeight2)
                                {
                                    // On the 2H row inside the width, x returns to 0: the full
                                    // pressed height mirrored downward with the width unchanged.
                                    x = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth && y == origHeight2)
                                {
                                    x = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth < x && x < origWidth2 && y == origHeight2)
                                {
                                    // On the 2H row between W and 2W, x snaps to 2W: both axes
                                    // fully mirrored.
                                    x = origWidth2;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth2 && y == origHeight2)
                                {
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth2 < x && y == origHeight2)
                                {
                                    int xx = x - origWidth2;
                                    // On the 2H row beyond 2W: the horizontal overshoot drives y.
                                    y = origHeight2 - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < 0 && origHeight2 < y)
                                {
                                    // Left of the shape and beyond 2H down: outward x is compared
                                    // with the overshoot past 2H. Example: x = -30, y = 180 gives
                                    // yy = 20; 12 < 20, so x = -50, width 250 and height -100.
                                    int xx = System.Math.Abs(x);
                                    int yy = y - origHeight2;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = origHeight2 + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && origHeight2 < y)
                                {
                                    int yy = y - origHeight2;
                                    // Beyond 2H down with x on the left edge: the overshoot past
                                    // 2H drives x outward.
                                    x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (0 < x && x < origWidth && origHeight2 < y)
                                {
                                    int yy = y - origHeight2;
                                    // Beyond 2H down inside the width: the overshoot drives x
                                    // regardless of x. Example: y = 170 gives yy = 10 and x = -25,
                                    // so width 225 and height -90.
                                    x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth && origHeight2 < y)
                                {
                                    int yy = y - origHeight2;
                                    x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth < x && x < origWidth2 && origHeight2 < y)
                                {
                                    int yy = y - origHeight2;
                                    // Beyond 2H down with x between W and 2W: x is set past 2W by
                                    // the overshoot. Example: y = 170 gives x = 425, so width -225
                                    // and height -90.
                                    x = origWidth2 + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == origWidth2 && origHeight2 < y)
                                {
                                    int yy = y - origHeight2;
                                    x = origWidth2 + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (origWidth2 < x && origHeight2 < y)
                                {
                                    // Beyond both doubled sizes: the larger overshoot drives.
                                    // Example: x = 450, y = 180 gives xx = 50, yy = 20; 20 is not
                                    // below 20, so y = 180, giving width -250 and height -100.
                                    int xx = x - origWidth2;
                                    int yy = y - origHeight2;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = origWidth2 + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = origHeight2 + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                break;
                            #endregion HDS_LEFTTOP
                            #region HDS_TOP
                            // Anchored vertical resize: only the top moves. Example: y = -10 on
                            // height 80 gives height 90 with the bottom fixed.
                            case HitDownSquare.HDS_TOP:
                                rect.X = _downRectangles[index].Left;
                                rect.Y = _downRectangles[index].Top + y;
                                rect.Width = _downRectangles[index].Width;
                                rect.Height = _downRectangles[index].Height - y;
                                break;
                            #endregion HDS_TOP
                            #region HDS_RIGHTTOP
                            // The bottom-left corner stays: X is never changed, width W + x and
                            // height H - y. -W and -2W play the roles W and 2W have for the
                            // top-left handle.
                            case HitDownSquare.HDS_RIGHTTOP:
                                if (x < widthAsNeg2 && y < 0)
                                {
                                    // Left of -2W and upward: the overshoot past the full mirrored
                                    // width is compared with the upward travel.
                                    int xx = widthAsNeg2 - x;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = widthAsNeg2 - Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg2 && y < 0)
                                {
                                    x = widthAsNeg2 + Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && y < 0)
                                {
                                    // Between -2W and -W upward: the width is mirrored, so x is
                                    // placed past -2W by the y-driven growth. Example: y = -10
                                    // gives x = -425, so width -225 and height 90.
                                    x = widthAsNeg2 + Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg && y < 0)
                                {
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg < x && x < 0 && y < 0)
                                {
                                    // Between -W and 0 upward: y drives a positive x, so the width
                                    // grows with the height. Example: y = -10 gives x = 25 and a
                                    // 225 x 90 preview.
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && y < 0)
                                {
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (0 < x && y < 0)
                                {
                                    // Outward to the right and up: the larger growth drives. Same
                                    // 200 x 80: x = 30, y = -20 gives 12 < 20, so x = 50 and 250 x
                                    // 100.
                                    int xx = x;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < widthAsNeg2 && y == 0)
                                {
                                    int xx = widthAsNeg2 - x;
                                    // Left of -2W on the handle's row: the overshoot drives the
                                    // height upward. Example: x = -450 gives xx = 50 and y = -20,
                                    // so width -250 and height 100.
                                    y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg2 && y == 0)
                                {
                                    // At exactly -2W on the handle's row: the full pressed width
                                    // mirrored, height unchanged.
                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && y == 0)
                                {
                                    // Between -2W and -W on the handle's row, x snaps to -2W: the
                                    // full mirror of the pressed width.
                                    x = widthAsNeg2;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg && y == 0)
                                {
                                    // Between the anchor and the handle on its own row the pressed
                                    // bounds are restored.
                                    rect = _downRectangles[index];
                                }
                                else if (widthAsNeg < x && x < 0 && y == 0)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (x == 0 && y == 0)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && y == 0)
                                {
                                    // Rightward on the handle's row: x drives y. Example: x = 50
                                    // gives y = -20 and 250 x 100.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < widthAsNeg2 && 0 < y && y < origHeight)
                                {
                                    int xx = widthAsNeg2 - x;
                                    // Left of -2W with y inside the height: the overshoot drives
                                    // the height upward, as on the handle's row.
                                    y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg2 && 0 < y && y < origHeight)
                                {
                                    // On the -2W column, y returns to 0: the full horizontal
                                    // mirror.
                                    y = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && 0 < y && y < origHeight)
                                {
                                    // Mirrored and short of full size: xx = x + 2W is the
                                    // shortfall. Example: x = -350, y = 10 gives 20 > 10, so x =
                                    // -375, width -175 and height 70.
                                    int xx = x - widthAsNeg2;
                                    int yy = y;
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = widthAsNeg2 + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg && 0 < y && y < origHeight)
                                {
                                    // On the anchor's column the width would be 0, so y drives x.
                                    // Example: y = 10 gives x = -25 and 175 x 70.
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg < x && x < 0 && 0 < y && y < origHeight)
                                {
                                    // Both inward: the smaller shrink wins. Example: x = -50, y =
                                    // 10 gives 20 > 10, so x = -25 and 175 x 70.
                                    int xx = System.Math.Abs(x);
                                    int yy = y;
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && 0 < y && y < origHeight)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && 0 < y && y < origHeight)
                                {
                                    // Rightward with y inside the height: x drives the growth.
                                    // Example: x = 50 gives y = -20 and 250 x 100.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < widthAsNeg2 && y == origHeight)
                                {
                                    int xx = widthAsNeg2 - x;
                                    // Left of -2W on the anchor's row: the overshoot drives y
                                    // upward.
                                    y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg2 && y == origHeight)
                                {
                                    // On the -2W column and the anchor's row, y returns to 0: the
                                    // full horizontal mirror.
                                    y = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && y == origHeight)
                                {
                                    int xx = x - widthAsNeg2;
                                    // Mirrored width on the anchor's row: the shortfall drives y.
                                    // Example: x = -350 gives y = 20, so width -150 and height 60.
                                    y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg && y == origHeight)
                                {
                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg < x && x < 0 && y == origHeight)
                                {
                                    // Inward on the anchor's row: x drives y. Example: x = -50
                                    // gives y = 20 and 150 x 60.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && y == origHeight)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && y == origHeight)
                                {
                                    // Rightward on the anchor's row: x drives the upward growth.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < widthAsNeg2 && origHeight < y && y < origHeight2)
                                {
                                    // Left of -2W with the height mirrored: y is |x| * ratio.
                                    // Example: x = -450 gives y = 180, so width -250 and height
                                    // -100.
                                    int xx = System.Math.Abs(x);
                                    y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg2 && origHeight < y && y < origHeight2)
                                {
                                    // On the -2W column with y between H and 2H, y snaps to 2H:
                                    // both axes fully mirrored.
                                    y = origHeight2;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && origHeight < y && y < origHeight2)
                                {
                                    // Mirrored on both axes: |x| is compared with y. Example: x =
                                    // -350, y = 150 gives 140 < 150, so x = -375, width -175 and
                                    // height -70.
                                    int xx = System.Math.Abs(x);
                                    int yy = y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg && origHeight < y && y < origHeight2)
                                {
                                    // On the anchor's column with the height mirrored: y - 2H
                                    // drives x. Example: y = 150 gives x = -25, so width 175 and
                                    // height -70.
                                    int yy = y - origHeight2;
                                    x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg < x && x < 0 && origHeight < y && y < origHeight2)
                                {
                                    // Inward in width, mirrored in height: the shortfall 2H - y is
                                    // compared with |x|. Example: x = -50, y = 150 gives 20 > 10,
                                    // so x = -25, width 175 and height -70.
                                    int xx = System.Math.Abs(x);
                                    int yy = origHeight2 - y;
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = origHeight2 - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && origHeight < y && y < origHeight2)
                                {
                                    // On the left edge's column with y between H and 2H, y snaps
                                    // to 2H: the full pressed height mirrored downward.
                                    y = origHeight2;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (0 < x && origHeight < y && y < origHeight2)
                                {
                                    // Rightward with the height mirrored: x pushes y past 2H.
                                    // Example: x = 50 gives y = 180, so width 250 and height -100.
                                    y = origHeight2 + Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < widthAsNeg2 && y == origHeight2)
                                {
                                    int xx = System.Math.Abs(x);
                                    // On the 2H row left of -2W: y is |x| * ratio, as in the band
                                    // above.
                                    y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg2 && y == origHeight2)
                                {
                                    // On both doubled lines: the full pressed size mirrored on
                                    // both axes.
                                    y = origHeight2;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && y == origHeight2)
                                {
                                    // On the 2H row between -2W and -W, x snaps to -2W: both axes
                                    // fully mirrored.
                                    x = widthAsNeg2;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg && y == origHeight2)
                                {
                                    // On the 2H row at -W, x returns to 0: the height mirrored,
                                    // width unchanged.
                                    x = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg < x && x < 0 && y == origHeight2)
                                {
                                    x = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && y == origHeight2)
                                {
                                    // At the 2H row on the left edge's column: the height fully
                                    // mirrored and the width unchanged.
                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (0 < x && y == origHeight2)
                                {
                                    // On the 2H row to the right: x pushes y past 2H, as in the
                                    // band above.
                                    y = origHeight2 + Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x < widthAsNeg2 && origHeight2 < y)
                                {
                                    // Left of -2W and beyond 2H: |x| is compared with y. Example:
                                    // x = -450, y = 190 gives 180 < 190, so x = -475, width -275
                                    // and height -110.
                                    int xx = System.Math.Abs(x);
                                    int yy = y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg2 && origHeight2 < y)
                                {
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && origHeight2 < y)
                                {
                                    // Beyond 2H down with x between -2W and -W: y drives x.
                                    // Example: y = 170 gives x = -425, so width -225 and height
                                    // -90.
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == widthAsNeg && origHeight2 < y)
                                {
                                    x = widthAsNeg2 + Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (widthAsNeg < x && x < 0 && origHeight2 < y)
                                {
                                    // Beyond 2H down with x between -W and 0: x is set from -2W
                                    // plus the y-driven amount. Example: y = 170 gives x = 25, so
                                    // width 225 and height -90.
                                    x = widthAsNeg2 + Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (x == 0 && origHeight2 < y)
                                {
                                    x = widthAsNeg2 + Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                else if (0 < x && origHeight2 < y)
                                {
                                    // Right of the shape and beyond 2H: x is compared with the
                                    // overshoot past 2H. Example: x = 50, y = 180 gives 20, not
                                    // below 20, so y = 180, giving width 250 and height -100.
                                    int xx = x;
                                    int yy = y - origHeight2;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = origHeight2 + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top + y;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height - y;
                                }
                                break;
                            #endregion HDS_RIGHTTOP
                            #region HDS_LEFT
                            // Anchored horizontal resize: only the left edge moves. Example: x =
                            // -20 gives width 220 with the right edge fixed.
                            case HitDownSquare.HDS_LEFT:
                                rect.X = _downRectangles[index].Left + x;
                                rect.Y = _downRectangles[index].Top;
                                rect.Width = _downRectangles[index].Width - x;
                                rect.Height = _downRectangles[index].Height;
                                break;
                            #endregion HDS_LEFT
                            #region HDS_LEFTBOTTOM
                            // The top-right corner stays: Y is never changed, width W - x and
                            // height H + y. -H and -2H play the roles H and 2H have for the
                            // top-left handle.
                            case HitDownSquare.HDS_LEFTBOTTOM:
                                if (x < 0 && y < heightAsNeg2)
                                {
                                    // Left of the shape and above -2H: outward x is compared with
                                    // the overshoot past -2H. Example: x = -30, y = -180 gives yy
                                    // = 20; 12 < 20, so x = -50, width 250 and height -100.
                                    int xx = System.Math.Abs(x);
                                    int yy = heightAsNeg2 - y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = heightAsNeg2 - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && y < heightAsNeg2)
                                {
                                    int xx = y - heightAsNeg2;
                                    x = Convert.ToInt32(System.Math.Round(xx / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (0 < x && x < origWidth && y < heightAsNeg2)
                                {
                                    int xx = y - heightAsNeg2;
                                    // Above -2H inside the width: the overshoot drives x. Example:
                                    // y = -170 gives x = -25, so width 225 and height -90.
                                    x = Convert.ToInt32(System.Math.Round(xx / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == origWidth && y < heightAsNeg2)
                                {
                                    int xx = y - heightAsNeg2;
                                    x = Convert.ToInt32(System.Math.Round(xx / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth < x && x < origWidth2 && y < heightAsNeg2)
                                {
                                    int yy = System.Math.Abs(y);
                                    // Above -2H with x between W and 2W: |y| drives x. Example: y
                                    // = -170 gives x = 425, so width -225 and height -90.
                                    x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 == x && y < heightAsNeg2)
                                {
                                    int yy = System.Math.Abs(y);
                                    x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 < x && y < heightAsNeg2)
                                {
                                    // Right of 2W and above -2H: x is compared with |y|. Example:
                                    // x = 450, y = -190 gives 180 < 190, so x = 475, width -275
                                    // and height -110.
                                    int xx = x;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < 0 && y == heightAsNeg2)
                                {
                                    // On the -2H row with x outward: x pushes y further up.
                                    // Example: x = -50 gives y = -180, so width 250 and height
                                    // -100.
                                    y = heightAsNeg2 + Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && y == heightAsNeg2)
                                {
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (0 < x && x < origWidth && y == heightAsNeg2)
                                {
                                    // On the -2H row inside the width, x returns to 0: the full
                                    // height mirrored upward, width unchanged.
                                    x = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == origWidth && y == heightAsNeg2)
                                {
                                    x = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth < x && x < origWidth2 && y == heightAsNeg2)
                                {
                                    // On the -2H row between W and 2W, x snaps to 2W: both axes
                                    // fully mirrored.
                                    x = origWidth2;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 == x && y == heightAsNeg2)
                                {
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 < x && y == heightAsNeg2)
                                {
                                    // On the -2H row right of 2W: x drives y. Example: x = 450
                                    // gives y = -180, so width -250 and height -100.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < 0 && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // Leftward with y between -2H and -H: the height is mirrored,
                                    // and x pushes y past -2H.
                                    y = heightAsNeg2 + Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // On the left edge's column with y between -2H and -H, y snaps
                                    // to -2H.
                                    y = heightAsNeg2;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (0 < x && x < origWidth && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // Inward in width, mirrored in height: yy = y + 2H is the
                                    // shortfall. Example: x = 50, y = -150 gives 20 > 10, so x =
                                    // 25, width 175 and height -70.
                                    int xx = x;
                                    int yy = y - heightAsNeg2;
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = heightAsNeg2 + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == origWidth && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // On the anchor's column with the height mirrored: the
                                    // shortfall drives x, so y = -150 gives x = 25 and width 175.
                                    int yy = y - heightAsNeg2;
                                    x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth < x && x < origWidth2 && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // Mirrored on both axes: x is compared with |y|. Example: x =
                                    // 350, y = -150 gives 140 < 150, so x = 375, width -175 and
                                    // height -70.
                                    int xx = x;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 == x && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // On the 2W column with the height mirrored: y drives x, so y
                                    // = -150 gives x = 375.
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 < x && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // Right of 2W with the height mirrored: x drives y. Example: x
                                    // = 450 gives y = -180, so width -250 and height -100.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < 0 && y == heightAsNeg)
                                {
                                    // On the anchor's row with x outward: x drives a positive y.
                                    // Example: x = -50 gives y = 20 and 250 x 100.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && y == heightAsNeg)
                                {
                                    // On the handle's column at the anchor's row the pressed
                                    // bounds are restored.
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && x < origWidth && y == heightAsNeg)
                                {
                                    // On the anchor's row inside the width: x drives y. Example: x
                                    // = 50 gives y = -20 and 150 x 60.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == origWidth && y == heightAsNeg)
                                {
                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth < x && x < origWidth2 && y == heightAsNeg)
                                {
                                    // On the anchor's row between W and 2W: the distance past W
                                    // drives y. Example: x = 350 gives y = -20, so width -150 and
                                    // height 60.
                                    y = heightAsNeg + Convert.ToInt32(System.Math.Round((x - origWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 == x && y == heightAsNeg)
                                {
                                    y = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 < x && y == heightAsNeg)
                                {
                                    // On the anchor's row right of 2W: the overshoot drives y
                                    // downward.
                                    y = Convert.ToInt32(System.Math.Round((x - origWidth2) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < 0 && heightAsNeg < y && y < 0)
                                {
                                    // Leftward with y between -H and 0: x drives a positive y, the
                                    // same rule as on the handle's row.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && heightAsNeg < y && y < 0)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && x < origWidth && heightAsNeg < y && y < 0)
                                {
                                    // Both inward: the smaller shrink wins. Example: x = 50, y =
                                    // -10 gives 20 > 10, so x = 25 and 175 x 70.
                                    int xx = x;
                                    int yy = System.Math.Abs(y);
                                    if (xx * heightScaleWidth > yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = -Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == origWidth && heightAsNeg < y && y < 0)
                                {
                                    // On the anchor's column the width would be 0, so |y| drives
                                    // x. Example: y = -10 gives x = 25 and 175 x 70.
                                    int yy = System.Math.Abs(y);
                                    x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth < x && x < origWidth2 && heightAsNeg < y && y < 0)
                                {
                                    // Mirrored in width, inward in height: xx = x - W is compared
                                    // with yy = y + H. Example: x = 350, y = -10 gives 60 < 70, so
                                    // x = 375, width -175 and height 70.
                                    int xx = x - origWidth;
                                    int yy = y + origHeight;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = origWidth + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = heightAsNeg + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 == x && heightAsNeg < y && y < 0)
                                {
                                    // On the 2W column with y between -H and 0, y returns to 0:
                                    // the full horizontal mirror.
                                    y = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 < x && heightAsNeg < y && y < 0)
                                {
                                    // Right of 2W with y between -H and 0: the overshoot drives y
                                    // downward.
                                    y = Convert.ToInt32(System.Math.Round((x - origWidth2) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < 0 && y == 0)
                                {
                                    // Leftward on the handle's row: x drives a positive y, so x =
                                    // -50 gives 250 x 100.
                                    y = -Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && y == 0)
                                {
                                    // On the handle's row between its corner and the anchor the
                                    // pressed bounds are restored.
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && x < origWidth && y == 0)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (x == origWidth && y == 0)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (origWidth < x && x < origWidth2 && y == 0)
                                {
                                    y = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 == x && y == 0)
                                {
                                    y = 0;

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 < x && y == 0)
                                {
                                    // On the handle's row right of 2W: the overshoot drives y
                                    // downward.
                                    y = Convert.ToInt32(System.Math.Round((x - origWidth2) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < 0 && 0 < y)
                                {
                                    // Outward to the left and down: the larger growth drives.
                                    // Example: x = -30, y = 20 gives 12 < 20, so x = -50 and 250 x
                                    // 100.
                                    int xx = System.Math.Abs(x);
                                    int yy = y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = -Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && 0 < y)
                                {
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (0 < x && x < origWidth && 0 < y)
                                {
                                    // Downward inside the width: y drives x. Example: y = 10 gives
                                    // x = -25 and 225 x 90.
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == origWidth && 0 < y)
                                {
                                    x = -Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth < x && x < origWidth2 && 0 < y)
                                {
                                    int yy = y + origHeight;
                                    // Downward with x between W and 2W: y + H drives x past W.
                                    // Example: y = 10 gives x = 425, so width -225 and height 90.
                                    x = origWidth + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 == x && 0 < y)
                                {
                                    int yy = y + origHeight;
                                    x = origWidth + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (origWidth2 < x && 0 < y)
                                {
                                    // Right of 2W and downward: the overshoot is compared with y.
                                    // Example: x = 450, y = 10 gives 20, not below 10, so y = 20,
                                    // giving width -250 and height 100.
                                    int xx = x - origWidth2;
                                    int yy = y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = origWidth2 + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left + x;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width - x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                break;
                            #endregion HDS_LEFTBOTTOM

                            #region HDS_RIGHT
                            // Anchored horizontal resize: only the right edge moves.
                            case HitDownSquare.HDS_RIGHT:
                                rect.X = _downRectangles[index].Left;
                                rect.Y = _downRectangles[index].Top;
                                rect.Width = _downRectangles[index].Width + x;
                                rect.Height = _downRectangles[index].Height;
                                break;
                            #endregion HDS_RIGHT

                            #region HDS_BOTTOM
                            // Anchored vertical resize: only the bottom moves.
                            case HitDownSquare.HDS_BOTTOM:
                                rect.X = _downRectangles[index].Left;
                                rect.Y = _downRectangles[index].Top;
                                rect.Width = _downRectangles[index].Width;
                                rect.Height = _downRectangles[index].Height + y;
                                break;
                            #endregion HDS_BOTTOM

                            #region HDS_RIGHTBOTTOM
                            // The top-left corner stays: X and Y are never changed, width W + x
                            // and height H + y. -W, -2W, -H and -2H mark where the sides cross the
                            // anchor and where they form a full mirror.
                            case HitDownSquare.HDS_RIGHTBOTTOM:
                                if (x < widthAsNeg2 && y < heightAsNeg2)
                                {
                                    // Flipped up and left past the press size. With negative
                                    // values, x * heightScaleWidth > y picks the larger overshoot. Example:
                                    // x = -410, y = -170 gives -164 > -170, so x = -425, width
                                    // -225 and height -90.
                                    if (x * heightScaleWidth > y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg2 && y < heightAsNeg2)
                                {
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && y < heightAsNeg2)
                                {
                                    // Above -2H with x between -2W and -W: y drives x. Example: y
                                    // = -170 gives x = -425, so width -225 and height -90.
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg && y < heightAsNeg2)
                                {
                                    x = Convert.ToInt32(System.Math.Round((heightAsNeg2 - y) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg < x && x < 0 && y < heightAsNeg2)
                                {
                                    // Above -2H with x between -W and 0: the overshoot past -2H
                                    // drives a positive x. Example: y = -170 gives x = 25, so
                                    // width 225 and height -90.
                                    x = Convert.ToInt32(System.Math.Round((heightAsNeg2 - y) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && y < heightAsNeg2)
                                {
                                    x = Convert.ToInt32(System.Math.Round((heightAsNeg2 - y) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (0 < x && y < heightAsNeg2)
                                {
                                    // Right of the shape and above -2H: x is compared with the
                                    // overshoot. Example: x = 50, y = -180 gives 20, not below 20,
                                    // so y = -180, giving width 250 and height -100.
                                    int xx = x;
                                    int yy = heightAsNeg2 - y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = heightAsNeg2 - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < widthAsNeg2 && y == heightAsNeg2)
                                {
                                    // On the -2H row left of -2W: x drives y.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg2 && y == heightAsNeg2)
                                {
                                    // On both doubled lines: the full pressed size mirrored on
                                    // both axes.
                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && y == heightAsNeg2)
                                {
                                    // On the -2H row between -2W and -W, x snaps to -2W: both axes
                                    // fully mirrored.
                                    x = widthAsNeg2;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg && y == heightAsNeg2)
                                {
                                    // On the -2H row at -W, x returns to 0: the height fully
                                    // mirrored, width unchanged.
                                    x = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg < x && x < 0 && y == heightAsNeg2)
                                {
                                    x = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && y == heightAsNeg2)
                                {
                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (0 < x && y == heightAsNeg2)
                                {
                                    // On the -2H row to the right: x pushes y past -2H. Example: x
                                    // = 50 gives y = -180, so width 250 and height -100.
                                    y = heightAsNeg2 - Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < widthAsNeg2 && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // Left of -2W with y between -2H and -H: x drives y.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg2 && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // Both mirrored, both negative: the larger magnitude drives.
                                    // Example: x = -350, y = -150 gives -140 > -150, so x = -375,
                                    // width -175 and height -70.
                                    if (x * heightScaleWidth > y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // On the anchor's column with the height mirrored: y + H
                                    // drives x. Example: y = -150 gives x = -25, so width 175 and
                                    // height -70.
                                    x = widthAsNeg - Convert.ToInt32(System.Math.Round((y + origHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg < x && x < 0 && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // Inward in width, mirrored in height: xx = W + x is compared
                                    // with yy = -H - y. Example: x = -50, y = -150 gives 60 < 70,
                                    // so x = -25, width 175 and height -70.
                                    int xx = origWidth + x;
                                    int yy = heightAsNeg - y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = widthAsNeg + Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = heightAsNeg - Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // On the handle's column with y between -2H and -H, y snaps to
                                    // -2H: the full height mirrored.
                                    y = heightAsNeg2;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (0 < x && heightAsNeg2 < y && y < heightAsNeg)
                                {
                                    // Rightward with the height mirrored: x pushes y past -2H, as
                                    // on the -2H row.
                                    y = heightAsNeg2 - Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < widthAsNeg2 && y == heightAsNeg)
                                {
                                    // On the anchor's row left of -2W: the overshoot drives y.
                                    // Example: x = -450 gives y = 20, so width -250 and height
                                    // 100.
                                    y = Convert.ToInt32(System.Math.Round((widthAsNeg2 - x) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg2 && y == heightAsNeg)
                                {
                                    // At -2W on the anchor's row: the full horizontal mirror,
                                    // height back to H.
                                    x = widthAsNeg2;
                                    y = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && y == heightAsNeg)
                                {
                                    y = Convert.ToInt32(System.Math.Round((widthAsNeg + x) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg && y == heightAsNeg)
                                {
                                    // At the point diagonally across from the handle both sizes
                                    // reach 0.
                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg < x && x < 0 && y == heightAsNeg)
                                {
                                    // Inward on the anchor's row: x drives y. Example: x = -50
                                    // gives y = -20 and 150 x 60.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && y == heightAsNeg)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && y == heightAsNeg)
                                {
                                    // Rightward on the anchor's row: x drives y. Example: x = 50
                                    // gives y = 20 and 250 x 100.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < widthAsNeg2 && heightAsNeg < y && y < 0)
                                {
                                    // Left of -2W with y between -H and 0: the overshoot drives y,
                                    // as on the anchor's row.
                                    y = Convert.ToInt32(System.Math.Round((widthAsNeg2 - x) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg2 && heightAsNeg < y && y < 0)
                                {
                                    // On the -2W column with y between -H and 0, y returns to 0:
                                    // the full horizontal mirror.
                                    x = widthAsNeg2;
                                    y = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && heightAsNeg < y && y < 0)
                                {
                                    // Mirrored in width, inward in height: xx = -W - x is compared
                                    // with yy = H + y. Example: x = -350, y = -10 gives 60 < 70,
                                    // so x = -375, width -175 and height 70.
                                    int xx = widthAsNeg - x;
                                    int yy = origHeight + y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = widthAsNeg - Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = heightAsNeg + Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg && heightAsNeg < y && y < 0)
                                {
                                    // On the anchor's column the width would be 0, so y drives x.
                                    // Example: y = -10 gives x = -25 and 175 x 70.
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg < x && x < 0 && heightAsNeg < y && y < 0)
                                {
                                    // Both inward and negative: x * ratio < y means x would shrink
                                    // the height more, so x is rebuilt from y and the smaller
                                    // shrink wins. Example: x = -50, y = -10 gives -20 < -10, so x
                                    // = -25 and 175 x 70.
                                    if (x * heightScaleWidth < y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && heightAsNeg < y && y < 0)
                                {
                                    // On the handle's column with y between -H and 0 the pressed
                                    // bounds are restored.
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && heightAsNeg < y && y < 0)
                                {
                                    // Rightward with y between -H and 0: x drives y. Example: x =
                                    // 50 gives y = 20 and 250 x 100.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < widthAsNeg2 && y == 0)
                                {
                                    // On the handle's row left of -2W: the overshoot drives y
                                    // downward.
                                    y = Convert.ToInt32(System.Math.Round((widthAsNeg2 - x) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg2 && y == 0)
                                {
                                    x = widthAsNeg2;
                                    y = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && y == 0)
                                {
                                    // On the handle's row between -2W and -W, x snaps to -2W with
                                    // y at 0: the full horizontal mirror.
                                    x = widthAsNeg2;
                                    y = 0;

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg && y == 0)
                                {
                                    // On the handle's row between -W and 0, and at either end of
                                    // that span, the pressed bounds are restored.
                                    rect = _downRectangles[index];
                                }
                                else if (widthAsNeg < x && x < 0 && y == 0)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (x == 0 && y == 0)
                                {
                                    rect = _downRectangles[index];
                                }
                                else if (0 < x && y == 0)
                                {
                                    // Rightward on the handle's row: x drives y. Example: x = 50
                                    // gives y = 20 and 250 x 100.
                                    y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x < widthAsNeg2 && 0 < y)
                                {
                                    // Left of -2W and downward: the overshoot is compared with y.
                                    // Example: x = -450, y = 10 gives 20, not below 10, so y = 20,
                                    // giving width -250 and height 100.
                                    int xx = widthAsNeg2 - x;
                                    int yy = y;
                                    if (xx * heightScaleWidth < yy)
                                    {
                                        x = widthAsNeg2 - Convert.ToInt32(System.Math.Round(yy / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(xx * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg2 && 0 < y)
                                {
                                    x = widthAsNeg2 - Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg2 < x && x < widthAsNeg && 0 < y)
                                {
                                    // Downward with x between -2W and -W: y pushes x past -2W.
                                    // Example: y = 10 gives x = -425, so width -225 and height 90.
                                    x = widthAsNeg2 - Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == widthAsNeg && 0 < y)
                                {
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (widthAsNeg < x && x < 0 && 0 < y)
                                {
                                    // Downward with x between -W and 0: y drives a positive x.
                                    // Example: y = 10 gives x = 25 and 225 x 90.
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (x == 0 && 0 < y)
                                {
                                    x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                else if (0 < x && 0 < y)
                                {
                                    // Outward on both axes: the larger growth drives. Example: x =
                                    // 30, y = 20 gives 12 < 20, so x = 50 and 250 x 100.
                                    if (x * heightScaleWidth < y)
                                    {
                                        x = Convert.ToInt32(System.Math.Round(y / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        y = Convert.ToInt32(System.Math.Round(x * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                    }

                                    rect.X = _downRectangles[index].Left;
                                    rect.Y = _downRectangles[index].Top;
                                    rect.Width = _downRectangles[index].Width + x;
                                    rect.Height = _downRectangles[index].Height + y;
                                }
                                break;
                                #endregion HDS_RIGHTBOTTOM
                        }
                    }
                    #endregion ctrl
                }
            }
            else
            {
                #region shift
                // No ratio rule: Shift alone resizes about the centre, each axis on its own.
                if (_isShiftDown)
                {
                    int x = p.X - _startX;
                    int y = p.Y - _startY;
                    switch (_currHitPlace)
                    {
                        // Both corners opposite each other move. Example on 200 x 80: x = 10, y =
                        // 5 gives 180 x 70 at Left + 10, Top + 5.
                        case HitDownSquare.HDS_LEFTTOP:
                            rect.X = _downRectangles[index].Left + x;
                            rect.Y = _downRectangles[index].Top + y;
                            rect.Width = _downRectangles[index].Width - x - x;
                            rect.Height = _downRectangles[index].Height - y - y;
                            break;
                        // Only the height changes, centred: y = 10 gives height 60 at Top + 10.
                        case HitDownSquare.HDS_TOP:
                            rect.X = _downRectangles[index].Left;
                            rect.Y = _downRectangles[index].Top + y;
                            rect.Width = _downRectangles[index].Width;
                            rect.Height = _downRectangles[index].Height - y - y;
                            break;
                        // The right edge moves by x and the left by -x. Example: x = 20 widens the
                        // shape by 40 with its left edge 20 further left.
                        case HitDownSquare.HDS_RIGHTTOP:
                            rect.X = _downRectangles[index].Left - x;
                            rect.Y = _downRectangles[index].Top + y;
                            rect.Width = _downRectangles[index].Width + x + x;
                            rect.Height = _downRectangles[index].Height - y - y;
                            break;
                        // Only the width changes, centred: x = -20 gives width 240 at Left - 20.
                        case HitDownSquare.HDS_LEFT:
                            rect.X = _downRectangles[index].Left + x;
                            rect.Y = _downRectangles[index].Top;
                            rect.Width = _downRectangles[index].Width - x - x;
                            rect.Height = _downRectangles[index].Height;
                            break;
                        // The bottom moves by y and the top by -y, while x works as for the left
                        // side.
                        case HitDownSquare.HDS_LEFTBOTTOM:
                            rect.X = _downRectangles[index].Left + x;
                            rect.Y = _downRectangles[index].Top - y;
                            rect.Width = _downRectangles[index].Width - x - x;
                            rect.Height = _downRectangles[index].Height + y + y;
                            break;
                        // Centred horizontal resize from the right: x = 20 gives width 240.
                        case HitDownSquare.HDS_RIGHT:
                            rect.X = _downRectangles[index].Left - x;
                            rect.Y = _downRectangles[index].Top;
                            rect.Width = _downRectangles[index].Width + x + x;
                            rect.Height = _downRectangles[index].Height;
                            break;
                        // Centred vertical resize from the bottom: y = 10 gives height 100 at Top
                        // - 10.
                        case HitDownSquare.HDS_BOTTOM:
                            rect.X = _downRectangles[index].Left;
                            rect.Y = _downRectangles[index].Top - y;
                            rect.Width = _downRectangles[index].Width;
                            rect.Height = _downRectangles[index].Height + y + y;
                            break;
                        // All four edges move symmetrically: x = 20, y = 10 on 200 x 80 gives 240
                        // x 100 at Left - 20, Top - 10.
                        case HitDownSquare.HDS_RIGHTBOTTOM:
                            rect.X = _downRectangles[index].Left - x;
                            rect.Y = _downRectangles[index].Top - y;
                            rect.Width = _downRectangles[index].Width + x + x;
                            rect.Height = _downRectangles[index].Height + y + y;
                            break;
                        case HitDownSquare.HDS_MOVE:
                            //分配到横轴和纵轴限制在一个方向
                            int _absX = System.Math.Abs(x);
                            // The axis with the larger travel wins and a tie moves horizontally.
                            // Example: x = 12, y = -30 moves only 30 up.
                            int _absY = System.Math.Abs(y);
                            if (_absX < _absY)
                            {
                                rect.X = _downRectangles[index].Left;
                                rect.Y = _downRectangles[index].Top + y;
                            }
                            else
                            {
                                rect.X = _downRectangles[index].Left + x;
                                rect.Y = _downRectangles[index].Top;
                            }
                            rect.Width = _downRectangles[index].Width;
                            rect.Height = _downRectangles[index].Height;
                            break;
                    }
                }
                #endregion shift
                #region nothing
                else
                {
                    // No modifier and no fixed ratio: the dragged edges follow the mouse and the
                    // others stay. A drag past the opposite edge leaves a negative size, which
                    // DragHandler turns around.
                    int x = p.X - _startX;
                    int y = p.Y - _startY;
                    switch (_currHitPlace)
                    {
                        // The bottom-right corner stays. Example: x = 10, y = 5 on 200 x 80 gives
                        // 190 x 75.
                        case HitDownSquare.HDS_LEFTTOP:
                            rect.X = _downRectangles[index].Left + x;
                            rect.Y = _downRectangles[index].Top + y;
                            rect.Width = _downRectangles[index].Width - x;
                            rect.Height = _downRectangles[index].Height - y;
                            break;
                        case HitDownSquare.HDS_TOP:
                            rect.X = _downRectangles[index].Left;
                            rect.Y = _downRectangles[index].Top + y;
                            rect.Width = _downRectangles[index].Width;
                            rect.Height = _downRectangles[index].Height - y;
                            break;
                        // The left edge and the bottom stay: x widens to the right and y moves the
                        // top.
                        case HitDownSquare.HDS_RIGHTTOP:
                            rect.X = _downRectangles[index].Left;
                            rect.Y = _downRectangles[index].Top + y;
                            rect.Width = _downRectangles[index].Width + x;
                            rect.Height = _downRectangles[index].Height - y;
                            break;
                        case HitDownSquare.HDS_LEFT:
                            rect.X = _downRectangles[index].Left + x;
                            rect.Y = _downRectangles[index].Top;
                            rect.Width = _downRectangles[index].Width - x;
                            rect.Height = _downRectangles[index].Height;
                            break;
                        // The left edge stays. Example: RIGHT with x = -250 on (100, 50, 200, 80)
                        // gives width -50, which DragHandler turns into left 50, width 50.
                        case HitDownSquare.HDS_RIGHT:
                            rect.X = _downRectangles[index].Left;
                            rect.Y = _downRectangles[index].Top;
                            rect.Width = _downRectangles[index].Width + x;
                            rect.Height = _downRectangles[index].Height;
                            break;
                        // The top and the right edge stay: x moves the left edge and y moves the
                        // bottom.
                        case HitDownSquare.HDS_LEFTBOTTOM:
                            rect.X = _downRectangles[index].Left + x;
                            rect.Y = _downRectangles[index].Top;
                            rect.Width = _downRectangles[index].Width - x;
                            rect.Height = _downRectangles[index].Height + y;
                            break;
                        case HitDownSquare.HDS_BOTTOM:
                            rect.X = _downRectangles[index].Left;
                            rect.Y = _downRectangles[index].Top;
                            rect.Width = _downRectangles[index].Width;
                            rect.Height = _downRectangles[index].Height + y;
                            break;
                        // The top-left corner stays and the size follows both deltas.
                        case HitDownSquare.HDS_RIGHTBOTTOM:
                            rect.X = _downRectangles[index].Left;
                            rect.Y = _downRectangles[index].Top;
                            rect.Width = _downRectangles[index].Width + x;
                            rect.Height = _downRectangles[index].Height + y;
                            break;
                        // The size stays and the whole shape follows the mouse on both axes.
                        case HitDownSquare.HDS_MOVE:
                            rect.X = _downRectangles[index].Left + x;
                            rect.Y = _downRectangles[index].Top + y;
                            rect.Width = _downRectangles[index].Width;
                            rect.Height = _downRectangles[index].Height;
                            break;
                    }
                }
                #endregion nothing
            }

            // In follow mode DragHandler applies the change to the item at once and no preview is
            // drawn.
            if (_isRealFollow)
            {
                DragHandler(index);
            }
            else
            {
                // Draws the new preview and erases the old one in one call. The old rectangle must
                // be passed before the next line overwrites it, or the previous trace could not be
                // removed.
                DrawReversibleFrame(_itemLockTypes[index], _moveRectangles[index], rect);
            }
            // Stored for the next step, for a Shift or Ctrl refresh, and for the erase and apply
            // in MouseUp.
            _moveRectangles[index] = rect;
        }

        /// <summary>
        /// 绘制拖拽痕迹，如果坐标为空，则只清除当前的虚框
        /// </summary>
        private void DrawReversibleFrame(ItemLock itemLock, Rectangle? rectOriginal, Rectangle? rectCurrent)
        {
            // Does nothing when the frame has no item or the item has no owner to draw on.
            if (_item != null && _item.Owner != null)
            {
                // Fully locked items get no preview even though their rectangles are still
                // computed; DragHandler skips them too, so preview and result agree.
                if (itemLock == ItemLock.LockLocationAndSize)
                {
                    return;
                }
                // Size-locked items still show moves, including the HDS_NONE case, but not
                // resizes; DragHandler applies the same rule.
                if (itemLock == ItemLock.LockSize &&
                    _currHitPlace != HitDownSquare.HDS_MOVE &&
                    _currHitPlace != HitDownSquare.HDS_NONE)
                {
                    return;
                }

                if (rectCurrent != null)
                {
                    Rectangle current = rectCurrent.Value;
                    // Both rectangles get the same one-pixel enlargement, so the frame drawn for a
                    // step and the one drawn later to erase it cover the same pixels.
                    current.Width += 1;
                    current.Height += 1;
                    _item.Owner.DrawReversibleFrame(current);
                }
                // The old rectangle is only drawn over once a preview exists; before the first
                // move it was never drawn, and drawing it would add a trace instead of removing
                // one.
                if (rectOriginal != null && _isMouseMoveInPaperArea)
                {
                    Rectangle original = rectOriginal.Value;
                    original.Width += 1;
                    original.Height += 1;
                    _item.Owner.DrawReversibleFrame(original);
                }
            }
        }

        /// <summary>
        /// 根据给定拉拽矩形范围设置组件的值
        /// </summary>
        private void DragHandler(int index)
        {
            //组件是否锁定
            ItemLock itemLockType = _itemLockTypes[index];
            // Lock rules match DrawReversibleFrame: fully locked items never change, and
            // size-locked items only move.
            if (itemLockType == ItemLock.LockLocationAndSize)
            {
                return;
            }
            if (itemLockType == ItemLock.LockSize &&
                _currHitPlace != HitDownSquare.HDS_MOVE &&
                _currHitPlace != HitDownSquare.HDS_NONE)
            {
                return;
            }

            // The last computed preview rectangle for this item.
            Rectangle rect = _moveRectangles[index];
            // Looked up by the index used at mouse down, so SelectedItems must hold the same items
            // in the same order as when the drag began.
            LayoutItem layoutItem = _item.Owner.SelectedItems[index];
            int top = 0;
            int left = 0;
            int width = 0;
            int height = 0;

            // A negative width means the dragged edge crossed the opposite one, so Right lies left
            // of X. Example: X 100 with Width -50 gives left 50 and width 0 - (-50) = 50.
            if (rect.Width < 0)
            {
                left = rect.Right;
                width -= rect.Width;
            }
            else
            {
                left = rect.Left;
                width = rect.Width;
            }

            // Same turn-around for height: Y 40 with Height -30 gives top 10 and height 30.
            if (rect.Height < 0)
            {
                top = rect.Bottom;
                height -= rect.Height;
            }
            else
            {
                top = rect.Top;
                height = rect.Height;
            }

            // Any bound out of range rejects the whole change rather than clamping it, and the
            // item keeps its current bounds with no message. Left and top must be non-negative,
            // within the owner's maximums and inside PaperArea; width and height must lie between
            // the owner's minimum and maximum.
            if (left < 0 ||
                layoutItem.Owner.MaxItemLeft < left ||
                top < 0 ||
                layoutItem.Owner.MaxItemTop < top ||
                width < layoutItem.Owner.MinItemWidth ||
                layoutItem.Owner.MaxItemWidth < width ||
                height < layoutItem.Owner.MinItemHeight ||
                layoutItem.Owner.MaxItemHeight < height ||
                layoutItem.Owner.PaperArea.Width - 1 < left || //画布left是否过大
                layoutItem.Owner.PaperArea.Height - 1 < top)//画布top是否过大
            {
                return;
            }

            // Position is set before size, and the item is then asked to reset its frame for the
            // new bounds.
            layoutItem.MoveItem(left, top);
            layoutItem.ChangeItemSize(width, height);
            layoutItem.ResetItemFrame();
        }

        /// <summary>
        /// 组装拖拽虚框矩形范围（控点方块及边线）
        /// </summary>
        private GraphicsPath SetViewRectangle()
        {
            // Lays out the handles and strips in frame coordinates from the current Bounds and
            // returns them as one path for the window region. It also refreshes the arrays that
            // DrawFrame and Pointer read, so it must run after Bounds is set.
            GraphicsPath _points = new GraphicsPath();

            // Without an item the path stays empty and the arrays keep their previous contents.
            if (_item == null)
            {
                return _points;
            }

            // index: 0-7=左上 右上 左下 右下 上 下 左 右
            _handlerRect[0] = new Rectangle(0, 0, SQUARE_WIDTH, SQUARE_WIDTH);
            // Corner squares sit flush with the frame's edges, and middle squares are centred
            // using integer halves. Example frame 107 x 57: top-right at x 100, bottom-left at y
            // 50, top-middle at x 50, left-middle at y 25.
            _handlerRect[1] = new Rectangle(this.Bounds.Width - SQUARE_WIDTH, 0, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[2] = new Rectangle(0, this.Bounds.Height - SQUARE_WIDTH, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[3] = new Rectangle(_handlerRect[1].X, _handlerRect[2].Y, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[4] = new Rectangle(this.Bounds.Width / 2 - SQUARE_WIDTH_HALF, 0, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[5] = new Rectangle(_handlerRect[4].X, _handlerRect[2].Y, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[6] = new Rectangle(0, this.Bounds.Height / 2 - SQUARE_WIDTH_HALF, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[7] = new Rectangle(_handlerRect[1].X, _handlerRect[6].Y, SQUARE_WIDTH, SQUARE_WIDTH);

            // The outline copies are one pixel smaller so a one-pixel pen stays inside each filled
            // square.
            for (int i = 0; i < 8; i++)
            {
                _handlerDrawRect[i] = _handlerRect[i];
                _handlerDrawRect[i].Width -= 1;
                _handlerDrawRect[i].Height -= 1;
            }

            // The handles are always part of the region, locked or not.
            _points.AddRectangles(_handlerRect);

            // Fully locked frames get no side strips, so they show only the handles and cannot be
            // grabbed along the border.
            if (_lock != ItemLock.LockLocationAndSize)
            {
                // Each strip starts after one handle, ends before the next, and is 1 pixel thick
                // at offset 3, so it runs through the handles' centres. Example frame 107 x 57:
                // the top-left strip spans x 7 to 49 at y 3, width 43.
                _sideRect[0] = new Rectangle(_handlerRect[0].X + SQUARE_WIDTH, _handlerRect[0].Y + SQUARE_WIDTH_HALF, _handlerRect[4].X - _handlerRect[0].X - SQUARE_WIDTH, 1);
                _sideRect[1] = new Rectangle(_handlerRect[4].X + SQUARE_WIDTH, _sideRect[0].Y, _handlerRect[1].X - _handlerRect[4].X - SQUARE_WIDTH, 1);
                _sideRect[2] = new Rectangle(_handlerRect[0].X + SQUARE_WIDTH_HALF, _handlerRect[0].Y + SQUARE_WIDTH, 1, _handlerRect[6].Y - _handlerRect[0].Y - SQUARE_WIDTH);
                _sideRect[3] = new Rectangle(_sideRect[2].X, _handlerRect[6].Y + SQUARE_WIDTH, 1, _handlerRect[2].Y - _handlerRect[6].Y - SQUARE_WIDTH);
                // The bottom strips reuse the top strips' x and width at the bottom handles' y +
                // 3, which is 53 in the example.
                _sideRect[4] = new Rectangle(_sideRect[0].X, _handlerRect[2].Y + SQUARE_WIDTH_HALF, _sideRect[0].Width, 1);
                _sideRect[5] = new Rectangle(_sideRect[1].X, _sideRect[4].Y, _sideRect[1].Width, 1);
                // The right strips reuse the left strips' y and height at the right handles' x +
                // 3, which is 103 in the example.
                _sideRect[6] = new Rectangle(_handlerRect[1].X + SQUARE_WIDTH_HALF, _sideRect[2].Y, 1, _sideRect[2].Height);
                _sideRect[7] = new Rectangle(_sideRect[6].X, _handlerRect[7].Y + SQUARE_WIDTH, 1, _sideRect[3].Height);

                // In the example this is (3, 3, 100, 50), the item's own bounds in frame
                // coordinates.
                _sideDrawRect = new Rectangle(SQUARE_WIDTH_HALF, SQUARE_WIDTH_HALF, this.Bounds.Width - SQUARE_WIDTH, this.Bounds.Height - SQUARE_WIDTH);

                _points.AddRectangles(_sideRect);
            }
            return _points;
        }

        /// <summary>
        /// Paints the handles and the dashed border. Everything outside the window region is
        /// clipped, so only the handles and strips show on the canvas.
        /// </summary>
        private void DrawFrame(Graphics graphics)
        {
            if (_item == null)
            {
                return;
            }
            using (Pen p = new Pen(Color.Black, 1))
            {
                p.DashStyle = DashStyle.Solid;

                // White squares with a black outline mark a free item; any lock paints solid black
                // squares instead.
                if (_lock == ItemLock.None)
                {
                    graphics.FillRectangles(System.Drawing.Brushes.White, _handlerRect);
                    graphics.DrawRectangles(p, _handlerDrawRect);
                }
                else
                {
                    graphics.FillRectangles(System.Drawing.Brushes.Black, _handlerRect);
                }

                // The dashed border is left out when the item is fully locked, matching the
                // missing side strips in the region.
                if (_lock != ItemLock.LockLocationAndSize)
                {
                    p.DashStyle = DashStyle.Dash;
                    graphics.DrawRectangle(p, _sideDrawRect);
                }
            }
        }

        /// <summary>
        /// Hit test that sets _currHitPlace and the cursor, and returns whether a drag may start at
        /// the point. A full lock refuses everything. The side strips are tested before the
        /// size-lock check, so size-locked items can still be moved; after that come the corner
        /// handles, then the middle ones.
        /// </summary>
        private bool Pointer(Point point)
        {
            if (_lock == ItemLock.LockLocationAndSize)
            {
                _currHitPlace = HitDownSquare.HDS_NONE;
                return false;
            }
            // Any hit on a side strip means a move, and the cursor shows all four directions.
            if (_moveHandlerRect.Contains(point) ||
                _sideRect[0].Contains(point) ||
                _sideRect[1].Contains(point) ||
                _sideRect[2].Contains(point) ||
                _sideRect[3].Contains(point) ||
                _sideRect[4].Contains(point) ||
                _sideRect[5].Contains(point) ||
                _sideRect[6].Contains(point) ||
                _sideRect[7].Contains(point)
                )
            {
                Cursor.Current = Cursors.SizeAll;
                _currHitPlace = HitDownSquare.HDS_MOVE;
                return true;
            }
            // Past the strip test, a size lock refuses every handle.
            if (_lock == ItemLock.LockSize)
            {
                _currHitPlace = HitDownSquare.HDS_NONE;
                return false;
            }
            //如果不存在于区域内
            if (!this.ClientRectangle.Contains(point))
            {
                _currHitPlace = HitDownSquare.HDS_NONE;
                return false;
            }

            // Corners are tested before middle squares. On a very small item they overlap, and
            // then the corner wins; for example, a zero-width item puts the top-middle square at
            // the same x as both top corners.
            if (_handlerRect[0].Contains(point))
            {
                Cursor.Current = Cursors.SizeNWSE;
                _currHitPlace = HitDownSquare.HDS_LEFTTOP;
                return true;
            }
            if (_handlerRect[3].Contains(point))
            {
                Cursor.Current = Cursors.SizeNWSE;
                _currHitPlace = HitDownSquare.HDS_RIGHTBOTTOM;
                return true;
            }
            if (_handlerRect[1].Contains(point))
            {
                Cursor.Current = Cursors.SizeNESW;
                _currHitPlace = HitDownSquare.HDS_RIGHTTOP;
                return true;
            }
            if (_handlerRect[2].Contains(point))
            {
                Cursor.Current = Cursors.SizeNESW;
                _currHitPlace = HitDownSquare.HDS_LEFTBOTTOM;
                return true;
            }
            if (_handlerRect[4].Contains(point))
            {
                Cursor.Current = Cursors.SizeNS;
                _currHitPlace = HitDownSquare.HDS_TOP;
                return true;
            }
            if (_handlerRect[5].Contains(point))
            {
                Cursor.Current = Cursors.SizeNS;
                _currHitPlace = HitDownSquare.HDS_BOTTOM;
                return true;
            }
            if (_handlerRect[6].Contains(point))
            {
                Cursor.Current = Cursors.SizeWE;
                _currHitPlace = HitDownSquare.HDS_LEFT;
                return true;
            }
            if (_handlerRect[7].Contains(point))
            {
                Cursor.Current = Cursors.SizeWE;
                _currHitPlace = HitDownSquare.HDS_RIGHT;
                return true;
            }
            if (_moveHandlerRect.Contains(point) ||
                _sideRect[0].Contains(point) ||
                _sideRect[1].Contains(point) ||
                _sideRect[2].Contains(point) ||
                _sideRect[3].Contains(point) ||
                _sideRect[4].Contains(point) ||
                _sideRect[5].Contains(point) ||
                _sideRect[6].Contains(point) ||
                _sideRect[7].Contains(point)
                )
            {
                Cursor.Current = Cursors.SizeAll;
                _currHitPlace = HitDownSquare.HDS_MOVE;
                return true;
            }
            return false;
        }

        //按鼠标指针指向的区域坐标
        private enum HitDownSquare
        {
            /// <summary>
            /// Nothing hit. DrawReversibleFrame and DragHandler treat it like a move when deciding
            /// whether a size-locked item may change.
            /// </summary>
            HDS_NONE,
            HDS_TOP,
            HDS_RIGHT,
            HDS_BOTTOM,
            HDS_LEFT,
            HDS_LEFTTOP,
            HDS_RIGHTTOP,
            HDS_LEFTBOTTOM,
            HDS_RIGHTBOTTOM,
            /// <summary>
            /// Hit on a side strip; the whole rectangle follows the mouse with its size unchanged.
            /// </summary>
            HDS_MOVE
        }
        #region auto
        /// <summary>
        /// Releases the component container when it exists, then disposes the control through the
        /// base class.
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
        /// Designer setup: transparent background, zero margin, font-based scaling, and the paint,
        /// mouse and key handlers; LostFocus is hooked separately in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ItemFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ItemFrame";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RectTracker_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RectTracker_MouseMove);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RectTracker_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RectTracker_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RectTracker_MouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RectTracker_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion auto
    }
}
