using System;
using System.Drawing;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Holds infromations about color filer array pattern used in camra sensor
	/// </summary>
	public class ColorFilterArrayPattern
	{
		/// <summary>
		/// The pattern is stored row by row, Width cells per row.
		/// </summary>
		Size size;
		ColorFilter[] pattern;

		/// <summary>
		/// Initializes a new instance of ColorFilterArrayPatternClass
		/// </summary>
		/// <param name="size">The size of pattern array</param>
		/// <param name="pattern">The pattern array</param>
		public ColorFilterArrayPattern(Size size, ColorFilter[] pattern)
		{
			this.size = size;
			this.pattern = pattern;
		}

		/// <summary>
		/// Gets the size of the pattern
		/// </summary>
		public Size Size
		{
			get { return size; }
		}

		/// <summary>
		/// Gets the color filter at specific location
		/// </summary>
		/// <param name="location">The location in pattern</param>
		/// <returns>The color filter</returns>
		public ColorFilter GetColorFilter(Point location)
		{
			// Rejecting out-of-range points keeps a column overflow from reading into the next
			// row.
			if (location.X < 0 || location.X >= size.Width || location.Y < 0 || location.Y >= size.Height)
			{
				throw new ArgumentOutOfRangeException("location");
			}
			// Example: with Width 2, point (1,1) maps to index 3.
			return pattern[(location.Y * size.Width) + location.X];
		}
	}
}
