/*
 * Paints a GroupBox through a group-box renderer. The box is drawn into an off-screen GDISurface
 * sized to the client area and blitted to the screen, covering only the clip area. The background
 * comes from the control's own BackColor, the parent, or a visible BackgroundControl set through
 * ITransparentControl. The same OnPaint path serves WM_PAINT, WM_PRINTCLIENT and parent-background
 * requests. Keyboard-cue visibility follows WM_UPDATEUISTATE into _hideAccel. A GDIFont is cached
 * whenever the control's font differs from Control.DefaultFont. In design mode the skin is drawn
 * after the default paint, limited to the clip box taken at the preceding erase.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using TelsaNex.Drawing;
using TelsaNex.VisualStyles;
using TelsaNex.UI.Interop;
using NativeHelper = TelsaNex.UI.Interop.NativeHelper;

namespace TelsaNex.UI
{
    /// <summary>
    ///  Summary description for GroupBoxExtender.
    ///  This class cannot be inherited.
    /// </summary>
	internal sealed class GroupBoxExtender : WinFormsExtenderControl, ITransparentControl
    {
        /// <summary>
        /// Private message handled by SmPaintParentBkgrd; its LParam must be a GCHandle whose
        /// target is a PaintParentBkgrdEventArgs.
        /// </summary>
        private const int SM_PAINTPARENTBKGRD = 0x3900;

        /// <summary>
        /// DrawText format flags passed through to the renderer: word wrap, no clipping, and hiding
        /// of ampersand prefixes when keyboard cues are off.
        /// </summary>
        private const uint DT_WORDBREAK  = 0x00000010;
        private const uint DT_NOCLIP     = 0x00000100;
        private const uint DT_HIDEPREFIX = 0x00100000;

        private GroupBox    _control;
        private Control     _bkgrdControl;
        private IGroupBoxRenderer _renderer;

        /// <summary>
        /// Clip box recorded by WM_ERASEBKGND in design mode and used by the next design-time
        /// paint; while it is empty the design-time paint draws nothing.
        /// </summary>
        private RectangleX  _clipRect;
        /// <summary>
        /// Cached GDI font for the caption, owned here and disposed on font change, restore and
        /// dispose; null whenever the control uses Control.DefaultFont.
        /// </summary>
        private GDIFont     _font;
        /// <summary>
        /// _uiState turns true once IsKeyboardCuesVisible has settled the cue state, so the root
        /// window is asked at most once; _hideAccel starts true so prefixes stay hidden until
        /// UIS_CLEAR arrives or the system always underlines access keys.
        /// </summary>
        private bool        _hideAccel;
        private bool        _uiState;

        public GroupBoxExtender (GroupBox control)
            : base (control)
        {
            _hideAccel   = true;
            _control     = control;
            // Dispose removes this handler with a new delegate; that works because delegates for
            // the same method on the same instance compare equal.
            _control.FontChanged += new EventHandler (control_FontChanged);
        }

        protected override void WndProc (ref Message m)
        {
            // In design mode the designer's default processing runs first. WM_PAINT is then
            // overdrawn with the skin, and enable and UI-state changes skip the custom handlers,
            // so neither _hideAccel nor a redraw is touched.
            if (DesignMode) {
                switch (m.Msg) {
                    case NativeMethods.WM_PAINT:
                        DefWndProc (ref m);
                        WmPaintDesignTime (ref m);
                        return;
                    case NativeMethods.WM_ENABLE:
                    case NativeMethods.WM_UPDATEUISTATE:
                        DefWndProc (ref m);
                        return;
                }
            }

            switch (m.Msg) {
                case NativeMethods.WM_PAINT:
                    WmPaint (ref m);
                    break;
                case SM_PAINTPARENTBKGRD:
                    SmPaintParentBkgrd (ref m);
                    break;
                case NativeMethods.WM_ERASEBKGND:
                    WmEraseBkgrd (ref m);
                    break;
                case NativeMethods.WM_PRINTCLIENT:
                    WmPrintClient (ref m);
                    break;
                case NativeMethods.WM_MOVE:
                    WmMove (ref m);
                    break;
                case NativeMethods.WM_ENABLE:
                    WmEnable (ref m);
                    break;
                case NativeMethods.WM_UPDATEUISTATE:
                    WmUpdateUIState (ref m);
                    break;
                default:
                    base.WndProc (ref m);
                    break;
            }
        }

        private void WmPaint (ref Message m)
        {
            // A non-zero WParam is a device context supplied by the sender, so the box is drawn
            // straight into it without BeginPaint; otherwise the update-region path runs.
            if (m.WParam != IntPtr.Zero) {
                WmPaint (m.WParam);
            } else {
                if (CustomPaint) {
                    // The default paint goes to a window DC, so BeginPaint still gets the update region for the skin.
                    Message paint = Message.Create (m.HWnd, m.Msg, NativeMethods.GetDC (m.HWnd), IntPtr.Zero);
                    DefWndProc (ref paint);
                    NativeMethods.ReleaseDC (m.HWnd, paint.WParam);
                }

                // BeginPaint validates the update region, and the surface is clipped to rcPaint.
                // For example, an update of 10,10 to 50,30 redraws and blits only that 40x20
                // block.
                NativeMethods.PAINTSTRUCT ps;
                IntPtr hDC = NativeMethods.BeginPaint (m.HWnd, out ps);
                RectangleX clip = NativeHelper.ToRectangle (ps.rcPaint);

                if (clip.IsValid) {
                    RectangleX client = NativeHelper.GetClientRect (m.HWnd);
                    GDISurface surface = _renderer.GetSurface (client.Size);
                    surface.SelectClip (clip);
                    OnPaint (surface, client, clip);
                    surface.BitBlt (hDC, clip);
                }
            
                NativeMethods.EndPaint (m.HWnd, ref ps);
            }

            m.Result = IntPtr.Zero;
        }

        private void SmPaintParentBkgrd (ref Message m)
        {
            // The LParam is turned back into the GCHandle the sender allocated. Its target is used
            // only when it really is a PaintParentBkgrdEventArgs, and 1 is returned either way.
            GCHandle gch = (GCHandle ) m.LParam;
            PaintParentBkgrdEventArgs e = gch.Target as PaintParentBkgrdEventArgs;

            if (e != null) {
                OnPaintParentBackground (e);
            }
            m.Result = (IntPtr) 1;
        }

        private void WmPrintClient (ref Message m)
        {
            IntPtr hDC = m.WParam;
            if (hDC != IntPtr.Zero) {
                WmPaint (hDC);
            }
            m.Result = IntPtr.Zero;
        }

        /// <summary>
        /// Draws over the default design-time paint through a window DC, because DefWndProc has
        /// already consumed BeginPaint; the area is the clip box saved at the last WM_ERASEBKGND.
        /// </summary>
        private void WmPaintDesignTime (ref Message m)
        {
            if (!_clipRect.IsEmpty) {
                IntPtr hDC = NativeMethods.GetDC (m.HWnd);

                RectangleX client = NativeHelper.GetClientRect (m.HWnd);
                GDISurface surface = _renderer.GetSurface (client.Size);
                surface.SelectClip (_clipRect);

                OnPaint (surface, client, _clipRect);
                surface.BitBlt (hDC, _clipRect);

                NativeMethods.ReleaseDC (m.HWnd, hDC);
            }
        }

        /// <summary>
        /// Full-client paint into a DC owned by the caller, used for WM_PRINTCLIENT and for
        /// WM_PAINT with a DC in WParam; no clip is selected, so the whole client area is drawn and
        /// copied.
        /// </summary>
        private void WmPaint (IntPtr hDC)
        {
            RectangleX client = NativeHelper.GetClientRect (Handle);

            GDISurface surface = _renderer.GetSurface (client.Size);
            OnPaint (surface, client, client);
            surface.BitBlt (hDC, client);
        }

        private void WmEraseBkgrd (ref Message m)
        {
            // Only in design mode is the erase clip box kept, for WmPaintDesignTime.
            if (DesignMode) {
                NativeMethods.RECT rect;
                NativeMethods.GetClipBox (m.WParam, out rect);
                _clipRect = new RectangleX (rect.left, rect.top, rect.right, rect.bottom);
            }

            // no need to erase a background
            m.Result = (IntPtr) 1;
        }

        private void WmUpdateUIState (ref Message m)
        {
            // WParam packs the action in the low word and the UISF flags in the high word. Only
            // the hide-accelerator flag is tracked, and the message still reaches the base.
            int action = NativeHelper.LOWORD(m.WParam);
            int state  = NativeHelper.HIWORD(m.WParam);

            if (action == NativeMethods.UIS_SET) {
                if ((state & NativeMethods.UISF_HIDEACCEL) != 0) {
                    _hideAccel = true;
                }
            } else if (action == NativeMethods.UIS_CLEAR) {
                if ((state & NativeMethods.UISF_HIDEACCEL) != 0) {
                    _hideAccel = false;
                }
            }

            base.WndProc (ref m);
        }

        private void WmEnable (ref Message m)
        {
            base.WndProc (ref m);
            // The redraw comes after the base has handled the change, so OnPaint reads the new
            // Enabled value and picks Normal or Disabled.
            Redraw();
        }

        private void WmMove (ref Message m)
        {
            base.WndProc (ref m);

            // A transparent renderer shows what lies behind the box, so a move changes what must
            // be painted and forces an invalidate; an opaque renderer needs no repaint.
            if (_renderer.IsTransparent) {
                Invalidate();
            }
        }

        public override object Renderer
        {
            set {
                _renderer = (IGroupBoxRenderer) value;
                base.Renderer = value;
            }

            get { return _renderer; }
        }

        /// <summary>
        /// When this control has a handle and its window is visible, it replaces the parent as the
        /// source of the painted background.
        /// </summary>
        Control ITransparentControl.BackgroundControl
        {
            set { _bkgrdControl = value; }
            get { return _bkgrdControl; }
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing) {
                if (!IsDisposed) {

                    if (_font != null) {
                        _font.Dispose();
                    }
                    _control.FontChanged -= new EventHandler (control_FontChanged);

                    _renderer    = null;
                    _control     = null;
                    _bkgrdControl= null;
                }
            }
            base.Dispose (disposing);
        }

        private void OnPaint (GDISurface surface, RectangleX client, RectangleX clip)
        {
            // A non-transparent BackColor other than KnownColor.Control is filled directly, with
            // system colours going through the renderer's system brush. Any other colour draws the
            // parent, or a visible BackgroundControl, behind the box.
            GroupBoxStates state = _control.Enabled ? GroupBoxStates.Normal : GroupBoxStates.Disabled;

            GDIColor color = new GDIColor (_control.BackColor);
            if (color.IsTransparent == false && color.ColorIndex != KnownColor.Control) {
                if (color.IsSystemColor) {
                    surface.FillRectangle (clip, _renderer.GetSystemBrush (color.ColorIndex));
                } else {
                    surface.FillRectangle (clip, color);
                }
            } else {
                Control parent = _control.Parent;

                if (_bkgrdControl != null && _bkgrdControl.IsHandleCreated) {
                    if (NativeMethods.IsWindowVisible (_bkgrdControl.Handle)) {
                        parent = _bkgrdControl;
                    }
                }
                DrawParentBackground (surface, parent, client, clip);
            }

            if (_control.BackgroundImage != null) {
                SystemPaint.DrawBackgroundImage (surface, _control, client, clip, PointX.Empty);
            }

            // Prefixes are hidden only at run time when keyboard cues are off; in design mode the
            // underlines always show.
            uint flags = DT_WORDBREAK | DT_NOCLIP;
            if (DesignMode == false) {
                if (!IsKeyboardCuesVisible()) {
                    flags |= DT_HIDEPREFIX;
                }
            }

            GDIColor foreColor = new GDIColor (_control.ForeColor);
            _renderer.DrawGroupBox (surface, _control.Text, client, _font, flags, foreColor, state, null);
        }

        /// <summary>
        /// Paints this box into another surface, such as a parent's background pass. The full
        /// client rectangle sets the layout and e.Clip limits the fill.
        /// </summary>
        internal void OnPaintParentBackground (PaintParentBkgrdEventArgs e)
        {
            RectangleX clientRectangle = NativeHelper.GetClientRect (Handle);
            OnPaint (e.Surface, clientRectangle, e.Clip);
        }

        private void control_FontChanged (Object sender, EventArgs e)
        {
            if (_font != null) {
                _font.Dispose();
                _font = null;
            }
            // Reference comparison with Control.DefaultFont: only a font other than that instance
            // gets a cached GDIFont, so _font stays null for the default.
            if (_control.Font != Control.DefaultFont) {
                _font = new GDIFont (_control.Font);
            }
        }

        private bool IsKeyboardCuesVisible()
        {
            // The first call settles cue visibility. If the system always underlines access keys,
            // cues are shown and _hideAccel is cleared. Otherwise the root window is told to hide
            // focus and accelerators, and later WM_UPDATEUISTATE messages keep _hideAccel current.
            if (!_uiState) {

                if (SystemInformation.MenuAccessKeysUnderlined == true) {
                    // MenuAccessKeys are always underlined
                    _hideAccel = false;
                    _uiState = true;
                    return true;
                }

                // MenuAccessKeys are displayed on demand
                const int WM_CHANGEUISTATE = 0x0127;
                const int UIS_SET = 1;
                const int UISF_HIDEFOCUS = 1;
                const int UISF_HIDEACCEL = 2;
                IntPtr hWndRoot = NativeMethods.GetAncestor (Handle, NativeMethods.GA_ROOT);

                // Setting _uiState before the send means the root is asked at most once, even if
                // the send brings messages back to this window.
                _uiState = true;
                NativeMethods.SendMessageW (hWndRoot, WM_CHANGEUISTATE, NativeHelper.MAKEINTPTR (UIS_SET, 
                    UISF_HIDEFOCUS | UISF_HIDEACCEL), IntPtr.Zero);
            }
            // Example: after UIS_SET with UISF_HIDEACCEL this returns false and OnPaint adds
            // DT_HIDEPREFIX; a later UIS_CLEAR of the same flag makes it return true.
            return !_hideAccel;
        }

        protected override void InitializeControl (IntPtr handle)
        {
            base.InitializeControl (handle);
            // The font is built only if none is cached, and the invalidate makes the first paint
            // use it.
            if (_font == null && _control.Font != Control.DefaultFont) {
                _font = new GDIFont (_control.Font);
            }
            Invalidate();
        }

        protected override void RestoreControl (IntPtr handle)
        {
            base.RestoreControl (handle);
            // The cached font is released on restore, and the window is invalidated so it
            // repaints.
            if (_font != null) {
                _font.Dispose();
                _font = null;
            }
            Invalidate();
        }
    }
}
