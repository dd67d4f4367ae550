/*
 * Pairs a string with a floating-point rectangle, exposing the whole rectangle plus its X and Y
 * separately so the box can be moved without rebuilding it.
 */
using System.Drawing;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    internal class TextRectangleF
    {
        private string _text=string.Empty;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        private RectangleF _rectangle = RectangleF.Empty;
        public RectangleF RectangleF
        {
            get { return _rectangle; }
            set { _rectangle = value; }
        }
        public float RectangleX
        {
            get { return _rectangle.X; }
            // Writes to the field rather than the RectangleF property, because RectangleF is a
            // struct and assigning through the getter's copy would not work.
            set { _rectangle.X = value; }
        }
        public float RectangleY
        {
            get { return _rectangle.Y; }
            set { _rectangle.Y = value; }
        }
        public TextRectangleF(string text, RectangleF rectangle)
        {
            _text = text;
            _rectangle = rectangle;
        }
        public TextRectangleF() { }
    }
}
