/*
 * Wraps a raw window handle so a renderer can take over its messages. The first non-null Renderer
 * set subclasses the window through an ExtenderWindow. From then on, each message is copied into
 * the nested Message, passed to the virtual WndProc, and its Result is copied back. A subclass
 * overrides WndProc for the messages it draws and calls the base for the rest, which forwards them
 * to the window's previous procedure; InitializeControl runs right after attaching.
 */
using System;

namespace TelsaNex.UI
{
    /// <summary>
    /// Base of the extenders of plain Win32 windows, given by handle. Setting the renderer
    /// subclasses the window, hands its messages to WndProc and calls InitializeControl; Dispose
    /// lets go of it.
    /// </summary>
    internal abstract class Win32ExtenderControl : IExtenderControl
    {
        internal enum MouseButtons
        {
            None = 0,
            Left = 1
        }

        /// <summary>
        /// A window message; Result is what the window procedure returns.
        /// </summary>
        internal struct Message
        {
            public IntPtr HWnd;
            public int Msg;
            public IntPtr WParam;
            public IntPtr LParam;
            public IntPtr Result;
        }

        private IntPtr _hWnd;
        private object _renderer;
        private ExtenderWindow _window;
        private bool _disposed;

        protected Win32ExtenderControl(IntPtr hWnd)
        {
            _hWnd = hWnd;
            _window = new ExtenderWindow(Dispatch);
        }

        public virtual object Renderer
        {
            get { return _renderer; }
            set {
                _renderer = value;
                // Attaches only while not yet attached and not disposed. Setting null, or setting
                // a renderer again later, only replaces the stored renderer and never detaches.
                if (value != null && !_disposed && _window.Handle == IntPtr.Zero) {
                    _window.Attach(_hWnd);
                    InitializeControl(_hWnd);
                }
            }
        }

        public IntPtr Handle
        {
            get { return _hWnd; }
        }

        public bool IsDisposed
        {
            get { return _disposed; }
        }

        protected virtual void WndProc(ref Message m)
        {
            // Rebuilds a WinForms Message so the previous window procedure receives the message
            // unchanged through _window.Default.
            System.Windows.Forms.Message wm = System.Windows.Forms.Message.Create(m.HWnd, m.Msg, m.WParam, m.LParam);
            _window.Default(ref wm);
            m.Result = wm.Result;
        }

        protected virtual void InitializeControl(IntPtr handle)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Runs once. After it, the Renderer setter no longer attaches, so a disposed extender
            // cannot be hooked to its window again.
            if (disposing && !_disposed) {
                _window.ReleaseHandle();
                _renderer = null;
                _disposed = true;
            }
        }

        private void Dispatch(ref System.Windows.Forms.Message wm)
        {
            // Result is copied in and then back out, so an override that leaves it alone keeps the
            // value the message already had.
            Message m = new Message();
            m.HWnd = wm.HWnd;
            m.Msg = wm.Msg;
            m.WParam = wm.WParam;
            m.LParam = wm.LParam;
            m.Result = wm.Result;
            WndProc(ref m);
            wm.Result = m.Result;
        }
    }
}
