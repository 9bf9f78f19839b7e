/*
 * GDI+ drawing helpers that build a rectangle outline with chosen rounded corners and measure text
 * in a font. CreatePath uses the RoundStyle to decide which corners get quarter-circle arcs and
 * which stay square. It adds the arcs and a few straight edges in clockwise order and relies on
 * GraphicsPath to join consecutive segments, then closes the figure. GetTextSize measures with a
 * Graphics from a temporary bitmap and disposes both.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WpfCommon.Helpers
{
    public class WinFormDrawingHelper
    {
        /// <summary>
        /// A side name rounds both corners on that side, and a corner name rounds just that one
        /// corner.
        /// </summary>
        public enum RoundStyle
        {
            None,
            All,
            Left,
            Right,
            Top,
            Bottom,
            BottomLeft,
            BottomRight,
            TopLeft,
            TopRight
        }

        /// <summary>
        /// radius is used as the width and height of each arc's bounding square, so it is really
        /// the corner diameter: radius 10 gives curves of 5 units.
        /// </summary>
        public static GraphicsPath CreatePath(RectangleF rect, float radius, RoundStyle style = RoundStyle.All,
            bool correction = true )
        {
            GraphicsPath path = new GraphicsPath();
            // With correction the right and bottom edges move in by one unit, so for a rect at X 0
            // with width 100 the right edge is drawn at 99.
            int cor = correction ? 1 : 0;
            // A zero or negative radius overrides the requested style and yields a plain
            // rectangle.
            if (radius <= 0F)
                style = RoundStyle.None;

            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(new RectangleF(rect.X, rect.Y, rect.Width - cor, rect.Height - cor));
                    break;
                case RoundStyle.All:
                    // Arcs start at 180 degrees for top-left, 270 for top-right, 0 for
                    // bottom-right and 90 for bottom-left, going clockwise. GraphicsPath links
                    // each arc's end to the next start with a straight line, which forms the edges
                    // between corners.
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - cor, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - cor, rect.Bottom - radius - cor, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - cor, radius, radius, 90, 90);
                    break;
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    // Only the right edge is added explicitly; the automatic connecting lines give
                    // the top and bottom edges, and CloseFigure gives the left edge.
                    path.AddLine(rect.Right - cor, rect.Y, rect.Right - cor, rect.Bottom - cor);
                    path.AddArc(rect.X, rect.Bottom - radius - cor, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - cor, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - cor, rect.Bottom - radius - cor, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - cor, rect.X, rect.Y);
                    break;
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - cor, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - cor, rect.Bottom - cor, rect.X, rect.Bottom - cor);
                    break;
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - cor, rect.Bottom - radius - cor, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - cor, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - cor, rect.Y);
                    break;
                case RoundStyle.BottomLeft:
                    path.AddArc(rect.X, rect.Bottom - radius - cor, radius, radius, 90, 90);
                    // The bottom-left arc ends on the left side, so the implicit link to (X, Y)
                    // draws the left edge, and CloseFigure later draws the bottom edge back to the
                    // arc's start.
                    path.AddLine(rect.X, rect.Y, rect.Right - cor, rect.Y);
                    path.AddLine(rect.Right - cor, rect.Y, rect.Right - cor, rect.Bottom - cor);
                    break;
                case RoundStyle.BottomRight:
                    path.AddArc(rect.Right - radius - cor, rect.Bottom - radius - cor, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - cor, rect.X, rect.Y);
                    path.AddLine(rect.X, rect.Y, rect.Right - cor, rect.Y);
                    break;
                case RoundStyle.TopLeft:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddLine(rect.Right - cor, rect.Y, rect.Right - cor, rect.Bottom - cor);
                    path.AddLine(rect.Right - cor, rect.Bottom - cor, rect.X, rect.Bottom - cor);
                    break;
                case RoundStyle.TopRight:
                    path.AddArc(rect.Right - radius - cor, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - cor, rect.Bottom - cor, rect.X, rect.Bottom - cor);
                    path.AddLine(rect.X, rect.Bottom - cor, rect.X, rect.Y);
                    break;
            }
            // CloseFigure joins the last point to the first, supplying the one edge no explicit
            // segment or link covers in each style.
            path.CloseFigure();
            return path;
        }

        public static SizeF GetTextSize(string text, Font font)
        {
            // The 100x100 size does not clip the measurement; the bitmap only supplies a Graphics
            // object to measure with.
            Bitmap bitmap = new Bitmap(100, 100);
            Graphics graphics = Graphics.FromImage(bitmap);
            SizeF s = graphics.MeasureString(text, font);
            graphics.Dispose();
            bitmap.Dispose();
            return s;
        }
    }
}
