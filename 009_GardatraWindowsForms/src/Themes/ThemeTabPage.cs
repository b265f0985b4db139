using System.Windows.Forms;

namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// Tab page with support for visual styles
    /// </summary>
    public class ThemeTabPage : TabPage
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public ThemeTabPage()
        {
            // These styles are set only by the parameterless constructor; the text constructor
            // does not set them.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="text">Tab page text</param>
        public ThemeTabPage(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Paints the background
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // With themes, the parent's background is painted through the tab page.
            if (ThemePaint.IsThemeAvailable)
                ThemePaint.DrawParentBackground(this, e.Graphics, e.ClipRectangle);
            else
                base.OnPaintBackground(e);
        }
    }
}
