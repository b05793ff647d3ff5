/*
 * Draws a horizontal scroll bar through a renderer and handles its input, instead of the native
 * control. WndProc routes paint, size, focus, timer, mouse and scroll-info messages to handlers.
 * HScrollBarLayout holds the range, position and part rectangles that painting and hit testing
 * read. The mouse handlers keep the hovered part in _hitCode, redraw only the affected parts, and
 * notify the parent with WM_HSCROLL through ExecScrollCommand. A timer repeats arrow and track
 * clicks while the left button is held, and a thumb drag follows the press offset kept in
 * _dragPos.
 */
using System;
using System.Drawing;

using System.Windows.Forms;
using System.Runtime.InteropServices;

using TelsaNex.VisualStyles;
using TelsaNex.Drawing;

using TelsaNex.UI.Interop;

namespace TelsaNex.UI {

	/// <summary>
	/// Customized <see cref="IExtenderControl"/> implementation that supports the horizontal scroll bar control.
	/// </summary>
	/// <filterpriority>2</filterpriority>
	internal sealed class HScrollBarExtender : WinFormsExtenderControl, IExtenderControl  {

		/// <summary>
		/// Timer id and intervals in milliseconds: the first repeat comes after 0x118 (280 ms),
		/// then one every 0x5A (90 ms) while the left button stays down.
		/// </summary>
		private const int SCROLLBAR_TIMER_ID = 0x19A7;
		private const int SCROLLBAR_MOUSE_DELAY = 0x118;
		private const int SCROLLBAR_MOUSE_REPEAT = 0x5A;
		private const int MAXIMUM_HITCODES = 6;

        private HScrollBar _control;

        private IHScrollBarRenderer _renderer;
        private HScrollBarLayout _HScrollLayout;
		/// <summary>
		/// Part under the mouse, or the part being pressed. It is NoWhere after the mouse leaves.
		/// </summary>
		private ScrollBarHitCode _hitCode;
		private MouseButtons _mouseButtons;
		private MouseState _mouseState;
		/// <summary>
		/// Offset of the press point from the thumb's location. It is empty when no thumb drag is
		/// in progress, and the other handlers test that to detect a drag.
		/// </summary>
		private PointX _dragPos;
		/// <summary>
		/// Last thumb position sent while dragging, so a mouse move that leaves the thumb in place
		/// sends no notification.
		/// </summary>
		private int _thumbPos;
		private bool _focused;
		/// <summary>
		/// Set once TrackMouseEvent has asked for WM_MOUSELEAVE and cleared when that message
		/// arrives, so the request is made once per hover.
		/// </summary>
		private bool _mouseTrack;

		public HScrollBarExtender(HScrollBar control)
            : base(control) {
            this._control = control;
			this._thumbPos = -1;
			this._HScrollLayout = new HScrollBarLayout();
		}

		protected override void WndProc(ref Message m) {
			// In design mode, focus and left-button messages go to the base and return, skipping
			// the custom handlers; every other message continues to the switch below.
			if(DesignMode) {
				switch(m.Msg) {
					case NativeMethods.WM_SETFOCUS:
					case NativeMethods.WM_KILLFOCUS:
					case NativeMethods.WM_MOUSEMOVE:
					case NativeMethods.WM_LBUTTONDOWN:
					case NativeMethods.WM_LBUTTONUP:
					case NativeMethods.WM_LBUTTONDBLCLK:
						base.WndProc(ref m);
						return;
				}
			}
			switch(m.Msg) {
				case NativeMethods.WM_PAINT: {
					this.WmPaint(ref m);
					break;
				}
				case NativeMethods.WM_PRINTCLIENT: {
					this.WmPrintClient(ref m);
					break;
				}
				case NativeMethods.WM_SIZE: {
					this.WmSize(ref m);
					break;
				}
				case NativeMethods.WM_SETFOCUS: {
					this.WmSetFocus(ref m);
					break;
				}
				case NativeMethods.WM_KILLFOCUS: {
					this.WmKillFocus(ref m);
					break;
				}
				case NativeMethods.WM_ERASEBKGND: {
					this.WmEraseBkgrd(ref m);
					break;
				}
				case NativeMethods.WM_TIMER: {
					this.WmTimer(ref m);
					break;
				}
				case NativeMethods.SBM_SETSCROLLINFO: {
					this.SbmSetScrollInfo(ref m);
					break;
				}
				case NativeMethods.SBM_GETSCROLLINFO: {
					this.SbmGetScrollInfo(ref m);
					break;
				}
				case NativeMethods.WM_MOUSEMOVE: {
					this.WmMouseMove(ref m);
					break;
				}
				case NativeMethods.WM_MOUSELEAVE: {
					this.WmMouseLeave(ref m);
					break;
				}
				case NativeMethods.WM_LBUTTONUP: {
					this.WmLButtonUp(ref m);
					break;
				}
				case NativeMethods.WM_LBUTTONDOWN:
				case NativeMethods.WM_LBUTTONDBLCLK: {
					this.WmLButtonDown(ref m);
					break;
				}
				default: {
					base.WndProc(ref m);
					break;
				}
			}
		}

