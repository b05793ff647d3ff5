/*
 * Checks the TelsaNex scroll-bar layouts by their geometry and hit tests, then each extender by
 * passing messages straight to its non-public WndProc through Send and reading the returned
 * result. A TestRenderer records every draw call as a string, and Take empties that record, so
 * each assertion sees only the calls made since the previous Take. Scroll information travels
 * through ScrollInfo, which marshals a SCROLLINFO into unmanaged memory for SBM_GETSCROLLINFO and
 * SBM_SETSCROLLINFO and reads it back. An extender takes a handle only once its control's handle
 * exists and a renderer is set, and gives it up on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaNex.Drawing;
using TelsaNex.UI;
using TelsaNex.UI.Interop;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>
	/// TelsaNex scroll-bar layouts and hit tests, and each extender's handling of its messages, sent to its WndProc
	/// (Mono delivers few of them, and the stand-in user32 none). The windows need an X display (test.sh: Xvfb).
	/// </summary>
	public class TelsaNexExtenderTests
	{
		/// <summary>
		/// The Win32 mask combining SIF_RANGE, SIF_PAGE, SIF_POS and SIF_TRACKPOS, so one message
		/// sets or reports every field.
		/// </summary>
		private const int SIF_ALL = 0x17;

		[Fact]
		public void VerticalLayoutPlacesPartsAndHitTests()
		{
			VScrollBarLayout layout = new VScrollBarLayout();
			layout.ArrowSize = 17;
			// RectangleX takes left, top, right and bottom, as its printed form
			// {Left,Top,Right,Bottom} shows; the 150-pixel bar leaves a 116-pixel track between
			// two 17-pixel arrows.
			layout.PerformLayout(new RectangleX(0, 0, 17, 150));
			layout.SetScrollInfo(0, 100, 0, 20);
			Assert.Equal(new RectangleX(0, 0, 17, 17), layout.UpLeftArrow);
			Assert.Equal(new RectangleX(0, 133, 17, 150), layout.DownRightArrow);
			Assert.Equal(new RectangleX(0, 17, 17, 133), layout.Track);
			// Range 0..100 holds 101 units and the page is 20, so the thumb gets 116 * 20 / 101 =
			// 22.97, truncated to 22 pixels: 17..39.
			Assert.Equal(new RectangleX(0, 17, 17, 39), layout.Thumb);
			Assert.Equal(ScrollBarHitCode.UpLeftArrow, layout.HitTest(new PointX(5, 5)));
			Assert.Equal(ScrollBarHitCode.Thumb, layout.HitTest(new PointX(5, 20)));
			Assert.Equal(ScrollBarHitCode.DownRightTrack, layout.HitTest(new PointX(5, 100)));
			Assert.Equal(ScrollBarHitCode.DownRightArrow, layout.HitTest(new PointX(5, 145)));
			Assert.Equal(ScrollBarHitCode.NoWhere, layout.HitTest(new PointX(20, 5)));

			layout.SetScrollInfo(0, 100, 500, 20);
			// Position is clamped to max - page + 1 = 81, the last position that still shows a
			// full page.
			Assert.Equal(81, layout.Position);
			// At the last position the thumb ends at the track's end: 17 + (116 - 22) = 111.
			Assert.Equal(new RectangleX(0, 111, 17, 133), layout.Thumb);
			Assert.Equal(ScrollBarHitCode.UpLeftTrack, layout.HitTest(new PointX(5, 50)));
		}

		[Fact]
		public void ThumbDragGivesTrackPositionWithinRange()
		{
			HScrollBarLayout layout = new HScrollBarLayout();
			// Scroll info set before the layout still gives the same geometry once PerformLayout
			// runs.
			layout.SetScrollInfo(0, 100, 0, 20);
			layout.ArrowSize = 17;
			layout.PerformLayout(new RectangleX(0, 0, 150, 17));
			// A thumb starting at 64 lies 47 of its 94 free pixels along, and 47 * 81 / 94 = 40.5
			// comes out as 41.
			layout.ScrollThumb(new PointX(17 + 47, 3));
			Assert.Equal(41, layout.ThumbPosition);
			// Dragging moves only the track position; Position keeps its value.
			Assert.Equal(0, layout.Position);
			Assert.Equal(new RectangleX(64, 0, 86, 17), layout.Thumb);
			// A point beyond the bar clamps the track position to 81, one before it to 0.
			layout.ScrollThumb(new PointX(500, 0));
			Assert.Equal(81, layout.ThumbPosition);
			layout.ScrollThumb(new PointX(-5, 0));
			Assert.Equal(0, layout.ThumbPosition);
		}

		[Fact]
		public void NoThumbWhenPageCoversRangeOrBarIsShort()
		{
			VScrollBarLayout layout = new VScrollBarLayout();
			layout.ArrowSize = 17;
			layout.PerformLayout(new RectangleX(0, 0, 17, 150));
			layout.SetScrollInfo(0, 100, 5, 200);
			// A page larger than the range is cut to the range's 101 units, so Position can only
			// be 0 and no thumb is drawn; the whole track then hits as UpLeftTrack.
			Assert.Equal(101, layout.Page);
			Assert.Equal(0, layout.Position);
			Assert.True(layout.Thumb.IsEmpty);
			Assert.Equal(ScrollBarHitCode.UpLeftTrack, layout.HitTest(new PointX(5, 50)));

			layout.SetScrollInfo(0, 100, 0, 20);
			layout.PerformLayout(new RectangleX(0, 0, 17, 20));
			// A 20-pixel bar is too short for two 17-pixel arrows, so they split it into halves of
			// 10 and leave no track or thumb.
			Assert.Equal(new RectangleX(0, 0, 17, 10), layout.UpLeftArrow);
			Assert.Equal(new RectangleX(0, 10, 17, 20), layout.DownRightArrow);
			Assert.True(layout.Thumb.IsEmpty);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ScrollBarExtenderPaintsTracksMouseAndKeepsScrollInfo(bool vertical)
		{
			using (Form form = new Form())
			{
				ScrollBar bar = vertical ? (ScrollBar)new VScrollBar() : new HScrollBar();
				bar.Bounds = vertical ? new Rectangle(0, 0, 17, 150) : new Rectangle(0, 0, 150, 17);
				bar.Maximum = 100;
				bar.LargeChange = 20;
				bar.Value = 30;
				form.Controls.Add(bar);
				TestRenderer renderer = new TestRenderer();
				WinFormsExtenderControl extender = vertical ? (WinFormsExtenderControl)new VScrollBarExtender((VScrollBar)bar) : new HScrollBarExtender((HScrollBar)bar);
				extender.Renderer = renderer;
				// The bar has no window handle yet, so the extender has none; reading bar.Handle
				// creates it and the extender then reports the same one.
				Assert.Equal(IntPtr.Zero, extender.Handle);
				Assert.Equal(bar.Handle, extender.Handle);
				// While nothing is dragged the track position equals the position, 30.
				Assert.Equal(30, ScrollInfo(extender, NativeMethods.SBM_GETSCROLLINFO, new SCROLLINFO { fMask = NativeMethods.SIF_TRACKPOS }).nTrackPos);

				// at maps a point given along and across the bar to x and y for either
				// orientation, so one script of messages serves both theory cases.
				Func<int, int, IntPtr> at = (along, across) => vertical ? NativeHelper.MAKEINTPTR(across, along) : NativeHelper.MAKEINTPTR(along, across);
				Func<int, int, string> rect = (from, to) => (vertical ? new RectangleX(0, from, 17, to) : new RectangleX(from, 0, to, 17)).ToString();
				// WM_SIZE gives the extender its layout; the rectangles checked below come from
				// these 150 by 17 pixels.
				Send(extender, NativeMethods.WM_SIZE, IntPtr.Zero, at(150, 17));
				IntPtr dc = NativeMethods.GetDC(IntPtr.Zero);
				Send(extender, NativeMethods.WM_PRINTCLIENT, dc, IntPtr.Zero);
				// Position 30 puts the thumb 30 * 94 / 81 = 34.8, truncated to 34, pixels into the
				// track: 51..73, with one track on each side.
				Assert.Equal(new[] { "UpLeftArrow Normal " + rect(0, 17), "DownRightArrow Normal " + rect(133, 150), "UpLeftTrack Normal " + rect(17, 51),
					"DownRightTrack Normal " + rect(73, 133), "Thumb Normal " + rect(51, 73) }, renderer.Take());

				// a press right on the thumb's top-left corner drags it too
				Send(extender, NativeMethods.WM_MOUSEMOVE, IntPtr.Zero, at(51, 0));
				Send(extender, NativeMethods.WM_LBUTTONDOWN, (IntPtr)NativeMethods.MK_LBUTTON, at(51, 0));
				Send(extender, NativeMethods.WM_MOUSEMOVE, (IntPtr)NativeMethods.MK_LBUTTON, at(64, 0));
				// Moving from 51 to 64 moves the pressed thumb by the same 13 pixels, to 64..86.
				Assert.Contains("Thumb Pressed " + rect(64, 86), renderer.Take());
				// The same 41 as the layout test's drag to 64.
				Assert.Equal(41, ScrollInfo(extender, NativeMethods.SBM_GETSCROLLINFO, new SCROLLINFO { fMask = NativeMethods.SIF_TRACKPOS }).nTrackPos);
				Send(extender, NativeMethods.WM_LBUTTONUP, IntPtr.Zero, at(64, 0));
				Send(extender, NativeMethods.WM_MOUSELEAVE, IntPtr.Zero, IntPtr.Zero);
				// Releasing leaves the cursor over the thumb, drawn hot, and leaving the window
				// returns it to normal.
				Assert.Equal(new[] { "Thumb Hot " + rect(64, 86), "Thumb Normal " + rect(64, 86) }, renderer.Take().FindAll(call => call.StartsWith("Thumb")));

				IntPtr result;
				// SBM_SETSCROLLINFO answers with the clamped position, 81, and the thumb is
				// redrawn at the track's end.
				ScrollInfo(extender, NativeMethods.SBM_SETSCROLLINFO, new SCROLLINFO { fMask = NativeMethods.SIF_POS, nPos = 500 }, out result);
				Assert.Equal((IntPtr)81, result);
				Assert.Contains("Thumb Normal " + rect(111, 133), renderer.Take());

				Send(extender, NativeMethods.WM_MOUSEMOVE, IntPtr.Zero, at(140, 5));
				Send(extender, NativeMethods.WM_LBUTTONDOWN, (IntPtr)NativeMethods.MK_LBUTTON, at(140, 5));
				Send(extender, NativeMethods.WM_LBUTTONUP, IntPtr.Zero, at(140, 5));
				Send(extender, NativeMethods.WM_MOUSELEAVE, IntPtr.Zero, IntPtr.Zero);
				// 140 along lies on the down arrow (133..150); Substring drops the rectangle so
				// only part and state are compared, in hover, press, release and leave order.
				Assert.Equal(new[] { "DownRightArrow Hot", "DownRightArrow Pressed", "DownRightArrow Hot", "DownRightArrow Normal" },
					renderer.Take().ConvertAll(call => call.Substring(0, call.IndexOf(" {"))));
				// Erase requests are answered with 1, so the caller treats the background as
				// handled.
				Assert.Equal((IntPtr)1, Send(extender, NativeMethods.WM_ERASEBKGND, dc, IntPtr.Zero));
				NativeMethods.ReleaseDC(IntPtr.Zero, dc);

				extender.Dispose();
				Assert.Equal(IntPtr.Zero, extender.Handle);
				Assert.True(extender.IsDisposed);
			}
		}

		[Fact]
		public void Win32ScrollBarExtenderKeepsAllScrollInfoAndDragsThumb()
		{
			using (Form form = new Form())
			{
				Panel window = new Panel { Bounds = new Rectangle(0, 0, 17, 150) };
				form.Controls.Add(window);
				TestRenderer renderer = new TestRenderer();
				VScrollBar32Extender extender = new VScrollBar32Extender(window.Handle);
				extender.Renderer = renderer;
				// The Win32 extender works on a bare Panel handle, so its size and all scroll
				// fields come only from the messages sent here.
				Send(extender, NativeMethods.WM_SIZE, IntPtr.Zero, NativeHelper.MAKEINTPTR(17, 150));
				IntPtr result;
				ScrollInfo(extender, NativeMethods.SBM_SETSCROLLINFO, new SCROLLINFO { fMask = SIF_ALL, nMin = 0, nMax = 100, nPage = 20, nPos = 30 }, out result);
				// SBM_SETSCROLLINFO returns the resulting position, 30, which lies within 0..81.
				Assert.Equal((IntPtr)30, result);
				SCROLLINFO info = ScrollInfo(extender, NativeMethods.SBM_GETSCROLLINFO, new SCROLLINFO { fMask = SIF_ALL });
				Assert.Equal(new[] { 0, 100, 20, 30, 30 }, new[] { info.nMin, info.nMax, info.nPage, info.nPos, info.nTrackPos });

				renderer.Take();
				Send(extender, NativeMethods.WM_MOUSEMOVE, IntPtr.Zero, NativeHelper.MAKEINTPTR(5, 55));
				Send(extender, NativeMethods.WM_LBUTTONDOWN, (IntPtr)NativeMethods.MK_LBUTTON, NativeHelper.MAKEINTPTR(5, 55));
				Send(extender, NativeMethods.WM_MOUSEMOVE, (IntPtr)NativeMethods.MK_LBUTTON, NativeHelper.MAKEINTPTR(5, 68));
				// The press at 55 is 4 pixels below the thumb's top at 51; moving to 68 keeps that
				// grab offset, so the thumb lands at 64..86 and the track position is again 41.
				Assert.Equal(new[] { "Thumb Hot {Left=0,Top=51,Right=17,Bottom=73}", "Thumb Pressed {Left=0,Top=64,Right=17,Bottom=86}" },
					renderer.Take().FindAll(call => call.StartsWith("Thumb")));
				Assert.Equal(41, ScrollInfo(extender, NativeMethods.SBM_GETSCROLLINFO, new SCROLLINFO { fMask = NativeMethods.SIF_TRACKPOS }).nTrackPos);
				// Released, the cursor merely rests on the thumb: a position the owner sets still moves it.
				Send(extender, NativeMethods.WM_LBUTTONUP, IntPtr.Zero, NativeHelper.MAKEINTPTR(5, 68));
				renderer.Take();
				// 500 clamps to 81, so the thumb is redrawn at 111..133.
				ScrollInfo(extender, NativeMethods.SBM_SETSCROLLINFO, new SCROLLINFO { fMask = NativeMethods.SIF_POS, nPos = 500 });
				Assert.Contains("Thumb Normal {Left=0,Top=111,Right=17,Bottom=133}", renderer.Take());
				extender.Dispose();
				Assert.True(extender.IsDisposed);
			}
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ScrollBarExtenderReportsEveryRequestedScrollInfoField(bool vertical)
		{
			using (Form form = new Form())
			{
				ScrollBar bar = vertical ? (ScrollBar)new VScrollBar() : new HScrollBar();
				bar.Maximum = 100;
				bar.LargeChange = 20;
				bar.Value = 30;
				form.Controls.Add(bar);
				WinFormsExtenderControl extender = vertical ? (WinFormsExtenderControl)new VScrollBarExtender((VScrollBar)bar) : new HScrollBarExtender((HScrollBar)bar);
				extender.Renderer = new TestRenderer();
				Assert.Equal(bar.Handle, extender.Handle);
				// nPage comes from LargeChange 20 and nTrackPos equals the position while nothing
				// is dragged; the bar needs no bounds for this.
				SCROLLINFO info = ScrollInfo(extender, NativeMethods.SBM_GETSCROLLINFO, new SCROLLINFO { fMask = SIF_ALL });
				Assert.Equal(new[] { 0, 100, 20, 30, 30 }, new[] { info.nMin, info.nMax, info.nPage, info.nPos, info.nTrackPos });
				extender.Dispose();
			}
		}

		[Fact]
		public void GroupBoxExtenderPaintsCaptionByStateCuesAndForChildren()
		{
			using (Form form = new Form())
			{
				GroupBox box = new GroupBox { Text = "&Group", Bounds = new Rectangle(10, 10, 180, 80) };
				form.Controls.Add(box);
				TestRenderer renderer = new TestRenderer();
				GroupBoxExtender extender = new GroupBoxExtender(box);
				// The handle exists before the renderer is set, so the extender attaches when
				// Renderer is assigned.
				IntPtr handle = box.Handle;
				extender.Renderer = renderer;
				Assert.Equal(handle, extender.Handle);
				IntPtr dc = NativeMethods.GetDC(IntPtr.Zero);
				Send(extender, NativeMethods.WM_PRINTCLIENT, dc, IntPtr.Zero);
				// The first paint is discarded; only the paints after the UI-state changes are
				// compared.
				renderer.Take();

				Send(extender, NativeMethods.WM_UPDATEUISTATE, NativeHelper.MAKEINTPTR(NativeMethods.UIS_SET, NativeMethods.UISF_HIDEACCEL), IntPtr.Zero);
				Send(extender, NativeMethods.WM_PRINTCLIENT, dc, IntPtr.Zero);
				Send(extender, NativeMethods.WM_UPDATEUISTATE, NativeHelper.MAKEINTPTR(NativeMethods.UIS_CLEAR, NativeMethods.UISF_HIDEACCEL), IntPtr.Zero);
				box.Enabled = false;
				box.Font = new Font(FontFamily.GenericSansSerif, 12);
				Send(extender, NativeMethods.WM_PRINTCLIENT, dc, IntPtr.Zero);
				// The flags differ by 0x100000 only while accelerators are hidden; the disabled
				// box draws as Disabled, and the font is null unless the box has a font of its
				// own.
				Assert.Equal(new[] { "GroupBox &Group Normal 0x100110 default font", "GroupBox &Group Disabled 0x110 own font" }, renderer.Take());

				GDISurface surface = renderer.GetSurface(new Size(50, 20));
				// Message 0x3900 carries in lParam a GCHandle to arguments naming a surface and an
				// area; the extender draws the group box once onto that surface and answers 1, and
				// the handle is freed after the call.
				GCHandle args = GCHandle.Alloc(new PaintParentBkgrdEventArgs(surface, new RectangleX(20, 20, 70, 40)));
				Assert.Equal((IntPtr)1, Send(extender, 0x3900, IntPtr.Zero, GCHandle.ToIntPtr(args)));
				args.Free();
				Assert.Single(renderer.Take());
				Assert.Same(surface, renderer.LastSurface);
				Assert.Equal((IntPtr)1, Send(extender, NativeMethods.WM_ERASEBKGND, dc, IntPtr.Zero));
				NativeMethods.ReleaseDC(IntPtr.Zero, dc);
				extender.Dispose();
				Assert.Equal(IntPtr.Zero, extender.Handle);
			}
		}

		[Fact]
		public void TextBoxExtenderGivesSkinColoursAndBrushes()
		{
			using (Form form = new Form())
			{
				TextBox box = new TextBox();
				form.Controls.Add(box);
				TestRenderer renderer = new TestRenderer();
				GenericTextBoxExtender extender = new GenericTextBoxExtender(box);
				extender.Renderer = renderer;
				IntPtr handle = box.Handle;
				IntPtr dc = NativeMethods.GetDC(IntPtr.Zero);
				// The extender handles the edit and static colour messages under these numbers,
				// offset by 0x9000 from the Win32 values; wParam is the DC and lParam the box's
				// handle.
				const int edit = 0x9000 + NativeMethods.WM_CTLCOLOREDIT, stat = 0x9000 + NativeMethods.WM_CTLCOLORSTATIC;

				Assert.Equal(renderer.BkgrdBrush.Handle, Send(extender, edit, dc, handle));
				// SetTextColor and SetBkColor return the previous colour, which is how the test
				// reads what the extender set on the DC.
				Assert.Equal(renderer.TextColor.Value, NativeMethods.SetTextColor(dc, 0));
				Assert.Equal(renderer.BackColor.Value, NativeMethods.SetBkColor(dc, 0));
				// An enabled, writable box on its default colour gets zero for the static-colour
				// message.
				Assert.Equal(IntPtr.Zero, Send(extender, stat, dc, handle));

				box.BackColor = Color.Red;
				IntPtr custom = Send(extender, edit, dc, handle);
				Assert.NotEqual(IntPtr.Zero, custom);
				// A custom back colour gets its own brush, and the same handle comes back on the
				// next message, so the brush is kept, not made each time.
				Assert.Equal(custom, Send(extender, edit, dc, handle));
				// COLORREF is 0x00BBGGRR, so red reads 0x0000FF.
				Assert.Equal(0x0000FFu, NativeMethods.SetBkColor(dc, 0));

				// read-only on a system colour: background colour and brush are both the renderer's for it
				box.BackColor = SystemColors.Control;
				box.ReadOnly = true;
				// GetSystemBrush caches per colour, so both sides name the same brush handle for
				// KnownColor.Control.
				Assert.Equal(renderer.GetSystemBrush(KnownColor.Control).Handle, Send(extender, stat, dc, handle));
				Assert.Equal(renderer.GetSystemColor(KnownColor.Control).Value, NativeMethods.SetBkColor(dc, 0));

				box.ReadOnly = false;
				box.BackColor = SystemColors.Window;
				box.Enabled = false;
				// A disabled box on the window colour gets the renderer's disabled brush.
				Assert.Equal(renderer.DisabledBkgrdBrush.Handle, Send(extender, stat, dc, handle));
				NativeMethods.ReleaseDC(IntPtr.Zero, dc);
				extender.Dispose();
			}
		}

		[Fact]
		public void GenericExtenderAttachesToExistingHandleAndDetaches()
		{
			using (Form form = new Form())
			{
				Label label = new Label();
				form.Controls.Add(label);
				IntPtr handle = label.Handle;
				GenericControlExtender extender = new GenericControlExtender(label);
				// The label already has a handle, yet the extender takes it only once a renderer
				// is set.
				Assert.Equal(IntPtr.Zero, extender.Handle);
				extender.Renderer = new TestRenderer();
				Assert.Equal(handle, extender.Handle);
				Assert.Equal(IntPtr.Zero, Send(extender, NativeMethods.WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero));
				extender.Dispose();
				Assert.Equal(IntPtr.Zero, extender.Handle);
				// Dispose detaches from the window but leaves the label's own handle in place.
				Assert.True(label.IsHandleCreated);
			}
		}

		/// <summary>Hands a message to the extender's WndProc and returns its result.</summary>
		private static IntPtr Send(object extender, int msg, IntPtr wParam, IntPtr lParam)
		{
			// WndProc is non-public, so reflection reaches it; Invoke copies the by-ref message
			// back into args, which is why the result is read from args[0] and not from the local.
			MethodInfo wndProc = extender.GetType().GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
			object[] args;
			// Win32 extenders take their own Message type and the WinForms ones
			// System.Windows.Forms.Message, so each needs its own path.
			if (extender is Win32ExtenderControl)
			{
				Win32ExtenderControl.Message m = new Win32ExtenderControl.Message { HWnd = ((Win32ExtenderControl)extender).Handle, Msg = msg, WParam = wParam, LParam = lParam };
				args = new object[] { m };
				wndProc.Invoke(extender, args);
				return ((Win32ExtenderControl.Message)args[0]).Result;
			}
			args = new object[] { Message.Create(((WinFormsExtenderControl)extender).Handle, msg, wParam, lParam) };
			wndProc.Invoke(extender, args);
			return ((Message)args[0]).Result;
		}

		private static SCROLLINFO ScrollInfo(object extender, int msg, SCROLLINFO info)
		{
			IntPtr result;
			return ScrollInfo(extender, msg, info, out result);
		}

		private static SCROLLINFO ScrollInfo(object extender, int msg, SCROLLINFO info, out IntPtr result)
		{
			// cbSize is set to the structure's size before the extender reads it through lParam.
			info.cbSize = (uint)Marshal.SizeOf(info);
			IntPtr buffer = Marshal.AllocHGlobal((int)info.cbSize);
			try
			{
				Marshal.StructureToPtr(info, buffer, false);
				result = Send(extender, msg, IntPtr.Zero, buffer);
				// The extender may fill the buffer (get) or only read it (set); either way the
				// structure is read back before the buffer is freed.
				return (SCROLLINFO)Marshal.PtrToStructure(buffer, typeof(SCROLLINFO));
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
		}

		/// <summary>A caller's renderer that records what the extenders draw.</summary>
		private sealed class TestRenderer : IHScrollBarRenderer, IVScrollBarRenderer, IGroupBoxRenderer, ITextBoxRenderer
		{
			/// <summary>
			/// Each draw call appends one line here; Take hands out a copy and clears the list.
			/// </summary>
			private readonly List<string> _calls = new List<string>();
			private readonly Dictionary<KnownColor, GDIBrush> _brushes = new Dictionary<KnownColor, GDIBrush>();
			private readonly GDISurface _surface = new GDISurface(new Size(200, 200));
			private readonly GDIBrush _back = new GDIBrush(new GDIColor(Color.Honeydew));
			private readonly GDIBrush _disabled = new GDIBrush(new GDIColor(Color.Gainsboro));

			public GDISurface LastSurface;

			public List<string> Take()
			{
				List<string> calls = new List<string>(_calls);
				_calls.Clear();
				return calls;
			}

			/// <summary>
			/// Every size gets the one 200 by 200 surface, so the paint test can compare surfaces
			/// by identity.
			/// </summary>
			public GDISurface GetSurface(Size size) { return _surface; }
			public int ScrollArrowWidth { get { return 17; } }
			public int ScrollArrowHeight { get { return 17; } }

			public void DrawScrollBar(GDISurface surface, RectangleX rect, ScrollBarPart part, ScrollBarStates state)
			{
				_calls.Add(part + " " + state + " " + rect);
			}

			public void DrawFocusRectangle(GDISurface surface, RectangleX rect) { _calls.Add("Focus " + rect); }
			public bool IsTransparent { get { return false; } }

			public void DrawGroupBox(GDISurface surface, string text, RectangleX client, GDIFont font, uint flags, GDIColor foreColor, GroupBoxStates state, Image image)
			{
				LastSurface = surface;
				_calls.Add(string.Format("GroupBox {0} {1} 0x{2:x} {3}", text, state, flags, font == null ? "default font" : "own font"));
			}

			public GDIColor TextColor { get { return new GDIColor(Color.DarkGreen); } }
			public GDIColor BackColor { get { return _back.Color; } }
			public GDIColor DisabledBackColor { get { return _disabled.Color; } }
			public GDIBrush BkgrdBrush { get { return _back; } }
			public GDIBrush DisabledBkgrdBrush { get { return _disabled; } }
			/// <summary>
			/// The KnownColor value goes into the blue channel, so system colours give distinct
			/// GDIColors.
			/// </summary>
			public GDIColor GetSystemColor(KnownColor color) { return new GDIColor(Color.FromArgb(0x10, 0x20, (int)color)); }

			public GDIBrush GetSystemBrush(KnownColor color)
			{
				// Brushes are cached per colour, so repeat calls return the same handle.
				if (!_brushes.ContainsKey(color))
					_brushes[color] = new GDIBrush(GetSystemColor(color));
				return _brushes[color];
			}
		}
	}
}
