// Stand-in for Microsoft.VisualBasic.PowerPacks (which no package registry serves), written from the
// library's callers: only the members the invoice layout library uses. Shapes keep their bounds, border
// and fill; a ShapeContainer paints them, hit-tests them and passes them their events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>How the inside of a shape is filled.</summary>
    public enum FillStyle { Solid, Transparent }

    /// <summary>A shape drawn by the ShapeContainer its collection belongs to.</summary>
    public abstract class Shape : Component
    {
        private Color _borderColor = SystemColors.WindowText;
        private DashStyle _borderStyle = DashStyle.Solid;
        private int _borderWidth = 1;

        /// <summary>The collection holding the shape, or null.</summary>
        internal ShapeCollection Owner;

        public event PaintEventHandler Paint;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event EventHandler DoubleClick;
        public event PreviewKeyDownEventHandler PreviewKeyDown;

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        /// <summary>DashStyle.Custom draws no border.</summary>
        public DashStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; Invalidate(); }
        }

        /// <summary>Border width in pixels; 0 draws a one-pixel border.</summary>
        public int BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; Invalidate(); }
        }

        public Color SelectionColor { get; set; } = SystemColors.Highlight;

        /// <summary>Moves the shape in front of all others (index 0 of its collection).</summary>
        public void BringToFront()
        {
            if (Owner != null) Owner.SetChildIndex(this, 0);
        }

        /// <summary>Repaints the shape's area at once.</summary>
        public void Refresh()
        {
            Invalidate();
            if (Owner != null) Owner.Container.Update();
        }

        /// <summary>The area the shape paints in, in container pixels.</summary>
        internal virtual Rectangle Area { get { return Rectangle.Empty; } }

        internal void Invalidate()
        {
            if (Owner != null) Owner.Container.Invalidate(Rectangle.Inflate(Area, 2, 2));
        }

        internal virtual bool HitTest(Point p) { return false; }

        /// <summary>Draws fill, image and border; the Paint event follows.</summary>
        internal virtual void Draw(Graphics g) { }

        internal void OnPaint(PaintEventArgs e) { if (Paint != null) Paint(this, e); }
        internal void OnMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        internal void OnMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        internal void OnDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        internal void OnPreviewKeyDown(PreviewKeyDownEventArgs e) { if (PreviewKeyDown != null) PreviewKeyDown(this, e); }

        /// <summary>A disposed shape leaves its collection, and its area is repainted.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Owner != null) Owner.Remove(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>A line (the library only refers to the type).</summary>
    public class LineShape : Shape
    {
    }

    /// <summary>A shape with bounds, a fill and a background image.</summary>
    public abstract class SimpleShape : Shape
    {
        private Rectangle _bounds = new Rectangle(0, 0, 75, 23);
        private FillStyle _fillStyle = FillStyle.Transparent;
        private Color _fillColor = Color.White;
        private Image _backgroundImage;

        /// <summary>Setting it repaints the old and the new area.</summary>
        public Rectangle Bounds
        {
            get { return _bounds; }
            set
            {
                if (_bounds == value) return;
                Invalidate();
                _bounds = value;
                Invalidate();
            }
        }

        public Point Location { get { return _bounds.Location; } set { Bounds = new Rectangle(value, _bounds.Size); } }
        public Size Size { get { return _bounds.Size; } set { Bounds = new Rectangle(_bounds.Location, value); } }
        public int Left { get { return _bounds.X; } set { Bounds = new Rectangle(value, _bounds.Y, _bounds.Width, _bounds.Height); } }
        public int Top { get { return _bounds.Y; } set { Bounds = new Rectangle(_bounds.X, value, _bounds.Width, _bounds.Height); } }
        public int Width { get { return _bounds.Width; } set { Bounds = new Rectangle(_bounds.X, _bounds.Y, value, _bounds.Height); } }
        public int Height { get { return _bounds.Height; } set { Bounds = new Rectangle(_bounds.X, _bounds.Y, _bounds.Width, value); } }

        public FillStyle FillStyle
        {
            get { return _fillStyle; }
            set { _fillStyle = value; Invalidate(); }
        }

        public Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; Invalidate(); }
        }

        /// <summary>Drawn stretched over the bounds.</summary>
        public Image BackgroundImage
        {
            get { return _backgroundImage; }
            set { _backgroundImage = value; Invalidate(); }
        }

        public ImageLayout BackgroundImageLayout { get; set; }

        internal override Rectangle Area { get { return _bounds; } }

        internal override bool HitTest(Point p) { return _bounds.Contains(p); }

        internal override void Draw(Graphics g)
        {
            if (_fillStyle == FillStyle.Solid)
            {
                using (SolidBrush brush = new SolidBrush(_fillColor)) Fill(g, brush, _bounds);
            }
            if (_backgroundImage != null)
            {
                g.DrawImage(_backgroundImage, _bounds);
            }
            if (BorderStyle != DashStyle.Custom)
            {
                using (Pen pen = new Pen(BorderColor, Math.Max(1, BorderWidth)) { DashStyle = BorderStyle })
                {
                    // The pen runs inside the bounds: a 1 px border covers the outermost pixels.
                    float inset = (pen.Width - 1) / 2f;
                    Outline(g, pen, new RectangleF(_bounds.X + inset, _bounds.Y + inset,
                        Math.Max(0, _bounds.Width - 1 - 2 * inset), Math.Max(0, _bounds.Height - 1 - 2 * inset)));
                }
            }
        }

        internal abstract void Fill(Graphics g, Brush brush, Rectangle r);
        internal abstract void Outline(Graphics g, Pen pen, RectangleF r);
    }

    public class RectangleShape : SimpleShape
    {
        internal override void Fill(Graphics g, Brush brush, Rectangle r) { g.FillRectangle(brush, r); }
        internal override void Outline(Graphics g, Pen pen, RectangleF r) { g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height); }
    }

    public class OvalShape : SimpleShape
    {
        internal override void Fill(Graphics g, Brush brush, Rectangle r) { g.FillEllipse(brush, r); }
        internal override void Outline(Graphics g, Pen pen, RectangleF r) { g.DrawEllipse(pen, r); }

        /// <summary>Only points inside the ellipse hit it.</summary>
        internal override bool HitTest(Point p)
        {
            if (!base.HitTest(p)) return false;
            double rx = Width / 2.0, ry = Height / 2.0;
            double dx = (p.X + 0.5 - Left - rx) / rx, dy = (p.Y + 0.5 - Top - ry) / ry;
            return dx * dx + dy * dy <= 1;
        }
    }

    /// <summary>The shapes of a ShapeContainer; index 0 is in front.</summary>
    public sealed class ShapeCollection
    {
        private readonly List<Shape> _shapes = new List<Shape>();

        internal ShapeCollection(ShapeContainer container) { Container = container; }

        internal ShapeContainer Container { get; private set; }
        internal int Count { get { return _shapes.Count; } }
        internal Shape this[int index] { get { return _shapes[index]; } }

        /// <summary>Adds the shape behind the others.</summary>
        public void Add(Shape shape)
        {
            if (shape.Owner != null) shape.Owner.Remove(shape);
            _shapes.Add(shape);
            shape.Owner = this;
            shape.Invalidate();
        }

        public void Remove(Shape shape)
        {
            if (!_shapes.Remove(shape)) return;
            shape.Invalidate();
            shape.Owner = null;
        }

        public bool Contains(Shape shape) { return _shapes.Contains(shape); }

        public int GetChildIndex(Shape shape) { return _shapes.IndexOf(shape); }

        /// <summary>Moves the shape to the index; an index past the end (int.MaxValue) makes it last.</summary>
        public void SetChildIndex(Shape shape, int index)
        {
            if (!_shapes.Remove(shape)) return;
            _shapes.Insert(Math.Max(0, Math.Min(index, _shapes.Count)), shape);
            shape.Invalidate();
        }
    }
}
