using System.Drawing;
using System.Drawing.Drawing2D;

namespace Gardatra.Drawing
{
    /// <summary>
    /// Provides methods to create shape for rendering.
    /// </summary>
    public sealed class Shapes
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Shapes"/> class.
        /// </summary>
        private Shapes()
        {
        }

        /// <summary>
        /// Gets the rectangle with rounded edges.
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="roundRadius"></param>
        /// <returns></returns>
        public static GraphicsPath RoundRect(Rectangle rectangle, int roundRadius)
        {
            // Shrinks by the radius on every side, so arc centres sit on the inner rectangle's
            // corners and the arcs reach the original edges. For example, (0,0,100,50) with radius
            // 10 gives (10,10,80,30).
            Rectangle boundRectangle = Rectangle.Inflate(rectangle, -roundRadius, -roundRadius);

            GraphicsPath path = new GraphicsPath();

            path.StartFigure();
            // Right and Bottom are one past the last pixel, hence the -1. The arcs run clockwise
            // from the bottom-right corner, and CloseFigure joins them with straight edges.
            path.AddArc(RoundBounds(boundRectangle.Right - 1, boundRectangle.Bottom - 1, roundRadius), 0, 90);
            path.AddArc(RoundBounds(boundRectangle.Left, boundRectangle.Bottom - 1, roundRadius), 90, 90);
            path.AddArc(RoundBounds(boundRectangle.Left, boundRectangle.Top, roundRadius), 180, 90);
            path.AddArc(RoundBounds(boundRectangle.Right - 1, boundRectangle.Top, roundRadius), 270, 90);
            path.CloseFigure();

            return path;
        }

        private static Rectangle RoundBounds(int x, int y, int rounding)
        {
            // A square of side 2*rounding centred on (x,y). For example, (90,40,10) gives
            // (80,30,20,20).
            return new Rectangle(x - rounding, y - rounding, 2 * rounding, 2 * rounding);
        }
    }
}
