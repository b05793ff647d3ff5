using System;
using System.Drawing;
using System.Windows.Forms;

using TelsaNex.Drawing;

namespace TelsaNex.UI
{
    /// <summary>
    /// An extender: it takes over a window's painting and input and draws through its Renderer.
    /// </summary>
    internal interface IExtenderControl : IDisposable
    {
        object Renderer { get; set; }
        IntPtr Handle { get; }
    }

    /// <summary>
    /// An extender that paints another control behind its own when that control is visible.
    /// </summary>
    internal interface ITransparentControl
    {
        Control BackgroundControl { get; set; }
    }

    /// <summary>
    /// A designer's adorner layer, told which area of the control was repainted.
    /// </summary>
    internal interface IDesignOverlay
    {
        void InvalidateOverlays(RectangleX rect);
    }

    /// <summary>
    /// What every renderer gives: an off-screen surface of at least the size asked for.
    /// </summary>
    internal interface IRendererContext
    {
        GDISurface GetSurface(Size size);
    }

    internal interface ITextBoxRenderer : IRendererContext
    {
        GDIColor TextColor { get; }
        GDIColor BackColor { get; }
        GDIColor DisabledBackColor { get; }
        GDIBrush BkgrdBrush { get; }
        GDIBrush DisabledBkgrdBrush { get; }
        GDIColor GetSystemColor(KnownColor color);
        GDIBrush GetSystemBrush(KnownColor color);
    }

    internal enum GroupBoxStates
    {
        Normal,
        Disabled
    }

    internal interface IGroupBoxRenderer : IRendererContext
    {
        bool IsTransparent { get; }
        GDIBrush GetSystemBrush(KnownColor color);
        /// <summary>
        /// Draws the frame and the caption. font is null for the default font; flags are DrawText
        /// flags; image is an optional picture beside the caption.
        /// </summary>
        void DrawGroupBox(GDISurface surface, string text, RectangleX client, GDIFont font, uint flags,
            GDIColor foreColor, GroupBoxStates state, Image image);
    }

    internal interface IHScrollBarRenderer : IRendererContext
    {
        int ScrollArrowWidth { get; }
        void DrawScrollBar(GDISurface surface, RectangleX rect, ScrollBarPart part, ScrollBarStates state);
        void DrawFocusRectangle(GDISurface surface, RectangleX rect);
    }

    internal interface IVScrollBarRenderer : IRendererContext
    {
        int ScrollArrowHeight { get; }
        void DrawScrollBar(GDISurface surface, RectangleX rect, ScrollBarPart part, ScrollBarStates state);
        void DrawFocusRectangle(GDISurface surface, RectangleX rect);
    }

    /// <summary>
    /// lParam (through a GCHandle) of SM_PAINTPARENTBKGRD: the surface a child paints and the area
    /// of it to fill, in the receiver's client coordinates.
    /// </summary>
    internal sealed class PaintParentBkgrdEventArgs : EventArgs
    {
        private GDISurface _surface;
        private RectangleX _clip;

        public PaintParentBkgrdEventArgs(GDISurface surface, RectangleX clip)
        {
            _surface = surface;
            _clip = clip;
        }

        public GDISurface Surface { get { return _surface; } }
        public RectangleX Clip { get { return _clip; } }
    }
}
