/*
 * Holds a source and a destination rectangle as a plain mutable pair, with no checks linking them.
 */
namespace Gardatra.Drawing
{
	using System.Drawing;

	public class FitData
	{
		private Rectangle source;
		private Rectangle destination;

		public Rectangle Source
		{
			get { return this.source; }
			set { this.source = value; }
		}
		
		public Rectangle Destination
		{
			get { return this.destination; }
			set { this.destination = value; }
		}
	}
}
