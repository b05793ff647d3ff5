/*
 * Owns one GDI solid brush, created from the colour at construction, and keeps that colour for
 * callers that need it as a value. Dispose deletes the brush once and zeroes the handle, so repeat
 * calls do nothing.
 */
using System;

using TelsaNex.UI.Interop;

namespace TelsaNex.Drawing
{
    /// <summary>
    /// A GDI solid brush of one colour.
    /// </summary>
    internal sealed class GDIBrush : IDisposable
    {
        private IntPtr _handle;
        private GDIColor _color;

        public GDIBrush(GDIColor color)
        {
            _color = color;
            _handle = NativeMethods.CreateSolidBrush(color.Value);
        }

        public IntPtr Handle { get { return _handle; } }
        public GDIColor Color { get { return _color; } }

        public void Dispose()
        {
            if (_handle != IntPtr.Zero) {
                NativeMethods.DeleteObject(_handle);
                _handle = IntPtr.Zero;
            }
        }
    }
}
