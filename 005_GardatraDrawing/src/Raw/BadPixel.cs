/*
 * Holds one bad-pixel entry (a column, a row and a time) and writes it as a single ASCII line. The
 * column and row are each right-aligned in four characters, and the time is converted by
 * TimeUtility.DateTimeToUnix.
 */
using System;
using System.IO;
using System.Globalization;

namespace Gardatra.Drawing.Raw
{
	public class BadPixel : IBadPixelItem
	{
		private int column;
		private int row;
		private DateTime deathDate;
		
		/// <summary>
		/// Without a time, DateTime.MinValue is stored, and Serialize converts that like any other
		/// value.
		/// </summary>
		public BadPixel(int column, int row)
			: this(column, row, DateTime.MinValue)
		{
		}
		
		public BadPixel(int column, int row, DateTime deathDate)
		{
			this.column = column;
			this.row = row;
			this.deathDate = deathDate;
		}
		
		public int Column
		{
			get { return this.column; }
			set { this.column = value; }
		}
		
		public int Row
		{
			get { return this.row; }
			set { this.row = value; }
		}
		
		public DateTime DeathDate
		{
			get { return this.deathDate; }
			set { this.deathDate = value; }
		}
		
		public void Serialize(Stream output)
		{
			// Column 5 and row 12 give "   5   12 " followed by the converted time and '\n'.
			// Numbers wider than four digits simply widen their field.
			string s = String.Format(CultureInfo.InvariantCulture, "{0,4} {1,4} {2}\n", this.column, this.row, TimeUtility.DateTimeToUnix(this.deathDate));
			// ASCII encodes one byte per character, so s.Length is also the byte count.
			output.Write(System.Text.Encoding.ASCII.GetBytes(s), 0, s.Length);
		}
	}
}
