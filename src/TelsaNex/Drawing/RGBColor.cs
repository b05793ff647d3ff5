using System;

namespace TelsaNex.Drawing {
    /// <summary>
    /// A colour as alpha, red, green and blue bytes; <see cref="HSLColor"/> converts to and from it.
    /// </summary>
    internal struct RGBColor {
        private byte _alpha;
        private byte _red;
        private byte _green;
        private byte _blue;

        public RGBColor(byte alpha, byte red, byte green, byte blue) {
            _alpha = alpha;
            _red = red;
            _green = green;
            _blue = blue;
        }

        public byte A {
            get { return _alpha; }
        }

        public byte R {
            get { return _red; }
        }

        public byte G {
            get { return _green; }
        }

        public byte B {
            get { return _blue; }
        }

        public override string ToString() {
            return string.Format("A={0} R={1} G={2} B={3}", _alpha, _red, _green, _blue);
        }
    }
}
