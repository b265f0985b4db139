/*
 * A link label that keeps the full caption in its own field and shows either that caption or a
 * shortened form of it, drawn over the parent's theme background. Every change of text, tooltip,
 * size or trimming goes through UpdateText. UpdateText measures the full caption with HasOverflow,
 * writes the displayed string to base.Text, stretches a non-empty link area over it, and sets or
 * clears the tooltip. GetStringFormat turns TextAlign, RightToLeft and UseMnemonic into a
 * StringFormat shared by the overflow test and the disabled painting, so measuring and drawing use
 * the same layout.
 */
using System;
using System.Windows.Forms;
using Gardatra.Drawing;
using System.ComponentModel;
using System.Drawing;

namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// LinkLabel with support for visual styles
    /// </summary>
    public partial class ThemeLinkLabel : LinkLabel
    {
        private ToolTip tooltip;
        /// <summary>
        /// The full caption. base.Text holds what is actually displayed, which may be a shortened
        /// form.
        /// </summary>
        private string text = string.Empty;
        /// <summary>
        /// When true, an overflowing caption is shortened for display instead of being shown in
        /// full.
        /// </summary>
        private bool trimming = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public ThemeLinkLabel()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            base.BackColor = Color.Transparent;
            base.FlatStyle = FlatStyle.Standard;
        }

        /// <summary>
        /// Gets/sets the background color
        /// </summary>
        [Browsable(false)]
        public override System.Drawing.Color BackColor
        {
            get { return base.BackColor; }
            set { }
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
        /// Gets/sets the text
        /// </summary>
        new public string Text
        {
            // This property hides the base Text rather than overriding it, so code holding a
            // LinkLabel or Control reference reads base.Text, the displayed string.
            get { return this.text; }
            set
            {
                // Null is stored as an empty string, so measuring and Length never see null.
                if (value == null)
                    value = string.Empty;
                this.text = value;
                UpdateText();
            }
        }

        /// <summary>
        /// Updates the displayed text
        /// </summary>
        /// <summary>
        /// The layout of the label's text: its TextAlign, reading order and mnemonic setting.
        /// </summary>
        private StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            ContentAlignment align = this.TextAlign;
            // ContentAlignment values are single bits, so one mask per column and one per row pick
            // the alignment. For example, MiddleRight yields Alignment Far and LineAlignment
            // Center.
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                format.Alignment = StringAlignment.Center;
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                format.Alignment = StringAlignment.Far;
            else
                format.Alignment = StringAlignment.Near;
            if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                format.LineAlignment = StringAlignment.Center;
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                format.LineAlignment = StringAlignment.Far;
            else
                format.LineAlignment = StringAlignment.Near;
            // Only RightToLeft.Yes sets the direction flag; No and Inherit leave it off.
            if (this.RightToLeft == RightToLeft.Yes)
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            // With UseMnemonic an ampersand underlines the character after it; otherwise
            // ampersands are drawn as plain text.
            format.HotkeyPrefix = this.UseMnemonic ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
            return format;
        }

        private void UpdateText()
        {
            bool hasOverflow = this.HasOverflow;
            // Shortening happens only when trimming is on. An overflowing caption with trimming
            // off is shown in full and only gets the tooltip.
            if (hasOverflow && this.trimming)
            {
                // The shortened string is fitted using an underlined copy of the font and a width
                // 20 pixels less than the control width; the font copy is disposed afterward.
                using (Font f = new Font(this.Font, this.Font.Style | FontStyle.Underline))
                {
                    base.Text = LightweightShell.GetShortenedString(this, this.Text, f, base.Width - 20);
                }
            }
            else
            {
                base.Text = this.text;
            }

            // A non-empty link area is reset to cover the whole displayed text, which keeps it in
            // range after shortening. An empty link area stays empty.
            if (!base.LinkArea.IsEmpty)
                base.LinkArea = new LinkArea(0, base.Text.Length);

            // Update tooltip
            if (this.tooltip != null)
            {
                // The tooltip shows the full caption whenever it overflows, whether or not the
                // displayed text was shortened.
                if(hasOverflow)
                    this.tooltip.SetToolTip(this, this.text);
                else
                    this.tooltip.SetToolTip(this, null);
            }
        }

        /// <summary>
        /// Gets/sets the tooltip control
        /// </summary>
        public ToolTip Tooltip
        {
            get { return this.tooltip; }
            set { this.tooltip = value; UpdateText(); }
        }

        /// <summary>
        /// This member overrides Control.OnSizeChanged
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateText();
        }

        /// <summary>
        /// Enables string trimming
        /// </summary>
        public bool Trimming
        {
            get { return trimming; }
            set { 
                trimming = value;
                // Invalidate repaints the label; UpdateText then applies or removes the
                // shortening.
                this.Invalidate();
                UpdateText();
            }
        }

        /// <summary>
        /// Indicates if the content is to large for the control
        /// </summary>
        private bool HasOverflow
        {
            get
            {
                // Reading Handle creates the window handle if it does not exist yet.
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    using (StringFormat sf = GetStringFormat())
                    {
                        // The full caption is measured with the control width as the layout width
                        // and the same format used for painting, so it wraps as it would be drawn.
                        // Overflow is reported when either measured dimension exceeds the
                        // control's. For example, two wrapped lines of 15 pixels each overflow a
                        // label 20 pixels high.
                        SizeF stringSize = g.MeasureString(this.Text, this.Font, this.Width, sf);
                        return stringSize.Width > this.Width || stringSize.Height > this.Height;
                    }
                }
            }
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
        /// Paints the control
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Enabled labels, and any label when themes are unavailable, use LinkLabel's own
            // painting; only a disabled label under themes is drawn here.
            if (this.Enabled || !ThemePaint.IsThemeAvailable)
                base.OnPaint(e);
            else
            {
                // Paint back color
                this.OnPaintBackground(new PaintEventArgs(e.Graphics, base.ClientRectangle));

                // Draw faked disabled string
                using (StringFormat strFormat = this.GetStringFormat())
                {
                    // base.Text is drawn so a shortened caption stays shortened. ControlLight is
                    // the base color, and the same format as the overflow test keeps the alignment
                    // consistent.
                    ControlPaint.DrawStringDisabled(e.Graphics, base.Text, this.Font, SystemColors.ControlLight, this.ClientRectangle, strFormat);
                }
            }
        }
    }
}
