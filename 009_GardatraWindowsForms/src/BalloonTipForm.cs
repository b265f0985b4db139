namespace Gardatra.Windows.Forms {

  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;


  /// <summary>
  /// Balloon with a bold title, a wrapped description and an optional 16x16 icon. It resizes itself
  /// in OnLoad to fit the text.
  /// </summary>
  internal class BalloonTipForm : BalloonForm {

    private const int MinimumWidth = 250;

    private Label titleLabel;
    private Label descriptionLabel;
    private Icon icon;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private bool moveDown;


    public BalloonTipForm(bool moveDown) {

      InitializeComponent();

      this.moveDown = moveDown;
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {

      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }


    public String Title {

      get { return titleLabel.Text; }
      set { titleLabel.Text = value; }
    }


    public String Description {

      get { return descriptionLabel.Text; }
      set { descriptionLabel.Text = value; }
    }


    public Icon Icon {

      get { return icon; }
      set { icon = value; }
    }


    protected override void OnPaint(PaintEventArgs e) {

      base.OnPaint(e);

      if (icon != null) {

        // See if there is a large enough image available before using DrawIconUnstretched
        Rectangle rectangle = new Rectangle(24, 24, 16, 16);
        if (icon.Size == rectangle.Size) {
          e.Graphics.DrawIconUnstretched(icon, rectangle);
        } else {
          // Icons of any other size are scaled into the 16x16 box at (24, 24).
          e.Graphics.DrawIcon(icon, rectangle);
        }
      }
    }


    protected override void OnLoad(EventArgs e) {

      base.OnLoad(e);

      // CAUTION: Only works in the context of a window
      using (Graphics graphics = descriptionLabel.CreateGraphics()) {

        graphics.PageUnit = GraphicsUnit.Pixel;

        // Calculate an estimate for the maximum width
        double maximumWidth = MinimumWidth;
        maximumWidth = Math.Max(maximumWidth, graphics.MeasureString(titleLabel.Text, titleLabel.Font).Width);
        // Splitting on spaces and newlines makes the estimate the widest single word, not the
        // widest line. The width is never below 250 or the title width.
        String[] lines = descriptionLabel.Text.Split('\n', ' ');
        foreach (String line in lines) {
          maximumWidth = Math.Max(maximumWidth, graphics.MeasureString(line, descriptionLabel.Font).Width);
        }

        // Use that estimate for a more accurate calulation
        int oldLabelHeight = descriptionLabel.Height;
        SizeF size = graphics.MeasureString(descriptionLabel.Text, descriptionLabel.Font, (int) Math.Ceiling(maximumWidth));
        int newLabelHeight = Math.Max(oldLabelHeight, (int) Math.Ceiling(size.Height));
        int deltaHeight = newLabelHeight - descriptionLabel.Height;
        // With the designer label width 232 and a 250 estimate, deltaWidth is 18 and the form
        // grows 18 pixels wider.
        int deltaWidth = (int) Math.Ceiling(maximumWidth) - descriptionLabel.Width;

        if (deltaHeight != 0) {
          Height += deltaHeight;
          Width += deltaWidth;
        }
        else {
          SetBoundsCore(Left, Top, Width + deltaWidth, Height, BoundsSpecified.All);
        }

        // Unfortunatly the description label which is below the title
        // isn't completely filled with text. It seems to be centered; but that doesn't
        // work in this situation. We are always interested in the top-alignment
        // so we have to move the form (and its label) to top.
        if (!moveDown) {
          // If the label grows from 16 to 42 pixels, deltaHeight is 26 and Top moves up 26, so the
          // bottom edge with the stem stays in place.
          this.Top -= deltaHeight;
        }
      }
    }


    private void InitializeComponent() {

      this.titleLabel = new Label();
      this.descriptionLabel = new Label();
      this.SuspendLayout();
      // 
      // titleLabel
      // 
      this.titleLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
      this.titleLabel.BackColor = Color.Transparent;
      this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
      this.titleLabel.Location = new System.Drawing.Point(48, 24);
      this.titleLabel.Name = "titleLabel";
      this.titleLabel.Size = new System.Drawing.Size(232, 16);
      this.titleLabel.TabIndex = 1;
      this.titleLabel.Text = "Title";
      this.titleLabel.UseMnemonic = false;
      // 
      // descriptionLabel
      // 
      this.descriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.descriptionLabel.BackColor = Color.Transparent;
      this.descriptionLabel.Location = new System.Drawing.Point(48, 48);
      this.descriptionLabel.Name = "descriptionLabel";
      this.descriptionLabel.Size = new System.Drawing.Size(232, 16);
      this.descriptionLabel.TabIndex = 1;
      this.descriptionLabel.Text = "Description";
      this.descriptionLabel.UseMnemonic = false;
      // 
      // BalloonTipForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(300, 88);
      this.CloseBox = false;
      this.Controls.Add(this.titleLabel);
      this.Controls.Add(this.descriptionLabel);
      this.Name = "BalloonTipForm";
      this.ResumeLayout(false);
    }
  }
}
