/*
 * Wraps any Windows Forms control so it can take a renderer without painting of its own. It keeps
 * the control and a typed renderer reference. Outside design mode every message goes through the
 * base class; in design mode messages go straight to the default window procedure. Initialization,
 * restore and refresh leave all the work to the base.
 */
using System;
using System.Windows.Forms;

using TelsaNex.Drawing;
using TelsaNex.VisualStyles;
using TelsaNex.UI.Interop;

using NativeHelper = TelsaNex.UI.Interop.NativeHelper;

namespace TelsaNex.UI
{
    /// <summary>
    ///  Summary description for GenericControlExtender.
    ///  This class cannot be inherited.
    /// </summary>
    internal sealed class GenericControlExtender : WinFormsExtenderControl
    {
        private Control _control;
        private IRendererContext _renderer;

        public GenericControlExtender (Control control)
            : base (control)
        {
            _control = control;
        }

        public override object Renderer
        {
            set {
                // The cast throws InvalidCastException for a value that is not an IRendererContext
                // before the base setter runs, so a mismatched renderer reaches neither this field
                // nor the base.
                _renderer = (IRendererContext) value;
                base.Renderer = value;
            }
            get { return _renderer; }
        }

        public override void Refresh()
        {
            base.Refresh();
        }

        protected override void WndProc (ref Message m)
        {
            if (DesignMode) {
                DefWndProc (ref m);
            } else {
                base.WndProc (ref m);
            }
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing) {
                if (!IsDisposed) {
                    _control  = null;
                    _renderer = null;
                }
            }
            base.Dispose (disposing);
        }

        protected override void InitializeControl (IntPtr handle)
        {
            base.InitializeControl (handle);
        }

        protected override void RestoreControl (IntPtr handle)
        {
            base.RestoreControl (handle);
        }
    }
}
