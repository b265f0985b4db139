/*
 * Carries a new window rectangle and its WindowPositionOptions flags to WindowPosEventHandler
 * subscribers. HasSize and HasLocation decode the NoSize and NoMove bits. The other getters return
 * parts of the rectangle whatever the flags say.
 */
using System;
using System.Drawing;

namespace Gardatra.Windows.Forms
{
  public class WindowPosEventArgs : EventArgs
  {
    private Rectangle bounds;
    private WindowPositionOptions flags;

    public WindowPosEventArgs(Rectangle bounds, WindowPositionOptions flags)
    {
      this.bounds=bounds;
      this.flags=flags;
    }

    public Rectangle Bounds
    {
      get{return bounds;}
    }

    public WindowPositionOptions Flags
    {
      get{return flags;}
    }

    public bool HasSize
    {
      // Tests only the NoSize bit; for example, flags NoMove|NoZOrder give HasSize true and
      // HasLocation false.
      get{return ((flags & WindowPositionOptions.NoSize)==0);}
    }

    public bool HasLocation
    {
      get{return ((flags & WindowPositionOptions.NoMove)==0);}
    }

    /// <summary>
    /// Returned whether or not NoSize is set, so check HasSize first; likewise check HasLocation
    /// before using Location, X or Y.
    /// </summary>
    public Size Size
    {
      get{return bounds.Size;}
    }

    public int Width
    {
      get{return bounds.Width;}
    }

    public int Height
    {
      get{return bounds.Height;}
    }

    public Point Location
    {
      get{return bounds.Location;}
    }

    public int X
    {
      get{return bounds.X;}
    }

    public int Y
    {
      get{return bounds.Y;}
    }
  }
}
