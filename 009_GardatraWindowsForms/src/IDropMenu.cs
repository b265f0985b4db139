/*
 * Contract for a menu that pops up over a control at a point, aligned and animated per
 * ContextMenuOptions.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
  public interface IDropMenu
  {
    void Popup(Control control, Point location, ContextMenuOptions options);
  }
}