		/// <summary>
		/// A non-zero WParam is a DC supplied by the caller, and the whole client area is painted
		/// into it. Otherwise BeginPaint supplies the update region. The renderer's off-screen
		/// surface is clipped to that region, drawn and copied to the screen, and design overlays
		/// are invalidated for the same region.
		/// </summary>
		private void WmPaint(ref Message m) {
			if(m.WParam != IntPtr.Zero) {
				this.WmPaint(m.WParam);
			} else {
				if(this.CustomPaint) {
					// The default paint goes to a window DC, so BeginPaint still gets the update region for the skin.
					Message paint = Message.Create(m.HWnd, m.Msg, NativeMethods.GetDC(m.HWnd), IntPtr.Zero);
					this.DefWndProc(ref paint);
					NativeMethods.ReleaseDC(m.HWnd, paint.WParam);
				}
				NativeMethods.PAINTSTRUCT ps;
				IntPtr hDC = NativeMethods.BeginPaint(m.HWnd, out ps);
				RectangleX clip = NativeHelper.ToRectangle(ps.rcPaint);
				if(clip.IsValid) {
					RectangleX client = NativeHelper.GetClientRect(m.HWnd);
					var surface = _renderer.GetSurface(client.Size);
					surface.SelectClip(clip);
					this.OnPaint(surface, client, clip);
					surface.BitBlt(hDC, clip);
				}
				NativeMethods.EndPaint(m.HWnd, ref ps);
				if(this.DesignOverlay != null)
					this.DesignOverlay.InvalidateOverlays(clip);
			}
			m.Result = IntPtr.Zero;
		}

		private void WmPrintClient(ref Message m) {
			IntPtr hDC = m.WParam;
			if(hDC != IntPtr.Zero) {
				this.WmPaint(hDC);
			}
			m.Result = IntPtr.Zero;
		}

		private void WmPaint(IntPtr hDC) {
			RectangleX client = NativeHelper.GetClientRect(this.Handle);
			var surface = _renderer.GetSurface(client.Size);
			this.OnPaint(surface, client, client);
			surface.BitBlt(hDC, client);
		}

		/// <summary>
		/// Returns nonzero so no default erase takes place; WM_PAINT fills the area from the
		/// off-screen surface.
		/// </summary>
		private void WmEraseBkgrd(ref Message m) {
			m.Result = new IntPtr(1);
		}

