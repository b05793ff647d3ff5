/*
 * Hooks a WinForms control's window so a renderer can draw it, following the control through
 * handle creation, destruction and reparenting. Attaching needs three things at once: a non-null
 * renderer, no prior Dispose and a created handle. It is therefore tried both when Renderer is set
 * and on HandleCreated, and undone on HandleDestroyed or Dispose. While attached it also
 * subclasses the parent, whose colour messages for this control are resent to it;
 * DrawParentBackground paints the parent's background under the control for subclasses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using TelsaNex.Drawing;
using TelsaNex.UI.Interop;

namespace TelsaNex.UI
{
    /// <summary>
    /// Base of the extenders of WinForms controls. Once the control has a handle and a renderer is
    /// set, it subclasses the handle, hands the messages to WndProc and calls InitializeControl;
    /// RestoreControl runs when it lets go of the handle (Dispose, or the handle is destroyed). It
    /// also subclasses the parent to reflect WM_CTLCOLOREDIT and WM_CTLCOLORSTATIC to the control
    /// as SM_REFLECT + message.
    /// </summary>
    internal abstract class WinFormsExtenderControl : Component, IExtenderControl
    {
        /// <summary>
        /// Reflected colour messages arrive as SM_REFLECT plus the original number; for example,
        /// WM_CTLCOLOREDIT (0x0133) arrives as 0x9133.
        /// </summary>
        private const int SM_REFLECT = 0x9000;
        /// <summary>
        /// Sent to the parent with a GCHandle to PaintParentBkgrdEventArgs in lParam; a zero result
        /// means the parent drew nothing.
        /// </summary>
        private const int SM_PAINTPARENTBKGRD = 0x3900;

        private Control _control;
        private Control _parent;
        private object _renderer;
        private ExtenderWindow _window;
        private ExtenderWindow _parentWindow;
        private bool _customPaint;
        private bool _disposed;
        private IDesignOverlay _designOverlay;

        protected WinFormsExtenderControl(Control control)
        {
            _control = control;
            _window = new ExtenderWindow(WndProc);
            _parentWindow = new ExtenderWindow(ParentWndProc);
            // Dispose removes these handlers with new delegates for the same methods, which
            // compare equal and so unsubscribe.
            _control.HandleCreated += new EventHandler(control_HandleCreated);
            _control.HandleDestroyed += new EventHandler(control_HandleDestroyed);
            _control.ParentChanged += new EventHandler(control_ParentChanged);
        }

        public virtual object Renderer
        {
            get { return _renderer; }
            set {
                _renderer = value;
                // Handle is the attached handle, not the control's: zero means not yet attached,
                // so attaching is tried now; otherwise the control repaints with the new renderer.
                // Setting null while attached only repaints.
                if (Handle == IntPtr.Zero) {
                    Attach();
                } else {
                    Invalidate();
                }
            }
        }

        public IntPtr Handle
        {
            get { return _window.Handle; }
        }

        public bool IsDisposed
        {
            get { return _disposed; }
        }

        /// <summary>
        /// The control's own painting runs before the skin is drawn over it.
        /// </summary>
        public bool CustomPaint
        {
            get { return _customPaint; }
            set { _customPaint = value; }
        }

        public IDesignOverlay DesignOverlay
        {
            get { return _designOverlay; }
            set { _designOverlay = value; }
        }

        public virtual void Refresh()
        {
            if (_control != null && _control.IsHandleCreated) {
                _control.Refresh();
            }
        }

        protected virtual void WndProc(ref Message m)
        {
            // A subclass that wants its own colours handles these before calling the base and
            // returns a brush in Result. Otherwise ParentWndProc gets no brush back and lets the
            // parent answer.
            if (m.Msg == SM_REFLECT + NativeMethods.WM_CTLCOLOREDIT || m.Msg == SM_REFLECT + NativeMethods.WM_CTLCOLORSTATIC) {
                // not handled by the extender: the colours stay the parent's
                return;
            }
            DefWndProc(ref m);
        }

        protected void DefWndProc(ref Message m)
        {
            _window.Default(ref m);
        }

        protected virtual void InitializeControl(IntPtr handle)
        {
        }

        protected virtual void RestoreControl(IntPtr handle)
        {
        }

        protected void Invalidate()
        {
            if (_control != null && _control.IsHandleCreated) {
                _control.Invalidate();
            }
        }

        /// <summary>
        /// Invalidate followed by Update paints at once instead of waiting for the next WM_PAINT.
        /// </summary>
        protected void Redraw()
        {
            if (_control != null && _control.IsHandleCreated) {
                _control.Invalidate();
                _control.Update();
            }
        }

        /// <summary>
        /// Makes the window recompute its frame (WM_NCCALCSIZE) and repaint it.
        /// </summary>
        protected void UpdateNCMetrics()
        {
            if (Handle != IntPtr.Zero) {
                NativeMethods.SetWindowPos(Handle, IntPtr.Zero, 0, 0, 0, 0, NativeMethods.SWP_FRAMECHANGED |
                    NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOZORDER | NativeMethods.SWP_NOACTIVATE);
            }
        }

        protected void TrackMouseEvent(uint flags)
        {
            NativeMethods.TRACKMOUSEEVENT tme = new NativeMethods.TRACKMOUSEEVENT();
            // TrackMouseEvent fails unless cbSize is the marshalled size. With TME_LEAVE the
            // window gets one WM_MOUSELEAVE, so tracking has to be requested again after each one.
            tme.cbSize = (uint)Marshal.SizeOf(tme);
            tme.dwFlags = flags;
            tme.hwndTrack = Handle;
            NativeMethods.TrackMouseEvent(ref tme);
        }

        /// <summary>
        /// Paints what lies behind the control in parent into the clip of the surface (in the
        /// control's client coordinates): an extended parent paints itself on SM_PAINTPARENTBKGRD,
        /// any other gives its back colour and background image.
        /// </summary>
        protected void DrawParentBackground(GDISurface surface, Control parent, RectangleX client, RectangleX clip)
        {
            if (parent == null || !parent.IsHandleCreated) {
                return;
            }
            // at is the control's top-left corner in parent client coordinates. For example, a
            // control at (20,40) with clip {0,0,150,20} gives parentClip {20,40,170,60}, and the
            // origin (-20,-40) maps that area back onto the surface at (0,0).
            Point at = parent.PointToClient(_control.PointToScreen(Point.Empty));
            RectangleX parentClip = clip;
            parentClip.Offset(at.X, at.Y);
            PointX origin = surface.SetOrigin(-at.X, -at.Y);
            // The GCHandle turns the args object into an IntPtr that the parent's handler can turn
            // back into the object. The handle is freed, and the origin restored, in the finally
            // block even if the parent throws.
            GCHandle gch = GCHandle.Alloc(new PaintParentBkgrdEventArgs(surface, parentClip));
            try {
                if (NativeMethods.SendMessageW(parent.Handle, SM_PAINTPARENTBKGRD, IntPtr.Zero, GCHandle.ToIntPtr(gch)) == IntPtr.Zero) {
                    GDIColor backColor = new GDIColor(parent.BackColor);
                    // A transparent back colour paints nothing and leaves what the surface already
                    // holds.
                    if (!backColor.IsTransparent) {
                        surface.FillRectangle(parentClip, backColor);
                    }
                    if (parent.BackgroundImage != null) {
                        SystemPaint.DrawBackgroundImage(surface, parent, (RectangleX)parent.ClientRectangle, parentClip, PointX.Empty);
                    }
                }
            } finally {
                gch.Free();
                surface.SetOrigin(origin.X, origin.Y);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_disposed) {
                // Detach runs while _control is still set so RestoreControl gets the live handle.
                Detach();
                _control.HandleCreated -= new EventHandler(control_HandleCreated);
                _control.HandleDestroyed -= new EventHandler(control_HandleDestroyed);
                _control.ParentChanged -= new EventHandler(control_ParentChanged);
                _control = null;
                _renderer = null;
                _disposed = true;
            }
            base.Dispose(disposing);
        }

        private void Attach()
        {
            // All three conditions must hold, so whichever comes last, the Renderer set or
            // HandleCreated, does the attaching.
            if (_renderer != null && !_disposed && _control.IsHandleCreated) {
                _window.Attach(_control.Handle);
                AttachParent();
                // InitializeControl runs after both windows are hooked, so reflected colour
                // messages already reach the control by then.
                InitializeControl(_control.Handle);
            }
        }

        private void AttachParent()
        {
            // The parent is recorded even without a handle but is subclassed only once it has one.
            _parent = _control.Parent;
            if (_parent != null && _parent.IsHandleCreated) {
                _parentWindow.Attach(_parent.Handle);
            }
        }

        private void Detach()
        {
            IntPtr handle = Handle;
            if (handle != IntPtr.Zero) {
                // RestoreControl runs before the subclass is released, so it still works on the
                // hooked window.
                RestoreControl(handle);
            }
            _window.ReleaseHandle();
            _parentWindow.ReleaseHandle();
            _parent = null;
        }

        private void ParentWndProc(ref Message m)
        {
            // WM_CTLCOLOR messages carry the child's window in lParam, so only this control's
            // messages are reflected. The Handle check keeps a detached extender from matching a
            // zero lParam.
            if ((m.Msg == NativeMethods.WM_CTLCOLOREDIT || m.Msg == NativeMethods.WM_CTLCOLORSTATIC) &&
                m.LParam == Handle && Handle != IntPtr.Zero) {
                IntPtr brush = NativeMethods.SendMessageW(Handle, SM_REFLECT + m.Msg, m.WParam, m.LParam);
                // A zero brush falls through to the parent's own procedure, so the parent's
                // default colours apply.
                if (brush != IntPtr.Zero) {
                    m.Result = brush;
                    return;
                }
            }
            _parentWindow.Default(ref m);
        }

        private void control_HandleCreated(object sender, EventArgs e)
        {
            Attach();
        }

        private void control_HandleDestroyed(object sender, EventArgs e)
        {
            // When WinForms recreates the handle, HandleDestroyed detaches here and the following
            // HandleCreated attaches again.
            Detach();
        }

        private void control_ParentChanged(object sender, EventArgs e)
        {
            // This happens only while attached: the old parent's hook is dropped before the new
            // parent is hooked.
            if (Handle != IntPtr.Zero) {
                _parentWindow.ReleaseHandle();
                AttachParent();
            }
        }
    }
}
