/*
 * Turns a System.Drawing font into a GDI font handle by filling a LOGFONT from it and passing that
 * to CreateFontIndirectW. Dispose deletes the handle once and zeroes it, so a second call does
 * nothing.
 */
using System;
using System.Drawing;

using TelsaNex.UI.Interop;

namespace TelsaNex.Drawing
{
    /// <summary>
    /// A GDI font made from a System.Drawing font.
    /// </summary>
    internal sealed class GDIFont : IDisposable
    {
        private IntPtr _handle;

        public GDIFont(Font font)
        {
            NativeMethods.LOGFONT logFont = new NativeMethods.LOGFONT();
            font.ToLogFont(logFont);
            _handle = NativeMethods.CreateFontIndirectW(logFont);
        }

        public IntPtr Handle { get { return _handle; } }

        public void Dispose()
        {
            if (_handle != IntPtr.Zero) {
                NativeMethods.DeleteObject(_handle);
                _handle = IntPtr.Zero;
            }
        }
    }
}
