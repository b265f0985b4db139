/*
 * Shows a borderless, tooltip-style window clipped to a rounded rectangle with a triangular stem,
 * with a blurred drop shadow drawn by a separate LayeredForm that follows its position, size and
 * visibility. CreateBalloonPath is the single source of the shape: UpdateRegion turns it into the
 * window Region and the shadow bitmap, and OnPaint strokes the same path as the outline.
 * Show(Rectangle) places the window so the stem tip touches a screen rectangle, switching to
 * another stem side if the first choice leaves the working area. While visible, an application
 * message filter closes the balloon on some mouse clicks, and it also closes on app deactivation,
 * on its close box, or when the owning form closes.
 */
using System;
using System.ComponentModel;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Gardatra.Drawing;
using Gardatra.Windows.Forms.Themes;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms {
  /// <summary>
  /// 表示一个气球窗体。
  /// </summary>
  public class BalloonForm : Form {

    #region Fields

    /// <summary>
    /// Application-wide filter, added and removed in SetVisibleCore. For any mouse button message,
    /// client or non-client, sent to any window of the application, it closes the balloon when the
    /// cursor lies inside the form's bounding rectangle but outside its Region, such as the cut
    /// corners or the space beside the stem.
    /// </summary>
    private class Filter : IMessageFilter {

      private BalloonForm balloon;

      public Filter(BalloonForm balloon) {
        this.balloon = balloon;
      }

      public bool PreFilterMessage(ref Message m) {
        // Nothing sets this to true, so every message still goes on to its target window,
        // including the click that closed the balloon.
        bool handled = false;



        switch(m.Msg) {
          // mouse

          case 0x00a1: // WM_NCLBUTTONDOWN 
          case 0x00a2: // WM_NCLBUTTONUP
          case 0x00a3: // WM_NCLBUTTONDBLCLK
          case 0x00a4: // WM_NCRBUTTONDOWN
          case 0x00a5: // WM_NCRBUTTONUP
          case 0x00a6: // WM_NCRBUTTONDBLCLK
          case 0x00a7: // WM_NCMBUTTONDOWN
          case 0x00a8: // WM_NCMBUTTONUP
          case 0x00a9: // WM_NCMBUTTONDBLCLK
          case 0x00ab: // WM_NCXBUTTONDOWN
          case 0x00ac: // WM_NCXBUTTONUP
          case 0x00ad: // WM_NCXBUTTONDBLCLK
          case 0x0201: // WM_LBUTTONDOWN
          case 0x0202: // WM_LBUTTONUP
          case 0x0203: // WM_LBUTTONDBLCLK
          case 0x0204: // WM_RBUTTONDOWN
          case 0x0205: // WM_RBUTTONUP
          case 0x0206: // WM_RBUTTONDBLCLK
          case 0x0207: // WM_MBUTTONDOWN
          case 0x0208: // WM_MBUTTONUP
          case 0x0209: // WM_MBUTTONDBLCLK
          case 0x020b: // WM_XBUTTONDOWN
          case 0x020c: // WM_XBUTTONUP
          case 0x020d: // WM_XBUTTONDBLCLK
            // The cursor position is read from Control.MousePosition in screen coordinates, not
            // from the message's lParam. Subtracting Left and Top below moves it into the form's
            // own coordinates, which is the space the Region is defined in.
            Rectangle rect = balloon.Bounds;
            if (rect.Contains(Control.MousePosition.X, Control.MousePosition.Y))
              if (!balloon.Region.IsVisible(Control.MousePosition.X - balloon.Left, Control.MousePosition.Y - balloon.Top) &&
              !balloon.Disposing && !balloon.IsDisposed)
                balloon.Close();
            break;
        }
        return handled;
      }
    }

    /// <summary>
    /// Only Dispose reads this, and only when it is non-null.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private Filter filter;
    /// <summary>
    /// Separate window that holds the blurred shadow bitmap. SetBoundsCore keeps its location and
    /// size in step with this form, and SetVisibleCore does the same for its visibility.
    /// </summary>
    private LayeredForm shadow = new LayeredForm();
    private int shadowSize = 8;
    private int roundSize = 5;
    private int stemSize = 15;
    private int stemDistance = 5;
    /// <summary>
    /// Says which side and end of the balloon the stem sits on, not where the balloon sits. TopLeft
    /// puts the stem on the top edge, so Show places the balloon below the anchor rectangle.
    /// </summary>
    private StemDirection stemDirection = StemDirection.BottomLeft;
    private bool noFocus = true;
    /// <summary>
    /// Close-button visual state passed to ThemePaint: 1 normal, 2 hot, 3 pressed, as assigned in
    /// OnMouseMove.
    /// </summary>
    private int closeState = 1;
    /// <summary>
    /// True from a mouse-down on the close box until the next mouse-up; while it is true the form
    /// holds mouse capture.
    /// </summary>
    private bool captureClose = false;
    private bool closeBox = true;

    #endregion

    public BalloonForm() {
      ControlBox = false;
      FormBorderStyle = FormBorderStyle.None;
      this.Name = "BalloonForm";
      this.SetStyle(ControlStyles.ResizeRedraw, true);
      // Must stay Manual because Show(Rectangle) computes Location itself. The StartPosition
      // override below discards assignments so callers cannot change it.
      base.StartPosition = FormStartPosition.Manual;
      ShowInTaskbar = false;
      BackColor = SystemColors.Info;

      shadow.ShowInTaskbar = false;
      shadow.StartPosition = FormStartPosition.Manual;
      shadow.NoFocus = true;

      filter = new Filter(this);

      // Builds the Region and shadow for the default size. Later size changes rebuild them through
      // SetBoundsCore.
      UpdateRegion();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Changing this, or any of the geometry properties below, rebuilds the Region and shadow
    /// bitmap and repaints. Setting an equal value does nothing.
    /// </summary>
    [DefaultValue(StemDirection.BottomLeft), Category("Balloon Style")]
    public StemDirection StemDirection {
      get {
        return stemDirection;
      }
      set {
        if (stemDirection != value) {
          stemDirection = value;
          UpdateRegion();
          Refresh();
        }
      }
    }

    /// <summary>
    /// Sets how far the shadow bitmap extends, how far the shadow is offset (half this value), and
    /// the blur radius (also half).
    /// </summary>
    [Category("Balloon Style"), DefaultValue(8)]
    public int ShadowSize {
      get {
        return shadowSize;
      }
      set {
        if (shadowSize != value) {
          shadowSize = value;
          UpdateRegion();
          Refresh();
        }
      }
    }

    [DefaultValue(10), Category("Balloon Style")]
    public int RoundSize {
      get {
        return roundSize;
      }
      set {
        if (roundSize != value) {
          roundSize = value;
          UpdateRegion();
          Refresh();
        }
      }
    }

    /// <summary>
    /// Also sets the margin that BalloonRect reserves on every side, so larger stems shrink the
    /// body for the same window size.
    /// </summary>
    [Category("Balloon Style"), DefaultValue(15)]
    public int StemSize {
      get {
        return stemSize;
      }
      set {
        if (stemSize != value) {
          stemSize = value;
          UpdateRegion();
          Refresh();
        }
      }
    }

    /// <summary>
    /// Added to RoundSize to give the gap from a corner to the stem, both in CreateBalloonPath and
    /// when Show aligns the stem with the anchor.
    /// </summary>
    [Category("Balloon Style"), DefaultValue(5)]
    public int StemDistance {
      get {
        return stemDistance;
      }
      set {
        if (stemDistance != value) {
          stemDistance = value;
          UpdateRegion();
          Refresh();
        }
      }
    }

    /// <summary>
    /// Read when visibility changes and on WM_MOUSEACTIVATE, so a change applies from the next show
    /// or click.
    /// </summary>
    [DefaultValue(true), Category("Behavior")]
    public bool NoFocus {
      get {
        return noFocus;
      }
      set {
        noFocus = value;
      }
    }

    [DefaultValue(true), Category("Window Style")]
    public bool CloseBox {
      get {
        return closeBox;
      }
      set {
        if (closeBox != value) {
          closeBox = value;
          // Only the close-box area is repainted, and Update paints it at once instead of waiting
          // for the next paint message.
          Invalidate(CloseRectangle);
          Update();
        }
      }
    }

    [Category("Appearance")]
    public override System.Drawing.Color BackColor {
      get {
        return base.BackColor;
      }
      set {
        base.BackColor = value;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public override void ResetBackColor() {
      BackColor = SystemColors.Info;
    }

    /// <summary>
    /// Found by the designer through its naming convention. Together with ResetBackColor it keeps
    /// the SystemColors.Info default out of generated code.
    /// </summary>
    internal bool ShouldSerializeBackColor() {
      return BackColor != SystemColors.Info;
    }

    /// <summary>
    /// Hide the property.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new FormStartPosition StartPosition {
      get {
        return base.StartPosition;
      }
      // Empty setter: assignments are discarded, so the base value set in the constructor stays
      // Manual.
      set {
      }
    }

    #region public property

    /// <summary>
    /// Body rectangle inset by stemSize + 1 on all four sides, which leaves room for a stem on any
    /// side. Example: a 200x100 form with stemSize 15 gives (16, 16, 168, 68).
    /// </summary>
    [Browsable(false)]
    public Rectangle BalloonRect {
      get {
        return new Rectangle(stemSize + 1, stemSize + 1, this.Width - stemSize * 2 - 2, this.Height - stemSize * 2 - 2);
      }
    }

    /// <summary>
    /// Takes rect in screen coordinates. Each case picks an anchor point on the rect's edge and
    /// offsets the window so the stem tip sits on that edge. Example: roundSize 5, stemDistance 5,
    /// stemSize 15 gives offset 10 and width 27. For TopLeft with rect.Left 100, point.X is 110 and
    /// the window X is 83. The stem's vertical edge is at window x 16 + 10 = 26, screen x 109. Its
    /// tip is at window y 1, which is rect.Bottom.
    /// </summary>
    public void Show(Rectangle rect) {

      int offset = roundSize + stemDistance;
      int width = stemSize + offset + 2;
      
      Screen screen = Screen.FromRectangle(rect);
      Rectangle balloonRect = new Rectangle();

      balloonRect.Size = this.Size;

      Point point;
      // Center cases put the balloon's middle on the rect's middle. Left* stems put the balloon to
      // the rect's right, Right* to its left, Top* below it, and Bottom* above it.
      switch (this.stemDirection) {
        case StemDirection.TopLeft:
          point = new Point(rect.Left + offset, rect.Bottom);
          balloonRect.Location = new Point(point.X - width, point.Y - 1);
          break;
        case StemDirection.TopCenterLeft:
        case StemDirection.TopCenterRight:
          point = new Point(rect.Left + (rect.Width - this.Width) / 2, rect.Bottom);
          balloonRect.Location = new Point(point.X, point.Y - 1);
          break;
        case StemDirection.TopRight:
          point = new Point(rect.Right - offset, rect.Bottom);
          balloonRect.Location = new Point(point.X + width - this.Width, point.Y - 1);
          break;
        case StemDirection.BottomLeft:
          point = new Point(rect.Left + offset, rect.Top);
          balloonRect.Location = new Point(point.X - width, point.Y - this.Height);
          break;
        case StemDirection.BottomCenterRight:
        case StemDirection.BottomCenterLeft:
          point = new Point(rect.Left + (rect.Width - this.Width) / 2, rect.Top);
          balloonRect.Location = new Point(point.X, point.Y - this.Height);
          break;
        case StemDirection.BottomRight:
          point = new Point(rect.Right - offset, rect.Top);
          balloonRect.Location = new Point(point.X + width - this.Width, point.Y - this.Height);
          break;
        case StemDirection.LeftTop:
          point = new Point(rect.Right, rect.Top + offset);
          balloonRect.Location = new Point(point.X - 1, point.Y - width);
          break;
        case StemDirection.LeftCenterTop:
        case StemDirection.LeftCenterBottom:
          point = new Point(rect.Right, rect.Top + (rect.Height - this.Height) / 2);
          balloonRect.Location = new Point(point.X - 1, point.Y);
          break;
        case StemDirection.LeftBottom:
          point = new Point(rect.Right, rect.Bottom - offset);
          balloonRect.Location = new Point(point.X - 1, point.Y + width - this.Height);
          break;
        case StemDirection.RightTop:
          point = new Point(rect.Left, rect.Top + offset);
          balloonRect.Location = new Point(point.X - this.Width, point.Y - width);
          break;
        case StemDirection.RightCenterTop:
        case StemDirection.RightCenterBottom:
          point = new Point(rect.Left, rect.Top + (rect.Height - this.Height) / 2);
          balloonRect.Location = new Point(point.X - this.Width, point.Y);
          break;
        case StemDirection.RightBottom:
          point = new Point(rect.Left, rect.Bottom - offset);
          balloonRect.Location = new Point(point.X - this.Width, point.Y + width - this.Height);
          break;
      }

      // The screen is the one holding rect, and the whole window must fit inside its working area
      // before the requested direction is kept.
      if (screen.WorkingArea.Contains(balloonRect)) {
        this.Location = balloonRect.Location;
        base.Show();
        return;
      }

      // auto change the stem direction.

      point = new Point(rect.Left + offset, rect.Bottom);
      // Fallback tries TopLeft, TopRight, BottomLeft and BottomRight in that order, and takes the
      // first that fits. Setting StemDirection rebuilds the Region for the new side, and the
      // chosen direction remains set for later Show calls.
      balloonRect.Location = new Point(point.X - width, point.Y - 1);
      StemDirection preferredDirection = StemDirection.TopLeft;
      if (screen.WorkingArea.Contains(balloonRect)) {
        this.Location = balloonRect.Location;
        this.StemDirection = preferredDirection;
        base.Show();
        return;
      }

      point = new Point(rect.Right - offset, rect.Bottom);
      balloonRect.Location = new Point(point.X - this.Width + width, point.Y - 1);
      preferredDirection = StemDirection.TopRight;
      if (screen.WorkingArea.Contains(balloonRect)) {
        this.Location = balloonRect.Location;
        this.StemDirection = preferredDirection;
        base.Show();
        return;
      }

      point = new Point(rect.Left + offset, rect.Top);
      balloonRect.Location = new Point(point.X - width, point.Y - this.Height);
      preferredDirection = StemDirection.BottomLeft;
      if (screen.WorkingArea.Contains(balloonRect)) {
        this.Location = balloonRect.Location;
        this.StemDirection = preferredDirection;
        base.Show();
        return;
      }

      point = new Point(rect.Right - offset, rect.Top);
      balloonRect.Location = new Point(point.X - this.Width + width, point.Y - this.Height);
      preferredDirection = StemDirection.BottomRight;
      if (screen.WorkingArea.Contains(balloonRect)) {
        this.Location = balloonRect.Location;
        this.StemDirection = preferredDirection;
        base.Show();
        return;
      }

      // display forcely.

      point = new Point(rect.Left + offset, rect.Bottom);
      // No candidate fit, so TopLeft is used even though part of the window may fall outside the
      // working area.
      balloonRect.Location = new Point(point.X - width, point.Y - 1);
      preferredDirection = StemDirection.TopLeft;
      this.Location = balloonRect.Location;
      this.StemDirection = preferredDirection;
      base.Show();
    }

    /// <summary>
    /// Closes this balloon together with the control's form. Bounds are relative to the parent, so
    /// they are converted to screen coordinates through the parent. For a top-level control, Bounds
    /// are used as they are.
    /// </summary>
    public void Show(Control control) {
      Form form = control.FindForm();
      if (form != null)
        form.Closed += new EventHandler(form_Closed);
      if (control.Parent != null)
        Show(control.Parent.RectangleToScreen(control.Bounds));
      else
        Show(control.Bounds);
    }

    #endregion

    #region OnPaint

    protected override void OnPaint(PaintEventArgs e) {
      // Clear fills the whole client area, but the window Region clips the visible result to the
      // balloon shape. The outline below uses the same path that UpdateRegion used.
      e.Graphics.Clear(this.BackColor);
      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

      using (GraphicsPath path = this.CreateBalloonPath()) {
        using (Pen pen = new Pen(SystemColors.InfoText, 1f)) {
          pen.Alignment = PenAlignment.Center;
          e.Graphics.DrawPath(pen, path);
        }
      }

      // Drawn in whichever of the 1/2/3 states the mouse handlers last stored.
      if (closeBox)
        ThemePaint.DrawTooltipCloseButton(this, e.Graphics, closeState, this.CloseRectangle);
    }

    #endregion

    #region SetVisibleCore

    protected override void SetVisibleCore(bool value) {
      // Both flags are computed before the base call changes Visible. That way a repeated Show or
      // Hide does not add or remove the filter a second time.
      bool start = value && !Visible;
      bool stop = !value && Visible;

      // Reading Handle creates the window if it does not exist yet. The window is shown or hidden
      // here, without activation, before the base call runs.
      if (noFocus)
        // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | (SWP_SHOWWINDOW or SWP_HIDEWINDOW)
        Win32.SetWindowPos(Handle, new IntPtr(-1), 0, 0, 0, 0, 0x0001 | 0x0002 | 0x0010 | (value ? 0x0040 : 0x0080));
      base.SetVisibleCore(value);

      // The shadow window's visibility follows the balloon's, except in the designer.
      if (!DesignMode)
        this.shadow.Visible = value;

      if (start)
        Application.AddMessageFilter(filter);
      else if (stop)
        Application.RemoveMessageFilter(filter);
    }

    #endregion

    #region WndProc

    protected override void WndProc(ref Message m) {
      switch (m.Msg) {
        // A zero WParam means the application is losing activation, so the balloon closes when the
        // user switches to another application.
        case (0x001c): // WM_ACTIVATEAPP 
          base.WndProc(ref m);
          if (m.WParam == IntPtr.Zero) this.Close();
          break;

        case 0x0021: // WM_MOUSEACTIVATE

          base.WndProc(ref m);
          // Set after the base call so it replaces whatever result the base handler stored. A
          // click then does not activate the balloon.
          if (noFocus == true) m.Result = new IntPtr(3); // MA_NOACTIVATE
          break;

        default:
          base.WndProc(ref m);
          break;
      }
    }

    #endregion

    #region OnMouse

    /// <summary>
    /// State table: over the box and pressed gives 3; over the box, or pressed and dragged off it,
    /// gives 2; otherwise 1. Only a change of state repaints the box.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e) {
      int state;
      if (CloseRectangle.Contains(e.X, e.Y))
        if (this.captureClose)
          state = 3; // Down
        else
          state = 2; // Hot
      else
        if (this.captureClose)
        state = 2; // Hot
      else
        state = 1; // Normal
      if (state != closeState) {
        closeState = state;
        this.Invalidate(CloseRectangle);
        this.Update();
      }

      base.OnMouseMove(e);
    }

    protected override void OnMouseDown(MouseEventArgs e) {
      if (CloseRectangle.Contains(e.X, e.Y)) {
        // Capture makes sure the matching mouse-up reaches this form even if the button is
        // released outside it.
        this.Capture = true;
        captureClose = true;
        closeState = 3;
        Invalidate(CloseRectangle);
        Update();
      }
      base.OnMouseDown(e);
    }

    /// <summary>
    /// The balloon closes only when the press started on the box and the release also lands on it.
    /// Releasing elsewhere just ends the capture.
    /// </summary>
    protected override void OnMouseUp(MouseEventArgs e) {
      if (captureClose) {
        captureClose = false;
        this.Capture = false;
        if (CloseRectangle.Contains(e.X, e.Y)) {
          closeState = 1;
          Invalidate(CloseRectangle);
          Update();
          Close();
        }
      }
      base.OnMouseUp(e);
    }

    #endregion

    #region private methods

    /// <summary>
    /// A square the width of a tool-window caption button, inside BalloonRect's top-right corner,
    /// inset by roundSize from the right and top. Example: BalloonRect (16, 16, 168, 68), roundSize
    /// 5, box 16 gives (163, 21, 16, 16).
    /// </summary>
    private Rectangle CloseRectangle {
      get {
        int boxSize = SystemInformation.ToolWindowCaptionButtonSize.Width;
        return new Rectangle(BalloonRect.Right - roundSize - boxSize, BalloonRect.Top + roundSize, boxSize, boxSize);
      }
    }

    /// <summary>
    /// Every move or resize, including those made through Location in Show, passes through here.
    /// The shadow takes the new location, and a size change rebuilds the Region and resizes the
    /// shadow to Width + shadowSize by Height + shadowSize.
    /// </summary>
    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
      base.SetBoundsCore(x, y, width, height, specified);
      if ((specified & BoundsSpecified.Location) != 0)
        shadow.Location = Location;
      if ((specified & BoundsSpecified.Size) != 0) {
        UpdateRegion();
        shadow.Size = new Size(Width + shadowSize, Height + shadowSize);
      }
    }

    /// <summary>
    /// The shadow window is closed along with the balloon. Filter removal is queued with
    /// BeginInvoke so it runs later on the UI thread instead of inside this call, which may itself
    /// be running from the filter's PreFilterMessage.
    /// </summary>
    protected override void OnClosed(EventArgs e) {
      shadow.Close();
      BeginInvoke(new ThreadStart(this.UnhookFilter));
      base.OnClosed(e);
    }

    /// <summary>
    /// Unsubscribes first so the owner form's event no longer refers to this balloon, then closes
    /// it.
    /// </summary>
    private void form_Closed(object sender, EventArgs e) {
      ((Form)sender).Closed -= new EventHandler(this.form_Closed);
      this.Close();
    }

    [OneWay]
    private void UnhookFilter() {
      Application.RemoveMessageFilter(filter);
    }

    #endregion

    #region UpdateRegion & CreateBalloonPath

    /// <summary>
    /// Rebuilds both the window shape and the shadow image from CreateBalloonPath. Widening with a
    /// 1-pixel pen gives only a band around the outline. Adding the untouched copy back fills the
    /// interior, so the Region covers the body plus the full outline stroke.
    /// </summary>
    private void UpdateRegion() {
      using (GraphicsPath path = this.CreateBalloonPath()) {
        using (GraphicsPath path2 = (GraphicsPath)path.Clone()) {
          using (Pen pen = new Pen(Color.Black, 1f)) {
            path.Widen(pen);
            path.AddPath(path2, false);
            this.Region = new Region(path);

            // The bitmap is shadowSize larger than the form on each side. It passes to the shadow
            // window as its BackgroundImage and is not disposed here.
            Bitmap image = new Bitmap(this.Width + shadowSize * 2, this.Height + shadowSize * 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(image)) {
              using (Brush brush = new SolidBrush(Color.FromArgb(128, Color.Black))) {
                // The shape is drawn shifted by shadowSize/2 in 50% black, so the shadow falls
                // down and to the right. Example: shadowSize 8 shifts it by 4 pixels and blurs it
                // with radius 4.
                graphics.TranslateTransform(shadowSize / 2, shadowSize / 2);
                graphics.FillPath(brush, path);

                // blur the image.

                Filters.GaussianBlur(image, shadowSize / 2);

                // SourceCopy writes transparent pixels instead of blending them. Filling the
                // unshifted shape clears the shadow under the balloon body, leaving only the
                // fringe that shows around it.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.TranslateTransform(-shadowSize / 2, -shadowSize / 2);
                graphics.FillPath(Brushes.Transparent, path);

              }
            }
            shadow.BackgroundImage = image;
            // Moves the shadow window to the back of the z-order.
            shadow.SendToBack();
          }
        }
      }
    }

    /// <summary>
    /// Traces the outline clockwise: top-left corner, top stem, top-right corner, right stem,
    /// bottom-right corner, bottom stem, bottom-left corner, left stem. GraphicsPath joins
    /// consecutive pieces with straight lines, so the straight edges come from those joins. Each
    /// direction belongs to only one side's switch, so at most one stem is added.
    /// </summary>
    private GraphicsPath CreateBalloonPath() {

      Rectangle balloonRect = this.BalloonRect;
      int distance = stemDistance + roundSize;
      GraphicsPath balloonPath = new GraphicsPath();

      // With roundSize 0, a zero-length line keeps the corner point in the figure where the arc
      // would have been.
      if (roundSize == 0)
        balloonPath.AddLine(balloonRect.Left, balloonRect.Top, balloonRect.Left, balloonRect.Top);
      else
        balloonPath.AddArc(balloonRect.Left, balloonRect.Top, 2 * roundSize, 2 * roundSize, 180, 90);

      PointF[] stemPts;

      // Stem points run in the direction of travel along each edge: left to right on top, top to
      // bottom on the right, right to left on the bottom, bottom to top on the left. Example:
      // BalloonRect (16, 16, 168, 68), distance 10, stemSize 15 gives TopLeft points (26, 16),
      // (26, 1), (41, 16), with the tip at y 1.
      switch (this.stemDirection) {
        case StemDirection.TopLeft:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left + distance, balloonRect.Top),
            new PointF(balloonRect.Left + distance, balloonRect.Top - stemSize),
            new PointF(balloonRect.Left + distance + stemSize, balloonRect.Top)
          };
          break;
        case StemDirection.TopCenterLeft:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left + balloonRect.Width / 2 - stemSize, balloonRect.Top),
            new PointF(balloonRect.Left + balloonRect.Width / 2, balloonRect.Top - stemSize),
            new PointF(balloonRect.Left + balloonRect.Width / 2, balloonRect.Top)
          };
          break;
        case StemDirection.TopCenterRight:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left + balloonRect.Width / 2, balloonRect.Top),
            new PointF(balloonRect.Left + balloonRect.Width / 2, balloonRect.Top - stemSize),
            new PointF(balloonRect.Left + balloonRect.Width / 2 + stemSize, balloonRect.Top)
          };
          break;
        case StemDirection.TopRight:
          stemPts =  new PointF[] {
            new PointF(balloonRect.Right - distance - stemSize, balloonRect.Top),
            new PointF(balloonRect.Right - distance, balloonRect.Top - stemSize),
            new PointF(balloonRect.Right - distance, balloonRect.Top)
          };
          break;
        default:
          stemPts = null;
          break;
      }

      if (stemPts != null)
        balloonPath.AddLines(stemPts);

      if (roundSize == 0)
        balloonPath.AddLine(balloonRect.Right, balloonRect.Top, balloonRect.Right, balloonRect.Top);
      else
        balloonPath.AddArc(balloonRect.Right - 2 * roundSize, balloonRect.Top, 2 * roundSize, 2 * roundSize, 270, 90);

      switch (this.stemDirection) {
        case StemDirection.RightTop:
          stemPts = new PointF[] {
            new PointF(balloonRect.Right, balloonRect.Top + distance),
            new PointF(balloonRect.Right + stemSize, balloonRect.Top + distance),
            new PointF(balloonRect.Right, balloonRect.Top + distance + stemSize)
          };
          break;
        case StemDirection.RightCenterTop:
          stemPts = new PointF[] {
            new PointF(balloonRect.Right, balloonRect.Top + balloonRect.Height / 2 - stemSize),
            new PointF(balloonRect.Right + stemSize, balloonRect.Top + balloonRect.Height / 2),
            new PointF(balloonRect.Right, balloonRect.Top + balloonRect.Height / 2)
          };
          break;
        case StemDirection.RightCenterBottom:
          stemPts = new PointF[] {
            new PointF(balloonRect.Right, balloonRect.Top + balloonRect.Height / 2),
            new PointF(balloonRect.Right + stemSize, balloonRect.Top + balloonRect.Height / 2),
            new PointF(balloonRect.Right, balloonRect.Top + balloonRect.Height / 2 + stemSize)
          };
          break;
        case StemDirection.RightBottom:
          stemPts = new PointF[] {
            new PointF(balloonRect.Right, balloonRect.Bottom - distance - stemSize),
            new PointF(balloonRect.Right + stemSize, balloonRect.Bottom - distance),
            new PointF(balloonRect.Right, balloonRect.Bottom - distance)
          };
          break;
        default:
          stemPts = null;
          break;
      }

      if (stemPts != null)
        balloonPath.AddLines(stemPts);

      if (roundSize == 0)
        balloonPath.AddLine(balloonRect.Right, balloonRect.Bottom, balloonRect.Right, balloonRect.Bottom);
      else
        balloonPath.AddArc(balloonRect.Right - 2 * roundSize, balloonRect.Bottom - 2 * roundSize, 2 * roundSize, 2 * roundSize, 0, 90);

      switch (this.stemDirection) {
        case StemDirection.BottomRight:
          stemPts = new PointF[] {
            new PointF(balloonRect.Right - distance, balloonRect.Bottom),
            new PointF(balloonRect.Right - distance, balloonRect.Bottom + stemSize),
            new PointF(balloonRect.Right - distance - stemSize, balloonRect.Bottom)
          };
          break;
        case StemDirection.BottomCenterRight:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left + balloonRect.Width / 2 + stemSize, balloonRect.Bottom),
            new PointF(balloonRect.Left + balloonRect.Width / 2, balloonRect.Bottom + stemSize),
            new PointF(balloonRect.Left + balloonRect.Width / 2, balloonRect.Bottom)
          };
          break;
        case StemDirection.BottomCenterLeft:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left + balloonRect.Width / 2, balloonRect.Bottom),
            new PointF(balloonRect.Left + balloonRect.Width / 2, balloonRect.Bottom + stemSize),
            new PointF(balloonRect.Left + balloonRect.Width / 2 - stemSize, balloonRect.Bottom)
          };
          break;
        case StemDirection.BottomLeft:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left + distance + stemSize, balloonRect.Bottom),
            new PointF(balloonRect.Left + distance, balloonRect.Bottom + stemSize),
            new PointF(balloonRect.Left + distance, balloonRect.Bottom)
          };
          break;
        default:
          stemPts = null;
          break;
      }

      if (stemPts != null)
        balloonPath.AddLines(stemPts);

      if (roundSize == 0)
        balloonPath.AddLine(balloonRect.Left, balloonRect.Bottom, balloonRect.Left, balloonRect.Bottom);
      else
        balloonPath.AddArc(balloonRect.Left, balloonRect.Bottom - 2 * roundSize, 2 * roundSize, 2 * roundSize, 90, 90);

      switch (this.stemDirection) {
        case StemDirection.LeftBottom:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left, balloonRect.Bottom - distance),
            new PointF(balloonRect.Left - stemSize, balloonRect.Bottom - distance),
            new PointF(balloonRect.Left, balloonRect.Bottom - distance - stemSize)
          };
          break;
        case StemDirection.LeftCenterBottom:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left, balloonRect.Bottom - balloonRect.Height / 2 + stemSize),
            new PointF(balloonRect.Left - stemSize, balloonRect.Bottom - balloonRect.Height / 2),
            new PointF(balloonRect.Left, balloonRect.Bottom - balloonRect.Height / 2)
          };
          break;
        case StemDirection.LeftCenterTop:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left, balloonRect.Bottom - balloonRect.Height / 2),
            new PointF(balloonRect.Left - stemSize, balloonRect.Bottom - balloonRect.Height / 2),
            new PointF(balloonRect.Left, balloonRect.Bottom - balloonRect.Height / 2 - stemSize)
          };
          break;
        case StemDirection.LeftTop:
          stemPts = new PointF[] {
            new PointF(balloonRect.Left, balloonRect.Top + distance + stemSize),
            new PointF(balloonRect.Left - stemSize, balloonRect.Top + distance),
            new PointF(balloonRect.Left, balloonRect.Top + distance)
          };
          break;
        default:
          stemPts = null;
          break;
      }

      if (stemPts != null)
        balloonPath.AddLines(stemPts);

      // Flatten turns the arcs into straight segments, so the Region and the drawn outline come
      // from the same polygon, closed after it (libgdiplus's Flatten drops a figure's close).
      balloonPath.Flatten();
      balloonPath.CloseFigure();

      return balloonPath;
    }

    #endregion
  }
}
