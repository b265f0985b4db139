/*
 * Contract for a named detail entry. Evaluate measures it from the name size and the value format
 * and font, RenderValue draws the value into a rectangle, and the entry exposes name, value and
 * combined sizes.
 */
using System.Drawing;

namespace Gardatra.Windows.Forms
{
  public interface IDetail
  {
    string Name
    {
      get;
    }

    void Evaluate(Graphics graphics, Size nameSize, StringFormat valueFormat, Font valueFont);

    void RenderValue(Graphics graphics, Rectangle valueRectangle, StringFormat valueFormat, Font valueFont, Brush valueBrush, Color valueColor);

    Size NameSize
    {
      get;
    }

    Size ValueSize
    {
      get;
    }

    Size DetailSize
    {
      get;
    }
  }
}