		/// <summary>
		/// Applies only the fields flagged in fMask and keeps the layout's current values for the
		/// rest. For example, fMask = SIF_POS with nPos = 40 keeps min, max and page and asks for
		/// position 40. The thumb is redrawn unless a drag is in progress. The result is the
		/// position the layout holds after SetScrollInfo.
		/// </summary>
		private void SbmSetScrollInfo(ref Message m) {

			SCROLLINFO scrollInfo = (SCROLLINFO)Marshal.PtrToStructure(m.LParam, typeof(SCROLLINFO));

			int min = _HScrollLayout.Minimum;
			int max = _HScrollLayout.Maximum;
			int pos = _HScrollLayout.Position;
			int page = _HScrollLayout.Page;

			if((scrollInfo.fMask & NativeMethods.SIF_POS) != 0) {
				pos = scrollInfo.nPos;
			}
			if((scrollInfo.fMask & NativeMethods.SIF_PAGE) != 0) {
				page = scrollInfo.nPage;
			}
			if((scrollInfo.fMask & NativeMethods.SIF_RANGE) != 0) {
				min = scrollInfo.nMin;
				max = scrollInfo.nMax;
			}
			_HScrollLayout.SetScrollInfo(min, max, pos, page);
			if(_dragPos.IsEmpty) {
				this.RedrawScrollBar(ScrollBarHitCode.Thumb, ScrollBarStates.Normal);
			}
			m.Result = new IntPtr(_HScrollLayout.Position);
		}

		/// <summary>
		/// Fills in only the fields requested in fMask and writes the structure back to the
		/// caller's memory. SIF_TRACKPOS reports the layout's current thumb position.
		/// </summary>
		private void SbmGetScrollInfo(ref Message m) {
			SCROLLINFO scrollInfo = (SCROLLINFO)Marshal.PtrToStructure(m.LParam, typeof(SCROLLINFO));
			if((scrollInfo.fMask & NativeMethods.SIF_TRACKPOS) != 0) {
				scrollInfo.nTrackPos = _HScrollLayout.ThumbPosition;
			}
			if((scrollInfo.fMask & NativeMethods.SIF_POS) != 0) {
				scrollInfo.nPos = _HScrollLayout.Position;
			}
			if((scrollInfo.fMask & NativeMethods.SIF_PAGE) != 0) {
				scrollInfo.nPage = _HScrollLayout.Page;
			}
			if((scrollInfo.fMask & NativeMethods.SIF_RANGE) != 0) {
				scrollInfo.nMin = _HScrollLayout.Minimum;
				scrollInfo.nMax = _HScrollLayout.Maximum;
			}
			Marshal.StructureToPtr(scrollInfo, m.LParam, false);
			m.Result = new IntPtr(1);
		}

		/// <summary>
		/// While the left button is still down, the timer is reset to the faster repeat interval
		/// and the held part's scroll command is sent again. Once the button is up, the timer is
		/// killed. Other timer ids go to the base.
		/// </summary>
		private void WmTimer(ref Message m) {
			int timerId = NativeHelper.TOINT32(m.WParam);
			if(timerId == SCROLLBAR_TIMER_ID) {
				if((_mouseButtons & MouseButtons.Left) == 0) {
					NativeMethods.KillTimer(m.HWnd, new UIntPtr(SCROLLBAR_TIMER_ID));
				} else {
					NativeMethods.SetTimer(m.HWnd, new UIntPtr(SCROLLBAR_TIMER_ID), SCROLLBAR_MOUSE_REPEAT, IntPtr.Zero);
					this.ExecScrollCommand(_hitCode, false);
				}
			} else
				base.WndProc(ref m);
		}

		/// <summary>
		/// The base handles the message first; the new client size from LParam then lays out the
		/// parts again.
		/// </summary>
		private void WmSize(ref Message m) {
			base.WndProc(ref m);
			Size size = (Size)NativeHelper.MAKEPOINTS(m.LParam);
			_HScrollLayout.PerformLayout(new RectangleX(size));
		}

		/// <summary>
		/// _focused decides whether OnPaint draws the focus rectangle. Invalidate only queues a
		/// repaint, so setting the flag after it still takes effect.
		/// </summary>
		private void WmSetFocus(ref Message m) {
			base.WndProc(ref m);
			Invalidate();
			_focused = true;
		}

		private void WmKillFocus(ref Message m) {
			base.WndProc(ref m);
			_focused = false;
			Invalidate();
		}

