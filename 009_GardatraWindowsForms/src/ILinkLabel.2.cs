using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
  /// <summary>
  /// Shared surface of link label implementations, so callers can position, style and handle clicks
  /// on them without knowing the concrete control.
  /// </summary>
  public interface ILinkLabel
  {
    Font Font
    {
      get;
      set;
    }

    bool LinkVisited
    {
      get;
      set;
    }

    string Text
    {
      get;
      set;
    }

    Color LinkColor
    {
      get;
      set;
    }

    Color VisitedLinkColor
    {
      get;
      set;
    }

    Color ActiveLinkColor
    {
      get;
      set;
    }

    Color DisabledLinkColor
    {
      get;
      set;
    }

    Color BackColor
    {
      get;
      set;
    }

    TextRenderingHint RenderingHint
    {
      get;
      set;
    }

    int Left
    {
      get;
      set;
    }

    int Top
    {
      get;
      set;
    }

    int Width
    {
      get;
      set;
    }

    int Height
    {
      get;
      set;
    }

    int Bottom
    {
      get;
    }

    int Right
    {
      get;
    }

    bool Visible
    {
      get;
      set;
    }

    bool AutoSize
    {
      get;
      set;
    }

    bool DropDown
    {
      get;
      set;
    }

    object Tag
    {
      get;
      set;
    }

    /// <summary>
    /// The underlying control, used for hosting the label in a parent.
    /// </summary>
    Control Control
    {
      get;
    }

    event LinkLabelLinkClickedEventHandler LinkClicked;
  }
}
