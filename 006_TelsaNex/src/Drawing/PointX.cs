using System;
using System.Drawing;

namespace TelsaNex.Drawing
{
    /// <summary>
    /// A point in client or screen coordinates.
    /// </summary>
    internal struct PointX
    {
        public static readonly PointX Empty = new PointX();

        private int _x;
        private int _y;

        public PointX(int x, int y)
        {
            _x = x;
            _y = y;
        }

        public int X { get { return _x; } set { _x = value; } }
        public int Y { get { return _y; } set { _y = value; } }

        public bool IsEmpty
        {
            get { return _x == 0 && _y == 0; }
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