		/// <summary>
		/// On first entry the mouse is marked hot, and also pressed if the left button is already
		/// down. With no button held, moving to another part redraws the old part as normal and the
		/// new one as hot. During a thumb drag a track notification is sent only when the thumb
		/// position actually changes. With the button held over no part, the repeat timer is
		/// stopped.
		/// </summary>
		private void WmMouseMove(ref Message m) {
			PointX mousePos = NativeHelper.MAKEPOINTS(m.LParam);
			ScrollBarHitCode hitCode = _HScrollLayout.HitTest(mousePos);
			if(_mouseState == MouseState.None) {
				_mouseState = MouseState.Hot;
				if((NativeHelper.TOINT32(m.WParam) & NativeMethods.MK_LBUTTON) != 0) {
					_mouseState |= MouseState.Pressed;
					_mouseButtons = MouseButtons.Left;
				}
			}
			if(!_mouseTrack) {
				this.TrackMouseEvent(NativeMethods.TME_LEAVE);
				_mouseTrack = true;
			}
			if(_mouseButtons == MouseButtons.None) {
				if(hitCode != _hitCode) {
					if(_hitCode != ScrollBarHitCode.NoWhere) {
						this.RedrawScrollBar(_hitCode, ScrollBarStates.Normal);
					}
					_hitCode = hitCode;
					this.RedrawScrollBar(_hitCode, ScrollBarStates.Hot);
				}
			} else if(!_dragPos.IsEmpty && (_mouseButtons == MouseButtons.Left)) {
				// The thumb goes to the mouse point minus the press offset. For example, a press
				// at x=50 on a thumb at x=40 gives an offset of 10, so moving to x=70 places the
				// thumb at x=60.
				_HScrollLayout.ScrollThumb(mousePos - ((Size)_dragPos));
				this.RedrawScrollBar(ScrollBarHitCode.Thumb, ScrollBarStates.Pressed);
				int thumbPos = _HScrollLayout.ThumbPosition;
				if(thumbPos != _thumbPos) {
					_thumbPos = thumbPos;
					this.ExecScrollCommand(ScrollBarHitCode.Thumb, false);
				}
			} else if(hitCode == ScrollBarHitCode.NoWhere && (_mouseButtons == MouseButtons.Left)) {
				NativeMethods.KillTimer(m.HWnd, new UIntPtr(SCROLLBAR_TIMER_ID));
			}
		}

		/// <summary>
		/// Captures the mouse so the button-up arrives even outside the control. The part comes
		/// from _hitCode, which the last mouse move set, not from this message's point. An arrow or
		/// track press is drawn pressed, sends one command at once and starts the timer with the
		/// longer first delay.
		/// </summary>
		private void WmLButtonDown(ref Message m) {
			PointX mousePos = NativeHelper.MAKEPOINTS(m.LParam);
			_mouseState |= MouseState.Pressed;
			_mouseButtons = MouseButtons.Left;
			NativeMethods.SetCapture(m.HWnd);
			if(_hitCode != ScrollBarHitCode.Thumb) {
				this.RedrawScrollBar(_hitCode, ScrollBarStates.Pressed);
				this.ExecScrollCommand(_hitCode, false);
				NativeMethods.SetTimer(m.HWnd, new UIntPtr(SCROLLBAR_TIMER_ID), SCROLLBAR_MOUSE_DELAY, IntPtr.Zero);
			} else {
				// Offset of the press point inside the thumb, used while dragging.
				_dragPos = mousePos - ((Size)_HScrollLayout.Thumb.Location);
				// _dragPos is already set, so this sends SB_THUMBTRACK rather than
				// SB_THUMBPOSITION.
				this.ExecScrollCommand(_hitCode, false);
			}
		}

