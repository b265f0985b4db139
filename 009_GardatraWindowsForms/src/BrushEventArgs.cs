using System;
using System.Drawing;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Provides data for the <see cref="ExplorerBar.QueryBackground"/> event.
	/// </summary>
	public class BrushEventArgs : EventArgs
	{
		/// <summary>
		/// Stays null until a handler assigns a brush.
		/// </summary>
		private Brush brush;
		private Rectangle brushRectangle;

		/// <summary>
		/// Internal, so only this assembly raises the event. The rectangle cannot change after
		/// construction.
		/// </summary>
		internal BrushEventArgs(Rectangle brushRectangle)
		{
			this.brushRectangle = brushRectangle;
		}

		/// <summary>
		/// Gets or sets the brush for the explorer bar background.
		/// </summary>
		public Brush Brush
		{
			get { return brush; }
			set { brush = value; }
		}

		/// <summary>
		/// Gets the bounding rectangle to use when using the <see cref="Brush"/> property.
		/// </summary>
		public Rectangle BrushRectangle
		{
			get { return brushRectangle; }
		}
	}
}
