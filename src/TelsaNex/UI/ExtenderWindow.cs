using System;
using System.Windows.Forms;

namespace TelsaNex.UI
{
    /// <summary>
    /// Subclasses a window handle and hands its messages to an extender; Default gives a message the
    /// window's own handling.
    /// </summary>
    internal sealed class ExtenderWindow : NativeWindow
    {
        public delegate void MessageHandler(ref Message m);

        private readonly MessageHandler _handler;
        private bool _chained;

        public ExtenderWindow(MessageHandler handler)
        {
            _handler = handler;
        }

        public void Attach(IntPtr handle)
        {
            AssignHandle(handle);
            // Windows chains subclasses: a message reaches this window first, and the previous window
            // procedure only through Default. Mono hands every message to each NativeWindow of the
            // handle in turn, the control's own first, and keeps that one's result; there the
            // default handling has already run.
            _chained = (FromHandle(handle) == this);
        }

        protected override void WndProc(ref Message m)
        {
            _handler(ref m);
        }

        public void Default(ref Message m)
        {
            if (_chained) {
                base.WndProc(ref m);
            }
        }
    }
}
