/*
 * Shows at most one balloon tip beside a control, owned by this component. Show first closes any
 * open balloon. It then maps the requested ContentAlignment to a stem direction and a vertical
 * growth flag, and opens a fresh BalloonTipForm owned by the control. Hide closes and drops that
 * form and clears CurrentControl, and Dispose calls Hide.
 */
namespace Gardatra.Windows.Forms {

  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;


  public class BalloonTip : Component {

    private BalloonTipForm balloonForm;

    private Control currentControl;


    protected override void Dispose(bool disposing) {

      if (disposing && balloonForm != null) {
        Hide();
      }

      base.Dispose(disposing);
    }


    [Browsable(false)]
    public Control CurrentControl {

      get {
        return currentControl;
      }
    }


    public void Show(Control control, String description, ContentAlignment position) {
      this.Show(control, description, String.Empty, null, position);
    }


    public void Show(Control control, String description, String title, Icon icon, ContentAlignment position) {

      // Closing first means a new form is built on each call rather than reused, and a second Show
      // never leaves an earlier balloon open.
      Hide();
      // Only the Top* alignments clear this flag. With it false, BalloonTipForm moves its Top up
      // by the extra height it gains when sizing to the text, so the balloon grows upward away
      // from the control.
      bool moveDown = true;

      StemDirection stemDirection;
      switch (position) {
        case ContentAlignment.TopLeft:
          moveDown = false;
          stemDirection = StemDirection.BottomLeft;
          break;
        case ContentAlignment.MiddleLeft:
        case ContentAlignment.BottomLeft:
          stemDirection = StemDirection.TopLeft;
          break;
        case ContentAlignment.TopCenter:
          moveDown = false;
          stemDirection = StemDirection.BottomCenterLeft;
          break;
        case ContentAlignment.BottomCenter:
        case ContentAlignment.MiddleCenter:
          stemDirection = StemDirection.TopCenterLeft;
          break;
        case ContentAlignment.TopRight:
          moveDown = false;
          stemDirection = StemDirection.BottomRight;
          break;
        case ContentAlignment.MiddleRight:
          stemDirection = StemDirection.TopRight;
          break;
        // BottomRight and any other value end up like MiddleRight, with a TopRight stem.
        default:
          stemDirection = StemDirection.TopRight;
          break;
      }

      balloonForm = new BalloonTipForm(moveDown);
      balloonForm.Title = title;
      balloonForm.Description = description;
      balloonForm.Icon = icon;
      balloonForm.StemDirection = stemDirection;
      currentControl = control;
      balloonForm.Show(control);
    }


    /// <summary>
    /// Hide the balloon tip.
    /// </summary>
    public void Hide() {

      if (balloonForm != null) {
        balloonForm.Close();
        balloonForm = null;
      }

      currentControl = null;
    }
  }
}
