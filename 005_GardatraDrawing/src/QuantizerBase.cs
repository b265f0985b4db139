using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Gardatra.Drawing
{
	/// <summary>
	/// Reduces an image to an 8 bit indexed bitmap. A quantizer that needs to see every pixel
	/// before it can build its palette asks for two passes.
	/// </summary>
	internal abstract class QuantizerBase
	{
		private bool singlePass;

		protected QuantizerBase(bool singlePass)
		{
			this.singlePass = singlePass;
		}

		public Bitmap Quantize(Image source)
		{
			int width = source.Width;
			int height = source.Height;
			Rectangle bounds = new Rectangle(0, 0, width, height);

			using (Bitmap copy = new Bitmap(width, height, PixelFormat.Format32bppArgb))
			{
				using (Graphics graphics = Graphics.FromImage(copy))
				{
					graphics.PageUnit = GraphicsUnit.Pixel;
					graphics.DrawImage(source, bounds);
				}

				Bitmap output = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
				BitmapData sourceData = copy.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					if (!singlePass)
					{
						FirstPass(sourceData, width, height);
					}
					output.Palette = GetPalette(output.Palette);
					SecondPass(sourceData, output, width, height, bounds);
				}
				finally
				{
					copy.UnlockBits(sourceData);
				}
				return output;
			}
		}

		private unsafe void FirstPass(BitmapData sourceData, int width, int height)
		{
			for (int y = 0; y < height; y++)
			{
				Color32* pixel = (Color32*)((byte*)sourceData.Scan0.ToPointer() + y * sourceData.Stride);
				for (int x = 0; x < width; x++, pixel++)
				{
					InitialQuantizePixel(pixel);
				}
			}
		}

		private unsafe void SecondPass(BitmapData sourceData, Bitmap output, int width, int height, Rectangle bounds)
		{
			BitmapData outputData = output.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			try
			{
				for (int y = 0; y < height; y++)
				{
					Color32* pixel = (Color32*)((byte*)sourceData.Scan0.ToPointer() + y * sourceData.Stride);
					byte* target = (byte*)outputData.Scan0.ToPointer() + y * outputData.Stride;
					for (int x = 0; x < width; x++, pixel++)
					{
						target[x] = QuantizePixel(pixel);
					}
				}
			}
			finally
			{
				output.UnlockBits(outputData);
			}
		}

		/// <summary>
		/// Sees each pixel in the first pass of a two pass quantizer.
		/// </summary>
		protected virtual unsafe void InitialQuantizePixel(Color32* pixel)
		{
		}

		/// <summary>
		/// Returns the palette index of a pixel.
		/// </summary>
		protected abstract unsafe byte QuantizePixel(Color32* pixel);

		/// <summary>
		/// Fills the palette of the output image.
		/// </summary>
		protected abstract ColorPalette GetPalette(ColorPalette palette);
	}

	/// <summary>
	/// One 32 bit ARGB pixel as it lies in memory.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal struct Color32
	{
		[FieldOffset(0)]
		public byte Blue;
		[FieldOffset(1)]
		public byte Green;
		[FieldOffset(2)]
		public byte Red;
		[FieldOffset(3)]
		public byte Alpha;
		[FieldOffset(0)]
		public int ARGB;

		public Color Color
		{
			get { return Color.FromArgb(Alpha, Red, Green, Blue); }
		}
	}
}
