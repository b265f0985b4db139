using System.Windows.Forms;
using System.Drawing;

namespace Gardatra.Windows.Forms.Themes {
	/// <summary>
	/// Contains the width, in pixels, of the left, top, right, and bottom sides 
	/// of a rectangle.
	/// </summary>
	public struct Margins {
		/// <summary>
		/// Widths in pixels; a margin larger than half the rectangle yields a negative width or
		/// height.
		/// </summary>
		int leftWidth;
		int rightWidth;
		int topHeight;
		int bottomHeight;

		public int LeftWidth {
			get { return leftWidth; }
			set { leftWidth = value; }
		}

		public int RightWidth {
			get { return rightWidth; }
			set { rightWidth = value; }
		}

		public int TopHeight {
			get { return topHeight; }
			set { topHeight = value; }
		}

		public int BottomHeight {
			get { return bottomHeight; }
			set { bottomHeight = value; }
		}

		/// <summary>
		/// Shrinks the rectangle by each margin, e.g. (0,0,100,40) with all margins 3 gives
		/// (3,3,97,37).
		/// </summary>
		public Rectangle GetMarginRectangle(Rectangle rect) {
			return Rectangle.FromLTRB(rect.Left + LeftWidth, rect.Top + TopHeight, rect.Right - RightWidth, rect.Bottom - BottomHeight);
		}
	}
}
