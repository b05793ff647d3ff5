/*
 * Draws a control's background image with GDI+ onto the device context of a GDISurface. The
 * drawing is clipped to the given rectangle and shifted by the offset, and the image is placed
 * according to the control's layout mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelsaNex.Drawing;

namespace TelsaNex.UI
{
    /// <summary>
    /// Painting a control's own parts onto a GDISurface as WinForms would.
    /// </summary>
    internal static class SystemPaint
    {
        /// <summary>
        /// Draws the control's BackgroundImage by its BackgroundImageLayout into the clip of the
        /// surface; offset moves the image (a child painting its parent's image passes its place).
        /// </summary>
        public static void DrawBackgroundImage(GDISurface surface, Control control, RectangleX client, RectangleX clip, PointX offset)
        {
            Image image = control.BackgroundImage;
            using (Graphics g = Graphics.FromHdc(surface.Handle)) {
                g.SetClip((Rectangle)clip);
                Rectangle bounds = (Rectangle)client;
                // Subtracting the offset moves the drawing area; for example, an offset of (10, 5)
                // draws the image 10 pixels left and 5 pixels up.
                bounds.Offset(-offset.X, -offset.Y);
                switch (control.BackgroundImageLayout) {
                    case ImageLayout.Tile:
                        using (TextureBrush brush = new TextureBrush(image)) {
                            // Translating the brush starts the tiles at the shifted corner rather
                            // than at the surface origin.
                            brush.TranslateTransform(bounds.X, bounds.Y);
                            g.FillRectangle(brush, bounds);
                        }
                        break;
                    case ImageLayout.Stretch:
                        g.DrawImage(image, bounds);
                        break;
                    case ImageLayout.Center:
                        // For example, bounds 100 wide and an image 60 wide give x = 20; a larger
                        // image gets a negative offset and overflows equally on both sides.
                        g.DrawImage(image, bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2,
                            image.Width, image.Height);
                        break;
                    case ImageLayout.Zoom:
                        // The smaller ratio keeps the aspect ratio; for example, bounds 200x100
                        // and an image 100x100 give scale 1, drawn at x + 50.
                        float scale = Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height);
                        int width = (int)(image.Width * scale), height = (int)(image.Height * scale);
                        g.DrawImage(image, bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);
                        break;
                    default:
                        // Any other layout draws the image at its natural size at the top-left
                        // corner.
                        g.DrawImage(image, bounds.X, bounds.Y, image.Width, image.Height);
                        break;
                }
            }
        }
    }
}
