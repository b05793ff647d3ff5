/*
 * Takes over painting and mouse handling for a native vertical scroll bar window. A
 * VScrollBarLayout holds the range, page and position and the rectangles of the arrows, track
 * halves and thumb. The renderer draws each part into an off-screen surface that is blitted to the
 * window. SBM_SETSCROLLINFO and SBM_GETSCROLLINFO are answered from the layout. Clicks on arrows
 * or track send WM_VSCROLL line or page codes to the parent, repeated by a timer while the button
 * is held. A thumb drag captures the mouse and sends SB_THUMBTRACK.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using TelsaNex.Drawing;
using TelsaNex.VisualStyles;
using TelsaNex.UI.Interop;
using NativeHelper = TelsaNex.UI.Interop.NativeHelper;

namespace TelsaNex.UI
{
    /// <summary>
    ///  Summary description for VScrollBar32Extender.
    ///  This class cannot be inherited.
    /// </summary>
    internal sealed class VScrollBar32Extender : Win32ExtenderControl
    {
        /// <summary>
        /// The timer waits SCROLLBAR_MOUSE_DELAY ms after a press, then repeats every
        /// SCROLLBAR_MOUSE_REPEAT ms. Holding an arrow therefore scrolls at 0, 250, 310, 370 ms and
        /// so on until the button is released.
        /// </summary>
        private const int SCROLLBAR_TIMER_ID    = 0x1967;
        private const int SCROLLBAR_MOUSE_DELAY = 250;
        private const int SCROLLBAR_MOUSE_REPEAT= 60;
        private const int MAXIMUM_HITCODES      = 6;

        /// <summary>
        /// SCROLLINFO fMask bits choosing which fields are read from or written to the caller's
        /// structure.
        /// </summary>
        private const uint SIF_RANGE    = 0x0001;
        private const uint SIF_PAGE     = 0x0002;
        private const uint SIF_POS      = 0x0004;
        private const uint SIF_TRACKPOS = 0x0010;
        /// <summary>
        /// Left-button bit in the WParam of mouse messages.
        /// </summary>
        private const int  MK_LBUTTON   = 0x0001;

        private IVScrollBarRenderer _renderer;
        private VScrollBarLayout _VScrollLayout;

        /// <summary>
        /// Part under the pointer, updated by hit testing only while no button is down; presses,
        /// timer ticks and redraws all act on this part.
        /// </summary>
        private ScrollBarHitCode _hitCode;
        /// <summary>
        /// Records a left press seen by this window; while it is set, hover hit testing stops, so
        /// the pressed part stays current.
        /// </summary>
        private MouseButtons _mouseButtons;
        private MouseState _mouseState;
        /// <summary>
        /// Offset of the press point from the thumb's top-left during a drag; an empty point means
        /// no drag is running.
        /// </summary>
        private PointX _dragPos;
        private bool _focused;
        /// <summary>
        /// True while a TrackMouseEvent leave request is pending, so it is registered once per
        /// entry and rearmed after WM_MOUSELEAVE.
        /// </summary>
        private bool _mouseTrack;

        public VScrollBar32Extender (IntPtr hWnd)
            : base (hWnd)
        {
            if (_focused) {
                _focused = false;
            }

            _VScrollLayout = new VScrollBarLayout();
        }

        protected override void WndProc (ref Message m)
        {
            // Divert common messages into appropriate handler
            switch (m.Msg) {
                case NativeMethods.WM_PAINT:
                    WmPaint (ref m);
                    break;
                case NativeMethods.WM_ERASEBKGND:
                    WmEraseBkgrd (ref m);
                    break;
                case NativeMethods.WM_SIZE:
                    WmSize (ref m);
                    break;
                case NativeMethods.WM_SETFOCUS:
                    WmSetFocus (ref m);
                    break;
                case NativeMethods.WM_KILLFOCUS:
                    WmKillFocus (ref m);
                    break;
                case NativeMethods.WM_TIMER:
                    WmTimer (ref m);
                    break;
                case NativeMethods.WM_MOUSEMOVE:
                    WmMouseMove (ref m);
                    break;
                case NativeMethods.WM_MOUSELEAVE: 
                    WmMouseLeave (ref m);
                    break;
                case NativeMethods.WM_LBUTTONDOWN:
                    WmLButtonDown (ref m);
                    break;
                case NativeMethods.WM_LBUTTONUP:
                    WmLButtonUp (ref m);
                    break;
                // A double click is handled as another press, so quick repeated clicks on an arrow
                // still scroll each time.
                case NativeMethods.WM_LBUTTONDBLCLK:
                    WmLButtonDown (ref m);
                    break;
                case NativeMethods.SBM_SETSCROLLINFO:
                    SbmSetScrollInfo (ref m);
                    break;
                case NativeMethods.SBM_GETSCROLLINFO:
                    SbmGetScrollInfo (ref m);
                    break;
                default:
                    base.WndProc (ref m);
                    break;
            }
        }

        /// <summary>
        /// Full repaint. State is only Normal or Disabled here, so hot and pressed looks are drawn
        /// only by RedrawScrollBar.
        /// </summary>
        private void WmPaint (ref Message m)
        {
            NativeMethods.PAINTSTRUCT ps;
            IntPtr hDC = NativeMethods.BeginPaint (m.HWnd, out ps);
            RectangleX clip = NativeHelper.ToRectangle (ps.rcPaint);

            if (clip.IsValid) {
                RectangleX client = NativeHelper.GetClientRect (m.HWnd);
                GDISurface surface = _renderer.GetSurface (client.Size);

                surface.SelectClip (clip);

                ScrollBarStates state = ScrollBarStates.Normal;
                if (!NativeMethods.IsWindowEnabled (m.HWnd)) {
                    state = ScrollBarStates.Disabled;
                }
                
                _renderer.DrawScrollBar (surface, _VScrollLayout.UpLeftArrow,
                    ScrollBarPart.UpLeftArrow, state);
                _renderer.DrawScrollBar (surface, _VScrollLayout.DownRightArrow,
                    ScrollBarPart.DownRightArrow, state);
                _renderer.DrawScrollBar (surface, _VScrollLayout.UpLeftTrack,
                    ScrollBarPart.UpLeftTrack, state);
                _renderer.DrawScrollBar (surface, _VScrollLayout.DownRightTrack,
                    ScrollBarPart.DownRightTrack, state);
                _renderer.DrawScrollBar (surface, _VScrollLayout.Thumb,
                    ScrollBarPart.Thumb, state);

                surface.BitBlt (hDC, clip);
            }

            NativeMethods.EndPaint (m.HWnd, ref ps);
            m.Result = IntPtr.Zero;
        }

        private void WmEraseBkgrd (ref Message m)
        {
            // no need to erase a background
            m.Result = (IntPtr) 1;
        }

        private void SbmSetScrollInfo (ref Message m)
        {
            // Fields not flagged in fMask keep the layout's current values. For example, with only
            // SIF_POS set and nPos 40, range and page stay the same and only the position is
            // passed as 40 to SetScrollInfo.
            SCROLLINFO si = (SCROLLINFO) Marshal.PtrToStructure (m.LParam, typeof (SCROLLINFO));

            int minimum  = _VScrollLayout.Minimum;
            int maximum  = _VScrollLayout.Maximum;
            int position = _VScrollLayout.Position;
            int page     = _VScrollLayout.Page;

            if ((si.fMask & SIF_POS) != 0) {
                position = si.nPos;
            }
            if ((si.fMask & SIF_PAGE) != 0) {
                page = si.nPage;
            }
            if ((si.fMask & SIF_RANGE) != 0) {
                minimum = si.nMin;
                maximum = si.nMax;
            }

            _VScrollLayout.SetScrollInfo (minimum, maximum, position, page);

            // While a thumb drag is on, the drag is redrawing it from the mouse, so it is not
            // redrawn here; doing so would fight the drag.
            if (_dragPos.IsEmpty) {
                RedrawScrollBar (ScrollBarHitCode.Thumb, ScrollBarStates.Normal);
            }

            // The result is read back from the layout after SetScrollInfo rather than echoed from
            // nPos.
            m.Result = (IntPtr) _VScrollLayout.Position;
        }

        private void SbmGetScrollInfo (ref Message m)
        {
            // The caller's SCROLLINFO is read, only the masked fields are overwritten from the
            // layout, and the struct is written back; nTrackPos reports the layout's thumb
            // position.
            SCROLLINFO si = (SCROLLINFO) Marshal.PtrToStructure (m.LParam, typeof (SCROLLINFO));

            if ((si.fMask & SIF_POS) != 0) {
                si.nPos = _VScrollLayout.Position;
            }
            if ((si.fMask & SIF_PAGE) != 0) {
                si.nPage = _VScrollLayout.Page;
            }
            if ((si.fMask & SIF_TRACKPOS) != 0) {
                si.nTrackPos = _VScrollLayout.ThumbPosition;
            }
            if ((si.fMask & SIF_RANGE) != 0) {
                si.nMin = _VScrollLayout.Minimum;
                si.nMax = _VScrollLayout.Maximum;
            }

            Marshal.StructureToPtr (si, m.LParam, false);
            m.Result = (IntPtr) 1;
        }

        private void WmTimer (ref Message m)
        {
            // Other timer IDs go to the base. While the left button is held, the timer is re-armed
            // at the faster repeat interval and the part under the press scrolls again; after
            // release the timer is killed.
            if (NativeHelper.TOINT32 (m.WParam) == SCROLLBAR_TIMER_ID) {
                if ((_mouseButtons & MouseButtons.Left) == 0) {
                    NativeMethods.KillTimer (m.HWnd, (UIntPtr) SCROLLBAR_TIMER_ID);
                } else {
                    NativeMethods.SetTimer (m.HWnd, (UIntPtr) SCROLLBAR_TIMER_ID, SCROLLBAR_MOUSE_REPEAT, IntPtr.Zero);
                    ExecScrollCommand (_hitCode);
                }
            } else {
                base.WndProc (ref m);
            }
        }

        private void WmSize (ref Message m)
        {
            base.WndProc (ref m);

            // LParam carries the new client width and height, and the layout is rebuilt to that
            // size so the arrows, track and thumb follow the window.
            Size size = (Size) NativeHelper.MAKEPOINTS (m.LParam);
            _VScrollLayout.PerformLayout (new RectangleX (size));
        }

        private void WmSetFocus (ref Message m)
        {
            base.WndProc (ref m);
            _focused = true;
        }

        private void WmKillFocus (ref Message m)
        {
            base.WndProc (ref m);
            _focused = false;
        }

        private void WmMouseMove (ref Message m)
        {
            PointX pt = NativeHelper.MAKEPOINTS (m.LParam);

            // On entering the window, a left button already down, seen through MK_LBUTTON in
            // WParam, counts as a press.
            if (_mouseState == MouseState.None) {
                _mouseState = MouseState.Hot;
                if ((NativeHelper.TOINT32(m.WParam) & MK_LBUTTON) != 0) {
                    _mouseState |= MouseState.Pressed;
                    _mouseButtons = Win32ExtenderControl.MouseButtons.Left;
                }
            }

            // TME_LEAVE asks for one WM_MOUSELEAVE, and _mouseTrack keeps it from being registered
            // again on every move.
            if (!_mouseTrack) {
                NativeMethods.TRACKMOUSEEVENT tme = new NativeMethods.TRACKMOUSEEVENT();
                tme.cbSize = (uint) Marshal.SizeOf (tme);
                tme.hwndTrack = m.HWnd;
                tme.dwFlags = NativeMethods.TME_LEAVE;
                tme.dwHoverTime = 0;
                NativeMethods.TrackMouseEvent (ref tme);

                _mouseTrack = true;
            }

            // With no button down, hover is tracked: only when the part changes is the old part
            // drawn Normal and the new one Hot.
            if (_mouseButtons == MouseButtons.None) {
                ScrollBarHitCode hitCode = _VScrollLayout.HitTest (pt);
                if (hitCode != _hitCode) {
                    if (_hitCode != ScrollBarHitCode.NoWhere) {
                        RedrawScrollBar (_hitCode, ScrollBarStates.Normal);
                    }
                    _hitCode = hitCode;
                    RedrawScrollBar (_hitCode, ScrollBarStates.Hot);
                }
            } else if (!_dragPos.IsEmpty && _mouseButtons == MouseButtons.Left) {
                // The thumb's top-left follows the pointer minus the grab offset. For example,
                // grabbing 5 px below the thumb top and moving to y 120 puts the top at 115, and
                // the resulting position goes to the parent as SB_THUMBTRACK.
                _VScrollLayout.ScrollThumb (pt - (Size) _dragPos);
                RedrawScrollBar (ScrollBarHitCode.Thumb, ScrollBarStates.Pressed);

                ExecScrollCommand (ScrollBarHitCode.Thumb);
            }
        }

        private void WmLButtonDown (ref Message m)
        {
            PointX pt = NativeHelper.MAKEPOINTS (m.LParam);

            _mouseState |= MouseState.Pressed;
            _mouseButtons = Win32ExtenderControl.MouseButtons.Left;

            // The part acted on is the one found by the last hover. An arrow or track press
            // scrolls at once and starts the timer with the longer first delay. A thumb press
            // records the grab offset and captures the mouse, so moves outside the window keep
            // dragging.
            if (_hitCode != ScrollBarHitCode.Thumb) {
                RedrawScrollBar (_hitCode, ScrollBarStates.Pressed);
                ExecScrollCommand (_hitCode);
                NativeMethods.SetTimer (m.HWnd, (UIntPtr) SCROLLBAR_TIMER_ID, SCROLLBAR_MOUSE_DELAY, IntPtr.Zero);
            } else {
                _dragPos = pt - (Size) _VScrollLayout.Thumb.Location;
                NativeMethods.SetCapture (m.HWnd);
            }
        }

        private void WmLButtonUp (ref Message m)
        {
            _mouseState &= ~MouseState.Pressed;
            _mouseButtons = Win32ExtenderControl.MouseButtons.None;

            // Capture is released only when a drag took it.
            if (!_dragPos.IsEmpty) {
                _dragPos = PointX.Empty;
                NativeMethods.ReleaseCapture();
            }
            
            // The pointer is still over the part, so it goes back to Hot rather than Normal.
            RedrawScrollBar (_hitCode, ScrollBarStates.Hot);
        }

        private void WmMouseLeave (ref Message m)
        {
            // The part is drawn Normal before _hitCode is cleared because RedrawScrollBar needs
            // the old part; clearing _mouseTrack lets the next move rearm leave tracking.
            _mouseState = MouseState.None;
            _mouseTrack = false;

            RedrawScrollBar (_hitCode, ScrollBarStates.Normal);
            _hitCode = ScrollBarHitCode.NoWhere;
        }

        public override object Renderer
        {
            get { return _renderer; }
            set {
                // The cast runs first, so a wrong renderer type throws before any state changes.
                // ArrowSize is then taken from the renderer so the layout's arrows match its drawn
                // height.
                _renderer = (IVScrollBarRenderer) value;
                _VScrollLayout.ArrowSize = _renderer.ScrollArrowHeight;
                base.Renderer = value;
            }
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing) {
                if (!IsDisposed) {
                    _renderer = null;
                    _VScrollLayout = null;
                }
            }
            base.Dispose (disposing);
        }

        protected override void InitializeControl (IntPtr handle)
        {
            base.InitializeControl (handle);
            // The renderer's arrow height must be in the layout before the first layout over the
            // client rectangle, so Renderer has to be set before InitializeControl runs.
            _VScrollLayout.ArrowSize = _renderer.ScrollArrowHeight;
            _VScrollLayout.PerformLayout (NativeHelper.GetClientRect (handle));
        }

        /// <summary>
        /// Redraws one part through a window DC outside WM_PAINT. The thumb and track cases redraw
        /// both track halves and the thumb because they share one strip, give the requested state
        /// only to the named part, and copy the whole track rectangle.
        /// </summary>
        private void RedrawScrollBar (ScrollBarHitCode hitCode, ScrollBarStates state)
        {
            IntPtr hDC = NativeMethods.GetDC (Handle);
            RectangleX client = NativeHelper.GetClientRect (Handle);
            GDISurface surface = _renderer.GetSurface (client.Size);
            RectangleX rect = RectangleX.Empty;

            switch (hitCode) {
                case ScrollBarHitCode.UpLeftArrow:
                    rect = _VScrollLayout.UpLeftArrow;
                    _renderer.DrawScrollBar(surface, rect, ScrollBarPart.UpLeftArrow, state);
                    break;
                case ScrollBarHitCode.DownRightArrow:
                    rect = _VScrollLayout.DownRightArrow;
                    _renderer.DrawScrollBar (surface, rect, ScrollBarPart.DownRightArrow, state);
                    break;
                case ScrollBarHitCode.Thumb:
                    rect = _VScrollLayout.Track;
                    _renderer.DrawScrollBar (surface, _VScrollLayout.UpLeftTrack,
                        ScrollBarPart.UpLeftTrack, ScrollBarStates.Normal);
                    _renderer.DrawScrollBar (surface, _VScrollLayout.DownRightTrack,
                        ScrollBarPart.DownRightTrack, ScrollBarStates.Normal);
                    _renderer.DrawScrollBar (surface, _VScrollLayout.Thumb,
                        ScrollBarPart.Thumb, state);
                    break;
                case ScrollBarHitCode.UpLeftTrack:
                case ScrollBarHitCode.DownRightTrack:
                    rect = _VScrollLayout.Track;
                    _renderer.DrawScrollBar (surface, _VScrollLayout.UpLeftTrack,
                        ScrollBarPart.UpLeftTrack, state);
                    _renderer.DrawScrollBar (surface, _VScrollLayout.DownRightTrack,
                        ScrollBarPart.DownRightTrack, state);
                    _renderer.DrawScrollBar (surface, _VScrollLayout.Thumb,
                        ScrollBarPart.Thumb, ScrollBarStates.Normal);
                    break;
            }

            surface.BitBlt (hDC, rect);
            NativeMethods.ReleaseDC (Handle, hDC);
        }

        /// <summary>
        /// Maps the part to a WM_VSCROLL code sent to the parent, with this window's handle in
        /// LParam.
        /// </summary>
        private void ExecScrollCommand (ScrollBarHitCode hitCode)
        {
            IntPtr hWndParent = NativeMethods.GetParent (Handle);
            
            switch (hitCode) {
                case ScrollBarHitCode.UpLeftArrow:
                    NativeMethods.SendMessageW (hWndParent, NativeMethods.WM_VSCROLL,
                        NativeMethods.SB_LINEUP, Handle);
                    break;
                case ScrollBarHitCode.DownRightArrow:
                    NativeMethods.SendMessageW (hWndParent, NativeMethods.WM_VSCROLL,
                        NativeMethods.SB_LINEDOWN, Handle);
                    break;
                case ScrollBarHitCode.UpLeftTrack:
                    NativeMethods.SendMessageW (hWndParent, NativeMethods.WM_VSCROLL,
                        NativeMethods.SB_PAGEUP, Handle);
                    break;
                case ScrollBarHitCode.DownRightTrack:
                    NativeMethods.SendMessageW (hWndParent, NativeMethods.WM_VSCROLL,
                        NativeMethods.SB_PAGEDOWN, Handle);
                    break;
                case ScrollBarHitCode.Thumb:
                    // WParam packs SB_THUMBTRACK in the low word and the thumb position in the
                    // high word; position 300, for example, gives (300 << 16) | SB_THUMBTRACK.
                    // Only the low 16 bits of the position survive the shift, and unchecked keeps
                    // the cast to int from throwing.
                    uint wParamLo = (uint) NativeMethods.SB_THUMBTRACK;
                    uint wParamHi = (uint) _VScrollLayout.ThumbPosition;

                    NativeMethods.SendMessageW (hWndParent, NativeMethods.WM_VSCROLL,
                        unchecked ((int)((wParamHi << 16) | wParamLo)), Handle);
                    break;
            }
        }
    }
}
