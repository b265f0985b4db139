/*
 * Replaces the TreeView's native item painting with owner drawing driven by the custom-draw
 * notification. The base ImageList holds an empty placeholder list whose square ImageSize follows
 * ItemHeight, while the images actually drawn come from the AlphaImageList property. WndProc
 * routes the reflected WM_NOTIFY to WmNotify, which wraps the supplied device context in a
 * Graphics and passes each draw stage to OnCustomDraw. For every visible item, subclasses may
 * paint through OnDrawItemBackground and OnDrawItem. The TreeViewRenderedParts flags they return
 * tell which default parts (selection, expand mark, check box, icon, text) to skip. Row layout is
 * derived from node.Bounds and Indent, with the icon, check box and expand mark each taking one
 * Indent-wide slot to the left.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Gardatra.Windows.Forms.Interop;
using Gardatra.Windows.Forms.Themes;
using Gardatra.Drawing;

namespace Gardatra.Windows.Forms
{
  public class TreeViewEx : TreeView
  {
    /// <summary>
    /// Source of the drawn icons, indexed by each node's ImageIndex or SelectedImageIndex; when
    /// null, no icons are drawn.
    /// </summary>
    private AlphaImageList imageList;
    private bool singleClickExpand;
    /// <summary>
    /// Placeholder list kept on the base control; its ImageSize supplies the icon box used when
    /// drawing.
    /// </summary>
    private ImageList emptyImageList = new ImageList();
    private bool enableOddItemHeight = true;

    public TreeViewEx()
    {
      base.ImageList = emptyImageList;
    }

    protected override void Dispose(bool disposing)
    {
      // The placeholder list is disposed and nulled only on the managed disposal path.
      if (disposing)
      {
        emptyImageList.Dispose();
        emptyImageList = null;
      }
        
      base.ImageList = null;
      base.Dispose(disposing);
    }

    #region Expose

    /// <summary>
    /// Hides the base property so callers go through AlphaImageList: the getter reports null and
    /// the setter throws. Internal code reaches the placeholder through base.ImageList.
    /// </summary>
    [Browsable(false)]
    [Obsolete]
    public new ImageList ImageList
    {
      get{return null;}
      set{throw new NotSupportedException();}
    }

    public AlphaImageList AlphaImageList
    {
      get{return imageList;}
      set{imageList=value;}
    }

    public new int ItemHeight
    {
      get{return base.ItemHeight;}
      set 
      {
        base.ItemHeight=value;
        // Reads the height back from the base and makes the placeholder image box that size, e.g.
        // ItemHeight 20 gives 20x20. OnCustomDraw uses that box to clip and center icons.
        base.ImageList.ImageSize=new Size(ItemHeight, ItemHeight);
      }
    }

    [Category("Appearance")]
    [DefaultValue(true)]
    public bool EnableOddItemHeight
    {
      get{return enableOddItemHeight;}
      set 
      {
        enableOddItemHeight=value;
        // UpdateStyles re-reads CreateParams, so the style change reaches an already created
        // window.
        base.UpdateStyles();
      }
    }

    [Category("Behavior")]
    [DefaultValue(false)]
    public bool SingleClickExpand
    {
      get{return singleClickExpand;}
      set 
      {
        singleClickExpand=value;
        base.UpdateStyles();
      }
    }

    public virtual void Clear()
    {
      Nodes.Clear();
    }

    /// <summary>
    /// Rebuilt from the base styles on every read, so a property set to false simply leaves its bit
    /// out.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get 
      {
        CreateParams cp=base.CreateParams;
        if (enableOddItemHeight)
          cp.Style|=(int)TreeViewStyles.TVS_NONEVENHEIGHT;
        if (singleClickExpand)
          cp.Style|=(int)TreeViewStyles.TVS_SINGLEEXPAND;
        return cp;
      }
    }

    #endregion

    protected override void WndProc(ref Message m)
    {
      // Ignore stupid mouse moves from top left into the client area.
      if (m.Msg==(int)WindowMessages.WM_NCMOUSEMOVE)
        return;

      // Notifications the parent reflects back to this control go to WmNotify, which handles
      // custom draw and forwards the rest to base.WndProc.
      if (m.Msg==(int)WindowMessages.WM_REFLECT+(int)WindowMessages.WM_NOTIFY)
        WmNotify(ref m);
      else
      {
        base.WndProc(ref m);

        if (m.Msg==(int)WindowMessages.WM_SYSCOLORCHANGE) // Redraw on themes change
          Invalidate();
      }
    }
    
    #region DrawItem
    // Returns the parts drawn as background to skip their default drawing
    protected virtual TreeViewRenderedParts OnDrawItemBackground(Graphics g, TreeNode node, Rectangle clipRectangle, Rectangle nodeBounds, Rectangle lineBounds)
    {
      // The base returns None, so every part is drawn by default; an override ORs in the flags of
      // the parts it painted itself.
      return TreeViewRenderedParts.None;
    }

    // Returns the parts of the item drawn to skip their default drawing
    protected virtual TreeViewRenderedParts OnDrawItem(Graphics g, TreeNode node, Rectangle clipRectangle, Rectangle nodeBounds, Rectangle lineBounds)
    {
      return TreeViewRenderedParts.None;
    }

    private unsafe void WmNotify(ref Message m)
    {
      // Reads the notification code from the NMHDR header at LParam.
      int nmcd=Win32.GetNotifyStructCode(ref m);

      if (nmcd==Win32.NM_CUSTOMDRAW)
      {
        // Any exception thrown while drawing is swallowed by the empty catch, leaving m.Result as
        // it was.
        try
        {
          // Copies the NMCUSTOMDRAW structure that LParam points to, giving the draw stage, device
          // context, update rectangle and item handle.
          Win32.NMCUSTOMDRAW nmc=*(Win32.NMCUSTOMDRAW*)m.LParam.ToPointer();

          using(Graphics g=Graphics.FromHdcInternal(nmc.hdc))
          {
            Rectangle clipRectangle=Rectangle.FromLTRB(nmc.rcl, nmc.rct, nmc.rcr, nmc.rcb);
            // Maps the native item handle to its TreeNode; the result can be null, for example at
            // the whole-control prepaint stage.
            TreeNode node = TreeNode.FromHandle(this, nmc.dwItemSpec);
            // Draws only while the window is live, and only for nodes of this tree or no node at
            // all. The returned CDRF flags are ORed into the message result.
            if ((IsHandleCreated) && (!IsDisposed) && (node==null || node.TreeView==this))
              m.Result=(IntPtr)((int)m.Result|OnCustomDraw(g, clipRectangle, nmc.dwDrawStage, node));
          }
        }
        catch
        {
        }
      }
      else
        base.WndProc(ref m);
    }

    /// <summary>
    /// Fills the row with a horizontal gradient of the highlight color whose strongest alpha sits
    /// at interestPosition. A disabled control uses ControlDark instead.
    /// </summary>
    private void DrawSelectionRectangle(Graphics g, Rectangle rect, int interestPosition)
    {
      Color blueColor;

      if (Enabled)
        blueColor=SystemColors.Highlight;
      else
        blueColor=SystemColors.ControlDark;

      using(LinearGradientBrush b=new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, LinearGradientMode.Horizontal))
      {
        ColorBlend cb=new ColorBlend(3);
        // For a 200-pixel row with interestPosition 50, the stops are 0, 0.25 and 1, giving alpha
        // 32 at the left edge, 96 at x=50 and 64 at the right edge.
        cb.Positions=new float[3] {0, interestPosition/(float)rect.Width, 1};
        cb.Colors=new Color[3] {Color.FromArgb(32, blueColor), Color.FromArgb(96, blueColor), Color.FromArgb(64, blueColor)};
        b.InterpolationColors=cb;
        g.FillRectangle(b, rect);
      }

      // Width and height minus one keep the outline inside the filled rectangle.
      g.DrawRectangle(SystemPens.Highlight, rect.Left, rect.Top, rect.Width-1, rect.Height-1);
    }

    /// <summary>
    /// Returns the CDRF flags for the stage: per-item notifications at prepaint, skip-default at
    /// item prepaint, and 0 for any other stage.
    /// </summary>
    private int OnCustomDraw(Graphics g, Rectangle clipRectangle, int drawStage, TreeNode node)
    {
      switch(drawStage)
      {
        case 0x00000001: // CDDS_PREPAINT
          return 0x00000020; // CDRF_NOTIFYITEMDRAW

        case 0x00010001: // CDDS_ITEMPREPAINT
          if (node!=null)
          {
            Rectangle nodeBounds=node.Bounds;
            // The line spans from x=0 to the right of the update area across the node's rows, so
            // the selection covers the full width and not just the text.
            Rectangle lineBounds=Rectangle.FromLTRB(0, nodeBounds.Top, clipRectangle.Right, nodeBounds.Bottom);

            // Check if node is visible
            if (lineBounds.IntersectsWith(clipRectangle))
            {
              bool itemIsSelected=node.IsSelected;

              // When the override does not report Background, the default selection is drawn for
              // selected nodes.
              if ((OnDrawItemBackground(g, node, clipRectangle, nodeBounds, lineBounds)&TreeViewRenderedParts.Background)==0)
              {
                // Default drawing.
                if (itemIsSelected)
                  DrawSelectionRectangle(g, lineBounds, nodeBounds.Left);
              }

              TreeViewRenderedParts renderedParts=OnDrawItem(g, node, clipRectangle, nodeBounds, lineBounds);

              if ((renderedParts&TreeViewRenderedParts.PlusMinus)==0)
              {
                // Draw single click expand/collapse mark
                if (ShowPlusMinus && node.Nodes.Count>0)
                {
                  // Slots to the left of the node, each Indent wide: the icon sits at Left-Indent
                  // and the check box at Left-2*Indent, so the mark moves one slot further out
                  // when check boxes are shown. With Left=100 and Indent=19, that is x=62 with
                  // check boxes and x=81 without.
                  int xPosition=nodeBounds.Left-(CheckBoxes?Indent*3:Indent*2);
                  Rectangle markBounds=new Rectangle(xPosition, nodeBounds.Top, Indent, nodeBounds.Height);
                
                  // Draw only if node is within clipping rectangle visible
                  if (markBounds.IntersectsWith(clipRectangle))
                  {
                    Color markColor;
                    if (Enabled)
                    {
                      markColor=node.ForeColor;
                      if (markColor==Color.Empty)
                        markColor=ForeColor;
                    }
                    else
                      markColor=SystemColors.GrayText;

                    // The pixel size uses integer arithmetic; Indent 19 gives 7*19/12 = 11 px.
                    using(Font markFont=new Font("Marlett", 7*Indent/12, GraphicsUnit.Pixel))
                    using(SolidBrush sb=new SolidBrush(ControlPaint.LightLight(markColor)))
                    using(StringFormat sf=new StringFormat(StringFormat.GenericDefault))
                    {
                      sf.Alignment=StringAlignment.Center;
                      sf.LineAlignment=StringAlignment.Center;

                      if (node.IsExpanded)
                        g.DrawString("6", markFont, sb, (RectangleF) markBounds, sf);// 6 - Marlett down arrow
                      else
                        g.DrawString("4", markFont, sb, (RectangleF) markBounds, sf); // 4 - Marlett right arrow
                    }
                  }
                }
              }

              // Draw CheckBox
              if (CheckBoxes && (renderedParts&TreeViewRenderedParts.CheckBox)==0)
              {
                // The check box occupies the slot two indents left of the node.
                Rectangle checkBounds=new Rectangle(nodeBounds.Left-2*Indent, nodeBounds.Top, Indent, nodeBounds.Height);
                // 5 - checked, 1 - unchecked, 8 - checked disabled, 4 - unchecked disabled
                ThemePaint.DrawCheckBox(this, g, Enabled?(node.Checked?5:1):(node.Checked?8:4), checkBounds);
              }

              // Draw image
              if ((renderedParts&TreeViewRenderedParts.Icon)==0 && imageList!=null)
              {
                int imageIndex;

                // Selected nodes prefer SelectedImageIndex; -1 falls back to ImageIndex.
                imageIndex=itemIsSelected?node.SelectedImageIndex:-1;

                if (imageIndex==-1)
                  imageIndex=node.ImageIndex;

                // A negative index means no icon.
                Image image=imageIndex>=0?imageList.Images[imageIndex]:null;
                if (image!=null)
                {
                  // Get image size
                  Size imageSize=base.ImageList.ImageSize;
                  // Each dimension is clipped to the placeholder box and the icon is centered
                  // vertically. A 16x16 image in a 20x20 box draws 16x16 with offset (20-16)/2 =
                  // 2.
                  int imageWidth=Math.Min(imageSize.Width, image.Width);
                  int imageHeight=Math.Min(imageSize.Height, image.Height);
                  int offset=(imageSize.Height-imageHeight)/2;

                  // Draw image
                  Rectangle imageBounds=new Rectangle(nodeBounds.Left-Indent, nodeBounds.Top+offset, imageWidth, imageHeight);
                  if (imageBounds.IntersectsWith(clipRectangle))
                  {
                    if (Enabled)
                      imageList.Draw(g, imageBounds, imageIndex);
                    else
                    {
                      // A disabled control draws a temporary grayscale copy, disposed right after
                      // drawing.
                      using(Image grayscale=ImageUtility.ConvertToGrayscale(image))
                        g.DrawImage(grayscale, imageBounds);
                    }
                  }
                }
              }

              // Draw text
              if ((renderedParts&TreeViewRenderedParts.Text)==0)
              {
                // Text runs from the node's left edge to the right of the update area, on one
                // line, trimmed with an ellipsis; a null NodeFont falls back to the control Font.
                Rectangle bounds=Rectangle.FromLTRB(nodeBounds.Left, nodeBounds.Top, clipRectangle.Right, nodeBounds.Bottom);
                if (bounds.IntersectsWith(clipRectangle))
                {
                  Color textColor;

                  if (Enabled)
                  {
                    textColor=node.ForeColor;
                    if (textColor==Color.Empty)
                      textColor=ForeColor;
                  }
                  else
                    textColor=SystemColors.GrayText;

                  using(SolidBrush textBrush=new SolidBrush(textColor))
                  using(StringFormat format=new StringFormat(StringFormat.GenericDefault))
                  {
                    format.LineAlignment=StringAlignment.Center;
                    format.FormatFlags=StringFormatFlags.NoWrap;
                    format.Trimming=StringTrimming.EllipsisCharacter;
                    g.DrawString(node.Text, node.NodeFont==null?Font:node.NodeFont, textBrush, (RectangleF) bounds, format);
                  }
                }
              }
            }
          }
          // Returned for every item prepaint, even a null or off-screen node, so the native
          // control never paints items itself.
          return 0x00000004; // CDRF_SKIPDEFAULT
      }

      return 0;
    }
    #endregion
  }
}
