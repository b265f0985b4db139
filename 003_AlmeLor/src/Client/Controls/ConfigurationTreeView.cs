/*
 * Paints each settings-tree row so the selected node and its group look like one sheet set off
 * from the other rows. OnDrawItemBackground builds a SheetInfo for the node, gets a horizontal
 * gradient for the row from GetBrush, and picks fills and edge lines. The last child of a group
 * gets a rounded lower-left corner from GetRoundCornerPath. Painting the selected row passes its
 * top and bottom to the parent SettingsForm, so the tree must be placed directly on one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Gardatra.Windows.Forms;

namespace AlmeLor.Client.Controls
{
	internal class ConfigurationTreeView : Gardatra.Windows.Forms.TreeViewEx
	{
		private const int roundRadius = 10;

		/// <summary>
		/// Returns Background when it painted the row and None when it left the row untouched; the
		/// branches are tried in order: top-level outside the group, last child, selected, group
		/// member.
		/// </summary>
		protected override TreeViewRenderedParts OnDrawItemBackground(Graphics g,
			TreeNode node, Rectangle clipRectangle, Rectangle nodeBounds, Rectangle lineBounds)
		{
			SheetInfo info = GetSheetInfo(node);
			// The brush is created for every row, even where a system brush or nothing is used,
			// and is disposed on return.
			using(LinearGradientBrush brush = GetBrush(info.TopLevel, info.GroupSelected, lineBounds))
			{
				if(info.TopLevel && !info.GroupSelected)
				{
					// Rows outside the group are moved right and narrowed by half the indent, so
					// with an Indent of 19 the fill starts 9 pixels in; only the top and left
					// edges are drawn.
					Rectangle rectangle = lineBounds;
					rectangle.Width -= base.Indent / 2;
					rectangle.X += base.Indent / 2;
						
					g.FillRectangle(brush, rectangle);
					g.DrawLines(SystemPens.GrayText,
						new Point[]{
							new Point(rectangle.Right - 1, rectangle.Top),
							rectangle.Location,
							new Point(rectangle.Left, rectangle.Bottom - 1)
						});
					// Nodes is the tree's root collection, so only the last top-level row also
					// draws its bottom edge.
					if(node.Index == Nodes.Count - 1)
					{
						g.DrawLine(SystemPens.GrayText, rectangle.Left, 
							rectangle.Bottom - 1, rectangle.Right, rectangle.Bottom - 1);
					}
				}
				else if(info.Last)
				{
					using(GraphicsPath path = GetRoundCornerPath(lineBounds, false, false))
					{
						if(info.Selected)
						{
							g.FillPath(SystemBrushes.ControlLightLight, path);
							// The outline leaves the right side open, like the other selected
							// rows.
							using (GraphicsPath path2 = GetRoundCornerPath(lineBounds, false, true))
							{
								g.DrawPath(SystemPens.Highlight, path2);
							}
							((AlmeLor.Client.Forms.SettingsForm)Parent).SetSelectedSheetLimits(lineBounds.Top, lineBounds.Bottom);
						}
						else if(info.GroupSelected)
						{
							g.FillPath(brush, path);
							// The outline leaves the top open so it continues the side lines of
							// the row above.
							using (GraphicsPath path2 = GetRoundCornerPath(lineBounds, true, false))
							{
								g.DrawPath(SystemPens.Highlight, path2);
							}
						}
						else
						{
							return TreeViewRenderedParts.None;
						}
					}
				}
				else if(info.Selected)
				{
					g.FillRectangle(SystemBrushes.ControlLightLight, lineBounds);
					g.DrawLines(SystemPens.Highlight,
						new Point[]{
									   new Point(lineBounds.Right, lineBounds.Top),
									   lineBounds.Location,
									   new Point(lineBounds.Left, lineBounds.Bottom - 1),
									   new Point(lineBounds.Right, lineBounds.Bottom - 1)
								   });
					((AlmeLor.Client.Forms.SettingsForm)Parent).SetSelectedSheetLimits(lineBounds.Top, lineBounds.Bottom);
				}
				else if(info.GroupSelected)
				{
					g.FillRectangle(brush, lineBounds);
					if(info.TopLevel)
					{
						g.DrawLines(SystemPens.Highlight,
							new Point[]{
								new Point(lineBounds.Left, lineBounds.Bottom),
								lineBounds.Location,
								new Point(lineBounds.Right, lineBounds.Top),
								new Point(lineBounds.Right, lineBounds.Bottom)
							});
					}
					else
					{
						g.DrawLine(SystemPens.Highlight, 
							new Point(lineBounds.Left, lineBounds.Bottom), lineBounds.Location);
						g.DrawLine(SystemPens.Highlight, 
							new Point(lineBounds.Right, lineBounds.Top), 
							new Point(lineBounds.Right, lineBounds.Bottom));
					}

				}
				else
				{
					return TreeViewRenderedParts.None;
				}
				return TreeViewRenderedParts.Background;
			}
		}

		/// <summary>
		/// Builds the right or bottom edge, a rounded lower-left corner, then the left or top edge;
		/// rightOpened drops the right edge, upOpened drops the top edge, and the figure is closed
		/// only when neither is set.
		/// </summary>
		private GraphicsPath GetRoundCornerPath(Rectangle bounds, bool upOpened, bool rightOpened)
		{
			// For bounds with X 0 and Bottom 30 the arc box is X 0, Y 9, 20 by 20, flush with the
			// left edge and ending on the last pixel row.
			Rectangle rectangle1 = Rectangle.Inflate(bounds, -roundRadius, -roundRadius);
			Rectangle arcRectangle = new Rectangle(rectangle1.Left - roundRadius, 
				rectangle1.Bottom - 1 - roundRadius, roundRadius * 2, roundRadius * 2);
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			if(rightOpened)
			{
				path.AddLine(new Point(bounds.Right, bounds.Bottom - 1), 
					new Point(bounds.Left + roundRadius, bounds.Bottom - 1));
			}
			else
			{
				path.AddLine(new Point(bounds.Right, bounds.Top), 
					new Point(bounds.Right, bounds.Bottom - 1));
			}
			// The arc runs from the box's bottom middle to its left middle, and the path joins it
			// to the previous point, which forms the bottom edge when the right edge was drawn.
			path.AddArc(arcRectangle, 90, 90);
			if(upOpened)
			{
				path.AddLine(new Point(bounds.Left, bounds.Bottom - roundRadius - 1), bounds.Location);
			}
			else
			{									
				path.AddLine(bounds.Location, new Point(bounds.Right, bounds.Top));
			}
			if(!upOpened && !rightOpened) 
			{
				path.CloseFigure();
			}
			return path;
		}

		private static LinearGradientBrush GetBrush(bool topLevel, bool groupSelected, Rectangle bounds)
		{
			if(topLevel)
			{
				if(groupSelected)
				{
					return new LinearGradientBrush(bounds, SystemColors.Control, SystemColors.Highlight, LinearGradientMode.Horizontal);
				}

				Color color;
				color = ControlPaint.LightLight(SystemColors.GrayText);
				return new LinearGradientBrush(bounds, 
					ControlColor.Mix(SystemColors.ControlLightLight, color),
					ControlColor.Mix(SystemColors.Highlight, color),
					LinearGradientMode.Horizontal);
			}
			else
			{
				return new LinearGradientBrush(bounds, SystemColors.Control,
					ControlColor.Mix(SystemColors.Control, SystemColors.Highlight), 
					LinearGradientMode.Horizontal); 
			}
		}


		private SheetInfo GetSheetInfo(TreeNode node)
		{
			return new SheetInfo(node);
		}

		/// <summary>
		/// GroupSelected is true for a selected node, a top-level node with a selected child, or a
		/// child whose parent or sibling is selected; Last only for a child with no next sibling.
		/// </summary>
		private struct SheetInfo
		{
			TreeNode parent;
			bool last;
			bool selected;
			bool groupSelected;				
			public SheetInfo(TreeNode node)
			{
				parent = node.Parent;
				last = parent != null && node.NextNode == null;
				selected = node.IsSelected;

				this.groupSelected = this.selected;
				if(!groupSelected && parent == null)
				{
					foreach(TreeNode subNode in node.Nodes)
					{
						if(subNode.IsSelected)
						{
							groupSelected = true;
							break;
						}
					}
				}
				else if(!groupSelected && parent != null)
				{
					if(parent != null && parent.IsSelected)
					{
						groupSelected = true;
					}
					else
					{
						foreach(TreeNode subNode in parent.Nodes)
						{
							if(subNode.IsSelected)
							{
								groupSelected = true;
								break;
							}
						}
					}
				}
			}

			public bool TopLevel
			{
				get
				{
					return parent == null;
				}
			}

			public bool Last
			{
				get
				{
					return last;
				}
			}

			public bool Selected
			{
				get
				{
					return selected;
				}
			}

			public bool GroupSelected
			{
				get
				{
					return groupSelected;
				}
			}
		}
	}
}
