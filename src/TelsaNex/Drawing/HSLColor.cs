using System;

namespace TelsaNex.Drawing {
    /// <summary>
    /// <code>HSLColor</code> 타입은 HLS(Hue Light Sat) 색상계에 기반한
    /// 하나의 색정보를 표현합니다.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <code>HSLColor</code> 타입은 각각 32비트의 0xAARRGGBB 포맷으로 표현되는 색상 데이터를 담고 있으며,
    /// HLS 색상계 값으로 표현될 수 있습니다.
    /// </para>
    /// <note>
    ///  <para>
    /// HLS 포맷은 0-359 사이의 범위를 갖는 Hue(색상)와 각각 0-255 사이의 범위를 갖는 Light(명암), 그리고
    /// Saturation(채도)등 세 컴포넌트로 구성됩니다.
    /// </para>
    /// </note>
    /// <para>
    /// HLS 색상계는 원통형 좌표계 체계를 기반으로 하며,
    /// Hue는 가장 바깥쪽 색상 고리의 각도,
    /// Saturation은 원의 중심부에서 가장 바깥 부분까지의 거리,
    /// 그리고 가장 마지막 Light는 가장 어두운 부분인 Z축 아래의 점을 시작으로 가장 밝은
    /// Z축 위의 점 부분의 거리를 의미합니다.
    /// <br />
    /// 여기서 Light 값은 <code>V = MAX(R, G, B)</code>입니다.
    /// </para>
    /// </remarks>
    /// <example>
    /// <para>
    /// <code>HSLColor</code> 타입의 사용 예.
    /// </para>
    /// <code lang="C#">
    /// byte red = 128;
    /// byte gree = 64;
    /// byte blue = 195;
    /// HSLColor hsl = new HSLColor(255, red, gree, blue);
    /// int hue = hsl.H;
    /// int saturation = hsl.S;
    /// int light = hsl.L;
    /// </code>
    /// </example>
    internal struct HSLColor {

        internal const byte ALPHA_OPAQUE = 255;
        internal const uint RGB_MASK = 0xFFFFFF;
        internal const int ALPHA_MASK = unchecked((int)0xFF000000);
        internal const int ALPHA_SHIFT = 24;
        internal const uint RED_MASK = 0xFF;
        internal const int RED_SHIFT = 0;
        internal const uint GREEN_MASK = 0xFF00;
        internal const int GREEN_SHIFT = 8;
        internal const uint BLUE_MASK = 0xFF0000;
        internal const int BLUE_SHIFT = 16;
        #region 필드 멤버 선언부
        private byte _alpha;
        private int _hue; // 360도의 색상을 R-G-B로 표현하기 위해서는 Int16 이상의 부호값이 필요함
        private int _saturation;
        private int _light;
        #endregion

        #region 생성자, 소멸자
        /// <summary>
        /// A, R, G, B 색상 값으로 HLS 색상계의 색상값을 나타내는
        /// 새로운 <see cref="HSLColor"/> 타입의 값을 생성합니다.
        /// </summary>
        /// <param name="alpha">
        /// A 값을 지정합니다.
        /// </param>
        /// <param name="r">
        /// R 값을 지정합니다.
        /// </param>
        /// <param name="g">
        /// G 값을 지정합니다.
        /// </param>
        /// <param name="b">
        /// B 값을 지정합니다.
        /// </param>
        public HSLColor(byte alpha, byte r, byte g, byte b) {
            _hue = 0;
            _saturation = 0;
            _light = 0;
            _alpha = alpha;
            this.ConvertToHSL(r, g, b, ref _hue, ref _saturation, ref _light);
        }

        /// <summary>
        /// 지정된 A, R, G, B 색상 값으로 HLS 색상계의 색상값을 나타내는
        /// 새로운 <see cref="HSLColor"/> 타입의 값을 생성합니다.
        /// </summary>
        /// <param name="color">
        /// 지정된 <see cref="RGBColor"/> 색상을 지정합니다.
        /// </param>
        public HSLColor(RGBColor color) {
            _hue = 0;
            _saturation = 0;
            _light = 0;
            _alpha = color.A;
            this.ConvertToHSL(color.R, color.G, color.B, ref _hue, ref _saturation, ref _light);
        }

