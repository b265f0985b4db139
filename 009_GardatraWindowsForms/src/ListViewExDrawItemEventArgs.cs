#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Gdi;

#endregion

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Provides data for the Gardatra.Windows.Forms.ListViewEx.DrawItem event.
	/// </summary>
	public class ListViewExDrawItemEventArgs : DrawItemEventArgs
	{
		#region Fields

		/// <summary>
		/// Owning list, used for the back colour, watermark, selection and item count.
		/// </summary>
		private ListViewEx list;
		private bool handled;

		#endregion

		#region Construction

		public ListViewExDrawItemEventArgs(
			ListViewEx list,
			Graphics g, 
			Font font, 
			Rectangle rect, 
			int index, 
			DrawItemState state) : base(g, font, rect, index, state)
		{ 
			this.list = list;
		}
		
		#endregion

		#region Methods

		/// <summary>
		/// Fills with the list's BackColor and not the event's BackColor, so selected rows keep the
		/// list background under the translucent highlight.
		/// </summary>
		public override void DrawBackground()
		{
			DrawBackground(list.BackColor);
		}

		public void DrawBackground(Color color)
		{
			// The rectangle starts at the origin because it is filled through a device context on
			// the offscreen row buffer, where the row begins at 0,0.
			Rectangle rect = new Rectangle(Point.Empty, Bounds.Size);
			DeviceContext deviceContext = DeviceContext.FromGraphics(this.Graphics, false);

			try
			{
				using (GdiBrush brush = new GdiBrush(color))
				{
					deviceContext.FillRectangle(brush, rect);
				}

				// 
				// Handle watermark image.
				// 

				if (list.BackgroundBitmap != null)
				{
					Rectangle listClientRect = list.ClientRectangle;

					// The same bottom-right position as the erase pass, moved by the row position
					// so the watermark lines up across rows and with the area around them.
					int x = listClientRect.Width - list.BackgroundImage.Width;
					int y = listClientRect.Height - list.BackgroundImage.Height;

					// Check if rectangles intersects.

					Rectangle watermark = new Rectangle(new Point(x, y), list.BackgroundBitmap.Size);

					if (watermark.IntersectsWith(Bounds))
					{
						deviceContext.DrawImageUnscaled(list.BackgroundBitmap, x - Bounds.X, y - Bounds.Y);
					}
				}
			}
			finally
			{
				if (deviceContext != null)
				{
					deviceContext.Dispose();
				}
			}
		}

		public void DrawSelectionRectangle()
		{
			Color color = SystemColors.Highlight;
			Rectangle selectionRect = Bounds;

			// Fill it with a color that has some opacity.

			using (SolidBrush brush = new SolidBrush(Color.FromArgb(64, color)))
			{
				Graphics.FillRectangle(brush, selectionRect);
			}

			// Smooths the edges of the selection rectangle.

			bool drawTopEdge = Index == 0 || !list.SelectedIndices.Contains(Index - 1);
			bool drawBottomEdge = Index == (list.Items.Count - 1) || !list.SelectedIndices.Contains(Index + 1);

			using (Pen pen = new Pen(color))
			{
				Graphics.DrawLine(pen, selectionRect.Left, selectionRect.Top, selectionRect.Left, selectionRect.Bottom - 1);
				Graphics.DrawLine(pen, selectionRect.Right - 1, selectionRect.Top, selectionRect.Right - 1, selectionRect.Bottom - 1);

				if (drawTopEdge)
				{
					Graphics.DrawLine(pen, selectionRect.Left, selectionRect.Top, selectionRect.Right - 1, selectionRect.Top);
				}
				if (drawBottomEdge)
				{
					Graphics.DrawLine(pen, selectionRect.Left, selectionRect.Bottom - 1, selectionRect.Right - 1, selectionRect.Bottom - 1);
				}
			}
		}
		
		#endregion

		#region Controlling the event

		/// <summary>
		/// Gets or sets a value that determines whether the event is handled or not. If set to <c>true</c>
		/// the ListViewEx control will omit painting normal items.
		/// </summary>
		public bool Handled
		{
			get { return (this.handled); }
			set { this.handled = value; }
		}
		#endregion
    }
}
