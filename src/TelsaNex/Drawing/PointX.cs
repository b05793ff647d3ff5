using System;
using System.Drawing;

namespace TelsaNex.Drawing
{
    /// <summary>
    /// A point in client or screen coordinates. Empty (and default) hold no point; every point made
    /// by the constructor or by arithmetic is a point, (0, 0) as well.
    /// </summary>
    internal struct PointX
    {
        public static readonly PointX Empty = new PointX();

        private int _x;
        private int _y;
        private bool _set;

        public PointX(int x, int y)
        {
            _x = x;
            _y = y;
            _set = true;
        }

        public int X { get { return _x; } }
        public int Y { get { return _y; } }

        public bool IsEmpty
        {
            get { return !_set; }
        }

        public static explicit operator Size(PointX point)
        {
            return new Size(point._x, point._y);
        }

        public static PointX operator -(PointX point, Size size)
        {
            return new PointX(point._x - size.Width, point._y - size.Height);
        }

        public override string ToString()
        {
            return "{X=" + _x + ",Y=" + _y + "}";
        }
    }
}
