/*
 * Provides the shared base for items placed on a LayoutBox, storing each item's position and size
 * as float paper coordinates and mirroring them onto a PowerPacks shape in pixels at the owner's
 * zoom. Changes flow two ways: the Top/Left/Width/Height setters go through
 * SetTop/SetLeft/SetWidth/SetHeight and push paper values to the shape, while
 * ResetItemLocation/ResetItemSize read pixel values and convert them back. Accepted changes are
 * reported through the owner's SetItemChangedArgs, and the ItemLock value decides which moves and
 * resizes are refused. The owner, shape, frame and selection state are not serialized, so a cloned
 * or deserialized item needs Init to reattach an owner and build a fresh shape. Mouse and
 * arrow-key handlers on the shape act only while the owner is in Edit mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout {
    /// <summary>
    /// 発行元、得意先、商品項目を抽象化したクラスです。
    /// </summary>
    [Serializable()]
    public abstract class LayoutItem : ICloneable, IDisposable {
        // 項目ID
        private int _id;
        // 汎用データ
        private Object _tag;
        // 項目タイプ
        private readonly ItemType _type;
        // 項目ボックスの左上座標
        protected float _top;
        /// <summary>
        /// Paper-coordinate geometry shared with subclasses; every writer in this class recomputes
        /// _right as _left + _width and _bottom as _top + _height right after changing an edge or
        /// size.
        /// </summary>
        protected float _left;
        protected float _width;
        protected float _height;
        protected float _right;
        protected float _bottom;
        /// <summary>
        /// When true, SetWidth and SetHeight scale the other dimension to keep the current
        /// width-to-height ratio.
        /// </summary>
        protected bool _sideRatioFixed = false;
        // 項目が移動、サイズ変更できないようにするフラグ
        private ItemLock _lock = ItemLock.None;
        // コントロール
        [NonSerialized()]
        protected Shape _shape;
        /// <summary>
        /// Holds the same object as _shape when that shape is a SimpleShape; the base pixel move,
        /// resize and hit-test methods act only through this field.
        /// </summary>
        [NonSerialized()]
        protected SimpleShape _simpleShape;
        /// <summary>
        /// Holds the same object as _shape when that shape is a LineShape; the base class only
        /// exposes it to subclasses.
        /// </summary>
        [NonSerialized()]
        protected LineShape _lineShape;
        /// <summary>
        /// Set only through the Owner property so the owner's Items and ItemShapes lists stay in
        /// step with it.
        /// </summary>
        [NonSerialized()]
        protected LayoutBox _owner;
        /// <summary>
        /// Selection frame assigned from outside; the arrow-key moves shift it by the same pixel
        /// step as the shape.
        /// </summary>
        [NonSerialized()]
        private ItemFrame _frame;
        // 選択フラグ
        [NonSerialized()]
        private bool _isSelected;
        // 新規生成フラグ
        [NonSerialized()]
        private bool _isNew;
        // 描画位置
        [NonSerialized()]
        private RectangleF _rectangleFDraw;


        #region プロパティ

        /// <summary>
        /// 項目IDを取得します。
        /// </summary>
        public int ID {
            // The ID is 0 until an owner hands out NewItemID, either in the constructor or in Init
            // with isNewID set.
            get { return _id; }
        }

        /// <summary>
        /// 汎用データを取得または設定します。
        /// </summary>
        public object Tag {
            get { return _tag; }
            // Every assignment reports Modified to the owner, even when the new tag equals the old
            // one.
            set {
                _tag = value;
                if (_owner != null) {
                    _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                }
            }
        }

        /// <summary>
        /// 項目タイプを取得します。
        /// </summary>
        public ItemType ItemType {
            get { return _type; }
        }

        /// <summary>
        /// 上子座標を取得または設定します。
        /// </summary>
        public float Top {
            get { return _top; }
            // Equal values are skipped, and Moved is reported only when SetTop accepts the value.
            set {
                if (value != _top) {
                    if (SetTop(value)) {
                        if (_owner != null) {
                            _owner.SetItemChangedArgs(this, ItemChangeType.Moved);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 左端座標を取得または設定します。
        /// </summary>
        public float Left {
            get { return _left; }
            // Same pattern as Top: no notification for an equal value or for a value SetLeft
            // rejects.
            set {
                if (value != _left) {
                    if (SetLeft(value)) {
                        if (_owner != null) {
                            _owner.SetItemChangedArgs(this, ItemChangeType.Moved);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 幅を取得または設定します。
        /// </summary>
        public float Width {
            get { return _width; }
            // A width change counts as Modified rather than Moved; SetWidth may also change the
            // height when the ratio is fixed.
            set {
                if (value != _width) {
                    if (SetWidth(value)) {
                        if (_owner != null) {
                            _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 高さを取得または設定します。
        /// </summary>
        public float Height {
            get { return _height; }
            // Reports Modified only when SetHeight accepts the value.
            set {
                if (value != _height) {
                    if (SetHeight(value)) {
                        if (_owner != null) {
                            _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 右端を取得します。
        /// </summary>
        public float Right {
            // Computed from _left and _width on each read; with Left 10 and Width 30 this returns
            // 40.
            get { return _left + _width; }
        }

        /// <summary>
        /// 下端を取得します。
        /// </summary>
        public float Bottom {
            get { return _top + _height; }
        }

        /// <summary>
        /// Toggling the flag changes no geometry by itself; it only affects later SetWidth and
        /// SetHeight calls.
        /// </summary>
        public bool SideRatioFixed {
            get { return _sideRatioFixed; }
            set {
                if (value != _sideRatioFixed) {
                    _sideRatioFixed = value;
                    if (Owner != null) {
                        Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        /// <summary>
        /// 項目の移動、サイズ変更をできないようにします。
        /// </summary>
        internal ItemLock ItemLockType {
            // Rebuilding the frame lets a selected item's frame reflect the new lock at once.
            get { return _lock; }
            set {
                if (value != _lock) {
                    _lock = value;
                    ResetItemFrame();
                }
            }
        }

        /// <summary>
        /// 項目が選択されている場合はtrue、されていない場合はfalseを取得または設定します。
        /// </summary>
        public bool Selected {
            get { return _isSelected; }
            // Only stores the flag; the owner's selection methods handle the frame and the
            // selected list.
            internal set {
                if (value != _isSelected) {
                    _isSelected = value;
                }
            }
        }

        /// <summary>
        /// 項目新規生成時にtrueを設定します。
        /// </summary>
        internal bool IsNew {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// 現在の項目を追加しているIncvoiceLayoutコントロールを返します。
        /// </summary>
        internal LayoutBox Owner {
            // プロパティにより、プロジェクトコントロールの子になるよう指定し、Formにも表示されるようになる
            get { return _owner; }
            // Detaches from the old owner's Items and ItemShapes before attaching to the new one,
            // so an item is listed by at most one owner; assigning null just detaches.
            set {
                if (_owner != value) {
                    if (_owner != null) {
                        _owner.Items.Remove(this);
                        if (_shape != null && _owner.ItemShapes.Contains(_shape)) {
                            _owner.ItemShapes.Remove(_shape);
                        }
                    }

                    _owner = value;

                    if (_owner != null) {
                        _owner.Items.Add(this);
                        if (_shape != null && !_owner.ItemShapes.Contains(_shape)) {
                            _owner.ItemShapes.Add(_shape);
                            // Puts the newly added shape above the shapes already in the owner's
                            // collection.
                            _shape.BringToFront();
                        }
                    }
                }
            }
        }

        internal Shape Shape {
            get { return _shape; }
            // プロパティにより、プロジェクトコントロールの子になるよう指定し、Formにも表示されるようになる
            private set {
                // Assigning a different shape disposes the previous one, so a shape must never be
                // shared with another live item.
                if (_shape != value) {
                    if (_shape != null) {
                        _shape.Dispose();
                    }

                    _shape = value;

                    if (_shape != null) {
                        if (_shape is SimpleShape) {
                            _simpleShape = _shape as SimpleShape;
                        } else if (_shape is LineShape) {
                            _lineShape = _shape as LineShape;
                        }

                        // Shape properties are applied at the current zoom before the shape joins
                        // the owner's collection and gets event handlers.
                        SetShapeProperty(GetZoom());

                        if (_owner != null && !_owner.ItemShapes.Contains(_shape)) {
                            _owner.ItemShapes.Add(_shape);
                            _shape.BringToFront();
                        }

                        // These handlers give the shape its edit behaviour: double-click opens
                        // properties, mouse-down selects, arrow keys move, and the cursor reflects
                        // the lock.
                        _shape.DoubleClick += OnDoubleClickControl;
                        _shape.MouseDown += OnMouseDownControl;
                        _shape.PreviewKeyDown += OnPreviewKeyDown;
                        _shape.MouseMove += OnMouseMove;
                        _shape.Paint += OnPaint;

                        // Places and sizes the new shape from the stored paper geometry, so the
                        // paper values are the source of truth when a shape is created.
                        ResetShapeLocationAndSize(false);
                    }
                }
            }
        }

        protected SimpleShape SimpleShape {
            get { return _simpleShape; }
        }

        protected LineShape LineShape {
            get { return _lineShape; }
        }

        /// <summary>
        /// Returns Rectangle.Empty for a LineShape or no shape, since only _simpleShape has bounds
        /// here.
        /// </summary>
        protected internal virtual Rectangle ShapeBounds {
            get { return _simpleShape != null ? _simpleShape.Bounds : Rectangle.Empty; }
        }

        /// <summary>
        /// Defaults to ShapeBounds; subclasses can override it to report a different area.
        /// </summary>
        protected internal virtual Rectangle ShapeVirtualBounds {
            get { return ShapeBounds; }
        }

        /// <summary>
        /// 選択枠を取得します。
        /// </summary>
        internal ItemFrame Frame {
            get { return _frame; }
            set {
                if (_frame != value) {
                    _frame = value;
                }
            }
        }

        /// <summary>
        /// 描画位置を取得または設定します。
        /// </summary>
        protected virtual RectangleF RectangleFDraw {
            // Written by SetDrawProperty and SetRectangleF; holds the item's rectangle scaled by
            // GetZoom for drawing.
            get { return _rectangleFDraw; }
            set { _rectangleFDraw = value; }
        }
        #endregion


        /// <summary>
        /// LayoutItemクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="box">InvoiceLayoutコントロール</param>
        internal LayoutItem(LayoutBox box, ItemType itemType) {
            // Geometry starts at ITEM_LOCATION_DEF on both axes with zero size, so Right equals
            // Left and Bottom equals Top until a size is set.
            _rectangleFDraw = RectangleF.Empty;

            _top = LayoutConsts.ITEM_LOCATION_DEF;
            _left = LayoutConsts.ITEM_LOCATION_DEF;
            _width = 0.0f;
            _height = 0.0f;
            _right = _left + _width;
            _bottom = _top + _height;

            _id = 0;
            _type = itemType;

            // The owner is attached before any shape exists, so only the Items list is updated at
            // this point.
            Owner = box;

            if (_owner != null) {
                // With no owner the item keeps ID 0, has no shape, and must be completed later
                // through Init.
                _id = _owner.NewItemID;
                Shape = LayoutUtility.GetNewShape(this);

                SetDrawProperty();
            }
        }

        private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            // The move cursor appears only in Edit mode on an unlocked item; any lock, even one
            // that still allows moves, shows the default cursor.
            if (_owner == null || _owner.LayoutMode != LayoutMode.Edit) {
                Cursor.Current = Cursors.Default;
            } else
                if (_lock == ItemLock.None) {
                Cursor.Current = Cursors.SizeAll;
            } else {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// コントロールの矢印キーでの移動、操作を行います。
        /// </summary>
        private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            // Arrow keys do nothing outside Edit mode or when nothing is selected.
            if ((_owner == null) || (_owner.LayoutMode != LayoutMode.Edit) ||
                (_owner.SelectedItems == null) || (_owner.SelectedItems.Count == 0)) {
                return;
            }

            bool isInput = false;
            bool isMoved = false;
            if (e.KeyCode == Keys.Left) {
                isInput = true;
                // Every selected item is moved one pixel, not just the one whose shape got the
                // key; isMoved becomes true if any of them moved.
                foreach (LayoutItem item in _owner.SelectedItems) {
                    isMoved = item.LeftItem(1) ? true : isMoved;
                }
            } else if (e.KeyCode == Keys.Up) {
                isInput = true;
                foreach (LayoutItem item in _owner.SelectedItems) {
                    isMoved = item.UpItem(1) ? true : isMoved;
                }
            } else if (e.KeyCode == Keys.Right) {
                isInput = true;
                foreach (LayoutItem item in _owner.SelectedItems) {
                    isMoved = item.RightItem(1) ? true : isMoved;
                }
            } else if (e.KeyCode == Keys.Down) {
                isInput = true;
                foreach (LayoutItem item in _owner.SelectedItems) {
                    isMoved = item.DownItem(1) ? true : isMoved;
                }
            }

            if (isInput) {
                // Marking the key as an input key lets the arrow press reach the shape instead of
                // being treated as focus navigation.
                e.IsInputKey = isInput;
                if (isMoved && _owner != null) {
                    // The owner is marked dirty only when at least one item actually moved.
                    _owner.Dirty = true;
                }
            }
        }

        /// <summary>
        /// コントロールのダブルクリックで項目のプロパティを表示します。
        /// </summary>
        private void OnDoubleClickControl(object sender, EventArgs e) {
            // The dialog opens only when this item is the single selected item in Edit mode.
            if (_isSelected && _owner != null && _owner.LayoutMode == LayoutMode.Edit &&
                _owner.SelectedItems != null && _owner.SelectedItems.Count == 1) {
                ShowItemPropertyDialog();
            }
        }

        /// <summary>
        /// コントロールのクリックで項目を選択します。
        /// </summary>
        private void OnMouseDownControl(object sender, MouseEventArgs e) {
            if (_owner == null || _owner.LayoutMode != LayoutMode.Edit) {
                return;
            }

            if (_owner != null) {
                // ModifierKeys must equal Control or Shift exactly, so Ctrl+Shift together falls
                // through to the plain-click branch.
                if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift) {
                    // Ctrl or Shift toggles this item's membership in the multi-selection without
                    // clearing other items.
                    _owner.SelectItemMultiple(this, !_isSelected);
                } else {
                    // A plain click on an item that is already selected leaves the current
                    // selection unchanged.
                    if (!_isSelected) {
                        _owner.SelectItemSingle(this, true);
                    }
                }
            }
        }

        /// <summary>
        /// Base paint handler does nothing; subclasses override it to draw their content.
        /// </summary>
        protected virtual void OnPaint(object sender, PaintEventArgs e) {

        }

        /// <summary>
        /// 項目IDを設定等をして、LayoutItemクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="box">InvoiceLayoutコントロール</param>
        /// <returns>成功時はtrueを返し、失敗時はfalseを返します。</returns>
        internal virtual bool Init(LayoutBox box, bool isNewID) {
            // Used after Clone or deserialization, when the owner and shape fields are empty;
            // returns false without building a shape if box is null.
            Owner = box;
            if (_owner == null) {
                return false;
            }

            // Passing false keeps the existing ID, such as one restored by deserialization or
            // copied by Clone.
            if (isNewID) {
                _id = _owner.NewItemID;
            }
            // Building a new shape through the Shape setter disposes any shape still held, then
            // positions the new one from the paper geometry.
            Shape = LayoutUtility.GetNewShape(this);

            SetDrawProperty();

            return true;
        }

        /// <summary>
        /// 項目、項目フレームを再描画します。
        /// </summary>
        public virtual void Refresh() {
            if (_shape != null) {
                _shape.Refresh();
            }
        }

        /// <summary>
        /// 項目のプロパティを表示します。
        /// </summary>
        public DialogResult ShowItemPropertyDialog() {
            // Returns DialogResult.None outside Edit mode without calling the subclass dialog.
            if (_owner != null && _owner.LayoutMode == LayoutMode.Edit) {
                return ShowItemPropertyDialogInner();
            }

            return DialogResult.None;
        }

        /// <summary>
        /// 項目のプロパティを表示します。
        /// </summary>
        protected virtual DialogResult ShowItemPropertyDialogInner() {
            // Base implementation shows nothing; subclasses override it to show their own dialog.
            return DialogResult.None;
        }

        /// <summary>
        /// 項目の選択状態を設定します。
        /// </summary>
        public void Select(bool value) {
            // Ignored outside Edit mode; otherwise the owner adds or removes the item without
            // clearing other selected items.
            if (_owner == null || _owner.LayoutMode != LayoutMode.Edit) {
                return;
            }

            if (_owner != null) {
                _owner.SelectItemMultiple(this, value);
            }
        }

        /// <summary>
        /// オーナのInvoiceコントロールが項目を再表示します。
        /// </summary>
        internal void ResetItemFrame() {
            // Only a selected item that already has a frame is redrawn, so calls made while
            // unselected have no effect.
            if (_isSelected && _frame != null) {
                _frame.CreateFrame();
            }
        }

        /// <summary>
        /// 項目を表示します。
        /// </summary>
        protected virtual bool ResetShapeLocationAndSize(int left, int top, int width, int height) {
            // Base version handles only a SimpleShape and returns false when there is none, so
            // LineShape items need an override.
            if (_simpleShape != null) {
                _simpleShape.Location = new Point(left, top);
                _simpleShape.Size = new Size(width, height);
                return true;
            }
            return false;
        }

        protected virtual bool ResetShapeLocation(int left, int top) {
            if (_simpleShape != null) {
                _simpleShape.Location = new Point(left, top);

                return true;
            }
            return false;
        }

        protected virtual bool ResetShapeSize(int width, int height) {
            if (_simpleShape != null) {
                _simpleShape.Size = new Size(width, height);

                return true;
            }
            return false;
        }

        /// <summary>
        /// The non-short-circuit &amp; runs both steps, so the size is still applied when the
        /// location step returns false.
        /// </summary>
        protected virtual bool ResetItemLocationAndSize(int left, int top, int width, int height) {
            bool retLocation = ResetItemLocation(left, top);
            bool retSize = ResetItemSize(width, height);

            return retLocation & retSize;
        }

        /// <summary>
        /// 項目を移動させます。
        /// </summary>
        protected virtual bool ResetItemLocation(int left, int top) {
            // Only LockLocationAndSize blocks moving; a lock that blocks only resizing still lets
            // the item move.
            if (_lock == ItemLock.LockLocationAndSize) {
                return false;
            }

            int zoom = 100;
            if (_owner != null) {
                zoom = _owner.Zoom;
            }

            // With no owner the zoom falls back to 100; a zero or negative owner zoom skips the
            // update but still returns true.
            if (_simpleShape != null && 0 < zoom) {
                if (_simpleShape.Top != top || _simpleShape.Left != left) {
                    // Only the axis whose pixel value changed is converted back to paper units, so
                    // the other axis keeps its stored float value.
                    if (_simpleShape.Top != top) {
                        _top = LayoutCommon.PixelToMillimeter(top, zoom);
                        _bottom = _top + _height;
                    }
                    if (_simpleShape.Left != left) {
                        _left = LayoutCommon.PixelToMillimeter(left, zoom);
                        _right = _left + _width;
                    }

                    // The shape is moved only after the paper fields are updated, keeping the draw
                    // rectangle and the notification consistent with it.
                    _simpleShape.Location = new Point(left, top);

                    SetRectangleF();

                    // 項目の上子座標を変更通知
                    if (_owner != null) {
                        _owner.SetItemChangedArgs(this, ItemChangeType.Moved);
                    }
                }
            }

            // Returns true whenever the item is not location-locked, even if nothing changed or
            // there is no shape.
            return true;
        }

        /// <summary>
        /// 項目のサイズを変更させます。
        /// </summary>
        protected virtual bool ResetItemSize(int width, int height) {
            // Any lock other than None blocks resizing, unlike moving, which only
            // LockLocationAndSize blocks.
            if (_lock != ItemLock.None) {
                return false;
            }

            int zoom = 100;
            if (_owner != null) {
                zoom = _owner.Zoom;
            }

            if (_simpleShape != null && 0 < zoom) {
                // Only a real pixel change updates the fields and reports Modified; the same size
                // is a no-op that still returns true.
                if (_simpleShape.Width != width || _simpleShape.Height != height) {
                    if (_simpleShape.Width != width) {
                        _width = LayoutCommon.PixelToMillimeter(width, zoom);
                        _right = _left + _width;
                    }
                    if (_simpleShape.Height != height) {
                        _height = LayoutCommon.PixelToMillimeter(height, zoom);
                        _bottom = _top + _height;
                    }

                    _simpleShape.Size = new Size(width, height);

                    SetRectangleF();

                    // 項目のサイズを変更通知
                    if (_owner != null) {
                        _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Pulls the shape's current pixel bounds back into the paper fields, the reverse of
        /// ResetShapeLocationAndSize; both steps run because of the non-short-circuit &amp;.
        /// </summary>
        protected virtual bool ResetItemLocationAndSize() {
            bool retLocation = ResetItemLocation();
            bool retSize = ResetItemSize();

            return retLocation & retSize;
        }

        /// <summary>
        /// 項目を移動させます。
        /// </summary>
        protected virtual bool ResetItemLocation() {
            if (_lock == ItemLock.LockLocationAndSize) {
                return false;
            }

            int zoom = 100;
            if (_owner != null) {
                zoom = _owner.Zoom;
            }

            if (_simpleShape != null && 0 < zoom) {
                // Converts the shape's current pixel position to paper units and then compares it
                // with the stored values.
                float newTop = LayoutCommon.PixelToMillimeter(_simpleShape.Top, zoom);
                float newLeft = LayoutCommon.PixelToMillimeter(_simpleShape.Left, zoom);

                // Moved is reported only when a converted value differs from the stored one.
                if (_top != newTop || _left != newLeft) {
                    if (_top != newTop) {
                        _top = newTop;
                        _bottom = _top + _height;
                    }
                    if (_left != newLeft) {
                        _left = newLeft;
                        _right = _left + _width;
                    }

                    SetRectangleF();

                    // 項目の上子座標を変更通知
                    if (_owner != null) {
                        _owner.SetItemChangedArgs(this, ItemChangeType.Moved);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 項目のサイズを変更させます。
        /// </summary>
        protected virtual bool ResetItemSize() {
            if (_lock != ItemLock.None) {
                return false;
            }

            int zoom = 100;
            if (_owner != null) {
                zoom = _owner.Zoom;
            }

            if (_simpleShape != null && 0 < zoom) {
                // Same reverse conversion for size; Modified is reported only on a real change.
                float newWidth = LayoutCommon.PixelToMillimeter(_simpleShape.Width, zoom);
                float newHeight = LayoutCommon.PixelToMillimeter(_simpleShape.Height, zoom);

                if (_width != newWidth || _height != newHeight) {
                    if (_width != newWidth) {
                        _width = newWidth;
                        _right = _left + _width;
                    }
                    if (_height != newHeight) {
                        _height = newHeight;
                        _bottom = _top + _height;
                    }

                    SetRectangleF();

                    // 項目のサイズを変更通知
                    if (_owner != null) {
                        _owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }

            return true;
        }

        protected virtual bool SetTop(float value) {
            if (_lock == ItemLock.LockLocationAndSize) {
                return false;
            }

            // The accepted range is -1.0 up to ITEM_LOCATION_MAX and below the owner's
            // PaperHeight; for example -1.0 is accepted and -1.5 rejected.
            if (value < -1.0f || LayoutConsts.ITEM_LOCATION_MAX < value || (_owner != null && _owner.PaperHeight <= value)) {
                return false;
            }

            _top = value;
            _bottom = _top + _height;

            // The draw rectangle is refreshed before the shape moves, so it is current even when
            // there is no shape or owner.
            SetRectangleF();

            if (_simpleShape != null && _owner != null) {
                // The pixel top is derived from the paper value at the owner's zoom; without an
                // owner only the paper fields change.
                _simpleShape.Top = LayoutCommon.MillimeterToPixel(_top, _owner.Zoom);
                ResetItemFrame();
            }

            return true;
        }

        protected virtual bool SetLeft(float value) {
            if (_lock == ItemLock.LockLocationAndSize) {
                return false;
            }

            // Same bounds as SetTop, using the owner's PaperWidth for the upper limit.
            if (value < -1.0f || LayoutConsts.ITEM_LOCATION_MAX < value || (_owner != null && _owner.PaperWidth <= value)) {
                return false;
            }

            _left = value;
            _right = _left + _width;

            SetRectangleF();

            if (_simpleShape != null && _owner != null) {
                _simpleShape.Left = LayoutCommon.MillimeterToPixel(_left, _owner.Zoom);
                ResetItemFrame();
            }

            return true;
        }

        protected virtual bool SetWidth(float value) {
            if (_lock != ItemLock.None) {
                return false;
            }

            // Widths below 0.1 or above ITEM_SIZE_WIDTH_MAX are rejected before any field changes.
            if (value < 0.1f || LayoutConsts.ITEM_SIZE_WIDTH_MAX < value) {
                return false;
            }

            float newHeight = _height;
            if (_sideRatioFixed) {
                // Scales the height by the width change; for width 20, height 10 and a new width
                // 40 this gives 10 / 20 * 40 = 20.
                newHeight = _height / _width * value;
                // A zero-size item gives NaN, which no range check catches.
                if (float.IsNaN(newHeight) || newHeight < 0.1f || LayoutConsts.ITEM_SIZE_HEIGHT_MAX < newHeight) {
                    return false;
                }

                // The height is written only after the derived value passes its checks, so a
                // rejected call leaves both dimensions unchanged.
                _height = newHeight;
                _bottom = _top + _height;
            }

            _width = value;
            _right = _left + _width;

            SetRectangleF();

            if (_simpleShape != null && _owner != null) {
                if (_sideRatioFixed) {
                    // With a fixed ratio both pixel dimensions are set together, since the height
                    // changed as well.
                    _simpleShape.Size = new Size(
                        LayoutCommon.MillimeterToPixel(_width, _owner.Zoom),
                        LayoutCommon.MillimeterToPixel(_height, _owner.Zoom)
                        );
                } else {
                    _simpleShape.Width = LayoutCommon.MillimeterToPixel(_width, _owner.Zoom);
                }

                ResetItemFrame();
            }

            return true;
        }

        protected virtual bool SetHeight(float value) {
            if (_lock != ItemLock.None) {
                return false;
            }

            // Heights below 0.1 or above ITEM_SIZE_HEIGHT_MAX are rejected before any field
            // changes.
            if (value < 0.1f || LayoutConsts.ITEM_SIZE_HEIGHT_MAX < value) {
                return false;
            }

            float newWidth = _height;
            if (_sideRatioFixed) {
                // Scales the width by the height change; for width 30, height 10 and a new height
                // 20 this gives 30 / 10 * 20 = 60.
                newWidth = _width / _height * value;
                if (float.IsNaN(newWidth) || newWidth < 0.1f || LayoutConsts.ITEM_SIZE_WIDTH_MAX < newWidth) {
                    return false;
                }

                // Written only after the derived width passes the NaN and range checks.
                _width = newWidth;
                _right = _left + _width;
            }

            _height = value;
            _bottom = _top + _height;

            SetRectangleF();

            if (_simpleShape != null && _owner != null) {
                if (_sideRatioFixed) {
                    _simpleShape.Size = new Size(
                        LayoutCommon.MillimeterToPixel(_width, _owner.Zoom),
                        LayoutCommon.MillimeterToPixel(_height, _owner.Zoom)
                        );
                } else {
                    _simpleShape.Height = LayoutCommon.MillimeterToPixel(_height, _owner.Zoom);
                }

                ResetItemFrame();
            }

            return true;
        }

        /// <summary>
        /// 項目を左に移動させます。
        /// </summary>
        /// <param name="value">移動値。</param>
        /// <returns>移動すると、trueを返します。</returns>
        public virtual bool LeftItem(int value) {
            if (_lock == ItemLock.LockLocationAndSize) {
                return false;
            }

            // The step must not exceed the current pixel left, so the item never goes below 0;
            // with Left 3 and a step of 1 it moves to 2, and at Left 0 it returns false.
            if (_simpleShape != null && (value <= _simpleShape.Left)) {
                int left = _simpleShape.Left - value;
                if (_frame != null) {
                    // The frame is shifted by the same pixel step so it follows the shape without
                    // being rebuilt.
                    _frame.Left -= value;
                }

                // The result of ResetItemLocation is ignored; the method returns true once the
                // bounds check has passed.
                ResetItemLocation(left, _simpleShape.Top);

                return true;
            }
            return false;
        }

        /// <summary>
        /// 項目を上に移動させます。
        /// </summary>
        /// <param name="value">移動値。</param>
        /// <returns>移動すると、trueを返します。</returns>
        public virtual bool UpItem(int value) {
            if (_lock == ItemLock.LockLocationAndSize) {
                return false;
            }

            // Same rule vertically: the pixel top never goes below 0.
            if (_simpleShape != null && (value <= _simpleShape.Top)) {
                int top = _simpleShape.Top - value;
                if (_frame != null) {
                    _frame.Top -= value;
                }

                ResetItemLocation(_simpleShape.Left, top);

                return true;
            }
            return false;
        }

        /// <summary>
        /// 項目を右に移動させます。
        /// </summary>
        /// <param name="value">移動値。</param>
        /// <returns>移動すると、trueを返します。</returns>
        public virtual bool RightItem(int value) {
            if (_lock == ItemLock.LockLocationAndSize) {
                return false;
            }

            if (_simpleShape != null) {
                int left = _simpleShape.Left + value;
                // The new left must stay below the paper area width and at most the owner's
                // MaxItemLeft; an item with no owner is never moved right.
                if (_owner != null &&
                    (left < _owner.PaperArea.Width) && (left <= _owner.MaxItemLeft)) {
                    if (_frame != null) {
                        _frame.Left += value;
                    }

                    ResetItemLocation(left, _simpleShape.Top);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 項目を下に移動させます。
        /// </summary>
        /// <param name="value">移動値。</param>
        /// <returns>移動すると、trueを返します。</returns>
        public virtual bool DownItem(int value) {
            if (_lock == ItemLock.LockLocationAndSize) {
                return false;
            }

            if (_simpleShape != null) {
                int top = _simpleShape.Top + value;
                // The new top must stay below the paper area height and at most the owner's
                // MaxItemTop.
                if (_owner != null &&
                    (top < _owner.PaperArea.Height) && (top <= _owner.MaxItemTop)) {
                    if (_frame != null) {
                        _frame.Top += value;
                    }

                    ResetItemLocation(_simpleShape.Left, top);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes pixel coordinates; the lock check duplicates the one inside ResetItemLocation, so
        /// the result is the same either way.
        /// </summary>
        public virtual bool MoveItem(int left, int top) {
            if (_lock == ItemLock.LockLocationAndSize) {
                return false;
            }

            return ResetItemLocation(left, top);
        }

        /// <summary>
        /// Takes pixel dimensions and applies them through ResetItemSize, which converts them to
        /// paper units.
        /// </summary>
        public virtual bool ChangeItemSize(int width, int height) {
            if (_lock != ItemLock.None) {
                return false;
            }

            return ResetItemSize(width, height);
        }

        /// <summary>
        /// Pushes the stored paper geometry to the shape in pixels at the owner's zoom, or at 100
        /// without an owner, then rebuilds the frame if the item is selected.
        /// </summary>
        internal virtual bool ResetShapeLocationAndSize(bool isCheck) {
            int zoom = 100;
            if (_owner != null) {
                zoom = _owner.Zoom;
            }

            if (_shape != null) {
                int top = LayoutCommon.MillimeterToPixel(_top, zoom);
                int left = LayoutCommon.MillimeterToPixel(_left, zoom);
                int width = LayoutCommon.MillimeterToPixel(_width, zoom);
                int height = LayoutCommon.MillimeterToPixel(_height, zoom);

                // The base overload updates only a SimpleShape, yet this method still returns true
                // whenever any shape exists.
                ResetShapeLocationAndSize(left, top, width, height);

                ResetItemFrame();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Base version does nothing; subclasses override it to style the shape at the given zoom
        /// factor.
        /// </summary>
        internal virtual void SetShapeProperty(float zoom) {

        }

        /// <summary>
        /// 表示倍率を取得します。
        /// </summary>
        internal virtual float GetZoom() {
            float zoom = 1.0f;
            if (Owner != null) {
                // Owner zoom is a percentage, so 150 becomes a factor of 1.5.
                zoom = Owner.Zoom / 100f;
            }

            // A zero or negative factor falls back to 1.0; for example an owner zoom of 0 gives 0
            // / 100 = 0, which is replaced by 1.0.
            return 0.0f < zoom ? zoom : 1.0f;
        }

        internal virtual float SetDrawProperty() {
            float zoom = GetZoom();

            // With Left 10, Top 20, Width 30, Height 5 and zoom 1.5 this gives X 15, Y 30, width
            // 45 and height (5 - 0.5) * 1.5 = 6.75.
            _rectangleFDraw.X = Left * zoom;
            _rectangleFDraw.Y = Top * zoom;
            _rectangleFDraw.Width = Width * zoom;
            _rectangleFDraw.Height = (Height - 0.5f) * zoom;

            return zoom;
        }

        internal virtual float SetRectangleF() {
            float zoom = GetZoom();

            // Recomputed after each geometry change, using the same formula as SetDrawProperty.
            _rectangleFDraw.X = Left * zoom;
            _rectangleFDraw.Y = Top * zoom;
            _rectangleFDraw.Width = Width * zoom;
            _rectangleFDraw.Height = (Height - 0.5f) * zoom;

            return zoom;
        }

        protected internal virtual bool BoundsContainsBy(Rectangle rect) {
            // True when rect fully encloses the item's pixel bounds; always false for items
            // without a SimpleShape.
            return _simpleShape != null ? rect.Contains(_simpleShape.Bounds) : false;
        }

        protected internal virtual bool BoundsContains(Rectangle rect) {
            // The reverse test of BoundsContainsBy: true when the item's bounds fully enclose
            // rect.
            return _simpleShape != null ? _simpleShape.Bounds.Contains(rect) : false;
        }

        protected internal virtual bool IntersectsWith(Rectangle rect) {
            return _simpleShape != null ? _simpleShape.Bounds.IntersectsWith(rect) : false;
        }

        protected internal virtual bool BoundsContains(Point pt) {
            return _simpleShape != null ? _simpleShape.Bounds.Contains(pt) : false;
        }

        public virtual object Clone() {
            // MemberwiseClone is shallow, so the copy shares this item's owner, frame and tag
            // references, and also its ID. It gets a shape of its own from Init.
            LayoutItem item = (LayoutItem)MemberwiseClone();
            // Clearing the copied shape references matters because Init assigns a new shape
            // through the Shape setter, which would otherwise dispose the shape still used by the
            // original item.
            item._shape = null;
            item._simpleShape = null;
            item._lineShape = null;
            return item;
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                // Dispose managed resources here.
                lock (this) {
                    // The shape is disposed and cleared under a lock on the item itself.
                    if (_shape != null) {
                        _shape.Dispose();
                        _shape = null;
                    }
                    // The field is cleared directly rather than through the Owner setter, so the
                    // owner's Items and ItemShapes lists are not changed here.
                    _owner = null;
                }
            }
        }
    }
}
