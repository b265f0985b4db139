using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// UserControl with support for visual styles
    /// </summary>
    public class ThemeUserControl : UserControl
    {
        /// <summary>
        /// Gets/sets the background color
        /// </summary>
        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            // The setter ignores every value, so BackColor cannot be changed.
            set { }
        }

        /// <summary>
        /// Paints the background
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // With themes, the themed parent background is painted in place of BackColor.
            if (ThemePaint.IsThemeAvailable)
                Gardatra.Windows.Forms.Themes.ThemePaint.DrawParentBackground(this, e.Graphics, e.ClipRectangle);
            else
                base.OnPaintBackground(e);
        }

        /// <summary>
        /// Paints the control
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // With or without themes, base painting raises the Paint event.
            base.OnPaint(e);
        }
    }
}