		private void WmLButtonUp(ref Message m) {
			_mouseState &= ~MouseState.Pressed;
			_mouseButtons = MouseButtons.None;
			NativeMethods.ReleaseCapture();
			// _dragPos is cleared before the thumb command, so that command goes out as
			// SB_THUMBPOSITION with the final position. SB_ENDSCROLL is then always sent.
			if(!_dragPos.IsEmpty) {
				_dragPos = PointX.Empty;
				if(_hitCode == ScrollBarHitCode.Thumb) {
					this.ExecScrollCommand(_hitCode, false);
				}
			}
			this.ExecScrollCommand(_hitCode, true);
			this.RedrawScrollBar(_hitCode, ScrollBarStates.Hot);
		}

		/// <summary>
		/// The part is drawn as normal before _hitCode is reset, because RedrawScrollBar needs the
		/// old part. Clearing _mouseTrack lets the next mouse move ask for WM_MOUSELEAVE again.
		/// </summary>
		private void WmMouseLeave(ref Message m) {
			base.WndProc(ref m);
			_mouseState = MouseState.None;
			_mouseTrack = false;
			this.RedrawScrollBar(_hitCode, ScrollBarStates.Normal);
			_hitCode = ScrollBarHitCode.NoWhere;
		}

        public override object Renderer {
            get {
                return _renderer;
            }
            set {
                _renderer = (IHScrollBarRenderer)value;
                base.Renderer = value;
                // Setting a renderer also copies its arrow width into the layout; a renderer of
                // another type throws at the cast.
                _HScrollLayout.ArrowSize = _renderer.ScrollArrowWidth;
            }
        }

        protected override void Dispose(bool disposing) {
            if((disposing && !this.IsDisposed)) {
                _renderer = null;
                _control = null;
                _HScrollLayout = null;
			}
            base.Dispose(disposing);
        }

        /// <summary>
        /// All five parts are drawn in one state, Disabled when the control is disabled. The focus
        /// rectangle is drawn over the thumb only when the control is focused and the thumb is not
        /// empty.
        /// </summary>
        private void OnPaint(GDISurface surface, RectangleX client, RectangleX clip) {
            ScrollBarStates state = ScrollBarStates.Normal;
            if(!_control.Enabled) {
                state = ScrollBarStates.Disabled;
            }
			_renderer.DrawScrollBar(surface, _HScrollLayout.UpLeftArrow, ScrollBarPart.UpLeftArrow, state);
			_renderer.DrawScrollBar(surface, _HScrollLayout.DownRightArrow, ScrollBarPart.DownRightArrow, state);
			_renderer.DrawScrollBar(surface, _HScrollLayout.UpLeftTrack, ScrollBarPart.UpLeftTrack, state);
			_renderer.DrawScrollBar(surface, _HScrollLayout.DownRightTrack, ScrollBarPart.DownRightTrack, state);
			_renderer.DrawScrollBar(surface, _HScrollLayout.Thumb, ScrollBarPart.Thumb, state);

            if(_focused) {
                if(!_HScrollLayout.Thumb.IsEmpty) {
                    _renderer.DrawFocusRectangle(surface, _HScrollLayout.Thumb);
                }
            }
        }

        /// <summary>
        /// Copies the control's range, value and LargeChange (as the page) into the layout and lays
        /// it out for the current client area. It reads the renderer's arrow width, so Renderer has
        /// to be set first.
        /// </summary>
        protected override void InitializeControl(IntPtr handle) {
            base.InitializeControl(handle);
            _HScrollLayout.ArrowSize = _renderer.ScrollArrowWidth;
            _HScrollLayout.SetScrollInfo(_control.Minimum, _control.Maximum, _control.Value, _control.LargeChange);
			_HScrollLayout.PerformLayout((RectangleX)_control.ClientRectangle);
            _focused = _control.Focused;
            this.Invalidate();
        }

        protected override void RestoreControl(IntPtr handle) {
            base.RestoreControl(handle);
            this.Invalidate();
        }