        /// <summary>
        /// Hue, Saturation, Light 색상 값으로 HLS 색상계의 색상값을 나타내는
        /// 새로운 <see cref="HSLColor"/> 타입의 값을 생성합니다.
        /// </summary>
        /// <param name="hue">Hue 값을 지정합니다.</param>
        /// <param name="saturation">Saturation 값을 지정합니다.</param>
        /// <param name="light">Light 값을 지정합니다.</param>
        public HSLColor(int hue, int saturation, int light)
            : this(ALPHA_OPAQUE, hue, saturation, light) {
        }

        /// <summary>
        /// Alpha, Hue, Saturation, Light 색상 값으로 HLS 색상계의 색상값을 나타내는
        /// 새로운 <see cref="HSLColor"/> 타입의 값을 생성합니다.
        /// </summary>
        /// <param name="alpha">Alpha 값을 지정합니다.</param>
        /// <param name="hue">Hue 값을 지정합니다.</param>
        /// <param name="saturation">Saturation 값을 지정합니다.</param>
        /// <param name="light">Light 값을 지정합니다.</param>
        public HSLColor(byte alpha, int hue, int saturation, int light) {
            _alpha = alpha;
            _hue = hue;
            _saturation = saturation;
            _light = light;
        }
        #endregion

        #region 메서드
        public override bool Equals(object obj) {
            if(obj is HSLColor) {
                var hsl = (HSLColor)obj;
                return (_hue == hsl._hue)
                    && (_saturation == hsl._saturation) && (_light == hsl._light);
            }
            return false;
        }

        public override int GetHashCode() {
            // Packs the fields into bits for hashing; the ranges overlap, so different colours can
            // share a hash.
            return (_hue << 18) | (_saturation << 8) | _light;
        }

        public static bool operator ==(HSLColor c1, HSLColor c2) {
            return (c1._hue == c2._hue)
                && (c1._saturation == c2._saturation) && (c1._light == c2._light);
        }

        public static bool operator !=(HSLColor c1, HSLColor c2) {
            return (c1._hue != c2._hue)
                || (c1._saturation != c2._saturation) || (c1._light != c2._light);
        }

        /// <summary>
        /// Integer HSV to RGB. Hue is scaled by 256/60 so the high bits give the sector (0-5) and
        /// the low byte gives the position within it. For example, h=90 gives 384; sector 1,
        /// fraction 128.
        /// </summary>
        private void ConvertToRGB(int h, int s, int v, ref int r, ref int g, ref int b) {
            if(s == 0) {
                r = g = b = v;
                return;
            }
            // low is the floor channel; falling and rising move down and up across a sector.
            int low = v * (255 - s) / 255;
            int falling = v * (255 - (s * (((h << 8) / 60) & 255) >> 8)) / 255;
            int rising = v * (255 - (s * (256 - ((h << 8) / 60 & 255)) >> 8)) / 255;

            switch((h << 8) / 60 >> 8) {
                case 0:
                    r = v;
                    g = rising;
                    b = low;
                    break;
                case 1:
                    r = falling;
                    g = v;
                    b = low;
                    break;
                case 2:
                    r = low;
                    g = v;
                    b = rising;
                    break;
                case 3:
                    r = low;
                    g = falling;
                    b = v;
                    break;
                case 4:
                    r = rising;
                    g = low;
                    b = v;
                    break;
                case 5:
                    r = v;
                    g = low;
                    b = falling;
                    break;
                // A hue of 360 or more gives sector 6 or higher and yields black.
                default:
                    r = g = b = 0;
                    break;
            }
        }

