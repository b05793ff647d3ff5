using System;
using System.Drawing;

using TelsaNex.UI.Interop;

namespace TelsaNex.Drawing
{
    /// <summary>
    /// An off-screen buffer: a memory DC holding a bitmap compatible with the screen. Parts are drawn
    /// into it and then copied to the window in one BitBlt.
    /// </summary>
    internal sealed class GDISurface : IDisposable
    {
        private IntPtr _hdc;
        private IntPtr _bitmap;
        private IntPtr _oldBitmap;
        private Size _size;

        public GDISurface(Size size)
        {
            _size = size;
            IntPtr screen = NativeMethods.GetDC(IntPtr.Zero);
            _hdc = NativeMethods.CreateCompatibleDC(screen);
            _bitmap = NativeMethods.CreateCompatibleBitmap(screen, Math.Max(size.Width, 1), Math.Max(size.Height, 1));
            NativeMethods.ReleaseDC(IntPtr.Zero, screen);
            _oldBitmap = NativeMethods.SelectObject(_hdc, _bitmap);
        }

        public IntPtr Handle { get { return _hdc; } }
        public Size Size { get { return _size; } }

        /// <summary>
        /// Limits drawing to the rectangle (and clears any earlier clip).
        /// </summary>
        public void SelectClip(RectangleX clip)
        {
            NativeMethods.SelectClipRgn(_hdc, IntPtr.Zero);
            NativeMethods.IntersectClipRect(_hdc, clip.Left, clip.Top, clip.Right, clip.Bottom);
        }

        /// <summary>
        /// Moves the drawing origin, so that (x, y) of the surface is where (0, 0) is drawn; returns
        /// the previous origin.
        /// </summary>
        public PointX SetOrigin(int x, int y)
        {
            NativeMethods.POINT previous;
            NativeMethods.SetViewportOrgEx(_hdc, x, y, out previous);
            return new PointX(previous.X, previous.Y);
        }

        /// <summary>
        /// Copies the rectangle of the surface to the same place of the target DC.
        /// </summary>
        public void BitBlt(IntPtr hdc, RectangleX rect)
        {
            if (rect.IsValid) {
                NativeMethods.BitBlt(hdc, rect.Left, rect.Top, rect.Width, rect.Height, _hdc, rect.Left, rect.Top, NativeMethods.SRCCOPY);
            }
        }

        public void FillRectangle(RectangleX rect, GDIBrush brush)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT(rect.Left, rect.Top, rect.Right, rect.Bottom);
            NativeMethods.FillRect(_hdc, ref rc, brush.Handle);
        }

        public void FillRectangle(RectangleX rect, GDIColor color)
        {
            using (GDIBrush brush = new GDIBrush(color)) {
                FillRectangle(rect, brush);
            }
        }

        public void Dispose()
        {
            if (_hdc != IntPtr.Zero) {
                NativeMethods.SelectObject(_hdc, _oldBitmap);
                NativeMethods.DeleteObject(_bitmap);
                NativeMethods.DeleteDC(_hdc);
                _hdc = IntPtr.Zero;
            }
        }
    }
}
