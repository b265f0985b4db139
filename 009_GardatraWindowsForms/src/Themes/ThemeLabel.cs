/*
 * A label that paints its own text with GDI+ on top of the parent's theme background, and can
 * attach its full text to a ToolTip whenever that text does not fit the control. The tooltip is
 * refreshed each time the text, the tooltip, the size or the trimming mode changes, and
 * HasOverflow decides whether the tooltip gets the text or is cleared. Trimming feeds a
 * StringFormat in OnPaint. BackColor and FlatStyle are fixed in the constructor, and their setters
 * ignore new values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// Label with support of visual styles
    /// </summary>
    public class ThemeLabel : Label
    {
        /// <summary>
        /// Optional; while null, UpdateTooltip neither sets nor clears any tooltip text.
        /// </summary>
        private ToolTip tooltip;
        private StringTrimming trimming = StringTrimming.None;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ThemeLabel()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // Transparent is accepted here only because SupportsTransparentBackColor was enabled
            // just above.
            base.BackColor = Color.Transparent;
            base.FlatStyle = FlatStyle.Standard;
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
        /// Gets/sets the text
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { 
                // The base text is stored before UpdateTooltip runs, so the overflow test measures
                // the new value.
                base.Text = value;
                UpdateTooltip();
            }
        }

        /// <summary>
        /// Gets/sets the tooltip control
        /// </summary>
        public ToolTip Tooltip
        {
            get { return this.tooltip; }
            set { 
                this.tooltip = value;
                UpdateTooltip();
            }
        }

        /// <summary>
        /// This member overrides Control.OnSizeChanged
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateTooltip();
        }

        /// <summary>
        /// Enables string trimming
        /// </summary>
        public StringTrimming Trimming
        {
            get { return trimming; }
            set { 
                trimming = value;
                // Repaint so OnPaint picks up the new trimming mode.
                this.Invalidate();
                UpdateTooltip();
            }
        }

        /// <summary>
        /// Updates the tooltip text
        /// </summary>
        private void UpdateTooltip()
        {
            if (this.tooltip != null)
            {
                // Overflowing text is attached as the tooltip; otherwise null removes any earlier
                // tooltip for this label.
                if (this.HasOverflow)
                    this.tooltip.SetToolTip(this, this.Text);
                else
                    this.tooltip.SetToolTip(this, null);
            }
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
        /// Paints the background
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (ThemePaint.IsThemeAvailable)
                ThemePaint.DrawParentBackground(this, e.Graphics, e.ClipRectangle);
            else
                base.OnPaintBackground(e);
        }

        /// <summary>
        /// Indicates if the content is to large for the control
        /// </summary>
        private bool HasOverflow
        {
            get
            {
                // Reading Handle creates the window handle if it does not exist yet, so this check
                // works even before the label is shown.
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    // Measured without a layout width, so the text is not wrapped. For example, a
                    // 120 by 15 string in a 100 by 20 label overflows by width.
                    SizeF stringSize = g.MeasureString(base.Text, this.Font);
                    return stringSize.Width > this.Width || stringSize.Height > this.Height;
                }
            }
        }

        /// <summary>
        /// Paints the control
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Text painting is custom whether or not themes are available; only the background
            // depends on theme support.
            using (Brush fontBrush = new SolidBrush(this.ForeColor))
            {
                using (StringFormat strFormat = new StringFormat())
                {
                    strFormat.Trimming = this.trimming;
                    // Any trimming other than None also turns off wrapping, so the text stays on
                    // one line and is cut at the right edge by the chosen trimming.
                    if (this.trimming != System.Drawing.StringTrimming.None)
                        strFormat.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap;
                    if (this.Enabled)
                    {
                        // Enabled text is drawn in ForeColor across the full client rectangle,
                        // using the trimming format.
                        e.Graphics.DrawString(base.Text, base.Font, fontBrush, this.ClientRectangle, strFormat);
                    }
                    else
                    {
                        // Draw faked disabled string
                        ControlPaint.DrawStringDisabled(e.Graphics, base.Text, base.Font, SystemColors.Control, this.ClientRectangle, strFormat);
                    }
                }
            }
        }
    }
}