        /// <summary>
        /// Inverse of ConvertToRGB, in 8.8 fixed point. The red, green and blue sectors start at
        /// offsets 0, 512 and 1024, which is 120 degrees each once scaled by 60/256.
        /// </summary>
        private void ConvertToHSL(int r, int g, int b, ref int h, ref int s, ref int v) {
            int max = Math.Max(r, Math.Max(g, b));
            int min = Math.Min(r, Math.Min(g, b));
            int df = max - min;

            // Black has max 0, so it gets saturation 0 and hue 0.
            v = max;
            if(max != 0) {
                s = 255 * df / max;
            } else {
                // r = g = b = 0    // s = 0, v is undefined
                s = 0;
            }

            if(s == 0) {
                h = 0;
            } else {
                if(r == max) {
                    h = ((g - b) << 8) / df;
                } else if(g == max) {
                    h = 512 + ((b - r << 8) / df);
                } else if(b == max) {
                    h = 1024 + ((r - g << 8) / df);
                } else {
                    h = 0;
                }
                h = (h * 60) >> 8;
                // A magenta-side red hue comes out negative and wraps into 300-359.
                if(h < 0) {
                    h += 360;
                }
            }
        }

        /// <summary>
        /// Same hue formula as ConvertToHSL, exposed for raw channel values.
        /// </summary>
        public static int GetHue(int r, int g, int b) {
            int max = Math.Max(r, Math.Max(g, b));
            int min = Math.Min(r, Math.Min(g, b));
            int df = max - min;
            int s = 0;
            if(max != 0) {
                s = 255 * df / max;
            }

            int h = 0;
            if(s != 0) {
                if(r == max) {
                    h = ((g - b) << 8) / df;
                } else if(g == max) {
                    h = 512 + ((b - r) << 8) / df;
                } else if(b == max) {
                    h = 1024 + ((r - g) << 8) / df;
                } else {
                    h = 0;
                }
                h = (h * 60) >> 8;
                if(h < 0) {
                    h += 360;
                }
            }
            return h;
        }

        public static int GetSaturation(int r, int g, int b) {
            int max = Math.Max(r, Math.Max(g, b));
            int min = Math.Min(r, Math.Min(g, b));
            return (max != 0) ? 255 * (max - min) / max : 0;
        }

        public static int GetLight(int r, int g, int b) {
            return Math.Max(r, Math.Max(g, b));
        }

        public RGBColor ToRGB() {
            int red = 0;
            int green = 0;
            int blue = 0;

            this.ConvertToRGB(_hue, _saturation, _light, ref red, ref green, ref blue);
            return new RGBColor(_alpha, (byte)red, (byte)green, (byte)blue);
        }

        public int ToARGB() {
            int red = 0;
            int green = 0;
            int blue = 0;

            this.ConvertToRGB(_hue, _saturation, _light, ref red, ref green, ref blue);

            return (_alpha << ALPHA_SHIFT | (blue << BLUE_SHIFT) | (green << GREEN_SHIFT) | red);
        }

        public uint Value {
            get {
                int red = 0;
                int green = 0;
                int blue = 0;

                this.ConvertToRGB(_hue, _saturation, _light, ref red, ref green, ref blue);

                return (uint)(_alpha << ALPHA_SHIFT | (uint)blue << BLUE_SHIFT | (uint)green << GREEN_SHIFT | (uint)red);
            }
        }
        #endregion

        #region 프로퍼티 선언부
        public bool IsGrayScale {
            get {
                // Saturation below 5 of 255 counts as grey.
                return _saturation < 5;
            }
        }

        public byte A {
            get {
                return _alpha;
            }
            set {
                _alpha = value;
            }
        }

        public int H {
            get {
                return _hue;
            }
            // Wraps by only one turn, so values from -360 to 719 land in 0-359; for example, 400
            // becomes 40.
            set {
                _hue = value;
                if(_hue > 359) {
                    _hue -= 360;
                }
                if(_hue < 0) {
                    _hue = 360 + _hue;
                }
            }
        }

        public int S {
            get {
                return _saturation;
            }
            set {
                // Clamped to 0-255, the range ConvertToRGB expects.
                _saturation = value;
                if(_saturation > 255) {
                    _saturation = 255;
                }
                if(_saturation < 0) {
                    _saturation = 0;
                }
            }
        }

        public int L {
            get {
                return _light;
            }
            set {
                _light = value;
                if(_light > 255) {
                    _light = 255;
                }
                if(_light < 0) {
                    _light = 0;
                }
            }
        }
        #endregion
    }

}
