/*
 * Draws a group box frame and caption through the visual-style BUTTON theme when ThemePaint
 * reports themes available, and otherwise falls back to the standard GroupBox painting with a
 * system flat style. UpdateThemeMode sets the base FlatStyle and BackColor for the chosen mode.
 * The public setters for those two properties ignore new values, so callers cannot undo that
 * choice. In themed mode all drawing happens in OnPaintBackground, in this order: the parent
 * background, then the frame clipped around the caption, then the caption itself. OnPaint then
 * adds nothing.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// Themed group box
    /// </summary>
    public class ThemeGroupBox : GroupBox
    {
        /// <summary>
        /// Horizontal padding in pixels added on each side of the caption, so the frame line stops
        /// short of the text.
        /// </summary>
        private const int TextMargin = 2;
        /// <summary>
        /// Distance in pixels from the left edge at which the caption starts; the frame line runs
        /// this far before the caption gap.
        /// </summary>
        private const int TextOffset = 8;

        #region Contructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ThemeGroupBox()
        {
            // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaintBackground and
            // OnPaint. SupportsTransparentBackColor must be on before UpdateThemeMode assigns
            // Color.Transparent, because WinForms rejects a transparent back color otherwise.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateThemeMode();
        }
        #endregion

        /// <summary>
        /// Gets/sets the background color
        /// </summary>
        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { }
        }

        /// <summary>
        /// Overrides the default window procedure
        /// </summary>
        /// <param name="message">Message</param>
        protected override void WndProc(ref Message message)
        {
            // When this message arrives, the flat style and back color are recomputed before the
            // base procedure handles the message.
            if (message.Msg == 0x31a)
                this.UpdateThemeMode();
            base.WndProc(ref message);
        }

        /// <summary>
        /// Gets/sets the flat style
        /// </summary>
        [Browsable(false)]
        new public FlatStyle FlatStyle
        {
            get { return base.FlatStyle; }
            set { }
        }

        /// <summary>
        /// Updates the theme mode
        /// </summary>
        private void UpdateThemeMode()
        {
            if (ThemePaint.IsThemeAvailable)
            {
                base.FlatStyle = FlatStyle.Standard;
                base.BackColor = Color.Transparent;
            }
            else
            {
                base.BackColor = Control.DefaultBackColor;
                base.FlatStyle = FlatStyle.System;
            }
        }

        /// <summary>
        /// Paints the background
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Without themes the GroupBox background painting is used unchanged.
            if (ThemePaint.IsThemeAvailable)
            {
                Graphics g = e.Graphics;

                // Paint parent
                ThemePaint.DrawParentBackground(this, g, e.ClipRectangle);

                // The ThemeGraphics constructor throws if the theme data cannot be opened; the
                // using closes the theme handle when this paint finishes.
                using (ThemeGraphics tg = new ThemeGraphics(this, "BUTTON"))
                {
                    // Measure
                    Rectangle textRect;
                    // State 1 is used while enabled and state 2 while disabled, here and in every
                    // draw call below, so caption and frame always match.
                    if (this.Enabled)
                        textRect = tg.MeasureString(g, this.Text, this.Font, 4, 1, ThemeTextOptions.None);
                    else
                        textRect = tg.MeasureString(g, this.Text, this.Font, 4, 2, ThemeTextOptions.None);

                    // Adjust
                    textRect.Offset(TextOffset, 0);
                    // Worked example: a caption measured 40 by 14 becomes textRect (8,0,40,14)
                    // after the offset and runRect (6,0,44,14) after the inflate.
                    Rectangle runRect = textRect;
                    runRect.Inflate(TextMargin, 0);

                    // Define
                    Rectangle lineRect = new Rectangle(0, runRect.Height / 2, this.Width, this.Height - runRect.Height / 2);
                    // Continuing the example in a 200 by 100 control, the frame is (0,7,200,93),
                    // so its top line passes through the caption's middle. The three clips are
                    // (0,0,8,14) left of the caption, (52,0,148,14) right of it and (0,14,200,86)
                    // below the caption row, so nothing is drawn between x 8 and 52 in the top
                    // row.
                    Rectangle lineRect1 = new Rectangle(0, 0, TextOffset, runRect.Height);
                    Rectangle lineRect2 = new Rectangle(TextOffset + runRect.Width, 0, this.Width - runRect.Width - TextOffset, textRect.Height);
                    Rectangle lineRect3 = new Rectangle(0, runRect.Height, this.Width, this.Height - runRect.Height);

                    // Draw
                    if (this.Enabled)
                    {
                        // The frame is drawn once per clip rectangle, so it appears everywhere
                        // except behind the caption.
                        tg.DrawBackground(g, 4, 1, lineRect, lineRect1);
                        tg.DrawBackground(g, 4, 1, lineRect, lineRect2);
                        tg.DrawBackground(g, 4, 1, lineRect, lineRect3);
                    }
                    else
                    {
                        tg.DrawBackground(g, 4, 2, lineRect, lineRect1);
                        tg.DrawBackground(g, 4, 2, lineRect, lineRect2);
                        tg.DrawBackground(g, 4, 2, lineRect, lineRect3);
                    }

                    // Draw string
                    if (this.Text != null && this.Text.Length > 0)
                    {
                        // The caption is skipped when the invalidated area does not reach it;
                        // NoClip lets the text run past textRect.
                        if (e.ClipRectangle.IntersectsWith(textRect))
                        {
                            if (this.Enabled)
                                tg.DrawString(g, this.Text, this.Font, 4, 1, textRect, ThemeTextOptions.NoClip, false);
                            else
                                tg.DrawString(g, this.Text, this.Font, 4, 2, textRect, ThemeTextOptions.NoClip, false);
                        }
                    }
                }
            }
            else
                base.OnPaintBackground(e);
        }

        /// <summary>
        /// Paints the control
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // In themed mode OnPaintBackground has already drawn the frame and caption, so nothing
            // is added here.
            if (!ThemePaint.IsThemeAvailable)
                base.OnPaint(e);
        }
    }
}
