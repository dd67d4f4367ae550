/*
 * Draws eight grab handles and a dashed outline around one layout item and turns left-button drags
 * on them into moves or resizes of every item currently selected in the item's owner. CreateFrame
 * makes the control slightly larger than the item and clips it to a region built by
 * SetViewRectangle, so only the handles and the thin outline receive paint and mouse input.
 * Pointer hit-tests a point and records which handle or edge was hit in _currHitPlace. Mouse down
 * snapshots each selected item's bounds, ratio flag and lock into parallel arrays indexed like
 * Owner.SelectedItems. Each mouse move, and each Shift or Ctrl change, runs ResizeToRectangle per
 * item, which either draws a reversible preview through the owner or applies the change at once;
 * mouse up erases the previews and commits them through DragHandler, while losing focus drops
 * them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>
    /// Keeps the control off the designer toolbox; its only constructor takes a LayoutItem, so it
    /// has to be built in code around an existing item.
    /// </summary>
    [ToolboxItem(false)]
    class ItemFrame : UserControl
    {
#region private fields

        /// <summary>
        /// Which part of the frame a press landed on. Pointer sets it and ResizeToRectangle
        /// switches on it, so one value steers every selected item for the whole drag; Pointer is
        /// not called again while the button is held.
        /// </summary>
        private enum HitDownSquare
        {
            /// <summary>
            /// No drag target. Chosen for a fully locked frame, for a size-locked frame hit
            /// anywhere but its outline, and for points outside the client area.
            /// DrawReversibleFrame and DragHandler let this value pass even for size-locked items.
            /// </summary>
            HDS_NONE,
            /// <summary>
            /// Chosen for handle 4, the square in the middle of the top edge; resizes only the
            /// height.
            /// </summary>
            HDS_TOP,
            /// <summary>
            /// Chosen for handle 7, the square in the middle of the right edge; resizes only the
            /// width.
            /// </summary>
            HDS_RIGHT,
            /// <summary>
            /// Chosen for handle 5, the square in the middle of the bottom edge; resizes only the
            /// height.
            /// </summary>
            HDS_BOTTOM,
            /// <summary>
            /// Chosen for handle 6, the square in the middle of the left edge; resizes only the
            /// width.
            /// </summary>
            HDS_LEFT,
            /// <summary>
            /// Chosen for handle 0, the top-left corner square; with Ctrl or a fixed ratio the
            /// bottom-right corner is the anchor.
            /// </summary>
            HDS_LEFTTOP,
            /// <summary>
            /// Chosen for handle 1, the top-right corner square; with Ctrl or a fixed ratio the
            /// bottom-left corner is the anchor.
            /// </summary>
            HDS_RIGHTTOP,
            /// <summary>
            /// Chosen for handle 2, the bottom-left corner square; with Ctrl or a fixed ratio the
            /// top-right corner is the anchor.
            /// </summary>
            HDS_LEFTBOTTOM,
            /// <summary>
            /// Chosen for handle 3, the bottom-right corner square; with Ctrl or a fixed ratio the
            /// top-left corner is the anchor.
            /// </summary>
            HDS_RIGHTBOTTOM,
            /// <summary>
            /// Chosen when the press hits one of the thin outline segments; the item keeps its size
            /// and is shifted by the pointer delta.
            /// </summary>
            HDS_MOVE
        }

        /// <summary>
        /// Side of each square grab handle in pixels. CreateFrame enlarges the control by this
        /// amount so that handles centred on the item's edges still fit inside it.
        /// </summary>
        private const int SQUARE_WIDTH = 7;
        /// <summary>
        /// Integer division gives 3, the distance from a handle's left or top edge to its centre
        /// pixel. Example: the top-left handle spans control pixels 0 to 6, and its centre pixel 3
        /// lies on the item's left and top edges.
        /// </summary>
        private const int SQUARE_WIDTH_HALF = SQUARE_WIDTH / 2;

        /// <summary>
        /// The eight handle squares in control coordinates, in the order top-left, top-right,
        /// bottom-left, bottom-right, top-middle, bottom-middle, left-middle, right-middle. They
        /// form part of the control region, are filled in DrawFrame and are tested by Pointer.
        /// </summary>
        private Rectangle[] _handlerRect;
        /// <summary>
        /// Copies of the handle squares one pixel narrower and shorter, used only for the black
        /// outline. A 1-pixel pen in DrawRectangles covers Width + 1 by Height + 1 pixels, so
        /// without the shrink the outline would spill one pixel past each filled square.
        /// </summary>
        private Rectangle[] _handlerDrawRect;
        /// <summary>
        /// Eight 1-pixel-thick segments joining neighbouring handles, two per edge. They are part
        /// of the control region, so the thin outline itself is clickable, and Pointer treats a hit
        /// on any of them as a move.
        /// </summary>
        private Rectangle[] _sideRect;
        /// <summary>
        /// The dashed outline drawn by DrawFrame. It is inset by SQUARE_WIDTH_HALF so its lines run
        /// through the handle centres and over the side segments.
        /// </summary>
        private Rectangle _sideDrawRect;
        
        /// <summary>
        /// Tested together with the side segments in Pointer; a point inside it also selects
        /// HDS_MOVE.
        /// </summary>
        private Rectangle _moveHandlerRect; // 鼠标拖动

        /// <summary>
        /// Set by the first Shift KeyDown and cleared by the matching KeyUp. ResizeToRectangle
        /// reads it to resize symmetrically about the item's centre and to confine moves to one
        /// axis.
        /// </summary>
        private bool _isShiftDown = false; // shiftDown按钮是否按下
        /// <summary>
        /// Set by the first Ctrl KeyDown and cleared by the matching KeyUp. ResizeToRectangle
        /// treats it the same as an item's fixed side ratio: corner drags keep each item's
        /// height-to-width proportion.
        /// </summary>
        private bool _isCtrlDown = false; // ctrlDown按钮是否按下

        /// <summary>
        /// The surrounded item's lock, copied once in the constructor. It decides how the handles
        /// are painted, whether the side segments join the region, and which hits Pointer accepts.
        /// The locks of the other selected items are snapshotted separately at mouse down.
        /// </summary>
        private ItemLock _lock = ItemLock.None;

        /// <summary>
        /// Written by Pointer on hover and at mouse down; read by ResizeToRectangle,
        /// DrawReversibleFrame and DragHandler. During a drag it is frozen, because MouseMove only
        /// calls Pointer when no drag is active.
        /// </summary>
        private HitDownSquare _currHitPlace;

        /// <summary>
        /// The item this frame surrounds. Through its Owner the frame reaches the current
        /// selection, the size and position limits, the paper area and the surface used for
        /// reversible previews.
        /// </summary>
        private LayoutItem _item;

        /// <summary>
        /// Pointer position at mouse down. Every delta in ResizeToRectangle is measured from here
        /// to the current point, so a preview is always rebuilt from the snapshot and rounding from
        /// earlier moves never accumulates.
        /// </summary>
        private int _startX; // down x
        /// <summary>
        /// Vertical partner of _startX, in the same coordinate space: control coordinates in
        /// preview mode, parent coordinates in real-follow mode.
        /// </summary>
        private int _startY; // down y

        /// <summary>
        /// Last pointer position handed to ResizeToRectangle. MouseMove compares against it to skip
        /// repeated points, and the key handlers replay it so that a Shift or Ctrl change takes
        /// effect without the mouse moving.
        /// </summary>
        private int _mouseMoveX;
        /// <summary>
        /// Vertical partner of _mouseMoveX; updated together with it only after all items have been
        /// recomputed.
        /// </summary>
        private int _mouseMoveY;

        /// <summary>
        /// True from a successful left press until mouse up or focus loss. It is set inside the
        /// snapshot loop, so a selection containing no non-null item never starts a drag.
        /// </summary>
        private bool _isMouseDown; // 鼠标是否按下
        /// <summary>
        /// Becomes true after the first real pointer movement of a drag. It tells
        /// DrawReversibleFrame that an earlier preview exists and must be erased, and it gates the
        /// key replays, the commit on mouse up and the clean-up on focus loss.
        /// </summary>
        private bool _isMouseMoveInPaperArea; // 鼠标移动是否在纸张区域内

        /// <summary>
        /// Down Rectangle Rectangle
        /// 矩阵
        /// </summary>
        private Rectangle[] _downRectangles;

        /// <summary>
        /// Move Rectangle Rectangle
        /// 矩阵
        /// </summary>
        private Rectangle[] _moveRectangles;

        /// <summary>
        /// 缩放比例是否固定
        /// </summary>
        private bool[] _sideRatioFixeds;

        /// <summary>
        /// 锁定类型
        /// </summary>
        private ItemLock[] _itemLockTypes;

        // 调整大小过程中是否实时更改控件大小
        private bool _isRealFollow = false; 

#endregion

        /// <summary>
        /// 构造
        /// </summary>
        public ItemFrame(LayoutItem item)
        {
            // Wires the paint, mouse and key handlers, and sets a transparent background and zero
            // margin.
            this.InitializeComponent();

            // The frame is never reached with the Tab key, so it only gets focus through clicks or
            // code.
            this.TabStop = false;
            // Repaints the whole frame on every resize, skips the separate background erase and
            // double-buffers the painting, which avoids flicker when CreateFrame refreshes the
            // control after each reposition.
            this.SetStyle(ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);

            // SetViewRectangle writes all eight slots of these arrays in place, so they must exist
            // before CreateFrame is called below.
            _handlerRect = new Rectangle[8];
            _handlerDrawRect = new Rectangle[8];
            _sideRect = new Rectangle[8];

            // Kept for the life of the frame; the frame always acts on this item's Owner, even
            // though the drag itself covers the owner's whole selection.
            _item = item;
            if (_item != null)
            {
                // Read once; a later change of the item's ItemLockType does not reach _lock in the
                // code shown.
                _lock = _item.ItemLockType;
            }
            // Sizes and positions the control around the item, builds the clipping region from the
            // handles and outline, repaints, and raises the control above its siblings.
            CreateFrame();

            // A drag that loses focus part-way is cancelled by RectTracker_LostFocus instead of
            // being committed.
            this.LostFocus += new EventHandler(RectTracker_LostFocus);
        }

        #region Override Event

        /// <summary>
        /// Cancels a drag that has moved at least once. In preview mode the previews are erased and
        /// DragHandler is never called, so the items keep their pre-drag bounds; in real-follow
        /// mode the changes already applied during the moves stay.
        /// </summary>
        private void RectTracker_LostFocus(object sender, EventArgs e)
        {
            if (_moveRectangles != null && _isMouseMoveInPaperArea)
            {
                // Only preview mode has frames on screen to remove; in real-follow mode nothing
                // was drawn.
                if (!_isRealFollow)
                {
                    for (int i = 0, j = _moveRectangles.Length; i < j; i++)
                    {
                        // Passing only rectOriginal redraws each last preview once more, which is
                        // how the code removes it. This must happen before _isMouseMoveInPaperArea
                        // is cleared, because DrawReversibleFrame skips rectOriginal when that
                        // flag is false.
                        DrawReversibleFrame(_itemLockTypes[i], _moveRectangles[i], null);
                    }
                }

                _isMouseDown = false;
                _isMouseMoveInPaperArea = false;
                // Dropping the preview array also stops the key handlers from replaying a finished
                // drag.
                _moveRectangles = null;
            }
        }

        /// <summary>
        /// Tracks Shift and Ctrl while the frame has focus. Only the first KeyDown of each key
        /// counts, so auto-repeat events hit the already-set flag and return through the final else
        /// without recomputing anything.
        /// </summary>
        private void RectTracker_KeyDown(object sender, KeyEventArgs e)
        {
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
                // Any other key, or a repeat of a key already held, leaves the drag untouched.
                return;
            }

            // 按下drag时
            if (_isMouseMoveInPaperArea)
            {
                // Replays the last pointer position for every selected item, so pressing Shift or
                // Ctrl mid-drag switches the constraint at once. ResizeToRectangle erases the old
                // preview and draws the new one as part of the replay.
                for (int i = 0, j = _moveRectangles.Length; i < j; i++)
                {
                    ResizeToRectangle(new Point(_mouseMoveX, _mouseMoveY), i);
                }
            }
        }

        /// <summary>
        /// Mirror of the KeyDown handler: releasing Shift or Ctrl clears its flag and, during a
        /// drag, recomputes every item with the remaining modifiers.
        /// </summary>
        private void RectTracker_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey && _isShiftDown)
            {
                _isShiftDown = false;
            }
            else if (e.KeyCode == Keys.ControlKey && _isCtrlDown)
            {
                _isCtrlDown = false;
            }
            else
            {
                // Releasing any other key, or a key whose flag is already clear, changes nothing.
                return;
            }

            // 按下drag时
            if (_isMouseMoveInPaperArea)
            {
                for (int i = 0, j = _moveRectangles.Length; i < j; i++)
                {
                    // Same replay as on key down; releasing Shift, for example, turns a
                    // centre-anchored resize back into an opposite-edge-anchored one at the
                    // current pointer.
                    ResizeToRectangle(new Point(_mouseMoveX, _mouseMoveY), i);
                }
            }
        }

        /// <summary>
        /// Starts a drag on a left press over a handle or the outline. It records the press point
        /// and snapshots the bounds, ratio flag and lock of every selected item into arrays that
        /// stay fixed until the drag ends.
        /// </summary>
        private void RectTracker_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) // 鼠标左键按下
            {
                // Pointer both hit-tests and stores _currHitPlace; a false result means a locked
                // frame or a miss, and no drag begins.
                if (Pointer(e.Location))
                {
                    if (_isRealFollow)
                    {
                        // Real-follow mode adds the control's Left and Top so positions are in the
                        // parent's coordinates, which stay valid if the frame control itself is
                        // moved while the items change.
                        _startX = e.X + this.Left;
                        _startY = e.Y + this.Top;
                        _mouseMoveX = _startX;
                        _mouseMoveY = _startY;
                    }
                    else
                    {
                        // Preview mode keeps control-relative coordinates; the frame does not move
                        // during the drag, so these stay consistent until mouse up.
                        _startX = e.X;
                        _startY = e.Y;
                        _mouseMoveX = e.X;
                        _mouseMoveY = e.Y;
                    }

                    // All four arrays are sized to the owner's selection and indexed in parallel
                    // with it; DragHandler later reads Owner.SelectedItems by the same index, so
                    // the selection must not change during a drag.
                    int count = _item.Owner.SelectedItems.Count;

                    _downRectangles = new Rectangle[count];
                    _moveRectangles = new Rectangle[count];
                    _sideRatioFixeds = new bool[count];
                    _itemLockTypes = new ItemLock[count];

                    for (int i = 0; i < count; i++)
                    {
                        LayoutItem item = _item.Owner.SelectedItems[i];
                        // A null entry keeps the array defaults: an empty rectangle, a false ratio
                        // flag and the default lock value.
                        if (item == null) continue;

                        // ShapeBounds at press time is the base for every later computation;
                        // ResizeToRectangle applies the total delta to it rather than to the
                        // previous preview.
                        _downRectangles[i] = item.ShapeBounds;
                        // The first preview equals the snapshot, so the first erase in
                        // ResizeToRectangle would target the item's own bounds; it is skipped
                        // because no movement has happened yet.
                        _moveRectangles[i] = _downRectangles[i];
                        _sideRatioFixeds[i] = item.SideRatioFixed;
                        _itemLockTypes[i] = item.ItemLockType;
                        // Set inside the loop, so the drag only becomes active when at least one
                        // selected item is non-null.
                        _isMouseDown = true; // 鼠标是否按下
                    }
                }
            }
        }

        /// <summary>
        /// During a drag, converts the pointer to the press-time coordinate space and recomputes
        /// each selected item when the position actually changes; otherwise it only updates the
        /// cursor and hit place.
        /// </summary>
        private void RectTracker_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _isMouseDown) // 鼠标左键按下，移动
            {
                int moveX = e.X;
                int moveY = e.Y;

                if (_isRealFollow)
                {
                    // Same conversion as at mouse down, so the delta to _startX and _startY is
                    // measured in parent coordinates.
                    moveX = e.X + this.Left;
                    moveY = e.Y + this.Top;
                }

                // Skips events that repeat the last position, so a stationary mouse causes no
                // redundant preview redraws or item updates.
                if (_mouseMoveX != moveX || _mouseMoveY != moveY)
                {
                    for (int i = 0, j = _moveRectangles.Length; i < j; i++)
                    {
                        // Every item gets the same total delta, applied to its own snapshot and
                        // its own ratio flag, so a mixed selection can resize differently under
                        // one gesture.
                        ResizeToRectangle(new Point(moveX, moveY), i);
                    }

                    // Set only after the loop, so during the first movement DrawReversibleFrame
                    // draws the new previews without trying to erase frames that were never drawn.
                    _isMouseMoveInPaperArea = true;
                    _mouseMoveX = moveX;
                    _mouseMoveY = moveY;
                }
            }
            else
            {
                // Hover path: refreshes the cursor shape and _currHitPlace for whatever handle or
                // edge is under the pointer.
                Pointer(e.Location); // 处理鼠标指针
            }
        }

        /// <summary>
        /// Ends the drag. In preview mode with movement, the previews are erased and each item is
        /// committed through DragHandler; in every case the drag state is reset.
        /// </summary>
        private void RectTracker_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _isMouseDown)
            {
                // Real-follow mode already committed each step during the move, and a press
                // without movement has nothing to apply.
                if (_isMouseMoveInPaperArea && !_isRealFollow)
                {
                    // Clears mouse capture on the owner before the previews are removed and the
                    // items changed.
                    _item.Owner.Capture = false;

                    for (int i = 0, j = _moveRectangles.Length; i < j; i++)
                    {
                        // Removes the item's last preview while _isMouseMoveInPaperArea is still
                        // true, which DrawReversibleFrame needs in order to draw rectOriginal.
                        DrawReversibleFrame(_itemLockTypes[i], _moveRectangles[i], null);
                        // Applies the final preview rectangle to the item at the same index,
                        // subject to its lock and to the owner's limits.
                        DragHandler(i);
                    }
                }

                _isMouseDown = false; // 是否按下
                _isMouseMoveInPaperArea = false;
                // Clearing the array stops KeyDown and KeyUp from replaying a drag that is over.
                _moveRectangles = null;
            }
        }

        private void RectTracker_Paint(object sender, PaintEventArgs e)
        {
            // All painting goes through DrawFrame, which draws the handles and the dashed outline
            // in control coordinates.
            DrawFrame(e.Graphics);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Fits the control around the item's current ShapeBounds and rebuilds its visible shape.
        /// Example: bounds (100, 50, 200, 80) give control bounds (97, 47, 207, 87), so the handle
        /// centres at control pixels 3 and 203 fall on screen columns 100 and 300.
        /// </summary>
        public void CreateFrame()
        {
            Rectangle rect = _item.ShapeBounds;
            // Moving the origin left and up by 3 and growing each side by 7 leaves 3 spare pixels
            // before the item and 4 after it, enough for the 7-pixel handles centred on both
            // edges.
            rect.X -= SQUARE_WIDTH_HALF;
            rect.Y -= SQUARE_WIDTH_HALF;
            rect.Width += SQUARE_WIDTH;
            rect.Height += SQUARE_WIDTH;
            // Must be set before SetViewRectangle, which reads Bounds to place the right and
            // bottom handles.
            this.Bounds = rect;
            // The old region is kept aside and disposed only after the new one has been assigned.
            Region oldRegion = this.Region;
            // The region is built from the handle squares and, unless fully locked, the outline
            // segments, so clicks inside the item fall through the frame to whatever lies beneath
            // it.
            using (GraphicsPath path = SetViewRectangle())
                this.Region = new Region(path);
            if (oldRegion != null)
                oldRegion.Dispose();
            // Forces an immediate repaint so the handles match the new bounds without waiting for
            // the next paint cycle.
            this.Refresh();
            // Puts the frame above its sibling controls so the handles receive the mouse ahead of
            // the items beneath them.
            this.BringToFront();
        }

        /// <summary>
        /// Computes the rectangle for selected item index from the pointer point p. The delta from
        /// the press point is applied to that item's snapshot in one of four modes: Shift with Ctrl
        /// or a fixed ratio, Ctrl or a fixed ratio alone, Shift alone, or no modifier. The result
        /// may have negative width or height, meaning the box has been dragged inside out;
        /// DragHandler normalises that later. The result is previewed or applied and then stored
        /// back in _moveRectangles.
        /// </summary>
        private void ResizeToRectangle(Point p, int index)
        {
            // Starts from the current preview, so any delta combination that matches none of the
            // listed branches leaves the preview where it was.
            Rectangle resultRectangle = _moveRectangles[index];

            // Shift combined with Ctrl, or with the item's own fixed ratio, resizes symmetrically
            // about the item's centre while keeping its height-to-width ratio. Because the centre
            // never moves here, a mirrored result and an upright result of the same size cover the
            // same area once DragHandler normalises them.
            if ((_isCtrlDown || _sideRatioFixeds[index]) && _isShiftDown)
            {
                // 按下SHIFT和CTRL
                int deltaWidth = p.X - _startX;
                int deltaHeight = p.Y - _startY;

                // With both modifiers, dragging the outline moves the item along one axis only.
                if (_currHitPlace == HitDownSquare.HDS_MOVE)
                {
                    // The axis with the larger pointer travel wins, and ties go to horizontal.
                    // Example: deltaWidth 5 and deltaHeight -12 move the item 12 pixels up and not
                    // at all sideways.
                    if (Math.Abs(deltaWidth) < Math.Abs(deltaHeight))
                    {
                        resultRectangle.X = _downRectangles[index].Left;
                        resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                    }
                    else
                    {
                        resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top;
                    }

                    // A move never changes the size, whichever axis was chosen.
                    resultRectangle.Width = _downRectangles[index].Width;
                    resultRectangle.Height = _downRectangles[index].Height;
                }
                else
                {
                    // The branches below compare the deltas with these original sizes: a delta of
                    // half a dimension collapses it to zero, and a full dimension turns it inside
                    // out at its original size.
                    int oriWidth = _downRectangles[index].Width;
                    int oriHeight = _downRectangles[index].Height;

                    int widthAsNeg = 0 - oriWidth;
                    int heightAsNeg = 0 - oriHeight;

                    // Height-to-width ratio of the snapshot, used to convert a delta on one axis
                    // into the matching delta on the other. Example: 200 by 100 gives 0.5, so a
                    // 40-pixel width change pairs with a 20-pixel height change.
                    double heightScaleWidth = 1d * _downRectangles[index].Height / _downRectangles[index].Width;

                    switch (_currHitPlace)
                    {
                        // Top-left handle, centre-anchored: X and Y move by the deltas and the
                        // width and height change by twice them, so the opposite corner moves the
                        // same distance the other way.
                        case HitDownSquare.HDS_LEFTTOP:
                            // Pointer moved up and left, growing both sides; the axis that asks
                            // for the larger box wins. Example: W 200, H 100, deltaWidth -40,
                            // deltaHeight -30: -20 > -30, so deltaWidth becomes -60, giving X = L
                            // - 60, Y = T - 30, width 320, height 160.
                            if (deltaWidth < 0 && deltaHeight < 0)
                            {
                                if ((deltaWidth * heightScaleWidth) > deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (0 <= deltaWidth && deltaWidth <= oriWidth && deltaHeight < 0)
                            {
                                // Pointer moved up but not past the right edge horizontally, so
                                // height drives and width follows. Example: deltaHeight -20 gives
                                // deltaWidth -40, so width 280 and height 140 about the same
                                // centre.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaHeight < 0)
                            {
                                // Pointer moved up and horizontally more than a full width:
                                // deltaWidth3 is the extra travel past W, where the box is
                                // mirrored at its original width. Example: deltaWidth 260,
                                // deltaHeight -20: 60 × 0.5 = 30 is not below 20, so deltaHeight
                                // becomes -30; X = L + 260, width -320, height 160, centre still
                                // at L + 100.
                                int deltaWidth3 = deltaWidth - oriWidth;
                                int deltaHeight3 = Math.Abs(deltaHeight);

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = oriWidth + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (0 <= deltaWidth && deltaWidth <= oriWidth && deltaHeight == 0)
                            {
                                // On this boundary row the snapshot is restored unchanged.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth < 0 && 0 <= deltaHeight && deltaHeight <= oriHeight)
                            {
                                // Pointer moved left within the item's vertical span, so width
                                // drives. Example: deltaWidth -40 gives deltaHeight -20, a 280 by
                                // 140 box about the same centre.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (deltaWidth == 0 && 0 <= deltaHeight && deltaHeight <= oriHeight)
                            {
                                // Pointer exactly on the original left column within the vertical
                                // span: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Pointer inside the box. A delta past the half-way collapse point
                                // is folded back, so the size keeps shrinking in magnitude instead
                                // of inverting. Example: W 200 and deltaWidth 150 become 50, and
                                // 200 − 2 × 50 = 100 matches the 100-pixel magnitude the raw delta
                                // would give.
                                if (deltaWidth + deltaWidth > oriWidth)
                                {
                                    deltaWidth = oriWidth - deltaWidth;
                                }
                                if (deltaHeight + deltaHeight > oriHeight)
                                {
                                    deltaHeight = oriHeight - deltaHeight;
                                }

                                // Both sides shrink; replacing the proportionally larger shrink
                                // with the smaller one keeps the larger box. Example: deltaWidth
                                // 30, deltaHeight 40: 15 is not above 40, so deltaHeight becomes
                                // 15, giving width 140 and height 70.
                                if ((deltaWidth * heightScaleWidth) > deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && 0 <= deltaHeight && deltaHeight <= oriHeight)
                            {
                                // Pointer on the column one full width to the right: the snapshot
                                // is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (oriWidth < deltaWidth && 0 <= deltaHeight && deltaHeight <= oriHeight)
                            {
                                // Past the mirror column inside the vertical span: width drives
                                // through (W − deltaWidth) × ratio. Example: deltaWidth 260 gives
                                // deltaHeight -30, so X = L + 260, width -320, height 160, the
                                // same area as an upright 320 by 160 box.
                                deltaHeight = Convert.ToInt32(Math.Round((oriWidth - deltaWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (0 <= deltaWidth && deltaWidth <= oriWidth && deltaHeight == oriHeight)
                            {
                                // Pointer on the row one full height below within the horizontal
                                // span: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth < 0 && oriHeight < deltaHeight)
                            {
                                // Left of the item and more than a full height below. Example:
                                // deltaWidth -40, deltaHeight 130: 20 < 30, so deltaWidth becomes
                                // -60; width 320 and height 100 − 260 = -160 give a 320 by 160
                                // area about the original centre.
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = deltaHeight - oriHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = oriHeight + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (0 <= deltaWidth && deltaWidth <= oriWidth && oriHeight < deltaHeight)
                            {
                                // Below the mirror row within the horizontal span: height drives.
                                // Example: deltaHeight 130 gives (100 − 130) / 0.5 = -60, the same
                                // 320 by 160 result as the branch above.
                                deltaWidth = Convert.ToInt32(Math.Round((oriHeight - deltaHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && oriHeight < deltaHeight)
                            {
                                // Past both mirror lines; the raw deltas are compared and the
                                // larger box wins. Example: deltaWidth 260, deltaHeight 150: 130 <
                                // 150, so deltaWidth becomes 300; width -400 and height -200 keep
                                // the ratio.
                                if ((deltaWidth * heightScaleWidth) < deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else
                            {
                                // DO NOTHING
                            }
                            break;
                        // Top edge handle, centre-anchored: only the height changes, by twice the
                        // delta, and the ratio is not kept. Example: deltaHeight -10 gives Y = T -
                        // 10 and height H + 20.
                        case HitDownSquare.HDS_TOP:
                            resultRectangle.X = _downRectangles[index].Left;
                            resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                            resultRectangle.Width = _downRectangles[index].Width;
                            resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            break;
                        // Top-right handle, centre-anchored: X moves by the negated horizontal
                        // delta and the width grows by twice it, so a rightward drag widens the
                        // box equally on both sides.
                        case HitDownSquare.HDS_RIGHTTOP:
                            // More than a full width left and above: deltaWidth3 is the travel
                            // past -W. Example: deltaWidth -260, deltaHeight -20: 30 is not below
                            // 20, so deltaHeight becomes -30; X = L + 260, width -320, height 160.
                            if (deltaWidth < widthAsNeg && deltaHeight < 0)
                            {
                                int deltaWidth3 = widthAsNeg - deltaWidth;
                                int deltaHeight3 = Math.Abs(deltaHeight);

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = widthAsNeg - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (widthAsNeg <= deltaWidth && deltaWidth <= 0 && deltaHeight < 0)
                            {
                                // Height drives while the pointer is within one width leftwards.
                                // The derived deltaWidth lands past -W, producing a mirrored width
                                // that covers the same area as an upright one. Example:
                                // deltaHeight -20 gives deltaWidth -240, so width -280 and height
                                // 140.
                                deltaWidth = widthAsNeg + Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaHeight < 0)
                            {
                                // Up and to the right, both growing; the larger box wins. Example:
                                // deltaWidth 40, deltaHeight -10: 20 is not below 10, so
                                // deltaHeight becomes -20; X = L - 40, width 280, Y = T - 20,
                                // height 140.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = Math.Abs(deltaHeight);

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (widthAsNeg <= deltaWidth && deltaWidth <= 0 && deltaHeight == 0)
                            {
                                // On this boundary row the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth < widthAsNeg && 0 <= deltaHeight && deltaHeight <= oriHeight)
                            {
                                // Beyond a full width leftwards within the vertical span: width
                                // drives through (deltaWidth + W) × ratio. Example: deltaWidth
                                // -260 gives deltaHeight -30, a 320 by 160 area about the original
                                // centre.
                                deltaHeight = Convert.ToInt32(Math.Round((deltaWidth - widthAsNeg) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && 0 <= deltaHeight && deltaHeight <= oriHeight)
                            {
                                // Exactly one width left within the vertical span: the snapshot is
                                // restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Inside the box: deltas past the collapse point are folded back
                                // before comparing, then the smaller shrink wins. Example:
                                // deltaWidth -30, deltaHeight 40: 15 is not above 40, so
                                // deltaHeight becomes 15; X = L + 30, width 140, Y = T + 15,
                                // height 70.
                                if (deltaWidth + deltaWidth < widthAsNeg)
                                {
                                    deltaWidth = widthAsNeg - deltaWidth;
                                }
                                if (deltaHeight + deltaHeight > oriHeight)
                                {
                                    deltaHeight = oriHeight - deltaHeight;
                                }

                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = deltaHeight;

                                if ((deltaWidth3 * heightScaleWidth) > deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (deltaWidth == 0 && 0 <= deltaHeight && deltaHeight <= oriHeight)
                            {
                                // Straight down within the vertical span: the snapshot is
                                // restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && 0 <= deltaHeight && deltaHeight <= oriHeight)
                            {
                                // Rightwards within the vertical span: width drives and the height
                                // grows with it. Example: deltaWidth 40 gives deltaHeight -20, a
                                // 280 by 140 box.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (widthAsNeg <= deltaWidth && deltaWidth <= 0 && deltaHeight == oriHeight)
                            {
                                // Pointer on the row one full height below within one width
                                // leftwards: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth < widthAsNeg && oriHeight < deltaHeight)
                            {
                                // More than a full width left and a full height below. Example:
                                // deltaWidth -260, deltaHeight 130: 30 is not below 30, so
                                // deltaHeight becomes 130; width -320 and height -160 keep the
                                // ratio.
                                int deltaWidth3 = widthAsNeg - deltaWidth;
                                int deltaHeight3 = deltaHeight - oriHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = widthAsNeg - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = oriHeight + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (widthAsNeg <= deltaWidth && deltaWidth <= 0 && oriHeight < deltaHeight)
                            {
                                // Below the mirror row within one width leftwards: height drives.
                                // Example: deltaHeight 130 gives deltaWidth 60, so X = L - 60,
                                // width 320, height -160.
                                deltaWidth = Convert.ToInt32(Math.Round((deltaHeight - oriHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else if (0 < deltaWidth && oriHeight < deltaHeight)
                            {
                                // Right of the item and more than a full height below. Example:
                                // deltaWidth 40, deltaHeight 130: 20 < 30, so deltaWidth becomes
                                // 60; width 320 and height -160.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = deltaHeight - oriHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = oriHeight + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                            }
                            else
                            {
                                // DO NOTHING
                            }
                            break;
                        // Left edge handle, centre-anchored: only the width changes, by twice the
                        // delta, and the ratio is not kept.
                        case HitDownSquare.HDS_LEFT:
                            resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                            resultRectangle.Y = _downRectangles[index].Top;
                            resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                            resultRectangle.Height = _downRectangles[index].Height;
                            break;
                        // Bottom-left handle, centre-anchored: X follows the horizontal delta, Y
                        // moves by the negated vertical delta, and the height grows by twice the
                        // downward drag.
                        case HitDownSquare.HDS_LEFTBOTTOM:
                            // Left and more than a full height above. Example: deltaWidth -40,
                            // deltaHeight -130: 20 < 30, so deltaWidth becomes -60; X = L - 60,
                            // width 320, Y = T + 130, height -160.
                            if (deltaWidth < 0 && deltaHeight < heightAsNeg)
                            {
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = heightAsNeg - deltaHeight;
                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = heightAsNeg - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (0 <= deltaWidth && deltaWidth <= oriWidth && deltaHeight < heightAsNeg)
                            {
                                // Above the mirror row within the horizontal span: height drives.
                                // Example: deltaHeight -130 gives deltaWidth -60, the same 320 by
                                // 160 area.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round((heightAsNeg - deltaHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaHeight < heightAsNeg)
                            {
                                // More than a full width right and a full height above. Example:
                                // deltaWidth 260, deltaHeight -130: 30 is not below 30, so
                                // deltaHeight becomes -130; width -320 and height -160.
                                int deltaWidth3 = deltaWidth - oriWidth;
                                int deltaHeight3 = heightAsNeg - deltaHeight;
                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = oriWidth + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = heightAsNeg - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (0 <= deltaWidth && deltaWidth <= oriWidth && deltaHeight == 0)
                            {
                                // Pointer on the starting row within the horizontal span: the
                                // snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth < 0 && heightAsNeg <= deltaHeight && deltaHeight <= 0)
                            {
                                // Left of the item within one height upwards: width drives.
                                // Example: deltaWidth -40 gives -100 − (-120) = 20, so Y = T - 20,
                                // height 140, X = L - 40, width 280.
                                deltaHeight = heightAsNeg - Convert.ToInt32(Math.Round((deltaWidth - oriWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (deltaWidth == 0 && heightAsNeg <= deltaHeight && deltaHeight <= 0)
                            {
                                // Straight up within one height: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Inside the box: deltas are folded at the collapse points, then
                                // the smaller shrink wins. Example: deltaWidth 30, deltaHeight
                                // -40: 15 is not above 40, so deltaHeight becomes -15; X = L + 30,
                                // width 140, Y = T + 15, height 70.
                                if (deltaWidth + deltaWidth > oriWidth)
                                {
                                    deltaWidth = oriWidth - deltaWidth;
                                }
                                if (deltaHeight + deltaHeight < heightAsNeg)
                                {
                                    deltaHeight = heightAsNeg - deltaHeight;
                                }

                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = Math.Abs(deltaHeight);

                                if (deltaWidth3 * heightScaleWidth > deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && heightAsNeg <= deltaHeight && deltaHeight <= 0)
                            {
                                // One full width right within one height upwards: the snapshot is
                                // restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (oriWidth < deltaWidth && heightAsNeg <= deltaHeight && deltaHeight <= 0)
                            {
                                // Past the mirror column within one height upwards: width drives.
                                // Example: deltaWidth 260 gives deltaHeight -130; width -320 and
                                // height -160.
                                deltaHeight = heightAsNeg - Convert.ToInt32(Math.Round((deltaWidth - oriWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (0 <= deltaWidth && deltaWidth <= oriWidth && deltaHeight == 0)
                            {
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth < 0 && 0 < deltaHeight)
                            {
                                // Left and down, both growing; the larger box wins. Example:
                                // deltaWidth -40, deltaHeight 10: 20 is not below 10, so
                                // deltaHeight becomes 20; X = L - 40, width 280, Y = T - 20,
                                // height 140.
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (0 <= deltaWidth && deltaWidth <= oriWidth && 0 < deltaHeight)
                            {
                                // Downwards within the horizontal span: height drives. Example:
                                // deltaHeight 20 gives deltaWidth -40, a 280 by 140 box.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && 0 < deltaHeight)
                            {
                                // More than a full width right and downwards: deltaWidth3 is the
                                // travel past W. Example: deltaWidth 260, deltaHeight 10: 30 is
                                // not below 10, so deltaHeight becomes 30; width -320 and height
                                // 160.
                                int deltaWidth3 = deltaWidth - oriWidth;
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = oriWidth + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else
                            {
                                // DO NOTHING
                            }
                            break;
                        // Right edge handle, centre-anchored: only the width changes, by twice the
                        // delta.
                        case HitDownSquare.HDS_RIGHT:
                            resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                            resultRectangle.Y = _downRectangles[index].Top;
                            resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                            resultRectangle.Height = _downRectangles[index].Height;
                            break;
                        // Bottom edge handle, centre-anchored: only the height changes, by twice
                        // the delta.
                        case HitDownSquare.HDS_BOTTOM:
                            resultRectangle.X = _downRectangles[index].Left;
                            resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                            resultRectangle.Width = _downRectangles[index].Width;
                            resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            break;
                        // Bottom-right handle, centre-anchored: both X and Y move by the negated
                        // deltas and both sizes grow by twice them.
                        case HitDownSquare.HDS_RIGHTBOTTOM:
                            // More than a full width left and a full height above. Example:
                            // deltaWidth -260, deltaHeight -130: -130 is not above -130, so
                            // deltaHeight stays -130 from deltaWidth × 0.5; width -320 and height
                            // -160.
                            if (deltaWidth < widthAsNeg && deltaHeight < heightAsNeg)
                            {
                                if ((deltaWidth * heightScaleWidth) > deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (widthAsNeg <= deltaWidth && deltaWidth <= 0 && deltaHeight < heightAsNeg)
                            {
                                // Above the mirror row within one width leftwards: height drives.
                                // Example: deltaHeight -130 gives deltaWidth 60, so X = L - 60,
                                // width 320, height -160.
                                deltaWidth = Convert.ToInt32(Math.Round((heightAsNeg - deltaHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaHeight < heightAsNeg)
                            {
                                // Right and more than a full height above. Example: deltaWidth 40,
                                // deltaHeight -130: 20 < 30, so deltaWidth becomes 60; width 320
                                // and height -160.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = heightAsNeg - deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = heightAsNeg - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (widthAsNeg <= deltaWidth && deltaWidth <= 0 && deltaHeight == heightAsNeg)
                            {
                                // Pointer exactly one height above within one width leftwards: the
                                // snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth < widthAsNeg && heightAsNeg <= deltaHeight && deltaHeight <= 0)
                            {
                                // More than a full width left within one height upwards: width
                                // drives. Example: deltaWidth -260 gives deltaHeight -130.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && heightAsNeg <= deltaHeight && deltaHeight <= 0)
                            {
                                // Exactly one width left within one height upwards: the snapshot
                                // is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Inside the box: negative deltas past the collapse point are
                                // folded, then the smaller shrink wins. Example: deltaWidth -30,
                                // deltaHeight -40: -15 is not below -40, so deltaHeight becomes
                                // -15; X = L + 30, width 140, Y = T + 15, height 70.
                                if (deltaWidth + deltaWidth < widthAsNeg)
                                {
                                    deltaWidth = widthAsNeg - deltaWidth;
                                }
                                if (deltaHeight + deltaHeight < heightAsNeg)
                                {
                                    deltaHeight = heightAsNeg - deltaHeight;
                                }

                                if (deltaWidth * heightScaleWidth < deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (deltaWidth == 0 && heightAsNeg <= deltaHeight && deltaHeight <= 0)
                            {
                                // Straight up within one height: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && heightAsNeg <= deltaHeight && deltaHeight <= 0)
                            {
                                // Right within one height upwards: width drives, and the derived
                                // height is mirrored but centred. Example: deltaWidth 40 gives
                                // deltaHeight -120, so height -140 and width 280, the same area as
                                // an upright 280 by 140 box.
                                deltaHeight = heightAsNeg - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (widthAsNeg <= deltaWidth && deltaWidth <= 0 && deltaHeight == 0)
                            {
                                // Horizontal drag on the starting row within one width leftwards:
                                // the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth < widthAsNeg && 0 < deltaHeight)
                            {
                                // More than a full width left and downwards. Example: deltaWidth
                                // -260, deltaHeight 10: 30 is not below 10, so deltaHeight becomes
                                // 30; width -320 and height 160.
                                int deltaWidth3 = widthAsNeg - deltaWidth;
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = widthAsNeg - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (widthAsNeg <= deltaWidth && deltaWidth <= 0 && 0 < deltaHeight)
                            {
                                // Downwards within one width leftwards: height drives. Example:
                                // deltaHeight 20 gives deltaWidth -240, a mirrored width of 280
                                // centred like an upright one.
                                deltaWidth = widthAsNeg - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else if (0 < deltaWidth && 0 < deltaHeight)
                            {
                                // Right and down, both growing; the larger box wins. Example:
                                // deltaWidth 40, deltaHeight 10: 20 is not below 10, so
                                // deltaHeight becomes 20; X = L - 40, width 280, Y = T - 20,
                                // height 140.
                                if ((deltaWidth * heightScaleWidth) < deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                            }
                            else
                            {
                                // DO NOTHING
                            }
                            break;
                    }
                }
            }
            else if (_isCtrlDown || _sideRatioFixeds[index]) // 仅按下CTRL或仅比例固定
            {
                int deltaWidth = p.X - _startX;
                int deltaHeight = p.Y - _startY;

                // A move shifts the item freely by both deltas with its size unchanged.
                if (_currHitPlace == HitDownSquare.HDS_MOVE)
                {
                    resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                    resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                    resultRectangle.Width = _downRectangles[index].Width;
                    resultRectangle.Height = _downRectangles[index].Height;
                }
                else
                {
                    // Thresholds below are measured in whole and doubled original sizes, because
                    // here only the dragged side moves.
                    int oriWidth = _downRectangles[index].Width;
                    int oriHeight = _downRectangles[index].Height;
                    // origWidth2 and origHeight2 are twice the original size. Dragging a left or
                    // top handle by the full size collapses that side to zero, and dragging it by
                    // twice the size makes the box reappear mirrored past the fixed side at its
                    // original size. The negative versions mark the same points for right and
                    // bottom handles. Example: W = 200 and a left handle dragged 400 to the right
                    // give X = L + 400 with width -200, the original footprint moved to start at L
                    // + 200.
                    int origWidth2 = oriWidth + oriWidth;
                    int origHeight2 = oriHeight + oriHeight;

                    // Mirror images of the thresholds for right and bottom handles, whose outward
                    // drags are positive: a right handle dragged by -W collapses the width, and by
                    // -2W it reappears mirrored at its original size.
                    int widthAsNeg = 0 - oriWidth;
                    int heightAsNeg = 0 - oriHeight;
                    int widthAsNeg2 = 0 - origWidth2;
                    int heightAsNeg2 = 0 - origHeight2;

                    // Height-to-width ratio of the snapshot; 200 by 100 gives 0.5.
                    double heightScaleWidth = 1d * _downRectangles[index].Height / _downRectangles[index].Width;

                    switch (_currHitPlace)
                    {
                        // Top-left handle, anchored at the bottom-right corner: X and Y follow the
                        // deltas and the width and height shrink by them.
                        case HitDownSquare.HDS_LEFTTOP:
                            // Up and left, both growing; the larger box wins. Example: W 200, H
                            // 100, deltaWidth -40, deltaHeight -30: -20 > -30, so deltaWidth
                            // becomes -60; X = L - 60, width 260, Y = T - 30, height 130.
                            if (deltaWidth < 0 && deltaHeight < 0)
                            {
                                if ((deltaWidth * heightScaleWidth) > deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight < 0)
                            {
                                // Straight up: height drives. Example: deltaHeight -20 gives
                                // deltaWidth -40, a 240 by 120 box anchored at the bottom-right
                                // corner.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && deltaHeight < 0)
                            {
                                // Up while the pointer is inside the width: the horizontal shrink
                                // is ignored and height drives the width.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && deltaHeight < 0)
                            {
                                // Up on the column of the opposite edge: height still drives both
                                // sizes.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && deltaHeight < 0)
                            {
                                // Up with the pointer past the opposite edge: the box is mirrored
                                // horizontally. Example: deltaWidth 300, deltaHeight -20:
                                // deltaWidth becomes 440, so X = L + 440 and width -240, which
                                // DragHandler normalises to L + 200 to L + 440, a 240 by 120 box
                                // right of the fixed edge.
                                deltaWidth = origWidth2 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && deltaHeight < 0)
                            {
                                // Up on the doubled-width column: same mirrored result as the
                                // branch above.
                                deltaWidth = origWidth2 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && deltaHeight < 0)
                            {
                                // Up and beyond the mirror-at-original-size column: deltaWidth3 is
                                // the travel past 2W. Example: deltaWidth 460, deltaHeight -20: 30
                                // is not below 20, so deltaHeight becomes -30; width -260,
                                // normalised to L + 200 to L + 460, with height 130.
                                int deltaWidth3 = deltaWidth - origWidth2;
                                int deltaHeight3 = Math.Abs(deltaHeight);

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = origWidth2 + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < 0 && deltaHeight == 0)
                            {
                                // Left on the starting row: width drives. Example: deltaWidth -40
                                // gives deltaHeight -20, a 240 by 120 box.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == 0)
                            {
                                // No movement: the deltas are zero and the snapshot is reproduced.
                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && deltaHeight == 0)
                            {
                                // Horizontal shrink on the starting row: the snapshot is restored
                                // rather than shrinking the width alone.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth == oriWidth && deltaHeight == 0)
                            {
                                resultRectangle = _downRectangles[index];
                            }
                            else if (oriWidth < deltaWidth && deltaWidth <= origWidth2 && deltaHeight == 0)
                            {
                                // On the starting row past the opposite edge: the width snaps to
                                // the mirror at original size. Example: deltaWidth 300 becomes
                                // 400, giving X = L + 400 and width -200, the box flipped to the
                                // right of the fixed edge.
                                deltaWidth = origWidth2;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && deltaHeight == 0)
                            {
                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && deltaHeight == 0)
                            {
                                // On the starting row beyond 2W: the extra travel grows the
                                // mirrored box and the height follows.
                                int deltaWidth3 = deltaWidth - origWidth2;

                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < 0 && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Left while the pointer lies inside the height: width drives
                                // upward growth. Example: deltaWidth -40 and deltaHeight 30 give
                                // deltaHeight -20, so a 240 by 120 box.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Straight down inside the height: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Pointer inside the box, both shrinking; the smaller shrink wins
                                // so the larger box is kept. Example: deltaWidth 60, deltaHeight
                                // 20: 30 > 20, so deltaWidth becomes 40; X = L + 40, width 160, Y
                                // = T + 20, height 80.
                                if ((deltaWidth * heightScaleWidth) > deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // On the opposite edge's column inside the height: height drives.
                                // Example: deltaHeight 20 gives deltaWidth 40, a 160 by 80 box.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Past the opposite edge but short of 2W, inside the height:
                                // deltaWidth3 is the distance still missing to the mirrored
                                // original. Example: deltaWidth 300, deltaHeight 20: 50 > 20, so
                                // deltaWidth becomes 360; width -160 normalises to L + 200 to L +
                                // 360, with height 80.
                                int deltaWidth3 = origWidth2 - deltaWidth;
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth > deltaHeight3)
                                {
                                    deltaWidth = origWidth2 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // On the doubled-width column inside the height: the height change
                                // is dropped and the box is the mirrored original.
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Beyond 2W inside the height: the extra travel grows the mirrored
                                // box upward with the ratio.
                                int deltaWidth3 = deltaWidth - origWidth2;

                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < 0 && deltaHeight == oriHeight)
                            {
                                // Left on the bottom-edge row: width drives, as in the row above
                                // it.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == oriHeight)
                            {
                                // Straight down by exactly H: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && deltaHeight == oriHeight)
                            {
                                // Inside the width on the bottom-edge row: width drives the
                                // shrink. Example: deltaWidth 40 gives deltaHeight 20, a 160 by 80
                                // box.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && deltaHeight == oriHeight)
                            {
                                // Pointer on the opposite corner: both sizes become zero at that
                                // corner.
                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && deltaHeight == oriHeight)
                            {
                                // Between W and 2W on the bottom-edge row: height follows the
                                // remaining distance to the mirror. Example: deltaWidth 300 gives
                                // deltaHeight 50; width -100 and height 50, normalised to L + 200
                                // to L + 300 and T + 50 to T + 100.
                                int deltaWidth3 = origWidth2 - deltaWidth;
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && deltaHeight == oriHeight)
                            {
                                // Doubled-width column on the bottom-edge row: the mirrored
                                // original width with the full height.
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && deltaHeight == oriHeight)
                            {
                                // Beyond 2W on the bottom-edge row: the extra travel sets an
                                // upward height growth.
                                int deltaWidth3 = deltaWidth - origWidth2;

                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < 0 && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Left and below the opposite edge: the box is mirrored
                                // vertically. Example: deltaWidth -40 gives deltaHeight 220, so
                                // height -120, normalised to T + 100 to T + 220, with width 240.
                                deltaHeight = origHeight2 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Straight down between H and 2H: the height snaps to the vertical
                                // mirror at original size.
                                deltaHeight = origHeight2;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Inside the width and between H and 2H below: deltaHeight3 is the
                                // distance still missing to the vertical mirror. Example:
                                // deltaWidth 60, deltaHeight 180: 30 > 20, so deltaWidth becomes
                                // 40; width 160 and height -80, normalised to T + 100 to T + 180.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = origHeight2 - deltaHeight;

                                if (deltaWidth3 * heightScaleWidth > deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = origHeight2 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // On the opposite edge's column between H and 2H: the height
                                // drives the width from the remaining distance.
                                int deltaHeight3 = origHeight2 - deltaHeight;
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Between 1× and 2× on both axes, so the box is mirrored both
                                // ways; the smaller remaining gap wins. Example: deltaWidth 300,
                                // deltaHeight 180: 50 > 20, so deltaWidth becomes 360; width -160
                                // and height -80, normalised to L + 200 to L + 360 and T + 100 to
                                // T + 180.
                                int deltaWidth3 = origWidth2 - deltaWidth;
                                int deltaHeight3 = origHeight2 - deltaHeight;

                                if (deltaWidth3 * heightScaleWidth > deltaHeight3)
                                {
                                    deltaWidth = origWidth2 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = origHeight2 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Doubled-width column between H and 2H: the height snaps to 2H,
                                // giving the original size mirrored both ways.
                                deltaHeight = origHeight2;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Beyond 2W and between H and 2H: the extra width travel extends
                                // the mirrored height past 2H.
                                int deltaWidth3 = deltaWidth - origWidth2;
                                deltaHeight = origHeight2 + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < 0 && deltaHeight == origHeight2)
                            {
                                deltaHeight = origHeight2 + Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == origHeight2)
                            {
                                // Straight down by exactly 2H: the original box mirrored below the
                                // fixed bottom edge.
                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && deltaHeight == origHeight2)
                            {
                                // Inside the width on the doubled-height row: the horizontal delta
                                // is dropped, giving the vertical mirror at original size.
                                deltaWidth = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && deltaHeight == origHeight2)
                            {
                                // Opposite edge's column on the doubled-height row: same vertical
                                // mirror as the branch above.
                                deltaWidth = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && deltaHeight == origHeight2)
                            {
                                // Between W and 2W on the doubled-height row: the width snaps to
                                // 2W, giving the original size mirrored both ways.
                                deltaWidth = origWidth2;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && deltaHeight == origHeight2)
                            {
                                // Exactly 2W and 2H. Example: X = L + 400, width -200, Y = T +
                                // 200, height -100, normalised to L + 200 to L + 400 and T + 100
                                // to T + 200.
                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && deltaHeight == origHeight2)
                            {
                                int deltaWidth3 = deltaWidth - origWidth2;
                                deltaHeight = origHeight2 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < 0 && origHeight2 < deltaHeight)
                            {
                                // Left and beyond 2H below. Example: deltaWidth -40, deltaHeight
                                // 230: 20 < 30, so deltaWidth becomes -60; width 260 and height
                                // -130, normalised to T + 100 to T + 230.
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = deltaHeight - origHeight2;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = origHeight2 + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && origHeight2 < deltaHeight)
                            {
                                // Straight down beyond 2H: the extra vertical travel drives the
                                // width outwards. Example: deltaHeight 220 gives deltaWidth -40,
                                // so width 240 and height -120.
                                int deltaHeight3 = deltaHeight - origHeight2;
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && origHeight2 < deltaHeight)
                            {
                                // Inside the width and beyond 2H: the horizontal shrink is ignored
                                // and the width follows the extra height.
                                int deltaHeight3 = deltaHeight - origHeight2;
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && origHeight2 < deltaHeight)
                            {
                                // On the opposite edge's column beyond 2H: the width still follows
                                // the extra height.
                                int deltaHeight3 = deltaHeight - origHeight2;
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && origHeight2 < deltaHeight)
                            {
                                // Between W and 2W and beyond 2H: the box is mirrored both ways.
                                // Example: deltaHeight 220 gives deltaWidth 440, so width -240 and
                                // height -120.
                                int deltaHeight3 = deltaHeight - origHeight2;
                                deltaWidth = origWidth2 + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && origHeight2 < deltaHeight)
                            {
                                // Doubled-width column beyond 2H: same result as the branch above.
                                int deltaHeight3 = deltaHeight - origHeight2;
                                deltaWidth = origWidth2 + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && origHeight2 < deltaHeight)
                            {
                                // Beyond both doubled sizes; the larger box wins. Example:
                                // deltaWidth 460, deltaHeight 230: 30 is not below 30, so
                                // deltaHeight stays 230; width -260 and height -130.
                                int deltaWidth3 = deltaWidth - origWidth2;
                                int deltaHeight3 = deltaHeight - origHeight2;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = origWidth2 + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = origHeight2 + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else
                            {
                                // DO NOTHING
                            }
                            break;
                        // Top edge handle, anchored at the bottom edge: only the height changes,
                        // and the ratio is not kept.
                        case HitDownSquare.HDS_TOP:
                            resultRectangle.X = _downRectangles[index].Left;
                            resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                            resultRectangle.Width = _downRectangles[index].Width;
                            resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            break;
                        // Top-right handle, anchored at the bottom-left corner: X never changes,
                        // the width grows with rightward drags, and Y and the height follow the
                        // vertical delta.
                        case HitDownSquare.HDS_RIGHTTOP:
                            // Left by more than 2W and upwards: deltaWidth3 is the travel past
                            // -2W. Example: deltaWidth -460, deltaHeight -20: 30 is not below 20,
                            // so deltaHeight becomes -30; width -260, normalised to L - 260 to L,
                            // with height 130.
                            if (deltaWidth < widthAsNeg2 && deltaHeight < 0)
                            {
                                int deltaWidth3 = widthAsNeg2 - deltaWidth;
                                int deltaHeight3 = Math.Abs(deltaHeight);

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = widthAsNeg2 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && deltaHeight < 0)
                            {
                                // Doubled-leftward column and upwards: height drives a mirrored
                                // width. Example: deltaHeight -20 gives deltaWidth -440, so width
                                // -240 and height 120.
                                deltaWidth = widthAsNeg2 + Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && deltaHeight < 0)
                            {
                                // Between -2W and -W and upwards: same mirrored result as the
                                // branch above.
                                deltaWidth = widthAsNeg2 + Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && deltaHeight < 0)
                            {
                                // On the fixed left edge's column and upwards: height drives
                                // rightward growth. Example: deltaHeight -20 gives deltaWidth 40,
                                // a 240 by 120 box.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && deltaHeight < 0)
                            {
                                // Up while the pointer lies inside the width: the leftward shrink
                                // is ignored and the width grows from the height.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight < 0)
                            {
                                // Straight up: height drives. Example: deltaHeight -20 gives
                                // deltaWidth 40.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaHeight < 0)
                            {
                                // Right and up, both growing; the larger box wins. Example:
                                // deltaWidth 40, deltaHeight -10: 20 is not below 10, so
                                // deltaHeight becomes -20; width 240, Y = T - 20, height 120.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = Math.Abs(deltaHeight);

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && deltaHeight == 0)
                            {
                                // Beyond -2W on the starting row: the extra leftward travel raises
                                // the top. Example: deltaWidth -460 gives deltaHeight -30; width
                                // -260 and height 130.
                                int deltaWidth3 = widthAsNeg2 - deltaWidth;

                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && deltaHeight == 0)
                            {
                                // Exactly -2W on the starting row: the original box mirrored left
                                // of the fixed edge.
                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && deltaHeight == 0)
                            {
                                // Between -2W and -W on the starting row: the width snaps to the
                                // mirror at original size.
                                deltaWidth = widthAsNeg2;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && deltaHeight == 0)
                            {
                                // Pointer on the fixed edge's column on the starting row: the
                                // snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && deltaHeight == 0)
                            {
                                // Horizontal shrink on the starting row: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth == 0 && deltaHeight == 0)
                            {
                                // No movement: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaHeight == 0)
                            {
                                // Right on the starting row: width drives upward growth. Example:
                                // deltaWidth 40 gives deltaHeight -20.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Beyond -2W inside the height: the extra leftward travel raises
                                // the top as on the starting row.
                                int deltaWidth3 = widthAsNeg2 - deltaWidth;

                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Exactly -2W inside the height: the height change is dropped,
                                // giving the mirrored original.
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Between -2W and -W inside the height: deltaWidth3 is the
                                // distance past -2W. Example: deltaWidth -300, deltaHeight 20: 50
                                // > 20, so deltaWidth becomes -360; width -160, normalised to L -
                                // 160 to L, with height 80.
                                int deltaWidth3 = deltaWidth - widthAsNeg2;
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth > deltaHeight3)
                                {
                                    deltaWidth = widthAsNeg2 + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Fixed edge's column inside the height: height drives. Example:
                                // deltaHeight 20 gives deltaWidth -40, a 160 by 80 box.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Inside the box, both shrinking; the smaller shrink wins.
                                // Example: deltaWidth -60, deltaHeight 20: 30 > 20, so deltaWidth
                                // becomes -40; width 160, Y = T + 20, height 80.
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth > deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Straight down inside the height: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && 0 < deltaHeight && deltaHeight < oriHeight)
                            {
                                // Right while the pointer lies inside the height: width drives
                                // upward growth. Example: deltaWidth 40 gives deltaHeight -20, a
                                // 240 by 120 box.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && deltaHeight == oriHeight)
                            {
                                // Beyond -2W on the bottom-edge row: the extra leftward travel
                                // raises the top.
                                int deltaWidth3 = widthAsNeg2 - deltaWidth;

                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && deltaHeight == oriHeight)
                            {
                                // Exactly -2W on the bottom-edge row: the mirrored original with
                                // its full height.
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && deltaHeight == oriHeight)
                            {
                                // Between -2W and -W on the bottom-edge row. Example: deltaWidth
                                // -300 gives deltaHeight 50; width -100 and height 50, normalised
                                // to L - 100 to L and T + 50 to T + 100.
                                int deltaWidth3 = deltaWidth - widthAsNeg2;

                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && deltaHeight == oriHeight)
                            {
                                // Pointer on the opposite corner: both sizes become zero.
                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && deltaHeight == oriHeight)
                            {
                                // Inside the width on the bottom-edge row: width drives the
                                // shrink. Example: deltaWidth -40 gives deltaHeight 20, a 160 by
                                // 80 box.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == oriHeight)
                            {
                                // Straight down by exactly H: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaHeight == oriHeight)
                            {
                                // Right on the bottom-edge row: width drives growth. Example:
                                // deltaWidth 40 gives deltaHeight -20.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Beyond -2W and between H and 2H: height follows the full
                                // leftward travel. Example: deltaWidth -460 gives deltaHeight 230;
                                // width -260 and height -130, normalised to L - 260 to L and T +
                                // 100 to T + 230.
                                int deltaWidth3 = Math.Abs(deltaWidth);

                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Exactly -2W between H and 2H: the height snaps to 2H, giving the
                                // original size mirrored both ways.
                                deltaHeight = origHeight2;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Mirrored both ways between the 1× and 2× lines; the larger box
                                // wins. Example: deltaWidth -300, deltaHeight 180: 150 < 180, so
                                // deltaWidth becomes -360; width -160 and height -80.
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Fixed edge's column between H and 2H: deltaHeight3 is negative
                                // here, so the width shrinks. Example: deltaHeight 180 gives
                                // deltaWidth -40; width 160 and height -80, mirrored below the
                                // fixed bottom.
                                int deltaHeight3 = deltaHeight - origHeight2;

                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Inside the width between H and 2H: the smaller remaining gap
                                // wins. Example: deltaWidth -60, deltaHeight 180: 30 > 20, so
                                // deltaWidth becomes -40; width 160 and height -80.
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = origHeight2 - deltaHeight;

                                if (deltaWidth3 * heightScaleWidth > deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = origHeight2 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Straight down between H and 2H: the height snaps to the vertical
                                // mirror at original size.
                                deltaHeight = origHeight2;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (0 < deltaWidth && oriHeight < deltaHeight && deltaHeight < origHeight2)
                            {
                                // Right and between H and 2H: the width growth pushes the mirrored
                                // height past 2H. Example: deltaWidth 40 gives deltaHeight 220;
                                // width 240 and height -120.
                                deltaHeight = origHeight2 + Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && deltaHeight == origHeight2)
                            {
                                // Beyond -2W on the doubled-height row: height follows the full
                                // leftward travel, as in the band above.
                                int deltaWidth3 = Math.Abs(deltaWidth);

                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && deltaHeight == origHeight2)
                            {
                                // Exactly -2W and 2H: the original size mirrored both ways.
                                deltaHeight = origHeight2;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && deltaHeight == origHeight2)
                            {
                                // Between -2W and -W on the doubled-height row: the width snaps to
                                // -2W.
                                deltaWidth = widthAsNeg2;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && deltaHeight == origHeight2)
                            {
                                // Fixed edge's column on the doubled-height row: the horizontal
                                // delta is dropped, giving the vertical mirror.
                                deltaWidth = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && deltaHeight == origHeight2)
                            {
                                // Inside the width on the doubled-height row: same vertical mirror
                                // as the branch above.
                                deltaWidth = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == origHeight2)
                            {
                                // Straight down by exactly 2H: the original box mirrored below the
                                // fixed bottom.
                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaHeight == origHeight2)
                            {
                                // Right on the doubled-height row: the width growth extends the
                                // mirrored height past 2H.
                                deltaHeight = origHeight2 + Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && origHeight2 < deltaHeight)
                            {
                                // Beyond -2W and beyond 2H: the full deltas are compared and the
                                // larger box wins. Example: deltaWidth -460, deltaHeight 250: 230
                                // < 250, so deltaWidth becomes -500; width -300 and height -150.
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && origHeight2 < deltaHeight)
                            {
                                // Exactly -2W and beyond 2H: height drives. Example: deltaHeight
                                // 220 gives deltaWidth -440; width -240 and height -120.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && origHeight2 < deltaHeight)
                            {
                                // Between -2W and -W and beyond 2H: same result as the branch
                                // above.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && origHeight2 < deltaHeight)
                            {
                                // Fixed edge's column beyond 2H: height drives rightward growth.
                                // Example: deltaHeight 220 gives -400 + 440 = 40; width 240 and
                                // height -120.
                                deltaWidth = widthAsNeg2 + Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && origHeight2 < deltaHeight)
                            {
                                // Inside the width beyond 2H: the width follows the height, as on
                                // the fixed edge's column.
                                deltaWidth = widthAsNeg2 + Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (deltaWidth == 0 && origHeight2 < deltaHeight)
                            {
                                // Straight down beyond 2H: same as the branch above.
                                deltaWidth = widthAsNeg2 + Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else if (0 < deltaWidth && origHeight2 < deltaHeight)
                            {
                                // Right and beyond 2H. Example: deltaWidth 40, deltaHeight 230: 20
                                // < 30, so deltaWidth becomes 60; width 260 and height -130.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = deltaHeight - origHeight2;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = origHeight2 + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                            }
                            else
                            {
                                // DO NOTHING
                            }
                            break;
                        // Left edge handle, anchored at the right edge: only the width changes,
                        // and the ratio is not kept.
                        case HitDownSquare.HDS_LEFT:
                            resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                            resultRectangle.Y = _downRectangles[index].Top;
                            resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                            resultRectangle.Height = _downRectangles[index].Height;
                            break;
                        // Bottom-left handle, anchored at the top-right corner: Y never changes, X
                        // and the width follow the horizontal delta, and the height grows with
                        // downward drags.
                        case HitDownSquare.HDS_LEFTBOTTOM:
                            // Left and above by more than 2H. Example: deltaWidth -40, deltaHeight
                            // -230: 20 < 30, so deltaWidth becomes -60; width 260 and height -130,
                            // normalised to T - 130 to T.
                            if (deltaWidth < 0 && deltaHeight < heightAsNeg2)
                            {
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = heightAsNeg2 - deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = heightAsNeg2 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight < heightAsNeg2)
                            {
                                // Straight up beyond 2H: the extra travel drives the width.
                                // Example: deltaHeight -220 gives deltaWidth -40; width 240 and
                                // height -120.
                                int deltaHeight3 = deltaHeight - heightAsNeg2;
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && deltaHeight < heightAsNeg2)
                            {
                                // Inside the width beyond 2H upwards: the horizontal shrink is
                                // ignored and the width follows the extra height.
                                int deltaHeight3 = deltaHeight - heightAsNeg2;
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && deltaHeight < heightAsNeg2)
                            {
                                // Opposite edge's column beyond 2H upwards: same as the branch
                                // above.
                                int deltaHeight3 = deltaHeight - heightAsNeg2;
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && deltaHeight < heightAsNeg2)
                            {
                                // Between W and 2W and beyond 2H upwards: mirrored both ways.
                                // Example: deltaHeight -220 gives deltaWidth 440; width -240 and
                                // height -120.
                                int deltaHeight3 = Math.Abs(deltaHeight);
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && deltaHeight < heightAsNeg2)
                            {
                                // Doubled-width column beyond 2H upwards: same as the branch
                                // above.
                                int deltaHeight3 = Math.Abs(deltaHeight);
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && deltaHeight < heightAsNeg2)
                            {
                                // Beyond 2W and beyond 2H upwards: the full deltas are compared.
                                // Example: deltaWidth 460, deltaHeight -220: 230 is not below 220,
                                // so deltaHeight becomes -230; width -260 and height -130.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = Math.Abs(deltaHeight);

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < 0 && deltaHeight == heightAsNeg2)
                            {
                                // Left on the -2H row: width drives. Example: deltaWidth -40 gives
                                // deltaHeight -220; width 240 and height -120.
                                deltaHeight = heightAsNeg2 + Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == heightAsNeg2)
                            {
                                // Exactly -2H straight up: the original box mirrored above the
                                // fixed top.
                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && deltaHeight == heightAsNeg2)
                            {
                                // Inside the width on the -2H row: the horizontal delta is
                                // dropped, giving the vertical mirror.
                                deltaWidth = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && deltaHeight == heightAsNeg2)
                            {
                                // Opposite edge's column on the -2H row: same vertical mirror.
                                deltaWidth = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && deltaHeight == heightAsNeg2)
                            {
                                // Between W and 2W on the -2H row: the width snaps to 2W, giving
                                // the original size mirrored both ways.
                                deltaWidth = origWidth2;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && deltaHeight == heightAsNeg2)
                            {
                                // Exactly 2W and -2H: the original size mirrored both ways.
                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && deltaHeight == heightAsNeg2)
                            {
                                // Beyond 2W on the -2H row: height follows the full width travel.
                                // Example: deltaWidth 460 gives deltaHeight -230; width -260 and
                                // height -130.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < 0 && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Left and between -2H and -H: width drives a mirrored height, as
                                // on the -2H row.
                                deltaHeight = heightAsNeg2 + Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Straight up between -H and -2H: the height snaps to the vertical
                                // mirror.
                                deltaHeight = heightAsNeg2;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Inside the width between -2H and -H: the smaller remaining gap
                                // wins. Example: deltaWidth 60, deltaHeight -180: 30 > 20, so
                                // deltaWidth becomes 40; width 160 and height -80.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = deltaHeight - heightAsNeg2;

                                if ((deltaWidth3 * heightScaleWidth) > deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = heightAsNeg2 + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Opposite edge's column between -2H and -H: height drives.
                                // Example: deltaHeight -180 gives deltaWidth 40, so width 160 and
                                // height -80.
                                int deltaHeight3 = deltaHeight - heightAsNeg2;
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Mirrored both ways between the 1× and 2× lines. Example:
                                // deltaWidth 300, deltaHeight -180: 150 < 180, so deltaWidth
                                // becomes 360; width -160 and height -80.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = Math.Abs(deltaHeight);

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Doubled-width column between -2H and -H: height drives. Example:
                                // deltaHeight -180 gives deltaWidth 360, so width -160 and height
                                // -80.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Beyond 2W between -2H and -H: height follows the full width
                                // travel, as on the -2H row.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < 0 && deltaHeight == heightAsNeg)
                            {
                                // Left on the row where the height would reach zero: width drives
                                // downward growth. Example: deltaWidth -40 gives deltaHeight 20, a
                                // 240 by 120 box.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == heightAsNeg)
                            {
                                // Straight up by exactly H: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && deltaHeight == heightAsNeg)
                            {
                                // Inside the width on the -H row: width drives the shrink.
                                // Example: deltaWidth 40 gives deltaHeight -20, a 160 by 80 box.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && deltaHeight == heightAsNeg)
                            {
                                // Pointer on the opposite corner: both sizes become zero.
                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && deltaHeight == heightAsNeg)
                            {
                                // Between W and 2W on the -H row. Example: deltaWidth 300 gives
                                // -100 + 50 = -50; width -100 and height 50, normalised to L + 200
                                // to L + 300.
                                deltaHeight = heightAsNeg + Convert.ToInt32(Math.Round((deltaWidth - oriWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && deltaHeight == heightAsNeg)
                            {
                                // Doubled-width column on the -H row: the height change is
                                // dropped, giving the horizontal mirror at original size.
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && deltaHeight == heightAsNeg)
                            {
                                // Beyond 2W on the -H row: the extra travel grows the height.
                                // Example: deltaWidth 460 gives deltaHeight 30; width -260 and
                                // height 130.
                                deltaHeight = Convert.ToInt32(Math.Round((deltaWidth - origWidth2) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < 0 && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Left and inside the height: width drives downward growth.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Straight up inside the height: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Inside the box, both shrinking; the smaller shrink wins.
                                // Example: deltaWidth 60, deltaHeight -20: 30 > 20, so deltaWidth
                                // becomes 40; width 160 and height 80.
                                if (deltaWidth * heightScaleWidth > Math.Abs(deltaHeight))
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(Math.Abs(deltaHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Opposite edge's column inside the height: height drives.
                                // Example: deltaHeight -20 gives deltaWidth 40.
                                deltaWidth = Convert.ToInt32(Math.Round(Math.Abs(deltaHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Between W and 2W inside the height: deltaWidth3 is the travel
                                // past W and deltaHeight3 the height left. Example: deltaWidth
                                // 300, deltaHeight -20: 50 < 80, so deltaWidth becomes 360; width
                                // -160, normalised to L + 200 to L + 360, with height 80.
                                int deltaWidth3 = deltaWidth - oriWidth;
                                int deltaHeight3 = deltaHeight + oriHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = oriWidth + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = heightAsNeg + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Doubled-width column inside the height: the mirrored original.
                                deltaWidth = origWidth2;
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Beyond 2W inside the height: the extra travel grows the height
                                // downwards.
                                int deltaWidth3 = deltaWidth - origWidth2;

                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < 0 && deltaHeight == 0)
                            {
                                // Left on the starting row: width drives. Example: deltaWidth -40
                                // gives deltaHeight 20, a 240 by 120 box.
                                deltaHeight = 0 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == 0)
                            {
                                // No movement: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && deltaHeight == 0)
                            {
                                // Horizontal shrink on the starting row: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth == oriWidth && deltaHeight == 0)
                            {
                                // Opposite edge's column on the starting row: the snapshot is
                                // restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && deltaHeight == 0)
                            {
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && deltaHeight == 0)
                            {
                                // Doubled-width column on the starting row: the horizontal mirror
                                // at original size.
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && deltaHeight == 0)
                            {
                                // Beyond 2W on the starting row: the extra travel grows the height
                                // downwards.
                                int deltaWidth3 = deltaWidth - origWidth2;

                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < 0 && 0 < deltaHeight)
                            {
                                // Left and down, both growing; the larger box wins. Example:
                                // deltaWidth -40, deltaHeight 10: 20 is not below 10, so
                                // deltaHeight becomes 20; X = L - 40, width 240, height 120.
                                int deltaWidth3 = Math.Abs(deltaWidth);
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && 0 < deltaHeight)
                            {
                                // Straight down: height drives. Example: deltaHeight 20 gives
                                // deltaWidth -40, a 240 by 120 box.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaWidth < oriWidth && 0 < deltaHeight)
                            {
                                // Down while the pointer lies inside the width: the horizontal
                                // shrink is ignored and the height drives.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == oriWidth && 0 < deltaHeight)
                            {
                                // Opposite edge's column and downwards: height still drives
                                // leftward growth.
                                deltaWidth = 0 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (oriWidth < deltaWidth && deltaWidth < origWidth2 && 0 < deltaHeight)
                            {
                                // Between W and 2W and downwards. Example: deltaHeight 20 gives
                                // 200 + 240 = 440; width -240 and height 120.
                                int deltaHeight3 = deltaHeight + oriHeight;
                                deltaWidth = oriWidth + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == origWidth2 && 0 < deltaHeight)
                            {
                                // Doubled-width column and downwards: same as the branch above.
                                int deltaHeight3 = deltaHeight + oriHeight;
                                deltaWidth = oriWidth + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (origWidth2 < deltaWidth && 0 < deltaHeight)
                            {
                                // Beyond 2W and downwards. Example: deltaWidth 460, deltaHeight
                                // 10: 30 is not below 10, so deltaHeight becomes 30; width -260
                                // and height 130.
                                int deltaWidth3 = deltaWidth - origWidth2;
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = origWidth2 + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else
                            {
                                // DO NOTHING
                            }
                            break;
                        // Right edge handle, anchored at the left edge: only the width changes.
                        case HitDownSquare.HDS_RIGHT:
                            resultRectangle.X = _downRectangles[index].Left;
                            resultRectangle.Y = _downRectangles[index].Top;
                            resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                            resultRectangle.Height = _downRectangles[index].Height;
                            break;
                        // Bottom edge handle, anchored at the top edge: only the height changes.
                        case HitDownSquare.HDS_BOTTOM:
                            resultRectangle.X = _downRectangles[index].Left;
                            resultRectangle.Y = _downRectangles[index].Top;
                            resultRectangle.Width = _downRectangles[index].Width;
                            resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            break;
                        // Bottom-right handle, anchored at the top-left corner: X and Y never
                        // change, and the deltas add straight to the width and height.
                        case HitDownSquare.HDS_RIGHTBOTTOM:
                            // Beyond -2W and -2H: the raw deltas are compared and the larger box
                            // wins. Example: deltaWidth -460, deltaHeight -220: -230 is not above
                            // -220, so deltaHeight becomes -230; width -260 and height -130.
                            if (deltaWidth < widthAsNeg2 && deltaHeight < heightAsNeg2)
                            {
                                if ((deltaWidth * heightScaleWidth) > deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && deltaHeight < heightAsNeg2)
                            {
                                // Exactly -2W and beyond -2H: height drives. Example: deltaHeight
                                // -220 gives deltaWidth -440; width -240 and height -120.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && deltaHeight < heightAsNeg2)
                            {
                                // Between -2W and -W and beyond -2H: same as the branch above.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && deltaHeight < heightAsNeg2)
                            {
                                // On the anchor column beyond -2H: the extra travel drives
                                // rightward width. Example: deltaHeight -220 gives deltaWidth 40;
                                // width 240 and height -120.
                                deltaWidth = Convert.ToInt32(Math.Round((heightAsNeg2 - deltaHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && deltaHeight < heightAsNeg2)
                            {
                                // Inside the width beyond -2H: same as the branch above.
                                deltaWidth = Convert.ToInt32(Math.Round((heightAsNeg2 - deltaHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight < heightAsNeg2)
                            {
                                // Straight up beyond -2H: same as the branch above.
                                deltaWidth = Convert.ToInt32(Math.Round((heightAsNeg2 - deltaHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaHeight < heightAsNeg2)
                            {
                                // Right and beyond -2H. Example: deltaWidth 40, deltaHeight -230:
                                // 20 < 30, so deltaWidth becomes 60; width 260 and height -130.
                                int deltaWidth3 = deltaWidth;
                                int deltaHeight3 = heightAsNeg2 - deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = heightAsNeg2 - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && deltaHeight == heightAsNeg2)
                            {
                                // Beyond -2W on the -2H row: width drives, as in the region above.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && deltaHeight == heightAsNeg2)
                            {
                                // Exactly -2W and -2H: the original box mirrored both ways above
                                // and left of the anchor.
                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && deltaHeight == heightAsNeg2)
                            {
                                // Between -2W and -W on the -2H row: the width snaps to -2W.
                                deltaWidth = widthAsNeg2;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && deltaHeight == heightAsNeg2)
                            {
                                // Anchor column on the -2H row: the horizontal delta is dropped,
                                // giving the vertical mirror.
                                deltaWidth = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && deltaHeight == heightAsNeg2)
                            {
                                // Inside the width on the -2H row: same vertical mirror.
                                deltaWidth = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == heightAsNeg2)
                            {
                                // Straight up by exactly 2H: the original box mirrored above the
                                // anchor.
                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (0 < deltaWidth && deltaHeight == heightAsNeg2)
                            {
                                // Right on the -2H row: the width growth pushes the mirrored
                                // height past -2H. Example: deltaWidth 40 gives deltaHeight -220;
                                // width 240 and height -120.
                                deltaHeight = heightAsNeg2 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Beyond -2W between -2H and -H: width drives the mirrored height.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Exactly -2W between -2H and -H: the height becomes -2H from the
                                // ratio.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Mirrored both ways between the 1× and 2× lines. Example:
                                // deltaWidth -300, deltaHeight -180: -150 > -180, so deltaWidth
                                // becomes -360; width -160 and height -80.
                                if ((deltaWidth * heightScaleWidth) > deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Anchor column between -2H and -H. Example: deltaHeight -180
                                // gives -200 + 160 = -40; width 160 and height -80.
                                deltaWidth = widthAsNeg - Convert.ToInt32(Math.Round((deltaHeight + oriHeight) / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Inside the width between -2H and -H: deltaWidth3 is the width
                                // left and deltaHeight3 the mirrored height. Example: deltaWidth
                                // -60, deltaHeight -180: 70 < 80, so deltaWidth becomes -40; width
                                // 160 and height -80.
                                int deltaWidth3 = oriWidth + deltaWidth;
                                int deltaHeight3 = heightAsNeg - deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = widthAsNeg + Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = heightAsNeg - Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Straight up between -H and -2H: the height snaps to -2H.
                                deltaHeight = heightAsNeg2;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (0 < deltaWidth && heightAsNeg2 < deltaHeight && deltaHeight < heightAsNeg)
                            {
                                // Right between -2H and -H: the width growth extends the mirrored
                                // height past -2H.
                                deltaHeight = heightAsNeg2 - Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && deltaHeight == heightAsNeg)
                            {
                                // Beyond -2W on the -H row: the extra travel grows the height.
                                // Example: deltaWidth -460 gives deltaHeight 30; width -260 and
                                // height 130.
                                deltaHeight = Convert.ToInt32(Math.Round((widthAsNeg2 - deltaWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && deltaHeight == heightAsNeg)
                            {
                                // Exactly -2W on the -H row: the mirrored original with its full
                                // height.
                                deltaWidth = widthAsNeg2;
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && deltaHeight == heightAsNeg)
                            {
                                deltaHeight = Convert.ToInt32(Math.Round((widthAsNeg + deltaWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && deltaHeight == heightAsNeg)
                            {
                                // Pointer on the opposite corner: both sizes become zero.
                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && deltaHeight == heightAsNeg)
                            {
                                // Inside the width on the -H row: width drives. Example:
                                // deltaWidth -40 gives deltaHeight -20, a 160 by 80 box.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && deltaHeight == heightAsNeg)
                            {
                                // Straight up by exactly H: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaHeight == heightAsNeg)
                            {
                                // Right on the -H row: width drives growth. Example: deltaWidth 40
                                // gives deltaHeight 20, a 240 by 120 box.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Beyond -2W inside the height: the extra travel grows the height,
                                // as on the -H row.
                                deltaHeight = Convert.ToInt32(Math.Round((widthAsNeg2 - deltaWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Exactly -2W inside the height: the mirrored original.
                                deltaWidth = widthAsNeg2;
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Between -2W and -W inside the height. Example: deltaWidth -300,
                                // deltaHeight -20: 50 < 80, so deltaWidth becomes -360; width
                                // -160, normalised to L - 160 to L, with height 80.
                                int deltaWidth3 = widthAsNeg - deltaWidth;
                                int deltaHeight3 = oriHeight + deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = widthAsNeg - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = heightAsNeg + Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Anchor column inside the height: height drives. Example:
                                // deltaHeight -20 gives deltaWidth -40, a 160 by 80 box.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Inside the box, both shrinking; the smaller shrink wins.
                                // Example: deltaWidth -60, deltaHeight -20: -30 < -20, so
                                // deltaWidth becomes -40; width 160 and height 80.
                                if (deltaWidth * heightScaleWidth < deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Straight up inside the height: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && heightAsNeg < deltaHeight && deltaHeight < 0)
                            {
                                // Right inside the height: width drives growth. Example:
                                // deltaWidth 40 gives deltaHeight 20.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && deltaHeight == 0)
                            {
                                // Beyond -2W on the starting row: the extra travel grows the
                                // height.
                                deltaHeight = Convert.ToInt32(Math.Round((widthAsNeg2 - deltaWidth) * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && deltaHeight == 0)
                            {
                                // Exactly -2W on the starting row: the mirrored original.
                                deltaWidth = widthAsNeg2;
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && deltaHeight == 0)
                            {
                                // Between -2W and -W on the starting row: the width snaps to the
                                // mirrored original.
                                deltaWidth = widthAsNeg2;
                                deltaHeight = 0;

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && deltaHeight == 0)
                            {
                                // Anchor column on the starting row: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && deltaHeight == 0)
                            {
                                // Horizontal shrink on the starting row: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (deltaWidth == 0 && deltaHeight == 0)
                            {
                                // No movement: the snapshot is restored.
                                resultRectangle = _downRectangles[index];
                            }
                            else if (0 < deltaWidth && deltaHeight == 0)
                            {
                                // Right on the starting row: width drives. Example: deltaWidth 40
                                // gives deltaHeight 20, a 240 by 120 box.
                                deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth < widthAsNeg2 && 0 < deltaHeight)
                            {
                                // Beyond -2W and downwards: deltaWidth3 is the travel past -2W;
                                // the larger box wins.
                                int deltaWidth3 = widthAsNeg2 - deltaWidth;
                                int deltaHeight3 = deltaHeight;

                                if (deltaWidth3 * heightScaleWidth < deltaHeight3)
                                {
                                    deltaWidth = widthAsNeg2 - Convert.ToInt32(Math.Round(deltaHeight3 / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth3 * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg2 && 0 < deltaHeight)
                            {
                                // Exactly -2W and downwards: height drives. Example: deltaHeight
                                // 20 gives deltaWidth -440; width -240 and height 120.
                                deltaWidth = widthAsNeg2 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg2 < deltaWidth && deltaWidth < widthAsNeg && 0 < deltaHeight)
                            {
                                // Between -2W and -W and downwards: same as the branch above.
                                deltaWidth = widthAsNeg2 - Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == widthAsNeg && 0 < deltaHeight)
                            {
                                // Anchor column and downwards: height drives. Example: deltaHeight
                                // 20 gives deltaWidth 40, a 240 by 120 box.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (widthAsNeg < deltaWidth && deltaWidth < 0 && 0 < deltaHeight)
                            {
                                // Inside the width and downwards: the horizontal shrink is ignored
                                // and the height drives.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (deltaWidth == 0 && 0 < deltaHeight)
                            {
                                // Straight down: height drives, as in the branch above.
                                deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else if (0 < deltaWidth && 0 < deltaHeight)
                            {
                                // Right and down, both growing; the larger box wins. Example:
                                // deltaWidth 40, deltaHeight 10: 20 is not below 10, so
                                // deltaHeight becomes 20; width 240 and height 120.
                                if ((deltaWidth * heightScaleWidth) < deltaHeight)
                                {
                                    deltaWidth = Convert.ToInt32(Math.Round(deltaHeight / heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    deltaHeight = Convert.ToInt32(Math.Round(deltaWidth * heightScaleWidth, 0, MidpointRounding.AwayFromZero));
                                }

                                resultRectangle.X = _downRectangles[index].Left;
                                resultRectangle.Y = _downRectangles[index].Top;
                                resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                                resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                            }
                            else
                            {
                                // DO NOTHING
                            }
                            break;
                    }
                }
            }
            else if (_isShiftDown)
            {
                int deltaWidth = p.X - _startX;
                int deltaHeight = p.Y - _startY;

                switch (_currHitPlace)
                {
                    case HitDownSquare.HDS_LEFTTOP:
                        // Both edges move inward by the delta. Example: deltaWidth 10, deltaHeight
                        // 5 give X = L + 10, width W - 20, Y = T + 5, height H - 10.
                        resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                        break;
                    case HitDownSquare.HDS_TOP:
                        resultRectangle.X = _downRectangles[index].Left;
                        resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width;
                        resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                        break;
                    case HitDownSquare.HDS_RIGHTTOP:
                        // A rightward drag moves the left edge left by the same amount. Example:
                        // deltaWidth 15 gives X = L - 15, width W + 30.
                        resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height - deltaHeight - deltaHeight;
                        break;
                    case HitDownSquare.HDS_LEFT:
                        resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top;
                        resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height;
                        break;
                    case HitDownSquare.HDS_LEFTBOTTOM:
                        resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width - deltaWidth - deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                        break;
                    case HitDownSquare.HDS_RIGHT:
                        resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top;
                        resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height;
                        break;
                    case HitDownSquare.HDS_BOTTOM:
                        resultRectangle.X = _downRectangles[index].Left;
                        resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width;
                        resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                        break;
                    case HitDownSquare.HDS_RIGHTBOTTOM:
                        resultRectangle.X = _downRectangles[index].Left - deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top - deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width + deltaWidth + deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height + deltaHeight + deltaHeight;
                        break;
                    case HitDownSquare.HDS_MOVE:
                        // The larger absolute travel picks the axis; ties move horizontally.
                        int absWidth = Math.Abs(deltaWidth);
                        int absHeight = Math.Abs(deltaHeight);

                        if (absWidth < absHeight)
                        {
                            resultRectangle.X = _downRectangles[index].Left;
                            resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                        }
                        else
                        {
                            resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                            resultRectangle.Y = _downRectangles[index].Top;
                        }

                        resultRectangle.Width = _downRectangles[index].Width;
                        resultRectangle.Height = _downRectangles[index].Height;
                        break;
                }
            }
            else
            {
                // No modifier: each handle moves only its own edges, the opposite sides stay put,
                // and the outline moves freely.
                int deltaWidth = p.X - _startX;
                int deltaHeight = p.Y - _startY;

                switch (_currHitPlace)
                {
                    case HitDownSquare.HDS_LEFTTOP:
                        // Example: deltaWidth -25 and deltaHeight 10 give X = L - 25, width W +
                        // 25, Y = T + 10, height H - 10. Dragging past the opposite edge gives a
                        // negative size, which DragHandler flips.
                        resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                        break;
                    case HitDownSquare.HDS_TOP:
                        resultRectangle.X = _downRectangles[index].Left;
                        resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width;
                        resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                        break;
                    case HitDownSquare.HDS_RIGHTTOP:
                        resultRectangle.X = _downRectangles[index].Left;
                        resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height - deltaHeight;
                        break;
                    case HitDownSquare.HDS_LEFT:
                        resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top;
                        resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height;
                        break;
                    case HitDownSquare.HDS_RIGHT:
                        resultRectangle.X = _downRectangles[index].Left;
                        resultRectangle.Y = _downRectangles[index].Top;
                        resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height;
                        break;
                    case HitDownSquare.HDS_LEFTBOTTOM:
                        resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top;
                        resultRectangle.Width = _downRectangles[index].Width - deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                        break;
                    case HitDownSquare.HDS_BOTTOM:
                        resultRectangle.X = _downRectangles[index].Left;
                        resultRectangle.Y = _downRectangles[index].Top;
                        resultRectangle.Width = _downRectangles[index].Width;
                        resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                        break;
                    case HitDownSquare.HDS_RIGHTBOTTOM:
                        // Example: deltaWidth 30 and deltaHeight -10 give width W + 30 and height
                        // H - 10 with the top-left corner fixed.
                        resultRectangle.X = _downRectangles[index].Left;
                        resultRectangle.Y = _downRectangles[index].Top;
                        resultRectangle.Width = _downRectangles[index].Width + deltaWidth;
                        resultRectangle.Height = _downRectangles[index].Height + deltaHeight;
                        break;
                    case HitDownSquare.HDS_MOVE:
                        // Both coordinates shift by the total delta and the size stays the
                        // snapshot's.
                        resultRectangle.X = _downRectangles[index].Left + deltaWidth;
                        resultRectangle.Y = _downRectangles[index].Top + deltaHeight;
                        resultRectangle.Width = _downRectangles[index].Width;
                        resultRectangle.Height = _downRectangles[index].Height;
                        break;
                }
            }
            // 对Frame进行重新定位
            if (_isRealFollow)
            {
                // Real-follow mode applies the item at the same index right away instead of
                // drawing a preview.
                DragHandler(index);
            }
            else
            {
                // Draws the new preview and, after the first movement, redraws the previous one to
                // remove it.
                DrawReversibleFrame(_itemLockTypes[index], _moveRectangles[index], resultRectangle);
            }
            // Stored last, so the next call, or the erase on mouse up or focus loss, redraws
            // exactly this rectangle.
            _moveRectangles[index] = resultRectangle;
        }

        /// <summary>
        /// 在屏幕上画虚框
        /// </summary>
        /// <param name="itemLock"></param>
        /// <param name="rectOriginal"></param>
        /// <param name="rectCurrent"></param>
        private void DrawReversibleFrame(ItemLock itemLock, Rectangle? rectOriginal, Rectangle? rectCurrent)
        {
            // Draws reversible preview frames through the owner: rectCurrent is the new one and
            // rectOriginal the one to remove. The code relies on a second draw of the same
            // rectangle removing the first.
            if (_item != null && _item.Owner != null)
            {
                // A fully locked item gets no preview; DragHandler also skips it, so nothing is
                // left to erase.
                if (itemLock == ItemLock.LockLocationAndSize)
                {
                    // do nothing
                    return;
                }
                else if (itemLock == ItemLock.LockSize)
                {
                    // A size-locked item shows a preview only for a move. The lock comes from the
                    // item's own snapshot, because the selection can mix items with different
                    // locks.
                    if (_currHitPlace != HitDownSquare.HDS_MOVE && _currHitPlace != HitDownSquare.HDS_NONE)
                    {
                        // do nothing
                        return;
                    }
                }

                if (rectCurrent.HasValue)
                {
                    Rectangle rect = rectCurrent.Value;
                    // Both the draw and the later erase add one pixel to width and height, so the
                    // owner receives identical rectangles each time.
                    rect.Width += 1;
                    rect.Height += 1;
                    _item.Owner.DrawReversibleFrame(rect);
                }

                // Before the first movement no preview exists, so rectOriginal is ignored.
                if (rectOriginal.HasValue && _isMouseMoveInPaperArea)
                {
                    Rectangle rect = rectOriginal.Value;
                    rect.Width += 1;
                    rect.Height += 1;
                    _item.Owner.DrawReversibleFrame(rect);
                }
            }
        }

        /// <summary>
        /// 对Frame进行定位
        /// </summary>
        private void DragHandler(int index)
        {
            // Same lock rules as DrawReversibleFrame, so an item is committed only when a preview
            // could be shown for it.
            ItemLock itemLock = _itemLockTypes[index];
            if (itemLock == ItemLock.LockLocationAndSize)
            {
                // do nothing
                return;
            }
            else if (itemLock == ItemLock.LockSize)
            {
                if (_currHitPlace != HitDownSquare.HDS_MOVE && _currHitPlace != HitDownSquare.HDS_NONE)
                {
                    // do nothing
                    return;
                }
            }

            // Possibly inside out: ResizeToRectangle leaves negative sizes for boxes dragged past
            // their anchor.
            Rectangle rect = _moveRectangles[index];
            // Reads the live selection by the index used at mouse down.
            LayoutItem item = _item.Owner.SelectedItems[index];

            int top = 0;
            int left = 0;
            int width = 0;
            int height = 0;
            if (rect.Width < 0)
            {
                // A negative width means X is the dragged edge and Right is the real left edge.
                // Example: X = L + 440 and width -240 give left L + 200 and width 240.
                left = rect.Right;
                width -= rect.Width;
            }
            else
            {
                left = rect.Left;
                width = rect.Width;
            }

            if (rect.Height < 0)
            {
                // Same normalisation vertically: top becomes Bottom and the height its absolute
                // value.
                top = rect.Bottom;
                height -= rect.Height;
            }
            else
            {
                top = rect.Top;
                height = rect.Height;
            }

            // Every limit must hold or the item is left untouched; nothing is clamped. Left and
            // top must be non-negative, within MaxItemLeft and MaxItemTop and inside the paper
            // area, and the width and height must lie between the owner's minimum and maximum.
            // Example: width 240 is rejected outright if MaxItemWidth is 230.
            if (left >= 0
                && item.Owner.MaxItemLeft >= left
                && top >= 0
                && item.Owner.MaxItemTop >= top
                && width >= item.Owner.MinItemWidth
                && item.Owner.MaxItemWidth >= width
                && height >= item.Owner.MinItemHeight
                && item.Owner.MaxItemHeight >= height
                && item.Owner.PaperArea.Width - 1 >= left
                && item.Owner.PaperArea.Height - 1 >= top)
            {
                // Position is applied before size, and ResetItemFrame runs afterwards.
                item.MoveItem(left, top);
                item.ChangeItemSize(width, height);

                item.ResetItemFrame();
            }
        }

        /// <summary>
        /// 操作的8个点
        /// </summary>
        /// <returns></returns>
        private GraphicsPath SetViewRectangle()
        {
            // 8个点内进行
            GraphicsPath gPath = new GraphicsPath();

            // Without an item the path stays empty, so the control's region covers nothing.
            if (_item == null)
            {
                return gPath;
            }

            // Handles are placed from the control's own Bounds, set by CreateFrame. Example:
            // bounds 207 by 87 put handle 1 at x 200, handle 2 at y 80, handle 4 at x 207/2 − 3 =
            // 100, and handle 6 at y 87/2 − 3 = 40.
            _handlerRect[0] = new Rectangle(0, 0, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[1] = new Rectangle(Bounds.Width - SQUARE_WIDTH, 0, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[2] = new Rectangle(0, Bounds.Height - SQUARE_WIDTH, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[3] = new Rectangle(_handlerRect[1].X, _handlerRect[2].Y, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[4] = new Rectangle(Bounds.Width / 2 - SQUARE_WIDTH_HALF, 0, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[5] = new Rectangle(_handlerRect[4].X, _handlerRect[2].Y, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[6] = new Rectangle(0, Bounds.Height / 2 - SQUARE_WIDTH_HALF, SQUARE_WIDTH, SQUARE_WIDTH);
            _handlerRect[7] = new Rectangle(_handlerRect[1].X, _handlerRect[6].Y, SQUARE_WIDTH, SQUARE_WIDTH);

            // Each drawing copy is one pixel smaller for the outline pen.
            for (int i = 0; i < 8; i++)
            {
                _handlerDrawRect[i] = _handlerRect[i];
                _handlerDrawRect[i].Width--;
                _handlerDrawRect[i].Height--;
            }

            // The handles are always part of the clickable region, even for a fully locked item.
            gPath.AddRectangles(_handlerRect);

            // With a full lock the side segments and the dashed outline are left out, so only the
            // handles are visible and clickable.
            if (_lock != ItemLock.LockLocationAndSize)
            {
                // Each top segment starts just past one handle and stops at the next, on the
                // handles' centre row. Example: handle 0 at x 0 and handle 4 at x 100 give a
                // segment from x 7, width 93, at y 3.
                _sideRect[0] = new Rectangle(_handlerRect[0].X + SQUARE_WIDTH, _handlerRect[0].Y + SQUARE_WIDTH_HALF, _handlerRect[4].X - _handlerRect[0].X - SQUARE_WIDTH, 1);
                _sideRect[1] = new Rectangle(_handlerRect[4].X + SQUARE_WIDTH, _sideRect[0].Y, _handlerRect[1].X - _handlerRect[4].X - SQUARE_WIDTH, 1);

                // Left segments run on the handles' centre column, between the corner handles and
                // the middle handle 6.
                _sideRect[2] = new Rectangle(_handlerRect[0].X + SQUARE_WIDTH_HALF, _handlerRect[0].Y + SQUARE_WIDTH, 1, _handlerRect[6].Y - _handlerRect[0].Y - SQUARE_WIDTH);
                _sideRect[3] = new Rectangle(_sideRect[2].X, _handlerRect[6].Y + SQUARE_WIDTH, 1, _handlerRect[2].Y - _handlerRect[6].Y - SQUARE_WIDTH);

                // Bottom segments reuse the top segments' x and width on the bottom handles'
                // centre row.
                _sideRect[4] = new Rectangle(_sideRect[0].X, _handlerRect[2].Y + SQUARE_WIDTH_HALF, _sideRect[0].Width, 1);
                _sideRect[5] = new Rectangle(_sideRect[1].X, _sideRect[4].Y, _sideRect[1].Width, 1);

                // Right segments reuse the left segments' heights on the right handles' centre
                // column.
                _sideRect[6] = new Rectangle(_handlerRect[1].X + SQUARE_WIDTH_HALF, _sideRect[2].Y, 1, _sideRect[2].Height);
                _sideRect[7] = new Rectangle(_sideRect[6].X, _handlerRect[7].Y + SQUARE_WIDTH, 1, _sideRect[3].Height);

                // Inset by 3 on each side. Example: a 207 by 87 control gives (3, 3, 200, 80),
                // whose lines pass through the handle centres.
                _sideDrawRect = new Rectangle(SQUARE_WIDTH_HALF, SQUARE_WIDTH_HALF, Bounds.Width - SQUARE_WIDTH, Bounds.Height - SQUARE_WIDTH);

                gPath.AddRectangles(_sideRect);
            }

            return gPath;
        }

        /// <summary>
        /// 绘制合成图片
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawFrame(Graphics graphics)
        {
            // Without an item the handle arrays were never filled, so nothing is drawn.
            if (_item == null) return;

            using (Pen pen = new Pen(Color.Black, 1))
            {
                pen.DashStyle = DashStyle.Solid;
                // Unlocked frames show white handles with black outlines; any lock fills them
                // solid black instead.
                if (_lock == ItemLock.None)
                {
                    graphics.FillRectangles(Brushes.White, _handlerRect);
                    graphics.DrawRectangles(pen, _handlerDrawRect);
                }
                else
                {
                    graphics.FillRectangles(Brushes.Black, _handlerRect);
                }

                // The dashed outline appears unless the item is fully locked, matching the side
                // segments in the region.
                if (_lock != ItemLock.LockLocationAndSize)
                {
                    pen.DashStyle = DashStyle.Dash;
                    graphics.DrawRectangle(pen, _sideDrawRect);	//绘制矩形重叠
                }
            }
        }

        /// <summary>
        /// 处理鼠标指针
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool Pointer(Point point)
        {
            // A fully locked frame accepts no hit, so neither moves nor resizes can start from it.
            if (_lock == ItemLock.LockLocationAndSize)
            {
                _currHitPlace = HitDownSquare.HDS_NONE;
                return false;
            }

            // Outline hits are tested before the size lock, so a size-locked item can still be
            // moved.
            if (_moveHandlerRect.Contains(point)
                || _sideRect[0].Contains(point)
                || _sideRect[1].Contains(point)
                || _sideRect[2].Contains(point)
                || _sideRect[3].Contains(point)
                || _sideRect[4].Contains(point)
                || _sideRect[5].Contains(point)
                || _sideRect[6].Contains(point)
                || _sideRect[7].Contains(point))
            {
                // 是否整体移动
                Cursor.Current = Cursors.SizeAll;
                _currHitPlace = HitDownSquare.HDS_MOVE;
                return true;
            }

            // Past this point only resize handles remain, which a size lock forbids.
            if (_lock == ItemLock.LockSize)
            {
                _currHitPlace = HitDownSquare.HDS_NONE;
                return false;
            }

            // Rejects points outside the control.
            if (!ClientRectangle.Contains(point))
            {
                _currHitPlace = HitDownSquare.HDS_NONE;
                return false;
            }

            // Corners are tested first; they do not overlap the side segments, which start past
            // each handle.
            if (_handlerRect[0].Contains(point))
            {
                Cursor.Current = Cursors.SizeNWSE;//光标成为调整左上边框大小形状
                _currHitPlace = HitDownSquare.HDS_LEFTTOP;
                return true;
            }

            // Handle 3 is the bottom-right corner.
            if (_handlerRect[3].Contains(point))
            {
                Cursor.Current = Cursors.SizeNWSE;//光标成为调整右下边框大小形状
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

            // Handles 4 to 7 sit at the middle of the top, bottom, left and right edges.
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

            if (_moveHandlerRect.Contains(point)
               || _sideRect[0].Contains(point)
               || _sideRect[1].Contains(point)
               || _sideRect[2].Contains(point)
               || _sideRect[3].Contains(point)
               || _sideRect[4].Contains(point)
               || _sideRect[5].Contains(point)
               || _sideRect[6].Contains(point)
               || _sideRect[7].Contains(point))
            {
                // 是否整体移动
                Cursor.Current = Cursors.SizeAll;
                _currHitPlace = HitDownSquare.HDS_MOVE;
                return true;
            }

            // A client point on no handle or segment returns false and leaves _currHitPlace as it
            // was.
            return false;
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;

        /// <summary>
        /// Disposes only the designer component container; the clipping region assigned in
        /// CreateFrame stays with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the paint, mouse and key handlers that drive the frame, with a transparent
        /// background and zero margin.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Margin = new Padding(0);
            this.Name = "ItemFrame";
            this.Paint += new PaintEventHandler(this.RectTracker_Paint);
            this.MouseMove += new MouseEventHandler(this.RectTracker_MouseMove);
            this.KeyUp += new KeyEventHandler(this.RectTracker_KeyUp);
            this.MouseDown += new MouseEventHandler(this.RectTracker_MouseDown);
            this.MouseUp += new MouseEventHandler(this.RectTracker_MouseUp);
            this.KeyDown += new KeyEventHandler(this.RectTracker_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
