/*
 * Builds a small form with a group box holding a text box, two scroll bars and a label, wraps each
 * control in its extender, and gives all five one shared Renderer that paints everything in flat
 * greens. The extenders are created and given the renderer before the form runs. Once the form is
 * shown, each extender's window handle is written to the console. A timer closes the form after
 * three seconds; the extenders are then disposed, then the renderer, and the form last through its
 * using block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelsaNex.Drawing;
using TelsaNex.UI;

namespace TelsaNex.Example
{
    internal static partial class Program
    {
        /// <summary>
        /// Opens a form with a group box, a text box, two scroll bars and a plain control, each with
        /// its extender and the renderer below, and closes it after three seconds.
        /// </summary>
        static partial void ShowForm()
        {
            using (Form form = new Form())
            {
                form.Text = "TelsaNex";
                form.ClientSize = new Size(320, 200);
                GroupBox groupBox = new GroupBox { Text = "Group", Bounds = new Rectangle(10, 10, 180, 80) };
                TextBox textBox = new TextBox { Text = "text", Bounds = new Rectangle(20, 40, 150, 20) };
                HScrollBar hScrollBar = new HScrollBar { Bounds = new Rectangle(10, 100, 180, 17), Maximum = 100, LargeChange = 20 };
                VScrollBar vScrollBar = new VScrollBar { Bounds = new Rectangle(200, 10, 17, 150), Maximum = 100, LargeChange = 20 };
                Label label = new Label { Text = "plain control", Bounds = new Rectangle(10, 130, 180, 20) };
                groupBox.Controls.Add(textBox);
                form.Controls.AddRange(new Control[] { groupBox, hScrollBar, vScrollBar, label });

                Renderer renderer = new Renderer();
                List<IExtenderControl> extenders = new List<IExtenderControl> {
                    new GroupBoxExtender(groupBox), new GenericTextBoxExtender(textBox), new HScrollBarExtender(hScrollBar),
                    new VScrollBarExtender(vScrollBar), new GenericControlExtender(label) };
                foreach (IExtenderControl extender in extenders)
                {
                    // One Renderer instance serves every extender, so its cached surface and its
                    // two brushes are shared by all the controls.
                    extender.Renderer = renderer;
                }
                // Shown fires after the controls' handles exist, so Handle can report real windows
                // here. The cast to long gives a value that the x format prints in hex.
                form.Shown += delegate
                {
                    foreach (IExtenderControl extender in extenders)
                    {
                        Console.WriteLine("form: {0} attached to window 0x{1:x}", extender.GetType().Name, (long)extender.Handle);
                    }
                };
                Timer timer = new Timer { Interval = 3000 };
                // Stop comes before Close so the tick fires only once. The Tick event runs on the
                // UI thread through the message loop, which lets it close the form directly.
                timer.Tick += delegate { timer.Stop(); form.Close(); };
                timer.Start();
                // Blocks until the form closes; everything after it runs once the message loop has
                // ended.
                Application.Run(form);
                // The extenders let go of their windows before the renderer's GDI objects are
                // deleted below.
                foreach (IExtenderControl extender in extenders)
                {
                    extender.Dispose();
                }
                Console.WriteLine("form: closed, {0} extenders detached", extenders.Count);
                renderer.Dispose();
            }
        }

        /// <summary>
        /// The caller's renderer: flat colours for every part.
        /// </summary>
        private sealed class Renderer : IHScrollBarRenderer, IVScrollBarRenderer, IGroupBoxRenderer, ITextBoxRenderer, IDisposable
        {
            /// <summary>
            /// Reused across paints and replaced only when a request needs more width or height
            /// than the cached surface has.
            /// </summary>
            private GDISurface _surface;
            private readonly GDIBrush _back = new GDIBrush(new GDIColor(Color.Honeydew));
            private readonly GDIBrush _disabled = new GDIBrush(new GDIColor(Color.Gainsboro));

            public GDISurface GetSurface(Size size)
            {
                // For example, with a 180x80 surface cached, a 150x20 request reuses it but
                // 217x150 makes a new 217x150 surface. The new surface is only as big as asked, so
                // alternating 200x10 and 10x200 requests replace it every time.
                if (_surface == null || _surface.Size.Width < size.Width || _surface.Size.Height < size.Height)
                {
                    if (_surface != null) _surface.Dispose();
                    _surface = new GDISurface(size);
                }
                return _surface;
            }

            /// <summary>
            /// The value 17 matches the thickness of the scroll bars laid out on the form.
            /// </summary>
            public int ScrollArrowWidth { get { return 17; } }
            public int ScrollArrowHeight { get { return 17; } }

            public void DrawScrollBar(GDISurface surface, RectangleX rect, ScrollBarPart part, ScrollBarStates state)
            {
                // The conditional operator binds more loosely than ||, so the thumb or any pressed
                // part is SeaGreen, a hot part is MediumSeaGreen, and anything else is Honeydew.
                Color color = part == ScrollBarPart.Thumb || state == ScrollBarStates.Pressed ? Color.SeaGreen
                    : state == ScrollBarStates.Hot ? Color.MediumSeaGreen : Color.Honeydew;
                surface.FillRectangle(rect, new GDIColor(color));
            }

            public void DrawFocusRectangle(GDISurface surface, RectangleX rect)
            {
            }

            public bool IsTransparent { get { return false; } }

            public void DrawGroupBox(GDISurface surface, string text, RectangleX client, GDIFont font, uint flags,
                GDIColor foreColor, GroupBoxStates state, Image image)
            {
                // Draws only a one-pixel line eight pixels below the top, across the full width.
                // With client {0,0,180,80} the filled rectangle is {0,8,180,9}, since the bottom
                // edge is exclusive.
                surface.FillRectangle(new RectangleX(client.Left, client.Top + 8, client.Right, client.Top + 9), new GDIColor(Color.SeaGreen));
            }

            public GDIColor TextColor { get { return new GDIColor(Color.DarkGreen); } }
            public GDIColor BackColor { get { return _back.Color; } }
            public GDIColor DisabledBackColor { get { return _disabled.Color; } }
            public GDIBrush BkgrdBrush { get { return _back; } }
            public GDIBrush DisabledBkgrdBrush { get { return _disabled; } }
            public GDIColor GetSystemColor(KnownColor color) { return new GDIColor(Color.FromKnownColor(color)); }
            /// <summary>
            /// Only KnownColor.Window maps to the normal background brush; every other colour gets
            /// the disabled brush.
            /// </summary>
            public GDIBrush GetSystemBrush(KnownColor color) { return color == KnownColor.Window ? _back : _disabled; }

            public void Dispose()
            {
                // The surface exists only after GetSurface has been called at least once, hence
                // the null check.
                if (_surface != null) _surface.Dispose();
                _back.Dispose();
                _disabled.Dispose();
            }
        }
    }
}