		/// <summary>
		/// Draws only the parts that the hit code affects onto the renderer's surface, then copies
		/// their bounding area to a window DC. For the thumb, both tracks are drawn normal and the
		/// thumb in the given state. For a track part, both tracks take the state and the thumb is
		/// drawn normal. Any other code draws nothing and copies an empty rectangle.
		/// </summary>
		private void RedrawScrollBar(ScrollBarHitCode hitCode, ScrollBarStates state) {
			IntPtr hDC = NativeMethods.GetDC(_control.Handle);
			var surface = _renderer.GetSurface(_control.ClientRectangle.Size);
			RectangleX rect = RectangleX.Empty;
			switch(hitCode) {
				case ScrollBarHitCode.UpLeftArrow: {
					rect = _HScrollLayout.UpLeftArrow;
					_renderer.DrawScrollBar(surface, rect, ScrollBarPart.UpLeftArrow, state);
					break;
				}
				case ScrollBarHitCode.DownRightArrow: {
					rect = _HScrollLayout.DownRightArrow;
					_renderer.DrawScrollBar(surface, rect, ScrollBarPart.DownRightArrow, state);
					break;
				}
				case ScrollBarHitCode.Thumb: {
					rect = _HScrollLayout.Track;
					_renderer.DrawScrollBar(surface, _HScrollLayout.UpLeftTrack, ScrollBarPart.UpLeftTrack, ScrollBarStates.Normal);
					_renderer.DrawScrollBar(surface, _HScrollLayout.DownRightTrack, ScrollBarPart.DownRightTrack, ScrollBarStates.Normal);
					_renderer.DrawScrollBar(surface, _HScrollLayout.Thumb, ScrollBarPart.Thumb, state);
					break;
				}
				case ScrollBarHitCode.UpLeftTrack:
				case ScrollBarHitCode.DownRightTrack: {
					rect = _HScrollLayout.Track;
					_renderer.DrawScrollBar(surface, _HScrollLayout.UpLeftTrack, ScrollBarPart.UpLeftTrack, state);
					_renderer.DrawScrollBar(surface, _HScrollLayout.DownRightTrack, ScrollBarPart.DownRightTrack, state);
					_renderer.DrawScrollBar(surface, _HScrollLayout.Thumb, ScrollBarPart.Thumb, ScrollBarStates.Normal);
					break;
				}
			}
			surface.BitBlt(hDC, rect);
			NativeMethods.ReleaseDC(_control.Handle, hDC);
		}

		/// <summary>
		/// Sends WM_HSCROLL to the parent, with this scroll bar's handle as LParam. Arrows send
		/// line commands and track parts send page commands. For the thumb, the position goes in
		/// the high word of WParam: ThumbPosition 25 gives 25 * 0x10000 plus the command code.
		/// </summary>
		private void ExecScrollCommand(ScrollBarHitCode hitCode, bool endScroll) {
			if(endScroll) {
				NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_HSCROLL, 
					NativeMethods.SB_ENDSCROLL, _control.Handle);
				return;
			}
			switch(hitCode) {
				case ScrollBarHitCode.UpLeftArrow: {
					NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_HSCROLL, 
						NativeMethods.SB_LINELEFT, _control.Handle);
					break;
				}
				case ScrollBarHitCode.DownRightArrow: {
					NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_HSCROLL, 
						NativeMethods.SB_LINERIGHT, _control.Handle);
					break;
				}
				case ScrollBarHitCode.UpLeftTrack: {
					NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_HSCROLL,
						NativeMethods.SB_PAGELEFT, _control.Handle);
					break;
				}
				case ScrollBarHitCode.DownRightTrack: {
					NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_HSCROLL,
						NativeMethods.SB_PAGERIGHT, _control.Handle);
					break;
				}
				case ScrollBarHitCode.Thumb: {
					if(!_dragPos.IsEmpty)
						NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_HSCROLL,
							NativeMethods.SB_THUMBTRACK + (_HScrollLayout.ThumbPosition * 0x10000),
							_control.Handle);
					else
						NativeMethods.SendMessageW(_control.Parent.Handle, NativeMethods.WM_HSCROLL,
							NativeMethods.SB_THUMBPOSITION + (_HScrollLayout.ThumbPosition * 0x10000),
							_control.Handle);
					break;
				}
			}
		}
	}
}
