using System;
using Gardatra.Windows.Forms.Themes.Interop;
using Gardatra.Windows.Forms.Interop;
using System.Windows.Forms;
using System.Drawing;
using Gardatra.Windows.Forms.Gdi;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// Allows drawing operations leveraging a theme for an HWND
    /// </summary>
    public class ThemeGraphics : IDisposable
    {
        /// <summary>
        /// Handle returned by OpenThemeData; the constructor never leaves it at zero, and every
        /// drawing call passes it wrapped in a HandleRef tied to this object.
        /// </summary>
        private IntPtr hTheme;

        #region ctor,dtor,dispose
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="window">Window</param>
        /// <param name="themeName">Theme name</param>
        public ThemeGraphics(IWin32Window window, string themeName)
            : this(new HandleRef(window, window.Handle), themeName)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hwnd">HWND</param>
        /// <param name="themeName">Theme name</param>
        public ThemeGraphics(HandleRef hwnd, string themeName)
        {
            // themeName is a theme class name such as "BUTTON" or "TOOLTIP"; the handle belongs to
            // this instance until Dispose closes it.
            this.hTheme = Theme.OpenThemeData(hwnd, themeName);
            // A zero handle means no theme data for this window and class, so construction fails
            // with the last Win32 error rather than leaving an object that cannot draw.
            if (this.hTheme == IntPtr.Zero)
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ThemeGraphics()
        {
            // Finalizer path: only the native theme handle is released, since no managed members
            // are touched here.
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes of theme resources
        /// </summary>
        public void Dispose()
        {
            // Releases the handle now and skips the finalizer, so CloseThemeData is not reached a
            // second time through the finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of theme resources
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Both Dispose and the finalizer come here; the zero check skips closing when no
            // handle is held.
            if (this.hTheme != IntPtr.Zero)
            {
                Theme.CloseThemeData(new HandleRef(this, this.hTheme));
                // Keeps this object reachable until the native close returns, so the finalizer
                // cannot run while the handle is still in use.
                GC.KeepAlive(this);
            }
        }
        #endregion

        /// <summary>
        /// Draws the theme background
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="part">Part ID</param>
        /// <param name="state">State ID</param>
        /// <param name="rect">Draw rectangle</param>
        /// <param name="clipRect">Clip rectangle</param>
        public void DrawBackground(Graphics g, int partId, int stateId, Rectangle rect, Rectangle clipRect)
        {
            // The second argument to FromGraphics is true here and in every other call in this
            // class; the context is released when the using block ends, before the Graphics is
            // used again.
            using (DeviceContext dc = DeviceContext.FromGraphics(g, true))
            {
                // Only the part of rect inside clipRect is painted; the group box uses this to
                // draw one frame in separate strips.
                Theme.DrawThemeBackground(new HandleRef(this, this.hTheme), new HandleRef(dc, dc.Handle), partId, stateId, rect, clipRect);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Draws the theme background
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="part">Part ID</param>
        /// <param name="state">State ID</param>
        /// <param name="rect">Draw rectangle</param>
        public void DrawBackground(Graphics g, int partId, int stateId, Rectangle rect)
        {
            using (DeviceContext dc = DeviceContext.FromGraphics(g, true))
            {
                // Passing IntPtr.Zero as the clip rectangle paints the whole of rect.
                Theme.DrawThemeBackground(new HandleRef(this, this.hTheme), new HandleRef(dc, dc.Handle), partId, stateId, rect, IntPtr.Zero);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Overload for a caller that already owns a DeviceContext; it does not create or release
        /// one.
        /// </summary>
        public void DrawBackground(Gardatra.Windows.Forms.Gdi.DeviceContext dc, int partId, int stateId, Rectangle rect)
        {
            Theme.DrawThemeBackground(new HandleRef(this, this.hTheme), new HandleRef(dc, dc.Handle), partId, stateId, rect, IntPtr.Zero);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Draws text using the visual style text renderer
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="text">Text</param>
        /// <param name="font">Font</param>
        /// <param name="part">Part ID</param>
        /// <param name="state">State ID</param>
        /// <param name="rect">Draw rectangle</param>
        /// <param name="options">Options</param>
        /// <param name="gray">Grayed style</param>
        public void DrawString(Graphics g, string text, Font font, int partId, int stateId, Rectangle rect, ThemeTextOptions options, bool gray)
        {
            // The theme text call draws through GDI, so the managed Font is turned into an HFONT
            // and selected into the device context for the length of the call.
            using (DeviceContext dc = DeviceContext.FromGraphics(g, true))
            {
                // The HFONT from ToHfont is a new GDI object that the GdiFont wrapper holds for
                // the duration of the call.
                using (GdiFont gdiFont = new GdiFont(font.ToHfont(), false))
                {
                    using (dc.SelectObject(gdiFont))
                    {
                        // The length is text.Length, so a null text throws before the native call.
                        Theme.DrawThemeText(new HandleRef(this, this.hTheme), new HandleRef(dc, dc.Handle), partId, stateId, text, text.Length, options, gray ? ThemeTextGrayMode.Grayed : ThemeTextGrayMode.Normal, rect);
                    }
                }
            }
        }

        /// <summary>
        /// Measures text using the visual style text renderer
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="text">Text</param>
        /// <param name="font">Font</param>
        /// <param name="part">Part ID</param>
        /// <param name="state">State ID</param>
        /// <param name="options">Options</param>
        public Rectangle MeasureString(Graphics g, string text, Font font, int partId, int stateId, ThemeTextOptions options)
        {
            using (DeviceContext dc = DeviceContext.FromGraphics(g, true))
            {
                using (GdiFont gdiFont = new GdiFont(font.ToHfont(), false))
                {
                    // Selecting the font before measuring makes the extent match the font that
                    // DrawString will select.
                    using (GdiSelect select = dc.SelectObject(gdiFont))
                    {
                        NativeGdi.RECT rect = new NativeGdi.RECT();
                        // No bounding rectangle is passed (null), so the extent is measured
                        // without a layout limit; the result is written into rect.
                        Theme.GetThemeTextExtent(new HandleRef(this, this.hTheme), new HandleRef(dc, dc.Handle), partId, stateId, text, text.Length, options, null, rect);
                        GC.KeepAlive(this);
                        return rect.ToRectangle();
                    }
                }
            }
        }

        /// <summary>
        /// Draws an edge
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="partId">Part ID</param>
        /// <param name="stateId">State ID</param>
        /// <param name="rect">Edge area</param>
        /// <param name="edge">Edge style</param>
        /// <param name="options">Options</param>
        /// <param name="content">Content area</param>
        public void DrawEdge(Graphics g, int partId, int stateId, Rectangle rect, ThemeBorderStyles edge, ThemeBorderOptions options, out Rectangle content)
        {
            using (DeviceContext dc = DeviceContext.FromGraphics(g, true))
            {
                // Adjust is always added, so the native call also returns the area left inside the
                // edge even if the caller did not ask for it.
                options |= ThemeBorderOptions.Adjust;
                NativeGdi.RECT _content;
                Theme.DrawThemeEdge(new HandleRef(this, this.hTheme), new HandleRef(dc, dc.Handle), partId, stateId, rect, edge, options, out _content);
                GC.KeepAlive(this);
                // Converts the edge-based RECT into a Rectangle; for example l=2, t=2, r=98, b=48
                // gives a 96 by 46 rectangle at (2,2).
                content = Rectangle.FromLTRB(_content.l, _content.t, _content.r, _content.b);
            }
        }

        /// <summary>
        /// Draws an edge
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="partId">Part ID</param>
        /// <param name="stateId">State ID</param>
        /// <param name="rect">Edge area</param>
        /// <param name="edge">Edge style</param>
        /// <param name="options">Options</param>
        public void DrawEdge(Graphics g, int partId, int stateId, Rectangle rect, ThemeBorderStyles edge, ThemeBorderOptions options)
        {
            using (DeviceContext dc = DeviceContext.FromGraphics(g, true))
            {
                options |= ThemeBorderOptions.Adjust;
                // Adjust is still set, but the content rectangle is discarded because IntPtr.Zero
                // is passed as the output.
                Theme.DrawThemeEdge(new HandleRef(this, this.hTheme), new HandleRef(dc, dc.Handle), partId, stateId, rect, edge, options, IntPtr.Zero);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets a color from the theme portion
        /// </summary>
        /// <param name="part">Part ID</param>
        /// <param name="state">State ID</param>
        /// <param name="prop">Color Property ID</param>
        /// <returns>Color</returns>
        public Color GetColor(int partId, int stateId, int colorId)
        {
            // The theme returns a Win32 COLORREF, which FromWin32 converts into a Color.
            Theme.GetThemeColor(new HandleRef(this, this.hTheme), partId, stateId, colorId, out int color);
            GC.KeepAlive(this);
            return ColorTranslator.FromWin32(color);
        }

        /// <summary>
        /// Gets margin values
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="part">Part ID</param>
        /// <param name="state">State ID</param>
        /// <param name="propId">Margin Type ID</param>
        /// <param name="rect">RECT</param>
        /// <returns>Margin values</returns>
        public Margins GetMargins(Graphics g, int partId, int stateId, int propId, Rectangle rect)
        {
            using (DeviceContext dc = DeviceContext.FromGraphics(g, true))
            {
                // propId is one of the ThemeMargins constants, such as
                // ThemeMargins.ContentMargins.
                Theme.GetThemeMargins(new HandleRef(this, this.hTheme), new HandleRef(dc, dc.Handle), partId, stateId, propId, rect, out Margins margins);
                GC.KeepAlive(this);
                return margins;
            }
        }

        /// <summary>
        /// Draws an icon from an image list
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="part">Part ID</param>
        /// <param name="state">State ID</param>
        /// <param name="rect">Draw area</param>
        /// <param name="imageList">Image list</param>
        /// <param name="imageIndex">Image index</param>
        public void DrawIcon(Graphics g, int partId, int stateId, Rectangle rect, ImageList imageList, int imageIndex)
        {
            using (DeviceContext dc = DeviceContext.FromGraphics(g, true))
            {
                // The image list handle is passed to the native call; the list must stay
                // undisposed while drawing.
                Theme.DrawThemeIcon(new HandleRef(this, this.hTheme), new HandleRef(dc, dc.Handle), partId, stateId, rect, imageList.Handle, imageIndex);
                GC.KeepAlive(this);
            }
        }
    }
}
