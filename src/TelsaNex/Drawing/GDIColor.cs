using System;
using System.Drawing;

namespace TelsaNex.Drawing
{
    /// <summary>
    /// A colour as GDI takes it (COLORREF, 0x00BBGGRR), remembering which system colour it came from.
    /// </summary>
    internal struct GDIColor
    {
        private Color _color;

        public GDIColor(Color color)
        {
            _color = color;
        }

        public Color Color { get { return _color; } }

        /// <summary>
        /// The known colour it names, or 0 for a colour given by value.
        /// </summary>
        public KnownColor ColorIndex
        {
            get { return _color.IsKnownColor ? _color.ToKnownColor() : 0; }
        }

        public bool IsSystemColor { get { return _color.IsSystemColor; } }
        public bool IsTransparent { get { return !_color.IsEmpty && _color.A == 0; } }
        public bool IsEmpty { get { return _color.IsEmpty; } }

        public uint Value
        {
            get { return (uint)(_color.R | (_color.G << 8) | (_color.B << 16)); }
        }

        public override bool Equals(object obj)
        {
            return obj is GDIColor && ((GDIColor)obj)._color == _color;
        }

        public override int GetHashCode()
        {
            return _color.GetHashCode();
        }

        public static bool operator ==(GDIColor a, GDIColor b)
        {
            return a._color == b._color;
        }

        public static bool operator !=(GDIColor a, GDIColor b)
        {
            return a._color != b._color;
        }
    }
}
