/*
 * Holds a name and value text pair and measures it so that a caller can lay out and draw the
 * value. Evaluate must run first; until then all three sizes are empty.
 */
using System.Drawing;

namespace Gardatra.Windows.Forms
{
	public class StringDetail : IDetail
	{
		#region Instance fields

		private string name;
		private string value;
		
		private Size nameSize, valueSize, detailSize;
		
		#endregion

		#region Instance constructors

		public StringDetail(string name, string value)
		{
			this.name		= name;
			this.value		= value;
		}

		#endregion

		#region Instance properties

		public string Name
		{
			get { return name; }
		}
		
		public string Value
		{
			get { return value; }
		}


		public Size NameSize
		{
			get { return nameSize; }
		}
		
		public Size ValueSize
		{
			get { return valueSize; }
		}
		
		public Size DetailSize
		{
			get { return detailSize; }
		}

		#endregion

		#region Instance operations

		public void Evaluate(Graphics graphics, Size nameSize, StringFormat valueFormat, Font valueFont)
		{
			this.nameSize	= nameSize;
			// Measured with a layout width of 1000 and rounded up, e.g. 60.2 x 15.4 becomes 61 x
			// 16; with a 40 x 13 name the detail size is then 101 x 16.
			this.valueSize	= Size.Ceiling(graphics.MeasureString(value, valueFont, 1000, valueFormat));
			this.detailSize	= new Size(nameSize.Width + valueSize.Width, System.Math.Max(nameSize.Height, valueSize.Height));
		}
		
		public void RenderValue(Graphics graphics, Rectangle valueRectangle, StringFormat valueFormat, Font valueFont, Brush valueBrush, Color valueColor)
		{
			graphics.DrawString(value, valueFont, valueBrush, valueRectangle, valueFormat);
		}

		#endregion
	}
}
