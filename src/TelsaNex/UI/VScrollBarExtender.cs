/*
 * Takes over painting and mouse handling for a WinForms VScrollBar by intercepting its window
 * messages. VScrollBarLayout holds the range, position, page and part rectangles; it is seeded
 * from the control in InitializeControl and answers SBM_SETSCROLLINFO and SBM_GETSCROLLINFO. Mouse
 * moves hit-test the layout to set _hitCode and redraw that part. A press captures the mouse and
 * either starts a thumb drag or sends a command and arms the repeat timer. Every command reaches
 * the parent as WM_VSCROLL. The Renderer must be set before InitializeControl or any painting,
 * because both use it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using TelsaNex.Drawing;
using TelsaNex.VisualStyles;
using TelsaNex.UI.Interop;

using Point = TelsaNex.Drawing.PointX;
using Rectangle = TelsaNex.Drawing.RectangleX;

namespace TelsaNex.UI
{
    internal sealed class VScrollBarExtender : WinFormsExtenderControl
    {
        /// <summary>
        /// Timer ID shared by SetTimer, KillTimer and the WM_TIMER check, so all three must agree.
        /// </summary>
        private const int SCROLLBAR_TIMER_ID            = 6503;
        /// <summary>
        /// Milliseconds before auto-repeat starts after pressing an arrow or a track half.
        /// </summary>
        private const int SCROLLBAR_MOUSE_DELAY         = 280;
        /// <summary>
        /// Milliseconds between repeats once the first delay has passed.
        /// </summary>
        private const int SCROLLBAR_MOUSE_REPEAT        = 90;

        private const int MAXIMUM_HITCODES              = 6;

        private VScrollBar                          _control; 
        private IVScrollBarRenderer                 _renderer;

        private VScrollBarLayout                    _VScrollLayout;
   
        /// <summary>
        /// Part last found under the mouse by WM_MOUSEMOVE. Presses, repeats and redraws act on
        /// this value rather than hit-testing the click point again.
        /// </summary>
        private ScrollBarHitCode                    _hitCode;
        /// <summary>
        /// Left while the button is down and None otherwise; the timer stops itself once it no
        /// longer sees Left.
        /// </summary>
        private MouseButtons                        _mouseButtons;        
        private MouseState                          _mouseState;

        /// <summary>
        /// Offset from the thumb's top-left to the grab point. A non-empty value marks a thumb drag
        /// in progress; it is cleared on button up.
        /// </summary>
        private Point                               _dragPos;
        /// <summary>
        /// Last thumb position sent during a drag. It starts at -1 so the first computed position
        /// always differs.
        /// </summary>
        private int                                 _thumbPos;

        /// <summary>
        /// Tells OnPaint whether to draw the focus rectangle on the thumb.
        /// </summary>
        private bool                                _focused;
        /// <summary>
        /// Set once TME_LEAVE tracking is requested. The request ends with the WM_MOUSELEAVE it
        /// produces, so the flag is cleared there and tracking is renewed on the next move.
        /// </summary>
        private bool                                _mouseTrack;


        public VScrollBarExtender(VScrollBar control) :
            base(control)
        {
            _control = control;
            _thumbPos = -1;

            _VScrollLayout = new VScrollBarLayout();
        }

     /// <summary>
     /// The window procedure associated with this window. 
     /// </summary>
     /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // In the designer, focus and left-button messages go straight to the base handler and
            // skip the custom mouse and focus logic; painting, sizing and scroll info still go
            // through this class.
            if (DesignMode)
            {
                switch (m.Msg)
                {
                    case NativeMethods.WM_SETFOCUS:
                    case NativeMethods.WM_KILLFOCUS:
                    case NativeMethods.WM_MOUSEMOVE:
                    case NativeMethods.WM_LBUTTONDOWN:
                    case NativeMethods.WM_LBUTTONUP:
                    case NativeMethods.WM_LBUTTONDBLCLK:
                    {
                        base.WndProc(ref m);
                        return;
                    }
                }
            }

            switch (m.Msg)
            {
                // Scroll info is answered from the layout and never passed to the base handler, so
                // these messages never update the native scroll bar's own state.
                case NativeMethods.SBM_SETSCROLLINFO: { SbmSetScrollInfo(ref m); return; }
                case NativeMethods.SBM_GETSCROLLINFO: { SbmGetScrollInfo(ref m); return; }

                case NativeMethods.WM_PAINT: { WmPaint(ref m); return; }
                case NativeMethods.WM_PRINTCLIENT: { WmPrintClient(ref m); return; }
                case NativeMethods.WM_ERASEBKGND: { WmEraseBkgrd(ref m); return; }

                case NativeMethods.WM_SIZE: { WmSize(ref m); return; }
                case NativeMethods.WM_TIMER: { WmTimer(ref m); return; }
                case NativeMethods.WM_MOUSEMOVE: { WmMouseMove(ref m); return; }
                case NativeMethods.WM_MOUSELEAVE: { WmMouseLeave(ref m); return; }
                case NativeMethods.WM_LBUTTONUP: { WmLButtonUp(ref m); return; }
                case NativeMethods.WM_LBUTTONDOWN: { WmLButtonDown(ref m); return; }
                // A double click is handled as another press, so fast clicks on an arrow still
                // scroll each time.
                case NativeMethods.WM_LBUTTONDBLCLK: { WmLButtonDown(ref m); return; }
                case NativeMethods.WM_SETFOCUS: { WmSetFocus(ref m); return; }
                case NativeMethods.WM_KILLFOCUS: { WmKillFocus(ref m); return; }
            }

            base.WndProc(ref m);
        }
        
        private void WmPaint(ref Message m)
        {
            // A non-zero wParam is a DC supplied by the sender. The whole client area is drawn
            // into it, and no BeginPaint is done.
            if (m.WParam != IntPtr.Zero)
            {
                WmPaint(m.WParam);
            }
            else
            {
                if (CustomPaint)
                {
                    // The default paint goes to a window DC, so BeginPaint still gets the update region for the skin.
                    Message paint = Message.Create(m.HWnd, m.Msg, NativeMethods.GetDC(m.HWnd), IntPtr.Zero);
                    DefWndProc(ref paint);
                    NativeMethods.ReleaseDC(m.HWnd, paint.WParam);
                }

                NativeMethods.PAINTSTRUCT paintstruct;
                // BeginPaint validates the update region and puts its bounds in rcPaint; EndPaint
                // must follow even when nothing is drawn.
                IntPtr hdc = NativeMethods.BeginPaint(m.HWnd, out paintstruct);

                Rectangle clip = NativeHelper.ToRectangle(paintstruct.rcPaint);

                // An empty update rectangle skips drawing. Otherwise the whole bar is composed on
                // an off-screen surface the size of the client area, clipped to the update
                // rectangle, and only that rectangle is copied to the window.
                if (clip.IsValid)
                {
                    Rectangle rect = NativeHelper.GetClientRect(m.HWnd);

                    GDISurface surface = _renderer.GetSurface(rect.Size);
                    surface.SelectClip(clip);
                    OnPaint(surface, rect, clip);
                    surface.BitBlt(hdc, clip);
                }

                NativeMethods.EndPaint(m.HWnd, ref paintstruct);

                // Design overlays are redrawn over the same rectangle after the bar has been
                // painted beneath them.
                if (DesignOverlay != null)
                    DesignOverlay.InvalidateOverlays(clip);
            }

            m.Result = System.IntPtr.Zero;
        }

        private void WmPrintClient(ref Message m)
        {
            IntPtr hDC = m.WParam;

            // A zero DC is ignored and nothing is drawn.
            if (hDC != System.IntPtr.Zero)
                WmPaint(hDC);

            m.Result = System.IntPtr.Zero;
        }

        /// <summary>
        /// Paints the full client rectangle with no clipping, for messages that supply their own
        /// DC.
        /// </summary>
        private void WmPaint(IntPtr hDC)
        {
            Rectangle rect = NativeHelper.GetClientRect(this.Handle);

            GDISurface surface = _renderer.GetSurface(rect.Size);
            OnPaint(surface, rect, rect);
            surface.BitBlt(hDC, rect);
        }

     /// <summary>
     /// Erase the background of the scroll bar.
     /// </summary>
     /// <param name="m"></param>
        private void WmEraseBkgrd(ref Message m)
        {
            // A non-zero result tells the system the background is erased, so no default fill
            // happens before WM_PAINT covers the whole client area.
            m.Result = new IntPtr(1);
        }

        private void SbmSetScrollInfo(ref Message m)
        {
            SCROLLINFO scrollInfo = (SCROLLINFO)Marshal.PtrToStructure(m.LParam, typeof(SCROLLINFO));

            // Starts from the layout's current values so that fields not named in fMask keep them.
            // Example: an fMask with only SIF_POS and nPos 40 moves the position and keeps the
            // range and page.
            int nMin = _VScrollLayout.Minimum;
            int nMax = _VScrollLayout.Maximum;
            int nPos = _VScrollLayout.Position;
            int nPage = _VScrollLayout.Page;

            if ((scrollInfo.fMask & (uint)SIF.SIF_POS) != 0)
            {
                nPos = scrollInfo.nPos;
            }

            if ((scrollInfo.fMask & (uint)SIF.SIF_PAGE) != 0)
            {
                nPage = scrollInfo.nPage;
            }

            if ((scrollInfo.fMask & (uint)SIF.SIF_RANGE) != 0)
            {
                nMin = scrollInfo.nMin;
                nMax = scrollInfo.nMax;
            }

            _VScrollLayout.SetScrollInfo(nMin, nMax, nPos, nPage);

            // While the thumb is being dragged it is not redrawn here, so a position set during
            // the drag does not move the drawn thumb away from the pointer.
            if (_dragPos.IsEmpty)
                RedrawScrollBar(ScrollBarHitCode.Thumb, ScrollBarStates.Normal);

            // The result is whatever position the layout holds after SetScrollInfo.
            m.Result = new IntPtr(_VScrollLayout.Position);
        }

        private void SbmGetScrollInfo(ref Message m)
        {
            SCROLLINFO scrollInfo = (SCROLLINFO)Marshal.PtrToStructure(m.LParam, typeof(SCROLLINFO));

            // Only the requested fields are filled; the track position is the live thumb position.
            if ((scrollInfo.fMask & (uint)SIF.SIF_TRACKPOS) != 0)
                scrollInfo.nTrackPos = _VScrollLayout.ThumbPosition;

            if ((scrollInfo.fMask & (uint)SIF.SIF_POS) != 0)
                scrollInfo.nPos = _VScrollLayout.Position;

            if ((scrollInfo.fMask & (uint)SIF.SIF_PAGE) != 0)
                scrollInfo.nPage = _VScrollLayout.Page;

            if ((scrollInfo.fMask & (uint)SIF.SIF_RANGE) != 0)
            {
                scrollInfo.nMin = _VScrollLayout.Minimum;
                scrollInfo.nMax = _VScrollLayout.Maximum;
            }

            Marshal.StructureToPtr(scrollInfo, m.LParam, false);

            // A non-zero result reports that the scroll info was filled.
            m.Result = new System.IntPtr(1);
        }

        private void WmTimer(ref Message m)
        {
            // Only the low 32 bits of wParam carry the timer ID.
            int timerID = NativeHelper.TOINT32(m.WParam);

            if (timerID == SCROLLBAR_TIMER_ID)
            {
                // The timer is not killed on button up; the first tick after release finds no left
                // button and stops it here.
                if ((_mouseButtons & MouseButtons.Left) == 0)
                {
                    NativeMethods.KillTimer(m.HWnd, new System.UIntPtr(SCROLLBAR_TIMER_ID));
                    return;
                }

                // Re-arming the same ID replaces the interval. The first tick therefore comes
                // after SCROLLBAR_MOUSE_DELAY and the rest every SCROLLBAR_MOUSE_REPEAT
                // milliseconds, each repeating the command for the pressed part.
                NativeMethods.SetTimer(m.HWnd, new System.UIntPtr(SCROLLBAR_TIMER_ID), SCROLLBAR_MOUSE_REPEAT, System.IntPtr.Zero);
                ExecScrollCommand(_hitCode, false);
            }
            else
                base.WndProc(ref m);
        }

        private void WmSize(ref Message m)
        {
            // The base handler runs first, then the layout is rebuilt for the new size.
            base.WndProc(ref m);

            // WM_SIZE packs the width in the low word and the height in the high word; MAKEPOINTS
            // unpacks both before the conversion to a Size.
            Size size = (Size)NativeHelper.MAKEPOINTS(m.LParam);

            _VScrollLayout.PerformLayout(new Rectangle(size));
        }

     /// <summary>
     /// Called after the scroll bar gets the request of the input focus.
     /// </summary>
     /// <param name="m"></param>
        private void WmSetFocus(ref Message m)
        {
            base.WndProc(ref m);

            _focused = true;
        }

     /// <summary>
     /// Called just before the scroll bar loses the request of the input focus.
     /// </summary>
     /// <param name="m"></param>
        private void WmKillFocus(ref Message m)
        {
            base.WndProc(ref m);

            _focused = false;
        }

        private void WmMouseMove(ref Message m)
        {
            Point pt = NativeHelper.MAKEPOINTS(m.LParam);

            ScrollBarHitCode hitCode = _VScrollLayout.HitTest(pt);

            // The first move after entering, or after a leave, makes the bar hot. If MK_LBUTTON in
            // wParam shows the left button is already down, the pressed state is taken over too.
            if (_mouseState == MouseState.None)
            {
                _mouseState = MouseState.Hot;

                if ((NativeHelper.TOINT32(m.WParam) & NativeMethods.MK_LBUTTON) != 0)
                {
                    _mouseState |= MouseState.Pressed;
                    _mouseButtons = MouseButtons.Left;
                }
            }

            if (!_mouseTrack)
            {
                // Requests a single WM_MOUSELEAVE so the hot part can be reset when the pointer
                // leaves.
                TrackMouseEvent(NativeMethods.TME_LEAVE);
                _mouseTrack = true;
            }

            if (_mouseButtons == MouseButtons.None)
            {
                // Hover tracking repaints only when the part changes: the old part goes back to
                // Normal and the new one is drawn Hot.
                if (hitCode != _hitCode)
                {
                    if (_hitCode != ScrollBarHitCode.NoWhere)
                        RedrawScrollBar(_hitCode, ScrollBarStates.Normal);

                    _hitCode = hitCode;
                    RedrawScrollBar(_hitCode, ScrollBarStates.Hot);
                }
            }
            else
            {
                if ((!_dragPos.IsEmpty) && (_mouseButtons == MouseButtons.Left))
                {
                    // The new thumb top-left is the pointer minus the grab offset. Example: grab
                    // offset (0, 7) and pointer (3, 60) ask for the thumb at (3, 53).
                    _VScrollLayout.ScrollThumb(pt - (Size)_dragPos);

                    RedrawScrollBar(ScrollBarHitCode.Thumb, ScrollBarStates.Pressed);

                    int thumbPos = _VScrollLayout.ThumbPosition;

                    // SB_THUMBTRACK is sent only when the thumb's scroll position changes, not on
                    // every pixel of movement.
                    if (thumbPos != _thumbPos)
                    {
                        _thumbPos = thumbPos;
                        ExecScrollCommand(ScrollBarHitCode.Thumb, false);
                    }
                }
                else
                {
                    // Holding the button outside every part stops auto-repeat, and moving back in
                    // does not restart it.
                    if ((hitCode == ScrollBarHitCode.NoWhere) && (_mouseButtons == MouseButtons.Left))
                        NativeMethods.KillTimer(m.HWnd, new System.UIntPtr(SCROLLBAR_TIMER_ID));
                }
            }
        }

        private void WmLButtonDown(ref Message m)
        {
            Point pt = NativeHelper.MAKEPOINTS(m.LParam);

            // _hitCode is still the part from the last mouse move; the click point is used only
            // for the drag offset.
            _mouseState |= MouseState.Pressed;
            _mouseButtons = MouseButtons.Left;

            // Capture keeps moves and the button-up coming to this window while the pointer is
            // outside it, which both dragging and auto-repeat rely on.
            NativeMethods.SetCapture(m.HWnd);

            if (_hitCode != ScrollBarHitCode.Thumb)
            {
                RedrawScrollBar(_hitCode, ScrollBarStates.Pressed);
                // One command is sent at once; the timer then waits SCROLLBAR_MOUSE_DELAY before
                // repeating it.
                ExecScrollCommand(_hitCode, false);

                NativeMethods.SetTimer(m.HWnd, new System.UIntPtr(SCROLLBAR_TIMER_ID), SCROLLBAR_MOUSE_DELAY, System.IntPtr.Zero);
            }
            else
            {
                // The offset is taken from the thumb's top-left corner.
                _dragPos = pt - (Size)_VScrollLayout.Thumb.Location; 
                // With _dragPos now set, this sends SB_THUMBTRACK at the current thumb position.
                ExecScrollCommand(_hitCode, false);
            }
        }

        private void WmLButtonUp(ref Message m)
        {
            _mouseState &= ~MouseState.Pressed;
            _mouseButtons = MouseButtons.None;

            NativeMethods.ReleaseCapture();

            if (!_dragPos.IsEmpty)
            {
                // _dragPos is cleared first so that the Thumb command below sends SB_THUMBPOSITION
                // with the final position rather than another SB_THUMBTRACK.
                _dragPos = Point.Empty;

                if (_hitCode == ScrollBarHitCode.Thumb) 
                    ExecScrollCommand(_hitCode, false);
            }
            // SB_ENDSCROLL follows every release, including clicks on arrows and track halves.
            ExecScrollCommand(_hitCode, true);

            RedrawScrollBar(_hitCode, ScrollBarStates.Hot);
        }

        private void WmMouseLeave(ref Message m)
        {
            base.WndProc(ref m);

            // Leaving resets the hover and press state, repaints the last part as Normal and then
            // forgets it, so the next move starts again from MouseState.None.
            _mouseState = MouseState.None;
            _mouseTrack = false;

            RedrawScrollBar(_hitCode, ScrollBarStates.Normal);
            _hitCode = ScrollBarHitCode.NoWhere;
        }

        #region Properties

     /// <summary>
     /// Specifies the current painter and drawer for this scrollbar.
     /// </summary>
        public override object Renderer
        {
            get { return _renderer; }
            set 
            { 
                // The value must implement IVScrollBarRenderer, or the cast throws. The arrow
                // height is copied into the layout right away, so the layout uses the new
                // renderer's arrows.
                _renderer = (IVScrollBarRenderer)value;
                _VScrollLayout.ArrowSize = _renderer.ScrollArrowHeight;

                base.Renderer = value; 
            }
        }

        #endregion
  
     /// <summary>
     /// Releases the unmanaged resources used by the scrollbar
     /// and optionally releases the managed resources.
     /// </summary>
     /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only drops references. The IsDisposed check keeps a second call from repeating this
            // before base.Dispose runs.
            if ((disposing) && (!IsDisposed))
            {
                _renderer = null;
                _VScrollLayout = null;
                _control = null;
            }

            base.Dispose(disposing);
        }

        private void OnPaint(GDISurface surface, Rectangle client, Rectangle clip)
        {
            // A full paint uses only Normal or Disabled. Hot and pressed looks come only from
            // RedrawScrollBar, so any full repaint shows every part in its base state.
            ScrollBarStates state = ScrollBarStates.Normal;

            if (!_control.Enabled)
                state = ScrollBarStates.Disabled;

            _renderer.DrawScrollBar(surface, _VScrollLayout.UpLeftArrow, ScrollBarPart.UpLeftArrow, state);
            _renderer.DrawScrollBar(surface, _VScrollLayout.DownRightArrow, ScrollBarPart.DownRightArrow, state);
            _renderer.DrawScrollBar(surface, _VScrollLayout.UpLeftTrack, ScrollBarPart.UpLeftTrack, state);
            _renderer.DrawScrollBar(surface, _VScrollLayout.DownRightTrack, ScrollBarPart.DownRightTrack, state);
            _renderer.DrawScrollBar(surface, _VScrollLayout.Thumb, ScrollBarPart.Thumb, state);

            // The focus rectangle is drawn over the thumb, and only when the thumb has a size.
            if (_focused)
            {
                if (_VScrollLayout.Thumb.IsEmpty == false)
                    _renderer.DrawFocusRectangle(surface, _VScrollLayout.Thumb);
            }
        }

     /// <summary>
     /// Is called after the control has been initialized.
     /// </summary>
     /// <param name="handle"></param>
        protected override void InitializeControl(IntPtr handle)
        {
            base.InitializeControl(handle);


            // The renderer must already be set at this point. The layout is seeded from the
            // WinForms control, using LargeChange as the page size, and laid out over its client
            // rectangle before the first paint.
            _VScrollLayout.ArrowSize = _renderer.ScrollArrowHeight;
            _VScrollLayout.SetScrollInfo(_control.Minimum, _control.Maximum, _control.Value, _control.LargeChange);
            _VScrollLayout.PerformLayout((Rectangle)_control.ClientRectangle);

            _focused = _control.Focused;

            Invalidate();
        }

     /// <summary>
     /// Is called just before the owner control is restored to its original state.
     /// </summary>
     /// <param name="handle"></param>
        protected override void RestoreControl(IntPtr handle)
        {
            base.RestoreControl(handle);

            // Invalidating makes the bar repaint once the owner control is restored.
            Invalidate();
        }

        /// <summary>
        /// Redraws one part immediately through a window DC, outside WM_PAINT, and copies only that
        /// part's rectangle from the shared surface. A hit code that matches no case draws nothing
        /// and copies an empty rectangle.
        /// </summary>
        private void RedrawScrollBar(ScrollBarHitCode hitCode, ScrollBarStates state)
        {
            // Redraw only invalidated controll area
            IntPtr hDC = NativeMethods.GetDC(_control.Handle);

            GDISurface surface = _renderer.GetSurface(_control.ClientRectangle.Size);

            Rectangle rc = Rectangle.Empty;

            switch (hitCode)
            {
                case ScrollBarHitCode.UpLeftArrow:
                {
                    rc = _VScrollLayout.UpLeftArrow;
                    _renderer.DrawScrollBar(surface, rc, ScrollBarPart.UpLeftArrow, state);

                    break;
                }

                case ScrollBarHitCode.DownRightArrow:
                {
                    rc = _VScrollLayout.DownRightArrow;
                    _renderer.DrawScrollBar(surface, rc, ScrollBarPart.DownRightArrow, state);

                    break;
                }

                case ScrollBarHitCode.Thumb:
                {
                    // The thumb moves along the track, so both track halves are repainted Normal
                    // beneath it and the whole track is copied, which also clears the thumb's old
                    // place.
                    rc = _VScrollLayout.Track;

                    _renderer.DrawScrollBar(surface, _VScrollLayout.UpLeftTrack, ScrollBarPart.UpLeftTrack, ScrollBarStates.Normal);
                    _renderer.DrawScrollBar(surface, _VScrollLayout.DownRightTrack, ScrollBarPart.DownRightTrack, ScrollBarStates.Normal);
                    _renderer.DrawScrollBar(surface, _VScrollLayout.Thumb, ScrollBarPart.Thumb, state);

                    break;
                }

                case ScrollBarHitCode.UpLeftTrack:
                case ScrollBarHitCode.DownRightTrack:
                {
                    // Hovering or pressing a track half gives both halves the state, with the
                    // thumb redrawn Normal on top.
                    rc = _VScrollLayout.Track;

                    _renderer.DrawScrollBar(surface, _VScrollLayout.UpLeftTrack, ScrollBarPart.UpLeftTrack, state);
                    _renderer.DrawScrollBar(surface, _VScrollLayout.DownRightTrack, ScrollBarPart.DownRightTrack, state);
                    _renderer.DrawScrollBar(surface, _VScrollLayout.Thumb, ScrollBarPart.Thumb, ScrollBarStates.Normal);

                    break;
                }
            }

            surface.BitBlt(hDC, rc);
            NativeMethods.ReleaseDC(_control.Handle, hDC);
        }

        private void ExecScrollCommand(ScrollBarHitCode hitCode, bool endScroll)
        {
            // Commands go to the parent as WM_VSCROLL with the bar's handle in lParam, so the bar
            // must have a parent whenever a command is sent.
            if (endScroll)
                NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_VSCROLL, NativeMethods.SB_ENDSCROLL, _control.Handle);
            else
            {
                switch (hitCode)
                {
                    case ScrollBarHitCode.UpLeftArrow: { NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_VSCROLL, NativeMethods.SB_LINEUP, _control.Handle); break; }
                    case ScrollBarHitCode.DownRightArrow: { NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_VSCROLL, NativeMethods.SB_LINEDOWN, _control.Handle); break; }
                    case ScrollBarHitCode.UpLeftTrack: { NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_VSCROLL, NativeMethods.SB_PAGEUP, _control.Handle); break; }
                    case ScrollBarHitCode.DownRightTrack: { NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_VSCROLL, NativeMethods.SB_PAGEDOWN, _control.Handle); break; }

                    case ScrollBarHitCode.Thumb:
                    {
                        // The thumb position goes in the high word of wParam. For position 37, a
                        // drag sends SB_THUMBTRACK + (37 << 16); otherwise SB_THUMBPOSITION is
                        // sent with the same high word.
                        if (!_dragPos.IsEmpty)
                            NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_VSCROLL, NativeMethods.SB_THUMBTRACK + (_VScrollLayout.ThumbPosition << 16), _control.Handle);
                        else
                            NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_VSCROLL, NativeMethods.SB_THUMBPOSITION + (_VScrollLayout.ThumbPosition << 16), _control.Handle);

                        break;
                    }
                }
            }
        }
    }
}
