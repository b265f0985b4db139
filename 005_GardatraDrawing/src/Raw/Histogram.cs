/*
 * Copies a histogram from native memory into managed arrays and scales it to 0..1. Each of the
 * length bins holds four consecutive Int32 values (red, green, blue, luminance). Red, green and
 * blue are all divided by the single largest count among the three colors, so the heights of the
 * channels stay comparable. Luminance is divided by its own maximum.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardatra.Drawing.Raw
{
	public class Histogram
	{
		private float[] red;
		private float[] green;
		private float[] blue;
		private float[] luminance;
		
		/// <summary>
		/// source must point to at least length * 16 readable bytes.
		/// </summary>
		internal Histogram(IntPtr source, int length)
		{
			int[] r = new int[length];
			int[] g = new int[length];
			int[] b = new int[length];
			int[] y = new int[length];
			
			int maxColor = 0;
			int maxLuminance = 0;
			for(int i = 0; i < length; i++)
			{
				// The byte offset is (bin * 4 + channel) * 4. For example, green of bin 2 is read
				// at (2*4+1)*4 = 36.
				r[i] = Marshal.ReadInt32(source, (i*4+0)*4);
				g[i] = Marshal.ReadInt32(source, (i*4+1)*4);
				b[i] = Marshal.ReadInt32(source, (i*4+2)*4);
				y[i] = Marshal.ReadInt32(source, (i*4+3)*4);
				
				if(r[i] > maxColor)
					maxColor = r[i];
				if(g[i] > maxColor)
					maxColor = g[i];
				if(b[i] > maxColor)
					maxColor = b[i];
				
				if(y[i] > maxLuminance)
					maxLuminance = y[i];
			}
			
			this.red = new float[length];
			this.green = new float[length];
			this.blue = new float[length];
			this.luminance = new float[length];
			
			for(int i = 0; i < length; i++)
			{
				// If every color count is zero, the float division 0/0 gives NaN instead of
				// throwing. The same holds for luminance.
				this.red[i] = (float)r[i] / (float)maxColor;
				this.green[i] = (float)g[i] / (float)maxColor;
				this.blue[i] = (float)b[i] / (float)maxColor;
				this.luminance[i] = (float)y[i] / (float)maxLuminance;
			}
		}
		
		public float[] Red
		{
			get { return this.red; }
		}
		
		public float[] Green
		{
			get { return this.green; }
		}
		
		public float[] Blue
		{
			get { return this.blue; }
		}
		
		public float[] Luminance
		{
			get { return this.luminance; }
		}
		
		public int Size
		{
			// Equals the length passed to the constructor.
			get { return this.luminance.Length; }
		}
	}
}
