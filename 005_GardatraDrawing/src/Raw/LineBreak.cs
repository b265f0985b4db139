/*
 * Stands for a run of blank lines in a bad-pixels file. Serialize writes LineCount '\n'
 * characters, so a count of 3 writes three empty lines and a count of 0 writes nothing.
 */
using System;
using System.IO;
using System.Text;

namespace Gardatra.Drawing.Raw
{
	public class LineBreak : IBadPixelItem
	{
		private int lineCount;
		
		public LineBreak(int lineCount)
		{
			this.lineCount = lineCount;
		}
		
		public int LineCount
		{
			get { return this.lineCount; }
			set { this.lineCount = value; }
		}
		
		public void Serialize(Stream output)
		{
			string s = new String('\n', this.lineCount);
			output.Write(System.Text.Encoding.ASCII.GetBytes(s), 0, s.Length);
		}
	}
}
