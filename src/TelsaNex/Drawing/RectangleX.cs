/*
 * Holds a rectangle as four edges rather than as a location and a size, so width and height are
 * derived by subtraction and the point test treats the right and bottom edges as outside. It
 * converts both ways with System.Drawing.Rectangle, keeping the same edges. The value is mutable:
 * the edge setters and Offset change it in place.
 */
using System;
using System.Drawing;

namespace TelsaNex.Drawing
{
    /// <summary>
    /// A rectangle kept as left, top, right and bottom edges (right and bottom exclusive), like the
    /// Win32 RECT.
    /// </summary>
    internal struct RectangleX
    {
        public static readonly RectangleX Empty = new RectangleX();

        private int _left;
        private int _top;
        private int _right;
        private int _bottom;

        public RectangleX(int left, int top, int right, int bottom)
        {
            _left = left;
            _top = top;
            _right = right;
            _bottom = bottom;
        }

        public RectangleX(int width, int height)
            : this(0, 0, width, height)
        {
        }

        public RectangleX(Size size)
            : this(0, 0, size.Width, size.Height)
        {
        }

        public int Left { get { return _left; } set { _left = value; } }
        public int Top { get { return _top; } set { _top = value; } }
        public int Right { get { return _right; } set { _right = value; } }
        public int Bottom { get { return _bottom; } set { _bottom = value; } }

        /// <summary>
        /// A reversed rectangle gives a negative width; for example, left 10 and right 4 give -6,
        /// and nothing clamps the result.
        /// </summary>
        public int Width { get { return _right - _left; } }
        public int Height { get { return _bottom - _top; } }

        public Size Size
        {
            get { return new Size(Width, Height); }
        }

        public PointX Location
        {
            get { return new PointX(_left, _top); }
        }

        /// <summary>
        /// All four edges are zero.
        /// </summary>
        public bool IsEmpty
        {
            // Empty and IsEmpty mean all-zero edges only. A rectangle such as {5,5,5,5} covers no
            // pixel yet is not empty; IsValid is the test that reports this.
            get { return _left == 0 && _top == 0 && _right == 0 && _bottom == 0; }
        }

        /// <summary>
        /// The rectangle covers at least one pixel.
        /// </summary>
        public bool IsValid
        {
            get { return _right > _left && _bottom > _top; }
        }

        public bool Contains(PointX point)
        {
            // Right and bottom are exclusive: in {0,0,10,10} the point (9,9) is inside and (10,0)
            // is not.
            return point.X >= _left && point.X < _right && point.Y >= _top && point.Y < _bottom;
        }

        /// <summary>
        /// Changes this value in place. Because RectangleX is a struct, offsetting a copy (such as
        /// one read from a property) leaves the original unchanged.
        /// </summary>
        public void Offset(int dx, int dy)
        {
            _left += dx;
            _right += dx;
            _top += dy;
            _bottom += dy;
        }

        public static explicit operator RectangleX(Rectangle rect)
        {
            return new RectangleX(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        public static explicit operator Rectangle(RectangleX rect)
        {
            // FromLTRB takes the edges directly, so a round trip through Rectangle keeps all four
            // edges.
            return Rectangle.FromLTRB(rect._left, rect._top, rect._right, rect._bottom);
        }

        public override string ToString()
        {
            return "{Left=" + _left + ",Top=" + _top + ",Right=" + _right + ",Bottom=" + _bottom + "}";
        }
    }
}
