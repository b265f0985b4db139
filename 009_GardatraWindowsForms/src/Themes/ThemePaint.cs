/*
 * Static helpers that draw with the visual-style theme when one is active and with ControlPaint
 * otherwise. Theme availability is tested once, when the type is initialized, and that cached
 * answer picks the branch in each drawing method. Every themed call opens a short-lived
 * ThemeGraphics for a named theme and disposes of it right after drawing.
 */
using Gardatra.Windows.Forms.Themes.Interop;
using System.Windows.Forms;
using System.Drawing;
using Gardatra.Windows.Forms.Gdi;
using Gardatra.Windows.Forms.Interop;
using Gardatra.Drawing;

namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// Provides methodes for drawing with visual themes
    /// </summary>
    public sealed class ThemePaint
    {
        /// <summary>
        /// Private so no instances are created; only static members are used.
        /// </summary>
        private ThemePaint() { }

        /// <summary>
        /// Evaluated once during type initialization; later theme changes are not seen through
        /// IsThemeAvailable.
        /// </summary>
        private static bool isThemeAvailable = IsAvailable();

        /// <summary>
        /// Determines if theme support is available
        /// </summary>
        /// <returns>True if available, false otherwise</returns>
        private static bool IsAvailable()
        {
            // Any exception from the native check counts as no theme support, so it cannot fail
            // the type initialization.
            try
            {
                return Theme.IsThemeActive();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Determines if themes are available
        /// </summary>
        public static bool IsThemeAvailable
        {
            get { return isThemeAvailable; }
        }

        /// <summary>
        /// Paints a background with theme parent
        /// </summary>
        /// <param name="window">Window</param>
        /// <param name="g">Graphics</param>
        /// <param name="rect">Rectangle</param>
        public static void DrawParentBackground(IWin32Window window, Graphics g, Rectangle rect)
        {
            // The Graphics is wrapped as a device context for the native call and released when
            // the using ends.
            using (DeviceContext dc = DeviceContext.FromGraphics(g, true))
            {
                Theme.DrawThemeParentBackground(window.Handle, dc.Handle, rect);
            }
        }


        /// <summary>
        /// Draws a check box state
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="state">State</param>
        /// <param name="rect">Rectangle</param>
        public static void DrawCheckBox(IWin32Window window, Graphics g, int state, Rectangle rect)
        {
            if(isThemeAvailable)
            {
                // The caller's state is passed to the theme unchanged.
                using(ThemeGraphics tg = new ThemeGraphics(window, "BUTTON"))
                {
                    tg.DrawBackground(g, 3, state, rect);
                }
            }
            else
            {
                // Without themes the state number is read in groups of four: a state above 4 means
                // checked, and the position within the group selects pushed (3) or inactive (4).
                // For example, state 7 gives Checked and Pushed, since (7-1)%4+1 is 3. State 4
                // gives Inactive alone, and state 2 stays Normal.
                ButtonState cbState = ButtonState.Normal;
                if (state > 4)
                    cbState |= ButtonState.Checked;
                if ((state - 1) % 4 + 1 == 3)
                    cbState |= ButtonState.Pushed;
                if ((state - 1) % 4 + 1 == 4)
                    cbState |= ButtonState.Inactive;

                // A 13 by 13 glyph size is fitted into rect, centered, and the check box is drawn
                // in the resulting destination rectangle.
                FitData fitData = ImageUtility.FitIn(new Size(13, 13), rect, ContentAlignment.MiddleCenter);
                ControlPaint.DrawCheckBox(g, fitData.Destination, cbState);
            }
        }

        /// <summary>
        /// Draws the tooltip close button
        /// </summary>
        /// <param name="window">Window</param>
        /// <param name="g">Graphics</param>
        /// <param name="state">State</param>
        /// <param name="rect">Rectangle</param>
        public static void DrawTooltipCloseButton(IWin32Window window, Graphics g, int state, Rectangle rect)
        {
            if (isThemeAvailable)
            {
                // The ThemeGraphics constructor throws if the tooltip theme data cannot be opened.
                using (ThemeGraphics tg = new ThemeGraphics(window, "TOOLTIP"))
                {
                    tg.DrawBackground(g, TooltipTheme.Close.PartId, state, rect);
                }
            }
            else
            {
                // ButtonState has no hot value, so Hot is drawn as Normal. Any state other than
                // the three tooltip close states is drawn as Inactive.
                ButtonState bs;
                switch (state)
                {
                    case TooltipTheme.Close.Normal:
                        bs = ButtonState.Normal;
                        break;
                    case TooltipTheme.Close.Pressed:
                        bs = ButtonState.Pushed;
                        break;
                    case TooltipTheme.Close.Hot:
                        bs = ButtonState.Normal;
                        break;
                    default:
                        bs = ButtonState.Inactive;
                        break;
                }
                ControlPaint.DrawCaptionButton(g, rect, CaptionButton.Close, bs);
            }
        }
    }
}
